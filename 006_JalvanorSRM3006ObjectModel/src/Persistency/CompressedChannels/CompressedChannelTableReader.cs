/*
 * Reads a semicolon-separated text file of compressed channel tables into an
 * ICompressedChannelTables collection. ReadChannelTables opens the file, consumes three header
 * lines that must each split into ten columns, then reads table lines through the same
 * StreamReader until an empty line or end of file. A table line whose first column holds a
 * positive count is followed by that many band lines; otherwise the table line itself carries its
 * single band. Every band line is split by column index and its numbers are parsed with the shared
 * CompressedChannelFormatProviders style and provider. A missing file, a bad header or any
 * exception yields null rather than a partial collection.
 */
using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces;
using Jalvanor.SRM3006.ObjectModel.CompressedChannels;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.CompressedChannels
{
    public class CompressedChannelTableReader
    {
        /// <summary>
        /// Lines are split on ';' only; no quoting or escaping is recognised, so a ';' inside a
        /// name shifts every later column.
        /// </summary>
        private readonly char[] _columnSplitter = new char[] { ';' };
        
        /// <summary>
        /// Only the header lines are checked against this count; a data line with fewer columns
        /// throws IndexOutOfRangeException when a column is indexed, which the outer catch turns
        /// into a null result.
        /// </summary>
        private const int ExpectedNumberColumns = 10;

        /// <summary>
        /// Column 0 is read only on table lines, where it holds the sub-band count; band lines are
        /// read from columns 1 to 9.
        /// </summary>
        private const int SubBandColumn = 0;
        private const int ChannelNameColumn = 1;
        private const int UplinkStartColumn = 2;
        private const int DownlinkStartColumn = 3;
        private const int StartChannelColumn = 4;
        private const int StopChannelColumn = 5;
        private const int BandwidthColumn = 6;
        private const int SpacingColumn = 7;
        private const int StepChannelIncrementColumn = 8;
        private const int IsBandFromToColumn = 9;
        
        public ICompressedChannelTables ReadChannelTables(string filename)
        {
            FileInfo fileInfo = null;
            FileStream fileStream = null;
            StreamReader reader = null;

            ICompressedChannelTables _compressedChannelTables = null;

            try
            {
                fileInfo = new FileInfo(filename);
                if (!fileInfo.Exists)
                {
                    return null;
                }

                fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                reader = new StreamReader(fileStream);
                _compressedChannelTables = new CompressedChannelTables();

                // The header must be consumed first because the header and the table lines are
                // read through one StreamReader, and each ReadLine advances its position.
                if (!ReadHeader(reader))
                {
                    return null;
                }

                if (!ReadChannelTableLines(reader, _compressedChannelTables))
                {
                    return null;
                }

                return _compressedChannelTables;
            }
            catch (Exception)
            {
                // Any exception ends here as null; for example, a file with fewer than three lines
                // gives ReadHeader a null line, and line.Split then throws.
                return null;
            }
            finally
            {
                // Runs on every path, including the early returns; closing the StreamReader also
                // closes its FileStream, so the second Close has no further effect.
                if (reader  != null)
                {
                    reader.Close();
                }

                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        /// <summary>
        /// Adds each table that ReadChannelTableLine returns. Reading stops at the first call that
        /// returns false, which happens on an empty line, at end of file or on a table line that
        /// cannot be read, and the tables added before that point stay in the collection.
        /// </summary>
        private bool ReadChannelTableLines(StreamReader reader, ICompressedChannelTables _tables)
        {
            ICompressedChannelTable _table;
            while (ReadChannelTableLine(reader, out _table))
            {
                if (_table == null)
                    return false;

                _tables.AddChannelTable(_table);
            }

            return true;
        }

        private bool ReadChannelTableLine(StreamReader reader, out ICompressedChannelTable table)
        {
            table = null;
            string line = reader.ReadLine();
            // ReadLine returns null at end of file, so both a blank line and the end of the file
            // finish the table list.
            if (String.IsNullOrEmpty(line))
            {
                return false;
            }

            string[] columns = line.Split(_columnSplitter);
            int numberSubBands;
            // Column 0 must parse as an integer: "3;..." means the next three lines are bands of
            // this table, while "0;..." means this line holds the band itself.
            if (!int.TryParse(columns[0].Trim(), CompressedChannelFormatProviders.NumberStyle, CompressedChannelFormatProviders.NumberFormatProvider, out numberSubBands))
            {
                return false;
            }

            table = new CompressedChannelTable(columns[ChannelNameColumn]);
            bool readResult = false;
            // Zero and negative counts both take the single-band path.
            if (numberSubBands > 0)
            {
                readResult = ReadSubBands(reader, numberSubBands, table);
            }
            else
            {
                // The table line is parsed a second time as a band, so its columns 2 to 9 supply
                // that band's values and column 1 serves as both table name and band name.
                readResult = ReadBand(line, table);
            }

            if (!readResult)
            {
                table = null;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads exactly numberSubBands further lines; if the file ends early, the null line makes
        /// Split throw, and the whole read returns null.
        /// </summary>
        private bool ReadSubBands(StreamReader reader, int numberSubBands, ICompressedChannelTable table)
        {
            for (int subBandIndex = 0; subBandIndex < numberSubBands; subBandIndex++)
            {
                string line = reader.ReadLine();
                if (!ReadBand(line, table))
                {
                    return false;
                }
            }

            return true;
        }

        private bool ReadHeader(StreamReader reader)
        {
            // Exactly three header lines are read, and only their column count is checked; their
            // text is ignored.
            int numberLines = 3;
            for (int lineIndex = 0; lineIndex < numberLines; lineIndex++)
            {
                string line = reader.ReadLine();
                string[] columns = line.Split(_columnSplitter);
                if (columns.Length != ExpectedNumberColumns)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds one CompressedBandEntry from a line and appends it to the table; the initial
        /// values are all overwritten by the out parameters.
        /// </summary>
        private bool ReadBand(string line, ICompressedChannelTable table)
        {
            string bandName = String.Empty;
            double upLinkStart = 0.0;
            double downLinkStart = 0.0;
            float channelStart = 0.0f;
            float channelStop = 0.0f;
            float channelIncrement = 0.0f;
            double bandWidth = 0.0;
            double spacing = 0.0;
            Boolean isBandFromTo = false;

            // ExtractBandContentsFromLine only ever returns true, so a malformed band line shows
            // up as an exception rather than as false.
            if (!ExtractBandContentsFromLine(line, out bandName, out upLinkStart, out downLinkStart, out channelStart, out channelStop, out channelIncrement, out bandWidth, out spacing, out isBandFromTo))
            {
                return false;
            }

            ICompressedBandEntry entry = new CompressedBandEntry(bandName, upLinkStart, downLinkStart, channelStart, channelStop, channelIncrement, bandWidth, spacing, isBandFromTo);
            table.AddBandEntry(entry);
            return true;
        }

        private bool ExtractBandContentsFromLine(string line, out string name, out double upLinkStart, out double downLinkStart,
                                                    out float channelStart, out float channelStop, out float channelIncrement, out double bandWidth, out double spacing, out Boolean isBandFromTo)
        {
            // Columns are taken by fixed index, so a line needs at least ten fields or the
            // indexing throws.
            string[] columns = line.Split(_columnSplitter);
            name = columns[ChannelNameColumn];
            upLinkStart = ExtractUplinkFromLine(columns);
            downLinkStart = ExtractDownlinkFromLine(columns);
            channelStart = ExtractChannelStartFromLine(columns);
            channelStop = ExtractChannelStopFromLine(columns);
            channelIncrement = ExtractChannelIncrementFromLine(columns);
            bandWidth = ExtractBandwidthFromLine(columns);
            spacing = ExtractSpacingFromLine(columns);
            isBandFromTo = ExtractIsBandFromToFromLine(columns);
            return true;
        }

        private Boolean ExtractIsBandFromToFromLine(string[] line)
        {
            string s = line[IsBandFromToColumn];
            // Only "Y" or "y" gives true; any other text, including an empty cell, gives false.
            if (s.ToUpper() == "Y")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private double ExtractSpacingFromLine(string[] line)
        {
            double spacing = double.NaN;
            // When the text does not parse, TryParse sets the out value to 0, so the NaN start
            // value never survives: a blank or malformed cell yields 0.0.
            double.TryParse(line[SpacingColumn], CompressedChannelFormatProviders.NumberStyle, CompressedChannelFormatProviders.NumberFormatProvider, out spacing);
            return spacing;
        }

        private double ExtractBandwidthFromLine(string[] line)
        {
            double bandWidth = double.NaN;
            // Like spacing, an unparsable bandwidth becomes 0.0, not NaN.
            double.TryParse(line[BandwidthColumn], CompressedChannelFormatProviders.NumberStyle, CompressedChannelFormatProviders.NumberFormatProvider, out bandWidth);
            return bandWidth;
        }

        private float ExtractChannelIncrementFromLine(string[] line)
        {
            float channelIncrement;
            // A failed float parse leaves 0, so a missing increment reads as 0.
            float.TryParse(line[StepChannelIncrementColumn], CompressedChannelFormatProviders.NumberStyle, CompressedChannelFormatProviders.NumberFormatProvider, out channelIncrement);
            return channelIncrement;
        }

        private float ExtractChannelStopFromLine(string[] line)
        {
            float channelStop;
            float.TryParse(line[StopChannelColumn], CompressedChannelFormatProviders.NumberStyle, CompressedChannelFormatProviders.NumberFormatProvider, out channelStop);
            return channelStop;
        }

        private float ExtractChannelStartFromLine(string[] line)
        {
            float channelStart;
            float.TryParse(line[StartChannelColumn], CompressedChannelFormatProviders.NumberStyle, CompressedChannelFormatProviders.NumberFormatProvider, out channelStart);
            return channelStart;
        }

        private double ExtractDownlinkFromLine(string[] line)
        {
            double downlink = double.NaN;
            // An unparsable downlink start becomes 0.0, since TryParse overwrites the NaN.
            double.TryParse(line[DownlinkStartColumn], CompressedChannelFormatProviders.NumberStyle, CompressedChannelFormatProviders.NumberFormatProvider, out downlink);
            return downlink;
        }
        private double ExtractUplinkFromLine(string[] line)
        {
            double uplink = double.NaN;
            // An unparsable uplink start becomes 0.0 in the same way.
            double.TryParse(line[UplinkStartColumn], CompressedChannelFormatProviders.NumberStyle, CompressedChannelFormatProviders.NumberFormatProvider, out uplink);
            return uplink;
        }
    }
}
