/*
 * Command that sends the device request to clear all measurement routines. It accepts the reply
 * only if base validation passes and the reply splits into exactly one field.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.MeasurementRoutines
{
    internal class ClearAllMeasurementRoutines : Command
    {
        private const int FieldLength = 1;

        public ClearAllMeasurementRoutines()
            : base((IItemBase)null)
        {
            this.Tx = "MRT_CLR_ALL" + EndOfCommand;
        }

        public override bool validate()
        {
            // Check Basevalidation
            if (base.validate() == false)
            {
                return false;
            }

            // Length check..
            if (this.Fields.Length != FieldLength)
            {
                return false;
            }

            // Notting to do

            return true;
        }

    }
}
