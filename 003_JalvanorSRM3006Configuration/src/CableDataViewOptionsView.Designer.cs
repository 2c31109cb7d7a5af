namespace Jalvanor.SRM3006.Configuration {
    partial class CableDataViewOptionsView {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent() {
            this._errorText = new System.Windows.Forms.Label();
            this._mainPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.SuspendLayout();
            // 
            // _errorText
            // 
            this._errorText.AutoSize = true;
            this._errorText.Location = new System.Drawing.Point(24, 23);
            this._errorText.Name = "_errorText";
            this._errorText.Size = new System.Drawing.Size(49, 13);
            this._errorText.TabIndex = 0;
            this._errorText.Text = "errorText";
            // 
            // _mainPanelEx
            // 
            this._mainPanelEx.AutoScroll = true;
            this._mainPanelEx.CanvasColor = System.Drawing.Color.Transparent;
            this._mainPanelEx.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this._mainPanelEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainPanelEx.Location = new System.Drawing.Point(0, 0);
            this._mainPanelEx.Name = "_mainPanelEx";
            this._mainPanelEx.Size = new System.Drawing.Size(265, 116);
            this._mainPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainPanelEx.Style.BackColor1.Alpha = 0;
            this._mainPanelEx.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainPanelEx.Style.BackColor2.Alpha = 0;
            this._mainPanelEx.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._mainPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._mainPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainPanelEx.Style.GradientAngle = 90;
            this._mainPanelEx.TabIndex = 1;
            // 
            // CableDataViewOptionsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this._mainPanelEx);
            this.Controls.Add(this._errorText);
            this.Name = "CableDataViewOptionsView";
            this.Size = new System.Drawing.Size(265, 116);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label _errorText;
        private DevComponents.DotNetBar.PanelEx _mainPanelEx;
    }
}
