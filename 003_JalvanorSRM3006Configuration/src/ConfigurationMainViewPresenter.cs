/*
 * Presents the configuration main view in a CompositeUI application and turns its toolbar and menu
 * actions into event-broker topics, most published globally with the current
 * library-or-configuration selection attached. When the view is ready, it publishes OnLoadLayout
 * to its own WorkItem and fills the interface selector from the injected communication manager. It
 * also hooks the Enter events of clipboard-capable controls so that Copy to Clipboard acts on the
 * last focused one. Device transfers run synchronously: PrepareForCommunicationWithDevice
 * subscribes to the communication manager's events and checks the connection, the transfer runs,
 * and EndActionsAfterCommunicationWithDevice unsubscribes again. While a transfer runs, its events
 * are forwarded as status and progress topics. The layout file is saved when OnClosingApplication
 * arrives, and the many Enable/Show subscriptions pass bool flags straight to the view.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.Utility;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.Configuration.Views.ConfigurationMainView;
using SRMInterchange;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.PM.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for IConfigurationMainView; View and WorkItem come from the CompositeUI Presenter
    /// base, and the public methods carrying EventSubscription attributes are wired by the event
    /// broker.
    /// </summary>
    public class ConfigurationMainViewPresenter : Presenter<IConfigurationMainView>
    {
        /// <summary>
        /// Load, save and default reset all use this one name, so they all work on the same layout
        /// file.
        /// </summary>
        private const string LayoutFileName = "ConfigurationLayout.xml";

        /// <summary>
        /// Target of CopyToClipboard. It is set by the Enter handler, or by the antenna-view
        /// fallback at startup, and stays null if neither finds a control.
        /// </summary>
        private IProvideCopyToClipboardData _lastEnteredProvideCopyToClipboardControl;
        private ICommunicationManagerService _commManager;
        /// <summary>
        /// Selection flags sent in every SelectedLibraryBaseEventArgs. Both start false, and after
        /// OnConfigurationSelected or OnLibrarySelected exactly one of them is true.
        /// </summary>
        private bool _isLibrarySelected;
        private bool _isConfigurationSelected;

        #region properties

        /// <summary>
        /// Injected by CompositeUI when the presenter is built. OnViewReady and the COM port
        /// handlers use this instance, while the transfer methods look the service up again in
        /// WorkItem.Services.
        /// </summary>
        [ServiceDependency]
        public ICommunicationManagerService CommManager
        {
            get { return _commManager; }
            set { _commManager = value; }
        }

        #endregion

        #region overrides
        /// <summary>
        /// Order matters here: the layout topic is fired before the workspace is walked. Clipboard
        /// hooks are attached only to controls present in the workspace at this moment.
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();

            //notify loading background operations have to be loaded
            EventTopic trigger = WorkItem.EventTopics["OnLoadLayout"];
                // WorkItem scope keeps delivery inside this WorkItem, and OnLoadLayout below
                // receives it on the UI thread.
                trigger.Fire(this, null, WorkItem, PublicationScope.WorkItem);

            //load available communication ports
            View.LoadAvailableCommunicationInterfaces(CommManager.CommunicationSelector);
            View.ShowSelectedCommunicationInterface(CommManager.CommunicationSelector);

            // Hooks first, then the fallback. The fallback only runs while no control has been
            // entered yet.
            RegisterForCopyToClipboardControlsInView(View);
            SetAntennaViewAsLastEnteredProvideCopyToClipboardControlInView();
        }
        #endregion

        /// <summary>
        /// Publishes OnLanguageChanged globally with an empty string payload, in the same way
        /// ResetLayout does after reloading the defaults.
        /// </summary>
        public void SettingLanguage()
        {
            EventTopic trigger = WorkItem.EventTopics["OnLanguageChanged"];
            trigger.Fire(this, new Infrastructure.Interface.EventArgs<string>(""), WorkItem, PublicationScope.Global);
        }
        
        /// <summary>
        /// The walk starts at the workspace's direct children and recurses from there. Controls
        /// outside the workspace are not hooked.
        /// </summary>
        private void RegisterForCopyToClipboardControlsInView(IConfigurationMainView configurationMainView)
        {
            foreach (Control control in configurationMainView.Workspace.Controls)
            {
                RegisterForCopyToClipboardControls(control);
            }
        }

        /// <summary>
        /// Depth-first: each child's descendants are visited before the child itself is checked.
        /// Every provider at any depth gets the Enter handler, including providers that also
        /// contain other providers.
        /// </summary>
        private void RegisterForCopyToClipboardControls(Control control)
        {
            foreach (Control child in control.Controls)
            {
                RegisterForCopyToClipboardControls(child);

                if (child is IProvideCopyToClipboardData)
                {
                    child.Enter += CopyToClipboardControlEntered;
                }
            }
        }

        /// <summary>
        /// Each Enter replaces the previous target, so the field always points at the provider
        /// focused most recently.
        /// </summary>
        private void CopyToClipboardControlEntered(object sender, EventArgs e)
        {
            if (sender is IProvideCopyToClipboardData)
            {
                _lastEnteredProvideCopyToClipboardControl = sender as IProvideCopyToClipboardData;
            }
        }

        /// <summary>
        /// Returns early if the user already entered a provider, so that choice is not overwritten
        /// by the default.
        /// </summary>
        private void SetAntennaViewAsLastEnteredProvideCopyToClipboardControlInView()
        {
            if (_lastEnteredProvideCopyToClipboardControl != null)
            {
                return;
            }
            foreach (Control control in View.Workspace.Controls)
            {
                SetAntennaViewAsLastEnteredProvideCopyToClipboardControl(control);
            }
        }

        /// <summary>
        /// Returns true as soon as an IAntennaView is found, which stops the search in every caller
        /// up the recursion. Descendants are searched before their parent, so the first match in
        /// depth-first order wins. If the antenna view does not implement
        /// IProvideCopyToClipboardData, the "as" cast stores null and the search still stops.
        /// </summary>
        private bool SetAntennaViewAsLastEnteredProvideCopyToClipboardControl(Control control)
        {
            foreach (Control child in control.Controls)
            {
                if (SetAntennaViewAsLastEnteredProvideCopyToClipboardControl(child))
                {
                    return true;
                }
                if (child is Views.IAntennaView)
                {
                    _lastEnteredProvideCopyToClipboardControl = child as IProvideCopyToClipboardData;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Passing true to Services.Get asks CompositeUI to throw when no authentication service is
        /// registered. The service is then cast to IActiveSRMSoftware and its LicenceMode is
        /// returned.
        /// </summary>
        internal SoftwareLicenceMode IsTs()
        {
            //Softwarelizenz
            Microsoft.Practices.CompositeUI.Services.IAuthenticationService authentificationService = WorkItem.Services.Get(typeof(Microsoft.Practices.CompositeUI.Services.IAuthenticationService), true) as Microsoft.Practices.CompositeUI.Services.IAuthenticationService;
            IActiveSRMSoftware activeSoftware = authentificationService as IActiveSRMSoftware;
            return activeSoftware.LicenceMode;
        }

        /// <summary>
        /// Delegates to the Presenter base's CloseView.
        /// </summary>
        public void OnCloseView()
        {
            CloseView();
        }

        /// <summary>
        /// Receives the OnLoadLayout topic that OnViewReady fires, and restores the workspace
        /// arrangement from LayoutFileName.
        /// </summary>
        [EventSubscription("OnLoadLayout", ThreadOption.UserInterface)]
        public void OnLoadLayout(object sender, EventArgs e)
        {
            View.Workspace.LoadLayout(LayoutFileName);
        }

        /// <summary>
        /// Before saving, the workspace and its data view options are made visible and the antenna
        /// pane is activated, so the saved file records that state. Activation looks the pane up by
        /// its localized caption, so it uses the current language's text for ID_AntennaText.
        /// </summary>
        [EventSubscription("OnClosingApplication", ThreadOption.UserInterface)]
        public void OnSaveLayout(object sender, EventArgs e)
        {
            View.Workspace.SetVisibility(true);
            View.Workspace.SetDataViewOptionsVisible(true);
            View.Workspace.Activate(LanguagePicker.Instance.GetValueForID("ID_AntennaText"));
            View.Workspace.SaveLayout(LayoutFileName);
        }

        /// <summary>
        /// Only publishes OnResetLayout globally. Whatever resets the shell is done by the
        /// subscribers of that topic.
        /// </summary>
        public void ResetShellForm()
        {
            EventTopic trigger = WorkItem.EventTopics["OnResetLayout"];
            trigger.Fire(this, null, WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// First replaces the workspace layout with the default for LayoutFileName, then publishes
        /// OnLanguageChanged so subscribers refresh after the reload.
        /// </summary>
        public void ResetLayout()
        {
            View.Workspace.LoadDefaultLayout(LayoutFileName);
            EventTopic trigger = WorkItem.EventTopics["OnLanguageChanged"];
            trigger.Fire(this, new Infrastructure.Interface.EventArgs<string>(""), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Lets other modules ask this presenter to reset its layout through the
        /// OnResetLayoutConfiguration topic.
        /// </summary>
        [EventSubscription("OnResetLayoutConfiguration", ThreadOption.UserInterface)]
        public void OnResetLayoutConfiguration(object sender, EventArgs e)
        {
            ResetLayout();
        }

        /// <summary>
        /// Both services are looked up without the throw flag. The project manager is handed to the
        /// import wizard, which works against it.
        /// </summary>
        internal void Import()
        {
            IProjectManagerService projectManager = WorkItem.Services.Get(typeof(IProjectManagerService)) as IProjectManagerService;
            IImportService import = WorkItem.Services.Get(typeof (IImportService)) as IImportService;

            import.ShowImportWizard(projectManager);
        }

        /// <summary>
        /// The category commands publish their topics globally with no payload. The subscribers
        /// decide what the add, delete or edit acts on.
        /// </summary>
        internal void AddCategoryValue()
        {
            EventTopic trigger = WorkItem.EventTopics["OnAddCategoryValue"];
            trigger.Fire(this, null, WorkItem, PublicationScope.Global);
        }

        internal void DeleteCategoryValue()
        {
            EventTopic trigger = WorkItem.EventTopics["OnDeleteCategoryValue"];
            trigger.Fire(this, null, WorkItem, PublicationScope.Global);
        }

        internal void EditCategoryValue()
        {
            EventTopic trigger = WorkItem.EventTopics["OnEditCategoryValue"];
            trigger.Fire(this, null, WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// From here on, the item commands attach SelectedLibraryBaseEventArgs built from the two
        /// selection flags. This tells subscribers whether the library or the configuration was
        /// selected last.
        /// </summary>
        internal void SelectItemInLibraryOrConfiguration()
        {
            EventTopic trigger = WorkItem.EventTopics["OnSelectItemInLibraryOrConfiguration"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }

        internal void SelectAllInLibraryOrConfiguration()
        {
            EventTopic trigger = WorkItem.EventTopics["OnSelectAllInLibraryOrConfiguration"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }

        internal void AddItemInLibraryOrConfiguration()
        {
            EventTopic trigger = WorkItem.EventTopics["OnAddItemInLibraryOrConfiguration"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }
        
        internal void DeleteItemInLibraryOrConfiguration()
        {
            EventTopic trigger = WorkItem.EventTopics["OnDeleteItemInLibraryOrConfiguration"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }

        internal void CutItemInLibraryOrConfiguration()
        {
            EventTopic trigger = WorkItem.EventTopics["OnCutItemInLibraryOrConfiguration"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }

        internal void CopyItemInLibraryOrConfiguration()
        {
            EventTopic trigger = WorkItem.EventTopics["OnCopyItemInLibraryOrConfiguration"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Same pattern as the item commands: the current selection flags travel with the copy
        /// request between library and configuration.
        /// </summary>
        public void CopyItemsFromLibToConfEtViceVersa()
        {
            EventTopic trigger = WorkItem.EventTopics["OnCopyItemFromLibraryToConfigurationEtViceVersa"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }

        internal void EditItemInLibraryOrConfiguration()
        {
            EventTopic trigger = WorkItem.EventTopics["OnPasteItemInLibraryOrConfiguration"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// A toolbar click publishes OnEndEditModeInViews with an empty EventArgs to all scopes.
        /// </summary>
        internal void ClickOnToolbar()
        {
            EventTopic trigger = WorkItem.EventTopics["OnEndEditModeInViews"];
            trigger.Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
        }

        internal delegate void TransferFromDeviceDelegate();
        /// <summary>
        /// OnTransferFromDevice is announced before the connection check, so subscribers receive it
        /// even when PrepareForCommunicationWithDevice fails and the method returns early. In that
        /// case Prepare has already removed its handlers.
        /// </summary>
        internal void TransferFromDevice()
        {
            EventTopic triger = WorkItem.EventTopics["OnTransferFromDevice"];
            triger.Fire(this, null, WorkItem, PublicationScope.Global);

            ICommunicationManagerService commManager;
            if (!PrepareForCommunicationWithDevice(out commManager))
                return;

            // Übertragung
            ILibraryBase libraryBase = commManager.TransferConfigurationFromDevice();
            // A null result means the read failed. The message is the localized error prefix with
            // the manager's ErrorDetails appended.
            if (libraryBase == null)
            {
                MessageBoxView messageBoxView = new MessageBoxView(
                                                    LanguagePicker.Instance.GetValueForID("ID_ErrorReadingFromDevice") + commManager.ErrorDetails, 
                                                    LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"));
                messageBoxView.ShowDialog(View);
            }
            else
            {
                IProjectManagerService projectManager = WorkItem.Services.Get(typeof(IProjectManagerService)) as IProjectManagerService;
                // The "as" cast stores null when the returned library base is not an
                // IConfiguration. OnTransferFromDeviceFinished is fired only on this success path.
                projectManager.Configuration = libraryBase as IConfiguration;
                WorkItem.EventTopics["OnTransferFromDeviceFinished"].Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
            }

            // Reached on both the success and the failure path. It removes the sequence and
            // interface handlers that Prepare added.
            EndActionsAfterCommunicationWithDevice(commManager);
            WorkItem.Services.Get(typeof(IProjectManagerService));
        }

        /// <summary>
        /// Returns false only when the save prompt yields DialogResult.Cancel. Any other result
        /// lets the caller continue.
        /// </summary>
        public bool checkconfiguration()
        {
            IProjectManagerService projectManager = WorkItem.Services.Get(typeof(IProjectManagerService)) as IProjectManagerService;
            return projectManager.CheckConfigurationShouldBeSaved() != DialogResult.Cancel;
        }

        /// <summary>
        /// Same frame as TransferFromDevice: announce, prepare, transfer, then clean up. Here a
        /// failed write is reported by a false return value rather than a null.
        /// </summary>
        internal void TransferToDevice()
        {
            EventTopic triger = WorkItem.EventTopics["OnTransferToDevice"];
            triger.Fire(this, null, WorkItem, PublicationScope.Global);

            ICommunicationManagerService commManager;
            if (!PrepareForCommunicationWithDevice(out commManager))
                return;

            //Übertragung
            IProjectManagerService projectManager =
                WorkItem.Services.Get(typeof(IProjectManagerService)) as IProjectManagerService;
            // Sends the configuration currently held by the project manager, cast to the
            // Lib_Konfig IConfiguration interface.
            bool success = commManager.TransferConfigurationToDevice(projectManager.Configuration as Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces.IConfiguration);
            // Only a failed write shows a dialog. A successful write fires no completion topic.
            if (!success)
            {
                MessageBoxView messageBoxView = new MessageBoxView(
                    LanguagePicker.Instance.GetValueForID("ID_ErrorWritingConfigurationToDevice") + commManager.ErrorDetails, 
                    LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"));
                messageBoxView.ShowDialog(View);
            }

            EndActionsAfterCommunicationWithDevice(commManager);
        }

        #region EventHandlers

        /// <summary>
        /// Forwarded once the selected interface closes. It is subscribed only between Prepare and
        /// EndActions.
        /// </summary>
        private void SelectedInterface_OnClosed(object sender, EventArgs e)
        {
            EventTopic trigger = WorkItem.EventTopics["OnSelectedInterfaceClosed"];
            trigger.Fire(this, e, WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Opening the interface starts the shell's progress bar through OnSelectedInterfaceOpened,
        /// with the localized transfer caption as the string payload.
        /// </summary>
        private void SelectedInterface_OnOpened(object sender, EventArgs e)
        {
            // Fortschrittsbalken starten
            EventTopic eventPercentTopic = WorkItem.EventTopics["OnSelectedInterfaceOpened"];
            eventPercentTopic.Fire(this, new Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<string>(Jalvanor.SRM3006.ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ProgressBarItemTransfering")), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Progress reports carry ConfigurationTransferInfoEventArgs into OnMessageSendToDevice
        /// unchanged.
        /// </summary>
        private void communicationService_OnNotifyProgress(object sender, ConfigurationTransferInfoEventArgs e)
        {
            NotifyShellTransferProgressbar(e);
        }

        /// <summary>
        /// Shared by two callers: progress notifications pass real args, and sent commands pass
        /// null. Subscribers of OnMessageSendToDevice therefore receive both forms.
        /// </summary>
        private void NotifyShellTransferProgressbar(EventArgs e)
        {
            EventTopic trigger = WorkItem.EventTopics["OnMessageSendToDevice"];
            trigger.Fire(this, e, WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Communication errors become status-bar error text, using the message from
        /// CommunicationManagerEventArgs.
        /// </summary>
        private void communicationService_OnError(object sender, CommunicationManagerEventArgs e)
        {
            NotifyShellStatusErrorText(e.Message);
        }

        private void communicationService_OnReceivedCommand(string message)
        {
        }

        /// <summary>
        /// Every command sent updates the status text and then advances the progress bar by one
        /// step, which is signalled with null args.
        /// </summary>
        private void communicationService_OnSendCommand(string message)
        {
            NotifyShellStatusText(message);
            // Fortschrittsbalken hochzählen
            NotifyShellTransferProgressbar(null);
        }

        private void NotifyShellStatusText(string message)
        {
            EventTopic trigger = WorkItem.EventTopics["StatusUpdate"];
            trigger.Fire(this, new Infrastructure.Interface.EventArgs<string>(message), WorkItem, PublicationScope.Global);
        }

        private void NotifyShellStatusErrorText(string message)
        {
            EventTopic trigger = WorkItem.EventTopics["StatusUpdateError"];
            trigger.Fire(this, new Infrastructure.Interface.EventArgs<string>(message), WorkItem, PublicationScope.Global); 
        }

        /// <summary>
        /// Passes the last entered provider, which may still be null if no provider was entered and
        /// no antenna view was found.
        /// </summary>
        public void CopyToClipboard()
        {
            SRMInterchange.CopyToClipboardManager.CopyDataToClipboard(_lastEnteredProvideCopyToClipboardControl);
        }

        #endregion

        #region Event Subcriptions
        
        /// <summary>
        /// Each subscription in this region runs on the UI thread and passes the bool in e.Data to
        /// the matching View method without change.
        /// </summary>
        [EventSubscription("EnableCategoryEdit", ThreadOption.UserInterface)]
        public void EnableCategoryEdit(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableCategoryEditButtons(e.Data);
        }

        [EventSubscription("EnableCategoryAddButton", ThreadOption.UserInterface)]
        public void EnableCategoryAddButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableCategoryAddButton(e.Data);
        }

        [EventSubscription("EnableCategoryDeleteButton", ThreadOption.UserInterface)]
        public void EnableCategoryDeleteButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableCategoryDeleteButton(e.Data);
        }

        [EventSubscription("EnableCategoryEditButton", ThreadOption.UserInterface)]
        public void EnableCategoryEditButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableCategoryEditButton(e.Data);
        }

        [EventSubscription("EnableLibraryEditButtons", ThreadOption.UserInterface)]
        public void EnableLibraryEditButtons(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableLibraryEditButtons(e.Data);
        }

        [EventSubscription("EnableLibraryEditAddButton", ThreadOption.UserInterface)]
        public void EnableLibraryEditAddButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableLibraryEditAddButton(e.Data);
        }

        [EventSubscription("EnableLibraryEditDeleteButton", ThreadOption.UserInterface)]
        public void EnableLibraryEditDeleteButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableLibraryEditDeleteButton(e.Data);
        }

        [EventSubscription("EnableLibraryEditCopyButton", ThreadOption.UserInterface)]
        public void EnableLibraryEditCopyButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableLibraryEditCopyButton(e.Data);
        }

        [EventSubscription("EnableLibraryEditCutButton", ThreadOption.UserInterface)]
        public void EnableLibraryEditCutButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableLibraryEditCutButton(e.Data);
        }

        /// <summary>
        /// The topic name is spelled "EnableLibraryEditPastButton", and publishers must use exactly
        /// that string to reach this handler.
        /// </summary>
        [EventSubscription("EnableLibraryEditPastButton", ThreadOption.UserInterface)]
        public void EnableLibraryEditPasteButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableLibraryEditPasteButton(e.Data);
        }

        [EventSubscription("EnableLibrarySelectAllButton", ThreadOption.UserInterface)]
        public void EnableLibrarySelectAllButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableLibrarySelectAllButton(e.Data);
        }

        [EventSubscription("EnableLibrarySelectButton", ThreadOption.UserInterface)]
        public void EnableLibrarySelectButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableLibrarySelectButton(e.Data);
        }

        [EventSubscription("EnableCopyToClipboardButton", ThreadOption.UserInterface)]
        public void EnableCopyToClipboardButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableCopyToClipboardButton(e.Data);
        }

        /// <summary>
        /// The topic name differs from the method name. It is the topic string,
        /// EnableCategoryCreateUserStandardButton, that the broker matches.
        /// </summary>
        [EventSubscription("EnableCategoryCreateUserStandardButton", ThreadOption.UserInterface)]
        public void EnableCreateUserStandardBasedOnStandardButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.EnableCreateUserStandardBasedOnStandardButton(e.Data);
        }

        [EventSubscription("ShowCreateUserStandardBasedOnStandardButton", ThreadOption.UserInterface)]
        public void ShowCreateUserStandardBasedOnStandardButton(object sender, Infrastructure.Interface.EventArgs<bool> e)
        {
            View.ShowCreateUserStandardBasedOnStandardButton(e.Data);
        }


        #endregion

        /// <summary>
        /// Sets the configuration flag and clears the library flag, so the flags never report both
        /// selections at once.
        /// </summary>
        internal void OnConfigurationSelected()
        {
            _isConfigurationSelected = true;
            _isLibrarySelected = false;
        }

        internal void OnLibrarySelected()
        {
            _isConfigurationSelected = false;
            _isLibrarySelected = true;
        }

        /// <summary>
        /// Register and DeRegister must stay paired. An extra += without a matching -= would leave
        /// a handler attached, and the next transfer would deliver every notification more than
        /// once.
        /// </summary>
        private void RegisterForCommunicationSequenceEvents(ICommunicationManagerService communicationService)
        {
            communicationService.OnSendCommand += communicationService_OnSendCommand;
            communicationService.OnNotifyProgress += communicationService_OnNotifyProgress;
            communicationService.OnError += communicationService_OnError;
        }

        private void DeRegisterForCommunicationSequenceEvents(ICommunicationManagerService communicationService)
        {
            communicationService.OnSendCommand -= communicationService_OnSendCommand;
            communicationService.OnNotifyProgress -= communicationService_OnNotifyProgress;
            communicationService.OnError -= communicationService_OnError;
        }

        /// <summary>
        /// Subscribes to the interface selected at call time. The deregistration reads
        /// SelectedInterface again, so it removes the handlers from whatever interface is selected
        /// when it runs.
        /// </summary>
        private void RegisterForCommunicationInterfaceEvents(ICommunicationManagerService communicationService)
        {
            communicationService.CommunicationSelector.SelectedInterface.OnOpened += SelectedInterface_OnOpened;
            communicationService.CommunicationSelector.SelectedInterface.OnClosed += SelectedInterface_OnClosed;
        }

        private void DeRegisterForCommunicationInterfaceEvents(ICommunicationManagerService communicationService)
        {
            communicationService.CommunicationSelector.SelectedInterface.OnOpened -= SelectedInterface_OnOpened;
            communicationService.CommunicationSelector.SelectedInterface.OnClosed -= SelectedInterface_OnClosed;
        }
        
        /// <summary>
        /// Sequence handlers are attached first, and each failing check removes them again before
        /// returning false. The out parameter is assigned in every case. Interface handlers are
        /// attached only after both checks pass, which matches what
        /// EndActionsAfterCommunicationWithDevice later removes.
        /// </summary>
        private bool PrepareForCommunicationWithDevice(out ICommunicationManagerService communicationService)
        {
            communicationService = WorkItem.Services.Get(typeof(ICommunicationManagerService)) as ICommunicationManagerService;
            RegisterForCommunicationSequenceEvents(communicationService);

            // check if device is connected
            if (!communicationService.CheckConnectedDevice())
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid"),
                        LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageBox.ShowDialog(View);
                DeRegisterForCommunicationSequenceEvents(communicationService);
                return false;
            }

            if (communicationService.CommunicationSelector == null)
            {
                MessageBoxView messageBox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_NoCommunicationInterfaceSelected"),
                LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"));
                messageBox.ShowDialog(View);
                DeRegisterForCommunicationSequenceEvents(communicationService);
                return false;
            }
            RegisterForCommunicationInterfaceEvents(communicationService);
            return true;
        }

        /// <summary>
        /// Undoes both subscription sets made by a successful PrepareForCommunicationWithDevice. It
        /// must not be called after a failed Prepare, because the interface handlers were never
        /// added then.
        /// </summary>
        private void EndActionsAfterCommunicationWithDevice(ICommunicationManagerService communicationService)
        {
            DeRegisterForCommunicationSequenceEvents(communicationService);
            DeRegisterForCommunicationInterfaceEvents(communicationService);
        }

        /// <summary>
        /// Publishes OnInitialSelect globally with no payload.
        /// </summary>
        internal void SelectInitialView()
        {
            EventTopic trigger = WorkItem.EventTopics["OnInitialSelect"];
            trigger.Fire(this, null, WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// A null selector, or one with no selected interface, changes nothing and fires no topic.
        /// Otherwise the interface index is stored in user settings and the change is announced.
        /// </summary>
        internal void SelectedInterfaceChanged(ICommunicationInterfaceSelector selector)
        {
            if (selector == null)
            {
                return;
            }
            if (selector.SelectedInterface == null)
            {
                return;
            }
            SRMUserSettings.Instance.LastUsedComInterfaceIndex = selector.CommunicationInterfaces.IndexOf(selector.SelectedInterface);

            //notify other views
            EventTopic trigger = WorkItem.EventTopics["OnComPortSelectionChanged"];
            // This presenter also subscribes to this topic.
            // CommunicationSelector_SelectedInterfaceChanged drops the event because the sender
            // has this presenter's type.
            trigger.Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);

            // The port is saved only for interfaces that support port selection. The interface
            // index above is stored in every case.
            if (!selector.SelectedInterface.SupportsPortsSelection)
            {
                return;
            }
            SRMUserSettings.Instance.LastUsedComPort = selector.SelectedInterface.SelectedPort;
        }

        /// <summary>
        /// Published with this presenter as sender, so OnComPortCollectionChanged below skips its
        /// own event.
        /// </summary>
        internal void ComPortCollectionChange()
        {
            EventTopic trigger = WorkItem.EventTopics["OnComPortCollectionChanged"];
            trigger.Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// The comparison is by type, not by instance. Events from any instance of this presenter
        /// class are skipped, and all other senders refresh the displayed selection.
        /// </summary>
        [Microsoft.Practices.CompositeUI.EventBroker.EventSubscription("OnComPortSelectionChanged", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void CommunicationSelector_SelectedInterfaceChanged(object sender, EventArgs e)
        {
            //if the event was fired in this presenter, skip updating the view!
            if (sender.GetType() == GetType())
                return;
            View.ShowSelectedCommunicationInterface(CommManager.CommunicationSelector);
        }

        /// <summary>
        /// For changes from other senders, the interface list is reloaded before the selection is
        /// shown, so the view's selection refers to the new list.
        /// </summary>
        [EventSubscription("OnComPortCollectionChanged", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnComPortCollectionChanged(object sender, EventArgs e)
        {
            //if the event was fired in this presenter, skip updating the view!
            if (sender.GetType() == GetType())
                return;
            View.LoadAvailableCommunicationInterfaces(CommManager.CommunicationSelector);
            View.ShowSelectedCommunicationInterface(CommManager.CommunicationSelector);
        }

        /// <summary>
        /// Follows the item-command pattern and sends the current library and configuration
        /// selection flags.
        /// </summary>
        internal void OnCreateNewUserStandardInLibraryOrConfiguration()
        {
            EventTopic trigger = WorkItem.EventTopics["OnCreateNewUserStandardInLibraryOrConfiguration"];
            trigger.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(_isLibrarySelected, _isConfigurationSelected), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Returns true when the configuration's minimum-table check passes. Otherwise it shows the
        /// invalid items in a modal dialog owned by the view and returns false, so the caller
        /// should not start the transfer.
        /// </summary>
        public bool CheckIfReadyForTransfer()
        {
            IProjectManagerService projectManager = WorkItem.Services.Get(typeof(IProjectManagerService)) as IProjectManagerService;
            List<IMinCheckDto> invalidItems;
            if (projectManager.Configuration.CheckMinTableEntriesForTransfer(out invalidItems))
            {
                return true;
            }

            // es gibt unsinnige Tabelleneinträge,...
            // ... die Datenstrukturen für das Anzeige-Dlg werden aufgebaut
            ShowInvalidItemsForTransferView showInvalidItemsForTransferView = new ShowInvalidItemsForTransferView(invalidItems);
            showInvalidItemsForTransferView.ShowDialog(View);
            return false;
        }

    }
}
