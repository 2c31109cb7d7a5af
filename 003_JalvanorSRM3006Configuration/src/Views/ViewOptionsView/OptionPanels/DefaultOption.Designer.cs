namespace Jalvanor.SRM3006.Configuration.Views.ViewOptionsView.OptionPanels
{
    partial class DefaultOption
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.expandablePanel1 = new DevComponents.DotNetBar.ExpandablePanel();
            this.resetSettingsButton = new DevComponents.DotNetBar.ButtonX();
            this.expandablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // expandablePanel1
            // 
            this.expandablePanel1.Controls.Add(this.resetSettingsButton);
            this.expandablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandablePanel1.Location = new System.Drawing.Point(0, 0);
            this.expandablePanel1.Name = "expandablePanel1";
            this.expandablePanel1.Size = new System.Drawing.Size(260, 60);
            this.expandablePanel1.TabIndex = 0;
            this.expandablePanel1.TitleText = "Default";
            // 
            // resetSettingsButton
            // 
            this.resetSettingsButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.resetSettingsButton.Location = new System.Drawing.Point(6, 30);
            this.resetSettingsButton.Margin = new System.Windows.Forms.Padding(6);
            this.resetSettingsButton.Name = "resetSettingsButton";
            this.resetSettingsButton.Size = new System.Drawing.Size(160, 23);
            this.resetSettingsButton.TabIndex = 0;
            this.resetSettingsButton.Text = "Reset";
            // 
            // DefaultOption
            // 
            this.Controls.Add(this.expandablePanel1);
            this.Name = "DefaultOption";
            this.Size = new System.Drawing.Size(260, 60);
            this.expandablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// The expandable frame of the panel.
        /// </summary>
        public DevComponents.DotNetBar.ExpandablePanel expandablePanel1;

        /// <summary>
        /// Restores the default view options.
        /// </summary>
        public DevComponents.DotNetBar.ButtonX resetSettingsButton;
    }
}
