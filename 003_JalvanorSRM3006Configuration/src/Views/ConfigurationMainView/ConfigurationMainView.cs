using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.Infrastructure.Library;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Configuration.Properties;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Windows.Forms.Controls;

namespace Jalvanor.SRM3006.Configuration.Views.ConfigurationMainView
{
    [SmartPart]
    public partial class ConfigurationMainView : UserControl, IConfigurationMainView, IConfigurationToolbarHelper
    {

        #region Private Atributes

        /// <summary>
        /// Last selector passed to LoadAvailableCommunicationInterfaces or
        /// ShowSelectedCommunicationInterface; the combo box handler checks user choices against it
        /// and hands it to the presenter, so the combo box must be filled through those methods
        /// before a selection is meaningful.
        /// </summary>
        private ICommunicationInterfaceSelector _actualSelector;

        /// <summary>
        /// Null until the container injects it; most handlers below dereference it without a check,
        /// so clicks and workspace events rely on injection having happened first.
        /// </summary>
        private ConfigurationMainViewPresenter _presenter;

        #endregion Private Atributes

        #region Public Properties

        /// <summary>
        /// The ObjectBuilder CreateNew attribute makes the container build a fresh presenter and
        /// pass it to this write-only setter.
        /// </summary>
        [CreateNew]

        public ConfigurationMainViewPresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the ConfigurationMainView class.
        /// </summary>
        public ConfigurationMainView()
        {
            // Must run first, because every control field used below is created inside
            // InitializeComponent.
            InitializeComponent();
            _configurationMainView.Name = "ConfigurationMainWorkspace";

            // Replaces the designer's fixed English tooltips and labels; it only touches controls,
            // so it is safe to call here before a presenter exists.
            LocalizeThis();

            // Both workspace selection events go straight to the presenter, which then decides
            // which toolbar groups to enable.
            _configurationMainView.LibrarySelected +=
                new EventHandler(_configurationMainView_LibrarySelected);

            _configurationMainView.ConfigurationSelected +=
                new EventHandler(_configurationMainView_ConfigurationSelected);
            Visible = true;
        }

        #endregion Constructor

        #region Private Members

        private void _configurationMainView_ConfigurationSelected(object sender, EventArgs e)
        {
            _presenter.OnConfigurationSelected();
        }

        private void _configurationMainView_LibrarySelected(object sender, EventArgs e)
        {
            _presenter.OnLibrarySelected();
        }

        #endregion Private Members

        #region EventSubscriptions

        /// <summary>
        /// Subscription of the event OnLanguageChanged, which is raised by the Event Broker.
        /// Localizes the controls of this view again.
        /// </summary>
        /// <param name="sender">
        /// the caller
        /// </param>
        /// <param name="e">
        /// the event data
        /// </param>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            // The UserInterface thread option makes the broker deliver this on the UI thread, so
            // the controls can be updated directly.
            LocalizeThis();
        }

        // localize all controls of this form
        // this method should be called by language Changed
        private void LocalizeThis()
        {
            // Each tooltip and label is looked up by ID on every call.
            // _btnCopyLibToConvEtViceVersa and the combo box caption are not set here, so they
            // keep their designer text.
            _btnSelect.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonSelectToolTipText");
            _btnSelectAll.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonSelectAllToolTipText");
            _btnAddNewItem.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonEditAddToolTipText");
            _btnDeleteItem.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonEditDeleteToolTipText");
            _btnCreateNewUserStandard.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonCreateUserStandardToolTipText");
            _btnEditCut.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonEditCutToolTipText");
            _btnEditCopy.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonEditCopyToolTipText");
            _btnEditPaste.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonEditPasteToolTipText");
            _btnAddCategoryValue.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonAddCategoryValueToolTipText");
            _btnEditCategoryValue.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonEditCategoryValueToolTipText");
            _btnDeleteCategoryValue.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonDeleteCategoryValueToolTipText");
            _btnImport.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonImportToolTipText");
            _btnTransferToSRM.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonTransferToDeviceToolTipText");
            _btnTransferFromSRM.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonTransferFromDeviceToolTipText");

            _lblSelectionLabel.Text = LanguagePicker.Instance.GetValueForID("SelectionLabelText");
            _lblEditLabel.Text = LanguagePicker.Instance.GetValueForID("EditLabelText");
            _lblCategoryLabel.Text = LanguagePicker.Instance.GetValueForID("CategoryLabelText");
            _lblImportExport.Text = LanguagePicker.Instance.GetValueForID("ID_ImportExportLabelText");
            _lblCommunicationLabel.Text = LanguagePicker.Instance.GetValueForID("CommunicationLabelText");
            _btnResetlayout.Tooltip = LanguagePicker.Instance.GetValueForID("ID_ResetLayoutButtonToolTipText");
            _lblResetLayout.Text = LanguagePicker.Instance.GetValueForID("ID_ResetLayoutLabel");
            _btnCopyToClipboard.Tooltip = LanguagePicker.Instance.GetValueForID("ButtonCopyToClipboardToolTipText");
        }
            
