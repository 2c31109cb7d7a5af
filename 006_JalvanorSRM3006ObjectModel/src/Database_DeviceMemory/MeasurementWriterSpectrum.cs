/*
 * Writes the spectrum-specific parts of a measurement as XML elements, using the shared helpers of
 * MeasurementWriterBase. Each of the three overrides first checks that the sub-measurement is a
 * spectrum measurement; if it is not, it returns false without writing anything. One override
 * writes the measurement settings, one writes the trace-collection header, and one writes the
 * number of traces followed by each trace with its values. Numbers are formatted with a shared
 * format provider instead of the current culture.
 */
using System;
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    class MeasurementWriterSpectrum:MeasurementWriterBase
    {
        #region Ctors

        public MeasurementWriterSpectrum(string overviewFilename)
            : base(overviewFilename)
        {
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Writes the settings in a fixed order: Fmin, Fmax, RBW, VbwMode, Vbw, the averaging
        /// fields, and then the Y reference and range. Changing that order changes the element
        /// order in the output.
        /// </summary>
        internal override bool FillSpecificMeasurementData(XmlTextWriter writer, Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ISubMeasurementTzm sub)
        {
            ISubMeasurementSpectrumTzm spectrumSub = sub as ISubMeasurementSpectrumTzm;

            // The false return tells the caller that this writer cannot handle the
            // sub-measurement. The cast comes before any write, so no partial elements are left in
            // the output.
            if (spectrumSub == null)
                return false;
            
            writer.WriteElementString("Fmin", spectrumSub.FrequencyMin.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Fmax", spectrumSub.FrequencyMax.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));

            WriteRbw(writer, spectrumSub.Rbw);

            writer.WriteElementString("VbwMode", DbReaderWriterHelperVersion1.GetVbwModeString(spectrumSub.Vbwmode));
            writer.WriteElementString("Vbw", spectrumSub.Vbw.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));

            WriteAverageMethod(writer, spectrumSub.AvgMethod);
            WriteTimeAverage(writer, spectrumSub.TimeAvg);
            WriteNumberAverages(writer, spectrumSub.NumberAverage);

            WriteYData(writer, spectrumSub.Yref, spectrumSub.Yrange);

            return true;
        }

        internal override bool FillSpecificTraceHeader(XmlTextWriter writer, Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ISubMeasurementTzm sub)
        {
            ISubMeasurementSpectrumTzm spectrumSub = sub as ISubMeasurementSpectrumTzm;

            if (spectrumSub == null)
                return false;
    
            ITraceCollectionSpectrumTzm collection = spectrumSub.TraceCollection;

            // The header holds the sweep data shared with other writers, then the spatial averages
            // count, then the frequency step as a Df element.
            WriteTraceCommonData(writer, collection.SweepCounter, collection.SweepTime, collection.AverageProgress);
            WriteNumberSpatialAverages(writer, collection.NumberSpatialAverages);

            writer.WriteElementString("Df", collection.DeltaFrequency.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            
            return true;
        }

        internal override bool FillTraceData(XmlTextWriter writer, Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.ISubMeasurementTzm sub)
        {
            ISubMeasurementSpectrumTzm spectrumSub = sub as ISubMeasurementSpectrumTzm;

            if (spectrumSub == null)
                return false; 
            ITraceCollectionSpectrumTzm collection = spectrumSub.TraceCollection;

            // The trace count is written before the traces, so a reader can know how many Trace
            // elements follow.
            WriteNumberTraces(writer, collection.Traces.Count);

            foreach (ITraceSpectrumTzm trace in collection.Traces)
            {
                WriteTrace(writer, trace);
            }

            return true;
        }

        /// <summary>
        /// Each trace becomes a Trace element. Its header data, including the number of values,
        /// comes before the values. A trace with 3 values gives a header followed by three Tr
        /// elements, and all of them are closed by the one WriteEndElement.
        /// </summary>
        private void WriteTrace(XmlTextWriter writer, ITraceSpectrumTzm trace)
        {
            writer.WriteStartElement("Trace");

            WriteTraceHeaderData(writer, trace.Tracetype, trace.Overdriven, trace.TraceValues.Count);

            foreach (ITraceSpectrumValueTzm value in trace.TraceValues)
            {
                WriteTraceValue(writer, value);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Each value is wrapped as Tr containing a single Val element with the formatted number.
        /// </summary>
        private void WriteTraceValue(XmlTextWriter writer, ITraceSpectrumValueTzm value)
        {
            writer.WriteStartElement("Tr");
            writer.WriteElementString("Val", value.TraceBaseValue.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteEndElement();
        }

        #endregion
    }
}
