/*
 * Builds the command that clears the standard named by its long name, and accepts the reply only
 * when the base check passes and the reply has exactly one field.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    internal class SetClearStandardCmd : Command

    {
        private const int lengthOfResponse = 1;

        public SetClearStandardCmd(IStandard standard) : base(standard)
        {
            if (standard == null)
            {
                    throw new ArgumentException("No Standard");
            }
            // The standard is identified by LongName, which follows the command after a single
            // space.
            Tx = "STN_CLR " + standard.LongName  + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }
            if (Fields.Length != lengthOfResponse)
            {
                return false;
            }

            return true;
        }
    }
}
