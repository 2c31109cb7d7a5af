/*
 * Starts a measurement on the device with no associated item. The reply is accepted only when the
 * base check passes and exactly one field comes back.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData.SetCommands
{
    /// <summary>
    /// Summary description for MeasurementStartCmd.
    /// </summary>
    class MeasurementStartCmd:Command
    {
        private const int FieldLength=1;
        /// <summary>
        /// The cast selects the item-taking base constructor and passes no item.
        /// </summary>
        public MeasurementStartCmd()
        :base((IItemBase)null)
        {
            this.Tx = "MEAS_START" + this.EndOfCommand;
        }

        public override bool validate()
        {
            bool isValid = base.validate();
            if (!isValid)
            {
				return false;
            }
            if (this.Fields.Length != FieldLength)
            {
                return false;
            }

            return true;
        }
    }
}
