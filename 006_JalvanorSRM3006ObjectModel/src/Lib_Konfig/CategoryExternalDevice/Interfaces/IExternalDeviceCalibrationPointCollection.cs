/*
 * Declares the calibration table used by each of an external device's two settings. Points are
 * added with AddNew and changed through void and Try pairs, where the Try form returns a bool.
 * Lookups give the frequency and calibration-value extremes and a frequency-sorted list. The table
 * also carries a capacity limit, cloning, equality and a minimum-entry check.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using System.Collections.Generic;



namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces
{
    
    public interface IExternalDeviceCalibrationPointCollection : IItemBaseWithRemoveCollection<IExternalDeviceCalibrationPointEntry>, IMaxCapacity, ICloneable, IEquatable<IExternalDeviceCalibrationPointCollection>, ICheckCollectionForMinTableEntries
    {
        IExternalDeviceCalibrationPointEntry AddNew();
        void ChangeCalibrationValue(IExternalDeviceCalibrationPointEntry item, float value, IUnitExternalDeviceAttenuationFactor unit);
        bool TryChangeCalibrationValue(IExternalDeviceCalibrationPointEntry item, float value, IUnitExternalDeviceAttenuationFactor unit);
        void ChangeFrequencyValue(IExternalDeviceCalibrationPointEntry item, double value, ICombinedSIUnit unit);
        bool TryChangeFrequencyValue(IExternalDeviceCalibrationPointEntry item, double value, ICombinedSIUnit unit);
        IExternalDeviceCalibrationPointEntry GetEntryWithMaxFrequency();
        IExternalDeviceCalibrationPointEntry GetEntryWithMinFrequency();
        /// <summary>
        /// As in the cable table, the calibration-value extremes take no unit argument.
        /// </summary>
        IExternalDeviceCalibrationPointEntry GetEntryWithMaxCalValue();
        IExternalDeviceCalibrationPointEntry GetEntryWithMinCalValue();

        List<IExternalDeviceCalibrationPointEntry> GetFrequencySortedCalPoints();
    }
}
