/*
 * Lets the user edit the CSV export separators and the default directories on two tab pages, and
 * writes them into the shared user settings. The constructor keeps the two injected services,
 * applies the silver colour scheme and background, and localizes the captions. OK copies every
 * page value into SRMUserSettings.Instance, saves, and closes with DialogResult.OK. Cancel, also
 * bound to Escape, closes with DialogResult.Cancel and leaves the settings untouched.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Extras.Views
{
    /// <summary>
    /// Settings dialog: the CSV export separators and the default directories. OK stores the
    /// choices in the user settings; Cancel drops them.
    /// </summary>
    public partial class DefaultSettingsForm : TZM2007Form
    {
        #region Private fields
        private readonly IProjectManagerService _projectManager;
        private readonly IActiveSRMSoftware _activeSRMSoftware;
        #endregion Private fields

        #region Maintenance
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="projectManager">Project manager service.</param>
        /// <param name="activeSRMSoftware">The running software's licence description.</param>
        public DefaultSettingsForm(IProjectManagerService projectManager, IActiveSRMSoftware activeSRMSoftware)
        {
            InitializeComponent();
            _projectManager = projectManager;
            _activeSRMSoftware = activeSRMSoftware;
            // Runs after InitializeComponent, so the controls already exist when the scheme and
            // background are applied.
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Silver);
            this.BackColor = Globals.ControlBackgroundColor;
            LocalizeView();
        }

        private void LocalizeView()
        {
            TitleText = LanguagePicker.Instance.GetValueForID("ID_ExtrasSettingsSectionLabel");
            Text = LanguagePicker.Instance.GetValueForID("ID_ExtrasSettingsSectionLabel");
            _tabCsvExport.Text = LanguagePicker.Instance.GetValueForID("ID_SettingsCsvExport");
            _tabDirectories.Text = LanguagePicker.Instance.GetValueForID("ID_SettingsDirectories");
            _btnOK.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonOk");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonCancel");
        }
        #endregion Maintenance

        #region Event handlers
        /// <summary>
        /// Takes the choices of both pages into the user settings and saves them.
        /// </summary>
        private void _btnOK_Click(object sender, EventArgs e)
        {
            // All seven values are assigned before SaveSettings is called, so the save writes the
            // complete set from both pages in one go.
            SRMUserSettings settings = SRMUserSettings.Instance;
            settings.SelectedCsvColumnSeperator = _csvExportSettings.SelectedCsvColumnSeperator;
            settings.SelectedCsvDecimalSeperator = _csvExportSettings.SelectedCsvDecimalSeperator;
            settings.SelectedDatabaseDirectory = _directoriesSettings.SelectedDatabaseDirectory;
            settings.SelectedConfigurationLibraryDirectory = _directoriesSettings.SelectedConfigurationLibraryDirectory;
            settings.SelectedFileExportDirectory = _directoriesSettings.SelectedFileExportDirectory;
            settings.SelectedFileImportDirectory = _directoriesSettings.SelectedFileImportDirectory;
            settings.SelectedFileReportDirectory = _directoriesSettings.SelectedFileReportDirectory;
            settings.SaveSettings();

            // The OK button has no DialogResult set in the designer, so it is set here, after
            // saving; a caller that sees OK can rely on the settings having been stored.
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion Event handlers
    }
}
