/*
 * Sends the command that clears every antenna on the device. It takes no item and accepts the
 * reply only when the base check passes and the reply has exactly one element.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration
{
    /// <summary>
    /// Summary description for SetClearAllAntennas.
    /// </summary>
    public class SetClearAllAntennas:Command
    {
        private const int lengthOfResponse = 1;
        public SetClearAllAntennas()
            :base()
        {
            Tx = "ANT_CLR_ALL" + EndOfCommand;
        }

        public override bool validate()
        {
            bool isValid = base.validate();
            if (!isValid)
            {
                return false;
            }
            // A reply of any other length is rejected, including an empty one, even when the base
            // validation has passed.
            if (this.Rx.Length != lengthOfResponse)
            {
                return false;
            }
            return true;
        }
    }
}
