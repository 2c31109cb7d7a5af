/*
 * Converts between model values (enums, booleans, dates, times and numbers) and the fixed text
 * tokens and labels used when measurements are written to and read from text. Most value kinds
 * come as a pair. A writer maps each listed member to a token through a switch. A reader compares
 * incoming text against its tokens exactly and case-sensitively, and throws ArgumentException or
 * NotImplementedException for anything else; three readers return a default member instead. Dates,
 * times and numbers go through fixed patterns with one of three sources: a caller-supplied
 * IFormatProvider, an en-US culture, or a provider from Db3006ImportExportFormatProvider. The only
 * mutable state is the static export date/time provider, so setExportProvider must run before
 * ExportGetDateString or ExportGetTimeString if they should use anything other than the current
 * culture.
 */
using System;
using System.Globalization;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Common;

namespace Jalvanor.SRM3006.ObjectModel.Services.ModelCsv
{
    /// <summary>
    /// Every member is static. Where a writer and a reader exist for the same type, the reader may
    /// accept only part of the writer's tokens. A round trip therefore holds only for the tokens
    /// the reader itself lists, so check the reader before relying on one.
    /// </summary>
    internal static class CsvDbImportExportValueConverter
    {
        /// <summary>
        /// Keys for entries that describe the whole data set. Each label constant is written and
        /// compared exactly as it stands, so editing its text changes both what is written and
        /// which key a reader finds.
        /// </summary>
        internal const string IdVersion = "Version";
        internal const string IdFormats = "Formats";
        internal const string IdSubIndex = "SubIndex";
        internal const string IdMeasurementFrameDataType = "MeasurementFrameDataType";
        internal const string IdError = "Error";
        /// <summary>
        /// Labels for the per-measurement header. Type, Store Mode, Date, Time, Comment, Device
        /// Serial and Voice Comment Available carry the same text as their IdSub counterparts, so
        /// the text alone does not tell a header entry from a sub-index entry.
        /// </summary>
        internal const string IdHeaderIndex = "Index";
        internal const string IdHeaderNumberSubs = "Subindices";
        internal const string IdHeaderDeviceName = "Device Name";
        internal const string IdHeaderDeviceSerial = "Device Serial";
        internal const string IdHeaderType = "Type";
        internal const string IdHeaderStoreMode = "Store Mode";
        internal const string IdHeaderDate = "Date";
        internal const string IdHeaderTime = "Time";
        internal const string IdHeaderComment = "Comment";
        internal const string IdHeaderVoiceCommentAvailable = "Voice Comment Available";
        internal const string IdHeaderGpsAvailable = "GPS Available";
        /// <summary>
        /// Begin and End mark the bounds of a section; no other label constant shares their text.
        /// </summary>
        internal const string IdSectionBegin = "Begin";
        internal const string IdSectionEnd = "End";
        internal const string IdSubType = "Type";
        internal const string IdSubStoreMode = "Store Mode";
        internal const string IdSubDate = "Date";
        internal const string IdSubTime = "Time";
        internal const string IdSubOverdriven = "Overdriven";
        internal const string IdSubGpsFlag = "GPS Flag";
        internal const string IdSubGpsQuality = "GPS Quality";
        internal const string IdSubGpsFix = "GPS Fix";
        internal const string IdSubGpsSatellites = "GPS Satellites in Use";
        /// <summary>
        /// Some labels keep a trailing space as part of their text: this one, Squelch, MR, Yref,
        /// TriggerLevel, Frequency, Total, Analog and the IQ analyzer magnitude labels. Appending
        /// AddUnitString(SRMUnit.dBm) to IdSubYref yields 'Yref [dBm]'.
        /// </summary>
        internal const string IdSubGpsAltitude = "Altitude ";
        internal const string IdSubGpsLatitude = "Latitude";
        internal const string IdSubGpsLongitude = "Longitude";
        internal const string IdSubVoiceCommentAvailable = "Voice Comment Available";
        internal const string IdSubComment = "Comment";
        internal const string IdSubDeviceSerial = "Device Serial";
        internal const string IdSubDeviceCalDate = "Device Cal.Date";
        internal const string IdSubDeviceFwVersion = "Device FW Version";
        internal const string IdSubCableSerial = "Cable Serial";
        internal const string IdSubCableCalDate = "Cable Cal.Date";
        internal const string IdSubAntennaSerial = "Antenna Serial";
        internal const string IdSubAntennaCalDate = "Antenna Cal.Date";
        internal const string IdSubAntennaRelDate = "Antenna Rel.Date";
        /// <summary>
        /// The BFO label already carries its unit in brackets, while the squelch label ends in a
        /// space with no unit.
        /// </summary>
        internal const string IdDemodRecSquelch = "Squelch ";
        internal const string IdDemodRecSquelchMode = "SquelchMode";
        internal const string IdDemodRecDemodMode = "DemodMode";
        internal const string IdDemodRecBFO = "BFO [Hz]";
        internal const string IdSubSpecOverdriven = "Spectrum Overdriven";
        internal const string IdSubSgramOverdriven = "Spectrogram Overdriven";
        internal const string IdSubUnit = "Unit";
        internal const string IdSubWorldUnit = "WorldUnit";
        internal const string IdSubWorldUnitOffset = "WorldUnit Offset";
        internal const string IdSubAxis = "Axis";
        internal const string IdSubStandardName = "Standard";
        internal const string IdSubCableName = "Cable";
        internal const string IdSubAntennaName = "Antenna";
        internal const string IdSubServicetableName = "ServiceTable";
        internal const string IdSubMeasurementRange = "MR ";
        /// <summary>
        /// Labels whose unit is fixed carry it inside the constant, in the same bracket form that
        /// AddUnitString produces, e.g. 'Fmin [Hz]' or 'Time Avg. [s]'.
        /// </summary>
        internal const string IdSubFmin = "Fmin [Hz]";
        internal const string IdSubFmax = "Fmax [Hz]";
        internal const string IdSubFcent = "Fcent [Hz]";
        internal const string IdSubIgnoringGaps = "IgnoringGaps";
        internal const string IdSubRbwMode = "RBW Mode";
        internal const string IdSubRbw = "RBW [Hz]";
        internal const string IdSubDemodBandwidth = "DemodBandwidth [Hz]";
        internal const string IdSubCbw = "CBW [Hz]";
        internal const string IdSubVbwMode = "VBW";
        internal const string IdSubVbw = "VBW [Hz]";
        internal const string IdSubAverageMethod = "Avg.Method";
        internal const string IdSubTimeAvg = "Time Avg. [s]";
        internal const string IdSubNavg = "Navg";
        internal const string IdSubRMSavgTime = "RMSavgTime [s]";
        internal const string IdSubKNoiseCapFact = "kNoiseCapFactor [dB]";
        internal const string IdSubNoiseCap = "Noise Cap";
        internal const string IdSubYref = "Yref ";
        internal const string IdSubYRange = "YRange [dB]";
        internal const string IdSubSpectrogramYref = "Spectrogram Yref ";
        internal const string IdSubSpectrogramYRange = "Spectrogram YRange [dB]";
        internal const string IdSubDispCond = "DispCond";
        internal const string IdSubDisplay = "Display";
        internal const string IdSubScan = "ScanMode";
        internal const string IdSubPwrCorrFactor = "PwrCorrFact";
        internal const string IdSubPwrCorrMode = "PwrCorrMode";
        internal const string IdSubTriggerMode = "TriggerMode";
        internal const string IdSubTriggerLevel = "TriggerLevel ";
        internal const string IdSubTriggerDelay = "TriggerDelay [%]";
        internal const string IdSubTriggerEdge = "TriggerEdge";
        internal const string IdSubTriggerStartDate = "TriggerStartDate";
        internal const string IdSubTriggerStartTime = "TriggerStartTime";
        internal const string IdSubTimeSpan = "TimeSpan [s]";
        internal const string IdSubTimeResolution = "TimeResolution [s]";
        internal const string IdSubLocalizationMode = "LocalizationMode";
        internal const string IdSubSketchWidth = "SketchWidth";
        internal const string IdSubSketchLength = "SketchLength";
        internal const string IdSubSketchAzimuth = "SketchAzimuth";
        internal const string IdSubTransmitterName = "TransmitterName";
        internal const string IdSubCPLength = "CPLength";
        internal const string IdSubCellSync = "CellSync";
        internal const string IdSgramDetector = "Spectrogram Detector";
        internal const string IdSubSgramView = "Spectrogram View";
        internal const string IdSubSgramAvgDeltaTime = "Spectrogram Avg Delta Time [s]";
        internal const string IdSubSgramTimeRes = "Spectrogram Time Resolution [s]";
        internal const string IdSubTriggerState = "TriggerState";
        internal const string IdSubFFTPoints = "FFT Points";
        internal const string IdSubFFTOverlap = "FFT Overlap [%]";
        internal const string IdSubSgramRBW = "Spectrogram RBW [Hz]";
        internal const string IdSubIQAnalyzerView = "IQAnalyzerView";
        internal const string IdSubIQAnalyzerRLMagnitude = "RL Magnitude ";
        internal const string IdSubIQAnalyzerUnitMagnitude = "Unit Magnitude";
        internal const string IdSubIQAnalyzerMagnitudeYref = "Magnitude Yref ";
        internal const string IdSubIQAnalyzerMagnitudeYRange = "Magnitude YRange [dB]";
        internal const string IdSubIQAnalyzerVBWMagnitude = "VBW Start Value Magnitude ";
        internal const string IdSubIQAnalyzerTriggerLevelMagnitude = "TriggerLevel Magnitude ";
        /// <summary>
        /// Like every label, these two are written and matched exactly as spelled here, so any edit
        /// to their text changes the key that is looked for.
        /// </summary>
        internal const string IdSubIQAnalyzerPersistanceRangeMode = "Persitstence Range Mode";
        internal const string IdSubIQAnalyzerPersistanceRange = "Persitstence Range";

