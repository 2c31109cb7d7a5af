/*
 * Serializes an in-memory library of antennas, cables, external devices, measurement routines,
 * service tables, setups and standards into a UTF-8 XML file. Save checks its arguments, appends
 * the subclass's DefaultExtension when needed, asks IsWritingPossible, then opens the file and
 * hands one XmlTextWriter down a chain of private Write methods: root, header, then the seven
 * categories in fixed order. Each category writes a count element first and then one element per
 * item, and each item delegates to header and calibration or entry table writers. After a
 * successful write the library object records the final path and clears its dirty flag.
 * GetValueFromFormula and GetFormulaFromValue map the formula enum to the integer stored in the
 * file and back.
 */
namespace Jalvanor.SRM3006.ObjectModel.Persistency
{
  using System;
  using System.IO;
  using System.Security.AccessControl;
  using System.Security.Principal;
  using System.Text;
  using System.Xml;

  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
  using Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig;
  
  /// <summary>
  /// Concrete class for the writer object of the libraries.
  /// </summary>
  /// <remarks>
  /// The interface to unload the libraries consists of the only one method 'Save'.
  /// </remarks>
  public abstract class LibraryBaseWriter
  {
    #region Declaration

    #region Constants
    /// <summary>
    /// Element and attribute names of the file format; being internal, they are visible to every
    /// type of this assembly. Several constants share one text, such as "Type", "Longname", "Unit"
    /// and "Value", because the same name is reused under different parent elements, so changing
    /// one text changes the layout at every place that writes it.
    /// </summary>
    internal static readonly string TagLibraryBase = "LibraryBase";
    internal static readonly string TagFileHeader = "Header";
    internal static readonly string TagApplicationName = "ApplicationName";
    internal static readonly string TagFileVersion = "Version";

    /// <summary>
    /// Application name and format version that WriteHeader puts into the Header element at the top
    /// of every saved file.
    /// </summary>
    internal static readonly string ValueApplicationName = "SELNONO";
    internal static readonly string ValueApplicationNameOld = "SRM-5000";
    internal static readonly string ValueFileVersion = "1";

    /// <summary>
    /// Antenna names: "Longname" and "Type" become attributes of each Antenna element, the header
    /// names become children of AntennaHeader, and each CalibrationPoint holds a Frequency and a
    /// CalValue element with Value and Unit children.
    /// </summary>
    internal static readonly string TagCategoryAntenna = "Antennas";
    internal static readonly string TagNumberAntennas = "NumberAntennas";
    internal static readonly string TagAntenna = "Antenna";
    internal static readonly string TagAntennaType = "Type";
    internal static readonly string TagAntennaLongname = "Longname";
    internal static readonly string ValueAntennaTypeJalvanor = "Jalvanor";
    internal static readonly string ValueAntennaTypeThirdPary = "ThirdParty";
    internal static readonly string ValueAntennaTypeJalvanorDirectional = "JalvanorDirectionalAntenna";
    internal static readonly string TagAntennaHeader = "AntennaHeader";
    internal static readonly string TagAntennaShortname = "Shortname";
    internal static readonly string TagAntennaManufacturer = "Manufacturer";
    internal static readonly string TagAntennaDeviceName = "DeviceName";
    internal static readonly string TagAntennaTypeNumber = "TypeNumber";
    internal static readonly string TagAntennaSerialNumber = "SerialNumber";
    internal static readonly string TagAntennaCalibrationDate = "CalibrationDate";
    internal static readonly string TagAntennaFrequencyMinimum = "FrequencyMinimum";
    internal static readonly string TagAntennaFrequencyMinimumUnit = "FrequencyMinimumUnit";
    internal static readonly string TagAntennaFrequencyMaximum = "FrequencyMaximum";
    internal static readonly string TagAntennaFrequencyMaximumUnit = "FrequencyMaximumUnit";
    internal static readonly string TagAntennaFieldType = "FieldType";
    internal static readonly string TagAntennaMNOL = "MNOL";
    internal static readonly string TagAntennaChannels = "Channels";
    internal static readonly string TagAntennaCoding = "Coding";
    internal static readonly string TagAntennaNumberCalibrationPoints = "NumberCalibrationPoints";
    internal static readonly string TagAntennaCalibrationTable = "CalibrationTable";
    internal static readonly string TagAntennaCalibrationPoint = "CalibrationPoint";
    internal static readonly string TagAntennaCPFrequency = "Frequency";
    internal static readonly string TagAntennaCPFrequencyUnit = "Unit";
    internal static readonly string TagAntennaCPFrequencyValue = "Value";
    internal static readonly string TagAntennaCPCalValue = "CalValue";
    internal static readonly string TagAntennaCPCalValueUnit = "Unit";
    internal static readonly string TagAntennaCPCalValueValue = "Value";

    /// <summary>
    /// Cable names follow the antenna layout, but the cable header has no field type, MNOL, channel
    /// or coding entry.
    /// </summary>
    internal static readonly string TagCategoryCable = "Cables";
    internal static readonly string TagNumberCables = "NumberCables";
    internal static readonly string TagCable = "Cable";
    internal static readonly string TagCableType = "Type";
    internal static readonly string TagCableLongname = "Longname";
    internal static readonly string ValueCableTypeJalvanor = "Jalvanor";
    internal static readonly string ValueCableTypeThirdPary = "ThirdParty";
    internal static readonly string TagCableHeader = "CableHeader";
    internal static readonly string TagCableShortname = "Shortname";
    internal static readonly string TagCableManufacturer = "Manufacturer";
    internal static readonly string TagCableDeviceName = "DeviceName";
    internal static readonly string TagCableTypeNumber = "TypeNumber";
    internal static readonly string TagCableSerialNumber = "SerialNumber";
    internal static readonly string TagCableCalibrationDate = "CalibrationDate";
    internal static readonly string TagCableNumberCalibrationPoints = "NumberCalibrationPoints";
    internal static readonly string TagCableFrequencyMinimum = "FrequencyMinimum";
    internal static readonly string TagCableFrequencyMinimumUnit = "FrequencyMinimumUnit";
    internal static readonly string TagCableFrequencyMaximum = "FrequencyMaximum";
    internal static readonly string TagCableFrequencyMaximumUnit = "FrequencyMaximumUnit";
    internal static readonly string TagCableCalibrationTable = "CalibrationTable";
    internal static readonly string TagCableCalibrationPoint = "CalibrationPoint";
    internal static readonly string TagCableCPFrequency = "Frequency";
    internal static readonly string TagCableCPFrequencyUnit = "Unit";
    internal static readonly string TagCableCPFrequencyValue = "Value";
    internal static readonly string TagCableCPCalValue = "CalValue";
    internal static readonly string TagCableCPCalValueUnit = "Unit";
    internal static readonly string TagCableCPCalValueValue = "Value";

