namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Sends a command to delete all cables from the device memory.
    /// </summary>
    /// > CBL_CLR_ALL<cr>
    internal class SetClearAllCablesCmd : Command
    {
        /// <summary>
        /// The acknowledgement must be exactly one character long. This checks the raw response,
        /// not the parsed fields.
        /// </summary>
        private const int lengthOfResponse = 1;

        public SetClearAllCablesCmd()
        {
            Tx = "CBL_CLR_ALL" + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate()) { return false; }

            if (Rx.Length != lengthOfResponse) { return false; }

            return true;
        }
    }
}
