/*
 * Presents a dialog for building one setup-sequence entry and adding it to the setup sequences of
 * a measurement routine. The constructor requires a routine, keeps an optional starting entry,
 * builds the controls, localizes them and fills the combo boxes from MeasurementViewHelper. When a
 * starting entry is given, its values replace the defaults. PerformAction reads the inputs through
 * GetEnteredValues, builds a SetupSequenceEntry and hands it to
 * ActualRoutine.SetupSequences.TryAdd; the Add button keeps the dialog open, while the Ok button
 * closes it after a successful add. Changing the storing condition enables or disables the time,
 * run-count and next-step inputs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;

namespace Jalvanor.SRM3006.Configuration.Views.MeasurementSetupSequenceViewAdd
{
    public class MeasurementSetupSequenceViewAdd : TZM2007Form
    {

        #region Member
        /// <summary>
        /// Routine that receives new entries; the constructor rejects null, so it is set for the
        /// whole life of the dialog.
        /// </summary>
        private IMeasurementRoutine _actualRoutine;

        /// <summary>
        /// Starts as the entry passed to the constructor (may be null) and is replaced by each
        /// entry that is successfully added.
        /// </summary>
        private ISetupSequenceEntry _entry;

        #endregion 

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _cbSetup;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _cbStoringCondition;
        private DevComponents.DotNetBar.LabelX _lbSetup;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _cbAutomaticNextStep;
        private DevComponents.DotNetBar.Controls.TextBoxX _tbText;
        private DevComponents.DotNetBar.LabelX _lbStoringCondition;
        private DevComponents.DotNetBar.Controls.TextBoxX _tbNumberOfRuns;
        private DevComponents.DotNetBar.LabelX _lbNumberOfRuns;
        private DevComponents.DotNetBar.LabelX _lbAutomaticNextStep;
        private DevComponents.DotNetBar.LabelX _lbText;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.ButtonX btnAdd;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.LabelX _lbTimeSec;
        private System.Windows.Forms.MaskedTextBox _maskedTextBoxTime;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Standard designer disposal: the container is released only on an explicit Dispose,
            // not from the finalizer path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: labels sit in column 0 and inputs in column 1 of the upper table, rows
        /// 0 to 5, and the three buttons sit in a bottom panel whose first column stretches to push
        /// them right. The event handlers for the storing condition, time, run count and buttons
        /// are wired here, so the controls must be created before any handler can fire.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this._lbTimeSec = new DevComponents.DotNetBar.LabelX();
            this._cbSetup = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._cbStoringCondition = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._cbAutomaticNextStep = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._tbText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._lbSetup = new DevComponents.DotNetBar.LabelX();
            this._lbStoringCondition = new DevComponents.DotNetBar.LabelX();
            this._tbNumberOfRuns = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._lbNumberOfRuns = new DevComponents.DotNetBar.LabelX();
            this._lbAutomaticNextStep = new DevComponents.DotNetBar.LabelX();
            this._lbText = new DevComponents.DotNetBar.LabelX();
            this._maskedTextBoxTime = new System.Windows.Forms.MaskedTextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnAdd = new DevComponents.DotNetBar.ButtonX();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOk = new DevComponents.DotNetBar.ButtonX();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this._lbTimeSec, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this._cbSetup, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this._cbStoringCondition, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this._cbAutomaticNextStep, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this._tbText, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this._lbSetup, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this._lbStoringCondition, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this._tbNumberOfRuns, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this._lbNumberOfRuns, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this._lbAutomaticNextStep, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this._lbText, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this._maskedTextBoxTime, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tableLayoutPanel1.RowCount = 7;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.2851F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.2851F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.2851F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.2851F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.2851F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.2851F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28939F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(418, 240);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // _lbTimeSec
            // 
            this._lbTimeSec.AutoSize = true;
            this._lbTimeSec.Location = new System.Drawing.Point(3, 77);
            this._lbTimeSec.Name = "_lbTimeSec";
            this._lbTimeSec.Size = new System.Drawing.Size(23, 15);
            this._lbTimeSec.TabIndex = 13;
            this._lbTimeSec.Text = "time";
            // 
            // _cbSetup
            // 
            this._cbSetup.DisplayMember = "Text";
            this._cbSetup.Dock = System.Windows.Forms.DockStyle.Top;
            this._cbSetup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._cbSetup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbSetup.FormattingEnabled = true;
            this._cbSetup.ItemHeight = 14;
            this._cbSetup.Location = new System.Drawing.Point(101, 13);
            this._cbSetup.Name = "_cbSetup";
            this._cbSetup.Size = new System.Drawing.Size(248, 20);
            this._cbSetup.TabIndex = 0;
            // 
            // _cbStoringCondition
            // 
            this._cbStoringCondition.DisplayMember = "Text";
            this._cbStoringCondition.Dock = System.Windows.Forms.DockStyle.Top;
            this._cbStoringCondition.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._cbStoringCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbStoringCondition.FormattingEnabled = true;
            this._cbStoringCondition.ItemHeight = 14;
            this._cbStoringCondition.Location = new System.Drawing.Point(101, 45);
            this._cbStoringCondition.Name = "_cbStoringCondition";
            this._cbStoringCondition.Size = new System.Drawing.Size(248, 20);
            this._cbStoringCondition.TabIndex = 1;
            this._cbStoringCondition.SelectedValueChanged += new System.EventHandler(this._cbStoringCondition_SelectedValueChanged);
            // 
            // _cbAutomaticNextStep
            // 
            this._cbAutomaticNextStep.DisplayMember = "Text";
            this._cbAutomaticNextStep.Dock = System.Windows.Forms.DockStyle.Top;
            this._cbAutomaticNextStep.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._cbAutomaticNextStep.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._cbAutomaticNextStep.FormattingEnabled = true;
            this._cbAutomaticNextStep.ItemHeight = 14;
            this._cbAutomaticNextStep.Location = new System.Drawing.Point(101, 141);
            this._cbAutomaticNextStep.Name = "_cbAutomaticNextStep";
            this._cbAutomaticNextStep.Size = new System.Drawing.Size(248, 20);
            this._cbAutomaticNextStep.TabIndex = 5;
            // 
            // _tbText
            // 
            this._tbText.Border.Class = "TextBoxBorder";
            this._tbText.Dock = System.Windows.Forms.DockStyle.Top;
            this._tbText.Location = new System.Drawing.Point(101, 173);
            this._tbText.Name = "_tbText";
            this._tbText.Size = new System.Drawing.Size(248, 20);
            this._tbText.TabIndex = 6;
            // 
            // _lbSetup
            // 
            this._lbSetup.AutoSize = true;
            this._lbSetup.Location = new System.Drawing.Point(3, 13);
            this._lbSetup.Name = "_lbSetup";
            this._lbSetup.Size = new System.Drawing.Size(29, 15);
            this._lbSetup.TabIndex = 10;
            this._lbSetup.Text = "setup";
            // 
            // _lbStoringCondition
            // 
            this._lbStoringCondition.AutoSize = true;
            this._lbStoringCondition.Location = new System.Drawing.Point(3, 45);
            this._lbStoringCondition.Name = "_lbStoringCondition";
            this._lbStoringCondition.Size = new System.Drawing.Size(80, 15);
            this._lbStoringCondition.TabIndex = 11;
            this._lbStoringCondition.Text = "storingcondition";
            // 
            // _tbNumberOfRuns
            // 
            this._tbNumberOfRuns.Border.Class = "TextBoxBorder";
            this._tbNumberOfRuns.Dock = System.Windows.Forms.DockStyle.Top;
            this._tbNumberOfRuns.Location = new System.Drawing.Point(101, 109);
            this._tbNumberOfRuns.Name = "_tbNumberOfRuns";
            this._tbNumberOfRuns.Size = new System.Drawing.Size(248, 20);
            this._tbNumberOfRuns.TabIndex = 4;
            this._tbNumberOfRuns.Text = "1";
            this._tbNumberOfRuns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._tbNumberOfRuns_KeyPress);
            // 
            // _lbNumberOfRuns
            // 
            this._lbNumberOfRuns.AutoSize = true;
            this._lbNumberOfRuns.Location = new System.Drawing.Point(3, 109);
            this._lbNumberOfRuns.Name = "_lbNumberOfRuns";
            this._lbNumberOfRuns.Size = new System.Drawing.Size(52, 15);
            this._lbNumberOfRuns.TabIndex = 14;
            this._lbNumberOfRuns.Text = "noOfRuns";
            // 
            // _lbAutomaticNextStep
            // 
            this._lbAutomaticNextStep.AutoSize = true;
            this._lbAutomaticNextStep.Location = new System.Drawing.Point(3, 141);
            this._lbAutomaticNextStep.Name = "_lbAutomaticNextStep";
            this._lbAutomaticNextStep.Size = new System.Drawing.Size(92, 15);
            this._lbAutomaticNextStep.TabIndex = 15;
            this._lbAutomaticNextStep.Text = "automaticnextstep";
            // 
            // _lbText
            // 
            this._lbText.AutoSize = true;
            this._lbText.Location = new System.Drawing.Point(3, 173);
            this._lbText.Name = "_lbText";
            this._lbText.Size = new System.Drawing.Size(20, 15);
            this._lbText.TabIndex = 16;
            this._lbText.Text = "text";
            // 
            // _maskedTextBoxTime
            // 
            this._maskedTextBoxTime.Dock = System.Windows.Forms.DockStyle.Top;
            this._maskedTextBoxTime.Location = new System.Drawing.Point(101, 77);
            this._maskedTextBoxTime.Mask = "00:00:00";
            this._maskedTextBoxTime.Name = "_maskedTextBoxTime";
            this._maskedTextBoxTime.Size = new System.Drawing.Size(248, 20);
            this._maskedTextBoxTime.TabIndex = 17;
            this._maskedTextBoxTime.Validating += new System.ComponentModel.CancelEventHandler(this._maskedTextBoxTime_Validating);
            this._maskedTextBoxTime.TextChanged += new System.EventHandler(this._maskedTextBoxTime_TextChanged);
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
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 206);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(418, 34);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnAdd.AutoSize = true;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnAdd.Location = new System.Drawing.Point(202, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(51, 23);
            this.btnAdd.TabIndex = 7;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this._btnAddNew_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCancel.AutoSize = true;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(340, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "btnClose";
            this.btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnOk.AutoSize = true;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnOk.Location = new System.Drawing.Point(259, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 8;
            this.btnOk.Text = "btnEdit";
            this.btnOk.Click += new System.EventHandler(this._btn_Update_Click);
            // 
            // MeasurementSetupSequenceViewAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(418, 240);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MeasurementSetupSequenceViewAdd";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "MeasurementSetupSequenceViewAdd";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        #region  Construction
       

        /// <summary>
        /// Initializes a new instance of the <see cref="T:MeasurementSetupSequenceViewAdd"/> class.
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <param name="routine">The routine.</param>
        public MeasurementSetupSequenceViewAdd(ISetupSequenceEntry entry, IMeasurementRoutine routine)
        {
            if (routine == null)
            {                
                // Raised before any control is built, so a failed construction leaves no
                // half-initialized form.
                throw new ArgumentException("Collection must not be null");
            }
            // Both properties are set before InitializeComponent because FillViewEntries, called
            // at the end, reads them.
            ActualRoutine = routine;            

            Entry = entry;
            
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Black);

            InitializeComponent();

            // Set after InitializeComponent because the text box does not exist before it; the
            // limit matches what SetupSequenceEntry allows.
            _tbText.MaxLength = SetupSequenceEntry.MaxNumberCharactersForText;

            // Localization must precede FillViewEntries only for labels; the combo box contents
            // come from the helper and are not touched here.
            LocalizeView();

            FillViewEntries();
        }

        /// <summary>
        /// Fills the view entries.
        /// </summary>
        private void FillViewEntries()
        {
            // setup
            List<string> possibleValues = MeasurementViewHelper.GetAvailableSetupNamesWithoutDirectionSetups(ActualRoutine);

            // The setup list depends on the routine, whereas the storing-condition and next-step
            // lists below do not take the routine.
            _cbSetup.Items.AddRange(possibleValues.ToArray());

            // storing condition
            List<string> storing = MeasurementViewHelper.GetAvailableStoringConditionStrings();
            foreach (string storingConditions in storing)            
            {
                _cbStoringCondition.Items.Add(storingConditions);
            }

            // automatic next step            
            List<string> autoStepStrings = MeasurementViewHelper.GetAvailableAutoNextStepStrings();
            foreach (string autoNextSteps in autoStepStrings)            
            {
                _cbAutomaticNextStep.Items.Add(autoNextSteps);
            }

            // set standardvalue
            _maskedTextBoxTime.Text = "00:00:00";
            _tbNumberOfRuns.Text = "1";
            // The setup list can be empty; selection is then left at -1 and GetEnteredValues later
            // reports that no valid setup is selected.
            if (_cbSetup.Items.Count > 0)
            {
                _cbSetup.SelectedIndex = 0;
            }
            // Selecting index 0 raises SelectedValueChanged, which runs DisableUnnecessaryItems
            // and enables or disables inputs for the first condition. Both this and the next line
            // assume the helper lists are not empty.
            _cbStoringCondition.SelectedIndex = 0;
            _cbAutomaticNextStep.SelectedIndex = 0;

            // Without a starting entry the defaults above remain: time 00:00:00, one run, first
            // item of each list.
            if (Entry == null)
            {
                return;
            }

            // initialize with last values
            _cbSetup.SelectedItem = Entry.SetupName;
            // Enum values are converted back to the same strings the combo boxes were filled with,
            // so the selection can match an existing item.
            _cbStoringCondition.SelectedItem = MeasurementViewHelper.GetStoringConditionString(Entry.StoringCondition);
            // Setting the text raises TextChanged, which checks the format once the mask is
            // complete.
            _maskedTextBoxTime.Text = MeasurementViewHelper.ConvertMeasureTimeToMaskedString(Entry.MeasureTime);
            _tbNumberOfRuns.Text = Entry.NumberOfRuns.ToString();
            _cbAutomaticNextStep.SelectedItem = MeasurementViewHelper.GetAutoNextStepString(Entry.AutoNextStep);
            _tbText.Text = Entry.Text;
            
        }

        /// <summary>
        /// Localizes the view.
        /// </summary>
        protected virtual void LocalizeView()
        {
            // Each caption is looked up by ID in the shared LanguagePicker; derived dialogs can
            // override this to use other captions.
            Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementSetupSequenceAddViewTitle");
            _lbStoringCondition.Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementStoringCondition");
            _lbSetup.Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementSetupName");
            _lbTimeSec.Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementTimeSec");
            _lbNumberOfRuns.Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementNOofRuns");
            _lbAutomaticNextStep.Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementAutomaticStep");
            _lbText.Text = LanguagePicker.Instance.GetValueForID("ID_MeasurementText");
            btnAdd.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");
            // The Ok button is labeled as add-and-close because its handler closes the dialog only
            // after a successful add.
            btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAddAndClose");
            btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
            CalculateDialogSize();
        }

        /// <summary>
        /// Lets derived dialogs relabel the Ok button with any text ID after the base localization
        /// has run.
        /// </summary>
        protected void LocalizeEditButton(string textId)
        {
            btnOk.Text = LanguagePicker.Instance.GetValueForID(textId);
        }

        /// <summary>
        /// Calculates the size of the dialog.
        /// </summary>
        private void CalculateDialogSize()
        {
        }

        #endregion 

        #region Properties

        /// <summary>
        /// Gets or sets the collection.
        /// </summary>
        /// <value>The collection.</value>
        public IMeasurementRoutine ActualRoutine
        {
            get { return _actualRoutine; }
            private set { _actualRoutine = value; }
        }

        /// <summary>
        /// Gets or sets the entry.
        /// </summary>
        /// <value>The entry.</value>
        public ISetupSequenceEntry Entry
        {
            get { return _entry; }
            private set { _entry = value; }
        }

        #endregion
        
        #region Handling Events
        
        /// <summary>
        /// Handles the Click event of the _btnCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without adding; entries already added through the Add button stay in the
            // routine.
            Close();
        }

        /// <summary>
        /// Handles the Click event of the _btn_Update control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void _btn_Update_Click(object sender, EventArgs e)
        {
            // add new item
            if (PerformAction())
            {
                // close dialog                
                Close();
            }
        }

        /// <summary>
        /// Returns true only when the entry was added. Validation failures return false, and
        /// GetEnteredValues has already shown any message it produces for them. An add rejected by
        /// TryAdd, or any exception from the entry constructor or TryAdd, is shown here in one
        /// error box.
        /// </summary>
        protected virtual bool PerformAction()
        {
            string setupName;
            StoringConditions storingCondition;
            AutoNextSteps autoNextstep;
            long measureTime;
            long numberOfRuns;
            string text;
            
            bool result = GetEnteredValues(out setupName, out storingCondition, out autoNextstep, out measureTime, out numberOfRuns, out text);
            if (result == false)
            {
                // No extra message here; GetEnteredValues decides whether the user sees one.
                return false;
            }

            ISetupSequenceEntry entry;
            string errorMessage;

            try
            {
                // build new entry
                entry = new SetupSequenceEntry(setupName, storingCondition, autoNextstep, measureTime, numberOfRuns, text);
                if (ActualRoutine.SetupSequences.TryAdd(entry) == true)
                {                    
                    // Entry is updated only on success, so after several Add clicks it holds the
                    // most recently added entry.
                    Entry = entry;

                    return true;
                }

                // TryAdd returned false, so the collection's own last error text explains the
                // rejection.
                errorMessage = ActualRoutine.SetupSequences.GetLastError();
            } 
            catch (Exception ex)
            {
                errorMessage = ex.Message;
            }
            // Shared display for both failure paths: the TryAdd error text or the exception
            // message.
            MessageBoxView message = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            message.ShowDialog();

            return false;
        }

        /// <summary>
        /// Checks the inputs in a fixed order: setup, storing condition, time, run count, next
        /// step, then text. It stops at the first failure and returns false. The out parameters are
        /// given defaults first so every early return leaves them assigned. Only the missing setup
        /// and the out-of-range run count show a message in this method; the other failures return
        /// false silently.
        /// </summary>
        protected bool GetEnteredValues(out string setupName, out StoringConditions storingCondition, out AutoNextSteps autoNextstep, out long measureTime, out long numberOfRuns, out string text)
        {
            autoNextstep = AutoNextSteps.Off;
            numberOfRuns = 1;
            measureTime = 0;
            storingCondition = StoringConditions.User;
            text = string.Empty;
            
            // - - - -  check values
            // setupName
            MessageBoxView msg;
            // Both checks are needed: the list can be empty, or it can have items with none
            // selected.
            if (_cbSetup.Items.Count > 0 && _cbSetup.SelectedIndex >= 0)
            {
                setupName = _cbSetup.SelectedItem.ToString();
            }
            else
            {
                msg = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_NoValidSetupSelected"), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                msg.ShowDialog();

                setupName = string.Empty;
                return false;
            }

            // storing condition            
            try
            {
                // GetSelectedStoringCondition returns false when nothing is selected; an exception
                // from the string-to-enum helper is also treated as invalid input.
                if (!GetSelectedStoringCondition(out storingCondition))
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // time
            if (MeasurementViewHelper.ConvertMaskedStringToMeasureTime(_maskedTextBoxTime.Text, out measureTime) == false)
            {
                // Time and run count are parsed even when their inputs are disabled for the chosen
                // storing condition, so the disabled fields must still hold valid values such as
                // the defaults.
                return false;
            }

            // runs
            if (!long.TryParse(_tbNumberOfRuns.Text, out numberOfRuns))
            {
                return false;
            }
            
            // Accepted range is 1 to 999999 inclusive. For example, 0 and 1000000 are rejected
            // with a message that shows these bounds, while 999999 passes.
            if (numberOfRuns <= 0 || numberOfRuns >= 1000000)
            {
                msg = new MessageBoxView(string.Format(LanguagePicker.Instance.GetValueForID("ID_ErrorRangeNumberOfRuns"), 1, 999999), LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                msg.ShowDialog();
                return false;
            }

            // automatic next step
            try
            {
                if (_cbAutomaticNextStep.SelectedIndex >= 0 && _cbAutomaticNextStep.SelectedItem != null)
                {
                    // The displayed string is mapped back to the enum by the helper; any exception
                    // from that mapping fails validation.
                    autoNextstep = MeasurementViewHelper.GetAutoNextStepOutOfString(_cbAutomaticNextStep.SelectedItem.ToString());
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }

            // text
            text = _tbText.Text;

            // The text is taken as typed; its length is already limited by MaxLength set in the
            // constructor.
            return true;
        }

        #endregion


        /// <summary>
        /// Lets derived dialogs hide the Add button so that only Ok and Close remain.
        /// </summary>
        protected bool ShowAddButton
        {
            get
            {
                return btnAdd.Visible;
            }
            set
            {
                btnAdd.Visible = value;
            }
        }

        /// <summary>
        /// Handles the KeyPress event of the textBoxNumberOfRuns control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void _tbNumberOfRuns_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering is left to the helper. Pasted text does not raise KeyPress, so
            // long.TryParse in GetEnteredValues remains the final check.
            ValidatingKeyPressHelper.OnKeyPressOnlyIntegerValues(e);
        }

        private void _btnAddNew_Click(object sender, EventArgs e)
        {
            // The result is ignored on purpose: the dialog stays open for further entries, and any
            // failure has already been reported.
            PerformAction();
        }

        private void _maskedTextBoxTime_Validating(object sender, CancelEventArgs e)
        {
            // MaskCompleted is false while any of the six required digits is missing, so an
            // incomplete time gets the message. The handler leaves e.Cancel untouched, so focus
            // still moves on after the message.
            if (_maskedTextBoxTime.MaskCompleted)
            {
                CheckValidTimeFormat();                
            }
            else
            {
                MessageBoxView msg = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_MeasurementTimeMessage"),
                                                        LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK,
                                                        MessageBoxIcon.Error);
                msg.ShowDialog();
            }            
        }

        private void CheckValidTimeFormat()
        {
            // The pattern has no anchors and matches two digits, colon, two digits, colon, two
            // digits anywhere in the text, for example 12:34:56.
            Regex regex = new Regex(@"\d\d:\d\d:\d\d");
            if (!regex.IsMatch(_maskedTextBoxTime.Text))
            {
                MessageBoxView msg = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_MeasurementTimeMessage"),
                                                        LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                msg.ShowDialog();                
            }
        }

        private void _maskedTextBoxTime_TextChanged(object sender, EventArgs e)
        {
            // Checking only a completed mask avoids a message on every keystroke while the user is
            // still typing.
            if (_maskedTextBoxTime.MaskCompleted)
            {
                CheckValidTimeFormat();   
            }
        }

        private void _cbStoringCondition_SelectedValueChanged(object sender, EventArgs e)
        {
            DisableUnnecessaryItems();
        }

        /// <summary>
        /// Disables the unnecessary items.
        /// </summary>
        private void DisableUnnecessaryItems()
        {
            StoringConditions condition;
            // Nothing selected means nothing to adjust; the current enabled states are kept.
            if (!GetSelectedStoringCondition(out condition))
            {
                return;
            }
            // autoNextStep will follow -> disable useless editboxes/comboboxes
            // records -> disable time
            if (condition == StoringConditions.NoOfRuns)
            {
                _maskedTextBoxTime.Enabled = false;
                _tbNumberOfRuns.Enabled = true;
                _cbAutomaticNextStep.Enabled = true;
            } 
                // time -> disable NumberOfRuns
            else if (condition == StoringConditions.Time)
            {
                _maskedTextBoxTime.Enabled = true;
                _tbNumberOfRuns.Enabled = false;
                _cbAutomaticNextStep.Enabled = true;
            }
                // running -> disable time, NumberOfRuns, autoNextStep
            else
            {
                _maskedTextBoxTime.Enabled = false;
                _tbNumberOfRuns.Enabled = false;
                // The user condition forces the next step to Off before the combo box is disabled, so
                // GetEnteredValues reads Off for this condition whatever was picked before.
                _cbAutomaticNextStep.SelectedItem = MeasurementViewHelper.GetAutoNextStepString(AutoNextSteps.Off);
                _cbAutomaticNextStep.Enabled = false;
            }
        }

        /// <summary>
        /// Gets the selected item from _comboBoxStoringCondition as StoringCondition.
        /// </summary>
        /// <returns>if cast was successful the enum will be returned</returns>
        private bool GetSelectedStoringCondition(out StoringConditions condition)
        {
            // User is only a placeholder here; callers must check the return value before using
            // condition.
            condition = StoringConditions.User;
            if (_cbStoringCondition.SelectedIndex >= 0 && _cbStoringCondition.SelectedItem != null)
            {
                condition = MeasurementViewHelper.GetStoringConditionOutOfString(_cbStoringCondition.SelectedItem.ToString());
                return true;
            } 
            return false;
        }
    }
}
