/*
 * Builds the command that clears one setup's result data on the device. The setup is named by its
 * long name in double quotes. validate accepts a reply only if the base check passes and the reply
 * has exactly one field.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups
{
    /// <summary>
    /// Command to clear specified Setup result data from memory.
    /// </summary>
    internal class SetClearSetupCmd : Command
    {
        private const int FieldLength = 1;

        /// <summary>
        /// Constructor 
        /// </summary>
        public SetClearSetupCmd(ISetup setup) : base(setup)
        {
            if (null == setup)
            {
                throw new ArgumentException();
            }
            // For a setup whose long name is A1, this gives SU_CLR "A1" followed by EndOfCommand.
            Tx = "SU_CLR " + '"' + setup.LongName + '"' + EndOfCommand;
        }

        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }
            if(Fields.Length != FieldLength)
            {
                return false;
            }
            return true; ;
        }
    }
}