        /// <summary>
        /// Sweep time is labelled in milliseconds, unlike the time labels above and below, which
        /// are labelled in seconds.
        /// </summary>
        internal const string IdSubSweepCounter = "Sweep Counter";
        internal const string IdSubSweepTime = "Sweep Time [ms]";
        internal const string IdSubAvgProgress = "Avg Progress [%]";
        internal const string IdSubNoSavg = "No Savg";
        internal const string IdSubDf = "df [Hz]";
        internal const string IdSubTotalValue = "Total Value ";
        internal const string IdSubTotalNoiseFlag = "Total Noise Flag";
        internal const string IdSubOthersValue = "Others Value ";
        internal const string IdSubOthersNoiseFlag = "Others Noise Flag";
        internal const string IdSubTotal = "Total";
        internal const string IdSubTotalMax = "TotalMax";
        internal const string IdSubAnalog = "Analog";
        internal const string IdSubAnalogNoiseFlag = "Analog Noise Flag";
        internal const string IdSubAnalogMax = "AnalogMax";
        internal const string IdSubAnalogMaxNoiseFlag = "AnalogMax Noise Flag";
        internal const string IdSubNumberUsedTraces = "Number Used Result Types";
        internal const string IdSubNumberUsedTracesTrace = "Number Used Traces";
        /// <summary>
        /// IdSubNumberUsedDetectors and IdSgramDetectorsUsed share the text 'Number Used
        /// Detectors'. IdSgramDetectors and IdSubTraceTypDetector share 'Detector(s)'. The same key
        /// text can therefore stand for either constant.
        /// </summary>
        internal const string IdSubNumberUsedDetectors = "Number Used Detectors";
        internal const string IdSubSignalsUsedTraces = "Number Used Signals";
        internal const string IdSgramFstart = "Spectrogram Fstart [Hz]";
        internal const string IdSgramDf = "Spectrogram df [Hz]";
        internal const string IdSgramFCondensed = "Spectrogram Frequency Condensed";
        internal const string IdSgramMaxLines = "Spectrogram Max Lines";
        internal const string IdSgramLines = "Number Spectrogram Lines";
        internal const string IdSgramDetectorsUsed = "Number Used Detectors";
        internal const string IdSgramDeltaTime = "Delta Time [s]";
        internal const string IdSgramDetectors = "Detector(s)";
        internal const string IdSgramTime = "Time [s]";
        internal const string IdSgramFrequency = "Frequency ";
        internal const string IdSpectrumFstart = "Spectrum Fstart [Hz]";
        internal const string IdSpectrumdf = "Spectrum df [Hz]";
        /// <summary>
        /// The condensed safety labels for RBW, FMin and FMax carry no unit brackets, unlike
        /// IdSubFmin, IdSubFmax and IdSubRbw above.
        /// </summary>
        internal const string IdSubSafetyCondensedNumberOfValues = "Number of Values";
        internal const string IdSubSafetyCondensedServiceName = "Service Name";
        internal const string IdSubSafetyCondensedRBW = "RBW";
        internal const string IdSubSafetyCondensedFMin = "FMin";
        internal const string IdSubSafetyCondensedFMax = "FMax";
        internal const string IdSubSafetyCondensedGroupIndex = "Group Index";
        internal const string IdSubTraceTyp = "Result Type(s)";
        internal const string IdSubTraceTypTrace = "Trace(s)";
        internal const string IdSubTraceTypDetector = "Detector(s)";
        /// <summary>
        /// IdSubTraceOverdriven has the same text, 'Overdriven', as IdSubOverdriven.
        /// </summary>
        internal const string IdSubTraceOverdriven = "Overdriven";
        internal const string IdSubTraceTotal = "Total ";
        internal const string IdSubTraceAnalog = "Analog ";
        internal const string IdSubTraceAnalogNoiseFlag = "AnalogNoiseFlag";
        internal const string IdSubNumberTraceValues = "Number Values";
        internal const string IdSubSpecValue = "Spectrum Value";
        internal const string IdSubSafetyValue = "Safety Value";
        internal const string IdSubTabNoiseFlagValue = "Tab Noise Flag";
        internal const string IdSubTabServiceName = "Tab Service Name";
        internal const string IdSubTabRbw = "Tab Rbw";
        internal const string IdSubTabFmin = "Tab Fmin";
        internal const string IdSubTabFmax = "Tab Fmax";
        internal const string IdSubDFScanNoiseFlag = "Scan Noise";
        internal const string IdSubDFValueFlag = "Value";
        internal const string IdSubDFMaxValueFlag = "Max Value";
        internal const string IdSubDfCompassAzimuthFlag = "Compass Azimuth";
        internal const string IdSubDFCompassElevationFlag = "Compass Elevation";
        internal const string IdSubDfCompassRollFlag = "Compass Roll";
        internal const string IdSubSketchXpos = "SketchXpos";
        internal const string IdSubSketchYpos = "SketchYpos";
        internal const string IdSubUncertain = "Uncertain";
        internal const string IdSignal = "Signal(s)";
        internal const string IdSelected = "Selected";
        internal const string IdResultFlag = "ResultFlag";

        /// <summary>
        /// These two hold whole 'key = value' texts for the horizontal scan state, rather than a
        /// label to be combined with a token.
        /// </summary>
        internal const string IdHorzScanOn = "Horz. Scan = ON";
        internal const string IdHorzScanOff = "Horz. Scan = OFF";

        /// <summary>
        /// The line separator is fixed to carriage return plus line feed, so the output does not
        /// change with the platform the way Environment.NewLine does.
        /// </summary>
        public const string NewLine = "\r\n";
        // ReSharper disable once InconsistentNaming
        private static IFormatProvider _exportDateTimeProvider;

        /// <summary>
        /// Looks up the unit token and wraps it in brackets, so SRMUnit.dBuV_Per_m gives
        /// '[dBuV/m]'. Units missing from GetUnitString throw NotImplementedException before any
        /// bracket is added.
        /// </summary>
        public static string AddUnitString(SRMUnit unit)
        {
            var unitString = GetUnitString(unit);
            return AddUnitString(unitString);
        }

        /// <summary>
        /// Plain concatenation: 'dBm' becomes '[dBm]'. Both an empty string and null become '[]',
        /// because string concatenation treats null as empty.
        /// </summary>
        public static string AddUnitString(string unitString)
        {
            return "[" + unitString + "]";
        }

        /// <summary>
        /// All ten listed modes have a matching branch in GetStoringModeOutString, so these tokens
        /// round-trip. Any other value throws ArgumentException.
        /// </summary>
        public static string GetStoringModeString(StoringMode mode)
        {
            switch (mode)
            {
                case StoringMode.Auto_Save:
                    return "AUTO_SAVE";
                case StoringMode.C_All:
                    return "COND_ALL";
                case StoringMode.C_First:
                    return "COND_FIRST";
                case StoringMode.Localization:
                    return "LOCALIZATION";
                case StoringMode.Man:
                    return "MAN";
                case StoringMode.Meas_Routine:
                    return "MEAS_ROUTINE";
                case StoringMode.Mr_Num:
                    return "MR_NUM";
                case StoringMode.Mr_Time:
                    return "MR_TIME";
                case StoringMode.Mr_User:
                    return "MR_USER";
                case StoringMode.Time:
                    return "TIME";
                default:
                    throw new ArgumentException("StoringMode not implemented");
            }
        }

