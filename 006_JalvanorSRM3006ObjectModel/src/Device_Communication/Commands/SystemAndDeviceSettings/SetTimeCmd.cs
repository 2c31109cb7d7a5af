/*
 * Sends TIME with a 24-hour time, so 14:05:09 gives TIME 14:05:09;, with literal colons whatever
 * the culture. A valid reply has exactly one field, the error code 0.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    class SetTimeCmd : Command
    {
        private const int FieldLength = 1;

        internal SetTimeCmd(DateTime time)
        {
            Tx = "TIME " + time.ToString("HH':'mm':'ss")+EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }
            if (Fields.Length != FieldLength)
            {
                return false;
            }
            return true;
        }
    }
}
