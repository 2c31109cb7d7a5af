/*
 * Reads the settings of the SAFETY measurement mode from in-memory INI text, all from the Safety
 * section. ExtractIniValues first takes the seven trace switches through
 * ConfSetupResultTypeReader. It then fetches every raw string for RBW mode, RBW, distribution,
 * marker and view before converting any of them. GetRbwModeFromString maps the mode text to
 * RbwModes and throws on unknown text. Like any other failure during reading, that exception is
 * caught and only sets IsDataValid to false; the parsed values are exposed through read-only
 * properties.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    [Serializable]
    public class SetupSafety : Setup, IConfSetupSafety
    {
        #region Constants

        public const string MeasModeString = "SAFETY";
        private const string SectionSafety = "Safety";

        #endregion

        #region Properties

        private RbwModes _rbwMode;
        private bool _traceAct;
        private bool _traceMax;
        private bool _traceMaxAvg;
        private bool _traceAvg;
        private bool _traceMinAvg;
        private bool _traceMin;
        private bool _traceStd;
        private bool _markerOn;
        private bool _keepMarkerOn;
        private ViewTypes _view;
        private double _rbw;
        private bool _distribution;

        #endregion

        #region con-/destructors

        public SetupSafety(string longname)
            : base(longname)
        {
        }

        public SetupSafety(string longname, string iniContent)
            : base(longname, iniContent)
        {
        }

        #endregion

        protected override void ExtractIniValues(string iniContent)
        {
            // Set before parsing, so only the catch can mark the data invalid.
            IsDataValid = true;
            try
            {
                //------------------------------------------------------------
                //
                //  Resultview
                //
				base.ExtractIniValues(iniContent);
                ConfSetupResultTypeReader resultReader = new ConfSetupResultTypeReader(iniContent, SectionSafety);

                _traceAct = resultReader.TraceAct;
                _traceMax = resultReader.TraceMax;
                _traceMaxAvg = resultReader.TraceMaxAvg;
                _traceAvg = resultReader.TraceAvg;
                _traceMinAvg = resultReader.TraceMinAvg;
                _traceMin = resultReader.TraceMin;
                _traceStd = resultReader.TraceStd;

                //-----------------------------------------------------------
                //
                //  Special part for safety
                //
                IniMemoryReader iniReader = new IniMemoryReader(iniContent);

                // All raw strings are looked up first, so the order of the conversions below
                // decides which fields are left unassigned when one of them fails.
                string rbwModeStr = iniReader.GetValueFromIni(SectionSafety, "RBWMode");
                string rbwStr = iniReader.GetValueFromIni(SectionSafety, "RBW");
                string distriStr = iniReader.GetValueFromIni(SectionSafety, "DistribOn");

                string maxOnStr = iniReader.GetValueFromIni(SectionSafety, "MarkerOn");
                string keepMaxOnStr = iniReader.GetValueFromIni(SectionSafety, "KeepMarkerOn");
                string viewStr = iniReader.GetValueFromIni(SectionSafety, "View");


                // Converted first, so an unknown mode string throws here and leaves RBW,
                // distribution, marker and view settings untouched.
                _rbwMode = GetRbwModeFromString(rbwModeStr);
                // RBW must parse as a number; the stored value carries no unit.
                if (!iniReader.GetDoubleValue(rbwStr, out _rbw))
                {
                    throw new ArgumentException("no valid data from rbw");
                }

                _distribution = iniReader.GetBoolValFromString(distriStr);

                _markerOn = iniReader.GetBoolValFromString(maxOnStr);
                _keepMarkerOn = iniReader.GetBoolValFromString(keepMaxOnStr);
                _view = iniReader.GetViewTypeFromString(viewStr);
            }
            catch (Exception)
            {
                // Swallows every exception, including the one from GetRbwModeFromString, so errors
                // show only through IsDataValid and any logged message.
                IsDataValid = false;
            }
        }

        private RbwModes GetRbwModeFromString(string mode)
        {
            // The comparison ignores case through ToUpper, so "auto" and "Auto" both give
            // RbwModes.Auto. A null string throws at this call, which the caller's catch also
            // turns into invalid data.
            if (mode.ToUpper() == "AUTO")
            {
                return RbwModes.Auto;
            }
            else if (mode.ToUpper() == "INDIVIDUAL")
            {
                return RbwModes.Individual;
            }
            else if (mode.ToUpper() == "MANUAL")
            {
                return RbwModes.Manual;
            }

            // Reached for any other text. The error is logged before throwing, so the cause stays
            // visible after ExtractIniValues swallows the exception.
            Logger.WriteError("Rbw mode string not implemented", Category.Error);
            throw new ArgumentException("rbwmode string not implemented");
        }
        #region IConfSetupSafety Member

        public RbwModes RbwMode
        {
            get { return _rbwMode; }
        }

        public double Rbw
        {
            get { return _rbw; }
        }

        public bool DistributionOn
        {
            get { return _distribution; }
        }

        public bool MarkerOn
        {
            get { return _markerOn; }
        }

        #endregion

        /// <summary>
        /// Read from its own KeepMarkerOn key; the code does not tie it to MarkerOn.
        /// </summary>
        public bool KeepMarkerOn
        {
            get { return _keepMarkerOn; }
        }

        /// <summary>
        /// Conversion of the View text is left to IniMemoryReader.GetViewTypeFromString.
        /// </summary>
        public ViewTypes View
        {
            get { return _view; }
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
    }
}
