/*
 * Represents one safety sub-measurement: SubMeasurementTzm behaviour plus its own copy of the
 * safety setup fields and a collection of safety traces. The setup members repeat those of
 * SetupSafetyTzm field for field, with the same defaults, instead of holding a SetupSafetyTzm, so
 * a change made to one class is not seen by the other. The trace collection is created with the
 * instance and can be replaced through the internal interface's setter.
 */
using System;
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
        public class SubMeasurementSafetyTzm : 
            SubMeasurementTzm,
            ISubMeasurementSafetyInternal
        {

            #region constructor
            /// <summary>
            /// Does no work itself. Every default comes from the field initializers, so
            /// AveragingMethod, NoiseCapData and YData start null.
            /// </summary>
            public SubMeasurementSafetyTzm()
            {
            }

            #endregion

            #region setup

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
            /// Defaults match SetupSafetyTzm: Wide here, Overdriven for DisplayCondition and
            /// PerSpan for Display.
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
            /// Stores rbw as given and returns true for any value. SetRbw does the same without a
            /// result, and both are virtual.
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
            /// These containers are typed as concrete DataContainer classes so
            /// ISubMeasurementSafetyInternal can read and replace them. The setter keeps the
            /// caller's reference, so that object is shared with this instance.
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

            #endregion

            #region trace

            /// <summary>
            /// Each instance starts with its own TraceCollectionSafetyTzm. Assigning
            /// TraceCollection swaps the reference, and a null assignment is stored as it is.
            /// </summary>
            protected ITraceCollectionSafetyTzm m_TraceCollection = new TraceCollectionSafetyTzm();
            public ITraceCollectionSafetyTzm TraceCollection
            {
                get { return m_TraceCollection; }
                set { m_TraceCollection = value; }
            }
            #endregion

            #region IEquatable

            /// <summary>
            /// Declared new, so it hides the inherited Equals for this parameter type. It returns
            /// true for every argument, null included, and compares no setup or trace data.
            /// </summary>
            public new bool Equals(ISubMeasurementSafetyTzm other)
            {
                return true;
            }
            #endregion
        }
    }
}