        /// <summary>
        /// Compares exactly and case-sensitively against the ten tokens. 'auto_save', text with
        /// surrounding spaces, and null all fall through to the ArgumentException.
        /// </summary>
        public static StoringMode GetStoringModeOutString(string mode)
        {
            if (mode == "AUTO_SAVE")
            {
                return StoringMode.Auto_Save;
            }
            if (mode == "COND_ALL")
            {
                return StoringMode.C_All;
            }
            if (mode == "COND_FIRST")
            {
                return StoringMode.C_First;
            }
            if (mode == "LOCALIZATION")
            {
                return StoringMode.Localization;
            }
            if (mode == "MAN")
            {
                return StoringMode.Man;
            }
            if (mode == "MEAS_ROUTINE")
            {
                return StoringMode.Meas_Routine;
            }
            if (mode == "MR_NUM")
            {
                return StoringMode.Mr_Num;
            }
            if (mode == "MR_TIME")
            {
                return StoringMode.Mr_Time;
            }
            if (mode == "MR_USER")
            {
                return StoringMode.Mr_User;
            }
            if (mode == "TIME")
            {
                return StoringMode.Time;
            }

            throw new ArgumentException("StoringMode not implemented");
        }

        /// <summary>
        /// Thirteen measurement types have tokens here; any other value throws ArgumentException.
        /// </summary>
        public static string GetMeasurementTypeString(MeasurementType type)
        {
            switch (type)
            {
                case MeasurementType.Safety:
                    return "SAFETY";
                case MeasurementType.SafetyCon:
                    return "SAFETY_CONDENSED";
                case MeasurementType.LevelRecorder:
                    return "LEVEL";
                case MeasurementType.Mixed:
                    return "MIXED";
                case MeasurementType.Scope:
                    return "SCOPE";
                case MeasurementType.Spectrum:
                    return "SPECTRUM";
                case MeasurementType.Umts:
                    return "UMTS";
                case MeasurementType.Direction:
                    return "DIRECTION";
                case MeasurementType.DirectionExternal:
                    return "DIRECTION_EXTERNAL";
                case MeasurementType.Lte:
                    return "LTE";
                case MeasurementType.SpectrumSgram:
                    return "SPECTRUM_SPECTROGRAM";
                case MeasurementType.ScopeSgram:
                    return "SCOPE_SPECTROGRAM";
                case MeasurementType.IQAnalyzer:
                    return "IQ_ANALYZER";
                default:
                    throw new ArgumentException("MeasurementType not implemented");
            }
        }

        /// <summary>
        /// Recognises only LEVEL, MIXED, SAFETY, SCOPE, SPECTRUM, UMTS, SAFETY_CONDENSED and LTE.
        /// The other tokens that GetMeasurementTypeString writes, such as DIRECTION,
        /// SPECTRUM_SPECTROGRAM or IQ_ANALYZER, reach the ArgumentException like any unknown text.
        /// </summary>
        public static MeasurementType GetMeasurementTypeOutOfString(string type)
        {
            if (type == "LEVEL")
            {
                return MeasurementType.LevelRecorder;
            }
            if (type == "MIXED")
            {
                return MeasurementType.Mixed;
            }
            if (type == "SAFETY")
            {
                return MeasurementType.Safety;
            }
            if (type == "SCOPE")
            {
                return MeasurementType.Scope;
            }
            if (type == "SPECTRUM")
            {
                return MeasurementType.Spectrum;
            }
            if (type == "UMTS")
            {
                return MeasurementType.Umts;
            }
            if (type == "SAFETY_CONDENSED")
            {
                return MeasurementType.SafetyCon;
            }
            if (type == "LTE")
            {
                return MeasurementType.Lte;
            }

            throw new ArgumentException("MeasurementType not implemented");
        }

        /// <summary>
        /// Writes two-digit day, month and year separated by dots, formatted through the provider
        /// from Db3006ImportExportFormatProvider, which is created anew on every call.
        /// GetDateOutOfString reads this shape with its first pattern.
        /// </summary>
        public static string GetDateString(DateTime date)
        {
            var provider = Db3006ImportExportFormatProvider.CreateDateTimeProvider();
            return date.ToString("dd.MM.yy", provider);
        }

        /// <summary>
        /// Uses the long date pattern 'D' of whatever provider setExportProvider last stored, so
        /// the text changes with that provider. Until setExportProvider is called the field is
        /// null, and DateTime.ToString then falls back to the current culture. The result is not
        /// guaranteed to match any pattern GetDateOutOfString accepts.
        /// </summary>
        public static string ExportGetDateString(DateTime date)
        {
            return date.ToString("D", _exportDateTimeProvider);
        }

        /// <summary>
        /// Parses through GetDateOutOfString, so any of its four patterns is accepted. Text that
        /// cannot be parsed throws ArgumentException before DateTimeConversions.ConvertDateTime is
        /// reached.
        /// </summary>
        public static string GetDateModelstring(string aDateExported)
        {
            var date = GetDateOutOfString(aDateExported);
            return DateTimeConversions.ConvertDateTime(date);
        }

        /// <summary>
        /// Tries four exact patterns in a fixed order and returns the first that parses: dd.MM.yy,
        /// dd.MM.yyyy, yyyy-MM-dd, then MM/dd/yyyy. The en-US culture is built with user overrides
        /// off, so the machine's customised settings do not affect parsing. DateTimeStyles.None
        /// rejects leading or trailing whitespace. The returned value always has a midnight time,
        /// and null or unmatched text ends in ArgumentException.
        /// </summary>
        public static DateTime GetDateOutOfString(string aDateString)
        {
            DateTime date;
            // With a two-digit year, the en-US calendar's two-digit-year rule picks the century.
            if (DateTime.TryParseExact(aDateString, "dd.MM.yy", new CultureInfo("en-US", false), DateTimeStyles.None,
                out date))
            {
                return date;
            }

            if (
                DateTime.TryParseExact(aDateString, "dd.MM.yyyy", new CultureInfo("en-US", false), DateTimeStyles.None,
                    out date))
            {
                return date;
            }

            if (
                DateTime.TryParseExact(aDateString, "yyyy-MM-dd", new CultureInfo("en-US", false), DateTimeStyles.None,
                    out date))
            {
                return date;
            }

            // The slash-separated pattern goes last. The earlier patterns use dots or dashes, so a
            // slash-separated string can only match here. In this pattern '/' is the en-US date
            // separator.
            if (
                DateTime.TryParseExact(aDateString, "MM/dd/yyyy", new CultureInfo("en-US", false), DateTimeStyles.None,
                    out date))
            {                   
                return date;
            }

            throw new ArgumentException("Date string '" + aDateString + "' couldn't be interpreted");
        }

        /// <summary>
        /// Writes 24-hour time with a two-digit hour, e.g. 14:05:09 or 09:05:00. The date part of
        /// the argument is dropped.
        /// </summary>
        public static string GetTimeString(DateTime time)
        {
            return time.ToString("HH:mm:ss", Db3006ImportExportFormatProvider.CreateDateTimeProvider());
        }

        /// <summary>
        /// Uses the long time pattern 'T' of the stored export provider, or of the current culture
        /// while none has been set.
        /// </summary>
        public static string ExportGetTimeString(DateTime time)
        {
            return time.ToString("T", _exportDateTimeProvider);
        }

        /// <summary>
        /// Tries a 24-hour pattern first, then a 12-hour pattern with an AM/PM designator. Seconds
        /// are required in both. Because neither pattern contains a date, the parsed DateTime takes
        /// the current date; the two-argument GetDateOutOfString discards that date.
        /// </summary>
        public static DateTime GetTimeOutOfString(string timeString)
        {
            // ReSharper disable once TooWideLocalVariableScope
            DateTime time;
            // 'H' accepts one or two hour digits, so both '9:05:00' and '09:05:00' (the form
            // GetTimeString writes) parse here.
            if (
                DateTime.TryParseExact(timeString, "H:mm:ss", new CultureInfo("en-US", false), DateTimeStyles.None,
                    out time))
            {
                return time;
            }
            // '2:05:09 PM' fails the first pattern because of the designator, and here yields
            // 14:05:09.
            if (
                DateTime.TryParseExact(timeString, "h:mm:ss tt", new CultureInfo("en-US", false), DateTimeStyles.None,
                    out time))
            {
                return time;
            }

            throw new ArgumentException("Time string '" + timeString + "' couldn't be interpreted");
        }

