/*
 * Command that asks the device to clear one service table, identified by the table's long name. It
 * accepts only a reply with a single field.
 */
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    class SetClearServiceTableCmd : Command
    {
        private const int lengthOfResponse = 1;

        public SetClearServiceTableCmd(IServiceTable serviceTable)
            : base(serviceTable)
        {
            if (serviceTable == null)
                throw new System.ArgumentException("No ServiceTable");

            // The command text is the keyword, a space, the table's long name and the
            // end-of-command marker.
            Tx = "SRV_CLR " + serviceTable.LongName + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
                return false;

            // After the base checks pass, the reply must consist of exactly one field.
            if (Fields.Length != lengthOfResponse)
                return false;
            return true;
        }
    }
}
