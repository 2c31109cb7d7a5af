using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Command to get current service table selection.
    /// </summary>
    internal class GetSeviceTableSelectionCmd : Command
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public GetSeviceTableSelectionCmd() 
            : base()
        {
        }
        #endregion
    }
}
