using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Clears every service table on the device; success is a reply of exactly one character.
    /// </summary>
    class SetClearAllServiceTables : Command
    {
        #region constructors

        private const int lengthOfResponse = 1;

        public SetClearAllServiceTables()
        {
            this.Tx = "SRV_CLR_ALL" + EndOfCommand;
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
