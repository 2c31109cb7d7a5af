/*
 * Sends the command that clears an antenna identified by its long name, which is appended
 * unquoted. The reply is accepted only when it consists of exactly one field.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    internal class SetClearAntennaCmd : Command
    {
        private const int lengthOfResponse = 1;
        public SetClearAntennaCmd(IAntenna antenna)
            : base(antenna)
        {
            if(antenna == null)
            { throw new ArgumentException("No Antenna");}
            Tx = "ANT_CLR " + antenna.LongName + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // Any reply other than a single field counts as failure.
            if (Fields.Length != 1)
            {
                return false;
            }
            return true;
        }
    }
}
