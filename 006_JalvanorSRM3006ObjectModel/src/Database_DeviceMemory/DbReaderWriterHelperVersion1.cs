/*
 * Converts enum values, dates and booleans to and from the short text tokens stored in the
 * measurement database, and builds the folder and file paths where measurement data sits beside a
 * database file. The methods come in pairs: the string produced by each "Get...String" method must
 * be exactly the string accepted by its "Get...OutOfString" partner, or written data cannot be
 * read back. Most parsers throw on unknown input, some NotImplementedException and some
 * ArgumentException; the boolean and date parsers instead fall back to false or a default
 * DateTime. Path helpers all derive from the database file name: a "Meas_" base folder, an
 * "m<index>" folder per measurement, and files named by subindex inside it. The class holds no
 * state, so calls can be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Alritra.Logging;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;

namespace   Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Provides several support methods
    /// </summary>
    internal static class DbReaderWriterHelperVersion1
    {
        #region GetStringOutOfValue

        /// <summary>
        /// Get the string out of a measurement type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static string GetMeasurementTypeString(MeasurementTypeTzm type)
        {
            // Each value maps to a fixed token that GetMeasurementTypeOutOfString must accept
            // unchanged; Safety is stored as "Saf" and Spectrum as "Spec", not as the enum names.
            // Changing a token on only one side breaks reading of newly written data, and changing
            // it on both sides breaks reading of existing files. Any value other than the six
            // handled here throws NotImplementedException.
            if(type == MeasurementTypeTzm.Level)
            {
                return "Level";
            }
            if(type == MeasurementTypeTzm.Safety)
            {
                return "Saf";
            }
            if(type == MeasurementTypeTzm.Scope)
            {
                return "Scope";
            }
            if(type == MeasurementTypeTzm.Spectrum)
            {
                return "Spec";
            }
            if(type == MeasurementTypeTzm.UMTS)
            {
                return "Umts";
            }
            if(type == MeasurementTypeTzm.Mixed)
            {
                return "Mixed";
            }
            throw new NotImplementedException("Not implemented type");
        }

        /// <summary>
        /// Get the value of the string
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static MeasurementTypeTzm GetMeasurementTypeOutOfString(string type)
        {
            // Comparisons are exact and case-sensitive, so "level" or "Level " do not match. A
            // null string equals none of the literals and falls through to the throw, so a missing
            // field surfaces as NotImplementedException rather than a default value.
            if (type == "Level")
            {
                return MeasurementTypeTzm.Level;
            }
            if (type == "Saf")
            {
                return MeasurementTypeTzm.Safety;
            }
            if (type == "Scope")
            {
                return MeasurementTypeTzm.Scope;
            }
            if (type == "Spec")
            {
                return MeasurementTypeTzm.Spectrum;
            }
            if (type == "Umts")
            {
                return MeasurementTypeTzm.UMTS;
            }
            if (type == "Mixed")
            {
                return MeasurementTypeTzm.Mixed;
            }
            throw new NotImplementedException("Not implemented type");
        }


        /// <summary>
        /// Get the string out of the storing mode
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        internal static string GetStoringModeString(StoringMode mode)
        {
            // Meas_Routine is written as the abbreviation "MeasR"; the other modes use their enum
            // names. The token "Man" is also used by GetRbwModeString for RbwModes.Manual, which
            // works because each token is only read back by the parser for its own enum.
            if(mode == StoringMode.Auto_Save)
            {
                return "Auto_Save";
            }
            if(mode == StoringMode.C_All)
            {
                return "C_All";
            }
            if(mode == StoringMode.C_First)
            {
                return "C_First";
            }
            if(mode == StoringMode.Man)
            {
                return "Man";
            }
            if(mode == StoringMode.Meas_Routine)
            {
                return "MeasR";
            }
            if(mode == StoringMode.Mr_Num)
            {
                return "Mr_Num";
            }
            if(mode == StoringMode.Mr_Time)
            {
                return "Mr_Time";
            }
            if(mode == StoringMode.Mr_User)
            {
                return "Mr_User";
            }
            if(mode == StoringMode.Time)
            {
                return "Time";
            }
            throw new NotImplementedException("mode not implemented");
        }

        /// <summary>
        /// Get the mode out of the string
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        internal static StoringMode GetStoringModeOutOfString(string mode)
        {
            // Inverse of GetStoringModeString; null or any unlisted token, including an enum name
            // like "Meas_Routine", throws NotImplementedException.
            if(mode == "Auto_Save")
            {
                return StoringMode.Auto_Save;
            }
            if(mode == "C_All")
            {
                return StoringMode.C_All;
            }
            if(mode == "C_First")
            {
                return StoringMode.C_First;
            }
            if(mode == "Man")
            {
                return StoringMode.Man;
            }
            if(mode == "MeasR")
            {
                return StoringMode.Meas_Routine;
            }
            if(mode == "Mr_Num")
            {
                return StoringMode.Mr_Num;
            }
            if(mode == "Mr_Time")
            {
                return StoringMode.Mr_Time;
            }
            if(mode == "Mr_User")
            {
                return StoringMode.Mr_User;
            }
            if(mode == "Time")
            {
                return StoringMode.Time;
            }
            throw new NotImplementedException("mode not implemented");
        }

        /// <summary>
        /// Get a date string
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        internal static string GetDateString(DateTime date)
        {
            // Two-digit day and month, four-digit year and a 24-hour clock; GetDateOutOfString
            // relies on this layout splitting into six parts on '.', ' ' and ':'. Fractions of a
            // second are not written, so a round trip drops milliseconds.
            return date.ToString("dd.MM.yyyy HH:mm:ss");
        }

        /// <summary>
        /// Get the date from the string
        /// </summary>
        /// <param name="datestring"></param>
        /// <returns></returns>
        internal static DateTime GetDateOutOfString(string datestring)
        {
            // All three start as the default DateTime (year 1, midnight); returnElement is what
            // the caller gets on any failure, so a failed parse and a stored minimum value yield
            // the same result.
            DateTime time = new DateTime();
            DateTime datetime = new DateTime();
            DateTime returnElement = new DateTime();

            try
            {
                // The date part is checked first; if either helper returns false the default is
                // returned without logging anything.
                if (!GetDateInformation(datestring, out datetime))
                {
                    return returnElement;
                }
                if (!GetTimeInformation(datestring, out time))
                {
                    return returnElement;
                }
                // Only year, month and day from the first helper and hour, minute and second from
                // the second are combined; the current date that GetTimeInformation uses as a
                // carrier is discarded here.
                returnElement = new DateTime(datetime.Year, datetime.Month, datetime.Day, time.Hour, time.Minute, time.Second);
            }
            catch (Exception ex)
            {
                // Exceptions reach here when the string has fewer than six parts (index out of
                // range in the helpers), when it is null, or when a part parses but is out of
                // range, such as month 13 or hour 25, which the DateTime constructors reject. They
                // are logged and the default value is returned instead of propagating.
                Logger.WriteException(ex);
            }
            return returnElement;

        }

        /// <summary>
        /// Get the string parts of the date and format is array
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        private static string[] GetDatePartsOutOfString(string date)
        {
            // Splitting on all three separators at once flattens date and time into one array: the
            // "dd.MM.yyyy HH:mm:ss" layout gives indices 0 to 2 for day, month and year and 3 to 5
            // for hour, minute and second. Adjacent separators, such as two spaces, produce an
            // empty entry that shifts the later parts; an empty entry then fails TryParse in the
            // helpers.
            return date.Split(new char[] { '.', ' ', ':' });


        }

        /// <summary>
        /// Get the time from the string
        /// </summary>
        /// <param name="datestring"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private static bool GetTimeInformation(string datestring, out DateTime time)
        {
            // Splits the whole string again instead of receiving the parts, and reads indices 3 to
            // 5 of the same array layout that GetDateInformation reads 0 to 2 from.
            string[] dateArray = GetDatePartsOutOfString(datestring);
            time = new DateTime();

            // Parsing uses the shared number style and format provider, the same provider used to
            // format subindexes in the file names below.
            int hours = 0;
            if(!Int32.TryParse(dateArray[3],  DatabaseBaseVersion1FormatProviders.NumberStyle,  DatabaseBaseVersion1FormatProviders.NumberFormatProvider,out hours)){
                return false;
            }
            int minutes = 0;
            if(!Int32.TryParse(dateArray[4],  DatabaseBaseVersion1FormatProviders.NumberStyle,  DatabaseBaseVersion1FormatProviders.NumberFormatProvider,out minutes)){
                return false;
            }
            int seconds = 0;
            if(!Int32.TryParse(dateArray[5],  DatabaseBaseVersion1FormatProviders.NumberStyle,  DatabaseBaseVersion1FormatProviders.NumberFormatProvider,out seconds)){
                return false;
            }
            // A DateTime needs a date, so today's date carries the parsed time; only the hour,
            // minute and second are used by GetDateOutOfString. Values such as 24 hours or 60
            // minutes parse but throw here, and the caller's catch handles that.
            time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, hours, minutes, seconds);
            return true;
        }
        /// <summary>
        /// Get the date from the string
        /// </summary>
        /// <param name="datestring"></param>
        /// <param name="date"></param>
        /// <returns></returns>
        private static bool GetDateInformation(string datestring, out DateTime date)
        {
            // Indices 0, 1 and 2 hold day, month and year in the order GetDateString writes them.
            string[] dateArray = GetDatePartsOutOfString(datestring);

            date = new DateTime();
            int day = 0;
            if(!Int32.TryParse(dateArray[0],  DatabaseBaseVersion1FormatProviders.NumberStyle,  DatabaseBaseVersion1FormatProviders.NumberFormatProvider,out day)){
                return false;
            }
            int month = 0;
            if(!Int32.TryParse(dateArray[1],  DatabaseBaseVersion1FormatProviders.NumberStyle,  DatabaseBaseVersion1FormatProviders.NumberFormatProvider,out month)){
                return false;
            }
            int year = 0;
            if(!Int32.TryParse(dateArray[2],  DatabaseBaseVersion1FormatProviders.NumberStyle ,  DatabaseBaseVersion1FormatProviders.NumberFormatProvider,out year)){
                return false;
            }
            // Parsed numbers that do not form a real date, such as day 31 in a 30-day month or
            // month 0, throw here rather than returning false; the exception is caught in
            // GetDateOutOfString.
            date = new DateTime(year, month, day);
            return true;
        }

        /// <summary>
        /// Get the string of a boolean
        /// </summary>
        /// <param name="voiceCommentAvailable"></param>
        /// <returns></returns>
        internal static string GetBooleanString(bool voiceCommentAvailable)
        {
            // Booleans are stored as "1" and "0", the same tokens GetVbwModeString uses for OnOff.
            if (voiceCommentAvailable)
            {
                return "1";
            }
            return "0";
        }

        /// <summary>
        /// Get the boolean out of a string
        /// </summary>
        /// <param name="voiceCommentString"></param>
        /// <returns></returns>
        internal static bool GetBooleanValueOutOfString(string voiceCommentString)
        {
            // Unlike the other parsers this one does not throw: anything other than exactly "1",
            // including null, "true" or " 1", yields false.
            if (voiceCommentString == "1")
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Get the flag string
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        internal static string GetGpsFlagString(GPSFlag flag)
        {
            // Actual is stored as the short token "Act"; values other than the three cases throw.
            switch (flag)
            {
                case GPSFlag.Actual:
                    return "Act";
                case GPSFlag.Frozen:
                    return "Frozen";
                case GPSFlag.No:
                    return "No";
                default:
                    throw new NotImplementedException("Flag not implemented");
            }
        }

        /// <summary>
        /// Get the value of the string
        /// </summary>
        /// <param name="flagstring"></param>
        /// <returns></returns>
        internal static GPSFlag GetGpsFlagOutOfString(string flagstring)
        {
            // Inverse of GetGpsFlagString; null or unknown text throws NotImplementedException.
            if (flagstring == "Act")
            {
                return GPSFlag.Actual;
            }
            if (flagstring == "Frozen")
            {
                return GPSFlag.Frozen;
            }
            if(flagstring == "No")
            {
                return GPSFlag.No;
            }
            throw new NotImplementedException("Flagstring not implemented");

        }
        /// <summary>
        /// Get the string of the gps quality
        /// </summary>
        /// <param name="quality"></param>
        /// <returns></returns>
        internal static string GetGpsQualityString(GPSQuality quality)
        {
            // Only the two qualities are supported; any other value throws.
            switch (quality)
            {
                case GPSQuality.DGPS:
                    return "DGPS";
                case GPSQuality.GPS:
                    return "GPS";
                default:
                    throw new NotImplementedException("Quality not implemented");
            }
        }

        /// <summary>
        /// Get the GPSQuality out of the string
        /// </summary>
        /// <param name="qualityString"></param>
        /// <returns></returns>
        internal static GPSQuality GetGpsQualityOutOfString(string qualityString)
        {
            // Exact, case-sensitive match against the tokens written by GetGpsQualityString.
            if (qualityString == "DGPS")
            {
                return GPSQuality.DGPS;
            }
            if(qualityString =="GPS")
            {
                return GPSQuality.GPS;
            }
            throw new NotImplementedException("Not implemented GPS Quality");
        }


        /// <summary>
        /// Get the string of a unit
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        internal static string GetUnitString(SRMUnit unit)
        {
            // Tokens use display spellings that contain '/' and '%', for example "dBV/m" and
            // "W/m2". V_IQ is stored as plain "V", and dbV_Per_m is written with the capitalised
            // token "dBV/m"; GetUnitOutOfString must map each token back to the same member.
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
                    return "W/m2";
                case SRMUnit.W_par_Squarecm:
                    return "W/cm2";
                case SRMUnit.Percent:
                    return "%";
                case SRMUnit.V_IQ:
                    return "V";
                case SRMUnit.A:
                    return "A";
                case SRMUnit.dBA:
                    return "dBA";
                default:
                    throw new NotImplementedException("unit not implemented");
            }
        }
        /// <summary>
        /// Get the unit out of the string
        /// </summary>
        /// <param name="unitString"></param>
        /// <returns></returns>
        internal static SRMUnit GetUnitOutOfString(string unitString)
        {
            // A null or empty field is rejected before the switch, with the same exception type
            // and message as an unknown token.
            if (String.IsNullOrEmpty(unitString))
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
                case "W/m2":
                    return SRMUnit.W_Per_Squarem;
                case "W/cm2":
                    return SRMUnit.W_par_Squarecm;
                case "%":
                    return SRMUnit.Percent;
                case "V":
                    return SRMUnit.V_IQ;
                case "A":
                    return SRMUnit.A;
                case "dBA":
                    return SRMUnit.dBA;
                default:
                    throw new NotImplementedException("unit string not implemented");
            }
        }
        /// <summary>
        /// Get the string of a world unit
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        internal static string GetWorldUnitString(WorldUnit unit)
        {
            // Tokens equal the member names. The token "A" is also written for SRMUnit.A; they are
            // told apart only by which field and parser reads them.
            switch(unit)
            {
                case WorldUnit.A:
                    return "A";
                case WorldUnit.B:
                    return "B";
                case WorldUnit.C:
                    return "C";
                case WorldUnit.D:
                    return "D";
                case WorldUnit.A_IQ:
                    return "A_IQ";
                case WorldUnit.B_IQ:
                    return "B_IQ";
                case WorldUnit.D_IQ:
                    return "D_IQ";
                default:
                    throw new NotImplementedException("World Unit not implemented");
            }
        }

        /// <summary>
        /// Get the unit out of the string
        /// </summary>
        /// <param name="worldunit"></param>
        /// <returns></returns>
        internal static WorldUnit GetWorldUnitOutOfString(string worldunit)
        {
            // Each check is an exact equality, so "A" never matches "A_IQ" and the order of checks
            // does not change the result.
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
        /// Get the string of the axis
        /// </summary>
        /// <param name="axis"></param>
        /// <returns></returns>
        internal static string GetAxisString(Axis axis)
        {
            // RSS is stored as "R" and Single as "S"; all axis tokens are single letters that
            // GetAxisOutOfString compares exactly.
            switch (axis)
            {
                case Axis.X:
                    return "X";
                case Axis.Y:
                    return "Y";
                case Axis.Z:
                    return "Z";
                case Axis.RSS:
                    return "R";
                case Axis.Single:
                    return "S";
                default:
                    throw new NotImplementedException("Axis not implemented");
            }
        }
        /// <summary>
        /// Get the value of the inserted string
        /// </summary>
        /// <param name="axisstring"></param>
        /// <returns></returns>
        internal static Axis GetAxisOutOfString(string axisstring)
        {
            // Inverse of GetAxisString; lowercase letters or an unknown letter throw
            // NotImplementedException.
            if (axisstring == "X")
            {
                return Axis.X;
            }
            if (axisstring == "Y")
            {
                return Axis.Y;
            }
            if (axisstring == "Z")
            {
                return Axis.Z;
            }
            if (axisstring == "R")
            {
                return Axis.RSS;
            }
            if (axisstring == "S")
            {
                return Axis.Single;
            }
            throw new NotImplementedException("Axis Direction not implemented");
        }

        /// <summary>
        /// Get the string of the vbw mode
        /// </summary>
        /// <param name="vbwmode"></param>
        /// <returns></returns>
        internal static string GetVbwModeString(OnOff vbwmode)
        {
            // The on/off state is stored as "1" or "0", matching the boolean token format.
            switch (vbwmode)
            {
                case OnOff.On:
                    return "1";
                case OnOff.Off:
                    return "0";
                default:
                    throw new NotImplementedException("VbwMode not implemented");
            }
        }
        /// <summary>
        /// Get the vbw mode ot of the string
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        internal static OnOff GetVbwModeOutOfString(string mode)
        {
            // Unlike GetBooleanValueOutOfString, any text other than "0" or "1" throws instead of
            // meaning off.
            if (mode == "0")
            {
                return OnOff.Off;
            }
            if (mode == "1")
            {
                return OnOff.On;
            }
            throw new NotImplementedException("Vbwmode not implemented");
        }

        /// <summary>
        /// Get the string of the average method
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        internal static string GetAverageMethodString(AvgMethod method)
        {
            // Number is stored as "Num"; Time keeps its name.
            switch (method)
            {
                case AvgMethod.Number:
                    return "Num";
                case AvgMethod.Time:
                    return "Time";
                default:
                    throw new NotImplementedException("Average Method not implemented");
            }
        }
        /// <summary>
        /// Get the value of average method
        /// </summary>
        /// <param name="method"></param>
        /// <returns></returns>
        internal static AvgMethod GetAverageMethodOutOfString(string method)
        {
            // Inverse of GetAverageMethodString; unknown text throws NotImplementedException.
            if (method == "Num")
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
        /// Get the string of the tracetype
        /// </summary>
        /// <param name="tracetype"></param>
        /// <returns></returns>
        internal static string GetTraceTypeString(TraceType tracetype)
        {
            // Max_Avg and Min_Avg lose their underscore in storage ("MaxAvg", "MinAvg"); the other
            // types keep their member names.
            switch(tracetype)
            {
                case TraceType.Act:
                    return "Act";
                case TraceType.Avg:
                    return "Avg";
                case TraceType.Max:
                    return "Max";
                case TraceType.Max_Avg:
                    return "MaxAvg";
                case TraceType.Min:
                    return "Min";
                case TraceType.Min_Avg:
                    return "MinAvg";
                case TraceType.SAvg:
                    return "SAvg";
                case TraceType.STD:
                    return "STD";
                default:
                    throw new NotImplementedException("Tracetype not implemented");
            }
        }

        /// <summary>
        /// Get the trace type out of the string
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        internal static TraceType GetTraceTypeOutOfString(string type)
        {
            // Matching is whole-string equality, not by prefix, so "Max" and "MaxAvg" are distinct
            // and the order of checks does not matter.
            if (type == "Act")
            {
                return TraceType.Act;
            }
            if (type == "Avg")
            {
                return TraceType.Avg;
            }
            if (type == "Max")
            {
                return TraceType.Max;
            }
            if (type == "MaxAvg")
            {
                return TraceType.Max_Avg;
            }
            if (type == "Min")
            {
                return TraceType.Min;
            }
            if (type == "MinAvg")
            {
                return TraceType.Min_Avg;
            }
            if (type == "SAvg")
            {
                return TraceType.SAvg;
            }
            if (type == "STD")
            {
                return TraceType.STD;
            }
            throw new NotImplementedException("tracetype not implemented");
        }
        #endregion

        /// <summary>
        /// Get the measurement filename
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        private static string GetMeasurementFileName(string dbFileName, IMeasurementNewTzm measurement)
        {
            // The folder comes from Info.Index and the file name from Info.Subindex. Example:
            // database "C:\Db\Field.xyz", Index 4, Subindex 2 gives
            // "C:\Db\Meas_Field\m4\m2.srmmds". Backslash separators are hard-coded.
            return GetMeasurementFolderName(dbFileName, measurement) + "\\m" + measurement.Info.Subindex.ToString( DatabaseBaseVersion1FormatProviders.NumberFormatProvider) + GetMeasurementFileExtension();
        }

        /// <summary>
        /// Get the the submeasurements
        /// of the info class filename
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        internal static string GetInfoSubMeasurementsFileName(string dbFileName, IMeasurementNewTzm measurement)
        {
            // One "Subs" file per measurement folder. It shares the .srmmov extension with the
            // submeasurement files, which differ only by the "s" prefix. Example: Index 4 gives
            // "C:\Db\Meas_Field\m4\Subs.srmmov".
            return GetMeasurementFolderName(dbFileName, measurement) + "\\Subs" + GetInfoSubMeasurementFileExtension();
        }


        /// <summary>
        /// Get the measurement filename
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        internal static string GetSubMeasurementFileName(string dbFileName, ISubMeasurementTzm measurement)
        {
            // A submeasurement lands in the folder of its Info.Index and is named by its Subindex.
            // Example: Index 4, Subindex 3 gives "C:\Db\Meas_Field\m4\s3.srmmov".
            return GetMeasurementFolderName(dbFileName, measurement) +"\\s" + measurement.Info.Subindex.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider) +  GetInfoSubMeasurementFileExtension();
        }

        /// <summary>
        /// Get the measurement folder name
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="measurement"></param>
        /// <returns></returns>
        internal static string GetMeasurementFolderName(string dbFileName, IInfoBase measurement)
        {
            // Only Info.Index selects the folder; the subindex does not, so items with the same
            // index share one "m<index>" folder.
            return GetMeasurementFolderName(dbFileName, measurement.Info.Index);
        }

        /// <summary>
        /// Get the measurement folder name
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        internal static string GetMeasurementFolderName(string dbFileName, int index)
        {
            // The index is appended by string concatenation, which does not use the format
            // provider applied to subindexes. Example: index 4 gives "...\Meas_Field\m4".
            return GetMeasurementBaseFolderName(dbFileName) +"\\m" +index;
        }

        /// <summary>
        /// Get the base folder name
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <returns></returns>
        internal static string GetMeasurementBaseFolderName(string dbFileName)
        {
            // The extension, including its dot, is cut from the end of the file name, so
            // "Field.xyz" becomes "Field". A name without an extension has an empty Extension and
            // is kept whole. The base folder is placed in the same directory as the database file.
            FileInfo info = new FileInfo(dbFileName);
            int length = info.Extension.Length;
            string dbName = info.Name.Remove(info.Name.Length - length, length);

            return GetDbDirectory(dbFileName) + "\\Meas_" + dbName;
        }

        /// <summary>
        /// Get the db directory
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <returns></returns>
        internal static string GetDbDirectory(string dbFileName)
        {
            // FileInfo resolves a relative name against the current working directory, so the
            // directory returned can depend on where the process runs.
            FileInfo info = new FileInfo(dbFileName);
            return info.DirectoryName;
        }

        /// <summary>
        /// Get the db file name
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <returns></returns>
        internal static string GetDbFilename(string dbFileName)
        {
            // Returns the name with its extension and without the directory, e.g. "Field.xyz".
            FileInfo info = new FileInfo(dbFileName);
            return info.Name;
        }

        /// <summary>
        /// Get Drivename
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <returns></returns>
        internal static String GetDrivename(string dbFileName)
        {
            // FullName is the absolute path. The text up to and including the first colon is
            // returned, e.g. "C:\Db\Field.xyz" gives "C:". A full path without a colon gives an
            // empty string.
            FileInfo info = new FileInfo(dbFileName);
            String fullname = info.FullName;
            int position = fullname.IndexOf(":");
            if (position < 0)
            {
                return String.Empty;
            }
            string drive = fullname.Substring(0, position + 1);
            return drive;
        }

        /// <summary>
        /// Get the Database file name as 
        /// string without extension
        /// </summary>
        /// <param name="dbFileName"></param>
        /// <returns></returns>
        private static string GetDbFilenameWithoutExtension(string dbFileName)
        {
            // Strips the extension the same way GetMeasurementBaseFolderName does: "Field.xyz"
            // gives "Field".
            string fileName = GetDbFilename(dbFileName);
            FileInfo info = new FileInfo(dbFileName);
            int length = info.Extension.Length;
            string dbName = fileName.Remove(info.Name.Length - length, length);
            return dbName;
        }

        /// <summary>
        /// returns the measuremnet file extensionm
        /// </summary>
        /// <returns></returns>
        private static string GetMeasurementFileExtension()
        {
            // Extension for single measurement files, used only by GetMeasurementFileName.
            return ".srmmds";
        }

        /// <summary>
        /// returns the info subs measuremnet file extension
        /// </summary>
        /// <returns></returns>
        private static string GetInfoSubMeasurementFileExtension()
        {
            // Extension shared by the "Subs" file and the "s<subindex>" submeasurement files.
            return ".srmmov";
        }


        /// <summary>
        /// Converst a rbw mode to a string
        /// </summary>
        /// <param name="mode"></param>
        /// <returns></returns>
        internal static string GetRbwModeString(RbwModes mode)
        {
            // Individual is stored as "Indiv" and Manual as "Man". Unknown values throw
            // ArgumentException, not the NotImplementedException used by the earlier converters,
            // so code catching one type does not catch the other.
            if (mode == RbwModes.Auto)
            {
                return "Auto";
            }
            if (mode == RbwModes.Individual)
            {
                return "Indiv";
            }
            if (mode == RbwModes.Manual)
            {
                return "Man";
            }
            throw new ArgumentException("Rbw mode not implemented");
        }

        /// <summary>
        /// Converts a string to a rbw mode
        /// </summary>
        /// <param name="modestring"></param>
        /// <returns></returns>
        internal static RbwModes GetRbwModeOutOfString(string modestring)
        {
            // Inverse of GetRbwModeString; null or unknown text throws ArgumentException.
            if (modestring == "Auto")
            {
                return RbwModes.Auto;
            }
            if (modestring == "Indiv")
            {
                return RbwModes.Individual;
            }
            if (modestring == "Man")
            {
                return RbwModes.Manual;
            }
            throw new ArgumentException("Rbw modestring not implemented");
        }


        /// <summary>
        /// Converts a display condition to a string
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        internal static string GetDisplayConditionString(DisplayConditions condition)
        {
            // Condensed is stored as "Cond"; other values throw ArgumentException.
            if (condition == DisplayConditions.Condensed)
            {
                return "Cond";
            }
            if (condition == DisplayConditions.Detail)
            {
                return "Detail";
            }
            throw new ArgumentException("Display condition not yet implemented");
        }

        /// <summary>
        /// Converts a string to a display condition
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        internal static DisplayConditions GetDisplayConditionOutOfString(string condition)
        {
            // Exact match against "Cond" and "Detail"; anything else throws ArgumentException.
            if(condition == "Cond")
            {
                return DisplayConditions.Condensed;
            }
            if (condition == "Detail")
            {
                return DisplayConditions.Detail;
            }
            throw new ArgumentException("Display condition string not yet implemented");
        }


        /// <summary>
        /// Converts a display type to a string
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        internal static string GetDisplayString(DisplayType display)
        {
            // Bargraph is stored as "Bar"; other values throw ArgumentException.
            if(display == DisplayType.Bargraph)
            {
                return "Bar";
            }
            if(display == DisplayType.Table)
            {
                return "Table";
            }
            throw new ArgumentException("DisplayType not yet implemented");
        }

        /// <summary>
        /// Converts a string to a display type
        /// </summary>
        /// <param name="display"></param>
        /// <returns></returns>
        internal static DisplayType GetDisplayOutOfString(string display)
        {
            // Inverse of GetDisplayString; null or unknown text throws ArgumentException.
            if (display == "Bar")
            {
                return DisplayType.Bargraph;
            }
            if (display == "Table")
            {
                return DisplayType.Table;
            }
            throw new ArgumentException("DisplayTypestring not yet implemented");
        }

        /// <summary>
        /// converts a noise flag to a string
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        internal static string GetNoiseFlagString(NoiseFlagsTzm flag)
        {
            // Noise flag tokens equal the member names; other values throw ArgumentException.
            if(flag == NoiseFlagsTzm.Low)
            {
                return "Low";
            }
            if(flag == NoiseFlagsTzm.Ok)
            {
                return "Ok";
            }
            if(flag == NoiseFlagsTzm.Unchecked)
            {
                return "Unchecked";
            }
            throw new ArgumentException("Noise flag not yet implemented");
        }

        /// <summary>
        /// Converts a string to a noise flag
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        internal static NoiseFlagsTzm GetNoiseFlagOutOfString(string flag)
        {
            // Case-sensitive, so "OK" or "ok" do not match and throw ArgumentException.
            if(flag == "Low")
            {
                return NoiseFlagsTzm.Low;
            }
            if(flag == "Ok")
            {
                return NoiseFlagsTzm.Ok;
            }
            if(flag == "Unchecked")
            {
                return NoiseFlagsTzm.Unchecked;
            }
            throw new ArgumentException("Noise flag string not yet implemented");
        }

        /// <summary>
        /// Converts a gps fix to a string
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static string GetGpsFixString(GPSFixData data)
        {
            // C# identifiers cannot start with a digit, hence the members _2D and _3D; the stored
            // tokens drop the underscore.
            if(data == GPSFixData._2D)
            {
                return "2D";
            }
            if(data == GPSFixData._3D)
            {
                return "3D";
            }
            throw new ArgumentException("GpsFix string not yet implemented");
        }

        /// <summary>
        /// Convert a string to a gps fix
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        internal static GPSFixData GetGpsFixOutOfString(string data)
        {
            // Inverse of GetGpsFixString; null or unknown text throws ArgumentException.
            if (data == "2D")
            {
                return GPSFixData._2D;
            }
            if (data == "3D")
            {
                return GPSFixData._3D;
            }
            throw new ArgumentException("GpsFix string not yet implemented");
        }
    }
}