        /// <summary>
        /// Combines the calendar day from the first string with the hour, minute and second from
        /// the second. Fractions of a second are dropped and the Kind is Unspecified. If either
        /// string fails to parse, the ArgumentException comes from the helper that read it, with
        /// the date checked first.
        /// </summary>
        public static DateTime GetDateOutOfString(string aDateString, string aTimeString)
        {
            DateTime date = GetDateOutOfString(aDateString);
            DateTime time = GetTimeOutOfString(aTimeString);
            return new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
        }

        /// <summary>
        /// Writes the upper-case tokens that GetYesNoOutOfString expects.
        /// </summary>
        public static string GetYesNoString(bool isTrue)
        {
            if (isTrue)
            {
                return "YES";
            }

            return "NO";
        }

        /// <summary>
        /// Matches exactly 'YES' or 'NO'; 'Yes', empty text and null all throw ArgumentException.
        /// </summary>
        public static bool GetYesNoOutOfString(string isTrue)
        {
            if (isTrue == "YES")
            {
                return true;
            }
            if (isTrue == "NO")
            {
                return false;
            }

            throw new ArgumentException("YesNo couldn't be interpreted");
        }

        /// <summary>
        /// The GPS flag, quality and fix converters each pair a writer and a reader over the same
        /// token set, so every member listed in them round-trips. Their readers are case-sensitive
        /// and throw ArgumentException on anything else.
        /// </summary>
        public static string GetGpsFlagString(GPSFlag flag)
        {
            switch (flag)
            {
                case GPSFlag.Actual:
                    return "Actual";
                case GPSFlag.Frozen:
                    return "Frozen";
                case GPSFlag.No:
                    return "No";
                default:
                    throw new ArgumentException("GpsFlag couldn't be interpreted");
            }
        }

        public static GPSFlag GetGpsFlagOutOfString(string flag)
        {
            if (flag == "Actual")
            {
                return GPSFlag.Actual;
            }
            if (flag == "Frozen")
            {
                return GPSFlag.Frozen;
            }
            if (flag == "No")
            {
                return GPSFlag.No;
            }

            throw new ArgumentException("GpsFlag couldn't be interpreted");
        }

        public static string GetGpsQualityString(GPSQuality quality)
        {
            switch (quality)
            {
                case GPSQuality.DGPS:
                    return "DGPS";
                case GPSQuality.GPS:
                    return "GPS";
                default:
                    throw new ArgumentException("GpsQuality couldn't be interpreted");
            }
        }

        public static GPSQuality GetGpsQualityOutOfString(string quality)
        {
            if (quality == "DGPS")
            {
                return GPSQuality.DGPS;
            }
            if (quality == "GPS")
            {
                return GPSQuality.GPS;
            }

            throw new ArgumentException("GpsQuality couldn't be interpreted");
        }

        public static string GetGpsFixString(GPSFixData fix)
        {
            switch (fix)
            {
                case GPSFixData._2D:
                    return "2D";
                case GPSFixData._3D:
                    return "3D";
                default:
                    throw new ArgumentException("GpsFix couldn't be interpreted");
            }
        }

        public static GPSFixData GetGpsFixOutOfString(string fix)
        {
            if (fix == "2D")
            {
                return GPSFixData._2D;
            }
            if (fix == "3D")
            {
                return GPSFixData._3D;
            }

            throw new ArgumentException("GpsFix couldn't be interpreted");
        }

        /// <summary>
        /// Formats with the provider's default general pattern, so the decimal separator follows
        /// the provider: 3.5 prints as '3,5' under a comma-decimal culture. Very small or very
        /// large magnitudes come out in exponent form, such as '1E-05'.
        /// </summary>
        public static string WriteValue(double altitude, IFormatProvider provider)
        {
            return altitude.ToString(provider);
        }

        /// <summary>
        /// Returns false instead of throwing on bad text, with value set to 0. NumberStyles.Number
        /// allows surrounding whitespace, a leading or trailing sign, and the provider's decimal
        /// point and group separators, but no exponent, so text like '1E-05' returns false.
        /// </summary>
        public static bool ReadValue(string str, IFormatProvider provider, out double value)
        {
            return double.TryParse(str, NumberStyles.Number, provider, out value);
        }

        /// <summary>
        /// Float version of the double writer, with the same provider-dependent separators and
        /// exponent form.
        /// </summary>
        public static string WriteValue(float altitude, IFormatProvider provider)
        {
            return altitude.ToString(provider);
        }

        /// <summary>
        /// Float version of the double reader, with the same NumberStyles.Number rules and the same
        /// false result on failure; unlike the double overload it is private.
        /// </summary>
        private static bool ReadValue(string str, IFormatProvider provider, out float value)
        {
            return float.TryParse(str, NumberStyles.Number, provider, out value);
        }

        /// <summary>
        /// Several members share a token: A and A_IQ both write 'A', A_Per_m and A_Per_m_IQ both
        /// write 'A/m', and V_Per_m and V_Per_m_IQ both write 'V/m'. Any unlisted unit throws
        /// NotImplementedException.
        /// </summary>
        public static string GetUnitString(SRMUnit unit)
        {

            switch (unit)
            {                
                case SRMUnit.dBm:
                    return "dBm";
                case SRMUnit.dBV:
                    return "dBV";
                case SRMUnit.dBmV:
                    return "dBmV";
                case SRMUnit.dBuV:
                    return "dBuV";
                case SRMUnit.dbV_Per_m:
                    return "dBV/m";
                case SRMUnit.dBmV_Per_m:
                    return "dBmV/m";
                case SRMUnit.dBuV_Per_m:
                    return "dBuV/m";
                case SRMUnit.dBA_per_m:
                    return "dBA/m";
                case SRMUnit.V_Per_m:
                    return "V/m";
                case SRMUnit.A_Per_m:
                    return "A/m";
                case SRMUnit.W_Per_Squarem:
                    return "W/m^2";
                case SRMUnit.W_par_Squarecm:
                    return "W/cm^2";
                case SRMUnit.Percent:
                    return "%";
                case SRMUnit.A:
                    return "A";
                case SRMUnit.dBA:
                    return "dBA";
                case SRMUnit.A_IQ:
                    return "A";
                case SRMUnit.A_Per_m_IQ:
                    return "A/m";
                case SRMUnit.V:
                    return "V";
                case SRMUnit.V_Per_m_IQ:
                    return "V/m";
                default:
                    throw new NotImplementedException("unit not implemented");
            }
        }

        /// <summary>
        /// Null or empty text throws before the switch. A shared token resolves to the non-IQ
        /// member, so 'A' gives SRMUnit.A and 'V/m' gives SRMUnit.V_Per_m. 'V', which GetUnitString
        /// writes for SRMUnit.V, has no case here and throws NotImplementedException.
        /// </summary>
        public static SRMUnit GetUnitOutOfString(string unitString)
        {
            if (string.IsNullOrEmpty(unitString))
            {
                throw new NotImplementedException("unit string not implemented");
            }
            switch (unitString)
            {
                case "dBm":
                    return SRMUnit.dBm;
                case "dBV":
                    return SRMUnit.dBV;
                case "dBmV":
                    return SRMUnit.dBmV;
                case "dBuV":
                    return SRMUnit.dBuV;
                case "dBV/m":
                    return SRMUnit.dbV_Per_m;
                case "dBmV/m":
                    return SRMUnit.dBmV_Per_m;
                case "dBuV/m":
                    return SRMUnit.dBuV_Per_m;
                case "dBA/m":
                    return SRMUnit.dBA_per_m;
                case "V/m":
                    return SRMUnit.V_Per_m;
                case "A/m":
                    return SRMUnit.A_Per_m;
                case "W/m^2":
                    return SRMUnit.W_Per_Squarem;
                case "W/cm^2":
                    return SRMUnit.W_par_Squarecm;
                case "%":
                    return SRMUnit.Percent;
                case "A":
                    return SRMUnit.A;
                case "dBA":
                    return SRMUnit.dBA;
                default:
                    throw new NotImplementedException("unit string not implemented");
            }
        }

        /// <summary>
        /// World-unit tokens equal the member names and keep the IQ variants distinct, so all seven
        /// round-trip through GetWorldUnitOutOfString.
        /// </summary>
        public static string GetWorldUnitString(WorldUnit unit)
        {
            switch (unit)
            {
                case WorldUnit.A:
                    return "A";
                case WorldUnit.A_IQ:
                    return "A_IQ";
                case WorldUnit.B:
                    return "B";
                case WorldUnit.B_IQ:
                    return "B_IQ";
                case WorldUnit.C:
                    return "C";
                case WorldUnit.D:
                    return "D";
                case WorldUnit.D_IQ:
                    return "D_IQ";
                default:
                    throw new NotImplementedException("World UNit not implemented");
            }
        }

