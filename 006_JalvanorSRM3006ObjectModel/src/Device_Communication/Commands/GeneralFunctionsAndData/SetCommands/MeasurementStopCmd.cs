/*
 * Sends MEAS_STOP and accepts the reply only if the base check passes and it has exactly one
 * field.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData.SetCommands
{
    /// <summary>
    /// Stops the running measurement of the device; the counterpart of MeasurementStartCmd.
    /// </summary>
    class MeasurementStopCmd : Command
    {
        /// <summary>
        /// The stop returns no data, so any reply with another field count fails.
        /// </summary>
        private const int FieldLength = 1;
        /// <summary>
        /// The cast picks the base constructor that takes an item; null is passed because the reply
        /// fills nothing.
        /// </summary>
        public MeasurementStopCmd()
        : base((IItemBase)null)
        {
            this.Tx = "MEAS_STOP" + this.EndOfCommand;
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