        #endregion EventSubscriptions

        #region IConfigurationMainView Members

        protected override void OnLoad(EventArgs e)
        {
            // The presenter is told the view is ready before base.OnLoad raises the Load event;
            // language and initial view are set afterwards, once the control is loaded.
            _presenter.OnViewReady();

            base.OnLoad(e);
            _presenter.SettingLanguage();
            _presenter.SelectInitialView();
            // Hidden on every load, so the Select and Select All buttons cannot be reached on the
            // toolbar even when the presenter enables them.
            _selectionSection.Visible = false;
        }

        /// <summary>
        /// Exposes the docking manager so the presenter can place smart parts into it.
        /// </summary>
        public ConfigurationDockingManager Workspace
        {
            get
            {
                return _configurationMainView;
            }
        }

        #region IConfigurationView Members

        [EventSubscription("ApplySmartPartInfo", ThreadOption.UserInterface)]
        public void ApplySmartPartInfo(object sender, Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<ISmartPartInfo> e)
        {
            // The broker wraps the smart part info in EventArgs<T>; only its Data payload goes to
            // the docking manager, together with the original sender.
            _configurationMainView.ApplySmartPartInfo(sender, e.Data);
        }

        #endregion IConfigurationView Members

        #region IConfigurationToolbarHelper Members

        private void _btnAddCategoryValue_Click(object sender, EventArgs e)
        {
            // The category, import and library edit handlers below are thin forwarders; the
            // presenter works out what is selected and acts on it.
            _presenter.AddCategoryValue();
        }

        private void _btnDeleteCategoryValue_Click(object sender, EventArgs e)
        {
            _presenter.DeleteCategoryValue();
        }

        private void _btnEditCategoryValue_Click(object sender, EventArgs e)
        {
            _presenter.EditCategoryValue();
        }

        private void _btnImport_Click(object sender, EventArgs e)
        {
            _presenter.Import();
        }

        private void _btnSelect_Click(object sender, EventArgs e)
        {
            _presenter.SelectItemInLibraryOrConfiguration();
        }

        private void _btnSelectAll_Click(object sender, EventArgs e)
        {
            _presenter.SelectAllInLibraryOrConfiguration();
        }

        private void _btnAddNewItem_Click(object sender, EventArgs e)
        {
            _presenter.AddItemInLibraryOrConfiguration();
        }

        private void _btnDeleteItem_Click(object sender, EventArgs e)
        {
            _presenter.DeleteItemInLibraryOrConfiguration();
        }

        private void _btnEditCut_Click(object sender, EventArgs e)
        {
            _presenter.CutItemInLibraryOrConfiguration();
        }

        private void _btnEditCopy_Click(object sender, EventArgs e)
        {
            _presenter.CopyItemInLibraryOrConfiguration();
        }

        private void _btnEditPaste_Click(object sender, EventArgs e)
        {
            // The Paste button is wired to EditItemInLibraryOrConfiguration, not to a method with
            // a paste name.
            _presenter.EditItemInLibraryOrConfiguration();
        }

        private void _btnCopyLibToConvEtViceVersa_Click(object sender, EventArgs e)
        {
            _presenter.CopyItemsFromLibToConfEtViceVersa();
        }

