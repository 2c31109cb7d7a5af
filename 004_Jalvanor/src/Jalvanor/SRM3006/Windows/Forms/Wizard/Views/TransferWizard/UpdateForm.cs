using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Jalvanor.FwUpdateUtils.FirmwareSelection.ProgressDialog.Helpers;
using Jalvanor.SRM3006.Extras;
using Jalvanor.SRM3006.Extras.Constants;
using Jalvanor.SRM3006.Extras.Views.ExtrasMainView;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Windows.Forms.Wizard.Views.TransferWizard
{
    /// <summary>
    /// Firmware update wizard: the user chooses a firmware file, then the file is sent to the
    /// device through the presenter while the dialog shows the progress. The presenter shows the
    /// result once the dialog has closed.
    /// </summary>
    public partial class UpdateForm : TZM2007Form
    {
        #region Private fields
        private readonly ExtrasMainViewPresenter _presenter;
        private readonly IProjectManagerService _projectManager;
        /// <summary>
        /// The firmware file read into memory; it lives from Start until RemoveTempData.
        /// </summary>
        private MemoryStream _updateData;
        private UpdatePhase _phase = UpdatePhase.None;
        #endregion Private fields

        #region Events
        /// <summary>Raised when the device starts taking the firmware.</summary>
        public event EventHandler OnUploading;
        /// <summary>Raised when the device starts erasing its memory.</summary>
        public event EventHandler OnErasing;
        /// <summary>Raised when the device starts writing the firmware to its memory.</summary>
        public event EventHandler OnFlashing;
        #endregion Events

        #region Maintenance
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="presenter">Presenter that sends the firmware to the device.</param>
        /// <param name="projectManager">Project manager service.</param>
        public UpdateForm(ExtrasMainViewPresenter presenter, IProjectManagerService projectManager)
        {
            InitializeComponent();
            _presenter = presenter;
            _projectManager = projectManager;
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Silver);
            this.BackColor = Globals.ControlBackgroundColor;
            LocalizeView();
            EnableStartButton();
        }

        private void LocalizeView()
        {
            TitleText = LanguagePicker.Instance.GetValueForID("ID_TransferWizardPageTitle");
            Text = LanguagePicker.Instance.GetValueForID("ID_TransferWizardPageTitle");
            _lblFirmwareFile.Text = LanguagePicker.Instance.GetValueForID("ID_FirmwareFile");
            _btnBrowse.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonBrowse");
            _btnStart.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonStartUpdate");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonCancel");
            _lblProgress.Text = string.Empty;
        }
        #endregion Maintenance

        #region Public methods
        /// <summary>
        /// Drops the firmware data held for the transfer.
        /// </summary>
        public void RemoveTempData()
        {
            MemoryStream updateData = _updateData;
            _updateData = null;
            if (updateData != null)
            {
                updateData.Dispose();
            }
        }
        #endregion Public methods

        #region Event handlers
        /// <summary>
        /// Lets the user choose a firmware file; the extensions come from CommonFwUpdate.
        /// </summary>
        private void _btnBrowse_Click(object sender, EventArgs e)
        {
            string extensions = "*." + CommonFwUpdate.ExtensionSelnono + ";*." + CommonFwUpdate.ExtensionSrm + ";*." + CommonFwUpdate.ExtensionIda;
            _openFileDialog.Filter = LanguagePicker.Instance.GetValueForID("ID_FirmwareFiles") + " (" + extensions + ")|" + extensions;
            _openFileDialog.DefaultExt = CommonFwUpdate.DefaultFwUpdateFilenameExtension;
            _openFileDialog.Title = LanguagePicker.Instance.GetValueForID("ID_FirmwareFile");
            _openFileDialog.InitialDirectory = SRMUserSettings.Instance.SelectedFileImportDirectory;
            if (_openFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                _tbFirmwareFile.Text = _openFileDialog.FileName;
            }
        }

        private void _tbFirmwareFile_TextChanged(object sender, EventArgs e)
        {
            EnableStartButton();
        }

        /// <summary>
        /// Start is possible only for an existing file and while no transfer runs.
        /// </summary>
        private void EnableStartButton()
        {
            _btnStart.Enabled = !_backgroundWorker.IsBusy && File.Exists(_tbFirmwareFile.Text);
        }

        private void _btnStart_Click(object sender, EventArgs e)
        {
            _updateData = new MemoryStream(File.ReadAllBytes(_tbFirmwareFile.Text));
            _phase = UpdatePhase.None;
            _progressBar.Value = 0;
            _btnStart.Enabled = false;
            _btnBrowse.Enabled = false;
            _tbFirmwareFile.Enabled = false;
            _presenter.OnProgressBar += new EventHandler(Presenter_OnProgressBar);
            _backgroundWorker.RunWorkerAsync(_updateData);
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// A running transfer is asked to stop; the dialog closes when it has ended.
        /// </summary>
        private void UpdateForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_backgroundWorker.IsBusy)
            {
                _backgroundWorker.CancelAsync();
                e.Cancel = true;
            }
        }
        #endregion Event handlers

        #region Transfer
        private void _backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = _presenter.TransferUpdatePackageToDevice((MemoryStream)e.Argument, UpdateType.Firmware, (BackgroundWorker)sender);
        }

        /// <summary>
        /// Comes on the transfer's thread; handed to the dialog's thread as worker progress.
        /// </summary>
        private void Presenter_OnProgressBar(object sender, EventArgs e)
        {
            ExecuterEventArgs executerEventArgs = e as ExecuterEventArgs;
            _backgroundWorker.ReportProgress(UpdateProgressHelper.GetPercent(executerEventArgs), UpdateProgressHelper.GetPhase(executerEventArgs));
        }

        private void _backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            _progressBar.Value = e.ProgressPercentage;
            UpdatePhase phase = (UpdatePhase)e.UserState;
            if (phase == _phase)
            {
                return;
            }
            _phase = phase;
            switch (phase)
            {
                case UpdatePhase.Uploading:
                    _lblProgress.Text = LanguagePicker.Instance.GetValueForID("ID_ProgressBarItemUploading");
                    if (OnUploading != null) OnUploading(this, EventArgs.Empty);
                    break;
                case UpdatePhase.Erasing:
                    _lblProgress.Text = LanguagePicker.Instance.GetValueForID("ID_ProgressBarItemErasing");
                    if (OnErasing != null) OnErasing(this, EventArgs.Empty);
                    break;
                case UpdatePhase.Flashing:
                    _lblProgress.Text = LanguagePicker.Instance.GetValueForID("ID_ProgressBarItemFlashing");
                    if (OnFlashing != null) OnFlashing(this, EventArgs.Empty);
                    break;
            }
        }

        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _presenter.OnProgressBar -= new EventHandler(Presenter_OnProgressBar);
            RemoveTempData();
            DialogResult = DialogResult.OK;
            Close();
        }
        #endregion Transfer
    }
}
