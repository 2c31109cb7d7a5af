namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
	/// <summary>
	/// antenna polarization
	/// </summary>
	public enum AntennaPolarization
	{ 
		/// <summary>
		/// no antenna connected
		/// </summary>
		NONE,

		/// <summary>
		/// antenna - horizontal
		/// </summary>
		HORIZONTAL,

		/// <summary>
		/// antenna vertical
		/// </summary>
		VERTICAL
	};

	/// <summary>
	/// method of averaging
	/// </summary>
	public enum AvgMethod
	{ 
		/// <summary>
		/// averaging by number
		/// </summary>
		Number,

		/// <summary>
		/// averaging by time
		/// </summary>
		Time
	};

	/// <summary>
	/// direction finding axis
	/// </summary>
	public enum Axis
	{ 
		/// <summary>
		/// axis x
		/// </summary>
		X,

		/// <summary>
		/// axis y
		/// </summary>
		Y,

		/// <summary>
		/// axis z
		/// </summary>
		Z,

		/// <summary>
		/// RootSumSquared
		/// </summary>
		RSS,

		/// <summary>
		/// a single trace is used
		/// </summary>
		Single
	};

	/// <summary>
	/// cell sync
	/// </summary>
	public enum CellSync 
	{ 
		/// <summary>
		/// signal has cell synchronisation
		/// </summary>
		SYNC,

		/// <summary>
		/// no cell synchronisation given
		/// </summary>
		NO_SYNC 
	};

	/// <summary>
	/// cp length
	/// </summary>
	public enum CpLength 
	{ 
		/// <summary>
		/// normal oyclic prefix
		/// </summary>
		NORMAL,

		/// <summary>
		/// extendes cyclic prefix
		/// </summary>
		EXTENDED 
	};

	/// <summary>
	/// demodulation type
	/// </summary>
	public enum DemodMode
	{ 
		/// <summary>
		/// demodulation mode LSB
		/// </summary>
		DEMOD_LSB,

		/// <summary>
		/// demodulation mode USB
		/// </summary>
		DEMOD_USB,

		/// <summary>
		/// demodulation mode AM
		/// </summary>
		DEMOD_AM,

		/// <summary>
		/// demodulation mode FM
		/// </summary>
		DEMOD_FM,

		/// <summary>
		/// demodulation CW
		/// </summary>
		DEMOD_CW
	};

	/// <summary>
	/// direction finding result flag
	/// </summary>
	public enum DfResultFlag
	{
		/// <summary>
		/// actual result
		/// </summary>
		ACTUAL,
		
		/// <summary>
		/// calculated result
		/// </summary>
		CALCULATED,

		/// <summary>
		/// manual result
		/// </summary>
		MANUAL
	};

	/// <summary>
	/// display condition
	/// </summary>
	public enum DisplayConditions
	{ 
		/// <summary>
		/// detail
		/// </summary>
		Detail,
		
		/// <summary>
		/// condensed
		/// </summary>
		Condensed 
	};

	/// <summary>
	/// display type
	/// </summary>
	public enum DisplayType
	{ 
		/// <summary>
		/// table
		/// </summary>
		Table, 
		
		/// <summary>
		/// bargraph
		/// </summary>
		Bargraph, 
		
		/// <summary>
		/// value
		/// </summary>
		Value, 
		
		/// <summary>
		/// scan
		/// </summary>
		Scan, 
		
		/// <summary>
		/// external
		/// </summary>
		External 
	};

	/// <summary>
	/// gps fix
	/// </summary>
	public enum GPSFixData
	{ 
		/// <summary>
		/// 3d fix
		/// </summary>
		_3D, 
		
		/// <summary>
		/// 2d fix
		/// </summary>
		_2D 
	};

	/// <summary>
	/// gps flag
	/// </summary>
	public enum GPSFlag
	{ 
		/// <summary>
		/// no position fix
		/// </summary>
		No,

		/// <summary>
		/// actual position fix
		/// </summary>
		Actual,

		/// <summary>
		/// frozen actual position
		/// </summary>
		Frozen
	};

	/// <summary>
	/// gps quality
	/// </summary>
	public enum GPSQuality
	{ 
		/// <summary>
		/// gps data
		/// </summary>
		GPS,
		
		/// <summary>
		/// differential gps data
		/// </summary>
		DGPS 
	};

    /// <summary>
    /// iq analyzer view
    /// </summary>
    public enum IQAnalyzerView
    {
        /// <summary>
        /// SPECTROGRAM_OVERVIEW
        /// </summary>
        SPECTROGRAM_OVERVIEW, 
        
        /// <summary>
        /// SPECTROGRAM_ZOOM
        /// </summary>
        SPECTROGRAM_ZOOM, 
        
        /// <summary>
        /// TIME_DOMAIN
        /// </summary>
        TIME_DOMAIN, 
        
        /// <summary>
        /// IQ_DATA
        /// </summary>
        IQ_DATA, 
        
        /// <summary>
        /// PERSISTENCE_SPEC
        /// </summary>
        PERSISTENCE_SPEC
    };

	/// <summary>
	/// localization mode (how to determine measurement points)
	/// </summary>
	public enum LocalizationMode
	{
		/// <summary>
		/// mode OUTDOOR (determine measurement points using gps device)
		/// </summary>
		OUTDOOR = 0,

		/// <summary>
		/// mode INDOOR_SKETCH (sketch measurement points)
		/// </summary>
		INDOOR_SKETCH = 1
	};

	/// <summary>
	/// measurement type of a data set
	/// </summary>
	public enum MeasurementTypeTzm
	{
		/// <summary>
		/// spectrum
		/// </summary>
		Spectrum,

		/// <summary>
		/// spectrum with spectrogram
		/// </summary>
		SpectrumSgram,

		/// <summary>
		/// safety evaluation
		/// </summary>
		Safety,

		/// <summary>
		/// safety evaluation condensed
		/// </summary>
		Safety_Condensed,

		/// <summary>
		/// UMTS
		/// </summary>
		UMTS,

		/// <summary>
		/// level
		/// </summary>
		Level,

		/// <summary>
		/// LTE
		/// </summary>
		Lte,

		/// <summary>
		/// scope
		/// </summary>
		Scope,

		/// <summary>
		/// scope with spectrogram
		/// </summary>
		ScopeSgram,

		/// <summary>
		/// direction finding
		/// </summary>
		Direction,

		/// <summary>
		/// direction finding external
		/// </summary>
		Direction_External,

		/// <summary>
		/// iq analyzer
		/// </summary>
		IQAnalyzer,

		/// <summary>
		/// mixed types
		/// </summary>
		Mixed,

		/// <summary>
		/// no type
		/// </summary>
		None
	};

	/// <summary>
	/// switch on/off
	/// </summary>
	public enum OnOff
	{ 
		/// <summary>
		/// on
		/// </summary>
		On, 
		
		/// <summary>
		/// off
		/// </summary>
		Off 
	};
	/// <summary>
	/// Mode for TDoA Persistance range mode
	/// </summary>
    public enum PersistenceRangeMode
    {
        /// <summary>
        /// AUTO
        /// </summary>
        AUTO,
        /// <summary>
        /// MANUAL
        /// </summary>
        MANUAL
    };

	/// <summary>
	/// rbw mode
	/// </summary>
	public enum RbwModes
	{ 
		/// <summary>
		/// manual
		/// </summary>
		Manual, 
		
		/// <summary>
		/// individual
		/// </summary>
		Individual, 
		
		/// <summary>
		/// auto
		/// </summary>
		Auto
	};

	/// <summary>
	/// level unit
	/// </summary>
	public enum SRMUnit
	{ 
		/// <summary>
		/// dBm
		/// </summary>
		dBm, 
		
		/// <summary>
		/// dBV
		/// </summary>
		dBV, 
		
		/// <summary>
		/// dBmV
		/// </summary>
		dBmV, 
		
		/// <summary>
		/// dBuV
		/// </summary>
		dBuV, 
		
		/// <summary>
		/// dBV/m -> deprecated
		/// </summary>
		dbV_Per_m, 
		
		/// <summary>
		/// dBmV/m
		/// </summary>
		dBmV_Per_m, 
		
		/// <summary>
		/// dBuV/m
		/// </summary>
		dBuV_Per_m, 

		/// <summary>
		/// dBA_per_m
		/// </summary>
		dBA_per_m,

		/// <summary>
		/// V/m
		/// </summary>
		V_Per_m, 

		/// <summary>
		/// A/m
		/// </summary>
		A_Per_m, 
		
		/// <summary>
		/// W/m²
		/// </summary>
		W_Per_Squarem, 
		
		/// <summary>
		/// W/cm²
		/// </summary>
		W_par_Squarecm, 

		/// <summary>
		/// percent ->TDT
        /// </summary>
		Percent,

		/// <summary>
		/// A
		/// </summary>
		A,

		/// <summary>
		/// dBA
		/// </summary>
		dBA,

        /// <summary>
        /// Ampere sum IQ ->IQAnalyzer
        /// </summary>
        A_IQ,

        /// <summary>
        /// Ampere per m sum IQ -> IQAnalyzer
        /// </summary>
        A_Per_m_IQ,

        /// <summary>
        /// Volt sum IQ ->IQAnalyzer
        /// </summary>
        V_IQ,

        /// <summary>
        /// Volt per m sum IQ -> IQAnalyzer
        /// </summary>
        V_Per_m_IQ,

        /// <summary>
        /// Volt
        /// </summary>
        V
	};

	/// <summary>
	/// scan mode
	/// </summary>
	public enum ScanMode
	{ 
		/// <summary>
		/// continuous
		/// </summary>
		CONTINUOUS, 
		
		/// <summary>
		/// discrete
		/// </summary>
		DISCRETE, 
		
		/// <summary>
		/// discrete - max hold
		/// </summary>
		DISCRETE_MAX
	};

	/// <summary>
	/// spectrogram detector
	/// </summary>
	public enum SpectrogramDetector
	{ 
		/// <summary>
		/// peak detector
		/// </summary>
		DETECTOR_PLUS_PEAK,

		/// <summary>
		/// rms detector
		/// </summary>
		DETECTOR_RMS,

		/// <summary>
		/// minus peak detector
		/// </summary>
		DETECTOR_MINUS_PEAK
	};

	/// <summary>
	/// spectrogram view
	/// </summary>
	public enum SpectrogramView
	{ 
		/// <summary>
		/// spectrum and spectrogram
		/// </summary>
		ADDITIONAL,

		/// <summary>
		/// spectrogram only
		/// </summary>
		SPECTROGRAM_ONLY,

		/// <summary>
		/// spectrum only
		/// </summary>
		SPECTRUM_ONLY,

		/// <summary>
		/// spectrum and iq spectrogram
		/// </summary>
		TIME_DOMAIN
	};

	/// <summary>
	/// storing mode (what caused the measurement to store)
	/// </summary>
	public enum StoringMode
	{
		/// <summary>
		/// stored manually by keypress
		/// </summary>
		Man,

		/// <summary>
		/// first condition met since start measurement
		/// </summary>
		C_First,

		/// <summary>
		/// every time condition met
		/// </summary>
		C_All,

		/// <summary>
		/// measurement routine
		/// </summary>
		Meas_Routine,

		/// <summary>
		/// measurement routine user defined
		/// </summary>
		Mr_User,

		/// <summary>
		/// measurement routine by number
		/// </summary>
		Mr_Num,

		/// <summary>
		/// measurement routine by time
		/// </summary>
		Mr_Time,

		/// <summary>
		/// timer - out
		/// </summary>
		Time,

		/// <summary>
		/// measurement point set by localisation device
		/// </summary>
		Localization,

		/// <summary>
		/// auto store
		/// </summary>
		Auto_Save,

		/// <summary>
		/// storing mode is unknown (used for iq measurement)
		/// </summary>
		Unknown
	};
}
