namespace Jalvanor.SRM3006.Extras.DefaultSettings
{
    partial class DirectoriesSettingsUserControl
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblFileReport = new System.Windows.Forms.Label();
            this.lblConfigurationLibrary = new System.Windows.Forms.Label();
            this.lblFileExport = new System.Windows.Forms.Label();
            this.lblFileImport = new System.Windows.Forms.Label();
            this.lblConfigurationLibraryDirectory = new System.Windows.Forms.Label();
            this.lblFileExportDirectory = new System.Windows.Forms.Label();
            this.lblFileImportDirectory = new System.Windows.Forms.Label();
            this.btnBrowseConfigurationLibrary = new DevComponents.DotNetBar.ButtonX();
            this.btnBrowseFileExport = new DevComponents.DotNetBar.ButtonX();
            this.btnBrowseFileImport = new DevComponents.DotNetBar.ButtonX();
            this.lblFileReportDirectory = new System.Windows.Forms.Label();
            this.btnBrowseFileReport = new DevComponents.DotNetBar.ButtonX();
            this.lblDatabase = new System.Windows.Forms.Label();
            this.lblDatabaseDirectory = new System.Windows.Forms.Label();
            this.btnBrowseDatabase = new DevComponents.DotNetBar.ButtonX();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(413, 210);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.lblFileReport, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblConfigurationLibrary, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFileExport, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFileImport, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblConfigurationLibraryDirectory, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblFileExportDirectory, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFileImportDirectory, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseConfigurationLibrary, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseFileExport, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseFileImport, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblFileReportDirectory, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseFileReport, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblDatabase, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblDatabaseDirectory, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnBrowseDatabase, 2, 4);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(407, 191);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblFileReport
            // 
            this.lblFileReport.AutoSize = true;
            this.lblFileReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileReport.Location = new System.Drawing.Point(3, 87);
            this.lblFileReport.Name = "lblFileReport";
            this.lblFileReport.Size = new System.Drawing.Size(65, 13);
            this.lblFileReport.TabIndex = 12;
            this.lblFileReport.Text = "FileReport";
            // 
            // lblConfigurationLibrary
            // 
            this.lblConfigurationLibrary.AutoSize = true;
            this.lblConfigurationLibrary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConfigurationLibrary.Location = new System.Drawing.Point(3, 0);
            this.lblConfigurationLibrary.Name = "lblConfigurationLibrary";
            this.lblConfigurationLibrary.Size = new System.Drawing.Size(126, 13);
            this.lblConfigurationLibrary.TabIndex = 1;
            this.lblConfigurationLibrary.Text = "Configuration/Library";
            // 
            // lblFileExport
            // 
            this.lblFileExport.AutoSize = true;
            this.lblFileExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileExport.Location = new System.Drawing.Point(3, 29);
            this.lblFileExport.Name = "lblFileExport";
            this.lblFileExport.Size = new System.Drawing.Size(62, 13);
            this.lblFileExport.TabIndex = 2;
            this.lblFileExport.Text = "Fileexport";
            // 
            // lblFileImport
            // 
            this.lblFileImport.AutoSize = true;
            this.lblFileImport.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileImport.Location = new System.Drawing.Point(3, 58);
            this.lblFileImport.Name = "lblFileImport";
            this.lblFileImport.Size = new System.Drawing.Size(62, 13);
            this.lblFileImport.TabIndex = 3;
            this.lblFileImport.Text = "FileImport";
            // 
            // lblConfigurationLibraryDirectory
            // 
            this.lblConfigurationLibraryDirectory.AutoSize = true;
            this.lblConfigurationLibraryDirectory.Location = new System.Drawing.Point(135, 0);
            this.lblConfigurationLibraryDirectory.Name = "lblConfigurationLibraryDirectory";
            this.lblConfigurationLibraryDirectory.Size = new System.Drawing.Size(35, 13);
            this.lblConfigurationLibraryDirectory.TabIndex = 5;
            this.lblConfigurationLibraryDirectory.Text = "label6";
            // 
            // lblFileExportDirectory
            // 
            this.lblFileExportDirectory.AutoSize = true;
            this.lblFileExportDirectory.Location = new System.Drawing.Point(135, 29);
            this.lblFileExportDirectory.Name = "lblFileExportDirectory";
            this.lblFileExportDirectory.Size = new System.Drawing.Size(35, 13);
            this.lblFileExportDirectory.TabIndex = 6;
            this.lblFileExportDirectory.Text = "label7";
            // 
            // lblFileImportDirectory
            // 
            this.lblFileImportDirectory.AutoSize = true;
            this.lblFileImportDirectory.Location = new System.Drawing.Point(135, 58);
            this.lblFileImportDirectory.Name = "lblFileImportDirectory";
            this.lblFileImportDirectory.Size = new System.Drawing.Size(35, 13);
            this.lblFileImportDirectory.TabIndex = 7;
            this.lblFileImportDirectory.Text = "label8";
            // 
            // btnBrowseConfigurationLibrary
            // 
            this.btnBrowseConfigurationLibrary.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseConfigurationLibrary.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseConfigurationLibrary.FocusCuesEnabled = false;
            this.btnBrowseConfigurationLibrary.Location = new System.Drawing.Point(329, 3);
            this.btnBrowseConfigurationLibrary.Name = "btnBrowseConfigurationLibrary";
            this.btnBrowseConfigurationLibrary.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseConfigurationLibrary.TabIndex = 9;
            this.btnBrowseConfigurationLibrary.Text = "button2";
            this.btnBrowseConfigurationLibrary.Click += new System.EventHandler(this.btnBrowseConfigurationLibrary_Click);
            // 
            // btnBrowseFileExport
            // 
            this.btnBrowseFileExport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseFileExport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseFileExport.FocusCuesEnabled = false;
            this.btnBrowseFileExport.Location = new System.Drawing.Point(329, 32);
            this.btnBrowseFileExport.Name = "btnBrowseFileExport";
            this.btnBrowseFileExport.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseFileExport.TabIndex = 10;
            this.btnBrowseFileExport.Text = "button3";
            this.btnBrowseFileExport.Click += new System.EventHandler(this.btnBrowseFileExport_Click);
            // 
            // btnBrowseFileImport
            // 
            this.btnBrowseFileImport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseFileImport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseFileImport.FocusCuesEnabled = false;
            this.btnBrowseFileImport.Location = new System.Drawing.Point(329, 61);
            this.btnBrowseFileImport.Name = "btnBrowseFileImport";
            this.btnBrowseFileImport.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseFileImport.TabIndex = 11;
            this.btnBrowseFileImport.Text = "button4";
            this.btnBrowseFileImport.Click += new System.EventHandler(this.btnBrowseFileImport_Click);
            // 
            // lblFileReportDirectory
            // 
            this.lblFileReportDirectory.AutoSize = true;
            this.lblFileReportDirectory.Location = new System.Drawing.Point(135, 87);
            this.lblFileReportDirectory.Name = "lblFileReportDirectory";
            this.lblFileReportDirectory.Size = new System.Drawing.Size(35, 13);
            this.lblFileReportDirectory.TabIndex = 13;
            this.lblFileReportDirectory.Text = "label9";
            // 
            // btnBrowseFileReport
            // 
            this.btnBrowseFileReport.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseFileReport.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseFileReport.FocusCuesEnabled = false;
            this.btnBrowseFileReport.Location = new System.Drawing.Point(329, 90);
            this.btnBrowseFileReport.Name = "btnBrowseFileReport";
            this.btnBrowseFileReport.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseFileReport.TabIndex = 14;
            this.btnBrowseFileReport.Text = "button5";
            this.btnBrowseFileReport.Click += new System.EventHandler(this.btnBrowseFileReport_Click);
            // 
            // lblDatabase
            // 
            this.lblDatabase.AutoSize = true;
            this.lblDatabase.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDatabase.Location = new System.Drawing.Point(3, 116);
            this.lblDatabase.Name = "lblDatabase";
            this.lblDatabase.Size = new System.Drawing.Size(61, 13);
            this.lblDatabase.TabIndex = 0;
            this.lblDatabase.Text = "Database";
            // 
            // lblDatabaseDirectory
            // 
            this.lblDatabaseDirectory.AutoSize = true;
            this.lblDatabaseDirectory.Location = new System.Drawing.Point(135, 116);
            this.lblDatabaseDirectory.Name = "lblDatabaseDirectory";
            this.lblDatabaseDirectory.Size = new System.Drawing.Size(35, 13);
            this.lblDatabaseDirectory.TabIndex = 4;
            this.lblDatabaseDirectory.Text = "label5";
            // 
            // btnBrowseDatabase
            // 
            this.btnBrowseDatabase.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnBrowseDatabase.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnBrowseDatabase.FocusCuesEnabled = false;
            this.btnBrowseDatabase.Location = new System.Drawing.Point(329, 119);
            this.btnBrowseDatabase.Name = "btnBrowseDatabase";
            this.btnBrowseDatabase.Size = new System.Drawing.Size(75, 23);
            this.btnBrowseDatabase.TabIndex = 8;
            this.btnBrowseDatabase.Text = "button1";
            this.btnBrowseDatabase.Click += new System.EventHandler(this.btnBrowseDatabase_Click);
            // 
            // DirectoriesSettingsUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Controls.Add(this.groupBox1);
            this.Name = "DirectoriesSettingsUserControl";
            this.Size = new System.Drawing.Size(413, 248);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblDatabase;
        private System.Windows.Forms.Label lblConfigurationLibrary;
        private System.Windows.Forms.Label lblFileExport;
        private System.Windows.Forms.Label lblFileImport;
        private System.Windows.Forms.Label lblDatabaseDirectory;
        private System.Windows.Forms.Label lblConfigurationLibraryDirectory;
        private System.Windows.Forms.Label lblFileExportDirectory;
        private System.Windows.Forms.Label lblFileImportDirectory;
        private DevComponents.DotNetBar.ButtonX btnBrowseDatabase;
        private DevComponents.DotNetBar.ButtonX btnBrowseConfigurationLibrary;
        private DevComponents.DotNetBar.ButtonX btnBrowseFileExport;
        private DevComponents.DotNetBar.ButtonX btnBrowseFileImport;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label lblFileReport;
        private System.Windows.Forms.Label lblFileReportDirectory;
        private DevComponents.DotNetBar.ButtonX btnBrowseFileReport;
    }
}
