namespace Jalvanor.SRM3006.Configuration
{
    partial class AntennaGraphView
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
            // AntennaGraphView
            // 
            this.Name = "AntennaGraphView";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
