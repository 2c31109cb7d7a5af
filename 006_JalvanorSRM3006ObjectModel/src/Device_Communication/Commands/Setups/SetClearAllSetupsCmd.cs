namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups
{
    /// <summary>
    /// Clear all setups command.
    /// </summary>
    internal class SetClearAllSetupsCmd : Command
    {
        /// <summary>
        /// The clear all setups command's field size.
        /// </summary>
        private const int FieldLength = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetClearAllSetupsCmd"/> class.
        /// </summary>
        public SetClearAllSetupsCmd()
            :
                base(null)
        {
            // There is no item, so the base class gets null.
            this.Tx = "SU_CLR_ALL" + this.EndOfCommand;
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

            // Only a one-field reply is accepted as a successful clear.
            if (this.Fields.Length != FieldLength)
            {
                return false;
            }

            return true;
        }
    }
}
