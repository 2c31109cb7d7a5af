/*
 * Declares a cable calibration point as a read-only attenuation value and unit, with an extension
 * that adds setters and change methods.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces
{
    public interface ICableCalibrationPointEntry : IFrequencyPointEntry, IItemBase, IEquatable<ICableCalibrationPointEntry>, ICloneable, ITryParsePattern
    {
        float CalValue { get; }
        IUnitCableAttenuationFactor CalUnit { get; }
    }

    /// <summary>
    /// Unlike the antenna version, this writable extension is public, so code outside the assembly
    /// can set CalValue and CalUnit directly.
    /// </summary>
    public interface ICableCalibrationPointEntryInternal : ICableCalibrationPointEntry, IFrequencyPointEntryInternal
    {
            new float CalValue { get; set; }
            new IUnitCableAttenuationFactor CalUnit { get; set; }
            void ChangeCalibrationValue(float value, IUnitCableAttenuationFactor unit);
            bool TryChangeCalibrationValue(float value, IUnitCableAttenuationFactor unit);
    }

    

    
}
