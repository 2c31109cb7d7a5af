namespace Jalvanor.SRM3006.Configuration
{
    partial class CalibrationGraphViewBase<TView, TItem, TSettings, TFactorUnit>
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.errorText = new System.Windows.Forms.Label();
            this._mainPanel = new DevComponents.DotNetBar.PanelEx();
            this.tChart1 = new Steema.TeeChart.TChart();
            this.line1 = new Steema.TeeChart.Styles.Line();
            this._mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorText
            // 
            this.errorText.AutoSize = true;
            this.errorText.Location = new System.Drawing.Point(182, 65);
            this.errorText.Name = "errorText";
            this.errorText.Size = new System.Drawing.Size(50, 13);
            this.errorText.TabIndex = 0;
            this.errorText.Text = "ErrorText";
            // 
            // tChart1
            // 
            this.tChart1.Aspect.View3D = false;
            this.tChart1.Axes.Bottom.Labels.Style = Steema.TeeChart.AxisLabelStyle.Value;
            this.tChart1.Axes.Bottom.Labels.ValueFormat = "0.0E0";
            this.tChart1.Axes.Bottom.Logarithmic = true;
            this.tChart1.Axes.Bottom.MaximumOffset = 4;
            this.tChart1.Axes.Bottom.MinimumOffset = 4;
            this.tChart1.Axes.Bottom.Title.Caption = "Frequency";
            this.tChart1.Axes.Left.MaximumOffset = 4;
            this.tChart1.Axes.Left.MinimumOffset = 4;
            this.tChart1.Axes.Left.Title.Caption = "Factor";
            this.tChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tChart1.Header.Text = "";
            this.tChart1.Legend.Visible = false;
            this.tChart1.Location = new System.Drawing.Point(0, 0);
            this.tChart1.Name = "tChart1";
            this.tChart1.Panel.MarginBottom = ((double)(15));
            this.tChart1.Panel.MarginLeft = ((double)(20));
            this.tChart1.Panel.MarginRight = ((double)(30));
            this.tChart1.Panel.MarginTop = ((double)(10));
            this.tChart1.Panel.MarginUnits = Steema.TeeChart.PanelMarginUnits.Pixels;
            this.tChart1.Panning.Allow = Steema.TeeChart.ScrollModes.None;
            this.tChart1.Series.Add(this.line1);
            this.tChart1.Size = new System.Drawing.Size(262, 351);
            this.tChart1.TabIndex = 0;
            this.tChart1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tChart1_KeyPress);
            // 
            // line1
            // 
            this.line1.Color = System.Drawing.Color.Red;
            this.line1.Pointer.Visible = true;
            this.line1.Title = "line1";
            // 
            // _mainPanel
            // 
            this._mainPanel.CanvasColor = System.Drawing.SystemColors.Control;
            this._mainPanel.Controls.Add(this.tChart1);
            this._mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._mainPanel.Location = new System.Drawing.Point(0, 0);
            this._mainPanel.Name = "_mainPanel";
            this._mainPanel.Size = new System.Drawing.Size(262, 351);
            this._mainPanel.TabIndex = 1;
            // 
            // CalibrationGraphViewBase
            // 
            this.Controls.Add(this._mainPanel);
            this.Controls.Add(this.errorText);
            this.Name = "CalibrationGraphViewBase";
            this.Size = new System.Drawing.Size(262, 351);
            this._mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label errorText;
        private DevComponents.DotNetBar.PanelEx _mainPanel;
        protected Steema.TeeChart.TChart tChart1;
        protected Steema.TeeChart.Styles.Line line1;
    }
}
