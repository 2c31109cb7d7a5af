namespace Jalvanor.SRM3006.Configuration
{
    partial class CableGraphView
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tChart1
            // 
            this.tChart1.Axes.Left.Title.Caption = "Attenuation";
            // 
            // CableGraphView
            // 
            this.Name = "CableGraphView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
