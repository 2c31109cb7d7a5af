using System.Drawing;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Extras.DefaultSettings
{
    partial class CsvExportSettingsUserControl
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

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblCsvDecimalSeperator = new Label();
            this.rbDotSeperator = new RadioButton();
            this.rbCommaSeperator = new RadioButton();
            this.groupBox2 = new GroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.lblCsvFormatSeperator = new Label();
            this.rbSemicolonFormatSeperator = new RadioButton();
            this.rbCommaFormatSeperator = new RadioButton();
            this.rbTabulatorFormatSeperator = new RadioButton();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = DockStyle.Top;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(457, 100);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.lblCsvDecimalSeperator, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbDotSeperator, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbCommaSeperator, 1, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new Size(451, 81);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblCsvDecimalSeperator
            // 
            this.lblCsvDecimalSeperator.AutoSize = true;
            this.lblCsvDecimalSeperator.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCsvDecimalSeperator.Location = new Point(3, 0);
            this.lblCsvDecimalSeperator.Name = "lblCsvDecimalSeperator";
            this.lblCsvDecimalSeperator.Size = new Size(111, 13);
            this.lblCsvDecimalSeperator.TabIndex = 0;
            this.lblCsvDecimalSeperator.Text = "Decimal Separator";
            // 
            // rbDotSeperator
            // 
            this.rbDotSeperator.AutoSize = true;
            this.rbDotSeperator.Location = new Point(228, 3);
            this.rbDotSeperator.Name = "rbDotSeperator";
            this.rbDotSeperator.Size = new Size(97, 17);
            this.rbDotSeperator.TabIndex = 1;
            this.rbDotSeperator.TabStop = true;
            this.rbDotSeperator.Text = "rbDotSeperator";
            this.rbDotSeperator.UseVisualStyleBackColor = true;
            // 
            // rbCommaSeperator
            // 
            this.rbCommaSeperator.AutoSize = true;
            this.rbCommaSeperator.Location = new Point(228, 43);
            this.rbCommaSeperator.Name = "rbCommaSeperator";
            this.rbCommaSeperator.Size = new Size(115, 17);
            this.rbCommaSeperator.TabIndex = 2;
            this.rbCommaSeperator.TabStop = true;
            this.rbCommaSeperator.Text = "rbCommaSeperator";
            this.rbCommaSeperator.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel2);
            this.groupBox2.Dock = DockStyle.Top;
            this.groupBox2.Location = new Point(0, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(457, 100);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.lblCsvFormatSeperator, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbSemicolonFormatSeperator, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.rbCommaFormatSeperator, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.rbTabulatorFormatSeperator, 1, 2);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 16);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            this.tableLayoutPanel2.Size = new Size(451, 81);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // lblCsvFormatSeperator
            // 
            this.lblCsvFormatSeperator.AutoSize = true;
            this.lblCsvFormatSeperator.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblCsvFormatSeperator.Location = new Point(3, 0);
            this.lblCsvFormatSeperator.Name = "lblCsvFormatSeperator";
            this.lblCsvFormatSeperator.Size = new Size(104, 13);
            this.lblCsvFormatSeperator.TabIndex = 0;
            this.lblCsvFormatSeperator.Text = "Format Separator";
            // 
            // rbSemicolonFormatSeperator
            // 
            this.rbSemicolonFormatSeperator.AutoSize = true;
            this.rbSemicolonFormatSeperator.Location = new Point(228, 3);
            this.rbSemicolonFormatSeperator.Name = "rbSemicolonFormatSeperator";
            this.rbSemicolonFormatSeperator.Size = new Size(161, 17);
            this.rbSemicolonFormatSeperator.TabIndex = 1;
            this.rbSemicolonFormatSeperator.TabStop = true;
            this.rbSemicolonFormatSeperator.Text = "rbSemicolonFormatSeperator";
            this.rbSemicolonFormatSeperator.UseVisualStyleBackColor = true;
            // 
            // rbCommaFormatSeperator
            // 
            this.rbCommaFormatSeperator.AutoSize = true;
            this.rbCommaFormatSeperator.Location = new Point(228, 30);
            this.rbCommaFormatSeperator.Name = "rbCommaFormatSeperator";
            this.rbCommaFormatSeperator.Size = new Size(147, 17);
            this.rbCommaFormatSeperator.TabIndex = 2;
            this.rbCommaFormatSeperator.TabStop = true;
            this.rbCommaFormatSeperator.Text = "rbCommaFormatSeperator";
            this.rbCommaFormatSeperator.UseVisualStyleBackColor = true;
            // 
            // rbTabulatorFormatSeperator
            // 
            this.rbTabulatorFormatSeperator.AutoSize = true;
            this.rbTabulatorFormatSeperator.Location = new Point(228, 57);
            this.rbTabulatorFormatSeperator.Name = "rbTabulatorFormatSeperator";
            this.rbTabulatorFormatSeperator.Size = new Size(157, 17);
            this.rbTabulatorFormatSeperator.TabIndex = 3;
            this.rbTabulatorFormatSeperator.TabStop = true;
            this.rbTabulatorFormatSeperator.Text = "rbTabulatorFormatSeperator";
            this.rbTabulatorFormatSeperator.UseVisualStyleBackColor = true;
            // 
            // CsvExportSettingsUserControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "CsvExportSettingsUserControl";
            this.Size = new Size(457, 322);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.BackColor = Color.FromArgb(247, 247, 247);
        }
        #endregion

        private GroupBox groupBox1;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblCsvDecimalSeperator;
        private RadioButton rbDotSeperator;
        private RadioButton rbCommaSeperator;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblCsvFormatSeperator;
        private RadioButton rbSemicolonFormatSeperator;
        private RadioButton rbCommaFormatSeperator;
        private RadioButton rbTabulatorFormatSeperator;
    }
}