        private void _btnTransferFromSRM_Click(object sender, EventArgs e)
        {
            // The presenter's check can veto the transfer; when it returns false no wait form is
            // shown.
            if (!_presenter.checkconfiguration())
            {
                return;
            }
            // The wait form is shown over the parent form while the transfer runs synchronously on
            // the UI thread, and it is closed only once TransferFromDevice returns normally.
            WaitFormHelper w = new WaitFormHelper(ParentForm);
            _presenter.TransferFromDevice();
            w.WaitFormClose();
        }

        private void _btnTransferToSRM_Click(object sender, EventArgs e)
        {
            // Two gates, in order: the presenter's readiness check, then an OK/Cancel warning that
            // the device configuration will be overwritten. Cancel or a failed check returns
            // before the wait form is shown.
            if (!_presenter.CheckIfReadyForTransfer())
            {
                return;
            }
            if (!ShowWarningConfigurationOnDeviceWillBeOverwritten())
            {
                return;
            }
            WaitFormHelper w = new WaitFormHelper(ParentForm);
            _presenter.TransferToDevice();
            w.WaitFormClose();
        }

        private void _btnCopyToClipboard_Click(object sender, EventArgs e)
        {
            // This is the only click handler that tolerates a missing presenter.
            if (_presenter != null)
            {
                _presenter.CopyToClipboard();
            }
        }

        public void EnableCategoryEditButtons(bool enable)
        {
            // Switches all three category buttons together; the single-button methods below allow
            // finer control.
            EnableCategoryAddButton(enable);
            EnableCategoryDeleteButton(enable);
            EnableCategoryEditButton(enable);
        }

        public void EnableLibraryEditButtons(bool enable)
        {
            // Also switches the Create button, which stays hidden unless
            // ShowCreateUserStandardBasedOnStandardButton(true) has been called.
            EnableLibraryEditPasteButton(enable);
            EnableLibraryEditCutButton(enable);
            EnableLibraryEditCopyButton(enable);
            EnableLibraryEditAddButton(enable);
            EnableLibraryEditDeleteButton(enable);
            EnableCreateUserStandardBasedOnStandardButton(enable);
        }

        public void EnableLibraryEditAddButton(Boolean enabled)
        {
            _btnAddNewItem.Enabled = enabled;
        }

        public void EnableLibraryEditDeleteButton(Boolean enabled)
        {
            _btnDeleteItem.Enabled = enabled;
        }

        public void EnableLibraryEditCopyButton(Boolean enabled)
        {
            _btnEditCopy.Enabled = enabled;
            // The copy flag also controls the Lib<->Conf button, so both are always enabled or
            // disabled together.
            _btnCopyLibToConvEtViceVersa.Enabled = enabled;
        }

        public void EnableLibraryEditCutButton(Boolean enabled)
        {
            _btnEditCut.Enabled = enabled;
        }

        public void EnableLibraryEditPasteButton(Boolean enabled)
        {
            _btnEditPaste.Enabled = enabled;
        }

        public void EnableLibrarySelectButton(bool enabled)
        {
            _btnSelect.Enabled = enabled;
        }

        public void EnableLibrarySelectAllButton(bool enabled)
        {
            _btnSelectAll.Enabled = enabled;
        }

        public void EnableCategoryEditButton(Boolean enabled)
        {
            _btnEditCategoryValue.Enabled = enabled;
        }

        public void EnableCategoryDeleteButton(Boolean enabled)
        {
            _btnDeleteCategoryValue.Enabled = enabled;
        }

        public void EnableCategoryAddButton(Boolean enabled)
        {
            _btnAddCategoryValue.Enabled = enabled;
        }

        private void _extrasToolbar_Click(object sender, EventArgs e)
        {
            _presenter.ClickOnToolbar();
        }

        public void LoadAvailableCommunicationInterfaces(Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces.ICommunicationInterfaceSelector selector)
        {
            // The selector is stored before the combo box is filled, so a SelectedIndexChanged
            // raised during filling already sees the new selector.
            _actualSelector = selector;
            CommunicationInterfaceComboboxHelper.FillCommunicationComboBox(selector, this._cbAvailableComInterfaces);
        }

        public void ShowSelectedCommunicationInterface(Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces.ICommunicationInterfaceSelector selector)
        {
            _actualSelector = selector;
            // The displayed selection is only rewritten when the combo box and the selector
            // disagree.
            if (CommunicationInterfaceComboboxHelper.CheckIsSelectionChanged(_cbAvailableComInterfaces, selector))
            {
                CommunicationInterfaceComboboxHelper.ShowSelected(selector, this._cbAvailableComInterfaces);
            }
        }

