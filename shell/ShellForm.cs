using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Alritra.Logging;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.WinForms;

namespace Jalvanor.SRM3006.Shell
{
    /// <summary>
    /// The main window: the toolbar the modules add their area buttons to (with the New, Open,
    /// Save and Save as menus they fill), the layout workspace that holds the areas' views, and
    /// the status bar. Its name "ShellForm" makes it the owner of the message boxes.
    /// </summary>
    public partial class ShellForm : Form
    {
        #region Constants

        private const string OnShowSettings = "OnShowSettings";
        private const string OnPwdInsert = "OnPwdInsert";
        private const string OnSaveAll = "OnSaveAll";
        private const string OnClosingApplication = "OnClosingApplication";

        #endregion

        #region Fields

        private WorkItem _workItem;
        private IProjectManagerService _projectManager;
        private ILibrary _library;
        private IConfiguration _configuration;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellForm"/> class.
        /// </summary>
        public ShellForm()
        {
            InitializeComponent();
            LocalizeThis();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The root WorkItem; set when the form is added to it.
        /// </summary>
        [ServiceDependency]
        public WorkItem WorkItem
        {
            set { _workItem = value; }
        }

        /// <summary>
        /// The workspace that holds the views of the areas ("LayoutWorkspace").
        /// </summary>
        public DeckWorkspace LayoutWorkspace
        {
            get { return _layoutWorkspace; }
        }

        /// <summary>
        /// The main toolbar ("MainToolbar").
        /// </summary>
        public Bar MainToolbar
        {
            get { return _mainToolbar; }
        }

        /// <summary>
        /// The New menu ("MainToolbarNewItemX").
        /// </summary>
        public ButtonItem NewItem
        {
            get { return _newItem; }
        }

        /// <summary>
        /// The Open menu ("MainToolbarOpenItemX").
        /// </summary>
        public ButtonItem OpenItem
        {
            get { return _openItem; }
        }

        /// <summary>
        /// The Save menu ("MainToolbarSaveItemX").
        /// </summary>
        public ButtonItem SaveItem
        {
            get { return _saveItem; }
        }

        /// <summary>
        /// The Save as menu ("MainToolbarSaveAsItemX").
        /// </summary>
        public ButtonItem SaveAsItem
        {
            get { return _saveAsItem; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Puts the shell's own Settings and Login entries at the end of the toolbar, after the
        /// modules' area buttons.
        /// </summary>
        public void AddShellItems()
        {
            _mainToolbar.Items.Add(_settingsItem);
            _mainToolbar.Items.Add(_loginItem);
        }

        /// <summary>
        /// Shows the library and configuration of the project manager in the title and follows
        /// their changes.
        /// </summary>
        public void ShowProjectOf(IProjectManagerService projectManager)
        {
            _projectManager = projectManager;
            _projectManager.ConfigurationFileChanged += ProjectFileChanged;
            _projectManager.LibraryFileChanged += ProjectFileChanged;
            _projectManager.OnAfterSaveAsConfiguration += ProjectFileChanged;
            _projectManager.OnAfterSaveAsLibrary += ProjectFileChanged;
            FollowProjectFiles();
        }

        /// <summary>
        /// Names the services and modules that could not be loaded in the status bar.
        /// </summary>
        public void ShowLoadFailures(IList<string> parts, string logFile)
        {
            if (parts.Count == 0)
            {
                return;
            }
            ShowStatus(string.Format(LanguagePicker.Instance.GetValueForID("ID_ShellPartsNotLoaded"), string.Join(", ", parts), logFile), true);
        }

        private void ProjectFileChanged(object sender, EventArgs e)
        {
            FollowProjectFiles();
        }

        /// <summary>
        /// Watches the changed state of the current library and configuration and shows them.
        /// </summary>
        private void FollowProjectFiles()
        {
            if (_library != null)
            {
                _library.IsDirtyChanged -= ProjectFileChanged;
            }
            if (_configuration != null)
            {
                _configuration.IsDirtyChanged -= ProjectFileChanged;
            }
            _library = _projectManager.Library;
            _configuration = _projectManager.Configuration;
            if (_library != null)
            {
                _library.IsDirtyChanged += ProjectFileChanged;
            }
            if (_configuration != null)
            {
                _configuration.IsDirtyChanged += ProjectFileChanged;
            }
            UpdateTitle();
        }

        /// <summary>
        /// The title: the program, then the configuration and the library file, each marked with
        /// "*" while it has unsaved changes.
        /// </summary>
        private void UpdateTitle()
        {
            string title = LanguagePicker.Instance.GetValueForID("ID_ShellTitle");
            title += FileTitle(_configuration);
            title += FileTitle(_library);
            Text = title;
        }

        private static string FileTitle(ILibraryBase libraryOrConfiguration)
        {
            if (libraryOrConfiguration == null || string.IsNullOrEmpty(libraryOrConfiguration.Filename))
            {
                return string.Empty;
            }
            return " - " + Path.GetFileName(libraryOrConfiguration.Filename) + (libraryOrConfiguration.IsDirty ? "*" : string.Empty);
        }

        private void LocalizeThis()
        {
            _newItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainToolbarNewItem");
            _openItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainToolbarOpenItem");
            _saveItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainToolbarSaveItem");
            _saveAsItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainToolbarSaveAsItem");
            _settingsItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainToolbarSettingsItem");
            _loginItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainToolbarLoginItem");
            UpdateTitle();
        }

        private void ShowStatus(string text, bool isError)
        {
            _statusLabel.ForeColor = isError ? Color.Red : SystemColors.ControlText;
            _statusLabel.Text = text;
            _statusLabel.ToolTipText = text;
        }

        private void _settingsItem_Click(object sender, EventArgs e)
        {
            _workItem.EventTopics[OnShowSettings].Fire(this, EventArgs.Empty, _workItem, PublicationScope.Global);
        }

        /// <summary>
        /// Asks for the expert password; the views then check again what may be edited.
        /// </summary>
        private void _loginItem_Click(object sender, EventArgs e)
        {
            IJalvanorUserAuthenticationService authentication = _workItem.Services.Get<IJalvanorUserAuthenticationService>(true);
            authentication.ShowPasswordQuestion();
            _workItem.EventTopics[OnPwdInsert].Fire(this, new EventArgs<string>(string.Empty), _workItem, PublicationScope.Global);
        }

        /// <summary>
        /// On closing, changed libraries and configurations are saved and the modules save their
        /// layout.
        /// </summary>
        private void ShellForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if ((_library != null && _library.IsDirty) || (_configuration != null && _configuration.IsDirty))
            {
                FireOnClosing(OnSaveAll, new EventArgs<string>(string.Empty));
            }
            FireOnClosing(OnClosingApplication, EventArgs.Empty);
        }

        /// <summary>
        /// Fires a topic while the form closes; a subscriber's failure is logged and does not keep
        /// the form open.
        /// </summary>
        private void FireOnClosing(string topic, EventArgs e)
        {
            try
            {
                _workItem.EventTopics[topic].Fire(this, e, _workItem, PublicationScope.Global);
            }
            catch (Exception ex)
            {
                Logger.WriteError("Shell: " + topic + " failed: " + ex.Message);
                Logger.WriteException(ex);
            }
        }

        #endregion

        #region Event subscriptions

        /// <summary>
        /// Shows a status message.
        /// </summary>
        [EventSubscription(EventTopicNames.StatusUpdate, ThreadOption.UserInterface)]
        public void OnStatusUpdate(object sender, EventArgs<string> e)
        {
            ShowStatus(e.Data, false);
        }

        /// <summary>
        /// Shows an error message in the status bar.
        /// </summary>
        [EventSubscription(EventTopicNames.StatusUpdateError, ThreadOption.UserInterface)]
        public void OnStatusUpdateError(object sender, EventArgs<string> e)
        {
            ShowStatus(e.Data, true);
        }

        /// <summary>
        /// Shows the progress in percent.
        /// </summary>
        [EventSubscription(EventTopicNames.OnMainStatusbarChanged, ThreadOption.UserInterface)]
        public void OnMainStatusbarChanged(object sender, EventArgs<int> e)
        {
            _progressBar.Value = Math.Max(_progressBar.Minimum, Math.Min(_progressBar.Maximum, e.Data));
        }

        /// <summary>
        /// The device connection was opened for a transfer: shows what is done and starts the
        /// progress at 0.
        /// </summary>
        [EventSubscription(EventTopicNames.OnSelectedInterfaceOpened, ThreadOption.UserInterface)]
        public void OnSelectedInterfaceOpened(object sender, EventArgs<string> e)
        {
            _progressLabel.Text = e.Data;
            _progressBar.Value = 0;
        }

        /// <summary>
        /// The device connection was closed: clears the progress.
        /// </summary>
        [EventSubscription(EventTopicNames.OnSelectedInterfaceClosed, ThreadOption.UserInterface)]
        public void OnSelectedInterfaceClosed(object sender, EventArgs e)
        {
            _progressLabel.Text = string.Empty;
            _progressBar.Value = 0;
        }

        /// <summary>
        /// Shows the shell's texts in the new language.
        /// </summary>
        [EventSubscription(EventTopicNames.OnLanguageChanged, ThreadOption.UserInterface)]
        public void OnLanguageChanged(object sender, EventArgs<string> e)
        {
            LocalizeThis();
        }

        #endregion
    }
}
