using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase
{
    /// <summary>
    /// Reads a service table from CSV: an optional header with long and short name, a column
    /// heading line, then one service per line with name, lower and upper frequency and an optional
    /// resolution bandwidth.
    /// </summary>
    public class ServiceTableImportStrategy : ILibraryBaseImportStrategy
    {
        #region Fields

        private const int HeaderIdCol = 0;
        private const int HeaderValCol = 1;
        private const int HeaderColLength = 2;
        private const int TableColServiceName = 0;
        private const int TableColFreqLow = 1;
        private const int TableColFreqHigh = 2;
        private const int TableColRbw = 3;
        private const int TableColumnLength = 4;
        private const int MixedValueVal = 0;
        private const int MixedValueUnit = 1;
        private const int MixedValLength = 2;
        private ColumnSeperator _colSeperator;
        private int _lineIndex;
        private INonConformRbwStrategy _informStrategy;

        private INonConformRbwStrategy InformStrategy
        {
            get { return _informStrategy; }
            set { _informStrategy = value; }
        }

        #endregion

        #region Constructors

        public ServiceTableImportStrategy(INonConformRbwStrategy informStrategy)
        {          
            InformStrategy = informStrategy;
        }

        #endregion

        #region Implementation of ILibraryBaseImportStrategy

        /// <summary>
        /// Returns null on any format problem; _lineIndex then points at the line being processed
        /// so the caller can report it.
        /// </summary>
        public IItemLongNameBase Import(System.IO.StreamReader reader, ColumnSeperator colSeperator,
            DecimalSeperator decSeperator)
        {
            char[] innerSeperator = { ' ' };
            // Line counting starts at one for the first line read below; the header and entry
            // readers reset or advance it from here.
            _lineIndex = 1;

            char[] csvSeperator;
            if (!ImportHelper.SetCsvColumnSeperator(colSeperator, out csvSeperator))
                return null;

            // Read first line containing a Shortname, Longname or the locale type string 
            string readLine = reader.ReadLine();
            if (readLine == null) // nothing has beed read
                return null;
            string[] rowContent = GetSplittedLineContent(csvSeperator, readLine);
            // A first line with fewer than two cells can be neither a header line nor the four
            // column heading.
            if (rowContent.Length < 2)
                return null;
            IServiceTable serviceTable = null;
            // Only a first cell matching LONGNAME starts a header block; any other first line is
            // taken as the column heading of a header-less table.
            if (rowContent[0].ToUpper() == HeaderImportID.LONGNAME.ToString())
            {
                // Handle Header file if there is one
                serviceTable = FillHeaderData(reader, csvSeperator, ref readLine);
                if (serviceTable == null)
                    return null;
            }
            else // Create a new table
                serviceTable = new ServiceTable();

            // Handle table
            if (!CheckTableHeading(readLine, csvSeperator)) // Check if current line contains heading information
                return null;

            // When a bandwidth had to be adjusted, the table is only returned if the inform
            // strategy agrees to the adjustment; otherwise the whole import is rejected.
            bool isRbwAdjusted;
            if (!ReadTableEntries(reader, csvSeperator, serviceTable, innerSeperator, decSeperator, out isRbwAdjusted)) // Read available services
                return null;
            if (isRbwAdjusted == false)
                return serviceTable;
            if (InformStrategy.ShouldRbwAutomaticallyAdjusted())
                return serviceTable;
            return null;
        }

        /// <summary>
        /// Converts exceptions from the import into a null result and hands out the line index
        /// reached, which stays zero when the import succeeds.
        /// </summary>
        public IItemLongNameBase Import(System.IO.StreamReader reader, ColumnSeperator colSeparator, DecimalSeperator decSeparator,
            out int lineIndex)
        {
            lineIndex = 0;
            IItemLongNameBase libraryItem = null;
            try
            {
                libraryItem = Import(reader, colSeparator, decSeparator);
            }
            catch (System.Exception)
            {
                lineIndex = _lineIndex;
                return libraryItem;
            }
            if (libraryItem == null)
                lineIndex = _lineIndex;
            return libraryItem;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tab separated files keep their cells untouched; for other separators every cell is
        /// trimmed of surrounding whitespace.
        /// </summary>
        private static string[] TrimStartEnd(string[] data, ColumnSeperator seperator)
        {
            if (seperator == ColumnSeperator.Tab)
                return data;
            if (data.Length < 1)
                return data;
            var processedData = new List<string>();
            for (int i = 0; i < data.Length; i++)
                processedData.Add(data[i].Trim());
            return processedData.ToArray();
        }

        // Handles service tables with no entries
        private bool ReadTableEntries(System.IO.StreamReader reader, char[] seperator, IServiceTable service,
            char[] innerSeperator, DecimalSeperator decSeperator, out bool isRbwAdjusted)
        {
            string readLine;
            var freqUnitHz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            var rbwValues = new List<AvailableRbwValueEntry>();
            isRbwAdjusted = false;

            // Read first line
            if ((readLine = reader.ReadLine()) == null)
                return false;

            // Read lines
            do {
                _lineIndex++;
                // Proceed with reading and data evaluation if readline is not empty
                if (readLine != string.Empty)
                {
                    // Roperties read from file
                    string serviceName;
                    double lowerFreq;
                    double upperFreq;
                    double serviceRbw;
                    bool isAuto;
                    ICombinedSIUnit freqLowUnit;
                    ICombinedSIUnit freqUppUnit;
                    if (!GetSingleTableLineValues(readLine, seperator, innerSeperator, decSeperator, out serviceName,
                        out lowerFreq, out freqLowUnit, out upperFreq, out freqUppUnit, out serviceRbw, out isAuto))
                        return false;

                    AvailableRbwValueEntry correspondingRbwEntry;
                    // "AUTO" or an omitted bandwidth derives the value from the frequency range;
                    // an explicit value must match an entry of the available bandwidth list
                    // exactly.
                    if (isAuto)
                    {
                        // Compute Rbw from Frequency Boundaries and max Rbw
                        if (!GetOptimalRbw(out correspondingRbwEntry, service, lowerFreq, freqLowUnit, upperFreq, freqUppUnit))
                            return false;
                    }
                    else
                    {
                        // Search Rbw spinner for corresponding entry
                        correspondingRbwEntry = AvailableRbwValueList.GetEntry(serviceRbw, freqUnitHz);
                    }
                    // Create a new one if there is no corresponding entry
                    if (correspondingRbwEntry == null)
                    {
                        // Compute a optimal Rbw value by rounding it to the nearest value available from bottom
                        if (!GetOptimalRbw(out correspondingRbwEntry, service, lowerFreq, freqLowUnit, upperFreq, freqUppUnit))
                            return false;
                        // Inform user about the adjustment
                        isRbwAdjusted = true;
                    }
                    // Kept in read order so it can be compared index by index with the stored
                    // services afterwards.
                    rbwValues.Add(correspondingRbwEntry);

                    // Add service to service table
                    if (!AddServiceEntry(service, serviceName, lowerFreq, freqLowUnit, upperFreq,
                        freqUppUnit, correspondingRbwEntry.RbwValue, correspondingRbwEntry.RbwUnit, RbwSetMode.Individual))
                        return false;
                }

                // Read next line
                if ((readLine = reader.ReadLine()) == null)
                    break;
            } while (true);

            // Check if there was at least one Rbw value adjusted
            if (!isRbwAdjusted)
                isRbwAdjusted = CheckIfRbwIsAdjusted(service, rbwValues);
            return true;
        }

        /// <summary>
        /// Takes the largest bandwidth the table allows for the range, converts it to Hz and rounds
        /// it down to an available entry; fails when no entry lies below that value.
        /// </summary>
        private bool GetOptimalRbw(out AvailableRbwValueEntry rbwEntry, IServiceTable service,
            double lowerFreq, ICombinedSIUnit freqLowUnit, double upperFreq, ICombinedSIUnit freqUppUnit)
        {
            rbwEntry = null;
            // Compute Rbw from Frequency Boundaries and max Rbw
            double maxRbw;
            ICombinedSIUnit maxRbwUnit;
            service.Services.GetMaxRbwValue(lowerFreq, freqLowUnit, upperFreq, freqUppUnit, out maxRbw, out maxRbwUnit);
            double maxRbwHz = SrmUnitConverter.Convert(maxRbw, maxRbwUnit,
                UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz));
            var correspondingRbwEntry = AvailableRbwValueList.GetNearestEntryFromBottom(maxRbwHz);
            if (correspondingRbwEntry == null)
                return false;
            rbwEntry = correspondingRbwEntry;
            return true;
        }

        /// <summary>
        /// Assumes the services sit in the same order as the entries were read; the units are
        /// compared by reference, relying on the unit objects being shared flyweights.
        /// </summary>
        private bool CheckIfRbwIsAdjusted(IServiceTable service, List<AvailableRbwValueEntry> readRbwEntries)
        {
            // Check if the service entries have the same Rbw values as the read Rbw values
            var isRbwAdjusted = false;
            int rbwIndex = 0;
            foreach (var item in readRbwEntries)
            {
                if (service.Services[rbwIndex].ServiceRBW != item.RbwValue)
                {
                    isRbwAdjusted = true;
                    break;
                }
                if ((object)service.Services[rbwIndex].UnitRBW != (object)item.RbwUnit)
                {
                    isRbwAdjusted = true;
                    break;
                }
                rbwIndex++;
            }
            return isRbwAdjusted;
        }

        private bool CheckTableHeading(string line, char[] seperator)
        {
            string[] rowContent = GetSplittedLineContent(seperator, line);
            if ((rowContent == null) || (rowContent.Length != TableColumnLength))
                return false;
            return true;
        }

        private bool GetSingleTableLineValues(string line, char[] seperator, char[] innerSeperator,
            DecimalSeperator decSeperator, out string serviceName, out double lowerFreq, out ICombinedSIUnit freqLowUnit,
            out double upperFreq, out ICombinedSIUnit freqUppUnit, out double serviceRbw, out bool isAuto)
        {
            serviceRbw = 0;
            isAuto = false;

            serviceName = string.Empty;
            lowerFreq = 0;
            freqLowUnit = null;
            upperFreq = 0;
            freqUppUnit = null;

            string[] lineContent = GetSplittedLineContent(seperator, line);
            // Three columns are enough because a missing bandwidth column means automatic
            // bandwidth.
            if ((lineContent == null) || (lineContent.Length < TableColumnLength - 1)) // Rbw entry can be empty
                return false;
            serviceName = lineContent[TableColServiceName];
            string[] freqLowContent = SplitFrequencyContent(lineContent[TableColFreqLow], innerSeperator);
            if (!ExtractFrequencyValue(freqLowContent, decSeperator, out lowerFreq, out freqLowUnit))
                return false;
            string[] freqHighContent = SplitFrequencyContent(lineContent[TableColFreqHigh], innerSeperator);
            if (!ExtractFrequencyValue(freqHighContent, decSeperator, out upperFreq, out freqUppUnit))
                return false;
            if (!ExtractRbwFromLine(lineContent, decSeperator, ref serviceRbw, out isAuto))
                return false;
            return true;
        }
        #region Service Entry Creation

        private bool AddServiceEntry(IServiceTable service, string serviceName, double lowerFreq, ICombinedSIUnit freqLowUnit,
            double upperFreq, ICombinedSIUnit freqUppUnit, double serviceRbw, ICombinedSIUnit serviceRbwUnit, RbwSetMode serviceRbwMode)
        {
            IServiceTableEntry tableEntry = new ServiceTableEntry(
                            lowerFreq, freqLowUnit, upperFreq, freqUppUnit, serviceRbw, serviceRbwUnit,
                            serviceName, serviceRbwMode);

                        // Insert a new entry and let the table check if entries are overlapping
                        return service.Services.TryAdd(tableEntry);
        }

        /// <summary>
        /// Splits a cell like a value and unit at the first space into at most two parts, so
        /// anything after the unit stays in the second part.
        /// </summary>
        private string[] SplitFrequencyContent(string freqContent, char[] innerSeperator)
        {
            return TrimStartEnd(freqContent.Split(innerSeperator,
                            MixedValLength, System.StringSplitOptions.RemoveEmptyEntries), _colSeperator);
        }

        /// <summary>
        /// A missing or unknown unit falls back to Hz, so "100 XYZ" is read as 100 Hz.
        /// </summary>
        private bool ExtractFrequencyValue(string[] freqContent, DecimalSeperator decSeperator,
            out double frequency, out ICombinedSIUnit freqUnit)
        {
            freqUnit = null;
            if (!ImportHelper.TryConvertToDouble(decSeperator, freqContent[MixedValueVal], out frequency))
                return false;
            if (freqContent.Length > 1)
                freqUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(freqContent[MixedValueUnit]);
            // If no unit defined use Hz (default unit)
            if (freqUnit == null)
                freqUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            return true;
        }

        /// <summary>
        /// A non-numeric bandwidth is only accepted when it reads "AUTO" in any casing; serviceRbw
        /// then keeps its previous value.
        /// </summary>
        private bool ExtractRbwFromLine(string[] lineContent, DecimalSeperator decSeperator,
            ref double serviceRbw, out bool isAuto)
        {
            isAuto = false;
            if (lineContent.Length <= TableColRbw)
            {
                isAuto = true;
                return true; // Found missing Rbw i.e. to be auto calculated
            }
            if (!ImportHelper.TryConvertToDouble(decSeperator, lineContent[TableColRbw], out serviceRbw))
            {
                // Check if we can acquire Auto keyword
                if (lineContent[TableColRbw].ToUpper() != "AUTO")
                    return false;
                // Change set the user flag
                isAuto = true;
            }
            return true;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Expects the long name line followed by a short name line; empty lines inside the header
        /// are skipped and do not count, and the first non-empty line after them becomes the
        /// current line for the heading check.
        /// </summary>
        private IServiceTable FillHeaderData(System.IO.StreamReader reader, char[] seperator, ref string line)
        {
            IServiceTable stab;
            var readHeaderLines = new List<string>();
            var headerEntries = new List<string>();
            _lineIndex = 1;

            // Create a list of all header entries and reads them
            headerEntries.Add(HeaderImportID.LONGNAME.ToString());
            headerEntries.Add(HeaderImportID.SHORTNAME.ToString());

            // CHANGE: formatting with string splitted line content
            string[] lineContent = GetSplittedLineContent(seperator, line);
            // Create a new service table
            try
            {
                stab = new ServiceTable(lineContent[HeaderValCol]);
            }
            catch
            {
                return null;
            }
            // Check if longname is not empty
            if (string.IsNullOrEmpty(stab.LongName))
                return null;
            readHeaderLines.Add(line);
            // Runs once per header entry still to read; incrementing the index on an empty line
            // keeps the loop from consuming its turn.
            for (int index = headerEntries.Count - 1; index >= 0; index--) // iterate from existing/last to the end (first)
            {
                // Line are always available because a one column per line in the header scope
                if ((line = reader.ReadLine()) == null)
                    return null;
                // Do not stuff the list with empty entries
                // Please note that scope of header entries is ended with an empty line
                if (line == string.Empty)
                {
                    index++;
                    continue;
                }
                readHeaderLines.Add(line);
            }
            // Check if the complete header scope is available and if is available determine the 
            // line indices to check
            _lineIndex = 0;
            // Header lines must appear in the fixed order LONGNAME, SHORTNAME, so each list
            // position is checked against its expected identifier.
            foreach (string item in headerEntries)
            {
                _lineIndex++;
                lineContent = GetSplittedLineContent(seperator, readHeaderLines[headerEntries.IndexOf(item)]);
                // Check for a complete header description
                if (lineContent[HeaderIdCol].ToUpper() != item)
                    return null;
            }

            // Check for non empty entries and assign it to the service table
            _lineIndex = 0;
            foreach (string item in readHeaderLines)
            {
                _lineIndex++;
                lineContent = GetSplittedLineContent(seperator, item);
                // Do not check line length, i.e. there are lines which should not have a content in case of
                // being optional entries (168766 TEST_MISS_DATA_COLUMN)
                if (lineContent.Length >= HeaderColLength) // Change ensure that no exception is thrown
                {
                    // IndexOf finds the first equal line, so two identical header lines both
                    // resolve to the first position.
                    int idx = readHeaderLines.IndexOf(item);
                    // Assure that entry at first line (!!!) idx == 0 is always the long name 
                    // -> IndexOf(HeaderIDImport.LONGNAME.ToString()) -> if (pos == 0) LongName != empty -> already checked
                    // So we're only interested in the short name -> but first line is long name
                    // Therefore we need here stricktly a check that the short name is on the second line (idx == 1)
                    // -> If not report it as incorrect/missing file structure
                    // Setting of short name in CategoryBase which does trimming, if not successfull throws an exception
                    if ((idx == 1) && (!stab.TrySetShortName(lineContent[HeaderValCol]))) // Well is short name the second entry -> MUST be by definition
                        return null;
                }
            }
            return stab;
        }

        private string[] GetSplittedLineContent(char[] seperator, string headerContent)
        {
            return TrimStartEnd(headerContent.Split(seperator,
                            System.StringSplitOptions.RemoveEmptyEntries), _colSeperator);
        }

        #endregion
        #endregion
    }
}
