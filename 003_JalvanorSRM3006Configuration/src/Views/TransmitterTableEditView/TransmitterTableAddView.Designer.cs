namespace Jalvanor.SRM3006.Configuration.Views.TransmitterTableEditView
{
    partial class TransmitterTableAddView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblCenterFrequency = new System.Windows.Forms.Label();
            this.cbCenterFrequencyUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbCenterFrequencyValue = new System.Windows.Forms.TextBox();
            this.tbTransmitterNameValue = new System.Windows.Forms.TextBox();
            this.lblTransmitterName = new System.Windows.Forms.Label();
            this.lblCBW = new System.Windows.Forms.Label();
            this.cbAvailableCbw = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(6, 128);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(398, 34);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.AutoSize = true;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Location = new System.Drawing.Point(182, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(51, 23);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.AutoSize = true;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(320, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "btnClose";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.AutoSize = true;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(239, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "btnEdit";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 138F));
            this.tableLayoutPanel1.Controls.Add(this.lblCenterFrequency, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbCenterFrequencyUnit, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbCenterFrequencyValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbTransmitterNameValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTransmitterName, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblCBW, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbAvailableCbw, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(6, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(398, 89);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblCenterFrequency
            // 
            this.lblCenterFrequency.AutoSize = true;
            this.lblCenterFrequency.Location = new System.Drawing.Point(3, 10);
            this.lblCenterFrequency.Name = "lblCenterFrequency";
            this.lblCenterFrequency.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblCenterFrequency.Size = new System.Drawing.Size(87, 18);
            this.lblCenterFrequency.TabIndex = 12;
            this.lblCenterFrequency.Text = "center frequency";
            // 
            // cbCenterFrequencyUnit
            // 
            this.cbCenterFrequencyUnit.DisplayMember = "Text";
            this.cbCenterFrequencyUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbCenterFrequencyUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCenterFrequencyUnit.FocusCuesEnabled = false;
            this.cbCenterFrequencyUnit.FormattingEnabled = true;
            this.cbCenterFrequencyUnit.Location = new System.Drawing.Point(263, 13);
            this.cbCenterFrequencyUnit.Name = "cbCenterFrequencyUnit";
            this.cbCenterFrequencyUnit.Size = new System.Drawing.Size(78, 21);
            this.cbCenterFrequencyUnit.TabIndex = 1;
            // 
            // tbCenterFrequencyValue
            // 
            this.tbCenterFrequencyValue.Location = new System.Drawing.Point(96, 13);
            this.tbCenterFrequencyValue.Name = "tbCenterFrequencyValue";
            this.tbCenterFrequencyValue.Size = new System.Drawing.Size(126, 20);
            this.tbCenterFrequencyValue.TabIndex = 0;
            this.tbCenterFrequencyValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbCenterFrequencyValue_KeyPress);
            // 
            // tbTransmitterNameValue
            // 
            this.tbTransmitterNameValue.Location = new System.Drawing.Point(96, 40);
            this.tbTransmitterNameValue.Name = "tbTransmitterNameValue";
            this.tbTransmitterNameValue.Size = new System.Drawing.Size(126, 20);
            this.tbTransmitterNameValue.TabIndex = 4;
            // 
            // lblTransmitterName
            // 
            this.lblTransmitterName.AutoSize = true;
            this.lblTransmitterName.Location = new System.Drawing.Point(3, 37);
            this.lblTransmitterName.Name = "lblTransmitterName";
            this.lblTransmitterName.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblTransmitterName.Size = new System.Drawing.Size(84, 18);
            this.lblTransmitterName.TabIndex = 14;
            this.lblTransmitterName.Text = "transmitter name";
            // 
            // lblCBW
            // 
            this.lblCBW.AutoSize = true;
            this.lblCBW.Location = new System.Drawing.Point(3, 63);
            this.lblCBW.Name = "lblCBW";
            this.lblCBW.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.lblCBW.Size = new System.Drawing.Size(32, 18);
            this.lblCBW.TabIndex = 15;
            this.lblCBW.Text = "CBW";
            // 
            // cbAvailableCbw
            // 
            this.cbAvailableCbw.DisplayMember = "Text";
            this.cbAvailableCbw.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbAvailableCbw.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAvailableCbw.FormattingEnabled = true;
            this.cbAvailableCbw.ItemHeight = 14;
            this.cbAvailableCbw.Location = new System.Drawing.Point(96, 66);
            this.cbAvailableCbw.Name = "cbAvailableCbw";
            this.cbAvailableCbw.Size = new System.Drawing.Size(129, 20);
            this.cbAvailableCbw.TabIndex = 5;
            // 
            // TransmitterTableAddView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(410, 167);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransmitterTableAddView";
            this.Padding = new System.Windows.Forms.Padding(6, 5, 6, 5);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TransmitterTableAddView";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.ButtonX btnAdd;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblCenterFrequency;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbCenterFrequencyUnit;
        protected System.Windows.Forms.TextBox tbTransmitterNameValue;
        private System.Windows.Forms.Label lblTransmitterName;
        private System.Windows.Forms.TextBox tbCenterFrequencyValue;
        private System.Windows.Forms.Label lblCBW;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbAvailableCbw;
    }
}