        /// <summary>
        /// Case-sensitive. Unknown text throws NotImplementedException, not the ArgumentException
        /// used by the date and GPS readers.
        /// </summary>
        public static WorldUnit GetWorldUnitOutOfString(string worldunit)
        {
            if (worldunit == "A")
            {
                return WorldUnit.A;
            }
            if (worldunit == "A_IQ")
            {
                return WorldUnit.A_IQ;
            }
            if (worldunit == "B")
            {
                return WorldUnit.B;
            }
            if (worldunit == "B_IQ")
            {
                return WorldUnit.B_IQ;
            }
            if (worldunit == "C")
            {
                return WorldUnit.C;
            }
            if (worldunit == "D")
            {
                return WorldUnit.D;
            }
            if (worldunit == "D_IQ")
            {
                return WorldUnit.D_IQ;
            }

            throw new NotImplementedException("World unit not implemented");
        }

        /// <summary>
        /// All five axis tokens round-trip. The reader is case-sensitive, so 'x' or 'rss' throw
        /// NotImplementedException.
        /// </summary>
        public static string GetAxisDirectionString(AxisDirection aAxisDirection)
        {
            switch (aAxisDirection)
            {
                case AxisDirection.X:
                    return "X";
                case AxisDirection.Y:
                    return "Y";
                case AxisDirection.Z:
                    return "Z";
                case AxisDirection.RSS:
                    return "RSS";
                case AxisDirection.Single:
                    return "Single";
                default:
                    throw new NotImplementedException("Axis not implemented");
            }
        }

        public static AxisDirection GetAxisDirectionOutOfString(string aAxisDirectionString)
        {
            if (aAxisDirectionString == "X")
            {
                return AxisDirection.X;
            }
            if (aAxisDirectionString == "Y")
            {
                return AxisDirection.Y;
            }
            if (aAxisDirectionString == "Z")
            {
                return AxisDirection.Z;
            }
            if (aAxisDirectionString == "RSS")
            {
                return AxisDirection.RSS;
            }
            if (aAxisDirectionString == "Single")
            {
                return AxisDirection.Single;
            }

            throw new NotImplementedException("Axis Direction not implemented");
        }

        /// <summary>
        /// The VBW mode and averaging method pairs use mixed-case tokens such as 'On' and 'Number',
        /// unlike most other pairs, and their readers compare exactly.
        /// </summary>
        public static string GetVbwModeString(VbwMode vbwmode)
        {
            switch (vbwmode)
            {
                case VbwMode.On:
                    return "On";
                case VbwMode.Off:
                    return "Off";
                default:
                    throw new NotImplementedException("VbwMode not implemented");
            }
        }

        public static VbwMode GetVbwModeOutOfString(string vbwmode)
        {
            if (vbwmode == "On")
            {
                return VbwMode.On;
            }
            if (vbwmode == "Off")
            {
                return VbwMode.Off;
            }

            throw new NotImplementedException("VbwMode not implemented");
        }

        public static string GetAverageMethodString(AvgMethod method)
        {
            switch (method)
            {
                case AvgMethod.Number:
                    return "Number";
                case AvgMethod.Time:
                    return "Time";
                default:
                    throw new NotImplementedException("AverageMethod not implemented");
            }
        }

        public static AvgMethod GetAverageMethodOutOfString(string method)
        {
            if (method == "Number")
            {
                return AvgMethod.Number;
            }
            if (method == "Time")
            {
                return AvgMethod.Time;
            }

            throw new NotImplementedException("AverageMethod not implemented");
        }

        /// <summary>
        /// RMS and Detector_RMS both write 'RMS'. The signal-trace tokens are emitted exactly as
        /// written here, including the mixed-case Rs0 entries such as 'Rs0AVG' next to 'RS0ACT'.
        /// </summary>
        public static string GetTraceTypString(TraceTypes tracetype)
        {
            switch (tracetype)
            {
                case TraceTypes.Act:
                    return "ACT";
                case TraceTypes.Avg:
                    return "AVG";
                case TraceTypes.Max:
                    return "MAX";
                case TraceTypes.MxA:
                    return "MAX_AVG";
                case TraceTypes.Min:
                    return "MIN";
                case TraceTypes.MnA:
                    return "MIN_AVG";
                case TraceTypes.SpA:
                    return "SAVG";
                case TraceTypes.Std:
                    return "STD";
                case TraceTypes.RMS:
                case TraceTypes.Detector_RMS:
                    return "RMS";
                case TraceTypes.Peak:
                    return "PEAK";
                case TraceTypes.MaxRMS:
                    return "MAX_RMS";
                case TraceTypes.MaxPeak:
                    return "MAX_PEAK";
                case TraceTypes.I:
                    return "I";
                case TraceTypes.Q:
                    return "Q";
                case TraceTypes.Detector_Minus_Peak:
                    return "MINUS_PEAK";
                case TraceTypes.Detector_Plus_Peak:
                    return "PLUS_PEAK";
                case TraceTypes.Ref:
                    return "REF";
                //Signal traces
                case TraceTypes.PssAct:
                    return "PSSACT";
                case TraceTypes.PssAvg:
                    return "PSSAVG";
                case TraceTypes.PssMax:
                    return "PSSMAX";
                case TraceTypes.PssMin:
                    return "PSSMIN";
                case TraceTypes.PssMnA:
                    return "PSSMNA";
                case TraceTypes.PssMxA:
                    return "PSSMXA";
                case TraceTypes.Rs0Act:
                    return "RS0ACT";
                case TraceTypes.Rs0Avg:
                    return "Rs0AVG";
                case TraceTypes.Rs0Max:
                    return "Rs0MAX";
                case TraceTypes.Rs0Min:
                    return "Rs0MIN";
                case TraceTypes.Rs0MnA:
                    return "Rs0MNA";
                case TraceTypes.Rs0MxA:
                    return "Rs0MXA";
                case TraceTypes.Rs1Act:
                    return "RS1ACT";
                case TraceTypes.Rs1Avg:
                    return "RS1AVG";
                case TraceTypes.Rs1Max:
                    return "RS1MAX";
                case TraceTypes.Rs1Min:
                    return "RS1MIN";
                case TraceTypes.Rs1MnA:
                    return "RS1MNA";
                case TraceTypes.Rs1MxA:
                    return "RS1MXA";
                case TraceTypes.Rs2Act:
                    return "RS2ACT";
                case TraceTypes.Rs2Avg:
                    return "RS2AVG";
                case TraceTypes.Rs2Max:
                    return "RS2MAX";
                case TraceTypes.Rs2Min:
                    return "RS2MIN";
                case TraceTypes.Rs2MnA:
                    return "RS2MNA";
                case TraceTypes.Rs2MxA:
                    return "RS2MXA";
                case TraceTypes.Rs3Act:
                    return "RS3ACT";
                case TraceTypes.Rs3Avg:
                    return "RS3AVG";
                case TraceTypes.Rs3Max:
                    return "RS3MAX";
                case TraceTypes.Rs3Min:
                    return "RS3MIN";
                case TraceTypes.Rs3MnA:
                    return "RS3MNA";
                case TraceTypes.Rs3MxA:
                    return "RS3MXA";
                case TraceTypes.RsAvgAct:
                    return "RSAVGACT";
                case TraceTypes.RsAvgAvg:
                    return "RSAVGAVG";
                case TraceTypes.RsAvgMax:
                    return "RSAVGMAX";
                case TraceTypes.RsAvgMin:
                    return "RSAVGMIN";
                case TraceTypes.RsAvgMnA:
                    return "RSAVGMNA";
                case TraceTypes.RsAvgMxA:
                    return "RSAVGMXA";
                case TraceTypes.RsMaxAct:
                    return "RSMAXACT";
                case TraceTypes.RsMaxAvg:
                    return "RSMAXAVG";
                case TraceTypes.RsMaxMax:
                    return "RSMAXMAX";
                case TraceTypes.RsMaxMin:
                    return "RSMAXMIN";
                case TraceTypes.RsMaxMnA:
                    return "RSMAXMNA";
                case TraceTypes.RsMaxMxA:
                    return "RSMAXMXA";
                case TraceTypes.RsSumAct:
                    return "RSSUMACT";
                case TraceTypes.RsSumAvg:
                    return "RSSUMAVG";
                case TraceTypes.RsSumMax:
                    return "RSSUMMAX";
                case TraceTypes.RsSumMin:
                    return "RSSUMMIN";
                case TraceTypes.RsSumMnA:
                    return "RSSUMMNA";
                case TraceTypes.RsSumMxA:
                    return "RSSUMMXA";
                case TraceTypes.SssAct:
                    return "SSSACT";
                case TraceTypes.SssAvg:
                    return "SSSAVG";
                case TraceTypes.SssMax:
                    return "SSSMAX";
                case TraceTypes.SssMin:
                    return "SSSMIN";
                case TraceTypes.SssMnA:
                    return "SSSMNA";
                case TraceTypes.SssMxA:
                    return "SSSMXA";
                default:
                    throw new NotImplementedException("TraceType not implemented");
            }
        }

