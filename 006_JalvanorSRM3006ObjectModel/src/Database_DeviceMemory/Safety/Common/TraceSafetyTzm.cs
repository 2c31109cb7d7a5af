/*
 * Represents one safety trace: a TraceBase of safety values plus two summary entries, Total and
 * Others, each a value paired with a noise flag. Each entry begins as a NaN value flagged NoNoise,
 * so an entry that has not been written reads as NaN. Set and TrySet change the current pair
 * object in place, while the setters of Total and Others, reached through ITraceSafetyInternal,
 * swap in another pair object.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    namespace Common
    {
        using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

        public class TraceSafetyTzm :
            TraceBase<ITraceSafetyValueTzm>,
            ITraceSafetyInternal
        {
            /// <summary>
            /// Each instance gets its own pair, so Set calls on one trace do not touch another
            /// trace.
            /// </summary>
            protected IValue_NoiseFlag_Pair m_Total = new Value_NoiseFlag_Pair
            {
                Value = float.NaN,
                NoiseFlag = NoiseFlagsTzm.NoNoise
            };
            /// <summary>
            /// Stores the given reference without copying it, so later Set calls modify that same
            /// object. A null pair makes the value and flag getters throw NullReferenceException.
            /// </summary>
            public IValue_NoiseFlag_Pair Total
            {
                get { return m_Total; }
                set { m_Total = value; }
            }
            public float TotalValue
            {
                get { return m_Total.Value; }
            }

            public NoiseFlagsTzm TotalNoiseFlag
            {
                get { return m_Total.NoiseFlag; }
            }

            public void SetTotalValue(float value, NoiseFlagsTzm flag)
            {
                m_Total.Value = value;
                m_Total.NoiseFlag = flag;
            }

            /// <summary>
            /// Writes the value and then the flag into the current pair, like SetTotalValue, and
            /// returns true for every input.
            /// </summary>
            public bool TrySetTotalValue(float value, NoiseFlagsTzm flag)
            {
                m_Total.Value = value;
                m_Total.NoiseFlag = flag;
                return true;
            }

            /// <summary>
            /// Others follows the same rules as Total: its own pair starting at NaN and NoNoise, a
            /// reference that can be replaced, and in-place Set and TrySet.
            /// </summary>
            protected IValue_NoiseFlag_Pair m_Others = new Value_NoiseFlag_Pair
            {
                Value = float.NaN,
                NoiseFlag = NoiseFlagsTzm.NoNoise
            };
            public IValue_NoiseFlag_Pair Others
            {
                get { return m_Others; }
                set { m_Others = value; }
            }
            public float OthersValue
            {
                get { return m_Others.Value; }
            }

            public NoiseFlagsTzm OthersNoiseFlag
            {
                get { return m_Others.NoiseFlag; }
            }

            public void SetOthersValue(float value, NoiseFlagsTzm flag)
            {
                m_Others.Value = value;
                m_Others.NoiseFlag = flag;
            }

            public bool TrySetOthersValue(float value, NoiseFlagsTzm flag)
            {
                m_Others.Value = value;
                m_Others.NoiseFlag = flag;
                return true;
            }
        }
    }
}
