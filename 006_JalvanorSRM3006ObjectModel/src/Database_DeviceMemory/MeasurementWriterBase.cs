/*
 * Serializes one sub-measurement into an XML document in memory and writes it encrypted to a file
 * whose name comes from the overview file name. WriteSubMeasurement writes the common header
 * elements. It then calls the abstract FillSpecificMeasurementData, FillSpecificTraceHeader and
 * FillTraceData hooks in that order. Derived writers add their own elements inside Meas and put
 * the trace header and traces inside TraceCollection. The protected Write helpers give these hooks
 * fixed element names and format numbers through one shared format provider. A hook that returns
 * false stops the write before any folder or file is touched.
 */
using System;
using System.Linq;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using System.IO;
using System.Security.Cryptography;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// Subclasses supply only the three Fill hooks. The element order of the output file follows
    /// the call order in WriteSubMeasurement.
    /// </summary>
    internal abstract class MeasurementWriterBase : IMeasurementWriterStrategy
    {
        /// <summary>
        /// The measurement folder name and the sub-measurement file name are both derived from this
        /// name, which stays fixed for the writer's lifetime.
        /// </summary>
        private readonly string _overviewFileName;

        private string OverviewFileName
        {
            get { return _overviewFileName; }
        }

        protected MeasurementWriterBase(string overviewFilename)
        {
            _overviewFileName = overviewFilename;
        }

        /// <summary>
        /// Returns false for a null sub-measurement, when a hook fails, or when the folder cannot
        /// be created. Returns true once the encrypted bytes are written. It is virtual, so a
        /// derived writer can replace the whole sequence.
        /// </summary>
        public virtual bool WriteSubMeasurement(ISubMeasurementTzm sub)
        {
            if (null == sub)
            {
                return false;
            }

            // The XML is built in memory first, so the file is created only after every element
            // has been written successfully. UTF-8 is the encoding given to the XML writer for the
            // declaration and the bytes.
            MemoryStream ms = new MemoryStream();
            var writer = new XmlTextWriter(ms, System.Text.Encoding.UTF8);

            // The element names and their order form the header layout. Every number goes through
            // the same format provider, and dates, flags and enums go through the helper's string
            // converters.
            writer.WriteStartDocument();
            writer.WriteStartElement("Meas");

            writer.WriteElementString("FileType", "MeasurementFile");
            writer.WriteElementString("Version", "1.0");
            writer.WriteElementString("Type", DbReaderWriterHelperVersion1.GetMeasurementTypeString(sub.Type));
            writer.WriteElementString("StoringMode", DbReaderWriterHelperVersion1.GetStoringModeString(sub.StoringMode));
            writer.WriteElementString("StoringDate", DbReaderWriterHelperVersion1.GetDateString(sub.StoringDate));
            writer.WriteElementString("Overdriven", DbReaderWriterHelperVersion1.GetBooleanString(sub.DataSetOverdriven));
            writer.WriteElementString("GpsFlag", DbReaderWriterHelperVersion1.GetGpsFlagString(sub.GpsFlag));
            writer.WriteElementString("GpsQuality", DbReaderWriterHelperVersion1.GetGpsQualityString(sub.GpsQuality));
            writer.WriteElementString("GpsFix", DbReaderWriterHelperVersion1.GetGpsFixString(sub.GpsFix));
            writer.WriteElementString("Satellites", sub.GpsSatellitesInUse.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Alt", sub.GpsAltitude.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Lat", sub.GpsLatitude.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Long.", sub.GpsLongitude.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Voice", DbReaderWriterHelperVersion1.GetBooleanString(sub.VoiceCommentAvailable));
            writer.WriteElementString("Comment", sub.Comment);
            writer.WriteElementString("GpsAv", DbReaderWriterHelperVersion1.GetBooleanString(sub.GpsDataAvailable));
            writer.WriteElementString("DevSer", sub.DeviceSerialNumber);
            writer.WriteElementString("DevCal", DbReaderWriterHelperVersion1.GetDateString(sub.DeviceCalibrationDate));
            writer.WriteElementString("DevFw", sub.DeviceFirmwareVersion);
            writer.WriteElementString("CabSer", sub.CableSerialNumber);
            writer.WriteElementString("CabCal", DbReaderWriterHelperVersion1.GetDateString(sub.CableCalibrationDate));
            writer.WriteElementString("AntSer", sub.AntennaSerialNumber);
            writer.WriteElementString("AntCal", DbReaderWriterHelperVersion1.GetDateString(sub.AntennaCalibrationDate));
            writer.WriteElementString("Mr", sub.MeasurementRange.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Unit", DbReaderWriterHelperVersion1.GetUnitString(sub.SelectedUnit));
            writer.WriteElementString("WUnit", DbReaderWriterHelperVersion1.GetWorldUnitString(sub.SelectedWorldUnit));
            writer.WriteElementString("WUnitOffs", sub.WorldUnitOffset.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("Axis", DbReaderWriterHelperVersion1.GetAxisString(sub.Axis));
            writer.WriteElementString("StandN", sub.StandardName);
            writer.WriteElementString("ServN", sub.ServiceTableName);
            writer.WriteElementString("CabN", sub.CableName);
            writer.WriteElementString("AntN", sub.AntennaName);

            // Derived data is written after the common header and still inside Meas. On failure
            // the partly written stream is discarded and no file is created.
            if (!FillSpecificMeasurementData(writer, sub))
            {
                CleanUpWriter(ms, writer);
                return false;
            }
            if (!WriteMeasurementTraces(writer, sub))
            {
                CleanUpWriter(ms, writer);
                return false;
            }

            // Closing Meas and the document and then flushing pushes all buffered XML into the
            // memory stream before its bytes are copied out.
            writer.WriteEndElement();   // Meas
            writer.WriteEndDocument();
            writer.Flush();

            // Every exit after the writer is created goes through CleanUpWriter.
            if (!WriteDataCryptedToDisk(sub, ms))
            {
                CleanUpWriter(ms, writer);
                return false;
            }

            CleanUpWriter(ms, writer);
            return true;
        }

        /// <summary>
        /// Closes the XML writer first and then the memory stream it wrote to.
        /// </summary>
        private void CleanUpWriter(MemoryStream ms, XmlTextWriter _writer)
        {
            _writer.Close();
            ms.Close();
            ms.Dispose();
        }

        /// <summary>
        /// Makes sure the measurement folder exists, then encrypts the whole memory buffer into the
        /// sub-measurement file. Only a folder failure returns false here; exceptions from opening
        /// or writing the file reach the caller.
        /// </summary>
        private bool WriteDataCryptedToDisk(ISubMeasurementTzm sub, MemoryStream ms)
        {
            var measurementFolderName = DbReaderWriterHelperVersion1.GetMeasurementFolderName(OverviewFileName, sub);
            if (!CreateFolderIfMissing(measurementFolderName))
            {
                return false;
            }

            var fileName = DbReaderWriterHelperVersion1.GetSubMeasurementFileName(OverviewFileName, sub);
            // Create truncates an existing file, so no trailing bytes of an older, longer file
            // remain after the write.
            FileStream fileStream = new FileStream(fileName, FileMode.Create);
            CryptoStream encryptStream = new CryptoStream(fileStream, DbCrypto.GetEncrypter(), CryptoStreamMode.Write);

            // ToArray copies the whole buffer whatever the stream position is, so no seek is
            // needed after writing.
            var outData = ms.ToArray();
            encryptStream.Write(outData, 0, outData.Length);
            // FlushFinalBlock writes the encrypter's last padded block; without it the file would
            // end short and could not be decrypted. Closing the crypto stream also closes the file
            // stream under it.
            encryptStream.FlushFinalBlock();
            encryptStream.Close();
            encryptStream.Dispose();
            return true;
        }

        /// <summary>
        /// Returns true when the folder already exists or has been created. Returns false if either
        /// step throws, for example on an invalid path or a denied access.
        /// </summary>
        private bool CreateFolderIfMissing(string folder)
        {
            try
            {
                DirectoryInfo folderInfo = new DirectoryInfo(folder);
                if (folderInfo.Exists)
                {
                    return true;
                }

                Directory.CreateDirectory(folder);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the TraceCollection element, then the derived trace header, then a Traces element
        /// filled by FillTraceData. On failure it returns at once and leaves the elements open; the
        /// caller then discards the stream.
        /// </summary>
        private bool WriteMeasurementTraces(XmlTextWriter writer, ISubMeasurementTzm sub)
        {
            writer.WriteStartElement("TraceCollection");

            if (!FillSpecificTraceHeader(writer, sub))
            {
                return false;
            }

            writer.WriteStartElement("Traces");
            if (!FillTraceData(writer, sub))
            {
                return false;
            }

            writer.WriteEndElement();   // Traces
            writer.WriteEndElement(); // TraceCollection
            return true;
        }


        /// <summary>
        /// WriteSubMeasurement calls these hooks in this order, and a false from any of them
        /// cancels the whole write.
        /// </summary>
        internal abstract bool FillSpecificMeasurementData(XmlTextWriter writer, ISubMeasurementTzm sub);
        internal abstract bool FillSpecificTraceHeader(XmlTextWriter writer, ISubMeasurementTzm sub);
        internal abstract bool FillTraceData(XmlTextWriter writer, ISubMeasurementTzm sub);


        /// <summary>
        /// Writes SwCounter, SwTime and AvgProg, in that order.
        /// </summary>
        protected void WriteTraceCommonData(XmlTextWriter writer, long sweepCounter, long sweepTime, long avgProgress)
        {
            WriteSweepData(writer, sweepCounter, sweepTime);
            WriterAvgProgress(writer, avgProgress);
        }

        /// <summary>
        /// Writes TrTyp, TrOv and NoValues, in that order; the numberTraces argument is written as
        /// NoValues.
        /// </summary>
        protected void WriteTraceHeaderData(XmlTextWriter writer, TraceType traceType, bool isTraceOverdriven, int numberTraces)
        {
            WriteTraceType(writer, traceType);
            WriteTraceOverdriven(writer, isTraceOverdriven);
            WriteNumberTraceValues(writer, numberTraces);
        }

        protected void WriteRbw(XmlTextWriter writer, double rbw)
        {
            writer.WriteElementString("Rbw", rbw.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        protected void WriteAverageMethod(XmlTextWriter writer, AvgMethod method)
        {
            writer.WriteElementString("AvMeth", DbReaderWriterHelperVersion1.GetAverageMethodString(method));
        }

        protected void WriteTimeAverage(XmlTextWriter writer, int avg)
        {
            writer.WriteElementString("TAvg", avg.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        protected void WriteNumberAverages(XmlTextWriter writer, int average)
        {
            writer.WriteElementString("Navg", average.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        /// <summary>
        /// Writes Yref followed by YRange.
        /// </summary>
        protected void WriteYData(XmlTextWriter writer, float yref, float yrange)
        {
            // Yref
            writer.WriteElementString("Yref", yref.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("YRange", yrange.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        private void WriteSweepData(XmlTextWriter writer, long counter, long time)
        {
            writer.WriteElementString("SwCounter", counter.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString("SwTime", time.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        private void WriterAvgProgress(XmlTextWriter writer, long progress)
        {
            writer.WriteElementString("AvgProg", progress.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        /// <summary>
        /// Writes the count as a formatted long under NoSavg.
        /// </summary>
        protected void WriteNumberSpatialAverages(XmlTextWriter writer, long averages)
        {
            writer.WriteElementString("NoSavg", averages.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        /// <summary>
        /// Writes the count under NoTraces, unlike WriteTraceHeaderData, which writes its count
        /// under NoValues.
        /// </summary>
        protected void WriteNumberTraces(XmlTextWriter writer, int count)
        {
            writer.WriteElementString("NoTraces", count.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        private void WriteTraceType(XmlTextWriter writer, TraceType tracetype)
        {
            writer.WriteElementString("TrTyp", DbReaderWriterHelperVersion1.GetTraceTypeString(tracetype));
        }

        private void WriteTraceOverdriven(XmlTextWriter writer, bool overdriven)
        {
            writer.WriteElementString("TrOv", DbReaderWriterHelperVersion1.GetBooleanString(overdriven));
        }

        private void WriteNumberTraceValues(XmlTextWriter writer, int count)
        {
            writer.WriteElementString("NoValues", count.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
        }

        /// <summary>
        /// Writes NoiseCapFac and then NoiseCap through the shared factor and flag pair writer.
        /// </summary>
        protected void WriteNoiseCapData(XmlTextWriter writer, int factor, bool cap)
        {
            WriteFactorBoolPair(writer, "NoiseCapFac", "NoiseCap", factor, cap);
        }

        /// <summary>
        /// The factor comes first as a formatted integer, then the flag as the helper's boolean
        /// string.
        /// </summary>
        private void WriteFactorBoolPair(XmlTextWriter writer, string factorTag, string boolTag, int factorVal, bool boolVal)
        {
            writer.WriteElementString(factorTag, factorVal.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString(boolTag, DbReaderWriterHelperVersion1.GetBooleanString(boolVal));
        }

        protected void WriterDisplay(XmlTextWriter writer, DisplayType display)
        {
            writer.WriteElementString("Display", DbReaderWriterHelperVersion1.GetDisplayString(display));
        }

        /// <summary>
        /// Writes the value and then its noise flag under tags the caller chooses; always returns
        /// true.
        /// </summary>
        protected bool WriteValueNoiseFlagData(XmlTextWriter writer, string valueTag, string flagTag, float value, NoiseFlagsTzm flag)
        {
            writer.WriteElementString(valueTag, value.ToString(DatabaseBaseVersion1FormatProviders.NumberFormatProvider));
            writer.WriteElementString(flagTag, DbReaderWriterHelperVersion1.GetNoiseFlagString(flag));
            return true;
        }
    }
}
