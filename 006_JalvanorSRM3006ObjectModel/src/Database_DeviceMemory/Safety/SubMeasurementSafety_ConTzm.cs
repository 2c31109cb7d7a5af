/*
 * Represents one condensed safety sub-measurement: SubMeasurementTzm behaviour, its own copy of
 * the safety setup fields, a list of common values and a collection of condensed safety traces.
 * The setup members and their defaults are the same as in SubMeasurementSafetyTzm: RbwMode Wide,
 * DisplayCondition Overdriven and Display PerSpan. Common values accumulate in insertion order,
 * and the CommonValues getter hands out that same list, so callers see and can change its contents
 * directly.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety_Condensd;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    namespace Common
    {
        using Interfaces;
        public class SubMeasurementSafety_ConTzm : 
            SubMeasurementTzm,
            ISubMeasurementSafety_ConInternal
        {
            /// <summary>
            /// Empty. The list and the trace collection come from field initializers, and the three
            /// container references start null.
            /// </summary>
            public SubMeasurementSafety_ConTzm()
            {
            }

            protected Boolean m_IgnoringGaps;
            public Boolean IgnoringGaps
            {
                get
                {
                    return m_IgnoringGaps;
                }
                set
                {
                    m_IgnoringGaps = value;
                }
            }

            /// <summary>
            /// These defaults match SubMeasurementSafetyTzm and SetupSafetyTzm, so a fresh instance
            /// of any of them reports the same RBW mode and display settings.
            /// </summary>
            protected RbwModes m_RbwMode = RbwModes.Wide;
            public RbwModes RbwMode
            {
                get
                {
                    return m_RbwMode;
                }
                set
                {
                    m_RbwMode = value;
                }
            }

            /// <summary>
            /// RBW in Hz. Will be stored in the Setup.
            /// </summary>
            protected Double m_Rbw;
            /// <summary>
            /// RBW in Hz. Will be stored in the Setup.
            /// </summary>
            public Double Rbw
            {
                get { return m_Rbw; }
            }

            public virtual void SetRbw(Double rbw)
            {
                m_Rbw = rbw;
            }

            /// <summary>
            /// Stores rbw unchanged and returns true for every value, as SetRbw does without a
            /// result. Both methods are virtual.
            /// </summary>
            public virtual Boolean TrySetRbw(double rbw)
            {
                m_Rbw = rbw;
                return true;
            }

            protected DisplayConditions m_DisplayCondition = DisplayConditions.Overdriven;
            public DisplayConditions DisplayCondition
            {
                get
                {
                    return m_DisplayCondition;
                }
                set
                {
                    m_DisplayCondition = value;
                }
            }

            protected DisplayType m_Display = DisplayType.PerSpan;
            public DisplayType Display
            {
                get
                {
                    return m_Display;
                }
                set
                {
                    m_Display = value;
                }
            }

            /// <summary>
            /// Assigning one of these containers stores the caller's reference without copying it,
            /// so later changes to that object show up here. Each container is null until assigned.
            /// </summary>
            protected AveragingMethodTzm m_AveragingMethod;
            public AveragingMethodTzm AveragingMethod
            {
                get
                {
                    return m_AveragingMethod;
                }
                set
                {
                    m_AveragingMethod = value;
                }
            }

            protected NoiseCapData m_NoiseCapData;
            public NoiseCapData NoiseCapData
            {
                get
                {
                    return m_NoiseCapData;
                }
                set
                {
                    m_NoiseCapData = value;
                }
            }

            protected YDataTzm m_YData;
            public YDataTzm YData
            {
                get
                {
                    return m_YData;
                }
                set
                {
                    m_YData = value;
                }
            }

            

            #region Safety_Cond

            /// <summary>
            /// common values are first saved here
            /// </summary>
            protected List<ITraceCommonSafety_ConValueTzm> m_CommonValues = new List<ITraceCommonSafety_ConValueTzm>();

            /// <summary>
            /// common values are first saved here
            /// </summary>
            public List<ITraceCommonSafety_ConValueTzm> CommonValues
            {
                get { return m_CommonValues; }
            }

            /// <summary>
            /// Appends without any check, so null entries and duplicates are kept, in call order.
            /// </summary>
            public void AddCommonValue(ITraceCommonSafety_ConValueTzm commonSafety_ConValue)
            {
                m_CommonValues.Add(commonSafety_ConValue);
            }

            /// <summary>
            /// Performs the same append as AddCommonValue and returns true for every input.
            /// </summary>
            public bool TryAddCommonValue(ITraceCommonSafety_ConValueTzm commonSafety_ConValue)
            {
                m_CommonValues.Add(commonSafety_ConValue);
                return true;
            }

            #endregion

            #region trace

            /// <summary>
            /// Starts as a new TraceCollectionSafety_ConTzm for each instance. The setter,
            /// reachable through ISubMeasurementSafety_ConInternal, replaces the reference.
            /// </summary>
            protected ITraceCollectionSafety_ConTzm m_TraceCollection = new TraceCollectionSafety_ConTzm();
            public ITraceCollectionSafety_ConTzm TraceCollection
            {
                get
                {
                    return m_TraceCollection;
                }
                set
                {
                    m_TraceCollection = value;
                }
            }

            #endregion
        }
    }
}
