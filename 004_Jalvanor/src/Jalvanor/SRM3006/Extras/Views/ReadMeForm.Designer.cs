namespace Jalvanor.SRM3006.Extras.Views
{
    partial class ReadMeForm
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
            this._tbText = new System.Windows.Forms.TextBox();
            this._btnClose = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // _tbText
            // 
            this._tbText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._tbText.BackColor = System.Drawing.SystemColors.Window;
            this._tbText.Location = new System.Drawing.Point(12, 12);
            this._tbText.Multiline = true;
            this._tbText.Name = "_tbText";
            this._tbText.ReadOnly = true;
            this._tbText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._tbText.Size = new System.Drawing.Size(560, 380);
            this._tbText.TabIndex = 0;
            this._tbText.WordWrap = false;
            // 
            // _btnClose
            // 
            this._btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnClose.Location = new System.Drawing.Point(497, 402);
            this._btnClose.Name = "_btnClose";
            this._btnClose.Size = new System.Drawing.Size(75, 23);
            this._btnClose.TabIndex = 1;
            this._btnClose.Text = "Close";
            this._btnClose.Click += new System.EventHandler(this._btnClose_Click);
            // 
            // ReadMeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnClose;
            this.ClientSize = new System.Drawing.Size(584, 437);
            this.Controls.Add(this._tbText);
            this.Controls.Add(this._btnClose);
            this.MinimizeBox = false;
            this.Name = "ReadMeForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ReadMeForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.TextBox _tbText;
        private DevComponents.DotNetBar.ButtonX _btnClose;
    }
}
