namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Sends a command to delete all external directional antennas from the device memory.
    /// </summary>
    /// > DIR_ANT_CLR_ALL<cr>
    public class SetClearAllDirAntennas : Command
    {
        /// <summary>
        /// The acknowledgement must be exactly one character long. This checks the raw response,
        /// not the parsed fields.
        /// </summary>
        private const int lengthOfResponse = 1;
        
        public SetClearAllDirAntennas()
        {
            // Deletes every stored directional antenna; the command takes no arguments.
            Tx = "DIR_ANT_CLR_ALL" + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate()) { return false; }

            if (Rx.Length != lengthOfResponse){return false;}

            return true;
        }
    }
}
