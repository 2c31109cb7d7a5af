namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Command to set the parametertransfer from device to PC
    /// </summary>
    internal class SetParameterTransferCmd : Command
    {
        /// <summary>
        /// Standard constructor
        /// </summary>
        public SetParameterTransferCmd(MeasureMode mode)
        {
        }
    }
}
