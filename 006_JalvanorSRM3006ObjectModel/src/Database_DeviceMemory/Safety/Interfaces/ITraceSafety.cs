/*
 * Declares the safety trace contract: a base trace of safety values with a total entry and an
 * others entry. Each entry is read as a value and a noise flag, and written as a pair through Set
 * or TrySet.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces
{
    public interface ITraceSafetyTzm : ITraceBase<ITraceSafetyValueTzm>
    {
        float TotalValue
        {
            get;
        }

        NoiseFlagsTzm TotalNoiseFlag
        {
            get;
        }

        void SetTotalValue(float value, NoiseFlagsTzm flag);

        bool TrySetTotalValue(float value, NoiseFlagsTzm flag);

        float OthersValue
        {
            get;
        }

        NoiseFlagsTzm OthersNoiseFlag
        {
            get;
        }

        void SetOthersValue(float value, NoiseFlagsTzm flag);

        bool TrySetOthersValue(float value, NoiseFlagsTzm flag);
    }


    #region Internal interfaces
    /// <summary>
    /// Internal variant that exposes both entries as pair objects that can be replaced.
    /// TraceSafetyTzm implements it.
    /// </summary>
    internal interface ITraceSafetyInternal : ITraceSafetyTzm
    {
        IValue_NoiseFlag_Pair Total
        {
            get;
            set;
        }

        IValue_NoiseFlag_Pair Others
        {
            get;
            set;
        }
    }
    #endregion
}
