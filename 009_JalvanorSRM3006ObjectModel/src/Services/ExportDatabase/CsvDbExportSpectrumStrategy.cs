/*
 * Builds the spectrum-specific text sections of a CSV database export: the setup block, the common
 * trace-collection block, and a table of trace values. Each public method returns false with empty
 * output when the sub-measurement is not an ISubMeasurementSpectrum or when any exception is
 * thrown while building. The separator and format provider are fixed at construction and used for
 * every line.
 */
using System;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    internal class CsvDbExportSpectrumStrategy : ICsvDbModeSpecificExporterStrategy
    {
        /// <summary>
        /// Placed between a label and its value, and between table columns.
        /// </summary>
        private readonly string _sep;
        /// <summary>
        /// Used only for values written through WriteValue; values appended with ToString() or by
        /// plain concatenation do not use it.
        /// </summary>
        private readonly IFormatProvider _provider;

        internal CsvDbExportSpectrumStrategy(string seperator, IFormatProvider provider)
        {
            _sep = seperator;
            _provider = provider;
        }

        /// <summary>
        /// Writes one "label, separator, value" line per setup parameter.
        /// </summary>
        public bool GetSetupModeSpecificCsvOutput(ISubMeasurement sub, out string output)
        {
            // Assigned first, so every false return leaves output empty.
            output = string.Empty;
            var str = new StringBuilder();
            try
            {
                var spec = sub as ISubMeasurementSpectrum;
                if (null == spec)
                    return false;

                str.Append("Fmin [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(spec.SetupSpectrum.Fmin, _provider) + CsvDbImportExportValueConverter.NewLine);
                str.Append("Fmax [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(spec.SetupSpectrum.Fmax, _provider) + CsvDbImportExportValueConverter.NewLine);
                str.Append("RBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(spec.SetupSpectrum.Rbw, _provider) + CsvDbImportExportValueConverter.NewLine);
                str.Append("VBW" + _sep + CsvDbImportExportValueConverter.GetVbwModeString(spec.SetupSpectrum.VbwMode) + CsvDbImportExportValueConverter.NewLine);
                str.Append("VBW [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(spec.SetupSpectrum.Vbw, _provider) + CsvDbImportExportValueConverter.NewLine);
                str.Append("Avg.Method" + _sep + CsvDbImportExportValueConverter.GetAverageMethodString(spec.SetupSpectrum.AveragingMethod.AvgMethod) + CsvDbImportExportValueConverter.NewLine);
                str.Append("Time Avg. [s]" + _sep + spec.SetupSpectrum.AveragingMethod.TimeAvg.ToString() + CsvDbImportExportValueConverter.NewLine);
                str.Append("Navg" + _sep + spec.SetupSpectrum.AveragingMethod.NoOfSamplesForAverage.ToString() + CsvDbImportExportValueConverter.NewLine);
                // The Yref label carries the measurement unit, unlike the fixed units in the other
                // labels.
                str.Append("Yref " + CsvDbImportExportValueConverter.AddUnitString(spec.SetupSpectrum.MeasurementUnit) + _sep + CsvDbImportExportValueConverter.WriteValue(spec.SetupSpectrum.YData.YRef, _provider) + CsvDbImportExportValueConverter.NewLine);
                str.Append("YRange [dB]" + _sep + CsvDbImportExportValueConverter.WriteValue(spec.SetupSpectrum.YData.YRange, _provider) + CsvDbImportExportValueConverter.NewLine);

                output = str.ToString();
                return true;
            }
            catch
            {
                // Any exception discards the partly built text; output stays empty.
                return false;
            }
        }

        /// <summary>
        /// Writes sweep, averaging and frequency-step parameters of the trace collection, one per
        /// line.
        /// </summary>
        public bool GetTraceCommonCsvOutput(ISubMeasurement sub, out string output)
        {
            output = string.Empty;
            var str = new StringBuilder();
            try
            {
                var spec = sub as ISubMeasurementSpectrum;
                if (null == spec)
                    return false;

                str.Append("Sweep Counter" + _sep + spec.TraceCollection.TraceCollectionParams.SweepCounter + CsvDbImportExportValueConverter.NewLine);
                str.Append("Sweep Time [ms]" + _sep + spec.TraceCollection.TraceCollectionParams.SweepTime + CsvDbImportExportValueConverter.NewLine);
                str.Append("Avg Progress [%]" + _sep + spec.TraceCollection.TraceCollectionParams.AverageProgress + CsvDbImportExportValueConverter.NewLine);
                str.Append("No Savg" + _sep + spec.TraceCollectionSpectrum.TraceCollectionParamsSpectrum.NumberSpatialAverages + CsvDbImportExportValueConverter.NewLine);
                str.Append("df [Hz]" + _sep + CsvDbImportExportValueConverter.WriteValue(spec.TraceCollectionSpectrum.TraceCollectionParamsSpectrum.DeltaFrequency, _provider) + CsvDbImportExportValueConverter.NewLine);
                str.Append("Number Used Result Types" + _sep + spec.TraceCollectionSpectrum.Count + CsvDbImportExportValueConverter.NewLine);

                output = str.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Layout: three lines with one cell per trace (type, overdriven, value count), a column
        /// header, then one row per value index up to the longest trace.
        /// </summary>
        public bool GetTraceSpecificCsvOutput(ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, out string output)
        {
            output = string.Empty;
            var str = new StringBuilder();
            try
            {
                var spec = sub as ISubMeasurementSpectrum;
                if (null == spec)
                    return false;
                // Traces are read through TraceCollection cast to ITraceCollectionSpectrum; the
                // method returns false if the cast fails.
                var coll = spec.TraceCollection as ITraceCollectionSpectrum;
                if (null == coll)
                    return false;

                var numberTraces = coll.Count;

                str.Append(GetTraceTypeLine(coll, numberTraces) + CsvDbImportExportValueConverter.NewLine);
                str.Append(GetTraceOverdrivenLine(coll, numberTraces) + CsvDbImportExportValueConverter.NewLine);
                str.Append(GetNumberTraceValuesLine(coll, numberTraces) + CsvDbImportExportValueConverter.NewLine);
                str.Append(GetTabHeaderLine(spec, numberTraces) + CsvDbImportExportValueConverter.NewLine);
                // Row count comes from the longest trace, so shorter traces leave empty cells in
                // the later rows.
                var max = GetMaxNumberTraceValues(coll);
                for (var i = 0; i < max; i++)
                {
                    str.Append(GetTabTraceValueLine(spec, numberTraces, i) + CsvDbImportExportValueConverter.NewLine);
                }

                output = str.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Frequency is Fmin + index × df. Example: Fmin 100, df 10, index 3 gives 130. A trace
        /// with fewer values than index + 1 adds only a separator, which keeps the column positions
        /// aligned.
        /// </summary>
        private string GetTabTraceValueLine(ISubMeasurementSpectrum spec, int numberTraces, int traceValIndex)
        {
            string output;
            var freq = spec.SetupSpectrum.Fmin + traceValIndex * spec.TraceCollectionSpectrum.TraceCollectionParamsSpectrum.DeltaFrequency;
            var coll = spec.TraceCollectionSpectrum;
            output = CsvDbImportExportValueConverter.WriteValue(freq, _provider);
            for (var i = 0; i < numberTraces; i++)
            {
                if (traceValIndex >= coll[i].Count)
                {
                    output = output + _sep;
                }
                else
                {
                    output = output + _sep + CsvDbImportExportValueConverter.WriteValue(coll[i][traceValIndex].TraceValue, _provider);
                }
            }
            return output;
        }

        /// <summary>
        /// Returns 0 when there are no traces, so the table then has a header but no rows.
        /// </summary>
        private int GetMaxNumberTraceValues(ITraceCollectionSpectrum coll)
        {
            var max = 0;
            var numberTraces = coll.Count;
            for (var i = 0; i < numberTraces; i++)
            {
                var nv = coll[i].Count;
                if (nv > max) max = nv;
            }
            return max;
        }

        /// <summary>
        /// The first column is frequency in hertz; every trace column uses the same setup
        /// measurement unit.
        /// </summary>
        private string GetTabHeaderLine(ISubMeasurementSpectrum sub, int numberTraces)
        {
            var output = "Frequency " + CsvDbImportExportValueConverter.AddUnitString(UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz).ToString());
            for (var i = 0; i < numberTraces; i++)
            {
                output = output + _sep + "Value " + CsvDbImportExportValueConverter.AddUnitString(sub.SetupSpectrum.MeasurementUnit);
            }
            return output;
        }

        /// <summary>
        /// Each of these summary lines puts its label first and then one cell per trace, in the
        /// same order as the table columns.
        /// </summary>
        private string GetNumberTraceValuesLine(ITraceCollectionSpectrum coll, int numberTraces)
        {
            var output = "Number Values";
            for (var i = 0; i < numberTraces; i++)
            {
                output = output + _sep + coll[i].Count.ToString();
            }
            return output;
        }

        /// <summary>
        /// Overdriven state is written through GetYesNoString.
        /// </summary>
        private string GetTraceOverdrivenLine(ITraceCollectionSpectrum coll, int numberTraces)
        {
            var output = "Overdriven";
            for (var i = 0; i < numberTraces; i++)
            {
                output = output + _sep + CsvDbImportExportValueConverter.GetYesNoString(coll[i].TraceParams.Overdriven);
            }
            return output;

        }

        /// <summary>
        /// Trace types are written through GetTraceTypString.
        /// </summary>
        private string GetTraceTypeLine(ITraceCollectionSpectrum coll, int numberTraces)
        {
            var output = "Result Type(s)";
            for (var i = 0; i < numberTraces; i++)
            {
                output = output + _sep + CsvDbImportExportValueConverter.GetTraceTypString(coll[i].TraceParams.TraceType);
            }
            return output;
        }
    }
}
