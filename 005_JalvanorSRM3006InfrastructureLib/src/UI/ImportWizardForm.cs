/*
 * Fills the dialog's lists once in the constructor, preselects the saved choices and then only
 * reports the selected indexes back through the properties. The category list follows the order of
 * the given item types, and the other lists follow the order of their enums. OK is disabled at
 * first and is enabled by the file text box's change handler as soon as it holds text. That text
 * is typed or set by the browse button.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Library.Services;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

namespace Jalvanor.SRM3006.Infrastructure.Library.UI
{
    /// <summary>
    /// Small modal dialog of the import: the category, the target (library or configuration),
    /// the separators and the CSV file. It starts from the choices kept in the user settings; the
    /// caller reads the choices after ShowDialog returned OK and does the import.
    /// </summary>
    public partial class ImportWizardForm : TZM2007Form
    {
        #region Declarations and Constructor

        /// <summary>
        /// Order matters: FillData adds one combo entry per handled type in this order, so ItemType
        /// can use the combo box's SelectedIndex to index this list.
        /// </summary>
        private readonly List<ImportItemType> _itemTypes;
        /// <summary>
        /// Stays null when the caller passed something other than a ProjectManagerService;
        /// _btnBrowse_Click then shows its own OpenFileDialog.
        /// </summary>
        private readonly ProjectManagerService _projectManager;

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportWizardForm"/> class.
        /// </summary>
        /// <param name="itemTypes">The categories offered.</param>
        /// <param name="projectManager">Shows the file dialog; a plain file dialog is used if null.</param>
        public ImportWizardForm(List<ImportItemType> itemTypes, ProjectManagerService projectManager)
        {
            _itemTypes = itemTypes;
            _projectManager = projectManager;
            // InitializeComponent must come first, because LocalizeThis and FillData both work on
            // the controls it creates.
            InitializeComponent();
            LocalizeThis();
            FillData();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The chosen category.
        /// </summary>
        public ImportItemType ItemType
        {
            // This only holds while every type in _itemTypes got a combo entry in FillData;
            // otherwise the indexes of the list and the combo box would drift apart.
            get { return _itemTypes[_cbItemType.SelectedIndex]; }
        }

        /// <summary>
        /// The chosen target.
        /// </summary>
        public ImportDestination Destination
        {
            get { return (ImportDestination)_cbDestination.SelectedIndex; }
        }

        /// <summary>
        /// The chosen column separator.
        /// </summary>
        public ColumnSeperator ColumnSeperator
        {
            get { return (ColumnSeperator)_cbColumnSeperator.SelectedIndex; }
        }

        /// <summary>
        /// The chosen decimal separator.
        /// </summary>
        public DecimalSeperator DecimalSeperator
        {
            get { return (DecimalSeperator)_cbDecimalSeperator.SelectedIndex; }
        }

        /// <summary>
        /// The chosen file.
        /// </summary>
        public string FileName
        {
            get { return _tbFile.Text; }
        }

        #endregion

        #region Methods

        private void LocalizeThis()
        {
            TitleText = LanguagePicker.Instance.GetValueForID("ButtonImportToolTipText");
            Text = TitleText;
            _lblItemType.Text = LanguagePicker.Instance.GetValueForID("ID_ImportItemType");
            _lblDestination.Text = LanguagePicker.Instance.GetValueForID("ID_ImportDestination");
            _lblColumnSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_FormatSeperator");
            _lblDecimalSeperator.Text = LanguagePicker.Instance.GetValueForID("ID_DecimalSeperator");
            _lblFile.Text = LanguagePicker.Instance.GetValueForID("ID_ImportFile");
            _btnAccept.Text = LanguagePicker.Instance.GetValueForID("ID_OkButtonMessageBox");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_CancelButtonMessageBox");
        }

        /// <summary>
        /// The destination and separator lists follow the order of their enums, so the selected
        /// index is the enum value.
        /// </summary>
        private void FillData()
        {
            // Only Antenna, Cable, ExternalDevice and ServiceTable get an entry; any other value
            // adds nothing to the combo box.
            foreach (ImportItemType itemType in _itemTypes)
            {
                switch (itemType)
                {
                    case ImportItemType.Antenna:
                        _cbItemType.Items.Add(LanguagePicker.Instance.GetValueForID("ID_Antennas"));
                        break;
                    case ImportItemType.Cable:
                        _cbItemType.Items.Add(LanguagePicker.Instance.GetValueForID("ID_Cables"));
                        break;
                    case ImportItemType.ExternalDevice:
                        _cbItemType.Items.Add(LanguagePicker.Instance.GetValueForID("ID_ExternalDevices"));
                        break;
                    case ImportItemType.ServiceTable:
                        _cbItemType.Items.Add(LanguagePicker.Instance.GetValueForID("ID_ServiceTables"));
                        break;
                }
            }
            _cbDestination.Items.Add(LanguagePicker.Instance.GetValueForID("ID_LibraryText"));
            _cbDestination.Items.Add(LanguagePicker.Instance.GetValueForID("ID_ConfigurationText"));
            _cbColumnSeperator.Items.Add(LanguagePicker.Instance.GetValueForID("ID_Semicolon"));
            _cbColumnSeperator.Items.Add(LanguagePicker.Instance.GetValueForID("ID_Comma"));
            _cbColumnSeperator.Items.Add(LanguagePicker.Instance.GetValueForID("ID_Tabulator"));
            _cbDecimalSeperator.Items.Add(LanguagePicker.Instance.GetValueForID("ID_Dot"));
            _cbDecimalSeperator.Items.Add(LanguagePicker.Instance.GetValueForID("ID_Comma"));

            SRMUserSettings settings = SRMUserSettings.Instance;
            // IndexOf gives -1 when the saved type is not in the offered list, for example when
            // its category is no longer activated; Math.Max turns that into 0, so the first
            // offered category is selected.
            _cbItemType.SelectedIndex = Math.Max(0, _itemTypes.IndexOf(settings.ImportWizardSelectedItemType));
            // The saved enum values are used directly as indexes, which works because the entries
            // above were added in enum order.
            _cbDestination.SelectedIndex = (int)settings.ImportWizardSelectedDestination;
            _cbColumnSeperator.SelectedIndex = (int)settings.ImportWizardSelectedColumnSeperator;
            _cbDecimalSeperator.SelectedIndex = (int)settings.ImportWizardSelectedDecimalSeperator;
            // Disabled until a file name is present; _tbFile_TextChanged turns it on, so the
            // dialog cannot return OK with an empty FileName.
            _btnAccept.Enabled = false;
        }

        private void _btnBrowse_Click(object sender, EventArgs e)
        {
            string filter = ProjectManagerService.CreateFilter("CSV", "csv");
            string title = LanguagePicker.Instance.GetValueForID("ButtonImportToolTipText");
            string fileName;
            if (_projectManager != null)
            {
                // The project manager's dialog is passed the saved import directory, the CSV
                // filter, the title and the import mode.
                fileName = _projectManager.ShowOpenFileDialog(SRMUserSettings.Instance.SelectedFileImportDirectory, filter, title, OpenSaveType.Import);
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = SRMUserSettings.Instance.SelectedFileImportDirectory;
                    dialog.Filter = filter;
                    dialog.Title = title;
                    // A cancelled dialog yields an empty string, which the check below treats as
                    // no choice.
                    fileName = dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
                }
            }
            // An empty result keeps the previous path; assigning a new one raises TextChanged,
            // which enables OK.
            if (!string.IsNullOrEmpty(fileName))
            {
                _tbFile.Text = fileName;
            }
        }

        private void _tbFile_TextChanged(object sender, EventArgs e)
        {
            // Only checks that some text is present; whether the path exists is not tested here,
            // so a bad path surfaces only when the caller reads the file.
            _btnAccept.Enabled = _tbFile.Text.Length > 0;
        }

        #endregion
    }
}
