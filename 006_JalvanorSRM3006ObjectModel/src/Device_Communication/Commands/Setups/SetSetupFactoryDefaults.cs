/*
 * A command that adds nothing to Command. It sets no Tx text and relies wholly on the base
 * behaviour.
 */
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Setups
{
    class SetSetupFactoryDefaults : Command
    {
        #region constructors

        public SetSetupFactoryDefaults()
            : base()
        {
        }

        #endregion constructors
    }
}
