/*
 * Sends a "DATE" command with the date written as two-digit day, month and year separated by dots.
 * The reply is accepted only when the base checks pass and it has exactly one field.
 */
using System;


namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    internal class SetDateCmd : Command
    {
        private const int FieldLength = 1;

        internal SetDateCmd(DateTime date)
            : base()
        {
            Tx = "DATE " + date.ToString("dd.MM.yy") + EndOfCommand;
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
