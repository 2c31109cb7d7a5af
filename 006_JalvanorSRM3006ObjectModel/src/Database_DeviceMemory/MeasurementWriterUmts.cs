/*
 * Writes the UMTS-specific parts of a version 1 measurement XML file, as the UMTS variant of
 * MeasurementWriterBase. FillSpecificMeasurementData writes the sub-measurement's settings,
 * FillSpecificTraceHeader the common header of its trace collection, and FillTraceData the trace
 * count followed by each trace with its Tr records. Each method returns false without writing
 * anything when the sub-measurement is not a UMTS one. Numbers are formatted with the version 1
 * number format provider.
 */
using System;
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;
using System.Diagnostics;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Umses aktuelle Daten in ein Dateiformat Version 1 zu schreiben.
    /// </summary>
    internal class MeasurementWriterUmts : MeasurementWriterBase
    {
        public MeasurementWriterUmts(string overviewFilename) : base(overviewFilename) { }

        internal override bool FillSpecificMeasurementData(XmlTextWriter writer, ISubMeasurementTzm sub)
        {
            ISubMeasurementUmtsTzm umts = sub as ISubMeasurementUmtsTzm;
            if (umts == null)
            {
                return false;
            }

            // Element order here is Fcent, averaging, noise cap, Y data, display, PwrFact,
            // PwrMode; a reader must consume them in this same order.
            writer.WriteElementString("Fcent", umts.FrequencyCenter.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            WriteAverageMethod(writer, umts.AvgMethod);
            WriteTimeAverage(writer, umts.TimeAvg);
            WriteNumberAverages(writer, umts.NumberAverage);
            WriteNoiseCapData(writer, umts.NoiseCapFactor, umts.NoiseCap);
            WriteYData(writer, umts.Yref, umts.Yrange);
            WriterDisplay(writer, umts.Display);
            writer.WriteElementString("PwrFact", umts.CorrectionFactor.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("PwrMode", DbReaderWriterHelperVersion1.GetBooleanString(umts.isCorrectionOn));

            return true;
        }

        internal override bool FillSpecificTraceHeader(XmlTextWriter writer, ISubMeasurementTzm sub)
        {
            ISubMeasurementUmtsTzm umts = sub as ISubMeasurementUmtsTzm;
            if (umts == null)
            {
                return false;
            }

            ITraceCollectionUmtsTzm col = umts.TraceCollection;

            // UMTS traces carry only the common header data; no type-specific header values
            // follow.
            WriteTraceCommonData(writer, col.SweepCounter, col.SweepTime, col.AverageProgress);
            return true;
        }

        internal override bool FillTraceData(XmlTextWriter writer, ISubMeasurementTzm sub)
        {
            ISubMeasurementUmtsTzm umts = sub as ISubMeasurementUmtsTzm;
            if (umts == null)
            {
                return false;
            }

            ITraceCollectionUmtsTzm col = umts.TraceCollection;

            // The count is written before the traces so a reader knows how many Trace elements
            // follow.
            WriteNumberTraces(writer, col.Traces.Count);

            foreach(ITraceUmtsTzm trace in col.Traces)
            {
                WriteTrace(writer, trace);
            }


            return true;
        }

        private void WriteTrace(XmlTextWriter writer, ITraceUmtsTzm trace)
        {
            writer.WriteStartElement("Trace");

            // The header carries TraceValues.Count, which gives the number of Tr elements written
            // below it.
            WriteTraceHeaderData(writer, trace.Tracetype, trace.Overdriven, trace.TraceValues.Count);

            foreach (ITraceUmtsValueTzm value in trace.TraceValues)
            {
                WriteTraceValue(writer, value);
            }

            writer.WriteEndElement();
        }

        private void WriteTraceValue(XmlTextWriter writer, ITraceUmtsValueTzm value)
        {
            writer.WriteStartElement("Tr");

            // Each record holds Code, Val and Sel, with Sel written as the helper's boolean
            // string.
            writer.WriteElementString("Code", value.Code.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Val", value.TraceBaseValue.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Sel", DbReaderWriterHelperVersion1.GetBooleanString(value.isSelected));


            writer.WriteEndElement();
        }
    }
}
