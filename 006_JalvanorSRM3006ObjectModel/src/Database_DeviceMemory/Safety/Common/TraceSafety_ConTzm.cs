/*
 * Represents one condensed safety trace: a TraceBase of condensed safety values plus two summary
 * entries, Total and Others, each a value paired with a noise flag. Both entries start as a NaN
 * value flagged NoNoise, so an entry that has not been written reads as NaN. Set and TrySet mutate
 * the current pair object, whereas the Total and Others setters, reached through
 * ITraceSafety_ConInternal, replace it with another object.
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
        public class TraceSafety_ConTzm : 
            TraceBase<ITraceSafety_ConValueTzm>,
            ITraceSafety_ConInternal
        {
             #region Total

            /// <summary>
            /// Each trace owns a separate pair, so writing one trace's total leaves every other
            /// trace unchanged.
            /// </summary>
            protected IValue_NoiseFlag_Pair m_Total = new Value_NoiseFlag_Pair
            {
                Value = float.NaN,
                NoiseFlag = NoiseFlagsTzm.NoNoise
            };
            /// <summary>
            /// Keeps the caller's reference as it is, so subsequent Set calls change that object.
            /// Assigning null makes TotalValue and TotalNoiseFlag throw NullReferenceException.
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
            /// Performs the same in-place write as SetTotalValue and reports true whatever the
            /// input.
            /// </summary>
            public bool TrySetTotalValue(float value, NoiseFlagsTzm flag)
            {
                m_Total.Value = value;
                m_Total.NoiseFlag = flag;
                return true;
            }
            #endregion

            #region Others
            /// <summary>
            /// Others works exactly like Total: a per-instance pair initialised to NaN and NoNoise,
            /// a reference that can be replaced, and in-place writes by Set and TrySet.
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
            #endregion
        }
    }
}
