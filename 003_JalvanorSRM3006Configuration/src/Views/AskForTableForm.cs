/*
 * Dialog that asks whether to work with the E-field or the H-field table. Accept stays disabled
 * until a radio button is clicked; Accept carries DialogResult.OK and Cancel carries
 * DialogResult.Cancel. Table and IsEField report the choice, and the texts are localized at
 * construction and again on each language change event.
 */
namespace Jalvanor.SRM3006.Configuration.Views
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using Jalvanor.SRM3006.Infrastructure.Interface;
    using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

    public class AskForTableForm : TZM2007Form
    {
        #region Declarations and Constructor

        private System.ComponentModel.IContainer components = null;
        private ButtonX _btnCancel;
        private ButtonX _btnAccept;
        private System.Windows.Forms.RadioButton _rbHField;
        private System.Windows.Forms.RadioButton _rbEField;
        private GroupBox groupBox1;
   
        public AskForTableForm()
        {
            InitializeComponent();
            LocalizeThis();
        }
        #endregion

        #region Event Handler

        /// <summary>
        /// Both radio buttons share this handler, so either choice unlocks Accept, and nothing
        /// disables it again.
        /// </summary>
        private void FieldSelection_Click(object sender, EventArgs e)
        {
            _btnAccept.Enabled = true;
        }

        #endregion

        #region Public Methods
        public bool IsEField
        {
            get { return _rbEField.Checked; }
        }

        /// <summary>
        /// Radio buttons in one group box check exclusively, so at most one test passes; Undefined
        /// comes back if the dialog closes before any choice is made.
        /// </summary>
        public StandardTableType Table{
            get
            {
                if (_rbHField.Checked)
                    return StandardTableType.HField;
                if (_rbEField.Checked)
                    return StandardTableType.EField;
                return StandardTableType.Undefined;
            }
        }
        #endregion

        #region Public Event Handler

        [Microsoft.Practices.CompositeUI.EventBroker.EventSubscription("OnLanguageChanged", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnLanguageChanged(object sender, System.EventArgs e)
        {
            LocalizeThis();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Called after InitializeComponent, so the localized texts replace the designer's default
        /// texts.
        /// </summary>
        private void LocalizeThis()
        {
            _btnAccept.Text = LanguagePicker.Instance.GetValueForID("ID_PasswordButtonAccept");
            _btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_PasswordButtonCancel");
            TitleText = LanguagePicker.Instance.GetValueForID("ID_AskForTableTitleText");
            _rbHField.Text = LanguagePicker.Instance.GetValueForID("ID_StandardTableHFieldTitel");
            _rbEField.Text = LanguagePicker.Instance.GetValueForID("ID_StandardTableEFieldTitel");
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AskForTableForm));
            this._btnCancel = new DevComponents.DotNetBar.ButtonX();
            this._btnAccept = new DevComponents.DotNetBar.ButtonX();
            this._rbHField = new System.Windows.Forms.RadioButton();
            this._rbEField = new System.Windows.Forms.RadioButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btnCancel
            // 
            this._btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(93, 69);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 0;
            this._btnCancel.Text = "Cancel";
            // 
            // _btnAccept
            // 
            this._btnAccept.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._btnAccept.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._btnAccept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnAccept.Enabled = false;
            this._btnAccept.Location = new System.Drawing.Point(12, 69);
            this._btnAccept.Name = "_btnAccept";
            this._btnAccept.Size = new System.Drawing.Size(75, 23);
            this._btnAccept.TabIndex = 1;
            this._btnAccept.Text = "Accept";
            // 
            // _rbHField
            // 
            this._rbHField.AutoSize = true;
            this._rbHField.Location = new System.Drawing.Point(92, 19);
            this._rbHField.Name = "_rbHField";
            this._rbHField.Size = new System.Drawing.Size(58, 17);
            this._rbHField.TabIndex = 1;
            this._rbHField.TabStop = true;
            this._rbHField.Text = "H-Field";
            this._rbHField.UseVisualStyleBackColor = true;
            this._rbHField.Click += new System.EventHandler(this.FieldSelection_Click);
            // 
            // _rbEField
            // 
            this._rbEField.AutoSize = true;
            this._rbEField.Location = new System.Drawing.Point(6, 19);
            this._rbEField.Name = "_rbEField";
            this._rbEField.Size = new System.Drawing.Size(57, 17);
            this._rbEField.TabIndex = 0;
            this._rbEField.TabStop = true;
            this._rbEField.Text = "E-Field";
            this._rbEField.UseVisualStyleBackColor = true;
            this._rbEField.Click += new System.EventHandler(this.FieldSelection_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this._rbEField);
            this.groupBox1.Controls.Add(this._rbHField);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(156, 44);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // AskForTableForm
            // 
            this.AcceptButton = this._btnAccept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Jalvanor.SRM3006.Infrastructure.Interface.Constants.Globals.ControlBackgroundColor;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(184, 99);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._btnAccept);
            this.Controls.Add(this._btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "AskForTableForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select the Table to work with...";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