        /// <summary>
        /// Reads only the twelve plain trace tokens from ACT to MAX_PEAK. 'RMS' always gives
        /// TraceTypes.RMS, never Detector_RMS. Signal-trace and detector tokens such as 'PSSACT' or
        /// 'PLUS_PEAK' throw NotImplementedException.
        /// </summary>
        internal static TraceTypes GetTraceOutOfString(string value)
        {
            if (value == "ACT")
            {
                return TraceTypes.Act;
            }
            if (value == "AVG")
            {
                return TraceTypes.Avg;
            }
            if (value == "MAX")
            {
                return TraceTypes.Max;
            }
            if (value == "MAX_AVG")
            {
                return TraceTypes.MxA;
            }
            if (value == "MIN")
            {
                return TraceTypes.Min;
            }
            if (value == "MIN_AVG")
            {
                return TraceTypes.MnA;
            }
            if (value == "SAVG")
            {
                return TraceTypes.SpA;
            }
            if (value == "STD")
            {
                return TraceTypes.Std;
            }
            if (value == "RMS")
            {
                return TraceTypes.RMS;
            }
            if (value == "PEAK")
            {
                return TraceTypes.Peak;
            }
            if (value == "MAX_RMS")
            {
                return TraceTypes.MaxRMS;
            }
            if (value == "MAX_PEAK")
            {
                return TraceTypes.MaxPeak;
            }

            throw new NotImplementedException("TraceType not implemented");
        }

        /// <summary>
        /// All three RBW mode tokens round-trip through GetRbwModeOutOfString.
        /// </summary>
        public static string GetRbwModeString(RbwMode mode)
        {
            switch (mode)
            {
                case RbwMode.Auto:
                    return "AUTO";
                case RbwMode.Individual:
                    return "INDIVIDUAL";
                case RbwMode.Manual:
                    return "MANUAL";
                default:
                    throw new NotImplementedException("RbwMode not implemented");
            }
        }

        public static RbwMode GetRbwModeOutOfString(string mode)
        {
            if (mode == "AUTO")
            {
                return RbwMode.Auto;
            }
            if (mode == "INDIVIDUAL")
            {
                return RbwMode.Individual;
            }
            if (mode == "MANUAL")
            {
                return RbwMode.Manual;
            }

            throw new NotImplementedException("RbwMode not implemented");
        }

        /// <summary>
        /// The noise cap and the power correction mode both encode a boolean with the same ON/OFF
        /// token pair.
        /// </summary>
        public static string GetNoiseCapString(bool cap)
        {
            if (cap)
            {
                return "ON";
            }

            return "OFF";
        }

        /// <summary>
        /// Accepts only exact 'ON' or 'OFF'; anything else, null included, throws
        /// NotImplementedException.
        /// </summary>
        public static bool GetNoiseCapOutOfString(string cap)
        {
            if (cap == "ON")
            {
                return true;
            }
            if (cap == "OFF")
            {
                return false;
            }

            throw new NotImplementedException("NoiseCap not implemented");
        }

        /// <summary>
        /// Both resolution tokens, CONDENSED and DETAIL, round-trip.
        /// </summary>
        public static string GetDisplayConditionString(MeasurementResolution condition)
        {
            switch (condition)
            {
                case MeasurementResolution.Condensed:
                    return "CONDENSED";
                case MeasurementResolution.Detail:
                    return "DETAIL";
                default:
                    throw new NotImplementedException("DisplayCondition not implemented");
            }
        }

        public static MeasurementResolution GetDisplayConditionOutOfString(string condition)
        {
            if (condition == "CONDENSED")
            {
                return MeasurementResolution.Condensed;
            }
            if (condition == "DETAIL")
            {
                return MeasurementResolution.Detail;
            }

            throw new NotImplementedException("DisplayCondition not implemented");
        }

        /// <summary>
        /// Writes five display tokens, but GetDisplayOutOfString reads back only TABLE and
        /// BARGRAPH, so EXTERNAL, SCAN and VALUE throw there.
        /// </summary>
        public static string GetDisplayString(DisplayType display)
        {
            switch (display)
            {
                case DisplayType.Table:
                    return "TABLE";
                case DisplayType.Bargraph:
                    return "BARGRAPH";
                case DisplayType.External:
                    return "EXTERNAL";
                case DisplayType.Scan:
                    return "SCAN";
                case DisplayType.Value:
                    return "VALUE";
                default:
                    throw new NotImplementedException("DisplayCondition not implemented");
            }
        }

        /// <summary>
        /// No reader for scan-mode tokens is present here. Unknown values throw with the
        /// display-condition message text.
        /// </summary>
        public static string GetScanModeString(ScanMode display)
        {
            switch (display)
            {
                case ScanMode.CONTINUOUS:
                    return "CONTINUOUS";
                case ScanMode.DISCRETE:
                    return "DISCRETE";
                case ScanMode.DISCRETE_MAX:
                    return "DISCRETE_MAX";
                default:
                    throw new NotImplementedException("DisplayCondition not implemented");
            }
        }

        /// <summary>
        /// Only the two tokens TABLE and BARGRAPH are matched, case-sensitively; everything else
        /// throws NotImplementedException.
        /// </summary>
        public static DisplayType GetDisplayOutOfString(string display)
        {
            if (display == "TABLE")
            {
                return DisplayType.Table;
            }
            if (display == "BARGRAPH")
            {
                return DisplayType.Bargraph;
            }

            throw new NotImplementedException("DisplayCondition not implemented");
        }

        /// <summary>
        /// All three noise flag tokens round-trip: LOW, OK and UNCHECKED.
        /// </summary>
        public static string GetNoiseFlagString(NoiseFlag flag)
        {
            switch (flag)
            {
                case NoiseFlag.Low:
                    return "LOW";
                case NoiseFlag.Ok:
                    return "OK";
                case NoiseFlag.Unchecked:
                    return "UNCHECKED";
                default:
                    throw new NotImplementedException("NoiseFlags not implemented");
            }
        }

        public static NoiseFlag GetNoiseFlagOutOfString(string flag)
        {
            if (flag == "LOW")
            {
                return NoiseFlag.Low;
            }
            if (flag == "OK")
            {
                return NoiseFlag.Ok;
            }
            if (flag == "UNCHECKED")
            {
                return NoiseFlag.Unchecked;
            }

            throw new NotImplementedException("NoiseFlags not implemented");
        }

        public static string GetCorrectionModeString(bool isOn)
        {
            if (isOn)
            {
                return "ON";
            }

            return "OFF";
        }

        public static bool GetCorrectionModeOutOfString(string modestring)
        {
            if (modestring == "ON")
            {
                return true;
            }
            if (modestring == "OFF")
            {
                return false;
            }

            throw new NotImplementedException("CorrectionModeString not implemented");
        }

        /// <summary>
        /// All formatting, including how selectedAltitude is applied, is left to
        /// GpsHelper.GpsAltitudeToString.
        /// </summary>
        public static string WriteAltitude(double altitude, GPSAltitude selectedAltitude, IFormatProvider provider)
        {
            return GpsHelper.GpsAltitudeToString(altitude, selectedAltitude, provider);
        }

        /// <summary>
        /// Latitude and longitude both call GpsHelper.GpsValueToString and differ only in the
        /// boolean third argument: true here, false in WriteLongitude.
        /// </summary>
        public static string WriteLatitude(double latitude, GPSFormat format, IFormatProvider provider)
        {
            return GpsHelper.GpsValueToString(latitude, format, true, provider);
        }

        public static string WriteLongitude(double longitude, GPSFormat format, IFormatProvider provider)
        {
            return GpsHelper.GpsValueToString(longitude, format, false, provider);
        }

