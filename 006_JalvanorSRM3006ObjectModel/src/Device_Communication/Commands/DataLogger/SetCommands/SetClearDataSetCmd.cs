namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.SetCommands
{
    /// <summary>
    /// Clear datalogger dataset
    /// </summary>
    class SetClearDataSetCmd : Command
    {
        private const int lengthOfResponse = 1;

        public SetClearDataSetCmd(int indexOfDataset)
        {
            // Dataset index is sent as decimal text after a space, e.g. index 4 gives "DL_CLR 4".
            Tx = "DL_CLR" + " " + indexOfDataset.ToString() + EndOfCommand;
        }
 
        /// <summary>
        /// Validity of data corresponding to the ASCII text should be here.
        /// </summary>
        /// <returns></returns>
        /// 
        public override bool validate()
        {
            // Is response valid according to its formal syntax?
            if (!base.validate())
            {
                return false;
            }

            // Does the length of data match?
            if (Fields.Length != lengthOfResponse)
            {
                return false;
            }

            // true: Correct response is returned
            return true;
        }
    }
}
