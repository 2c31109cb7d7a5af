/*
 * Turns an LTE sub-measurement into CSV text for a database export. GetSetupModeSpecificCsvOutput
 * writes setup parameters and GetTraceCommonCsvOutput writes sweep and usage counters, each as
 * label/value lines. GetTraceSpecificCsvOutput writes nine per-trace header lines and then a table
 * with one row per value index. Each of the three entry points returns false and leaves its output
 * empty when the input is not LTE or any step throws. Cells are joined with the separator given to
 * the constructor, and numbers written through WriteValue use the format provider given there. The
 * per-trace header lines put a label in column 1, leave columns 2 to 4 empty and start trace data
 * in column 5, which lines up with the table header (empty column, CellID, Number of Antennas,
 * Selected, then one Value column per trace).
 */
using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    using System.Collections.Generic;

    /// <summary>
    /// csv database export strategy for LTE
    /// </summary>
    internal class CsvDbExportLteStrategy : ICsvDbModeSpecificExporterStrategy
    {
        #region Ctor

        /// <summary>
        /// Stores the cell separator and the format provider used by every line builder below,
        /// without checking either. A null separator would run the cells together, because C#
        /// string concatenation treats null as an empty string. The helpers strip trailing cells
        /// with TrimEnd(';'), a literal semicolon, so trailing empty cells are removed only when
        /// the separator is ';'. With any other separator those trims leave the line as built.
        /// </summary>
        internal CsvDbExportLteStrategy(string seperator, IFormatProvider provider)
        {
            // Both values are fixed for the instance's lifetime, so one instance always produces
            // one column layout and one number format.
            _sep = seperator;
            _provider = provider;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes the LTE setup block as eleven lines, each made of a label, the separator, a value
        /// and CRLF. It returns false when sub is not an ISubMeasurementLte or when any property
        /// access or conversion throws. In both cases output is still string.Empty, because output
        /// is assigned only after every line has been appended, so a caller never receives a partly
        /// built block.
        /// </summary>
        public bool GetSetupModeSpecificCsvOutput(ISubMeasurement sub, out string output)
        {
            // An out parameter must be assigned on every path, including the early return and the
            // catch. Setting it first means every false result comes with an empty string.
            output = string.Empty;
            // The builder collects all eleven lines, and its text replaces output only at the end.
            StringBuilder sb = new StringBuilder();

            try
            {
                // The cast result goes into the _lte field, not into a local. The instance
                // therefore keeps the sub-measurement from the last call, and null after a non-LTE
                // input. Concurrent calls on the same instance would overwrite each other's value
                // in this shared field.
                _lte = sub as ISubMeasurementLte;

                // A non-LTE sub-measurement is not treated as an exception. The method returns
                // false directly with output still empty.
                if (_lte == null)
                    return false;

                // Fcent is formatted through WriteValue with _provider, so its decimal format
                // follows the provider passed to the constructor. The next line writes the setup's
                // Rbw value under the CBW label.
                sb.Append("Fcent [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(_lte.SetupLte.Fcent, _provider) + "\r\n");
                sb.Append("CBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(_lte.SetupLte.Rbw, _provider) + "\r\n");
                // The averaging method is turned into text by GetAverageMethodString, not by
                // ToString, so its spelling in the file is decided by the converter.
                sb.Append("Avg.Method" + _sep + CsvDbImportExportValueConverter.GetAverageMethodString(_lte.SetupLte.AveragingMethod.AvgMethod) + "\r\n");
                // TimeAvg here, and NoOfSamplesForAverage and NoiseSuppressionRatio on the next
                // two lines, are concatenated directly. Their text therefore comes from their own
                // type's default conversion, and _provider has no effect on them.
                sb.Append("Time Avg. [s]" + _sep + _lte.SetupLte.AveragingMethod.TimeAvg + "\r\n");
                // The sample count is written exactly as its default string conversion produces
                // it, with no unit in the value cell.
                sb.Append("Navg" + _sep + _lte.SetupLte.AveragingMethod.NoOfSamplesForAverage + "\r\n");
                // The noise-suppression ratio is placed under a label that carries the dB unit.
                // The value itself is written without a unit.
                sb.Append("kNoiseCapFactor [dB]" + _sep + _lte.SetupLte.NoiseSuppression.NoiseSuppressionRatio + "\r\n");
                // The on/off flag becomes text through GetNoiseCapString. The ratio above is
                // written whatever this flag says.
                sb.Append("Noise Cap" + _sep + CsvDbImportExportValueConverter.GetNoiseCapString(_lte.SetupLte.NoiseSuppression.NoiseSuppressionOn) + "\r\n");
                // The correction factor is formatted with _provider, like Fcent and Rbw.
                sb.Append("PwrCorrFact" + _sep + CsvDbImportExportValueConverter.WriteValue(_lte.SetupLte.PowerCorrection.CorrectionFactor, _provider) + "\r\n");
                // The correction mode comes from the isCorrectionOn flag, converted by
                // GetCorrectionModeString.
                sb.Append("PwrCorrMode" + _sep + CsvDbImportExportValueConverter.GetCorrectionModeString(_lte.SetupLte.PowerCorrection.isCorrectionOn) + "\r\n");
                // CpLength here and CellSync on the next line use plain ToString, so their text is
                // whatever their types produce and does not depend on _provider.
                sb.Append("CPLength" + _sep + _lte.SetupLte.CpLength.ToString() + "\r\n");
                sb.Append("CellSync" + _sep + _lte.SetupLte.CellSync.ToString() + "\r\n");

                // This line is reached only when all eleven appends have succeeded. That is what
                // keeps output empty on every failure path.
                output = sb.ToString();

                return true;
            }
            catch
            {
                // Any exception lands here, for example from a null SetupLte or a null nested
                // object such as AveragingMethod or PowerCorrection. The exception is not
                // rethrown; the caller sees only false and an empty string.
                return false;
            }
        }

        /// <summary>
        /// Writes five counter lines: sweep counter, sweep time, average progress, number of result
        /// types used and number of signals used. The contract is the same as for the setup method:
        /// false with empty output for a non-LTE input or for any exception, and true with the full
        /// text otherwise.
        /// </summary>
        public bool GetTraceCommonCsvOutput(ISubMeasurement sub, out string output)
        {
            // This is a local cast, so unlike the setup method it does not touch the _lte field.
            ISubMeasurementLte lte = sub as ISubMeasurementLte;
            // This line runs before the try. The conditional only avoids reading ResultTypesUsed
            // on a non-LTE input, and that case returns early below. If ResultTypesUsed itself is
            // null, the Count access further down throws and the catch turns it into false.
            IList<TraceTypes> lstTraceTypesToExport = lte != null ? lte.ResultTypesUsed : null;

            // Assigned before the early return so the out parameter is set on every path.
            output = string.Empty;
            StringBuilder sb = new StringBuilder();

            try
            {
                // When the cast failed, this returns false before any line is built, so
                // lstTraceTypesToExport, which is null in that case, is never read.
                if (lte == null)
                    return false;

                // The three sweep values on this line and the next two are appended by default
                // concatenation, not WriteValue, so _provider does not affect their format. All
                // three read the same nested TraceCollectionParamsLte object, and a null object on
                // that path ends in the catch.
                sb.Append("Sweep Counter" + _sep + lte.TraceCollectionLte.TraceCollectionParamsLte.SweepCounter + "\r\n");
                sb.Append("Sweep Time [ms]" + _sep + lte.TraceCollectionLte.TraceCollectionParamsLte.SweepTime + "\r\n");
                sb.Append("Avg Progress [%]" + _sep + lte.TraceCollectionLte.TraceCollectionParamsLte.AverageProgress + "\r\n");
                // Only the number of result types in use is exported, not the types themselves.
                // For example, a list of three entries writes "Number Used Result Types;3".
                sb.Append("Number Used Result Types" + _sep + lstTraceTypesToExport.Count.ToString() + "\r\n");
                // NoOfSignalsUsed is written as a plain count. Which signals are meant is exported
                // later, per trace, by the Signal(s) and Selected lines of
                // GetTraceSpecificCsvOutput.
                sb.Append("Number Used Signals" + _sep + lte.NoOfSignalsUsed + "\r\n");

                // As in the setup method, output is replaced only after all five lines have been
                // built.
                output = sb.ToString();

                return true;
            }
            catch
            {
                // Any failure, including a null nested parameter object or a null result-type
                // list, returns false with output still empty.
                return false;
            }
        }

        /// <summary>
        /// Builds the per-trace section. It writes nine header lines describing each trace column:
        /// types, overdriven flags, analog values, analog noise flags, signals, selection, totals,
        /// value counts and the table header. Then it writes one data row per value index, up to
        /// the length of the longest trace. An exception in any helper aborts the whole block,
        /// returning false with output empty. The helpers therefore contain no error handling of
        /// their own, except GetMaxNumberTraceValues, which catches its own exceptions.
        /// </summary>
        public bool GetTraceSpecificCsvOutput(ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, out string output)
        {
            output = string.Empty;
            // All lines go into one builder that is converted only on success, so a failure
            // partway through discards every line already built.
            StringBuilder sb = new StringBuilder();

            try
            {
                // The sub-measurement must be LTE; otherwise the method returns false before
                // anything is built.
                ISubMeasurementLte lte = sub as ISubMeasurementLte;
                if (lte == null)
                    return false;

                // If TraceCollectionAccess is not an ITraceCollectionAccessLte, accessLte becomes
                // null. The first helper that reads its TraceCollectionTable, the Analog line,
                // then throws, and the method returns false.
                ITraceCollectionAccessLte accessLte = TraceCollectionAccess as ITraceCollectionAccessLte;
                // The trace columns come from lte.TraceCollection cast to ITraceCollectionLte.
                // GetSignals, GetSignalsSelected and GetTabTraceValueLine read
                // lte.TraceCollectionLte instead, and all of them index with the same positions 0
                // to numberTraces-1.
                ITraceCollectionLte coll = lte.TraceCollection as ITraceCollectionLte;
                // A trace collection of the wrong type ends the export with false, just like a
                // non-LTE sub-measurement.
                if (coll == null)
                    return false;

                // numberTraces is the column count for every per-trace line. It is also the index
                // into TraceCollectionTable used by the Total, Analog and noise-flag lines. For
                // example, with 4 traces the columns cover positions 0 to 3 and the table entry
                // read is [4].
                int numberTraces = coll.Count;

                // The order of the appends fixes the order of the lines in the output. Each helper
                // returns its line without a line ending, so CRLF is added here.
                sb.Append(this.GetTraceTypeLine(coll, numberTraces) + "\r\n");
                sb.Append(this.GetTraceOverdrivenLine(coll, numberTraces) + "\r\n");
                // The Analog and AnalogNoiseFlag lines place their cells with identical NaN tests
                // on the same analog fields, so cell k of one line belongs to cell k of the other.
                sb.Append(this.GetTraceAnalogLine(lte, accessLte, numberTraces) + "\r\n");
                sb.Append(this.GetTraceAnalogNoiseFlagLine(lte, accessLte, numberTraces) + "\r\n");
                // The Signal(s) line and the following Selected line both read the raw trace type
                // of each trace, so their cells line up trace by trace.
                sb.Append(this.GetSignals(lte, numberTraces) + "\r\n");
                sb.Append(this.GetSignalsSelected(lte, numberTraces) + "\r\n");
                // The Total line comes after Selected, even though it is built from the same table
                // entry as the Analog lines.
                sb.Append(this.GetTraceTotalLine(lte, accessLte, numberTraces) + "\r\n");
                sb.Append(this.GetNumberTraceValuesLine(coll, numberTraces) + "\r\n");
                // The header line starts with an empty column followed by CellID, Number of
                // Antennas and Selected. Every data row below uses the same four leading columns.
                sb.Append(this.GetTabHeaderLine(lte, numberTraces) + "\r\n");

                // max is the length of the longest trace, or 0 when GetMaxNumberTraceValues treats
                // the data as empty (a single value with CellId[0] equal to 0) or fails. With 0,
                // no data rows are written, but the header line is still present. For example,
                // traces of 5, 3 and 5 values give five rows, indices 0 to 4.
                int max = this.GetMaxNumberTraceValues(coll);
                for (int cnt = 0; cnt < max; cnt++)
                {
                    // The row index also indexes CellId, NoOfAntennas and IsSelected, so those
                    // lists need at least max entries. Otherwise the row helper throws and the
                    // whole export returns false.
                    sb.Append(this.GetTabTraceValueLine(lte, numberTraces, cnt) + "\r\n");
                }

                // This is the only assignment of output, reached after the header lines and every
                // data row are in the builder.
                output = sb.ToString();
                return true;
            }
            catch (Exception)
            {
                // Any exception from the casts, the helpers or the row loop ends here, and output
                // keeps the empty string set at the start.
                return false;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// gets result type line
        /// </summary>
        /// <param name="coll">trace collection</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetTraceTypeLine(ITraceCollectionLte coll, int numberTraces)
        {
            // tmpTraceType holds the type text of the trace that last produced a visible heading.
            // It starts empty, so the first trace's name is always shown unless that name's text
            // is itself empty.
            string tmpTraceType = string.Empty;
            // The label plus three separators leaves columns 2 to 4 empty. Each trace then adds
            // exactly one separator, so trace i lands in column 5+i, under the matching Value
            // column of the table header.
            string output = "Result Type(s)" + _sep + _sep + _sep;
            for (int cnt = 0; cnt < numberTraces; cnt++)
            {
                // The raw trace type is passed through GetFilteredTraceType first. Traces whose
                // raw types map to the same filtered type count as one run.
                TraceTypes traceType = TraceTypeAccess.GetFilteredTraceType(coll[cnt].TraceParams.TraceType);
                // Consecutive traces with the same type text share one heading: only the first
                // trace of a run shows the name, and the rest get an empty cell. The comparison is
                // only with the run just before, so types A, A, B, A write "Result
                // Type(s);;;;A;;B;A".
                if (CsvDbImportExportValueConverter.GetTraceTypString(traceType).Equals(tmpTraceType))
                {
                    // An empty cell is written rather than nothing, which keeps every later trace
                    // in its own column.
                    output += _sep;
                    continue;
                }
                // The first trace of a new run writes its type text. The same text is stored on
                // the next line, and the next trace is compared with that stored text.
                output += _sep + CsvDbImportExportValueConverter.GetTraceTypString(traceType);
                tmpTraceType = CsvDbImportExportValueConverter.GetTraceTypString(traceType);
            }

            // Trailing ';' characters are removed. For example, types A, A give "Result
            // Type(s);;;;A;", which becomes "Result Type(s);;;;A". With zero traces the line
            // shrinks to just the label.
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets overdriven flag line
        /// </summary>
        /// <param name="coll">trace collection</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetTraceOverdrivenLine(ITraceCollectionLte coll, int numberTraces)
        {
            // Uses the same run detection on the filtered trace type as GetTraceTypeLine, so each
            // flag appears in the column where its type name was written.
            string tmpTraceType = string.Empty;
            // Same label layout: label, three empty columns, then one cell per trace starting at
            // column 5.
            string output = "Overdriven" + _sep + _sep + _sep;
            for (int cnt = 0; cnt < numberTraces; cnt++)
            {
                // The filtered type, not the raw type, decides whether this trace continues the
                // previous run.
                TraceTypes traceType = TraceTypeAccess.GetFilteredTraceType(coll[cnt].TraceParams.TraceType);
                if (CsvDbImportExportValueConverter.GetTraceTypString(traceType).Equals(tmpTraceType))
                {
                    output += _sep;
                    continue;
                }
                // Only the first trace of each run reports its Overdriven flag, through
                // GetYesNoString. The flags of later traces in the same run are not written. For
                // example, types A, A, B with flags false, true, false write the text for false,
                // an empty cell, then the text for false.
                output += _sep + CsvDbImportExportValueConverter.GetYesNoString(coll[cnt].TraceParams.Overdriven);
                tmpTraceType = CsvDbImportExportValueConverter.GetTraceTypString(traceType);
            }

            // Trailing ';' are trimmed as in the type line. When the last traces continue a run,
            // their empty cells disappear from the end of the line.
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets Total line 
        /// </summary>
        /// <param name="spec">lte sub measurement</param>
        /// <param name="coll">trace collection</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetTraceTotalLine(ISubMeasurementLte spec, ITraceCollectionAccessLte coll, int numberTraces)
        {
            // The label is "Total" followed by the AddUnitString text for the setup's measurement
            // unit, then three separators. Each of the 55 total fields below is tested for NaN. A
            // NaN field adds no cell at all, and any other field adds one separator and its value
            // through WriteValue, so the written values are packed to the left in field order.
            string output = "Total " + CsvDbImportExportValueConverter.AddUnitString(spec.SetupLte.MeasurementUnit) + _sep + _sep + _sep;
            // Every field is read from the table entry at index numberTraces, the position right
            // after the last trace. For example, with 3 traces, TraceCollectionTable[3] is read
            // for every field. If only PssActTotal (v1) and RsAvgAvgTotal (v2) hold numbers, the
            // line is "Total <unit>;;;;v1;v2".
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssActTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssActTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgActTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumActTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxActTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0ActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0ActTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1ActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1ActTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2ActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2ActTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3ActTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3ActTotal, _provider);

            // The Max group follows the same nine-field order as the Act group: Pss, Sss, RsAvg,
            // RsSum, RsMax, then Rs0 to Rs3. Its values continue directly after the last non-NaN
            // Act value.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssMaxTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssMaxTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgMaxTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumMaxTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxMaxTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0MaxTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1MaxTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2MaxTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MaxTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3MaxTotal, _provider);

            // The MxA group keeps the same field order and comes before the Avg group, matching
            // the order used in the Analog line.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssMxATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssMxATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgMxATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumMxATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxMxATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0MxATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1MxATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2MxATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MxATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3MxATotal, _provider);

            // The Avg group, written only for fields that hold a number.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssAvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssAvgTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssAvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssAvgTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgAvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgAvgTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumAvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumAvgTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxAvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxAvgTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0AvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0AvgTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1AvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1AvgTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2AvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2AvgTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3AvgTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3AvgTotal, _provider);

            // The MnA group, in the same nine-field order.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssMnATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssMnATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgMnATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumMnATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxMnATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0MnATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1MnATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2MnATotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MnATotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3MnATotal, _provider);

            // The Min group, the last group of nine.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssMinTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssMinTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgMinTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumMinTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxMinTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0MinTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1MinTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2MinTotal, _provider);
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MinTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3MinTotal, _provider);

            // A single standard field ends the line; it belongs to no group.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].StdLteTotal))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].StdLteTotal, _provider);

            // NaN fields add nothing, so the line normally has no trailing separators. When every
            // field is NaN, the line reduces to "Total <unit>".
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets analog values line
        /// </summary>
        /// <param name="spec">lte sub measurement</param>
        /// <param name="coll">the collector</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetTraceAnalogLine(ISubMeasurementLte spec, ITraceCollectionAccessLte coll, int numberTraces)
        {
            // One flag per group of nine fields: first for Act, first_M for Max, first_MxA for
            // MxA, first_Avg for Avg, first_MnA for MnA and first_MinMax for Min. They are locals,
            // so each call starts with every group open.
            Boolean first = true;
            Boolean first_M = true;
            Boolean first_MinMax = true;
            Boolean first_Avg = true;
            Boolean first_MxA = true;
            Boolean first_MnA = true;

            // Same layout as the Total line: label with unit text, then three empty columns before
            // the value cells.
            string output = "Analog " + CsvDbImportExportValueConverter.AddUnitString(spec.SetupLte.MeasurementUnit) + _sep + _sep + _sep;

            // For each field: a NaN field adds nothing. The first non-NaN field of its group
            // writes its value and closes the group. Each later non-NaN field of that group writes
            // only an empty cell. Each group therefore shows at most one value, at the position of
            // its first number. For example, an Act group with Pss = v1, Sss NaN and RsAvg = v2
            // appends ";v1;".
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssActAnalog))
            {
                // Writing an empty cell here, instead of nothing, gives the line one cell per
                // non-NaN field. The noise-flag line follows the same rule.
                output += _sep;
            }

            // The else branch tests the same field for NaN again, so a NaN field falls through
            // both branches and adds no cell.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0ActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0ActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0ActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1ActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1ActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1ActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2ActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2ActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2ActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3ActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3ActAnalog, _provider);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3ActAnalog))
            {
                output += _sep;
            }

            // The Max group has its own flag, so it can show a value even when the Act group
            // already did.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssMaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssMaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgMaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumMaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxMaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0MaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1MaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2MaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3MaxAnalog, _provider);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MaxAnalog))
            {
                output += _sep;
            }

            // The MxA group comes before Avg in this line, in the noise-flag line and in the Total
            // line.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssMxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssMxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgMxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumMxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxMxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0MxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1MxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2MxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3MxA_Analog, _provider);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MxA_Analog))
            {
                output += _sep;
            }

            // The Avg group is controlled by first_Avg and is otherwise handled like the groups
            // above.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssAvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssAvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgAvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumAvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxAvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0AvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0AvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0AvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1AvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1AvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1AvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2AvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2AvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2AvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3AvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3AvgAnalog, _provider);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3AvgAnalog))
            {
                output += _sep;
            }

            // The MnA group, controlled by first_MnA.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssMnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssMnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgMnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumMnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxMnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0MnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1MnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2MnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3MnA_Analog, _provider);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MnA_Analog))
            {
                output += _sep;
            }

            // The Min group is controlled by first_MinMax, which only these nine fields read.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].PssMinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].SssMinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsAvgMinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsSumMinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].RsMaxMinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs0MinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs1MinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs2MinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].Rs3MinAnalog, _provider);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MinAnalog))
            {
                output += _sep;
            }

            // StdLteAnalog has no group flag: whenever it holds a number, it is written.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].StdLteAnalog))
                output += _sep + CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].StdLteAnalog, _provider);

            // Trailing ';' are removed, which drops empty cells left by later fields of the last
            // group. For example, "Analog <unit>;;;;v1;;" becomes "Analog <unit>;;;;v1".
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets analog values noise flag line
        /// </summary>
        /// <param name="spec">lte sub measurement</param>
        /// <param name="coll">the collector</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetTraceAnalogNoiseFlagLine(ISubMeasurementLte spec, ITraceCollectionAccessLte coll, int numberTraces)
        {
            // The same six group flags as in GetTraceAnalogLine, also local and reset on each
            // call.
            Boolean first = true;
            Boolean first_M = true;
            Boolean first_MinMax = true;
            Boolean first_Avg = true;
            Boolean first_MxA = true;
            Boolean first_MnA = true;

            // The label has no unit text, unlike the Analog line, but it keeps the same three
            // empty columns.
            string output = "AnalogNoiseFlag" + _sep + _sep + _sep;

            // Tests the analog value, not the NF field, for NaN, and writes the NF field through
            // GetNoiseFlagString. This line's cells mirror the Analog line one to one: a value
            // there has a flag here, and an empty cell there has an empty cell here. Any change to
            // the field order or the tests of the Analog line must be repeated here.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssActAnalog) && first == true)
            {
                // The flag is written for the first non-NaN field of the group, the same field
                // whose value the Analog line shows.
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].PssActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].SssActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsAvgActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsSumActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsMaxActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0ActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs0ActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0ActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1ActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs1ActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1ActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2ActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs2ActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2ActAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3ActAnalog) && first == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs3ActAnalogNF);
                first = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3ActAnalog))
            {
                output += _sep;
            }

            // The Max group mirrors the Analog line's Max group, field by field.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].PssMaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].SssMaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsAvgMaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsSumMaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsMaxMaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs0MaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs1MaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs2MaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MaxAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MaxAnalog) && first_M == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs3MaxAnalogNF);
                first_M = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MaxAnalog))
            {
                output += _sep;
            }

            // The MxA group, mirroring the Analog line, including its position before Avg.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].PssMxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].SssMxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsAvgMxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsSumMxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsMaxMxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs0MxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs1MxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs2MxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MxA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MxA_Analog) && first_MxA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs3MxA_AnalogNF);
                first_MxA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MxA_Analog))
            {
                output += _sep;
            }

            // The Avg group, mirroring the Analog line.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].PssAvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].SssAvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsAvgAvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsSumAvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxAvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsMaxAvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxAvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0AvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs0AvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0AvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1AvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs1AvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1AvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2AvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs2AvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2AvgAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3AvgAnalog) && first_Avg == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs3AvgAnalogNF);
                first_Avg = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3AvgAnalog))
            {
                output += _sep;
            }

            // The MnA group, mirroring the Analog line.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].PssMnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].SssMnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsAvgMnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsSumMnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsMaxMnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs0MnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs1MnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs2MnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MnA_Analog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MnA_Analog) && first_MnA == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs3MnA_AnalogNF);
                first_MnA = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MnA_Analog))
            {
                output += _sep;
            }

            // The Min group, mirroring the Analog line and again controlled by first_MinMax.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].PssMinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].PssMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].SssMinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].SssMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsAvgMinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsAvgMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsSumMinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsSumMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].RsMaxMinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].RsMaxMinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs0MinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs0MinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs1MinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs1MinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs2MinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs2MinAnalog))
            {
                output += _sep;
            }

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MinAnalog) && first_MinMax == true)
            {
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].Rs3MinAnalogNF);
                first_MinMax = false;
            }
            else if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].Rs3MinAnalog))
            {
                output += _sep;
            }

            // The standard field's flag is written whenever StdLteAnalog is a number, matching the
            // ungrouped value at the end of the Analog line.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].StdLteAnalog))
                output += _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].StdLteAnalogNF);

            // The trim removes the same trailing empty cells that the Analog line's trim removes,
            // so both lines end at the same column.
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets number of trace values line
        /// </summary>
        /// <param name="coll">trace collection</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetNumberTraceValuesLine(ITraceCollectionLte coll, int numberTraces)
        {
            // Same label layout as the other per-trace lines: each trace's value count goes into
            // that trace's column.
            string output = "Number Values" + _sep + _sep + _sep;
            // GetMaxNumberTraceValues is called only to detect the no-data case. It returns 0 for
            // an empty or failing collection and for a single value whose CellId[0] is 0.
            if (this.GetMaxNumberTraceValues(coll) != 0)
            {
                // Each trace writes its own count, so traces of different lengths show different
                // numbers here.
                for (int cnt = 0; cnt < numberTraces; cnt++)
                {
                    // The count of values in trace cnt is appended with the default int
                    // conversion. For example, counts 5 and 3 give "Number Values;;;;5;3".
                    output += _sep + coll[cnt].Count;
                }
            }
            else
            {
                // In the no-data case every trace writes 0, even a trace that holds one value.
                // This matches the zero data rows the caller then writes.
                for (int cnt = 0; cnt < numberTraces; cnt++)
                {
                    output += _sep + "0";
                }
            }
            // Only trailing ';' are removed, so written counts and zeros always stay in the line.
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets tab header line
        /// </summary>
        /// <param name="sub">lte sub measurement</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetTabHeaderLine(ISubMeasurementLte sub, int numberTraces)
        {
            // The unit text is computed once and reused for every Value column.
            string unit = CsvDbImportExportValueConverter.AddUnitString(sub.SetupLte.MeasurementUnit);
            string output = string.Empty;
            // The leading separator leaves column 1 empty, under the labels of the lines above.
            // "CellID " keeps its trailing space in the output.
            output += _sep + "CellID " + _sep + "Number of Antennas" + _sep + "Selected";
            // One column title per trace, using the same trace count as the header lines above.
            for (int cnt = 0; cnt < numberTraces; cnt++)
            {
                // Every value column gets the same title. For example, 2 traces give ";CellID
                // ;Number of Antennas;Selected;Value <unit>;Value <unit>".
                output += _sep + "Value " + unit;
            }
            // A trailing ';' would be removed only if the unit text ended with one, because every
            // column title here is non-empty.
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets tab trace value line
        /// </summary>
        /// <param name="lte">lte sub measurement</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <param name="traceValIndex">Index of trace value</param>
        /// <returns>line</returns>
        private string GetTabTraceValueLine(ISubMeasurementLte lte, int numberTraces, int traceValIndex)
        {
            // Builds one data row for value index traceValIndex across all traces.
            string output = string.Empty;
            // Reads lte.TraceCollectionLte, while the caller takes the trace count and the row
            // count from lte.TraceCollection. The indices used here must be valid in this
            // collection.
            ITraceCollectionLte coll = lte.TraceCollectionLte;
            // The first three data cells come from the collection-wide CellId, NoOfAntennas and
            // IsSelected lists at the row index, not from any single trace. Each of those lists
            // must have an entry at this index, or the exception fails the whole export.
            output += _sep + coll.CellId[traceValIndex] + _sep + coll.NoOfAntennas[traceValIndex] + _sep + CsvDbImportExportValueConverter.GetYesNoString(coll.IsSelected[traceValIndex]);
            // Then one cell per trace, in the same column order as the header line's Value
            // columns.
            for (int cnt = 0; cnt < numberTraces; cnt++)
            {
                // A trace shorter than the row index gets an empty cell, so the traces after it
                // stay in their columns. For example, with traces of 3 and 2 values, row 2 builds
                // ";id;n;<sel>;v;", which the trim turns into ";id;n;<sel>;v".
                if (traceValIndex >= coll[cnt].Count)
                {
                    output += _sep;
                }
                else
                {
                    // The value is formatted through WriteValue with _provider, like the numbers
                    // in the Total and Analog lines.
                    output += _sep + CsvDbImportExportValueConverter.WriteValue(coll[cnt][traceValIndex].TraceValue, _provider);
                }
            }

            // Only trailing empty cells are removed. An empty cell for a short trace placed
            // between longer traces stays.
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets signals line
        /// </summary>
        /// <param name="lte">lte sub measurement</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetSignals(ISubMeasurementLte lte, int numberTraces)
        {
            string output = string.Empty;
            // The label is followed by four separators, and each signal is appended before its own
            // separator, so the first signal still lands in column 5. "Signal(s);;;;S0;S1;" trims
            // to "Signal(s);;;;S0;S1".
            output += "Signal(s)" + _sep + _sep + _sep + _sep;
            // Reads lte.TraceCollectionLte, the same collection used for the table rows, indexed
            // by trace position.
            ITraceCollectionLte coll = lte.TraceCollectionLte;

            // Runs over numberTraces, the count taken by the caller from lte.TraceCollection.
            for (int cnt = 0; cnt < numberTraces; cnt++)
            {
                // GetSignalType receives the raw TraceType, without the GetFilteredTraceType step
                // used by the type and overdriven lines.
                SignalTypes signal = SignalTypeAccess.GetSignalType(coll[cnt].TraceParams.TraceType);
                // Every trace gets its own cell, even when neighbouring traces share a signal.
                // There is no run grouping here.
                output += CsvDbImportExportValueConverter.Signal(signal) + _sep;
            }

            // Removes the separator appended after the last signal, and any trailing cells whose
            // signal text is empty.
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets selected line
        /// </summary>
        /// <param name="lte">lte sub measurement</param>
        /// <param name="numberTraces">number of traces to export</param>
        /// <returns>line</returns>
        private string GetSignalsSelected(ISubMeasurementLte lte, int numberTraces)
        {
            string output = string.Empty;
            // The set of selected signals. IndexOf on it decides the yes/no text for each trace.
            ISignalsSelected signalsSelected = lte.SignalsSelected;
            // Uses the same four-separator layout as the Signal(s) line, so each selection cell
            // sits under the signal it describes.
            output += "Selected" + _sep + _sep + _sep + _sep;
            ITraceCollectionLte coll = lte.TraceCollectionLte;

            // One cell per trace, in the same order as the Signal(s) line.
            for (int cnt = 0; cnt < numberTraces; cnt++)
            {
                SignalTypes signal = SignalTypeAccess.GetSignalType(coll[cnt].TraceParams.TraceType);
                // A trace whose signal is Basic gets an empty cell, so no selection is reported
                // for it. Only a separator is appended, which keeps the traces after it in their
                // columns.
                if (signal == SignalTypes.Basic)
                {
                    output += _sep;
                    continue;
                }

                // A non-negative index means the signal is in the selected set. Several traces
                // with the same signal each get the same answer.
                if (signalsSelected.IndexOf(signal) >= 0)
                    output += CsvDbImportExportValueConverter.GetYesNoString(true) + _sep;
                else
                    output += CsvDbImportExportValueConverter.GetYesNoString(false) + _sep;
            }

            // Trailing ';' are removed, so trailing Basic traces leave no cells at the end of the
            // line.
            output = output.TrimEnd(';');

            return output;
        }

        /// <summary>
        /// gets the maximum number of trace values out of all traces
        /// </summary>
        /// <param name="coll">trace collection</param>
        /// <returns>max. number of trace values</returns>
        private int GetMaxNumberTraceValues(ITraceCollectionLte coll)
        {
            // Every exception is caught and reported as 0, so a broken collection looks to callers
            // like one without data. Only the exporting method's later steps can still fail the
            // export.
            try
            {
                // max starts at 0, so an empty collection returns 0 without any special case.
                int max = 0;
                int numberTraces = coll.Count;
                // Trace lengths may differ. The longest trace decides how many table rows the
                // caller writes.
                for (int cnt = 0; cnt < numberTraces; cnt++)
                {
                    // Count is read for each trace in turn, and only a strictly larger count
                    // replaces max.
                    int count = coll[cnt].Count;
                    if (count > max)
                        max = count;
                }
                // A single value whose CellId[0] is 0 counts as no data and yields 0. The &&
                // short-circuits, so CellId[0] is read only when max is 1. For example, counts 1,
                // 1 with CellId[0] = 0 give 0; counts 1, 1 with CellId[0] = 7 give 1; counts 2, 1
                // give 2.
                if (max == 1 && (coll.CellId[0] == 0))
                    return 0;
                // Otherwise the longest trace length is returned unchanged, including when
                // CellId[0] is 0 and more than one value exists.
                return max;
            }
            catch (Exception)
            {
                // Reached, for example, when coll is null or when max is 1 but CellId has no entry
                // at index 0. Both the row loop and the Number Values line then treat the
                // collection as empty.
                return 0;
            }
        }

        #endregion

        #region Data Members

        /// <summary>
        /// sep char
        /// </summary>
        private readonly string _sep;

        /// <summary>
        /// provider for formatting
        /// </summary>
        private readonly IFormatProvider _provider;

        /// <summary>
        /// ref to lte sub measurement
        /// </summary>
        private ISubMeasurementLte _lte;

        #endregion

    }
}
