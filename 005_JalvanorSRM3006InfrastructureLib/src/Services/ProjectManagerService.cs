/*
 * Manages the current configuration and library files: it picks which files to open at startup,
 * copies bundled demo files into a per-user data folder, and wraps the inherited load and save
 * calls with user prompts, fallbacks and events. The constructor fixes the working folder, detects
 * a first run, loads user settings, refreshes the demo copies, and resolves the last-used files or
 * ones named on the command line. It then fills default folder settings and loads the library and
 * the configuration. Failed loads fall back first to the demo copy already in the user data folder
 * and then to a fresh copy from the install fallback folder. Saves go through Save As when there
 * is no file name or the file isn't writable. File dialogs remember the last folder for each
 * OpenSaveType in private fields, and SetSessionPathes overwrites three of those from the user
 * settings whenever directory settings change.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Alritra.Logging;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.PM;
using Jalvanor.SRM3006.ObjectModel.Persistency;

namespace Jalvanor.SRM3006.Infrastructure.Library.Services
{
    /// <summary>
    /// This service manages the configuration and library items and provides Methods for creating, 
    /// loading and saving Configurations and Libraries
    /// </summary>
    [Service(typeof(IProjectManagerService))]
    public class ProjectManagerService: ProjectManager, IProjectManagerService
    {
        #region constant definitions      
  
        /// <summary>
        /// Extensions are stored without the leading dot, and the constructor adds it before
        /// matching command-line arguments; EndsWith is case-sensitive, so "x.nralib" matches but
        /// "x.NRALIB" does not.
        /// </summary>
        public const string ConfExtension = "nracfg";
        public const string LibExtension = "nralib";
        public const string DbExtension = "nradb";

        #endregion

        /// <summary>
        /// Folder holding this assembly, called the install folder below; relative demo paths and
        /// the install fallback folder are built on it, and the constructor makes it the process
        /// current directory.
        /// </summary>
        private string _currentWorkingFolder;
        /// <summary>
        /// Stays true unless CheckingFirstStart finds a matching user.config; while it is true, a
        /// failed load skips the notice about trying the default and goes straight to the
        /// fallbacks.
        /// </summary>
        private bool _firstStart;

		//Constructor
        public ProjectManagerService()
        {                        
			//before we are loading the default item try to load the last used one
            _currentWorkingFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // The file APIs resolve relative stored paths, such as ones starting with ".", against
            // the current directory, so it must point at the install folder before any demo file
            // is copied below.
            Environment.CurrentDirectory = _currentWorkingFolder;
            // Runs before LoadSettings, so it sees only what earlier runs left on disk.
            CheckingFirstStart();
            // Settings must be loaded before CheckingDemoFiles, which reads the last-used paths
            // and may rewrite them along with the fallback file names.
            SRMUserSettings.Instance.LoadSettings();
            CheckingDemoFiles();

            // Read after CheckingDemoFiles, so a demo path it repointed is the one used here.
            string library = SRMUserSettings.Instance.LastUsedLibrary;
			string configuration = SRMUserSettings.Instance.LastUsedConfiguration;

            // A relative value such as ".\Demo\a.nralib" becomes the copy in the user data folder,
            // which is copied from the install folder first if it is missing; an absolute path
            // comes back unchanged whether or not it exists.
            library = GetLastUsedToLoad(library);
            configuration = GetLastUsedToLoad(configuration);         

			// Replaces any folder setting still set to the placeholder before SetSessionPathes
			// reads those folders.
			SetDefaultUserSettingsPath();

			//fix for SRMTools-1187:
			//takes the filename of library/configuration from args: example: .\Release\SRM-TS3006.exe <Filename.nralib>
			if (_runOnce)
			{
				// Field initializers run before this body, so _runOnce is true here for a new
				// instance. The first argument ending in the library or configuration extension
				// wins and ends the scan, so passing both only applies whichever comes first. A
				// path taken from here skips GetLastUsedToLoad and is used exactly as given.
				string[] strArgs = Environment.GetCommandLineArgs();
                foreach (string arg in strArgs)
                {
                    if (arg.EndsWith("." + LibExtension))
                    {
                        library = arg;
                        _runOnce = false;
                        break;
                    }
                    else if (arg.EndsWith("." + ConfExtension))
                    {
                        configuration = arg;
                        _runOnce = false;
                        break;
                    }
                }
			}

            // Only makes sure the Export folder exists; failures are logged and startup continues.
            CheckDefaultPathExportReport();

            // Fills the remembered database, export and import folders from the settings, so the
            // first dialogs of those types open there.
            SetSessionPathes();
            
            // The library loads before the configuration; both go through the overrides below, so
            // a failed load already falls back to the demo files during startup.
            LoadLibrary(library);						
			LoadConfiguration(configuration);
            // Set again so construction ends with the install folder as the current directory,
            // whatever the loads did to it.
            Environment.CurrentDirectory = _currentWorkingFolder;
            // Subscribed last, so settings changes made during startup don't trigger it; later
            // directory changes refresh the remembered folders.
            SRMUserSettings.Instance.DirectorySettingsChanged += Instance_DirectorySettingsChanged;

        }

        #region IProjecetManagerService Members      
        /// <summary>
        /// Creates a new configuration (old one was deleted)
        /// </summary>
        public void NewConfiguration()
        {
			// Yes saves first and No discards changes; both go on to replace the configuration,
			// and only Cancel stops here.
			if (CheckConfigurationShouldBeSaved() == DialogResult.Cancel)
			{
			    return; //abort
			}

            // The before-event fires while the old Configuration is still set, so handlers can
            // still read it.
            if (OnBeforeNewConfiguration != null)
            {
                OnBeforeNewConfiguration(this, new EventArgs());
            }

            // Replaced before OnNewConfiguration and OnAfterNewConfiguration run, so those
            // handlers see the new object.
            Configuration = new Configuration();
            
            if (OnNewConfiguration != null)
            {
                OnNewConfiguration(this, new EventArgs());
            }

            if (OnAfterNewConfiguration != null)
            {
                OnAfterNewConfiguration(this, new EventArgs());
            }
        }

        /// <summary>
        /// Creates a new library (old one was deleted)
        /// </summary>
        public void NewLibrary()
        {
			// Same order as NewConfiguration: the save prompt, the before-event while the old
			// library is still set, the replacement, then the New and After events.
			if (CheckLibraryShouldBeSaved() == DialogResult.Cancel)
			{
			    return; //abort
			}

            if (OnBeforeNewLibray != null)
            {
                OnBeforeNewLibray(this, new EventArgs());
            }

            Library = new Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Library();

            if (OnNewLibray != null)
            {
                OnNewLibray(this, new EventArgs());
            }

            if (OnAfterNewLibray != null)
            {
                OnAfterNewLibray(this, new EventArgs());
            }
        }               

        /// <summary>
        /// Loads the current selected configuration
        /// </summary>
        public void LoadConfiguration()
        {
			// Cancel in the save prompt aborts before any file dialog is shown.
			if (CheckConfigurationShouldBeSaved() == DialogResult.Cancel)
			{
			    return; //abort
			}
            // The extension comes from a ConfigurationWriter instance, so the open filter lists
            // the same extension the Save As dialog uses.
            string defaultExt = new ConfigurationWriter().DefaultExtension;
			string filter = CreateFilter(LanguagePicker.Instance.GetValueForID("ID_ConfigurationFile"), defaultExt);
			string title = LanguagePicker.Instance.GetValueForID("ID_ChooseConfiguration");
			// Opens in the remembered Config folder when it is set and still exists, otherwise in
			// the selected configuration/library directory; the chosen folder is then remembered
			// under Config, which the library dialogs share.
			string filename = ShowOpenFileDialog(SRMUserSettings.Instance.SelectedConfigurationLibraryDirectory, filter, title, OpenSaveType.Config);
			// An empty result means the user cancelled or the dialog threw, in which case the
			// exception has already been logged.
			if (filename == string.Empty)
			{
			    return; //abort
			}
			
			// Goes through the override, so a file that fails to load triggers the demo fallbacks.
			LoadConfiguration(filename);
        }

        /// <summary>
        /// The user is prompted if he wants to save the current configuration
        /// </summary>        
        public DialogResult CheckConfigurationShouldBeSaved()
        {
            // Stays None when nothing needs saving. Cancel is only returned; this method itself
            // never stops the caller, which decides whether to continue.
            DialogResult prompt = DialogResult.None;
            //check if configuration is already saved
            if (String.IsNullOrEmpty(Configuration.Filename))
            {
                //configuration was never saved -> ask for saving
                var mbv = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ConfigurationNotYetSaved"), LanguagePicker.Instance.GetValueForID("ID_Hint"), MessageBoxButtons.YesNoCancel);
                // A configuration with no file name is offered for saving even when IsDirty is
                // false.
                prompt = mbv.ShowDialog();
                if (prompt == DialogResult.Yes)
                {
                    // Filename is empty here, so SaveConfiguration goes to the Save As dialog; the
                    // method returns Yes whatever that dialog ends with, and the caller continues.
                    SaveConfiguration();
                }
            }
            else if (Configuration.IsDirty)
            {
                //configuration was not changed but changes were made -> ask for saving          
                var mbv = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ConfigurationIsDirty"), LanguagePicker.Instance.GetValueForID("ID_Hint"), MessageBoxButtons.YesNoCancel);
                // Only reached when a file name exists, so Yes saves straight to that file unless
                // it isn't writable.
                prompt = mbv.ShowDialog();
                if (prompt == DialogResult.Yes)
                {
                    SaveConfiguration();
                }
            }
            // Returns None, without showing a dialog, when the configuration has a file name and
            // isn't dirty.
            return prompt;
        }

        /// <summary>
        /// The user will be asked to select a library to load
        /// </summary>
        public void LoadLibrary()
        {
			// Cancel in the save prompt aborts before the file dialog is shown.
			if (CheckLibraryShouldBeSaved() == DialogResult.Cancel)
			{
			    return; //abort
			}

            // The filter lists the LibraryWriter extension plus an All files entry.
            string defaultExt = new LibraryWriter().DefaultExtension;
            string filter = CreateFilter(LanguagePicker.Instance.GetValueForID("ID_LibraryFile"), defaultExt);
            string title = LanguagePicker.Instance.GetValueForID("ID_ChooseLibrary");
            // Uses OpenSaveType.Config like the configuration dialog, so opening either kind of
            // file moves the starting folder for both.
            string filename = ShowOpenFileDialog(SRMUserSettings.Instance.SelectedConfigurationLibraryDirectory, filter, title, OpenSaveType.Config);
            if (filename == string.Empty)
            {
                return; //abort
            }

            // Goes through the override, so event notification and the demo fallbacks apply.
            LoadLibrary(filename);
        }

        /// <summary>
        /// check if the library is saved and if not the user is propted to do so
        /// </summary>        
        public DialogResult CheckLibraryShouldBeSaved()
        {
            // Same rules as CheckConfigurationShouldBeSaved: a library with no file name always
            // prompts, a named one prompts only when dirty, and None means no dialog was shown.
            DialogResult prompt = DialogResult.None;
            //check if library is already saved
            if (String.IsNullOrEmpty(Library.Filename))
            {
                //library was never saved -> ask for saving
                var mbv = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LibraryNotYetSaved"), LanguagePicker.Instance.GetValueForID("ID_Hint"), MessageBoxButtons.YesNoCancel);
                prompt = mbv.ShowDialog();
                if (prompt == DialogResult.Yes)
                {
                    // Library.Filename is empty here, so SaveLibrary opens the Save As dialog.
                    SaveLibrary();
                }
            }
            else if (Library.IsDirty)
            {
                //library was not changed but changes were made -> ask for saving                
                var mbv = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LibraryIsDirty"), LanguagePicker.Instance.GetValueForID("ID_Hint"), MessageBoxButtons.YesNoCancel);
                prompt = mbv.ShowDialog();
                if (prompt == DialogResult.Yes)
                {
                    SaveLibrary();
                }
            }
            return prompt;
        }

        #endregion

        /// <summary>
        /// Loads the specified configuration and performs event notification
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        protected override bool LoadConfiguration(string filename)
        {
            // Raised before every attempt, including one that ends on a fallback file.
            if (OnBeforeOpenConfiguration != null)
            {
                OnBeforeOpenConfiguration(this, new EventArgs());
            }

            // The base class does the actual reading; only its bool result is used here.
            bool result = base.LoadConfiguration(filename);
           
            // The after-event fires only when the requested file itself loaded; a success through
            // a fallback below returns without raising it.
            if (OnAfterOpenConfiguration != null && result)
            {
                OnAfterOpenConfiguration(this, new EventArgs());
            }            

            if (result == false)
            {
                // On a first run there is usually no earlier file, so the notice is skipped and
                // the fallbacks run silently.
                if (!_firstStart)    
                {
                    var msgTryLoadDefaultFallbackConfig = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LoadConfigurationFileFailedTryToLoadDefaultText"), LanguagePicker.Instance.GetValueForID("ID_LoadConfigurationFileFailedTryToLoadDefaultCaption"), MessageBoxButtons.OK);
                    msgTryLoadDefaultFallbackConfig.ShowDialog();
                }
                // First fallback: the demo configuration already copied into the per-user data
                // folder, named by DefaultFallbackConfiguration.
                result = TryToLoadCopiedDefaultConfiguration();
			    if (result) return result;

                // Second fallback: a forced copy of the demo from the install fallback folder into
                // the data folder. If that copy already exists, the returned path is the
                // install-folder file itself; after an exception it is an empty string.
                string sDemoFile = CreateDemoConfigurationFileIfNotExists();
                result = base.LoadConfiguration(sDemoFile);
                if (result) return result;

                // Only reached when the requested file and both fallbacks fail; the message names
                // the originally requested file and the method returns false.
                var mbv = new MessageBoxView(String.Format(LanguagePicker.Instance.GetValueForID("ID_LoadConfigurationFileFailed"), filename), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK);
                mbv.ShowDialog();
            }            

            return result;            
        }

        /// <summary>
        /// Loads the specified library and performs event notification
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        protected override bool LoadLibrary(string filename)
        {
            // Same sequence as LoadConfiguration: before-event, base load, after-event only for
            // the requested file, then two demo fallbacks and a final error message.
            if (OnBeforeOpenLibray != null)
            {
                OnBeforeOpenLibray(this, new EventArgs());
            }

            bool result = base.LoadLibrary(filename);

            if (OnAfterOpenLibray != null && result)
            {
                OnAfterOpenLibray(this, new EventArgs());
            }            

            if (result == false)
            {
                if (!_firstStart)    
                {
                    var msgTryLoadDefaultFallbackLibrary = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LoadLibraryFileFailedTryToLoadDefaultText"), LanguagePicker.Instance.GetValueForID("ID_LoadLibraryFileFailedTryToLoadDefaultCaption"), MessageBoxButtons.OK);
                    msgTryLoadDefaultFallbackLibrary.ShowDialog();
                }
                // First fallback: the demo library already copied into the per-user data folder,
                // named by DefaultFallbackLibrary.
                result = TryToLoadCopiedDefaultLibrary();
                if (result) return result;
            // Fresh copy of the install folder's demo library; see CreateDemoFileIfNotExists for
            // which path comes back.
            string sDemoFile = CreateDemoLibraryFileIfNotExists();
            result = base.LoadLibrary(sDemoFile);
			    if (result) return result;

                var mbv = new MessageBoxView(String.Format(LanguagePicker.Instance.GetValueForID("ID_LoadLibraryFileFailed"), filename), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK);
                mbv.ShowDialog();
            }

            return result;            
        }

        /// <summary>
        /// Makes sure a demo database copy exists in the data folder and repoints LastUsedDatabase
        /// at it when the given file is missing (with a notice) or starts with "." (silently). It
        /// opens nothing itself and returns true in every case.
        /// </summary>
        private bool LoadDatabase(string filename)
        {
            // Forced copy; for a .srmdb file the returned path is always the data-folder copy, and
            // the companion Data folder beside the source is copied as well.
            var sDemoFile = CreateDemoDatabaseFileIfNotExists();
            if (!File.Exists(filename))
            {
                MessageBoxView msgVw = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LoadDatabaseFileFailedTryToLoadDefaultText"), LanguagePicker.Instance.GetValueForID("ID_MsgDatabaseNotFound1"), MessageBoxButtons.OK);
                msgVw.ShowDialog();
                SRMUserSettings.Instance.LastUsedDatabase = sDemoFile;
                SRMUserSettings.Instance.SaveSettings();
            }
            else if (filename.StartsWith("."))
            {
                // A relative stored path is replaced by the absolute data-folder copy, so the
                // stored setting no longer depends on the current directory.
                SRMUserSettings.Instance.LastUsedDatabase = sDemoFile;
                SRMUserSettings.Instance.SaveSettings();
            }
            return true;
        }

        /// <summary>
        /// Loads the demo library copy from the per-user data folder, with no events and no
        /// messages, and returns the base loader's result.
        /// </summary>
        private bool TryToLoadCopiedDefaultLibrary()
        {
            var mySRMDocumentFolder = GetSRMTools3006DocumentFolderPath();
            string sGermanDemoFile = Path.Combine(mySRMDocumentFolder, SRMUserSettings.Instance.DefaultFallbackLibrary);
            return base.LoadLibrary(sGermanDemoFile);
        }

        /// <summary>
        /// Configuration counterpart of TryToLoadCopiedDefaultLibrary, also without events or
        /// messages.
        /// </summary>
        private bool TryToLoadCopiedDefaultConfiguration()
        {
            var mySRMDocumentFolder = GetSRMTools3006DocumentFolderPath();
            string sGermanDemoFile = Path.Combine(mySRMDocumentFolder, SRMUserSettings.Instance.DefaultFallbackConfiguration);
            return base.LoadConfiguration(sGermanDemoFile);
        }

        /// <summary>
        /// Builds the install folder plus DefaultFallbackFolder plus DefaultFallbackLibrary and
        /// forces a copy into the data folder. For example, install folder C:\App, fallback folder
        /// Demo and name L.nralib give C:\App\Demo\L.nralib as the source.
        /// </summary>
        private string CreateDemoLibraryFileIfNotExists()
        {
            var tempString = Path.Combine(SRMUserSettings.Instance.DefaultFallbackFolder, SRMUserSettings.Instance.DefaultFallbackLibrary);
            string temppath = Path.Combine(_currentWorkingFolder, tempString);
            return CreateDemoFileIfNotExists(temppath, true);
        }

        /// <summary>
        /// Same as the library version, using DefaultFallbackConfiguration.
        /// </summary>
        private string CreateDemoConfigurationFileIfNotExists()
        {
            var tempString = Path.Combine(SRMUserSettings.Instance.DefaultFallbackFolder, SRMUserSettings.Instance.DefaultFallbackConfiguration);
            string temppath = Path.Combine(_currentWorkingFolder, tempString);
            return CreateDemoFileIfNotExists(temppath, true);
        }

        /// <summary>
        /// Same for DefaultFallbackDatabase; LoadDatabase uses the result.
        /// </summary>
        private string CreateDemoDatabaseFileIfNotExists()
        {
            var tempString = Path.Combine(SRMUserSettings.Instance.DefaultFallbackFolder, SRMUserSettings.Instance.DefaultFallbackDatabase);
            string temppath = Path.Combine(_currentWorkingFolder, tempString);
            return CreateDemoFileIfNotExists(temppath, true);
        }

        /// <summary>
        /// Returns an empty string for any path not starting with "."; a relative path is copied
        /// into the data folder as in GetLastUsedToLoad.
        /// </summary>
        private string CreateDemoFileIfNotExistsAndDefaultNameIsSet(string filePath)
        {
            //The file to copy is set by default.
            //If it exists and points to the demo path locally we need to overwrite it with the absolut path

            //first check if demo file should be opened...
            if (!filePath.StartsWith(".")) return string.Empty;

            return CreateDemoFileIfNotExists(filePath);
        }                

        #region save file methods

        /// <summary>
        /// Saves the current configuration
        /// </summary>
        public void SaveConfiguration()
        {
            // With no configuration there is nothing to save and no message is shown.
            if (Configuration == null)
            {
                return;
            }

            //if filename is empty configuration was never saved -> invoke SaveAs
			if (String.IsNullOrEmpty(Configuration.Filename))
			{
				// A never-saved configuration always goes through the Save As dialog, preset with
				// the name Untitled.
				SaveAsConfiguration();
				return;
			}

            // For a read-only target, a notice is shown and then the Save As dialog, preset with
            // the current name, so the user can pick another place.
            if (!IsConfigurationWritable(Configuration.Filename))
            {
				MessageBoxView msgVw = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ConfigurationFileNotWritable"), LanguagePicker.Instance.GetValueForID("ID_Hint"));
				msgVw.ShowDialog();
				SaveAsConfiguration(Configuration.Filename);
				return;
			}

            // Overwrites the known file; OnAfterSaveAsConfiguration is raised only on the Save As
            // path, not here.
            if (!SaveConfiguration(Configuration.Filename))
            {
				MessageBoxView msgVw = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ConfigurationSavingFailed"), LanguagePicker.Instance.GetValueForID("ID_Hint"));
				msgVw.ShowDialog();
			} 
        }

        /// <summary>
        /// Saves the current library
        /// </summary>
        public void SaveLibrary()
        {
            // With no library there is nothing to save and no message is shown.
            if (Library == null)
            {
                return; 
            }
            //if filename is empty library was never saved -> invoke SaveAs
            if (String.IsNullOrEmpty(Library.Filename))
            {
                // A never-saved library always goes through Save As, preset with Untitled.
                SaveAsLibrary();
                return;
            }
            
            // For a read-only target, a notice is shown and then the public SaveAsLibrary, which
            // presets the current file name.
            if (!IsLibraryWritable(Library.Filename))
            {
				MessageBoxView msgVw = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LibraryFileNotWritable"));
				msgVw.ShowDialog();
                SaveAsLibrary();
                return;
            }
            
            // Saves to the known file; no event is raised on this path.
            if (!SaveLibrary(Library.Filename))
            {
				MessageBoxView msgVw = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LibrarySavingFailed"));
				msgVw.ShowDialog();
            }            
        }

        /// <summary>
        /// Saves the current configuration under a user selected name
        /// </summary>
        public void SaveAsConfiguration()
        {
            // With no configuration nothing happens.
            if (Configuration == null)
            {
                return;
            }

            // Presets the dialog with the current name, or with Untitled for a never-saved
            // configuration; ShowSaveAsDialog keeps only the file-name part.
            if (!String.IsNullOrEmpty(Configuration.Filename))
            {
                SaveAsConfiguration(Configuration.Filename);
            }
            else
            {
                SaveAsConfiguration("Untitled");
            }
        }

        /// <summary>
        /// Shows the Save As dialog and writes the configuration to the chosen file, raising
        /// OnAfterSaveAsConfiguration only on success. An unwritable choice shows a notice and
        /// reopens the dialog preset with the configuration's current name, repeating until the
        /// user picks a writable file or cancels.
        /// </summary>
        private void SaveAsConfiguration(string initialFileName)
        {
			//configurations cannot be saved directory to a library file. library and configuration are two different files
			//that share the same structure but only the configuration part must exist in a configuration file.
            string defaultExt = new ConfigurationWriter().DefaultExtension;
			string filter = CreateFilter(LanguagePicker.Instance.GetValueForID("ID_ConfigurationFile"), defaultExt);
			string title = LanguagePicker.Instance.GetValueForID("ID_SaveAsConfiguration");
			// The overwrite prompt is on, so the dialog itself asks before replacing an existing
			// file and the conflict loop in ShowSaveAsDialog is skipped.
			string filename = ShowSaveAsDialog(SRMUserSettings.Instance.SelectedConfigurationLibraryDirectory, initialFileName, filter, title, defaultExt, OpenSaveType.Config, true);
			// Empty means the dialog was cancelled or failed; nothing is written.
			if (filename == string.Empty)
			{
			    return; //abort
			}

			//validate if we are able to write to that file (if we chose a file on a readonly CD/DVD for example)
            if (!IsConfigurationWritable(filename))
            {
				MessageBoxView msgVw = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ConfigurationFileNotWritable"), LanguagePicker.Instance.GetValueForID("ID_Hint"));
				msgVw.ShowDialog();
				SaveAsConfiguration(Configuration.Filename);
				return;
			}

			// Calls the base save with the chosen file rather than the overload used by
			// SaveConfiguration().
			if (base.SaveConfiguration(filename))
			{
				if (OnAfterSaveAsConfiguration != null)
				{
					OnAfterSaveAsConfiguration(this, new EventArgs());
				}				
			}
			else
			{
				var msgVw = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ConfigurationSavingFailed"));
				msgVw.ShowDialog();
			}
        }

        /// <summary>
        /// Saves the current library under a user selected name
        /// </summary>
        public void SaveAsLibrary()
        {
            // With no library nothing happens.
            if (Library == null)
            {
                return;
            }
            // Presets the current name, or Untitled for a never-saved library.
            if (!String.IsNullOrEmpty(Library.Filename))
            {
                SaveAsLibrary(Library.Filename);
            }
            else
            {
                SaveAsLibrary("Untitled");
            }
        }

        /// <summary>
        /// Works like the configuration version, but an unwritable choice reopens through the
        /// public SaveAsLibrary, which presets the library's current name or Untitled.
        /// </summary>
        private void SaveAsLibrary(string initialFileName)
        {
			string defaultExt = new LibraryWriter().DefaultExtension;
			string filter = CreateFilter(LanguagePicker.Instance.GetValueForID("ID_LibraryFile"), defaultExt);
			string title = LanguagePicker.Instance.GetValueForID("ID_SaveAsLibrary");
			string filename = ShowSaveAsDialog(SRMUserSettings.Instance.SelectedConfigurationLibraryDirectory, initialFileName, filter, title, defaultExt, OpenSaveType.Config, true);
			if (filename == string.Empty)
			{
				return;			
			}

			//validate if we are able to write to that file (if we chose a file on a readonly CD/DVD for example)
            if (!IsLibraryWritable(filename))
            {
				var mbv = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LibraryFileNotWritable"));
				mbv.ShowDialog();
                SaveAsLibrary();
                return;
            }
			            
            // On success OnAfterSaveAsLibrary fires; on failure only a message is shown.
            if(SaveLibrary(filename))
            {                
                if (OnAfterSaveAsLibrary != null)
                {
                    OnAfterSaveAsLibrary(this, new EventArgs());
                }			
            }
            else
            {
				MessageBoxView msgVw = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LibrarySavingFailed"));
				msgVw.ShowDialog();
            }
        }

        #endregion
        #region events

        /// <summary>
        /// The New events are raised by NewConfiguration and NewLibrary in Before, New, After
        /// order; none of them fire when the save prompt is cancelled.
        /// </summary>
        public event EventHandler OnNewConfiguration;

        public event EventHandler OnNewLibray;

        public event EventHandler OnBeforeNewConfiguration;

        public event EventHandler OnBeforeNewLibray;

        public event EventHandler OnAfterNewConfiguration;
        
        public event EventHandler OnAfterNewLibray;


        /// <summary>
        /// Open events come from the load overrides; the After events fire only when the requested
        /// file loaded, not when a fallback did.
        /// </summary>
        public event EventHandler OnBeforeOpenConfiguration;
        
        public event EventHandler OnBeforeOpenLibray;

        public event EventHandler OnAfterOpenConfiguration;
        
        public event EventHandler OnAfterOpenLibray;

        /// <summary>
        /// Raised only after a successful Save As, not after a plain save to the existing file.
        /// </summary>
        public event EventHandler OnAfterSaveAsConfiguration;
        public event EventHandler OnAfterSaveAsLibrary;
        #endregion
        #region IProjectManagerService members

        /// <summary>
        /// Stays true until the constructor takes a library or configuration path from the command
        /// line; only the constructor reads it.
        /// </summary>
        private bool _runOnce = true;

        /// <summary>
        /// Shows a dialog to create a new database (SaveAs)
        /// </summary>
        /// <returns></returns>
        public string CreateNewDatabase()
        {
            // The filter description is fixed text rather than a looked-up string, and the
            // extension is srmdb.
            string filter = CreateFilter("Databasefile", "srmdb");
            // The second argument is the initial file name and is filled with the ID_DatabaseTitle
            // text; the title is ID_DatabaseSelectName. The overwrite prompt is on, and the path
            // is only chosen here, not created.
            return ShowSaveAsDialog(GetLastSavePath(OpenSaveType.DataBase), LanguagePicker.Instance.GetValueForID("ID_DatabaseTitle"), filter, LanguagePicker.Instance.GetValueForID("ID_DatabaseSelectName"), "srmdb", OpenSaveType.DataBase, true );
        }

        /// <summary>
        /// Shows a dialog to choose a database for opening
        /// </summary>
        /// <returns></returns>
        public string GetOpenDatabasePath()
        {
            // Opens in the remembered database folder, which SetSessionPathes fills from
            // SelectedDatabaseDirectory; the chosen folder is then remembered under DataBase.
            string defaultExt = "srmdb";
            string filter = CreateFilter(LanguagePicker.Instance.GetValueForID("ID_DatabaseFile"), defaultExt);
            string title = LanguagePicker.Instance.GetValueForID("ID_ChooseDatabase");
            return ShowOpenFileDialog(GetLastSavePath( OpenSaveType.DataBase ), filter, title, OpenSaveType.DataBase );
        }

        #endregion

        #region userfolders

        /// <summary>
        /// Replaces each folder setting that still holds the literal placeholder with a folder
        /// under the per-user application folder: configuration/library and database get Data,
        /// export and import both get Export, and report gets Report. Settings are saved after each
        /// replacement, and folders that are already set are left alone.
        /// </summary>
        private void SetDefaultUserSettingsPath()
        {
            var mySRMDocumentFolder = GetSRMTools3006DocumentFolderPath();
            var mySRMReportFolder = GetSRMTS3006ReportFolderPath();
            var mySRMExportFolder = GetSRMTS3006ExportFolderPath();

            if (SRMUserSettings.Instance.SelectedConfigurationLibraryDirectory == "<DummyPath>")
            {
                SRMUserSettings.Instance.SelectedConfigurationLibraryDirectory = mySRMDocumentFolder;
                SRMUserSettings.Instance.SaveSettings();
            }
            if (SRMUserSettings.Instance.SelectedDatabaseDirectory == "<DummyPath>")
            {
                SRMUserSettings.Instance.SelectedDatabaseDirectory = mySRMDocumentFolder;
                SRMUserSettings.Instance.SaveSettings();
            }
            if (SRMUserSettings.Instance.SelectedFileExportDirectory == "<DummyPath>")
            {
                SRMUserSettings.Instance.SelectedFileExportDirectory = mySRMExportFolder;
                SRMUserSettings.Instance.SaveSettings();
            }
            if (SRMUserSettings.Instance.SelectedFileImportDirectory == "<DummyPath>")
            {
                SRMUserSettings.Instance.SelectedFileImportDirectory = mySRMExportFolder;
                SRMUserSettings.Instance.SaveSettings();
            }
            if (SRMUserSettings.Instance.SelectedFileReportDirectory == "<DummyPath>")
            {
                SRMUserSettings.Instance.SelectedFileReportDirectory = mySRMReportFolder;
                SRMUserSettings.Instance.SaveSettings();
            }
        }

        /// <summary>
        /// Maps a last-used path to the file to load. A path not starting with "." comes back
        /// unchanged. For a relative path, an existing copy in the data folder is used, otherwise
        /// the file is copied there first; for example ".\Demo\c.nracfg" with no copy yet is copied
        /// to Data\c.nracfg and that path is returned.
        /// </summary>
        private string GetLastUsedToLoad(string filepath)
        {
            bool doCreate = CheckIfDemoFilesShouldBeCopied(filepath);
            if (doCreate == true)
            {
                filepath = CreateDemoFileIfNotExists(filepath);
            }
            else
            {
                filepath = GetPathToCopiedDemoFile(filepath);
            }
            return filepath;
        }

        /// <summary>
        /// True when the data-folder copy is missing, or, for an absolute path, when the file
        /// itself is missing.
        /// </summary>
        private bool CheckIfDemoFilesShouldBeCopied(string filePath)
        {
            string pathOfReferencedDemoFile = GetPathToCopiedDemoFile(filePath);
            return !File.Exists(pathOfReferencedDemoFile);
        }

        /// <summary>
        /// Only relative paths are redirected; the file name is kept and the folder becomes the
        /// per-user data folder.
        /// </summary>
        private string GetPathToCopiedDemoFile(string filePath)
        {
            if (!filePath.StartsWith(".")) return filePath;

            return GetAbsolutePathName(filePath);
        }

        /// <summary>
        /// All source folders are dropped, so files with the same name from different folders map
        /// to the same target.
        /// </summary>
        private string GetAbsolutePathName(string filePath)
        {
            return Path.Combine(GetSRMTools3006DocumentFolderPath(), Path.GetFileName(filePath));
        }

        /// <summary>
        /// Unforced, so only paths starting with "." are copied.
        /// </summary>
        private string CreateDemoFileIfNotExists(string filePath)
        {
            return CreateDemoFileIfNotExists(filePath, false);
        }

        /// <summary>
        /// Copies a file into the per-user data folder (the Personal folder, a fixed subfolder, the
        /// entry assembly name, then Data) and returns the path to load. Unforced calls return
        /// non-relative paths untouched, and an existing copy is never overwritten. The result is
        /// the copy when it was just made or when the file is a .srmdb; otherwise, if the copy
        /// already existed, it is the source path as given. Any exception is logged and yields an
        /// empty string.
        /// </summary>
        private string CreateDemoFileIfNotExists(string filePath, bool forceCreation)
        {
            if (!forceCreation && !filePath.StartsWith(".")) return filePath;

            string strAppName = string.Empty;
            string strCompanyName = string.Empty;
            string strLocalAppDataPath = string.Empty;
            // ReSharper disable once NotAccessedVariable
            string directoryName = string.Empty;
            string strGermanDemoFileDir = string.Empty;
            

            // Builds the same folder as GetSRMTools3006DocumentFolderPath, inline.
            strLocalAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Jalvanor");
            strAppName = Assembly.GetEntryAssembly().GetName().Name;
            strCompanyName = Path.Combine(strLocalAppDataPath, strAppName);

            strGermanDemoFileDir = Path.Combine(strCompanyName, "Data");

            string strGermanDemoFile = Path.Combine(strGermanDemoFileDir, Path.GetFileName(filePath));

            try
            {
                if (!Directory.Exists(strGermanDemoFileDir))
                {
                    Directory.CreateDirectory(strGermanDemoFileDir);
                }

                if (!File.Exists(strGermanDemoFile))
                {
                    // File.Copy without overwrite; a relative source resolves against the current
                    // directory, which the constructor set to the install folder.
                    File.Copy(filePath, strGermanDemoFile);
                    // SRMTools-2046 - Datenbankdemodateien fuehren zu Exception beim Erstellen einer neuen Messung
                    if (filePath.EndsWith(".srmdb"))
                    {
                        // A database comes with a sibling folder: dropping the 6 characters of
                        // ".srmdb" and appending "Data" turns "Demo.srmdb" into "DemoData". Its
                        // entries are copied into the matching folder beside the copy, overwriting
                        // files already there.
                        var filepathStripped = filePath.Substring(0, filePath.Length - 6) + "Data";
                        var germanDemoFileStripped = strGermanDemoFile.Substring(0, strGermanDemoFile.Length - 6) + "Data";
                        if (Directory.Exists(filepathStripped))
                        {
                            Directory.CreateDirectory(germanDemoFileStripped);
                            var tempfiles = Directory.GetFileSystemEntries(filepathStripped);
                            foreach (var file in tempfiles)
                            {
                                File.Copy(file, germanDemoFileStripped + "\\" + Path.GetFileName(file), true);
                            }
                        }
                    }
                    filePath = strGermanDemoFile;
                }

                // Database paths always resolve to the data-folder copy, even when that copy
                // existed before this call.
                if (filePath.EndsWith(".srmdb"))
                {
                    filePath = strGermanDemoFile;
                }
            }
            catch (Exception e)
            {
                Logger.WriteException(e);
                return string.Empty;
            }
            return filePath;
        }

        /// <summary>
        /// Per-user folder: the Personal (My Documents) folder, a fixed subfolder, the entry
        /// assembly name, then Data. The Report and Export folders below are siblings built the
        /// same way.
        /// </summary>
        private string GetSRMTools3006DocumentFolderPath()
        {
            string strAppName = string.Empty;
            string strCompanyName = string.Empty;
            string strLocalAppDataPath = string.Empty;

            strLocalAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Jalvanor");
            strAppName = Assembly.GetEntryAssembly().GetName().Name;
            strCompanyName = Path.Combine(strLocalAppDataPath, strAppName);

            return Path.Combine(strCompanyName, "Data");
        }

        /// <summary>
        /// Report sibling of the data folder; only SetDefaultUserSettingsPath uses it.
        /// </summary>
        private string GetSRMTS3006ReportFolderPath()
        {
            string strAppName = string.Empty;
            string strCompanyName = string.Empty;
            string strLocalAppDataPath = string.Empty;

            strLocalAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Jalvanor");
            strAppName = Assembly.GetEntryAssembly().GetName().Name;
            strCompanyName = Path.Combine(strLocalAppDataPath, strAppName);

            return Path.Combine(strCompanyName, "Report");
        }

        /// <summary>
        /// Export sibling of the data folder; SetDefaultUserSettingsPath uses it for both export
        /// and import.
        /// </summary>
        private string GetSRMTS3006ExportFolderPath()
        {
            string strAppName = string.Empty;
            string strCompanyName = string.Empty;
            string strLocalAppDataPath = string.Empty;

            strLocalAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Jalvanor");
            strAppName = Assembly.GetEntryAssembly().GetName().Name;
            strCompanyName = Path.Combine(strLocalAppDataPath, strAppName);

            return Path.Combine(strCompanyName, "Export");
        }

        #endregion

        #region Dialogs

        /// <summary>
        /// One dialog of each kind lives as long as the service; each call resets the properties it
        /// relies on.
        /// </summary>
        private readonly OpenFileDialog _openFileDlg = new OpenFileDialog();
        private readonly SaveFileDialog _saveFileDialog = new SaveFileDialog();

        readonly FolderBrowserDialog _folderBrowseDlg = new FolderBrowserDialog();
       

        /// <summary>
        /// Shows the open dialog for a single existing file and returns its full path, or an empty
        /// string on cancel or on any exception, which is logged. It starts in the folder of the
        /// remembered path for osType when that folder still exists, otherwise in initialDirectory,
        /// and it remembers the chosen file's folder for that osType.
        /// </summary>
        public string ShowOpenFileDialog(string initialDirectory, string filter, string title, OpenSaveType osType)
        {
            try
            {
                _openFileDlg.Multiselect = false;
                //last folder will be used afterwards

                if (string.IsNullOrEmpty(GetLastSavePath(osType)))
                {
                    _openFileDlg.InitialDirectory = initialDirectory;
                }
                else
                {
                    // Remembered paths end with a backslash, so GetDirectoryName only removes it:
                    // "C:\Data\" gives "C:\Data".
                    _openFileDlg.InitialDirectory = Path.GetDirectoryName(GetLastSavePath(osType));
                    if (!Directory.Exists(_openFileDlg.InitialDirectory))
                    {
                        _openFileDlg.InitialDirectory = initialDirectory;
                    }
                }

                // With RestoreDirectory false, the dialog may leave the process current directory
                // at the folder the user browsed to.
                _openFileDlg.RestoreDirectory = false;
                // Cleared so the previous call's file name isn't offered again.
                _openFileDlg.FileName = "";
                _openFileDlg.CheckFileExists = true;
                _openFileDlg.CheckPathExists = true;
                _openFileDlg.Filter = filter;
                _openFileDlg.DereferenceLinks = true;
                _openFileDlg.ShowHelp = false;
                _openFileDlg.Title = title;
                _openFileDlg.ValidateNames = true;
                if (_openFileDlg.ShowDialog() != DialogResult.OK)
                {
                    return string.Empty;
                }
                SetLastSavePath(_openFileDlg.FileName, osType);
                return _openFileDlg.FileName;
            }
            catch (Exception e)
            {
                Logger.WriteException(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Picks a folder and returns it, or an empty string on cancel. Import and Export get a
        /// looked-up description and other types get none. The start is the remembered folder for
        /// osType, otherwise SelectedFileExportDirectory, and the chosen folder is remembered for
        /// osType. Unlike the file dialogs, exceptions aren't caught here.
        /// </summary>
        public string ShowFolderBrowseDialog(OpenSaveType osType)
        {
            switch (osType)
            {
                case OpenSaveType.Import:
                    _folderBrowseDlg.Description = LanguagePicker.Instance.GetValueForID("ID_ChooseImportDirectory");
                    break;
                case OpenSaveType.Export:
                    _folderBrowseDlg.Description = LanguagePicker.Instance.GetValueForID("ID_ChooseExportDirectory");
                    break;
                default:
                    _folderBrowseDlg.Description = string.Empty;
                    break;
            }

            _folderBrowseDlg.ShowNewFolderButton = true;
            var lastPath = GetLastSavePath(osType);
            _folderBrowseDlg.SelectedPath = string.IsNullOrEmpty(lastPath) ? SRMUserSettings.Instance.SelectedFileExportDirectory : lastPath;
            if (_folderBrowseDlg.ShowDialog() != DialogResult.OK)
            {
                return string.Empty;
            }
            SetLastSavePath(_folderBrowseDlg.SelectedPath, osType);
            return _folderBrowseDlg.SelectedPath;
        }
        /// <summary>
        /// Produces only the All files entry.
        /// </summary>
        public static string CreateFilter() { return CreateFilter(string.Empty, string.Empty); }

        /// <summary>
        /// Builds a Windows Forms filter string of description|pattern pairs. For example,
        /// ("Library", "nralib") gives "Library (*.nralib)|*.nralib|" followed by the looked-up All
        /// files text and " (*.*)|*.*". If either argument is null or empty, only the All files
        /// pair is returned.
        /// </summary>
        public static string CreateFilter(string filetypeName, string defaultExtension)
        {
			string myFilter = string.Empty;
			if (!string.IsNullOrEmpty(filetypeName) && !string.IsNullOrEmpty(defaultExtension))
			{                
				myFilter = filetypeName + " (*." + defaultExtension + ")|*." + defaultExtension + "|";
			}
			string allFileFilter = LanguagePicker.Instance.GetValueForID("ID_AllFiles") + " (*.*)|*.*";
			return myFilter + allFileFilter;
		}

        /// <summary>
        /// Shows the save dialog and returns the chosen full path, or an empty string on cancel or
        /// on a logged exception. The starting folder follows the same rule as ShowOpenFileDialog,
        /// and the chosen folder is remembered for osType.
        /// </summary>
        public string ShowSaveAsDialog(string initialDirectory, string initialFileName, string filter, string title, string defaultFileExtension, OpenSaveType osType, bool overwritePrompt)
        {
            try
            {
                // With AddExtension and DefaultExt set, a typed name without an extension gets
                // defaultFileExtension appended.
                _saveFileDialog.AddExtension = true;
                _saveFileDialog.CheckFileExists = false;
                _saveFileDialog.CheckPathExists = true;
                _saveFileDialog.DefaultExt = defaultFileExtension;
                _saveFileDialog.ShowHelp = false;
                _saveFileDialog.Title = title;
                _saveFileDialog.ValidateNames = true;
                _saveFileDialog.Filter = filter;
                _saveFileDialog.OverwritePrompt = overwritePrompt;
                if (string.IsNullOrEmpty(GetLastSavePath(osType)))
                {
                    _saveFileDialog.InitialDirectory = initialDirectory;
                }
                else
                {
                    _saveFileDialog.InitialDirectory = Path.GetDirectoryName(GetLastSavePath(osType));
                    if (!Directory.Exists(_saveFileDialog.InitialDirectory))
                    {
                        _saveFileDialog.InitialDirectory = initialDirectory;
                    }
                }

                _saveFileDialog.RestoreDirectory = false;
                // Only the name part is preset, so a full path in initialFileName doesn't override
                // InitialDirectory.
                _saveFileDialog.FileName = Path.GetFileName(initialFileName);
                if (_saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return string.Empty;
                }
                // Without the dialog's own overwrite prompt, an existing file is refused: a
                // conflict message appears and the dialog reopens until the user picks a name that
                // doesn't exist or cancels, which returns empty.
                if (!overwritePrompt)
                { 
                    while (File.Exists(_saveFileDialog.FileName) == true)
                    {
                        var mbv = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_MsgDatabaseNameConflict"), LanguagePicker.Instance.GetValueForID("ID_CaptionDatabaseNameConflict"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        mbv.ShowDialog();
                     if (_saveFileDialog.ShowDialog() != DialogResult.OK)
                        return string.Empty;
                    }
                }
                // Only reached with an accepted name, whose folder is then remembered.
                SetLastSavePath(_saveFileDialog.FileName, osType);
                return _saveFileDialog.FileName;
            }
            catch (Exception e)
            {
                Logger.WriteException(e);
                return string.Empty;
            }
        }

		/// <summary>
		/// gets the last saved/opened path for the chosen filetype
		/// </summary>
		/// <param name="osType"></param>
		/// <returns></returns>
		private string GetLastSavePath( OpenSaveType osType )
		{
			// Each listed type has its own remembered path; any other type gets an empty string,
			// so the dialogs fall back to their initialDirectory.
			switch (osType)
			{ 
                case OpenSaveType.Config:
                    return _lastConfigurationLibraryPath;
                case OpenSaveType.DataBase:
					return _lastDatabasePath;
                case OpenSaveType.Import:
                    return _lastImportFromPath;
                case OpenSaveType.Export:
                    return _lastExportToPath;
				case OpenSaveType.FirmwareUpdate:
					return _lastFirmwareUpdatePath;
                case OpenSaveType.Report:
					return _lastReportPath;
				default:
					return string.Empty;
			}
		}

      
		/// <summary>
		/// Raised by the settings object when directory settings change; resets the remembered
		/// database, export and import folders to the newly selected ones.
		/// </summary>
		void Instance_DirectorySettingsChanged(object sender, EventArgs e)
		{
			SetSessionPathes();
		}

		/// <summary>
		/// Copies three folder settings into the remembered paths and adds a trailing backslash, so
		/// "D:\Db" becomes "D:\Db\". This overwrites folders remembered from earlier dialogs of
		/// those types; the configuration, firmware and report paths are not touched.
		/// </summary>
		private void SetSessionPathes()
		{
			_lastDatabasePath = SRMUserSettings.Instance.SelectedDatabaseDirectory;
			if (!_lastDatabasePath.EndsWith("\\")) _lastDatabasePath = _lastDatabasePath + "\\";
            _lastExportToPath = SRMUserSettings.Instance.SelectedFileExportDirectory;
            if (!_lastExportToPath.EndsWith("\\")) _lastExportToPath = _lastExportToPath + "\\";
            _lastImportFromPath = SRMUserSettings.Instance.SelectedFileImportDirectory;
            if (!_lastImportFromPath.EndsWith("\\")) _lastImportFromPath = _lastImportFromPath + "\\";
		}
        /// <summary>
        /// Default Path for the specific file type
        /// </summary>
        /// <param name="osType"></param>
        /// <returns></returns>
        public string GetDefaultPath(OpenSaveType osType)
        {
            // Returns the remembered folder for the type, so after a dialog it reflects the user's
            // last choice rather than the settings default.
            switch (osType)
            {
                case OpenSaveType.Config:
                    return _lastConfigurationLibraryPath;
                case OpenSaveType.DataBase:
                    return _lastDatabasePath;
                case OpenSaveType.Export:
                    return _lastExportToPath;
                case OpenSaveType.Import:
                    return _lastImportFromPath;
                case OpenSaveType.FirmwareUpdate:
                    return _lastFirmwareUpdatePath;
                default:
                    return string.Empty;
            }
        }

		/// <summary>
		/// parses and store the last used file path
		/// </summary>
		/// <param name="savePath"></param>
		/// <param name="osType"></param>
		private void SetLastSavePath(string savePath, OpenSaveType osType)
		{
			// Empty input stores nothing, and the stored folder always ends with a backslash. For
			// example, the file "C:\Data\lib.nralib" becomes "C:\Data" and then "C:\Data\", an
			// existing folder "D:\Out" becomes "D:\Out\", and a drive root "C:\" is kept as it is.
			if (savePath.Length == 0) return;

			string tmpMySaveDir = savePath;

			// A path that names an existing folder or a drive root is kept; anything else is
			// treated as a file and reduced to its folder.
			if( !( tmpMySaveDir.EndsWith(":\\")) && !(Directory.Exists( tmpMySaveDir ) )  )
			{
				tmpMySaveDir = Path.GetDirectoryName(tmpMySaveDir);
			}

			if( !tmpMySaveDir.EndsWith("\\"))
			{
				tmpMySaveDir += "\\";
			}
			
			// GetDirectoryName on a path ending in a backslash only strips that backslash, and
			// this step adds it back, so the folder stays the same; roots skip this step because
			// GetDirectoryName of a root returns null.
			if( !( tmpMySaveDir.EndsWith(":\\")) )
			{
				tmpMySaveDir = Path.GetDirectoryName( tmpMySaveDir ) + "\\";
			}
			

			// Types without a case here, such as Report, leave every remembered path unchanged.
			switch ( osType )
			{ 
                case OpenSaveType.Config:
                    _lastConfigurationLibraryPath = tmpMySaveDir;
					break;
				case OpenSaveType.DataBase:
					_lastDatabasePath = tmpMySaveDir;
					break;
				case OpenSaveType.Export:
					_lastExportToPath = tmpMySaveDir;
					break;
				case OpenSaveType.Import:
					_lastImportFromPath = tmpMySaveDir;
					break;
                case OpenSaveType.FirmwareUpdate:
					_lastFirmwareUpdatePath = tmpMySaveDir;
					break;
			}
		}

		/// <summary>
		/// Remembered folders for each OpenSaveType; while one is empty, dialogs of that type start
		/// in their initialDirectory.
		/// </summary>
		private string _lastConfigurationLibraryPath = string.Empty;
		private string _lastDatabasePath = string.Empty;
		private string _lastExportToPath = string.Empty;
		private string _lastImportFromPath = string.Empty;
		private string _lastFirmwareUpdatePath = string.Empty;
		private string _lastReportPath = string.Empty;

        /// <summary>
        /// Latest demo file names that CheckingDemoFiles found in the install fallback folder.
        /// </summary>
        private string _latestDemoConfigRelease = string.Empty;
        private string _latestDemoLibRelease = string.Empty;
        private string _localDemoConfigRelease = string.Empty;
        private string _localDemoLibRelease = string.Empty;

        //Look if the ExportPath folder exist and if not, create it
        //If the creation is not possible it can lead to an exception
        private void CheckDefaultPathExportReport()
        {

            // Builds the same Export folder as GetSRMTS3006ExportFolderPath and creates it when
            // missing; a failure is only logged, so later export dialogs may point at a folder
            // that doesn't exist.
            string strAppName = string.Empty;
            string strCompanyName = string.Empty;
            string strLocalAppDataPath = string.Empty;
            // ReSharper disable once NotAccessedVariable
            string directoryName = string.Empty;
            string strDefaultExportPathDir = string.Empty;

            strLocalAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Jalvanor");
            strAppName = Assembly.GetEntryAssembly().GetName().Name;
            strCompanyName = Path.Combine(strLocalAppDataPath, strAppName);

            strDefaultExportPathDir = Path.Combine(strCompanyName, "Export");

            try
            {
                if (!Directory.Exists(strDefaultExportPathDir))
                {
                    Directory.CreateDirectory(strDefaultExportPathDir);
                }
            }
            catch (Exception e)
            {
                Logger.WriteException(e);
            }

        }


        /// <summary>
        /// Sets _firstStart to false only when LocalApplicationData holds, under a fixed subfolder,
        /// a folder whose name without extension equals the entry assembly name, with a subfolder
        /// named after the full entry assembly version that contains user.config.
        /// GetFileNameWithoutExtension cuts at the last dot, so a folder named "App.exe_x" matches
        /// an assembly named "App". The search uses LocalApplicationData, not the Personal folder
        /// that holds the data files.
        /// </summary>
        private void CheckingFirstStart()
        {
            // ReSharper disable once NotAccessedVariable
            string directoryName = string.Empty;
            string strappName = Assembly.GetEntryAssembly().GetName().Name;
            string strversionNumber = Assembly.GetEntryAssembly().GetName().Version.ToString();
            string strLocalAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Jalvanor");
            // Indicate first start
            _firstStart = true;
            // Search for settings file
            if (Directory.Exists(strLocalAppDataPath))
            {
                // Get all items of appdata-company folder into the array
                String[] arrayItems = Directory.GetDirectories(strLocalAppDataPath);
                // Search for settings of SRMTools
                foreach (String strDir in arrayItems)
                {
                    if (strappName.Equals(Path.GetFileNameWithoutExtension(strDir)))
                    {
                        String[] directories = Directory.GetDirectories(strDir);
                        foreach (String folder in directories)
                        {
                            string foldername = Path.GetFileName(folder);
                            if (foldername.Equals(strversionNumber))
                            {
                                String[] settingsfiles = Directory.GetFiles(folder);
                                foreach (String file in settingsfiles)
                                {
                                    if (Path.GetFileName(file).Equals("user.config"))
                                    {
                                        _firstStart = false;
                                        // Leaves only the file loop; the outer loops keep
                                        // scanning, which doesn't change the result.
                                        break;
                                    }

                                }
                            }
                        }
                    }
                }
            }

            
        }
        /// <summary>
        /// Copies the latest demo library and configuration into the user's data folder
        /// and optionally removes older demo versions found there
        /// </summary>
        private void CheckingDemoFiles()
        {
            var mySRMDocumentFolder = GetSRMTools3006DocumentFolderPath();
            DialogResult result = DialogResult.No;


            string strGermanDemoFileDir = string.Empty;
            string strLocalAppDataPath = string.Empty;
            string strApp = string.Empty;
            string strCompanyName = string.Empty;
            strLocalAppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Jalvanor");
            strApp = Assembly.GetEntryAssembly().GetName().Name;
            strCompanyName = Path.Combine(strLocalAppDataPath, strApp);
            strGermanDemoFileDir = Path.Combine(strCompanyName, "Data");

            // The install fallback folder is the install folder plus DefaultFallbackFolder;
            // strGermanDemoFileDir is the same folder as mySRMDocumentFolder.
            string temppath = Path.Combine(_currentWorkingFolder, SRMUserSettings.Instance.DefaultFallbackFolder);
            
            String[] arrayItems = null;
            String[] tempArrayItems = null;

            // Each flag stays true unless the data folder already holds the latest file of that
            // kind.
            bool deleteOldConfig = true;
            bool turnOldLib = true;

            var containsDemoFiles = false;
            string tempLibString;
            string tempConfString;

           
            tempLibString = SRMUserSettings.Instance.LastUsedLibrary;
            tempConfString = SRMUserSettings.Instance.LastUsedConfiguration;
            
            try
            {// Get all files of the installed fallback folder into the array
                // Directory.GetFiles throws on a missing folder and, like any exception here, ends
                // the method through the catch.
                tempArrayItems = Directory.GetFiles(temppath);
                if (tempArrayItems.Length != 0)
                {
                    // After sorting, the last matching name wins, comparing whole file names as
                    // text, so names with "Rel07" and "Rel12" give Rel12. A match must contain
                    // Demo, Rel and Library or Configuration.
                    Array.Sort(tempArrayItems);
                    foreach (String file in tempArrayItems)
                    {
                        string fileString = Path.GetFileName(file);
                        if (fileString.Contains("Demo") && fileString.Contains("Library") && fileString.Contains("Rel"))
                        {
                           _latestDemoLibRelease = fileString;
                        }
                        if (fileString.Contains("Demo") && fileString.Contains("Configuration") && fileString.Contains("Rel"))
                        {
                            _latestDemoConfigRelease = fileString;
                        }
                    }
                    // Stored even when nothing matched, in which case the fallback names become
                    // empty strings.
                    SRMUserSettings.Instance.DefaultFallbackLibrary = _latestDemoLibRelease;
                    SRMUserSettings.Instance.DefaultFallbackConfiguration = _latestDemoConfigRelease;
                    SRMUserSettings.Instance.SaveSettings();
                    // Get the Demofiles which are allready existent into the array
                    arrayItems = Directory.GetFiles(strGermanDemoFileDir);
                    // arrayItems is a snapshot of the data folder taken before copying, so the
                    // copies made below are not in it.
                    if (arrayItems.Length != 0)
                    {
                        // Compare installed demo version numbers against each other and store old demo version number
                        foreach (String file in arrayItems)
                        {

                            string fileString = Path.GetFileName(file);
                            if (fileString.Contains("Demo") && fileString.Contains("Library") && fileString.Contains("Rel"))
                            {
                                // Set by any demo library or configuration already in the data
                                // folder, including the latest one.
                                containsDemoFiles = true;
                            }
                            if (fileString.Contains("Demo") && fileString.Contains("Configuration") && fileString.Contains("Rel"))
                            {
                                containsDemoFiles = true;
                            }
                            if (fileString.Equals(_latestDemoLibRelease))
                            {
                                turnOldLib = false;
                            }
                            if (fileString.Equals(_latestDemoConfigRelease))
                            {
                                deleteOldConfig = false;
                            }
                        }
                    }

                    // Forced copies of the latest demos into the data folder; an existing copy is
                    // kept.
                    CreateDemoFileIfNotExists(Path.Combine(temppath, _latestDemoLibRelease), true);
                    CreateDemoFileIfNotExists(Path.Combine(temppath, _latestDemoConfigRelease), true);

                    // A last-used library that is a demo file is repointed to the latest copy only
                    // when that copy is new; a user's own file is left alone.
                    if (turnOldLib && tempLibString.Contains("Demo") && tempLibString.Contains("Library") && tempLibString.Contains("Rel"))
                    {
                        SRMUserSettings.Instance.LastUsedLibrary = Path.Combine(strGermanDemoFileDir, _latestDemoLibRelease);
                    }
                    if (deleteOldConfig && tempConfString.Contains("Demo") && tempConfString.Contains("Configuration") && tempConfString.Contains("Rel"))
                    {
                        SRMUserSettings.Instance.LastUsedConfiguration = Path.Combine(strGermanDemoFileDir, _latestDemoConfigRelease);
                    }

                    if (turnOldLib || deleteOldConfig)
                    {
                        // Are there other demo files than the currently used present ( old versions of the demo ) ?
                        if (containsDemoFiles)
                        {
                            // Asked only when a latest demo was newly added and some demo file was
                            // already in the data folder; Yes deletes the older ones and No keeps
                            // them.
                            var mbv = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ReplaceAdd"), LanguagePicker.Instance.GetValueForID("ID_ReplaceAddTitle"), MessageBoxButtons.YesNo);
                            result = mbv.ShowDialog();

                            if (turnOldLib && (result == DialogResult.Yes))
                            {
                                foreach (String file in arrayItems)
                                {

                                    string fileString = Path.GetFileName(file);
                                    // Deletes each demo library in the snapshot whose name differs
                                    // from the latest, and only when the latest library was newly
                                    // added.
                                    if (fileString.Contains("Demo") && fileString.Contains("Library") && fileString.Contains("Rel") &&
                                          !fileString.Equals(_latestDemoLibRelease))// Older versions are not equal to the latest, so it's laso not the latest version		
                                    {
                                        File.Delete(Path.Combine(strGermanDemoFileDir, fileString));
                                    }
                                }
                            }
                            if (deleteOldConfig && (result == DialogResult.Yes))
                            {
                                foreach (String file in arrayItems)
                                {

                                    string fileString = Path.GetFileName(file);
                                    // Same cleanup for demo configurations, only when the latest
                                    // configuration was newly added.
                                    if (fileString.Contains("Demo") && fileString.Contains("Configuration") && fileString.Contains("Rel") &&
                                       !fileString.Equals(_latestDemoConfigRelease))// Older versions are not equal to the latest, so it's laso not the latest version	
                                    {
                                        File.Delete(Path.Combine(strGermanDemoFileDir, fileString));
                                    }
                                }
                            }
                        }
                    }
                    // Persists the last-used paths, which may have been repointed above.
                    SRMUserSettings.Instance.SaveSettings();
                }
            }// if a file doesn't exist
            catch (Exception e)
            {
                // Any exception is logged and the remaining steps are skipped; startup continues.
                Logger.WriteException(e);
            }
        }
        #endregion
    }
}
