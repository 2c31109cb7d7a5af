/*
 * Write side of a transmitter table row. It redeclares the frequency, TransmitterCBW and name
 * properties with setters, and adds Change/TryChange pairs for center frequency, TransmitterCBW,
 * transmitter name, antenna name and polarization. Each pair has a void form and a bool Try form.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces
{
    public interface ITransmitterTableEntryInternal : ITransmitterTableEntry
    {
        /// <summary>
        /// The new keyword hides the read-only member of ITransmitterTableEntry, so callers typed
        /// as the base interface see only the getter.
        /// </summary>
        new double TransmitterCenterFrequency { get; set; }
        new ICombinedSIUnit UnitCenterFrequency { get; set; }
        new double TransmitterCBW { get; set; }
        new ICombinedSIUnit UnitCBW { get; set; }
        new string TransmitterName { get; set; }

        void ChangeCenterFrequency(double centerFrequencyValue, ICombinedSIUnit centerFrequencyUnit);
        bool TryChangeCenterFrequency(double centerFrequencyValue, ICombinedSIUnit centerFrequencyUnit);

        void ChangeTransmitterCBW(double cbw, ICombinedSIUnit cbwUnit);
        bool TryChangeTransmitterCBW(double cbw, ICombinedSIUnit cbwUnit);

        void ChangeTransmitterName(string name);
        bool TryChangeTransmitterName(string name);

        void ChangeAntennaName(string name);
        bool TryChangeAntennaName(string name);

        void ChangePolarization(TransmitterPolarization aTransmitterPolarization);
        bool TryChangePolarization(TransmitterPolarization aTransmitterPolarization);
    }
}
