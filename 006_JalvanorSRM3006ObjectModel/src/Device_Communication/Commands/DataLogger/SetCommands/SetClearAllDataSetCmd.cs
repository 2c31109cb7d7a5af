using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.SetCommands
{

    /// <summary>
    /// Clears every stored data-logger record on the instrument.
    /// </summary>
    internal class SetClearAllDataSetCmd : Command
    {
        /// <summary>
        /// Ok
        /// Generic Success Response to all Set/Request/Requests commands. When a command has been received error-free, 
        /// and accepted by the instrument then the instrument will respond with the Success response.
        /// </summary>
        private const int lengthOfResponse = 1;

        public SetClearAllDataSetCmd()
        {
            Tx = "DL_CLR_ALL" + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // Exactly one field must come back; an empty reply or extra fields count as failure,
            // even if the base check passed.
            if (Fields.Length != lengthOfResponse)
            {
                return false;
            }

            return true;
        }
    }
}
