using System.Linq;
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Reads version-1 XML data for Spectrum measurements only; any other measurement type is
    /// refused by CheckDatasetType.
    /// </summary>
    internal class MeasurementReaderVersion1Spectrum : MeasurementReaderVersion1Base
    {
        /// <summary>
        /// IMeasurementReader
        /// Is it possible to read the type in the object!
        /// </summary>
        /// <param name="type">MeasurementTypeTzm</param>
        /// <returns>true if type matches Spectrum</returns>
        protected override bool CheckDatasetType(MeasurementTypeTzm type)
        {
            switch (type)
            {
                case MeasurementTypeTzm.Spectrum: return true;
                default: return false;
            }
        }


        /// <summary>
        /// Read all general tzm data to object.
        /// </summary>
        /// <param name="reader">xml reader</param>
        /// <param name="measurement">MeasurementTypeTzm to be read into</param>
        /// <returns>true</returns>
        internal override bool ReadSpecificMeasurementData(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            if (reader == null)
            {
                return false;
            }

            ISubMeasurementSpectrumTzm measurementSpectrum = measurement as ISubMeasurementSpectrumTzm;

            if (measurementSpectrum == null)
            {
                return false;
            }

            // Reading Fmin
            string fminStr = reader.ReadElementString("Fmin");

            double fmin;
            if (!double.TryParse(fminStr,
                DatabaseBaseVersion1FormatProviders.NumberStyle,
                DatabaseBaseVersion1FormatProviders.NumberFormatProvider,
                out fmin))
            {
                return false;
            }

            // Reading Fmax
            string fmaxStr = reader.ReadElementString("Fmax");

            double fmax;
            if (!double.TryParse(fmaxStr,
                DatabaseBaseVersion1FormatProviders.NumberStyle,
                DatabaseBaseVersion1FormatProviders.NumberFormatProvider,
                out fmax))
            {
                return false;
            }

            // Reading Rbw by calling
            double rbw;
            if (!this.ReadRbw(reader, out rbw))
            {
                return false;
            }

            // Reading VbwMode
            string vbwModeStr = reader.ReadElementString("VbwMode");
            // The VBW mode string is converted with no success check, so its value is never
            // rejected here.
            OnOff OnOffVbwMode = DbReaderWriterHelperVersion1.GetVbwModeOutOfString(vbwModeStr);

            // Reading Vbw
            string vbwStr = reader.ReadElementString("Vbw");
            double vbw;
            if (!double.TryParse(vbwStr,
                DatabaseBaseVersion1FormatProviders.NumberStyle,
                DatabaseBaseVersion1FormatProviders.NumberFormatProvider,
                out vbw))
            {
                return false;
            }

            // Reading AvgMethod by calling
            AvgMethod avgMethod;
            if (!this.ReadAverageMehod(reader, out avgMethod))
            {
                return false;
            }

            // Reading TimeAverage
            int timeAverage;
            if (!this.ReadTimeAverage(reader, out timeAverage))
            {
                return false;
            }

            // Reading NumberAverage
            int numberAverage;
            if (!this.ReadNumberAverage(reader, out numberAverage))
            {
                return false;
            }

            IYDataTzm yData;
            if (!this.ReadYData(reader, out yData))
            {
                return false;
            }

            // Set common values
            if (!measurementSpectrum.TrySetFrequencyRange(fmin, fmax))
            {
                return false;
            }

            if (!measurementSpectrum.TrySetRbw(rbw))
            {
                return false;
            }

            if (!measurementSpectrum.TrySetVbw(OnOffVbwMode, vbw))
            {
                return false;
            }

            if (!measurementSpectrum.TrySetAveraging(avgMethod, timeAverage, numberAverage))
            {
                return false;
            }
            
            if (!measurementSpectrum.TrySetYData(yData.Yref, yData.Yrange))
            {
                return false;
            }

            // Everything went well
            return true;
        }

        /// <summary>
        /// Read all trace header data to object without putting the whole trace in the measurement.
        /// </summary>
        /// <param name="reader">xml reader</param>
        /// <param name="measurement">MeasurementTypeTzm to be read into</param>
        /// <returns>true</returns>
        internal override bool ReadSpecificTraceHeader(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            if (reader == null)
            {
                return false;
            }

            ISubMeasurementSpectrumTzm measurementSpectrum = measurement as ISubMeasurementSpectrumTzm;

            if (measurementSpectrum == null)
            {
                return false;
            }

            ITraceCollectionSpectrumTzm traceCollection = measurementSpectrum.TraceCollection;

            uint sweepCounter;
            long sweepTime, averageProgress;
            if (!this.ReadTraceCommonData(reader, out sweepCounter, out sweepTime, out averageProgress))
            {
                return false;
            }

            long numberSpatialAverages;
            if (!this.ReadNumberSpatialAverages(reader, out numberSpatialAverages))
            {
                return false;
            }

            // Getting df
            string df = reader.ReadElementString("Df");

            double deltaF;
            if (!double.TryParse(df,
                DatabaseBaseVersion1FormatProviders.NumberStyle,
                DatabaseBaseVersion1FormatProviders.NumberFormatProvider,
                out deltaF))
            {
                return false;
            }

            // Try to set all the read data or return false
            traceCollection.SweepCounter = (uint)sweepCounter;
            traceCollection.SweepTime = sweepTime;
            traceCollection.AverageProgress = averageProgress;
            // The sweep values above are assigned directly; only spatial averages and delta
            // frequency can refuse the read data.
            if (!traceCollection.TrySetNumberSpatialAverages(numberSpatialAverages))
            {
                return false;
            }

            if (!traceCollection.TrySetDeltaFrequency(deltaF))
            {
                return false;
            }

            // Everything went well.
            return true;
        }

        /// <summary>
        /// Read a trace from xml structure.
        /// </summary>
        /// <param name="reader">xml reader</param>
        /// <param name="measurement">Measurement to read from</param>
        /// <returns>true</returns>
        internal override bool ReadTrace(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            ISubMeasurementSpectrumTzm measurementSpectrum = measurement as ISubMeasurementSpectrumTzm;

            if (measurementSpectrum == null)
            {
                return false;
            }

            // Start reading the trace
            reader.ReadStartElement("Trace");

            // The trace header will be read
            TraceType traceType;
            bool isOnlyMarkerTrace;
            int numberOfValues;
            if (!this.ReadTraceHeaderData(reader, out traceType, out isOnlyMarkerTrace, out numberOfValues))
            {
                return false;
            }

            // Create new trace
            ITraceSpectrumTzm newTrace = new TraceSpectrumTzm(traceType, isOnlyMarkerTrace);


            // Add new trace fo trace collection
            measurementSpectrum.TraceCollection.AddTrace(newTrace);
            
            // The correct number of values will be obtained from file and added to the trace
            for (int i = 0; i < numberOfValues; i++)
            {
                ITraceSpectrumValueTzm newValue;

                if (!this.ReadTraceValue(reader, out newValue))
                {
                    return false;
                }

                // Add value to trace
                if (!newTrace.TryAddValue(newValue))
                {
                    return false;
                }
            }

            // Read Ending
            reader.ReadEndElement();

            // Everything went well
            return true;
        }

        /// <summary>
        /// Read one trace value.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private bool ReadTraceValue(XmlTextReader reader, out ITraceSpectrumValueTzm value)
        {
            // Read Start
            reader.ReadStartElement("Tr");

            // Init value
            value = null;
            
            // Read value
            string valueStr = reader.ReadElementString("Val");

            // Try parse it into float
            float valueFloat;
            if (!float.TryParse(valueStr,
                DatabaseBaseVersion1FormatProviders.NumberStyle,
                DatabaseBaseVersion1FormatProviders.NumberFormatProvider,
                out valueFloat))
            {
                return false;
            }
            
            // Init newly created value 
            value = new TraceSpectrumValueTzm(valueFloat);
            
            // End reading value element
            reader.ReadEndElement();

            // Return success
            return true;
        }


    }
}
