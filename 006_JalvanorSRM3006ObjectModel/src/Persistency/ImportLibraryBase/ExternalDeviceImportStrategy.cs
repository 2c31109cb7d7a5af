/*
 * Reads an external device definition from a delimited text stream. The stream holds an optional
 * block of KEY;value header lines, then a two-column table of frequency and attenuation points,
 * then, for a switchable device, a second header block and table for the off state. The public
 * Import runs private steps in a fixed order, and any step that returns false ends the whole
 * import with null. The steps share state through fields: _lastReadLine is a one-line lookahead,
 * _headerIdNameList holds the expected keys in file order, and _lineIndex counts processed lines
 * so callers can learn where reading stopped. Because this state lives on the instance, one
 * instance serves one import at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase
{
    public class ExternalDeviceImportStrategy : ILibraryBaseImportStrategy
    {
        #region Fields

        /// <summary>
        /// Values are positions in _headerIdNameList. DEVICETYPE = 7 is the eighth name that
        /// InitHeaderIdList adds, right after the seven HeaderImportID names, so MNOLON ends at 11.
        /// FMINOFF, FMAXOFF and MNOLOFF (12 to 14) are the names that InitHeaderOffIdList appends.
        /// </summary>
        private enum HeaderImportIDSpecific
        {
            DEVICETYPE = 7,
            SWITCHABLE,
            FMINON,
            FMAXON,
            MNOLON,
            FMINOFF,
            FMAXOFF,
            MNOLOFF
        }
        /// <summary>
        /// Separator kind passed to Import. TrimStartEnd checks it so that tab-separated fields are
        /// left untrimmed.
        /// </summary>
        private ColumnSeperator _colSeperator;
        /// <summary>
        /// Count of non-empty lines processed so far, reported to callers on failure. -1 marks
        /// input that ended before a required line. Blank lines are skipped without counting, so
        /// the value can lag the physical line number.
        /// </summary>
        private int _lineIndex;
        /// <summary>
        /// Expected header keys in file order. The positions double as the case values in the
        /// Set...Data methods. The list holds 12 names after InitHeaderIdList and 15 after
        /// InitHeaderOffIdList.
        /// </summary>
        private List<string> _headerIdNameList;
        /// <summary>
        /// One-line lookahead. Each step leaves it on the line the next step parses, so the steps
        /// must not be reordered.
        /// </summary>
        private string _lastReadLine;
        #endregion

        #region Methods


        /// <summary>
        /// Returns the filled device, or null as soon as any step fails. Every step consumes lines
        /// from reader and expects _lastReadLine to hold the line it starts from.
        /// </summary>
        public IItemLongNameBase Import(StreamReader reader, ColumnSeperator colSeperator, DecimalSeperator decSeperator)
        {
            _colSeperator = colSeperator;
            IExternalDevice externalDevice;
            IUnitExternalDeviceAttenuationFactor cabAteUnit;
            // Splits the first column of a point into number and unit, as in "2.5 MHz".
            var innerSeperator = new[] { ' ' };
            const int lineCalDataOffset = 1;
            _lineIndex = 1;

            char[] seperator;
            // Maps the separator kind to split characters. A kind it does not support ends the
            // import.
            if (!ImportHelper.SetCsvColumnSeperator(colSeperator, out seperator))
            {
                return null;
            }

            List<string> headerFileContentList = new List<string>();
            _headerIdNameList = new List<string>();
            InitHeaderIdList();
            headerFileContentList.Clear();

            // Primes the lookahead. An empty stream yields null.
            _lastReadLine = reader.ReadLine();
            if (_lastReadLine == null)
            {
                return null;
            }
            if (!ReadHeader(headerFileContentList, reader, seperator, out externalDevice, decSeperator))
            {
                return null;
            }

            // With a header, _lastReadLine now holds the line after MNOLON. Without a header it is
            // still the first line, so a file may start directly with the column header.
            if (!ReadCalibrationPointHeader(seperator, out cabAteUnit))
            {
                return null;
            }
            if (!ReadCalibrationPoints(reader, seperator, externalDevice, innerSeperator, decSeperator, cabAteUnit))
            {
                return null;
            }

            // Only switchable devices have the off-state block. ReadCalibrationPoints has stopped
            // on its FMINOFF line, or at end of input.
            if (externalDevice.Switchable)
            {
                // Input ended before the off-state block.
                if (_lastReadLine == null)
                {
                    _lineIndex = -1;
                    return null;
                }
                // Extends the key list to 15, so positions 12 to 14 name the off-state keys.
                InitHeaderOffIdList();
                int index = _lineIndex;
                if (!ReadHeaderOff(headerFileContentList, reader, seperator, externalDevice, decSeperator))
                {
                    return null;
                }
                // The counter is overwritten because ReadHeaderOff and
                // SetExternalDeviceHeaderOffData increment it per list entry, not per file line.
                // Example: 14 lines through the on-table header plus 5 points gives 19. FMINOFF,
                // FMAXOFF and MNOLOFF then bring it to 22.
                _lineIndex = index + lineCalDataOffset + 2;
                // Skips blank lines up to the off-state column header.
                do
                {
                    _lastReadLine = reader.ReadLine();
                } while (_lastReadLine != null && _lastReadLine.Length == 0);

                if (_lastReadLine == null)
                {
                    _lineIndex = -1;
                    return null;
                }
                if (!ReadCalibrationPointOffHeader(seperator, out cabAteUnit))
                {
                    return null;
                }
                if (!ReadCalibrationPointsOff(reader, seperator, externalDevice, innerSeperator, decSeperator, cabAteUnit))
                {
                    return null;
                }
            }
            return externalDevice;
        }

        /// <summary>
        /// Runs the import and turns any exception into a null result. lineIndex stays 0 on
        /// success. Otherwise it receives the progress counter, so a caller can report where
        /// reading stopped.
        /// </summary>
        public IItemLongNameBase Import(StreamReader reader, ColumnSeperator colSeparator,
            DecimalSeperator decSeparator, out int lineIndex)
        {
            lineIndex = 0;
            IItemLongNameBase iItem = null;

            try
            {
                iItem = Import(reader, colSeparator, decSeparator);
            }
            catch (Exception)
            {
                lineIndex = _lineIndex;
                // iItem is still null here, because the assignment never completed.
                return iItem;
            }

            if (iItem == null)
            {
                lineIndex = _lineIndex;
            }

            return iItem;
        }

        /// <summary>
        /// Starts from the line already in _lastReadLine. If its first field is LONGNAME, it reads
        /// the header block, checks each key against _headerIdNameList in order and applies the
        /// values. Any other first field means there is no header; an empty device is created and
        /// the line is left for the column-header check.
        /// </summary>
        private bool ReadHeader(List<string> headerFileContentList,
            StreamReader reader,
            char[] seperator,
            out IExternalDevice externalDevice, DecimalSeperator aDecimalSeperator)
        {
            externalDevice = null;
            _lineIndex = 1;
            var data = TrimStartEnd(_lastReadLine.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
            if (data.Length < 1)
            {
                return false;
            }

            // The enum names are upper case, so the upper-cased first field matches a key written
            // in any case.
            if (data[0].ToUpper() == HeaderImportID.LONGNAME.ToString())
            {
                if (data.Length < 2)
                {
                    return false;
                }
                try
                {
                    // The long name comes from the second field. A constructor exception or an
                    // empty name rejects the file.
                    externalDevice = new ExternalDevice(data[1]);
                }
                catch (Exception)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(externalDevice.LongName))
                {
                    return false;
                }

                headerFileContentList.Add(_lastReadLine);
                // Runs 12 times: once for each of the 11 remaining keys and once for the on-table
                // column header. The column header lands at position 12 and stays in
                // _lastReadLine. A blank line bumps i back up, so it does not use up a pass.
                for (int i = _headerIdNameList.Count - 1; i >= 0; i--)
                {
                    _lastReadLine = reader.ReadLine();
                    if (_lastReadLine == null)
                    {
                        return false;
                    }
                    if (_lastReadLine == string.Empty)
                    {
                        i++;
                    }
                    else
                    {
                        headerFileContentList.Add(_lastReadLine);
                    }
                }

                // Requires position n to hold the nth key. _lineIndex ends at the count of matched
                // keys, which is 12 on success.
                _lineIndex = 0;
                foreach (var linesPerHeaderIDName in _headerIdNameList)
                {
                    _lineIndex++;
                    data =TrimStartEnd( headerFileContentList[_headerIdNameList.IndexOf(linesPerHeaderIDName)].Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
                    if (data[0].ToUpper() != linesPerHeaderIDName)
                    {
                        return false;
                    }
                }
                // Values are applied only after every key has matched.
                if (!SetExternalDeviceHeaderData(seperator, externalDevice, headerFileContentList, aDecimalSeperator))
                {
                    return false;
                }
            }
            else
            {
                externalDevice = new ExternalDevice();
                _lineIndex = 1;
            }
            return true;
        }

        /// <summary>
        /// Expects _lastReadLine to be the FMINOFF line and the list to hold the 13 entries from
        /// ReadHeader. It overwrites position 12, which held the on-table column header, with that
        /// line and appends the next two non-empty lines. It then checks positions 12 to 14 against
        /// the off keys and applies their values.
        /// </summary>
        private bool ReadHeaderOff(List<string> headerFileContentList,
            StreamReader reader,
            char[] seperator,
            IExternalDevice externalDevice, DecimalSeperator aDecimalSeperator)
        {
            int backedUpLineIndex = _lineIndex;
            int index = headerFileContentList.Count - 1;
            int newHeaderCount = _headerIdNameList.Count;
            var data = TrimStartEnd(_lastReadLine.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
            if (data.Length < 1)
            {
                return false;
            }

            headerFileContentList[index] = _lastReadLine;
            // Starts at 13 and stops before 15, so it reads two lines. A blank line raises the
            // bound, so it does not use up a pass.
            for (int i = headerFileContentList.Count; i < newHeaderCount; i++)
            {
                _lastReadLine = reader.ReadLine();
                if (_lastReadLine == null)
                {
                    return false;
                }
                if (_lastReadLine == string.Empty)
                {
                    newHeaderCount++;
                }
                else
                {
                    _lineIndex++;
                    headerFileContentList.Add(_lastReadLine);
                }
            }

            // Counting restarts from the saved value, so each verified off key adds one.
            _lineIndex = backedUpLineIndex;
            for (int i = 12; i < 15; i++)
            {
                data = TrimStartEnd(headerFileContentList[i].Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
                var _headerName = _headerIdNameList[i];
                if (data[0].ToUpper() != _headerName)
                {
                    return false;
                }
                _lineIndex++;
            }
            if (!SetExternalDeviceHeaderOffData(seperator, externalDevice, headerFileContentList, aDecimalSeperator))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Applies each header value by its list position, which the case labels take from the two
        /// key enums. Entries without a second field are skipped. The first setter or conversion
        /// that fails rejects the whole header.
        /// </summary>
        private bool SetExternalDeviceHeaderData(char[] seperator, IExternalDevice externalDevice,
            List<string> headerFileContentList, DecimalSeperator decSeperator)
        {
            // Counts entries, so a failing setter leaves the counter on the entry that failed.
            _lineIndex = 0;

            foreach (var str in headerFileContentList)
            {
                _lineIndex++;
                var data = TrimStartEnd(str.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);

                if (data.Length > 1)
                {
                    int index;
                    // The position is looked up with IndexOf on the line text.
                    switch (index = headerFileContentList.IndexOf(str))
                    {
                        case (int)HeaderImportID.SHORTNAME:
                            if (!externalDevice.TrySetShortName(data[1]))
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportID.MANUFACTURER:
                            if (!externalDevice.TrySetManufacturer(data[1]))
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportID.DEVICENAME:
                            if (!externalDevice.TrySetDeviceName(data[1]))
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportID.MODEL:
                            if (!externalDevice.TrySetTypeNumber(data[1]))
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportID.SERIALNUMBER:
                            if (!externalDevice.TrySetSerialNumber(data[1]))
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportID.CALIBRATIONDATE:
                        {
                            DateTime date;
                            // The date text is converted first. The setter may also refuse the
                            // date or throw, and both count as failure.
                            if (!ImportHelper.TryConvertToDate(data[1], out date))
                            {
                                return false;
                            }
                            try
                            {
                                if (!externalDevice.TrySetCalibrationDate(date))
                                {
                                    return false;
                                }
                            }
                            catch
                            {
                                return false;
                            }
                            break;
                        }
                        case (int)HeaderImportIDSpecific.DEVICETYPE:
                            if (!externalDevice.TrySetDeviceType(data[1]))
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportIDSpecific.SWITCHABLE:
                            if (!externalDevice.TrySetSwitchable(data[1]))
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportIDSpecific.FMINON:
                            // The frequency setters take the raw text. An exception from them
                            // counts as a rejected value, just like a false result.
                            try
                            {
                                if (!externalDevice.TrySetFrequencyMinimum(data[1]))
                                {
                                    return false;
                                }
                            }
                            catch
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportIDSpecific.FMAXON:
                            try
                            {
                                if (!externalDevice.TrySetFrequencyMaximum(data[1]))
                                {
                                    return false;
                                }
                            }
                            catch
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportIDSpecific.MNOLON:
                        {
                            float mnol;
                            // MNOL is parsed with the configured decimal separator before it is
                            // set.
                            if (!ImportHelper.TryConvertToFloat(decSeperator, data[1], out mnol))
                            {
                                return false;
                            }
                            if (!externalDevice.TrySetMNOL(mnol))
                            {
                                return false;
                            }
                            break;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Works the same way as SetExternalDeviceHeaderData, but only for positions 12 to 14. The
        /// counter is not reset, so it keeps growing from where ReadHeaderOff left it.
        /// </summary>
        private bool SetExternalDeviceHeaderOffData(char[] seperator,
            IExternalDevice externalDevice, List<string> headerFileContentList,
            DecimalSeperator decSeperator)
        {
            foreach (var str in headerFileContentList)
            {
                _lineIndex++;
                var data = TrimStartEnd(str.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);

                if (data.Length > 1)
                {
                    int index;
                    switch (index = headerFileContentList.IndexOf(str))
                    {
                        case (int)HeaderImportIDSpecific.FMINOFF:
                            try
                            {
                                if (!externalDevice.TrySetFrequencyMinimumOff(data[1]))
                                {
                                    return false;
                                }
                            }
                            catch
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportIDSpecific.FMAXOFF:
                            try
                            {
                                if (!externalDevice.TrySetFrequencyMaximumOff(data[1]))
                                {
                                    return false;
                                }
                            }
                            catch
                            {
                                return false;
                            }
                            break;
                        case (int)HeaderImportIDSpecific.MNOLOFF:
                        {
                            float mnol;
                            if (!ImportHelper.TryConvertToFloat(decSeperator, data[1], out mnol))
                            {
                                return false;
                            }
                            if (!externalDevice.TrySetMNOLOff(mnol))
                            {
                                return false;
                            }
                            break;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The order must match the enum positions used by the switches: the seven HeaderImportID
        /// keys first, then DEVICETYPE at 7 through MNOLON at 11.
        /// </summary>
        private void InitHeaderIdList()
        {
            _headerIdNameList.Add(HeaderImportID.LONGNAME.ToString());
            _headerIdNameList.Add(HeaderImportID.SHORTNAME.ToString());
            _headerIdNameList.Add(HeaderImportID.MANUFACTURER.ToString());
            _headerIdNameList.Add(HeaderImportID.DEVICENAME.ToString());
            _headerIdNameList.Add(HeaderImportID.MODEL.ToString());
            _headerIdNameList.Add(HeaderImportID.SERIALNUMBER.ToString());
            _headerIdNameList.Add(HeaderImportID.CALIBRATIONDATE.ToString());
            _headerIdNameList.Add(HeaderImportIDSpecific.DEVICETYPE.ToString());
            _headerIdNameList.Add(HeaderImportIDSpecific.SWITCHABLE.ToString());
            _headerIdNameList.Add(HeaderImportIDSpecific.FMINON.ToString());
            _headerIdNameList.Add(HeaderImportIDSpecific.FMAXON.ToString());
            _headerIdNameList.Add(HeaderImportIDSpecific.MNOLON.ToString());
        }

        /// <summary>
        /// Called only for switchable devices. It adds positions 12 to 14.
        /// </summary>
        private void InitHeaderOffIdList()
        {
            _headerIdNameList.Add(HeaderImportIDSpecific.FMINOFF.ToString());
            _headerIdNameList.Add(HeaderImportIDSpecific.FMAXOFF.ToString());
            _headerIdNameList.Add(HeaderImportIDSpecific.MNOLOFF.ToString());
        }

        /// <summary>
        /// Trims whitespace around each field, unless the separator is tab, in which case the
        /// fields are returned as split. Fields made only of spaces survive RemoveEmptyEntries and
        /// become empty strings here, so they still count as columns.
        /// </summary>
        private string[] TrimStartEnd(string[] data, ColumnSeperator seperator)
        {
            if (seperator == ColumnSeperator.Tab) return data;
            if (data.Length < 1) { return data; }
            List<string> result = new List<string>();

            for (int i = 0; i < data.Length; i++)
            {
                result.Add(data[i].Trim());
            }
            return result.ToArray();
        }

        /// <summary>
        /// Reads the on-state table, one point per non-empty line after the column header. It stops
        /// when input ends or a line begins with FMINOFF in any case. On exit _lastReadLine is null
        /// or that FMINOFF line. At least one line must follow the column header, but a single
        /// blank line is enough and gives a table with no points.
        /// </summary>
        private bool ReadCalibrationPoints(StreamReader reader, char[] seperator,
            IExternalDevice externalDevice, char[] innerSeperator, DecimalSeperator decSeperator, IUnitExternalDeviceAttenuationFactor cabAteUnit)
        {
            _lastReadLine = reader.ReadLine();
            if (_lastReadLine == null)
            {
                return false;
            }
            while (_lastReadLine != null && !_lastReadLine.ToUpper().StartsWith(HeaderImportIDSpecific.FMINOFF.ToString()))
            {
                if (_lastReadLine != string.Empty)
                {
                    var data = TrimStartEnd(_lastReadLine.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
                    // Each point line must have exactly two columns: frequency and attenuation.
                    if (data == null || data.Length < 2 || data.Length > 2)
                    {
                        return false;
                    }

                    // Splits at the first space only. "2.5 MHz" gives "2.5" and "MHz", while "2.5"
                    // alone gives no unit.
                    var strValue = data[0].Split(innerSeperator, 2, StringSplitOptions.RemoveEmptyEntries);
                    var strAte = data[1];
                    double value;
                    if (!ImportHelper.TryConvertToDouble(decSeperator, strValue[0], out value))
                    {
                        return false;
                    }
                    float ate;
                    if (!ImportHelper.TryConvertToFloat(decSeperator, strAte, out ate))
                    {
                        return false;
                    }
                    // A missing unit, or one that GetCombinedSIUnitFromString returns null for,
                    // falls back to hertz.
                    ICombinedSIUnit siUnit = null;
                    if (strValue.Length > 1)
                    {
                        siUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(strValue[1]);
                    }
                    if (siUnit == null)
                    {
                        siUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
                    }
                    IExternalDeviceCalibrationPointEntry externalDeviceCalibrationpoint = new ExternalDeviceCalibrationPointEntry(value, siUnit, ate, cabAteUnit);
                    // A point that the collection refuses ends the import.
                    if (!externalDevice.CalibrationPoints.TryAdd(externalDeviceCalibrationpoint))
                    {
                        return false;
                    }
                    // Counts only non-empty lines that became points.
                    _lineIndex++;
                }
                _lastReadLine = reader.ReadLine();
            }
            return true;
        }

        /// <summary>
        /// Checks that _lastReadLine is the two-column on-table header FREQUENCYON[HZ] and
        /// ATTENUATIONON[DB], compared in upper case. It returns the decibel unit that every point
        /// of the table is stored with. Any other header fails, so this is the only layout
        /// accepted.
        /// </summary>
        private bool ReadCalibrationPointHeader(char[] seperator,
            out IUnitExternalDeviceAttenuationFactor cabAteUnit)
        {
            cabAteUnit = null;

            var data = TrimStartEnd(_lastReadLine.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
            if (data == null || data.Length < 2 || data.Length > 2)
            {
                return false;
            }
            switch (data[0].ToUpper())
            {
                case "FREQUENCYON[HZ]":
                    if (data[1].ToUpper().Equals("ATTENUATIONON[DB]"))
                    {
                        cabAteUnit = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);
                    }
                    else
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }

            _lineIndex++;

            return true;
        }

        /// <summary>
        /// Parses lines the same way as ReadCalibrationPoints, but fills CalibrationPointsOff and
        /// has no stop marker. It reads to the end of input, so the off table must be the last
        /// content of the file.
        /// </summary>
        private bool ReadCalibrationPointsOff(StreamReader reader, char[] seperator,
            IExternalDevice externalDevice, char[] innerSeperator, DecimalSeperator decSeperator, IUnitExternalDeviceAttenuationFactor cabAteUnit)
        {
            _lastReadLine = reader.ReadLine();
            if (_lastReadLine == null)
            {
                return false;
            }
            while (_lastReadLine != null)
            {
                if (_lastReadLine != string.Empty)
                {
                    var data = TrimStartEnd(_lastReadLine.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
                    if (data == null || data.Length < 2 || data.Length > 2)
                    {
                        return false;
                    }
                    data = TrimStartEnd(_lastReadLine.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
                    if (data == null || data.Length < 2 || data.Length > 2)
                    {
                        return false;
                    }

                    var strValue = data[0].Split(innerSeperator, 2, StringSplitOptions.RemoveEmptyEntries);
                    var strAte = data[1];
                    double value;
                    if (!ImportHelper.TryConvertToDouble(decSeperator, strValue[0], out value))
                    {
                        return false;
                    }
                    float ate;
                    if (!ImportHelper.TryConvertToFloat(decSeperator, strAte, out ate))
                    {
                        return false;
                    }
                    ICombinedSIUnit siUnit = null;
                    if (strValue.Length > 1)
                    {
                        siUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(strValue[1]);
                    }
                    if (siUnit == null)
                    {
                        siUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
                    }
                    IExternalDeviceCalibrationPointEntry externalDeviceCalibrationpoint = new ExternalDeviceCalibrationPointEntry(value, siUnit, ate, cabAteUnit);
                    if (!externalDevice.CalibrationPointsOff.TryAdd(externalDeviceCalibrationpoint))
                    {
                        return false;
                    }
                    _lineIndex++;
                }
                _lastReadLine = reader.ReadLine();
            }
            return true;
        }

        /// <summary>
        /// Off-state counterpart of ReadCalibrationPointHeader. It expects FREQUENCYOFF[HZ] and
        /// ATTENUATIONOFF[DB] and returns the decibel unit.
        /// </summary>
        private bool ReadCalibrationPointOffHeader(char[] seperator,
            out IUnitExternalDeviceAttenuationFactor cabAteUnit)
        {
            cabAteUnit = null;

            var data = TrimStartEnd(_lastReadLine.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
            if (data == null)
            {
                _lineIndex = -1;
                return false;
            }
            else if (data.Length < 2 || data.Length > 2)
            {
                return false;
            }

            switch (data[0].ToUpper())
            {
                case "FREQUENCYOFF[HZ]":
                    if (data[1].ToUpper().Equals("ATTENUATIONOFF[DB]"))
                    {
                        cabAteUnit = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);
                    }
                    else
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }

            _lineIndex++;

            return true;
        }
        #endregion
    }
}
