namespace Jalvanor.SRM3006.Configuration
{
    partial class ExternalDeviceGraphView
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.line2 = new Steema.TeeChart.Styles.Line();
            this.SuspendLayout();
            // 
            // tChart1
            // 
            this.tChart1.Axes.Left.Title.Caption = "Attenuation";
            this.tChart1.Series.Add(this.line2);
            // 
            // line2
            // 
            this.line2.Color = System.Drawing.Color.Blue;
            this.line2.Pointer.Visible = true;
            this.line2.Title = "line2";
            // 
            // ExternalDeviceGraphView
            // 
            this.Name = "ExternalDeviceGraphView";
            this.ResumeLayout(false);
        }

        #endregion

        private Steema.TeeChart.Styles.Line line2;
    }
}
