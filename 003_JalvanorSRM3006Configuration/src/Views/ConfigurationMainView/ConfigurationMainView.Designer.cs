namespace Jalvanor.SRM3006.Configuration.Views.ConfigurationMainView
{
    partial class ConfigurationMainView
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationMainView));
            this._configurationToolbar = new DevComponents.DotNetBar.Bar();
            this._selectionSection = new DevComponents.DotNetBar.ItemContainer();
            this._selectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblSelectionLabel = new DevComponents.DotNetBar.LabelItem();
            this._selectionContainer = new DevComponents.DotNetBar.ItemContainer();
            this._lblFirstDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._editLibraryConfigurationSection = new DevComponents.DotNetBar.ItemContainer();
            this._editLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblEditLabel = new DevComponents.DotNetBar.LabelItem();
            this._editContainer = new DevComponents.DotNetBar.ItemContainer();
            this._lblSecondDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._editCategorySection = new DevComponents.DotNetBar.ItemContainer();
            this._categoryLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblCategoryLabel = new DevComponents.DotNetBar.LabelItem();
            this._categoryContainer = new DevComponents.DotNetBar.ItemContainer();
            this._lblThirdDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._importSection = new DevComponents.DotNetBar.ItemContainer();
            this._importLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblImportExport = new DevComponents.DotNetBar.LabelItem();
            this._importContainer = new DevComponents.DotNetBar.ItemContainer();
            this._lblForthDelemiter = new DevComponents.DotNetBar.LabelItem();
            this._communicationSection = new DevComponents.DotNetBar.ItemContainer();
            this._communicationLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblCommunicationLabel = new DevComponents.DotNetBar.LabelItem();
            this._communicationContainer = new DevComponents.DotNetBar.ItemContainer();
            this._cbAvailableComInterfaces = new DevComponents.DotNetBar.ComboBoxItem();
            this._lblFifthDelimiter = new DevComponents.DotNetBar.LabelItem();
            this.itemContainerResetLayout = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainerResetLayoutLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblResetLayout = new DevComponents.DotNetBar.LabelItem();
            this.itemContainerResetLayoutButton = new DevComponents.DotNetBar.ItemContainer();
            this._configurationMainView = new Jalvanor.SRM3006.Configuration.ConfigurationDockingManager();
            this._btnSelect = new DevComponents.DotNetBar.ButtonItem();
            this._btnSelectAll = new DevComponents.DotNetBar.ButtonItem();
            this._btnAddNewItem = new DevComponents.DotNetBar.ButtonItem();
            this._btnDeleteItem = new DevComponents.DotNetBar.ButtonItem();
            this._btnCreateNewUserStandard = new DevComponents.DotNetBar.ButtonItem();
            this._btnEditCut = new DevComponents.DotNetBar.ButtonItem();
            this._btnEditCopy = new DevComponents.DotNetBar.ButtonItem();
            this._btnEditPaste = new DevComponents.DotNetBar.ButtonItem();
            this._btnCopyLibToConvEtViceVersa = new DevComponents.DotNetBar.ButtonItem();
            this._btnAddCategoryValue = new DevComponents.DotNetBar.ButtonItem();
            this._btnDeleteCategoryValue = new DevComponents.DotNetBar.ButtonItem();
            this._btnEditCategoryValue = new DevComponents.DotNetBar.ButtonItem();
            this._btnImport = new DevComponents.DotNetBar.ButtonItem();
            this._btnCopyToClipboard = new DevComponents.DotNetBar.ButtonItem();
            this._btnTransferFromSRM = new DevComponents.DotNetBar.ButtonItem();
            this._btnTransferToSRM = new DevComponents.DotNetBar.ButtonItem();
            this._btnResetlayout = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this._configurationToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // _configurationToolbar
            // 
            this._configurationToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._configurationToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this._configurationToolbar.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this._configurationToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._selectionSection,
            this._lblFirstDelimiter,
            this._editLibraryConfigurationSection,
            this._lblSecondDelimiter,
            this._editCategorySection,
            this._lblThirdDelimiter,
            this._importSection,
            this._lblForthDelemiter,
            this._communicationSection,
            this._lblFifthDelimiter,
            this.itemContainerResetLayout});
            this._configurationToolbar.Location = new System.Drawing.Point(0, 0);
            this._configurationToolbar.Margin = new System.Windows.Forms.Padding(4);
            this._configurationToolbar.Name = "_configurationToolbar";
            this._configurationToolbar.Size = new System.Drawing.Size(1177, 59);
            this._configurationToolbar.Stretch = true;
            this._configurationToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._configurationToolbar.TabIndex = 4;
            this._configurationToolbar.TabStop = false;
            this._configurationToolbar.Text = "bar1";
            this._configurationToolbar.Click += new System.EventHandler(this._extrasToolbar_Click);
            // 
            // _selectionSection
            // 
            // 
            // 
            // 
            this._selectionSection.BackgroundStyle.Class = "";
            this._selectionSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._selectionSection.Name = "_selectionSection";
            this._selectionSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._selectionLabel,
            this._selectionContainer});
            // 
            // _selectionLabel
            // 
            // 
            // 
            // 
            this._selectionLabel.BackgroundStyle.Class = "";
            this._selectionLabel.BeginGroup = true;
            this._selectionLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._selectionLabel.Name = "_selectionLabel";
            this._selectionLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblSelectionLabel});
            // 
            // _lblSelectionLabel
            // 
            this._lblSelectionLabel.ForeColor = System.Drawing.Color.Gray;
            this._lblSelectionLabel.Name = "_lblSelectionLabel";
            this._lblSelectionLabel.PaddingLeft = 5;
            this._lblSelectionLabel.PaddingRight = 5;
            this._lblSelectionLabel.Text = "Selection";
            // 
            // _selectionContainer
            // 
            // 
            // 
            // 
            this._selectionContainer.BackgroundStyle.Class = "";
            this._selectionContainer.Name = "_selectionContainer";
            this._selectionContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnSelect,
            this._btnSelectAll});
            // 
            // _lblFirstDelimiter
            // 
            this._lblFirstDelimiter.BeginGroup = true;
            this._lblFirstDelimiter.Name = "_lblFirstDelimiter";
            // 
            // _editLibraryConfigurationSection
            // 
            // 
            // 
            // 
            this._editLibraryConfigurationSection.BackgroundStyle.Class = "";
            this._editLibraryConfigurationSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._editLibraryConfigurationSection.Name = "_editLibraryConfigurationSection";
            this._editLibraryConfigurationSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._editLabel,
            this._editContainer});
            // 
            // _editLabel
            // 
            // 
            // 
            // 
            this._editLabel.BackgroundStyle.Class = "";
            this._editLabel.BeginGroup = true;
            this._editLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._editLabel.Name = "_editLabel";
            this._editLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblEditLabel});
            // 
            // _lblEditLabel
            // 
            this._lblEditLabel.ForeColor = System.Drawing.Color.Gray;
            this._lblEditLabel.Name = "_lblEditLabel";
            this._lblEditLabel.PaddingLeft = 5;
            this._lblEditLabel.PaddingRight = 5;
            this._lblEditLabel.Text = "Edit Library or Configuration";
            // 
            // _editContainer
            // 
            // 
            // 
            // 
            this._editContainer.BackgroundStyle.Class = "";
            this._editContainer.Name = "_editContainer";
            this._editContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnAddNewItem,
            this._btnDeleteItem,
            this._btnCreateNewUserStandard,
            this._btnEditCut,
            this._btnEditCopy,
            this._btnEditPaste,
            this._btnCopyLibToConvEtViceVersa});
            // 
            // _lblSecondDelimiter
            // 
            this._lblSecondDelimiter.BeginGroup = true;
            this._lblSecondDelimiter.Name = "_lblSecondDelimiter";
            // 
            // _editCategorySection
            // 
            // 
            // 
            // 
            this._editCategorySection.BackgroundStyle.Class = "";
            this._editCategorySection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._editCategorySection.Name = "_editCategorySection";
            this._editCategorySection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._categoryLabel,
            this._categoryContainer});
            // 
            // _categoryLabel
            // 
            // 
            // 
            // 
            this._categoryLabel.BackgroundStyle.Class = "";
            this._categoryLabel.BeginGroup = true;
            this._categoryLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._categoryLabel.Name = "_categoryLabel";
            this._categoryLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblCategoryLabel});
            // 
            // _lblCategoryLabel
            // 
            this._lblCategoryLabel.ForeColor = System.Drawing.Color.Gray;
            this._lblCategoryLabel.Name = "_lblCategoryLabel";
            this._lblCategoryLabel.PaddingLeft = 5;
            this._lblCategoryLabel.PaddingRight = 5;
            this._lblCategoryLabel.Text = "Category Details";
            // 
            // _categoryContainer
            // 
            // 
            // 
            // 
            this._categoryContainer.BackgroundStyle.Class = "";
            this._categoryContainer.Name = "_categoryContainer";
            this._categoryContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnAddCategoryValue,
            this._btnDeleteCategoryValue,
            this._btnEditCategoryValue});
            // 
            // _lblThirdDelimiter
            // 
            this._lblThirdDelimiter.BeginGroup = true;
            this._lblThirdDelimiter.Name = "_lblThirdDelimiter";
            // 
            // _importSection
            // 
            // 
            // 
            // 
            this._importSection.BackgroundStyle.Class = "";
            this._importSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._importSection.Name = "_importSection";
            this._importSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._importLabel,
            this._importContainer});
            // 
            // _importLabel
            // 
            // 
            // 
            // 
            this._importLabel.BackgroundStyle.Class = "";
            this._importLabel.BeginGroup = true;
            this._importLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._importLabel.Name = "_importLabel";
            this._importLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblImportExport});
            // 
            // _lblImportExport
            // 
            this._lblImportExport.ForeColor = System.Drawing.Color.Gray;
            this._lblImportExport.Name = "_lblImportExport";
            this._lblImportExport.PaddingLeft = 5;
            this._lblImportExport.PaddingRight = 5;
            this._lblImportExport.Text = "Import / Export";
            // 
            // _importContainer
            // 
            // 
            // 
            // 
            this._importContainer.BackgroundStyle.Class = "";
            this._importContainer.Name = "_importContainer";
            this._importContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnImport,
            this._btnCopyToClipboard});
            // 
            // _lblForthDelemiter
            // 
            this._lblForthDelemiter.BeginGroup = true;
            this._lblForthDelemiter.Name = "_lblForthDelemiter";
            // 
            // _communicationSection
            // 
            // 
            // 
            // 
            this._communicationSection.BackgroundStyle.Class = "";
            this._communicationSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._communicationSection.Name = "_communicationSection";
            this._communicationSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._communicationLabel,
            this._communicationContainer});
            // 
            // _communicationLabel
            // 
            // 
            // 
            // 
            this._communicationLabel.BackgroundStyle.Class = "";
            this._communicationLabel.BeginGroup = true;
            this._communicationLabel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this._communicationLabel.Name = "_communicationLabel";
            this._communicationLabel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblCommunicationLabel});
            // 
            // _lblCommunicationLabel
            // 
            this._lblCommunicationLabel.ForeColor = System.Drawing.Color.Gray;
            this._lblCommunicationLabel.Name = "_lblCommunicationLabel";
            this._lblCommunicationLabel.PaddingLeft = 5;
            this._lblCommunicationLabel.PaddingRight = 5;
            this._lblCommunicationLabel.Text = "Communication";
            // 
            // _communicationContainer
            // 
            // 
            // 
            // 
            this._communicationContainer.BackgroundStyle.Class = "";
            this._communicationContainer.Name = "_communicationContainer";
            this._communicationContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnTransferFromSRM,
            this._btnTransferToSRM,
            this._cbAvailableComInterfaces});
            // 
            // _cbAvailableComInterfaces
            // 
            this._cbAvailableComInterfaces.Caption = "comboBoxItem1";
            this._cbAvailableComInterfaces.ComboWidth = 100;
            this._cbAvailableComInterfaces.DropDownHeight = 106;
            this._cbAvailableComInterfaces.ItemHeight = 18;
            this._cbAvailableComInterfaces.Name = "_cbAvailableComInterfaces";
            this._cbAvailableComInterfaces.SelectedIndexChanged += new System.EventHandler(this._cbAvailableComInterfaces_SelectedIndexChanged);
            this._cbAvailableComInterfaces.ExpandChange += new System.EventHandler(this._cbAvailableComInterfaces_ExpandChange);
            // 
            // _lblFifthDelimiter
            // 
            this._lblFifthDelimiter.BeginGroup = true;
            this._lblFifthDelimiter.Name = "_lblFifthDelimiter";
            // 
            // itemContainerResetLayout
            // 
            //
            // 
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
            // 
            // 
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
            // 
            // 
            // 
            this.itemContainerResetLayoutButton.BackgroundStyle.Class = "";
            this.itemContainerResetLayoutButton.Name = "itemContainerResetLayoutButton";
            this.itemContainerResetLayoutButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnResetlayout});
            // 
            // _configurationMainView
            // 
            this._configurationMainView.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this._configurationMainView.BarStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._configurationMainView.Dock = System.Windows.Forms.DockStyle.Fill;
            this._configurationMainView.Location = new System.Drawing.Point(0, 59);
            this._configurationMainView.Margin = new System.Windows.Forms.Padding(5);
            this._configurationMainView.Name = "_configurationMainView";
            this._configurationMainView.ProjectManager = null;
            this._configurationMainView.Size = new System.Drawing.Size(1177, 468);
            this._configurationMainView.TabIndex = 0;
            // 
            // _btnSelect
            // 
            this._btnSelect.Enabled = false;
            this._btnSelect.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.select_deselect;
            this._btnSelect.Name = "_btnSelect";
            this._btnSelect.Text = "Select";
            this._btnSelect.Tooltip = "Select";
            this._btnSelect.Click += new System.EventHandler(this._btnSelect_Click);
            // 
            // _btnSelectAll
            // 
            this._btnSelectAll.Enabled = false;
            this._btnSelectAll.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.select_all;
            this._btnSelectAll.Name = "_btnSelectAll";
            this._btnSelectAll.Text = "Select All";
            this._btnSelectAll.Tooltip = "Select All";
            this._btnSelectAll.Click += new System.EventHandler(this._btnSelectAll_Click);
            // 
            // _btnAddNewItem
            // 
            this._btnAddNewItem.Enabled = false;
            this._btnAddNewItem.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.add_entrance;
            this._btnAddNewItem.Name = "_btnAddNewItem";
            this._btnAddNewItem.Text = "Add";
            this._btnAddNewItem.Tooltip = "Add";
            this._btnAddNewItem.Click += new System.EventHandler(this._btnAddNewItem_Click);
            // 
            // _btnDeleteItem
            // 
            this._btnDeleteItem.Enabled = false;
            this._btnDeleteItem.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.delete_entrance;
            this._btnDeleteItem.Name = "_btnDeleteItem";
            this._btnDeleteItem.Text = "Delete";
            this._btnDeleteItem.Tooltip = "Delete";
            this._btnDeleteItem.Click += new System.EventHandler(this._btnDeleteItem_Click);
            // 
            // _btnCreateNewUserStandard
            // 
            this._btnCreateNewUserStandard.Enabled = false;
            this._btnCreateNewUserStandard.Image = ((System.Drawing.Image)(resources.GetObject("_btnCreateNewUserStandard.Image")));
            this._btnCreateNewUserStandard.Name = "_btnCreateNewUserStandard";
            this._btnCreateNewUserStandard.Text = "Create";
            this._btnCreateNewUserStandard.Visible = false;
            this._btnCreateNewUserStandard.Click += new System.EventHandler(this._btnCreateNewUserStandard_Click);
            // 
            // _btnEditCut
            // 
            this._btnEditCut.Enabled = false;
            this._btnEditCut.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.Clipboard___Cut;
            this._btnEditCut.Name = "_btnEditCut";
            this._btnEditCut.Stretch = true;
            this._btnEditCut.Text = "Cut";
            this._btnEditCut.Tooltip = "Cut";
            this._btnEditCut.Click += new System.EventHandler(this._btnEditCut_Click);
            // 
            // _btnEditCopy
            // 
            this._btnEditCopy.Enabled = false;
            this._btnEditCopy.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.Clipboard___Copy;
            this._btnEditCopy.Name = "_btnEditCopy";
            this._btnEditCopy.Text = "Copy";
            this._btnEditCopy.Tooltip = "Copy";
            this._btnEditCopy.Click += new System.EventHandler(this._btnEditCopy_Click);
            // 
            // _btnEditPaste
            // 
            this._btnEditPaste.Enabled = false;
            this._btnEditPaste.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.Clipboard___Paste;
            this._btnEditPaste.Name = "_btnEditPaste";
            this._btnEditPaste.Text = "Paste";
            this._btnEditPaste.Tooltip = "Paste";
            this._btnEditPaste.Click += new System.EventHandler(this._btnEditPaste_Click);
            // 
            // _btnCopyLibToConvEtViceVersa
            // 
            this._btnCopyLibToConvEtViceVersa.Enabled = false;
            this._btnCopyLibToConvEtViceVersa.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.conf_lib_sync;
            this._btnCopyLibToConvEtViceVersa.Name = "_btnCopyLibToConvEtViceVersa";
            this._btnCopyLibToConvEtViceVersa.Text = "Lib<->Conf";
            this._btnCopyLibToConvEtViceVersa.Tooltip = "Lib<->Conf";
            this._btnCopyLibToConvEtViceVersa.Click += new System.EventHandler(this._btnCopyLibToConvEtViceVersa_Click);
            // 
            // _btnAddCategoryValue
            // 
            this._btnAddCategoryValue.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.add_category;
            this._btnAddCategoryValue.Name = "_btnAddCategoryValue";
            this._btnAddCategoryValue.Text = "Add Value to Category";
            this._btnAddCategoryValue.Tooltip = "Add Value to Category";
            this._btnAddCategoryValue.Click += new System.EventHandler(this._btnAddCategoryValue_Click);
            // 
            // _btnDeleteCategoryValue
            // 
            this._btnDeleteCategoryValue.Enabled = false;
            this._btnDeleteCategoryValue.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.delete_object;
            this._btnDeleteCategoryValue.Name = "_btnDeleteCategoryValue";
            this._btnDeleteCategoryValue.Text = "Remove selected Value from Category";
            this._btnDeleteCategoryValue.Tooltip = "Remove selected Value from Category";
            this._btnDeleteCategoryValue.Click += new System.EventHandler(this._btnDeleteCategoryValue_Click);
            // 
            // _btnEditCategoryValue
            // 
            this._btnEditCategoryValue.Enabled = false;
            this._btnEditCategoryValue.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.edit_entrance_in_conf_lib;
            this._btnEditCategoryValue.Name = "_btnEditCategoryValue";
            this._btnEditCategoryValue.Text = "Edit selected Value in Category";
            this._btnEditCategoryValue.Tooltip = "Edit selected Value in Category";
            this._btnEditCategoryValue.Click += new System.EventHandler(this._btnEditCategoryValue_Click);
            // 
            // _btnImport
            // 
            this._btnImport.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.Import;
            this._btnImport.Name = "_btnImport";
            this._btnImport.Text = "Import Category Values";
            this._btnImport.Tooltip = "Import Category Values";
            this._btnImport.Click += new System.EventHandler(this._btnImport_Click);
            // 
            // _btnCopyToClipboard
            // 
            this._btnCopyToClipboard.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.CopyToClipboard;
            this._btnCopyToClipboard.Name = "_btnCopyToClipboard";
            this._btnCopyToClipboard.Text = "Copies the items to clipboard";
            this._btnCopyToClipboard.Tooltip = "Copies the items to clipboard";
            this._btnCopyToClipboard.Click += new System.EventHandler(this._btnCopyToClipboard_Click);
            // 
            // _btnTransferFromSRM
            // 
            this._btnTransferFromSRM.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.Configuration_from_Device;
            this._btnTransferFromSRM.Name = "_btnTransferFromSRM";
            this._btnTransferFromSRM.Text = "Transfer From SRM";
            this._btnTransferFromSRM.Tooltip = "Transfer From SRM";
            this._btnTransferFromSRM.Click += new System.EventHandler(this._btnTransferFromSRM_Click);
            // 
            // _btnTransferToSRM
            // 
            this._btnTransferToSRM.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.Configuration_from_PC;
            this._btnTransferToSRM.Name = "_btnTransferToSRM";
            this._btnTransferToSRM.Text = "Transfer to SRM";
            this._btnTransferToSRM.Tooltip = "Transfer to SRM";
            this._btnTransferToSRM.Click += new System.EventHandler(this._btnTransferToSRM_Click);
            // 
            // _btnResetlayout
            // 
            this._btnResetlayout.Image = Jalvanor.SRM3006.Configuration.Properties.Resources.rearange_part;
            this._btnResetlayout.Name = "_btnResetlayout";
            this._btnResetlayout.Text = "Activate Options";
            this._btnResetlayout.Tooltip = "Activate Options";
            this._btnResetlayout.Click += new System.EventHandler(this._btnResetlayout_Click);
            // 
            // ConfigurationMainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._configurationMainView);
            this.Controls.Add(this._configurationToolbar);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "ConfigurationMainView";
            this.Size = new System.Drawing.Size(1177, 527);
            ((System.ComponentModel.ISupportInitialize)(this._configurationToolbar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ConfigurationDockingManager _configurationMainView;
        private DevComponents.DotNetBar.Bar _configurationToolbar;
        private DevComponents.DotNetBar.ItemContainer _selectionSection;
        private DevComponents.DotNetBar.ItemContainer _selectionLabel;
        private DevComponents.DotNetBar.LabelItem _lblSelectionLabel;
        private DevComponents.DotNetBar.ItemContainer _selectionContainer;
        private DevComponents.DotNetBar.ButtonItem _btnSelect;
        private DevComponents.DotNetBar.LabelItem _lblFirstDelimiter;
        private DevComponents.DotNetBar.ButtonItem _btnSelectAll;
        private DevComponents.DotNetBar.ItemContainer _editLibraryConfigurationSection;
        private DevComponents.DotNetBar.ItemContainer _editLabel;
        private DevComponents.DotNetBar.LabelItem _lblEditLabel;
        private DevComponents.DotNetBar.ItemContainer _editContainer;
        private DevComponents.DotNetBar.ButtonItem _btnEditCut;
        private DevComponents.DotNetBar.ButtonItem _btnEditCopy;
        private DevComponents.DotNetBar.LabelItem _lblSecondDelimiter;
        private DevComponents.DotNetBar.ItemContainer _editCategorySection;
        private DevComponents.DotNetBar.ItemContainer _categoryLabel;
        private DevComponents.DotNetBar.LabelItem _lblCategoryLabel;
        private DevComponents.DotNetBar.ItemContainer _categoryContainer;
        private DevComponents.DotNetBar.ButtonItem _btnAddCategoryValue;
        private DevComponents.DotNetBar.ButtonItem _btnDeleteCategoryValue;
        private DevComponents.DotNetBar.LabelItem _lblThirdDelimiter;
        private DevComponents.DotNetBar.ItemContainer _importSection;
        private DevComponents.DotNetBar.ItemContainer _importLabel;
        private DevComponents.DotNetBar.ItemContainer _importContainer;
        private DevComponents.DotNetBar.ButtonItem _btnImport;
        private DevComponents.DotNetBar.ButtonItem _btnEditPaste;
        private DevComponents.DotNetBar.ButtonItem _btnEditCategoryValue;
        private DevComponents.DotNetBar.LabelItem _lblForthDelemiter;
        private DevComponents.DotNetBar.ItemContainer _communicationSection;
        private DevComponents.DotNetBar.ItemContainer _communicationLabel;
        private DevComponents.DotNetBar.LabelItem _lblCommunicationLabel;
        private DevComponents.DotNetBar.ItemContainer _communicationContainer;
        private DevComponents.DotNetBar.ButtonItem _btnTransferFromSRM;
        private DevComponents.DotNetBar.ButtonItem _btnTransferToSRM;
        private DevComponents.DotNetBar.LabelItem _lblFifthDelimiter;
        private DevComponents.DotNetBar.LabelItem _lblImportExport;
        private DevComponents.DotNetBar.ButtonItem _btnCopyToClipboard;
        private DevComponents.DotNetBar.ButtonItem _btnAddNewItem;
        private DevComponents.DotNetBar.ButtonItem _btnDeleteItem;
        private DevComponents.DotNetBar.ComboBoxItem _cbAvailableComInterfaces;
        private DevComponents.DotNetBar.ButtonItem _btnCreateNewUserStandard;
        private DevComponents.DotNetBar.ItemContainer itemContainerResetLayout;
        private DevComponents.DotNetBar.ItemContainer itemContainerResetLayoutLabel;
        private DevComponents.DotNetBar.LabelItem _lblResetLayout;
        private DevComponents.DotNetBar.ItemContainer itemContainerResetLayoutButton;
        private DevComponents.DotNetBar.ButtonItem _btnResetlayout;
        private DevComponents.DotNetBar.ButtonItem _btnCopyLibToConvEtViceVersa;
    }
}