    /// <summary>
    /// External device names include an "Off" twin for the frequency limits, MNOL, point count and
    /// calibration table, so one device carries two complete calibration sets in the file.
    /// </summary>
    internal static readonly string TagCategoryExternalDevice = "ExternalDevices";
    internal static readonly string TagNumberExternalDevices = "NumberExternalDevices";
    internal static readonly string TagExternalDevice = "ExternalDevice";
    internal static readonly string TagExternalDeviceType = "Type";
    internal static readonly string TagExternalDeviceLongname = "Longname";
    internal static readonly string ValueExternalDeviceTypeJalvanor = "Jalvanor";
    internal static readonly string ValueExternalDeviceTypeThirdPary = "ThirdParty";
    internal static readonly string TagExternalDeviceHeader = "ExternalDeviceHeader";
    internal static readonly string TagExternalDeviceShortname = "Shortname";
    internal static readonly string TagExternalDeviceManufacturer = "Manufacturer";
    internal static readonly string TagExternalDeviceDeviceName = "DeviceName";
    internal static readonly string TagExternalDeviceTypeNumber = "TypeNumber";
    internal static readonly string TagExternalDeviceSerialNumber = "SerialNumber";
    internal static readonly string TagExternalDeviceCalibrationDate = "CalibrationDate";
    internal static readonly string TagExternalDeviceDeviceType = "DeviceType";
    internal static readonly string TagExternalDeviceSwitchable = "Switchable";
    internal static readonly string TagExternalDeviceNumberCalibrationPoints = "NumberCalibrationPoints";
    internal static readonly string TagExternalDeviceNumberCalibrationPointsOff = "NumberCalibrationPointsOff";
    internal static readonly string TagExternalDeviceFrequencyMinimum = "FrequencyMinimum";
    internal static readonly string TagExternalDeviceFrequencyMinimumUnit = "FrequencyMinimumUnit";
    internal static readonly string TagExternalDeviceFrequencyMaximum = "FrequencyMaximum";
    internal static readonly string TagExternalDeviceFrequencyMaximumUnit = "FrequencyMaximumUnit";
    internal static readonly string TagExternalDeviceMNOL = "MNOL";
    internal static readonly string TagExternalDeviceFrequencyMinimumOff = "FrequencyMinimumOff";
    internal static readonly string TagExternalDeviceFrequencyMinimumOffUnit = "FrequencyMinimumOffUnit";
    internal static readonly string TagExternalDeviceFrequencyMaximumOff = "FrequencyMaximumOff";
    internal static readonly string TagExternalDeviceFrequencyMaximumOffUnit = "FrequencyMaximumOffUnit";
    internal static readonly string TagExternalDeviceMNOLOff = "MNOLOff";
    internal static readonly string TagExternalDeviceCalibrationTable = "CalibrationTable";
    internal static readonly string TagExternalDeviceCalibrationTableOff = "CalibrationTableOff";
    internal static readonly string TagExternalDeviceCalibrationPoint = "CalibrationPoint";
    internal static readonly string TagExternalDeviceCPFrequency = "Frequency";
    internal static readonly string TagExternalDeviceCPFrequencyUnit = "Unit";
    internal static readonly string TagExternalDeviceCPFrequencyValue = "Value";
    internal static readonly string TagExternalDeviceCPCalValue = "CalValue";
    internal static readonly string TagExternalDeviceCPCalValueUnit = "Unit";
    internal static readonly string TagExternalDeviceCPCalValueValue = "Value";

    /// <summary>
    /// Measurement routine names: a routine has only a Longname attribute, a header with the entry
    /// count and a SetupSequenceTable of entries.
    /// </summary>
    internal static readonly string TagCategoryMeasurementRoutine = "MeasurementRoutines";
    internal static readonly string TagNumberMeasurementRoutines = "NumberMeasurementRoutines";
    internal static readonly string TagMeasurementRoutine = "MeasurementRoutine";
    internal static readonly string TagMeasurementRoutineLongname = "Longname";
    internal static readonly string TagMeasurementRoutineeHeader = "MeasurementRoutineHeader";
    internal static readonly string TagMeasurementRoutineNumberSequenceEntries = "NumberSequenceEntries";
    internal static readonly string TagMeasurementRoutineSetupSequenceTable = "SetupSequenceTable";
    internal static readonly string TagMeasurementRoutineSetupSequenceEntry = "SetupSequenceEntry";
    internal static readonly string TagMeasurementRoutineSESetupName = "SetupName";
    internal static readonly string TagMeasurementRoutineSEStoringCondition = "StoringCondition";
    internal static readonly string TagMeasurementRoutineSEAutoNextStep = "AutoNextStep";
    internal static readonly string TagMeasurementRoutineSEMeasureTime = "MeasureTime";
    internal static readonly string TagMeasurementRoutineSENumberOfRuns = "NumberOfRuns";
    internal static readonly string TagMeasurementRoutineSEText = "Text";

    /// <summary>
    /// Service table names: each ServiceTableEntry holds low and high frequencies as Value and Unit
    /// pairs plus RBW, its unit, its set mode and a service name.
    /// </summary>
    internal static readonly string TagCategoryServiceTable = "ServiceTables";
    internal static readonly string TagNumberServiceTables = "NumberServiceTables";
    internal static readonly string TagServiceTable = "ServiceTable";
    internal static readonly string TagServiceTableLongname = "Longname";
    internal static readonly string TagServiceTableHeader = "ServiceTableHeader";
    internal static readonly string TagServiceTableShortname = "Shortname";
    internal static readonly string TagServiceTableNumberServices = "NumberServices";
    internal static readonly string TagServiceTableEntryTable = "ServiceTableEntryTable";
    internal static readonly string TagServiceTableEntry = "ServiceTableEntry";
    internal static readonly string TagServiceTableEntrySetupName = "SetupName";
    internal static readonly string TagServiceTableEntryServiceFrequencyLow = "ServiceFrequencyLow";
    internal static readonly string TagServiceTableEntryServiceFrequencyLowValue = "Value";
    internal static readonly string TagServiceTableEntryServiceFrequencyLowUnit = "Unit";
    internal static readonly string TagServiceTableEntryServiceFrequencyHigh = "ServiceFrequencyHigh";
    internal static readonly string TagServiceTableEntryServiceFrequencyHighValue = "Value";
    internal static readonly string TagServiceTableEntryServiceFrequencyHighUnit = "Unit";
    internal static readonly string TagServiceTableEntryServiceRBW = "ServiceRBW";
    internal static readonly string TagServiceTableEntryServiceRBWUnit = "ServiceRBWUnit";
    internal static readonly string TagServiceTableEntryServiceRBWSetMode = "ServiceRBWSetMode";
    internal static readonly string TagServiceTableEntryServiceName = "ServiceName";

