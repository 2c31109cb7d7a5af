/*
 * Turns a condensed-safety sub-measurement into the blocks of a CSV database export. The blocks
 * are the setup values, the sweep counters with a detail table of services per group, and
 * per-trace summary lines followed by a table of regular values. Each public method casts the
 * sub-measurement to ISubMeasurementSafetyCon and returns false with an empty output when the cast
 * fails or any step throws, so a caller should use output only on true. Every line ends in CRLF,
 * and cells are joined by the separator given to the constructor. Per trace, the last entry is
 * read as the Total value, the one before it as the Others value, and all earlier entries as
 * regular values.
 */
using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    internal class CsvDbExportSafetyCondensedStrategy : ICsvDbModeSpecificExporterStrategy
    {
        /// <summary>
        /// Put between every pair of cells. _provider formats every decimal written through
        /// WriteValue, so the separator and decimal mark must differ for the file to parse back.
        /// </summary>
        private readonly string _sep;
        private readonly IFormatProvider _provider;

        internal CsvDbExportSafetyCondensedStrategy(string seperator, IFormatProvider provider)
        {
            _sep = seperator;
            _provider = provider;
        }


        /// <summary>
        /// Writes one label-and-value line per setup setting, in a fixed order. Where a label
        /// carries a unit, the unit stays in the label, so the value cell holds only the number.
        /// </summary>
        public bool GetSetupModeSpecificCsvOutput(ISubMeasurement sub, out string output)
        {
            output = string.Empty;

            var strBuild = new StringBuilder();

            try
            {
                var spec = sub as ISubMeasurementSafetyCon;
                if (spec == null) { return false; }

                // The flag written is the negation of IsOthersValueValid, so the gap flag is set
                // exactly when the Others value is not valid.
                strBuild.Append("IgnoringGaps" + _sep + CsvDbImportExportValueConverter.GetYesNoString(!spec.TraceCollectionSafetyCon.IsOthersValueValid) + "\r\n");
                strBuild.Append("RBW Mode" + _sep + CsvDbImportExportValueConverter.GetRbwModeString(spec.SetupSafetyCon.RbwMode) + "\r\n");
                strBuild.Append("RBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(spec.SetupSafetyCon.Rbw,_provider) + "\r\n");
                strBuild.Append("Avg.Method" + _sep + CsvDbImportExportValueConverter.GetAverageMethodString(spec.SetupSafetyCon.AveragingMethod.AvgMethod) + "\r\n");
                // Time average, Navg and the noise cap factor are whole numbers concatenated with
                // default ToString, as in the other export strategies and as the import reads them.
                strBuild.Append("Time Avg. [s]" + _sep + spec.SetupSafetyCon.AveragingMethod.TimeAvg + "\r\n");
                strBuild.Append("Navg" + _sep + spec.SetupSafetyCon.AveragingMethod.NoOfSamplesForAverage + "\r\n");
                strBuild.Append("kNoiseCapFactor [dB]" + _sep + spec.SetupSafetyCon.NoiseSuppression.NoiseSuppressionRatio + "\r\n");
                strBuild.Append("Noise Cap" + _sep + CsvDbImportExportValueConverter.GetNoiseCapString(spec.SetupSafetyCon.NoiseSuppression.NoiseSuppressionOn) + "\r\n");
                // The unit returned by AddUnitString goes into the Yref label. The unit and the Y
                // data are read through the ISetupCommon view of the setup.
                strBuild.Append("Yref " + CsvDbImportExportValueConverter.AddUnitString(((ISetupCommon)spec.SetupSafetyCon).MeasurementUnit) + _sep + CsvDbImportExportValueConverter.WriteValue(((ISetupCommon)spec.SetupSafetyCon).YData.YRef,_provider) + "\r\n");
                strBuild.Append("YRange [dB]" + _sep + CsvDbImportExportValueConverter.WriteValue(((ISetupCommon)spec.SetupSafetyCon).YData.YRange,_provider) + "\r\n");
                strBuild.Append("DispCond" + _sep + CsvDbImportExportValueConverter.GetDisplayConditionString(spec.SetupSafetyCon.MeasurementResolution) + "\r\n");
                strBuild.Append("Display" + _sep + CsvDbImportExportValueConverter.GetDisplayString(spec.SetupSafetyCon.DisplayType) + "\r\n");

                output = strBuild.ToString();

                return (true);
            }
            catch { return (false); }
        }

        /// <summary>
        /// First cell of the detail table header row, placed ahead of the service columns.
        /// </summary>
        private const string _headerDetail = "DETAIL";
        /// <summary>
        /// Writes the sweep counter, sweep time, average progress and spatial-average count, then
        /// the service detail table, then the number of traces. If the detail table fails, the
        /// whole method returns false and none of its lines are kept.
        /// </summary>
        public bool GetTraceCommonCsvOutput(ISubMeasurement sub, out string output)
        {
            output = string.Empty;

            var strBuild = new StringBuilder();

            try
            {
                var spec = sub as ISubMeasurementSafetyCon;
                if (spec == null) { return false; }

                strBuild.Append("Sweep Counter" + _sep + spec.TraceCollectionSafetyCon.TraceCollectionParamsSafetyCon.SweepCounter + "\r\n");
                // Sweep time and average progress are read from the generic TraceCollection
                // parameters; sweep counter and spatial averages come from the safety-specific
                // parameters.
                strBuild.Append("Sweep Time [ms]" + _sep + spec.TraceCollection.TraceCollectionParams.SweepTime + "\r\n");
                strBuild.Append("Avg Progress [%]" + _sep + spec.TraceCollection.TraceCollectionParams.AverageProgress + "\r\n");

                strBuild.Append("No Savg" + _sep + spec.TraceCollectionSafetyCon.TraceCollectionParamsSafetyCon.NumberSpatialAverages + "\r\n");

                string tmp = string.Empty;
                if (!this.GetSafetyDetailOutput(spec, out tmp)) { return (false); }
                strBuild.Append(tmp);
                strBuild.Append("Number Used Result Types" + _sep + spec.TraceCollectionSafetyCon.Count + "\r\n");

                output = strBuild.ToString();

                return (true);
            }
            catch { return (false); }
        }

        /// <summary>
        /// Writes the header row, then makes one pass for each regular-value index up to the
        /// longest trace. Each pass adds the service rows found for that index.
        /// </summary>
        private bool GetSafetyDetailOutput(ISubMeasurementSafetyCon sub, out string output)
        {
            output = string.Empty;

            try
            {
                if (sub == null) { return (false); }

                var strBuild = new StringBuilder();

                strBuild.Append(this.GetSafetyDetailHeaderOutput(sub));

                ITraceCollectionSafetyCon coll = sub.TraceCollectionSafetyCon;
                int numTraces = coll.Count;

                // For example, traces with 5 and 3 entries give 3 and 1 regular values, so 3
                // passes are made.
                int maxNumValues = GetMaxNumberTraceValues(coll);
                for (int indTraceVal = 0; indTraceVal < maxNumValues; indTraceVal++)
                {
                    strBuild.Append(this.GetSafetyDetailValueOutput(sub, numTraces, indTraceVal));
                }

                output = strBuild.ToString();
                return (true);
            }
            catch { return (false); }
        }

        private string GetSafetyDetailHeaderOutput(ISubMeasurementSafetyCon sub)
        {
            string pStr;

            pStr = _headerDetail
                            + _sep + "Service Name"
                            + _sep + "RBW"
                            + _sep + "FMin"
                            + _sep + "FMax"
                            + _sep + "Group Index"
                            + "\r\n";
            return (pStr);
        }

        /// <summary>
        /// Only trace 0 writes service rows. Its entry at traceValIndex supplies a group name, and
        /// the services listed under that name are written one per row: name, RBW, FMin, FMax and
        /// group index. Each row starts with an empty cell under the DETAIL heading. A trace whose
        /// entry count is at or below traceValIndex adds six separators instead, with no line end.
        /// </summary>
        private string GetSafetyDetailValueOutput(ISubMeasurementSafetyCon spec, int numberTraces, int traceValIndex)
        {
            string pStr = string.Empty;
            ITraceCollectionSafetyCon coll = spec.TraceCollectionSafetyCon;
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                if (traceValIndex >= coll[indTrace].Count)
                {
                    pStr = pStr + _sep + _sep + _sep + _sep + _sep + _sep;
                }
                else
                {
                    string serviceIndex = ((ITraceValueSafetyCon)coll[indTrace][traceValIndex]).GroupName;
                    var list = coll.getServices(serviceIndex);
                    if (list.Count > 0 && indTrace == 0)
                    {
                        for (int iServ = 0; iServ < list.Count; iServ++)
                        {
                            pStr = pStr
                                        + _sep + list[iServ].ServiceInfo.ServiceName
                                        + _sep + CsvDbImportExportValueConverter.WriteValue(list[iServ].ServiceInfo.Rbw,_provider)
                                        + _sep + CsvDbImportExportValueConverter.WriteValue(list[iServ].ServiceInfo.Fmin,_provider)
                                        + _sep + CsvDbImportExportValueConverter.WriteValue(list[iServ].ServiceInfo.Fmax,_provider)
                                        + _sep + list[iServ].GroupIndex
                                        + "\r\n";
                        }
                    }
                }
            }
            return (pStr);
        }

        /// <summary>
        /// Writes seven summary lines, each with a label followed by one cell pair per trace. Then
        /// it writes the table header and one table row per regular-value index, up to the longest
        /// trace.
        /// </summary>
        public bool GetTraceSpecificCsvOutput(ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, out string output)
        {
            output = string.Empty;

            var strBuild = new StringBuilder();

            try
            {
                var spec = sub as ISubMeasurementSafetyCon;
                if (spec == null) { return (false); }

                // Here the collection comes from TraceCollection cast to the safety type. A
                // collection of any other type makes the method return false.
                var coll = spec.TraceCollection as ITraceCollectionSafetyCon;
                if (coll == null) { return (false); }

                int numTraces = coll.Count;

                strBuild.Append(this.GetTraceTypeLine(coll, numTraces) + "\r\n");
                strBuild.Append(this.GetTraceOverdrivenLine(coll, numTraces) + "\r\n");

                strBuild.Append(this.GetTraceTotalValueLine(coll, numTraces, sub) + "\r\n");
                strBuild.Append(this.GetTraceTotalNoiseFlagLine(coll, numTraces) + "\r\n");

                strBuild.Append(this.GetTraceOthersValueLine(coll, numTraces, sub) + "\r\n");
                strBuild.Append(this.GetTraceOthersNoiseFlagLine(coll, numTraces) + "\r\n");

                strBuild.Append(this.GetNumberTraceValuesLine(coll, numTraces) + "\r\n");

                strBuild.Append(this.GetTabHeaderLine(spec, numTraces) + "\r\n");

                int maxNumValues = GetMaxNumberTraceValues(coll);
                for (int indTraceVal = 0; indTraceVal < maxNumValues; indTraceVal++)
                {
                    strBuild.Append(this.GetTabTraceValueLine(spec, numTraces, indTraceVal) + "\r\n");
                }

                output = strBuild.ToString();

                return (true);
            }
            catch { return (false); }
        }

        /// <summary>
        /// Each trace adds two separators, which leaves an empty cell before its type string.
        /// </summary>
        private string GetTraceTypeLine(ITraceCollectionSafetyCon coll, int numberTraces)
        {
            string pStr = "";
            pStr = "Result Type(s)";
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                pStr = pStr + _sep + _sep + CsvDbImportExportValueConverter.GetTraceTypString(coll[indTrace].TraceParams.TraceType);
            }
            return (pStr);
        }

        private string DummySeparators()
        {
            string pStr = _sep;
            return (pStr);
        }

        private string GetTraceOverdrivenLine(ITraceCollectionSafetyCon coll, int numberTraces)
        {
            string pStr = "Overdriven";
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                pStr = pStr + _sep + _sep + CsvDbImportExportValueConverter.GetYesNoString(coll[indTrace].TraceParams.Overdriven);
            }
            return (pStr);
        }

        /// <summary>
        /// Count - 1 is each trace's last entry, which holds the Total value. The label carries the
        /// unit from AddUnitString.
        /// </summary>
        private string GetTraceTotalValueLine(ITraceCollectionSafetyCon coll, int numberTraces, ISubMeasurement sub)
        {
            string pStr = "";
            pStr = "Total Value " + CsvDbImportExportValueConverter.AddUnitString(sub.SetupCommon.MeasurementUnit);
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                int indVal = coll[indTrace].Count - 1;
                pStr = pStr + _sep + _sep + CsvDbImportExportValueConverter.WriteValue(coll[indTrace][indVal].TraceValue,_provider);
            }
            return (pStr);
        }

        private string GetTraceTotalNoiseFlagLine(ITraceCollectionSafetyCon coll, int numberTraces)
        {
            string pStr = "";
            pStr = "Total Noise Flag";
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                int indVal = coll[indTrace].Count - 1;
                pStr = pStr + _sep + _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(((ITraceValueSafetyCon)coll[indTrace][indVal]).NoiseFlag);
            }
            return (pStr);
        }

        /// <summary>
        /// Count - 2 is the entry just before Total, which holds the Others value.
        /// </summary>
        private string GetTraceOthersValueLine(ITraceCollectionSafetyCon coll, int numberTraces, ISubMeasurement sub)
        {
            string pStr = "";
            pStr = "Others Value " + CsvDbImportExportValueConverter.AddUnitString(sub.SetupCommon.MeasurementUnit);
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                int indVal = coll[indTrace].Count - 2;
                pStr = pStr + _sep + _sep + CsvDbImportExportValueConverter.WriteValue(coll[indTrace][indVal].TraceValue,_provider);
            }
            return (pStr);
        }

        private string GetTraceOthersNoiseFlagLine(ITraceCollectionSafetyCon coll, int numberTraces)
        {
            string pStr = "Others Noise Flag";
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                int indVal = coll[indTrace].Count - 2;
                pStr = pStr + _sep + _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(((ITraceValueSafetyCon)coll[indTrace][indVal]).NoiseFlag);
            }
            return (pStr);
        }

        /// <summary>
        /// Leaves out the Others and Total entries; for example, a trace with 12 entries reports 10
        /// values.
        /// </summary>
        private string GetNumberTraceValuesLine(ITraceCollectionSafetyCon coll, int numberTraces)
        {
            string pStr = "";
            pStr = "Number Values";
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                pStr = pStr + _sep + _sep + (coll[indTrace].Count - 2);
            }
            return (pStr);
        }

        /// <summary>
        /// Trace 0's block has a display-condition cell and a GroupName column; later traces start
        /// with an empty cell. With ";" as separator, two traces give D;GroupName;Value
        /// [u];NoiseFlag;;Value [u];NoiseFlag, where D is the display condition and u is the unit.
        /// </summary>
        private string GetTabHeaderLine(ISubMeasurementSafetyCon sub, int numberTraces)
        {
            string pStr;
            string unit = "[" + CsvDbImportExportValueConverter.GetUnitString(sub.SetupSafetyCon.MeasurementUnit) + "]";

            pStr = string.Empty;
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                if (indTrace == 0) { pStr = pStr + CsvDbImportExportValueConverter.GetDisplayConditionString(sub.SetupSafetyCon.MeasurementResolution) + _sep; } else { pStr += _sep; }
                if (indTrace == 0) { pStr = pStr + "GroupName" + _sep; }
                pStr = pStr + "Value " + unit 
                            + _sep + "NoiseFlag";
            }
            return (pStr);
        }

        /// <summary>
        /// Returns the regular-value count of the longest trace, which is Count - 2 for each trace.
        /// An empty collection gives 0, so no table rows are written.
        /// </summary>
        private static int GetMaxNumberTraceValues(ITraceCollectionSafetyCon coll)
        {
            int length = 0;
            int numberTraces = coll.Count;
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                int tmp = coll[indTrace].Count - 2;
                if (tmp > length) { length = tmp; }
            }
            return (length);
        }

        /// <summary>
        /// Row cells follow the header layout. For trace 0 there is an empty cell under the
        /// display-condition heading, then group name, value and noise flag. For each later trace
        /// there is an empty cell, then value and noise flag.
        /// </summary>
        private string GetTabTraceValueLine(ISubMeasurementSafetyCon spec, int numberTraces, int traceValIndex)
        {
            string pStr = string.Empty;
            ITraceCollectionSafetyCon coll = spec.TraceCollectionSafetyCon;

            // note: titles must be written prior
            for (int indTrace = 0; indTrace < numberTraces; indTrace++)
            {
                // The bound is Count - 2, so a shorter trace's Others and Total entries are not
                // printed as regular values.
                if (traceValIndex >= coll[indTrace].Count - 2)
                {
                    // The first trace block also has the GroupName column.
                    pStr = pStr + _sep + _sep;
                    if (indTrace == 0) { pStr += _sep; }
                }
                else
                {
                    // The leading separator ends the previous trace's cells and leaves the next
                    // cell empty.
                    pStr = pStr 
                                + _sep;
                    if (indTrace == 0)  { pStr = pStr 
                            + ((ITraceValueSafetyCon)coll[indTrace][traceValIndex]).GroupName + _sep; }
                    pStr = pStr 
                            + CsvDbImportExportValueConverter.WriteValue(coll[indTrace][traceValIndex].TraceValue,_provider)
                            + _sep + CsvDbImportExportValueConverter.GetNoiseFlagString(((ITraceValueSafetyCon)coll[indTrace][traceValIndex]).NoiseFlag);
                }
            }
            return (pStr);
        }
    }
}