        private void _cbAvailableComInterfaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            // CheckComboBox validates the chosen entry against the stored selector. On failure an
            // error dialog is shown and the presenter is not told about the change.
            DevComponents.DotNetBar.ComboBoxItem item = sender as DevComponents.DotNetBar.ComboBoxItem;
            if (!CommunicationInterfaceComboboxHelper.CheckComboBox(item, _actualSelector))
            {
                MessageBoxView view = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ComSelectionFailed"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return;
            }

            _presenter.SelectedInterfaceChanged(_actualSelector);
        }

        private bool ShowWarningConfigurationOnPcWillBeOverwritten()
        {
            string warning = LanguagePicker.Instance.GetValueForID("ID_WarningConfOnPcWillBeOverwritten");
            return ShowInfoMessageBox(warning);
        }

        private bool ShowWarningConfigurationOnDeviceWillBeOverwritten()
        {
            string warning = LanguagePicker.Instance.GetValueForID("ID_WarningConfOnDeviceWillBeOverwritten");
            return ShowInfoMessageBox(warning);
        }

        /// <summary>
        /// Returns true only when the user presses OK. The Refresh redraws this control after the
        /// dialog closes, before the caller starts its long operation.
        /// </summary>
        private bool ShowInfoMessageBox(string text)
        {
            string caption = LanguagePicker.Instance.GetValueForID("ID_WarningTitle");
            MessageBoxView view = new MessageBoxView(text, caption, MessageBoxButtons.OKCancel,
                                                            MessageBoxIcon.Warning);
            if (view.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;
            this.Refresh();
            return true;
        }

        private void _cbAvailableComInterfaces_ExpandChange(object sender, EventArgs e)
        {
            // Runs when the drop-down opens or closes. The selector is read fresh from the
            // presenter's communication manager, and the list is rebuilt only when its port
            // collection differs from what the combo box shows.
            if(CommunicationInterfaceComboboxHelper.CheckIsComportCollectionChanged(_cbAvailableComInterfaces, _presenter.CommManager.CommunicationSelector))
            {
                // Reload first, then restore the selection, then notify the presenter, so the
                // presenter sees the combo box in its updated state.
                LoadAvailableCommunicationInterfaces(_presenter.CommManager.CommunicationSelector);
                ShowSelectedCommunicationInterface(_presenter.CommManager.CommunicationSelector);

                _presenter.ComPortCollectionChange();
            }
        }

        private void _btnCreateNewUserStandard_Click(object sender, EventArgs e)
        {
            _presenter.OnCreateNewUserStandardInLibraryOrConfiguration();
        }

        public void EnableCreateUserStandardBasedOnStandardButton(Boolean enabled)
        {
            _btnCreateNewUserStandard.Enabled = enabled;
        }
        public void ShowCreateUserStandardBasedOnStandardButton(Boolean visible)
        {
            // The designer starts this button hidden. A visibility change does not reflow the
            // toolbar by itself, so layout and size are recalculated and the edit section is
            // repainted.
            _btnCreateNewUserStandard.Visible = visible;
            _configurationToolbar.RecalcLayout();
            _configurationToolbar.RecalcSize();
            _editLibraryConfigurationSection.Refresh();
        }

        public void EnableCopyToClipboardButton(Boolean enabled)
        {
            _btnCopyToClipboard.Enabled = enabled;
        }

        private void _btnResetlayout_Click(object sender, EventArgs e)
        {
            // The shell form is reset before the docking layout is reset.
            _presenter.ResetShellForm();
            _presenter.ResetLayout();
        }

        #endregion IConfigurationToolbarHelper Members

        #endregion IConfigurationMainView Members

        #region Protected Members

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The control is removed from the work item before the presenter is disposed,
                // because the presenter's WorkItem is read first and is still needed for the
                // removal.
                if (_presenter != null && _presenter.WorkItem != null)
                {
                    _presenter.WorkItem.Items.Remove(this);
                }
                if (_presenter != null)
                {
                    _presenter.Dispose();
                }
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion Protected Members

    }
}
