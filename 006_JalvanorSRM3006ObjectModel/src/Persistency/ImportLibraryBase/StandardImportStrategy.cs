/*
 * Parses delimited text into a standard. The text starts with optional long-name and short-name
 * rows. It then holds field tables, each opened by a Start Frequency row and a column-header row
 * naming the E or H value and its unit, followed by data rows of stop frequency, unit, value and
 * steepness. Import walks the non-empty lines in order and returns null on the first line it
 * cannot use. _lineIndex counts the lines read so that the out-parameter overload can report where
 * parsing stopped. The user passed to the constructor decides whether a long name produces a
 * JalvanorStandard or a UserStandard.
 */
namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

    public class StandardImportStrategy : ILibraryBaseImportStrategy {
        #region Private Constants

        /// <summary>
        /// A header row needs at least two cells, with the ID in column 0 and the value in column
        /// 1.
        /// </summary>
        private const int numberHeaderColumns = 2;

        private const int HeaderIdColumn = 0;

        private const int HeaderValueColumn = 1;

        /// <summary>
        /// Data rows and column-header rows need at least four cells. The value cell of a
        /// column-header row names the field and its unit.
        /// </summary>
        private const int numberTableColumns = 4;

        private const int TableStopFreqColumn = 0;

        private const int TableStopFreqUnitColumn = 1;

        private const int TableValueColumn = 2;

        private const int TableSteepnessColumn = 3;

        /// <summary>
        /// Compared case-insensitively. A Start Frequency row is recognised by prefix, while
        /// E-Value and H-Value are found anywhere in the value cell of the column header.
        /// </summary>
        private const string IDStartFrequency = "Start Frequency";

        private const string IDEValue = "E-Value";

        private const string IDHValue = "H-Value";

        #endregion Private Constants

        #region Private Fields

        /// <summary>
        /// Both fields are overwritten at the start of each Import, so one instance keeps only the
        /// state of its latest run.
        /// </summary>
        private ColumnSeperator _colSeperator;

        private int _lineIndex;

        private ISRMUser _actualUser;
        #endregion Private Fields

        #region Public Constructors

        public StandardImportStrategy()
            : this(new NormalUser()) {
        }

        public StandardImportStrategy(ISRMUser user) {
            _actualUser = user;
        }
        #endregion Public Constructors

        #region Public Methods

        public IItemLongNameBase Import(StreamReader reader, ColumnSeperator colSeperator, DecimalSeperator decSeperator) {
            this._colSeperator = colSeperator;
            this._lineIndex = 0;

            char[] csvColSeperator;

            // An unsupported separator fails before any line is read.
            if (!ImportHelper.SetCsvColumnSeperator(colSeperator, out csvColSeperator)) {
                return null;
            }

            string[] lineContent;
            IStandard standard;

            // On success, lineContent holds the first row after the header, which is the first row
            // handled by the loop below.
            if (!ReadHeader(reader, csvColSeperator, out lineContent, out standard)) {
                return null;
            }

            double startFreq = 0;
            ICombinedSIUnit startFreqUnit = null;

            double stopFreq = 0;
            double fieldVal = 0;
            ICombinedSIUnit stopFreqUnit = null;

            ILevelUnit fieldUnit = null;
            IFieldPointEntry fpEntry = null;
            float steepness = 0.0f;

            IFieldPointEntryCollection fieldTable = null;

            while (true) {

                stopFreq = 0;
                fieldVal = 0;

                // A line made only of separators splits into an empty array and is skipped.
                if (lineContent.Length != 0) {
                    // A Start Frequency row opens a table. The following column-header line
                    // selects the E or H table, and all later data rows go into it until the next
                    // Start Frequency row.
                    if (IsHeaderIDContent(lineContent, IDStartFrequency)) {
                        if (!ReadFieldTableHeader(standard, reader, lineContent, csvColSeperator, decSeperator, out startFreq, out startFreqUnit, out fieldUnit, out fieldTable)) {
                            return null;
                        }

                        if (!fieldTable.TryChangeStartFrequency(startFreq, startFreqUnit)) {
                            return null;
                        }
                    } else {
                        // A data row before any Start Frequency row fails the whole import.
                        if (fieldTable == null) {
                            return null;
                        }

                        if (!ReadFieldTableDataRow(fieldTable, lineContent, csvColSeperator, decSeperator, out stopFreq, out stopFreqUnit, out fieldVal, out steepness)) {
                            return null;
                        }

                        try {
                            // The row's stop frequency and unit are passed for both frequency
                            // pairs, together with the field unit from the current table header.
                            // An exception from the constructor or from TryAdd also yields null.
                            fpEntry = new FieldPointEntry(stopFreq, stopFreqUnit, stopFreq, stopFreqUnit, fieldVal, fieldUnit, FieldFrequencyFormula.MultiplyFrequencyPowerSteepness, steepness);
                            if (!fieldTable.TryAdd(fpEntry)) {
                                return null;
                            }
                        } catch {
                            return null;
                        }
                    }
                }

                var nextData = GetNextLineContent(reader, csvColSeperator);
                lineContent = nextData;
                // The end of the stream is the only normal exit. The standard is returned with
                // whatever tables were filled.
                if (nextData == null) {
                    break;
                }
            }

            return standard;
        }

        /// <summary>
        /// On success lineIndex stays 0. On failure or exception it holds the number of non-empty
        /// lines read, including the one that failed. For example, a bad third line reports 3.
        /// </summary>
        public IItemLongNameBase Import(StreamReader reader, ColumnSeperator colSeparator, DecimalSeperator decSeparator, out int lineIndex) {
            lineIndex = 0;
            IItemLongNameBase standard = null;
            try {
                standard = Import(reader, colSeparator, decSeparator);
            } catch (Exception) {
                lineIndex = _lineIndex;
                return standard;
            }

            if (standard == null) {
                lineIndex = _lineIndex;
            }

            return standard;
        }
        #endregion Public Methods

        #region Private Methods

        private string[] TrimStartEnd(string[] data, ColumnSeperator seperator) {
            // Tab-separated cells are returned unchanged. With other separators each cell is
            // trimmed, so " 100 ; MHz" becomes "100" and "MHz".
            if (seperator == ColumnSeperator.Tab) {
                return data;
            }

            if (data.Length < 1) {
                return data;
            }

            List<string> list = new List<string>();

            for (int i = 0; i < data.Length; i++) {
                list.Add(data[i].Trim());
            }

            return list.ToArray();
        }

        /// <summary>
        /// The long-name row is optional. Without it, an unnamed UserStandard is created, and the
        /// first row read is handed back for the loop to process.
        /// </summary>
        private bool ReadHeader(StreamReader reader, char[] seperator, out string[] lineContent, out IStandard standard) {
            lineContent = GetNextLineContent(reader, seperator);
            standard = null;
            var isHeaderLongName = IsHeaderIDContent(lineContent, HeaderImportID.LONGNAME);
            if (isHeaderLongName) {
                var longname = lineContent[HeaderValueColumn];

                try {
                    // Only a JalvanorUser creates a JalvanorStandard; every other user gets a
                    // UserStandard.
                    if (_actualUser is JalvanorUser) {
                        standard = new JalvanorStandard(longname);
                    } else {
                        standard = new UserStandard(longname);
                    }
                } catch {
                    return false;
                }

                lineContent = GetNextLineContent(reader, seperator);

                // A long-name row must be followed directly by a short-name row, and the standard
                // must accept that name.
                if (!IsHeaderIDContent(lineContent, HeaderImportID.SHORTNAME)) {
                    return false;
                }

                if (!standard.TrySetShortName(lineContent[HeaderValueColumn])) {
                    return false;
                }

                lineContent = GetNextLineContent(reader, seperator);
            } else {
                standard = new UserStandard();
            }

            return true;
        }

        private bool ReadFieldTableDataRow(IFieldPointEntryCollection fieldTable, string[] lineContent, char[] seperator, DecimalSeperator decSeperator, out double stopFreq, out ICombinedSIUnit stopFreqUnit, out double fieldVal, out float steepness) {
            stopFreq = 0;
            fieldVal = 0.0;
            steepness = 0.0f;
            // Hertz is preset so that the out parameter has a unit even when parsing fails early.
            stopFreqUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);

            if (fieldTable == null) {
                return false;
            }

            if (lineContent == null) {
                return false;
            }

            if (lineContent.Length < numberTableColumns) {
                return false;
            }

            if (!ImportHelper.TryConvertToDouble(decSeperator, lineContent[TableStopFreqColumn], out stopFreq)) {
                return false;
            }

            // Without brackets the whole cell is looked up as a unit. An unknown text falls back
            // to hertz rather than failing.
            stopFreqUnit = GetFrequencyUnit(lineContent[TableStopFreqUnitColumn], false);

            if (stopFreqUnit == null) {
                return false;
            }

            if (!ImportHelper.TryConvertToDouble(decSeperator, lineContent[TableValueColumn], out fieldVal)) {
                return false;
            }

            if (!ImportHelper.TryConvertToFloat(decSeperator, lineContent[TableSteepnessColumn], out steepness)) {
                return false;
            }

            return true;
        }

        private bool ReadFieldTableHeader(IStandard standard, StreamReader reader, string[] lineContent, char[] seperator, DecimalSeperator decSeperator, out double startFreq, out ICombinedSIUnit startFreqUnit, out ILevelUnit fieldUnit, out IFieldPointEntryCollection fieldTable) {
            startFreq = 0.0;
            startFreqUnit = null;

            fieldUnit = null;
            fieldTable = null;

            // The same value cell is parsed for the number and searched for a bracketed unit. A
            // cell without a recognised bracketed unit gets hertz.
            if (!ImportHelper.TryConvertToDouble(decSeperator, lineContent[HeaderValueColumn], out startFreq)) {
                return false;
            }

            startFreqUnit = GetFrequencyUnit(lineContent[HeaderValueColumn], true);

            if (startFreqUnit == null) {
                return false;
            }

            // This reassigns only the local copy. The caller still holds the Start Frequency row,
            // and the column-header line is consumed here, so the caller's next read is the first
            // data row.
            lineContent = GetNextLineContent(reader, seperator);

            fieldTable = GetFieldTableOutOfContent(standard, lineContent);

            if (fieldTable == null) {
                return false;
            }

            // Indexing is safe because GetFieldTableOutOfContent has already required four cells.
            if ((fieldUnit = GetFieldUnit(lineContent[TableValueColumn])) == null) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the standard's own E or H collection, so rows added later go straight into the
        /// standard. E is tested first, so a header containing both names selects EField.
        /// </summary>
        private IFieldPointEntryCollection GetFieldTableOutOfContent(IStandard standard, string[] headerLine) {
            if (standard == null) {
                return null;
            }

            if (headerLine == null) {
                return null;
            }

            if (headerLine.Length < numberTableColumns) {
                return null;
            }

            string fieldID = headerLine[TableValueColumn];

            if (fieldID.ToUpper().Contains(IDEValue.ToUpper())) {
                return standard.EField;
            }

            if (fieldID.ToUpper().Contains(IDHValue.ToUpper())) {
                return standard.HField;
            }

            return null;
        }

        internal static ICombinedSIUnit GetFrequencyUnit(string columnstring, bool withBrackets) {
            // Hertz is the result whenever no unit can be found.
            ICombinedSIUnit freqUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            string pattern;

            if (withBrackets) {
                pattern = @"\[.*\]";
            } else {
                pattern = @".*";
            }

            Regex regx = new Regex(pattern);

            Match match = regx.Match(columnstring);

            if (!match.Success) {
                return freqUnit;
            }

            string unit;

            if (withBrackets) {
                // The match runs from the first '[' to the last ']', and one character is removed
                // at each end. For example, "100 [kHz]" yields "kHz".
                unit = columnstring.Substring(match.Index + 1, match.Length - 2);
            } else {
                unit = columnstring;
            }

            ICombinedSIUnit frequencyUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(unit);

            if (frequencyUnit != null) {
                return frequencyUnit;
            } else {
                return freqUnit;
            }
        }

        /// <summary>
        /// Lines that are exactly empty are skipped without being counted. Each returned line
        /// increments _lineIndex, and null signals the end of the stream.
        /// </summary>
        private string[] GetNextLineContent(StreamReader reader, char[] seperator) {
            string lineContent = string.Empty;
            bool empty = false;

            while (!empty) {
                lineContent = reader.ReadLine();

                if (lineContent == null) {
                    return null;
                }

                if (lineContent != string.Empty) {
                    empty = true;
                }
            }

            // Empty cells are removed before trimming, so with ';' the line "1;;2" gives two
            // cells.
            string[] content = TrimStartEnd(lineContent.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);

            _lineIndex++;

            return content;
        }

        private ILevelUnit GetFieldUnit(string lineContent) {
            if (lineContent == null) {
                return null;
            }

            // Matching ignores case and needs the brackets, so "E-Value [V/m]" gives volt per
            // metre. Any other unit text returns null and fails the table header.
            if (lineContent.ToUpper().Contains("[V/M]")) {
                return UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);
            }

            if (lineContent.ToUpper().Contains("[A/M]")) {
                return UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter);
            }

            if (lineContent.ToUpper().Contains("[W/M^2]")) {
                return UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.UnitWattPerSquareMeter);
            }

            return null;
        }

        private bool IsHeaderIDContent(string[] headerLine, HeaderImportID expectedID) {
            if (headerLine == null) {
                return false;
            }

            if (headerLine.Length < numberHeaderColumns) {
                return false;
            }

            // The ID cell must equal the enum name, ignoring case. Trailing text is not allowed
            // here.
            if (headerLine[HeaderIdColumn].ToUpper() != expectedID.ToString().ToUpper()) {
                return false;
            }

            return true;
        }

        private bool IsHeaderIDContent(string[] headerLine, string expectedID) {
            if (headerLine == null) {
                return false;
            }

            if (headerLine.Length < numberHeaderColumns) {
                return false;
            }

            // This overload only needs the ID cell to start with the expected text. For example,
            // "start frequency [MHz]" still matches "Start Frequency".
            if (!headerLine[HeaderIdColumn].ToUpper().StartsWith(expectedID.ToUpper())) {
                return false;
            }

            return true;
        }
        #endregion Private Methods
    }
}
