/*
 * Formats the safety-mode parts of a sub-measurement as CSV text lines, each ending in "\r\n".
 * There are three parts: setup parameters, common sweep counters, and a per-trace block of summary
 * rows followed by a value table. Each public method casts the sub-measurement to
 * ISubMeasurementSafety and returns false when that cast fails or when anything inside throws;
 * only on success does it hand back text through its out parameter. The trace block expects every
 * trace to hold its per-service values first, then an "others" element at Count - 2 and a total
 * element at Count - 1. The separator and format provider given to the constructor are shared by
 * every line written.
 */
using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelCsv;
using Jalvanor.SRM3006.ObjectModel.ModelCsv.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    /// <summary>
    /// Holds only read-only fields set in the constructor, so one instance can format any number of
    /// sub-measurements.
    /// </summary>
    internal class CsvDbExportSafetyStrategy: ICsvDbModeSpecificExporterStrategy
    {
        /// <summary>
        /// Inserted verbatim between every field, so a multi-character string gives multi-character
        /// separators.
        /// </summary>
        private readonly string _sep;
        /// <summary>
        /// Applied only where WriteValue is called; values joined with + are formatted by their own
        /// ToString() instead.
        /// </summary>
        private readonly IFormatProvider _provider;

        internal CsvDbExportSafetyStrategy(string seperator, IFormatProvider provider)
        {
            _sep = seperator;
            _provider = provider;
        }

        /// <summary>
        /// Writes twelve "label, separator, value" lines, one per setup parameter.
        /// </summary>
        public bool GetSetupModeSpecificCsvOutput(ISubMeasurement sub, out string output)
        {
            // Set before the try so that a false return, from the failed cast or from the catch,
            // leaves output empty rather than partial.
            output = String.Empty;
            var result = new StringBuilder();
            try
            {
                var setup = sub as ISubMeasurementSafety;
                if (setup == null)
                {
                    return false;
                }
                // The flag is inverted: "yes" is written when IsOthersValueValid is false, because
                // GetYesNoString receives true.
                result.Append("IgnoringGaps" + _sep + CsvDbImportExportValueConverter.GetYesNoString(!setup.TraceCollectionSafety.IsOthersValueValid) + "\r\n");
                result.Append("RBW Mode" + _sep + CsvDbImportExportValueConverter.GetRbwModeString(setup.SetupSafety.RbwMode) + "\r\n");
                result.Append("RBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(setup.SetupSafety.Rbw, _provider) + "\r\n");
                result.Append("Avg.Method" + _sep + CsvDbImportExportValueConverter.GetAverageMethodString(setup.SetupSafety.AveragingMethod.AvgMethod) + "\r\n");
                // This value and the next two are concatenated directly, so _provider does not
                // affect their decimal format.
                result.Append("Time Avg. [s]" + _sep + setup.SetupSafety.AveragingMethod.TimeAvg + "\r\n");
                result.Append("Navg" + _sep + setup.SetupSafety.AveragingMethod.NoOfSamplesForAverage + "\r\n");
                result.Append("kNoiseCapFactor [dB]" + _sep + setup.SetupSafety.NoiseSuppression.NoiseSuppressionRatio + "\r\n");
                result.Append("Noise Cap" + _sep + CsvDbImportExportValueConverter.GetNoiseCapString(setup.SetupSafety.NoiseSuppression.NoiseSuppressionOn) + "\r\n");
                // The unit text goes into the label, so this row's label changes with the
                // measurement unit while the value cell stays unit-free.
                result.Append("Yref " + CsvDbImportExportValueConverter.AddUnitString(setup.SetupSafety.MeasurementUnit) + _sep + CsvDbImportExportValueConverter.WriteValue(setup.SetupSafety.YData.YRef, _provider) + "\r\n");
                result.Append("YRange [dB]" + _sep + CsvDbImportExportValueConverter.WriteValue(setup.SetupSafety.YData.YRange, _provider) + "\r\n");
                result.Append("DispCond" + _sep + CsvDbImportExportValueConverter.GetDisplayConditionString(setup.SetupSafety.MeasurementResolution) + "\r\n");
                result.Append("Display" + _sep + CsvDbImportExportValueConverter.GetDisplayString(setup.SetupSafety.DisplayType) + "\r\n");

                output = result.ToString();
                return true;
            }
            catch
            {
                // Any exception, from a null nested object or from a converter, is swallowed; the
                // caller sees only false and an empty output.
                return false;
            }
        }

        /// <summary>
        /// Writes five lines of sweep status. The last of these is the trace count, which
        /// GetTraceSpecificCsvOutput also uses to decide how many column pairs to write.
        /// </summary>
        public bool GetTraceCommonCsvOutput(ISubMeasurement sub, out string output)
        {
            output = String.Empty;
            var result = new StringBuilder();
            try
            {
                var setup = sub as ISubMeasurementSafety;
                if (setup == null)
                {
                    return false;
                }
                result.Append("Sweep Counter" + _sep + setup.TraceCollection.TraceCollectionParams.SweepCounter + "\r\n");
                result.Append("Sweep Time [ms]" + _sep + setup.TraceCollection.TraceCollectionParams.SweepTime + "\r\n");
                result.Append("Avg Progress [%]" + _sep + setup.TraceCollection.TraceCollectionParams.AverageProgress + "\r\n");
                result.Append("No Savg" + _sep + setup.TraceCollectionSafety.TraceCollectionParamsSafety.NumberSpatialAverages + "\r\n");
                result.Append("Number Used Result Types" + _sep + setup.TraceCollectionSafety.Count + "\r\n");

                output = result.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds seven summary rows and one header row, then one table row per value index, with
        /// two columns per result type.
        /// </summary>
        public bool GetTraceSpecificCsvOutput(ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, out string output)
        {
            output = String.Empty;
            var result = new StringBuilder();
            try
            {
                var setup = sub as ISubMeasurementSafety;
                if (setup == null)
                {
                    return false;
                }
                // If the collection does not implement ITraceCollectionSafety, coll is null and
                // the next line throws, which the catch turns into a false return.
                var coll = setup.TraceCollection as ITraceCollectionSafety;
                // nCount fixes the number of trace column pairs for every row, so all rows have
                // the same width.
                var nCount = coll.Count;
                result.Append(GetTraceTypeLine(coll, nCount) + "\r\n");
                result.Append(GetTraceOverdrivenLine(coll, nCount) + "\r\n");
                result.Append(GetTraceTotalValueLine(coll, nCount, setup) + "\r\n");
                result.Append(GetTraceTotalNoiseFlagLine(coll, nCount) + "\r\n");
                result.Append(GetTraceOthersValueLine(coll, nCount, sub) + "\r\n");
                result.Append(GetTraceOthersNoiseFlagLine(coll, nCount) + "\r\n");
                result.Append(GetNumberTraceValuesLine(coll, nCount) + "\r\n");
                // Worked for two traces: summary rows put the label in column 0 and their values
                // in columns 5 and 7. The header puts Fmin, Fmax, RBW and ServiceName in columns 1
                // to 4, and Value/NoiseFlag in columns 5-6 and 7-8. Each summary value therefore
                // sits above its trace's Value column.
                result.Append(GetTabHeaderLine(setup, nCount) + "\r\n");
                // The row count follows the longest trace, and shorter traces are padded with
                // empty cells. With no traces, or with only others and total elements, no table
                // row is written.
                var nMaxNumberValueElements = GetMaxNumberTraceValues(coll);
                for (var el = 0; el < nMaxNumberValueElements; el++)
                {
                    result.Append(GetTabTraceValueLine(setup, nCount, el) + "\r\n");
                }
                output = result.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Like the other summary rows, the label and three separators are followed, per trace, by
        /// two separators and one cell, so the cell lands under that trace's Value header.
        /// </summary>
        private string GetTraceTypeLine(ITraceCollectionSafety coll, int numberTraces)
        {
            var sLine = "Result Type(s)" + _sep + _sep + _sep;
            for (var i = 0; i < numberTraces; i++)
            {
                sLine += _sep + _sep + CsvDbImportExportValueConverter.GetTraceTypString(coll[i].TraceParams.TraceType);
            }
            return sLine;
        }

        private string DummySeparators()
        {
            return _sep + _sep + _sep + _sep;
        }

        private string GetTraceOverdrivenLine(ITraceCollectionSafety coll, int numberTraces)
        {
            var sLine = "Overdriven" + _sep + _sep + _sep;
            for (var i = 0; i < numberTraces; i++)
            {
                sLine += _sep + _sep + CsvDbImportExportValueConverter.GetYesNoString(coll[i].TraceParams.Overdriven); 
            }
            return sLine;
        }

        /// <summary>
        /// Reads the last element of each trace, the total. A trace with no elements gives index
        /// -1, which throws and fails the whole trace block.
        /// </summary>
        private string GetTraceTotalValueLine(ITraceCollectionSafety coll, int numberTraces, ISubMeasurementSafety sub)
        {
            var sLine = "Total Value " + CsvDbImportExportValueConverter.AddUnitString(sub.SetupSafety.MeasurementUnit) 
                + _sep + _sep + _sep;
            for (var i = 0; i < numberTraces; i++)
            {
                var elCount = coll[i].Count-1;
                sLine += _sep + _sep + CsvDbImportExportValueConverter.WriteValue(coll[i][elCount].TraceValue, _provider);
            }
            return sLine;
        }

        private string GetTraceTotalNoiseFlagLine(ITraceCollectionSafety coll, int numberTraces)
        {
            var sLine = "Total Noise Flag" + _sep + _sep + _sep;
            for (var i = 0; i < numberTraces; i++)
            {
                var elCount = coll[i].Count - 1;
                sLine += _sep + _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(((ITraceValueSafety)coll[i][elCount]).NoiseFlag);
            }
            return sLine;
        }

        /// <summary>
        /// Reads the second-to-last element, the others value, and takes its unit label from
        /// SetupCommon. A trace with fewer than two elements throws here.
        /// </summary>
        private string GetTraceOthersValueLine(ITraceCollectionSafety coll, int numberTraces, ISubMeasurement sub)
        {
            var sLine = "Others Value " + CsvDbImportExportValueConverter.AddUnitString(sub.SetupCommon.MeasurementUnit)
                + _sep + _sep + _sep;
            for (var i = 0; i < numberTraces; i++)
            {
                var elCount = coll[i].Count - 2;
                sLine += _sep + _sep + CsvDbImportExportValueConverter.WriteValue(((ITraceValueSafety)coll[i][elCount]).TraceValue, _provider);
            }
            return sLine;
        }

        /// <summary>
        /// Uses the same Count - 2 element as the others value line, writing its noise flag
        /// instead.
        /// </summary>
        private string GetTraceOthersNoiseFlagLine(ITraceCollectionSafety coll, int numberTraces)
        {
            var sLine = "";
            sLine = "Others Noise Flag" + _sep + _sep + _sep;
            for (var i = 0; i < numberTraces; i++)
            {
                var elCount = coll[i].Count - 2;
                sLine += _sep + _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(((ITraceValueSafety)coll[i][elCount]).NoiseFlag); 
            }
            return sLine;
        }

        private string GetNumberTraceValuesLine(ITraceCollectionSafety coll, int numberTraces)
        {
            var sLine = "";
            sLine = "Number Values" + _sep + _sep + _sep;
            for (var i = 0; i < numberTraces; i++)
            {
                // Count - 2 leaves out the others and total elements, giving the number of table
                // rows this trace fills; for example, Count 5 gives 3.
                sLine += _sep + _sep + (coll[i].Count - 2);  
            }
            return sLine;
        }

        /// <summary>
        /// Only the first trace's block carries the four service columns, because the service row
        /// is indexed by value index alone and is the same for every trace.
        /// </summary>
        private string GetTabHeaderLine(ISubMeasurementSafety sub, int numberTraces)
        {
            var sLine = "";
            var Unit = "[" + CsvDbImportExportValueConverter.GetUnitString(sub.SetupSafety.MeasurementUnit) + "]";
            // The Hz unit text comes from the shared unit flyweight, while the value unit follows
            // the setup's measurement unit.
            var HzUnit = "[" + UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz) + "]";

            sLine = string.Empty;

            for (var i = 0; i < numberTraces; i++)
            {
                sLine += _sep;
                if (i == 0)
                {
                    sLine += "Fmin " + HzUnit + _sep + "Fmax " + HzUnit + _sep + "RBW " + HzUnit + _sep + "ServiceName" + _sep;
                }
                sLine += "Value " + Unit + _sep + "NoiseFlag";
            }
            return sLine;
        }

        /// <summary>
        /// Returns the largest Count - 2 across traces, or 0 for an empty collection; for example,
        /// counts 5 and 3 give 3.
        /// </summary>
        private static int GetMaxNumberTraceValues(ITraceCollectionSafety coll)
        {
            var numberElements = 0;
            var numberTraces = coll.Count;
            for (var traceIndex = 0; traceIndex < numberTraces; traceIndex++)
            {
                var elementsThisTrace = coll[traceIndex].Count - 2;
                if (elementsThisTrace > numberElements)
                {
                    numberElements = elementsThisTrace;
                }
            }
            return numberElements;
        }

        /// <summary>
        /// Builds the table row for value index traceValIndex and keeps the same column count
        /// whether or not each trace has a value at that index.
        /// </summary>
        private string GetTabTraceValueLine(ISubMeasurementSafety spec, int numberTraces, int traceValIndex)
        {
            var line = string.Empty;
            // The table reads TraceCollectionSafety, while the summary rows read the collection
            // obtained by casting TraceCollection.
            var coll = spec.TraceCollectionSafety;
            for (var tr = 0; tr < numberTraces; tr++)
            {
                // The check is against Count - 2, so the others and total elements never reach
                // the table columns of any trace.
                if (traceValIndex < coll[tr].Count - 2)
                {
                    line += _sep;
                    // The service cells are filled only when the first trace has a value at this
                    // index. If the first trace is shorter than another, those cells stay empty
                    // even though later traces have values.
                    if (tr == 0)
                    {
                        line += CsvDbImportExportValueConverter.WriteValue(coll.ServiceInfoList[traceValIndex].Fmin, _provider) + _sep + 
                                CsvDbImportExportValueConverter.WriteValue(coll.ServiceInfoList[traceValIndex].Fmax, _provider) + _sep + 
                                CsvDbImportExportValueConverter.WriteValue(coll.ServiceInfoList[traceValIndex].Rbw, _provider) + _sep +
                                (coll.ServiceInfoList[traceValIndex].ServiceName) + _sep;
                    }
                    // The value is read through ITraceValueBase<float> and the flag through
                    // ITraceValueSafety, so each table element must implement both interfaces or
                    // the cast throws.
                    line += CsvDbImportExportValueConverter.WriteValue(((ITraceValueBase<float>)coll[tr][traceValIndex]).TraceValue, _provider) 
                            + _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(((ITraceValueSafety)(coll[tr][traceValIndex])).NoiseFlag);
                }
                else
                {
                    // The padding keeps the row's columns in step: two separators for value and
                    // flag, plus four for the service columns of the first result type.
                    line += _sep + _sep;
                    if (tr == 0)
                    {
                        line += _sep + _sep + _sep + _sep;
                    }
                }
            }
            return line;
        }
   }
}
