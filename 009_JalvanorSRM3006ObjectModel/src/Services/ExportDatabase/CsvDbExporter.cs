/*
 * Writes stored measurements to disk as CSV text in code page 1252, with voice comments as WAV
 * data and screenshots as PNG images. Header, screenshot-header and submeasurement content is
 * built as lines of "label, separator, value" with the separator and number, date and time formats
 * fixed in the constructor. A submeasurement's text joins shared general and setup sections with
 * sections from a mode-specific strategy chosen by the submeasurement's runtime interface. Each
 * block then either goes to its own file named from device serial, index and subindex, or, in
 * one-file mode, is wrapped in Begin/End lines and appended to a single path. Most methods report
 * failure by returning false or an empty file name rather than throwing.
 */
namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Model;
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;
    using System.Text;

    /// <summary>
    /// Implements IDbExporter; one instance carries a fixed set of format choices for a whole
    /// export run.
    /// </summary>
    public class CsvDbExporter : IDbExporter
    {
        /// <summary>
        /// Extension shared by the header, screenshot-header, submeasurement and error files.
        /// </summary>
        private const string DefaultExtension = ".csv";
        private const string DefaultVoiceExtension = ".wav";
        private const string DefaultScreenshotExtension = ".png";
        private readonly GPSAltitude _selectedAltitude;
        private readonly GPSFormat _selectedGpsFormat;
        /// <summary>
        /// Number format provider built from the chosen decimal separator; passed to every numeric
        /// and GPS write below.
        /// </summary>
        private readonly IFormatProvider _provider;
        /// <summary>
        /// Column separator text placed between each label and its value, and between the Begin/End
        /// marker and the block name.
        /// </summary>
        private readonly string _sep;
        private readonly SRMDateFormat _selectedDateFormat;
        private readonly TimeFormat _selectedTimeFormat;
        private bool _exportResult;
        /// <summary>
        /// Date/time provider built from the chosen date and time formats; it is only handed to the
        /// converter in the constructor.
        /// </summary>
        private IFormatProvider _datetimeformatProvider;
        /// <summary>
        /// When true, header and submeasurement blocks are appended to one file between Begin/End
        /// lines, and voice comments are not exported.
        /// </summary>
        private bool _oneFile;
        public CsvDbExporter(ColumnSeperator colSeperator, DecimalSeperator decSeperator, GPSAltitude selectedAltitude, GPSFormat selectedGpsFormat,
            SRMDateFormat selectedDateFormat, TimeFormat selectedTimeFormat, bool onefile)
        {
            // Converts the enum choices into the provider and separator string once, so every
            // later line uses the same formatting.
            this._provider = Db3006ImportExportFormatProvider.CreateFormatProvider(decSeperator);
            this._sep = Db3006ImportExportFormatProvider.GetSeperatorString(colSeperator);
            this._selectedAltitude = selectedAltitude;
            this._selectedGpsFormat = selectedGpsFormat;
            this._selectedDateFormat = selectedDateFormat;
            this._selectedTimeFormat = selectedTimeFormat;
            this._datetimeformatProvider = SRMUserSettings.CreateDateTimeFormatProvider(_selectedDateFormat, _selectedTimeFormat);
            // Registers the date/time provider with the converter through a static call before any
            // export runs; the date and time helpers used below take no provider argument of their
            // own.
            CsvDbImportExportValueConverter.setExportProvider(this._datetimeformatProvider);
            this._oneFile = onefile;
        }
        /// <summary>
        /// Plain read/write flag with no logic in its accessors.
        /// </summary>
        public bool ExportResult
        {
            get
            {
                return this._exportResult;
            }
            set
            {
                this._exportResult = value;
            }
        }

        /// <summary>
        /// Writes one submeasurement and then, outside one-file mode, its voice comment; the first
        /// failure stops the sequence and returns false.
        /// </summary>
        public bool ExportMeasurements(ISubMeasurement aSubMeasurement, ITraceCollectionAccess aTraceCollectionAccess, string aFoldername, IMeasurementFrame aMeasurementFrame, IMeasurementFrame voiceCommentFrame)
        {

            // aMeasurementFrame fills both frame parameters, so the submeasurement's general
            // section, Begin/End names and per-file name all come from the same frame.
            if (!CreateSubmeasurementFile(aMeasurementFrame, aSubMeasurement, aTraceCollectionAccess, aFoldername, aMeasurementFrame))
            {
                    return false;
            }
           
            // One-file mode has no place for binary WAV data, so the voice comment step is skipped
            // there.
            if (!_oneFile)
            {
                if (!CreateVoiceCommentFile(voiceCommentFrame, aFoldername))
                {
                    return false;
                }
            }

            return true;
        }


        /// <summary>
        /// Picks the CSV writer for the submeasurement's mode by testing its interfaces in a fixed
        /// order; the first match wins, so a type implementing several of these interfaces gets the
        /// earliest strategy in the list.
        /// </summary>
        private ICsvDbModeSpecificExporterStrategy GetExporterStrategy(ISubMeasurement sub)
        {
            if (sub == null)
            {
                // A null submeasurement throws an ArgumentException with an empty message instead
                // of returning null.
                throw new ArgumentException("");
            }

            if (sub as ISubMeasurementSpectrum != null)
            {
                return new CsvDbExportSpectrumStrategy(_sep, _provider);
            }
            if (sub as ISubMeasurementSafety != null)
            {
                return new CsvDbExportSafetyStrategy(_sep, _provider);
            }
            if (sub as ISubMeasurementUmts != null)
            {
                return new CsvDbExportUmtsStrategy(_sep, _provider);
            }
            if (sub as ISubMeasurementSafetyCon != null)
            {
                return new CsvDbExportSafetyCondensedStrategy(_sep, _provider);
            }
            if (sub as ISubMeasurementLevelRecorder != null)
            {
                return new CsvDbExportLevelRecorderStrategy(_sep, _provider);
            }
            if (sub as ISubMeasurementScope != null)
            {
                return new CsvDbExportScopeStrategy(_sep, _provider);
            }
            if (sub as ISubMeasurementLte != null)
            {
                return new CsvDbExportLteStrategy(_sep, _provider);
            }
            // No known mode: the caller treats null as failure and produces no output.
            return null;
        }
        /// <summary>
        /// Copies the frame's voice comment bytes to a WAV file; a frame without a voice comment
        /// counts as success with nothing written.
        /// </summary>
        private bool CreateVoiceCommentFile(IMeasurementFrame aMeasurementFrame, string aFoldername)
        {
            if (!aMeasurementFrame.MeasurementFrameInfo.VoiceCommentAvailable)
            {
                return true;
            }
            // An empty name returned on a missing folder makes the FileStream constructor throw,
            // which the catch below turns into false.
            string filename = CreateVoiceCommentFileName(aMeasurementFrame, aFoldername);
            FileStream fileStream = null;
            try
            {
                // The file is created or truncated before the stream type is checked, so a voice
                // comment that is not a MemoryStream leaves an empty file and returns false.
                fileStream = new FileStream(filename, FileMode.Create);
                MemoryStream memStream = aMeasurementFrame.Comments.VoiceComment as MemoryStream;
                if (memStream == null)
                {
                    return false;
                }
                // MemoryStream.WriteTo copies the stream's whole buffer regardless of its current
                // Position.
                memStream.WriteTo(fileStream);
                fileStream.Flush();
                return true;
             }
             catch 
              {
                  return false;
              }
              finally
              {
                  // Closing in finally releases the file handle on every path, including the early
                  // false return.
                  if (fileStream != null)
                  {
                      fileStream.Close();
                  }
              }
        }

        /// <summary>
        /// Builds "&lt;folder&gt;\&lt;serial&gt;_&lt;index&gt;_Voice.wav"; for example serial S1
        /// and index 42 give "S1_00042_Voice.wav". A missing folder yields an empty string.
        /// </summary>
        internal string CreateVoiceCommentFileName(IMeasurementFrame aMeasurementFrame, string foldername)
        {
            IMeasurementFrameInfo info = aMeasurementFrame.MeasurementFrameInfo;
            if (info == null)
            {
                // Only a null info throws; a null frame fails on the property read above before
                // this check.
                throw new ArgumentException("Measurement must not be null");
            }
            try
            {
                string fullName = string.Empty;
                String name;

                DirectoryInfo dirInfo = new DirectoryInfo(foldername);
                if (!dirInfo.Exists)
                {
                    // Thrown only to reach the catch below, which turns the missing folder into an
                    // empty name.
                    throw new ArgumentException("not valid path");
                }

                // The "00000" format pads the index to at least five digits (7 becomes 00007) but
                // does not cut longer values, so 123456 stays 123456.
                name = info.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", info.DatasetId.Index) + "_Voice";
                fullName = dirInfo.FullName;
                // A backslash is added only when absent, so folders given with or without a
                // trailing separator give the same path.
                if (!fullName.EndsWith("\\"))
                {
                    fullName += "\\";
                }
                fullName = fullName + name + DefaultVoiceExtension;
                return fullName;
            }
            catch (Exception)
            {
                return  string.Empty;
            }

        }

        // We always overwrite existing files.
        public bool ExportScreenshot(IScreenshot aScreenshot, string aFoldername, IMeasurementFrame aMeasurementFrame)
        {
            // The screenshot header CSV is written first and its result is ignored, so the PNG is
            // still saved when the header fails.
            try
            {
                ExportScreenshotHeader(aMeasurementFrame, aFoldername);
                string filename = CreateScreenshotFileName(aMeasurementFrame, aFoldername);
                // Saving and disposing a clone leaves the screenshot object's own image undisposed
                // for its owner.
                Image image = (Image)aScreenshot.ScreenshotImage.Clone();
                // Image.Save overwrites an existing file of the same name.
                image.Save(filename, ImageFormat.Png);
                image.Dispose();
                return true;
            }
            catch (Exception e)
            {
                string t = e.Message;
                return false;
            }
        }

        /// <summary>
        /// Writes the small screenshot CSV (index, serial, type, date, time, comment) to its own
        /// file; any failure or exception returns false.
        /// </summary>
        public bool ExportScreenshotHeader(IMeasurementFrame aMeasurementFrame, string aFoldername)
        {
            try
            {
                string filename = CreateScreenshotHeaderFileName(aMeasurementFrame, aFoldername);
                // An empty name means the folder was missing or the frame data could not be read.
                if (string.IsNullOrEmpty(filename))
                {
                    return false;
                }

                string csvOutput;
                if (!GetScreenshotHeaderCsvOutput(aMeasurementFrame, out csvOutput))
                {
                    return false;
                }

                if (!WriteCsvOutput(filename, csvOutput))
                {
                    return false;
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds "&lt;folder&gt;\&lt;serial&gt;_&lt;index&gt;_ScreenshotHeader.csv", taking the
        /// index through DatasetIdLong rather than MeasurementFrameInfo.
        /// </summary>
        internal string CreateScreenshotHeaderFileName(IMeasurementFrame aMeasurementFrame, string aFoldername)
        {
            if (aMeasurementFrame == null)
            {
                throw new ArgumentException("screenshot must not be null");
            }

            try
            {
                string fullName = string.Empty;
                String name;

                DirectoryInfo dirInfo = new DirectoryInfo(aFoldername);
                if (!dirInfo.Exists)
                {
                    throw new ArgumentException("not valid path");
                }

                name = aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", (aMeasurementFrame).DatasetIdLong.DatasetId.Index) + "_ScreenshotHeader";
                fullName = dirInfo.FullName;
                if (!fullName.EndsWith("\\"))
                {
                    fullName += "\\";
                }
                fullName = fullName + name + DefaultExtension;
                return fullName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds "&lt;folder&gt;\&lt;serial&gt;_&lt;index&gt;_Screenshot.png" with serial and
        /// index read through the frame info's DatasetHeaderLong.DatasetHeader chain.
        /// </summary>
        internal string CreateScreenshotFileName(IMeasurementFrame aMeasurementFrame, string foldername)
        {
            if (aMeasurementFrame == null)
            {
                throw new ArgumentException("IBW: Screenshot Measurementframe must not be null");
            }
            try
            {
                string fullName = string.Empty;
                String name;

                DirectoryInfo dirInfo = new DirectoryInfo(foldername);
                if (!dirInfo.Exists)
                {
                    throw new ArgumentException("not valid path");
                }

                name = aMeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", aMeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader.DatasetId.Index) + "_Screenshot";
                fullName = dirInfo.FullName;
                if (!fullName.EndsWith("\\"))
                {
                    fullName += "\\";
                }
                fullName = fullName + name + DefaultScreenshotExtension;
                return fullName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the screenshot header text by string concatenation; unlike the file names, the
        /// index here is written unpadded (42, not 00042).
        /// </summary>
        private bool GetScreenshotHeaderCsvOutput(IMeasurementFrame aMeasurementFrame, out string output)
        {
            output = string.Empty;
            if (aMeasurementFrame == null)
            {
                return false;
            }


            output += "Index" + _sep + aMeasurementFrame.MeasurementFrameInfo.DatasetId.Index + "\r\n";
            output += "Device Serial" + _sep + aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber + "\r\n";
            output += "Type" + _sep + CsvDbImportExportValueConverter.GetMeasurementTypeString(aMeasurementFrame.MeasurementFrameInfo.MeasurementType) + "\r\n";
            output += "Date" + _sep + CsvDbImportExportValueConverter.ExportGetDateString(aMeasurementFrame.MeasurementFrameInfo.StoringDate) + "\r\n";
            output += "Time" + _sep + CsvDbImportExportValueConverter.ExportGetTimeString(aMeasurementFrame.MeasurementFrameInfo.StoringDate) + "\r\n";
            // Concatenating a null comment yields an empty value field rather than an exception.
            output += "Comment" + _sep + aMeasurementFrame.Comments.Comment + "\r\n";

            return true;
        }

        /// <summary>
        /// Writes the measurement header either as its own "_HEADER.csv" file or as a
        /// Begin/End-wrapped block appended to the one-file path; any exception becomes false.
        /// </summary>
        public bool CreateHeader(IMeasurementFrame _measurementFrame, bool aGpsAvailable, string foldername, IDataset dataset)
        {
            try
            {

                string csvOutput;
                if (!GetHeaderCsvOutput(_measurementFrame, aGpsAvailable, out csvOutput))
                {
                    return false;
                }
                if (_oneFile)
                {
                    string start, end, finalData;
                    // With ";" as the separator, serial S1 and index 7 give the marker line
                    // "Begin;S1_00007_HEADER"; the End line repeats the same name.
                    start = "Begin" + _sep + _measurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", _measurementFrame.MeasurementFrameInfo.DatasetId.Index) + "_HEADER";
                    end = "End" + _sep + _measurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", _measurementFrame.MeasurementFrameInfo.DatasetId.Index) + "_HEADER";
                    // csvOutput already ends with "\r\n", so the End marker starts on its own
                    // line.
                    finalData = start + "\r\n" + csvOutput + end + "\r\n";
                    // In one-file mode the foldername argument is used directly as the path of the
                    // file being appended to.
                    if (!WriteOneFileCsvOutput(foldername, finalData))
                    {
                        return false;
                    }
                }
                else
                {
                   
                    string filename = CreateHeaderFileName(_measurementFrame, foldername);
                    if (string.IsNullOrEmpty(filename))
                    {
                        return false;
                    }
                    if (!WriteCsvOutput(filename, csvOutput))
                    {
                        return false;
                    }
                }
               
                return true;
                
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Produces ten header lines in fixed order; a null frame or any exception while reading
        /// frame data returns false with empty output.
        /// </summary>
        private bool GetHeaderCsvOutput(IMeasurementFrame aMeasurementFrame, bool aGpsAvailable, out string aOutput)
        {
            aOutput = string.Empty;

            var sb = new StringBuilder();

            if (aMeasurementFrame == null)
            {
                return false;
            }
            try
            {
                sb.Append("Index" + _sep + aMeasurementFrame.MeasurementFrameInfo.DatasetId.Index + "\r\n");
                sb.Append("Subindices" + _sep + aMeasurementFrame.MeasurementFrameInfo.NumberOfSubindices + "\r\n");
                sb.Append("Device Serial" + _sep + aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber + "\r\n");
                sb.Append("Type" + _sep + CsvDbImportExportValueConverter.GetMeasurementTypeString(aMeasurementFrame.MeasurementFrameInfo.MeasurementType) + "\r\n");
                sb.Append("Store Mode" + _sep + CsvDbImportExportValueConverter.GetStoringModeString(aMeasurementFrame.MeasurementFrameInfo.StoringMode) + "\r\n");
                sb.Append("Date" + _sep + CsvDbImportExportValueConverter.ExportGetDateString(aMeasurementFrame.MeasurementFrameInfo.StoringDate) + "\r\n");
                sb.Append("Time" + _sep + CsvDbImportExportValueConverter.ExportGetTimeString(aMeasurementFrame.MeasurementFrameInfo.StoringDate) + "\r\n");
                // Comment.ToString() throws on a null comment, which the catch turns into false,
                // whereas the concatenating methods write an empty value instead.
                sb.Append("Comment" + _sep + aMeasurementFrame.Comments.Comment.ToString() + "\r\n");
                sb.Append("Voice Comment Available" + _sep + CsvDbImportExportValueConverter.GetYesNoString(aMeasurementFrame.MeasurementFrameInfo.VoiceCommentAvailable) + "\r\n");
                // GPS availability comes from the caller's flag, not from the frame.
                sb.Append("GPS Available" + _sep + CsvDbImportExportValueConverter.GetYesNoString(aGpsAvailable) + "\r\n");

                aOutput = sb.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds "&lt;folder&gt;\&lt;serial&gt;_&lt;index&gt;_HEADER.csv", e.g.
        /// "S1_00007_HEADER.csv"; a missing folder or unreadable frame data gives an empty string.
        /// </summary>
        internal string CreateHeaderFileName(IMeasurementFrame _submeas, string foldername)
        {
            if (_submeas == null)
            {
                throw new ArgumentException("Measurement must not be null");
            }
            try
            {
                string fullName = string.Empty;
                String name;

                DirectoryInfo dirInfo = new DirectoryInfo(foldername);
                if (!dirInfo.Exists)
                {
                    throw new ArgumentException("not valid path");
                }

                name = _submeas.MeasurementFrameInfo.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", _submeas.MeasurementFrameInfo.DatasetId.Index) + "_HEADER";
                fullName = dirInfo.FullName;
                if (!fullName.EndsWith("\\"))
                {
                    fullName += "\\";
                }
                fullName = fullName + name + DefaultExtension;
                return fullName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds a submeasurement's full CSV text and either appends it between Begin/End lines to
        /// the one-file path or writes it to its own file.
        /// </summary>
        public bool CreateSubmeasurementFile(IMeasurementFrame aMeasurementFrame, ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, string foldername, IMeasurementFrame aMeasFrame)
        {
            try
            {
                
                string csvOutput;
                if (!GetSubmeasurementOutput(aMeasurementFrame, sub, TraceCollectionAccess, out csvOutput))
                {
                    return false;
                }
                if (_oneFile)
                {
                    string start, end, finalData;
                    // The Begin/End name adds the padded subindex, so serial S1, index 7 and
                    // subindex 3 give "S1_00007_00003".
                    start = "Begin" + _sep + aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", aMeasurementFrame.MeasurementFrameInfo.DatasetId.Index) + "_" + string.Format("{0:00000}", aMeasurementFrame.MeasurementFrameInfo.DatasetId.SubIndex);
                    end = "End" + _sep + aMeasurementFrame.MeasurementFrameInfo.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", aMeasurementFrame.MeasurementFrameInfo.DatasetId.Index) + "_" + string.Format("{0:00000}", aMeasurementFrame.MeasurementFrameInfo.DatasetId.SubIndex);
                    finalData = start + "\r\n" + csvOutput + end + "\r\n";
                    if (!WriteOneFileCsvOutput(foldername, finalData))
                    {
                        return false;
                    }
                }
                else
                {
                    // The per-file name comes from aMeasFrame; an empty name is not checked here,
                    // but the FileStream constructor rejects it and WriteCsvOutput returns false.
                    string filename = CreateSubmeasurementFileName(sub, foldername, aMeasFrame);
                    if (!WriteCsvOutput(filename, csvOutput))
                    {
                        return false;
                    }
                }
                
               return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds "&lt;folder&gt;\&lt;serial&gt;_&lt;index&gt;_&lt;subindex&gt;.csv"; the name uses
        /// only the frame, and sub is checked just for null.
        /// </summary>
        internal string CreateSubmeasurementFileName(ISubMeasurement sub, string foldername, IMeasurementFrame measframe)
        {
            if (sub == null)
            {
                throw new ArgumentException("Measurement must not be null");
            }

            try
            {
                string fullName = string.Empty;
                String name;

                DirectoryInfo dirInfo = new DirectoryInfo(foldername);
                if (!dirInfo.Exists)
                {
                    throw new ArgumentException("not valid path");
                }

                name = measframe.MeasurementFrameInfo.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", measframe.MeasurementFrameInfo.DatasetId.Index) + "_" + string.Format("{0:00000}", measframe.MeasurementFrameInfo.DatasetId.SubIndex);
                fullName = dirInfo.FullName;
                if (!fullName.EndsWith("\\"))
                {
                    fullName += "\\";
                }
                fullName = fullName + name + DefaultExtension;
                return fullName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Assembles the submeasurement CSV from five sections in fixed order: general, common
        /// setup, mode setup, common trace and mode trace data. Any failing section returns false
        /// and leaves csvOutput empty.
        /// </summary>
        public bool GetSubmeasurementOutput(IMeasurementFrame aMeasurementFrame, ISubMeasurement subMeasurement, ITraceCollectionAccess TraceCollectionAccess, out string csvOutput)
        {
             string generalOutput = string.Empty;
             string commonSetupOutput = string.Empty;
             string modeSetupOutput = string.Empty;
             string commonTraceOutput = string.Empty;
             string modeTraceDataOutput = string.Empty;

             csvOutput = string.Empty;
             if (!GetGeneralCsvOutput(aMeasurementFrame, subMeasurement, out generalOutput))
             {
                 return false;
             }

             if (!GetSetupCommonCsvOutput(subMeasurement, out commonSetupOutput))
             {
                 return false;
             }

             // The strategy decides the three mode-dependent sections, so adding a measurement
             // mode means adding an interface test in GetExporterStrategy.
             ICsvDbModeSpecificExporterStrategy exportStrategy = GetExporterStrategy(subMeasurement);

            if (exportStrategy == null)
            {
                return false;
            }

            if (!exportStrategy.GetSetupModeSpecificCsvOutput(subMeasurement, out modeSetupOutput))
            {
                return false;
            }

            if (!exportStrategy.GetTraceCommonCsvOutput(subMeasurement, out commonTraceOutput))
            {
                return false;
            }

            if (!exportStrategy.GetTraceSpecificCsvOutput(subMeasurement, TraceCollectionAccess, out modeTraceDataOutput))
            {
                return false;
            }

            // Sections are joined without separators between them; each section supplies its own
            // line endings.
            var sb = new StringBuilder();
            sb.Append(generalOutput);
            sb.Append(commonSetupOutput);
            sb.Append(modeSetupOutput);
            sb.Append(commonTraceOutput);
            sb.Append(modeTraceDataOutput);
            csvOutput = sb.ToString();
                return true;
        }

        /// <summary>
        /// Writes the general section: type, storing data, overdrive, GPS state and position,
        /// comment, device, cable and antenna details, mostly from the submeasurement's header and
        /// setup.
        /// </summary>
        private bool GetGeneralCsvOutput(IMeasurementFrame aMeasurementFrame, ISubMeasurement sub, out string output)
        {
            output = string.Empty;
            var sb = new StringBuilder();

            try
            {
                sb.Append("Type" + _sep + CsvDbImportExportValueConverter.GetMeasurementTypeString(sub.DatasetHeader.MeasurementType) + "\r\n");
                sb.Append("Store Mode" + _sep + CsvDbImportExportValueConverter.GetStoringModeString(sub.DatasetHeader.StoringMode) + "\r\n");
                sb.Append("Date" + _sep + CsvDbImportExportValueConverter.ExportGetDateString(sub.DatasetHeader.StoringDate) + "\r\n");
                sb.Append("Time" + _sep + CsvDbImportExportValueConverter.ExportGetTimeString(sub.DatasetHeader.StoringDate) + "\r\n");
                sb.Append("Overdriven" + _sep + CsvDbImportExportValueConverter.GetYesNoString(sub.MeasurementOverdriven) + "\r\n");
                sb.Append("GPS Flag" + _sep + CsvDbImportExportValueConverter.GetGpsFlagString(sub.DatasetInfo.Gps.GpsFlag) + "\r\n");
                sb.Append("GPS Quality" + _sep + CsvDbImportExportValueConverter.GetGpsQualityString(sub.DatasetInfo.Gps.GpsQuality) + "\r\n");
                sb.Append("GPS Fix" + _sep + CsvDbImportExportValueConverter.GetGpsFixString(sub.DatasetInfo.Gps.GpsFix) + "\r\n");
                sb.Append("GPS Satellites in Use" + _sep + sub.DatasetInfo.Gps.GpsSatellitesInUse + "\r\n");
                // The altitude label carries the chosen unit, and the value is converted to that
                // unit and formatted with the decimal provider.
                sb.Append("Altitude [" + GpsHelper.GpsUnitToString(this._selectedAltitude) + "]" + _sep + CsvDbImportExportValueConverter.WriteAltitude(sub.DatasetInfo.Gps.GpsAltitude, this._selectedAltitude, this._provider) + "\r\n");
                sb.Append("Latitude" + _sep + CsvDbImportExportValueConverter.WriteLatitude(sub.DatasetInfo.Gps.GpsLatitude, this._selectedGpsFormat, this._provider) + "\r\n");
                sb.Append("Longitude" + _sep + CsvDbImportExportValueConverter.WriteLongitude(sub.DatasetInfo.Gps.GpsLongitude, this._selectedGpsFormat, this._provider) + "\r\n");
                sb.Append("Voice Comment Available" + _sep + CsvDbImportExportValueConverter.GetYesNoString(sub.DatasetHeader.VoiceCommentAvailable) + "\r\n");
                // The comment comes from the frame, while the other fields come from the
                // submeasurement.
                sb.Append("Comment" + _sep + aMeasurementFrame.Comments.Comment + "\r\n");

                sb.Append("Device Serial" + _sep + sub.DatasetHeader.DeviceInfo.SerialNumber + "\r\n");
                sb.Append("Device Cal.Date" + _sep + CsvDbImportExportValueConverter.ExportGetDateString(sub.DatasetHeader.DeviceInfo.CalibrationDate) + "\r\n");
                sb.Append("Device FW Version" + _sep + sub.DatasetHeader.DeviceInfo.FirmwareVersion + "\r\n");

                sb.Append("Cable" + _sep + sub.SetupCommon.CableInfo.Name + "\r\n");
                sb.Append("Cable Serial" + _sep + sub.SetupCommon.CableInfo.SerialNumber + "\r\n");
                sb.Append("Cable Cal.Date" + _sep + CsvDbImportExportValueConverter.ExportGetDateString(sub.SetupCommon.CableInfo.CalibrationDate) + "\r\n");
                sb.Append("Antenna" + _sep + sub.SetupCommon.AntennaInfo.Name + "\r\n");
                sb.Append("Antenna Serial" + _sep + sub.SetupCommon.AntennaInfo.SerialNumber + "\r\n");
                sb.Append("Antenna Cal.Date" + _sep + CsvDbImportExportValueConverter.ExportGetDateString(sub.SetupCommon.AntennaInfo.CalibrationDate) + "\r\n");


                output = sb.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the mode-independent setup lines: range, unit, world unit and offset, axis
        /// direction, standard and service table.
        /// </summary>
        private bool GetSetupCommonCsvOutput(ISubMeasurement sub, out string output)
        {
            output = string.Empty;
            var sb = new StringBuilder();

            try
            {
                // The range label is "MR " followed by the unit text, so the unit appears both in
                // the label and on the "Unit" line after it.
                sb.Append("MR " + CsvDbImportExportValueConverter.AddUnitString(sub.SetupCommon.MeasurementUnit) + _sep + CsvDbImportExportValueConverter.WriteValue(sub.SetupCommon.MeasurementRange, this._provider) + "\r\n");
                sb.Append("Unit" + _sep + CsvDbImportExportValueConverter.GetUnitString(sub.SetupCommon.MeasurementUnit) + "\r\n");
                sb.Append("WorldUnit" + _sep + CsvDbImportExportValueConverter.GetWorldUnitString(sub.SetupCommon.WorldUnit) + "\r\n");
                sb.Append("WorldUnit Offset" + _sep + CsvDbImportExportValueConverter.WriteValue(sub.SetupCommon.WorldUnitOffset, this._provider) + "\r\n");
                sb.Append("Axis" + _sep + CsvDbImportExportValueConverter.GetAxisDirectionString(sub.SetupCommon.AxisDirection) + "\r\n");
                sb.Append("Standard" + _sep + sub.SetupCommon.StandardName + "\r\n");
                sb.Append("ServiceTable" + _sep + sub.SetupCommon.ServiceTableName + "\r\n");

                output = sb.ToString();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes a file whose entire content is the text "Error", under the same name a
        /// submeasurement file for that frame would get.
        /// </summary>
        public bool CreateErrorFile(string foldername, IMeasurementFrame aMeasFrame)
        {
            try
            {
                string filename = CreateErrorFileName(foldername, aMeasFrame);
                // An empty name from a missing folder or a null frame makes the write fail and
                // return false.
                if (!WriteCsvOutput(filename, "Error"))
                {
                    return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Same naming as CreateSubmeasurementFileName, with no null checks; any failure, a null
        /// frame included, yields an empty string.
        /// </summary>
        internal string CreateErrorFileName(string foldername, IMeasurementFrame measframe)
        {
            try
            {
                string fullName = string.Empty;
                String name;

                DirectoryInfo dirInfo = new DirectoryInfo(foldername);
                if (!dirInfo.Exists)
                {
                    throw new ArgumentException("not valid path");
                }

                name = measframe.MeasurementFrameInfo.DeviceInfo.SerialNumber + "_" + string.Format("{0:00000}", measframe.MeasurementFrameInfo.DatasetId.Index) + "_" + string.Format("{0:00000}", measframe.MeasurementFrameInfo.DatasetId.SubIndex);
                fullName = dirInfo.FullName;
                if (!fullName.EndsWith("\\"))
                {
                    fullName += "\\";
                }
                fullName = fullName + name + DefaultExtension;
                return fullName;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Creates or truncates the file and writes the text; exceptions while opening or writing
        /// become false.
        /// </summary>
        private bool WriteCsvOutput(string filename, string csvOutput)
        {
            FileStream fileStream = null;
            TextWriter textWriter = null;
            try
            {
                fileStream = new FileStream(filename, FileMode.Create);


                // We use western european character set for old clients using a german language version
                textWriter = new StreamWriter(fileStream, Encoding.GetEncoding(1252));
                // The text reaches disk when the writer is closed in finally; an I/O error there
                // escapes as an exception, which the calling methods' catch blocks turn into
                // false.
                textWriter.Write(csvOutput);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                if (textWriter != null)
                {
                    // Closing the writer also closes the FileStream, so the second Close below has
                    // no further effect.
                    textWriter.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Appends the text to the file at the given path, creating it if absent, so blocks from
        /// repeated calls accumulate in call order.
        /// </summary>
        private bool WriteOneFileCsvOutput(string filename, string csvOutput)
        {
            FileStream fileStream = null;
            TextWriter textWriter = null;
            try
            {
                // FileMode.Append keeps earlier content and, unlike WriteCsvOutput, never
                // truncates; running the same export twice duplicates the blocks.
                fileStream = new FileStream(filename, FileMode.Append);


                // We use western european character set for old clients using a german language version
                textWriter = new StreamWriter(fileStream, Encoding.GetEncoding(1252));
                // Characters that code page 1252 lacks are written using the encoding's
                // replacement fallback.
                textWriter.Write(csvOutput);

                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                // Closing the writer flushes buffered text before the handle is released.
                if (textWriter != null)
                {
                    textWriter.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }
    }
}
