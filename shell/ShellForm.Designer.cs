namespace Jalvanor.SRM3006.Shell
{
    partial class ShellForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._mainToolbar = new DevComponents.DotNetBar.Bar();
            this._newItem = new DevComponents.DotNetBar.ButtonItem();
            this._openItem = new DevComponents.DotNetBar.ButtonItem();
            this._saveItem = new DevComponents.DotNetBar.ButtonItem();
            this._saveAsItem = new DevComponents.DotNetBar.ButtonItem();
            this._settingsItem = new DevComponents.DotNetBar.ButtonItem();
            this._loginItem = new DevComponents.DotNetBar.ButtonItem();
            this._layoutWorkspace = new Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace();
            this._statusStrip = new System.Windows.Forms.StatusStrip();
            this._statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._progressLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this._progressBar = new System.Windows.Forms.ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this._mainToolbar)).BeginInit();
            this._statusStrip.SuspendLayout();
            this.SuspendLayout();
            // _mainToolbar
            this._mainToolbar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this._mainToolbar.Dock = System.Windows.Forms.DockStyle.Top;
            this._mainToolbar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this._newItem,
            this._openItem,
            this._saveItem,
            this._saveAsItem});
            this._mainToolbar.Location = new System.Drawing.Point(0, 0);
            this._mainToolbar.Name = "_mainToolbar";
            this._mainToolbar.Size = new System.Drawing.Size(1016, 34);
            this._mainToolbar.Stretch = true;
            this._mainToolbar.TabIndex = 0;
            // _newItem
            this._newItem.ForeColor = System.Drawing.Color.White;
            this._newItem.Name = "MainToolbarNewItemX";
            this._newItem.Text = "New";
            // _openItem
            this._openItem.ForeColor = System.Drawing.Color.White;
            this._openItem.Name = "MainToolbarOpenItemX";
            this._openItem.Text = "Open";
            // _saveItem
            this._saveItem.ForeColor = System.Drawing.Color.White;
            this._saveItem.Name = "MainToolbarSaveItemX";
            this._saveItem.Text = "Save";
            // _saveAsItem
            this._saveAsItem.ForeColor = System.Drawing.Color.White;
            this._saveAsItem.Name = "MainToolbarSaveAsItemX";
            this._saveAsItem.Text = "Save as";
            // _settingsItem
            this._settingsItem.BeginGroup = true;
            this._settingsItem.ForeColor = System.Drawing.Color.White;
            this._settingsItem.Name = "_settingsItem";
            this._settingsItem.Text = "Settings";
            this._settingsItem.Click += new System.EventHandler(this._settingsItem_Click);
            // _loginItem
            this._loginItem.ForeColor = System.Drawing.Color.White;
            this._loginItem.Name = "_loginItem";
            this._loginItem.Text = "Login";
            this._loginItem.Click += new System.EventHandler(this._loginItem_Click);
            // _layoutWorkspace
            this._layoutWorkspace.Dock = System.Windows.Forms.DockStyle.Fill;
            this._layoutWorkspace.Location = new System.Drawing.Point(0, 34);
            this._layoutWorkspace.Name = "LayoutWorkspace";
            this._layoutWorkspace.Size = new System.Drawing.Size(1016, 678);
            this._layoutWorkspace.TabIndex = 1;
            // _statusStrip
            this._statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._statusLabel,
            this._progressLabel,
            this._progressBar});
            this._statusStrip.Location = new System.Drawing.Point(0, 712);
            this._statusStrip.Name = "_statusStrip";
            this._statusStrip.ShowItemToolTips = true;
            this._statusStrip.Size = new System.Drawing.Size(1016, 22);
            this._statusStrip.TabIndex = 2;
            // _statusLabel
            this._statusLabel.Name = "_statusLabel";
            this._statusLabel.Spring = true;
            this._statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // _progressLabel
            this._progressLabel.Name = "_progressLabel";
            // _progressBar
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(200, 16);
            // ShellForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1016, 734);
            this.Controls.Add(this._layoutWorkspace);
            this.Controls.Add(this._mainToolbar);
            this.Controls.Add(this._statusStrip);
            this.Name = "ShellForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ShellForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ShellForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this._mainToolbar)).EndInit();
            this._statusStrip.ResumeLayout(false);
            this._statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.Bar _mainToolbar;
        private DevComponents.DotNetBar.ButtonItem _newItem;
        private DevComponents.DotNetBar.ButtonItem _openItem;
        private DevComponents.DotNetBar.ButtonItem _saveItem;
        private DevComponents.DotNetBar.ButtonItem _saveAsItem;
        private DevComponents.DotNetBar.ButtonItem _settingsItem;
        private DevComponents.DotNetBar.ButtonItem _loginItem;
        private Microsoft.Practices.CompositeUI.WinForms.DeckWorkspace _layoutWorkspace;
        private System.Windows.Forms.StatusStrip _statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel _statusLabel;
        private System.Windows.Forms.ToolStripStatusLabel _progressLabel;
        private System.Windows.Forms.ToolStripProgressBar _progressBar;
    }
}
