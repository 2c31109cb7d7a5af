/*
 * Declares the condensed safety trace contract: a base trace of condensed values carrying Total
 * and Others entries. Each entry is read as a value and a noise flag and written as a pair through
 * Set or TrySet.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces
{
    public interface ITraceSafety_ConTzm : ITraceBase<ITraceSafety_ConValueTzm>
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
    /// Internal variant that exposes Total and Others as pair objects that can be replaced
    /// wholesale. TraceSafety_ConTzm implements it.
    /// </summary>
    internal interface ITraceSafety_ConInternal : ITraceSafety_ConTzm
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
