namespace Jalvanor.SRM3006.Extras {
	partial class ExtrasMainView {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtrasMainView));
            this._extrasToolbar = new DevComponents.DotNetBar.Bar();
            this._extrasSettingsSection = new DevComponents.DotNetBar.ItemContainer();
            this._extrasSettingSectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblExtrasSettingsSectionLabel = new DevComponents.DotNetBar.LabelItem();
            this._extrasSettingsContainer = new DevComponents.DotNetBar.ItemContainer();
            this._cbLanguage = new DevComponents.DotNetBar.ComboBoxItem();
            this._btnSettings = new DevComponents.DotNetBar.ButtonItem();
            this._lblFirstDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._extrasCommunicationSection = new DevComponents.DotNetBar.ItemContainer();
            this._extrasCommunicationSectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblExtrasCommunicationSectionLabel = new DevComponents.DotNetBar.LabelItem();
            this._extrasCommunicationContainer = new DevComponents.DotNetBar.ItemContainer();
            this._cbAvailableComInterfaces = new DevComponents.DotNetBar.ComboBoxItem();
            this._lblSecondDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._extrasFirmwareAndBootloaderSection = new DevComponents.DotNetBar.ItemContainer();
            this._extrasFirmwareAndBootloaderSectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblExtrasFirmwareAndBootloaderSection = new DevComponents.DotNetBar.LabelItem();
            this._extrasFirmwareAndBootloaderSectionContainer = new DevComponents.DotNetBar.ItemContainer();
            this._btnTransferFirmwareToSRM = new DevComponents.DotNetBar.ButtonItem();
            this._lblThirdDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._extrasInformationSection = new DevComponents.DotNetBar.ItemContainer();
            this._extrasInformationSectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblExtrasInformationSection = new DevComponents.DotNetBar.LabelItem();
            this._extrasInformationSectionContainer = new DevComponents.DotNetBar.ItemContainer();
            this._btnAbout = new DevComponents.DotNetBar.ButtonItem();
            this._btnHelp = new DevComponents.DotNetBar.ButtonItem();
            this._btnReadMe = new DevComponents.DotNetBar.ButtonItem();
            this._btnLicenseFile = new DevComponents.DotNetBar.ButtonItem();
            this._lblFourthDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._extrasExtensionsSection = new DevComponents.DotNetBar.ItemContainer();
            this._extrasExtensionsSectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblExtensionsLabel = new DevComponents.DotNetBar.LabelItem();
            this._extrasExtensionsContainer = new DevComponents.DotNetBar.ItemContainer();
            this._btnActivateExtensions = new DevComponents.DotNetBar.ButtonItem();
            this._lblFifthDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._extrasOptionsSection = new DevComponents.DotNetBar.ItemContainer();
            this._extrasOptionsSectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblOptionsLabel = new DevComponents.DotNetBar.LabelItem();
            this._extrasOptionsContainer = new DevComponents.DotNetBar.ItemContainer();
            this._btnActivateOptions = new DevComponents.DotNetBar.ButtonItem();
            this._lblSixthDelimiter = new DevComponents.DotNetBar.LabelItem();
            this.itemContainerResetLayout = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainerResetLayoutLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblResetLayout = new DevComponents.DotNetBar.LabelItem();
            this.itemContainerResetLayoutButton = new DevComponents.DotNetBar.ItemContainer();
            this._btnResetlayout = new DevComponents.DotNetBar.ButtonItem();
            this._lblItemSaveDeviceInfoDelimiter = new DevComponents.DotNetBar.LabelItem();
            this.itemContainerSaveDeviceInfo = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainerSaveDeviceInfoLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblSaveDeviceInfo = new DevComponents.DotNetBar.LabelItem();
            this.itemContainerSaveDeviceInfoButton = new DevComponents.DotNetBar.ItemContainer();
            this._btnSaveDeviceInfo = new DevComponents.DotNetBar.ButtonItem();
            this._lblItemSwUpdate = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.btnCheckForSoftwareUpdate = new DevComponents.DotNetBar.ButtonItem();
            this._lblItemNetworkCfg = new DevComponents.DotNetBar.LabelItem();
            this.itemContainerNetworkCfg = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainerNetworkCfgLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblNetworkCfg = new DevComponents.DotNetBar.LabelItem();
            this.itemContainerNetworkCfgButton = new DevComponents.DotNetBar.ItemContainer();
            this.btnNetworkCfg = new DevComponents.DotNetBar.ButtonItem();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this._extrasToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // _extrasToolbar
            // 
            this._extrasToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._extrasToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this._extrasToolbar.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this._extrasToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasSettingsSection,
            this._lblFirstDelimiter,
            this._extrasCommunicationSection,
            this._lblSecondDelimiter,
            this._extrasFirmwareAndBootloaderSection,
            this._lblThirdDelimiter,
            this._extrasInformationSection,
            this._lblFourthDelimiter,
            this._extrasExtensionsSection,
            this._lblFifthDelimiter,
            this._extrasOptionsSection,
            this._lblSixthDelimiter,
            this.itemContainerResetLayout,
            this._lblItemSaveDeviceInfoDelimiter,
            this.itemContainerSaveDeviceInfo,
            this._lblItemNetworkCfg,
            this.itemContainerNetworkCfg,
            this._lblItemSwUpdate,
            this.itemContainer1});
            this._extrasToolbar.Location = new System.Drawing.Point(0, 0);
            this._extrasToolbar.Name = "_extrasToolbar";
            this._extrasToolbar.Size = new System.Drawing.Size(1100, 56);
            this._extrasToolbar.Stretch = true;
            this._extrasToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._extrasToolbar.TabIndex = 3;
            this._extrasToolbar.TabStop = false;
            this._extrasToolbar.Text = "bar1";
            // 
            // _extrasSettingsSection
            // 
            this._extrasSettingsSection.BackgroundStyle.Class = "";
            this._extrasSettingsSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._extrasSettingsSection.Name = "_extrasSettingsSection";
            this._extrasSettingsSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasSettingSectionLabel,
            this._extrasSettingsContainer});
            // 
            // _extrasSettingSectionLabel
            // 
            this._extrasSettingSectionLabel.BackgroundStyle.Class = "";
            this._extrasSettingSectionLabel.BeginGroup = true;
            this._extrasSettingSectionLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._extrasSettingSectionLabel.Name = "_extrasSettingSectionLabel";
            this._extrasSettingSectionLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblExtrasSettingsSectionLabel});
            // 
            // _lblExtrasSettingsSectionLabel
            // 
            this._lblExtrasSettingsSectionLabel.ForeColor = System.Drawing.Color.Gray;
            this._lblExtrasSettingsSectionLabel.Name = "_lblExtrasSettingsSectionLabel";
            this._lblExtrasSettingsSectionLabel.PaddingLeft = 5;
            this._lblExtrasSettingsSectionLabel.PaddingRight = 5;
            this._lblExtrasSettingsSectionLabel.Text = "Settings";
            // 
            // _extrasSettingsContainer
            // 
            this._extrasSettingsContainer.BackgroundStyle.Class = "";
            this._extrasSettingsContainer.Name = "_extrasSettingsContainer";
            this._extrasSettingsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._cbLanguage,
            this._btnSettings});
            // 
            // _cbLanguage
            // 
            this._cbLanguage.Caption = "Language";
            this._cbLanguage.ComboWidth = 100;
            this._cbLanguage.DropDownHeight = 106;
            this._cbLanguage.Name = "_cbLanguage";
            this._cbLanguage.Tooltip = "Change the Language";
            this._cbLanguage.SelectedIndexChanged += new System.EventHandler(this._cbLanguage_SelectedIndexChanged);
            // 
            // _btnSettings
            // 
            this._btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("_btnSettings.Image")));
            this._btnSettings.Name = "_btnSettings";
            this._btnSettings.Text = "Settings";
            this._btnSettings.Tooltip = "Settings";
            this._btnSettings.Click += new System.EventHandler(this._btnSettings_Click);
            // 
            // _lblFirstDelimiter
            // 
            this._lblFirstDelimiter.BeginGroup = true;
            this._lblFirstDelimiter.Name = "_lblFirstDelimiter";
            // 
            // _extrasCommunicationSection
            // 
            this._extrasCommunicationSection.BackgroundStyle.Class = "";
            this._extrasCommunicationSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._extrasCommunicationSection.Name = "_extrasCommunicationSection";
            this._extrasCommunicationSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasCommunicationSectionLabel,
            this._extrasCommunicationContainer});
            // 
            // _extrasCommunicationSectionLabel
            // 
            this._extrasCommunicationSectionLabel.BackgroundStyle.Class = "";
            this._extrasCommunicationSectionLabel.BeginGroup = true;
            this._extrasCommunicationSectionLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._extrasCommunicationSectionLabel.Name = "_extrasCommunicationSectionLabel";
            this._extrasCommunicationSectionLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblExtrasCommunicationSectionLabel});
            // 
            // _lblExtrasCommunicationSectionLabel
            // 
            this._lblExtrasCommunicationSectionLabel.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._lblExtrasCommunicationSectionLabel.ForeColor = System.Drawing.Color.Gray;
            this._lblExtrasCommunicationSectionLabel.Name = "_lblExtrasCommunicationSectionLabel";
            this._lblExtrasCommunicationSectionLabel.PaddingLeft = 5;
            this._lblExtrasCommunicationSectionLabel.PaddingRight = 5;
            this._lblExtrasCommunicationSectionLabel.Text = "Communication";
            this._lblExtrasCommunicationSectionLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // _extrasCommunicationContainer
            // 
            this._extrasCommunicationContainer.BackgroundStyle.Class = "";
            this._extrasCommunicationContainer.Name = "_extrasCommunicationContainer";
            this._extrasCommunicationContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._cbAvailableComInterfaces});
            this._extrasCommunicationContainer.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // _cbAvailableComInterfaces
            // 
            this._cbAvailableComInterfaces.Caption = "comboBoxItem1";
            this._cbAvailableComInterfaces.ComboWidth = 100;
            this._cbAvailableComInterfaces.DropDownHeight = 106;
            this._cbAvailableComInterfaces.Name = "_cbAvailableComInterfaces";
            this._cbAvailableComInterfaces.SelectedIndexChanged += new System.EventHandler(this._cbAvailableComInterfaces_SelectedIndexChanged);
            this._cbAvailableComInterfaces.ExpandChange += new System.EventHandler(this._cbAvailableComInterfaces_ExpandChange);
            // 
            // _lblSecondDelimiter
            // 
            this._lblSecondDelimiter.BeginGroup = true;
            this._lblSecondDelimiter.Name = "_lblSecondDelimiter";
            // 
            // _extrasFirmwareAndBootloaderSection
            // 
            this._extrasFirmwareAndBootloaderSection.BackgroundStyle.Class = "";
            this._extrasFirmwareAndBootloaderSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._extrasFirmwareAndBootloaderSection.Name = "_extrasFirmwareAndBootloaderSection";
            this._extrasFirmwareAndBootloaderSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasFirmwareAndBootloaderSectionLabel,
            this._extrasFirmwareAndBootloaderSectionContainer});
            // 
            // _extrasFirmwareAndBootloaderSectionLabel
            // 
            this._extrasFirmwareAndBootloaderSectionLabel.BackgroundStyle.Class = "";
            this._extrasFirmwareAndBootloaderSectionLabel.BeginGroup = true;
            this._extrasFirmwareAndBootloaderSectionLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._extrasFirmwareAndBootloaderSectionLabel.Name = "_extrasFirmwareAndBootloaderSectionLabel";
            this._extrasFirmwareAndBootloaderSectionLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblExtrasFirmwareAndBootloaderSection});
            // 
            // _lblExtrasFirmwareAndBootloaderSection
            // 
            this._lblExtrasFirmwareAndBootloaderSection.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._lblExtrasFirmwareAndBootloaderSection.BeginGroup = true;
            this._lblExtrasFirmwareAndBootloaderSection.ForeColor = System.Drawing.Color.Gray;
            this._lblExtrasFirmwareAndBootloaderSection.Name = "_lblExtrasFirmwareAndBootloaderSection";
            this._lblExtrasFirmwareAndBootloaderSection.PaddingLeft = 5;
            this._lblExtrasFirmwareAndBootloaderSection.PaddingRight = 5;
            this._lblExtrasFirmwareAndBootloaderSection.Text = "Firmware Update";
            this._lblExtrasFirmwareAndBootloaderSection.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // _extrasFirmwareAndBootloaderSectionContainer
            // 
            this._extrasFirmwareAndBootloaderSectionContainer.BackgroundStyle.Class = "";
            this._extrasFirmwareAndBootloaderSectionContainer.Name = "_extrasFirmwareAndBootloaderSectionContainer";
            this._extrasFirmwareAndBootloaderSectionContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnTransferFirmwareToSRM});
            // 
            // _btnTransferFirmwareToSRM
            // 
            this._btnTransferFirmwareToSRM.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.firmware_Update;
            this._btnTransferFirmwareToSRM.Name = "_btnTransferFirmwareToSRM";
            this._btnTransferFirmwareToSRM.Text = "buttonItem1";
            this._btnTransferFirmwareToSRM.Click += new System.EventHandler(this._btnTransferFirmwareToSRM_Click);
            // 
            // _lblThirdDelimiter
            // 
            this._lblThirdDelimiter.BeginGroup = true;
            this._lblThirdDelimiter.Name = "_lblThirdDelimiter";
            // 
            // _extrasInformationSection
            // 
            this._extrasInformationSection.BackgroundStyle.Class = "";
            this._extrasInformationSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._extrasInformationSection.Name = "_extrasInformationSection";
            this._extrasInformationSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasInformationSectionLabel,
            this._extrasInformationSectionContainer});
            // 
            // _extrasInformationSectionLabel
            // 
            this._extrasInformationSectionLabel.BackgroundStyle.Class = "";
            this._extrasInformationSectionLabel.BeginGroup = true;
            this._extrasInformationSectionLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._extrasInformationSectionLabel.Name = "_extrasInformationSectionLabel";
            this._extrasInformationSectionLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblExtrasInformationSection});
            // 
            // _lblExtrasInformationSection
            // 
            this._lblExtrasInformationSection.ForeColor = System.Drawing.Color.Gray;
            this._lblExtrasInformationSection.Name = "_lblExtrasInformationSection";
            this._lblExtrasInformationSection.PaddingLeft = 5;
            this._lblExtrasInformationSection.PaddingRight = 5;
            this._lblExtrasInformationSection.Text = "Info";
            // 
            // _extrasInformationSectionContainer
            // 
            this._extrasInformationSectionContainer.BackgroundStyle.Class = "";
            this._extrasInformationSectionContainer.Name = "_extrasInformationSectionContainer";
            this._extrasInformationSectionContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnAbout,
            this._btnHelp,
            this._btnReadMe,
            this._btnLicenseFile});
            // 
            // _btnAbout
            // 
            this._btnAbout.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.Info;
            this._btnAbout.Name = "_btnAbout";
            this._btnAbout.Text = "buttonItem1";
            this._btnAbout.Click += new System.EventHandler(this._btnAbout_Click);
            // 
            // _btnHelp
            // 
            this._btnHelp.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.help;
            this._btnHelp.Name = "_btnHelp";
            this._btnHelp.Text = "buttonItem1";
            this._btnHelp.Click += new System.EventHandler(this._btnHelp_Click);
            // 
            // _btnReadMe
            // 
            this._btnReadMe.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.ReadME;
            this._btnReadMe.Name = "_btnReadMe";
            this._btnReadMe.Text = "_btnReadMe";
            this._btnReadMe.Click += new System.EventHandler(this._btnReadMe_Click);
            // 
            // _btnLicenseFile
            // 
            this._btnLicenseFile.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.Lizence;
            this._btnLicenseFile.Name = "_btnLicenseFile";
            this._btnLicenseFile.Text = "buttonItem1";
            this._btnLicenseFile.Click += new System.EventHandler(this._btnLicenseFile_Click);
            // 
            // _lblFourthDelimiter
            // 
            this._lblFourthDelimiter.BeginGroup = true;
            this._lblFourthDelimiter.Name = "_lblFourthDelimiter";
            // 
            // _extrasExtensionsSection
            // 
            this._extrasExtensionsSection.BackgroundStyle.Class = "";
            this._extrasExtensionsSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._extrasExtensionsSection.Name = "_extrasExtensionsSection";
            this._extrasExtensionsSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasExtensionsSectionLabel,
            this._extrasExtensionsContainer});
            // 
            // _extrasExtensionsSectionLabel
            // 
            this._extrasExtensionsSectionLabel.BackgroundStyle.Class = "";
            this._extrasExtensionsSectionLabel.BeginGroup = true;
            this._extrasExtensionsSectionLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._extrasExtensionsSectionLabel.Name = "_extrasExtensionsSectionLabel";
            this._extrasExtensionsSectionLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblExtensionsLabel});
            // 
            // _lblExtensionsLabel
            // 
            this._lblExtensionsLabel.ForeColor = System.Drawing.Color.Gray;
            this._lblExtensionsLabel.Name = "_lblExtensionsLabel";
            this._lblExtensionsLabel.PaddingLeft = 5;
            this._lblExtensionsLabel.PaddingRight = 5;
            this._lblExtensionsLabel.Text = "Activate Software";
            this._lblExtensionsLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // _extrasExtensionsContainer
            // 
            this._extrasExtensionsContainer.BackgroundStyle.Class = "";
            this._extrasExtensionsContainer.Name = "_extrasExtensionsContainer";
            this._extrasExtensionsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnActivateExtensions});
            // 
            // _btnActivateExtensions
            // 
            this._btnActivateExtensions.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.unlock;
            this._btnActivateExtensions.Name = "_btnActivateExtensions";
            this._btnActivateExtensions.Text = "Activate Extensions";
            this._btnActivateExtensions.Tooltip = "Activate Extensions";
            this._btnActivateExtensions.Click += new System.EventHandler(this._btnActivateExtensions_Click);
            // 
            // _lblFifthDelimiter
            // 
            this._lblFifthDelimiter.BeginGroup = true;
            this._lblFifthDelimiter.Name = "_lblFifthDelimiter";
            // 
            // _extrasOptionsSection
            // 
            this._extrasOptionsSection.BackgroundStyle.Class = "";
            this._extrasOptionsSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._extrasOptionsSection.Name = "_extrasOptionsSection";
            this._extrasOptionsSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasOptionsSectionLabel,
            this._extrasOptionsContainer});
            // 
            // _extrasOptionsSectionLabel
            // 
            this._extrasOptionsSectionLabel.BackgroundStyle.Class = "";
            this._extrasOptionsSectionLabel.BeginGroup = true;
            this._extrasOptionsSectionLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._extrasOptionsSectionLabel.Name = "_extrasOptionsSectionLabel";
            this._extrasOptionsSectionLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblOptionsLabel});
            // 
            // _lblOptionsLabel
            // 
            this._lblOptionsLabel.ForeColor = System.Drawing.Color.Gray;
            this._lblOptionsLabel.Name = "_lblOptionsLabel";
            this._lblOptionsLabel.PaddingLeft = 5;
            this._lblOptionsLabel.PaddingRight = 5;
            this._lblOptionsLabel.Text = "Geräteoptionen freischalten";
            this._lblOptionsLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // _extrasOptionsContainer
            // 
            this._extrasOptionsContainer.BackgroundStyle.Class = "";
            this._extrasOptionsContainer.Name = "_extrasOptionsContainer";
            this._extrasOptionsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnActivateOptions});
            // 
            // _btnActivateOptions
            // 
            this._btnActivateOptions.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.Insert_Key;
            this._btnActivateOptions.Name = "_btnActivateOptions";
            this._btnActivateOptions.Text = "Activate Options";
            this._btnActivateOptions.Tooltip = "Activate Options";
            this._btnActivateOptions.Click += new System.EventHandler(this._btnActivateOptions_Click);
            // 
            // _lblSixthDelimiter
            // 
            this._lblSixthDelimiter.BeginGroup = true;
            this._lblSixthDelimiter.Name = "_lblSixthDelimiter";
            // 
            // itemContainerResetLayout
            // 
            this.itemContainerResetLayout.BackgroundStyle.Class = "";
            this.itemContainerResetLayout.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerResetLayout.Name = "itemContainerResetLayout";
            this.itemContainerResetLayout.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerResetLayoutLabel,
            this.itemContainerResetLayoutButton});
            // 
            // itemContainerResetLayoutLabel
            // 
            this.itemContainerResetLayoutLabel.BackgroundStyle.Class = "";
            this.itemContainerResetLayoutLabel.BeginGroup = true;
            this.itemContainerResetLayoutLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerResetLayoutLabel.Name = "itemContainerResetLayoutLabel";
            this.itemContainerResetLayoutLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblResetLayout});
            // 
            // _lblResetLayout
            // 
            this._lblResetLayout.ForeColor = System.Drawing.Color.Gray;
            this._lblResetLayout.Name = "_lblResetLayout";
            this._lblResetLayout.PaddingLeft = 5;
            this._lblResetLayout.PaddingRight = 5;
            this._lblResetLayout.Text = "Reset Layout";
            this._lblResetLayout.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // itemContainerResetLayoutButton
            // 
            this.itemContainerResetLayoutButton.BackgroundStyle.Class = "";
            this.itemContainerResetLayoutButton.Name = "itemContainerResetLayoutButton";
            this.itemContainerResetLayoutButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnResetlayout});
            // 
            // _btnResetlayout
            // 
            this._btnResetlayout.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.rearange_all;
            this._btnResetlayout.Name = "_btnResetlayout";
            this._btnResetlayout.Text = "Activate Options";
            this._btnResetlayout.Tooltip = "Activate Options";
            this._btnResetlayout.Click += new System.EventHandler(this._btnResetlayout_Click);
            // 
            // _lblItemSaveDeviceInfoDelimiter
            // 
            this._lblItemSaveDeviceInfoDelimiter.BeginGroup = true;
            this._lblItemSaveDeviceInfoDelimiter.Name = "_lblItemSaveDeviceInfoDelimiter";
            // 
            // itemContainerSaveDeviceInfo
            // 
            this.itemContainerSaveDeviceInfo.BackgroundStyle.Class = "";
            this.itemContainerSaveDeviceInfo.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerSaveDeviceInfo.Name = "itemContainerSaveDeviceInfo";
            this.itemContainerSaveDeviceInfo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerSaveDeviceInfoLabel,
            this.itemContainerSaveDeviceInfoButton});
            // 
            // itemContainerSaveDeviceInfoLabel
            // 
            this.itemContainerSaveDeviceInfoLabel.BackgroundStyle.Class = "";
            this.itemContainerSaveDeviceInfoLabel.BeginGroup = true;
            this.itemContainerSaveDeviceInfoLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerSaveDeviceInfoLabel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerSaveDeviceInfoLabel.Name = "itemContainerSaveDeviceInfoLabel";
            this.itemContainerSaveDeviceInfoLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblSaveDeviceInfo});
            // 
            // _lblSaveDeviceInfo
            // 
            this._lblSaveDeviceInfo.ForeColor = System.Drawing.Color.Gray;
            this._lblSaveDeviceInfo.Name = "_lblSaveDeviceInfo";
            this._lblSaveDeviceInfo.PaddingLeft = 5;
            this._lblSaveDeviceInfo.PaddingRight = 5;
            this._lblSaveDeviceInfo.Text = "Save Device Info";
            this._lblSaveDeviceInfo.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // itemContainerSaveDeviceInfoButton
            // 
            this.itemContainerSaveDeviceInfoButton.BackgroundStyle.Class = "";
            this.itemContainerSaveDeviceInfoButton.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerSaveDeviceInfoButton.Name = "itemContainerSaveDeviceInfoButton";
            this.itemContainerSaveDeviceInfoButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnSaveDeviceInfo});
            // 
            // _btnSaveDeviceInfo
            // 
            this._btnSaveDeviceInfo.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.Dev_Info;
            this._btnSaveDeviceInfo.Name = "_btnSaveDeviceInfo";
            this._btnSaveDeviceInfo.Text = "Save Device Info";
            this._btnSaveDeviceInfo.Tooltip = "Save Device Info";
            this._btnSaveDeviceInfo.Click += new System.EventHandler(this._btnSaveDeviceInfo_Click);
            // 
            // _lblItemSwUpdate
            // 
            this._lblItemSwUpdate.BeginGroup = true;
            this._lblItemSwUpdate.Name = "_lblItemSwUpdate";
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.Class = "";
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer2,
            this.itemContainer3});
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.Class = "";
            this.itemContainer2.BeginGroup = true;
            this.itemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1});
            // 
            // labelItem1
            // 
            this.labelItem1.ForeColor = System.Drawing.Color.Gray;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.PaddingLeft = 5;
            this.labelItem1.PaddingRight = 5;
            this.labelItem1.Text = "SWUpdate";
            this.labelItem1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.Class = "";
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnCheckForSoftwareUpdate});
            // 
            // btnCheckForSoftwareUpdate
            // 
            this.btnCheckForSoftwareUpdate.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.Check4Update_PC_SW;
            this.btnCheckForSoftwareUpdate.Name = "btnCheckForSoftwareUpdate";
            this.btnCheckForSoftwareUpdate.Text = "SW Update";
            this.btnCheckForSoftwareUpdate.Tooltip = "SW Update";
            this.btnCheckForSoftwareUpdate.Click += new System.EventHandler(this.btnCheckForSoftwareUpdate_Click);
            // 
            // _lblItemNetworkCfg
            // 
            this._lblItemNetworkCfg.BeginGroup = true;
            this._lblItemNetworkCfg.Name = "_lblItemNetworkCfg";
            // 
            // itemContainerNetworkCfg
            // 
            this.itemContainerNetworkCfg.BackgroundStyle.Class = "";
            this.itemContainerNetworkCfg.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainerNetworkCfg.Name = "itemContainerNetworkCfg";
            this.itemContainerNetworkCfg.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainerNetworkCfgLabel,
            this.itemContainerNetworkCfgButton});
            // 
            // itemContainerNetworkCfgLabel
            // 
            this.itemContainerNetworkCfgLabel.BackgroundStyle.Class = "";
            this.itemContainerNetworkCfgLabel.BeginGroup = true;
            this.itemContainerNetworkCfgLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainerNetworkCfgLabel.Name = "itemContainerNetworkCfgLabel";
            this.itemContainerNetworkCfgLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblNetworkCfg});
            // 
            // _lblNetworkCfg
            // 
            this._lblNetworkCfg.ForeColor = System.Drawing.Color.Gray;
            this._lblNetworkCfg.Name = "_lblNetworkCfg";
            this._lblNetworkCfg.PaddingLeft = 5;
            this._lblNetworkCfg.PaddingRight = 5;
            this._lblNetworkCfg.Text = "NetworkCfg";
            this._lblNetworkCfg.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // itemContainerNetworkCfgButton
            // 
            this.itemContainerNetworkCfgButton.BackgroundStyle.Class = "";
            this.itemContainerNetworkCfgButton.Name = "itemContainerNetworkCfgButton";
            this.itemContainerNetworkCfgButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNetworkCfg});
            // 
            // btnNetworkCfg
            // 
            this.btnNetworkCfg.Image = global::Jalvanor.SRM3006.Extras.Properties.Resources.IP_Config;
            this.btnNetworkCfg.Name = "btnNetworkCfg";
            this.btnNetworkCfg.Text = "Network Cfg";
            this.btnNetworkCfg.Tooltip = "Network Cfg";
            this.btnNetworkCfg.Click += new System.EventHandler(this.btnNetworkCfg_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "SRMTS.chm";
            // 
            // ExtrasMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._extrasToolbar);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Name = "ExtrasMainView";
            this.Size = new System.Drawing.Size(1100, 323);
            ((System.ComponentModel.ISupportInitialize)(this._extrasToolbar)).EndInit();
            this.ResumeLayout(false);

		}

		#endregion

        private DevComponents.DotNetBar.Bar _extrasToolbar;
        private DevComponents.DotNetBar.ItemContainer _extrasSettingsSection;
        private DevComponents.DotNetBar.ItemContainer _extrasSettingSectionLabel;
        private DevComponents.DotNetBar.ItemContainer _extrasSettingsContainer;
        private DevComponents.DotNetBar.ItemContainer _extrasCommunicationSection;
        private DevComponents.DotNetBar.LabelItem _lblExtrasSettingsSectionLabel;
        private DevComponents.DotNetBar.ComboBoxItem _cbLanguage;
        private DevComponents.DotNetBar.LabelItem _lblFirstDelimiter;
        private DevComponents.DotNetBar.ButtonItem _btnSettings;
        private DevComponents.DotNetBar.ItemContainer _extrasCommunicationSectionLabel;
        private DevComponents.DotNetBar.LabelItem _lblExtrasCommunicationSectionLabel;
        private DevComponents.DotNetBar.ItemContainer _extrasCommunicationContainer;
        private DevComponents.DotNetBar.ComboBoxItem _cbAvailableComInterfaces;
        private DevComponents.DotNetBar.LabelItem _lblSecondDelimiter;
        private DevComponents.DotNetBar.ItemContainer _extrasFirmwareAndBootloaderSection;
        private DevComponents.DotNetBar.ItemContainer _extrasFirmwareAndBootloaderSectionLabel;
        private DevComponents.DotNetBar.LabelItem _lblExtrasFirmwareAndBootloaderSection;
        private DevComponents.DotNetBar.ItemContainer _extrasFirmwareAndBootloaderSectionContainer;
        private DevComponents.DotNetBar.ButtonItem _btnTransferFirmwareToSRM;
        private DevComponents.DotNetBar.ItemContainer _extrasInformationSection;
        private DevComponents.DotNetBar.ItemContainer _extrasInformationSectionLabel;
        private DevComponents.DotNetBar.LabelItem _lblExtrasInformationSection;
        private DevComponents.DotNetBar.ItemContainer _extrasInformationSectionContainer;
        private DevComponents.DotNetBar.ButtonItem _btnAbout;
        private DevComponents.DotNetBar.ButtonItem _btnHelp;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private DevComponents.DotNetBar.ButtonItem _btnReadMe;
        private DevComponents.DotNetBar.LabelItem _lblFourthDelimiter;
        private DevComponents.DotNetBar.LabelItem _lblThirdDelimiter;
        private DevComponents.DotNetBar.ItemContainer _extrasExtensionsSection;
        private DevComponents.DotNetBar.ItemContainer _extrasExtensionsSectionLabel;
        private DevComponents.DotNetBar.LabelItem _lblExtensionsLabel;
        private DevComponents.DotNetBar.ItemContainer _extrasExtensionsContainer;
        private DevComponents.DotNetBar.ButtonItem _btnActivateExtensions;
        private DevComponents.DotNetBar.ButtonItem _btnLicenseFile;
        private DevComponents.DotNetBar.LabelItem _lblFifthDelimiter;
        private DevComponents.DotNetBar.ItemContainer _extrasOptionsSection;
        private DevComponents.DotNetBar.ItemContainer _extrasOptionsSectionLabel;
        private DevComponents.DotNetBar.LabelItem _lblOptionsLabel;
        private DevComponents.DotNetBar.ItemContainer _extrasOptionsContainer;
        private DevComponents.DotNetBar.ButtonItem _btnActivateOptions;
        private DevComponents.DotNetBar.LabelItem _lblSixthDelimiter;
        private DevComponents.DotNetBar.ItemContainer itemContainerResetLayout;
        private DevComponents.DotNetBar.ItemContainer itemContainerResetLayoutLabel;
        private DevComponents.DotNetBar.LabelItem _lblResetLayout;
        private DevComponents.DotNetBar.ItemContainer itemContainerResetLayoutButton;
        private DevComponents.DotNetBar.ButtonItem _btnResetlayout;
        private DevComponents.DotNetBar.LabelItem _lblItemSaveDeviceInfoDelimiter;
        private DevComponents.DotNetBar.ItemContainer itemContainerSaveDeviceInfo;
        private DevComponents.DotNetBar.ItemContainer itemContainerSaveDeviceInfoLabel;
        private DevComponents.DotNetBar.LabelItem _lblSaveDeviceInfo;
        private DevComponents.DotNetBar.ItemContainer itemContainerSaveDeviceInfoButton;
        private DevComponents.DotNetBar.ButtonItem _btnSaveDeviceInfo;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ButtonItem btnCheckForSoftwareUpdate;
        private DevComponents.DotNetBar.LabelItem _lblItemSwUpdate;
        private DevComponents.DotNetBar.ItemContainer itemContainerNetworkCfg;
        private DevComponents.DotNetBar.ItemContainer itemContainerNetworkCfgLabel;
        private DevComponents.DotNetBar.LabelItem _lblNetworkCfg;
        private DevComponents.DotNetBar.ItemContainer itemContainerNetworkCfgButton;
        private DevComponents.DotNetBar.ButtonItem btnNetworkCfg;
        private DevComponents.DotNetBar.LabelItem _lblItemNetworkCfg;
    }
}
