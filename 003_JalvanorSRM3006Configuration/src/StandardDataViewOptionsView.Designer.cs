namespace Jalvanor.SRM3006.Configuration
{
    partial class StandardDataViewOptionsView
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
            if (disposing)
            {
                if (_presenter != null && _presenter.WorkItem != null)
                {
                    _presenter.WorkItem.Items.Remove(this);
                }

                if (_presenter != null)
                {
                    _presenter.Dispose();
                }

                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._errorText = new System.Windows.Forms.Label();
            this._mainPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.SuspendLayout();
            // 
            // _errorText
            // 
            this._errorText.AutoSize = true;
            this._errorText.Location = new System.Drawing.Point(16, 16);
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
            this._mainPanelEx.Size = new System.Drawing.Size(292, 250);
            this._mainPanelEx.Style.Alignment = System.Drawing.StringAlignment.Center;
            this._mainPanelEx.Style.BackColor1.Alpha = ((byte)(0));
            this._mainPanelEx.Style.BackColor1.Color = System.Drawing.Color.Transparent;
            this._mainPanelEx.Style.BackColor2.Alpha = ((byte)(0));
            this._mainPanelEx.Style.BackColor2.Color = System.Drawing.Color.Transparent;
            this._mainPanelEx.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this._mainPanelEx.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this._mainPanelEx.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this._mainPanelEx.Style.GradientAngle = 90;
            this._mainPanelEx.TabIndex = 1;
            // 
            // StandardDataViewOptionsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._mainPanelEx);
            this.Controls.Add(this._errorText);
            this.Name = "StandardDataViewOptionsView";
            this.Size = new System.Drawing.Size(292, 250);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        System.Windows.Forms.Label _errorText;

        DevComponents.DotNetBar.PanelEx _mainPanelEx;
    }
}
