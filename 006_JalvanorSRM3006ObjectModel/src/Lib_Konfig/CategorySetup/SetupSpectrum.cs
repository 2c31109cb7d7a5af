/*
 * Reads the Spectrum section of a setup INI text into read-only properties: trace selections,
 * frequency range, resolution and video bandwidth, and peak-table, integration, marker and
 * reference flags. All parsing happens in ExtractIniValues. The frequency range is derived from
 * centre and span, and the video bandwidth from the resolution bandwidth times a factor. Because
 * of that, the resolution bandwidth must be parsed before the video values. Any exception during
 * parsing clears IsDataValid instead of propagating.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    [Serializable]
    public class SetupSpectrum : Setup, IConfSetupSpectrum
    {
        public const string MeasModeString = "SPECTRUM";
        /// <summary>
        /// INI section that every key in this class is read from.
        /// </summary>
        private const string SectionSpectrum = "Spectrum";

        #region Constructors
        
        public SetupSpectrum(string longname) : base(longname)
        {
        }

        public SetupSpectrum(string longname, string iniContent) : base(longname, iniContent)
        {
        }

        #endregion

        #region Implementation of Base

        /// <summary>
        /// IsDataValid is set true up front, and any exception from the base extraction, the
        /// readers or a failed number parse turns it false. Fields assigned before the failing step
        /// keep their new values; later fields keep their earlier values.
        /// </summary>
        protected override void ExtractIniValues(string iniContent)
        {
            IsDataValid = true;
            try
            {
                base.ExtractIniValues(iniContent);
                ConfSetupResultTypeReader confResultReader = new ConfSetupResultTypeReader(iniContent,
                                                                                           SectionSpectrum);
                // Trace flags come from ConfSetupResultTypeReader over the same section, not from
                // the INI reader below.
                GetAvailableTraces(confResultReader);

                // All raw strings are fetched first and converted afterwards; an unparsable number
                // throws ArgumentException, which the catch below absorbs.
                Utilities.IniMemoryReader iniReader = new Utilities.IniMemoryReader(iniContent);
                string strfCent = iniReader.GetValueFromIni(SectionSpectrum,
                                                            "Fcent");
                string strfSpan = iniReader.GetValueFromIni(SectionSpectrum,
                                                            "Fspan");
                string strRbw = iniReader.GetValueFromIni(SectionSpectrum,
                                                          "RBW");
                string strVbwOn = iniReader.GetValueFromIni(SectionSpectrum,
                                                            "VBWOn");
                string strVbwFactor = iniReader.GetValueFromIni(SectionSpectrum,
                                                                "VBWFactor");
                string strPeakTableOn = iniReader.GetValueFromIni(SectionSpectrum,
                                                                  "PkTblOn");
                string strIntegrationOn = iniReader.GetValueFromIni(SectionSpectrum,
                                                                    "BIOn");
                string strMarkerOn = iniReader.GetValueFromIni(SectionSpectrum,
                                                               "MarkerOn");
                string strKeepMarkerOn = iniReader.GetValueFromIni(SectionSpectrum,
                                                                   "KeepMarkerOn");

                string strTraceRef = iniReader.GetValueFromIni(SectionSpectrum,
                                                               "TraceRef");
                _traceRef = iniReader.GetBoolValFromString(strTraceRef);

                // Frequency and RBW are parsed before the VBW values, because GetVbwValues
                // multiplies the already stored Rbw.
                GetFrequencyValues(iniReader, strfCent, strfSpan);
                if (!iniReader.GetDoubleValue(strRbw, out _rbw))
                    throw new ArgumentException("no valid data from rbw");
                GetVbwValues(iniReader, strVbwFactor, strVbwOn);
                _peakTableOn = iniReader.GetBoolValFromString(strPeakTableOn);
                _integrationOn = iniReader.GetBoolValFromString(strIntegrationOn);
                GetMarkerValues(iniReader, strMarkerOn, strKeepMarkerOn);
            }
            catch (Exception)
            {
                IsDataValid = false;
            }
        }

        private void GetMarkerValues(Utilities.IniMemoryReader iniReader, string strMarkerOn, string strKeepMarkerOn)
        {
            _markerOn = iniReader.GetBoolValFromString(strMarkerOn);
            _keepMarkerOn = iniReader.GetBoolValFromString(strKeepMarkerOn);
        }

        private void GetVbwValues(Utilities.IniMemoryReader iniReader, string strVbwFactor, string strVbwOn)
        {
            double vbwFactor;
            if (!iniReader.GetDoubleValue(strVbwFactor, out vbwFactor))
                throw new ArgumentException("no valid data from vbwFactor");
            // The video bandwidth is derived, not read from the file: RBW 1000 with factor 0.3
            // gives 300. The value is computed whether or not VbwOn is set.
            _vbw = Rbw * vbwFactor;
            _vbwOn = iniReader.GetBoolValFromString(strVbwOn);
        }

        private void GetFrequencyValues(Utilities.IniMemoryReader iniReader, string strFCent, string strFSpan)
        {
            double fCent;
            if (!iniReader.GetDoubleValue(strFCent, out fCent))
                throw new ArgumentException("no valid data from fcent");
            double fSpan;
            if (!iniReader.GetDoubleValue(strFSpan, out fSpan))
                throw new ArgumentException("no valid data from fspan");
            // Centre 100 with span 20 gives a minimum of 90 and a maximum of 110.
            double halfFSpan = (double) (fSpan/2);
            _frequencyMinimum = fCent - halfFSpan;
            _frequencyMaximum = fCent + halfFSpan;
        }

        /// <summary>
        /// Copies each of the seven trace flags one to one from the reader.
        /// </summary>
        private void GetAvailableTraces(ConfSetupResultTypeReader reader)
        {
            _traceAct = reader.TraceAct;
            _traceMax = reader.TraceMax;
            _traceMaxAvg = reader.TraceMaxAvg;
            _traceAvg = reader.TraceAvg;
            _traceMinAvg = reader.TraceMinAvg;
            _traceMin = reader.TraceMin;
            _traceStd = reader.TraceStd;
        }
        #endregion

        #region Members to Ini

        /// <summary>
        /// Lower edge, equal to centre minus half the span; it stays 0 if parsing fails before
        /// GetFrequencyValues.
        /// </summary>
        private double _frequencyMinimum = 0;
        public double FrequencyMinimum
        {
            get
            {
                return _frequencyMinimum;
            }
        }

        /// <summary>
        /// Upper edge, equal to centre plus half the span.
        /// </summary>
        private double _frequencyMaximum = 0;
        public double FrequencyMaximum
        {
            get
            {
                return _frequencyMaximum;
            }
        }

        private bool _traceAct = false;
        public bool TraceAct
        {
            get
            {
                return _traceAct;
            }
        }

        private bool _traceMax = false;
        public bool TraceMax
        {
            get
            {
                return _traceMax;
            }
        }

        private bool _traceMaxAvg = false;
        public bool TraceMaxAvg
        {
            get
            {
                return _traceMaxAvg;
            }
        }

        private bool _traceAvg = false;
        public bool TraceAvg
        {
            get
            {
                return _traceAvg;
            }
        }

        private bool _traceMinAvg = false;
        public bool TraceMinAvg
        {
            get
            {
                return _traceMinAvg;
            }
        }

        private bool _traceMin = false;
        public bool TraceMin
        {
            get
            {
                return _traceMin;
            }
        }

        private bool _traceStd = false;
        public bool TraceStd
        {
            get
            {
                return _traceStd;
            }
        }

        /// <summary>
        /// Parsed directly from the RBW key; a failed parse throws and marks the data invalid.
        /// </summary>
        private double _rbw = 0;   
        public double Rbw
        {
            get
            {
                return _rbw;
            }
        }

        private bool _vbwOn = false;
        public bool VbwOn
        {
            get
            {
                return _vbwOn;
            }
        }

        /// <summary>
        /// Derived as Rbw times VBWFactor; there is no VBW key of its own.
        /// </summary>
        private double _vbw = 0;
        public double Vbw
        {
            get
            {
                return _vbw;
            }
        }

        private bool _peakTableOn = false;
        public bool PeakTableOn
        {
            get
            {
                return _peakTableOn;
            }
        }

        private bool _integrationOn = false;
        public bool IntegrationOn
        {
            get
            {
                return _integrationOn;
            }
        }

        private bool _markerOn = false;
        public bool MarkerOn
        {
            get
            {
                return _markerOn;
            }
        }

        private bool _keepMarkerOn = false ;
        public bool KeepMarkerOn
        {
            get
            {
                return _keepMarkerOn;
            }
        }

        /// <summary>
        /// Read from the TraceRef key ahead of the numeric values, so it is set even when a later
        /// numeric parse fails.
        /// </summary>
        private bool _traceRef = false;
        public bool TraceRef
        {
            get
            {
                return _traceRef;
            }
        }

        #endregion
    }
}
