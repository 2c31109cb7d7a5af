namespace Jalvanor.SRM3006.Configuration.Views.ExternalDeviceCalibrationPointView
{
    partial class ExternalDeviceCalibrationPointViewAdd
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
            this.lblFrequency = new System.Windows.Forms.Label();
            this.lblFactor = new System.Windows.Forms.Label();
            this.cbFrequencyUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbFrequencyValue = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tbFactorValue = new System.Windows.Forms.TextBox();
            this.lblFactorUnit = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnClose = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(4, 12);
            this.lblFrequency.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblFrequency.Size = new System.Drawing.Size(71, 23);
            this.lblFrequency.TabIndex = 7;
            this.lblFrequency.Text = "frequency";
            // 
            // lblFactor
            // 
            this.lblFactor.AutoSize = true;
            this.lblFactor.Location = new System.Drawing.Point(4, 49);
            this.lblFactor.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFactor.Name = "lblFactor";
            this.lblFactor.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblFactor.Size = new System.Drawing.Size(44, 23);
            this.lblFactor.TabIndex = 8;
            this.lblFactor.Text = "factor";
            // 
            // cbFrequencyUnit
            // 
            this.cbFrequencyUnit.DisplayMember = "Text";
            this.cbFrequencyUnit.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbFrequencyUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFrequencyUnit.FocusCuesEnabled = false;
            this.cbFrequencyUnit.FormattingEnabled = true;
            this.cbFrequencyUnit.Location = new System.Drawing.Point(316, 16);
            this.cbFrequencyUnit.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.cbFrequencyUnit.Name = "cbFrequencyUnit";
            this.cbFrequencyUnit.Size = new System.Drawing.Size(97, 23);
            this.cbFrequencyUnit.TabIndex = 2;
            // 
            // tbFrequencyValue
            // 
            this.tbFrequencyValue.Location = new System.Drawing.Point(83, 16);
            this.tbFrequencyValue.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbFrequencyValue.Name = "tbFrequencyValue";
            this.tbFrequencyValue.Size = new System.Drawing.Size(200, 22);
            this.tbFrequencyValue.TabIndex = 1;
            this.tbFrequencyValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFrequencyValue_KeyPress);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
            this.tableLayoutPanel1.Controls.Add(this.lblFrequency, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbFrequencyUnit, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbFrequencyValue, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbFactorValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFactor, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFactorUnit, 2, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 44.44444F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55.55556F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(440, 96);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // tbFactorValue
            // 
            this.tbFactorValue.Location = new System.Drawing.Point(83, 53);
            this.tbFactorValue.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tbFactorValue.Name = "tbFactorValue";
            this.tbFactorValue.Size = new System.Drawing.Size(200, 22);
            this.tbFactorValue.TabIndex = 3;
            this.tbFactorValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbFactorValue_KeyPress);
            // 
            // lblFactorUnit
            // 
            this.lblFactorUnit.AutoSize = true;
            this.lblFactorUnit.Location = new System.Drawing.Point(316, 49);
            this.lblFactorUnit.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblFactorUnit.Name = "lblFactorUnit";
            this.lblFactorUnit.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.lblFactorUnit.Size = new System.Drawing.Size(69, 23);
            this.lblFactorUnit.TabIndex = 9;
            this.lblFactorUnit.Text = "factorUnit";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnClose, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 101);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(440, 42);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.AutoSize = true;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Location = new System.Drawing.Point(219, 4);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(51, 23);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnClose.AutoSize = true;
            this.btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnClose.Location = new System.Drawing.Point(361, 4);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "btnCancel";
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.AutoSize = true;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(278, 4);
            this.btnOk.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 5;
            this.btnOk.Text = "btnOK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // ExternalDeviceCalibrationPointViewAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(440, 143);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExternalDeviceCalibrationPointViewAdd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ExternalDeviceCalibrationPointView";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblFrequency;
        private System.Windows.Forms.Label lblFactor;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbFrequencyUnit;
        private System.Windows.Forms.TextBox tbFrequencyValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox tbFactorValue;
        private System.Windows.Forms.Label lblFactorUnit;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.ButtonX btnClose;
        private DevComponents.DotNetBar.ButtonX btnOk;
        protected DevComponents.DotNetBar.ButtonX btnAdd;
    }
}
