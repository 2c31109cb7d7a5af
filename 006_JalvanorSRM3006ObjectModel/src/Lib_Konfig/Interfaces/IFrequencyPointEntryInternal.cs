/*
 * Write side of a frequency point. It adds setters to Frequency and FrequencyUnit, plus a
 * Change/TryChange pair that sets the value and unit together.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces
{
    public interface IFrequencyPointEntryInternal : IFrequencyPointEntry
    {
        new double Frequency { get; set; }
        new ICombinedSIUnit FrequencyUnit { get; set; }

        void ChangeFrequencyValue(double value, ICombinedSIUnit unit);
        bool TryChangeFrequencyValue(double value, ICombinedSIUnit unit);
   }

}
