namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData
{
    /// <summary>
    /// Class for processing user set hold command.
    /// </summary>
    internal class SetHoldCmd : Command
    {
        /// <summary>
        /// Constructor for general set hold command - or - user set hold command
        /// </summary>
        /// <param name="state">The requested hold display state.</param>
        public SetHoldCmd(HoldState state)
        {
        }
    }
}
