using Microsoft.Practices.CompositeUI.WinForms;

namespace Jalvanor.SRM3006.AddOns
{
    partial class MainAddOnsWorkspace
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (_presenter!=null && _presenter.WorkItem!=null)
                    _presenter.WorkItem.Items.Remove(this);

                if (_presenter != null)
                    _presenter.Dispose();

                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainAddOnsWorkspace));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this._mainAddOnWorkspace = new Microsoft.Practices.CompositeUI.WinForms.TabWorkspace();
            this._lblSecondDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._lblFirstDelimiter = new DevComponents.DotNetBar.LabelItem();
            this._extrasCommunicationSection = new DevComponents.DotNetBar.ItemContainer();
            this._extrasCommunicationContainer = new DevComponents.DotNetBar.ItemContainer();
            this._cbAvailableComInterfaces = new DevComponents.DotNetBar.ComboBoxItem();
            this._extrasCommunicationSectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblExtrasCommunicationSectionLabel = new DevComponents.DotNetBar.LabelItem();
            this._extrasToolbar = new DevComponents.DotNetBar.Bar();
            this._extrasSettingsSection = new DevComponents.DotNetBar.ItemContainer();
            this._extrasSettingSectionLabel = new DevComponents.DotNetBar.ItemContainer();
            this._lblExtrasSettingsSectionLabel = new DevComponents.DotNetBar.LabelItem();
            this._extrasSettingsContainer = new DevComponents.DotNetBar.ItemContainer();
            this._btnSettings = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this._extrasToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(282, 271);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(317, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Ich bin der Add On Workspace wenn ich mal groß bin";
            // 
            // _mainAddOnWorkspace
            // 
            this._mainAddOnWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainAddOnWorkspace.Location = new System.Drawing.Point(0, 56);
            this._mainAddOnWorkspace.Name = "_mainAddOnWorkspace";
            this._mainAddOnWorkspace.SelectedIndex = 0;
            this._mainAddOnWorkspace.Size = new System.Drawing.Size(917, 526);
            this._mainAddOnWorkspace.TabIndex = 5;
            this._mainAddOnWorkspace.Text = "deckWorkspace1";
            // 
            // _lblSecondDelimiter
            // 
            this._lblSecondDelimiter.BeginGroup = true;
            this._lblSecondDelimiter.Name = "_lblSecondDelimiter";
            this._lblSecondDelimiter.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._lblFirstDelimiter});
            // 
            // _lblFirstDelimiter
            // 
            this._lblFirstDelimiter.BeginGroup = true;
            this._lblFirstDelimiter.Name = "_lblFirstDelimiter";
            this._lblFirstDelimiter.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasCommunicationSection});
            // 
            // _extrasCommunicationSection
            // 
            this._extrasCommunicationSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._extrasCommunicationSection.Name = "_extrasCommunicationSection";
            this._extrasCommunicationSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasCommunicationSectionLabel,
            this._extrasCommunicationContainer});
            // 
            // _extrasCommunicationContainer
            // 
            this._extrasCommunicationContainer.Name = "_extrasCommunicationContainer";
            this._extrasCommunicationContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._cbAvailableComInterfaces});
            // 
            // _cbAvailableComInterfaces
            // 
            this._cbAvailableComInterfaces.Caption = "comboBoxItem1";
            this._cbAvailableComInterfaces.ComboWidth = 100;
            this._cbAvailableComInterfaces.DropDownHeight = 106;
            this._cbAvailableComInterfaces.Name = "_cbAvailableComInterfaces";
            // 
            // _extrasCommunicationSectionLabel
            // 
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
            this._lblExtrasCommunicationSectionLabel.Text = "Communication";
            this._lblExtrasCommunicationSectionLabel.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // _extrasToolbar
            // 
            this._extrasToolbar.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this._extrasToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this._extrasToolbar.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this._extrasToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasSettingsSection});
            this._extrasToolbar.Location = new System.Drawing.Point(0, 0);
            this._extrasToolbar.MinimumSize = new System.Drawing.Size(0, 55);
            this._extrasToolbar.Name = "_extrasToolbar";
            this._extrasToolbar.Size = new System.Drawing.Size(917, 56);
            this._extrasToolbar.Stretch = true;
            this._extrasToolbar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._extrasToolbar.TabIndex = 6;
            this._extrasToolbar.TabStop = false;
            this._extrasToolbar.Text = "bar1";
            // 
            // _extrasSettingsSection
            // 
            this._extrasSettingsSection.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this._extrasSettingsSection.Name = "_extrasSettingsSection";
            this._extrasSettingsSection.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._extrasSettingSectionLabel,
            this._extrasSettingsContainer});
            this._extrasSettingsSection.Visible = false;
            // 
            // _extrasSettingSectionLabel
            // 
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
            this._lblExtrasSettingsSectionLabel.Text = "Settings";
            // 
            // _extrasSettingsContainer
            // 
            this._extrasSettingsContainer.Name = "_extrasSettingsContainer";
            this._extrasSettingsContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._btnSettings});
            // 
            // _btnSettings
            // 
            this._btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("_btnSettings.Image")));
            this._btnSettings.Name = "_btnSettings";
            this._btnSettings.Text = "Settings";
            this._btnSettings.Tooltip = "Settings";
            this._btnSettings.Visible = false;
            // 
            // MainAddOnsWorkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._mainAddOnWorkspace);
            this.Controls.Add(this._extrasToolbar);
            this.Controls.Add(this.labelX1);
            this.Name = "MainAddOnsWorkspace";
            this.Size = new System.Drawing.Size(917, 582);
            ((System.ComponentModel.ISupportInitialize)(this._extrasToolbar)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private TabWorkspace _mainAddOnWorkspace;
        private DevComponents.DotNetBar.LabelItem _lblSecondDelimiter;
        private DevComponents.DotNetBar.LabelItem _lblFirstDelimiter;
        private DevComponents.DotNetBar.ItemContainer _extrasCommunicationSection;
        private DevComponents.DotNetBar.ItemContainer _extrasCommunicationSectionLabel;
        private DevComponents.DotNetBar.LabelItem _lblExtrasCommunicationSectionLabel;
        private DevComponents.DotNetBar.ItemContainer _extrasCommunicationContainer;
        private DevComponents.DotNetBar.ComboBoxItem _cbAvailableComInterfaces;
        private DevComponents.DotNetBar.Bar _extrasToolbar;
        private DevComponents.DotNetBar.ItemContainer _extrasSettingsSection;
        private DevComponents.DotNetBar.ItemContainer _extrasSettingSectionLabel;
        private DevComponents.DotNetBar.LabelItem _lblExtrasSettingsSectionLabel;
        private DevComponents.DotNetBar.ItemContainer _extrasSettingsContainer;
        private DevComponents.DotNetBar.ButtonItem _btnSettings;
    }
}
