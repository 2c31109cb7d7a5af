/*
 * Declares the cable calibration table. Points are added with AddNew and edited through paired
 * void and Try change methods. The table can be queried for frequency and calibration-value
 * extremes or as a frequency-sorted list. It also carries a capacity limit, cloning, equality and
 * a minimum-entry check.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using System.Collections.Generic;


namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces
{

    public interface ICableCalibrationPointCollection : IItemBaseWithRemoveCollection<ICableCalibrationPointEntry>, IMaxCapacity, ICloneable, IEquatable<ICableCalibrationPointCollection>, ICheckCollectionForMinTableEntries
    {
        ICableCalibrationPointEntry AddNew();
        void ChangeCalibrationValue(ICableCalibrationPointEntry item, float value, IUnitCableAttenuationFactor unit);
        bool TryChangeCalibrationValue(ICableCalibrationPointEntry item, float value, IUnitCableAttenuationFactor unit);
        void ChangeFrequencyValue(ICableCalibrationPointEntry item, double value, ICombinedSIUnit unit);
        bool TryChangeFrequencyValue(ICableCalibrationPointEntry item, double value, ICombinedSIUnit unit);
        ICableCalibrationPointEntry GetEntryWithMaxFrequency();
        ICableCalibrationPointEntry GetEntryWithMinFrequency();
        /// <summary>
        /// These calibration-value extremes take no unit argument, unlike the antenna table's
        /// versions.
        /// </summary>
        ICableCalibrationPointEntry GetEntryWithMaxCalValue();
        ICableCalibrationPointEntry GetEntryWithMinCalValue();

        List<ICableCalibrationPointEntry> GetFrequencySortedCalPoints();
    }
}
