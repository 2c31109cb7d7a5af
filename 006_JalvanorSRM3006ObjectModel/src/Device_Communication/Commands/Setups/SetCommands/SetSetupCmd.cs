namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups.SetCommands
{
    using System;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

    /// <summary>
    ///   The set setup command.
    /// </summary>
    internal class SetSetupCmd : Command
    {
        /// <summary>
        ///   The set setup command's field size.
        /// </summary>
        private const int FieldSize = 1;

        /// <summary>
        ///   Initializes a new instance of the <see cref="SetSetupCmd"/> class.
        /// </summary>
        /// <param name="setup">
        ///   The setup.
        /// </param>
        /// <exception cref="ArgumentException">
        /// When a null argument is send to the function
        /// </exception>
        public SetSetupCmd(ISetup setup)
            : base(setup)
        {
            if (setup == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullItem"));
            }

            // The setup's INI content is sent inline after the keyword, so it has to fit into one
            // command line.
            this.Tx = "SU_DS " + setup.IniContent;
            this.Tx += this.EndOfCommand;
        }

        /// <summary>
        /// Create the result and send it to the provider.
        /// </summary>
        /// <returns><c>true</c> when the result was send.</returns>
        public override bool validate()
        {
            if (!base.validate())
            {
                return false;
            }

            // The reply must have exactly one field; anything else counts as a failed command.
            if (this.Fields.Length != FieldSize)
            {
                return false;
            }

            return true;
        }
    }
}
