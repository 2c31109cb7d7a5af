namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Sends a command to delete all external devices from the device memory.
    /// </summary>
    /// > EXT_DEV_CLR_ALL<cr>
    internal class SetClearAllExternalDevicesCmd : Command
    {
        /// <summary>
        /// The acknowledgement must be exactly one character long. This checks the raw response,
        /// not the parsed fields.
        /// </summary>
        private const int lengthOfResponse = 1;
        
        public SetClearAllExternalDevicesCmd()
        {
            // Deletes every external device stored on the instrument; the command takes no
            // arguments.
            Tx = "EXT_DEV_CLR_ALL" + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate()) { return false; }

            if (Rx.Length != lengthOfResponse){return false;}

            return true;
        }
    }
}
