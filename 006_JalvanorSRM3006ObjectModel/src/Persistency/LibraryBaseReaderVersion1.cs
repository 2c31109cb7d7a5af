/*
 * Reads a version-1 XML library file into an ILibraryBase object, walking the document strictly in
 * order with a forward-only XmlTextReader. The protected Open opens the file and calls
 * ReadLibraryBase. ReadLibraryBase checks the header's application name and file version, then
 * ReadCategories reads seven category sections one after another: antennas, cables, external
 * devices, measurement routines, service tables, setups and standards. Each category starts with
 * an item count, and each item header carries further counts that tell the table readers how many
 * entries follow. Rejected data returns false, and exceptions are logged and turned into false, so
 * the caller only sees success or failure. Items are added to the library as they finish, so a
 * failed load can leave earlier items in the passed object.
 */
using System.IO;
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Persistency.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Persistency
{
    /// <summary>
    /// Abstract base for version-1 readers. A derived class implements the public Open(filename)
    /// and hands a library object to the protected Open overload, which holds all the parsing logic
    /// shown here.
    /// </summary>
    internal abstract class LibraryBaseReaderVersion1 : ILibraryBaseReader
    {
        /// <summary>
        /// Backing field for Successor; it starts null, and this class only reads and writes it
        /// through the property.
        /// </summary>
        private ILibraryBaseReader _successor = null;
        /// <summary>
        /// Implemented by derived readers, which supply the concrete library object that the
        /// protected Open fills.
        /// </summary>
        public abstract Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase Open(string filename);

        /// <summary>
        /// Exposes a settable reference to another ILibraryBaseReader; none of the parsing methods
        /// in this class consult it.
        /// </summary>
        public ILibraryBaseReader Successor
        {
            get { return _successor; }
            set { _successor = value;}
        }

        /// <summary>
        /// Returns true only when the whole file was read without a rejected value or an exception.
        /// A null libraryBase returns false before the file is touched. On false, items read before
        /// the failure may already sit in libraryBase.
        /// </summary>
        protected bool Open(string filename, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            if (libraryBase == null)
            {
                return false;
            }

            FileStream fileStream = null;
            XmlTextReader reader = null;

            try
            {
                // FileMode.Open throws when the file does not exist, and FileAccess.Read throws
                // when it cannot be read; both cases land in the catch below and give false.
                fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read);
                reader = new XmlTextReader(fileStream);
                // With no resolver, the reader does not fetch external resources such as DTDs or
                // external entities named in the file.
                reader.XmlResolver = null;

                // ReadLibraryBase catches its own exceptions and returns false, so this catch
                // mostly sees failures from opening the stream and constructing the reader.
                if (!ReadLibraryBase(reader, libraryBase))
                {
                    return false;
                }

            }
            catch (System.Exception e)
            {
                // Errors are logged and reported as false instead of being rethrown, so the caller
                // cannot tell a missing file from a malformed one.
                Alritra.Logging.Logger.WriteException(e);
                return false;
            }
            finally
            {
                // This runs on every exit path, including the early return false above. The null
                // checks cover a failure before one or both objects were created.
                if (reader != null)
                {
                    reader.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return true;
        }


        #region Read library base

        /// <summary>
        /// Reads the root element: the header first, then all categories, then the root end tag.
        /// Any step returning false stops the read at once, leaving the reader wherever it stopped.
        /// </summary>
        private bool ReadLibraryBase(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            try
            {
                // ReadStartElement first moves to content, which skips the XML declaration,
                // whitespace and comments. It then requires the root tag and throws XmlException
                // for any other element.
                reader.ReadStartElement(LibraryBaseWriter.TagLibraryBase);

                if (!ReadHeader(reader, libraryBase))
                {
                    return false;
                }
        
                if (!ReadCategories(reader, libraryBase))
                {
                    return false;
                }
                
                // The root end tag is consumed only after every category succeeded; content after
                // it is not examined.
                reader.ReadEndElement();     
            }
            catch (System.Exception ex)
            {
                // Catches exceptions thrown anywhere in the nested readers. These include
                // XmlException for an unexpected element name, FormatException from
                // Convert.ToInt32, ArgumentException from Enum.Parse, IndexOutOfRangeException
                // from a malformed date, and the exception for an item lacking
                // IItemLongNameBaseInternal.
                Alritra.Logging.Logger.WriteException(ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The header must hold the application name and then the file version, in that order.
        /// ReadElementString with a name throws when the next element has a different name, which
        /// is caught in ReadLibraryBase.
        /// </summary>
        private bool ReadHeader(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagFileHeader);

            // ApplicationName
            string applicationName = reader.ReadElementString(LibraryBaseWriter.TagApplicationName);
            // Two application names are accepted, the current one and an older one, so files
            // written under either name load.
            if (applicationName != LibraryBaseWriter.ValueApplicationName &&
                applicationName != LibraryBaseWriter.ValueApplicationNameOld)
            {
                return false;
            }

            // FileVersion
            string fileVersion = reader.ReadElementString(LibraryBaseWriter.TagFileVersion);
            // The version is compared as an exact string, so any other version text, including one
            // that differs only in formatting, is rejected.
            if (fileVersion != LibraryBaseWriter.ValueFileVersion)
            {
                return false;
            }

            reader.ReadEndElement();

            return true;
        }

        /// <summary>
        /// Categories are read in a fixed order that must match the file, because the reader cannot
        /// go back. Each category reader consumes its whole section before the next starts. Only
        /// the external device reader tolerates a missing section; a missing section anywhere else
        /// throws.
        /// </summary>
        private bool ReadCategories(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            // Antenna
            if (!ReadAntennas(reader, libraryBase))
            {
                return false;
            }

            // Cable
            if (!ReadCables(reader, libraryBase))
            {
                return false;
            }

            // ExternalDevice
            if (!ReadExternalDevices(reader, libraryBase))
            {
                return false;
            }
            
            // MeasurementRoutine
            if (!ReadMeasurementRoutines(reader, libraryBase))
            {
                return false;
            }

            // ServiceTable
            if (!ReadServiceTables(reader, libraryBase))
            {
                return false;
            }

            // Setup
            if (!ReadSetups(reader, libraryBase))
            {
                return false;
            }

            // Standard
            if (!ReadStandards(reader, libraryBase))
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Read Antenna
        /// <summary>
        /// Reads the antenna category: a count element followed by that many antenna elements, then
        /// the category end tag.
        /// </summary>
        private bool ReadAntennas(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCategoryAntenna);

            string antennaCount = reader.ReadElementString(LibraryBaseWriter.TagNumberAntennas);

            // The count is converted with the shared format provider. For example, a count of "3"
            // runs the loop with i = 3, 2, 1, reading three antennas, while "0" or a negative
            // number reads none. Non-numeric or empty text throws FormatException, which
            // ReadLibraryBase logs.
            for (int i = System.Convert.ToInt32(antennaCount, LibraryBaseVersion1FormatProviders.NumberFormatProvider); i > 0; --i)
            {
                if (!ReadAntenna(reader, libraryBase))
                {
                    return false;
                }
            }

            // Closes the category section; this needs the antenna count to match the number of
            // antenna elements actually present.
            reader.ReadEndElement();
            return true;
        }

        /// <summary>
        /// Builds one antenna from its attributes and child elements. It returns false for an
        /// unknown type or for a header the antenna rejects.
        /// </summary>
        private bool ReadAntenna(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            // Attributes must be read before ReadStartElement, which moves past the start tag. If
            // an attribute is missing, MoveToAttribute returns false and the reader stays on the
            // element, so Value yields the element's value instead.
            reader.MoveToAttribute(LibraryBaseWriter.TagAntennaLongname);
            string longName = reader.Value;

            reader.MoveToAttribute(LibraryBaseWriter.TagAntennaType);
            string type = reader.Value;

            // ReadStartElement moves back from the attribute to its owning element before checking
            // the tag name, so the element is found even though the reader sits on an attribute.
            reader.ReadStartElement(LibraryBaseWriter.TagAntenna);

            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.IAntenna antenna = null;

            // The type attribute picks the concrete antenna class, with three recognized values.
            // Any other value returns false and aborts the whole load.
            if (type == LibraryBaseWriter.ValueAntennaTypeThirdPary)
            {
                antenna = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.ThirdPartyAntenna();
            }
            else if (type == LibraryBaseWriter.ValueAntennaTypeJalvanor)
            {
                antenna = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.JalvanorAntenna();
            }
            else if (type == LibraryBaseWriter.ValueAntennaTypeJalvanorDirectional)
            {
                antenna = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.JalvanorDirectionalAntenna();
            }
            else
            {
                // unknown element
                return false;
            }

            // Marks the antenna's data as valid before any header values are applied.
            antenna.IsDataValid = true;

            // cast for internal access
            IItemLongNameBaseInternal internalAntenna = antenna as IItemLongNameBaseInternal;
            // LongName is assigned through IItemLongNameBaseInternal. An antenna class that does
            // not implement it makes this throw, and ReadLibraryBase turns that into a failed
            // load.
            if(internalAntenna == null)
            {
                throw new System.Exception("No ItemLongnameBaseInternal");
            }

            // set longname
            internalAntenna.LongName = longName;

            // If the header or calibration table is rejected, the antenna is dropped and false
            // propagates up to abort the load.
            if (!ReadAntennaHeader(reader, antenna))
            {
                return false;
            }

            // Closes the antenna element, which wraps both the header and the calibration table
            // read inside ReadAntennaHeader.
            reader.ReadEndElement();

            // The antenna is parsed in full either way so the reader stays in step with the file.
            // It is added to the library only when the antenna category is activated; otherwise it
            // is discarded.
            if (Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Categories.AntennaActivated)
            {
                libraryBase.Antennas.Add(antenna);
            }
            return true;
        }

        /// <summary>
        /// Reads the antenna header in a fixed element order. The order is short name,
        /// manufacturer, device name, type number, serial number, calibration date, minimum and
        /// maximum frequency, field type, MNOL, channels and calibration point count, followed by
        /// an optional coding element. After the header closes, it reads the calibration table that
        /// follows it.
        /// </summary>
        private bool ReadAntennaHeader(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.IAntenna item)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagAntennaHeader);

            // Text fields are stored exactly as read; an empty element yields an empty string.
            item.ShortName = reader.ReadElementString(LibraryBaseWriter.TagAntennaShortname);
            item.Manufacturer = reader.ReadElementString(LibraryBaseWriter.TagAntennaManufacturer);
            item.DeviceName = reader.ReadElementString(LibraryBaseWriter.TagAntennaDeviceName);
            item.TypeNumber = reader.ReadElementString(LibraryBaseWriter.TagAntennaTypeNumber);
            item.SerialNumber = reader.ReadElementString(LibraryBaseWriter.TagAntennaSerialNumber);
            // The date text has to be consumed here because the reader is forward-only. It is
            // converted and assigned further down, after the frequency limits.
            string calibrationDate = reader.ReadElementString(LibraryBaseWriter.TagAntennaCalibrationDate);

            // FrequencyMinimum
            string frequencyMinimum = reader.ReadElementString(LibraryBaseWriter.TagAntennaFrequencyMinimum);
            // The raw text is passed to the antenna, which parses and validates it itself. A false
            // result rejects the whole antenna.
            if (!item.TrySetFrequencyMinimum(frequencyMinimum))
            {
                return false;
            }

            // FrequencyMaximum
            string frequencyMaximum = reader.ReadElementString(LibraryBaseWriter.TagAntennaFrequencyMaximum);
            if (!item.TrySetFrequencyMaximum(frequencyMaximum))
            {
                return false;
            }

            // Converts the dotted day.month.year text. Malformed numbers give a default DateTime,
            // while fewer than three parts throws.
            item.CalibrationDate = GetDateOutOfString(calibrationDate);
            // The field type is parsed by enum name. Unknown text throws ArgumentException, which
            // fails the load.
            item.Property = GetFieldTypeOutOfString(reader.ReadElementString(LibraryBaseWriter.TagAntennaFieldType));
            float mnol;
            // MNOL must parse as a float with the shared number style and provider; otherwise the
            // antenna is rejected.
            if (!float.TryParse(reader.ReadElementString(LibraryBaseWriter.TagAntennaMNOL), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out mnol))
            {
                return false;
            }

            item.MNOL = mnol;
            // Channels are parsed by enum name like the field type, so unknown text throws.
            item.Channels = GetChannelsOutOfString(reader.ReadElementString(LibraryBaseWriter.TagAntennaChannels));
            int numberCalibrationPoints;
            // The parse result is ignored: unparsable text leaves the count at 0, and the
            // calibration table is then read as having no points.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagAntennaNumberCalibrationPoints), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberCalibrationPoints);

			// Coding stays 0 on the antenna when the optional element is absent, because the
			// antenna is newly created.
			string coding = string.Empty;
            // The coding element is optional. It is read only when the reader currently sits on a
            // node of that name; otherwise nothing is consumed and the header end tag is expected
            // next.
            if (reader.Name.Equals(LibraryBaseWriter.TagAntennaCoding))
            {
				coding = reader.ReadElementString(LibraryBaseWriter.TagAntennaCoding);
				if (coding == string.Empty)
				{
					item.Coding = 0;
				}
				else
				{
					// int.Parse uses the current culture, not the shared format provider, and
					// throws on non-numeric text. Empty text is handled above as 0.
					item.Coding = int.Parse(coding);
				}
            }
			// Closes the header; the calibration table is a sibling that follows it inside the
			// antenna element.
			reader.ReadEndElement();

            // The point count read from the header decides how many point elements the table
            // reader consumes.
            if (!ReadAntennaCalibrationPoints(reader, item, numberCalibrationPoints))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the antenna calibration table, consuming exactly numberCalibrationPoints point
        /// elements in file order.
        /// </summary>
        private bool ReadAntennaCalibrationPoints(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.IAntenna item, int numberCalibrationPoints)
        {
            // The table element must be present even when it holds no points.
            reader.ReadStartElement(LibraryBaseWriter.TagAntennaCalibrationTable);

            // Each point is appended to the antenna's collection in file order; the first rejected
            // point stops the loop.
            for (int i = 0; i < numberCalibrationPoints; ++i)
            {
                if (!ReadAntennaCalibrationPoint(reader, item))
                {
                    return false;
                }
            }

            // The end tag is read only when points were read. An empty element such as <Table/>
            // has no separate end node, so with a count of 0, ReadStartElement already moved past
            // it. With a count of 2, two points are read and then the end tag is consumed.
            if (numberCalibrationPoints > 0)
            {
                reader.ReadEndElement();
            }

            return true;
        }
        /// <summary>
        /// A point contains a frequency group (value and unit) and a calibration value group (value
        /// and unit), in that order.
        /// </summary>
        private bool ReadAntennaCalibrationPoint(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.IAntenna antenna)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagAntennaCalibrationPoint);

            // Frequency
            reader.ReadStartElement(LibraryBaseWriter.TagAntennaCPFrequency);
            double frequencyValue;
            // The frequency value must parse as a double; failure rejects the point and, through
            // the callers, the whole load.
            if (!double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagAntennaCPFrequencyValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out frequencyValue))
            {
                return false;
            }
            // Empty unit text gives a null unit; otherwise the unit comes from the shared unit
            // factory.
            ICombinedSIUnit frequencyUnit = GetCombinedSIUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagAntennaCPFrequencyUnit));
            reader.ReadEndElement();

            // CalValue
            reader.ReadStartElement(LibraryBaseWriter.TagAntennaCPCalValue);
            float calValueValue;
            if (!float.TryParse(reader.ReadElementString(LibraryBaseWriter.TagAntennaCPCalValueValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out calValueValue))
            {
                return false;
            }
            // The calibration value unit is an antenna factor unit, looked up the same way, with
            // empty text giving null.
            IUnitAntennaFactor calValueUnit = GetAntennaFactorUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagAntennaCPCalValueUnit));
            reader.ReadEndElement();

            // Closes the point element; this happens only after both groups have been read
            // successfully.
            reader.ReadEndElement();

            // The entry is built only from fully parsed values, so a rejected point never reaches
            // the collection.
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.IAntennaCalibrationPointEntry item = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.AntennaCalibrationPointEntry(frequencyValue, frequencyUnit, calValueValue, calValueUnit);
            antenna.CalibrationPoints.Add(item);

            return true;
        }

        /// <summary>
        /// Returns null for null or empty text and does not call the factory then; any other text
        /// is looked up as an antenna factor unit.
        /// </summary>
        private IUnitAntennaFactor GetAntennaFactorUnitOutOfString(string unitString)
        {
            if (string.IsNullOrEmpty(unitString))
            {
                return null;
            }
            // Units come from the single shared factory instance rather than being constructed
            // here.
            return Utilities.Units.UnitFlyweightFactory.Instance.GetAntennaFactorUnitFromString(unitString);
        }

        /// <summary>
        /// Converts frequency unit text; null or empty text gives null instead of a factory lookup.
        /// </summary>
        private Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit GetCombinedSIUnitOutOfString(string unitString)
        {
            if (string.IsNullOrEmpty(unitString))
            {
                return null;
            }
            return Utilities.Units.UnitFlyweightFactory.Instance.GetCombinedSIUnitFromString(unitString);
        }

        /// <summary>
        /// Converts cable attenuation unit text; null or empty text gives null.
        /// </summary>
        private Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces.IUnitCableAttenuationFactor GetAttenuationFactorUnitOutOfString(string unitString)
        {
            if (string.IsNullOrEmpty(unitString))
            {
                return null;
            }
            return Utilities.Units.UnitFlyweightFactory.Instance.GetCableAttenuationUnitFromString(unitString);
        }

        /// <summary>
        /// Enum.Parse is case-sensitive and accepts a member name or a numeric string. For example,
        /// "3" becomes the value 3 even if no member has that value. Empty text throws
        /// ArgumentException, and null throws ArgumentNullException.
        /// </summary>
        private ChannelNo GetChannelsOutOfString(string s)
        {
            return (ChannelNo)System.Enum.Parse(typeof(ChannelNo), s);
        }

        /// <summary>
        /// Parses the resolution bandwidth set mode by name, with the same Enum.Parse rules.
        /// </summary>
        private RbwSetMode GetRbwSetModeOutOfString(string s)
        {
            return (RbwSetMode)System.Enum.Parse(typeof(RbwSetMode), s);
        }

        /// <summary>
        /// Parses the antenna field type by name, with the same Enum.Parse rules.
        /// </summary>
        private FieldType GetFieldTypeOutOfString(string s)
        {
            return (FieldType)System.Enum.Parse(typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces.FieldType), s);
        }

        /// <summary>
        /// Parses a measurement routine storing condition by name; unknown text throws and fails
        /// the load.
        /// </summary>
        private Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions GetStoringConditionOutOfString(string condition)
        {
            return(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions)System.Enum.Parse(typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions), condition);
        }

        /// <summary>
        /// Parses a measurement routine auto-next step by name; unknown text throws and fails the
        /// load.
        /// </summary>
        private Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps GetAutoNextStepOutOfString(string s)
        {
            return (Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps)System.Enum.Parse(typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps), s);
        }

        /// <summary>
        /// Converts level unit text; null or empty text gives null instead of a factory lookup.
        /// </summary>
        private ILevelUnit GetLevelUnitOutOfString(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            return Utilities.Units.UnitFlyweightFactory.Instance.GetLevelUnitFromString(s);
        }

        /// <summary>
        /// Expects day, month and year as dot-separated integers, in that order. Non-numeric parts
        /// or an impossible combination give a default DateTime instead of failing.
        /// </summary>
        private System.DateTime GetDateOutOfString(string date)
        {
            // date part
            string[] DateParts = date.Split('.');

            int iDay;
            int iMonth;
            int iYear;

            // Each part is parsed with the shared style and provider; the three results are
            // checked together below.
            bool bDay = int.TryParse(DateParts[0], LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out iDay);
            bool bMonth = int.TryParse(DateParts[1], LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out iMonth);
            bool bYear = int.TryParse(DateParts[2], LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out iYear);

            // If any part is not an integer, the default DateTime is returned and nothing is
            // logged.
            if (!bDay || !bMonth || !bYear)
            {
                return new System.DateTime();
            }

            try
            {
                // The constructor takes year, month and day in that order and throws
                // ArgumentOutOfRangeException for impossible values. For example, day 31 with
                // month 2, or month 13, ends in the catch below.
                System.DateTime Date = new System.DateTime(iYear, iMonth, iDay);
                return Date;
            }
            catch (System.Exception ex)
            {
                Alritra.Logging.Logger.WriteException(ex);
                return new System.DateTime();
            }
        }

        /// <summary>
        /// Parses a start mode by name with the same Enum.Parse rules.
        /// </summary>
        private StartModes GetStartModeOutOfString(string startmodeString)
        {
            return (StartModes)System.Enum.Parse(typeof(StartModes), startmodeString);
        }

        #endregion

        #region Read Cable

        /// <summary>
        /// Reads the cable category: a count element, that many cable elements, then the category
        /// end tag.
        /// </summary>
        private bool ReadCables(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCategoryCable);

            string cableCount = reader.ReadElementString(LibraryBaseWriter.TagNumberCables);

            // Same count handling as for antennas: "2" reads two cables, zero or a negative number
            // reads none, and non-numeric text throws.
            for (int i = System.Convert.ToInt32(cableCount, LibraryBaseVersion1FormatProviders.NumberFormatProvider); i > 0; --i)
            {
                if (!ReadCable(reader, libraryBase))
                {
                    return false;
                }
            }

            reader.ReadEndElement();
            return true;
        }

        /// <summary>
        /// Builds one cable from its long name and type attributes and its header. An unknown type
        /// or a rejected header returns false.
        /// </summary>
        private bool ReadCable(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            // Attributes are read before ReadStartElement moves past the start tag; a missing
            // attribute leaves the reader on the element.
            reader.MoveToAttribute(LibraryBaseWriter.TagCableLongname);
            string longName = reader.Value;

            reader.MoveToAttribute(LibraryBaseWriter.TagCableType);
            string type = reader.Value;

            reader.ReadStartElement(LibraryBaseWriter.TagCable);

            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces.ICable cable = null;

            // Two cable types are recognized; any other type value aborts the load.
            if (type == LibraryBaseWriter.ValueCableTypeThirdPary)
            {
                cable = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.ThirdPartyCable();
            }
            else if (type == LibraryBaseWriter.ValueCableTypeJalvanor)
            {
                cable = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.JalvanorCable();
            }
            else
            {
                // unknown element
                return false;
            }

            // Marks the cable's data as valid before header values are applied.
            cable.IsDataValid = true;

            // cast for internal access
            IItemLongNameBaseInternal internalCable = cable as IItemLongNameBaseInternal;
            // LongName is set through IItemLongNameBaseInternal; a cable class lacking it throws,
            // which fails the load.
            if (internalCable == null)
            {
                throw new System.Exception("No ItemLongnameBaseInternal");
            }

            // set longname
            internalCable.LongName = longName;

            if (!ReadCableHeader(reader, cable))
            {
                return false;
            }

            reader.ReadEndElement();

            // The cable is parsed in full regardless, so the reader stays aligned, but it is added
            // only when the cable category is activated.
            if (Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Categories.CableActivated)
            {
                libraryBase.Cables.Add(cable);
            }
            return true;
        }

        /// <summary>
        /// Reads the cable header in a fixed order: short name, manufacturer, device name, type
        /// number, serial number, calibration date, minimum and maximum frequency, and calibration
        /// point count. Unlike antennas, cables have no field type, MNOL, channels or coding.
        /// </summary>
        private bool ReadCableHeader(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces.ICable item)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCableHeader);

            item.ShortName = reader.ReadElementString(LibraryBaseWriter.TagCableShortname);
            item.Manufacturer = reader.ReadElementString(LibraryBaseWriter.TagCableManufacturer);
            item.DeviceName = reader.ReadElementString(LibraryBaseWriter.TagCableDeviceName);
            item.TypeNumber = reader.ReadElementString(LibraryBaseWriter.TagCableTypeNumber);
            item.SerialNumber = reader.ReadElementString(LibraryBaseWriter.TagCableSerialNumber);

            string calibrationDate = reader.ReadElementString(LibraryBaseWriter.TagCableCalibrationDate);
            // The date is converted immediately; malformed numbers give a default DateTime, and
            // fewer than three parts throws.
            item.CalibrationDate = GetDateOutOfString(calibrationDate);

            // FrequencyMinimum
            string frequencyMinimum = reader.ReadElementString(LibraryBaseWriter.TagCableFrequencyMinimum);
            // The cable parses and validates the raw frequency text itself; rejection fails the
            // cable.
            if (!item.TrySetFrequencyMinimum(frequencyMinimum))
            {
                return false;
            }

            // FrequencyMaximum
            string frequencyMaximum = reader.ReadElementString(LibraryBaseWriter.TagCableFrequencyMaximum);
            if (!item.TrySetFrequencyMaximum(frequencyMaximum))
            {
                return false;
            }

            int numberCalibrationPoints;
            // The parse result is ignored, so unparsable text leaves the count at 0 and the table
            // is read as empty.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagCableNumberCalibrationPoints), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberCalibrationPoints);
            // Closes the header; the calibration table follows as a sibling.
            reader.ReadEndElement();

            // The header's count controls how many points are read from the table that follows.
            if (!ReadCableCalibrationPoints(reader, item, numberCalibrationPoints))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the cable calibration table with the same rules as the antenna table.
        /// </summary>
        private bool ReadCableCalibrationPoints(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces.ICable item, int numberCalibrationPoints)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCableCalibrationTable);

            for (int i = 0; i < numberCalibrationPoints; ++i)
            {
                if (!ReadCableCalibrationPoint(reader, item))
                {
                    return false;
                }
            }

            // An empty table element has no end node, so the end tag is consumed only when at
            // least one point was read.
            if (numberCalibrationPoints > 0)
            {
                reader.ReadEndElement();
            }

            return true;
        }

        /// <summary>
        /// Reads one cable point: a frequency group and a calibration value group, each holding a
        /// value and a unit.
        /// </summary>
        private bool ReadCableCalibrationPoint(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces.ICable cable)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCableCalibrationPoint);

            // Frequency
            reader.ReadStartElement(LibraryBaseWriter.TagCableCPFrequency);
            double frequencyValue;
            // A frequency that does not parse as a double rejects the point and the load.
            if (!double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagCableCPFrequencyValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out frequencyValue))
            {
                return false;
            }
            ICombinedSIUnit frequencyUnit = GetCombinedSIUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagCableCPFrequencyUnit));
            reader.ReadEndElement();

            // CalValue
            reader.ReadStartElement(LibraryBaseWriter.TagCableCPCalValue);
            float calValueValue;
            // A calibration value that does not parse as a float rejects the point and the load.
            if (!float.TryParse(reader.ReadElementString(LibraryBaseWriter.TagCableCPCalValueValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out calValueValue))
            {
                return false;
            }
            // The calibration unit is a cable attenuation unit; empty text gives null.
            IUnitCableAttenuationFactor calValueUnit = GetAttenuationFactorUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagCableCPCalValueUnit));
            reader.ReadEndElement();

            reader.ReadEndElement();

            // The entry is created only after both groups and the point end tag were read, then
            // appended in file order.
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces.ICableCalibrationPointEntry item = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.CableCalibrationPointEntry(frequencyValue, frequencyUnit, calValueValue, calValueUnit);
            cable.CalibrationPoints.Add(item);

            return true;
        }

        #endregion

        #region Read External Device

        /// <summary>
        /// Reads the external device category, which may be absent from a file. A missing section
        /// counts as success, and loading goes on with measurement routines.
        /// </summary>
        private bool ReadExternalDevices(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            // ReadStartElement checks the element name before consuming anything beyond
            // whitespace. So when the section is missing, the reader still sits on the next
            // category's start tag.
            try
            {
                reader.ReadStartElement(LibraryBaseWriter.TagCategoryExternalDevice);
            }
            catch
            {
                // Any exception here, not only a missing element, is treated as an absent section
                // and reported as success.
                return true;
            }

            string externalDeviceCount = reader.ReadElementString(LibraryBaseWriter.TagNumberExternalDevices);

            // Same count handling as the other categories; non-numeric text throws and is caught
            // in ReadLibraryBase.
            for (int i = System.Convert.ToInt32(externalDeviceCount, LibraryBaseVersion1FormatProviders.NumberFormatProvider); i > 0; --i)
            {
                if (!ReadExternalDevice(reader, libraryBase))
                {
                    return false;
                }
            }

            reader.ReadEndElement();
            return true;
        }

        /// <summary>
        /// Builds one external device from its long name and type attributes and its header.
        /// </summary>
        private bool ReadExternalDevice(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.MoveToAttribute(LibraryBaseWriter.TagExternalDeviceLongname);
            string longName = reader.Value;

            reader.MoveToAttribute(LibraryBaseWriter.TagExternalDeviceType);
            string type = reader.Value;

            reader.ReadStartElement(LibraryBaseWriter.TagExternalDevice);

            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces.IExternalDevice externalDevice = null;

            // One type value selects the dedicated class. Every other value, including an
            // unrecognized one, falls back to the generic external device class instead of being
            // rejected.
            if (type == LibraryBaseWriter.ValueExternalDeviceTypeJalvanor)
            {
                externalDevice = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.JalvanorAutoHandle();
            }
            else
            {
                // unknown element not valid
                externalDevice = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.ExternalDevice();
            }

            // Marks the device's data as valid before header values are applied.
            externalDevice.IsDataValid = true;

            // cast for internal access
            IItemLongNameBaseInternal internalExternalDevice = externalDevice as IItemLongNameBaseInternal;
            // LongName is set through IItemLongNameBaseInternal; a device class lacking it throws,
            // which fails the load.
            if (internalExternalDevice == null)
            {
                throw new System.Exception("No ItemLongnameBaseInternal");
            }

            // set longname
            internalExternalDevice.LongName = longName;

            if (!ReadExternalDeviceHeader(reader, externalDevice))
            {
                return false;
            }
            
            reader.ReadEndElement();

            // The device is parsed in full regardless, but it is added only when the external
            // device category is activated.
            if (Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Categories.ExternalDeviceActivated)
            {
                libraryBase.ExternalDevices.Add(externalDevice);
            }
            return true;
        }

        /// <summary>
        /// Reads the external device header: identity fields, calibration date, device type and
        /// switchable flag. Then come two groups of values, an on group (frequency limits, MNOL,
        /// point count) and an off group with the same fields. After the header closes, the on
        /// table and then the off table follow.
        /// </summary>
        private bool ReadExternalDeviceHeader(XmlTextReader reader, 
                                              Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces.IExternalDevice item)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagExternalDeviceHeader);

            item.ShortName = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceShortname);
            item.Manufacturer = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceManufacturer);
            item.DeviceName = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceDeviceName);
            item.TypeNumber = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceTypeNumber);
            item.SerialNumber = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceSerialNumber);

            string calibrationDate = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceCalibrationDate);
            item.CalibrationDate = GetDateOutOfString(calibrationDate);
            
            // Device type and switchable are passed to the device as raw text; the device decides
            // whether the text is acceptable.
            string deviceType = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceDeviceType);
            if (!item.TrySetDeviceType(deviceType))
            {
                return false;
            }

            // Switchable
            string switchable= reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceSwitchable);
            if (!item.TrySetSwitchable(switchable))
            {
                return false;
            }
            
            // On
            // FrequencyMinimum
            string frequencyMinimum = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceFrequencyMinimum);
            // The on-state frequency limits are validated by the device; rejection fails the
            // device.
            if (!item.TrySetFrequencyMinimum(frequencyMinimum))
            {
                return false;
            }

            // FrequencyMaximum
            string frequencyMaximum = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceFrequencyMaximum);
            if (!item.TrySetFrequencyMaximum(frequencyMaximum))
            {
                return false;
            }

            float mnol;
            // The on-state MNOL must parse as a float and then be accepted by TrySetMNOL; either
            // failure rejects the device.
            if (!float.TryParse(reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceMNOL), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out mnol))
            {
                return false;
            }

            // Mnol
            if (!item.TrySetMNOL(mnol))
            {
                return false;
            }

            int numberCalibrationPoints;
            // The parse result is ignored, so unparsable text leaves the on-state count at 0 and
            // its table is read as empty.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceNumberCalibrationPoints), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberCalibrationPoints);

            // Off
            // FrequencyMinimum
            string frequencyMinimumOff = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceFrequencyMinimumOff);
            // The off-state limits are read after the on-state count and go through their own
            // setters.
            if (!item.TrySetFrequencyMinimumOff(frequencyMinimumOff))
            {
                return false;
            }

            // FrequencyMaximum
            string frequencyMaximumOff = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceFrequencyMaximumOff);
            if (!item.TrySetFrequencyMaximumOff(frequencyMaximumOff))
            {
                return false;
            }

            // The mnol variable is reused for the off-state value; the on-state value was already
            // handed to the device above.
            if (!float.TryParse(reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceMNOLOff), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out mnol))
            {
                return false;
            }

            // Mnol
            if (!item.TrySetMNOLOff(mnol))
            {
                return false;
            }

            int numberCalibrationPointsOff;
            // The parse result is ignored, so unparsable text leaves the off-state count at 0.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceNumberCalibrationPointsOff), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberCalibrationPointsOff);

            // Closes the header; both calibration tables follow it as siblings in the device
            // element.
            reader.ReadEndElement();

            // The on table is read first into CalibrationPoints, using its own tag and count.
            if (!ReadExternalDeviceCalibrationPoints(reader, LibraryBaseWriter.TagExternalDeviceCalibrationTable, item.CalibrationPoints, numberCalibrationPoints))
            {
                return false;
            }

            // The off table is read second into CalibrationPointsOff; the order must match the
            // file.
            if (!ReadExternalDeviceCalibrationPoints(reader, LibraryBaseWriter.TagExternalDeviceCalibrationTableOff, item.CalibrationPointsOff, numberCalibrationPointsOff))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads any external device calibration table. The tag and target collection are
        /// parameters, so the same code fills both the on and the off tables.
        /// </summary>
        private bool ReadExternalDeviceCalibrationPoints(XmlTextReader reader,
                                                         string aCalibrationTable,
                                                         Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces.IExternalDeviceCalibrationPointCollection aCalibrationPoints, 
                                                         int numberCalibrationPoints)
        {
            // The table tag passed in must match the next element, or ReadStartElement throws.
            reader.ReadStartElement(aCalibrationTable);

            for (int i = 0; i < numberCalibrationPoints; ++i)
            {
                if (!ReadExternalDeviceCalibrationPoint(reader, aCalibrationPoints))
                {
                    return false;
                }
            }

            // As with the other tables, an empty element has no end node, so the end tag is read
            // only when the count is above 0.
            if (numberCalibrationPoints > 0)
            {
                reader.ReadEndElement();
            }

            return true;
        }

        /// <summary>
        /// Reads one external device point into the given collection, with the same
        /// frequency-then-calibration-value layout as the cable points.
        /// </summary>
        private bool ReadExternalDeviceCalibrationPoint(XmlTextReader reader, 
                                                        Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces.IExternalDeviceCalibrationPointCollection aExternalDeviceCalibrationPoints)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagExternalDeviceCalibrationPoint);

            // Frequency
            reader.ReadStartElement(LibraryBaseWriter.TagExternalDeviceCPFrequency);
            double frequencyValue;
            // A frequency that does not parse as a double rejects the point and the load.
            if (!double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceCPFrequencyValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out frequencyValue))
            {
                return false;
            }
            ICombinedSIUnit frequencyUnit = GetCombinedSIUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceCPFrequencyUnit));
            reader.ReadEndElement();

            // CalValue
            reader.ReadStartElement(LibraryBaseWriter.TagExternalDeviceCPCalValue);
            float calValueValue;
            // A calibration value that does not parse as a float rejects the point and the load.
            if (!float.TryParse(reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceCPCalValueValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out calValueValue))
            {
                return false;
            }

            IUnitExternalDeviceAttenuationFactor calValueUnit;
            string unitString = reader.ReadElementString(LibraryBaseWriter.TagExternalDeviceCPCalValueUnit);
            // Empty unit text gives a null unit, matching the other unit helpers; the lookup is
            // written inline here for the external device attenuation unit.
            if(string.IsNullOrEmpty(unitString))
            {
                calValueUnit = null;
            }
            else
            {
                calValueUnit = Utilities.Units.UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnitFromString(unitString);
            }

            reader.ReadEndElement();

            // Closes the point element after the calibration value group has been closed.
            reader.ReadEndElement();

            // The entry is appended in file order to whichever collection, on or off, the caller
            // passed.
            IExternalDeviceCalibrationPointEntry item = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.ExternalDeviceCalibrationPointEntry(frequencyValue, frequencyUnit, calValueValue, calValueUnit);
            aExternalDeviceCalibrationPoints.Add(item);
            return true;
        }

        #endregion

        #region Read Measurement Routine

        /// <summary>
        /// Reads the measurement routine category: a count element, that many routine elements,
        /// then the category end tag.
        /// </summary>
        private bool ReadMeasurementRoutines(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCategoryMeasurementRoutine);

            string measurementRoutineCount = reader.ReadElementString(LibraryBaseWriter.TagNumberMeasurementRoutines);

            // Same count handling as the other categories: "4" reads four routines, zero reads
            // none, and non-numeric text throws.
            for (int i = System.Convert.ToInt32(measurementRoutineCount, LibraryBaseVersion1FormatProviders.NumberFormatProvider); i > 0; --i)
            {
                if (!ReadMeasurementRoutine(reader, libraryBase))
                {
                    return false;
                }
            }

            reader.ReadEndElement();
            return true;
        }

        /// <summary>
        /// Builds one measurement routine. Routines carry only a long name attribute and no type,
        /// so a single concrete class is always used.
        /// </summary>
        private bool ReadMeasurementRoutine(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            // The long name attribute is read before ReadStartElement moves past the start tag.
            reader.MoveToAttribute(LibraryBaseWriter.TagMeasurementRoutineLongname);
            string longName = reader.Value;

            reader.ReadStartElement(LibraryBaseWriter.TagMeasurementRoutine);
            
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine item = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.MeasurementRoutine();

            // cast for internal access
            IItemLongNameBaseInternal internalMeasurementRoutine = item as IItemLongNameBaseInternal;
            // LongName is set through IItemLongNameBaseInternal; a routine lacking it throws,
            // which fails the load.
            if (internalMeasurementRoutine == null)
            {
                throw new System.Exception("No ItemLongnameBaseInternal");
            }

            // set longname
            internalMeasurementRoutine.LongName = longName;

            if (!ReadMeasurementRoutineHeader(reader, item))
            {
                return false;
            }

            reader.ReadEndElement();

            // The routine is parsed in full regardless, but it is added only when the measurement
            // routine category is activated.
            if (Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Categories.MeasurementRoutineActivated)
            {
                libraryBase.MeasurementRoutines.Add(item);
            }
            return true;
        }

        /// <summary>
        /// The routine header holds only the number of sequence entries; the sequence table follows
        /// it as a sibling.
        /// </summary>
        private bool ReadMeasurementRoutineHeader(XmlTextReader reader, 
                                                  Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine item)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagMeasurementRoutineeHeader);
            
            // NumberMeasureSequenceEntries
            int numberSequenceEntries;
            // The parse result is ignored, so unparsable text leaves the count at 0 and the
            // sequence table is read as empty.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagMeasurementRoutineNumberSequenceEntries), 
                LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberSequenceEntries);

            reader.ReadEndElement();

            if (!ReadMeasurementSequenceEntries(reader, item, numberSequenceEntries))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the setup sequence table, consuming exactly numberSequenceEntries entries in file
        /// order.
        /// </summary>
        private bool ReadMeasurementSequenceEntries(XmlTextReader reader, 
                                                    Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine item, 
                                                    int numberSequenceEntries)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagMeasurementRoutineSetupSequenceTable);

            for (int i = 0; i < numberSequenceEntries; ++i)
            {
                if (!ReadMeasurementSequenceEntry(reader, item))
                {
                    return false;
                }
            }

            // An empty table element has no end node, so the end tag is read only when entries
            // were read.
            if (numberSequenceEntries > 0)
            {
                reader.ReadEndElement();
            }

            return true;
        }

        /// <summary>
        /// Reads one sequence entry in a fixed order: setup name, storing condition, auto-next
        /// step, measure time, number of runs and auto-next text.
        /// </summary>
        private bool ReadMeasurementSequenceEntry(XmlTextReader reader, 
                                                  Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine routine)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagMeasurementRoutineSetupSequenceEntry);

            // SetupName
            string setupName = reader.ReadElementString(LibraryBaseWriter.TagMeasurementRoutineSESetupName);

            // StoringCondition
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.StoringConditions storingCondition = GetStoringConditionOutOfString(
                reader.ReadElementString(LibraryBaseWriter.TagMeasurementRoutineSEStoringCondition));

            // AutoNextStep
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.AutoNextSteps autoNextStep = GetAutoNextStepOutOfString(
                reader.ReadElementString(LibraryBaseWriter.TagMeasurementRoutineSEAutoNextStep));

            // MeasureTime
            long measureTime;
            // Measure time must parse as a long with the shared style and provider; failure
            // rejects the entry and the load.
            if (!long.TryParse(reader.ReadElementString(LibraryBaseWriter.TagMeasurementRoutineSEMeasureTime), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out measureTime))
            {
                return false;
            }

            // Number of Runs
            long numberOfRuns;
            // The number of runs must parse as a long as well; failure rejects the entry and the
            // load.
            if (!long.TryParse(reader.ReadElementString(LibraryBaseWriter.TagMeasurementRoutineSENumberOfRuns), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberOfRuns))
            {
                return false;
            }

            // AutoNextSequenceText
            string autoNextText = reader.ReadElementString(LibraryBaseWriter.TagMeasurementRoutineSEText);

            // Closes the entry element before the entry object is built, so a rejected value never
            // adds a partial entry.
            reader.ReadEndElement();

            // The entry is appended to the routine's sequence list in file order.
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.ISetupSequenceEntry setupEntry = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.SetupSequenceEntry(setupName, storingCondition, autoNextStep, measureTime, numberOfRuns, autoNextText);
            routine.SetupSequences.Add(setupEntry);

            return true;
        }
        #endregion

        #region Read Service Table

        /// <summary>
        /// Reads the service table category: a count element, that many service tables, then the
        /// category end tag.
        /// </summary>
        private bool ReadServiceTables(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCategoryServiceTable);

            string serviceTableCount = reader.ReadElementString(LibraryBaseWriter.TagNumberServiceTables);

            // Same count handling as the other categories; non-numeric text throws and is caught
            // in ReadLibraryBase.
            for (int i = System.Convert.ToInt32(serviceTableCount, LibraryBaseVersion1FormatProviders.NumberFormatProvider); i > 0; --i)
            {
                if (!ReadServiceTable(reader, libraryBase))
                {
                    return false;
                }
            }

            reader.ReadEndElement();
            return true;
        }

        /// <summary>
        /// Builds one service table from its long name attribute and its header. Service tables
        /// have no type attribute, so a single concrete class is used.
        /// </summary>
        private bool ReadServiceTable(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.MoveToAttribute(LibraryBaseWriter.TagServiceTableLongname);
            string longName = reader.Value;

            reader.ReadStartElement(LibraryBaseWriter.TagServiceTable);
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces.IServiceTable item = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.ServiceTable();
            // Marks the table's data as valid before header values are applied.
            item.IsDataValid = true;

            // cast for internal access
            IItemLongNameBaseInternal internalServiceTable = item as IItemLongNameBaseInternal;
            // LongName is set through IItemLongNameBaseInternal; a table lacking it throws, which
            // fails the load.
            if (internalServiceTable == null)
            {
                throw new System.Exception("No ItemLongnameBaseInternal");
            }

            // set longname
            internalServiceTable.LongName = longName;

            if (!ReadServiceTableHeader(reader, item))
            {
                return false;
            }

            reader.ReadEndElement();

            // The table is parsed in full regardless, but it is added only when the service table
            // category is activated.
            if (Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Categories.ServicetableActivated)
            {
                libraryBase.ServiceTables.Add(item);
            }
            return true;
        }

        /// <summary>
        /// The header holds the short name and the number of services; the entry table follows
        /// after the header closes.
        /// </summary>
        private bool ReadServiceTableHeader(XmlTextReader reader, 
                                            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces.IServiceTable item)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagServiceTableHeader);

            item.ShortName = reader.ReadElementString(LibraryBaseWriter.TagServiceTableShortname);

            // NumberServices
            int numberServices;
            // The parse result is ignored, so unparsable text leaves the count at 0 and the entry
            // table is read as empty.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagServiceTableNumberServices), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberServices);
            reader.ReadEndElement();

            if (!ReadServiceTableEntries(reader, item, numberServices))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the service entry table, consuming as many entries as the count parameter says.
        /// </summary>
        private bool ReadServiceTableEntries(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces.IServiceTable item, int numberCalibrationPoints)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagServiceTableEntryTable);

            for (int i = 0; i < numberCalibrationPoints; ++i)
            {
                if (!ReadServiceTableEntry(reader, item))
                {
                    return false;
                }
            }

            // An empty table element has no end node, so the end tag is read only when entries
            // were read.
            if (numberCalibrationPoints > 0)
            {
                reader.ReadEndElement();
            }

            return true;
        }

        /// <summary>
        /// Reads one service entry. The low and high frequencies each sit in their own group, while
        /// the RBW value, RBW unit, RBW set mode and service name are plain sibling elements.
        /// </summary>
        private bool ReadServiceTableEntry(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces.IServiceTable serviceTable)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagServiceTableEntry);

            // ServiceFrequencyLow
            reader.ReadStartElement(LibraryBaseWriter.TagServiceTableEntryServiceFrequencyLow);
            double valueFrequencyLow;
            // The low frequency must parse as a double; failure rejects the entry and the load.
            if (!double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagServiceTableEntryServiceFrequencyLowValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out valueFrequencyLow))
            {
                return false;
            }
            ICombinedSIUnit unitFrequencyLow = GetCombinedSIUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagServiceTableEntryServiceFrequencyLowUnit));
            reader.ReadEndElement();

            // ServiceFrequencyHigh
            reader.ReadStartElement(LibraryBaseWriter.TagServiceTableEntryServiceFrequencyHigh);
            double valueFrequencyHigh;
            // The high frequency must parse as a double; failure rejects the entry and the load.
            if (!double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagServiceTableEntryServiceFrequencyHighValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out valueFrequencyHigh))
            {
                return false;
            }
            ICombinedSIUnit unitFrequencyHigh = GetCombinedSIUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagServiceTableEntryServiceFrequencyHighUnit));
            reader.ReadEndElement();

            // ServiceRBW
            double valueRBW;
            // The RBW value sits directly in the entry element, not in a group, so no extra start
            // or end tag is read around it.
            if (!double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagServiceTableEntryServiceRBW), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out valueRBW))
            {
                return false;
            }

            // Empty RBW unit text gives a null unit, as with the other unit helpers.
            ICombinedSIUnit unitRBW = GetCombinedSIUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagServiceTableEntryServiceRBWUnit));
            // The set mode is parsed by enum name; unknown text throws and fails the load.
            RbwSetMode setModeRBW = GetRbwSetModeOutOfString(reader.ReadElementString(LibraryBaseWriter.TagServiceTableEntryServiceRBWSetMode));

            // ServiceName
            string serviceName = reader.ReadElementString(LibraryBaseWriter.TagServiceTableEntryServiceName);

            // Closes the entry element after the service name, before the entry object is built.
            reader.ReadEndElement();

            // The entry is appended to the table's service list in file order.
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces.IServiceTableEntry serviceTableEntry = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.ServiceTableEntry(valueFrequencyLow, unitFrequencyLow, valueFrequencyHigh, unitFrequencyHigh, valueRBW, unitRBW, serviceName, setModeRBW);
            serviceTable.Services.Add(serviceTableEntry);

            return true;
        }

        #endregion

        #region Read Setup

        /// <summary>
        /// Reads the setup category: a count element, that many setup elements, then the category
        /// end tag.
        /// </summary>
        private bool ReadSetups(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCategorySetup);

            string setupCount = reader.ReadElementString(LibraryBaseWriter.TagNumberSetups);

            // Same count handling as the other categories; non-numeric text throws and is caught
            // in ReadLibraryBase.
            for (int i = System.Convert.ToInt32(setupCount, LibraryBaseVersion1FormatProviders.NumberFormatProvider); i > 0; --i)
            {
                if (!ReadSetup(reader, libraryBase))
                {
                    return false;
                }
            }

            reader.ReadEndElement();
            return true;
        }

        /// <summary>
        /// Builds one setup. Unlike the other items, the concrete setup object comes from
        /// SetupFactory, based on the stored content.
        /// </summary>
        private bool ReadSetup(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            // The long name attribute is read before ReadStartElement moves past the start tag. It
            // is passed on to ReadSetupHeader.
            reader.MoveToAttribute(LibraryBaseWriter.TagSetupLongname);
            string longName = reader.Value;

            reader.ReadStartElement(LibraryBaseWriter.TagSetup);
            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces.ISetup setup;
            // ReadSetupHeader creates the setup through its out parameter, so the setup object
            // exists only after this call.
            if (!ReadSetupHeader(reader, longName, out setup))
            {
                return false;
            }

            // IsDataValid is set after the setup has been created from its content.
            setup.IsDataValid = true;

            reader.ReadEndElement();

            // The setup is parsed in full regardless, but it is added only when the setup category
            // is activated.
            if (Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Categories.SetupActivated)
            {
                libraryBase.Setups.Add(setup);
            }
            return true;
        }

        /// <summary>
        /// The header holds a single element with the setup's content as text. This method always
        /// returns true, so a setup can only fail the load through an exception.
        /// </summary>
        private bool ReadSetupHeader(XmlTextReader reader, string longname, out Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces.ISetup setup)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagSetupHeader);

            // The whole content is read as one text value; ReadElementString throws if that
            // element contains child elements.
            string setupContents = reader.ReadElementString(LibraryBaseWriter.TagSetupIniContent);

            reader.ReadEndElement();

            // SetupFactory.GetSetup picks and fills the concrete setup from the content text read
            // above.
            setup = Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.SetupFactory.GetSetup(setupContents);

            return true;
        }

        #endregion

        #region Read Standard

        /// <summary>
        /// Reads the standard category: a count element, that many standard elements, then the
        /// category end tag.
        /// </summary>
        private bool ReadStandards(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagCategoryStandard);

            string standardCount = reader.ReadElementString(LibraryBaseWriter.TagNumberStandards);

            // Same count handling as the other categories; non-numeric text throws and is caught
            // in ReadLibraryBase.
            for (int i = System.Convert.ToInt32(standardCount, LibraryBaseVersion1FormatProviders.NumberFormatProvider); i > 0; --i)
            {
                if (!ReadStandard(reader, libraryBase))
                {
                    return false;
                }
            }

            reader.ReadEndElement();
            return true;
        }

        /// <summary>
        /// Builds one standard from its long name and type attributes and its header. An unknown
        /// type or a rejected header returns false.
        /// </summary>
        private bool ReadStandard(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.ILibraryBase libraryBase)
        {
            reader.MoveToAttribute(LibraryBaseWriter.TagStandardLongname);
            string longName = reader.Value;

            reader.MoveToAttribute(LibraryBaseWriter.TagStandardType);
            string type = reader.Value;

            reader.ReadStartElement(LibraryBaseWriter.TagStandard);

            Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces.IStandard standard = null;

            // Two standard types are recognized, a user type and a built-in type.
            if (type == LibraryBaseWriter.ValueStandardTypeUser)
            {
                standard = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.UserStandard();
            }
            else if (type == LibraryBaseWriter.ValueStandardTypeJalvanor)
            {
                standard = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.JalvanorStandard();
            }
            else
            {
                // Any other type value aborts the whole load.
                return false;
            }

            // Marks the standard's data as valid before header values are applied.
            standard.IsDataValid = true;

            // cast for internal access
            IItemLongNameBaseInternal internalStandard = standard as IItemLongNameBaseInternal;
            // LongName is set through IItemLongNameBaseInternal; a standard lacking it throws,
            // which fails the load.
            if (internalStandard == null)
            {
                throw new System.Exception("No ItemLongnameBaseInternal");
            }

            // set longname
            internalStandard.LongName = longName;

            if (!ReadStandardHeader(reader, standard))
            {
                return false;
            }

            reader.ReadEndElement();

            // The standard is parsed in full regardless, but it is added only when the standard
            // category is activated.
            if (Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Categories.StandardActivated)
            {
                libraryBase.Standards.Add(standard);
            }
            return true;
        }

        /// <summary>
        /// The header holds the short name and the E- and H-field point counts. After the header
        /// closes, the E-field table and then the H-field table follow.
        /// </summary>
        private bool ReadStandardHeader(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces.IStandard item)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagStandardHeader);
            // The standard validates the short name itself; rejection fails the standard and the
            // load.
            if (!item.TrySetShortName(reader.ReadElementString(LibraryBaseWriter.TagStandardShortname)))
            {
                return false;
            }

            // NumberEFieldPoints
            int numberEFieldPoints;
            // The parse result is ignored, so unparsable text leaves the E-field count at 0.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagStandardNumberEFieldPoints), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberEFieldPoints);
            
            // NumberHFieldPoints
            int numberHFieldPoints;
            // The parse result is ignored here too, so unparsable text leaves the H-field count at
            // 0.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagStandardNumberHFieldPoints), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out numberHFieldPoints);
            
            reader.ReadEndElement();

            // The E-field table must come before the H-field table in the file.
            if (!ReadEFieldPoints(reader, item, numberEFieldPoints))
            {
                return false;
            }

            if (!ReadHFieldPoints(reader, item, numberHFieldPoints))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the E-field table: a start frequency value and unit, then the field points, then
        /// the table end tag.
        /// </summary>
        private bool ReadEFieldPoints(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces.IStandard item, int numberEFieldPoints)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagStandardEFieldTable);

            double value;
            // The parse result is ignored, so unparsable start frequency text becomes 0.
            double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagStandardEFieldStartFrequency), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out value);
            string unitString = reader.ReadElementString(LibraryBaseWriter.TagStandardEFieldStartFrequencyUnit);
            
            Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit unit = null;

            // Empty unit text gives a null unit, which is passed on as is to ChangeStartFrequency.
            unit = GetCombinedSIUnitOutOfString(unitString);

          
            // The start frequency is applied before any points are added to the E-field
            // collection.
            item.EField.ChangeStartFrequency(value, unit);

            // Each point is appended to the E-field collection; the first rejected point stops the
            // loop.
            for (int i = 0; i < numberEFieldPoints; ++i)
            {
                if (!ReadFieldPoint(reader, item.EField))
                {
                    return false;
                }
            }

            // The end tag is always read here. The table always holds the start frequency
            // elements, so it is never an empty element, even with zero points.
            reader.ReadEndElement();
            
            return true;
        }

        /// <summary>
        /// Reads the H-field table with the same layout as the E-field table, filling the
        /// standard's H-field collection.
        /// </summary>
        private bool ReadHFieldPoints(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces.IStandard item, int numberHFieldPoints)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagStandardHFieldTable);

            double value;
            // The parse result is ignored, so unparsable start frequency text becomes 0.
            double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagStandardHFieldStartFrequency), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out value);
            string unitString = reader.ReadElementString(LibraryBaseWriter.TagStandardHFieldStartFrequencyUnit);

            Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces.ICombinedSIUnit unit = GetCombinedSIUnitOutOfString(unitString);
           
            // The start frequency is applied before any points are added to the H-field
            // collection.
            item.HField.ChangeStartFrequency(value, unit);
            
            for (int i = 0; i < numberHFieldPoints; ++i)
            {
                if (!ReadFieldPoint(reader, item.HField))
                {
                    return false;
                }
            }

            // Read unconditionally for the same reason as in the E-field table: the start
            // frequency elements keep the table non-empty.
            reader.ReadEndElement();

            return true;
        }

        /// <summary>
        /// Reads one field point into the given collection. It holds a level group (value and
        /// unit), a stop frequency group (value and unit), a formula number and a formula factor.
        /// </summary>
        private bool ReadFieldPoint(XmlTextReader reader, Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces.IFieldPointEntryCollection collection)
        {
            reader.ReadStartElement(LibraryBaseWriter.TagStandardFieldPointEntry);

            // ValueForFrequenyRange
            reader.ReadStartElement(LibraryBaseWriter.TagStandardPEValueForFrequencyRange);
            double valueValueForFrequenyRange;
            // The level value must parse as a double; failure rejects the point and the load.
            if (!double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagStandardPEValueForFrequencyRangeValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out valueValueForFrequenyRange))
            {
                return false;
            }
            // The level unit comes from the level unit helper; empty text gives null.
            ILevelUnit unitValueForFrequenyRange = GetLevelUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagStandardPEValueForFrequencyRangeUnit));
            reader.ReadEndElement();

            // StopFrequenyRange
            reader.ReadStartElement(LibraryBaseWriter.TagStandardPEStopFrequency);
            
            double StopFrequenyRangeValue;
            // The stop frequency must parse as a double; failure rejects the point and the load.
            if (!double.TryParse(reader.ReadElementString(LibraryBaseWriter.TagStandardPEStopFrequencyValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out StopFrequenyRangeValue))
            {
                return false;
            }
            
            ICombinedSIUnit StopFrequencyRangeUnit = GetCombinedSIUnitOutOfString(reader.ReadElementString(LibraryBaseWriter.TagStandardPEStopFrequencyUnit));

            reader.ReadEndElement();

            // Formula
            int formulaValue;
            // The parse result is ignored, so unparsable formula text becomes 0 before it is
            // mapped.
            int.TryParse(reader.ReadElementString(LibraryBaseWriter.TagStandardPEFormula), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out formulaValue);
            // The mapping from the stored integer to a FieldFrequencyFormula lives on
            // LibraryBaseWriter.
            FieldFrequencyFormula formula = LibraryBaseWriter.GetFormulaFromValue(formulaValue);
            
            float formulaFactor;
            // The parse result is ignored, so unparsable factor text becomes 0.
            float.TryParse(reader.ReadElementString(LibraryBaseWriter.TagStandardPEFormulaValue), LibraryBaseVersion1FormatProviders.NumberStyle, LibraryBaseVersion1FormatProviders.NumberFormatProvider, out formulaFactor);

            // Closes the point element before the entry object is built, so a rejected value never
            // adds a partial point.
            reader.ReadEndElement();

            // The entry is built from the parsed values and then appended to the E- or H-field
            // collection the caller passed, in file order.
            IFieldPointEntry item = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.FieldPointEntry(StopFrequenyRangeValue, StopFrequencyRangeUnit, StopFrequenyRangeValue, StopFrequencyRangeUnit, valueValueForFrequenyRange, unitValueForFrequenyRange, formula, formulaFactor);
            collection.Add(item);
            return true;
        }
        #endregion
    }
}
