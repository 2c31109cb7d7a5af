/*
 * A toolbar user control gathers settings, language, communication interface, firmware, info,
 * activation, layout, device info, software update and network actions. Nearly every click is
 * handed straight to ExtrasMainViewPresenter, which is injected through the Presenter setter and
 * gets this view back as its View. Texts come from the LanguagePicker singleton at construction
 * and again on each OnLanguageChanged event. The communication combo keeps the last selector it
 * was given in _actualSelector, which the selection handler validates against. The presenter must
 * be set before OnLoad and before any click handler runs, because those handlers use it without a
 * null check.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.ObjectBuilder;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Library;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Extras {
	[SmartPart]
	public partial class ExtrasMainView : UserControl, IExtrasMainView {

        #region Member
        /// <summary>
        /// Null until the Presenter setter runs. Dispose and the language handler check for null;
        /// the other handlers assume it is set.
        /// </summary>
        ExtrasMainViewPresenter _presenter;
        /// <summary>
        /// Last selector passed to LoadAvailableCommunicationInterfaces or
        /// ShowSelectedCommunicationInterface. The combo handler validates the user's pick against
        /// it and forwards it to the presenter.
        /// </summary>
        private ICommunicationInterfaceSelector _actualSelector;

        #endregion

        #region Properties
        /// <summary>
        /// CreateNew makes the object builder inject a new presenter. The setter links it back to
        /// this view so the presenter can call view methods such as
        /// LoadAvailableCommunicationInterfaces.
        /// </summary>
        [CreateNew]
		public ExtrasMainViewPresenter Presenter {
			set {
				_presenter = value;
				_presenter.View = this;
			}
		}

		/// <summary>
		/// The owned presenter is disposed together with the designer components, but only when
		/// disposing is true.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (_presenter != null) {
					_presenter.Dispose();
				}

				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Constructor
		/// <summary>
		/// InitializeComponent must come first because the following lines use its items. The
		/// language list is filled before LocalizeThis. The presenter is still null here, so if
		/// selecting a language raises SelectedIndexChanged, that handler's null check skips
		/// ChangeLanguage.
		/// </summary>
		public ExtrasMainView() {
			InitializeComponent();
            _lblItemSwUpdate.Visible = true;
            itemContainer1.Visible = true;
            LoadAvailableLanguages();
            LocalizeThis();
        }
        #endregion

        #region Method
		public void LoadAvailableCommunicationInterfaces(ICommunicationInterfaceSelector selector) {
            _actualSelector = selector;
            CommunicationInterfaceComboboxHelper.FillCommunicationComboBox(selector, _cbAvailableComInterfaces);
        }

        /// <summary>
        /// The combo is only rewritten when the helper reports that its shown item differs from the
        /// selector.
        /// </summary>
        public void ShowSelectedCommunicationInterface(ICommunicationInterfaceSelector selector) {
           _actualSelector = selector;
            if (CommunicationInterfaceComboboxHelper.CheckIsSelectionChanged(_cbAvailableComInterfaces, selector)) {
                CommunicationInterfaceComboboxHelper.ShowSelected(selector, _cbAvailableComInterfaces);
            }
        }

		/// <summary>
		/// ThreadOption.UserInterface delivers the event on the UI thread, so the controls can be
		/// updated directly. The string payload is ignored; texts are read from LanguagePicker's
		/// current state.
		/// </summary>
		[EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
		public void OnLanguageSettingsChanged(object sender, EventArgs<string> e) {
			LocalizeThis();
		}

		/// <summary>
		/// Each text is looked up by ID in LanguagePicker. Refresh at the end repaints the toolbar
		/// with the new strings.
		/// </summary>
		private void LocalizeThis() {
			_lblExtrasSettingsSectionLabel.Text = string.Empty;
			_lblExtrasSettingsSectionLabel.Text = LanguagePicker.Instance.GetValueForID("ID_ExtrasSettingsSectionLabel");

			_btnSettings.Tooltip = string.Empty;
			_btnSettings.Tooltip = LanguagePicker.Instance.GetValueForID("ID_ShowSettingsDialog");

			_cbLanguage.Tooltip = string.Empty;
			_cbLanguage.Tooltip = LanguagePicker.Instance.GetValueForID("ID_LanguageSelectionTooltip");

			_lblExtrasCommunicationSectionLabel.Text = LanguagePicker.Instance.GetValueForID("ID_ExtrasSettingsCommunicationLabel");
			_cbAvailableComInterfaces.Tooltip = LanguagePicker.Instance.GetValueForID("ID_CommunicationSelectionTooltip");


			_lblExtrasInformationSection.Text = LanguagePicker.Instance.GetValueForID("ID_InformationSection");
			_btnTransferFirmwareToSRM.Text = LanguagePicker.Instance.GetValueForID("ID_TransferFirmwareToDevice");
			_btnTransferFirmwareToSRM.Tooltip = LanguagePicker.Instance.GetValueForID("ID_TransferFirmwareToDeviceTooltip");
			_btnHelp.Text = LanguagePicker.Instance.GetValueForID("ID_Help");
			_btnHelp.Tooltip = LanguagePicker.Instance.GetValueForID("ID_HelpTooltip");
			_btnAbout.Text = LanguagePicker.Instance.GetValueForID("ID_About");
			_btnAbout.Tooltip = LanguagePicker.Instance.GetValueForID("ID_AboutTooltip");
			_btnReadMe.Text = LanguagePicker.Instance.GetValueForID("ID_ReadMe");
			_btnReadMe.Tooltip = LanguagePicker.Instance.GetValueForID("ID_ReadMeTooltip");

			_btnLicenseFile.Text = LanguagePicker.Instance.GetValueForID("ID_License");
			_btnLicenseFile.Tooltip = LanguagePicker.Instance.GetValueForID("ID_LicenseTooltip");

			_btnActivateExtensions.Text = LanguagePicker.Instance.GetValueForID("ID_ActivateSoftware");
			_btnActivateExtensions.Tooltip = LanguagePicker.Instance.GetValueForID("ID_ActivateSoftwareTooltip");
			_lblExtensionsLabel.Text = LanguagePicker.Instance.GetValueForID("ID_ActivateSoftwareTitle");

			_btnActivateOptions.Text = LanguagePicker.Instance.GetValueForID("ID_ActivateOptions");
			_btnActivateOptions.Tooltip = LanguagePicker.Instance.GetValueForID("ID_ActivateOptionsTooltip");
			_lblOptionsLabel.Text = LanguagePicker.Instance.GetValueForID("ID_ActivateOptionsTitle");


            _lblExtrasFirmwareAndBootloaderSection.Text = LanguagePicker.Instance.GetValueForID("ID_FirmwareUpdateSection");

            _lblSaveDeviceInfo.Text = LanguagePicker.Instance.GetValueForID("ID_SaveDeviceInfo");
            _btnSaveDeviceInfo.Tooltip = LanguagePicker.Instance.GetValueForID("ID_SaveDeviceInfoTooltip");

			_btnResetlayout.Text = LanguagePicker.Instance.GetValueForID("ID_ResetLayoutAll");
			_btnResetlayout.Tooltip = LanguagePicker.Instance.GetValueForID("ID_ResetLayoutButtonToolTipTextAll");
			_lblResetLayout.Text = LanguagePicker.Instance.GetValueForID("ID_ResetLayoutAllWindow");

            labelItem1.Text = LanguagePicker.Instance.GetValueForID("ID_SoftwareUpdateTitle");
            btnCheckForSoftwareUpdate.Tooltip = LanguagePicker.Instance.GetValueForID("ID_SoftwareUpdateTooltip");

			// While the network section is hidden its texts are not looked up and keep their
			// designer values.
			if (itemContainerNetworkCfg.Visible) {
				_lblNetworkCfg.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkCfgTitle");
				btnNetworkCfg.Tooltip = LanguagePicker.Instance.GetValueForID("ID_NetworkCfgTooltip");
			}

            Refresh();
        }

		/// <summary>
		/// The presenter is notified before base.OnLoad raises Load, so its ready work runs ahead
		/// of any Load subscribers.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			_presenter.OnViewReady();
			base.OnLoad(e);
		}

		private void _btnSettings_Click(object sender, EventArgs e) {
			ShowSettingsDialog();
		}

	   
        /// <summary>
        /// Load all available languages
        /// </summary>
        private void LoadAvailableLanguages() {
            // Clearing first keeps repeated calls from adding duplicates.
            _cbLanguage.Items.Clear();

            foreach (String lang in LanguagePicker.Instance.ExistentLanguages) {
                _cbLanguage.Items.Add(lang);
            }

            // An unknown SelectedLanguage falls back to the first entry. For example, with items
            // {English, Deutsch} and selection "Français", IndexOf returns -1, the index becomes
            // 0, and English is shown.
            int selectedThemeIndex = _cbLanguage.Items.IndexOf(LanguagePicker.Instance.SelectedLanguage);
            if (selectedThemeIndex < 0) {
                selectedThemeIndex = 0;
            }

            _cbLanguage.SelectedItem = _cbLanguage.Items[selectedThemeIndex];

        }


		internal void ShowSettingsDialog() {
			_presenter.ShowDefaultSettings();
		}
		/// <summary>
		/// Non-ComboBoxItem senders and non-string selections are ignored. An empty string is
		/// mapped to "English". The presenter is skipped while still null. Focus then returns to
		/// the combo.
		/// </summary>
		private void _cbLanguage_SelectedIndexChanged(object sender, EventArgs e) {

            ComboBoxItem comboBoxItem = sender as ComboBoxItem;
            if (comboBoxItem == null) {
                return;
            }

			string selectedLanguage = comboBoxItem.SelectedItem as string;
			if (selectedLanguage == null) {
				return;
			}
            if (string.IsNullOrEmpty(selectedLanguage)) {
                selectedLanguage = "English";
            }
            if (_presenter != null) {
                _presenter.ChangeLanguage(selectedLanguage);
            }

            _cbLanguage.Focus();
		}


		private void _cbAvailableComInterfaces_SelectedIndexChanged(object sender, EventArgs e) {
            ComboBoxItem cbItem = sender as ComboBoxItem;

            // The helper checks the combo against the stored selector. On failure a localized
            // modal message appears and the presenter is not told of any change.
            bool ret = CommunicationInterfaceComboboxHelper.CheckComboBox(cbItem, _actualSelector);
            if (!ret) {
                MessageBoxView msgbForm = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ComSelectionFailed"));
                msgbForm.ShowDialog(this);
                return;
            }
            _presenter.SelectedInterfaceChanged(_actualSelector);
            _cbAvailableComInterfaces.Focus();
        }

		private void _btnTransferFirmwareToSRM_Click(object sender, EventArgs e) {
			_presenter.UpdateWizard(this);
		}

		private void _btnHelp_Click(object sender, EventArgs e) {
			ShowHelpFile();
		}

		/// <summary>
		/// The currently selected language is passed along with this control to the presenter's
		/// help display.
		/// </summary>
		private void ShowHelpFile() {
			string lanucageForHelpFile = LanguagePicker.Instance.SelectedLanguage;
			_presenter.ShowHelpFile(this, lanucageForHelpFile);
		}

		private void _btnAbout_Click(object sender, EventArgs e) {
			_presenter.ShowAboutBox();
		}

		private void _btnReadMe_Click(object sender, EventArgs e) {
			_presenter.ShowReadMe();
		}

		private void _btnActivateExtensions_Click(object sender, EventArgs e) {
			_presenter.ActivateExtensions();
		}

		private void _btnLicenseFile_Click(object sender, EventArgs e) {
			_presenter.ShowLicenseFile();
		}

        #endregion

        /// <summary>
        /// The presenter gets the hosting form, which is null while the control is not on a form.
        /// </summary>
        private void btnNetworkCfg_Click(object sender, EventArgs e) {
			_presenter.OpenNetworkConfigurator(this.ParentForm);
		}
		/// <summary>
		/// The delimiter that precedes the extensions section in toolbar order is toggled with it,
		/// so hiding the section leaves no stray separator.
		/// </summary>
		public void EnableExtensionsSection(bool enable) {
			_extrasExtensionsSection.Visible = enable;
			_lblFourthDelimiter.Visible = enable;
		}

        /// <summary>
        /// Expanding or collapsing the dropdown compares the combo with the service's current
        /// selector rather than _actualSelector. When the port collection differs, the combo is
        /// refilled, which also updates _actualSelector. The selection is then re-shown and the
        /// presenter is notified last.
        /// </summary>
        private void _cbAvailableComInterfaces_ExpandChange(object sender, EventArgs e) {
            if (CommunicationInterfaceComboboxHelper.CheckIsComportCollectionChanged(_cbAvailableComInterfaces, _presenter.CommManagerService.CommunicationSelector)) {
                LoadAvailableCommunicationInterfaces(_presenter.CommManagerService.CommunicationSelector);
                ShowSelectedCommunicationInterface(_presenter.CommManagerService.CommunicationSelector);
                _presenter.ComPortCollectionChange();
            }
        }

        private void _btnActivateOptions_Click(object sender, EventArgs e) {
            _presenter.ActivateOptions();
            
        }

		private void _btnResetlayout_Click(object sender, EventArgs e) {
			_presenter.ResetLayoutAll();
		}

        /// <summary>
        /// The presenter reads device info with the hosting form, which is null if the control is
        /// not on a form.
        /// </summary>
        private void _btnSaveDeviceInfo_Click(object sender, EventArgs e) {
			_presenter.ReadDeviceInfo(this.ParentForm);
        }

        // activate focus on plugin window
		public void ActivateMe() {
			this.Focus();
		}

        private void btnCheckForSoftwareUpdate_Click(object sender, EventArgs e) {
            _presenter.ShowUpdatePage();
        }

		public void disableActivateExtensions() {
		}
	}
}
