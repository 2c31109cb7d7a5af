namespace Jalvanor.SRM3006.Extras.Views
{
    partial class DefaultSettingsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._tabControl = new System.Windows.Forms.TabControl();
            this._tabCsvExport = new System.Windows.Forms.TabPage();
            this._csvExportSettings = new Jalvanor.SRM3006.Extras.DefaultSettings.CsvExportSettingsUserControl();
            this._tabDirectories = new System.Windows.Forms.TabPage();
            this._directoriesSettings = new Jalvanor.SRM3006.Extras.DefaultSettings.DirectoriesSettingsUserControl();
            this._btnOK = new DevComponents.DotNetBar.ButtonX();
            this._btnCancel = new DevComponents.DotNetBar.ButtonX();
            this._tabControl.SuspendLayout();
            this._tabCsvExport.SuspendLayout();
            this._tabDirectories.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tabControl
            // 
            this._tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tabControl.Controls.Add(this._tabCsvExport);
            this._tabControl.Controls.Add(this._tabDirectories);
            this._tabControl.Location = new System.Drawing.Point(12, 12);
            this._tabControl.Name = "_tabControl";
            this._tabControl.SelectedIndex = 0;
            this._tabControl.Size = new System.Drawing.Size(560, 360);
            this._tabControl.TabIndex = 0;
            // 
            // _tabCsvExport
            // 
            this._tabCsvExport.Controls.Add(this._csvExportSettings);
            this._tabCsvExport.Location = new System.Drawing.Point(4, 22);
            this._tabCsvExport.Name = "_tabCsvExport";
            this._tabCsvExport.Padding = new System.Windows.Forms.Padding(3);
            this._tabCsvExport.Size = new System.Drawing.Size(552, 334);
            this._tabCsvExport.TabIndex = 0;
            this._tabCsvExport.Text = "CSV export";
            this._tabCsvExport.UseVisualStyleBackColor = true;
            // 
            // _csvExportSettings
            // 
            this._csvExportSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this._csvExportSettings.Name = "_csvExportSettings";
            this._csvExportSettings.TabIndex = 0;
            // 
            // _tabDirectories
            // 
            this._tabDirectories.Controls.Add(this._directoriesSettings);
            this._tabDirectories.Location = new System.Drawing.Point(4, 22);
            this._tabDirectories.Name = "_tabDirectories";
            this._tabDirectories.Padding = new System.Windows.Forms.Padding(3);
            this._tabDirectories.Size = new System.Drawing.Size(552, 334);
            this._tabDirectories.TabIndex = 1;
            this._tabDirectories.Text = "Directories";
            this._tabDirectories.UseVisualStyleBackColor = true;
            // 
            // _directoriesSettings
            // 
            this._directoriesSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this._directoriesSettings.Name = "_directoriesSettings";
            this._directoriesSettings.TabIndex = 0;
            // 
            // _btnOK
            // 
            this._btnOK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnOK.Location = new System.Drawing.Point(416, 382);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 1;
            this._btnOK.Text = "OK";
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(497, 382);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            // 
            // DefaultSettingsForm
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 417);
            this.Controls.Add(this._tabControl);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DefaultSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "DefaultSettingsForm";
            this._tabControl.ResumeLayout(false);
            this._tabCsvExport.ResumeLayout(false);
            this._tabDirectories.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TabControl _tabControl;
        private System.Windows.Forms.TabPage _tabCsvExport;
        private Jalvanor.SRM3006.Extras.DefaultSettings.CsvExportSettingsUserControl _csvExportSettings;
        private System.Windows.Forms.TabPage _tabDirectories;
        private Jalvanor.SRM3006.Extras.DefaultSettings.DirectoriesSettingsUserControl _directoriesSettings;
        private DevComponents.DotNetBar.ButtonX _btnOK;
        private DevComponents.DotNetBar.ButtonX _btnCancel;
    }
}
