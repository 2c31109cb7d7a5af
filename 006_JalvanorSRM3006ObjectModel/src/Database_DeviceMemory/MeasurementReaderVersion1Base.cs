/*
 * Reads one sub measurement from its own file: the file is opened, decrypted through a
 * CryptoStream and parsed as XML in a fixed element order. ReadSubMeasurement drives ReadData,
 * which checks the Meas header, lets the subclass accept the dataset type, reads the common header
 * and writes it into the measurement. It then hands over to the subclass for specific data and for
 * each trace, with protected helpers reading fixed tags. SetDatabaseFilename has to succeed first,
 * since the file name is derived from the stored database name.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.Intefaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    /// <summary>
    /// this class implements the reading of a subtype <see cref="ISubMeasurementTzm"/>. the file must not be
    /// compressed. if you need compression implement a stream with compression
    /// </summary>
    abstract class MeasurementReaderVersion1Base : IMeasurementReader
    {
        //storing the db filename is essential in case of the specific data reader needs other
        //files for reading, e.g. for mast reading the power trace measurement file is needed
        private string _dbFilename;

        /// <summary>
        /// Stores the name only when the file exists. On false, whether from a missing file or an
        /// exception, any name stored by an earlier successful call is kept.
        /// </summary>
        public bool SetDatabaseFilename(string dbFilename)
        {
            try
            {
                if(!File.Exists(dbFilename))
                {
                    return false;
                }

                _dbFilename = dbFilename;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the sub measurement file name from the stored database file name and parses it
        /// with ReadData. IsSubDataReadTzm is set only when parsing succeeds, and any exception
        /// while opening, decrypting or parsing makes the result false.
        /// </summary>
        public bool ReadSubMeasurement(ISubMeasurementTzm sub)
        {
            XmlTextReader reader = null;
            FileStream fs = null;
            CryptoStream cs = null;
            bool res;

            try
            {
                string fileName = DbReaderWriterHelperVersion1.GetSubMeasurementFileName(_dbFilename, sub);
                fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                // Decryption sits between the file and the XML reader, so the parser only sees the
                // decrypted bytes.
                cs = new CryptoStream(fs, DbCrypto.GetDecrypter(), CryptoStreamMode.Read);
                reader = new XmlTextReader(cs);
                res = ReadData(reader, sub);

                if (res)
                {
                    sub.IsSubDataReadTzm = true;
                }
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                // Cleanup runs on every path, closing the reader, then the file stream, then the
                // crypto stream. An exception while closing the reader or the crypto stream turns
                // a successful result into false; it cannot change the false already returned from
                // the catch block.
                if(reader != null)
                {
                    try
                    {
                        reader.Close();
                    }
                    catch (Exception)
                    {
                        res = false;
                    }
                }

                if(fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }

                if (cs != null)
                {
                    try
                    {
                        cs.Close();
                        cs.Dispose();
                    }
                    catch (Exception)
                    {
                        res = false;
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Called with the parsed Type element right after the version check. Returning false
        /// rejects the file before any measurement field is written.
        /// </summary>
        abstract protected bool CheckDatasetType(MeasurementTypeTzm type);

        /// <summary>
        /// All header values are parsed into locals first and written into the measurement only
        /// afterwards. So a malformed number such as Alt="abc" leaves the measurement untouched,
        /// but a TrySet call that rejects a value partway leaves the fields set before it already
        /// changed.
        /// </summary>
        private bool ReadData(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            if (reader == null)
            {
                return false;
            }
            if(measurement == null)
            {
                return false;
            }

            try
            {
                //read header informations
                reader.ReadStartElement("Meas");

                // ReadElementString throws when the current element has another name, so every tag
                // below must appear exactly in this order. Such an exception lands in the catch at
                // the end and gives false.
                string fileType = reader.ReadElementString("FileType");

                if (fileType != "MeasurementFile")
                {
                    return false;	//wrong file format
                }

                string version = reader.ReadElementString("Version");

                if(version != "1.0")
                {
                    return false;	//wrong file format version
                }

                //only do content reading after header has been read, it will return errors if
                //the binary file is not a measurement file or has a different version number

                string dsType = reader.ReadElementString("Type");
                MeasurementTypeTzm type = DbReaderWriterHelperVersion1.GetMeasurementTypeOutOfString(dsType);

                if (!CheckDatasetType(type))
                {
                    return false;
                }

                string storMode = reader.ReadElementString("StoringMode");
                StoringMode sm = DbReaderWriterHelperVersion1.GetStoringModeOutOfString(storMode);

                string storDate = reader.ReadElementString("StoringDate");
                DateTime dt = DbReaderWriterHelperVersion1.GetDateOutOfString(storDate);

                string overdriven = reader.ReadElementString("Overdriven");
                bool isOverdriven = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(overdriven);

                string gpsFlag = reader.ReadElementString("GpsFlag");
                GPSFlag gpsf = DbReaderWriterHelperVersion1.GetGpsFlagOutOfString(gpsFlag);

                string gpsQuality = reader.ReadElementString("GpsQuality");
                GPSQuality gpsQl = DbReaderWriterHelperVersion1.GetGpsQualityOutOfString(gpsQuality);

                string gpsFix = reader.ReadElementString("GpsFix");
                GPSFixData gpsFd = DbReaderWriterHelperVersion1.GetGpsFixOutOfString(gpsFix);

                string sattellites = reader.ReadElementString("Satellites");
                short numSatellites;
                // The satellite count must fit a short (at most 32767); a larger value fails
                // TryParse and the read returns false.
                if (!short.TryParse(sattellites, DatabaseBaseVersion1FormatProviders.NumberStyle,
                    DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out numSatellites))
                {
                    return false;
                }

                string alt = reader.ReadElementString("Alt");
                double altitude;
                // Like every numeric element in this reader, the value is parsed with the shared
                // version 1 number style and format provider.
                if (!double.TryParse(alt, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out altitude))
                {
                    return false;
                }

                string lat = reader.ReadElementString("Lat");
                double latitude;
                if (!double.TryParse(lat, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out latitude))
                {
                    return false;
                }

                // The element name includes the trailing dot and must match it exactly.
                string longi = reader.ReadElementString("Long.");
                double longitude;
                if (!double.TryParse(longi, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out longitude))
                {
                    return false;
                }


                string voice = reader.ReadElementString("Voice");
                bool voiceComment = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(voice);

                string comment = reader.ReadElementString("Comment");

                string gpsAvailable = reader.ReadElementString("GpsAv");
                bool isGpsAvailable = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(gpsAvailable);

                string devSerialNumber = reader.ReadElementString("DevSer");

                string devCalibDate = reader.ReadElementString("DevCal");
                // The three dates (device, cable, antenna) go through the same helper; only the
                // numeric elements have their parse result checked here.
                DateTime calibDate = DbReaderWriterHelperVersion1.GetDateOutOfString(devCalibDate);

                string devFwVersion = reader.ReadElementString("DevFw");

                string cabSerialNumber = reader.ReadElementString("CabSer");

                string cabCalibDate = reader.ReadElementString("CabCal");
                DateTime cabCalDate = DbReaderWriterHelperVersion1.GetDateOutOfString(cabCalibDate);

                string antSerialNumber = reader.ReadElementString("AntSer");

                string antCalibDate = reader.ReadElementString("AntCal");
                DateTime antCalDate = DbReaderWriterHelperVersion1.GetDateOutOfString(antCalibDate);

                string mr = reader.ReadElementString("Mr");
                float measRange;
                if (!float.TryParse(mr, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out measRange))
                {
                    return false;
                }

                string srmUnit = reader.ReadElementString("Unit");
                SRMUnit unit = DbReaderWriterHelperVersion1.GetUnitOutOfString(srmUnit);

                string wunit = reader.ReadElementString("WUnit");
                WorldUnit selWorldUnit = DbReaderWriterHelperVersion1.GetWorldUnitOutOfString(wunit);

                string wmo = reader.ReadElementString("WUnitOffs");
                float worldUnitOffset;
                if (!float.TryParse(wmo, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out worldUnitOffset))
                {
                    return false;
                }


                string axis = reader.ReadElementString("Axis");
                Axis selAxis = DbReaderWriterHelperVersion1.GetAxisOutOfString(axis);

                string stdName = reader.ReadElementString("StandN");
                string serName = reader.ReadElementString("ServN");
                string cabName = reader.ReadElementString("CabN");
                string antName = reader.ReadElementString("AntN");


                //now set the measurement accordingly
                if(!measurement.TrySetStoringData(sm, dt))
                {
                    return false;
                }

                measurement.DataSetOverdriven = isOverdriven;

                // The satellite count parsed above is stored together with the GPS flag, quality
                // and fix in one call; the measurement may reject the set and end the read.
                if(!measurement.TrySetGpsData(gpsf, gpsQl, gpsFd, numSatellites))
                {
                    return false;
                }

                if(!measurement.TrySetGpsCoordinates(altitude, latitude, longitude))
                {
                    return false;
                }

                measurement.VoiceCommentAvailable = voiceComment;
                if (!measurement.TrySetComment(comment))
                {
                    return false;
                }

                measurement.GpsDataAvailable = isGpsAvailable;
                if(!measurement.TrySetDeviceData(calibDate, devSerialNumber, devFwVersion))
                {
                    return false;
                }

                if(!measurement.TrySetCablePartInfo(cabCalDate, cabSerialNumber))
                {
                    return false;
                }

                if(!measurement.TrySetAntennaPartInfo(antCalDate, antSerialNumber))
                {
                    return false;
                }

                // These five values are assigned without a TrySet check, so whatever was parsed is
                // stored as is.
                measurement.MeasurementRange = measRange;
                measurement.SelectedUnit = unit;
                measurement.SelectedWorldUnit = selWorldUnit;
                measurement.WorldUnitOffset = worldUnitOffset;
                measurement.Axis = selAxis;

                if(!measurement.TrySetStandardName(stdName))
                {
                    return false;
                }

                if (!measurement.TrySetServiceName(serName))
                {
                    return false;
                }

                if (!measurement.TrySetCableName(cabName))
                {
                    return false;
                }

                if (!measurement.TrySetAntennaName(antName))
                {
                    return false;
                }

                //read specific header data
                if (!ReadSpecificMeasurementData(reader, measurement))
                {
                    return false;
                }

                // The subclass must have consumed exactly its own specific elements by now,
                // because ReadMeasurementTraces expects the TraceCollection start tag next.
                if (!ReadMeasurementTraces(reader, measurement))
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads NoTraces and then calls the subclass ReadTrace that many times, stopping at the
        /// first failure. For example, NoTraces=3 gives three ReadTrace calls, while 0 or a
        /// negative count gives none and succeeds.
        /// </summary>
        private bool ReadTraceData(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            //read number of traces
            int numTraces;
            if(!ReadNumberTraces(reader, out numTraces))
            {
                return false;
            }

            //read traces
            for (int i = 0; i < numTraces; i++)
            {
                if(!ReadTrace(reader, measurement))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Expected layout is TraceCollection, then the subclass trace header, then Traces holding
        /// NoTraces followed by the traces. The two ReadEndElement calls close Traces and then
        /// TraceCollection, so each ReadTrace must leave the reader just past its own trace.
        /// </summary>
        private bool ReadMeasurementTraces(XmlTextReader reader, ISubMeasurementTzm measurement)
        {
            //traces block marks a collection of traces with its corresponding data e.g. swept data
            reader.ReadStartElement("TraceCollection");

            //read specific header data
            if (!ReadSpecificTraceHeader(reader, measurement))
            {
                return false;
            }

            reader.ReadStartElement("Traces");

            //read each specific trace data
            if (!ReadTraceData(reader, measurement))
            {
                return false;
            }

            reader.ReadEndElement();
            reader.ReadEndElement();

            return true;
        }

        //<summary>
        //read the common parts of the traces, sweep counter, sweep time and avg progress
        //</summary>
        protected bool ReadTraceCommonData(XmlTextReader reader, out uint sweepCounter, out long sweepTime, out long avgProgress)
        {
            // Set first because an out parameter must be assigned on every path, including the
            // early return below. The element order in the file is SwCounter, SwTime, then
            // AvgProg.
            avgProgress = 0;

            if (!ReadSweepData(reader, out sweepCounter, out sweepTime))
            {
                return false;
            }

            if (!ReadAvgProgress(reader, out avgProgress))
            {
                return false;
            }

            return true;
        }

        //<summary>
        //protected read the common mass parts of the trace header (trace type, overdriven, number of 
        //values). these parts are available in every measurement 
        //</summary>
        protected bool ReadTraceHeaderData(XmlTextReader reader, out TraceType traceType, out bool isOverdriven,
            out int numberTraceValues)
        {
            // Preset so both out values are assigned even when an earlier step returns false.
            isOverdriven = false;
            numberTraceValues = 0;

            // Expected order is TrTyp, TrOv, NoValues. Only NoValues can fail to parse; the other
            // two succeed once their element is read.
            if (!ReadTraceType(reader, out traceType))
            {
                return false;
            }

            if (!ReadTraceOverdriven(reader, out isOverdriven))
            {
                return false;
            }

            if (!ReadNumberTraceValues(reader, out numberTraceValues))
            {
                return false;
            }
            return true;
        }

        protected bool ReadRbw(XmlTextReader reader, out double rbw)
        {
            // Rbw is parsed as a double; text that does not parse gives false and rbw 0.
            string res = reader.ReadElementString("Rbw");
            if (!double.TryParse(res, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out rbw))
            {
                return false;
            }

            return true;
        }

        protected bool ReadAverageMehod(XmlTextReader reader, out AvgMethod method)
        {
            // Returns true once the AvMeth element is read. The text goes to the helper without
            // any check in this method.
            string res = reader.ReadElementString("AvMeth");
            method = DbReaderWriterHelperVersion1.GetAverageMethodOutOfString(res);
            return true;
        }

        protected bool ReadTimeAverage(XmlTextReader reader, out int average)
        {
            string res = reader.ReadElementString("TAvg");
            // TAvg must parse as an int; the element is consumed even when parsing fails.
            if (!int.TryParse(res, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out average))
            {
                return false;
            }

            return true;
        }

        protected bool ReadNumberAverage(XmlTextReader reader, out int average)
        {
            // The tag is spelled Navg, with a lowercase a, and must match exactly.
            string res = reader.ReadElementString("Navg");
            if (!int.TryParse(res, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out average))
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Both elements are read before parsing, so the reader is past YRange even on failure, and
        /// data is created first so the out value is never null. Example: Yref="10", YRange="50"
        /// both parse, but TrySetYData rejects 50, leaving data at 0/0 and returning false.
        /// </summary>
        protected bool ReadYData(XmlTextReader reader, out IYDataTzm data)
        {
            string yref = reader.ReadElementString("Yref");
            string yrange = reader.ReadElementString("YRange");

            data = new YDataTzm();
            float yrefVal;
            if (!float.TryParse(yref, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out yrefVal))
            {
                return false;
            }

            float yrangeVal;
            if (!float.TryParse(yrange, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out yrangeVal))
            {
                return false;
            }

            return data.TrySetYData(yrefVal, yrangeVal);
        }

        /// <summary>
        /// Reads both elements before parsing either one. time is preset to 0 so it is assigned
        /// even when the counter fails. The counter is unsigned, so a negative SwCounter fails to
        /// parse.
        /// </summary>
        private bool ReadSweepData(XmlTextReader reader, out uint counter, out long time)
        {
            string sc = reader.ReadElementString("SwCounter");
            string st = reader.ReadElementString("SwTime");
            time = 0;
            if (!uint.TryParse(sc, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out counter))
            {
                return false;
            }

            if (!long.TryParse(st, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out time))
            {
                return false;
            }

            return true;
        }

        private bool ReadAvgProgress(XmlTextReader reader, out long progress)
        {
            string res = reader.ReadElementString("AvgProg");
            // AvgProg is parsed as a long.
            if (!long.TryParse(res, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out progress))
            {
                return false;
            }

            return true;
        }

        protected bool ReadNumberSpatialAverages(XmlTextReader reader, out long averages)
        {
            // NoSavg is parsed as a long, unlike the int counts used for traces and values.
            string res = reader.ReadElementString("NoSavg");
            if (!long.TryParse(res, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out averages))
            {
                return false;
            }

            return true;
        }

        private bool ReadNumberTraces(XmlTextReader reader, out int number)
        {
            // NoTraces sits inside the Traces element, before the first trace.
            string res = reader.ReadElementString("NoTraces");
            if (!int.TryParse(res, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out number))
            {
                return false;
            }

            return true;
        }

        private bool ReadTraceType(XmlTextReader reader, out TraceType type)
        {
            string res = reader.ReadElementString("TrTyp");
            // Reading TrTyp always succeeds once the element is present; the conversion is left to
            // the helper.
            type = DbReaderWriterHelperVersion1.GetTraceTypeOutOfString(res);

            return true;
        }

        private bool ReadTraceOverdriven(XmlTextReader reader, out bool overdriven)
        {
            string res = reader.ReadElementString("TrOv");
            // TrOv goes through the same boolean helper as the header flags.
            overdriven = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(res);

            return true;
        }

        private bool ReadNumberTraceValues(XmlTextReader reader, out int numberValues)
        {
            string res = reader.ReadElementString("NoValues");
            // NoValues is handed back to the subclass, which decides how many values each trace
            // holds.
            if (!int.TryParse(res, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out numberValues))
            {
                return false;
            }
            return true;
        }

        protected bool ReadNoiseCapData(XmlTextReader reader, out int factor, out bool cap)
        {
            // Reads NoiseCapFac as an int and then NoiseCap as a boolean.
            return ReadFactorBoolPair(reader, "NoiseCapFac", "NoiseCap", out factor, out cap);
        }

        /// <summary>
        /// When the factor does not parse, the boolean element is not read: boolVal stays false and
        /// the reader is left on that element.
        /// </summary>
        private bool ReadFactorBoolPair(XmlTextReader reader, string factorTag, string boolTag, out int factor, out bool boolVal)
        {
            boolVal = false;

            string ncf = reader.ReadElementString(factorTag);
            if (!int.TryParse(ncf, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out factor))
            {
                return false;
            }

            string nc = reader.ReadElementString(boolTag);
            boolVal = DbReaderWriterHelperVersion1.GetBooleanValueOutOfString(nc);

            return true;
        }

        /// <summary>
        /// The element names come from the caller. If the value does not parse, flag stays
        /// Unchecked and the flag element is left unread.
        /// </summary>
        protected bool ReadValueNoiseFlagData(XmlTextReader reader, string valueTag, string flagTag, 
            out float value, out NoiseFlagsTzm flag)
        {
            flag = NoiseFlagsTzm.Unchecked;

            string val = reader.ReadElementString(valueTag);

            if (!float.TryParse(val, DatabaseBaseVersion1FormatProviders.NumberStyle, DatabaseBaseVersion1FormatProviders.NumberFormatProvider, out value))
            {
                return false;
            }

            string flagVal = reader.ReadElementString(flagTag);
            flag = DbReaderWriterHelperVersion1.GetNoiseFlagOutOfString(flagVal);

            return true;
        }

        protected bool ReadDisplay(XmlTextReader reader, out DisplayType display)
        {
            // Returns true once the Display element is read; the text is converted by the helper
            // without a check here.
            string res = reader.ReadElementString("Display");
            display = DbReaderWriterHelperVersion1.GetDisplayOutOfString(res);

            return true;
        }

        /// <summary>
        /// must read every element of the specialized measurement data, not traces. they are handled afterwards
        /// </summary>
        abstract internal bool ReadSpecificMeasurementData(XmlTextReader reader, ISubMeasurementTzm measurement);

        /// <summary>
        /// reads the trace header data. every element than can occur at every measurement e.g. number of 
        /// traces, sweeptime etc. are already read. these element must be handled here.
        /// </summary>
        abstract internal bool ReadSpecificTraceHeader(XmlTextReader reader, ISubMeasurementTzm measurement);

        /// <summary>
        /// read one trace. depending on what kind of trace is read e.g. a phase or spectrum trace 
        /// the progress of the reading must be adjusted to the measurement
        /// </summary>
        internal abstract bool ReadTrace(XmlTextReader reader, ISubMeasurementTzm measurement);
    }
}
