namespace SRMUserControls
{
    partial class SavePathPanelView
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

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this._savePathPanel = new DevComponents.DotNetBar.ExpandablePanel();
            this._savePathLabel = new DevComponents.DotNetBar.LabelX();
            this._savePathPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _savePathPanel
            // 
            this._savePathPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this._savePathPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._savePathPanel.Controls.Add(this._savePathLabel);
            this._savePathPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._savePathPanel.Location = new System.Drawing.Point(0, 0);
            this._savePathPanel.Name = "_savePathPanel";
            this._savePathPanel.Size = new System.Drawing.Size(300, 48);
            this._savePathPanel.TabIndex = 0;
            this._savePathPanel.TitleHeight = 20;
            this._savePathPanel.TitleText = "Title Bar";
            // 
            // _savePathLabel
            // 
            this._savePathLabel.BackColor = System.Drawing.Color.Transparent;
            this._savePathLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._savePathLabel.Location = new System.Drawing.Point(0, 20);
            this._savePathLabel.Name = "_savePathLabel";
            this._savePathLabel.Size = new System.Drawing.Size(300, 28);
            this._savePathLabel.TabIndex = 1;
            this._savePathLabel.Text = "labelX1";
            // 
            // SavePathPanelView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._savePathPanel);
            this.Name = "SavePathPanelView";
            this.Size = new System.Drawing.Size(300, 48);
            this._savePathPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The expandable panel; the list views follow and set its Expanded state.
        /// </summary>
        public DevComponents.DotNetBar.ExpandablePanel _savePathPanel;
        private DevComponents.DotNetBar.LabelX _savePathLabel;
    }
}
