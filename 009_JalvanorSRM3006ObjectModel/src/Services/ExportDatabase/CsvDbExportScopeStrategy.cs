/*
 * Writes CSV text for scope sub-measurements in three blocks: the setup parameters, the number of
 * traces, and a table with one time column plus one value column per trace. Each public method
 * returns false with an empty output when the sub-measurement is not a scope or when any exception
 * occurs while building. Output is assigned only after the whole block has been built, so a
 * failure never leaves a partial block. Every row ends in CRLF, and the separator and number
 * format are fixed at construction.
 */
using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.ModelAccess;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    /// <summary>
    /// Class to create a CSV out of a SRM Dataset - Subheader
    /// </summary>
    internal class CsvDbExportScopeStrategy : ICsvDbModeSpecificExporterStrategy
    {
        /// <summary>
        /// Written between every label and value and between table cells.
        /// </summary>
        private readonly string _sep;
        /// <summary>
        /// Used for every numeric value written by WriteValue, so decimal marks follow this
        /// provider rather than the current culture.
        /// </summary>
        private readonly IFormatProvider _provider;
        
        internal CsvDbExportScopeStrategy(string seperator, IFormatProvider provider)
        {
            _sep = seperator;
            _provider = provider;
        }

        #region ModeSpecifiv

        /// <summary>
        /// Emits one "label, separator, value" row per setup parameter. Unit-dependent labels get
        /// their unit text from the measurement unit.
        /// </summary>
        public bool GetSetupModeSpecificCsvOutput(ISubMeasurement sub, out string output)
        {
            output = string.Empty;
            StringBuilder sb = new StringBuilder();

            try
            {
                ISubMeasurementScope scope = sub as ISubMeasurementScope;
                if (scope == null)
                    return false;

                sb.Append("Fcent [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.Fcent, _provider) + "\r\n");
                sb.Append("RBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.Rbw, _provider) + "\r\n");
                sb.Append("VBW" + _sep + CsvDbImportExportValueConverter.GetVbwModeString(scope.SetupScope.VbwMode) + "\r\n");
                sb.Append("VBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.Vbw, _provider) + "\r\n");
                sb.Append("Yref " + CsvDbImportExportValueConverter.AddUnitString(scope.SetupScope.MeasurementUnit) + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.YData.YRef, _provider) + "\r\n");
                sb.Append("YRange [dB]" + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.YData.YRange, _provider) + "\r\n");
                sb.Append("TriggerMode" + _sep + CsvDbImportExportValueConverter.GetTriggerModeString(scope.SetupScope.TriggerData.Triggermode) + "\r\n");
                sb.Append("TriggerLevel " + CsvDbImportExportValueConverter.AddUnitString(scope.SetupScope.MeasurementUnit) + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.TriggerData.TriggerLevel, _provider) + "\r\n");
                sb.Append("TriggerDelay [%]" + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.TriggerData.TriggerDelay, _provider) + "\r\n");
                sb.Append("TriggerEdge" + _sep + CsvDbImportExportValueConverter.GetTriggerEdgeString(scope.SetupScope.TriggerData.TriggerEdge)+ "\r\n");
                sb.Append("TriggerStartDate" + _sep + CsvDbImportExportValueConverter.ExportGetDateString(scope.SetupScope.TriggerData.TriggerDate) + "\r\n");
                sb.Append("TriggerStartTime" + _sep + CsvDbImportExportValueConverter.ExportGetTimeString(scope.SetupScope.TriggerData.TriggerDate) + "\r\n");
                sb.Append("TimeSpan [s]" + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.TriggerData.TimeSpan, _provider) + "\r\n");
                sb.Append("TimeResolution [s]" + _sep + CsvDbImportExportValueConverter.WriteValue(scope.SetupScope.TriggerData.TimeResolution, _provider) + "\r\n");
                // Unlike the rows above, the trigger state is read from the trace collection's
                // parameters, not from the scope setup.
                sb.Append("TriggerState" + _sep + CsvDbImportExportValueConverter.GetaTriggerState(scope.TraceCollectionScope.TraceCollectionParamsScope.Triggerstate) + "\r\n");

                output = sb.ToString();
                return true;
            }
            catch
            {
            }

            return false;
        }

        public bool GetTraceCommonCsvOutput(ISubMeasurement sub, out string output)
        {
            output = string.Empty;
            StringBuilder sb = new StringBuilder();

            try
            {
                ISubMeasurementScope scope = sub as ISubMeasurementScope;
                if (scope == null)
                    return false;

                // Reports the number of traces, which is also the number of value columns in the
                // trace table.
                sb.Append("Number Used Result Types" + _sep + scope.TraceCollectionScope.Count + "\r\n");

                output = sb.ToString();
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Header rows are written in a fixed order (result types, overdriven flags, value counts,
        /// then column titles), followed by one data row per sample index. A null trace collection
        /// returns false.
        /// </summary>
        public bool GetTraceSpecificCsvOutput(ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, out string output)
        {
            output = string.Empty;
            StringBuilder sb = new StringBuilder();

            try
            {
                ISubMeasurementScope scope = sub as ISubMeasurementScope;
                if (scope == null)
                    return false;

                ITraceCollectionScope coll = scope.TraceCollectionScope;
                if (coll == null)
                    return false;

                int numberTraces = coll.Count;

                sb.Append(GetTraceTypeLine(coll, numberTraces, scope) + "\r\n");  
                sb.Append(GetTraceOverdrivenLine(coll, numberTraces) + "\r\n");
                sb.Append(GetNumberTraceValuesLine(coll, numberTraces) + "\r\n");
                sb.Append(GetTabHeaderLine(scope, numberTraces) + "\r\n");

                // The table is as long as the longest trace; shorter traces get empty cells. With
                // no traces, the maximum is 0 and only the header rows are written.
                int maxNumMeasVals = GetMaxNumberTraceValues(coll);
                for (int index = 0; index < maxNumMeasVals; index++)
                {
                    sb.Append(GetTabTraceValueLine(scope, numberTraces, index) + "\r\n");
                }

                output = sb.ToString();
                return true;
            }
            catch
            {
            }

            return false;
        }

        /// <summary>
        /// Writes one yes/no entry per trace from that trace's overdriven parameter.
        /// </summary>
        private string GetTraceOverdrivenLine(ITraceCollectionScope coll, int numberTraces)
        {
            string Overdriven = "Overdriven";
            for (int ii = 0; ii < numberTraces; ii++)
            {
                Overdriven += _sep + CsvDbImportExportValueConverter.GetYesNoString(coll[ii].TraceParams.Overdriven);
            }
            return Overdriven;
        }

        private string GetTraceTypeLine(ITraceCollectionScope coll, int numberTraces, ISubMeasurementScope aScope)
        {
            string ResultType = "Result Type(s)";

            for (int ii = 0; ii < numberTraces; ii++)
            {
                ResultType += _sep + CsvDbImportExportValueConverter.GetTraceTypString(coll[ii].TraceParams.TraceType);
            }
            // Adds a title for the extra last column, which GetTabTraceValueLine fills with the
            // per-row overdriven flag.
            ResultType += _sep + "Overdriven";
            return ResultType;
        }

        private string GetNumberTraceValuesLine(ITraceCollectionScope coll, int numberTraces)
        {
            string numberValues = "Number Values";
            for (int ii = 0; ii < numberTraces; ii++)
            {
                numberValues += _sep + coll[ii].Count;
            }
            return numberValues;
        }

        /// <summary>
        /// Every value column gets the same title, because all traces share the setup's measurement
        /// unit.
        /// </summary>
        private string GetTabHeaderLine(ISubMeasurementScope sub, int numberTraces)
        {
            string tabHeader = "Time [s]";
            for (int ii = 0; ii < numberTraces; ii++)
            {
                tabHeader += _sep + "Value " + CsvDbImportExportValueConverter.AddUnitString(sub.SetupScope.MeasurementUnit);
            }
            return tabHeader;
        }

        private static int GetMaxNumberTraceValues(ITraceCollectionScope coll)
        {
            int maxTraceEntries = 0;
            int numberTraces = coll.Count;
            for (int ii = 0; ii < numberTraces; ii++)
            {
                int numberTraceVals = coll[ii].Count;

                if (numberTraceVals > maxTraceEntries)
                {
                    maxTraceEntries = numberTraceVals;
                }
            }
            return maxTraceEntries;
        }

        /// <summary>
        /// The first cell is the time of this sample index, computed by ScopeTime from the index
        /// and the scope.
        /// </summary>
        private string GetTabTraceValueLine(ISubMeasurementScope scope, int numberTraces, int traceValIndex)
        {
            string tabTraceValueLine = CsvDbImportExportValueConverter.WriteValue(ScopeTime.IndexToTime(traceValIndex, scope), _provider);

            ITraceCollectionScope coll = scope.TraceCollectionScope;

            for (int kk = 0; kk < numberTraces; kk++)
            {
                // A trace with fewer samples gets an empty cell, so columns stay aligned. With
                // traces of 3 and 5 values, row 4 reads as time, empty, value, flag.
                if (traceValIndex >= coll[kk].Count)
                {
                    tabTraceValueLine += _sep;
                }
                else
                {
                    tabTraceValueLine += _sep + CsvDbImportExportValueConverter.WriteValue(coll[kk][traceValIndex].TraceValue, _provider);
                }
            }
            // The overdriven flag is taken per row index from the collection, not per trace.
            tabTraceValueLine += _sep + CsvDbImportExportValueConverter.GetYesNoString(scope.TraceCollectionScope.OverdrivenTraceValues[traceValIndex]);
            return tabTraceValueLine;
        }

        #endregion ModeSpecifiv
    }
}
