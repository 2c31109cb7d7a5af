using System.ComponentModel;
using System.Configuration;

using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Properties
{
    /// <summary>
    /// The user settings of the object model (the per-user user.config). SRMUserSettings wraps
    /// them; Save, Reload and Upgrade come from ApplicationSettingsBase.
    /// </summary>
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings _defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The one shared instance.
        /// </summary>
        public static Settings Default
        {
            get { return _defaultInstance; }
        }

        /// <summary>
        /// Mono writes a setting whose value was never read or set as an empty value, which reads
        /// back as "" in place of the default. Each value is set to itself before saving, so the
        /// value itself is written.
        /// </summary>
        protected override void OnSettingsSaving(object sender, CancelEventArgs e)
        {
            foreach (SettingsPropertyValue value in PropertyValues)
            {
                value.PropertyValue = value.PropertyValue;
            }
            base.OnSettingsSaving(sender, e);
        }

        /// <summary>
        /// Set until the settings of a former version have been taken over by Upgrade.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool CallUpgrade
        {
            get { return (bool)this["CallUpgrade"]; }
            set { this["CallUpgrade"] = value; }
        }

        /// <summary>
        /// The language the user selected.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("English")]
        public string SelectedLanguage
        {
            get { return (string)this["SelectedLanguage"]; }
            set { this["SelectedLanguage"] = value; }
        }

        /// <summary>
        /// The column separator for CSV files.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Semicolon")]
        public ColumnSeperator SelectedCsvColumnSeperator
        {
            get { return (ColumnSeperator)this["SelectedCsvColumnSeperator"]; }
            set { this["SelectedCsvColumnSeperator"] = value; }
        }

        /// <summary>
        /// The decimal separator for CSV files.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Comma")]
        public DecimalSeperator SelectedCsvDecimalSeperator
        {
            get { return (DecimalSeperator)this["SelectedCsvDecimalSeperator"]; }
            set { this["SelectedCsvDecimalSeperator"] = value; }
        }

        /// <summary>
        /// The order in which date fields are shown.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("DayMonthYear")]
        public SRMDateFormat SelectedDateFormat
        {
            get { return (SRMDateFormat)this["SelectedDateFormat"]; }
            set { this["SelectedDateFormat"] = value; }
        }

        /// <summary>
        /// 12-hour or 24-hour time display.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("TwentyFourHours")]
        public TimeFormat SelectedTimeFormat
        {
            get { return (TimeFormat)this["SelectedTimeFormat"]; }
            set { this["SelectedTimeFormat"] = value; }
        }

        /// <summary>
        /// The display format for GPS coordinates.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("DMS")]
        public GPSFormat SelectedGpsFormat
        {
            get { return (GPSFormat)this["SelectedGpsFormat"]; }
            set { this["SelectedGpsFormat"] = value; }
        }

        /// <summary>
        /// The unit used to show GPS altitude.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Meter")]
        public GPSAltitude SelectedGpsAltitude
        {
            get { return (GPSAltitude)this["SelectedGpsAltitude"]; }
            set { this["SelectedGpsAltitude"] = value; }
        }

        /// <summary>
        /// Whether site data is filled in from the site file.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoFillSiteData
        {
            get { return (bool)this["AutoFillSiteData"]; }
            set { this["AutoFillSiteData"] = value; }
        }

        /// <summary>
        /// Radius in meters within which a known site counts as the place of a measurement.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("100")]
        public double GpsSearchRadius
        {
            get { return (double)this["GpsSearchRadius"]; }
            set { this["GpsSearchRadius"] = value; }
        }

        /// <summary>
        /// Full path of the site data file.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SiteDataFileFullPath
        {
            get { return (string)this["SiteDataFileFullPath"]; }
            set { this["SiteDataFileFullPath"] = value; }
        }

        /// <summary>
        /// The map service used last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedMapService
        {
            get { return (string)this["LastUsedMapService"]; }
            set { this["LastUsedMapService"] = value; }
        }

        /// <summary>
        /// Report option: device information.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportDeviceInfo
        {
            get { return (bool)this["ReportDeviceInfo"]; }
            set { this["ReportDeviceInfo"] = value; }
        }

        /// <summary>
        /// Report option: calibration due date.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportCalibrationDueDate
        {
            get { return (bool)this["ReportCalibrationDueDate"]; }
            set { this["ReportCalibrationDueDate"] = value; }
        }

        /// <summary>
        /// Report option: GPS coordinates and location.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportGpsCoordinatesLocation
        {
            get { return (bool)this["ReportGpsCoordinatesLocation"]; }
            set { this["ReportGpsCoordinatesLocation"] = value; }
        }

        /// <summary>
        /// Report option: comment.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportComment
        {
            get { return (bool)this["ReportComment"]; }
            set { this["ReportComment"] = value; }
        }

        /// <summary>
        /// Report option: table with values.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportTableWithValues
        {
            get { return (bool)this["ReportTableWithValues"]; }
            set { this["ReportTableWithValues"] = value; }
        }

        /// <summary>
        /// Report option: graph.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportGraph
        {
            get { return (bool)this["ReportGraph"]; }
            set { this["ReportGraph"] = value; }
        }

        /// <summary>
        /// Report option: images.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportImages
        {
            get { return (bool)this["ReportImages"]; }
            set { this["ReportImages"] = value; }
        }

        /// <summary>
        /// Report option: measurement parameters.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ReportMeasurementParameters
        {
            get { return (bool)this["ReportMeasurementParameters"]; }
            set { this["ReportMeasurementParameters"] = value; }
        }

        /// <summary>
        /// The logo file shown in reports.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ReportLogoFile
        {
            get { return (string)this["ReportLogoFile"]; }
            set { this["ReportLogoFile"] = value; }
        }

        /// <summary>
        /// The order of the report parts.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ReportOrder
        {
            get { return (string)this["ReportOrder"]; }
            set { this["ReportOrder"] = value; }
        }

        /// <summary>
        /// The report parts the user selected.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ReportSelectedItems
        {
            get { return (string)this["ReportSelectedItems"]; }
            set { this["ReportSelectedItems"] = value; }
        }

        /// <summary>
        /// File name of the library used as fallback.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("DemoLibraryRel1.nralib")]
        public string DefaultFallbackLibrary
        {
            get { return (string)this["DefaultFallbackLibrary"]; }
            set { this["DefaultFallbackLibrary"] = value; }
        }

        /// <summary>
        /// File name of the database used as fallback.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Demo.srmdb")]
        public string DefaultFallbackDatabase
        {
            get { return (string)this["DefaultFallbackDatabase"]; }
            set { this["DefaultFallbackDatabase"] = value; }
        }

        /// <summary>
        /// File name of the configuration used as fallback.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("DemoConfigurationRel1.nracfg")]
        public string DefaultFallbackConfiguration
        {
            get { return (string)this["DefaultFallbackConfiguration"]; }
            set { this["DefaultFallbackConfiguration"] = value; }
        }

        /// <summary>
        /// Folder, below the program folder, that holds the fallback files.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Demo")]
        public string DefaultFallbackFolder
        {
            get { return (string)this["DefaultFallbackFolder"]; }
            set { this["DefaultFallbackFolder"] = value; }
        }

        /// <summary>
        /// The directory in which the user last opened a database.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<DummyPath>")]
        public string SelectedDatabaseDirectory
        {
            get { return (string)this["SelectedDatabaseDirectory"]; }
            set { this["SelectedDatabaseDirectory"] = value; }
        }

        /// <summary>
        /// The directory in which the user last opened a configuration or library.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<DummyPath>")]
        public string SelectedConfigurationLibraryDirectory
        {
            get { return (string)this["SelectedConfigurationLibraryDirectory"]; }
            set { this["SelectedConfigurationLibraryDirectory"] = value; }
        }

        /// <summary>
        /// The directory for exported files.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<DummyPath>")]
        public string SelectedFileExportDirectory
        {
            get { return (string)this["SelectedFileExportDirectory"]; }
            set { this["SelectedFileExportDirectory"] = value; }
        }

        /// <summary>
        /// The directory for imported files.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<DummyPath>")]
        public string SelectedFileImportDirectory
        {
            get { return (string)this["SelectedFileImportDirectory"]; }
            set { this["SelectedFileImportDirectory"] = value; }
        }

        /// <summary>
        /// The directory for reports.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("<DummyPath>")]
        public string SelectedFileReportDirectory
        {
            get { return (string)this["SelectedFileReportDirectory"]; }
            set { this["SelectedFileReportDirectory"] = value; }
        }

        /// <summary>
        /// Whether the user is reminded of the calibration due date.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DoRemindForCalibration
        {
            get { return (bool)this["DoRemindForCalibration"]; }
            set { this["DoRemindForCalibration"] = value; }
        }

        /// <summary>
        /// Whether the program connects to the device at start.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DoAutomaticConnectAtProgrammstart
        {
            get { return (bool)this["DoAutomaticConnectAtProgrammstart"]; }
            set { this["DoAutomaticConnectAtProgrammstart"] = value; }
        }

        /// <summary>
        /// How many days before the calibration due date the reminder starts.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public int DaysBeforeDueDate
        {
            get { return (int)this["DaysBeforeDueDate"]; }
            set { this["DaysBeforeDueDate"] = value; }
        }

        /// <summary>
        /// Whether the device date and time are checked on connecting.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool DoCheckDateTime
        {
            get { return (bool)this["DoCheckDateTime"]; }
            set { this["DoCheckDateTime"] = value; }
        }

        /// <summary>
        /// Whether a wrong device date and time is corrected without asking.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DoCorrectDateTimeAutomatic
        {
            get { return (bool)this["DoCorrectDateTimeAutomatic"]; }
            set { this["DoCorrectDateTimeAutomatic"] = value; }
        }

        /// <summary>
        /// The library file used last. At first the demo library: a path starting with "." is
        /// relative to the program folder, and the project manager copies that file into the
        /// user's data folder and loads the copy.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("./Demo/DemoLibraryRel1.nralib")]
        public string LastUsedLibrary
        {
            get { return (string)this["LastUsedLibrary"]; }
            set { this["LastUsedLibrary"] = value; }
        }

        /// <summary>
        /// The configuration file used last. At first the demo configuration, "."-relative as for
        /// the library.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("./Demo/DemoConfigurationRel1.nracfg")]
        public string LastUsedConfiguration
        {
            get { return (string)this["LastUsedConfiguration"]; }
            set { this["LastUsedConfiguration"] = value; }
        }

        /// <summary>
        /// The database used last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedDatabase
        {
            get { return (string)this["LastUsedDatabase"]; }
            set { this["LastUsedDatabase"] = value; }
        }

        /// <summary>
        /// The COM port used last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedComPort
        {
            get { return (string)this["LastUsedComPort"]; }
            set { this["LastUsedComPort"] = value; }
        }

        /// <summary>
        /// Index of the communication interface used last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int LastUsedComInterfaceIndex
        {
            get { return (int)this["LastUsedComInterfaceIndex"]; }
            set { this["LastUsedComInterfaceIndex"] = value; }
        }

        /// <summary>
        /// The port on which the auto scan found the device last.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastUsedAutoScanPortName
        {
            get { return (string)this["LastUsedAutoScanPortName"]; }
            set { this["LastUsedAutoScanPortName"] = value; }
        }

        /// <summary>
        /// Import wizard: where imported items go.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Library")]
        public ImportDestination ImportWizardDestination
        {
            get { return (ImportDestination)this["ImportWizardDestination"]; }
            set { this["ImportWizardDestination"] = value; }
        }

        /// <summary>
        /// Import wizard: the item type to import.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Antenna")]
        public ImportItemType ImportWizardItemType
        {
            get { return (ImportItemType)this["ImportWizardItemType"]; }
            set { this["ImportWizardItemType"] = value; }
        }

        /// <summary>
        /// Import wizard: the column separator.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Semicolon")]
        public ColumnSeperator ImportWizardColumnSeperator
        {
            get { return (ColumnSeperator)this["ImportWizardColumnSeperator"]; }
            set { this["ImportWizardColumnSeperator"] = value; }
        }

        /// <summary>
        /// Import wizard: the decimal separator.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("Comma")]
        public DecimalSeperator ImportWizardDecimalSeperator
        {
            get { return (DecimalSeperator)this["ImportWizardDecimalSeperator"]; }
            set { this["ImportWizardDecimalSeperator"] = value; }
        }
    }
}
