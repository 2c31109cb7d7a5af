/*
 * Builds the UMTS-specific sections of a CSV database export as text lines, each ending in CRLF.
 * Each of the three public methods builds one block: setup parameters as label/value rows, common
 * trace parameters, and a per-trace table of summary lines followed by one row per value index.
 * Each public method casts the sub-measurement to the UMTS interface. It returns false when that
 * cast fails or anything throws, and sets output to the built text only on success. The private
 * helpers each return one line, and most numeric cells go through CsvDbImportExportValueConverter
 * with the stored separator and provider.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;
using System.Text;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    /// <summary>
    /// Exporter strategy for UMTS sub-measurements, built with the cell separator and number format
    /// provider that every line uses.
    /// </summary>
    internal class CsvDbExportUmtsStrategy : ICsvDbModeSpecificExporterStrategy
    {
        /// <summary>
        /// Separator placed between cells. The TrimEnd calls below strip only ';', so trailing
        /// empty cells are removed only when this is a semicolon.
        /// </summary>
        private readonly string _sep;
        /// <summary>
        /// Format provider passed to every WriteValue call.
        /// </summary>
        private readonly IFormatProvider _provider;

        /// <summary>
        /// Set only by GetSetupModeSpecificCsvOutput and kept after that call returns. The other
        /// methods use their own locals instead.
        /// </summary>
        private ISubMeasurementUmts _umts;

        internal CsvDbExportUmtsStrategy(string seperator, IFormatProvider provider)
        {
            _sep = seperator;
            _provider = provider;
        }

        /// <summary>
        /// builds the measurement mode specific part of csv file out put.
        /// </summary>
        /// <param name="sub">measurement object</param>
        /// <param name="output"></param>
        /// <returns>
        /// TRUE if command is succesfully done.
        /// FALSE if command is not done.
        /// </returns>      
        public bool GetSetupModeSpecificCsvOutput(ISubMeasurement sub, out string output)
        {
            // Output is set empty before any work, so a false return always leaves an empty string
            // rather than partial text.
            output = string.Empty;
            StringBuilder sb = new StringBuilder();
            try
            {
                // A sub-measurement of another mode gives null here, and the method reports false
                // without writing anything.
                _umts = sub as ISubMeasurementUmts;
                if (_umts == null) return false;

                // Each row has the form label, separator, value, CRLF. For example, with ";" the
                // first row reads "Fcent [Hz];<value>".
                sb.Append("Fcent [Hz]" + _sep +
                         CsvDbImportExportValueConverter.WriteValue(_umts.SetupUmts.Fcent, _provider) + "\r\n");

                sb.Append("Avg.Method" + _sep +
                          CsvDbImportExportValueConverter.GetAverageMethodString(_umts.SetupUmts.AveragingMethod.AvgMethod) + "\r\n");
                // TimeAvg, NoOfSamplesForAverage and NoiseSuppressionRatio are concatenated
                // directly instead of going through WriteValue, so _provider does not format them.
                sb.Append("Time Avg. [s]" + _sep +
                          _umts.SetupUmts.AveragingMethod.TimeAvg + "\r\n");
                sb.Append("Navg" + _sep +
                          _umts.SetupUmts.AveragingMethod.NoOfSamplesForAverage + "\r\n");

                sb.Append("kNoiseCapFactor [dB]" + _sep +
                          _umts.SetupUmts.NoiseSuppression.NoiseSuppressionRatio + "\r\n");
                sb.Append("Noise Cap" + _sep +
                          CsvDbImportExportValueConverter.GetNoiseCapString(_umts.SetupUmts.NoiseSuppression.NoiseSuppressionOn) + "\r\n");

                // The label takes its unit text from the measurement unit, so the same row name
                // carries whichever unit the setup uses.
                sb.Append("Yref " + CsvDbImportExportValueConverter.AddUnitString(_umts.SetupUmts.MeasurementUnit) + _sep +
                          CsvDbImportExportValueConverter.WriteValue(_umts.SetupUmts.YData.YRef, _provider) + "\r\n");

                sb.Append("YRange [dB]" + _sep +
                          CsvDbImportExportValueConverter.WriteValue(_umts.SetupUmts.YData.YRange, _provider) + "\r\n");

                sb.Append("Display" + _sep +
                          CsvDbImportExportValueConverter.GetDisplayString(_umts.SetupUmts.DisplayType) + "\r\n");

                sb.Append("PwrCorrFact" + _sep +
                          CsvDbImportExportValueConverter.WriteValue(_umts.SetupUmts.PowerCorrection.CorrectionFactor,
                                                               _provider) + "\r\n");

                sb.Append("PwrCorrMode" + _sep +
                          CsvDbImportExportValueConverter.GetCorrectionModeString(_umts.SetupUmts.PowerCorrection.isCorrectionOn) + "\r\n");
                // The built text is published only after every row was appended without an
                // exception.
                output = sb.ToString();
                return true;
            }
            catch
            {
                // Any exception from a null sub-object or a converter ends here. The result is
                // false, and output stays empty.
                return false;
            }
        }
        /// <summary>
        /// builds the measurement mode specific part of csv file out put.
        /// </summary>
        /// <param name="sub"> measurement object</param>
        /// <param name="output"></param>
        /// <returns>
        /// TRUE if command is succesfully done.
        /// FALSE if command is not done.
        /// </returns>
        public bool GetTraceCommonCsvOutput(ISubMeasurement sub, out string output)
        {
            // Same contract as the setup method: empty output and false on a failed cast or any
            // exception.
            output = string.Empty;
            StringBuilder sb = new StringBuilder();
            try
            {
                var umts = sub as ISubMeasurementUmts;
                if (umts == null) return false;

                // Sweep counter, time and progress are appended with default string conversion,
                // not WriteValue.
                sb.Append("Sweep Counter" + _sep +
                          umts.TraceCollectionUmts.TraceCollectionParamsUmts.SweepCounter + "\r\n");
                sb.Append("Sweep Time [ms]" + _sep +
                          umts.TraceCollectionUmts.TraceCollectionParamsUmts.SweepTime + "\r\n");
                sb.Append("Avg Progress [%]" + _sep +
                          umts.TraceCollectionUmts.TraceCollectionParamsUmts.AverageProgress + "\r\n");
                // Count of result-type traces in TraceCollectionUmts, which is the number of trace
                // column groups in the trace-specific block.
                sb.Append("Number Used Result Types" + _sep +
                          umts.TraceCollectionUmts.Count + "\r\n");

                output = sb.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// builds the measurement mode specific part of csv file out put.
        /// </summary>
        /// <param name="sub">measurement subobject</param>
        /// <param name="TraceCollectionAccess">the measured values of the measurement</param>
        /// <param name="output"></param>
        /// <returns>
        /// TRUE if command is succesfully done.
        /// FALSE if command is not done.
        /// </returns>
        public bool GetTraceSpecificCsvOutput(ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, out string output)
        {
            // Output order is seven header or summary lines, then one data row per value index up
            // to the longest trace.
            output = string.Empty;
            StringBuilder sb = new StringBuilder();
            try
            {
                var umts = sub as ISubMeasurementUmts;
                if (umts == null) return false;

                // If the access object is not the UMTS type, this is null. Its first use in
                // GetTraceTotalLine then throws, and the catch returns false.
                var ctraceUmts = TraceCollectionAccess as ITraceCollectionAccessUmts;
                // The trace count and the summary lines come from TraceCollection, while the value
                // rows read TraceCollectionUmts.
                var ctraceCollectionUmts = umts.TraceCollection as ITraceCollectionUmts;
                if (ctraceCollectionUmts == null) return false;

                var traceNumbersUsed = ctraceCollectionUmts.Count;

                // Each summary line is a label followed by three cells per trace, matching the
                // three columns (value, code, selected) per trace in the table header.
                sb.Append(GetTraceTypeLine(ctraceCollectionUmts, traceNumbersUsed) + "\r\n");
                sb.Append(GetTraceOverdrivenLine(ctraceCollectionUmts, traceNumbersUsed) + "\r\n");
                sb.Append(GetTraceTotalLine(umts, ctraceUmts, traceNumbersUsed) + "\r\n");
                sb.Append(GetTraceAnalogLine(umts, ctraceUmts, traceNumbersUsed) + "\r\n");
                sb.Append(GetTraceAnalogNoiseFlagLine(umts, ctraceUmts, traceNumbersUsed) + "\r\n");
                sb.Append(GetNumberTraceValuesLine(ctraceCollectionUmts, traceNumbersUsed) + "\r\n");
                sb.Append(GetTabHeaderLine(umts, traceNumbersUsed) + "\r\n");

                // If this returns 0, no data rows are written, even though the header line is
                // still emitted.
                int maxTraceValue = GetMaxNumberTraceValues(ctraceCollectionUmts);
                for (int traceValIndex = 0; traceValIndex < maxTraceValue; traceValIndex++)
                {
                    sb.Append(GetTabTraceValueLine(umts, traceNumbersUsed, traceValIndex) + "\r\n");
                }

                output = sb.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the label cell, then for each trace its type text plus two empty cells. With ";"
        /// and two traces: "Result Type(s);A;;B;;" trims to "Result Type(s);A;;B".
        /// </summary>
        private string GetTraceTypeLine(ITraceCollectionUmts coll, int numberTraces)
        {
            string retString = "Result Type(s)";
            for (int index = 0; index < numberTraces; index++)
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetTraceTypString(coll[index].TraceParams.TraceType) + _sep + _sep;
            }
            // Removes all trailing ';' characters, which drops the two empty cells after the last
            // trace.
            retString = retString.TrimEnd(';');

            return retString;
        }
        private string GetTraceOverdrivenLine(ITraceCollectionUmts coll, int numberTraces)
        {
            string retString = "Overdriven";
            for (int index = 0; index < numberTraces; index++)
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetYesNoString(coll[index].TraceParams.Overdriven) + _sep + _sep;
            }
            retString = retString.TrimEnd(';');

            return retString;
        }
        /// <summary>
        /// Writes the total statistics (actual, max, MxA, average, MnA, min, std) from the table
        /// row at index numberTraces, one trace count past the last trace index.
        /// </summary>
        private string GetTraceTotalLine(ISubMeasurementUmts spec, ITraceCollectionAccessUmts coll, int numberTraces)
        {
            string retString = "Total " + CsvDbImportExportValueConverter.AddUnitString(spec.SetupUmts.MeasurementUnit);

            // A NaN statistic is left out completely rather than written as an empty cell, so each
            // later value moves one group to the left.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].ActTotal))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].ActTotal, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MaxTotal))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].MaxTotal, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MxATotal))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].MxATotal, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].AvgTotal))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].AvgTotal, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MnATotal))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].MnATotal, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MinTotal))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].MinTotal, _provider) + _sep + _sep;
            }

            // The std group also ends in two separators, which the trim below removes when the
            // separator is ';'.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].StdTotal))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].StdTotal, _provider) + _sep + _sep;
            }

            retString = retString.TrimEnd(';');

            return retString;
        }
        /// <summary>
        /// Same layout and NaN skipping as the total line, but for the analog statistics in the
        /// same table row.
        /// </summary>
        private string GetTraceAnalogLine(ISubMeasurementUmts spec, ITraceCollectionAccessUmts coll, int numberTraces)
        {
            string retString = "Analog " + CsvDbImportExportValueConverter.AddUnitString(spec.SetupUmts.MeasurementUnit);

            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].ActAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].ActAnalog, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MaxAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].MaxAnalog, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MxA_Analog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].MxA_Analog, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].AvgAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].AvgAnalog, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MnA_Analog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].MnA_Analog, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MinAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].MinAnalog, _provider) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].StdAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.WriteValue(coll.TraceCollectionTable[numberTraces].StdAnalog, _provider) + _sep + _sep;
            }
            retString = retString.TrimEnd(';');

            return retString;
        }
        /// <summary>
        /// Writes one noise-flag cell for each analog statistic, so the flags line up under the
        /// Analog line values.
        /// </summary>
        private string GetTraceAnalogNoiseFlagLine(ISubMeasurementUmts spec, ITraceCollectionAccessUmts coll, int numberTraces)
        {
            string retString = "AnalogNoiseFlag";

            // The NaN test is on the analog value, not the flag. A flag is written only when its
            // value was written on the Analog line.
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].ActAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].ActAnalogNF) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MaxAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].MaxAnalogNF) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MxA_Analog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].MxA_AnalogNF) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].AvgAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].AvgAnalogNF) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MnA_Analog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].MnA_AnalogNF) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].MinAnalog))
            {
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].MinAnalogNF) + _sep + _sep;
            }
            if (!Single.IsNaN(coll.TraceCollectionTable[numberTraces].StdAnalog))
            {
                // The last flag is appended without trailing separators, unlike every other group.
                retString = retString + _sep +
                            CsvDbImportExportValueConverter.GetNoiseFlagString(coll.TraceCollectionTable[numberTraces].StdAnalogNF);
            }
            retString = retString.TrimEnd(';');

            return retString;
        }
        /// <summary>
        /// Writes each trace's value count in its three-cell group, or "0" for every trace when
        /// GetMaxNumberTraceValues reports no data.
        /// </summary>
        private string GetNumberTraceValuesLine(ITraceCollectionUmts coll, int numberTraces)
        {
            string retString = "Number Values";
            // Covers the case where a single value with code 0 exists: it is reported as 0 values,
            // matching the missing data rows.
            if (GetMaxNumberTraceValues(coll) != 0)
            {
                for (int index = 0; index < numberTraces; index++)
                {
                    retString = retString + _sep +
                                coll[index].Count + _sep + _sep;
                }
            }
            else
            {
                for (int index = 0; index < numberTraces; index++)
                {
                    retString = retString + _sep +
                                "0" + _sep + _sep;
                }
            }

            retString = retString.TrimEnd(';');

            return retString;
        }
        /// <summary>
        /// Header for the value table. It begins with a separator, so the first column stays empty
        /// under the label column of the lines above.
        /// </summary>
        private string GetTabHeaderLine(ISubMeasurementUmts sub, int numberTraces)
        {
            string unitString = CsvDbImportExportValueConverter.AddUnitString(sub.SetupUmts.MeasurementUnit);
            string retString = string.Empty;
            // Each trace adds "Value <unit>", "Code" and "Selected". Nothing is trimmed here.
            for (int index = 0; index < numberTraces; index++)
            {
                retString = retString + _sep +
                            "Value " + unitString + _sep +
                            "Code" + _sep + "Selected";
            }
            return retString;
        }
        /// <summary>
        /// Builds data row traceValIndex with a leading empty cell, then value, code and selected
        /// for each trace. Codes and IsSelected are indexed by value position and shared by all
        /// traces.
        /// </summary>
        private string GetTabTraceValueLine(ISubMeasurementUmts umts, int numberTraces, int traceValIndex)
        {
            string retString = string.Empty;
            ITraceCollectionUmts tracecoll = umts.TraceCollectionUmts;
            for (int index = 0; index < numberTraces; index++)
            {

                // Traces shorter than the longest one are padded with three empty cells. For
                // example, with counts 3 and 1 on row 2 and ";", the row ends "...;Yes;;;".
                if (traceValIndex >= tracecoll[index].Count)
                {
                    retString = retString + _sep + _sep + _sep;
                }
                else
                {
                    // The code is cast to float so it can be written through WriteValue with the
                    // same provider as the trace value.
                    retString = retString + _sep +
                                CsvDbImportExportValueConverter.WriteValue(tracecoll[index][traceValIndex].TraceValue, _provider) + _sep +
                                CsvDbImportExportValueConverter.WriteValue((float)tracecoll.Codes[traceValIndex], _provider) + _sep +
                                CsvDbImportExportValueConverter.GetYesNoString(tracecoll.IsSelected[traceValIndex]);
                }
            }
            return retString;
        }
        /// <summary>
        /// Returns the largest value count over all traces, which is also the number of data rows
        /// written.
        /// </summary>
        private int GetMaxNumberTraceValues(ITraceCollectionUmts coll)
        {
            int maxVal = 0;
            int numberTraces = coll.Count;
            for (int index = 0; index < numberTraces; index++)
            {
                int valCount = coll[index].Count;
                if (valCount > maxVal)
                {
                    maxVal = valCount;
                }
            }
            // A maximum of exactly one value whose code at index 0 is 0 is treated as no data and
            // returns 0. When maxVal is 0, Codes is not read.
            if ((maxVal == 1) && (coll.Codes[0] == 0))
            {
                return 0;
            }
            else
            {
                return maxVal;
            }
        }
    }
}
