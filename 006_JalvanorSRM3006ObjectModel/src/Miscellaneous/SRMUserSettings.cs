using System;
using System.Configuration;
using System.Windows.Forms;

using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Properties;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    /// <summary>
    /// Implements settings for the SRM3006 user
    /// </summary>
    [Serializable]
    public class SRMUserSettings : ItemBase, ISRMUserSettings
    {
        #region Informally implemented events

        //The event is marked with NonSerializedAttribute, so the event information will not be serialized when this class is serialized. 
        //Please note that like all other .NET events this event is multicast, and under normal circumstances, all the listeners will be invoked in the order they registered. 
        //But when the class with the publisher is serialized, this invocation object is invalidated. 
        //After the publisher class is deserialized, the event revives and the invoker list gets rebuilt. The event is completely cleared. 
        //The list may be in a different order than the original one, which indicates that the deserialized event may not function correctly. 
        //So before you serialize a class with the publisher, you should use theGetInvocationList method to serialize all or some of the listeners into an array, 
        //and after it is deserialized, you can add listeners back in that order.
        [NonSerialized]
        private EventHandler formatSettingsChanged;
        /// <summary>
        /// This field has no NonSerialized mark, so its subscribers are serialized along with the
        /// object, unlike formatSettingsChanged.
        /// </summary>
        private EventHandler directorySettingsChanged;

        #endregion
        #region NotifyFormatSettingsChanged

        /// <summary>
        /// If nobody is subscribed or events are disabled, the change is remembered in
        /// _formatSettingsChanged. Setting EventEnabled later replays it as a single notification,
        /// however many changes were made meanwhile.
        /// </summary>
        private void NotifyFormatSettingsChanged()
        {
            //
            // Inform every registered function about the new format.
            //
            if (formatSettingsChanged != null && EventEnabled)
            {
                formatSettingsChanged(this, new EventArgs());
                // The pending flag is cleared only after the handlers have run. If a handler
                // throws, the flag stays set and a later EventEnabled assignment retries the
                // notification.
                _formatSettingsChanged = false;
            }
            else
            {
                _formatSettingsChanged = true;
            }
        }

        #endregion
        #region FormatSettingsChanged

        /// <summary>
        /// Add/Remove an EventHandler which will be informed if the format settings have changed.
        /// </summary>
        public event EventHandler FormatSettingsChanged
        {
            add
            {
                // The subscriber lists are changed under a lock on this instance, but raising the
                // events reads the field without that lock.
                lock (this)
                {
                    formatSettingsChanged += value;
                }
            }

            remove
            {
                lock (this)
                {
                    formatSettingsChanged -= value;
                }
            }
        }

        #endregion
        #region DirectorySettingsChanged

        /// <summary>
        /// Add/Remove an EventHandler which will be informed if one of the selected directories has changed.
        /// </summary>
        public event EventHandler DirectorySettingsChanged
        {
            add
            {
                lock (this)
                {
                    directorySettingsChanged += value;
                }
            }

            remove
            {
                lock (this)
                {
                    directorySettingsChanged -= value;
                }
            }
        }

        #endregion


        //*****************
        //---Singleton--- 
        //*****************

        private static SRMUserSettings _instance = null;

        /// <summary>
        /// The instance is created lazily with no locking. Two threads reaching the first access at
        /// the same moment can each create one.
        /// </summary>
        public static SRMUserSettings Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new SRMUserSettings();
                }
                return _instance;
            }
        }

        /// <summary>
        /// The constructor does not load anything. LoadSettings must run before
        /// SRMDateFormatPattern and the format providers are read, or they are null.
        /// </summary>
        protected SRMUserSettings()
        {
            _eventEnabled = true;
            _formatSettingsChanged = false;
        }


        //********************
        //---Event Handlers--- 
        //********************

        /// <summary>
        /// Handle the event "SelectedLanguageChanged" of the language picker.
        /// </summary>
        private void Instance_SelectedLanguageChanged(Object sender, EventArgs e)
        {
            //
            // Store user's language in the settings.
            //
            Settings.Default.SelectedLanguage = LanguagePicker.Instance.SelectedLanguage;
        
            //
            // Save user settings.
            //
            SaveSettings();
        }


        //********************
        //---Global members--- 
        //********************

        #region SelectedCsvColumnSeperator

        /// <summary>
        /// The user selected column seperator for import and export operations on CSV files.
        /// </summary>
        public ColumnSeperator SelectedCsvColumnSeperator
        {
            get
            {
                return Settings.Default.SelectedCsvColumnSeperator;
            }
            set
            {
                Settings.Default.SelectedCsvColumnSeperator = value;
            }
        }

        #endregion
        #region SelectedCsvDecimalSeperator

        /// <summary>
        /// The user selected decimal seperator for import and export of CSV files.
        /// </summary>
        public DecimalSeperator SelectedCsvDecimalSeperator
        {
            get
            {
                return Settings.Default.SelectedCsvDecimalSeperator;
            }
            set
            {
                Settings.Default.SelectedCsvDecimalSeperator = value;
            }
        }

        #endregion
        #region SelectedDateFormat

        /// <summary>
        /// The user selected date format.
        /// </summary>
        public SRMDateFormat SelectedDateFormat
        {
            get
            {
                return Settings.Default.SelectedDateFormat;
            }
            set
            {
                // Equal values return at once, so the patterns are not rebuilt and listeners are
                // not notified when nothing changes.
                if (value == Settings.Default.SelectedDateFormat)
                {
                    return;
                }

                // The stored value is set first, because CreateDateTimeFormatProvider() reads
                // SelectedDateFormat and SelectedTimeFormat back from Settings.Default.
                Settings.Default.SelectedDateFormat = value;
                SRMDateFormatPattern = CreateDateFormatPattern(value);
                SRMDateTimeFormatProvider = CreateDateTimeFormatProvider();

                NotifyFormatSettingsChanged();
            }
        }

        #endregion
        #region EventEnabled

        /// <summary>
        /// These are static although the event fields are per instance. Every instance shares one
        /// enable state and one pending flag, and the constructor resets both.
        /// </summary>
        private static bool _eventEnabled;
        private static bool _formatSettingsChanged;

        /// <summary>
        /// Indicates wether broadcast of events is enabled or not.
        /// </summary>
        public bool EventEnabled
        {
            get
            {
                return _eventEnabled;
            }
            // Every assignment replays a pending change, even a repeated false. With events still
            // disabled, the call just keeps the flag set.
            set
            {
                _eventEnabled = value;

                if(_formatSettingsChanged)
                {
                    NotifyFormatSettingsChanged();
                }
            }
        }

        #endregion
        #region SelectedTimeFormat

        /// <summary>
        /// The user selected time format.
        /// </summary>
        public TimeFormat SelectedTimeFormat
        {
            get
            {
                return Settings.Default.SelectedTimeFormat;
            }
            set
            {
                if (Settings.Default.SelectedTimeFormat == value)
                {
                    return;
                }

                // As with the date format, the setting must be stored before the provider is
                // rebuilt, since the provider reads it back.
                Settings.Default.SelectedTimeFormat = value;
                SRMTimeFormatPattern = CreateTimeFormatPattern(value);
                SRMDateTimeFormatProvider = CreateDateTimeFormatProvider();

                NotifyFormatSettingsChanged();
            }
        }

        #endregion
        #region SelectedGpsFormat

        /// <summary>
        /// The user selected geographic coordinates format.
        /// </summary>
        public GPSFormat SelectedGpsFormat
        {
            get
            {
                return Settings.Default.SelectedGpsFormat;
            }
            set
            {
                if (Settings.Default.SelectedGpsFormat == value)
                {
                    return;
                }

                // Coordinate and altitude formats need no cached pattern, so only listeners are
                // told about the change.
                Settings.Default.SelectedGpsFormat = value;

                NotifyFormatSettingsChanged();
            }
        }

        #endregion
        #region SelectedGpsAltitude

        /// <summary>
        /// The user selected geographic geoidal height format.
        /// </summary>
        public GPSAltitude SelectedGpsAltitude
        {
            get
            {
                return Settings.Default.SelectedGpsAltitude;
            }
            set
            {
                if (Settings.Default.SelectedGpsAltitude == value)
                {
                    return;
                }

                Settings.Default.SelectedGpsAltitude = value;

                NotifyFormatSettingsChanged();
            }
        }

        #endregion
        #region AutoFillSiteData

        /// <summary>
        /// Fills the site details like nearby place or road automatically.
        /// </summary>
        public bool AutoFillSiteData
        {
            get
            {
                return Settings.Default.AutoFillSiteData;
            }
            set
            {
                if (Settings.Default.AutoFillSiteData == value)
                {
                    return;
                }

                Settings.Default.AutoFillSiteData = value;
            }
        }

        #endregion
        #region GpsSearchRadius

        /// <summary>
        /// The user selection of search area from actual GPS coordinates to determine function.
        /// </summary>
        public double GpsSearchRadius
        {
            get { return Settings.Default.GpsSearchRadius; }
            set
            {
                if (Settings.Default.GpsSearchRadius == value)
                {
                    return;
                }

                Settings.Default.GpsSearchRadius = value;
            }
        }

        #endregion
        #region SiteDataFileFullPath

        /// <summary>
        /// The full path to the site data file to use.
        /// </summary>
        public string SiteDataFileFullPath
        {
            get { return Settings.Default.SiteDataFileFullPath; }
            set
            {
                if (Settings.Default.SiteDataFileFullPath == value)
                {
                    return;
                }

                Settings.Default.SiteDataFileFullPath = value;
            }
        }

        #endregion
        #region LastUsedMapService

        /// <summary>
        /// The last used map service.
        /// </summary>
        public string LastUsedMapService
        {
            get { return Settings.Default.LastUsedMapService; }
            set
            {
                if (Settings.Default.LastUsedMapService == value)
                {
                    return;
                }

                Settings.Default.LastUsedMapService = value;

                // Unlike most setters, this one writes to disk right away. The others stay in
                // memory until SaveSettings runs.
                SaveSettings();
            }
        }

        #endregion
        #region ReportDeviceInfo

        /// <summary>
        /// Determines wether the device information should be printed in the report file.
        /// </summary>
        public bool ReportDeviceInfo
        {
            get
            {
                return Settings.Default.ReportDeviceInfo;
            }
            set
            {
                if (Settings.Default.ReportDeviceInfo == value)
                {
                    return;
                }

                Settings.Default.ReportDeviceInfo = value;
            }
        }

        #endregion
        #region ReportCalibrationDueDate

        /// <summary>
        /// Determines wether the calibration due date should be printed in the report file.
        /// </summary>
        public bool ReportCalibrationDueDate
        {
            get
            {
                return Settings.Default.ReportCalibrationDueDate;
            }
            set
            {
                if (Settings.Default.ReportCalibrationDueDate == value)
                {
                    return;
                }

                Settings.Default.ReportCalibrationDueDate = value;
            }
        }

        #endregion
        #region ReportGpsCoordinatesLocation

        /// <summary>
        /// Determines wether the GPS coordinates should be printed in the report file.
        /// </summary>
        public bool ReportGpsCoordinatesLocation
        {
            get
            {
                return Settings.Default.ReportGpsCoordinatesLocation;
            }
            set
            {
                if (Settings.Default.ReportGpsCoordinatesLocation == value)
                {
                    return;
                }

                Settings.Default.ReportGpsCoordinatesLocation = value;
            }
        }

        #endregion
        #region ReportComment

        /// <summary>
        /// Determines wether the comment should be printed in the report file.
        /// </summary>
        public bool ReportComment
        {
            get
            {
                return Settings.Default.ReportComment;
            }
            set
            {
                if (Settings.Default.ReportComment == value)
                {
                    return;
                }

                Settings.Default.ReportComment = value;
            }
        }

        #endregion
        #region ReportTableWithValues

        /// <summary>
        /// Determines wether the table in the generated report file should contain the values or not.
        /// </summary>
        public bool ReportTableWithValues
        {
            get { return Settings.Default.ReportTableWithValues; }
            set
            {
                if (Settings.Default.ReportTableWithValues == value)
                {
                    return;
                }

                Settings.Default.ReportTableWithValues = value;
            }
        }

        #endregion
        #region ReportGraph

        /// <summary>
        /// Determines wether the graph in the generated report file should be printed or not.
        /// </summary>
        public bool ReportGraph
        {
            get { return Settings.Default.ReportGraph; }
            set
            {
                if (Settings.Default.ReportGraph == value)
                {
                    return;
                }

                Settings.Default.ReportGraph = value;
            }
        }

        #endregion
        #region ReportImages

        /// <summary>
        /// Determines wether the images in the generated report file should be printed or not.
        /// </summary>
        public bool ReportImages
        {
            get
            {
                return Settings.Default.ReportImages;
            }
            set
            {
                if (Settings.Default.ReportImages == value)
                {
                    return;
                }

                Settings.Default.ReportImages = value;
            }
        }

        #endregion
        #region ReportMeasurementParameters

        /// <summary>
        /// Determines wether the measurement parameters should be printed in the report file.
        /// </summary>
        public bool ReportMeasurementParameters
        {
            get
            {
                return Settings.Default.ReportMeasurementParameters;
            }
            set
            {
                if (Settings.Default.ReportMeasurementParameters == value)
                {
                    return;
                }

                Settings.Default.ReportMeasurementParameters = value;
            }
        }

        #endregion
        #region ReportLogoFile

        /// <summary>
        /// Contains the file path for the report file logo
        /// </summary>
        public string ReportLogoFile
        {
            get
            {
                return Settings.Default.ReportLogoFile;
            }
            set
            {
                if (Settings.Default.ReportLogoFile == value)
                {
                    return;
                }

                Settings.Default.ReportLogoFile = value;
            }
        }

        #endregion
        #region ReportOrder

        /// <summary>
        /// Determines how the measurements should be ordered in the report file.
        /// </summary>
        public string ReportOrder
        {
            get
            {
                return Settings.Default.ReportOrder;
            }
            set
            {
                if (Settings.Default.ReportOrder == value)
                {
                    return;
                }

                Settings.Default.ReportOrder = value;
            }
        }

        #endregion
        #region ReportSelectedItems

        /// <summary>
        /// Determines the selected items to report of the report file.
        /// </summary>
        public string ReportSelectedItems
        {
            get
            {
                return Settings.Default.ReportSelectedItems;
            }
            set
            {
                if (Settings.Default.ReportSelectedItems == value)
                {
                    return;
                }

                Settings.Default.ReportSelectedItems = value;
            }
        }

        #endregion
        #region DefaultFallbackLibrary

        /// <summary>
        /// The filename of the default library to use as fallback.
        /// </summary>
        public string DefaultFallbackLibrary
        {
            get
            {
                return Settings.Default.DefaultFallbackLibrary;
            }
            set
            {
                Settings.Default.DefaultFallbackLibrary = value;
            }
        }

        #endregion
        #region DefaultFallbackDatabase

        /// <summary>
        /// The filename of the default database to use as fallback.
        /// </summary>
        public string DefaultFallbackDatabase
        {
            get
            {
                return Settings.Default.DefaultFallbackDatabase;
            }
        }

        #endregion
        #region DefaultFallbackConfiguration

        /// <summary>
        /// The filename of the default configuration to use as fallback.
        /// </summary>
        public string DefaultFallbackConfiguration
        {
            get
            {
                return Settings.Default.DefaultFallbackConfiguration;
            }
            set
            {
                Settings.Default.DefaultFallbackConfiguration = value;
            }
        }

        #endregion
        #region DefaultFallbackFolder

        /// <summary>
        /// The default folder to use as fallback.
        /// </summary>
        public string DefaultFallbackFolder
        {
            get
            {
                return Settings.Default.DefaultFallbackFolder;
            }
        }

        #endregion
        #region SelectedDatabaseDirectory

        /// <summary>
        /// The directory in which the user last opened a database.
        /// </summary>
        public string SelectedDatabaseDirectory
        {
            get
            {
                return Settings.Default.SelectedDatabaseDirectory;
            }
            set
            {
                if (value == Settings.Default.SelectedDatabaseDirectory)
                {
                    return;
                }
                Settings.Default.SelectedDatabaseDirectory = value;
                // Directory changes fire at once and ignore EventEnabled; they are never deferred
                // the way format changes are.
                if (directorySettingsChanged != null)
                    directorySettingsChanged(this, new EventArgs());
            }
        }

        #endregion
        #region SelectedConfigurationLibraryDirectory

        /// <summary>
        /// The directory in which the user last opened or saved a configuration library.
        /// </summary>
        public string SelectedConfigurationLibraryDirectory
        {
            get
            {
                return Settings.Default.SelectedConfigurationLibraryDirectory;
            }
            set
            {
                if (value == Settings.Default.SelectedConfigurationLibraryDirectory)
                {
                    return;
                }
                Settings.Default.SelectedConfigurationLibraryDirectory = value;
                if (directorySettingsChanged != null)
                    directorySettingsChanged(this, new EventArgs());
            }
        }

        #endregion
        #region SelectedFileExportDirectory

        /// <summary>
        /// The directory in which the user last exported files.
        /// </summary>
        public string SelectedFileExportDirectory
        {
            get
            {
                return Settings.Default.SelectedFileExportDirectory;
            }
            set
            {
                if (value == Settings.Default.SelectedFileExportDirectory)
                {
                    return;
                }
                Settings.Default.SelectedFileExportDirectory = value;
                if (directorySettingsChanged != null)
                    directorySettingsChanged(this, new EventArgs());
            }
        }

        #endregion
        #region SelectedFileImportDirectory

        /// <summary>
        /// The directory in which the user last imported files.
        /// </summary>
        public string SelectedFileImportDirectory
        {
            get
            {
                return Settings.Default.SelectedFileImportDirectory;
            }
            set
            {
                if (value == Settings.Default.SelectedFileImportDirectory)
                {
                    return;
                }
                Settings.Default.SelectedFileImportDirectory = value;
                if (directorySettingsChanged != null)
                    directorySettingsChanged(this, new EventArgs());
            }
        }

        #endregion
        #region SelectedFileReportDirectory

        /// <summary>
        /// The directory in which the user last created a report.
        /// </summary>
        public string SelectedFileReportDirectory
        {
            get
            {
                return Settings.Default.SelectedFileReportDirectory;
            }
            set
            {
                if (value == Settings.Default.SelectedFileReportDirectory)
                {
                    return;
                }
                Settings.Default.SelectedFileReportDirectory = value;
                if (directorySettingsChanged != null)
                    directorySettingsChanged(this, new EventArgs());
            }
        }


        #endregion
        #region DoRemindForCalibration

        public bool DoRemindForCalibration
        {
            get
            {
                return Settings.Default.DoRemindForCalibration;
            }
            set
            {
                if (Settings.Default.DoRemindForCalibration == value)
                {
                    return;
                }

                Settings.Default.DoRemindForCalibration = value;
            }
        }

        #endregion
        #region DoConnectAutomaticAtProgrammstart

        public bool DoConnectAutomaticAtProgrammstart
        {
            get
            {
                return Settings.Default.DoAutomaticConnectAtProgrammstart;
            }
            set
            {
                if (Settings.Default.DoAutomaticConnectAtProgrammstart == value)
                {
                    return;
                }

                Settings.Default.DoAutomaticConnectAtProgrammstart = value;
            }
        }

        #endregion
        #region DaysBeforeDueDate

        public int DaysBeforeDueDate
        {
            get
            {
                return Settings.Default.DaysBeforeDueDate;
            }
            set
            {
                if (Settings.Default.DaysBeforeDueDate == value)
                {
                    return;
                }

                Settings.Default.DaysBeforeDueDate = value;
            }
        }

        #endregion
        #region SelectedLanguage

        /// <summary>
        /// The language the user selected. 
        /// </summary>
        public string SelectedLanguage
        {
            get
            {
                return Settings.Default.SelectedLanguage;
            }
        }

        #endregion
        #region DoCheckDateTime

        public bool DoCheckDateTime
        {
            get
            {
                return Settings.Default.DoCheckDateTime;
            }
            set
            {
                if (Settings.Default.DoCheckDateTime == value)
                {
                    return;
                }

                Settings.Default.DoCheckDateTime = value;
            }
        }

        #endregion
        #region DoCorrectDateTimeAutomatic

        public bool DoCorrectDateTimeAutomatic
        {
            get
            {
                return Settings.Default.DoCorrectDateTimeAutomatic;
            }
            set
            {
                if (Settings.Default.DoCorrectDateTimeAutomatic == value)
                {
                    return;
                }

                Settings.Default.DoCorrectDateTimeAutomatic = value;
            }
        }

        #endregion
        #region LastUsedLibrary

        /// <summary>
        /// The filename of the Configuration library last used by the user.
        /// </summary>
        public string LastUsedLibrary
        {
            get
            {
                return Settings.Default.LastUsedLibrary;
            }
            set
            {
                Settings.Default.LastUsedLibrary = value;
            }
        }

        #endregion
        #region LastUsedConfiguration

        /// <summary>
        /// The filename of the configuration last used by the user.
        /// </summary>
        public string LastUsedConfiguration
        {
            get
            {
                return Settings.Default.LastUsedConfiguration;
            }
            set
            {
                Settings.Default.LastUsedConfiguration = value;
            }
        }

        #endregion
        #region LastUsedDatabase

        /// <summary>
        /// The filename of the database last used by the user.
        /// </summary>
        public string LastUsedDatabase
        {
            get
            {
                return Settings.Default.LastUsedDatabase;
            }
            set
            {
                Settings.Default.LastUsedDatabase = value;
            }
        }

        #endregion
        #region LastUsedComPort

        /// <summary>
        /// The COM port last used by the user to connect the device.
        /// </summary>
        public string LastUsedComPort
        {
            get
            {
                return Settings.Default.LastUsedComPort;
            }
            set
            {
                if (Settings.Default.LastUsedComPort == value)
                {
                    return;
                }

                Settings.Default.LastUsedComPort = value;

                // Connection choices are persisted at once, so they survive the process ending
                // without an orderly save.
                SaveSettings();
            }
        }

        #endregion
        #region LastUsedComInterfaceIndex

        /// <summary>
        /// Contains the serial interface of the SRM-3006 last used by the user.
        /// </summary>
        public int LastUsedComInterfaceIndex
        {
            get
            {
                return Settings.Default.LastUsedComInterfaceIndex;
            }
            set
            {
                if (Settings.Default.LastUsedComInterfaceIndex == value)
                    return;
                // The equality check compares the raw value. A negative input is stored as 0, so
                // setting -1 twice when 0 is already stored still saves each time.
                Settings.Default.LastUsedComInterfaceIndex = value < 0 ? 0 : value;

                SaveSettings();
            }
        }

        #endregion
        #region LastUsedAutoScanPortName

        public string LastUsedAutoScanPortName
        {
            get
            {
                return Settings.Default.LastUsedAutoScanPortName;
            }
            set
            {
                if (Settings.Default.LastUsedAutoScanPortName == value)
                {
                    return;
                }

                Settings.Default.LastUsedAutoScanPortName = value;

                SaveSettings();
            }
        }

        #endregion
        #region ImportWizardDestination

        /// <summary>
        /// The selected destination of the Import file wizard
        /// </summary>
        public ImportDestination ImportWizardSelectedDestination
        {
            get
            {
                return Settings.Default.ImportWizardDestination;
            }
            set
            {
                if (value == Settings.Default.ImportWizardDestination)
                {
                    return;
                }

                Settings.Default.ImportWizardDestination = value;
            }
        }

        #endregion
        #region ImportWizardItemType

        /// <summary>
        /// The selected item type of the Import file wizard
        /// </summary>
        public ImportItemType ImportWizardSelectedItemType
        {
            get
            {
                return Settings.Default.ImportWizardItemType;
            }
            set
            {
                if (value == Settings.Default.ImportWizardItemType)
                {
                    return;
                }

                Settings.Default.ImportWizardItemType = value;
            }
        }

        #endregion
        #region ImportWizardColumnSeperator

        public ColumnSeperator ImportWizardSelectedColumnSeperator
        {
            get
            {
                return Settings.Default.ImportWizardColumnSeperator;
            }
            set
            {
                if (value == Settings.Default.ImportWizardColumnSeperator)
                {
                    return;
                }

                Settings.Default.ImportWizardColumnSeperator = value;
            }
        }

        #endregion
        #region ImportWizardDecimalSeperator

        public DecimalSeperator ImportWizardSelectedDecimalSeperator
        {
            get
            {
                return Settings.Default.ImportWizardDecimalSeperator;
            }
            set
            {
                if (value == Settings.Default.ImportWizardDecimalSeperator)
                {
                    return;
                }

                Settings.Default.ImportWizardDecimalSeperator = value;
            }
        }

        #endregion


        //*********************
        //---Global methods--- 
        //*********************

        #region SaveSettings

        /// <summary>
        /// Saves all user data from the database <code>Settings.Default</code>.
        /// </summary>
        /// <returns>Returns true if successfull, otherwise false.</returns>
        public bool SaveSettings()
        {
            //
            // Save it.
            //
            Settings.Default.Save();

            // Always true. An exception from Save propagates instead of producing false.
            return true;
        }

        #endregion
        #region LoadSettings

        /// <summary>
        /// Loads all user data from the database <code>Settings.Default</code>.
        /// </summary>
        /// <returns>Returns true if successfull, otherwise false.</returns>
        public bool LoadSettings()
        {
            // Check whether the settings should be upgraded from the previous version
            if (Settings.Default.CallUpgrade)
            {
                // Upgrade copies values from the previous version's user config, and the flag is
                // then cleared so this runs only once. The flag must be persisted, or every start
                // would upgrade again.
                Settings.Default.Upgrade();
                Settings.Default.CallUpgrade = false;
                SaveSettings();
            }

            //
            // Load settings.
            //
            Settings.Default.Reload();

            //
            // Inform LanguagePicker.
            //
            LanguagePicker.Instance.SelectedLanguage = Settings.Default.SelectedLanguage;
            // The language is pushed to the picker before subscribing, so that first assignment
            // does not trigger a save. Each call to LoadSettings adds one more subscription.
            LanguagePicker.Instance.SelectedLanguageChanged += new EventHandler(this.Instance_SelectedLanguageChanged);

            //
            // Refresh Formatproviders and Patterns.
            //
            SRMDateFormatPattern = CreateDateFormatPattern(Settings.Default.SelectedDateFormat);
            // The patterns and provider are built only after Reload, from the reloaded values.
            // SRMNumberFormatProvider is never assigned here and stays null.
            SRMTimeFormatPattern = CreateTimeFormatPattern(Settings.Default.SelectedTimeFormat);
            SRMDateTimeFormatProvider = CreateDateTimeFormatProvider();

            //
            // Save it to disk.
            //
            SaveSettings();

            return true;
        }

        #endregion
        #region FormatProviders

        private string _srmDateFormatPattern;
        private string _srmTimeFormatPattern;
        /// <summary>
        /// No code assigns this field, so SRMNumberFormatProvider returns null.
        /// </summary>
        private IFormatProvider _srmNumberFormatProvider;
        private IFormatProvider _srmDateTimeFormatProvider;

        #region SRMDateFormatPattern

        public string SRMDateFormatPattern
        {
            get
            {
                return _srmDateFormatPattern;
            }
            private set
            {
                _srmDateFormatPattern = value;
            }
        }

        #endregion
        #region SRMTimeFormatPattern

        private string SRMTimeFormatPattern
        {
            get
            {
                return _srmTimeFormatPattern;
            }
            set
            {
                _srmTimeFormatPattern = value;
            }
        }

        #endregion

        #region SRMNumberFormatProvider

        public IFormatProvider SRMNumberFormatProvider
        {
            get
            {
                return _srmNumberFormatProvider;
            }
            private set
            {
                _srmNumberFormatProvider = value;
            }
        }

        #endregion
        #region SRMDateTimeFormatProvider

        public IFormatProvider SRMDateTimeFormatProvider
        {
            get
            {
                return _srmDateTimeFormatProvider;
            }
            private set
            {
                _srmDateTimeFormatProvider = value;
            }
        }

        #endregion

        #region CreateDateTimeFormatProvider

        /// <summary>
        /// This reads the current settings through the public properties, so callers must store new
        /// values before calling it.
        /// </summary>
        private IFormatProvider CreateDateTimeFormatProvider()
        {
            return CreateDateTimeFormatProvider(SelectedDateFormat, SelectedTimeFormat);
        }

        public static IFormatProvider CreateDateTimeFormatProvider(SRMDateFormat dateformat, TimeFormat timeFormat)
        {
            // The culture is created with useUserOverride false, so Control Panel changes never
            // leak into the formats. It is a fresh, writable instance, so the DateTimeFormatInfo
            // can be changed below without touching the shared process culture.
            System.Globalization.CultureInfo tempCultureInfo = new System.Globalization.CultureInfo("en-US", false); // culture without user overrides, but with our DateTimeFormatInfo
            System.Globalization.DateTimeFormatInfo dtFormat = tempCultureInfo.DateTimeFormat;

            // Long and short patterns are set the same, so "D" and "d", and "T" and "t", give
            // identical output.
            dtFormat.LongDatePattern = CreateDateFormatPattern(dateformat);
            dtFormat.LongTimePattern = CreateTimeFormatPattern(timeFormat);
            dtFormat.ShortDatePattern = CreateDateFormatPattern(dateformat);
            dtFormat.ShortTimePattern = CreateTimeFormatPattern(timeFormat);

            // The "/" in a pattern is replaced by DateSeparator when formatting, so it must agree
            // with the pattern; "." and "-" sit in their patterns as literals. If the value
            // matches no case, the en-US separator is kept.
            switch (dateformat)
            {
                case SRMDateFormat.DayMonthYear:
                    dtFormat.DateSeparator = ".";
                    break;

                case SRMDateFormat.MonthDayYear:
                    dtFormat.DateSeparator = "/";
                    break;

                case SRMDateFormat.YearMonthDay:
                    dtFormat.DateSeparator = "-";
                    break;
            }

            switch (timeFormat)
            {
                case TimeFormat.TwelveHours:
                    dtFormat.PMDesignator = "pm";
                    dtFormat.AMDesignator = "am";
                    break;

                case TimeFormat.TwentyFourHours:
                    // In 24-hour mode the designators are blanked so that a pattern containing
                    // "tt" prints nothing after the time; a 12-hour value such as "03:15:00 pm"
                    // needs them set.
                    dtFormat.PMDesignator = ""; // otherwise "pm" will appear in "ddd, MMMM dd, yyyy hh:mm:ss tt" in case of two digits hours format.
                    dtFormat.AMDesignator = ""; // otherwise "am" will appear in "ddd, MMMM dd, yyyy hh:mm:ss tt" in case of two digits hours format.
                    break;
            }

            // The returned object is the DateTimeFormatInfo, which is an IFormatProvider by
            // itself. For DayMonthYear with TwentyFourHours, "G" formatting gives "24.12.2023
            // 14:05:09".
            return dtFormat;
        }

        /// <summary>
        /// Any unknown enum value falls back to the day-month-year pattern, the same as
        /// DayMonthYear.
        /// </summary>
        private static string CreateDateFormatPattern(SRMDateFormat value)
        {
            switch (value)
            {
                case SRMDateFormat.DayMonthYear:
                    return "dd.MM.yyyy";

                case SRMDateFormat.MonthDayYear:
                    return "MM/dd/yyyy";

                case SRMDateFormat.YearMonthDay:
                    return "yyyy-MM-dd";

                default:
                    // The default pattern must be identical to the DayMonthYear case. Changing one
                    // without the other makes unknown values format differently.
                    return "dd.MM.yyyy";
            }
        }

        /// <summary>
        /// Any unknown value falls back to the 24-hour pattern. "hh" is the 12-hour clock, "HH" the
        /// 24-hour one.
        /// </summary>
        private static string CreateTimeFormatPattern(TimeFormat timeformat)
        {
            switch (timeformat)
            {
                case TimeFormat.TwelveHours:
                    return "hh:mm:ss tt";

                case TimeFormat.TwentyFourHours:
                    return "HH:mm:ss";

                default:
                    // The default pattern must be identical to the TwentyFourHours case. Changing
                    // one without the other makes unknown values format differently.
                    return "HH:mm:ss";
            }
        }

        #endregion

        #endregion
    }
}
