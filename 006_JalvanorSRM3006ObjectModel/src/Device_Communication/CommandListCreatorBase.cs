/*
 * Base for command list creators: subclasses record failures through LastError, callers read them
 * back with GetLastError, and a shared helper logs which object starts building a request.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    using Alritra.Logging;

    public abstract class CommandListCreatorBase
    {
        protected ILibraryBase _configuration;
        private string _lastError;

        protected string LastError
        {
            get
            {
                return _lastError;
            }
            set
            {
                _lastError = value;
            }
        }

        /// <summary>
        /// Sender must not be null, because its runtime type is read for the log line.
        /// </summary>
        protected void WriteBuildInfoRequestInfo(object sender)
        {
            Logger.WriteGeneral("Building Request to get more information using " + sender.GetType());
        }

        /// <summary>
        /// Returns null until a subclass sets LastError.
        /// </summary>
        public string GetLastError()
        {
            return LastError;
        }
    }
}
