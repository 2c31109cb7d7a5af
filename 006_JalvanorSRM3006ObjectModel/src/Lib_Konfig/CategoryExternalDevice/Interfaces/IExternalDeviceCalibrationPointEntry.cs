/*
 * Declares an external device calibration point as a read-only attenuation factor and unit. A
 * public extension re-declares both with setters through new and adds change methods.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces
{   
    public interface IExternalDeviceCalibrationPointEntry : IFrequencyPointEntry, IItemBase, IEquatable<IExternalDeviceCalibrationPointEntry>, ICloneable, ITryParsePattern
    {
        float CalValue { get; }
        IUnitExternalDeviceAttenuationFactor CalUnit { get; }
    }

    public interface IExternalDeviceCalibrationPointEntryInternal : IExternalDeviceCalibrationPointEntry, IFrequencyPointEntryInternal
    {
        new float CalValue { get; set; }
        new IUnitExternalDeviceAttenuationFactor CalUnit { get; set; }
        /// <summary>
        /// Both change methods take the value and the unit together, so the two parts of a
        /// calibration value change in one call.
        /// </summary>
        void ChangeCalibrationValue(float value, IUnitExternalDeviceAttenuationFactor unit);
        bool TryChangeCalibrationValue(float value, IUnitExternalDeviceAttenuationFactor unit);
    }
}
