namespace Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup {
	using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;

	using Jalvanor.SRM3006.ObjectModel.Utilities;
	using Interfaces;
	
	/// <summary>
	/// LTE setup class
	/// </summary>
	[System.Serializable]
	public class SetupLte : Setup, IConfSetupLte {
		/// <summary>
		/// Measurement mode string.
		/// </summary>
		public const string MeasModeString = "LTE";

		/// <summary>
		/// Name of LTE section
		/// </summary>
		private const string SectionLte = "Lte";

		/// <summary>
		/// Flag if activ trace is shown.
		/// </summary>
		private bool _traceAct;

		/// <summary>
		/// Flag if maximum trace is shown.
		/// </summary>
		private bool _traceMax;

		/// <summary>
		/// Flag if maximum of average trace is shown.
		/// </summary>
		private bool _traceMaxAvg;

		/// <summary>
		/// Flag if average trace is shown.
		/// </summary>
		private bool _traceAvg;

		/// <summary>
		/// Flag if minimum of aver trace is shown.
		/// </summary>
		private bool _traceMinAvg;

		/// <summary>
		/// Flag if minimum trace is shown.
		/// </summary>
		private bool _traceMin;

		/// <summary>
		/// Flag if standard deviation trace is shown.
		/// </summary>
		private bool _traceStd;

		/// <summary>
		/// The frequency cent.
		/// </summary>
		private double _fcent;

		/// <summary>
		/// The CBW class.
		/// </summary>
		private double _cbw;

		/// <summary>
		/// The cyclic prefix length
		/// </summary>
		private string _cyclicPrefixLength;

		/// <summary>
		/// Flag if cell synchronization is on.
		/// </summary>
		private bool _cellSynchronization;

		/// <summary>
		/// Initializes a new instance of the <see cref="SetupLte"/> class.
		/// </summary>
		public SetupLte(string longname)
			: base(longname) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SetupLte"/> class.
		/// </summary>
		/// <param name="longname">Long name of the setup, e.g. Digitale 4G Operatoren/^LTE Test.</param>
		/// <param name="iniContent">Configuration of the SRM in ini format.</param>
		public SetupLte(string longname, string iniContent)
			: base(longname, iniContent) {
		}

		#region Overrides
		/// <summary>
		/// Extracts the ini values.
		/// </summary>
		/// <param name="iniContent">Ini content.</param>
		protected override void ExtractIniValues(string iniContent) {
			// The base values are read first; the trace flags then come from the LTE section by
			// way of the shared result type reader.
			base.ExtractIniValues(iniContent);
			ConfSetupResultTypeReader resultTypeReader = new ConfSetupResultTypeReader(iniContent, SectionLte);
			_traceAct = resultTypeReader.TraceAct;
			_traceMax = resultTypeReader.TraceMax;
			_traceMaxAvg = resultTypeReader.TraceMaxAvg;
			_traceAvg = resultTypeReader.TraceAvg;
			_traceMinAvg = resultTypeReader.TraceMinAvg;
			_traceMin = resultTypeReader.TraceMin;
			_traceStd = resultTypeReader.TraceStd;

			IniMemoryReader iniMemoryReader = new IniMemoryReader(iniContent);

			string fcentString;
			// Fcent and RBW are required; a missing or unparsable value throws, so a setup cannot
			// be built from text without them.
			fcentString = iniMemoryReader.GetValueFromIni(SectionLte, "Fcent");
			if (!iniMemoryReader.GetDoubleValue(fcentString, out _fcent)) {
				throw new System.ArgumentException("no valid data from fcent");
			}

			string cbwString;
			// The value stored as Cbw is read from the key named RBW.
			cbwString = iniMemoryReader.GetValueFromIni(SectionLte, "RBW");
			if (!iniMemoryReader.GetDoubleValue(cbwString, out _cbw)) {
				throw new System.ArgumentException("no valid data from rbw");
			}

			// The cyclic prefix length is kept as raw text with no validation, and whatever the
			// ini reader returns for a missing key is stored as it is.
			_cyclicPrefixLength = iniMemoryReader.GetValueFromIni(SectionLte, "CPLength");

			string cellSyncOnString;
			cellSyncOnString = iniMemoryReader.GetValueFromIni(SectionLte, "CellSyncOn");
			// The cell synchronization flag is not checked for validity; whatever
			// GetBoolValFromString makes of a missing or odd value is used.
			_cellSynchronization = iniMemoryReader.GetBoolValFromString(cellSyncOnString);
		}
		#endregion

		#region IConfSetupLte Members
		/// <summary>
		/// Gets a value indicating whether this instance's activ trace is shown or not.
		/// </summary>
		/// <value><c>true</c> if this instance's activ trace is shown; otherwise, <c>false</c>.</value>
		public bool TraceAct {
			get {
				return _traceAct;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance's maximum trace is shown or not.
		/// </summary>
		/// <value><c>true</c> if this instance's maximum trace is shown; otherwise, <c>false</c>.</value>
		public bool TraceMax {
			get {
				return _traceMax;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance's maximum average trace is shown or not.
		/// </summary>
		/// <value><c>true</c> if this instance's maximum average trace is shown; otherwise, <c>false</c>.</value>
		public bool TraceMaxAvg {
			get {
				return _traceMaxAvg;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance's average trace is shown or not.
		/// </summary>
		/// <value><c>true</c> if this instance's average trace is shown; otherwise, <c>false</c>.</value>
		public bool TraceAvg {
			get {
				return _traceAvg;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance's minimum average trace is shown or not.
		/// </summary>
		/// <value><c>true</c> if this instance's minimum average trace is shown; otherwise, <c>false</c>.</value>
		public bool TraceMinAvg {
			get {
				return _traceMinAvg;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance's minimum trace is shown or not.
		/// </summary>
		/// <value><c>true</c> if this instance's minimum trace is shown; otherwise, <c>false</c>.</value>
		public bool TraceMin {
			get {
				return _traceMin;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance's standard deviation trace is shown or not.
		/// </summary>
		/// <value><c>true</c> if this instance's standard deviation trace is shown; otherwise, <c>false</c>.</value>
		public bool TraceStd {
			get {
				return _traceStd;
			}
		}

		/// <summary>
		/// Gets the frequency of the central antenna.
		/// </summary>
		/// <value>The frequency of the central antenna.</value>
		public double FrequencyCent {
			get {
				return _fcent;
			}
		}

		/// <summary>
		/// Gets the cbw.
		/// </summary>
		/// <value>The cbw.</value>
		public double Cbw {
			get {
				return _cbw;
			}
		}

		/// <summary>
		/// Gets the cyclic prefix length.
		/// </summary>
		/// <value>The cyclic prefix length.</value>
		public string CyclicPrefixLength {
			get {
				return _cyclicPrefixLength;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this instance's cell synchronization is on.
		/// </summary>
		/// <value><c>true</c> if this instance's cell synchronization s on; otherwise, <c>false</c>.</value>
		public bool CellSynchronization {
			get {
				return _cellSynchronization;
			}
		}
		#endregion
	}
}
