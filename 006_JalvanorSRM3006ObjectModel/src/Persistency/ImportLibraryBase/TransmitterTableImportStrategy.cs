/*
 * Imports a transmitter table from a delimited text stream in three stages: an optional header (a
 * LONGNAME line and a SHORTNAME line), a required column-title line, and one data row per
 * transmitter. Import runs the stages in that order on a single reader, and ReadHeader hands the
 * column-title line back in fileLine through its ref parameter for ReadTransmitterTableHeader to
 * check. If any stage fails, Import returns null. The shared _lineIndex field moves forward as
 * lines are accepted, so the overload with an out lineIndex can report where parsing stopped,
 * while _colSeperator decides whether fields are trimmed.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency.ImportLibraryBase
{
    public class TransmitterTableImportStrategy : ILibraryBaseImportStrategy
    {
        /// <summary>
        /// Counter of accepted lines, reset by each stage; the out-parameter overload reads it on
        /// failure as the line where the import stopped. It is instance state, so one instance
        /// should not run two imports at once.
        /// </summary>
        private int _lineIndex;
        /// <summary>
        /// Column separator of the current import; TrimStartEnd uses it to skip trimming for
        /// tab-separated files.
        /// </summary>
        private ColumnSeperator _colSeperator;
        /// <summary>
        /// ein Import einer Sendertabelle
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="colSeperator"></param>
        /// <param name="decSeperator"></param>
        /// <returns></returns>
        public IItemLongNameBase Import(StreamReader reader, ColumnSeperator colSeperator, DecimalSeperator decSeperator)
        {
            _colSeperator = colSeperator;

            const string IN_SEPERATOR = " ";
            
            ITransmitterTable aTransmitter;
            char[] csvColSeperator;
            _lineIndex = 1;
            // Maps the separator enum to split characters, and a choice it does not support aborts
            // with null.
            if (!ImportHelper.SetCsvColumnSeperator(colSeperator, out csvColSeperator))
            {
                return null;
            }
            var headerIdNameList = new List<string>();
            var headerFileContentList = new List<string>();
            InitHeaderIdList(headerIdNameList);
            headerFileContentList.Clear();
            string fileLine;
            // An empty stream yields null.
            if ((fileLine = reader.ReadLine()) == null)
            {
                return null;
            }
            // With a header, fileLine comes back holding the line after the SHORTNAME line.
            // Without one, fileLine is unchanged and the first line must be the column titles.
            if (!ReadHeader(headerIdNameList, headerFileContentList, reader, ref fileLine, csvColSeperator, out aTransmitter))
            {
                return null;
            }

            if (!ReadTransmitterTableHeader(fileLine, csvColSeperator))
            {
                return null;
            }
            if (!ReadTransmitterItems(reader, csvColSeperator, aTransmitter, IN_SEPERATOR.ToCharArray(), decSeperator))
            {
                return null;
            }
            return aTransmitter;
        }

        /// <summary>
        /// Wraps Import for callers that need an error position: any exception or null result sets
        /// lineIndex from _lineIndex and returns null, while success leaves lineIndex at 0.
        /// </summary>
        public IItemLongNameBase Import(StreamReader reader, ColumnSeperator colSeparator, DecimalSeperator decSeparator, out int lineIndex)
        {
            lineIndex = 0;
            IItemLongNameBase aTransmitterTable = null;
            try
            {
                aTransmitterTable = Import(reader, colSeparator, decSeparator);
            }
            catch (Exception)
            {
                lineIndex = _lineIndex;
                return aTransmitterTable;
            }
            //Falls kein Import erfolgreich, errechnete Zeile zurückgeben, in welcher der ImportFehler aufgetreten ist
            if (aTransmitterTable == null)
            {
                lineIndex = _lineIndex;
            }
            return aTransmitterTable;
        }

        /// <summary>
        /// Liste der im Header erforderlichen Informationen 
        /// </summary>
        /// <param name="aHeaderIdNameList"></param>
        private void InitHeaderIdList(List<string> aHeaderIdNameList)
        {
            // Order matters: ReadHeader matches the stored header lines to these IDs by position,
            // LONGNAME first and SHORTNAME second.
            aHeaderIdNameList.Add(HeaderImportID.LONGNAME.ToString());
            aHeaderIdNameList.Add(HeaderImportID.SHORTNAME.ToString());
        }

        /// <summary>
        /// Lese Ueberschriftzeilen im Header 
        /// </summary>
        /// <param name="headerIdNameList"></param>
        /// <param name="headerFileContentList"></param>
        /// <param name="reader"></param>
        /// <param name="line"></param>
        /// <param name="seperator"></param>
        /// <param name="aTransmitterTable"></param>
        /// <returns></returns>
        private bool ReadHeader(List<string> headerIdNameList, List<string> headerFileContentList, StreamReader reader, ref String line,
            char[] seperator, out ITransmitterTable aTransmitterTable)
        {
            aTransmitterTable = null;
            _lineIndex = 1;
            // Split drops empty fields here, so a line holding only separators gives no words and
            // the import aborts.
            var words = TrimStartEnd(line.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
            //Es muss wenigstens Longname und ein Wert vorhanden sein, sonst -> kein alter Header -> Import wird abgebrochen
            if (words.Length < 1)
            {
                return false;
            }
            // Header detection is case-insensitive on the first field, and any other first field
            // means the file has no header.
            if (words[0].ToUpper() == HeaderImportID.LONGNAME.ToString())
            {
                if (words.Length < 2)
                {
                    return false;
                }
                try
                {
                    // If the TransmitterTable constructor rejects the name by throwing, that is
                    // treated as a bad header.
                    aTransmitterTable = new TransmitterTable(words[1]);
                }
                catch (Exception)
                {
                    return false;
                }
                if (string.IsNullOrEmpty(aTransmitterTable.LongName))
                {
                    return false;
                }
                headerFileContentList.Add(line);
                //Lese Header-Zeilen für restliche Information(en)
                int len = headerIdNameList.Count - 1;

                //-1 ist beabsichtigt
                for (int i = 0; i <= len; i++)
                {
                    // The loop reads headerIdNameList.Count lines after the LONGNAME line. With
                    // two IDs it reads the SHORTNAME line and then the column-title line, and the
                    // title line ends up both in headerFileContentList and in line for the caller.
                    if ((line = reader.ReadLine()) == null)
                    {
                        return false;
                    }
                    //Falls eine Leerzeile im Header enthalten ist, wird sie ignoriert einen Schleifendurchlauf länger gelesen
                    //Dieser Fall ist selten, aber kommt offenbar vor. Es fehlt eine Tabelle. Es wird nur Longname und Shortname gelesen 
                    //transmittera.tab
                    if (line == String.Empty)
                    {
                        // A blank header line adds one more pass to the loop and is not stored, so
                        // positions in headerFileContentList stay aligned with the header IDs.
                        len++;
                        continue;
                    }
                    headerFileContentList.Add(line);
                }
                //Pruefe ob Header Tokens im Header enthalten sind,
                //sorgt dafür, dass das HIDI, Header aus SRMWin richtig importiert wird
                _lineIndex = 0;
                // Each expected ID must start the stored line at the same position, compared
                // case-insensitively; _lineIndex counts the checked lines for error reporting.
                foreach (var s in headerIdNameList)
                {
                    _lineIndex++;
                    words = TrimStartEnd(headerFileContentList[headerIdNameList.IndexOf(s)].Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
                    if (words[0].ToUpper() != s)
                    {
                        return false;
                    }
                }
                //Setze Headerwerte
                if (!SetTransmitterTableHeaderData(seperator, aTransmitterTable, headerFileContentList))
                {
                    return false;
                }
            }
            //Es wird kein Header verwendet
            //Erstelle einfach einen leeren Sendertabelleneintrag
            else
            {
                aTransmitterTable = new TransmitterTable();
                _lineIndex = 1;
            }
            return true;
        }
        /// <summary>
        /// ließt die zweite Zeile der Tabelle
        /// </summary>
        /// <param name="line"></param>
        /// <param name="seperator"></param>
        /// <returns></returns>
        private bool ReadTransmitterTableHeader(string line, char[] seperator)
        {
            //muss ohne Leerzeichen erfolgen: "name;centerfrequency[hz]; cbw[hz]" -> was bei HIDA-Archiven passiert ist
            if (!string.Join(";", line.ToUpper().Replace(" ", String.Empty).Split(seperator)).Equals("NAME;CENTERFREQUENCY[HZ];CBW[HZ]"))
            {
                // A mismatch aborts the import. The line is upper-cased, stripped of all spaces,
                // split on the column separator and rejoined with ';', so "Name; Center
                // Frequency[Hz]; CBW[Hz]" becomes "NAME;CENTERFREQUENCY[HZ];CBW[HZ]" and passes.
                // Exactly three title columns are required, even though data rows may have five
                // fields.
                return false;
            }
            // Title line accepted: _lineIndex now points at the first data row, which is 4 after a
            // header without blank lines and 2 without a header.
            _lineIndex++;
            return true;
        }

        /// <summary>
        /// Turns each remaining line into a TransmitterTableEntry and adds it to the table. Blank
        /// lines are skipped, any invalid row aborts the whole import, and at least one line must
        /// follow the titles.
        /// </summary>
        private bool ReadTransmitterItems(StreamReader reader, char[] seperator, ITransmitterTable aTransmitterTable, char[] innerSeperator, DecimalSeperator decSeperator)
        {
            string fileLine;
            // Center frequency and bandwidth in the file are taken as hertz.
            ICombinedSIUnit aFreqUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            if ((fileLine = reader.ReadLine()) == null)
            {
                return false;
            }
            do
            {
                string[] words;
                if (fileLine != string.Empty)
                {
                    // This Split keeps empty fields, so the field count is exact; for example
                    // "A;100000;2000;;" has five fields.
                    words = TrimStartEnd(fileLine.Split(seperator), _colSeperator);
                    // Mindestanzahl, sonst ungültig
                    if (words == null || (words.Length != 3 && words.Length != 5))
                    {
                        return false;
                    }
                    String aName = words[0];
                    String centerFreq = words[1];
                    String cbw = words[2];
                    String tzm;
                    String polarization;
                    // Five fields carry TZM and polarization, while three-field rows get an empty
                    // TZM.
                    if (words.Length == 5)
                    {
                        tzm = words[3];
                        polarization = words[4];
                    }
                    else
                    {
                        tzm = string.Empty;
                        polarization = TransmitterPolarization.NO_PARA.ToString();
                    }
                    double dCenterFreq;
                    double dBW;
                    if (!ImportHelper.TryConvertToDouble(decSeperator, centerFreq, out dCenterFreq))
                    {
                        return false;
                    }
                    if (!ImportHelper.TryConvertToDouble(decSeperator, cbw, out dBW))
                    {
                        return false;
                    }
                    // Prüfen, ob sich die vom Sender beanspruchte Bandbreite im für das Instrument gültigen Frequenzbereich befindet.
                    ITransmitterTableEntry entry = null;
                    // The occupied band must lie between 9 kHz and 6 GHz. For example, a center of
                    // 10000 Hz with a bandwidth of 4000 Hz has a lower edge of 8000 Hz and is
                    // rejected.
                    if ((dCenterFreq - (dBW / 2)) < 9000d)
                    {
                        return false;
                    }
                    if ((dCenterFreq + (dBW / 2)) > 6e+09)
                    {
                        return false;
                    }
                    // The entry picked by GetNearestEntryFromBottom is converted to hertz and
                    // compared with dBW using ==, so only a bandwidth that converts back exactly
                    // is accepted.
                    AvailableCbwValueEntry cbwEntry = AvailableCbwValueList.GetNearestEntryFromBottom(dBW);
                    
                    double test = SrmUnitConverter.Convert(cbwEntry.CbwValue, cbwEntry.CbwUnit, aFreqUnit);
                    if (test != dBW)
                    {
                        return false;
                    }
                    TransmitterPolarization polarizationCode = TransmitterPolarization.NO_PARA;
                    try
                    {
                        // If the entry constructor throws, the row counts as invalid.
                        entry = new TransmitterTableEntry(dCenterFreq, aFreqUnit, cbwEntry.CbwValue, cbwEntry.CbwUnit, aName, tzm, polarizationCode);
                    }
                    catch
                    {
                        return false;
                    }
                    // Bei Fehler erst hier Abbruch
                    if (!aTransmitterTable.Transmitters.TryAdd(entry))
                    {
                        return false;
                    }
                    // Only rows that were added move the counter forward; blank lines do not.
                    _lineIndex++;
                }
            }
            while ((fileLine = reader.ReadLine()) != null);
            return true;
        }

        /// <summary>
        /// setze Header-Inhalt
        /// </summary>
        /// <param name="seperator"></param>
        /// <param name="aTransmitterTable"></param>
        /// <param name="headerFileContentList"></param>
        /// <returns></returns>
        private bool SetTransmitterTableHeaderData(char[] seperator, ITransmitterTable aTransmitterTable, List<string> headerFileContentList)
        {
            // Restarts the count and walks every stored header line, the column-title line
            // included. Only the line at position 1 (SHORTNAME) supplies a value, its second
            // field, and that position is found with IndexOf by content.
            _lineIndex = 0;
            foreach (String s in headerFileContentList)
            {
                _lineIndex++;
                string[] words = TrimStartEnd(s.Split(seperator, StringSplitOptions.RemoveEmptyEntries), _colSeperator);
                if (words.Length > 1)
                {
                    Int32 idx = headerFileContentList.IndexOf(s);
                    if (idx == 1)
                    {
                        //Shortname:255 Zeichen
                        if (!aTransmitterTable.TrySetShortName(words[1]))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Blanks am Anfang und am Ende entfernen
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private string[] TrimStartEnd(string[] data, ColumnSeperator seperator)
        {
            // Tab-separated fields are returned untrimmed. For any other separator, each field
            // loses its surrounding whitespace, so " 2000 " becomes "2000".
            if (seperator == ColumnSeperator.Tab)
                return data;
            if (data.Length < 1)
            {
                return data;
            }
            var list = new List<string>();
            for (int i = 0; i < data.Length; i++)
            {
                list.Add(data[i].Trim());
            }
            return list.ToArray();
        }
    }
}
