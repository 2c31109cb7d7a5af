namespace Jalvanor.SRM3006.Infrastructure.Interface
{
    partial class MessageBoxView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows-Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Jalvanor.SRM3006.Infrastructure.Interface.MessageBoxView));
            this._btnLeft = new DevComponents.DotNetBar.ButtonX();
            this._btnRight = new DevComponents.DotNetBar.ButtonX();
            this._btnCenter = new DevComponents.DotNetBar.ButtonX();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._labelMessage = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // _btnLeft
            this._btnLeft.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnLeft.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnLeft.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnLeft.Location = new System.Drawing.Point(102, 198);
            this._btnLeft.Name = "_btnLeft";
            this._btnLeft.Size = new System.Drawing.Size(75, 23);
            this._btnLeft.TabIndex = 2;
            this._btnLeft.Text = "Left";
            // _btnRight
            this._btnRight.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnRight.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnRight.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnRight.Location = new System.Drawing.Point(270, 198);
            this._btnRight.Name = "_btnRight";
            this._btnRight.Size = new System.Drawing.Size(75, 23);
            this._btnRight.TabIndex = 3;
            this._btnRight.Text = "Right";
            // _btnCenter
            this._btnCenter.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnCenter.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnCenter.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnCenter.Location = new System.Drawing.Point(186, 198);
            this._btnCenter.Name = "_btnCenter";
            this._btnCenter.Size = new System.Drawing.Size(75, 23);
            this._btnCenter.TabIndex = 4;
            this._btnCenter.Text = "Center";
            // pictureBox1
            this.pictureBox1.Location = new System.Drawing.Point(6, 20);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(6, 20, 3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(46, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            // _labelMessage
            this._labelMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this._labelMessage.Border.Class = "TextBoxBorder";
            this._labelMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._labelMessage.Location = new System.Drawing.Point(58, 3);
            this._labelMessage.MaximumSize = new System.Drawing.Size(700, 170);
            this._labelMessage.MinimumSize = new System.Drawing.Size(300, 170);
            this._labelMessage.Multiline = true;
            this._labelMessage.Name = "_labelMessage";
            this._labelMessage.ReadOnly = true;
            this._labelMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._labelMessage.Size = new System.Drawing.Size(383, 170);
            this._labelMessage.TabIndex = 7;
            this._labelMessage.TextChanged += new System.EventHandler(this._labelMessage_TextChanged);
            // tableLayoutPanel1
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this._labelMessage, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(444, 176);
            this.tableLayoutPanel1.TabIndex = 8;
            // checkBoxX1
            this.checkBoxX1.BackgroundStyle.Class = "";
            this.checkBoxX1.Location = new System.Drawing.Point(102, 233);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(243, 19);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 9;
            this.checkBoxX1.Text = " ";
            this.checkBoxX1.Visible = false;
            // MessageBoxView
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(444, 270);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxX1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this._btnCenter);
            this.Controls.Add(this._btnRight);
            this.Controls.Add(this._btnLeft);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(430, 278);
            this.Name = "MessageBoxView";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Info";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevComponents.DotNetBar.ButtonX _btnLeft;
        private DevComponents.DotNetBar.ButtonX _btnRight;
        private DevComponents.DotNetBar.ButtonX _btnCenter;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevComponents.DotNetBar.Controls.TextBoxX _labelMessage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
    }
}
