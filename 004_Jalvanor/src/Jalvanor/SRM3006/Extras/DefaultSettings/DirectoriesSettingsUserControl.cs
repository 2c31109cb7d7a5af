/*
 * Shows the default directories stored in SRMUserSettings, lets the user change them through one
 * shared folder dialog, and hands the choices back through read-only properties. The directory
 * labels are the only place a choice is held: FillData seeds them from the stored settings, each
 * browse handler overwrites one label on OK, and each property returns its label's text. Nothing
 * here writes back to SRMUserSettings, so a caller must read the properties to keep the new
 * values. Each browse starts the dialog at the stored directory, not at the label, so a second
 * browse opens at the saved folder rather than the one just picked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace Jalvanor.SRM3006.Extras.DefaultSettings
{
    public partial class DirectoriesSettingsUserControl : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first because it creates every label and button that
        /// LocalizeData and FillData then write to.
        /// </summary>
        public DirectoriesSettingsUserControl()
        {
            InitializeComponent();
            LocalizeData();

            FillData();

            // The database row is hidden, but FillData has already filled its label, so
            // SelectedDatabaseDirectory still returns the stored value unchanged.
            lblDatabase.Visible = false;
            lblDatabaseDirectory.Visible = false;
            btnBrowseDatabase.Visible = false;

            // The report and export rows are hidden the same way. With their buttons unreachable,
            // their properties keep returning what FillData put in.
            this.lblFileReport.Visible = false;
            this.lblFileReportDirectory.Visible = false;
            this.btnBrowseFileReport.Visible = false;
            this.lblFileExport.Visible = false;
            this.lblFileExportDirectory.Visible = false;
            this.btnBrowseFileExport.Visible = false;      
        }

        /// <summary>
        /// Copies the five stored directories into their labels. It sets no other state, so running
        /// it again would throw away any choice not yet read through the properties.
        /// </summary>
        private void FillData()
        {
            this.lblDatabaseDirectory.Text = SRMUserSettings.Instance.SelectedDatabaseDirectory;
            this.lblConfigurationLibraryDirectory.Text = SRMUserSettings.Instance.SelectedConfigurationLibraryDirectory;
            this.lblFileExportDirectory.Text = SRMUserSettings.Instance.SelectedFileExportDirectory;
            this.lblFileImportDirectory.Text = SRMUserSettings.Instance.SelectedFileImportDirectory;
            this.lblFileReportDirectory.Text = SRMUserSettings.Instance.SelectedFileReportDirectory;
        }

        /// <summary>
        /// Looks up every caption by resource ID. All five browse buttons share the ID_ButtonBrowse
        /// caption.
        /// </summary>
        private void LocalizeData()
        {
            this.lblDatabase.Text = LanguagePicker.Instance.GetValueForID("ID_DefaultDirectoryDatabase");
            this.lblConfigurationLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_DefaultDirectoryConfigurationLibrary");
            this.lblFileExport.Text = LanguagePicker.Instance.GetValueForID("ID_DefaultDirectoryExport");
            this.lblFileImport.Text = LanguagePicker.Instance.GetValueForID("ID_DefaultDirectoryImport");
            this.lblFileReport.Text = LanguagePicker.Instance.GetValueForID("ID_DefaultDirectoryReport");

            this.btnBrowseConfigurationLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonBrowse");
            this.btnBrowseDatabase.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonBrowse");
            this.btnBrowseFileExport.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonBrowse");
            this.btnBrowseFileImport.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonBrowse");
            this.btnBrowseFileReport.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonBrowse");
        }

        /// <summary>
        /// Every browse handler follows the same steps. It sets the dialog title, starts at the
        /// stored directory and allows a new folder to be created. Only an OK result changes the
        /// label, so Cancel keeps whatever the label showed before. Because the dialog is shared,
        /// each handler resets all three dialog settings instead of relying on the values the last
        /// handler left.
        /// </summary>
        private void btnBrowseDatabase_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.Description = LanguagePicker.Instance.GetValueForID("ID_BrowseDatabaseTitle");
            this.folderBrowserDialog1.SelectedPath = SRMUserSettings.Instance.SelectedDatabaseDirectory;
            this.folderBrowserDialog1.ShowNewFolderButton = true;
            if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.lblDatabaseDirectory.Text = this. folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnBrowseConfigurationLibrary_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.Description = LanguagePicker.Instance.GetValueForID("ID_BrowseConfigurationLibraryTitle");
            this.folderBrowserDialog1.SelectedPath = SRMUserSettings.Instance.SelectedConfigurationLibraryDirectory;
            this.folderBrowserDialog1.ShowNewFolderButton = true;
            if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.lblConfigurationLibraryDirectory.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnBrowseFileExport_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.Description = LanguagePicker.Instance.GetValueForID("ID_BrowseExportTitle");
            this.folderBrowserDialog1.SelectedPath = SRMUserSettings.Instance.SelectedFileExportDirectory;
            this.folderBrowserDialog1.ShowNewFolderButton = true;
            if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.lblFileExportDirectory.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void btnBrowseFileImport_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.Description = LanguagePicker.Instance.GetValueForID("ID_BrowseImportTitle");
            this.folderBrowserDialog1.SelectedPath = SRMUserSettings.Instance.SelectedFileImportDirectory;
            this.folderBrowserDialog1.ShowNewFolderButton = true;
            if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.lblFileImportDirectory.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }


        /// <summary>
        /// Returns the label text, which is either the stored directory or the last folder
        /// confirmed with OK.
        /// </summary>
        public string SelectedDatabaseDirectory
        {
            get { return this.lblDatabaseDirectory.Text; }
        }

        public string SelectedConfigurationLibraryDirectory
        {
            get { return this.lblConfigurationLibraryDirectory.Text; }
        }

        public string SelectedFileExportDirectory
        {
            get { return this.lblFileExportDirectory.Text; }
        }

        public string SelectedFileImportDirectory
        {
            get { return this.lblFileImportDirectory.Text; }
        }

        public string SelectedFileReportDirectory
        {
            get { return this.lblFileReportDirectory.Text; }
        }

        #region Selections

        /// <summary>
        /// Like the other handlers, it starts from the stored report directory and changes only the
        /// report label, and only on OK.
        /// </summary>
        private void btnBrowseFileReport_Click(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.Description = LanguagePicker.Instance.GetValueForID("ID_BrowseImportTitle");
            this.folderBrowserDialog1.SelectedPath = SRMUserSettings.Instance.SelectedFileReportDirectory;
            this.folderBrowserDialog1.ShowNewFolderButton = true;
            if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.lblFileReportDirectory.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        #endregion
    }
}
