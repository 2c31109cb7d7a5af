/*
 * Reads the scope-mode settings from INI text after the base Setup has parsed its own part. Trace
 * flags come from ConfSetupResultTypeReader. Centre frequency, RBW and the VBW settings come from
 * the "Scope" section through IniMemoryReader. VBW is stored as RBW times the configured factor,
 * so RBW must be read first. A parse failure is not passed to the caller; it is caught and shows
 * up as IsDataValid = false.
 */
namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup
{
    using System;
    using Lib_Konfig.CategorySetup.Interfaces;
    using Utilities;

	[Serializable]
	public class SetupScope : Setup, IConfSetupScope
	{
        #region public members

	    public const string MeasModeString = "SCOPE";
        #endregion

        #region private members
        /// <summary>
        /// The INI section from which every scope value below is read.
        /// </summary>
        private const string SectionScope   = "Scope";

        private const string vbwOnKey       = "VBWOn";
        private const string vbwFactorKey   = "VBWFactor";
        private const string rbwKey         = "RBW";

        private bool _traceAct;
        private bool _traceMax;
        private bool _traceMaxAvg;
        private bool _traceAvg;
        private bool _traceMinAvg;
        private bool _traceMin;
        private bool _traceStd;

        /// <summary>
        /// _rbw must be filled before GetVbwValues runs, because _vbw is derived from it.
        /// </summary>
        private double _rbw;
        private double _fcent;

        private bool _vbwOn;
        private double _vbw;
        #endregion

        #region constructors
        public SetupScope(string longname) : base(longname)
        {
        }

	    public SetupScope(string longname, string iniContent) : base (longname, iniContent)
	    {
	    }
        #endregion


        #region overrides
	    /// <summary>
	    /// Any exception, whether from the base parsing or from the reads here, is caught. It sets
	    /// IsDataValid to false, and fields already read keep their new values while the rest keep
	    /// their earlier ones.
	    /// </summary>
	    protected override void ExtractIniValues(string iniContent)
	    {
	        // Set to true before parsing, so that only a caught exception turns it false.
	        IsDataValid = true;
	        try
	        {
	            base.ExtractIniValues(iniContent); 

	            var confSetupResultTypeReader = new ConfSetupResultTypeReader(iniContent, SectionScope);
	            _traceAct = confSetupResultTypeReader.TraceAct;
	            _traceMax = confSetupResultTypeReader.TraceMax;
	            _traceMaxAvg = confSetupResultTypeReader.TraceMaxAvg;
                _traceAvg = confSetupResultTypeReader.TraceAvg;
	            _traceMinAvg = confSetupResultTypeReader.TraceMinAvg;
	            _traceMin = confSetupResultTypeReader.TraceMin;
	            _traceStd = confSetupResultTypeReader.TraceStd;

	            var iniMemoryReader = new IniMemoryReader(iniContent);

                string Fcent = iniMemoryReader.GetValueFromIni(SectionScope, "Fcent");
                // A missing or non-numeric Fcent throws, and the catch below turns that into an
                // invalid setup.
                if (iniMemoryReader.GetDoubleValue(Fcent, out _fcent) == false)
                {
                    throw new ArgumentException("no valid data from fcent");
                }

                string strRBW = iniMemoryReader.GetValueFromIni(SectionScope, rbwKey);
                if (iniMemoryReader.GetDoubleValue(strRBW, out _rbw) == false)
                {
                    throw new ArgumentException("no valid data for rbw");
                }

                // Both VBW strings are read here but parsed in GetVbwValues, after _rbw is known.
                string strVbwOn         = iniMemoryReader.GetValueFromIni(SectionScope, vbwOnKey);
                string strVbwFactor     = iniMemoryReader.GetValueFromIni(SectionScope, vbwFactorKey);
                GetVbwValues(iniMemoryReader, strVbwFactor, strVbwOn);
	        }
	        catch (Exception)
	        {
	            IsDataValid = false;
                return;
	        }
        }

	    /// <summary>
	    /// Stores VBW as an absolute value equal to RBW times the factor; for example, RBW 1000
	    /// with VBWFactor 3 gives 3000. A factor that does not parse throws before _vbw or _vbwOn
	    /// changes.
	    /// </summary>
	    private void GetVbwValues(IniMemoryReader iniReader, string strVbwFactor, string strVbwOn)
	    {
            Double vbwFactor;
            if (iniReader.GetDoubleValue(strVbwFactor, out vbwFactor) == false)
            {
                throw new ArgumentException("no valid data from vbwFactor");
            }
            _vbw = Rbw * vbwFactor;

            _vbwOn = iniReader.GetBoolValFromString(strVbwOn);
        }
        #endregion

	    /// <summary>
	    /// These read-only properties expose values set only by ExtractIniValues. They return false
	    /// or 0 for any value that parsing never reached.
	    /// </summary>
	    public bool TraceAct
	    {
	        get
	        {
	            return _traceAct;
	        }
	    }

	    public bool TraceMax
	    {
	        get
	        {
	            return _traceMax;
	        }
	    }

	    public bool TraceMaxAvg
	    {
	        get
	        {
	            return _traceMaxAvg;
	        }
	    }

	    public bool TraceAvg
	    {
	        get
	        {
	            return _traceAvg;
	        }
	    }

	    public bool TraceMinAvg
	    {
	        get
	        {
	            return _traceMinAvg;
	        }
	    }

	    public bool TraceMin
	    {
	        get
	        {
	            return _traceMin;
	        }
	    }

	    public bool TraceStd
	    {
	        get
	        {
	            return _traceStd;
	        }
	    }

	    public double FrequencyCent 
        {
	        get
	        {
	            return _fcent;
	        }
	    }

	    public bool VbwOn 
        {
	        get
	        {
	            return _vbwOn;
	        }
	    }

	    public double Vbw
	    {
	        get
	        {
	            return _vbw;
	        }
	    }

	    public double Rbw
	    {
	        get
	        {
	            return _rbw;
	        }
	    }
	}
}
