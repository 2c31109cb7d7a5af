/*
 * Holds the parameters of a spectrum spectrogram: the trace type and overdrive flag kept by the
 * SpectrogramParams base, plus a detector setting fixed at construction.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    [System.Serializable]
    public class SpectrogramsParamsSpectrumSgram : SpectrogramParams, ISpectrogramParamsSpectrumSgram
    {
        #region Fields

        /// <summary>
        /// Set once in the constructor and only read through the SpectrogramDetector property, so
        /// the value cannot change afterwards.
        /// </summary>
        private readonly SpectrogramDetector _spectrogramDetector;
        
        #endregion

        #region Constructor Creation
        public SpectrogramsParamsSpectrumSgram
            (TraceTypes aTraceType, bool aOverdriven,
             SpectrogramDetector aSpectrogramDetector):base(aTraceType, aOverdriven)
        {
            _spectrogramDetector = aSpectrogramDetector;
        }

        #endregion

        #region Implementation of interface ISpectrogramParamsSpectrumSgram

        public SpectrogramDetector SpectrogramDetector
        {
            get { return _spectrogramDetector; }
        }

        #endregion

        
    }
}