    /// <summary>
    /// Standard names: the E-field and H-field tables share the FieldPointEntry layout and each
    /// start with a StartFrequency element followed by a sibling Unit element.
    /// </summary>
    internal static readonly string TagCategoryStandard = "Standards";
    internal static readonly string TagNumberStandards = "NumberStandards";
    internal static readonly string TagStandard = "Standard";
    internal static readonly string TagStandardLongname = "Longname";
    internal static readonly string TagStandardType = "Type";
    internal static readonly string ValueStandardTypeJalvanor = "Jalvanor";
    internal static readonly string ValueStandardTypeUser = "User";
    internal static readonly string TagStandardHeader = "StandardTableHeader";
    internal static readonly string TagStandardShortname = "Shortname";
    internal static readonly string TagStandardNumberEFieldPoints = "NumberEFieldPoints";
    internal static readonly string TagStandardNumberHFieldPoints = "NumberHFieldPoints";
    internal static readonly string TagStandardEFieldTable = "EFieldTable";
    internal static readonly string TagStandardEFieldStartFrequency = "StartFrequency";
    internal static readonly string TagStandardEFieldStartFrequencyUnit = "Unit";
    internal static readonly string TagStandardHFieldTable = "HFieldTable";
    internal static readonly string TagStandardHFieldStartFrequency = "StartFrequency";
    internal static readonly string TagStandardHFieldStartFrequencyUnit = "Unit";
    internal static readonly string TagStandardFieldPointEntry = "FieldPointEntry";
    internal static readonly string TagStandardPEStopFrequency = "StopFrequency";
    internal static readonly string TagStandardPEStopFrequencyValue = "Value";
    internal static readonly string TagStandardPEStopFrequencyUnit = "Unit";
    internal static readonly string TagStandardPEValueForFrequencyRange = "ValForFreqRange";
    internal static readonly string TagStandardPEValueForFrequencyRangeValue = "Value";
    internal static readonly string TagStandardPEValueForFrequencyRangeUnit = "Unit";
    internal static readonly string TagStandardPEFormula = "Formula";
    internal static readonly string TagStandardPEFormulaValue = "Value";

    /// <summary>
    /// Setup names: a setup is stored only as its Longname attribute and its IniContent text inside
    /// SetupTableHeader.
    /// </summary>
    internal static readonly string TagCategorySetup = "Setups";
    internal static readonly string TagNumberSetups = "NumberSetups";
    internal static readonly string TagSetup = "Setup";
    internal static readonly string TagSetupLongname = "Longname";
    internal static readonly string TagSetupHeader = "SetupTableHeader";
    internal static readonly string TagSetupIniContent = "IniContent";
    #endregion

    #endregion

    #region Properties
    /// <summary>
    /// Extension supplied by each subclass. Save compares it with the lower-cased file name and,
    /// when missing, appends it after a literal dot, so a value already starting with a dot would
    /// give a double dot.
    /// </summary>
    public abstract string DefaultExtension { get; }
    #endregion

    #region Construction
    #endregion

    #region Methodes
    /// <summary>
    /// Save the library to the specified file
    /// </summary>
    /// <param name="filename">name of the output library</param>
    /// <param name="libraryBase">Loaded library</param>
    /// <returns>returns true or false for success or failure</returns>
    public virtual bool Save(string filename, ILibraryBase libraryBase)
    { 
      // A null library or an empty file name ends the call with false before anything touches the
      // file system.
      if (libraryBase == null)
      {
        return(false);
      }

      if (String.IsNullOrEmpty(filename))
      {
        return (false);
      }

      // Only the file name is lower-cased, not DefaultExtension. With an extension of "xml",
      // "Data" becomes "Data.xml", while "Data.XML" is lower-cased to "data.xml", matches and is
      // kept unchanged.
      if (!filename.ToLower().EndsWith(DefaultExtension))
      {
        filename = filename + "." + DefaultExtension;
      }

      // Permission is checked on the name after the extension was appended, because that is the
      // path that will be created.
      bool hasWritePermission = IsWritingPossible(filename);
      if (!hasWritePermission)
      {
        return (false);
      }

      // FileMode.Create truncates an existing file or creates a new one. Exceptions while opening
      // or writing are not caught here and reach the caller.
      FileStream fs = new FileStream(filename, System.IO.FileMode.Create);
      // The writer uses its default formatting, so the XML is written without indentation; the
      // UTF-8 encoding is also named in the XML declaration.
      XmlTextWriter writer = new XmlTextWriter(fs, Encoding.UTF8);

      this.WriteLibraryBase(writer, libraryBase);
      // Flush pushes the writer's buffered output into the stream; closing the stream without it
      // could leave the file incomplete.
      writer.Flush();
      fs.Close();

      // The path is stored only after a complete write and includes any appended extension, so the
      // library then points at the file actually written.
      libraryBase.Filename = filename;
      libraryBase.ResetDirtyFlag();

      return true;
    }

    /// <summary>
    /// Builds the whole document: XML declaration, the LibraryBase root, the Header element and all
    /// categories. WriteEndDocument closes any element still left open.
    /// </summary>
    private void WriteLibraryBase(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      writer.WriteStartDocument();
      writer.WriteStartElement(TagLibraryBase);
      WriteHeader(writer, libraryBase);
      WriteCategories(writer, libraryBase);
      writer.WriteEndElement();
      writer.WriteEndDocument();
    }

