/*
 * Converts values from the device's object model to the fixed text tokens of a CSV database
 * import/export, and converts those tokens back. The string constants are the labels for header
 * columns and sub-entries. Each Get…String method writes a value, and its Get…OutOfString partner
 * reads the same token back with an exact, case-sensitive ordinal comparison. Any value or text
 * outside a method's table throws ArgumentException or NotImplementedException instead of falling
 * back to a default. Dates and times are formatted through a provider from
 * Db3006ImportExportFormatProvider, and GPS coordinate text comes from GpsHelper. The class holds
 * only constants and static methods, so there is no state to share and no call order to keep.
 */
using System;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Base.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Measurements.Interfaces;
using Jalvanor.SRM3006.ObjectModel.MeasurementSettings.Interfaces;

using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.LUTa_DeviceSetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.FileDb.LeseDatei.Interface;
using Jalvanor.SRM3006.ObjectModel.LUTb_DeviceSetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    /// <summary>
    /// The literals in this class are the vocabulary of the CSV text. If any literal changes, text
    /// written with the old literal no longer parses, because every reader here matches exactly.
    /// </summary>
    public static class CsvDbImportExportValueConverter
    {
        #region Invariant Consts
        /// <summary>
        /// The line break is fixed as CR LF instead of Environment.NewLine, so the export produces
        /// the same line endings on any operating system.
        /// </summary>
        public const string NewLine = "\r\n";
        #endregion

        #region Id-Headers
        /// <summary>
        /// Labels for the per-record header columns. Type, Store Mode, Date, Time, Comment, Device
        /// Serial and Voice Comment Available also appear with the same text among the Id-Subs, so
        /// the text alone does not show which group a label came from.
        /// </summary>
        internal const string IdHeaderIndex = "Index";
        internal const string IdHeaderNumberSubs = "Subindices";
        internal const string IdHeaderDeviceSerial = "Device Serial";
        internal const string IdHeaderType = "Type";
        internal const string IdHeaderStoreMode = "Store Mode";
        internal const string IdHeaderDate = "Date";
        internal const string IdHeaderTime = "Time";
        internal const string IdHeaderComment = "Comment";
        internal const string IdHeaderVoiceCommentAvailable = "Voice Comment Available";
        internal const string IdHeaderGpsAvailable = "GPS Available";
        #endregion

        #region Id-Subs
        /// <summary>
        /// Labels for sub-entries. Some texts are shared: IdSubOverdriven and IdSubTraceOverdriven
        /// are both "Overdriven", IdSubTotal and IdSubTraceTotal are both "Total", and IdSubAnalog
        /// and IdSubTraceAnalog are both "Analog". A lookup keyed only by text cannot tell these
        /// apart.
        /// </summary>
        internal const string IdSubType = "Type";
        internal const string IdSubStoreMode = "Store Mode";
        internal const string IdSubDate = "Date";
        internal const string IdSubTime = "Time";
        internal const string IdSubOverdriven = "Overdriven";
        internal const string IdSubGpsFlag = "GPS Flag";
        internal const string IdSubGpsQuality = "GPS Quality";
        internal const string IdSubGpsFix = "GPS Fix";
        internal const string IdSubGpsSatellites = "GPS Satellites in Use";
        internal const string IdSubGpsAltitude = "Altitude";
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
        internal const string IdSubMeasurementRange = "MR";
        internal const string IdSubUnit = "Unit";
        internal const string IdSubWorldUnit = "WorldUnit";
        internal const string IdSubWorldUnitOffset = "WorldUnit Offset";
        internal const string IdSubAxis = "Axis";
        internal const string IdSubStandardName = "Standard";
        internal const string IdSubServicetableName = "ServiceTable";
        internal const string IdSubCableName = "Cable";
        internal const string IdSubAntennaName = "Antenna";
        /// <summary>
        /// The unit in square brackets is part of the label itself, in the same "[unit]" shape that
        /// AddUnitString builds, so the values under these labels are plain numbers.
        /// </summary>
        internal const string IdSubFmin = "Fmin[Hz]";
        internal const string IdSubFmax = "Fmax[Hz]";
        internal const string IdSubFcent = "Fcent[Hz]";
        internal const string IdSubIgnoringGaps = "IgnoringGaps";
        internal const string IdSubRbwMode = "RBW Mode";
        internal const string IdSubRbw = "RBW[Hz]";
        /// <summary>
        /// "VBW" and "VBW[Hz]" differ only by the bracketed suffix, so a prefix or contains match
        /// would confuse the mode label with the bandwidth label. Only an exact match tells them
        /// apart.
        /// </summary>
        internal const string IdSubVbwMode = "VBW";
        internal const string IdSubVbw = "VBW[Hz]";
        internal const string IdSubAverageMethod = "Avg.Method";
        internal const string IdSubTimeAvg = "Time Avg.[s]";
        internal const string IdSubNavg = "Navg";
        internal const string IdSubRMSavgTime = "RMSavgTime[s]";
        internal const string IdSubKNoiseCapFact = "kNoiseCapFactor[dB]";
        internal const string IdSubNoiseCap = "Noise Cap";
        internal const string IdSubYref = "Yref";
        internal const string IdSubYRange = "YRange[dB]";
        internal const string IdSubDispCond = "DispCond";
        internal const string IdSubDisplay = "Display";
        internal const string IdSubPwrCorrFactor = "PwrCorrFact";
        internal const string IdSubPwrCorrMode = "PwrCorrMode";
        internal const string IdSubTriggerMode = "TriggerMode";
        internal const string IdSubTriggerLevel = "TriggerLevel";
        internal const string IdSubTriggerDelay = "TriggerDelay[%]";
        internal const string IdSubTriggerEdge = "TriggerEdge";
        internal const string IdSubTriggerStartDate = "TriggerStartDate";
        internal const string IdSubTriggerStartTime = "TriggerStartTime";
        /// <summary>
        /// These labels state different time scales: TimeSpan and TimeResolution are in seconds,
        /// while Sweep Time is in milliseconds. The scale of a value is known only from its label.
        /// </summary>
        internal const string IdSubTimeSpan = "TimeSpan[s]";
        internal const string IdSubTimeResolution = "TimeResolution[s]";
        internal const string IdSubSweepCounter = "Sweep Counter";
        internal const string IdSubSweepTime = "Sweep Time[ms]";
        internal const string IdSubAvgProgress = "Avg Progress[%]";
        internal const string IdSubNoSavg = "No Savg";
        internal const string IdSubDf = "df[Hz]";
        internal const string IdSubTotalValue = "Total Value";
        internal const string IdSubTotalNoiseFlag = "Total Noise Flag";
        internal const string IdSubOthersValue = "Others Value";
        internal const string IdSubOthersNoiseFlag = "Others Noise Flag";
        internal const string IdSubTotal = "Total";
        internal const string IdSubTotalMax = "TotalMax";
        internal const string IdSubAnalog = "Analog";
        internal const string IdSubAnalogNoiseFlag = "Analog Noise Flag";
        internal const string IdSubAnalogMax = "AnalogMax";
        internal const string IdSubAnalogMaxNoiseFlag = "AnalogMax Noise Flag";
        internal const string IdSubNumberUsedTraces = "Number Used Result Types";
        /// <summary>
        /// The safety-condensed labels "RBW", "FMin" and "FMax" differ in case and suffix from
        /// "RBW[Hz]", "Fmin[Hz]" and "Fmax[Hz]". They stay distinct only because the comparisons
        /// are ordinal and case-sensitive.
        /// </summary>
        internal const string IdSubSafetyCondensedNumberOfValues = "Number of Values";
        internal const string IdSubSafetyCondensedServiceName = "Service Name";
        internal const string IdSubSafetyCondensedRBW = "RBW";
        internal const string IdSubSafetyCondensedFMin = "FMin";
        internal const string IdSubSafetyCondensedFMax = "FMax";
        internal const string IdSubSafetyCondensedGroupIndex = "Group Index";
        internal const string IdSubTraceTyp = "Result Type(s)";
        internal const string IdSubTraceOverdriven = "Overdriven";
        internal const string IdSubTraceTotal = "Total";
        internal const string IdSubTraceAnalog = "Analog";
        internal const string IdSubTraceAnalogNoiseFlag = "AnalogNoiseFlag";
        internal const string IdSubNumberTraceValues = "Number Values";
        internal const string IdSubSpecValue = "Spectrum Value";
        internal const string IdSubSafetyValue = "Safety Value";
        internal const string IdSubTabNoiseFlagValue = "Tab Noise Flag";
        internal const string IdSubTabServiceName = "Tab Service Name";
        internal const string IdSubTabRbw = "Tab Rbw";
        internal const string IdSubTabFmin = "Tab Fmin";
        internal const string IdSubTabFmax = "Tab Fmax";
        #endregion


        #region Conversion-Methods
        /// <summary>
        /// Composes GetUnitString with the bracket wrapper: SRMUnit.V_m becomes "V/m" and then
        /// "[V/m]". A unit with no text in GetUnitString throws NotImplementedException before any
        /// brackets are added.
        /// </summary>
        public static string AddUnitString(SRMUnit unit)
        {
            return AddUnitString(GetUnitString(unit));
        }

        /// <summary>
        /// Wraps the text without escaping or trimming: "dBm" becomes "[dBm]". A null argument
        /// gives "[]", because C# string concatenation treats null as empty.
        /// </summary>
        public static string AddUnitString(string unitString)
        {
            return "[" + unitString + "]";
        }

        /// <summary>
        /// Each listed StoringMode is written as its member name spelled out in capitals. A value
        /// outside the nine cases, such as an undefined integer cast to the enum, leaves the switch
        /// and throws ArgumentException.
        /// </summary>
        public static string GetStoringModeString(StoringMode mode)
        {
            switch (mode)
            {
                case StoringMode.AUTO_SAVE:
                    return "AUTO_SAVE";
                case StoringMode.COND_ALL:
                    return "COND_ALL";
                case StoringMode.COND_FIRST:
                    return "COND_FIRST";
                case StoringMode.MAN:
                    return "MAN";
                case StoringMode.MEAS_ROUTINE:
                    return "MEAS_ROUTINE";
                case StoringMode.MR_NUM:
                    return "MR_NUM";
                case StoringMode.MR_TIME:
                    return "MR_TIME";
                case StoringMode.MR_USER:
                    return "MR_USER";
                case StoringMode.TIME:
                    return "TIME";
            }
            throw new ArgumentException("StoringMode not implemented");
        }

        /// <summary>
        /// Reverses GetStoringModeString by exact ordinal comparison, so "man" or " MAN" throws
        /// ArgumentException. Null also throws, because null equals none of the literals.
        /// </summary>
        public static StoringMode GetStoringModeOutString(string mode)
        {
            if (mode == "AUTO_SAVE") return StoringMode.AUTO_SAVE;
            if (mode == "COND_ALL") return StoringMode.COND_ALL;
            if (mode == "COND_FIRST") return StoringMode.COND_FIRST;
            if (mode == "MAN") return StoringMode.MAN;
            if (mode == "MEAS_ROUTINE") return StoringMode.MEAS_ROUTINE;
            if (mode == "MR_NUM") return StoringMode.MR_NUM;
            if (mode == "MR_TIME") return StoringMode.MR_TIME;
            if (mode == "MR_USER") return StoringMode.MR_USER;
            if (mode == "TIME") return StoringMode.TIME;

            throw new ArgumentException("StoringMode not implemented");
        }

        /// <summary>
        /// Writes each of the eight listed measurement types under its member name. Any other value
        /// throws ArgumentException, so a new enum member must be added here and in
        /// GetMeasurementTypeOutOfString together.
        /// </summary>
        public static string GetMeasurementTypeString(MeasurementTypeTzm type)
        {
            if (type == MeasurementTypeTzm.LEVEL) return "LEVEL";
            if (type == MeasurementTypeTzm.LTS) return "LTS";
            if (type == MeasurementTypeTzm.MIXED) return "MIXED";
            if (type == MeasurementTypeTzm.SAFETY) return "SAFETY";
            if (type == MeasurementTypeTzm.SAFETY_CONDENSED) return "SAFETY_CONDENSED";
            if (type == MeasurementTypeTzm.SCOPE) return "SCOPE";
            if (type == MeasurementTypeTzm.SPECTRUM) return "SPECTRUM";
            if (type == MeasurementTypeTzm.UMTS) return "UMTS";

            throw new ArgumentException("MeasurementType not implemented");
        }

        /// <summary>
        /// Reads the eight tokens back exactly. Lower case, surrounding spaces or null throw
        /// ArgumentException.
        /// </summary>
        public static MeasurementTypeTzm GetMeasurementTypeOutOfString(string type)
        {
            if (type == "LEVEL") return MeasurementTypeTzm.LEVEL;
            if (type == "LTS") return MeasurementTypeTzm.LTS;
            if (type == "MIXED") return MeasurementTypeTzm.MIXED;
            if (type == "SAFETY") return MeasurementTypeTzm.SAFETY;
            if (type == "SAFETY_CONDENSED") return MeasurementTypeTzm.SAFETY_CONDENSED;
            if (type == "SCOPE") return MeasurementTypeTzm.SCOPE;
            if (type == "SPECTRUM") return MeasurementTypeTzm.SPECTRUM;
            if (type == "UMTS") return MeasurementTypeTzm.UMTS;

            throw new ArgumentException("MeasurementType not implemented");
        }

        /// <summary>
        /// The pattern writes a two-digit day, month and year. In a custom .NET format the dots are
        /// literal, so they do not depend on the provider. The time of day is dropped, and the
        /// century is lost along with the first two year digits.
        /// </summary>
        public static string GetDateString(DateTime date)
        {
            return date.ToString("dd.MM.yy", Db3006ImportExportFormatProvider.CreateDateTimeProvider());
        }

        /// <summary>
        /// Uses TryParse with the provider rather than ParseExact with "dd.MM.yy", so the
        /// provider's general date patterns decide how the text is read. A two-digit year is
        /// expanded by that provider calendar's two-digit-year rule. A date-only text yields
        /// midnight, and text that does not parse throws ArgumentException.
        /// </summary>
        public static DateTime GetDateOutOfString(string dateString)
        {
            DateTime time;
            if (!DateTime.TryParse(dateString, Db3006ImportExportFormatProvider.CreateDateTimeProvider(), DateTimeStyles.None, out time))
            {
                throw new ArgumentException("Date couldn't be interpreted");
            }
            else return time;
        }

        /// <summary>
        /// HH gives a 24-hour, two-digit hour, and fractional seconds are dropped. In a .NET custom
        /// format the ':' is replaced by the provider's time separator, so the reader must use the
        /// same provider.
        /// </summary>
        public static string GetTimeString(DateTime time)
        {
            return time.ToString("HH:mm:ss", Db3006ImportExportFormatProvider.CreateDateTimeProvider());
        }

        /// <summary>
        /// With DateTimeStyles.None and time-only text, .NET fills the date part with the current
        /// date. Only TimeOfDay of the result reflects the parsed text, so it must be combined with
        /// the date read separately to rebuild a timestamp. Unparsable text throws
        /// ArgumentException.
        /// </summary>
        public static DateTime GetTimeOutOfString(string timeString)
        {
            DateTime time;
            if (!DateTime.TryParse(timeString, Db3006ImportExportFormatProvider.CreateDateTimeProvider(), DateTimeStyles.None, out time))
            {
                throw new ArgumentException("Date couldn't be interpreted");
            }
            else return time;
        }

        /// <summary>
        /// Writes upper-case tokens. GetYesNoOutOfString accepts only these two exact forms.
        /// </summary>
        public static string GetYesNoString(bool isTrue)
        {
            return isTrue ? "YES" : "NO";
        }

        /// <summary>
        /// The comparison is exact, so "Yes", "yes" or an empty cell throws ArgumentException
        /// instead of being read as false.
        /// </summary>
        public static bool GetYesNoOutOfString(string isTrue)
        {
            if (isTrue == "YES") return true;
            if (isTrue == "NO") return false;
            throw new ArgumentException("YesNo couldn't be interpreted");
        }

        /// <summary>
        /// GPSFlag.YES is written as "Actual", not as its member name. The text can therefore be
        /// read back only through GetGpsFlagOutOfString, not by enum-name parsing.
        /// </summary>
        public static string GetGpsFlagString(GPSFlag flag)
        {
            if (flag == GPSFlag.YES) return "Actual";
            if (flag == GPSFlag.FROZEN) return "Frozen";
            if (flag == GPSFlag.NO) return "No";
            throw new ArgumentException("GpsFlag couldn't be interpreted");
        }

        /// <summary>
        /// "No" here is mixed case, unlike the "NO" that GetYesNoString writes, so the two readers
        /// do not accept each other's tokens.
        /// </summary>
        public static GPSFlag GetGpsFlagOutOfString(string flag)
        {
            if (flag == "Actual") return GPSFlag.YES;
            if (flag == "Frozen") return GPSFlag.FROZEN;
            if (flag == "No") return GPSFlag.NO;
            throw new ArgumentException("GpsFlag couldn't be interpreted");
        }

        /// <summary>
        /// Only DGPS and GPS have a text. Any other GPSQuality value throws ArgumentException.
        /// </summary>
        public static string GetGpsQualityString(GPSQuality quality)
        {
            if (quality == GPSQuality.DGPS) return "DGPS";
            if (quality == GPSQuality.GPS) return "GPS";
            throw new ArgumentException("GpsQuality couldn't be interpreted");
        }

        public static GPSQuality GetGpsQualityOutOfString(string quality)
        {
            if (quality == "DGPS") return GPSQuality.DGPS;
            if (quality == "GPS") return GPSQuality.GPS;
            throw new ArgumentException("GpsQuality couldn't be interpreted");
        }

        /// <summary>
        /// The digit comes first in the text ("2D", "3D"), while the enum names put it last (D2,
        /// D3).
        /// </summary>
        public static string GetGpsFixString(GPSFixData fix)
        {
            if (fix == GPSFixData.D2) return "2D";
            if (fix == GPSFixData.D3) return "3D";
            throw new ArgumentException("GpsFix couldn't be interpreted");
        }

        public static GPSFixData GetGpsFixOutOfString(string fix)
        {
            if (fix == "2D") return GPSFixData.D2;
            if (fix == "3D") return GPSFixData.D3;
            throw new ArgumentException("GpsFix couldn't be interpreted");
        }

        /// <summary>
        /// Writes with the provider's number format and no format string, so the decimal separator
        /// comes from the provider. Very small or large values can appear in exponent form, such as
        /// "1E-05". The same provider must be used when reading the value back.
        /// </summary>
        public static string WriteValue(double altitude, IFormatProvider provider)
        {
            return altitude.ToString(provider);
        }

        /// <summary>
        /// NumberStyles.Number with AllowExponent allows a sign, a decimal point, thousands separators,
        /// surrounding white space and an exponent, so text in exponent form from WriteValue is read.
        /// The caller must handle a false result because no exception is thrown.
        /// </summary>
        public static bool ReadValue(string str, IFormatProvider provider, out double value)
        {
            // Because thousands separators are allowed, text written with one provider and read
            // with another can be misread instead of rejected. For example, "1.5" read with a
            // provider whose group separator is '.' and decimal separator is ',' parses as 15.
            return double.TryParse(str, NumberStyles.Number | NumberStyles.AllowExponent, provider, out value);
        }

        /// <summary>
        /// Float counterpart of the double writer, with the same provider dependence for decimal
        /// separator and exponent form.
        /// </summary>
        public static string WriteValue(float altitude, IFormatProvider provider)
        {
            return altitude.ToString(provider);
        }

       private static bool ReadValue(string str, IFormatProvider provider, out float value)
       {
            return float.TryParse(str, NumberStyles.Number, provider, out value);
       }

        /// <summary>
        /// Several units share one text. A and mA_m both give "A", A_m and mA_m2 both give "A/m",
        /// V_m and mV_m both give "V/m", and mV gives "V". SRMUnit.dBuV is written "dBV" and dBuV2
        /// is written "dBuV". Any unit not in the switch throws NotImplementedException.
        /// </summary>
        public static string GetUnitString(SRMUnit unit)
        {
            switch (unit)
            {
                case SRMUnit.dBm:
                    return "dBm";
                case SRMUnit.dBuV:
                    return "dBV";
                case SRMUnit.dBmV:
                    return "dBmV";
                case SRMUnit.dBuV2:
                    return "dBuV";
                case SRMUnit.dBuV_m:
                    return "dBV/m";
                case SRMUnit.dBmV_m:
                    return "dBmV/m";
                case SRMUnit.dBuV_m2:
                    return "dBuV/m";
                case SRMUnit.dBuA_m:
                    return "dBA/m";
                case SRMUnit.V_m:
                    return "V/m";
                case SRMUnit.A_m:
                    return "A/m";
                case SRMUnit.W_m2:
                    return "W/m^2";
                case SRMUnit.mW_cm2:
                    return "W/cm^2";
                case SRMUnit.Percent:
                    return "%";
                case SRMUnit.A:
                    return "A";
                case SRMUnit.dBuA:
                    return "dBA";
                case SRMUnit.mA_m:
                    return "A";
                case SRMUnit.mA_m2:
                    return "A/m";
                case SRMUnit.mV:
                    return "V";
                case SRMUnit.mV_m:
                    return "V/m";
            }
            throw new NotImplementedException("unit not implemented");
        }

        /// <summary>
        /// Null or empty text throws NotImplementedException before the switch runs. Each text maps
        /// to one fixed member: "A" reads as SRMUnit.A, "A/m" as A_m, "V/m" as V_m and "V" as mV.
        /// So mA_m is written "A" and read back as SRMUnit.A. The match is case-sensitive, so "dbm"
        /// throws.
        /// </summary>
        public static SRMUnit GetUnitOutOfString(string unitString)
        {
            if(String.IsNullOrEmpty(unitString))
                throw new NotImplementedException("unit string not implemented");

            switch (unitString)
            {
                case "dBm":
                    return SRMUnit.dBm;
                case "dBV":
                    return SRMUnit.dBuV;
                case "dBmV":
                    return SRMUnit.dBmV;
                case "dBuV":
                    return SRMUnit.dBuV2;
                case "dBV/m":
                    return SRMUnit.dBuV_m;
                case "dBmV/m":
                    return SRMUnit.dBmV_m;
                case "dBuV/m":
                    return SRMUnit.dBuV_m2;
                case "dBA/m":
                    return SRMUnit.dBuA_m;
                case "V/m":
                    return SRMUnit.V_m;
                case "A/m":
                    return SRMUnit.A_m;
                case "W/m^2":
                    return SRMUnit.W_m2;
                case "W/cm^2":
                    return SRMUnit.mW_cm2;
                case "%":
                    return SRMUnit.Percent;
                case "V":
                    return SRMUnit.mV;
                case "A":
                    return SRMUnit.A;
                case "dBA":
                    return SRMUnit.dBuA;
            }
            throw new NotImplementedException("unit string not implemented");
        }

        /// <summary>
        /// Each listed WorldUnit is written under its member name. Any other value throws
        /// NotImplementedException.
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
            }
            throw new NotImplementedException("World UNit not implemented");
        }

        /// <summary>
        /// Reverses GetWorldUnitString with exact comparisons. Null, empty or unknown text throws
        /// NotImplementedException.
        /// </summary>
        public static WorldUnit GetWorldUnitOutOfString(string worldunit)
        {
            if (worldunit == "A") return WorldUnit.A;
            if (worldunit == "A_IQ") return WorldUnit.A_IQ;
            if (worldunit == "B") return WorldUnit.B;
            if (worldunit == "B_IQ") return WorldUnit.B_IQ;
            if (worldunit == "C") return WorldUnit.C;
            if (worldunit == "D") return WorldUnit.D;
            if (worldunit == "D_IQ") return WorldUnit.D_IQ;

            throw new NotImplementedException("World unit not implemented");
        }

        /// <summary>
        /// Writes mixed-case "On"/"Off", while GetNoiseCapString and GetCorrectionModeString write
        /// "ON"/"OFF". Each reader accepts only its own spelling, so "ON" under a VBW label throws.
        /// </summary>
        public static string GetVbwModeString(OnOff vbwmode)
        {
            if (vbwmode == OnOff.ON) return "On";
            if (vbwmode == OnOff.OFF) return "Off";

            throw new NotImplementedException("VbwMode not implemented");
        }

        public static OnOff GetVbwModeOutOfString(string vbwmode)
        {
            if (vbwmode == "On") return OnOff.ON;
            if (vbwmode == "Off") return OnOff.OFF;

            throw new NotImplementedException("VbwMode not implemented");
        }

        /// <summary>
        /// avgNumber is written "Number" and avgTime is written "Time". Any other AvgMethod value
        /// throws NotImplementedException.
        /// </summary>
        public static string GetAverageMethodString(AvgMethod method)
        {
            if (method == AvgMethod.avgNumber) return "Number";
            if (method == AvgMethod.avgTime) return "Time";

            throw new NotImplementedException("AverageMethod not implemented");
        }

        /// <summary>
        /// Reads "Number" and "Time" exactly. Other text throws NotImplementedException.
        /// </summary>
        public static AvgMethod GetAverageMethodOutOfString(string method)
        {
            if (method == "Number") return AvgMethod.avgNumber;
            if (method == "Time") return AvgMethod.avgTime;

            throw new NotImplementedException("AverageMethod not implemented");
        }


        /// <summary>
        /// Covers twelve TraceType values, each written under its member name. A value outside them
        /// throws NotImplementedException, and GetTraceOutOfString holds the same twelve tokens in
        /// reverse.
        /// </summary>
        public static string GetTraceTypString(TraceType tracetype)
        {
            if (tracetype == TraceType.ACT) return "ACT";
            if (tracetype == TraceType.AVG) return "AVG";
            if (tracetype == TraceType.MAX) return "MAX";
            if (tracetype == TraceType.MAX_AVG) return "MAX_AVG";
            if (tracetype == TraceType.MIN) return "MIN";
            if (tracetype == TraceType.MIN_AVG) return "MIN_AVG";
            if (tracetype == TraceType.SAVG) return "SAVG";
            if (tracetype == TraceType.STD) return "STD";
            if (tracetype == TraceType.RMS) return "RMS";
            if (tracetype == TraceType.PEAK) return "PEAK";
            if (tracetype == TraceType.MAX_RMS) return "MAX_RMS";
            if (tracetype == TraceType.MAX_PEAK) return "MAX_PEAK";
            throw new NotImplementedException("TraceType not implemented");
        }
        /// <summary>
        /// Internal, unlike most readers here, so only code in the same assembly can call it.
        /// Unknown or differently cased text throws NotImplementedException.
        /// </summary>
        internal static TraceType GetTraceOutOfString(string value)
        {
            if (value == "ACT") return TraceType.ACT;
            if (value == "AVG") return TraceType.AVG;
            if (value == "MAX") return TraceType.MAX;
            if (value == "MAX_AVG") return TraceType.MAX_AVG;
            if (value == "MIN") return TraceType.MIN;
            if (value == "MIN_AVG") return TraceType.MIN_AVG;
            if (value == "SAVG") return TraceType.SAVG;
            if (value == "STD") return TraceType.STD;
            if (value == "RMS") return TraceType.RMS;
            if (value == "PEAK") return TraceType.PEAK;
            if (value == "MAX_RMS") return TraceType.MAX_RMS;
            if (value == "MAX_PEAK") return TraceType.MAX_PEAK;
            throw new NotImplementedException("TraceType not implemented");
        }

        /// <summary>
        /// Writes the three RBW modes under their member names. Any other value throws
        /// NotImplementedException.
        /// </summary>
        public static string GetRbwModeString(RbwModes mode)
        {
            if (mode == RbwModes.AUTO) return "AUTO";
            if (mode == RbwModes.INDIVIDUAL) return "INDIVIDUAL";
            if (mode == RbwModes.MANUAL) return "MANUAL";
            throw new NotImplementedException("RbwMode not implemented");
        }

        /// <summary>
        /// Reads the three RBW mode tokens back exactly. Other text throws NotImplementedException.
        /// </summary>
        public static RbwModes GetRbwModeOutOfString(string mode)
        {
            if (mode == "AUTO") return RbwModes.AUTO;
            if (mode == "INDIVIDUAL") return RbwModes.INDIVIDUAL;
            if (mode == "MANUAL") return RbwModes.MANUAL;
            throw new NotImplementedException("RbwMode not implemented");
        }

        /// <summary>
        /// Writes a boolean as upper-case "ON"/"OFF", the same tokens GetCorrectionModeString uses.
        /// </summary>
        public static string GetNoiseCapString(bool cap)
        {
            return cap ? "ON" : "OFF";
        }

        /// <summary>
        /// Accepts only "ON" and "OFF" exactly. Mixed-case "On" throws NotImplementedException.
        /// </summary>
        public static bool GetNoiseCapOutOfString(string cap)
        {
            if (cap == "ON") return true;
            if (cap == "OFF") return false;
            throw new NotImplementedException("NoiseCap not implemented");
        }

        /// <summary>
        /// DisplayConditions.COND is written as the full word "CONDENSED", and DETAIL keeps its
        /// member name.
        /// </summary>
        public static string GetDisplayConditionString(DisplayConditions condition)
        {
            if (condition == DisplayConditions.COND) return "CONDENSED";
            if (condition == DisplayConditions.DETAIL) return "DETAIL";
            throw new NotImplementedException("DisplayCondition not implemented");
        }

        /// <summary>
        /// Reads "CONDENSED" back as COND and "DETAIL" as DETAIL. Other text throws
        /// NotImplementedException.
        /// </summary>
        public static DisplayConditions GetDisplayConditionOutOfString(string condition)
        {
            if (condition == "CONDENSED") return DisplayConditions.COND;
            if (condition == "DETAIL") return DisplayConditions.DETAIL;
            throw new NotImplementedException("DisplayCondition not implemented");
        }

        /// <summary>
        /// TABULAR is written "TABLE" and GRAPH is written "BARGRAPH", so neither text equals its
        /// enum name.
        /// </summary>
        public static string GetDisplayString(DisplayType display)
        {
            if (display == DisplayType.TABULAR) return "TABLE";
            if (display == DisplayType.GRAPH) return "BARGRAPH";
            throw new NotImplementedException("DisplayCondition not implemented");
        }

        /// <summary>
        /// Reads "TABLE" as TABULAR and "BARGRAPH" as GRAPH. Other text throws
        /// NotImplementedException.
        /// </summary>
        public static DisplayType GetDisplayOutOfString(string display)
        {
            if (display == "TABLE") return DisplayType.TABULAR;
            if (display == "BARGRAPH") return DisplayType.GRAPH;
            throw new NotImplementedException("DisplayCondition not implemented");
        }

        /// <summary>
        /// The three noise flags are written under their member names. Any other value throws
        /// NotImplementedException.
        /// </summary>
        public static string GetNoiseFlagString(NoiseFlagsTzm flag)
        {
            if (flag == NoiseFlagsTzm.LOW) return "LOW";
            if (flag == NoiseFlagsTzm.OK) return "OK";
            if (flag == NoiseFlagsTzm.UNCHECKED) return "UNCHECKED";
            throw new NotImplementedException("NoiseFlags not implemented");
        }

        /// <summary>
        /// Reads "LOW", "OK" and "UNCHECKED" exactly. Anything else throws NotImplementedException.
        /// </summary>
        public static NoiseFlagsTzm GetNoiseFlagOutOfString(string flag)
        {
            if (flag == "LOW") return NoiseFlagsTzm.LOW;
            if (flag == "OK") return NoiseFlagsTzm.OK;
            if (flag == "UNCHECKED") return NoiseFlagsTzm.UNCHECKED;
            throw new NotImplementedException("NoiseFlags not implemented");
        }

        /// <summary>
        /// Writes the same tokens as GetNoiseCapString. The text alone therefore does not show
        /// which of the two settings a value belongs to; only its label does.
        /// </summary>
        public static string GetCorrectionModeString(bool isOn)
        {
            return isOn ? "ON" : "OFF";
        }

        /// <summary>
        /// Accepts only exact "ON" and "OFF". Other text throws NotImplementedException.
        /// </summary>
        public static bool GetCorrectionModeOutOfString(string modestring)
        {
            if (modestring == "ON") return true;
            if (modestring == "OFF") return false;
            throw new NotImplementedException("CorrectionModeString not implemented");
        }

        /// <summary>
        /// Passes the altitude, the selected GPSAltitude and the provider unchanged to
        /// GpsHelper.GpsAltitudeToString. The output text is whatever that helper produces.
        /// </summary>
        public static string WriteAltitude(double altitude, GPSAltitude selectedAltitude, IFormatProvider provider)
        {
            return GpsHelper.GpsAltitudeToString(altitude, selectedAltitude, provider);
        }

        /// <summary>
        /// Passes true as the third argument, and WriteLongitude passes false. That flag is the
        /// only difference between the two wrappers, so swapping the methods would format a
        /// coordinate as the other kind.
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
        /// Writes the five trigger modes under their member names. Any other value throws
        /// NotImplementedException.
        /// </summary>
        public static string GetTriggerModeString(TriggerMode triggerMode)
        {
            if (triggerMode == TriggerMode.FREE_RUN) return "FREE_RUN";
            if (triggerMode == TriggerMode.MULTI) return "MULTI";
            if (triggerMode == TriggerMode.SINGLE) return "SINGLE";
            if (triggerMode == TriggerMode.TIME) return "TIME";
            if (triggerMode == TriggerMode.USER) return "USER";
            throw new NotImplementedException("TriggerMode not implemented");
        }
        /// <summary>
        /// Internal like GetTraceOutOfString. Unknown or differently cased text throws
        /// NotImplementedException.
        /// </summary>
        internal static TriggerMode GetTriggerModeOutOfString(string value)
        {
            if (value == "FREE_RUN") return TriggerMode.FREE_RUN;
            if (value == "MULTI") return TriggerMode.MULTI;
            if (value == "SINGLE") return TriggerMode.SINGLE;
            if (value == "TIME") return TriggerMode.TIME;
            if (value == "USER") return TriggerMode.USER;
            throw new NotImplementedException("TriggerMode not implemented");
        }
        /// <summary>
        /// The tokens "NEGATIV" and "POSITIV" lack the final E of the enum names. Only these exact
        /// spellings are read back by GetTriggerEdgeOutOfString.
        /// </summary>
        public static string GetTriggerEdgeString(TriggerEdge triggerEdge)
        {
            if (triggerEdge == TriggerEdge.NEGATIVE) return "NEGATIV";
            if (triggerEdge == TriggerEdge.POSITIVE) return "POSITIV";
            throw new ArgumentException("TriggerEdge couldn't be interpreted");
        }

        /// <summary>
        /// Reverses GetTriggerEdgeString. The full member names "NEGATIVE" or "POSITIVE" do not
        /// match and throw ArgumentException.
        /// </summary>
        public static TriggerEdge GetTriggerEdgeOutOfString(string triggerEdge)
        {
            if (triggerEdge == "NEGATIV") return TriggerEdge.NEGATIVE;
            if (triggerEdge == "POSITIV") return TriggerEdge.POSITIVE;
            throw new ArgumentException("TriggerEdge couldn't be interpreted");
        }
        #endregion
    }
}
