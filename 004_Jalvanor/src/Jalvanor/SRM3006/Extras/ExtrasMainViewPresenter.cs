/*
 * Drives the Extras menu of the main window: it opens the dialogs, saves device information,
 * starts help and web pages, and runs the firmware update. The update path runs in order:
 * UpdateWizard resets the shared error state and shows UpdateForm. TransferUpdatePackageToDevice
 * optionally scans serial ports, transfers the package and maps the result to a localized message.
 * UpdateWizard shows that message once the form closes. Every other action is reported to the
 * shell by firing CompositeUI event topics with global scope. The presenter also listens for
 * changes made to the communication interface elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Threading;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Windows.Forms.Wizard.Views.TransferWizard;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Jalvanor.SRM3006.Extras.Constants;
using Jalvanor.SRM3006.Extras.Views;
using Jalvanor.SRM3006.Extras.Views.ActivateExtensionView;
using Jalvanor.SRM3006.Extras.Views.ActivateOptionsForm;
using Jalvanor.SRM3006.Extras.Views.ExtrasMainView;
using Jalvanor.SRM3006.Extras.Views.NetworkSettings;
using Jalvanor.SRM3006.Windows.Forms.Controls;
using Alritra.Logging;


namespace Jalvanor.SRM3006.Extras
{
    /// <summary>
    /// Presenter for the Extras main view. Its fields carry update results from the transfer back
    /// to the wizard that started it.
    /// </summary>
    public class ExtrasMainViewPresenter : Presenter<IExtrasMainView>
    {
        private string _errorCodeString = string.Empty;
        /// <summary>
        /// Update result carried between calls. UpdateWizard sets it to NoResponse, and
        /// TransferUpdatePackageToDevice keeps an Idle value from an earlier call instead of
        /// resetting it.
        /// </summary>
        private UpdateError _updateError = UpdateError.NoResponse;
        /// <summary>
        /// Set from the authentication service in OnViewReady, so ShowDefaultSettings depends on
        /// the view having become ready first.
        /// </summary>
        private IActiveSRMSoftware _activeSRMSoftware;
        /// <summary>
        /// Help viewer started by ShowHelpFile. It is kept so that a later request restores the
        /// running window instead of starting a second one, and so that Dispose can close it.
        /// </summary>
        private Process m_HelpFileProcess;

        private IProjectManagerService _projectManager;
        /// <summary>
        /// Filled by the CompositeUI builder through ServiceDependency when the presenter is built.
        /// </summary>
        [ServiceDependency()]
        public IProjectManagerService ProjectManger
        {
            get { return _projectManager; }
            set { _projectManager = value; }
        }
        private ICommunicationManagerService _commManager;
        /// <summary>
        /// Injected like ProjectManger. Most device actions below go through this service.
        /// </summary>
        [ServiceDependency()]
        public ICommunicationManagerService CommManagerService
        {
            get { return _commManager; }
            set { _commManager = value; }
        }
        private string _errorMessage;
        /// <summary>
        /// Set by TransferUpdatePackageToDevice and read by UpdateWizard after the dialog closes,
        /// to decide whether to show the result box.
        /// </summary>
        private bool _displayErrorCode;
        /// <summary>
        /// Kept so TransferUpdatePackageToDevice can call RemoveTempData on the open form when an
        /// update is cancelled or ends Idle.
        /// </summary>
        private UpdateForm _updateForm;
        [DllImport("user32.dll", EntryPoint = "BringWindowToTop")]
        public static extern int BringWindowToTop(IntPtr hwnd);
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        public static extern bool ShowWindow(IntPtr hWnd, WindowShowStyle nCmdShow);

        #region Presenter Implementation
        /// <summary>
        /// Fills the view's interface list, marks the current interface, and caches the
        /// authentication service as IActiveSRMSoftware. The service is requested with the flag set
        /// to true, so it is treated as required. The extensions section starts disabled.
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();

            base.View.LoadAvailableCommunicationInterfaces(CommManagerService.CommunicationSelector);
            base.View.ShowSelectedCommunicationInterface(CommManagerService.CommunicationSelector);
            IAuthenticationService auth = (IAuthenticationService)base.WorkItem.Services.Get(typeof(IAuthenticationService), true);
            _activeSRMSoftware = (IActiveSRMSoftware)auth;

            base.View.EnableExtensionsSection(false);
        }

        public void OnCloseView()
        {
            base.CloseView();
        }

        /// <summary>
        /// Closes the help viewer's main window if it is still running, then disposes the base
        /// presenter. Exceptions from either step are ignored, and the trace line is always
        /// written.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (m_HelpFileProcess != null && !m_HelpFileProcess.HasExited)
                {
                    m_HelpFileProcess.CloseMainWindow();
                }
                base.Dispose();
            }
            catch { }
            Trace.WriteLine("Application closed");
        }

        #endregion


        #region ShowDefaultSettings
        /// <summary>
        /// Shows the modal default settings dialog with the project manager and the licence object
        /// cached in OnViewReady.
        /// </summary>
        internal void ShowDefaultSettings()
        {
            DefaultSettingsForm defaultSettingForm = new DefaultSettingsForm(ProjectManger, _activeSRMSoftware);
            defaultSettingForm.ShowDialog(base.View);
        }
        #endregion

        /// <summary>
        /// The language is set on the picker before the event fires, so subscribers that read
        /// LanguagePicker see the new language.
        /// </summary>
        internal void ChangeLanguage(string language)
        {
            LanguagePicker.Instance.SelectedLanguage = language;
            base.WorkItem.EventTopics[EventTopicNames.OnLanguageChanged].Fire(this, new EventArgs<string>(language), base.WorkItem, PublicationScope.Global);
        }

        #region Update Wizard

        /// <summary>
        /// Resets the update flags and shows UpdateForm modally with this presenter, so the form
        /// can reach TransferUpdatePackageToDevice. When the dialog returns, a result box appears
        /// if the flags say so. NoError gets the asterisk icon and any other result gets the hand
        /// icon. The step handlers are removed afterwards. Removal with new delegate instances
        /// works because delegates compare equal by target and method.
        /// </summary>
        internal void UpdateWizard(ExtrasMainView extrasMainView)
        {
            _displayErrorCode = false;
            _updateError = UpdateError.NoResponse;
            _errorCodeString = string.Empty;

            _updateForm = new UpdateForm(this, _projectManager);
            _updateForm.OnUploading += new EventHandler(update_OnUploading);
            _updateForm.OnErasing += new EventHandler(update_OnErasing);
            _updateForm.OnFlashing += new EventHandler(update_OnFlashing);
            _updateForm.ShowDialog(extrasMainView);
            if (_displayErrorCode)
            {
                MessageBoxIcon img;
                if (_updateError == UpdateError.NoError) img = MessageBoxIcon.Asterisk;
                else img = MessageBoxIcon.Hand;
                MessageBoxView messageBox = new MessageBoxView(_errorCodeString, LanguagePicker.Instance.GetValueForID("ID_TransferWizardPageTitle"), MessageBoxButtons.OK, img);
                messageBox.ShowDialog(extrasMainView);
            }
            _updateForm.OnUploading -= new EventHandler(update_OnUploading);
            _updateForm.OnErasing -= new EventHandler(update_OnErasing);
            _updateForm.OnFlashing -= new EventHandler(update_OnFlashing);
        }

        /// <summary>
        /// Publishes the localized "flashing" step text on the OnSelectedInterfaceOpened topic. The
        /// erasing and uploading handlers below do the same with their own texts.
        /// </summary>
        private void update_OnFlashing(object sender, EventArgs e)
        {
            base.WorkItem.EventTopics[EventTopicNames.OnSelectedInterfaceOpened].Fire(this, new EventArgs<string>(LanguagePicker.Instance.GetValueForID("ID_ProgressBarItemFlashing")), base.WorkItem, PublicationScope.Global);

        }

        private void update_OnErasing(object sender, EventArgs e)
        {
            base.WorkItem.EventTopics[EventTopicNames.OnSelectedInterfaceOpened].Fire(this, new EventArgs<string>(LanguagePicker.Instance.GetValueForID("ID_ProgressBarItemErasing")), base.WorkItem, PublicationScope.Global);
        }

        private void update_OnUploading(object sender, EventArgs e)
        {
            base.WorkItem.EventTopics[EventTopicNames.OnSelectedInterfaceOpened].Fire(this, new EventArgs<string>(LanguagePicker.Instance.GetValueForID("ID_ProgressBarItemUploading")), base.WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Returns the final UpdateError and leaves _errorCodeString and _displayErrorCode for
        /// UpdateWizard. For an auto-scan interface it first scans until a device answers. Idle or
        /// a cancelled worker removes temporary data and returns with no message. A failed scan
        /// fires OnSelectedInterfaceClosed and returns its error. After that, the transfer runs
        /// with the progress handler attached.
        /// </summary>
        internal UpdateError TransferUpdatePackageToDevice(MemoryStream mStream, UpdateType type, BackgroundWorker backgroundWorker)
        {
            _displayErrorCode = false;
            _errorCodeString = string.Empty;
            // The communication service is fetched from the WorkItem here instead of using the
            // injected CommManagerService.
            ICommunicationManagerService communicationService = (ICommunicationManagerService)WorkItem.Services.Get(typeof(ICommunicationManagerService));

            bool scanAllCommPorts = false;
            // An Idle left by an earlier call stays Idle. With an auto-scan interface that skips
            // the scan loop, and the method returns Idle at once.
            if (_updateError != UpdateError.Idle)
            {
                _updateError = UpdateError.NoResponse;
            }
            // the autoscan interface (usbtoserial) has no valid _fRTS and _fDTR values. So a reconnect will not work. We need to scan the
            // 'old' serial ports for a connected device.
            if (communicationService.CommunicationSelector.SelectedInterface is IAutoScanInterface)
            {
                // Tells the transfer that ports were scanned, so it is passed through to
                // TransferUpdatePackageToDevice on the service.
                scanAllCommPorts = true;
                Alritra.Logging.Logger.WriteCommunication("XXXXXXX   OLD SERIAL PORTS > 0 XXXXXXXX");
                Alritra.Logging.Logger.WriteCommunication("Scan for connected devices...");
                // Scanning repeats until a device answers, a wrong device is found, no interface
                // is selected (Idle), or the user cancels. Any other result, such as NoResponse,
                // starts another scan.
                while (_updateError != UpdateError.NoError && _updateError != UpdateError.WrongTargetDevice &&
                    _updateError != UpdateError.Idle && !backgroundWorker.CancellationPending)
                {
                    _updateError = this.PrepareForCommunicationWithDeviceXModem(communicationService, backgroundWorker);
                }

                if (_updateError == UpdateError.Idle || backgroundWorker.CancellationPending)
                {
                    // Flags were cleared at the start, so this path shows no message box in
                    // UpdateWizard.
                    _updateForm.RemoveTempData();
                    return _updateError;
                }
                else if (_updateError != UpdateError.NoError)
                {
                    // For example, WrongTargetDevice maps to the ID_WrongTargetDevice text. The
                    // text is not empty, so the box is shown.
                    _errorCodeString = GetErrorCode(_updateError);
                    if (_errorCodeString != string.Empty) _displayErrorCode = true;
                    else _displayErrorCode = false;
                    base.WorkItem.EventTopics[EventTopicNames.OnSelectedInterfaceClosed].Fire(this, new EventArgs(), base.WorkItem, PublicationScope.Global);
                    return _updateError;
                }
            }
            // Attached only for the duration of the transfer, so progress from other operations
            // does not reach the status bar through this presenter.
            communicationService.UpdateToDevice += new EventHandler(communicationService_UpdateToSRM);
            switch (type)
            {
                // Bootloader updates transfer nothing here. Idle maps to an empty message, so no
                // box is shown.
                case UpdateType.Bootloader:
                    {
                        _updateError = UpdateError.Idle;
                        break;
                    }
                case UpdateType.Firmware:
                    {
                        // Types that match no case leave _updateError as it was. That is NoError
                        // after a successful scan, otherwise the NoResponse reset above.
                        _updateError = communicationService.TransferUpdatePackageToDevice(mStream, backgroundWorker, scanAllCommPorts);
                        break;
                    }
            }
            communicationService.UpdateToDevice -= new EventHandler(communicationService_UpdateToSRM);
            // Only an empty message (Idle) suppresses the box. Success is reported through the
            // same box as errors.
            _errorCodeString = GetErrorCode(_updateError);
            if (_errorCodeString != string.Empty) _displayErrorCode = true;
            else _displayErrorCode = false;
            base.WorkItem.EventTopics[EventTopicNames.OnSelectedInterfaceClosed].Fire(this, new EventArgs(), base.WorkItem, PublicationScope.Global);
            return _updateError;
        }

        /// <summary>
        /// A missing selector shows an error box and returns Idle, which ends the scan loop in the
        /// caller. Otherwise the service checks over XModem for a connected device.
        /// </summary>
        private UpdateError PrepareForCommunicationWithDeviceXModem(ICommunicationManagerService communicationService, BackgroundWorker backgroundWorker)
        {
            if (communicationService.CommunicationSelector == null)
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_NoCommunicationInterfaceSelected"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"));
                messageBox.ShowDialog(base.View);
                return UpdateError.Idle;
            }

            return communicationService.CheckConnectedDeviceXModem(backgroundWorker);
        }


        /// <summary>
        /// Maps an update result to the localized text shown after the update. GeneralError,
        /// WriteError and any value not listed share the ID_UpdateError text. NoError joins two
        /// texts with a newline.
        /// </summary>
        private string GetErrorCode(UpdateError aUpdateError)
        {
            string errorCodeString = string.Empty;
            switch (aUpdateError)
            {
                case UpdateError.Idle:
                    errorCodeString = string.Empty;
                    break;
                case UpdateError.NoError:
                    errorCodeString = LanguagePicker.Instance.GetValueForID("ID_UpdateSuccessful") + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_UpdateSuccessful_II");
                    break;
                case UpdateError.GeneralError:
                    errorCodeString = LanguagePicker.Instance.GetValueForID("ID_UpdateError");
                    break;
                case UpdateError.NoResponse:
                    errorCodeString = LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                    break;
                case UpdateError.WriteError:
                    errorCodeString = LanguagePicker.Instance.GetValueForID("ID_UpdateError");
                    break;
                case UpdateError.WrongTargetDevice:
                    {
                        errorCodeString = LanguagePicker.Instance.GetValueForID("ID_WrongTargetDevice");
                        break;
                    }
                default:
                    errorCodeString = LanguagePicker.Instance.GetValueForID("ID_UpdateError");
                    break;
            }
            return errorCodeString;
        }

        /// <summary>
        /// Fires an empty status text and a progress of 0, which clears the protocol output and the
        /// main status bar.
        /// </summary>
        private void ClearProtocolOutputAndProgressBar()
        {
            string message = string.Empty;
            this.WorkItem.EventTopics[EventTopicNames.StatusUpdate].Fire(this, new EventArgs<string>(message), this.WorkItem, PublicationScope.Global);

            int progress = 0;
            this.WorkItem.EventTopics[EventTopicNames.OnMainStatusbarChanged].Fire(this, new EventArgs<int>(progress), this.WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Receives the raw transfer events before they are scaled, with the original sender and
        /// arguments.
        /// </summary>
        public event EventHandler OnProgressBar = null;

        /// <summary>
        /// Turns the transfer's frame count into a percentage for the main status bar. For example,
        /// frame 300 of 1200 gives 300*100/1200 = 25. Frame 5 of 1000 gives 0 by integer division,
        /// which is raised to 1 so the bar shows movement.
        /// </summary>
        private void communicationService_UpdateToSRM(object sender, EventArgs e)
        {
            if (OnProgressBar != null) OnProgressBar(sender, e);
            int scaling = 100;
            ExecuterEventArgs executerEventArgs = e as ExecuterEventArgs;
            int progress = executerEventArgs.NumberOfFrame * scaling / executerEventArgs.SizeOfData;
            if (progress < 1) progress = 1;
            this.WorkItem.EventTopics[EventTopicNames.OnMainStatusbarChanged].Fire(this, new EventArgs<int>(progress), this.WorkItem, PublicationScope.Global);
        }
        #endregion
        #region Help

        /// <summary>
        /// Stores the chosen interface's position in its list as the last used interface and
        /// announces the change. The port is stored only for interfaces that support port
        /// selection. A null selector or selected interface changes nothing.
        /// </summary>
        internal void SelectedInterfaceChanged(ICommunicationInterfaceSelector selector)
        {
            if (selector == null)
                return;

            if (selector.SelectedInterface == null)
                return;

            SRMUserSettings.Instance.LastUsedComInterfaceIndex = selector.CommunicationInterfaces.IndexOf(selector.SelectedInterface);
            // This presenter's own subscription ignores the event, because it skips senders of its
            // own type.
            base.WorkItem.EventTopics[EventTopicNames.OnComPortSelectionChanged].Fire(this, new EventArgs(), base.WorkItem, PublicationScope.Global);

            if (!selector.SelectedInterface.SupportsPortsSelection)
                return;

            SRMUserSettings.Instance.LastUsedComPort = selector.SelectedInterface.SelectedPort;
        }

        /// <summary>
        /// Opens the CHM help for the active language, or restores the window if the viewer from an
        /// earlier call is still running. For example, a country code of "DE" gives &lt;exe
        /// dir&gt;\SELNONO-Tools_DE.chm. The selLanguage argument is not used to pick the file.
        /// </summary>
        internal void ShowHelpFile(Control parent, string selLanguage)
        {
            string helpFile = string.Empty;

            helpFile = "SELNONO-Tools";

            // defines the selected language
            string languageString = LanguagePicker.Instance.GetValueForID("ID_CountryCode");

            // used directory
            string executableDirectory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Builds a path such as <exe dir>\SELNONO-Tools_<country code>.chm. The country code comes
            // from the active language table.
            string fullPath = executableDirectory
                                + "\\"
                                + helpFile
                                + "_" + languageString + ".chm";

            try
            {
                if (m_HelpFileProcess != null && !m_HelpFileProcess.HasExited)
                {
                    // Only restores the existing viewer window. No new process is started while
                    // the old one is still running.
                    ShowWindow(m_HelpFileProcess.MainWindowHandle, WindowShowStyle.ShowNormal);
                }
                else
                {
                    try
                    {
                        if (File.Exists(fullPath))
                        {
                            // Process.Start on a .chm path opens it through the shell file
                            // association.
                            m_HelpFileProcess = Process.Start(fullPath);
                        }

                        else
                        {
                            Trace.Flush();
                            // When no help file exists for the language, the English help under
                            // the Help folder is used. If that file is missing too, a message says so.
                            fullPath = Application.StartupPath + @"\Help\English.chm";

                            if (File.Exists(fullPath))
                            {
                                m_HelpFileProcess = Process.Start(fullPath);
                            }
                            else
                            {
                                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_HelpFileNotFound"));
                                messageBox.ShowDialog(parent);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // A failed start clears the field, so the next call tries to start the
                        // viewer again instead of restoring a window.
                        m_HelpFileProcess = null;
                    }
                }
            }
            catch (Exception)
            {
            }
        }


        #endregion
        #region ShowReadMe

        internal void ShowReadMe()
        {
            ReadMeForm readMe = new ReadMeForm();
            readMe.ShowDialog(base.View);
        }

        #endregion
        #region ShowAboutBox

        internal void ShowAboutBox()
        {
            AboutForm aboutForm = new AboutForm();
            aboutForm.ShowDialog(base.View);
        }

        #endregion

        internal void ShowLicenseFile()
        {
            LicenseForm licenseForm = new LicenseForm();
            licenseForm.ShowDialog(base.View);
        }

        /// <summary>
        /// Reads the licence mode fresh from the authentication service on each call instead of
        /// using the cached _activeSRMSoftware.
        /// </summary>
        internal SoftwareLicenceMode IsTs()
        {
            IAuthenticationService auth = (IAuthenticationService)base.WorkItem.Services.Get(typeof(IAuthenticationService), true);
            IActiveSRMSoftware activeSRMSoftware = (IActiveSRMSoftware)auth;
            return activeSRMSoftware.LicenceMode;
        }

        /// <summary>
        /// The authentication service is cast straight to IActiveSRMSoftware. Only an OK result
        /// from the dialog disables the activate-extensions command on the view.
        /// </summary>
        internal void ActivateExtensions()
        {
            IActiveSRMSoftware activeSRMSoftware = (IActiveSRMSoftware)base.WorkItem.Services.Get(typeof(IAuthenticationService), true);
            ActivateExtensionsForm activateExtensionsForm = new ActivateExtensionsForm(activeSRMSoftware);
            DialogResult result = DialogResult.None;
            result = activateExtensionsForm.ShowDialog(base.View);
            if (result == DialogResult.OK)
            {
                base.View.disableActivateExtensions();
            }
        }

        internal void ComPortCollectionChange()
        {
            base.WorkItem.EventTopics[EventTopicNames.OnComPortCollectionChanged].Fire(this, new EventArgs(), base.WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// ThreadOption.UserInterface makes the broker call this on the UI thread. Events fired by
        /// any presenter of this type are skipped, because that sender already updated its own
        /// view.
        /// </summary>
        [EventSubscription(EventTopicNames.OnComPortSelectionChanged, ThreadOption = ThreadOption.UserInterface)]
        public void CommunicationSelector_SelectedInterfaceChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == this.GetType())
                return;

            base.View.ShowSelectedCommunicationInterface(CommManagerService.CommunicationSelector);
        }

        /// <summary>
        /// Reloads the interface list and then marks the selection, since the selection must refer
        /// to the newly loaded list.
        /// </summary>
        [EventSubscription(EventTopicNames.OnComPortCollectionChanged, ThreadOption = ThreadOption.UserInterface)]
        public void OnComPortCollectionChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == this.GetType())
                return;

            base.View.LoadAvailableCommunicationInterfaces(CommManagerService.CommunicationSelector);
            base.View.ShowSelectedCommunicationInterface(CommManagerService.CommunicationSelector);
        }

        #region Activate Options

        /// <summary>
        /// The command status handler is attached only while the options dialog is open, so
        /// commands it sends appear in the shell status text.
        /// </summary>
        public void ActivateOptions()
        {
            RegisterCommunicationEvents();
            ActivateOptionsForm activateOptionsForm = new ActivateOptionsForm(CommManagerService);
            activateOptionsForm.ShowDialog(base.View);
            DeRegisterCommunicationEvents();
        }
        #endregion

        /// <summary>
        /// Resets the global layout first. Each area is selected through OnAreaSelectionChanged
        /// before its own reset topic fires: Configuration first, then Database. The method ends by
        /// calling ActivateMe on this view.
        /// </summary>
        public void ResetLayoutAll()
        {
            this.WorkItem.EventTopics[EventTopicNames.OnResetLayout].Fire(this, null, this.WorkItem, PublicationScope.Global);
            WorkItem.EventTopics[EventTopicNames.OnAreaSelectionChanged].Fire(this, new EventArgs<string>("Configuration"), this.WorkItem, PublicationScope.Global);
            WorkItem.EventTopics[EventTopicNames.OnResetLayoutConfiguration].Fire(this, null, this.WorkItem, PublicationScope.Global);
            WorkItem.EventTopics[EventTopicNames.OnAreaSelectionChanged].Fire(this, new EventArgs<string>("Database"), this.WorkItem, PublicationScope.Global);
            WorkItem.EventTopics[EventTopicNames.OnResetLayoutDatabase].Fire(this, null, this.WorkItem, PublicationScope.Global);
            this.View.ActivateMe();
        }

        /// <summary>
        /// Reads the device version while a wait form is shown, closes the wait form, pauses 200
        /// ms, and detaches the status handler. It then reads the available options. A missing
        /// communication manager returns silently, and a failed version read shows the
        /// no-communication error. Otherwise the information is saved to a file.
        /// </summary>
        internal void ReadDeviceInfo(Form parentForm)
        {
            RegisterCommunicationEvents();
            WaitFormHelper helper = new WaitFormHelper(parentForm);
            VersionInfo version = ReadDeviceInfoForSave();
            helper.WaitFormClose();
            System.Threading.Thread.Sleep(200);

            DeRegisterCommunicationEvents();
            List<DeviceOption> options = null;
            string s = string.Empty;
            if (_commManager == null)
            {
                return;
            }
            // Options are read before the version is checked, so this call is made even when the
            // device did not answer.
            _commManager.GetAvailableOptions(out options, out s);
            if (version == null)
            {
                MessageBoxView err = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                err.ShowDialog(base.View);
                return;
            }

            SaveDeviceInfo(version, options);
        }

        /// <summary>
        /// Asks for a .txt file name, proposing "DeviceInfo" plus the serial number, in the last
        /// export directory. An empty name means the dialog was cancelled. FileMode.Create
        /// overwrites an existing file. On success a box shows the written text. Errors are only
        /// logged, and the writer and stream are always closed in finally.
        /// </summary>
        private void SaveDeviceInfo(VersionInfo aVersionInfo, List<DeviceOption> aOptions)
        {
            FileStream aStream = null;
            StreamWriter sw = null;
            string filename = ProjectManger.ShowSaveAsDialog(SRMUserSettings.Instance.SelectedFileExportDirectory, "DeviceInfo" + aVersionInfo.SerialNumber, "Text files (*.txt)|*.txt", LanguagePicker.Instance.GetValueForID("ID_SaveDeviceInfoAs"),
                "txt", Jalvanor.SRM3006.Infrastructure.Interface.OpenSaveType.Txt, true);
            if (filename == string.Empty)
            {
                return;
            }
            try
            {
                aStream = new FileStream(filename, FileMode.Create);
                sw = new StreamWriter(aStream);

                string contentStr = BuildDeviceInfo(aVersionInfo, aOptions);
                sw.Write(contentStr);

                var resultView = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_SaveDeviceInfoSuccessfull") + Environment.NewLine + Environment.NewLine + contentStr);
                resultView.ShowDialog(base.View);
            }
            catch (Exception exc)
            {
                Logger.WriteException(exc);
            }
            finally
            {
                if (sw != null) sw.Close();
                if (aStream != null) aStream.Close();
            }
        }

        /// <summary>
        /// Returns null when there is no communication manager, when GetDeviceInfo reports failure,
        /// or when it returns no VersionInfo. Sending an empty message afterwards clears the status
        /// text.
        /// </summary>
        private VersionInfo ReadDeviceInfoForSave()
        {
            if (CommManagerService == null)
            {
                return null;
            }
            VersionInfo dummy;
            bool result = CommManagerService.GetDeviceInfo(out dummy);
            CommManager_OnSendCommand("");

            if (result == false || dummy == null)
            {
                return null;
            }
            return dummy;
        }

        /// <summary>
        /// Builds the text for the device-info file. It is one "Label: value" line per field with
        /// dates as yyyy-MM-dd, then a blank line, an "Options" heading and one line per option.
        /// Closed is written as "Deactivated" and Free as "Activated". A state not listed reuses
        /// the text of the previous option, or empty text for the first one. For example:
        /// "SerialNumber: 1234", then "Options", then "Export: Activated".
        /// </summary>
        private string BuildDeviceInfo(VersionInfo versionInfo, List<DeviceOption> aOptions)
        {
            StringBuilder sb = new StringBuilder();
            sb = sb.Append("ProductName: ").Append(versionInfo.ProductName);
            sb = sb.AppendLine();
            sb = sb.Append("ProductionID: ").Append(versionInfo.ProductionId);
            sb = sb.AppendLine();
            sb = sb.Append("SerialNumber: ").Append(versionInfo.SerialNumber);
            sb = sb.AppendLine();
            sb = sb.Append("DeviceID: ").Append(versionInfo.DeviceId);
            sb = sb.AppendLine();
            sb = sb.Append("FirmwareVersion: ").Append(versionInfo.FwVersionString);
            sb = sb.AppendLine();
            sb = sb.Append("FirmwareDate: ").Append(versionInfo.FwDate.ToString("yyyy-MM-dd"));
            sb = sb.AppendLine();
            sb = sb.Append("CalDate: ").Append(versionInfo.CalDate.ToString("yyyy-MM-dd"));
            sb = sb.AppendLine();
            sb = sb.Append("CalDueDate: ").Append(versionInfo.CalDueDate.ToString("yyyy-MM-dd"));
            sb = sb.AppendLine();
            sb = sb.AppendLine();
            sb = sb.Append("Options");
            sb = sb.AppendLine();
            string state = string.Empty;
            // One line per option in the form "Name: State". An Unknown option is written as
            // "Unknown".
            foreach (DeviceOption option in aOptions)
            {
                switch (option.State)
                {
                    case OptionState.Closed: { state = "Deactivated"; break; }
                    case OptionState.Free: { state = "Activated"; break; }
                    case OptionState.Unknown: { state = "Unknown"; break; }
                    default: {break; }
                }
                sb = sb.Append(option.Name).Append(": ").Append(state);
                sb = sb.AppendLine();
            }

            return sb.ToString();
        }





        /// <summary>
        /// Opens the localized update address through the shell. It returns true if Process.Start
        /// did not throw, and false on any exception.
        /// </summary>
        public bool ShowUpdatePage()
        {
            string updateLink = LanguagePicker.Instance.GetValueForID("ID_UpdateLink");
            try
            {
                System.Diagnostics.Process.Start(updateLink);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Shows the network settings dialog with the status handler attached. Any exception from
        /// building or showing the dialog is ignored. The aParentForm argument is not used.
        /// </summary>
        internal void OpenNetworkConfigurator(Form aParentForm)
        {
            try
            {
                this.RegisterCommunicationEvents();
                NetworkSettings networkSettings = new NetworkSettings(this.CommManagerService, this.WorkItem);
                networkSettings.ShowDialog(base.View);
                this.DeRegisterCommunicationEvents();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Paired with DeRegisterCommunicationEvents. Each registration adds one more call of
        /// CommManager_OnSendCommand per command, so calls should be matched.
        /// </summary>
        private void RegisterCommunicationEvents()
        {
            CommManagerService.OnSendCommand += new Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces.MessageHandler(CommManager_OnSendCommand);
        }

        private void DeRegisterCommunicationEvents()
        {
            CommManagerService.OnSendCommand -= new Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces.MessageHandler(CommManager_OnSendCommand);
        }

        /// <summary>
        /// Stores the error text and shows it in the shell as error status.
        /// </summary>
        private void CommManager_OnError(object sender, CommunicationManagerEventArgs e)
        {
            this._errorMessage = e.Message;
            this.NotifyShellStatusErrorText(this._errorMessage);
        }

        private void NotifyShellStatusErrorText(string message)
        {
            base.WorkItem.EventTopics[EventTopicNames.StatusUpdateError].Fire(this, new EventArgs<string>(message), base.WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Forwards command text from the communication manager to the shell status line. An empty
        /// string clears the status line.
        /// </summary>
        private void CommManager_OnSendCommand(string message)
        {
            WorkItem.EventTopics[EventTopicNames.StatusUpdate].Fire(this, new EventArgs<string>(message), this.WorkItem, PublicationScope.Global);
        }




    }
}
