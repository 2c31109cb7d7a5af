/*
 * Lets the user enter one field point entry (a frequency with a unit, a level value, a formula and
 * a formula value) and add it to the E-field or H-field collection of a standard. The constructor
 * picks the level unit by checking which of the standard's two collections was passed in. It then
 * builds the controls, localizes them and fills them. A passed entry prefills the fields, with its
 * value converted into that level unit. The Add and Ok buttons both run PerformAction, which
 * parses the fields through GetValuesEntered, builds a FieldPointEntry and offers it to the
 * collection with TryAdd. Derived views can override PerformAction and LocalizeView, hide the Add
 * button and relabel the Ok button.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace Jalvanor.SRM3006.Configuration.Views.StandardEditView
{
    /// <summary>
    /// Externes Add- Fenster für eine Standard- FieldPointEntry-Liste
    /// </summary>
    public class StandardAddView : Infrastructure.Interface.TZM2007Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label lblFrequency;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbFrequencyUnit;
        private System.Windows.Forms.TextBox tbFrequency;
        private System.Windows.Forms.TextBox tbValue;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevComponents.DotNetBar.ButtonX btnAdd;
        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOk;
        private DevComponents.DotNetBar.LabelX lblX1_ValueUnit;
        private System.Windows.Forms.Label lblFormula;
        private System.Windows.Forms.TextBox tbFormulaValue;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cbFormula;


        /// <summary>
        /// Editing standard
        /// </summary>
        private readonly IStandard _actualStandard;

        /// <summary>
        /// Editing entry
        /// </summary>
        protected IFieldPointEntry _actualEntry;

        /// <summary>
        /// Editing collection
        /// </summary>
        protected readonly IFieldPointEntryCollection _actualCollection;

        /// <summary>
        /// Level unit for collection and selectedText
        /// </summary>
        protected readonly ILevelUnit _actualLevelUnit;

        /// <summary>
        /// Standard Clean up
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose call, not from the finalizer
            // path, and only when it was created.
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
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblFrequency = new Label();
            this.cbFrequencyUnit = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tbFrequency = new TextBox();
            this.tbValue = new TextBox();
            this.lblValue = new Label();
            this.lblX1_ValueUnit = new DevComponents.DotNetBar.LabelX();
            this.lblFormula = new Label();
            this.tbFormulaValue = new TextBox();
            this.cbFormula = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.tableLayoutPanel2 = new TableLayoutPanel();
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
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 102F));
            this.tableLayoutPanel1.Controls.Add(this.lblFrequency, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbFrequencyUnit, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbFrequency, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tbValue, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblValue, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblX1_ValueUnit, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblFormula, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.tbFormulaValue, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbFormula, 1, 2);
            this.tableLayoutPanel1.Dock = DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new Padding(0, 10, 0, 0);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.44481F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.44481F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.11037F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(351, 94);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblFrequency
            // 
            this.lblFrequency.AutoSize = true;
            this.lblFrequency.Location = new System.Drawing.Point(3, 10);
            this.lblFrequency.Name = "lblFrequency";
            this.lblFrequency.Padding = new Padding(0, 5, 0, 0);
            this.lblFrequency.Size = new System.Drawing.Size(54, 18);
            this.lblFrequency.TabIndex = 5;
            this.lblFrequency.Text = "frequency";
            // 
            // cbFrequencyUnit
            // 
            this.cbFrequencyUnit.DisplayMember = "Text";
            this.cbFrequencyUnit.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFrequencyUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFrequencyUnit.FocusCuesEnabled = false;
            this.cbFrequencyUnit.FormattingEnabled = true;
            this.cbFrequencyUnit.Location = new System.Drawing.Point(252, 13);
            this.cbFrequencyUnit.Name = "cbFrequencyUnit";
            this.cbFrequencyUnit.Size = new System.Drawing.Size(78, 21);
            this.cbFrequencyUnit.TabIndex = 1;
            // 
            // tbFrequency
            // 
            this.tbFrequency.Location = new System.Drawing.Point(63, 13);
            this.tbFrequency.Name = "tbFrequency";
            this.tbFrequency.Size = new System.Drawing.Size(158, 20);
            this.tbFrequency.TabIndex = 0;
            this.tbFrequency.KeyPress += new KeyPressEventHandler(this.tbFrequency_KeyPress);
            // 
            // tbValue
            // 
            this.tbValue.Location = new System.Drawing.Point(63, 41);
            this.tbValue.Name = "tbValue";
            this.tbValue.Size = new System.Drawing.Size(158, 20);
            this.tbValue.TabIndex = 2;
            this.tbValue.KeyPress += new KeyPressEventHandler(this.tbValue_KeyPress);
            // 
            // lblValue
            // 
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(3, 38);
            this.lblValue.Name = "lblValue";
            this.lblValue.Padding = new Padding(0, 5, 0, 0);
            this.lblValue.Size = new System.Drawing.Size(34, 18);
            this.lblValue.TabIndex = 6;
            this.lblValue.Text = "Value";
            // 
            // lblX1_ValueUnit
            // 
            this.lblX1_ValueUnit.AutoSize = true;
            this.lblX1_ValueUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblX1_ValueUnit.Location = new System.Drawing.Point(252, 41);
            this.lblX1_ValueUnit.Name = "lblX1_ValueUnit";
            this.lblX1_ValueUnit.Size = new System.Drawing.Size(0, 0);
            this.lblX1_ValueUnit.TabIndex = 8;
            // 
            // lblFormula
            // 
            this.lblFormula.AutoSize = true;
            this.lblFormula.Location = new System.Drawing.Point(3, 66);
            this.lblFormula.Name = "lblFormula";
            this.lblFormula.Padding = new Padding(0, 5, 0, 0);
            this.lblFormula.Size = new System.Drawing.Size(54, 18);
            this.lblFormula.TabIndex = 7;
            this.lblFormula.Text = "lblFormula";
            // 
            // tbFormulaValue
            // 
            this.tbFormulaValue.AcceptsReturn = true;
            this.tbFormulaValue.Location = new System.Drawing.Point(252, 69);
            this.tbFormulaValue.Name = "tbFormulaValue";
            this.tbFormulaValue.Size = new System.Drawing.Size(96, 20);
            this.tbFormulaValue.TabIndex = 4;
            this.tbFormulaValue.Text = "0";
            this.tbFormulaValue.KeyPress += new KeyPressEventHandler(this.tbFormulaValue_KeyPress);
            // 
            // cbFormula
            // 
            this.cbFormula.DisplayMember = "Text";
            this.cbFormula.DrawMode = DrawMode.OwnerDrawFixed;
            this.cbFormula.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFormula.FormattingEnabled = true;
            this.cbFormula.ItemHeight = 14;
            this.cbFormula.Location = new System.Drawing.Point(63, 69);
            this.cbFormula.Name = "cbFormula";
            this.cbFormula.Size = new System.Drawing.Size(129, 20);
            this.cbFormula.TabIndex = 3;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnCancel, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnOk, 2, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Bottom;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 115);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(351, 34);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // btnAdd
            // 
            this.btnAdd.AccessibleRole = AccessibleRole.PushButton;
            this.btnAdd.AutoSize = true;
            this.btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnAdd.Location = new System.Drawing.Point(135, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(51, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AccessibleRole = AccessibleRole.PushButton;
            this.btnCancel.AutoSize = true;
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnCancel.Location = new System.Drawing.Point(273, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "btnClose";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.AccessibleRole = AccessibleRole.PushButton;
            this.btnOk.AutoSize = true;
            this.btnOk.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnOk.Location = new System.Drawing.Point(192, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "btnEdit";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // StandardAddView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(351, 149);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(357, 229);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(357, 130);
            this.Name = "StandardAddView";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "StandardAddView";
            this.Load += new System.EventHandler(this.StandardAddView_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #region Constructor

        /// <summary>
        /// Chains with a null entry, so the form starts blank apart from the defaults set in
        /// FillViewEntries: MegaHertz and the first formula in the list.
        /// </summary>
        public StandardAddView(IStandard standard, IFieldPointEntryCollection collection)
            : this(null, standard, collection)
        {
        }

        /// <summary>
        /// Public constructor of standard edit view
        /// </summary>
        /// <param name="entry">editing entry</param>
        /// <param name="standard">editing standard</param>
        /// <param name="collection">editing collection</param>
        public StandardAddView(IFieldPointEntry entry, IStandard standard, IFieldPointEntryCollection collection)
        {
            // The standard is read right below for EField and HField, so a null standard is
            // rejected before any field is assigned.
            if (standard == null)
                throw new ArgumentException("Collection must not be null");
            _actualStandard = standard;
            _actualEntry = entry;
            _actualCollection = collection;

            // == on interface types compares references, so the collection must be the very
            // instance held in EField (volt per meter) or HField (ampere per meter). Any other
            // collection throws before the form is built.
            if (_actualCollection == _actualStandard.EField)
            {
                _actualLevelUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);
            }
            else if (_actualCollection == _actualStandard.HField)
            {
                _actualLevelUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.AmperePerMeter);
            }
            else
            {
                throw new ArgumentException("Correct collection not detected");
            }

            // The color scheme is applied before the controls are created.
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver);
            // Controls must exist before LocalizeView and FillViewEntries touch them. LocalizeView
            // is virtual, so an override runs here, before a derived constructor's body has run.
            InitializeComponent();
            LocalizeView();
            FillViewEntries();
        }
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether [show add button].
        /// </summary>
        /// <value><c>true</c> if [show add button]; otherwise, <c>false</c>.</value>
        protected bool ShowAddButton
        {
            // In WinForms, Visible reads false while the form itself is not shown, so this getter
            // can report false before the dialog is displayed.
            get { return btnAdd.Visible; }
            set { btnAdd.Visible = value; }
        }

        /// <summary>
        /// Set all values
        /// </summary>
        private void FillViewEntries()
        {
            // Every CombinedSIUnitKeys value becomes one unit object in the list. Selecting
            // MegaHertz afterwards relies on the factory returning an item that matches one of
            // those just added.
            foreach (CombinedSIUnitKeys viewunit in Enum.GetValues(typeof(CombinedSIUnitKeys)))
            {
                cbFrequencyUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(viewunit));
            }
            cbFrequencyUnit.SelectedItem = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);

            // The combo holds display strings, not enum values. GetValuesEntered maps the chosen
            // string back through GetFormulaOutOfString, so both helpers must agree on the text.
            foreach (FieldFrequencyFormula formula in Enum.GetValues(typeof(FieldFrequencyFormula)))
            {
                cbFormula.Items.Add(FieldFrequencyFormulaHelper.GetFormulaString(formula));
            }
            // The default is whichever formula string comes first in enum order.
            cbFormula.SelectedIndex = 0;
            lblX1_ValueUnit.Text = _actualLevelUnit.ToString();
            if (_actualEntry != null)
            {
                // The format prints the needed decimals without trailing zeros or an exponent:
                // 80.5 shows as "80.5" and 1000 as "1000". Only the stop frequency is shown, since
                // PerformAction uses the one entered frequency in both positions.
                tbFrequency.Text = _actualEntry.StopFrequency.ToString("0.######################################################################################");
                cbFrequencyUnit.SelectedItem = _actualEntry.StopFrequencyUnit;

                // The stored value may be in another level unit. It is converted into the
                // collection's unit because the unit label and any new entry both use
                // _actualLevelUnit.
                double convertedvalueForFrequencyRange =
                    SrmUnitConverter.Convert(_actualEntry.ValueForFrequencyRange,
                                             _actualEntry.ValueForFrequencyRangeUnit, _actualLevelUnit);

                tbValue.Text = convertedvalueForFrequencyRange.ToString("0.######################################################################################");

                cbFrequencyUnit.SelectedItem = _actualEntry.StopFrequencyUnit;
                cbFormula.SelectedItem = FieldFrequencyFormulaHelper.GetFormulaString(_actualEntry.Formula);
                // Written with the default current-culture format, which matches the
                // current-culture float.TryParse used when reading it back.
                tbFormulaValue.Text = _actualEntry.FormulaValue.ToString();
            }
        }

        /// <summary>
        /// Localizes the view.
        /// </summary>
        protected virtual void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_StandardAddViewTitle");
            lblFrequency.Text = LanguagePicker.Instance.GetValueForID("ID_StandardEditViewFrequency");
            lblValue.Text = LanguagePicker.Instance.GetValueForID("ID_StandardEditViewValue");
            lblFormula.Text = LanguagePicker.Instance.GetValueForID("ID_StandardEditViewFormula");
            btnAdd.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");
            btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAddAndClose");
            btnCancel.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// Localizes the edit button.
        /// </summary>
        protected void LocalizeEditButton(string textId)
        {
            // Replaces the "add and close" text set in LocalizeView, so it must be called after
            // the constructor has run.
            btnOk.Text = LanguagePicker.Instance.GetValueForID(textId);
        }

        /// <summary>
        /// Handles the Click event of the btnAdd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The dialog stays open whether or not the add succeeded, so several entries can be
            // added in a row.
            PerformAction(sender, e);
        }

        /// <summary>
        /// Handles the Click event of the btnOk control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Closes only on success. On failure the error has already been shown and the typed
            // values stay in place for correction.
            if (PerformAction(sender, e))
            {
                Close();
            }
        }

        /// <summary>
        /// Performs the action.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        /// <returns></returns>
        protected virtual bool PerformAction(object sender, EventArgs e)
        {
            double frequency;
            ICombinedSIUnit frequencyUnit;
            double value;
            ILevelUnit valueUnit;
            FieldFrequencyFormula formula;
            float formulaValue;
            // GetValuesEntered has already shown its own error message, so this only stops.
            if (!GetValuesEntered(out frequency, out frequencyUnit, out value, out valueUnit, out formula, out formulaValue))
                return false;

            FieldPointEntry entry;
            try
            {
                // The entered frequency and unit are passed twice. Any ArgumentException from the
                // entry's constructor is shown to the user with its message as is.
                entry = new FieldPointEntry(frequency, frequencyUnit, frequency, frequencyUnit, value, valueUnit, formula, formulaValue);
            }
            catch (ArgumentException exp)
            {
                string text = exp.Message;
                Infrastructure.Interface.MessageBoxView viewTemp = new MessageBoxView(text,
                    LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewTemp.ShowDialog();
                return false;
            }
            // Mit Collection.TryAdd testen, ob das Element hinzugefügt werden kann
            try
            {
                // On success _actualEntry is replaced with the added entry, so derived views
                // reading it afterwards see the new one. On false the collection's last error text
                // is shown.
                if (_actualCollection.TryAdd(entry))
                {
                    _actualEntry = entry;
                    return true;
                }
                string viewText = _actualCollection.GetLastError();
                Infrastructure.Interface.MessageBoxView viewTemp = new MessageBoxView(viewText,
                    LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewTemp.ShowDialog();
            }
            catch
            {
                // Any exception from TryAdd is reported with the collection's last error text, not
                // the exception's message, and the method then returns false.
                string viewText = _actualCollection.GetLastError();
                Infrastructure.Interface.MessageBoxView viewTemp = new MessageBoxView(viewText, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewTemp.ShowDialog();
            }
            return false;
        }

        /// <summary>
        /// Abbruch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Gets the values entered.
        /// </summary>
        /// <param name="frequency">The frequency.</param>
        /// <param name="frequencyUnit">The frequency unit.</param>
        /// <param name="value">The value.</param>
        /// <param name="valueUnit">The value unit.</param>
        /// <param name="formula">The formula.</param>
        /// <param name="formulaValue">The formula value.</param>
        /// <returns></returns>
        protected bool GetValuesEntered(out double frequency, out ICombinedSIUnit frequencyUnit, out double value, out ILevelUnit valueUnit, out FieldFrequencyFormula formula, out float formulaValue)
        {
            // Out parameters must be assigned on every path, including the early returns below.
            // frequency is assigned by TryParse itself.
            frequencyUnit = null;
            value = 0;
            valueUnit = null;
            formula = FieldFrequencyFormula.None;
            formulaValue = 0;
            // Frequency
            if (!double.TryParse(tbFrequency.Text, out frequency))
            {
                // Empty or unparsable text fails the current-culture parse and produces this
                // message. The form keeps its input and the caller stops.
                MessageBoxView viewTemp = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ValueLowerZero"),
                        LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewTemp.ShowDialog();
                return false;
            }
            // "as" gives null when nothing is selected or the item is not an ICombinedSIUnit. That
            // null is passed on unchecked to the FieldPointEntry constructor.
            frequencyUnit = cbFrequencyUnit.SelectedItem as ICombinedSIUnit;
            // Value
            if (!double.TryParse(tbValue.Text, out value))
            {
                MessageBoxView viewTemp = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_ValueLowerZero"),
                        LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                viewTemp.ShowDialog();
                return false;
            }
            // The value unit is never chosen by the user; it follows from whether the collection
            // is the E-field or the H-field one.
            valueUnit = _actualLevelUnit;

            // formula
            if (cbFormula.SelectedItem != null)
            {
                // Round-trips the display string back to the enum. If nothing is selected, formula
                // stays None.
                formula = FieldFrequencyFormulaHelper.GetFormulaOutOfString(cbFormula.SelectedItem.ToString());
            }
            // formulaValue
            if (!float.TryParse(tbFormulaValue.Text, out formulaValue))
            {
                // An unparsable formula value is an error only when a formula is chosen. For
                // example, with None selected and an empty text box, formulaValue becomes 0 and
                // the method returns true.
                if (formula != FieldFrequencyFormula.None)
                {
                    MessageBoxView viewTemp = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidFormulaValue"),
                        LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    viewTemp.ShowDialog();
                    return false;
                }
                formulaValue = 0;
            }
            return true;
        }

        /// <summary>
        /// Handles the KeyPress event of the tbFrequency control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void tbFrequency_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The helper gets the key event together with the current text and selection. It uses
            // the frequency-specific variant for positive numbers.
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e, tbFrequency.Text, tbFrequency.SelectionStart, tbFrequency.SelectionLength);
        }

        /// <summary>
        /// Handles the KeyPress event of the tbValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void tbValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same pattern as the frequency box, but it uses the general positive-number helper.
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(e, tbValue.Text, tbValue.SelectionStart, tbValue.SelectionLength);
        }

        /// <summary>
        /// Handles the KeyPress event of the tbFormulaValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void tbFormulaValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Uses the numeric helper without the "positive" restriction in its name, unlike the
            // other two boxes.
            ValidatingKeyPressHelper.OnKeyPressOnlyNumericValues(e, tbFormulaValue.Text, tbFormulaValue.SelectionStart, tbFormulaValue.SelectionLength);
        }

        /// <summary>
        /// Wired to Load in InitializeComponent but empty. All setup happens in the constructor.
        /// </summary>
        private void StandardAddView_Load(object sender, EventArgs e)
        {

        }
    }
}
