namespace Jalvanor.SRM3006.Infrastructure.Library.UI
{
    partial class ImportWizardForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX _lblItemType;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _cbItemType;
        private DevComponents.DotNetBar.LabelX _lblDestination;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _cbDestination;
        private DevComponents.DotNetBar.LabelX _lblColumnSeperator;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _cbColumnSeperator;
        private DevComponents.DotNetBar.LabelX _lblDecimalSeperator;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _cbDecimalSeperator;
        private DevComponents.DotNetBar.LabelX _lblFile;
        private DevComponents.DotNetBar.Controls.TextBoxX _tbFile;
        private DevComponents.DotNetBar.ButtonX _btnBrowse;
        private DevComponents.DotNetBar.ButtonX _btnAccept;
        private DevComponents.DotNetBar.ButtonX _btnCancel;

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
            this._lblItemType = new DevComponents.DotNetBar.LabelX();
            this._cbItemType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._lblDestination = new DevComponents.DotNetBar.LabelX();
            this._cbDestination = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._lblColumnSeperator = new DevComponents.DotNetBar.LabelX();
            this._cbColumnSeperator = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._lblDecimalSeperator = new DevComponents.DotNetBar.LabelX();
            this._cbDecimalSeperator = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._lblFile = new DevComponents.DotNetBar.LabelX();
            this._tbFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._btnBrowse = new DevComponents.DotNetBar.ButtonX();
            this._btnAccept = new DevComponents.DotNetBar.ButtonX();
            this._btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // _lblItemType
            // 
            this._lblItemType.Location = new System.Drawing.Point(12, 12);
            this._lblItemType.Name = "_lblItemType";
            this._lblItemType.Size = new System.Drawing.Size(110, 21);
            this._lblItemType.TabIndex = 10;
            this._lblItemType.Text = "Category:";
            // 
            // _cbItemType
            // 
            this._cbItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbItemType.Location = new System.Drawing.Point(128, 12);
            this._cbItemType.Name = "_cbItemType";
            this._cbItemType.Size = new System.Drawing.Size(180, 21);
            this._cbItemType.TabIndex = 0;
            // 
            // _lblDestination
            // 
            this._lblDestination.Location = new System.Drawing.Point(12, 39);
            this._lblDestination.Name = "_lblDestination";
            this._lblDestination.Size = new System.Drawing.Size(110, 21);
            this._lblDestination.TabIndex = 11;
            this._lblDestination.Text = "Import into:";
            // 
            // _cbDestination
            // 
            this._cbDestination.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbDestination.Location = new System.Drawing.Point(128, 39);
            this._cbDestination.Name = "_cbDestination";
            this._cbDestination.Size = new System.Drawing.Size(180, 21);
            this._cbDestination.TabIndex = 1;
            // 
            // _lblColumnSeperator
            // 
            this._lblColumnSeperator.Location = new System.Drawing.Point(12, 66);
            this._lblColumnSeperator.Name = "_lblColumnSeperator";
            this._lblColumnSeperator.Size = new System.Drawing.Size(110, 21);
            this._lblColumnSeperator.TabIndex = 12;
            this._lblColumnSeperator.Text = "Field separator:";
            // 
            // _cbColumnSeperator
            // 
            this._cbColumnSeperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbColumnSeperator.Location = new System.Drawing.Point(128, 66);
            this._cbColumnSeperator.Name = "_cbColumnSeperator";
            this._cbColumnSeperator.Size = new System.Drawing.Size(180, 21);
            this._cbColumnSeperator.TabIndex = 2;
            // 
            // _lblDecimalSeperator
            // 
            this._lblDecimalSeperator.Location = new System.Drawing.Point(12, 93);
            this._lblDecimalSeperator.Name = "_lblDecimalSeperator";
            this._lblDecimalSeperator.Size = new System.Drawing.Size(110, 21);
            this._lblDecimalSeperator.TabIndex = 13;
            this._lblDecimalSeperator.Text = "Decimal separator:";
            // 
            // _cbDecimalSeperator
            // 
            this._cbDecimalSeperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbDecimalSeperator.Location = new System.Drawing.Point(128, 93);
            this._cbDecimalSeperator.Name = "_cbDecimalSeperator";
            this._cbDecimalSeperator.Size = new System.Drawing.Size(180, 21);
            this._cbDecimalSeperator.TabIndex = 3;
            // 
            // _lblFile
            // 
            this._lblFile.Location = new System.Drawing.Point(12, 120);
            this._lblFile.Name = "_lblFile";
            this._lblFile.Size = new System.Drawing.Size(110, 20);
            this._lblFile.TabIndex = 14;
            this._lblFile.Text = "File:";
            // 
            // _tbFile
            // 
            this._tbFile.Border.Class = "TextBoxBorder";
            this._tbFile.Location = new System.Drawing.Point(128, 120);
            this._tbFile.Name = "_tbFile";
            this._tbFile.Size = new System.Drawing.Size(149, 20);
            this._tbFile.TabIndex = 4;
            this._tbFile.TextChanged += new System.EventHandler(this._tbFile_TextChanged);
            // 
            // _btnBrowse
            // 
            this._btnBrowse.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnBrowse.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnBrowse.Location = new System.Drawing.Point(283, 120);
            this._btnBrowse.Name = "_btnBrowse";
            this._btnBrowse.Size = new System.Drawing.Size(25, 20);
            this._btnBrowse.TabIndex = 5;
            this._btnBrowse.Text = "...";
            this._btnBrowse.Click += new System.EventHandler(this._btnBrowse_Click);
            // 
            // _btnAccept
            // 
            this._btnAccept.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnAccept.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnAccept.Location = new System.Drawing.Point(152, 155);
            this._btnAccept.Name = "_btnAccept";
            this._btnAccept.Size = new System.Drawing.Size(75, 23);
            this._btnAccept.TabIndex = 6;
            this._btnAccept.Text = "OK";
            // 
            // _btnCancel
            // 
            this._btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(233, 155);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 7;
            this._btnCancel.Text = "Cancel";
            // 
            // ImportWizardForm
            // 
            this.AcceptButton = this._btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Jalvanor.SRM3006.Infrastructure.Interface.Constants.Globals.ControlBackgroundColor;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 190);
            this.ControlBox = false;
            this.Controls.Add(this._lblItemType);
            this.Controls.Add(this._cbItemType);
            this.Controls.Add(this._lblDestination);
            this.Controls.Add(this._cbDestination);
            this.Controls.Add(this._lblColumnSeperator);
            this.Controls.Add(this._cbColumnSeperator);
            this.Controls.Add(this._lblDecimalSeperator);
            this.Controls.Add(this._cbDecimalSeperator);
            this.Controls.Add(this._lblFile);
            this.Controls.Add(this._tbFile);
            this.Controls.Add(this._btnBrowse);
            this.Controls.Add(this._btnAccept);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ImportWizardForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
