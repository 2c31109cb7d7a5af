using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Clears every transmitter table on the device; the only accepted reply is one character long.
    /// </summary>
    class SetClearAllTransmitterTablesCmd : Command
    {
        #region constructors

        private const int lengthOfResponse = 1;

        public SetClearAllTransmitterTablesCmd()
        {
            this.Tx = "TRM_CLR_ALL" + EndOfCommand;
        }

        #endregion constructors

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
            if (this.Rx.Length != lengthOfResponse)
            {
                return false;
            }

            // true: Correct response is returned
            return true;
        }

    }
}
