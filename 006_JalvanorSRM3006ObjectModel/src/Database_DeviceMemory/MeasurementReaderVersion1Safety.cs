/*
 * Reads the Safety-specific parts of a version 1 measurement XML file into the object model, as
 * the Safety variant of MeasurementReaderVersion1Base. ReadSpecificMeasurementData fills a Safety
 * sub-measurement's settings, ReadSpecificTraceHeader fills the header of its trace collection,
 * and ReadTrace builds one trace with its records and adds it to that collection. Each method
 * consumes elements with an XmlTextReader in a fixed order, so the file must list the elements in
 * exactly that order. Each method returns false on the first element that cannot be read or the
 * first value that is refused.
 */
using System.Xml;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using System.Diagnostics;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Shared elements such as Rbw, averaging, noise cap, Y data, display and the common trace
    /// header are read through base-class helpers; this class only supplies the Safety-specific
    /// element sequences and the places where their values are stored.
    /// </summary>
    internal class MeasurementReaderVersion1Safety : MeasurementReaderVersion1Base
    {
        #region overload measurement

        /// <summary>
        /// Gets a boolean which tells if a dataset can be read by this version of MeasurementReader
        /// </summary>
        /// <param name="type">the type of the measurement</param>
        /// <returns>true if it can read a undataset; otherwise false</returns>
        protected override bool CheckDatasetType(MeasurementTypeTzm type)
        {
            // Only MeasurementTypeTzm.Safety yields true; every other measurement type is reported
            // as unreadable by this reader.
            if (type == MeasurementTypeTzm.Safety)
                return true;
            else
                return false;
        }

        internal override bool ReadSpecificMeasurementData(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            if (reader == null)
                return false;

            // A sub-measurement of any other kind is refused with false before any element is
            // consumed.
            ISubMeasurementSafetyTzm sub = measurement as ISubMeasurementSafetyTzm;
            if (sub == null)
            {
                return false;
            }

            //IgGaps
            string IgGaps = reader.ReadElementString("IgGaps");

            // IgGaps is read as text and then turned into a boolean by the version 1 helper;
            // ReadElementString throws if the next element is not named IgGaps.
            bool gapValue = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(IgGaps);

            //RbwMode
            string RbwMode = reader.ReadElementString("RbwMode");

            RbwModes mode = DbReaderWriterHelperVersion1.GetRbwModeOutOfString(RbwMode);

            //Rbw
            double rbw;
            // From here the base-class helpers read Rbw, averaging method, time and number
            // averages, noise cap and Y data in turn; any failure returns false at once and leaves
            // the reader part-way through the element list.
            if (!ReadRbw(reader, out rbw))
            {
                return false;
            }

            AvgMethod method;

            if (!ReadAverageMehod(reader, out method))
            {
                return false;
            }

            int timeAverage;
            if (!ReadTimeAverage(reader, out timeAverage))
            {
                return false;
            }

            int numberAverage;
            if (!ReadNumberAverage(reader, out numberAverage))
            {
                return false;
            }

            int noiseCapFactor;
            bool noiseCapOn;
            if (!ReadNoiseCapData(reader, out noiseCapFactor, out noiseCapOn))
            {
                return false;
            }

            IYDataTzm ydata;
            if (!ReadYData(reader, out ydata))
            {
                return false;
            }

            //DispCond
            string DispCond = reader.ReadElementString("DispCond");

            // DispCond sits after the Y data and before the display element, matching the order
            // the file is expected to hold.
            DisplayConditions cond = DbReaderWriterHelperVersion1.GetDisplayConditionOutOfString(DispCond);

            DisplayType display;

            if (!ReadDisplay(reader, out display))
            {
                return false;
            }

            //Setting

            sub.IgnoringGaps = gapValue;
            // Nothing is stored in sub until every element has been read. IgnoringGaps and RbwMode
            // are assigned directly, while the later values go through TrySet methods; the first
            // refused value returns false and leaves the settings made before it in place.
            sub.RbwMode = mode;

            if (!sub.TrySetRbw(rbw))
            {
                return false;
            }

            if (!sub.TrySetAveraging(method, timeAverage, numberAverage))
            {
                return false;
            }

            if (!sub.TrySetNoiseCap(noiseCapFactor, noiseCapOn))
            {
                return false;
            }

            // Only Yref and Yrange of the read Y data are passed on to the sub-measurement.
            if (!sub.TrySetYData(ydata.Yref, ydata.Yrange))
            {
                return false;
            }

            sub.DisplayCondition = cond;
            sub.Display = display;

            return true;
        }

        #endregion

        #region overload trace

        internal override bool ReadSpecificTraceHeader(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            if (reader == null)
                return false;

            ISubMeasurementSafetyTzm m = measurement as ISubMeasurementSafetyTzm;
            if (m == null)
            {
                return false;
            }

            // The measurement's own trace collection is taken up front so the header values are
            // stored directly on it.
            ITraceCollectionSafetyTzm col = m.TraceCollection;

            //common data
            uint timeCounter;
            long sweepTime;
            long averageProgress;
            // Common header data (sweep counter, sweep time, average progress) come first in the
            // file, followed by the Safety-only number of spatial averages.
            if (!ReadTraceCommonData(reader, out timeCounter, out sweepTime, out averageProgress))
            {
                return false;
            }

            //specific data
            long numberSpatialAverages;
            if (!ReadNumberSpatialAverages(reader, out numberSpatialAverages))
            {
                return false;
            }

            //set the data

            col.SweepCounter = timeCounter;
            col.SweepTime = sweepTime;
            col.AverageProgress = averageProgress;

            // Counter, time and progress are assigned before the spatial average count is checked,
            // so a refused count still leaves them set on the collection.
            if (!col.TrySetNumberSpatialAverages(numberSpatialAverages))
            {
                return false;
            }

            return true;
        }



        internal override bool ReadTrace(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            ISubMeasurementSafetyTzm m = measurement as ISubMeasurementSafetyTzm;
            if (m == null)
            {
                return false;
            }

            // ReadStartElement moves into the Trace element; ReadEndElement at the end expects its
            // closing tag, so every record inside must have been consumed first.
            reader.ReadStartElement("Trace");


            TraceType tracetype;
            bool overdriven;
            int numberOfTraceRecords;
            // The header supplies the trace type, the overdrive flag and the record count that
            // bounds the loop below.
            if (!ReadTraceHeaderData(reader, out tracetype, out overdriven, out numberOfTraceRecords))
            {
                return false;
            }
            //here our header data wll be filled
            float totalVal;
            NoiseFlagsTzm totalNoiseFlag;
            float otherVal;
            NoiseFlagsTzm othersNoiseFlag;

            if (!ReadSpecificTraceHeaderData(reader, out totalVal, out totalNoiseFlag, out otherVal, out othersNoiseFlag))
            {
                return false;
            }

            // The trace is created from the header, given its total and others values, and added
            // to the collection before its records are read; the records are then added to that
            // same object.
            ITraceSafetyTzm trace = new TraceSafetyTzm(tracetype, overdriven);

            if (!trace.TrySetTotalValue(totalVal, totalNoiseFlag))
            {
                return false;
            }
            if (!trace.TrySetOthersValue(otherVal, othersNoiseFlag))
            {
                return false;
            }

            m.TraceCollection.AddTrace(trace);

            // Example: a record count of 3 reads three Tr elements; a count of 0 reads none and
            // goes straight to the closing Trace tag.
            for (int n = 0; n < numberOfTraceRecords; n++)
            {
                ITraceSafetyValueTzm value;

                if (!ReadTraceValue(reader, out value))
                {
                    return false;
                }

                if (!trace.TryAddValue(value))
                {
                    return false;
                }
            }

            reader.ReadEndElement();

            return true;
        }


        private bool ReadSpecificTraceHeaderData(XmlTextReader reader, out float totalVal, out NoiseFlagsTzm totalNoiseFlag, out float othersVal, out NoiseFlagsTzm othersNoiseFlag)
        {
            // othersVal and othersNoiseFlag get defaults because an out parameter must be assigned
            // before the early return taken when the total data fails; totalVal and totalNoiseFlag
            // are assigned by that call itself.
            othersVal = 0;
            othersNoiseFlag = NoiseFlagsTzm.Unchecked;

            //total data
            if (!ReadValueNoiseFlagData(reader, "Total", "TotNoiseFl", out totalVal, out totalNoiseFlag))
            {
                return false;
            }

            //other data
            if (!ReadValueNoiseFlagData(reader, "Others", "OthNoiseFl", out othersVal, out othersNoiseFlag))
            {
                return false;
            }

            return true;
        }

        private bool ReadTraceValue(XmlTextReader reader, out ITraceSafetyValueTzm value)
        {
            reader.ReadStartElement("Tr");
            // value starts as null so every early false return hands the caller null.
            value = null;

            //totalvalue&Noiseflag
            float calcVal;
            NoiseFlagsTzm noiseFlag;
            // Each Tr record holds Val with NF, then ServName, Rbw, Fmin and Fmax, in this order.
            if (!ReadValueNoiseFlagData(reader, "Val", "NF", out calcVal, out noiseFlag))
            {
                return false;
            }

            //Servicename
            string serviceName = reader.ReadElementString("ServName");

            //rbw
            string Rbw = reader.ReadElementString("Rbw");
            double rbw;
            // Rbw, Fmin and Fmax are parsed with the version 1 number style and format provider,
            // the same provider the writers use for ToString; text that does not parse returns
            // false with the reader still inside the Tr element.
            if (!double.TryParse(Rbw, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out rbw))
            {
                return false;
            }

            //fmin
            string Fmin = reader.ReadElementString("Fmin");
            double fMin;
            if (!double.TryParse(Fmin, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out fMin))
            {
                return false;
            }

            //fmax
            string Fmax = reader.ReadElementString("Fmax");
            double fMax;
            if (!double.TryParse(Fmax, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out fMax))
            {
                return false;
            }

            // The record is built only after all six fields have been read and parsed.
            value = new TraceSafetyValueTzm(calcVal, noiseFlag, serviceName, rbw, fMin, fMax);

            reader.ReadEndElement();

            return true;
        }



        #endregion
    }
}