        /// <summary>
        /// Trigger mode tokens equal the member names, and all five round-trip through
        /// GetTriggerModeOutOfString.
        /// </summary>
        public static string GetTriggerModeString(TriggerMode triggerMode)
        {
            switch (triggerMode)
            {
                case TriggerMode.FREE_RUN:
                    return "FREE_RUN";
                case TriggerMode.MULTI:
                    return "MULTI";
                case TriggerMode.SINGLE:
                    return "SINGLE";
                case TriggerMode.TIME:
                    return "TIME";
                case TriggerMode.USER:
                    return "USER";
                default:
                    throw new NotImplementedException("TriggerMode not implemented");
            }
        }

        internal static TriggerMode GetTriggerModeOutOfString(string value)
        {
            if (value == "FREE_RUN")
            {
                return TriggerMode.FREE_RUN;
            }
            if (value == "MULTI")
            {
                return TriggerMode.MULTI;
            }
            if (value == "SINGLE")
            {
                return TriggerMode.SINGLE;
            }
            if (value == "TIME")
            {
                return TriggerMode.TIME;
            }
            if (value == "USER")
            {
                return TriggerMode.USER;
            }

            throw new NotImplementedException("TriggerMode not implemented");
        }

        /// <summary>
        /// Trigger edge tokens match the member names as spelled. This pair throws
        /// ArgumentException, like the GPS converters.
        /// </summary>
        public static string GetTriggerEdgeString(TriggerEdge triggerEdge)
        {
            switch (triggerEdge)
            {
                case TriggerEdge.NEGATIV:
                    return "NEGATIV";
                case TriggerEdge.POSITIV:
                    return "POSITIV";
                default:
                    throw new ArgumentException("TriggerEdge couldn't be interpreted");
            }
        }

        public static TriggerEdge GetTriggerEdgeOutOfString(string triggerEdge)
        {
            if (triggerEdge == "NEGATIV")
            {
                return TriggerEdge.NEGATIV;
            }
            if (triggerEdge == "POSITIV")
            {
                return TriggerEdge.POSITIV;
            }

            throw new ArgumentException("TriggerEdge couldn't be interpreted");
        }

        /// <summary>
        /// Reads the whole file into memory and wraps the bytes in a MemoryStream. The file is
        /// therefore closed before the caller receives the stream, and disposing the stream holds
        /// no file handle. A missing or unreadable path raises the exceptions of File.ReadAllBytes.
        /// </summary>
        internal static Stream GetCommentStreamFromFile(string aVoiceFileName)
        {
            return new MemoryStream(File.ReadAllBytes(aVoiceFileName));
        }

