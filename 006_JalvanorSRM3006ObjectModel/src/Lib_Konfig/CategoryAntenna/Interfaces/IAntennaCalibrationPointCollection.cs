/*
 * Declares the calibration table of an antenna: an editable collection of calibration points with
 * a capacity limit, cloning, equality and a minimum-entry check. Points are created with AddNew
 * and edited through the collection. Each edit comes as a void form and a Try form that returns a
 * bool. Lookups return the frequency extremes, the calibration-value extremes and a
 * frequency-sorted list.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using System.Collections.Generic;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces
{
    /// <summary>
    /// Extends FrequencyPointEntryCollection for Antenna Interfaces ICalibrationPoint
    /// </summary>
    public interface IAntennaCalibrationPointCollection : IItemBaseWithRemoveCollection<IAntennaCalibrationPointEntry>, IMaxCapacity, ICloneable, IEquatable<IAntennaCalibrationPointCollection>, ICheckCollectionForMinTableEntries
    {   

        IAntennaCalibrationPointEntry AddNew();
        void ChangeCalibrationValue(IAntennaCalibrationPointEntry item, float value, IUnitAntennaFactor unit);
        bool TryChangeCalibrationValue(IAntennaCalibrationPointEntry item, float value, IUnitAntennaFactor unit);
        void ChangeFrequencyValue(IAntennaCalibrationPointEntry item, double value, ICombinedSIUnit unit);
        bool TryChangeFrequencyValue(IAntennaCalibrationPointEntry item, double value, ICombinedSIUnit unit);
        IAntennaCalibrationPointEntry GetEntryWithMaxFrequency();
        IAntennaCalibrationPointEntry GetEntryWithMinFrequency();
        /// <summary>
        /// Unlike the cable and external device tables, the calibration-value extremes here take an
        /// antenna factor unit argument.
        /// </summary>
        IAntennaCalibrationPointEntry GetEntryWithMaxCalValue(IUnitAntennaFactor selectedUnit);
        IAntennaCalibrationPointEntry GetEntryWithMinCalValue(IUnitAntennaFactor selectedUnit);

        /// <summary>
        /// Returns a separate List ordered by frequency rather than the collection itself.
        /// </summary>
        List<IAntennaCalibrationPointEntry> GetFrequencySortedCalPoints();
    }
}
