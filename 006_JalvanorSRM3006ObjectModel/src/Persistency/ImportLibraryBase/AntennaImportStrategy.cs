/*
 * Parses a delimited text file into an antenna item with header data and a calibration table. The
 * public Import reads an optional keyword header through ReadHeader and SetAntennaHeaderData, then
 * treats the next line as the calibration column header that fixes the antenna factor unit, then
 * reads every remaining line as a frequency and antenna factor pair. Any step that rejects its
 * input makes Import return null rather than a partly filled antenna. A line counter shared by all
 * steps lets the overload with an out parameter report where parsing stopped, so one instance
 * should not run two imports at once.
 */
#region Using Directives

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;

#endregion Using Directives

namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase
{
    /// <summary>
    /// Holds only per-import state: the column separator and the line counter, both set again at
    /// the start of every Import call.
    /// </summary>
    public class AntennaImportStrategy : ILibraryBaseImportStrategy
    {
        #region Private members
        // private field to determine column separator
        private ColumnSeperator _colSeperator;
        
        // current no of read line
        private int _lineIndex;
        #endregion Private members

        /// <summary>
        /// Import method that tries to read data from 
        /// the streamreader content according to the ILibraryBaseImportStrategy
        /// interface.
        /// </summary>
        /// <param name="reader">file content</param>
        /// <param name="colSeperator">specifies the given column-seperator</param>
        /// <param name="decSeperator">specifies the given decimal-seperator</param>
        /// <returns>
        /// IItemLongNameBase item if import was successful; otherwise null
        /// </returns>
        public Common.Interfaces.IItemLongNameBase Import(System.IO.StreamReader reader,
            ColumnSeperator colSeperator, DecimalSeperator decSeperator)
        {
            _colSeperator = colSeperator;
            // Inside a calibration cell a space separates the number from its optional unit, as in
            // "100 MHz".
            char[] innerSeperator = { ' ' }; // column seperator for calibration point lines
            // This is the position reported by the out overload if Import fails before ReadHeader
            // runs, for example on an empty stream.
            _lineIndex = 1; // set/reset line index
            char[] sa;
            // ImportHelper turns the separator choice into split characters; a choice it refuses
            // ends the import with null.
            if (!ImportHelper.SetCsvColumnSeperator(colSeperator, out sa))
            {
                return null;
            }

            // read csv header information
            List<string> headerIdNameList = new List<string>(); // read persitence sheme
            List<string> headerFileContentList = new List<string>(); // read lib file header
            // Fills the expected keywords in fixed order; their positions are the case numbers
            // SetAntennaHeaderData switches on.
            InitHeaderIdList(headerIdNameList);
            headerFileContentList.Clear();
            // This first line is either the LONGNAME header line or, in a file without a header,
            // already the calibration column header.
            string line = reader.ReadLine();
            if (line == null)
            {
                return null;
            }
            // RemoveEmptyEntries drops empty cells, so doubled separators do not shift the
            // columns.
            string[] lineContent = line.Split(sa, StringSplitOptions.RemoveEmptyEntries);

            // remove any whitespaces at start and end
            lineContent = this.TrimStartEnd(lineContent, this._colSeperator);

            // A line made only of separators splits into nothing and is rejected.
            if (lineContent.Length < 1)
            {
                return null;
            }
            // ReadHeader moves line on to the last line it consumed, which is the calibration
            // column header parsed next.
            IAntenna antenna;
            // read header
            if (this.ReadHeader(
                headerIdNameList,
                headerFileContentList,
                reader,
                ref line,
                sa,
                lineContent,
                out antenna,
                decSeperator) == false)
            {
                return null;
            }

            IUnitAntennaFactor antFacUnit;
            // The unit found here applies to the antenna factor of every calibration point; the
            // point lines carry no factor unit of their own.
            if (this.ReadCalibrationPointHeader(line, sa, out antFacUnit) == false)
            {
                return null;
            }

            // Reads to the end of the stream; one bad point line discards the whole antenna.
            if (this.ReadCalibrationPoints(
                reader,
                sa,
                antenna,
                decSeperator,
                innerSeperator,
                antFacUnit) == false)
            {
                return null;
            }
            return antenna;
        }

        /// <summary>
        /// With Tab as separator the cells are returned as split; otherwise each cell is trimmed
        /// into a new array, so " 12.5 " becomes "12.5".
        /// </summary>
        private string[] TrimStartEnd(string[] data, ColumnSeperator seperator)
        {
            if (seperator == ColumnSeperator.Tab)
            {
                return data;
            }

            if (data.Length < 1)
            {
                return data;
            }

            List<string> readValues = new List<string>();

            for (int i = 0; i < data.Length; i++)
            {
                readValues.Add(data[i].Trim());
            }

            return readValues.ToArray();
        }

        /// <summary>
        /// Import method that tries to read data from 
        /// the streamreader content according to the ILibraryBaseImportStrategy
        /// interface. This method provides the lineIndex of the 
        /// input stream when an error occurs.
        /// </summary>
        /// <param name="reader">filecontent</param>
        /// <param name="colSeparator">column-seperator</param>
        /// <param name="decSeparator">decimal-seperator</param>
        /// <param name="lineIndex">line index of an occured error</param>
        /// <returns>item if import was successful; otherwise null</returns>
        public Common.Interfaces.IItemLongNameBase Import(System.IO.StreamReader reader,
           ColumnSeperator colSeparator, DecimalSeperator decSeparator, out Int32 lineIndex)
        {
            // Zero on success; on failure it takes the counter value where parsing stopped.
            lineIndex = 0;
            Common.Interfaces.IItemLongNameBase ILNI = null;
            try
            {
                ILNI= this.Import(reader, colSeparator, decSeparator);
            }
            catch (Exception)
            {
                // Exceptions from any parsing step end up here and are reported like a null
                // result, with the counter's current position.
                lineIndex = this._lineIndex;
                return ILNI;
            }
            if (ILNI == null)
            {
                lineIndex = _lineIndex;
            }
            return ILNI;
        }

        /// <summary>
        /// Builds the antenna from the header. A first cell of LONGNAME requires the full keyword
        /// block; any other first cell means a file without a header, which yields an empty
        /// ThirdPartyAntenna and leaves line unchanged as the calibration column header.
        /// </summary>
        private bool ReadHeader(
            List<string> headerIdNameList,
            List<string> headerFileContentList,
            StreamReader reader,
            ref string line,
            char[] seperator,
            string[] lineContent,
            out IAntenna antenna,
            DecimalSeperator decSeperator)
        {

            antenna = null;
            this._lineIndex = 1;

            if (lineContent[0].ToUpper() == HeaderImportID.LONGNAME.ToString())
            {
                // LONGNAME needs a second cell holding the antenna name.
                if (lineContent.Length < 2)
                {
                    return false;
                }

                try
                {
                    antenna = new ThirdPartyAntenna(lineContent[1]);
                }
                catch
                {
                    return false;
                }

                // A name the constructor accepts but that is empty still fails the import.
                if (string.IsNullOrEmpty(antenna.LongName))
                {
                    return false;
                }

                headerFileContentList.Add(line);

                // Count is 13, so headerRows ends at 11 and the loop reads 12 more non-blank
                // lines: SHORTNAME to CHANNELS plus one extra line that is either CODING or the
                // calibration column header.
                int headerRows = headerIdNameList.Count - 1;
                headerRows--;
                for (int i = 0; i <= headerRows; i++)
                {
                    line = reader.ReadLine();
                    if (line == null)
                    {
                        return false;
                    }

                    // A blank line does not count; raising the bound by one keeps the number of
                    // collected lines at 12.
                    if (line == string.Empty)
                    {
                        headerRows++;
                        continue;
                    }
                    headerFileContentList.Add(line);
                }

                // If the extra line is CODING, the antenna becomes a JalvanorDirectionalAntenna
                // that keeps only the LongName. The next non-blank line is then read as the
                // calibration point header.
                if (line.ToUpper().StartsWith(HeaderImportID.CODING.ToString()))
                {
                    // Skips blank lines after CODING; the line found is stored at position 13 and
                    // left in line for ReadCalibrationPointHeader.
                    do
                    {
                        line = reader.ReadLine();
                    } while (line != null && line.Equals(string.Empty));

                    if (line == null)
                    {
                        return false;
                    }
                    
                    headerFileContentList.Add(line);
                    // Header values are applied only after this replacement, so they land on the
                    // new object.
                    antenna = new JalvanorDirectionalAntenna(antenna.LongName);
                }
                else
                {
                    // Without CODING the last id is dropped, so the keyword check below does not
                    // compare CODING with the calibration column header at position 12.
                    headerIdNameList.RemoveAt(headerIdNameList.Count - 1);
                }

                // The counter now holds the position of the keyword being checked, e.g. 2 for
                // SHORTNAME, so a mismatch reports that position.
                this._lineIndex = 0;
                // Walk all headers in list
                foreach (string idName in headerIdNameList)
                {
                    this._lineIndex++;
                    lineContent =
                        this.TrimStartEnd(
                            headerFileContentList[headerIdNameList.IndexOf(idName)].Split(seperator,
                                StringSplitOptions.RemoveEmptyEntries),
                            this._colSeperator);

                    // Only the first cell is checked, ignoring case; the values are read later by
                    // SetAntennaHeaderData.
                    if (lineContent[0].ToUpper() != idName)
                    {
                        return false;
                    }
                }

                if (this.SetAntennaHeaderData(antenna, headerFileContentList, seperator, decSeperator) == false)
                    return false;
            }
            else
            {
                // Without a header the counter stays at the first line, which holds the
                // calibration column header.
                antenna = new ThirdPartyAntenna();
                this._lineIndex = 1;
            }

            return true;
        }

        /// <summary>
        /// Applies the value in the second cell of each collected header line, choosing the setter
        /// by the line's position in headerFileContentList. Position 0 (LONGNAME) has no case
        /// because the constructor already set the name, and position 13 is ignored. A setter that
        /// returns false or throws fails the import.
        /// </summary>
        private bool SetAntennaHeaderData(IAntenna antenna,
            List<string> headerFileContentList, char[] seperator, DecimalSeperator decSeperator)
        {
            // Counts the header lines again, so a rejected value reports its 1-based position,
            // e.g. 7 for CALIBRATIONDATE.
            this._lineIndex = 0;
            foreach (string arrItem in headerFileContentList)
            {
                this._lineIndex++;
                string[] words =
                    this.TrimStartEnd(
                        arrItem.Split(seperator,
                            StringSplitOptions.RemoveEmptyEntries),
                        this._colSeperator);

                // A keyword line with no value cell is skipped and that property is left unset
                // instead of failing.
                if (words.Length <= 1)
                {
                    continue;
                }

                DateTime dt;
                float fMNOL;

                // IndexOf returns the first equal string, so two identical header lines both take
                // the position of the first.
                switch (headerFileContentList.IndexOf(arrItem))
                {
                    case 1:
                        if (antenna.TrySetShortName(words[1]) == false)
                        {
                            return false;
                        }
                        break;
                    case 2:
                        if (antenna.TrySetManufacturer(words[1]) == false)
                        {
                            return false;
                        }
                        break;
                    case 3:
                        if (antenna.TrySetDeviceName(words[1]) == false)
                        {
                            return false;
                        }
                        break;
                    case 4:
                        if (antenna.TrySetTypeNumber(words[1]) == false)
                        {
                            return false;
                        }
                        break;
                    case 5:
                        if (antenna.TrySetSerialNumber(words[1]) == false)
                        {
                            return false;
                        }
                        break;
                    case 6:
                        if (ImportHelper.TryConvertToDate(
                            words[1], out dt) == false)
                        {
                            return false;
                        }
                        try
                        {
                            if (antenna.TrySetCalibrationDate(dt) == false)
                            {
                                return false;
                            }
                        }
                        catch
                        {
                            return false;
                        }
                        break;
                    case 7:
                        try
                        {
                            if (antenna.TrySetFrequencyMinimum(words[1]) == false)
                            {
                                return false;
                            }
                        }
                        catch
                        {
                            return false;
                        }
                        break;
                    case 8:
                        try
                        {
                            if (antenna.TrySetFrequencyMaximum(words[1]) == false)
                            {
                                return false;
                            }
                        }
                        catch
                        {
                            return false;
                        }
                        break;
                    case 9:
                        // Matching ignores case; any property name other than these four fails the
                        // import.
                        switch (words[1].ToUpper())
                        {
                            case "H-FIELD":
                                if (antenna.TrySetProperty(FieldType.H_Field) == false)
                                {
                                    return false;
                                }
                                break;
                            case "E-FIELD":
                                if (antenna.TrySetProperty(
                                    FieldType.E_Field) == false)
                                {
                                    return false;
                                }
                                break;
                            case "CURRENT":
                                if (antenna.TrySetProperty(
                                    FieldType.Current) == false)
                                {
                                    return false;
                                }
                                break;
                            case "E&H-FIELD":
                                if (antenna.TrySetProperty(
                                    FieldType.EH_Field) == false)
                                {
                                    return false;
                                }
                                break;
                            default:
                                return false;
                        }
                        break;
                    // The number is parsed with the chosen decimal separator before the antenna
                    // checks it.
                    case 10:
                        if (ImportHelper.TryConvertToFloat(decSeperator, words[1], out fMNOL) == false)
                        {
                            return false;
                        }
                        if (antenna.TrySetMNOL(fMNOL) == false)
                        {
                            return false;
                        }
                        break;
                    case 11:
                        // Channel names are matched ignoring case; an unknown name fails the
                        // import.
                        switch (words[1].ToUpper())
                        {
                            // Single channel values CH1 and CH3 are refused for
                            // JalvanorDirectionalAntenna. The other channel values are accepted
                            // for both antenna types.
                            case "CH1":
                                if (antenna.GetType() != typeof(JalvanorDirectionalAntenna))
                                {
                                    if (antenna.TrySetChannels(ChannelNo.CH1) == false)
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                                break;
                            case "CH3":
                                if (antenna.GetType() != typeof(JalvanorDirectionalAntenna))
                                {
                                    if (antenna.TrySetChannels(
                                        ChannelNo.CH3) == false)
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    return false;
                                }
                                break;
                            case "DDA":
                                if (antenna.TrySetChannels(
                                    ChannelNo.DDA) == false)
                                {
                                    return false;
                                }
                                break;
                            case "DLA1":
                                if (antenna.TrySetChannels(
                                    ChannelNo.DLA1) == false)
                                {
                                    return false;
                                }
                                break;
                            case "DLA2":
                                if (antenna.TrySetChannels(
                                    ChannelNo.DLA2) == false)
                                {
                                    return false;
                                }
                                break;
                            case "LPA":
                                if (antenna.TrySetChannels(
                                    ChannelNo.LPA) == false)
                                {
                                    return false;
                                }
                                break;
                            default:
                                return false;
                        }
                        break;
                    // Without CODING, position 12 holds the calibration point header. The
                    // first-word check prevents the cast to JalvanorDirectionalAntenna from
                    // running on a ThirdPartyAntenna.
                    case 12:
                        // the first word is checked so that the ANTFAC library can be imported
                        if (words[0].ToUpper().Equals(HeaderImportID.CODING.ToString()) && ((JalvanorDirectionalAntenna)antenna).TrySetCoding(words[1]) == false)
                        {
                            return false;
                        }
                        break;
                }
            }
            return true;
        }

        /// <summary>
        /// Order is fixed: each keyword's index here equals its line position in the header and its
        /// case number in SetAntennaHeaderData.
        /// </summary>
        private void InitHeaderIdList(List<string> headerIdNameList)
        {
            headerIdNameList.Add(HeaderImportID.LONGNAME.ToString());
            headerIdNameList.Add(HeaderImportID.SHORTNAME.ToString());
            headerIdNameList.Add(HeaderImportID.MANUFACTURER.ToString());
            headerIdNameList.Add(HeaderImportID.DEVICENAME.ToString());
            headerIdNameList.Add(HeaderImportID.MODEL.ToString());
            headerIdNameList.Add(HeaderImportID.SERIALNUMBER.ToString());
            headerIdNameList.Add(HeaderImportID.CALIBRATIONDATE.ToString());
            headerIdNameList.Add(HeaderImportID.FMIN.ToString());
            headerIdNameList.Add(HeaderImportID.FMAX.ToString());
            headerIdNameList.Add(HeaderImportID.PROPERTY.ToString());
            headerIdNameList.Add(HeaderImportID.MNOL.ToString());
            headerIdNameList.Add(HeaderImportID.CHANNELS.ToString());
            headerIdNameList.Add(HeaderImportID.CODING.ToString());
        }

        /// <summary>
        /// Reads lines until the end of the stream, adding one calibration point per non-blank
        /// line. Each line needs exactly two cells, frequency with optional unit and antenna
        /// factor; with ";" as separator, "100 MHz;12.5" gives frequency 100 in MHz and factor 12.5
        /// in the unit taken from the column header.
        /// </summary>
        private bool ReadCalibrationPoints(StreamReader reader,
            char[] seperator, IAntenna antenna,
            DecimalSeperator decSeperator, char[] innerSeperator,
            IUnitAntennaFactor antFacUnit)
        {
            // At least one line must follow the column header; a single blank line passes with no
            // points added.
            string line = reader.ReadLine();
            if (line == null)
            {
                return false;
            }

            do
            {
                // Blank lines advance the counter as well.
                this._lineIndex++;
                if (line != string.Empty)
                {
                    string[] words =
                        this.TrimStartEnd(
                            line.Split(seperator,
                                StringSplitOptions.RemoveEmptyEntries),
                            this._colSeperator);

                    if (words == null || words.Length < 2 || words.Length > 2)
                    {
                        return false;
                    }

                    // Splitting into at most two parts keeps everything after the first space in
                    // the unit part; only aWords[0] is used, so text after the factor is ignored.
                    string[] fWords = words[0].Split(innerSeperator, 2,
                                                     StringSplitOptions.RemoveEmptyEntries);
                    string[] aWords = words[1].Split(innerSeperator, 2,
                                                     StringSplitOptions.RemoveEmptyEntries);

                    double frequency;
                    if (
                        ImportHelper.TryConvertToDouble(decSeperator,
                                                        fWords[0], out frequency) == false)
                    {
                        return false;
                    }

                    float antennaFactor;
                    if (
                        ImportHelper.TryConvertToFloat(decSeperator,
                                                       aWords[0], out antennaFactor) == false)
                    {
                        return false;
                    }

                    ICombinedSIUnit freqUnit = null;
                    if (fWords.Length > 1)
                    {
                        freqUnit =
                            UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(fWords[1]);
                    }

                    // A missing unit, or one for which the factory returns null, falls back to
                    // Hertz.
                    if (freqUnit == null)
                    {
                        freqUnit =
                            UnitFlyweightFactory.Instance.GetCombinedSIUnit(
                                CombinedSIUnitKeys.Hertz);
                    }

                    IAntennaCalibrationPointEntry entry =
                        new AntennaCalibrationPointEntry(frequency,
                            freqUnit,
                            antennaFactor, 
                            antFacUnit);

                    // The calibration point collection can refuse an entry, which fails the whole
                    // import.
                    if (antenna.CalibrationPoints.TryAdd(entry) == false)
                    {
                        return false;
                    }
                }
                line = reader.ReadLine();
            } while (line != null);

            return true;
        }

        /// <summary>
        /// Checks the calibration column header: exactly two cells, the second naming the factor
        /// unit in brackets, matched ignoring case, e.g. "Factor [dB/m]". These cells are not
        /// trimmed, but Contains finds the marker regardless of surrounding spaces.
        /// </summary>
        private bool ReadCalibrationPointHeader(string line, char[] seperator, out IUnitAntennaFactor antFacUnit)
        {
            antFacUnit = null;
            string[] words = line.Split(seperator, StringSplitOptions.RemoveEmptyEntries);
            if (words == null || words.Length < 2 || words.Length > 2)
            {
                return false;
            }

            // Only the bracketed units [dB/m] and [dBi] are accepted; any other header text fails
            // the import.
            if (words[1].ToUpper().Contains("[DB/M]"))
            {
                antFacUnit = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);
            }
            else if (words[1].ToUpper().Contains("[DBI]"))
            {
                antFacUnit = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic);
            }
            else
            {
                return false;
            }

            // Counts the header line only once it has been accepted.
            _lineIndex++;
            return true;
        }
    }
}