        /// <summary>
        /// Replaces every comma with a dot and then parses under en-US, so '3,25' and '3.25' both
        /// give 3.25 whatever the current culture is. Because every comma is replaced, grouped text
        /// such as '1,234.5' becomes '1.234.5' and throws FormatException. Null throws
        /// NullReferenceException from Replace.
        /// </summary>
        internal static double ParseDouble(string aDoubleAsString)
        {
            return double.Parse(aDoubleAsString.Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us"));
        }

        /// <summary>
        /// Applies the same comma-to-dot replacement and exceptions as ParseDouble, but parses to
        /// float, which holds about seven significant digits.
        /// </summary>
        internal static float ParseFloat(string aFloatAsString)
        {
            return float.Parse(aFloatAsString.Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us"));
        }
   
        /// <summary>
        /// Stores the provider in the single static field that ExportGetDateString and
        /// ExportGetTimeString read. The field is shared by all callers in the process and the last
        /// value set wins. Passing null returns those methods to current-culture formatting.
        /// </summary>
        public static void setExportProvider(IFormatProvider datetimeformatProvider)
        {
            _exportDateTimeProvider = datetimeformatProvider;
        }

        /// <summary>
        /// Signal names use a space before the index or qualifier, e.g. 'RS 0' or 'RS Avg'.
        /// Unlisted values give an empty string instead of throwing.
        /// </summary>
        public static string Signal(SignalTypes aSignalType)
        {
            switch (aSignalType)
            {
                case SignalTypes.Pss:
                    return "PSS";
                case SignalTypes.Rs0:
                    return "RS 0";
                case SignalTypes.Rs1:
                    return "RS 1";
                case SignalTypes.Rs2:
                    return "RS 2";
                case SignalTypes.Rs3:
                    return "RS 3";
                case SignalTypes.RsAvg:
                    return "RS Avg";
                case SignalTypes.RsMax:
                    return "RS Max";
                case SignalTypes.RsSum:
                    return "RS Sum";
                case SignalTypes.Sss:
                    return "SSS";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Reverses the overload above. Unknown text, empty text and null all reach the default and
        /// yield SignalTypes.Pss, so a bad token cannot be told apart from 'PSS'.
        /// </summary>
        public static SignalTypes Signal(string aSignalString)
        {
            switch (aSignalString)
            {
                case "PSS":
                    return SignalTypes.Pss;
                case "RS 0":
                    return SignalTypes.Rs0;
                case "RS 1":
                    return SignalTypes.Rs1;
                case "RS 2":
                    return SignalTypes.Rs2;
                case "RS 3":
                    return SignalTypes.Rs3;
                case "RS Avg":
                    return SignalTypes.RsAvg;
                case "RS Max":
                    return SignalTypes.RsMax;
                case "RS Sum":
                    return SignalTypes.RsSum;
                case "SSS":
                    return SignalTypes.Sss;
                default:
                    return SignalTypes.Pss;
            }
        }

        /// <summary>
        /// Matches only exact 'SYNC' or 'NO_SYNC'; anything else throws NotImplementedException.
        /// </summary>
        public static CellSync GetCellSyncOutOfString(string _astring)
        {
            if (_astring == "SYNC")
            {
                return CellSync.SYNC;
            }
            if (_astring == "NO_SYNC")
            {
                return CellSync.NO_SYNC;
            }

            throw new NotImplementedException("CellSyncCondition not implemented");
        }

        /// <summary>
        /// Matches only exact 'NORMAL' or 'EXTENDED'; anything else throws NotImplementedException.
        /// </summary>
        public static CpLength GetCpLengthOutOfString(string _astring)
        {
            if (_astring == "NORMAL")
            {
                return CpLength.NORMAL;
            }
            if (_astring == "EXTENDED")
            {
                return CpLength.EXTENDED;
            }

            throw new NotImplementedException("CpLengthCondition not implemented");
        }

        /// <summary>
        /// Matches tokens made of a signal name from Signal(SignalTypes) followed directly by a
        /// trace suffix from GetTraceTypString. For example, Signal(SignalTypes.Rs0) +
        /// GetTraceTypString(TraceTypes.Max) is 'RS 0' + 'MAX' = 'RS 0MAX', which maps to
        /// TraceTypes.Rs0Max. Forms without the space, such as 'RS0MAX', are not listed.
        /// </summary>
        public static TraceTypes GetTraceTypesOutOfString(string _astring)
        {
            switch (_astring)
            {
                case "PSSACT":
                    return TraceTypes.PssAct;
                case "SSSACT":
                    return TraceTypes.SssAct;
                case "RS AvgACT":
                    return TraceTypes.RsAvgAct;
                case "RS MaxACT":
                    return TraceTypes.RsMaxAct;
                case "RS 0ACT":
                    return TraceTypes.Rs0Act;
                case "RS 1ACT":
                    return TraceTypes.Rs1Act;
                case "RS 2ACT":
                    return TraceTypes.Rs2Act;
                case "RS 3ACT":
                    return TraceTypes.Rs3Act;
                case "RS SumACT":
                    return TraceTypes.RsSumAct;
                case "PSSMAX":
                    return TraceTypes.PssMax;
                case "SSSMAX":
                    return TraceTypes.SssMax;
                case "RS AvgMAX":
                    return TraceTypes.RsAvgMax;
                case "RS MaxMAX":
                    return TraceTypes.RsMaxMax;
                case "RS 0MAX":
                    return TraceTypes.Rs0Max;
                case "RS 1MAX":
                    return TraceTypes.Rs1Max;
                case "RS 2MAX":
                    return TraceTypes.Rs2Max;
                case "RS 3MAX":
                    return TraceTypes.Rs3Max;
                case "RS SumMAX":
                    return TraceTypes.RsSumMax;
                case "PSSMAX_AVG":
                    return TraceTypes.PssMxA;
                case "SSSMAX_AVG":
                    return TraceTypes.SssMxA;
                case "RS AvgMAX_AVG":
                    return TraceTypes.RsAvgMxA;
                case "RS MaxMAX_AVG":
                    return TraceTypes.RsMaxMxA;
                case "RS 0MAX_AVG":
                    return TraceTypes.Rs0MxA;
                case "RS 1MAX_AVG":
                    return TraceTypes.Rs1MxA;
                case "RS 2MAX_AVG":
                    return TraceTypes.Rs2MxA;
                case "RS 3MAX_AVG":
                    return TraceTypes.Rs3MxA;
                case "RS SumMAX_AVG":
                    return TraceTypes.RsSumMxA;
                case "PSSAVG":
                    return TraceTypes.PssAvg;
                case "SSSAVG":
                    return TraceTypes.SssAvg;
                case "RS AvgAVG":
                    return TraceTypes.RsAvgAvg;
                case "RS MaxAVG":
                    return TraceTypes.RsMaxAvg;
                case "RS 0AVG":
                    return TraceTypes.Rs0Avg;
                case "RS 1AVG":
                    return TraceTypes.Rs1Avg;
                case "RS 2AVG":
                    return TraceTypes.Rs2Avg;
                case "RS 3AVG":
                    return TraceTypes.Rs3Avg;
                case "RS SumAVG":
                    return TraceTypes.RsSumAvg;
                case "PSSMIN_AVG":
                    return TraceTypes.PssMnA;
                case "SSSMIN_AVG":
                    return TraceTypes.SssMnA;
                case "RS AvgMIN_AVG":
                    return TraceTypes.RsAvgMnA;
                case "RS MaxMIN_AVG":
                    return TraceTypes.RsMaxMnA;
                case "RS 0MIN_AVG":
                    return TraceTypes.Rs0MnA;
                case "RS 1MIN_AVG":
                    return TraceTypes.Rs1MnA;
                case "RS 2MIN_AVG":
                    return TraceTypes.Rs2MnA;
                case "RS 3MIN_AVG":
                    return TraceTypes.Rs3MnA;
                case "RS SumMIN_AVG":
                    return TraceTypes.RsSumMnA;
                case "PSSMIN":
                    return TraceTypes.PssMin;
                case "SSSMIN":
                    return TraceTypes.SssMin;
                case "RS AvgMIN":
                    return TraceTypes.RsAvgMin;
                case "RS MaxMIN":
                    return TraceTypes.RsMaxMin;
                case "RS 0MIN":
                    return TraceTypes.Rs0Min;
                case "RS 1MIN":
                    return TraceTypes.Rs1Min;
                case "RS 2MIN":
                    return TraceTypes.Rs2Min;
                case "RS 3MIN":
                    return TraceTypes.Rs3Min;
                case "RS SumMIN":
                    return TraceTypes.RsSumMin;
                // 'STD' on its own maps to TraceTypes.StdLte here, whereas GetTraceOutOfString
                // maps the same text to TraceTypes.Std.
                case "STD":
                    return TraceTypes.StdLte;
                default:
                    // Any unmatched text, null included, returns PssAct without raising an error.
                    return TraceTypes.PssAct;
     
            }
        }

        /// <summary>
        /// These detector tokens match those GetTraceTypString writes for Detector_Minus_Peak,
        /// Detector_Plus_Peak and Detector_RMS. Unlisted values give an empty string.
        /// </summary>
        public static string GetaSpectrogramDetector(SpectrogramDetector aSpectrogramDetector)
        {
            switch (aSpectrogramDetector)
            {
                case SpectrogramDetector.DETECTOR_MINUS_PEAK:
                    return "MINUS_PEAK";
                case SpectrogramDetector.DETECTOR_PLUS_PEAK:
                    return "PLUS_PEAK";
                case SpectrogramDetector.DETECTOR_RMS:
                    return "RMS";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// View tokens equal the member names, and unknown values give an empty string. No reader
        /// for these tokens is present here.
        /// </summary>
        public static string GetaSpectrogramView(SpectrogramView aSpectrogramView)
        {
            switch (aSpectrogramView)
            {
                case SpectrogramView.ADDITIONAL:
                    return "ADDITIONAL";
                case SpectrogramView.SPECTROGRAM_ONLY:
                    return "SPECTROGRAM_ONLY";
                case SpectrogramView.SPECTRUM_ONLY:
                    return "SPECTRUM_ONLY";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Tokens equal the member names and unknown values give an empty string.
        /// GetaTriggerStateFromString reverses all seven.
        /// </summary>
        public static string GetaTriggerState(TriggerState aTriggerState)
        {
            switch (aTriggerState)
            {
                case TriggerState.ARMED:
                    return "ARMED";
                case TriggerState.NO:
                    return "NO";
                case TriggerState.STOPPED:
                    return "STOPPED";
                case TriggerState.TRIGGERED:
                    return "TRIGGERED";
                case TriggerState.WAIT_ARMING:
                    return "WAIT_ARMING";
                case TriggerState.WAIT_HOLDOFF:
                    return "WAIT_HOLDOFF";
                case TriggerState.WAIT_NEXT_TRIGGER:
                    return "WAIT_NEXT_TRIGGER";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// The unit suffix brings its own leading space, so IdSubSketchWidth + GetSketchUnit()
        /// gives 'SketchWidth [m]'. AddUnitString, by contrast, adds no space.
        /// </summary>
        public static string GetSketchUnit()
        {
            return " [m]";
        }

        /// <summary>
        /// Matches exactly the seven tokens. Anything else, including empty text, returns
        /// TriggerState.NO, the same result as the 'NO' token itself.
        /// </summary>
        public static TriggerState GetaTriggerStateFromString(string aTriggerState)
        {
            switch (aTriggerState)
            {
                case "ARMED":
                    return TriggerState.ARMED;
                case "NO":
                    return TriggerState.NO;
                case "STOPPED":
                    return TriggerState.STOPPED;
                case "TRIGGERED":
                    return TriggerState.TRIGGERED;
                case "WAIT_ARMING":
                    return TriggerState.WAIT_ARMING;
                case "WAIT_HOLDOFF":
                    return TriggerState.WAIT_HOLDOFF;
                case "WAIT_NEXT_TRIGGER":
                    return TriggerState.WAIT_NEXT_TRIGGER;
                default:
                    return TriggerState.NO;
            }
        }

        /// <summary>
        /// 'n2' gives two decimals with group separators in the current culture, since no provider
        /// is passed: 1234.567f prints as '1,234.57' under en-US.
        /// </summary>
        public static string WriteFloat(float aFloat)
        {
            return aFloat.ToString("n2");
        }

        /// <summary>
        /// Formats a duration in seconds as hours:minutes:seconds.milliseconds, with an optional
        /// tail of nanoseconds below the millisecond. The sign is handled separately from the
        /// magnitude, so -1.5 gives '-00:00:01.500'.
        /// </summary>
        public static string TimeSpanAsString(double aTimeSpan, bool aLongFormat)
        {
            string sign = string.Empty;
            // A negative input that rounds to zero nanoseconds, such as -1E-10, still gets the
            // minus sign and prints '-00:00:00.000'.
            if (aTimeSpan < 0)
            {
                sign = "-";
            }

            // Seconds are scaled to whole nanoseconds. Convert.ToInt64 rounds halves to even and
            // throws OverflowException once the scaled value leaves the long range, i.e. beyond
            // about 9.2E9 seconds.
            var value = Math.Abs(Convert.ToInt64(aTimeSpan * 1E9));
            // rest holds the nanoseconds below one millisecond (0 to 999999), and timpart the
            // whole milliseconds, still counted in nanoseconds.
            var rest = value % 1000000;
            var timpart = value - rest;
            // Dividing by 100 turns nanoseconds into 100 ns TimeSpan ticks. For 0.0015 s: value
            // 1500000, rest 500000, timpart 1000000, 10000 ticks, i.e. 1 ms.
            var ts = new TimeSpan(timpart/100);
            // Hours come from floored TotalHours, so a duration of a day or more is not wrapped.
            // '#00' pads to at least two digits but allows more: 3725.5 s gives '01:02:05.500',
            // and 100 hours gives '100:00:00.000'.
            sign += String.Format("{0:#00}:{1:00}:{2:00}.{3:000}", Math.Floor(ts.TotalHours), ts.Minutes, ts.Seconds, ts.Milliseconds);

            if (aLongFormat)
            {
                // Appends the sub-millisecond nanoseconds as a leading space plus two groups of
                // three digits. rest 500000 becomes ' 500 000', so 0.0015 s in long format reads
                // '00:00:00.001 500 000'.
                sign += rest.ToString(" 000 00#");
            }
            return sign;
        }

    }
}
