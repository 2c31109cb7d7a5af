/*
 * Collection of transmitter table rows whose edits go through the collection. AddNew creates a
 * row, and each Change/TryChange pair takes the target entry plus the new value; frequencies and
 * TransmitterCBW come as a number with its ICombinedSIUnit. It also finds the rows with the
 * highest and lowest frequency, lists the rows in frequency order and takes part in the
 * minimum-entries check.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces
{
    public interface ITransmitterTableEntryCollection : IItemBaseWithRemoveCollection<ITransmitterTableEntry>, ICloneable, IEquatable<ITransmitterTableEntryCollection>, ICheckCollectionForMinTableEntries
    {
        ITransmitterTableEntry AddNew();
     
        void ChangeCenterFrequency(ITransmitterTableEntry item, double centerFrequencyLowValue, ICombinedSIUnit centerFrequencyLowUnit);
        bool TryChangeCenterFrequency(ITransmitterTableEntry item, double centerFrequencyValue, ICombinedSIUnit centerFrequencyUnit);
     
        void ChangeTransmitterCBW(ITransmitterTableEntry item, double cbw, ICombinedSIUnit cbwUnit);
        bool TryChangeTransmitterCBW(ITransmitterTableEntry item, double cbw, ICombinedSIUnit cbwUnit);
     
        void ChangeTransmitterName(ITransmitterTableEntry item, string name);
        bool TryChangeTransmitterName(ITransmitterTableEntry item, string name);

        /// <summary>
        /// Hands back its result through two out parameters, a value and its unit, derived from the
        /// frequency fmin given in minUnit.
        /// </summary>
        void GetMaxCbwValue(double fmin, ICombinedSIUnit minUnit, out double newCbwValue, out ICombinedSIUnit newCbwUnit);

        ITransmitterTableEntry GetEntryWithMaxFrequency();
        ITransmitterTableEntry GetEntryWithMinFrequency();
        List<ITransmitterTableEntry> GetFrequencySortedCalPoints();
    }
}
