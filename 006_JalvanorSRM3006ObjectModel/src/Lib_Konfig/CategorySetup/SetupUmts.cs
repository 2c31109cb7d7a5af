/*
 * Represents a setup in UMTS measurement mode whose values come from INI text. ExtractIniValues
 * first runs the base extraction. It then reads seven trace flags from the Umts section through
 * ConfSetupResultTypeReader, and reads the Fcent value as a double through IniMemoryReader. Any
 * exception in these steps is caught and sets IsDataValid to false instead of propagating. Values
 * stored before the failure remain in their fields. The properties expose the stored flags and the
 * centre frequency read-only.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    [Serializable]
    public class SetupUmts : Setup, IConfSetupUmts
    {
        public const string MeasModeString = "UMTS";
        /// <summary>
        /// Both INI readers look up their values in this section.
        /// </summary>
        private const string SectionUmts = "Umts";

        private bool _traceAct;
        private bool _traceMax;
        private bool _traceMaxAvg;
        private bool _traceAvg;
        private bool _traceMinAvg;
        private bool _traceMin;
        private bool _traceStd;
        private double _fcent;

        /// <summary>
        /// constructor
        /// </summary>
        public SetupUmts(string longname) : base(longname)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SetupUmts(string longname, string iniContent) : base(longname, iniContent)
        {
        }

        protected override void ExtractIniValues(string iniContent)
        {
            // Set first so that a run without exceptions leaves the data marked valid. The catch
            // block is the only place that clears it.
            IsDataValid = true;

            try
            {
                // The base extraction runs inside the try block, so its exceptions also mark this
                // setup invalid.
                base.ExtractIniValues(iniContent);

                var confSetupResultTypeReader = new ConfSetupResultTypeReader(iniContent, SectionUmts);

                _traceAct = confSetupResultTypeReader.TraceAct;
                _traceMax = confSetupResultTypeReader.TraceMax;
                _traceMaxAvg = confSetupResultTypeReader.TraceMaxAvg;
                _traceAvg = confSetupResultTypeReader.TraceAvg;
                _traceMinAvg = confSetupResultTypeReader.TraceMinAvg;
                _traceMin = confSetupResultTypeReader.TraceMin;
                _traceStd = confSetupResultTypeReader.TraceStd;


                var iniMemoryReader = new IniMemoryReader(iniContent);
                var iniLocDeviceFcent = iniMemoryReader.GetValueFromIni(SectionUmts, "Fcent");
                // _fcent is the out target, so GetDoubleValue writes it directly. A false result
                // throws into the catch block, so a missing or unparsable Fcent marks the data
                // invalid.
                if (!iniMemoryReader.GetDoubleValue(iniLocDeviceFcent, out _fcent))
                    throw new ArgumentException("no valid data from fcent");
            }
            catch (Exception)
            {
                IsDataValid = false;
            }
        }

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
    }
}
