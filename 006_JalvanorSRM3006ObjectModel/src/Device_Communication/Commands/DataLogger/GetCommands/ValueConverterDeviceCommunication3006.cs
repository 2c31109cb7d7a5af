/*
 * Turns text tokens from device data-logger responses into typed values: enum members, booleans
 * and date/time values. Each enum or flag parser upper-cases its token, compares it against a
 * fixed set of exact strings, writes the match to its out parameter and returns true, or returns
 * false with a default in the out parameter. Yes/no fields all go through one shared helper, and
 * date and time text goes through DateTime.TryParse with
 * CommunicationFormatProvider.DateFormatProvider, with GetDateTime joining GetDate and GetTime.
 * The class holds no state, so the methods can be called in any order and the return value is the
 * only reliable success signal.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger.GetCommands
{
    /// <summary>
    /// Static helpers with no fields; each token is matched exactly against its own method's list
    /// after upper-casing, so a token such as "TIME" maps to different enums depending on which
    /// method reads it.
    /// </summary>
    internal static class ValueConverterDeviceCommunication3006
    {
        /// <summary>
        /// Accepts two spellings for the safety types: "SAFETY" or "MCP" give Safety, and
        /// "SAFETY_CONDENSED" or "MCP_CONDENSED" give Safety_Condensed; for example "mcp_condensed"
        /// becomes "MCP_CONDENSED" and then Safety_Condensed.
        /// </summary>
        internal static bool GetMeasurementType(string value, out MeasurementTypeTzm measType)
        {
            measType = MeasurementTypeTzm.Spectrum;
            // Upper-casing makes matching case-insensitive; the token must not be null, because
            // ToUpper on a null reference throws instead of returning false, and the same
            // precondition holds for every parser here that calls ToUpper.
            value = value.ToUpper();
            if (value == "SPECTRUM")
                measType = MeasurementTypeTzm.Spectrum;
            else if (value == "SAFETY" || value == "MCP")
                measType = MeasurementTypeTzm.Safety;
            else if (value == "UMTS")
                measType = MeasurementTypeTzm.UMTS;
            else if (value == "SCOPE")
                measType = MeasurementTypeTzm.Scope;
            else if (value == "LEVEL")
                measType = MeasurementTypeTzm.Level;
            else if (value == "LTE")
                measType = MeasurementTypeTzm.Lte;
            else if (value == "MIXED")
                measType = MeasurementTypeTzm.Mixed;
            else if (value == "SAFETY_CONDENSED" || value == "MCP_CONDENSED")
                measType = MeasurementTypeTzm.Safety_Condensed;
            else
            {
                // On an unknown token the out value is reset to None rather than left at the
                // initial Spectrum, so a failed parse never looks like a valid measurement type.
                measType = MeasurementTypeTzm.None;
                return false;
            }
            return true;
        }


        /// <summary>
        /// Maps store-mode tokens such as "COND_ALL" to C_All and "MR_TIME" to Mr_Time; an empty
        /// string matches nothing and returns false.
        /// </summary>
        internal static bool GetStoreModeType(string value, out StoringMode storeMode)
        {
            storeMode = StoringMode.Man;
            value = value.ToUpper();
            if (value == "AUTO_SAVE")
                storeMode = StoringMode.Auto_Save;
            else if (value == "COND_ALL")
                storeMode = StoringMode.C_All;
            else if (value == "COND_FIRST")
                storeMode = StoringMode.C_First;
            else if (value == "MAN")
                storeMode = StoringMode.Man;
            else if (value == "MEAS_ROUTINE")
                storeMode = StoringMode.Meas_Routine;
            else if (value == "MR_NUM")
                storeMode = StoringMode.Mr_Num;
            else if (value == "MR_TIME")
                storeMode = StoringMode.Mr_Time;
            else if (value == "MR_USER")
                storeMode = StoringMode.Mr_User;
            else if (value == "TIME")
                storeMode = StoringMode.Time;
            else
            {
                // Like GetMeasurementType, failure writes the Unknown sentinel instead of keeping
                // the initial Man value.
                storeMode = StoringMode.Unknown;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds one DateTime from two separate fields: year, month and day come from dateStr, and
        /// hour, minute and second come from timeStr. If the date text is day 5 of month 3 and the
        /// time text is 14:07:09.250, the result is that day at 14:07:09 with zero milliseconds.
        /// </summary>
        internal static bool GetDateTime(string dateStr, string timeStr, out DateTime dateTime)
        {
            // The out value must be set before the early returns, so on failure the caller
            // receives the current local time, not a parsed value.
            dateTime = DateTime.Now;
            DateTime date = DateTime.Now;
            DateTime time = DateTime.Now;
            // The date is parsed first; if it fails, timeStr is never looked at.
            if (!GetDate(dateStr, out date))
                return false;
            if (!GetTime(timeStr, out time))
                return false;
            // A time-only string given to TryParse gets the current date filled in, so only its
            // hour, minute and second are used here; any time part inside dateStr and any
            // fractional seconds in timeStr are dropped, and the new value has
            // DateTimeKind.Unspecified.
            dateTime = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);
            return true;
        }

        /// <summary>
        /// Parses with the shared communication format provider and DateTimeStyles.None;
        /// DateTime.TryParse returns false for null or unparseable text and then leaves
        /// DateTime.MinValue in the out parameter.
        /// </summary>
        public static bool GetTime(string timeStr, out DateTime time)
        {

            if (!DateTime.TryParse(timeStr, CommunicationFormatProvider.DateFormatProvider, System.Globalization.DateTimeStyles.None, out time))
                return false;
            return true;
        }

        /// <summary>
        /// Uses the same parse call as GetTime; called on its own, a date string that also holds a
        /// time keeps that time, while GetDateTime discards it.
        /// </summary>
        public static bool GetDate(string dateStr, out DateTime date)
        {
            if (!DateTime.TryParse(dateStr, CommunicationFormatProvider.DateFormatProvider, System.Globalization.DateTimeStyles.None, out date))
                return false;
            return true;
        }

        /// <summary>
        /// Only "YES" and "NO" are accepted, in any letter case; tokens such as "ON", "TRUE" or "1"
        /// return false with valueBool left false, so a false result must be checked before using
        /// the bool.
        /// </summary>
        private static bool SetBoolFromYesNo(string valueStr, out bool valueBool)
        {
            valueBool = false;
            valueStr = valueStr.ToUpper();
            if (valueStr == "YES")
                valueBool = true;
            else if (valueStr == "NO")
                valueBool = false;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Behaves exactly like SetBoolFromYesNo; the GPS field is a yes/no token here, unlike
        /// GetGPSFlag, which reads a three-way token.
        /// </summary>
        internal static bool GetGPS(string value, out bool gps)
        {
            return SetBoolFromYesNo(value, out gps);
        }

        /// <summary>
        /// Same yes/no rule, applied to the voice field.
        /// </summary>
        internal static bool GetVoice(string value, out bool voice)
        {
            return SetBoolFromYesNo(value, out voice);
        }

        /// <summary>
        /// Same yes/no rule, applied to the overdriven flag of a data set.
        /// </summary>
        internal static bool GetDataSetOverdriven(string value, out bool dataSetOverdriven)
        {
            return SetBoolFromYesNo(value, out dataSetOverdriven);
        }

        /// <summary>
        /// Here "NO" is one of three enum states alongside "ACTUAL" and "FROZEN"; "YES" is not
        /// accepted and returns false.
        /// </summary>
        internal static bool GetGPSFlag(string value, out GPSFlag gpsFlag)
        {
            gpsFlag = GPSFlag.No;
            value = value.ToUpper();
            if (value == "NO")
                gpsFlag = GPSFlag.No;
            else if (value == "ACTUAL")
                gpsFlag = GPSFlag.Actual;
            else if (value == "FROZEN")
                gpsFlag = GPSFlag.Frozen;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Only "GPS" and "DGPS" are recognised; on failure the out value stays DGPS, which is also
        /// a valid result.
        /// </summary>
        internal static bool GetGPSQuality(string value, out GPSQuality gpsQuality)
        {
            gpsQuality = GPSQuality.DGPS;
            value = value.ToUpper();
            if (value == "GPS")
                gpsQuality = GPSQuality.GPS;
            else if (value == "DGPS")
                gpsQuality = GPSQuality.DGPS;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Unit tokens are compared after upper-casing, so "dBuV/m" becomes "DBUV/M" and maps to
        /// dBuV_Per_m, and "W/m^2" becomes "W/M^2". Because the comparison is exact equality, "A",
        /// "A/M", "DBA" and "DBA/M" stay separate units.
        /// </summary>
        internal static bool GetSRMUnit(string value, out SRMUnit unit)
        {
            unit = SRMUnit.A;
            value = value.ToUpper();
            if (value == "DBM")
                unit = SRMUnit.dBm;
            else if (value == "DBV")
                unit = SRMUnit.dBV;
            else if (value == "DBMV")
                unit = SRMUnit.dBmV;
            else if (value == "DBUV")
                unit = SRMUnit.dBuV;
            else if (value == "DBV/M")
                unit = SRMUnit.dbV_Per_m;
            else if (value == "DBMV/M")
                unit = SRMUnit.dBmV_Per_m;
            else if (value == "DBUV/M")
                unit = SRMUnit.dBuV_Per_m;
            else if (value == "DBA/M")
                unit = SRMUnit.dBA_per_m;
            else if (value == "V/M")
                unit = SRMUnit.V_Per_m;
            else if (value == "A/M")
                unit = SRMUnit.A_Per_m;
            else if (value == "W/M^2")
                unit = SRMUnit.W_Per_Squarem;
            else if (value == "W/CM^2")
                unit = SRMUnit.W_par_Squarecm;
            else if (value == "%")
                unit = SRMUnit.Percent;
            else if (value == "A")
                unit = SRMUnit.A;
            else if (value == "DBA")
                unit = SRMUnit.dBA;
            else
                return false;
            // On failure the out value is still A, a real unit, so callers must rely on the
            // returned false rather than on the value.
            return true;
        }

        /// <summary>
        /// Accepts exactly the single letters A to D; a longer token such as "AB" returns false
        /// with A in the out value.
        /// </summary>
        internal static bool GetWorldUnit(string value, out WorldUnit unit)
        {
            unit = WorldUnit.A;
            value = value.ToUpper();
            if (value == "A")
                unit = WorldUnit.A;
            else if (value == "B")
                unit = WorldUnit.B;
            else if (value == "C")
                unit = WorldUnit.C;
            else if (value == "D")
                unit = WorldUnit.D;
            else
                return false;
            return true;
        }

        /// <summary>
        /// "SINGLE" selects a single axis, and "RSS", "X", "Y" and "Z" map by name; on failure the
        /// out value stays RSS.
        /// </summary>
        internal static bool GetAxis(string value, out Axis axis)
        {
            axis = Axis.RSS;
            value = value.ToUpper();
            if (value == "RSS")
                axis = Axis.RSS;
            else if (value == "X")
                axis = Axis.X;
            else if (value == "Y")
                axis = Axis.Y;
            else if (value == "Z")
                axis = Axis.Z;
            else if (value == "SINGLE")
                axis = Axis.Single;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Reads the same "ON"/"OFF" tokens as GetNoiseCap and GetCorrectionMode but returns the
        /// OnOff enum instead of a bool.
        /// </summary>
        internal static bool GetOnOffMode(string value, out OnOff OnOffMode)
        {
            OnOffMode = OnOff.Off;
            value = value.ToUpper();
            if (value == "ON")
                OnOffMode = OnOff.On;
            else if (value == "OFF")
                OnOffMode = OnOff.Off;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Only "NUMBER" and "TIME" are valid averaging methods; anything else returns false with
        /// Number in the out value.
        /// </summary>
        internal static bool GetAvgMethod(string value, out AvgMethod avgMethod)
        {
            avgMethod = AvgMethod.Number;
            value = value.ToUpper();
            if (value == "NUMBER")
                avgMethod = AvgMethod.Number;
            else if (value == "TIME")
                avgMethod = AvgMethod.Time;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Sixteen trace tokens are recognised. Matching is whole-string, so "MAX_AVG" maps to
        /// Max_Avg and never to Max, and the detector variants need their full "DETECTOR_" prefix.
        /// </summary>
        internal static bool GetTrace(string value, out TraceType type)
        {
            type = TraceType.Act;
            value = value.ToUpper();
            if (value == "ACT")
                type = TraceType.Act;
            else if (value == "AVG")
                type = TraceType.Avg;
            else if (value == "DETECTOR_MINUS_PEAK")
                type = TraceType.Detector_Minus_Peak;
            else if (value == "DETECTOR_PLUS_PEAK")
                type = TraceType.Detector_Plus_Peak;
            else if (value == "DETECTOR_RMS")
                type = TraceType.Detector_RMS;
            else if (value == "MAX")
                type = TraceType.Max;
            else if (value == "MAX_AVG")
                type = TraceType.Max_Avg;
            else if (value == "MAX_PEAK")
                type = TraceType.Max_Peak;
            else if (value == "MAX_RMS")
                type = TraceType.Max_RMS;
            else if (value == "MIN")
                type = TraceType.Min;
            else if (value == "MIN_AVG")
                type = TraceType.Min_Avg;
            else if (value == "PEAK")
                type = TraceType.Peak;
            else if (value == "REF")
                type = TraceType.Ref;
            else if (value == "RMS")
                type = TraceType.RMS;
            else if (value == "SAVG")
                type = TraceType.SAvg;
            else if (value == "STD")
                type = TraceType.STD;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Same yes/no rule, applied to the overdriven field.
        /// </summary>
        internal static bool GetOverdriven(string value, out bool overdriven)
        {
            return SetBoolFromYesNo(value, out overdriven);
        }

        /// <summary>
        /// Digits are unaffected by ToUpper, so "3d" becomes "3D" and maps to _3D; on failure the
        /// out value stays _2D.
        /// </summary>
        internal static bool GetGPSFix(string value, out GPSFixData gpsFix)
        {
            gpsFix = GPSFixData._2D;
            value = value.ToUpper();
            if (value == "3D")
                gpsFix = GPSFixData._3D;
            else if (value == "2D")
                gpsFix = GPSFixData._2D;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Same yes/no rule, applied to the ignoring-gaps field.
        /// </summary>
        internal static bool GetIgnoringGaps(string value, out bool ignoringGaps)
        {
            return SetBoolFromYesNo(value, out ignoringGaps);
        }

        /// <summary>
        /// Maps "MANUAL", "INDIVIDUAL" and "AUTO"; on failure the out value stays Auto, which is
        /// also a valid mode.
        /// </summary>
        internal static bool GetRBWMode(string value, out RbwModes rbwMode)
        {
            rbwMode = RbwModes.Auto;
            value = value.ToUpper();
            if (value == "MANUAL")
                rbwMode = RbwModes.Manual;
            else if (value == "INDIVIDUAL")
                rbwMode = RbwModes.Individual;
            else if (value == "AUTO")
                rbwMode = RbwModes.Auto;
            else
                return false;
            return true;
        }

        /// <summary>
        /// This flag uses "ON"/"OFF" rather than "YES"/"NO", so a "YES" token returns false here.
        /// </summary>
        internal static bool GetNoiseCap(string value, out bool noiseCap)
        {
            noiseCap = false;
            value = value.ToUpper();
            if (value == "ON")
                noiseCap = true;
            else if (value == "OFF")
                noiseCap = false;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Only "CONDENSED" and "DETAIL" are valid; on failure the out value stays Condensed.
        /// </summary>
        internal static bool GetDisplayCondition(string value, out DisplayConditions displayCondition)
        {
            displayCondition = DisplayConditions.Condensed;
            value = value.ToUpper();
            if (value == "CONDENSED")
                displayCondition = DisplayConditions.Condensed;
            else if (value == "DETAIL")
                displayCondition = DisplayConditions.Detail;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Recognises five display types; on failure the out value stays Bargraph, so only the
        /// return value marks an error.
        /// </summary>
        internal static bool GetDisplay(string value, out DisplayType displayType)
        {
            displayType = DisplayType.Bargraph;
            value = value.ToUpper();
            if (value == "BARGRAPH")
                displayType = DisplayType.Bargraph;
            else if (value == "EXTERNAL")
                displayType = DisplayType.External;
            else if (value == "SCAN")
                displayType = DisplayType.Scan;
            else if (value == "TABLE")
                displayType = DisplayType.Table;
            else if (value == "VALUE")
                displayType = DisplayType.Value;
            else
                return false;
            return true;
        }

        /// <summary>
        /// On failure the out value stays Low, which a successful "LOW" token also produces.
        /// </summary>
        internal static bool GetNoiseFlag(string value, out NoiseFlagsTzm flag)
        {
            flag = NoiseFlagsTzm.Low;
            value = value.ToUpper();
            if (value == "UNCHECKED")
                flag = NoiseFlagsTzm.Unchecked;
            else if (value == "LOW")
                flag = NoiseFlagsTzm.Low;
            else if (value == "OK")
                flag = NoiseFlagsTzm.Ok;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Maps "ON" to true and "OFF" to false; yes/no tokens are rejected.
        /// </summary>
        internal static bool GetCorrectionMode(string value, out bool corrMode)
        {
            corrMode = false;
            value = value.ToUpper();
            if (value == "ON")
                corrMode = true;
            else if (value == "OFF")
                corrMode = false;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Same yes/no rule, applied to the selected field.
        /// </summary>
        internal static bool GetSelected(string value, out bool umtsSelected)
        {
            return SetBoolFromYesNo(value, out umtsSelected);
        }

        /// <summary>
        /// These "TIME" and "SINGLE" tokens belong to the trigger-mode list only; the same words
        /// mean different things in GetStoreModeType and GetAxis.
        /// </summary>
        public static bool GetTriggerMode(string value, out TriggerMode mode)
        {
            mode = TriggerMode.FREE_RUN;
            value = value.ToUpper();
            if (value == "FREE_RUN")
                mode = TriggerMode.FREE_RUN;
            else if (value == "USER")
                mode = TriggerMode.USER;
            else if (value == "TIME")
                mode = TriggerMode.TIME;
            else if (value == "SINGLE")
                mode = TriggerMode.SINGLE;
            else if (value == "MULTI")
                mode = TriggerMode.MULTI;
            else
                return false;
            return true;
        }

        /// <summary>
        /// The accepted tokens are exactly "POSITIV" and "NEGATIV" with no final E, so "POSITIVE"
        /// returns false.
        /// </summary>
        public static bool GetTriggerEdge(string value, out TriggerEdge edge)
        {
            edge = TriggerEdge.NEGATIV;
            value = value.ToUpper();
            if (value == "POSITIV")
                edge = TriggerEdge.POSITIV;
            else if (value == "NEGATIV")
		edge = TriggerEdge.NEGATIV;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Recognises seven trigger states, including three "WAIT_" states that must be matched in
        /// full; on failure the out value stays ARMED.
        /// </summary>
        public static bool GetTriggerState(string value, out TriggerStateTzm state)
        {
            state = TriggerStateTzm.ARMED;
            value = value.ToUpper();
            if (value == "ARMED")
                state = TriggerStateTzm.ARMED;
            else if (value == "NO")
                state = TriggerStateTzm.NO;
            else if (value == "STOPPED")
                state = TriggerStateTzm.STOPPED;
            else if (value == "TRIGGERED")
                state = TriggerStateTzm.TRIGGERED;
            else if (value == "WAIT_ARMING")
                state = TriggerStateTzm.WAIT_ARMING;
            else if (value == "WAIT_HOLDOFF")
                state = TriggerStateTzm.WAIT_HOLDOFF;
            else if (value == "WAIT_NEXT_TRIGGER")
                state = TriggerStateTzm.WAIT_NEXT_TRIGGER;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Same yes/no rule, applied to the additional-data field.
        /// </summary>
        public static bool GetAdditionalData(string value, out bool overdriven)
        {
            return SetBoolFromYesNo(value, out overdriven);
        }

        /// <summary>
        /// Only "SYNC" and "NO_SYNC" are accepted; because matching is exact, "NO_SYNC" is never
        /// read as "SYNC".
        /// </summary>
        internal static bool GetCellSync(string value, out CellSync aCellSync )
        {
            aCellSync = CellSync.SYNC;
            value = value.ToUpper();
            if (value == "SYNC")
                aCellSync = CellSync.SYNC;
            else if (value == "NO_SYNC")
                aCellSync = CellSync.NO_SYNC;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Maps "NORMAL" and "EXTENDED"; on failure the out value stays NORMAL.
        /// </summary>
        internal static bool GetCpLength(string value, out CpLength aCpLength )
        {
            aCpLength = CpLength.NORMAL;
            value = value.ToUpper();
            if (value == "NORMAL")
                aCpLength = CpLength.NORMAL;
            else if (value == "EXTENDED")
                aCpLength = CpLength.EXTENDED;
            else
                return false;
            return true;
        }

        /// <summary>
        /// No token maps to Basic, so Basic in the out value appears only after a failed parse.
        /// Reference-signal tokens carry an underscore, for example "RS_2" maps to Rs2, while "RS2"
        /// returns false.
        /// </summary>
        internal static bool GetSignalType(string value, out SignalType aSignalType )
        {
            aSignalType = SignalType.Basic;
            value = value.ToUpper();
            if (value == "PSS")
                aSignalType = SignalType.Pss;
            else if (value == "RS_0")
                aSignalType = SignalType.Rs0;
            else if (value == "RS_1")
                aSignalType = SignalType.Rs1;
            else if (value == "RS_2")
                aSignalType = SignalType.Rs2;
            else if (value == "RS_3")
                aSignalType = SignalType.Rs3;
            else if (value == "RS_AVG")
                aSignalType = SignalType.RsAvg;
            else if (value == "RS_MAX")
                aSignalType = SignalType.RsMax;
            else if (value == "RS_SUM")
                aSignalType = SignalType.RsSum;
            else if (value == "SSS")
                aSignalType = SignalType.Sss;
            else
                return false;
            return true;
        }

        /// <summary>
        /// Same yes/no rule, applied to the signal-selected field.
        /// </summary>
        internal static bool GetSignalSelected(string value, out bool aSignalSelected)
        {
            return SetBoolFromYesNo(value, out aSignalSelected);
        }
    }
}
