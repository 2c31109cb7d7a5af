/*
 * Builds the level-recorder parts of a CSV database export as text blocks. Each public method
 * casts the submeasurement to ISubMeasurementLevelRecorder, fills a StringBuilder and hands the
 * text out only at the end; a wrong type or any exception returns false and leaves output empty.
 * The setup block holds label and value rows, and the common block holds counters. The trace block
 * is a table with two columns per trace, value and noise flag, built by the private line helpers.
 */
using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    internal class CsvDbExportLevelRecorderStrategy : ICsvDbModeSpecificExporterStrategy
    {
        /// <summary>
        /// Cell separator between labels, values and table columns. TrimEnd in the type and
        /// overdriven lines removes ';' characters, so those lines drop their trailing separator
        /// only when it is ';'.
        /// </summary>
        private readonly string _sep; 
        /// <summary>
        /// Format provider passed to WriteValue for every value written through it.
        /// </summary>
        private readonly IFormatProvider _provider;

        internal CsvDbExportLevelRecorderStrategy(string seperator, IFormatProvider provider)
        {
            _sep = seperator;
            _provider = provider;
        }


        public bool GetSetupModeSpecificCsvOutput(ISubMeasurement sub, out string output)
        {
            // Assigned first because an out parameter must be set on every path, including the
            // early false returns and the catch.
            output = string.Empty;
            StringBuilder umtsModeSpecificParamRows = new StringBuilder();

            try
            {
                ISubMeasurementLevelRecorder umts =
                    sub as ISubMeasurementLevelRecorder;

                if (umts == null)
                {
                    return false;
                }

                // Nine rows of label, separator and value. The labels carry the units, and the
                // Yref label takes its unit from the measurement unit.
                umtsModeSpecificParamRows.Append("Fcent [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(umts.SetupLevelRecorder.Fcent, _provider) + CsvDbImportExportValueConverter.NewLine);
                umtsModeSpecificParamRows.Append("RBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(umts.SetupLevelRecorder.Rbw, _provider) + CsvDbImportExportValueConverter.NewLine);
                umtsModeSpecificParamRows.Append("VBW" + _sep + CsvDbImportExportValueConverter.GetVbwModeString(umts.SetupLevelRecorder.VbwMode) + CsvDbImportExportValueConverter.NewLine);
                umtsModeSpecificParamRows.Append("VBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(umts.SetupLevelRecorder.Vbw, _provider) + CsvDbImportExportValueConverter.NewLine);
                umtsModeSpecificParamRows.Append("RMSavgTime [s]" + _sep + CsvDbImportExportValueConverter.WriteValue(umts.SetupLevelRecorder.RmsAvgTime, _provider) + CsvDbImportExportValueConverter.NewLine);
                umtsModeSpecificParamRows.Append("kNoiseCapFactor [dB]" + _sep + umts.SetupLevelRecorder.NoiseSuppression.NoiseSuppressionRatio + CsvDbImportExportValueConverter.NewLine);
                umtsModeSpecificParamRows.Append("Noise Cap" + _sep + CsvDbImportExportValueConverter.GetNoiseCapString(umts.SetupLevelRecorder.NoiseSuppression.NoiseSuppressionOn) + CsvDbImportExportValueConverter.NewLine);
                umtsModeSpecificParamRows.Append("Yref " + CsvDbImportExportValueConverter.AddUnitString(umts.SetupLevelRecorder.MeasurementUnit) + _sep + CsvDbImportExportValueConverter.WriteValue(umts.SetupLevelRecorder.YData.YRef, _provider) + CsvDbImportExportValueConverter.NewLine);
                umtsModeSpecificParamRows.Append("YRange [dB]" + _sep + CsvDbImportExportValueConverter.WriteValue(umts.SetupLevelRecorder.YData.YRange, _provider) + CsvDbImportExportValueConverter.NewLine);

                output = umtsModeSpecificParamRows.ToString();
                return true;
            }
            catch
            {
                // Any exception, such as one from a null setup object, ends in false with output
                // still empty.
                return false;
            }
        }

        public bool GetTraceCommonCsvOutput(ISubMeasurement sub, out string output)
        {
            output = string.Empty;
            StringBuilder traceCommonParamRows = new StringBuilder();

            try
            {
                ISubMeasurementLevelRecorder umts =
                    sub as ISubMeasurementLevelRecorder;

                if (umts == null)
                {
                    return false;
                }

                // Sweep counter and averaging progress come from TraceCollection; the spatial
                // average count and the trace count come from TraceCollectionLevelRecorder. These
                // counters are appended with default string conversion, not through the format
                // provider.
                traceCommonParamRows.Append("Sweep Counter" + _sep + umts.TraceCollection.TraceCollectionParams.SweepCounter + CsvDbImportExportValueConverter.NewLine);
                traceCommonParamRows.Append("Avg Progress [%]" + _sep + umts.TraceCollection.TraceCollectionParams.AverageProgress + CsvDbImportExportValueConverter.NewLine);
                traceCommonParamRows.Append("No Savg" + _sep + umts.TraceCollectionLevelRecorder.TraceCollectionParamsLevelRecorder.NumberSpatialAverages + CsvDbImportExportValueConverter.NewLine);
                traceCommonParamRows.Append("Number Used Result Types" + _sep + umts.TraceCollectionLevelRecorder.Count + CsvDbImportExportValueConverter.NewLine);

                output = traceCommonParamRows.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets trace specific Csv output string. 
        /// </summary>
        /// <param name="sub">Source data subMeasurement</param>
        /// <param name="output">Output string</param>
        /// <returns>True if output complete</returns>
        public bool GetTraceSpecificCsvOutput(ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, out string output)
        {
            output = string.Empty;
            StringBuilder tabTraces = new StringBuilder();

            try
            {
                ISubMeasurementLevelRecorder umts =
                    sub as ISubMeasurementLevelRecorder;

                if (umts == null)
                {
                    return false;
                }

                // Second type check: the submeasurement's TraceCollection must itself be a
                // level-recorder collection, or the method returns false.
                ITraceCollectionLevelRecorder traceCollection =
                    umts.TraceCollection as ITraceCollectionLevelRecorder;

                if (traceCollection == null)
                {
                    return false;
                }

                int numberTraces = traceCollection.Count;

                // Header lines come first, in this order: result types, overdriven flags, column
                // headings. After them comes one value line per index.
                tabTraces.Append(this.GetTraceTypeLine(traceCollection, numberTraces) + CsvDbImportExportValueConverter.NewLine);
                tabTraces.Append(this.GetTraceOverdrivenLine(traceCollection, numberTraces) + CsvDbImportExportValueConverter.NewLine);
                tabTraces.Append(this.GetTabHeaderLine(umts, numberTraces) + CsvDbImportExportValueConverter.NewLine);

                // The table is as long as the longest trace, and shorter traces get blank cells.
                // With no traces the maximum is 0 and no value lines follow.
                int maxNumberTraceValues = this.GetMaxNumberTraceValues(traceCollection);
                for (int valIndex = 0; valIndex < maxNumberTraceValues; valIndex++)
                {
                    tabTraces.Append(this.GetTabTraceValueLine(umts, numberTraces, valIndex) + CsvDbImportExportValueConverter.NewLine);
                }

                output = tabTraces.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the label cell, then separator, type and separator for each trace, then trims the
        /// trailing ';'. With ';' and two traces A and B this gives Result Type(s);A;;B; trimmed to
        /// Result Type(s);A;;B, so each type sits in column 1, 3, and so on, above its Value
        /// heading.
        /// </summary>
        private string GetTraceTypeLine(
            ITraceCollectionLevelRecorder coll,
            int numberTraces)
        {
            string row = "Result Type(s)";
            for (int traceIndex = 0; traceIndex < numberTraces; traceIndex++)
            {
                row += (_sep + CsvDbImportExportValueConverter.GetTraceTypString(
                    coll[traceIndex].TraceParams.TraceType) + _sep);
            }
            row = row.TrimEnd(';');
            return row;
        }

        private string GetTraceOverdrivenLine(
            ITraceCollectionLevelRecorder coll,
            int numberTraces)
        {
            // Same layout as the type line, with a yes/no cell for each trace's overdriven flag.
            string row = "Overdriven";
            for (int traceIndex = 0; traceIndex < numberTraces; traceIndex++)
            {
                row += (_sep + CsvDbImportExportValueConverter.GetYesNoString(coll[traceIndex].TraceParams.Overdriven) + _sep);
            }
            row = row.TrimEnd(';');
            return row;
        }

        /// <summary>
        /// Returns the largest value count among the traces, or 0 for an empty collection.
        /// </summary>
        private int GetMaxNumberTraceValues(ITraceCollectionLevelRecorder coll)
        {
            int maxNumberTraceValues = 0;
            int numberTraces = coll.Count;
            for (int traceIndex = 0; traceIndex < numberTraces; traceIndex++)
            {
                int locVal = coll[traceIndex].Count;
                if (locVal > maxNumberTraceValues)
                {
                    maxNumberTraceValues = locVal;
                }
            }
            return maxNumberTraceValues;
        }

        /// <summary>
        /// Starts with an empty label cell, then writes a value cell and a noise flag cell for each
        /// trace, matching the header line's columns.
        /// </summary>
        private string GetTabTraceValueLine(
            ISubMeasurementLevelRecorder umts,
            int numberTraces,
            int traceValIndex)
        {
            string row = string.Empty;
            ITraceCollectionLevelRecorder coll = umts.TraceCollectionLevelRecorder;
            for (int traceIndex = 0; traceIndex < numberTraces; traceIndex++)
            {
                // Past the end of a shorter trace, two empty cells keep later traces in their
                // columns. With ';', trace lengths 3 and 5 and index 4, the line is ;;;value;flag.
                if (traceValIndex >= coll[traceIndex].Count)
                {
                    row += _sep + _sep;
                    continue;
                }
                // Each value is cast to ITraceValueLevelRecorder to read its noise flag. A value
                // of another type throws InvalidCastException, which the caller's catch turns into
                // false.
                row += (_sep + CsvDbImportExportValueConverter.WriteValue(coll[traceIndex][traceValIndex].TraceValue, _provider) + _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(((ITraceValueLevelRecorder)coll[traceIndex][traceValIndex]).NoiseFlag));
            }
            return row;
        }

        private string GetTabHeaderLine(
            ISubMeasurementLevelRecorder sub,
           int numberTraces)
        {
            // Unit cell text, such as [unit] for the measurement unit, built once and reused in
            // every Value heading.
            string unitString =
                "[" + CsvDbImportExportValueConverter.GetUnitString(sub.SetupLevelRecorder.MeasurementUnit) + "]";

            string row = string.Empty;
            // No label cell: the row opens with a separator, so Value and NoiseFlag land in
            // columns 1 and 2 for trace 0 and in columns 3 and 4 for trace 1.
            for (int traceIndex = 0; traceIndex < numberTraces; traceIndex++)
            {
                row += _sep;
                row += "Value " + unitString + _sep + "NoiseFlag";
            }
            return row;
        }
    }
}
