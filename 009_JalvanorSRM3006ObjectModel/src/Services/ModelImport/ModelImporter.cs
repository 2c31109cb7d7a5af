/*
 * Imports measurement datasets exported as CSV text, either from a folder of separate files per
 * dataset or from one combined file whose sections are framed by Begin and End tag lines. The
 * discovery calls, GetItemsListFromFolder and GetItemsListFromSingleFile, read header sections
 * into index rows, and GetDataFilesToImport then maps each row to the files that hold its data.
 * Parse reads one sub-file or tagged section into a key/value header dictionary plus a raw trace
 * table, and dispatches on the measurement type to a setup builder and a trace-collection builder
 * for that type. GetItemsListFromSingleFile must run before Parse is given a "tag|position" token,
 * because it records the combined file path. Voice comment streams are cached by
 * GetItemsListFromFolder and later looked up by GetVoiceComment and GetComments. Fixed row and
 * column constants at the end describe the trace table layout for each measurement type.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCsv;
using Jalvanor.SRM3006.ObjectModel.Services.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.Services.ModelImport
{
  /// <summary>
  /// Reader for exported datasets starting with *_SubHeader.csv
  /// </summary>
  public class ModelImporter : IModelImporter
  {

    #region constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public ModelImporter()
    {
      // The device name is the fallback that every header reader stores under "Device Name" when a
      // header has no such key.
      _devName = CommonStrings.DeviceName;
      // The cache is keyed by GetVoiceCommentIndex, that is, device serial plus "_" plus dataset
      // index. StoreCommentStream fills it, and GetVoiceComment and GetComments read it.
      _voiceComments = new Dictionary<string, System.IO.Stream>();
    }
    #endregion

    #region public methodes

    #region parser methods

    /// <summary>
    /// Reads one sub-dataset and returns its index row, handing the built dataset back through
    /// aDataset. aFileToImport is either a CSV path or a "tag|position" token from GetDataFileTags.
    /// Any exception inside the try ends the work, and the method returns whatever result held at
    /// that moment: null before the header is read, or a row with aDataset still null if building
    /// the dataset failed.
    /// </summary>
    public IDatabaseIdxRow Parse(string aFileToImport, out IDataset aDataset)
    {
      LineReader lReader = null;
      char lSeperator; 
      string[] lLineValues;
      string lLine = String.Empty;
      string aDatasetShortName = String.Empty; 
      IDictionary<string, string> lHeaderInfoDict;
      IList<string[]> lSpecialList = null;
      IList<string[]> lValueList = null;
      // Every sub-dataset read here is tagged as Data; screenshots go through GetScreenshotIdx
      // instead.
      string lMeasurementFrameDataType = MeasurementFrameDataType.Data.ToString();
      IDatabaseIdxRow result = null;
      aDataset = null;
      try
      {
        // One token means a file path. Two tokens mean a section tag name and a reader position,
        // in the form GetItemsListFromSingleFile writes into its tag arrays.
        string[] lFileToImportTokens = aFileToImport.Split('|');
        string lFileName = lFileToImportTokens[0];
        if (lFileToImportTokens.Length > 1)
        {
          // Reads the combined file recorded by the last GetItemsListFromSingleFile call; without
          // that call, _singleCsvFile is null.
          lReader = new LineReader(_singleCsvFile);
          // The tag name takes the place of the file name, so the underscore split below takes
          // Index and SubIndex from the tag.
          aDatasetShortName = lFileName;
          int lPosition = int.Parse(lFileToImportTokens[1]);
          lLine = lReader.ReadLine();
          // The stored position is applied only after a first read. The line read right after the
          // jump is discarded, so the next read, at the "Type" check, must give the section's
          // first header line.
          lReader.NextLinePosition = lPosition;
          lLine = lReader.ReadLine();
        }
        else
        {
          lReader = new LineReader(lFileName);
          // Example: "C:\data\Meas_12_3.csv" gives "Meas_12_3", and the split below yields Index
          // "12" and SubIndex "3". A name with fewer than two underscores makes that indexing
          // throw, and Parse returns null.
          aDatasetShortName = System.IO.Path.GetFileNameWithoutExtension(lFileName);
        }
        if (lReader != null)
        {
          // These three entries are set before the file's own lines, so a header line with the
          // same key overwrites them.
          lHeaderInfoDict = new Dictionary<string, string>();
          string[] lSplit = aDatasetShortName.Split('_');
          lHeaderInfoDict["Index"] = lSplit[1];
          lHeaderInfoDict["SubIndex"] = lSplit[2];
          lHeaderInfoDict["MeasurementFrameDataType"] = lMeasurementFrameDataType;
          lLineValues = null;
          lSpecialList = new List<string[]>();
          lValueList = new List<string[]>();

          // let´s start parsing
          if ((lLine = lReader.ReadLine()) == null) return null;
          if (!lLine.StartsWith("Type")) return null;
          // The separator is the character right after "Type", so "Type;Spectrum" makes ';' the
          // separator for the rest of the section.
          lSeperator = lLine[4];
          // The key is declared outside the loop, so a line that is not a key/value pair keeps the
          // previous key, and the break test below still sees the last stored key.
          string lDictKey = string.Empty;
          do
          {
            // A line with exactly two fields becomes a header entry, and a later duplicate key
            // overwrites an earlier one. Any other field count goes to lSpecialList, from which
            // SafetyCon later reads its service definitions.
            lLineValues = lLine.Split(lSeperator);
            if (lLineValues.Length == 2)
            {
              lDictKey = lLineValues[0];
              int lIndexBracket = lDictKey.IndexOf('[');//Frequenz[Hz] is reformatted to Frequenz [Hz]
              if (lIndexBracket > 0 && lDictKey[lIndexBracket - 1] != ' ')
              {
                // Replace inserts a space before every '[' in the key, not only the first, so the
                // lookups in the type-specific builders can use the spaced form such as "RBW
                // [Hz]".
                lDictKey = lDictKey.Replace("[", " [");
              }
              lHeaderInfoDict[lDictKey] = lLineValues[1];
            }
            else
            {
              lSpecialList.Add(lLineValues);
            }
            // delete special lines for TraceTable parsing
            if (lDictKey.Equals("Number Used Result Types")) break;
          } while ((lLine = lReader.ReadLine()) != null);
          // special parsing for trace data - exist for Spectrum and Scope
          while ((lLine = lReader.ReadLine()) != null)
          {
            // Each table line is kept as its raw field array, so its position in lValueList is the
            // table row index that the SPECTRUM_, SCOPE_, SAFETY_, UMTS_ and LTE_ row constants
            // refer to. Reading stops at the first line whose first field is "End".
            lLineValues = lLine.Split(lSeperator);
            if (lLineValues[0].Equals("End")) break;
            lValueList.Add(lLineValues);
          }

          if (lReader != null) { lReader.Close(); }
          
          // joining
          if (lFileToImportTokens.Length > 1)
          {
            // Sections from the combined file are marked as having no voice comment, so
            // GetComments does not look up a cached stream for them.
            lHeaderInfoDict["Voice Comment Available"] = "NO";
          }
          // device name introduced within srm3006 sw v1.3.0 -> need not to be parsed, but if not defined, set it's default name
          if (!lHeaderInfoDict.ContainsKey("Device Name")) lHeaderInfoDict["Device Name"] = _devName; 
          // The row is built from the header alone, before any type-specific parsing, so it is
          // returned even if building the dataset below throws.
          result = new DatabaseIdxRow(lHeaderInfoDict);

          // With "Voice Comment Available" set to yes, this reads the cache entry for the row's
          // key, and a missing entry throws KeyNotFoundException, which ends Parse here with
          // aDataset null.
          GetComments(result, lHeaderInfoDict);
          // Gps
          bool lGpsAvailable;
          // GetGps reports through the out flag whether GPS data was present; DatasetInfo receives
          // both the flag and the GPS object.
          IGps lGps = GetGps(lHeaderInfoDict, out lGpsAvailable);
          IDatasetInfo lDatasetInfo = new DatasetInfo(lGpsAvailable, lGps);
          ISetupCommon lSetupCommon = GetSetupCommon(lHeaderInfoDict);
          ITraceCollection lTraceCollection = null;
          // Overdriven defaults to false when the header has no such key.
          bool lOverdriven=false;
          if(lHeaderInfoDict.ContainsKey("Overdriven"))
            lOverdriven = CsvDbImportExportValueConverter.GetYesNoOutOfString(lHeaderInfoDict["Overdriven"]);
          // Each case turns the common setup into a setup for its type, builds the matching trace
          // collection from the table rows, and casts both to the type-specific interfaces the
          // dataset constructor expects. A cast that does not match would throw.
          switch (result.MeasurementTypeAsEnum)
          {
            case MeasurementType.LevelRecorder:
              lSetupCommon = GetSetupLevelRecorder(lSetupCommon, lHeaderInfoDict);
              lTraceCollection = GetTraceCollectionLevelRecorder(lHeaderInfoDict, lValueList);
              aDataset = new SubMeasurementLevelRecorder(result.MeasurementFrameSubset,
                lDatasetInfo, (ISetupLevelRecorder)lSetupCommon, (ITraceCollectionLevelRecorder)lTraceCollection,lOverdriven);
              break;
            case MeasurementType.Safety:
              lSetupCommon = GetSetupSafety(lSetupCommon, lHeaderInfoDict);
              lTraceCollection = GetTraceCollectionSafety(lHeaderInfoDict, lValueList);
              aDataset = new SubMeasurementSafety(result.MeasurementFrameSubset,
                lDatasetInfo, (ISetupSafety)lSetupCommon, (ITraceCollectionSafety)lTraceCollection,lOverdriven);
              break;
            case MeasurementType.SafetyCon: 
              lSetupCommon = GetSetupSafetyCon(lSetupCommon, lHeaderInfoDict);
              lTraceCollection = GetTraceCollectionSafetyCon(lHeaderInfoDict, lSpecialList, lValueList);
              aDataset = new SubMeasurementSafetyCon(result.MeasurementFrameSubset,
                lDatasetInfo, (ISetupSafety)lSetupCommon, (ITraceCollectionSafetyCon)lTraceCollection,lOverdriven);
              break;
            case MeasurementType.Scope:
              lSetupCommon = GetSetupScope(lSetupCommon, lHeaderInfoDict);
              lTraceCollection = GetTraceCollectionScope(lHeaderInfoDict, lSpecialList, lValueList);
              aDataset = new SubMeasurementScope(result.MeasurementFrameSubset,
                lDatasetInfo, (ISetupScope)lSetupCommon, (ITraceCollectionScope)lTraceCollection, lOverdriven);
              break;
            case MeasurementType.Spectrum:
              lSetupCommon = GetSetupSpectrum(lSetupCommon, lHeaderInfoDict);
              lTraceCollection = GetTraceCollectionSpectrum(lHeaderInfoDict, lValueList);
              aDataset = new SubMeasurementSpectrum(result.MeasurementFrameSubset,
                lDatasetInfo, (ISetupSpectrum)lSetupCommon, (ITraceCollectionSpectrum)lTraceCollection,  lOverdriven);
              break;
            case MeasurementType.Umts:
              lSetupCommon = GetSetupUmts(lSetupCommon, lHeaderInfoDict);
              lTraceCollection = GetTraceCollectionUmts(lHeaderInfoDict, lSpecialList, lValueList); 
              aDataset = new SubMeasurementUmts(result.MeasurementFrameSubset,
                lDatasetInfo, (ISetupUmts)lSetupCommon, (ITraceCollectionUmts)lTraceCollection,  lOverdriven);
              break;
            case MeasurementType.Lte:
              // Row 0, field 1 of an LTE table holds the number of used signals;
              // GetTraceCollectionLte reads the same cell through LTE_NUMBER_USED_SIGNALS.
              short lNumberOfused = short.Parse(lValueList[0][1]);
              lSetupCommon = GetSetupLte(lSetupCommon, lHeaderInfoDict);
              lTraceCollection = GetTraceCollectionLte(lHeaderInfoDict, lSpecialList, lValueList);
              aDataset = new SubMeasurementLte(result.MeasurementFrameSubset,
                lDatasetInfo, (ISetupLte)lSetupCommon, (ITraceCollectionLte)lTraceCollection, lOverdriven,lNumberOfused);
              break;
            // For any other type, aDataset stays null while the index row is still returned.
            default:
              //Not existing type for SHQ
              break;
          }
        }
      }
      catch (Exception ex)
      {
        
      }
      return result;
    }

    /// <summary>
    /// Reads only the header of one sub-dataset and returns its index row without building a
    /// dataset. The argument is in the same two forms as in the other Parse overload, and any
    /// exception leaves the result null.
    /// </summary>
    public IDatabaseIdxRow Parse(string aFileToImport)
    {
      LineReader lReader = null;
      IDictionary<string, string> lHeaderInfoDict;
      string lMeasurementFrameDataType = MeasurementFrameDataType.Data.ToString();
      IDatabaseIdxRow result = null;
      try
      {
        string[] lFileToImportTokens = aFileToImport.Split('|');
        string lFileName = lFileToImportTokens[0];
        if (lFileToImportTokens.Length > 1)
        {
          if ((lReader = new LineReader(_singleCsvFile)) != null)
          {
            int lPosition = int.Parse(lFileToImportTokens[1]);
            // Same position handling as the other Parse: read once, jump, then discard one line
            // before the header is read.
            lReader.ReadLine();
            lReader.NextLinePosition = lPosition;
            lReader.ReadLine();
            // The tag name from the token is passed as the short name, so its underscore parts
            // give Index and SubIndex.
            lHeaderInfoDict = GetDatasetHeaderInfo(lReader, lMeasurementFrameDataType, lFileName);
            // Set after the header is read, so it overrides any value the section itself carried.
            lHeaderInfoDict["Voice Comment Available"] = "NO";
            result = new DatabaseIdxRow(lHeaderInfoDict);
          }
        }
        else
        {
          if ((lReader = new LineReader(lFileName)) != null)
          {
            string lDatasetShortName = System.IO.Path.GetFileNameWithoutExtension(lFileName);
            lHeaderInfoDict = GetDatasetHeaderInfo(lReader, lMeasurementFrameDataType, lDatasetShortName);
            result = new DatabaseIdxRow(lHeaderInfoDict);
          }
        }
      }
      catch (Exception ex)
      {
        
      }
      // The reader is closed after the catch, so it is also closed when parsing failed, as long as
      // it was opened.
      if (lReader != null) { lReader.Close(); }

      return result;
    }

    /// <summary>
    /// Builds the header dictionary from the reader's current position, following the same rules as
    /// the header loop in Parse, but it drops lines that do not have two fields. It returns null
    /// when no line is left or the first line does not start with "Type". aFileShortName needs at
    /// least two underscores, or the index lookups throw.
    /// </summary>
    private IDictionary<string, string> GetDatasetHeaderInfo(LineReader reader, string measurementFrameDataType, string aFileShortName)
    {
      string[] lTmp = aFileShortName.Split('_');

      char lSeperator;
      string[] lLineValues;
      string lLine = String.Empty;
      IDictionary<string, string> lHeaderInfoDict;
      string lDictKey = string.Empty;

      lHeaderInfoDict = new Dictionary<string, string>();
      lHeaderInfoDict["Index"] = lTmp[1];
      lHeaderInfoDict["SubIndex"] = lTmp[2];
      lHeaderInfoDict["MeasurementFrameDataType"] = measurementFrameDataType;
      lLineValues = null;

      // let´s start parsing

      if ((lLine = reader.ReadLine()) == null) return null;
      if (!lLine.StartsWith("Type")) return null;
      // Example: "Type,Scope" makes ',' the separator for the rest of the header.
      lSeperator = lLine[4];
      // The loop ends at "Number Used Result Types", at the end of the input, or, through the loop
      // condition, once a two-field line with the key "End" has been stored.
      do
      {
        lLineValues = lLine.Split(lSeperator);
        if (lLineValues.Length == 2)
        {
          lDictKey = lLineValues[0];
          int lIndexBracket = lDictKey.IndexOf('[');
          // The test runs only when '[' is not the first character and is not already preceded by
          // a space; "Fcent[Hz]" becomes "Fcent [Hz]".
          if (lIndexBracket > 0 && lDictKey[lIndexBracket - 1] != ' ')
          {
            lDictKey = lDictKey.Replace("[", " [");
          }
          lHeaderInfoDict[lDictKey] = lLineValues[1];
        }
        // delete special lines for TraceTable parsing
        if (lDictKey.Equals("Number Used Result Types")) break;
      } while ((lLine = reader.ReadLine()) != null && !lDictKey.Equals("End"));
      // device name introduced within srm3006 sw v1.3.0 -> need not to be parsed, but if not defined, set it's default name
      if (!lHeaderInfoDict.ContainsKey("Device Name")) lHeaderInfoDict["Device Name"] = _devName;

      // Unlike Parse, this result carries no "Voice Comment Available" entry unless the header
      // itself had one.
      return lHeaderInfoDict;
    }

    /// <summary>
    /// Builds a Screenshot index row and dataset from an existing data row. The image file is
    /// loaded into a Bitmap, and the screenshot gets no GPS data.
    /// </summary>
    public IDatabaseIdxRow GetScreenshotIdx(IDatabaseIdxRow aDatabaseIdxRow,
      string fileToImport, out IDataset aDataset)
    {
      IDictionary<string, string> lHeaderInfoDict = new Dictionary<string, string>();
      // Index is the part of DatasetId before its first '.', so "17.2" gives "17". A DatasetId
      // without a '.' makes Substring get a length of -1 and throw ArgumentOutOfRangeException.
      lHeaderInfoDict["Index"] = aDatabaseIdxRow.DatasetId.Substring(0, aDatabaseIdxRow.DatasetId.IndexOf('.'));
      lHeaderInfoDict["SubIndex"] = "1";
      lHeaderInfoDict["Subindices"] = "0";
      lHeaderInfoDict["MeasurementFrameDataType"] = MeasurementFrameDataType.Screenshot.ToString();
      lHeaderInfoDict["Device Serial"] = aDatabaseIdxRow.DevSerialNumber;
      // Type, date and time go through the converter's string forms so that DatabaseIdxRow can
      // parse them back as it does for CSV headers.
      lHeaderInfoDict["Type"] = CsvDbImportExportValueConverter.GetMeasurementTypeString(aDatabaseIdxRow.MeasurementTypeAsEnum);
      lHeaderInfoDict["Date"]=CsvDbImportExportValueConverter.GetDateString(aDatabaseIdxRow.StoringDateTimeAsDateTime);
      lHeaderInfoDict["Time"]=CsvDbImportExportValueConverter.GetTimeString(aDatabaseIdxRow.StoringDateTimeAsDateTime);
      lHeaderInfoDict["Comment"] = aDatabaseIdxRow.Comment;
      // device name introduced within srm3006 sw v1.3.0 -> need not to be parsed, but if not defined, set it's default name
      lHeaderInfoDict["Device Name"] = aDatabaseIdxRow.DevName;

      // The new dictionary has no "Voice Comment Available" key, so GetComments builds a comment
      // object with no voice stream here, whatever the source row's voice flag.
      GetComments(aDatabaseIdxRow, lHeaderInfoDict);

      IDatabaseIdxRow lDatabaseIdxRow = new DatabaseIdxRow(lHeaderInfoDict);
      // fileToImport is meant to be the PNG path that GetDataFilesToImport derives for a
      // Screenshot row.
      aDataset = new Screenshot(lDatabaseIdxRow.MeasurementFrameSubset, new DatasetInfo(false, new Gps()),new Bitmap(fileToImport));
       
      return lDatabaseIdxRow;
    }

    /// <summary>
    /// Same header mapping as the other GetScreenshotIdx overload, but it loads no image and builds
    /// no dataset.
    /// </summary>
    public IDatabaseIdxRow GetScreenshotIdx(IDatabaseIdxRow aDatabaseIdxRow)
    {
      IDictionary<string, string> lHeaderInfoDict = new Dictionary<string, string>();
      lHeaderInfoDict["Index"] = aDatabaseIdxRow.DatasetId.Substring(0, aDatabaseIdxRow.DatasetId.IndexOf('.'));
      lHeaderInfoDict["SubIndex"] = "1";
      lHeaderInfoDict["Subindices"] = "0";
      lHeaderInfoDict["MeasurementFrameDataType"] = MeasurementFrameDataType.Screenshot.ToString();
      lHeaderInfoDict["Device Serial"] = aDatabaseIdxRow.DevSerialNumber;
      lHeaderInfoDict["Type"] = CsvDbImportExportValueConverter.GetMeasurementTypeString(aDatabaseIdxRow.MeasurementTypeAsEnum);
      lHeaderInfoDict["Date"] = CsvDbImportExportValueConverter.GetDateString(aDatabaseIdxRow.StoringDateTimeAsDateTime);
      lHeaderInfoDict["Time"] = CsvDbImportExportValueConverter.GetTimeString(aDatabaseIdxRow.StoringDateTimeAsDateTime);
      lHeaderInfoDict["Comment"] = aDatabaseIdxRow.Comment;
      // device name introduced within srm3006 sw v1.3.0 -> need not to be parsed, but if not defined, set it's default name
      lHeaderInfoDict["Device Name"] = aDatabaseIdxRow.DevName;

      IDatabaseIdxRow lDatabaseIdxRow = new DatabaseIdxRow(lHeaderInfoDict);

      return lDatabaseIdxRow;
    }

    /// <summary>
    /// Scans one combined CSV file for Begin/End sections. Each header section (tag ending in
    /// "_HEADER") becomes an index row mapped to its tag name, and each following sub-section is
    /// recorded as a "tag|position" token in _dataFileTags under that row. An exception ends the
    /// scan and returns the rows found so far.
    /// </summary>
    public IDictionary<IDatabaseIdxRow, string> GetItemsListFromSingleFile(string aCsvFile)
    {
      IDictionary<IDatabaseIdxRow, string> result = new Dictionary<IDatabaseIdxRow, string>();
      LineReader lReader = null;
      // Recorded before reading so that later Parse calls with tokens read from this same file.
      _singleCsvFile = aCsvFile;
      try
      {
        if ((lReader = new LineReader(aCsvFile)) != null)
        {
          IDatabaseIdxRow lCurrentIdxRow = null;
          IDictionary<string, string> lHeaderInfoDict;
          string lLine;
          char lSeparator;
          int lCurrentSubHeaders = 0;

          // A fresh map on each call replaces any earlier one, so GetDataFileTags reflects only
          // the most recent scan.
          _dataFileTags = new Dictionary<IDatabaseIdxRow, string[]>();
          string[] lLineTags=null;
          while ((lLine = lReader.ReadLine()) != null)
          {
            // Only lines starting with "Begin" matter; other lines outside a section are skipped.
            // Example: "Begin;M_12_HEADER" gives separator ';', tag "M_12_HEADER" and end tag
            // "End;M_12_HEADER".
            if (lLine.StartsWith("Begin"))
            {
              lSeparator = lLine[5];
              string lTagName = lLine.Substring(6);
              string lEndTag = "End" + lSeparator + lTagName;
              if (lTagName.EndsWith("_HEADER"))
              {
                // GetDatabaseIdx consumes the header section up to its end tag. A null row, from a
                // section not starting with "Index", makes the dictionary store throw
                // ArgumentNullException and ends the scan.
                lCurrentIdxRow = GetDatabaseIdx(lReader, lEndTag);
                result[lCurrentIdxRow] = lTagName;

                // The token array is sized from the header's sub-index count. A further
                // sub-section past that count, or a sub-section before any header, throws and ends
                // the scan.
                lLineTags = new string[lCurrentIdxRow.NumberOfSubindicesAsInt];
                _dataFileTags.Add(lCurrentIdxRow, lLineTags);
                lCurrentSubHeaders = 0;
              }
              else
              {
                // The token stores the reader position taken right after the Begin line was read,
                // which Parse later restores. The following loop then skips the section body up to
                // its end tag.
                lLineTags[lCurrentSubHeaders] = lTagName+ "|"+ lReader.CurrentLinePosition.ToString();
                lCurrentSubHeaders++;

                while (lLine != null && !lLine.Equals(lEndTag)) lLine = lReader.ReadLine();
                continue;
              }

            }
          }
        }
      }
      catch (Exception ex)
      {
      }
      if (lReader != null) { lReader.Close(); }
      return result;
    }

    /// <summary>
    /// Filled by GetItemsListFromSingleFile: for each header row, the ordered "tag|position" tokens
    /// of its sub-sections.
    /// </summary>
    private IDictionary<IDatabaseIdxRow, string[]> _dataFileTags;
    /// <summary>
    /// Path of the last combined file scanned; Parse opens it again for every "tag|position" token.
    /// </summary>
    private string _singleCsvFile;

    /// <summary>
    /// Returns the map from the most recent GetItemsListFromSingleFile call, or null before any
    /// such call.
    /// </summary>
    public IDictionary<IDatabaseIdxRow, string[]> GetDataFileTags()
    {
      return _dataFileTags;
    }
    /// <summary>
    /// Reads a header section from the current position up to the exact line aEndLine. The first
    /// line must start with "Index", and the character after that word is the separator. Only
    /// two-field lines are stored. The row is always marked as Data with no voice comment.
    /// </summary>
    private IDatabaseIdxRow GetDatabaseIdx(LineReader reader, string aEndLine)
    {
      string lLine;
      IDictionary<string, string> lDict = new Dictionary<string, string>();
      if ((lLine = reader.ReadLine()) == null) return null;
      // Returns null for a missing or wrongly started header. The caller uses the result as a
      // dictionary key, which then throws.
      if (!lLine.StartsWith("Index")) return null;
      char lSeparator = lLine[5];
      do
      {
        string[] lLineValues = lLine.Split(lSeparator);
        if (lLineValues.Length == 2)
        {
          lDict[lLineValues[0]] = lLineValues[1];
        }
      } while ((lLine = reader.ReadLine()) != null && !lLine.Equals(aEndLine));
      // device name introduced within srm3006 sw v1.3.0 -> need not to be parsed, but if not defined, set it's default name
      if (!lDict.ContainsKey("Device Name")) lDict["Device Name"] = _devName;
      // Set after the file's values, so these two entries override anything the header section
      // carried.
      lDict["MeasurementFrameDataType"] = MeasurementFrameDataType.Data.ToString(); 
      lDict["Voice Comment Available"] = "NO";

      // create and return databaseIdx from header import
      return new DatabaseIdxRow(lDict);
    }

    /// <summary>
    /// Lists the *.csv files in aDirectory and reads each "...HEADER.csv" or
    /// "...ScreenshotHeader.csv" file into an index row mapped to its full path, caching voice
    /// comment streams on the way. A file that fails to read is skipped, and the scan goes on with
    /// the next one.
    /// </summary>
    public IDictionary<IDatabaseIdxRow, string> GetItemsListFromFolder(string aDirectory)
    {
      IDictionary<IDatabaseIdxRow, string> lResult = new Dictionary<IDatabaseIdxRow, string>();
      // stores all possible file that needs to be parsed, i.e the file with an header.csv and subheader.csv(s)
      string[] lProbableCsvFiles = System.IO.Directory.GetFiles(aDirectory, "*.csv");
      // encoding Windows-1252 (Western) used for csv stream reading. Can be changed in CreateReader()
      System.IO.StreamReader lReader = null;
        
      System.Array.Sort(lProbableCsvFiles);
      // The final order is set by ImportFilesSorter, since this second sort reorders the whole
      // array again.
      System.Array.Sort(lProbableCsvFiles, new ImportFilesSorter());
      lResult.Clear();
      foreach (string lFileName in lProbableCsvFiles)
      {
        try
        {
          string lMeasurementFrameDataType;
          // EndsWith is case-sensitive here, so "ScreenshotHeader.csv" does not match "HEADER.csv"
          // and the two branches never overlap. Sub-data files match neither and are skipped.
          if (lFileName.EndsWith("ScreenshotHeader.csv"))
          {
            lMeasurementFrameDataType = MeasurementFrameDataType.Screenshot.ToString();
          }
          else if (lFileName.EndsWith("HEADER.csv"))
          {
            lMeasurementFrameDataType = MeasurementFrameDataType.Data.ToString();
          }
          else continue;
          // CreateReader returns null when the file no longer exists, and the file is then
          // skipped.
          if ((lReader = CreateReader(lFileName)) == null) continue;
          IDictionary<string, string> lHeaderInfoDict=new Dictionary<string,string>(); ;
          // Set before reading the file, so a header key of the same name would overwrite it.
          lHeaderInfoDict["MeasurementFrameDataType"] = lMeasurementFrameDataType;

          string lLine;
          // An empty file, or one not starting with "Index", is skipped and the scan goes on with
          // the next file.
          if ((lLine = lReader.ReadLine()) == null) continue;
          if (!lLine.StartsWith("Index")) continue;
          // Example: "Index;12" makes ';' the separator. Unlike GetDatabaseIdx, this reads to the
          // end of the file, since each header file holds only its header.
          char lSep = lLine[5];
          do
          {
            string[] lLineValues = lLine.Split(lSep);
            if (lLineValues.Length == 2)
            {
              lHeaderInfoDict[lLineValues[0]] = lLineValues[1];
            }
          } while ((lLine = lReader.ReadLine()) != null);
          // device name introduced within srm3006 sw v1.3.0 -> need not to be parsed, but if not defined, set it's default name
          if (!lHeaderInfoDict.ContainsKey("Device Name")) lHeaderInfoDict["Device Name"] = _devName;

          IDatabaseIdxRow lDatabaseIdxRow = new DatabaseIdxRow(lHeaderInfoDict);

          // The full header path is kept because GetDataFilesToImport derives the sibling data or
          // screenshot files from it.
          lResult[lDatabaseIdxRow] = lFileName;
          // The voice stream is cached only when the header flags a voice comment, under the same
          // key that GetComments and GetVoiceComment use.
          if (lDatabaseIdxRow.VoiceCommentAvailableAsBool) StoreCommentStream(lDatabaseIdxRow, lFileName);
        }
        catch (Exception ex)
        {
        }
        finally
        {
          // Nulling the reader after closing it keeps the close after the loop from acting on a
          // reader that is already closed.
          if (lReader != null) { lReader.Close(); lReader = null; }
        }
      }
      // Each reader is closed at the end of its loop pass; this only closes one still open.
      if (lReader != null) { lReader.Close(); }
      return lResult;
    }
    /// <summary>
    /// Maps each index row from GetItemsListFromFolder to the files that hold its data. A Data row
    /// gets its numbered sub-files, and a Screenshot row gets one PNG path. Rows of any other frame
    /// type get no entry.
    /// </summary>
    public IDictionary<IDatabaseIdxRow, string[]> GetDataFilesToImport(IDictionary<IDatabaseIdxRow, string> aIdxListToImport)
    {
      IDictionary<IDatabaseIdxRow, string[]> result = new Dictionary<IDatabaseIdxRow, string[]>();
      foreach (IDatabaseIdxRow key in aIdxListToImport.Keys)
      {
        string lShortFileName = System.IO.Path.GetFileName(aIdxListToImport[key]);
        string lDirectory = System.IO.Path.GetDirectoryName(aIdxListToImport[key]);
        switch (key.MeasurementFrameDataTypeAsEnum)
        {


          case MeasurementFrameDataType.Data:
            // Everything up to the last '_' plus "_*.csv": "M_12_HEADER.csv" gives "M_12_*.csv",
            // which also matches the header file itself.
            string lSearchPattern = lShortFileName.Substring(0, lShortFileName.LastIndexOf('_')) + "_*.csv";
            string[] lFileParts = System.IO.Directory.GetFiles(lDirectory, lSearchPattern);
            //sorng to the sequence 1-2...9
            System.Array.Sort(lFileParts);
            //Check, because if the flle Index 1 is missing Index _10 is not shown anymore
            bool lFoundNumberInFilename = false;
            // lMaxindex counts how many files to keep. The loop below sets lFoundNumberInFilename
            // to true when a name does NOT end in a digit, and walks back from the end of the
            // sorted list, dropping such names until it meets one that ends in a digit.
            int lMaxindex = lFileParts.Length;
            do
            {
              // With no matching files, lMaxindex is 0 and this index is -1, which throws.
              string lFile = System.IO.Path.GetFileNameWithoutExtension(lFileParts[lMaxindex - 1]);
              int lLastchar = lFile[lFile.Length - 1];
              // Character codes 48 to 57 are '0' to '9'. For "M_12_1", "M_12_2" and "M_12_HEADER",
              // the last name ends in 'R' and is dropped; "M_12_2" ends in '2' and stops the loop,
              // leaving lMaxindex at 2.
              lFoundNumberInFilename = (lLastchar > 57 || lLastchar < 48);//57 defines '9'
              if (lFoundNumberInFilename)
                lMaxindex--;
            }
            while(lFoundNumberInFilename && lMaxindex>0);
            // The array is sorted again with ImportFilesSorter, and the resize below keeps the
            // first lMaxindex entries of that new order. If every name ends in a non-digit,
            // lMaxindex reaches 0 and the row gets an empty array.
            System.Array.Sort(lFileParts, new ImportFilesSorter());
            if (lMaxindex < lFileParts.Length)
              System.Array.Resize(ref lFileParts,lMaxindex);

            result[key] = lFileParts;
            break;
          case MeasurementFrameDataType.Screenshot:
            string lScreenshotFile = System.IO.Path.GetFileNameWithoutExtension(lShortFileName);
            // "M_12_ScreenshotHeader.csv" becomes "M_12_Screenshot.png" in the same directory.
            // Whether that file exists is not checked here.
            lScreenshotFile = lScreenshotFile.Substring(0, lScreenshotFile.LastIndexOf('_')) + "_Screenshot.png";
            lScreenshotFile = System.IO.Path.Combine(lDirectory, lScreenshotFile);
            result[key] = new string[] { lScreenshotFile };
            break;
          default:
            break;
        }
      }
      return result;
    }

    #endregion

    /// <summary>
    /// Returns the cached stream when the row flags a voice comment and one was cached. The cached
    /// value may itself be null if no WAV file was found, and the same Stream object is returned on
    /// every call.
    /// </summary>
    public System.IO.Stream GetVoiceComment(IDatabaseIdxRow aDatabaseIdxRow)
    {
      if (aDatabaseIdxRow.VoiceCommentAvailableAsBool)
      {
        string lKey = GetVoiceCommentIndex(aDatabaseIdxRow);
        if (_voiceComments.ContainsKey(lKey)) 
          return _voiceComments[lKey];
        else
          return null;
      }
      else return null;
    }

    #endregion

    #region private methods

    /// <summary>
    /// Pairs the row's text comment with the cached voice stream when the header flags a voice
    /// comment. In that case a missing cache entry throws KeyNotFoundException, because the cache
    /// is read with the indexer.
    /// </summary>
    private IComments GetComments(IDatabaseIdxRow aDatabaseIdxRow, IDictionary<string, string> aHeaderInfo)
    {
      IComments lComments;
      //Voice comment is a separate file therefore comment must generated from extracting filepath+fillename 

      if (aHeaderInfo.ContainsKey("Voice Comment Available") && CsvDbImportExportValueConverter.GetYesNoOutOfString(aHeaderInfo["Voice Comment Available"]))
      {
        lComments = new Comments(aDatabaseIdxRow.Comment, _voiceComments[GetVoiceCommentIndex(aDatabaseIdxRow)]);
      }
      else
      {
        lComments = new Comments(aDatabaseIdxRow.Comment, null);
      }
      return lComments;
    }

    /// <summary>
    /// GPS counts as available when "GPS Flag" exists and is not "NO" in any letter case; a missing
    /// flag means no GPS. When available, the keys "GPS Fix", "Latitude", "Longitude", "GPS
    /// Quality" and "GPS Satellites in Use" must all exist, or the lookup throws.
    /// </summary>
    private IGps GetGps(IDictionary<string, string> aHeaderInfo, out bool aGpsAvailable)
    {
      aGpsAvailable = (aHeaderInfo.ContainsKey("GPS Flag")) ?
       !aHeaderInfo["GPS Flag"].ToUpper().Equals("NO") : false;
      IGps lGps;
      if (aGpsAvailable)
      {
        // With no altitude key at all, the empty string is passed on to GpsAltitudeFromSting.
        string lAltitude = string.Empty;
        if (aHeaderInfo.ContainsKey("Altitude ".TrimEnd()))
        {
          lAltitude = aHeaderInfo["Altitude ".TrimEnd()];
        }
        else
        {
          //Additional "Altitude" with folowing meter
          foreach (string key in aHeaderInfo.Keys)
          {
            if (key.StartsWith("Altitude ".TrimEnd()))
            {
              // Takes the text after "Altitude " as the unit: the key "Altitude [m]" with the
              // value "412" gives the unit "m" and the altitude text "412 m". Only the first
              // matching key in dictionary order is used.
              string lUnit = key.Substring("Altitude ".Length).Trim(new char[] { '[', ']' });
              lAltitude = aHeaderInfo[key]+" "+ lUnit;
              break;
            }
          }
        }
        lGps = new Gps(Miscellaneous.GpsHelper.GpsAltitudeFromSting(lAltitude),
          CsvDbImportExportValueConverter.GetGpsFixOutOfString(aHeaderInfo["GPS Fix"]),
          CsvDbImportExportValueConverter.GetGpsFlagOutOfString(aHeaderInfo["GPS Flag"]),
          Miscellaneous.GpsHelper.GpsValueFromString(aHeaderInfo["Latitude"]),
          Miscellaneous.GpsHelper.GpsValueFromString(aHeaderInfo["Longitude"]),
          CsvDbImportExportValueConverter.GetGpsQualityOutOfString(aHeaderInfo["GPS Quality"]),
          short.Parse(aHeaderInfo["GPS Satellites in Use"]));
      }
      else
      {
        lGps = new Gps();
      }
      
      return lGps;
    }

    /// <summary>
    /// Builds the setup fields shared by all measurement types from header keys, and each key must
    /// exist or the lookup throws. Two keys depend on the unit: with Unit "dBm", MR is read from
    /// "MR [dBm]" and Yref from "Yref [dBm]".
    /// </summary>
    private ISetupCommon GetSetupCommon(IDictionary<string, string> aHeaderInfo)
    {
      IDevicePartInfo lAntenna = (IDevicePartInfo)new DevicePartInfo(aHeaderInfo["Antenna"],aHeaderInfo["Antenna Serial"],
        CsvDbImportExportValueConverter.GetDateOutOfString(aHeaderInfo["Antenna Cal.Date"]));
      AxisDirection lAxis = CsvDbImportExportValueConverter.GetAxisDirectionOutOfString(aHeaderInfo["Axis"]);
      IDevicePartInfo lCable;
      // An empty cable calibration date is replaced by the current time rather than parsed.
      if(string.IsNullOrEmpty(aHeaderInfo["Cable Cal.Date"]))
        lCable = (IDevicePartInfo)new DevicePartInfo(aHeaderInfo["Cable"],aHeaderInfo["Cable Serial"],
        DateTime.Now);
      else
        lCable = (IDevicePartInfo)new DevicePartInfo(aHeaderInfo["Cable"], aHeaderInfo["Cable Serial"],
        CsvDbImportExportValueConverter.GetDateOutOfString(aHeaderInfo["Cable Cal.Date"]));

      string lKey = "MR [" + aHeaderInfo["Unit"] + "]";
      float lMr = CsvDbImportExportValueConverter.ParseFloat(aHeaderInfo[lKey]);
      SRMUnit lUnit = CsvDbImportExportValueConverter.GetUnitOutOfString(aHeaderInfo["Unit"]);
      string lServiceTable = aHeaderInfo["ServiceTable"];
      string lStandard = aHeaderInfo["Standard"];
      WorldUnit lWorldUnit = CsvDbImportExportValueConverter.GetWorldUnitOutOfString(aHeaderInfo["WorldUnit"]);
      float lWorldUnitOffset = CsvDbImportExportValueConverter.ParseFloat(aHeaderInfo["WorldUnit Offset"]);
      string val_key = "Yref [" + aHeaderInfo["Unit"] + "]";
      Model.YData lYdata = null;
      // LTE headers carry no Yref or YRange, so YData stays null for LTE and the two keys are read
      // only for other types.
      if (!aHeaderInfo["Type"].Equals(CsvDbImportExportValueConverter.GetMeasurementTypeString(MeasurementType.Lte)))
        lYdata = new YData(CsvDbImportExportValueConverter.ParseFloat(aHeaderInfo[val_key]),
                                                   CsvDbImportExportValueConverter.ParseFloat(aHeaderInfo["YRange [dB]"]));
      ISetupCommon result = new Model.SetupCommon(lAntenna, lAxis, lCable, lMr, lUnit, lServiceTable, lStandard, lWorldUnit, lWorldUnitOffset,
        lYdata); 
      return result;
    }

    /// <summary>
    /// Looks for "&lt;header path up to last '_'&gt;_Voice.wav", so "D:\x\M_12_HEADER.csv" gives
    /// "D:\x\M_12_Voice.wav". A failure while opening the file is caught, and the cache still
    /// receives an entry, with a null stream.
    /// </summary>
    private void StoreCommentStream(IDatabaseIdxRow aDatabaseIdxRow, string aCsvFfileName)
    {
      // reading voice comment
      System.IO.Stream lStream = null;
      string lVoiceFile = String.Empty;
      // With no '_' in the path, the index is -1 and Substring throws inside the try, so a null
      // stream is stored.
      int lIndex = aCsvFfileName.LastIndexOf('_');
      try
      {
        lVoiceFile = aCsvFfileName.Substring(0, lIndex) + "_Voice.wav";
        if (lVoiceFile.Length > 0 && System.IO.File.Exists(lVoiceFile))
        {
          lStream = CsvDbImportExportValueConverter.GetCommentStreamFromFile(lVoiceFile);
        }
      }
      catch
      {

      }

      _voiceComments[GetVoiceCommentIndex(aDatabaseIdxRow)] = lStream;
    }
    /// <summary>
    /// Example: serial "4711" and dataset index 12 give the key "4711_12". Rows with the same
    /// serial and index share one cache entry.
    /// </summary>
    private string GetVoiceCommentIndex(IDatabaseIdxRow aDatabaseIdxRow)
    {
      return aDatabaseIdxRow.DevSerialNumber + "_" + aDatabaseIdxRow.DatasetIdAsDatasetId.Index.ToString();
    }

    /// <summary>
    /// simply creates a csv stream reader (file stream reader not enough, because special characters)
    /// </summary>
    /// <param name="filename">csv file name</param>
    /// <returns>csv stream reader</returns>
    private System.IO.StreamReader CreateReader(string filename)
    {
      // Code page 1252 is the default decoding, but the true flag lets a byte order mark at the
      // start of the file choose the encoding instead.
      if (!System.IO.File.Exists(filename))
        return null;
      return new System.IO.StreamReader(filename, System.Text.Encoding.GetEncoding(1252), true);

    }

    #region data-type specific parsers

    /// <summary>
    /// Extends the common setup with level recorder keys. The noise cap factor must be an integer
    /// text, as int.Parse does not accept decimals.
    /// </summary>
    private ISetupCommon GetSetupLevelRecorder(ISetupCommon aSetupCommon, IDictionary<string, string> aHeaderInfo)
    {
      double lFrequency = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["Fcent [Hz]"]);
      INoiseSuppression lNoiseSuppression = new NoiseSuppression(CsvDbImportExportValueConverter.GetNoiseCapOutOfString(aHeaderInfo["Noise Cap"]),
        int.Parse(aHeaderInfo["kNoiseCapFactor [dB]"]));
      double lResolutionBandwidth = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["RBW [Hz]"]);
      double lRmsAveragingTime = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["RMSavgTime [s]"]);
      double lVideoBandwidth = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["VBW [Hz]"]);
      VbwMode lVbwMode = CsvDbImportExportValueConverter.GetVbwModeOutOfString(aHeaderInfo["VBW"]);

      ISetupLevelRecorder result = new Model.SetupLevelRecorder(aSetupCommon, lFrequency, lNoiseSuppression,
       lResolutionBandwidth, lRmsAveragingTime, lVideoBandwidth, lVbwMode);
      return result;
    }

    /// <summary>
    /// Builds one single-value trace per result type. Columns come in pairs: data at 1 + 2i, flag
    /// right after it. Table row 0 gives the trace type, row 1 the yes/no overdriven flag, and row
    /// 3 the value and its noise flag; for i = 1, data is column 3 and flag column 4.
    /// </summary>
    private ITraceCollection GetTraceCollectionLevelRecorder(
      IDictionary<string, string> aHeaderInfo, IList<string[]> aTraceLines)
    {
      long lNoSAvg = long.Parse(aHeaderInfo["No Savg"]);
      long lAvgProgress = long.Parse(aHeaderInfo["Avg Progress [%]"]);
      uint lSweepCounter = uint.Parse(aHeaderInfo["Sweep Counter"]);
      ITraceCollectionParamsLevelRecorder lTraceCollectionParams = new TraceCollectionParamsLevelRecorder(lNoSAvg, lAvgProgress, lSweepCounter);

      int lResultTypesCount = int.Parse(aHeaderInfo["Number Used Result Types"]);

      ITraceCollectionLevelRecorder result = new TraceCollectionLevelRecorder(lTraceCollectionParams);
      for (int i = 0; i < lResultTypesCount; i++)
      {
        int lDataColumn = 1 + 2 * i; int lFlagColumn = lDataColumn + 1;

        ITraceParamsLevelRecorder lTraceParams =
          new TraceParamsLevelRecorder(CsvDbImportExportValueConverter.GetTraceOutOfString(aTraceLines[0][lDataColumn]),
          CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[1][lDataColumn]));
        ITraceValueLevelRecorder lTraceValue =
          new TraceValueLevelRecorder(CsvDbImportExportValueConverter.ParseFloat(aTraceLines[3][lDataColumn]),
            CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[3][lFlagColumn]));
        ITraceLevelRecorder lTrace = new TraceLevelRecorder(lTraceParams);


        lTrace.Add(lTraceValue);
        result.Add(lTrace);

      }
      return result;
    }

    /// <summary>
    /// Extends the common setup with scope and trigger keys. The trigger level key depends on the
    /// unit, for example "TriggerLevel [dBm]".
    /// </summary>
    private ISetupCommon GetSetupScope(ISetupCommon aSetupCommon, IDictionary<string, string> aHeaderInfo)
    {
      double lFrequency = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["Fcent [Hz]"]);
      double lResolutionBandwidth = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["RBW [Hz]"]);
      double lVideoBandwidth = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["VBW [Hz]"]);
      VbwMode lVbwMode = CsvDbImportExportValueConverter.GetVbwModeOutOfString(aHeaderInfo["VBW"]);

      TriggerMode lTriggerMode = CsvDbImportExportValueConverter.GetTriggerModeOutOfString(aHeaderInfo["TriggerMode"]);
      float lTriggerLevel = CsvDbImportExportValueConverter.ParseFloat(aHeaderInfo["TriggerLevel [" + aHeaderInfo["Unit"] + "]"]);
      float lTriggerDelay = CsvDbImportExportValueConverter.ParseFloat(aHeaderInfo["TriggerDelay [%]"]);
      TriggerEdge lTriggerEdge = CsvDbImportExportValueConverter.GetTriggerEdgeOutOfString(aHeaderInfo["TriggerEdge"]);
      DateTime lTriggerStartDate = CsvDbImportExportValueConverter.GetDateOutOfString(aHeaderInfo["TriggerStartDate"], aHeaderInfo["TriggerStartTime"]);
      double lTimeSpan = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["TimeSpan [s]"]);
      double lTimeResolution = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["TimeResolution [s]"]);
      ITriggerData lTriggerData = new TriggerData(lTriggerMode, lTriggerLevel, lTriggerDelay, lTriggerEdge,
        lTriggerStartDate, lTimeSpan, lTimeResolution);

      ISetupScope lResult = new SetupScope(aSetupCommon, lFrequency, lResolutionBandwidth,
       lVideoBandwidth, lVbwMode, lTriggerData);
      return lResult;
    }
    private ITraceCollection GetTraceCollectionScope(
      IDictionary<string, string> aHeaderInfo, IList<string[]> aSpecialLines, IList<string[]> aTraceLines)
    {
      //In the "TraceTable" the line "TimeStamp" is needed for calculation of time span for scope
      int lLen = int.Parse(aTraceLines[SCOPE_NUMBER_VALUES][SCOPE_FIRST_VALUE_COLUMN]);
      // Casting to decimal makes the remainder test exact for values such as 0.3 s over 0.1 s,
      // where the double remainder is about 0.09999999999999998 instead of 0; the decimal
      // remainder is 0 and gives 4 points.
      double lTraceResolution = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["TimeResolution [s]"]);
      double lTimeSpan = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["TimeSpan [s]"]);
      //Law-function: Is a dividing of two integer without remain?
      int lSupportingPoints;
      // If the time span divides by the resolution without remainder, points = span / resolution +
      // 1, so 1 s at 0.1 s gives 11. Otherwise one more is added to cover the partial step. The
      // remainder and the whole step count are computed in decimal.
      if ((decimal)lTimeSpan % (decimal)lTraceResolution == 0)
        lSupportingPoints = (int)((decimal)lTimeSpan / (decimal)lTraceResolution) + 1;
      else
        lSupportingPoints = (int)((decimal)lTimeSpan / (decimal)lTraceResolution) + 2;
      TriggerState lTriggerState = CsvDbImportExportValueConverter.GetaTriggerStateFromString(aHeaderInfo["TriggerState"]);
      ITraceCollectionParamsScope lTraceCollectionParams = new TraceCollectionParamsScope(lSupportingPoints, lTriggerState);

      // The list is handed to the collection while still empty and is filled in the loop below.
      IList<bool> lValidTimestamp = new List<bool>();
      ITraceCollectionScope result = new TraceCollectionScope(lTraceCollectionParams, lValidTimestamp);

      //One line for each result type -->remove lines by column result type
      //Number Of ResultTypes in aSpecialLines[SCOPE_RESULT_TYPES].Length bigger by one than not Scope
      int lResultTypesCount = int.Parse(aHeaderInfo["Number Used Result Types"]);
      //Don´t know why lResultTypes colum for valid timestemp different
      int lResultTypesValidTimestamp = 1 + lResultTypesCount;
      // Data starts at table row 4, after the type, overdriven, count and table header rows, and
      // every row up to the end of the table is used.
      for (int i = SCOPE_TABLE_HEADER + 1; i < aTraceLines.Count; i++)
      {
        lValidTimestamp.Add(CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[i][ lResultTypesValidTimestamp] ));
      }

      // The loop runs i from 1 to the result type count inclusive. With one column per result
      // type, lDataColumn works out to i itself.
      for (int i = SCOPE_FIRST_VALUE_COLUMN; i <= lResultTypesCount; i++)
      {
        int lResultType = int.Parse(aTraceLines[SCOPE_NUMBER_VALUES][i]);
        int lDataColumn = SCOPE_FIRST_VALUE_COLUMN + SCOPE_COLUMNS_PER_RESULT_TYPE * (i - SCOPE_FIRST_VALUE_COLUMN);
        ITraceParamsScope lTraceParams =
          new TraceParamsScope(CsvDbImportExportValueConverter.GetTraceOutOfString(aTraceLines[SCOPE_RESULT_TYPES][i]),
          CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[SCOPE_OVERDRIVEN][i]));
        ITraceScope lTrace = new TraceScope(lTraceParams);
        // Unlike Spectrum, every data row is read rather than a per-trace count, so every trace
        // gets one value per table row.
        for (int j = SCOPE_TABLE_HEADER + 1; j < aTraceLines.Count; j++)
        {
          ITraceValueScope lTraceValue =
            new TraceValueScope(CsvDbImportExportValueConverter.ParseFloat(aTraceLines[j][lDataColumn]));
          lTrace.Add(lTraceValue);
        }
        result.Add(lTrace);
      }
      return result;
    }

    /// <summary>
    /// Extends the common setup with averaging, display condition, noise cap and RBW keys. "Navg"
    /// and "Time Avg. [s]" must be integer texts.
    /// </summary>
    private ISetupCommon GetSetupSafety(ISetupCommon aSetupCommon, IDictionary<string, string> aHeaderInfo)
    {
      IAveragingMethod lAveragingMethod = new AveragingMethod(CsvDbImportExportValueConverter.GetAverageMethodOutOfString(aHeaderInfo["Avg.Method"]),
        int.Parse(aHeaderInfo["Navg"]), int.Parse(aHeaderInfo["Time Avg. [s]"]));
      MeasurementResolution lMeasurementResolution = CsvDbImportExportValueConverter.GetDisplayConditionOutOfString(aHeaderInfo["DispCond"]);
      INoiseSuppression lNoiseSuppression = new NoiseSuppression(CsvDbImportExportValueConverter.GetNoiseCapOutOfString(aHeaderInfo["Noise Cap"]),
        int.Parse(aHeaderInfo["kNoiseCapFactor [dB]"]));
      double lResolutionBandwidth = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["RBW [Hz]"]);
      RbwMode lRbwMode = CsvDbImportExportValueConverter.GetRbwModeOutOfString(aHeaderInfo["RBW Mode"]);

      ISetupSafety result = new SetupSafety(aSetupCommon, lAveragingMethod, lMeasurementResolution, lNoiseSuppression,
        lResolutionBandwidth, lRbwMode);
      return result;
    }

    /// <summary>
    /// Builds Safety traces from the table. Rows 0 to 6 hold metadata per result type, row 7 is the
    /// table header, and service data starts at row 8. Each trace gets one value per service row
    /// plus Others and Total, matching the service list from getServiceInfoList.
    /// </summary>
    private ITraceCollection GetTraceCollectionSafety(
      IDictionary<string, string> aHeaderInfo, IList<string[]> aTraceLines)
    {
      long lNoSAvg = long.Parse(aHeaderInfo["No Savg"]);
      long lAvgProgress = long.Parse(aHeaderInfo["Avg Progress [%]"]);
      uint lSweepCounter = uint.Parse(aHeaderInfo["Sweep Counter"]);
      long lSweepTime = long.Parse(aHeaderInfo["Sweep Time [ms]"]);
      ITraceCollectionParamsSafety lTraceCollectionParams = new TraceCollectionParamsSafety(lNoSAvg, lAvgProgress, lSweepCounter, lSweepTime);

      int lResultTypesCount = int.Parse(aHeaderInfo["Number Used Result Types"]);

      // When row 0 has text in the FMIN column (1), the metadata of rows 0 to 6 sits one block too
      // far left, so it is moved into the first value column (5) and column 1 is cleared.
      if (aTraceLines[0][1].Length > 0)// value for total measurement value comes in FMIN column
      {
        for (int i = 0; i < SAFETY_TABLE_HEADER; i++)
        {
          // prepend total data for lines 0-6 as follows: column1 for meta data, column 2 for valiues
          aTraceLines[i][SAFETY_FIRST_VALUE_COLUMN] = aTraceLines[i][SAFETY_FMIN_COLUMN];
          aTraceLines[i][SAFETY_FMIN_COLUMN] = string.Empty;
        }
      }

      //IgnoringGaps is supported also for SHQ dataset -->Jump to correct line
      bool lIsIgnoringGapsEnabled = !CsvDbImportExportValueConverter.GetYesNoOutOfString(aHeaderInfo["IgnoringGaps"]);
      // lIsIgnoringGapsEnabled holds the negation of the header's IgnoringGaps yes/no value, and
      // that same value is passed to getServiceInfoList as its second argument.
      ITraceCollectionSafety result = new TraceCollectionSafety(lTraceCollectionParams,
        lIsIgnoringGapsEnabled, getServiceInfoList(aTraceLines, lIsIgnoringGapsEnabled));

      for (int i = 0; i < lResultTypesCount; i++)
      {
        // Result type i uses data column 5 + 2i and flag column 6 + 2i: i = 0 gives columns 5 and
        // 6, and i = 1 gives 7 and 8.
        int lDataColumn = SAFETY_FIRST_VALUE_COLUMN + SAFETY_COLUMNS_PER_RESULT_TYPE * i;
        int lFlagColumn = lDataColumn + SAFETY_COLUMNS_PER_RESULT_TYPE - 1;

        int lResultType = int.Parse(aTraceLines[SAFETY_NUMBER_VALUES][lDataColumn]);
        // With N in the count row, the loop reads rows 8 to N + 7: N = 3 reads rows 8, 9 and 10.
        int lLastResultDataIndex = lResultType + SAFETY_TABLE_HEADER; // data index of last result data
        TraceTypes lTraceType = CsvDbImportExportValueConverter.GetTraceOutOfString(aTraceLines[SAFETY_RESULT_TYPES][lDataColumn]);
        bool lOverdriven = CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[SAFETY_OVERDRIVEN][lDataColumn]);
        ITraceParamsSafety lTraceParams = new TraceParamsSafety(lTraceType, lOverdriven);
        ITraceSafety lTrace = new TraceSafety(lTraceParams);

        for (int j = SAFETY_TABLE_HEADER + 1; j <= lLastResultDataIndex; j++)
        {
          ITraceValue lTraceValue = new TraceValueSafety(
            CsvDbImportExportValueConverter.ParseFloat(aTraceLines[j][lDataColumn]),
            CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[j][lFlagColumn]));
          lTrace.Add(lTraceValue);
        }
        // three additional lines for others/total
        lTrace.Add(new TraceValueSafety(
          CsvDbImportExportValueConverter.ParseFloat(aTraceLines[SAFETY_OTHERS_VALUES][lDataColumn]),
          CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[SAFETY_OTHERS_NOISE][lDataColumn])));
        lTrace.Add(new TraceValueSafety(
          CsvDbImportExportValueConverter.ParseFloat(aTraceLines[SAFETY_TOTAL_VALUES][lDataColumn]),
          CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[SAFETY_TOTAL_NOISE][lDataColumn])));
        result.Add(lTrace);
      }

      return result;
    }
    /// <summary>
    /// Test, wether others are valid, or are -999,... (because no interference)
    /// </summary>
    /// <param name="aTraceLines">Numeric values by line</param>
    /// <param name="aNumberOfResultTypes">Resulttypes</param>
    /// <returns>True is valid</returns>
    private bool getIsOthersValueValid(IList<string[]> aTraceLines, int aNumberOfResultTypes)
    {
      // Returns true when any result type's Others value in row 4, column 5 + 2i, differs from the
      // invalid marker. The marker is -999 when the row 4 label contains "[dB" after its first
      // character, and 0 otherwise.
      bool lResult = false;
      float lInvalid = 0;
      //Not very save, because units are translated --> with test on [ in unit better
      if (aTraceLines[4][0].IndexOf("[dB")>0)
      {
        lInvalid = -999;
      }
      for (int i = 0; i < aNumberOfResultTypes; i++)
      {
        float l = CsvDbImportExportValueConverter.ParseFloat(aTraceLines[4][5 + i * 2]);
        lResult = lResult || l!=lInvalid;
      }

      return lResult;
    }

    /// <summary>
    /// Collects service ranges from table rows after row 7 whose first cell is empty and whose
    /// FMIN, FMAX, RBW and name cells are all filled. "Others" and "Total" are always appended last
    /// with zero values, matching the two extra values each Safety trace receives.
    /// </summary>
    private IList<IServiceInfo> getServiceInfoList(IList<string[]> aTraceLines, bool aIsOthersValueValid)
    {
      IList<IServiceInfo> result = new List<IServiceInfo>();
      for (int i = SAFETY_TABLE_HEADER + 1; i < aTraceLines.Count; i++)
      {
        string lD = aTraceLines[i][SAFETY_FMIN_COLUMN];
        string lE = aTraceLines[i][SAFETY_FMAX_COLUMN];
        string lServiceName = aTraceLines[i][SAFETY_SERVICE_NAME_COLUMN];
        string lF = aTraceLines[i][SAFETY_RBW_COLUMN];
        if (aTraceLines[i][0].Length == 0
          && lD.Length > 0
          && lE.Length > 0
          && lServiceName.Length > 0
          && lF.Length > 0)
        {
          double lMinFreq = CsvDbImportExportValueConverter.ParseDouble(lD);
          double lMaxFreq = CsvDbImportExportValueConverter.ParseDouble(lE);
          double lResBw = CsvDbImportExportValueConverter.ParseDouble(lF);
          IServiceInfo lServiceInfo = new ServiceInfo(lServiceName, lMinFreq, lMaxFreq, lResBw);
          result.Add(lServiceInfo);
        }
      }
      result.Add(new ServiceInfo("Others", 0, 0, 0));
      result.Add(new ServiceInfo("Total", 0, 0, 0));
      return result;
    }
    /// <summary>
    /// SafetyCon uses the same header keys and setup type as Safety.
    /// </summary>
    private ISetupCommon GetSetupSafetyCon(ISetupCommon aSetupCommon, IDictionary<string, string> aHeaderInfo)
    {
      return GetSetupSafety(aSetupCommon, aHeaderInfo);
    }

    private ITraceCollection GetTraceCollectionSafetyCon(
      IDictionary<string, string> aHeaderInfo, IList<string[]> aSpecialLines, IList<string[]> aTraceLines)
    {
      IList<IServiceInfoOfServiceWithinGroup> lServices = new List<IServiceInfoOfServiceWithinGroup>();
      // Service definitions come from the special lines gathered by Parse, starting at index 1
      // (SAFETYCON_FIRST_VALUE_COLUMN - 1). A line counts only when its first cell is empty and
      // its name, RBW, FMIN and FMAX cells are filled, and its group index must then parse as an
      // integer.
      for (int i = SAFETYCON_FIRST_VALUE_COLUMN - 1; i < aSpecialLines.Count; i++)
      {
        string lD = aSpecialLines[i][SAFETYCON_FMIN_COLUMN];
        string lE = aSpecialLines[i][SAFETYCON_FMAX_COLUMN];
        string lServiceName = aSpecialLines[i][SAFETYCON_SERVICE_NAME_COLUMN];
        string lGroupIndexS = aSpecialLines[i][SAFETYCON_GROUP_INDEX_COLUMN];
        string lF = aSpecialLines[i][SAFETYCON_RBW_COLUMN];
        if (aSpecialLines[i][0].Length == 0
          && lD.Length > 0
          && lE.Length > 0
          && lServiceName.Length > 0
          && lF.Length > 0)
        {
          double lMinFreq = CsvDbImportExportValueConverter.ParseDouble(lD);
          double lMaxFreq = CsvDbImportExportValueConverter.ParseDouble(lE);
          double lResBw = CsvDbImportExportValueConverter.ParseDouble(lF);
          IServiceInfo lServiceInfo = new ServiceInfo(lServiceName, lMinFreq, lMaxFreq, lResBw);
          IServiceInfoOfServiceWithinGroup lServiceIfoOfServiceWithinGroup =
            new ServiceInfoOfServiceWithinGroup(int.Parse(aSpecialLines[i][SAFETYCON_GROUP_INDEX_COLUMN]), lServiceInfo);
          lServices.Add(lServiceIfoOfServiceWithinGroup);
        }
      }

      long lNoSAvg = long.Parse(aHeaderInfo["No Savg"]);
      long lAvgProgress = long.Parse(aHeaderInfo["Avg Progress [%]"]);
      uint lSweepCounter = uint.Parse(aHeaderInfo["Sweep Counter"]);
      long lSweepTime = long.Parse(aHeaderInfo["Sweep Time [ms]"]);
      ITraceCollectionParamsSafetyCon lTraceCollectionParams = new TraceCollectionParamsSafetyCon(lServices,
        lNoSAvg, lAvgProgress, lSweepCounter, lSweepTime);

      bool lIsIgnoringGapsEnabled = !CsvDbImportExportValueConverter.GetYesNoOutOfString(aHeaderInfo["IgnoringGaps"]);

      IList<string> lServiceNames = new List<string>();
      // Service names start at table row 8 and come from column 1; rows with an empty name are
      // skipped, and Others and Total are appended as in Safety.
      for (int i = SAFETYCON_FIRST_VALUE_COLUMN + 6; i < aTraceLines.Count; i++)//+6 for there limits values and freq row added
      {
        string lServiceName = aTraceLines[i][SAFETYCON_SERVICE_NAME_COLUMN];

        if (lServiceName.Length > 0)
        {
          lServiceNames.Add(lServiceName);
        }
      }
      lServiceNames.Add("Others");
      lServiceNames.Add("Total");

      int lResultTypesCount = int.Parse(aHeaderInfo["Number Used Result Types"]);
      //------------------neccessary bcause of GH1006-------------------
      if (aTraceLines[0][1].Length > 0)// value for total measurement value comes in FMIN column
      {
        // Same realignment as in Safety over rows 0 to 6, but the value moves into SafetyCon's
        // first value column (2).
        for (int i = 0; i < SAFETY_TABLE_HEADER; i++)
        {
          // prepend total data for lines 0-6 as follows: column1 for meta data, column 2 for valiues
          aTraceLines[i][SAFETYCON_FIRST_VALUE_COLUMN] = aTraceLines[i][SAFETY_FMIN_COLUMN];
          aTraceLines[i][SAFETY_FMIN_COLUMN] = string.Empty;
        }
      }
      ITraceCollectionSafetyCon result = new TraceCollectionSafetyCon(
        lTraceCollectionParams, lIsIgnoringGapsEnabled, lServiceNames);

      for (int i = 0; i < lResultTypesCount; i++)
      {
        // Result type i uses data column 2 + 2i and flag column 3 + 2i.
        int lDataColumn = SAFETYCON_FIRST_VALUE_COLUMN + SAFETY_COLUMNS_PER_RESULT_TYPE * i;
        int lFlagColumn = lDataColumn + SAFETY_COLUMNS_PER_RESULT_TYPE - 1;

        int lResultType = int.Parse(aTraceLines[SAFETY_NUMBER_VALUES][lDataColumn]);
        int lLastResultDataIndex = lResultType + SAFETY_TABLE_HEADER; // data index of last result data
        TraceTypes lTraceType = CsvDbImportExportValueConverter.GetTraceOutOfString(aTraceLines[SAFETY_RESULT_TYPES][lDataColumn]);
        bool lOverdriven = CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[SAFETY_OVERDRIVEN][lDataColumn]);
        ITraceParamsSafetyCon lTraceParams = new TraceParamsSafetyCon(lTraceType, lOverdriven);
        ITraceSafetyCon lTrace = new TraceSafetyCon(lTraceParams);

        // Only rows whose name column is filled become values, each tagged with that service name,
        // so the count row sets the range read and not necessarily the number of values.
        for (int j = SAFETY_TABLE_HEADER + 1; j <= lLastResultDataIndex; j++)
        {
          string lService = aTraceLines[j][SAFETYCON_SERVICE_NAME_COLUMN];

          if (lService.Length > 0)
          {
            ITraceValue lTraceValue = new TraceValueSafetyCon(
              CsvDbImportExportValueConverter.ParseFloat(aTraceLines[j][lDataColumn]),
              CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[j][lFlagColumn]), lService);
            lTrace.Add(lTraceValue);
          }
        }

        // Others and Total are added with fixed names, matching the last two entries of
        // lServiceNames.
        lTrace.Add(new TraceValueSafetyCon(
          CsvDbImportExportValueConverter.ParseFloat(aTraceLines[SAFETY_OTHERS_VALUES][lDataColumn]),
          CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[SAFETY_OTHERS_NOISE][lDataColumn]), "Others"));

        lTrace.Add(new TraceValueSafetyCon(
          CsvDbImportExportValueConverter.ParseFloat(aTraceLines[SAFETY_TOTAL_VALUES][lDataColumn]),
          CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[SAFETY_TOTAL_NOISE][lDataColumn]), "Total"));
        result.Add(lTrace);
      }
      return result;

    }

    /// <summary>
    /// Extends the common setup with averaging, frequency range, RBW and VBW keys; "Navg" and "Time
    /// Avg. [s]" must be integer texts.
    /// </summary>
    private ISetupCommon GetSetupSpectrum(ISetupCommon aSetupCommon, IDictionary<string, string> aHeaderInfo)
    {
      IAveragingMethod lAveragingMethod = new AveragingMethod(CsvDbImportExportValueConverter.GetAverageMethodOutOfString(aHeaderInfo["Avg.Method"]),
        int.Parse(aHeaderInfo["Navg"]), int.Parse(aHeaderInfo["Time Avg. [s]"]));
      double lMaximumFrequency = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["Fmax [Hz]"]);
      double lMinimumFrequency = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["Fmin [Hz]"]);
      double lResolutionBandwidth = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["RBW [Hz]"]);
      double lVideoBandwidth = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["VBW [Hz]"]);
      VbwMode lVbwMode = CsvDbImportExportValueConverter.GetVbwModeOutOfString(aHeaderInfo["VBW"]);

      ISetupSpectrum result = new SetupSpectrum(aSetupCommon, lAveragingMethod, lMaximumFrequency,
        lMinimumFrequency, lResolutionBandwidth, lVideoBandwidth, lVbwMode);
      return result;
    }

    /// <summary>
    /// Builds one trace per result type, with result type i in column i (1 to the count inclusive).
    /// Row 0 gives the trace type, row 1 overdriven, and row 2 the count N; values are read from
    /// rows 4 to N + 3, so N = 501 reads rows 4 to 504.
    /// </summary>
    private ITraceCollection GetTraceCollectionSpectrum(
      IDictionary<string, string> aHeaderInfo, IList<string[]> aTraceLines)
    {
      double lDf = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["df [Hz]"]);
      long lNoSAvg = long.Parse(aHeaderInfo["No Savg"]);
      long lAvgProgress = long.Parse(aHeaderInfo["Avg Progress [%]"]);
      uint lSweepCounter = uint.Parse(aHeaderInfo["Sweep Counter"]);
      long lSweepTime = long.Parse(aHeaderInfo["Sweep Time [ms]"]);
      ITraceCollectionParamsSpectrum lTraceCollectionParams = new TraceCollectionParamsSpectrum(lDf, lNoSAvg, lAvgProgress, lSweepCounter, lSweepTime);

      int lResultTypesCount = int.Parse(aHeaderInfo["Number Used Result Types"]);

      ITraceCollectionSpectrum result = new TraceCollectionSpectrum(lTraceCollectionParams);

      for (int i = SPECTRUM_FIRST_VALUE_COLUMN; i <= lResultTypesCount; i++)
      {
        int lResultType = int.Parse(aTraceLines[SPECTRUM_NUMBER_VALUES][i]);
        int lLastResultDataIndex = lResultType + SPECTRUM_TABLE_HEADER; // data index of last result data
        ITraceParamsSpectrum lTraceParams =
          new TraceParamsSpectrum(CsvDbImportExportValueConverter.GetTraceOutOfString(aTraceLines[SPECTRUM_RESULT_TYPES][i]),
          CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[SPECTRUM_OVERDRIVEN][i]));
        ITraceSpectrum lTrace = new TraceSpectrum(lTraceParams);

        for (int j = SPECTRUM_TABLE_HEADER + 1; j <= lLastResultDataIndex; j++)
        {
          ITraceValue lTraceValue =
            new TraceValueSpectrum(CsvDbImportExportValueConverter.ParseFloat(aTraceLines[j][i]));
          lTrace.Add(lTraceValue);
        }
        result.Add(lTrace);
      }

      return result;
    }


    /// <summary>
    /// Setup Umts 
    /// </summary>
    /// <param name="aSetupCommon"></param>
    /// <param name="aHeaderInfo"></param>
    /// <returns></returns>
    private ISetupCommon GetSetupUmts(ISetupCommon aSetupCommon, IDictionary<string, string> aHeaderInfo)
    {
      // importing the data
      IAveragingMethod lAveragingMethod = new AveragingMethod(CsvDbImportExportValueConverter.GetAverageMethodOutOfString(aHeaderInfo["Avg.Method"]),
        int.Parse(aHeaderInfo["Navg"]), int.Parse(aHeaderInfo["Time Avg. [s]"]));

      // UMTS adds centre frequency, noise cap and power correction on top of averaging;
      // "PwrCorrFact" is parsed as a float, while the noise cap factor must be an integer text.
      double lFrequency = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["Fcent [Hz]"]);
      INoiseSuppression lNoiseSuppression = new NoiseSuppression(CsvDbImportExportValueConverter.GetNoiseCapOutOfString(aHeaderInfo["Noise Cap"]),
        int.Parse(aHeaderInfo["kNoiseCapFactor [dB]"]));
      IPowerCorrection lPowerCorrection = new PowerCorrection(CsvDbImportExportValueConverter.GetCorrectionModeOutOfString(aHeaderInfo["PwrCorrMode"]),
        CsvDbImportExportValueConverter.ParseFloat(aHeaderInfo["PwrCorrFact"]));

      ISetupUmts lResult = new SetupUmts(aSetupCommon, lAveragingMethod, lFrequency, lNoiseSuppression, lPowerCorrection);
      return lResult;
    }

    /// <summary>
    /// TrACE Collections Umts
    /// </summary>
    /// <param name="aHeaderInfo"></param>
    /// <param name="aSpecialLines"></param>
    /// <param name="aTraceLines"></param>
    /// <returns></returns>
    private ITraceCollection GetTraceCollectionUmts(IDictionary<string, string> aHeaderInfo, IList<string[]> aSpecialLines, IList<string[]> aTraceLines)
    {
      // The collection parameters come from the header; the table supplies offsets, enabled flags
      // and one trace per result type.
      long lAvgProgress = long.Parse(aHeaderInfo["Avg Progress [%]"]);
      uint lSweepCounter = uint.Parse(aHeaderInfo["Sweep Counter"]);
      long lSweepTime = long.Parse(aHeaderInfo["Sweep Time [ms]"]);
      ITraceCollectionParamsUmts lTraceCollectionParams = new TraceCollectionParamsUmts(lAvgProgress, lSweepCounter, lSweepTime);

      IList<short> lOffsets = new List<short>();
      IList<bool> lEnabled = new List<bool>();
      // Offsets and enabled flags come from table row 7 onward, columns 2 and 3; rows with an
      // empty offset cell are skipped, so both lists stay the same length.
      for (int i = 7; i <= (aTraceLines.Count - 1); i++)
      {
        string lOffset = aTraceLines[i][2];
        string lActive = aTraceLines[i][3];

        if (lOffset.Length > 0)
        {
          lOffsets.Add(short.Parse(lOffset));
          lEnabled.Add(CsvDbImportExportValueConverter.GetYesNoOutOfString(lActive));
        }
      }
      // Total number of ResultTypes measured
      int lResultTypesCount = int.Parse(aHeaderInfo["Number Used Result Types"]);

      ITraceCollectionUmts lTraceCollectionResult = new TraceCollectionUmts(lTraceCollectionParams, lOffsets, lEnabled);
      // reading information which is columnwise
      for (int lOverallTypesCount = 0; lOverallTypesCount < lResultTypesCount; lOverallTypesCount++)
      {
        // ##### reading the preamble of the trace data #####
        int lDataColumn = UMTS_FIRST_VALUE_COLUMN + UMTS_COLUMNS_PER_RESULT_TYPE * lOverallTypesCount;
        // Result type k starts at column 1 + 3k, so k = 1 gives column 4. The count in row 5 sets
        // the last data row at count + 6.
        int lResultType = int.Parse(aTraceLines[UMTS_NUMBER_VALUES][lDataColumn]);
        // data index of last result data
        int lLastResultDataIndex = lResultType + UMTS_TABLE_HEADER;

        TraceTypes lTraceType = CsvDbImportExportValueConverter.GetTraceOutOfString(aTraceLines[UMTS_RESULT_TYPES][lDataColumn]);
        bool lOverdriven = CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[UMTS_OVERDRIVEN][lDataColumn]);

        ITraceParamsUmts lTraceParams = new TraceParamsUmts(lTraceType, lOverdriven);
        // reading total values
        float lTotalValue = CsvDbImportExportValueConverter.ParseFloat(aTraceLines[UMTS_TOTAL_VALUES][lDataColumn]);
        // reading analog values
        float lAnalogValue = CsvDbImportExportValueConverter.ParseFloat(aTraceLines[UMTS_ANALOG][lDataColumn]);
        // reading noise flag
        NoiseFlag lNoiseFlag = CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[UMTS_ANALOG_NOISE][lDataColumn]);

        IValuesUmtsAdditional lAdditional = new ValuesUmtsAdditional(lNoiseFlag, lAnalogValue, lTotalValue);
        ITraceUmts lTrace = new TraceUmts(lTraceParams, lAdditional);
        // ##### reading the specific data information #####
        if (UMTS_TABLE_HEADER < lLastResultDataIndex)
        {
          for (int j = UMTS_TABLE_HEADER + 1; j <= lLastResultDataIndex; j++)
          {
            // Only rows whose first cell is empty give values, so labelled rows inside the range
            // are skipped and a trace can hold fewer values than the count.
            if (aTraceLines[j][0].Length == 0)
            {
              ITraceValue lValue = new TraceValueUmts(CsvDbImportExportValueConverter.ParseFloat(aTraceLines[j][lDataColumn]));
              lTrace.Add(lValue);
            }
          }
        }
        lTraceCollectionResult.Add(lTrace);
      }

      return lTraceCollectionResult;
    }
    /// <summary>
    /// LTE adds channel bandwidth, cell synchronisation and cyclic prefix length to the UMTS-style
    /// setup fields.
    /// </summary>
    private ISetupCommon GetSetupLte(ISetupCommon aSetupCommon, IDictionary<string, string> aHeaderInfo)
    {
      // importing the data
      IAveragingMethod lAveragingMethod = new AveragingMethod(CsvDbImportExportValueConverter.GetAverageMethodOutOfString(aHeaderInfo["Avg.Method"]),
        int.Parse(aHeaderInfo["Navg"]), int.Parse(aHeaderInfo["Time Avg. [s]"]));

      double lFrequency = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["Fcent [Hz]"]);
      INoiseSuppression lNoiseSuppression = new NoiseSuppression(CsvDbImportExportValueConverter.GetNoiseCapOutOfString(aHeaderInfo["Noise Cap"]),
        int.Parse(aHeaderInfo["kNoiseCapFactor [dB]"]));
      IPowerCorrection lPowerCorrection = new PowerCorrection(CsvDbImportExportValueConverter.GetCorrectionModeOutOfString(aHeaderInfo["PwrCorrMode"]),
        CsvDbImportExportValueConverter.ParseFloat(aHeaderInfo["PwrCorrFact"]));

      double lChannelBandWidth = CsvDbImportExportValueConverter.ParseDouble(aHeaderInfo["CBW [Hz]"]);
      CellSync lCellSynchronization = CsvDbImportExportValueConverter.GetCellSyncOutOfString(aHeaderInfo["CellSync"]);
      CpLength lCPLength = CsvDbImportExportValueConverter.GetCpLengthOutOfString(aHeaderInfo["CPLength"]);
      SetupLte lResult = new SetupLte(aSetupCommon, lAveragingMethod, lCellSynchronization, lCPLength, lFrequency, lNoiseSuppression, lPowerCorrection, lChannelBandWidth);
      return lResult;
    }
    /// <summary>
    /// Builds LTE traces: row 0, column 1 gives S, the number of used signals, and result type k
    /// occupies S columns from 4 + S·k. With S = 3, k = 0 uses columns 4 to 6 and k = 1 uses
    /// columns 7 to 9.
    /// </summary>
    private ITraceCollection GetTraceCollectionLte(IDictionary<string, string> aHeaderInfo, IList<string[]> aSpecialLines, IList<string[]> aTraceLines)
    {
      short lNumberValues = short.Parse(aTraceLines[LTE_NUMBER_USED_SIGNALS][1]);
      long lAvgProgress = long.Parse(aHeaderInfo["Avg Progress [%]"]);
      uint lSweepCounter = uint.Parse(aHeaderInfo["Sweep Counter"]);
      long lSweepTime = long.Parse(aHeaderInfo["Sweep Time [ms]"]);
      ITraceCollectionParamsLte lTraceCollectionParams = new TraceCollectionParamsLte(lAvgProgress, lSweepCounter, lSweepTime);

      IList<short> lOffsets = new List<short>();
      IList<short> lCellIds = new List<short>();
      IList<bool> lEnabled = new List<bool>();
      // Every row after the table header must hold numeric offset and cell id texts in columns 1
      // and 2, since nothing here skips empty cells.
      for (int i = LTE_TABLE_HEADER + 1; i <= (aTraceLines.Count - 1); i++)
      {
        string lOffset = aTraceLines[i][1];
        string lCellId = aTraceLines[i][2];
        string lActive = aTraceLines[i][3];

        lOffsets.Add(short.Parse(lOffset));
        lCellIds.Add(short.Parse(lCellId));
        lEnabled.Add(CsvDbImportExportValueConverter.GetYesNoOutOfString(lActive));
      }

      int lAllResultTypes = int.Parse(aHeaderInfo["Number Used Result Types"]);

      ITraceCollectionLte lTraceCollectionResult = new TraceCollectionLte(lTraceCollectionParams, lOffsets, lEnabled, lCellIds);

      for (int lOverallTypesCount = 0; lOverallTypesCount < lAllResultTypes; lOverallTypesCount++)
      {
        // ##### reading the preamble of the trace data #####
        int lDataColumn = LTE_FIRST_VALUE_COLUMN + lNumberValues * lOverallTypesCount;
        // Row 8 of the block's first column gives the count, and values are read from rows 10 to
        // count + 9.
        int lLastResultDataIndex = int.Parse(aTraceLines[LTE_NUMBER_VALUES][lDataColumn]) + LTE_TABLE_HEADER; // LTE_TABLE_HEADER is where the measured numerical values starts
        
        TraceTypes lTraceType = CsvDbImportExportValueConverter.GetTraceOutOfString(aTraceLines[LTE_RESULT_TYPES][lDataColumn]);
        bool lOverdriven = CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[LTE_OVERDRIVEN][lDataColumn]);

        // The analog value and its noise flag come from the block's first column and are shared by
        // every signal trace of that result type.
        NoiseFlag lNoiseFlag = CsvDbImportExportValueConverter.GetNoiseFlagOutOfString(aTraceLines[LTE_ANALOG_NOISE][lDataColumn]);
        float lAnalog = CsvDbImportExportValueConverter.ParseFloat(aTraceLines[LTE_ANALOG][lDataColumn]);

        // one trace for each used signal
        for (int lSignal = 0; lSignal < lNumberValues; lSignal++)
        {
          int lSignalColumn = lDataColumn + lSignal;
          IValuesLteAdditional lAdditional = new ValuesLteAdditional(lNoiseFlag, lAnalog, CsvDbImportExportValueConverter.ParseFloat(aTraceLines[LTE_TOTAL_VALUES][lSignalColumn]));

          SignalTypes lSignalType;
          bool lSignalAvailable = false;
          TraceTypes lResultType = lTraceType;
          // A Std result type yields a single StdLte trace of the Basic signal, always marked
          // available, and the loop stops after that first signal. Otherwise the trace type is
          // taken from the signal row text joined with the result type text, and availability from
          // the selected-signals row.
          if (lResultType == TraceTypes.Std)
          {
            lResultType = TraceTypes.StdLte;
            lSignalType = SignalTypes.Basic;
            lSignalAvailable = true;
          }
          else
          {
            lResultType = CsvDbImportExportValueConverter.GetTraceTypesOutOfString(aTraceLines[LTE_SIGNALS][lSignalColumn] + aTraceLines[LTE_RESULT_TYPES][lDataColumn]);
            lSignalType = CsvDbImportExportValueConverter.Signal(aTraceLines[LTE_SIGNALS][lSignalColumn]);
            lSignalAvailable = CsvDbImportExportValueConverter.GetYesNoOutOfString(aTraceLines[LTE_SIGNALS_SELECTED][lSignalColumn]);
          }
          ITraceParamsLte lTraceParams = new TraceParamsLte(lResultType, lOverdriven);

          ITraceLte lTrace = new TraceLte(lTraceParams, lSignalType, lSignalAvailable, lAdditional);

          if (LTE_TABLE_HEADER < lLastResultDataIndex)
          {
            for (int j = LTE_TABLE_HEADER + 1; j <= lLastResultDataIndex; j++)
            {
              // As in UMTS, rows with a non-empty first cell are skipped inside the count range.
              if (aTraceLines[j][0].Length == 0)
              {
                ITraceValue lTraceValue = new TraceValueLte(CsvDbImportExportValueConverter.ParseFloat(aTraceLines[j][lSignalColumn]));
                lTrace.Add(lTraceValue);
              }
            }
          }
          lTraceCollectionResult.Add(lTrace);

          if (lTraceType == TraceTypes.Std)
          {
            break;
          }
        }

      }
      return lTraceCollectionResult;

    }


    #endregion

    #endregion

    #region data

    /// <summary>
    /// Filled by StoreCommentStream; entries may hold null streams when no WAV file was found.
    /// </summary>
    IDictionary<string, Stream> _voiceComments;

    /// <summary>
    /// Starts empty and is replaced in the constructor; once set, it is the fallback for a missing
    /// "Device Name".
    /// </summary>
    private readonly string _devName = String.Empty;
    #endregion

    #region umts

    /// <summary>
    /// UMTS table rows: 0 to 5 hold metadata per result type, 6 is the table header, and data
    /// starts at row 7.
    /// </summary>
    const int UMTS_RESULT_TYPES = 0;
    const int UMTS_OVERDRIVEN = 1;
    const int UMTS_TOTAL_VALUES = 2;
    const int UMTS_ANALOG = 3;
    const int UMTS_ANALOG_NOISE = 4;
    const int UMTS_NUMBER_VALUES = 5;
    const int UMTS_TABLE_HEADER = 6;

    /// <summary>
    /// Each UMTS result type spans three columns, starting at column 1.
    /// </summary>
    const int UMTS_FIRST_VALUE_COLUMN = 1;
    const int UMTS_COLUMNS_PER_RESULT_TYPE = 3;

    #endregion -------------------

    #region Safety Con
    const int SAFETYCON_GROUPNAME = 1;
    /// <summary>
    /// Serves both as the first value column of SafetyCon tables and, minus one, as the first
    /// special line read for service definitions.
    /// </summary>
    const int SAFETYCON_FIRST_VALUE_COLUMN = 2;

    /// <summary>
    /// Column layout of the SafetyCon service definition lines gathered as special lines.
    /// </summary>
    const int SAFETYCON_SERVICE_NAME_COLUMN = 1;
    const int SAFETYCON_RBW_COLUMN = 2;
    const int SAFETYCON_FMIN_COLUMN = 3;
    const int SAFETYCON_FMAX_COLUMN = 4;
    const int SAFETYCON_GROUP_INDEX_COLUMN = 5;

    #endregion

    #region SPECTRUM
    /// <summary>
    /// Spectrum table rows: type, overdriven and count, then the table header at row 3, with data
    /// from row 4.
    /// </summary>
    const int SPECTRUM_RESULT_TYPES = 0;
    const int SPECTRUM_OVERDRIVEN = 1;
    const int SPECTRUM_NUMBER_VALUES = 2;
    const int SPECTRUM_TABLE_HEADER = 3;

    const int SPECTRUM_FIRST_VALUE_COLUMN = 1;

    #endregion
    #region scope

    /// <summary>
    /// Same row layout as Spectrum; the column for each scope result type equals its index from 1.
    /// </summary>
    const int SCOPE_RESULT_TYPES = 0;
    const int SCOPE_OVERDRIVEN = 1;
    const int SCOPE_NUMBER_VALUES = 2;
    const int SCOPE_TABLE_HEADER = 3;

    const int SCOPE_FIRST_VALUE_COLUMN = 1;
    const int SCOPE_COLUMNS_PER_RESULT_TYPE = 1;

    #endregion

    #region safety
    /// <summary>
    /// Safety table rows 0 to 6 hold metadata per result type, row 7 is the table header, and
    /// service rows start at 8.
    /// </summary>
    const int SAFETY_RESULT_TYPES = 0;
    const int SAFETY_OVERDRIVEN = 1;
    const int SAFETY_TOTAL_VALUES = 2;
    const int SAFETY_TOTAL_NOISE = 3;
    const int SAFETY_OTHERS_VALUES = 4;
    const int SAFETY_OTHERS_NOISE = 5;
    const int SAFETY_NUMBER_VALUES = 6;
    const int SAFETY_TABLE_HEADER = 7;

    /// <summary>
    /// Columns 1 to 4 describe each service row; result values begin at column 5 in pairs of value
    /// and flag.
    /// </summary>
    const int SAFETY_FMIN_COLUMN = 1;
    const int SAFETY_FMAX_COLUMN = 2;
    const int SAFETY_RBW_COLUMN = 3;
    const int SAFETY_SERVICE_NAME_COLUMN = 4;
    const int SAFETY_FIRST_VALUE_COLUMN = 5;
    const int SAFETY_COLUMNS_PER_RESULT_TYPE = 2;

    #endregion

    #region LTE
    /// <summary>
    /// LTE table rows 0 to 8 hold metadata, row 9 is the table header, and data starts at row 10.
    /// </summary>
    const int LTE_NUMBER_USED_SIGNALS = 0;
    const int LTE_RESULT_TYPES = 1;
    const int LTE_OVERDRIVEN = 2;
    const int LTE_ANALOG = 3;
    const int LTE_ANALOG_NOISE = 4;
    const int LTE_SIGNALS = 5;
    const int LTE_SIGNALS_SELECTED = 6;
    const int LTE_TOTAL_VALUES = 7;
    const int LTE_NUMBER_VALUES = 8;
    const int LTE_TABLE_HEADER = 9;

    const int LTE_CELLID_COLUMN = 1;
    /// <summary>
    /// LTE result type blocks start at column 4 and are S columns wide, S being the used-signal
    /// count from row 0.
    /// </summary>
    const int LTE_FIRST_VALUE_COLUMN = 4;
    const int LTE_COLUMNS_PER_RESULT_TYPE = 3;

    #endregion
  }
}
