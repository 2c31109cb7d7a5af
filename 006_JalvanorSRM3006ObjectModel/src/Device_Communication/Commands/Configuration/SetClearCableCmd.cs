using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Command to clear the cable with the given name on the device
    /// </summary>
    internal class SetClearCableCmd : Command
    {
        /// <summary>
        /// Expected response length
        /// </summary>
        private new const int lengthOfResponse = 1;


        /// <summary>
        /// Standard constructor
        /// </summary>
        public SetClearCableCmd(ICable cable)
            : base(cable)
        {
            if (cable == null)
                throw new System.ArgumentException(@"No Cable");
            // The long name goes into the command unquoted.
            Tx = @"CBL_CLR " + cable.LongName + EndOfCommand;
        }



        public override bool validate()
        {
            if (!base.validate()) return false;
            // A valid reply has exactly one field.
            if (Fields.Length != lengthOfResponse) return false;

            return true;
        }

    }
}
