using System;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    /// <summary>
    /// Setup with iq analyzer mode
    /// </summary>
    [Serializable]
    public class SetupIQAnalyzer : Setup, IConfSetupIQAnalyzer
    {
        #region constants
        public const string MeasModeString = "IQ_ANALYZER";

        private const string SectionAnalyzer = "IQAnalyzer";
        public const string CommonSection = "Common";
        private const string vbwOnKey = "VBWOn";
        private const string vbwFactorKey = "VBWFactor";
        private const string rbwKey = "RBW";
        private const string UnitKey = "Unit";
        private const string UnitMagnitudeKey = "UnitMagnitude";
        #endregion

        #region backing members

        private bool _traceAct;
        private bool _traceMax;
        private bool _traceMaxAvg;
        private bool _traceAvg;
        private bool _traceMin;
        private bool _traceMinAvg;
        private bool _traceStd;
        private double _rbw;
        private double _fcent;
        private bool _vbwOn;
        private double _vbw;
        private string _unitMagnitude;

        #endregion

        #region ctors
        public SetupIQAnalyzer(string longname)
            : base(longname)
        {
        }

        public SetupIQAnalyzer(string longname, string iniContent)
            : base(longname, iniContent)
        {
        }
        #endregion
        #region overrrides
        protected override void ExtractIniValues(string iniContent)
        {
            // The object is marked valid up front. Any exception below turns it invalid, but
            // fields read before the failure keep their new values.
            IsDataValid = true;
            try
            {
                base.ExtractIniValues(iniContent);

                // The trace flags come from the IQAnalyzer section, not from the Common section.
                ConfSetupResultTypeReader reader = new ConfSetupResultTypeReader(iniContent, SectionAnalyzer);
                _traceAct = reader.TraceAct;
                _traceMax = reader.TraceMax;
                _traceMaxAvg = reader.TraceMaxAvg;
                _traceAvg = reader.TraceAvg;
                _traceMinAvg = reader.TraceMinAvg;
                _traceMin = reader.TraceMin;
                _traceStd = reader.TraceStd;

                //get reader for common section
                IniMemoryReader iniReader = new IniMemoryReader(iniContent);

                //Frequency
                string strFrequency = iniReader.GetValueFromIni(SectionAnalyzer, "Fcent");
                // A missing or non-numeric Fcent aborts parsing here, so rbw, vbw and the unit
                // magnitude stay at their previous values.
                if (!iniReader.GetDoubleValue(strFrequency, out _fcent))
                {
                    throw new ArgumentException("no valid data from fcent");
                }
                string strRbw = iniReader.GetValueFromIni(SectionAnalyzer, rbwKey);
                if (!iniReader.GetDoubleValue(strRbw, out _rbw))
                {
                    throw new ArgumentException("no valid data for rbw");
                }
                string strVbwOn = iniReader.GetValueFromIni(SectionAnalyzer, vbwOnKey);
                string strVbwFactor = iniReader.GetValueFromIni(SectionAnalyzer, vbwFactorKey);
                // This must run after _rbw is read, because Vbw is derived from Rbw.
                GetVbwValues(iniReader, strVbwFactor, strVbwOn);
                // The unit magnitude comes from the Common section, unlike all the other analyzer
                // values.
                _unitMagnitude = iniReader.GetValueFromIni(CommonSection,UnitMagnitudeKey);
            }
            catch (Exception)
            {
                IsDataValid = false;
            }
        }
         #endregion
        /// <summary>
        /// set vbw for various values
        /// </summary>
        /// <param name="iniReader"></param>
        private void GetVbwValues(IniMemoryReader iniReader, string strVbwFactor, string strVbwOn)
        {
            //VBW
            double vbw;
            if (!iniReader.GetDoubleValue(strVbwFactor, out vbw))
            {
                throw new ArgumentException("no valid data from vbwFactor");
            }
            // The INI holds a factor, not an absolute value. For example, Rbw 100000 with
            // VBWFactor 0.1 gives Vbw 10000.
            _vbw = Rbw * vbw;
            // The on flag is read only after the factor is parsed, so a bad factor leaves VbwOn
            // unchanged.
            _vbwOn = iniReader.GetBoolValFromString(strVbwOn);
        }
        /// <summary>
        /// actual trace result flag for iq analyzer mode
        /// </summary>
        public bool TraceAct
        {
            get { return _traceAct; }
        }

        /// <summary>
        /// max trace result flag for iq analyzer mode
        /// </summary>
        public bool TraceMax
        {
            get { return _traceMax; }
        }

        /// <summary>
        /// max average trace result flag for iq analyzer mode
        /// </summary>
        public bool TraceMaxAvg
        {
            get { return _traceMaxAvg; }
        }

        /// <summary>
        /// average trace result flag for iq analyzer mode
        /// </summary>
        public bool TraceAvg
        {
            get { return _traceAvg; }
        }

        /// <summary>
        /// min average trace result flag for iq analyzer mode
        /// </summary>
        public bool TraceMinAvg
        {
            get { return _traceMinAvg; }
        }

         /// <summary>
         /// min trace result flag for iq analyzer mode
         /// </summary>
        public bool TraceMin
        {
            get { return _traceMin; }
        }

        /// <summary>
        /// standard deviation trace result flag for iq analyzer mode
        /// </summary>
        public bool TraceStd
        {
            get { return _traceStd; }
        }

        /// <summary>
        /// The center frequency
        /// </summary>
        public double FrequencyCent
        {
            get { return _fcent; }
        }

        /// <summary>
        /// is vbw on
        /// </summary>
        public bool VbwOn
        {
            get { return _vbwOn; }
        }
        /// <summary>
        /// The vbw value
        /// </summary>
        public double Vbw
        {
            get { return _vbw; }
        }

        /// <summary>
        /// The rbw value
        /// </summary>
        public double Rbw
        {
            get { return _rbw; }
        }
        /// <summary>
        /// Unit Magnitude like V,A,W
        /// </summary>
        public string UnitMagnitude
        {
            get { return _unitMagnitude; }
        }
    }
}
