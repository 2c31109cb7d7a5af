/*
 * Reads the settings of a directional measurement setup from INI text and exposes them as
 * read-only properties. ExtractIniValues first lets the base class read its part and then reads
 * the Directional section. Centre frequency, RBW and the three sketch dimensions must parse as
 * numbers, the mode texts are optional, and VBW is computed from RBW and a factor. Any exception
 * during reading sets IsDataValid to false instead of reaching the caller.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    [Serializable]
    public class SetupDirectional : Setup, Interfaces.IConfSetupDirectional
    {
        //measmode
        public const string MeasModeString = "DIRECTIONAL";

        /// <summary>
        /// Name of the INI section that holds every value this class reads.
        /// </summary>
        private const string SectionDirectional = "Directional";

        #region field
        private double _frequencyCenter;
        private double _rbw;

        private string _scanMode;
        private string _viewMode;
        private string _localizeMode;

        private double _sketchWidth;
        private double _sketchLength;
        private double _sketchAzimuth;

        private bool _vbwOn;
        private double _vbw;
        #endregion field

        public SetupDirectional(string longname)
            : base(longname)
        {
        }

        public SetupDirectional(string longname, string iniContent)
            : base(longname, iniContent)
        {
        }

        protected override void ExtractIniValues(string iniContent)
        {
            // Validity is assumed first so that only a failure inside the try block clears it;
            // values parsed before a failure keep what was stored.
            this.IsDataValid = true;//assume data is valid
            try
            {
                base.ExtractIniValues(iniContent);

                //check if sectionframe is Directional
                ConfSetupResultTypeReader resultChecker = new ConfSetupResultTypeReader(iniContent,
                                                                                        SetupDirectional.SectionDirectional);

                IniMemoryReader reader = new IniMemoryReader(iniContent);

                // Centre frequency and RBW are required: a missing or non-numeric value throws,
                // and the catch turns that into IsDataValid false.
                string fcText = reader.GetValueFromIni(SectionDirectional, "Fcent");
                if (!reader.GetDoubleValue(fcText, out this._frequencyCenter))
                {
                    throw new ArgumentException("no valid data for fcent");
                }

                string rbwText = reader.GetValueFromIni(SectionDirectional, "RBW");
                if (!reader.GetDoubleValue(rbwText, out this._rbw))
                {
                    throw new ArgumentException("no valid data for rbw");
                }

                string strScanMode = reader.GetValueFromIni(SectionDirectional, "ScanMode");
                // A missing or empty mode entry becomes an empty string, so a completed read
                // leaves none of the three mode fields null.
                this._scanMode = string.IsNullOrEmpty(strScanMode) ? string.Empty : strScanMode;

                // The Indoor key feeds LocalizationMode, which maps its text to one of two labels.
                string strLocalizeMode = reader.GetValueFromIni(SectionDirectional, "Indoor");
                this._localizeMode = string.IsNullOrEmpty(strLocalizeMode) ? string.Empty : strLocalizeMode;

                string strViewMode = reader.GetValueFromIni(SectionDirectional, "View");
                this._viewMode = string.IsNullOrEmpty(strViewMode) ? string.Empty : strViewMode;

                // The three sketch values are also required numbers; a failure ends the read at
                // that point, leaving the later fields unread.
                string strSketchW = reader.GetValueFromIni(SectionDirectional, "SketchWidth");
                if (!reader.GetDoubleValue(strSketchW, out this._sketchWidth))
                {
                    throw new ArgumentException("no valid data for rbw");
                }

                string strSketchL = reader.GetValueFromIni(SectionDirectional, "SketchLength");
                if (!reader.GetDoubleValue(strSketchL, out this._sketchLength))
                {
                    throw new ArgumentException("no valid data for rbw");
                }

                string strSketchAzi = reader.GetValueFromIni(SectionDirectional, "SketchAzimuth");
                if (!reader.GetDoubleValue(strSketchAzi, out this._sketchAzimuth))
                {
                    throw new ArgumentException("no valid data for rbw");
                }

                string strVbwOn = reader.GetValueFromIni(SectionDirectional, "VBWOn");
                string strVbwFactor = reader.GetValueFromIni(SectionDirectional, "VBWFactor");
                // VBW is handled last because it is computed from the RBW parsed above.
                this.GetVbwValues(reader, strVbwFactor, strVbwOn);
            }
            catch (Exception)
            {
                this.IsDataValid = false;
            }
        }

        /// <summary>
        /// The factor must parse as a number, otherwise the thrown exception marks the setup
        /// invalid. VBW is RBW times the factor, so RBW 10000 with factor 3 gives 30000. The on/off
        /// flag is converted separately by the reader's boolean parsing.
        /// </summary>
        private void GetVbwValues(IniMemoryReader iniReader, string strVbwFactor, string strVbwOn)
        {
            double vbwFactor;

            if (!iniReader.GetDoubleValue(strVbwFactor, out vbwFactor))
            {
                throw new ArgumentException("no valid data from vbwFactor");
            }

            this._vbw = this.Rbw * vbwFactor;

            this._vbwOn = iniReader.GetBoolValFromString(strVbwOn);
        }

        #region->Interfaces.IConfSetupDirectional Members

        public double FrequencyCenter
        {
            get
            {
                return this._frequencyCenter;
            }
        }

        public double Rbw
        {
            get
            {
                return this._rbw;
            }
        }

        public double SketchWidth
        {
            get
            {
                return this._sketchWidth;

            }
        }

        public double SketchLength
        {
            get
            {
                return this._sketchLength;
            }
        }

        public double SketchAzimuth
        {
            get
            {
                return this._sketchAzimuth;
            }
        }

        public string ScanMode
        {
            get
            {
                return this._scanMode;
            }
        }

        public string ViewMode
        {
            get
            {
                return this._viewMode;
            }
        }

        /// <summary>
        /// The stored text is upper-cased and matched: TRUE, ON or INDOOR give the indoor label,
        /// and every other text, including an empty one, gives the outdoor label. For example,
        /// indoor becomes INDOOR and yields Indoor (Use Sketch).
        /// </summary>
        public string LocalizationMode
        {
            get
            {
                switch (this._localizeMode.ToUpper())
                {
                    case "TRUE":
                    case "ON":
                    case "INDOOR":
                        return "Indoor (Use Sketch)";
                    case "FALSE":
                    case "OFF":
                    case "OUTDOOR":
                        return "Outdoor (Don't use Sketch)";
                    default:
                        return "Outdoor (Don't use Sketch)";
                }
            }
        }

        public bool VbwOn
        {
            get
            {
                return this._vbwOn;
            }
        }

        /// <summary>
        /// Derived value set by GetVbwValues, not read directly from the INI text.
        /// </summary>
        public double Vbw
        {
            get
            {
                return this._vbw;
            }
        }

        #endregion
    }

}
