/*
 * Reads the settings of the LEVEL measurement mode from INI text held in memory, all from the
 * LevelRec section. The seven trace switches come through ConfSetupResultTypeReader; centre
 * frequency, RBW and the VBW settings come through IniMemoryReader. ExtractIniValues fills private
 * fields that the read-only properties expose. GetVbwValues derives Vbw from the RBW already
 * stored, so RBW has to be parsed first. A failure while reading is not passed on; it only clears
 * IsDataValid.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    [Serializable]
    public class SetupLevel : Setup, IConfSetupLevel
    {
        #region Constants

        public const string MeasModeString = "LEVEL";

        private const string SectionLevel = "LevelRec";

        private const string vbwOnKey = "VBWOn";
        private const string vbwFactorKey = "VBWFactor";
        private const string rbwKey = "RBW";
        #endregion

        #region Properties

        private bool _traceAct;
        private bool _traceMax;
        private bool _traceMaxAvg;
        private bool _traceAvg;
        private bool _traceMinAvg;
        private bool _traceMin;
        private bool _traceStd;
        /// <summary>
        /// RBW as a plain number with no unit attached; Vbw is derived on the same scale.
        /// </summary>
        private double _rbw;
        private double _fcent;
        private bool _vbwOn;
        /// <summary>
        /// Derived rather than read: RBW times VBWFactor.
        /// </summary>
        private double _vbw;

        #endregion

        #region con-/destructors

        public SetupLevel(string longname)
            : base(longname)
        {
        }

        public SetupLevel(string longname, string iniContent)
            : base(longname, iniContent)
        {
        }

        #endregion

        protected override void ExtractIniValues(string iniContent)
        {
            // Set before parsing so that a run without an exception leaves the object valid; the
            // catch below is the only place that clears it.
            IsDataValid = true;
            try
            {
                //------------------------------------------------------------
                //
                //  Resultview
                //
				base.ExtractIniValues(iniContent);
                // The trace flags come from the same LevelRec section as the values parsed below.
                ConfSetupResultTypeReader resultReader = new ConfSetupResultTypeReader(iniContent, SectionLevel);

                _traceAct = resultReader.TraceAct;
                _traceMax = resultReader.TraceMax;
                _traceMaxAvg = resultReader.TraceMaxAvg;
                _traceAvg = resultReader.TraceAvg;
                _traceMinAvg = resultReader.TraceMinAvg;
                _traceMin = resultReader.TraceMin;
                _traceStd = resultReader.TraceStd;

                IniMemoryReader iniReader = new IniMemoryReader(iniContent);
                string fcentStr = iniReader.GetValueFromIni(SectionLevel, "Fcent");
                // A missing or non-numeric Fcent throws here, so RBW and the VBW values are left
                // unread and keep whatever they held before.
                if (!iniReader.GetDoubleValue(fcentStr, out _fcent))
                {
                    throw new ArgumentException("no valid data from fcent");
                }


                string rbwStr = iniReader.GetValueFromIni(SectionLevel, rbwKey);
                if(!iniReader.GetDoubleValue(rbwStr,out _rbw))
                {
                    throw new ArgumentException("no valid data for rbw");
                }

                string vbwOnStr = iniReader.GetValueFromIni(SectionLevel, vbwOnKey);
                string vbwFactorStr = iniReader.GetValueFromIni(SectionLevel, vbwFactorKey);
                // Must run after _rbw is set, because the VBW is computed from the Rbw property.
                GetVbwValues(iniReader, vbwFactorStr, vbwOnStr);
            }
            catch (Exception)
            {
                // Fields assigned before the failing step keep their new values, so callers should
                // check IsDataValid rather than trust individual properties.
                IsDataValid = false;
            }
        }

        private void GetVbwValues(IniMemoryReader iniReader, string strVbwFactor, string strVbwOn)
        {
            double vbwFactor;
            // A bad factor throws before _vbwOn is assigned, so VbwOn keeps its earlier value.
            if (!iniReader.GetDoubleValue(strVbwFactor, out vbwFactor))
            {
                throw new ArgumentException("no valid data from vbwFactor");
            }

            // Example: RBW 10000 with VBWFactor 3 gives Vbw 30000, in whatever scale RBW is
            // stored.
            _vbw = Rbw*vbwFactor;

            _vbwOn = iniReader.GetBoolValFromString(strVbwOn);            
        }

        #region IConfSetupLevel Member

        public bool TraceAct
        {
            get { return _traceAct; }
        }

        public bool TraceMax
        {
            get { return _traceMax; }
        }

        public bool TraceMaxAvg
        {
            get { return _traceMaxAvg; }
        }

        public bool TraceAvg
        {
            get { return _traceAvg; }
        }

        public bool TraceMinAvg
        {
            get { return _traceMinAvg; }
        }

        public bool TraceMin
        {
            get { return _traceMin; }
        }

        public bool TraceStd
        {
            get { return _traceStd; }
        }

        public double FrequencyCent
        {
            get { return _fcent; }
        }

        public bool VbwOn
        {
            get { return _vbwOn; }
        }

        public double Vbw
        {
            get { return _vbw; }
        }

        public double Rbw
        {
            get { return _rbw; }
        }

        #endregion
    }
}
