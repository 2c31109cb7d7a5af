/*
 * Defines the scope sub-measurement and its spectrogram variant. SubMeasurementScopeTzm adds the
 * scope setup values to SubMeasurementTzm, together with Y-axis and trigger containers, a list of
 * extra overdriven flags and a scope trace collection. SubMeasurementScopeSgramTzm derives from it
 * and adds a high-resolution trace collection, a replaceable set of spectrogram collections and
 * read-only spectrogram settings. The derived class keeps both its own trace collection and the
 * inherited one, so which one a caller gets depends on the reference type used.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    namespace Common
    {
        using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

        public class SubMeasurementScopeTzm :
            SubMeasurementTzm,
            ISubMeasurementScopeInternal
        {
            #region constructor

            public SubMeasurementScopeTzm()
            {
            }

            /// <summary>
            /// Starts as an empty list for each instance. The public setter replaces it outright,
            /// and after a null assignment both add methods throw NullReferenceException.
            /// </summary>
            protected List<bool> m_AdditionalOverdrivenData = new List<bool>();
            public List<bool> AdditionalOverdrivenData
            {
                set { m_AdditionalOverdrivenData = value; }
                get { return m_AdditionalOverdrivenData; }
            }

            /// <summary>
            /// Appends the flag in call order, duplicates included, and returns true for every
            /// input. AddAdditionalOverdrivenData performs the same append without a result.
            /// </summary>
            public bool TryAddAdditionalOverdrivenData(bool overdriven)
            {
                m_AdditionalOverdrivenData.Add(overdriven);
                return true;
            }

            public void AddAdditionalOverdrivenData(bool overdriven)
            {
                m_AdditionalOverdrivenData.Add(overdriven);
            }
            #endregion

            #region setup

            protected double m_FrequencyCenter;
            public double FrequencyCenter
            {
                get
                {
                    return m_FrequencyCenter;
                }
            }

            public void SetFrequencyCenter(double fcent)
            {
                m_FrequencyCenter = fcent;
            }

            public bool TrySetFrequencyCenter(double fcent)
            {
                m_FrequencyCenter = fcent;
                return true;
            }

            protected double m_Rbw;
            public double Rbw
            {
                get { return m_Rbw; }
            }
            protected OnOff m_VbwMode;
            public OnOff Vbwmode
            {
                get { return m_VbwMode; }
            }
            protected double m_Vbw;
            public double Vbw
            {
                get { return m_Vbw; }
            }

            public void SetRbw(double rbw)
            {
                m_Rbw = rbw;
            }

            public bool TrySetRbw(double rbw)
            {
                m_Rbw = rbw;
                return true;
            }

            /// <summary>
            /// One call updates both fields. The bandwidth is kept whatever mode is passed, and
            /// TrySetVbw does the same and returns true.
            /// </summary>
            public void SetVbw(OnOff mode, double vbw)
            {
                m_VbwMode = mode;
                m_Vbw = vbw;
            }

            public bool TrySetVbw(OnOff mode, double vbw)
            {
                m_VbwMode = mode;
                m_Vbw = vbw;
                return true;
            }

            /// <summary>
            /// YData and TriggerData start null. ISubMeasurementScopeInternal exposes these setters
            /// with the concrete container types.
            /// </summary>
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

            protected TriggerData m_TriggerData;
            public TriggerData TriggerData
            {
                get
                {
                    return m_TriggerData;
                }
                set
                {
                    m_TriggerData = value;
                }
            }
            #endregion

            #region trace

            /// <summary>
            /// Created for each instance. In the spectrogram subclass this inherited collection
            /// still exists alongside the high-resolution one, and it is what callers reach through
            /// an ISubMeasurementScopeTzm or SubMeasurementScopeTzm reference.
            /// </summary>
            protected ITraceCollectionScopeTzm m_TraceCollection = new TraceCollectionScopeTzm();

            public ITraceCollectionScopeTzm TraceCollection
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

    namespace Implementation
    {
        using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
        using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;

        namespace Common
        {
            /// <summary>
            /// Derives from SubMeasurementScopeTzm, so it carries all the scope setup values and
            /// the extra overdriven list as well as the spectrogram members declared here.
            /// </summary>
            public class SubMeasurementScopeSgramTzm :
                Scope.Common.SubMeasurementScopeTzm,
                ISubMeasurementScopeSgramInternal
            {
                #region SubMeasurementScope
                
                /// <summary>
                /// Declares a second field, and a property marked new, that hide the inherited
                /// ones. The base m_TraceCollection keeps its own TraceCollectionScopeTzm, so
                /// traces added through this property are not visible through the inherited
                /// TraceCollection, and the reverse also holds.
                /// </summary>
                protected ITraceCollectionScopeHiResTzm m_TraceCollection = new Scope.Common.TraceCollectionScopeHiResTzm();
                new public ITraceCollectionScopeHiResTzm TraceCollection
                {
                    get { return m_TraceCollection; }
                    set { m_TraceCollection = value; }
                }

                /// <summary>
                /// Has no initializer, so TraceCollections is null until a caller assigns it.
                /// </summary>
                protected ITraceCollectionsScopeSgramTzm m_TraceCollections;
                public ITraceCollectionsScopeSgramTzm TraceCollections
                {
                    get { return m_TraceCollections; }
                    set { m_TraceCollections = value; }
                }
                #endregion

                #region ISetupScopeSgram

                /// <summary>
                /// Typed as the IYDataTzm interface, unlike the inherited YData, which uses the
                /// concrete YDataTzm, so any implementation can be assigned.
                /// </summary>
                protected IYDataTzm m_YDataSpectrogram;
                public IYDataTzm YDataSpectrogram
                {
                    set { m_YDataSpectrogram = value; }
                    get { return m_YDataSpectrogram; }
                }
                /// <summary>
                /// Nfft and the spectrogram settings below have getters only. They hold their
                /// type's default until code with access to the protected fields writes them.
                /// </summary>
                protected uint m_Nfft;
                public uint Nfft
                {
                    get
                    {
                        return m_Nfft;
                    }
                }

                /// <summary>
                /// Nfft overlap in Hz
                /// </summary>
                protected float m_Overlap;

                /// <summary>
                /// Nfft overlap in Hz
                /// </summary>
                public float FftOverlap
                {
                    get { return m_Overlap; }
                }

                protected double m_SpectrogramRBW;
                public double SpectrogramRBW
                {
                    get { return m_SpectrogramRBW; }
                }

                protected SpectrogramDetector m_SpectrogramDetector;
                public SpectrogramDetector SpectrogramDetector
                {
                    get { return m_SpectrogramDetector; }
                }

                protected SpectrogramView m_SpectrogramView;
                public SpectrogramView SpectrogramView
                {
                    get { return m_SpectrogramView; }
                }

                #endregion
            }
        }
    }
}