    /// <summary>
    /// Writes the Header element with the fixed application name and format version; it does not
    /// read anything from the library itself.
    /// </summary>
    private void WriteHeader(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      writer.WriteStartElement(TagFileHeader);
      // version history of the file catalog format (SELNONO)
      // version 1: first version of SELNONO
      writer.WriteElementString(TagApplicationName, ValueApplicationName);
      // The version text is a constant, so every file saved by this class carries the same version
      // whatever the library contains.
      writer.WriteElementString(TagFileVersion, ValueFileVersion);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes all categories.
    /// </summary>
    /// <param name="writer">Instance of the writer.</param>
    /// <param name="libraryBase">Instance of the interface for the library base.</param>
    private void WriteCategories(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      // The call order fixes the order of category elements in the file: Antennas, Cables,
      // ExternalDevices, MeasurementRoutines, ServiceTables, Setups, Standards.
      this.WriteAntennas(writer, libraryBase);
      this.WriteCables(writer, libraryBase);
      this.WriteExternalDevices(writer, libraryBase);
      this.WriteMeasurementRoutines(writer, libraryBase);
      this.WriteServiceTables(writer, libraryBase);
      this.WriteSetups(writer, libraryBase);
      this.WriteStandards(writer, libraryBase);
    }

    private void WriteAntennas(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      // The count element is written before the items, so the skipped items must be counted first.
      // This test must stay the exact negation of the filter in the second loop, or the stored
      // count will not match the number of Antenna elements. For example, 5 antennas with 2
      // JalvanorAntenna and 1 invalid entry give a NumberAntennas of 2.
      int numberToSubtract = 0;
      foreach(IAntenna antenna in libraryBase.Antennas)
      {
        if (antenna is JalvanorAntenna || !antenna.IsDataValid)
        {
          numberToSubtract += 1;
        }
      }

      // The category element is opened only after counting, so the count element can be its first
      // child.
      writer.WriteStartElement(TagCategoryAntenna);

      // The count is the collection size minus the skipped entries, formatted with the shared
      // number provider so it does not depend on the current culture.
      writer.WriteElementString(TagNumberAntennas, (libraryBase.Antennas.Count - numberToSubtract).ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      // Built-in JalvanorAntenna entries and entries whose data is not valid are never written to
      // the file.
      foreach(IAntenna antenna in libraryBase.Antennas)
      {
        if (!(antenna is JalvanorAntenna) && antenna.IsDataValid)
        {
          WriteAntenna(writer, antenna);
        }
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one Antenna element: Longname and Type attributes first, since attributes must
    /// precede child content, then the header and the calibration table.
    /// </summary>
    private void WriteAntenna(XmlTextWriter writer, IAntenna item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagAntenna);
      writer.WriteAttributeString(TagAntennaLongname, item.LongName);
      // This uses an exact type comparison rather than "is", so a subclass of
      // JalvanorDirectionalAntenna is tagged ThirdParty.
      if (item.GetType() == typeof(JalvanorDirectionalAntenna))
      {
        writer.WriteAttributeString(TagAntennaType, ValueAntennaTypeJalvanorDirectional);
      }
      else
      {
        writer.WriteAttributeString(TagAntennaType, ValueAntennaTypeThirdPary);
      }

      // Header first, then the calibration table, so the stored NumberCalibrationPoints comes
      // before the points it describes.
      WriteAntennaHeader(writer, item);
      WriteAntennaCalibrationPoints(writer, item.CalibrationPoints);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the descriptive fields and scalar values of one antenna as child elements of
    /// AntennaHeader.
    /// </summary>
    private void WriteAntennaHeader(XmlTextWriter writer, IAntenna item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagAntennaHeader);
      writer.WriteElementString(TagAntennaShortname, item.ShortName);
      writer.WriteElementString(TagAntennaManufacturer, item.Manufacturer);
      writer.WriteElementString(TagAntennaDeviceName, item.DeviceName);
      writer.WriteElementString(TagAntennaTypeNumber, item.TypeNumber);
      writer.WriteElementString(TagAntennaSerialNumber, item.SerialNumber);
      // The date is written as two-digit day, two-digit month and four-digit year separated by
      // dots, using the fixed date provider instead of the current culture.
      writer.WriteElementString(TagAntennaCalibrationDate, item.CalibrationDate.ToString("dd.MM.yyyy", LibraryBaseVersion1FormatProviders.DateFormatProvider));
      // The frequency limits are written from ready-made string properties, so their number format
      // and unit come from the antenna object, not from this writer.
      writer.WriteElementString(TagAntennaFrequencyMinimum, item.FrequencyMinimumString);
      writer.WriteElementString(TagAntennaFrequencyMaximum, item.FrequencyMaximumString);
      // Enum-like values such as the field type, channels and coding are written with plain
      // ToString, which for an enum gives the member name.
      writer.WriteElementString(TagAntennaFieldType, item.Property.ToString());
      writer.WriteElementString(TagAntennaMNOL, item.MNOL.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagAntennaChannels, item.Channels.ToString());
      // NumberCalibrationPoints is read from the antenna property; it is not counted from the
      // CalibrationTable written afterwards.
      writer.WriteElementString(TagAntennaNumberCalibrationPoints, item.NumberCalibrationPoints.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagAntennaCoding, item.Coding.ToString());

      writer.WriteEndElement();
    }

    /// <summary>
    /// A null collection writes no CalibrationTable element at all, while an empty one writes an
    /// empty CalibrationTable.
    /// </summary>
    private void WriteAntennaCalibrationPoints(XmlTextWriter writer, IAntennaCalibrationPointCollection collection)
    {
      if (writer == null)
      {
        return;
      }

      if (collection == null)
      {
        return;
      }

      writer.WriteStartElement(TagAntennaCalibrationTable);

      foreach(IAntennaCalibrationPointEntry entry in collection)
      {
        WriteAntennaCalibrationPoint(writer, entry);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one calibration point as a Frequency element and a CalValue element, each holding
    /// Value before Unit.
    /// </summary>
    private void WriteAntennaCalibrationPoint(XmlTextWriter writer, IAntennaCalibrationPointEntry item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagAntennaCalibrationPoint);

      writer.WriteStartElement(TagAntennaCPFrequency);
      writer.WriteElementString(TagAntennaCPFrequencyValue, item.Frequency.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagAntennaCPFrequencyUnit, item.FrequencyUnit.ToString());
      writer.WriteEndElement();

      writer.WriteStartElement(TagAntennaCPCalValue);
      writer.WriteElementString(TagAntennaCPCalValueValue, item.CalValue.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      // The unit child of CalValue comes from the antenna factor unit of the entry.
      writer.WriteElementString(TagAntennaCPCalValueUnit, item.AntennaFactorUnit.ToString());
      writer.WriteEndElement();

      writer.WriteEndElement();
    }

    /// <summary>
    /// Skips built-in JalvanorCable entries and entries with invalid data; the counting loop uses
    /// the exact negation of the write filter so that NumberCables matches the number of Cable
    /// elements.
    /// </summary>
    private void WriteCables(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      int numberToSubtract = 0;
      foreach(ICable item in libraryBase.Cables)
      {
        // Uses "is", so subclasses of JalvanorCable are also excluded and counted as skipped.
        if (item is JalvanorCable || !item.IsDataValid)
        {
          numberToSubtract += 1;
        }
      }

      writer.WriteStartElement(TagCategoryCable);

      // For example, 4 cables with one JalvanorCable and one invalid third-party cable give
      // NumberCables 2 and two Cable elements.
      writer.WriteElementString(TagNumberCables, (libraryBase.Cables.Count - numberToSubtract).ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      foreach(ICable item in libraryBase.Cables)
      {
        if (!(item is JalvanorCable) && item.IsDataValid)
        {
          WriteCable(writer, item);
        }
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one Cable element with Longname and Type attributes, then its header and calibration
    /// table.
    /// </summary>
    private void WriteCable(XmlTextWriter writer, ICable item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagCable);
      writer.WriteAttributeString(TagCableLongname, item.LongName);
      // When called from WriteCables this always writes ThirdParty, because JalvanorCable items
      // are filtered out before they get here.
      writer.WriteAttributeString(TagCableType, (item is JalvanorCable ? ValueCableTypeJalvanor : ValueCableTypeThirdPary));

      WriteCableHeader(writer, item);
      WriteCableCalibrationPoints(writer, item.CalibrationPoints);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the cable header fields; unlike the antenna header it has no field type, MNOL,
    /// channel or coding element.
    /// </summary>
    private void WriteCableHeader(XmlTextWriter writer, ICable item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagCableHeader);
      writer.WriteElementString(TagCableShortname, item.ShortName);
      writer.WriteElementString(TagCableManufacturer, item.Manufacturer);
      writer.WriteElementString(TagCableDeviceName, item.DeviceName);
      writer.WriteElementString(TagCableTypeNumber, item.TypeNumber);
      writer.WriteElementString(TagCableSerialNumber, item.SerialNumber);
      // Same fixed dd.MM.yyyy date format as for antennas and external devices.
      writer.WriteElementString(TagCableCalibrationDate, item.CalibrationDate.ToString("dd.MM.yyyy", LibraryBaseVersion1FormatProviders.DateFormatProvider));
      writer.WriteElementString(TagCableFrequencyMinimum, item.FrequencyMinimumString);
      writer.WriteElementString(TagCableFrequencyMaximum, item.FrequencyMaximumString);
      writer.WriteElementString(TagCableNumberCalibrationPoints, item.NumberCalibrationPoints.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      writer.WriteEndElement();
    }

    /// <summary>
    /// A null collection writes no CalibrationTable element; an empty collection writes an empty
    /// one.
    /// </summary>
    private void WriteCableCalibrationPoints(XmlTextWriter writer, ICableCalibrationPointCollection collection)
    {
      if (writer == null)
      {
        return;
      }

      if (collection == null)
      {
        return;
      }

      writer.WriteStartElement(TagCableCalibrationTable);

      foreach (ICableCalibrationPointEntry entry in collection)
      {
        WriteCableCalibrationPoint(writer, entry);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one cable calibration point as Frequency and CalValue elements, each with Value
    /// before Unit, the unit taken from CalUnit.
    /// </summary>
    private void WriteCableCalibrationPoint(XmlTextWriter writer, ICableCalibrationPointEntry item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagCableCalibrationPoint);

      writer.WriteStartElement(TagCableCPFrequency);
      writer.WriteElementString(TagCableCPFrequencyValue, item.Frequency.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagCableCPFrequencyUnit, item.FrequencyUnit.ToString());
      writer.WriteEndElement();

      writer.WriteStartElement(TagCableCPCalValue);
      writer.WriteElementString(TagCableCPCalValueValue, item.CalValue.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagCableCPCalValueUnit, item.CalUnit.ToString());
      writer.WriteEndElement();

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the ExternalDevices category: count element, then each external device that passes
    /// the filter below.
    /// </summary>
    private void WriteExternalDevices(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      // JalvanorAutoHandle is the built-in external device type that is excluded. The count must
      // use the same rule as the write loop below.
      int numberToSubtract = 0;
      // An entry is skipped when it is a JalvanorAutoHandle, including subclasses because of "is",
      // or when its data is invalid.
      foreach (IExternalDevice item in libraryBase.ExternalDevices)
      {
        if (item is JalvanorAutoHandle || !item.IsDataValid)
        {
          numberToSubtract += 1;
        }
      }

      writer.WriteStartElement(TagCategoryExternalDevice);

      writer.WriteElementString(TagNumberExternalDevices, (libraryBase.ExternalDevices.Count - numberToSubtract).ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      foreach(IExternalDevice item in libraryBase.ExternalDevices)
      {
        if (!(item is JalvanorAutoHandle) && item.IsDataValid)
        {
          WriteExternalDevice(writer, item);
        }
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one ExternalDevice element with attributes, header, then the normal and the Off
    /// calibration tables in that order.
    /// </summary>
    private void WriteExternalDevice(XmlTextWriter writer, IExternalDevice item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagExternalDevice);
      writer.WriteAttributeString(TagExternalDeviceLongname, item.LongName);
      // When called from WriteExternalDevices this type test is never true, because
      // JalvanorAutoHandle items are skipped there.
      if (item.GetType() == typeof(JalvanorAutoHandle))
      {
        writer.WriteAttributeString(TagExternalDeviceType, ValueExternalDeviceTypeJalvanor);
      }
      else
      {
        writer.WriteAttributeString(TagExternalDeviceType, ValueExternalDeviceTypeThirdPary);
      }

      WriteExternalDeviceHeader(writer, item);
      // The same helper writes both tables; only the element name passed in tells the normal set
      // from the Off set.
      WriteExternalDeviceCalibrationPoints(writer, TagExternalDeviceCalibrationTable, item.CalibrationPoints);
      WriteExternalDeviceCalibrationPoints(writer, TagExternalDeviceCalibrationTableOff, item.CalibrationPointsOff);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the header of an external device: descriptive fields, device type, switchable flag,
    /// then the normal limits and point count followed by the Off limits and point count.
    /// </summary>
    private void WriteExternalDeviceHeader(XmlTextWriter writer, IExternalDevice item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagExternalDeviceHeader);
      writer.WriteElementString(TagExternalDeviceShortname, item.ShortName);
      writer.WriteElementString(TagExternalDeviceManufacturer, item.Manufacturer);
      writer.WriteElementString(TagExternalDeviceDeviceName, item.DeviceName);
      writer.WriteElementString(TagExternalDeviceTypeNumber, item.TypeNumber);
      writer.WriteElementString(TagExternalDeviceSerialNumber, item.SerialNumber);
      writer.WriteElementString(TagExternalDeviceCalibrationDate, item.CalibrationDate.ToString("dd.MM.yyyy", LibraryBaseVersion1FormatProviders.DateFormatProvider));
      writer.WriteElementString(TagExternalDeviceDeviceType, item.ExternalDeviceType.ToString());
      // The flag is stored as the literal text YES or NO rather than as a boolean string.
      if (item.Switchable)
      {
        writer.WriteElementString(TagExternalDeviceSwitchable, "YES");
      }
      else
      {
        writer.WriteElementString(TagExternalDeviceSwitchable, "NO");
      }

      writer.WriteElementString(TagExternalDeviceFrequencyMinimum, item.FrequencyMinimumString);
      writer.WriteElementString(TagExternalDeviceFrequencyMaximum, item.FrequencyMaximumString);
      writer.WriteElementString(TagExternalDeviceMNOL, item.MNOL.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      // The normal and Off point counts come from the device properties, not from counting the two
      // calibration tables.
      writer.WriteElementString(TagExternalDeviceNumberCalibrationPoints, item.NumberCalibrationPoints.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      writer.WriteElementString(TagExternalDeviceFrequencyMinimumOff, item.FrequencyMinimumOffString);
      writer.WriteElementString(TagExternalDeviceFrequencyMaximumOff, item.FrequencyMaximumOffString);
      writer.WriteElementString(TagExternalDeviceMNOLOff, item.MNOLOff.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagExternalDeviceNumberCalibrationPointsOff, item.NumberCalibrationPointsOff.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a calibration table under the element name given by the caller, which lets one method
    /// serve both CalibrationTable and CalibrationTableOff; a null collection writes nothing.
    /// </summary>
    private void WriteExternalDeviceCalibrationPoints(XmlTextWriter writer, string aTagExternalDeviceCalibrationTable, IExternalDeviceCalibrationPointCollection collection)
    {
      if (writer == null)
      {
        return;
      }

      if (collection == null)
      {
        return;
      }

      writer.WriteStartElement(aTagExternalDeviceCalibrationTable);

      foreach (IExternalDeviceCalibrationPointEntry entry in collection)
      {
        WriteExternalDeviceCalibrationPoint(writer, entry);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one external device calibration point with the same Frequency and CalValue layout as
    /// antennas and cables.
    /// </summary>
    private void WriteExternalDeviceCalibrationPoint(XmlTextWriter writer, IExternalDeviceCalibrationPointEntry item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagExternalDeviceCalibrationPoint);

      writer.WriteStartElement(TagExternalDeviceCPFrequency);
      writer.WriteElementString(TagExternalDeviceCPFrequencyValue, item.Frequency.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagExternalDeviceCPFrequencyUnit, item.FrequencyUnit.ToString());
      writer.WriteEndElement();

      writer.WriteStartElement(TagExternalDeviceCPCalValue);
      writer.WriteElementString(TagExternalDeviceCPCalValueValue, item.CalValue.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagExternalDeviceCPCalValueUnit, item.CalUnit.ToString());
      writer.WriteEndElement();

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes all measurement routines; the count is the full collection size because no entry is
    /// filtered out.
    /// </summary>
    private void WriteMeasurementRoutines(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      writer.WriteStartElement(TagCategoryMeasurementRoutine);
      writer.WriteElementString(TagNumberMeasurementRoutines, libraryBase.MeasurementRoutines.Count.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      foreach (IMeasurementRoutine item in libraryBase.MeasurementRoutines)
      {
        WriteMeasurementRoutine(writer, item);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one MeasurementRoutine element: Longname attribute, header, then the
    /// SetupSequenceTable.
    /// </summary>
    private void WriteMeasurementRoutine(XmlTextWriter writer, IMeasurementRoutine item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagMeasurementRoutine);
      writer.WriteAttributeString(TagMeasurementRoutineLongname, item.LongName);

      WriteMeasurementRoutineHeader(writer, item);
      WriteMeasurementSequenceEntries(writer, item.SetupSequences);

      writer.WriteEndElement();
    }

    /// <summary>
    /// The header holds only the entry count, taken from NumberOfSetups rather than counted from
    /// SetupSequences.
    /// </summary>
    private void WriteMeasurementRoutineHeader(XmlTextWriter writer, IMeasurementRoutine item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagMeasurementRoutineeHeader);
      writer.WriteElementString(TagMeasurementRoutineNumberSequenceEntries, item.NumberOfSetups.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the SetupSequenceTable in collection order; a null collection writes no table
    /// element.
    /// </summary>
    private void WriteMeasurementSequenceEntries(XmlTextWriter writer, ISetupSequenceEntryCollection collection)
    {
      if (writer == null)
      {
        return;
      }

      if (collection == null)
      {
        return;
      }

      writer.WriteStartElement(TagMeasurementRoutineSetupSequenceTable);
      foreach (ISetupSequenceEntry entry in collection)
      {
        WriteMeasurementSequenceEntry(writer, entry);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one sequence entry: setup name, storing condition and auto-next flag as ToString
    /// text, measure time and number of runs with the number provider, then free text.
    /// </summary>
    private void WriteMeasurementSequenceEntry(XmlTextWriter writer, ISetupSequenceEntry item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagMeasurementRoutineSetupSequenceEntry);
      writer.WriteElementString(TagMeasurementRoutineSESetupName, item.SetupName);
      writer.WriteElementString(TagMeasurementRoutineSEStoringCondition, item.StoringCondition.ToString());
      writer.WriteElementString(TagMeasurementRoutineSEAutoNextStep, item.AutoNextStep.ToString());
      writer.WriteElementString(TagMeasurementRoutineSEMeasureTime, item.MeasureTime.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagMeasurementRoutineSENumberOfRuns, item.NumberOfRuns.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagMeasurementRoutineSEText, item.Text);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Service tables are filtered only by data validity, since there is no built-in type to
    /// exclude. For example, 3 tables with one invalid give NumberServiceTables 2.
    /// </summary>
    private void WriteServiceTables(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      int numberToSubtract = 0;
      foreach (IServiceTable item in libraryBase.ServiceTables)
      {
        if (!item.IsDataValid)
        {
          numberToSubtract += 1;
        }
      }

      writer.WriteStartElement(TagCategoryServiceTable);
      writer.WriteElementString(TagNumberServiceTables, (libraryBase.ServiceTables.Count - numberToSubtract).ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      foreach (IServiceTable item in libraryBase.ServiceTables)
      {
        if (item.IsDataValid)
        {
          WriteServiceTable(writer, item);
        }
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one ServiceTable element: Longname attribute, header, then the entry table.
    /// </summary>
    private void WriteServiceTable(XmlTextWriter writer, IServiceTable item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagServiceTable);
      writer.WriteAttributeString(TagServiceTableLongname, item.LongName);

      WriteServiceTableHeader(writer, item);
      WriteServiceTableEntries(writer, item.Services);

      writer.WriteEndElement();
    }

    /// <summary>
    /// The header holds the short name and NumberServices, which is read from the table object
    /// rather than counted from the entries.
    /// </summary>
    private void WriteServiceTableHeader(XmlTextWriter writer, IServiceTable item)
    {
      if (writer == null)
      {
        return;
      }
      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagServiceTableHeader);
      writer.WriteElementString(TagServiceTableShortname, item.ShortName);
      writer.WriteElementString(TagServiceTableNumberServices, item.NumberServices.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the ServiceTableEntryTable in collection order; a null collection writes no element.
    /// </summary>
    private void WriteServiceTableEntries(XmlTextWriter writer, IServiceTableEntryCollection collection)
    {
      if (writer == null)
      {
        return;
      }

      if (collection == null)
      {
        return;
      }

      writer.WriteStartElement(TagServiceTableEntryTable);
      foreach (IServiceTableEntry entry in collection)
      {
        WriteServiceTableEntry(writer, entry);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one service entry: low and high frequencies as Value and Unit pairs, then RBW with
    /// its unit and set mode as flat siblings, then the service name.
    /// </summary>
    private void WriteServiceTableEntry(XmlTextWriter writer, IServiceTableEntry item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagServiceTableEntry);
      
      writer.WriteStartElement(TagServiceTableEntryServiceFrequencyLow);
      writer.WriteElementString(TagServiceTableEntryServiceFrequencyLowValue, item.ServiceFrequencyLow.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagServiceTableEntryServiceFrequencyLowUnit, item.UnitFrequencyLow.ToString());
      writer.WriteEndElement();

      writer.WriteStartElement(TagServiceTableEntryServiceFrequencyHigh);
      writer.WriteElementString(TagServiceTableEntryServiceFrequencyHighValue, item.ServiceFrequencyHigh.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagServiceTableEntryServiceFrequencyHighUnit, item.UnitFrequencyHigh.ToString());
      writer.WriteEndElement();

      writer.WriteElementString(TagServiceTableEntryServiceRBW, item.ServiceRBW.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagServiceTableEntryServiceRBWUnit, item.UnitRBW.ToString());
      writer.WriteElementString(TagServiceTableEntryServiceRBWSetMode, item.RBWSetMode.ToString());
      writer.WriteElementString(TagServiceTableEntryServiceName, item.ServiceName);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes all setups without any filter, so NumberSetups always equals the collection size.
    /// </summary>
    private void WriteSetups(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      writer.WriteStartElement(TagCategorySetup);
      writer.WriteElementString(TagNumberSetups, libraryBase.Setups.Count.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      foreach (ISetup item in libraryBase.Setups)
      {
        WriteSetup(writer, item);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one Setup element whose content is only its header.
    /// </summary>
    private void WriteSetup(XmlTextWriter writer, ISetup item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagSetup);
      writer.WriteAttributeString(TagSetupLongname, item.LongName);

      this.WriteSetupHeader(writer, item);

      writer.WriteEndElement();
    }

    /// <summary>
    /// The whole setup is stored as its IniContent text inside a single element; the writer does
    /// not split or interpret that content.
    /// </summary>
    private void WriteSetupHeader(XmlTextWriter writer, ISetup item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagSetupHeader);
      writer.WriteElementString(TagSetupIniContent, item.IniContent);
      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes all standards; the count is the full collection size because no entry is filtered
    /// out.
    /// </summary>
    private void WriteStandards(XmlTextWriter writer, ILibraryBase libraryBase)
    {
      if (writer == null)
      {
        return;
      }

      if (libraryBase == null)
      {
        return;
      }

      // All standards are written, including the built-in JalvanorStandard ones, which are tagged
      // "Jalvanor" through the Type attribute.
      writer.WriteStartElement(TagCategoryStandard);
      writer.WriteElementString(TagNumberStandards, libraryBase.Standards.Count.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      foreach(IStandard item in libraryBase.Standards)
      {
        WriteStandard(writer, item);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one Standard element with Longname and Type attributes, then the header, the E-field
    /// table and the H-field table in that order.
    /// </summary>
    private void WriteStandard(XmlTextWriter writer, IStandard item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagStandard);
      writer.WriteAttributeString(TagStandardLongname, item.LongName);
      // Uses "is", so subclasses of JalvanorStandard are tagged Jalvanor as well; everything else
      // is tagged User.
      writer.WriteAttributeString(TagStandardType, (item is JalvanorStandard ? ValueStandardTypeJalvanor : ValueStandardTypeUser));

      WriteStandardHeader(writer, item);
      WriteStandardEFieldEntries(writer, item.EField);
      WriteStandardHFieldEntries(writer, item.HField);

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the short name and both point counts, taken from the standard object, not counted
    /// from the tables.
    /// </summary>
    private void WriteStandardHeader(XmlTextWriter writer, IStandard item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagStandardHeader);
      writer.WriteElementString(TagStandardShortname, item.ShortName);
      writer.WriteElementString(TagStandardNumberEFieldPoints, item.NumberEFieldPoints.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagStandardNumberHFieldPoints, item.NumberHFieldPoints.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes the E-field table: start frequency and its unit as the first two children, then every
    /// field point entry.
    /// </summary>
    private void WriteStandardEFieldEntries(XmlTextWriter writer, IFieldPointEntryCollection collection)
    {
      if (writer == null)
      {
        return;
      }

      if (collection == null)
      {
        return;
      }

      writer.WriteStartElement(TagStandardEFieldTable);
      writer.WriteElementString(TagStandardEFieldStartFrequency, collection.Startfrequency.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagStandardEFieldStartFrequencyUnit, collection.StartFrequencyUnit.ToString());

      foreach (IFieldPointEntry entry in collection)
      {
        WriteFieldPointEntry(writer, entry);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Same layout as the E-field table, under the HFieldTable element and fed from the H-field
    /// collection.
    /// </summary>
    private void WriteStandardHFieldEntries(XmlTextWriter writer, IFieldPointEntryCollection collection)
    {
      if (writer == null)
      {
        return;
      }

      if (collection == null)
      {
        return;
      }

      writer.WriteStartElement(TagStandardHFieldTable);
      writer.WriteElementString(TagStandardHFieldStartFrequency, collection.Startfrequency.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagStandardHFieldStartFrequencyUnit, collection.StartFrequencyUnit.ToString());

      foreach (IFieldPointEntry entry in collection)
      {
        WriteFieldPointEntry(writer, entry);
      }

      writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one field point: ValForFreqRange first, then StopFrequency, then the formula number
    /// and the formula value as flat siblings.
    /// </summary>
    private void WriteFieldPointEntry(XmlTextWriter writer, IFieldPointEntry item)
    {
      if (writer == null)
      {
        return;
      }

      if (item == null)
      {
        return;
      }

      writer.WriteStartElement(TagStandardFieldPointEntry);

      writer.WriteStartElement(TagStandardPEValueForFrequencyRange);
      writer.WriteElementString(TagStandardPEValueForFrequencyRangeValue, item.ValueForFrequencyRange.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagStandardPEValueForFrequencyRangeUnit, item.ValueForFrequencyRangeUnit.ToString());
      writer.WriteEndElement();

      writer.WriteStartElement(TagStandardPEStopFrequency);
      writer.WriteElementString(TagStandardPEStopFrequencyValue, item.StopFrequency.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagStandardPEStopFrequencyUnit, item.StopFrequencyUnit.ToString());
      writer.WriteEndElement();

      // The formula enum is stored as an integer; GetFormulaFromValue turns it back, e.g.
      // DivideFrequencyPowerSteepness is written as 2 and 2 reads back as
      // DivideFrequencyPowerSteepness.
      int formulaValue = GetValueFromFormula(item.Formula);
      writer.WriteElementString(TagStandardPEFormula, formulaValue.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));
      writer.WriteElementString(TagStandardPEFormulaValue, item.FormulaValue.ToString(LibraryBaseVersion1FormatProviders.NumberFormatProvider));

      writer.WriteEndElement();
    }
    #endregion


    #region Privates
    /// <summary>
    /// Checks, that the file can be written to.
    /// </summary>
    /// <param name="filename">complete name of the file to be checked</param>
    /// <returns>true, file can be written</returns>
    public bool IsWritingPossible(String filename)
    {
      // Get the current user rights
      WindowsIdentity currentUserRights = WindowsIdentity.GetCurrent();
      // GetFullPath resolves a relative name against the current directory first, so
      // GetDirectoryName always has a folder to test; a missing folder gives false.
      String directoryName = Path.GetDirectoryName(Path.GetFullPath(filename));
      if (!Directory.Exists(directoryName))
      {
        return false;
      }

      // if the file doesn't exist, then return true
      if (!File.Exists(filename))
      {
        // A file that does not exist yet counts as writable once its folder exists; the folder's
        // own access rules are not checked.
        return true;
      }

      FileInfo fileInformation = new FileInfo(filename);

      // The read-only attribute is tested before any access rule, so it gives false even where the
      // rules would allow writing.
      if (fileInformation.IsReadOnly)
      {
        return false;
      }

      AuthorizationRuleCollection rules;
      try
      {
        // Requires System.Security.AccessControl namespace
        rules = fileInformation.GetAccessControl().GetAccessRules(true, true, typeof(SecurityIdentifier));
      }
      catch (PlatformNotSupportedException)
      {
        // Mono has no Windows access rules; there the read-only attribute tested above decides.
        return true;
      }

      // The first rule naming the current user's own SID and holding every bit of
      // FileSystemRights.Write decides; rules for groups and rules with only part of the Write
      // bits are passed over.
      for (int i = 0; i < rules.Count; i++)
      {
        var rule = (FileSystemAccessRule)rules[i];
        if (currentUserRights.User.Equals(rule.IdentityReference))
        {
          if (AccessControlType.Deny.Equals(rule.AccessControlType))
          {
            // Write is a combination of WriteData, AppendData, WriteExtendedAttributes and
            // WriteAttributes, so a rule granting or denying only WriteData does not match here.
            if ((FileSystemRights.Write & rule.FileSystemRights) == FileSystemRights.Write)
            {
              return false;
            }
          }
          else if (AccessControlType.Allow.Equals(rule.AccessControlType))
          {
            if ((FileSystemRights.Write & rule.FileSystemRights) == FileSystemRights.Write)
            {
              return true;
            }
          }
        }
      }

      // Reached when no rule names the user directly with full write rights, for example when
      // writing is allowed only through a group.
      return false;
    }

    /// <summary>
    /// Gets the value for the formula of the frequency range.
    /// </summary>
    /// <remarks>
    /// This id version does not know all possible values with higher degree than two and the range '[' and ']'
    /// </remarks>
    public static FieldFrequencyFormula GetFormulaFromValue(int value)
    {
      // Inverse of GetValueFromFormula: 0, 1 and 2 map to the three known formulas, and any other
      // integer also gives None.
      if (value == 0)
      {
        return FieldFrequencyFormula.None;
      }

      if (value == 1)
      {
        return FieldFrequencyFormula.MultiplyFrequencyPowerSteepness;
      }

      if (value == 2)
      {
        return FieldFrequencyFormula.DivideFrequencyPowerSteepness;
      }

      return FieldFrequencyFormula.None;
    }

    /// <summary>
    /// Gets the value from the formula of the frequency range.
    /// </summary>
    /// <remarks>
    /// This id version does not know all possible values with higher degree than two and the range '[' and ']'
    /// </remarks>
    public static int GetValueFromFormula(FieldFrequencyFormula formula)
    {
      // Maps the formula to the integer stored in the file: None 0, multiply 1, divide 2; any
      // other enum value is written as 0 and so reads back as None.
      switch (formula)
      {
        case FieldFrequencyFormula.None:
          return 0;
        case FieldFrequencyFormula.MultiplyFrequencyPowerSteepness:
          return 1;
        case FieldFrequencyFormula.DivideFrequencyPowerSteepness:
          return 2;
        default:
          return 0;
      }
    }
    #endregion
  }
}
