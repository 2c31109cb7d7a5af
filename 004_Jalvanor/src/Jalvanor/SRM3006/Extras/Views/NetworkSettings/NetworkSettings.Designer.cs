namespace Jalvanor.SRM3006.Extras.Views.NetworkSettings
{
    partial class NetworkSettings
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
            this._networkConfiguration = new SELNONO_NetworkConfiguration.NetworkConfigurationCntr();
            this._btnClose = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // _networkConfiguration
            // 
            this._networkConfiguration.Location = new System.Drawing.Point(10, 10);
            this._networkConfiguration.Name = "_networkConfiguration";
            this._networkConfiguration.TabIndex = 0;
            this._networkConfiguration.Click_GetFromDevice += new System.EventHandler(this.NetworkConfiguration_Click_GetFromDevice);
            this._networkConfiguration.Click_SetToDevice += new System.EventHandler(this.NetworkConfiguration_Click_SetToDevice);
            // 
            // _btnClose
            // 
            this._btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Location = new System.Drawing.Point(270, 452);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 1;
            this._btnClose.Text = "Close";
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // NetworkSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(355, 485);
            this.Controls.Add(this._networkConfiguration);
            this.Controls.Add(this._btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkSettings";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "NetworkSettings";
            this.ResumeLayout(false);

        }
        #endregion

        private SELNONO_NetworkConfiguration.NetworkConfigurationCntr _networkConfiguration;
        private DevComponents.DotNetBar.ButtonX _btnClose;
    }
}
