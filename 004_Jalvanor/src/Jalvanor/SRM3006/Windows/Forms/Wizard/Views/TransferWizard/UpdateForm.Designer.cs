namespace Jalvanor.SRM3006.Windows.Forms.Wizard.Views.TransferWizard
{
    partial class UpdateForm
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
            this._lblFirmwareFile = new DevComponents.DotNetBar.LabelX();
            this._tbFirmwareFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._btnBrowse = new DevComponents.DotNetBar.ButtonX();
            this._progressBar = new System.Windows.Forms.ProgressBar();
            this._lblProgress = new DevComponents.DotNetBar.LabelX();
            this._btnStart = new DevComponents.DotNetBar.ButtonX();
            this._btnCancel = new DevComponents.DotNetBar.ButtonX();
            this._openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // _lblFirmwareFile
            // 
            this._lblFirmwareFile.BackColor = System.Drawing.Color.Transparent;
            this._lblFirmwareFile.BackgroundStyle.Class = "";
            this._lblFirmwareFile.Location = new System.Drawing.Point(12, 12);
            this._lblFirmwareFile.Name = "_lblFirmwareFile";
            this._lblFirmwareFile.Size = new System.Drawing.Size(380, 20);
            this._lblFirmwareFile.TabIndex = 0;
            this._lblFirmwareFile.Text = "Firmware file";
            // 
            // _tbFirmwareFile
            // 
            this._tbFirmwareFile.Border.Class = "TextBoxBorder";
            this._tbFirmwareFile.Location = new System.Drawing.Point(12, 36);
            this._tbFirmwareFile.Name = "_tbFirmwareFile";
            this._tbFirmwareFile.Size = new System.Drawing.Size(300, 20);
            this._tbFirmwareFile.TabIndex = 1;
            this._tbFirmwareFile.TextChanged += new System.EventHandler(this._tbFirmwareFile_TextChanged);
            // 
            // _btnBrowse
            // 
            this._btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnBrowse.Location = new System.Drawing.Point(318, 34);
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.Size = new System.Drawing.Size(75, 23);
            this._btnBrowse.TabIndex = 2;
            this._btnBrowse.Text = "Browse...";
            this._btnBrowse.Click += new System.EventHandler(this._btnBrowse_Click);
            // 
            // _progressBar
            // 
            this._progressBar.Location = new System.Drawing.Point(12, 72);
            this._progressBar.Name = "_progressBar";
            this._progressBar.Size = new System.Drawing.Size(381, 20);
            this._progressBar.TabIndex = 3;
            // 
            // _lblProgress
            // 
            this._lblProgress.BackColor = System.Drawing.Color.Transparent;
            this._lblProgress.BackgroundStyle.Class = "";
            this._lblProgress.Location = new System.Drawing.Point(12, 96);
            this._lblProgress.Name = "_lblProgress";
            this._lblProgress.Size = new System.Drawing.Size(381, 20);
            this._lblProgress.TabIndex = 4;
            // 
            // _btnStart
            // 
            this._btnStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnStart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnStart.Location = new System.Drawing.Point(237, 128);
            this._btnStart.Name = "_btnStart";
            this._btnStart.Size = new System.Drawing.Size(75, 23);
            this._btnStart.TabIndex = 5;
            this._btnStart.Text = "Start";
            this._btnStart.Click += new System.EventHandler(this._btnStart_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnCancel.Location = new System.Drawing.Point(318, 128);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 6;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // _openFileDialog
            // 
            this._openFileDialog.CheckFileExists = true;
            // 
            // _backgroundWorker
            // 
            this._backgroundWorker.WorkerReportsProgress = true;
            this._backgroundWorker.WorkerSupportsCancellation = true;
            this._backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this._backgroundWorker_DoWork);
            this._backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this._backgroundWorker_ProgressChanged);
            this._backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this._backgroundWorker_RunWorkerCompleted);
            // 
            // UpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(405, 163);
            this.Controls.Add(this._lblFirmwareFile);
            this.Controls.Add(this._tbFirmwareFile);
            this.Controls.Add(this._btnBrowse);
            this.Controls.Add(this._progressBar);
            this.Controls.Add(this._lblProgress);
            this.Controls.Add(this._btnStart);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "UpdateForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UpdateForm_FormClosing);
            this.ResumeLayout(false);

        }
        #endregion

        private DevComponents.DotNetBar.LabelX _lblFirmwareFile;
        private DevComponents.DotNetBar.Controls.TextBoxX _tbFirmwareFile;
        private DevComponents.DotNetBar.ButtonX _btnBrowse;
        private System.Windows.Forms.ProgressBar _progressBar;
        private DevComponents.DotNetBar.LabelX _lblProgress;
        private DevComponents.DotNetBar.ButtonX _btnStart;
        private DevComponents.DotNetBar.ButtonX _btnCancel;
        private System.Windows.Forms.OpenFileDialog _openFileDialog;
        private System.ComponentModel.BackgroundWorker _backgroundWorker;
    }
}
