/*
 * Declares a public, read-only view of an antenna calibration point as a value plus its unit. An
 * internal extension re-declares both with setters through new and adds change methods.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces
{   
    public interface IAntennaCalibrationPointEntry : IFrequencyPointEntry, IItemBase, IEquatable<IAntennaCalibrationPointEntry>, ITryParsePattern, ICloneable
    {
        float CalValue { get; }
        IUnitAntennaFactor AntennaFactorUnit { get; }
    }

    /// <summary>
    /// Because this extension is internal, only this assembly can write CalValue and
    /// AntennaFactorUnit. Public callers edit through the collection's change methods.
    /// </summary>
    internal interface IAntennaCalibrationPointEntryInternal : IAntennaCalibrationPointEntry, IFrequencyPointEntryInternal
    {
            new float CalValue { get; set; }
            new IUnitAntennaFactor AntennaFactorUnit { get; set; }
            void ChangeCalibrationValue(float value, IUnitAntennaFactor unit);
            bool TryChangeCalibrationValue(float value, IUnitAntennaFactor unit);
    }

    
}
