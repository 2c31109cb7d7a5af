namespace Jalvanor.SRM3006.Infrastructure.Library.UI
{
    partial class PasswordMessageBox
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.ButtonX _btnAccept;
        private DevComponents.DotNetBar.ButtonX _btnCancel;
        private DevComponents.DotNetBar.LabelX _lblPassword;
        private DevComponents.DotNetBar.Controls.TextBoxX _tbPassword;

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
            this._btnAccept = new DevComponents.DotNetBar.ButtonX();
            this._btnCancel = new DevComponents.DotNetBar.ButtonX();
            this._lblPassword = new DevComponents.DotNetBar.LabelX();
            this._tbPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SuspendLayout();
            // 
            // _btnAccept
            // 
            this._btnAccept.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnAccept.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnAccept.Location = new System.Drawing.Point(12, 64);
            this._btnAccept.Name = "_btnAccept";
            this._btnAccept.Size = new System.Drawing.Size(75, 23);
            this._btnAccept.TabIndex = 1;
            this._btnAccept.Text = "Accept";
            // 
            // _btnCancel
            // 
            this._btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(117, 64);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "Cancel";
            // 
            // _lblPassword
            // 
            this._lblPassword.Location = new System.Drawing.Point(12, 9);
            this._lblPassword.Name = "_lblPassword";
            this._lblPassword.Size = new System.Drawing.Size(180, 20);
            this._lblPassword.TabIndex = 3;
            this._lblPassword.Text = "Password:";
            // 
            // _tbPassword
            // 
            this._tbPassword.Border.Class = "TextBoxBorder";
            this._tbPassword.Location = new System.Drawing.Point(12, 32);
            this._tbPassword.Name = "_tbPassword";
            this._tbPassword.Size = new System.Drawing.Size(180, 20);
            this._tbPassword.TabIndex = 0;
            this._tbPassword.UseSystemPasswordChar = true;
            // 
            // PasswordMessageBox
            // 
            this.AcceptButton = this._btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Jalvanor.SRM3006.Infrastructure.Interface.Constants.Globals.ControlBackgroundColor;
            this.CancelButton = this._btnCancel;
            // The border style is set before the client size: Mono keeps the outer size when the
            // border changes, which would cut the buttons off at the bottom.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.ClientSize = new System.Drawing.Size(204, 99);
            this.ControlBox = false;
            this.Controls.Add(this._tbPassword);
            this.Controls.Add(this._lblPassword);
            this.Controls.Add(this._btnAccept);
            this.Controls.Add(this._btnCancel);
            this.Name = "PasswordMessageBox";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Password";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
