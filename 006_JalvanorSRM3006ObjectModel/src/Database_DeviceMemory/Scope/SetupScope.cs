/*
 * Defines the scope setup and its spectrogram extension. SetupScopeTzm stores the centre
 * frequency, the RBW and the VBW mode and value, and holds Y-axis and trigger containers that stay
 * null until assigned. SetupScopeSgramTzm inherits all of that and adds a replaceable spectrogram
 * Y-axis container plus FFT size, overlap, spectrogram RBW, detector and view, none of which has a
 * setter here. These members mirror those of SubMeasurementScopeTzm and
 * SubMeasurementScopeSgramTzm, but the classes share no state.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    namespace Common
    {
        public class SetupScopeTzm :
            Interfaces.ISetupScopeTzm
        {
            #region Members

            protected double m_FrequencyCenter;
            public double FrequencyCenter
            {
                get
                {
                    return m_FrequencyCenter;
                }
            }

            /// <summary>
            /// Stores fcent unchanged. TrySetFrequencyCenter does the same and returns true for any
            /// value, so neither rejects zero, negative or NaN input.
            /// </summary>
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

            /// <summary>
            /// SetRbw and TrySetRbw store rbw as given, and the Try variant returns true in every
            /// case.
            /// </summary>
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
            /// Writes mode and bandwidth in one call, so the pair is updated together. The
            /// bandwidth is stored whatever mode is given. TrySetVbw does the same and returns
            /// true.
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
            /// The setters store the caller's container reference without copying it.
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
        }
    }

    namespace Implementation
    {
        using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;

        namespace Common
        {
            /// <summary>
            /// Inherits the scope setters, so frequency, RBW and VBW are written through the same
            /// methods as for a plain scope setup.
            /// </summary>
            public class SetupScopeSgramTzm :
                Scope.Common.SetupScopeTzm,
                ISetupScopeSgramTzm
            {
                #region Members

                /// <summary>
                /// Typed as an interface, unlike the inherited concrete YData, and null until
                /// assigned.
                /// </summary>
                protected IYDataTzm m_YDataSpectrogram;
                public IYDataTzm YDataSpectrogram
                {
                    get { return m_YDataSpectrogram; }
                    set { m_YDataSpectrogram = value; }
                }

                /// <summary>
                /// nfft size as described in DB
                /// </summary>
                protected uint m_Nfft;
                /// <summary>
                /// nfft size as described in DB
                /// </summary>
                public uint Nfft
                {
                    get { return m_Nfft; }
                }
                /// <summary>
                /// Nfft, FftOverlap, SpectrogramRBW, SpectrogramDetector and SpectrogramView are
                /// read-only here. They keep their type's default, such as 0 for Nfft, until a
                /// subclass writes the protected field.
                /// </summary>
                protected float m_FftOverlap;
                public float FftOverlap
                {
                    get
                    {
                        return m_FftOverlap;
                    }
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
