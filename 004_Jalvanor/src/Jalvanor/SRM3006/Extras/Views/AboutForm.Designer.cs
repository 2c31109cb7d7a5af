namespace Jalvanor.SRM3006.Extras.Views
{
    partial class AboutForm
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
            this._lblProductName = new DevComponents.DotNetBar.LabelX();
            this._lblVersion = new DevComponents.DotNetBar.LabelX();
            this._btnClose = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // _lblProductName
            // 
            this._lblProductName.BackColor = System.Drawing.Color.Transparent;
            this._lblProductName.BackgroundStyle.Class = "";
            this._lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblProductName.Location = new System.Drawing.Point(12, 12);
            this._lblProductName.Name = "_lblProductName";
            this._lblProductName.Size = new System.Drawing.Size(300, 23);
            this._lblProductName.TabIndex = 0;
            // 
            // _lblVersion
            // 
            this._lblVersion.BackColor = System.Drawing.Color.Transparent;
            this._lblVersion.BackgroundStyle.Class = "";
            this._lblVersion.Location = new System.Drawing.Point(12, 41);
            this._lblVersion.Name = "_lblVersion";
            this._lblVersion.Size = new System.Drawing.Size(300, 23);
            this._lblVersion.TabIndex = 1;
            // 
            // _btnClose
            // 
            this._btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Location = new System.Drawing.Point(237, 80);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 2;
            this._btnClose.Text = "Close";
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(324, 115);
            this.Controls.Add(this._lblProductName);
            this.Controls.Add(this._lblVersion);
            this.Controls.Add(this._btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutForm";
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.LabelX _lblProductName;
        private DevComponents.DotNetBar.LabelX _lblVersion;
        private DevComponents.DotNetBar.ButtonX _btnClose;
    }
}
