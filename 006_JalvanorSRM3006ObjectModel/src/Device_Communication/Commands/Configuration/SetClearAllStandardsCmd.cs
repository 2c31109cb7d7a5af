/*
 * Sends STN_CLR_ALL with no arguments and accepts the reply only when the base validation passes
 * and the received text is exactly one character long.
 */
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Common;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    class SetClearAllStandardsCmd : Command
    {
        private const int lengthOfResponse = 1;

        public SetClearAllStandardsCmd()
        {
            //TX
            Tx = "STN_CLR_ALL" + EndOfCommand;
        }

        public override bool validate()
        {
            //validate Response
            if (!base.validate()) //Standard-Validation
            {
                return false;
            }

            if (Rx.Length != lengthOfResponse)
            {
                return false;
            }

            return true;
        }
    }
}
