/*
 * Shows a WinForms dialog that takes one antenna calibration point: a frequency with its unit,
 * plus a factor value given either as gain or as electric antenna factor, and adds it to the
 * antenna's calibration point collection. The constructor builds the controls, sizes and localizes
 * them, then fills the combo boxes. Choosing an input type updates the unit label and factor
 * caption, and passes the factor text through a conversion hook from the previous unit to the new
 * one. Both submit buttons go through PerformAction, which parses the fields, builds the entry and
 * calls TryAdd, showing any failure in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;

namespace Jalvanor.SRM3006.Configuration.Views.AntennaCalibrationPointView
{
    /// <summary>
    /// This form represents an add dialog for the calibration
    /// point of an antenna.
    /// </summary>
    public class AntennaCalibrationPointViewAdd : TZM2007Form
    {
        /// <summary>
        /// These indexes match the order in which FillViewEntries adds the two input types: gain
        /// first, electric antenna factor second.
        /// </summary>
        private const int InputTypeIndexElectricAntennaFactor = 1;
        private const int InputTypeIndexGain = 0;
        /// <summary>
        /// Required by the constructor, because PerformAction adds new points to this antenna's
        /// CalibrationPoints.
        /// </summary>
        private IAntenna actualAntenna;
        /// <summary>
        /// May be null, which leaves the fields empty; after a successful add it points to the
        /// newly added entry.
        /// </summary>
        private IAntennaCalibrationPointEntry actualEntry;
        private ButtonX btnAdd;
        private ButtonX btnClose;

        private ButtonX btnEdit;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null unless a derived form sets it;
        /// Dispose checks for that.
        /// </summary>
        private IContainer components;
        private ComboBoxEx cbFrequencyUnit;
        private ComboBoxEx cbInputType;
        private Label lblFactor;
        private Label lblFactorUnit;

        private Label lblFrequency;
        private Label lblInputTtype;

        /// <summary>
        /// Unit the text in tbFactorValue is currently expressed in; it is the source unit when the
        /// input type changes, and it is null until the first selection change has finished.
        /// </summary>
        IUnitAntennaFactor _rememberCalUnit;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox tbFactorValue;

        private TextBox tbFrequencyValue;

        protected IAntennaCalibrationPointEntry ActualEntry
        {
            get { return actualEntry; }
            private set { actualEntry = value; }
        }

        protected IAntenna ActualAntenna
        {
            get { return actualAntenna; }
            private set { actualAntenna = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AntennaCalibrationPointViewAdd" /> class.
        /// </summary>
        public AntennaCalibrationPointViewAdd(
	        IAntennaCalibrationPointEntry entry, 
	        IAntenna antenna,
			IUnitAntennaFactor shownUnit)
        {
            if (antenna == null)
            {
                throw new ArgumentException("Collection must not be null");
            }
            ActualAntenna = antenna;
            ActualEntry = entry;

            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Silver);
            InitializeComponent();
            InitView();
            LocalizeView();
			FillViewEntries(shownUnit);
        }

        /// <summary>
        /// Gets or sets a value indicating whether [show add button].
        /// </summary>
        /// <value>
        /// <c>true</c> if [show add button]; otherwise, <c>false</c>.
        /// </value>
        protected bool ShowAddButton
        {
            // Control.Visible reads back false while the form is not yet shown, even after it was
            // set to true, so read this only once the dialog is visible.
            get { return btnAdd.Visible; }
            set { btnAdd.Visible = value; }
        }

        /// <summary>
        /// Localizes the edit button.
        /// </summary>
        protected void LocalizeEditButton(string textId)
        {
            // Lets derived dialogs relabel the second button with their own text id.
            btnEdit.Text = LanguagePicker.Instance.GetValueForID(textId);
        }
        /// <summary>
        /// Handles the SelectedIndexChanged event of the input type combo box.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs when FillViewEntries sets the first selection and on every later change; the
            // order matters because the conversion below must read _rememberCalUnit before the
            // last line moves it to the new unit.
            lblFactorUnit.Text = GetSelectedAntennaFactorUnit().ToString();
            // When an entry is set, the frequency fields are reloaded from ActualEntry on every
            // input-type switch.
            ShowFrequencyData(ActualEntry);
            ShowFactorLabelForSpecificUnit();
            // The frequency text and unit are passed along so an override of
            // GetCalValueForSpecificUnit can use them.
            ShowCalValueForSpecificUnit();
            _rememberCalUnit = GetSelectedAntennaFactorUnit();
        }

        /// <summary>
        /// Fills the view entries.
        /// </summary>
        private void FillViewEntries(IUnitAntennaFactor shownUnit)
        {
            // Adds one frequency unit per CombinedSIUnitKeys value, in the order Enum.GetValues
            // returns them.
            foreach (CombinedSIUnitKeys key in Enum.GetValues(typeof (CombinedSIUnitKeys)))
            {
                cbFrequencyUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(key));
            }
            cbInputType.Items.Add(LanguagePicker.Instance.GetValueForID("ID_AntennaTableGainFactor"));
            cbInputType.Items.Add(LanguagePicker.Instance.GetValueForID("ID_AntennaTableElectricAntennaFactor"));
            // Chooses a default frequency unit before the input type is set, because setting the
            // input type raises the selection handler, which reads cbFrequencyUnit.SelectedItem.
            cbFrequencyUnit.SelectedIndex = 0;

            // Es werden aus dem Dropdownmenü die Dezibel angewählt, wenn die erste
            // angezeigte Einheit Dezibel ist.
            if ((shownUnit != null && shownUnit.GetType() == typeof (UnitDezibelIsotropic)))
			{
                cbInputType.SelectedIndex = 0;
            }
            else // sonst die Elektrischen Antennenfaktoren.
            {
                cbInputType.SelectedIndex = 1;
                // A null or non-isotropic shown unit falls back to the unit that index 1 stands
                // for, so the conversion below has a matching target.
                shownUnit = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);
            }

            ShowFactorLabelForSpecificUnit();
            if (ActualEntry != null)
            {
                ShowFrequencyData(ActualEntry);
                // Converts the stored CalValue from the entry's own unit into shownUnit; the base
                // hook returns the text unchanged, e.g. "12.5" stays "12.5".
                tbFactorValue.Text =
                    GetCalValueForSpecificUnit(
						 ActualEntry.CalValue.ToString(),
						 shownUnit,
						 tbFrequencyValue.Text,
						 cbFrequencyUnit.SelectedItem,
                         ActualEntry.AntennaFactorUnit).ToString();
                ShowFactorLabelForSpecificUnit();
            }
        }

        /// <summary>
        /// Shows the frequency data.
        /// </summary>
        private void ShowFrequencyData(IAntennaCalibrationPointEntry entry)
        {
            if (entry != null)
            {
                // The helper picks a display value and unit for the stored frequency; a null entry
                // leaves both fields as they are.
                tbFrequencyValue.Text =
                     ShownEntryHelper.Instance.ShownFreqValue(entry.Frequency, entry.FrequencyUnit).ToString();
                cbFrequencyUnit.SelectedItem = 
                    ShownEntryHelper.Instance.ShownFreqUnit(entry.Frequency, entry.FrequencyUnit);
            }
        }

        /// <summary>
        /// Gets the selected antenna factor unit.
        /// </summary>
        private IUnitAntennaFactor GetSelectedAntennaFactorUnit()
        {
            IUnitAntennaFactor factorUnit;
            // Index 0 maps to dB isotropic; any other index, including -1 with nothing selected,
            // maps to dB per meter.
            if (cbInputType.SelectedIndex == InputTypeIndexGain)
            {
				factorUnit = UnitFlyweightFactory.
					Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic);
			}
			else
			{
				factorUnit = UnitFlyweightFactory.
					Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);
            }
            return factorUnit;
        }

        private void InitView()
        {
            // Widens the factor label to fit the longer of its two possible captions, so switching
            // input type never clips it.
            lblFactor.Size = new Size(
                GetFactorLabelNeededSize(),
                lblFactor.Size.Height);
        }

        private int GetFactorLabelNeededSize()
        {
            var neededSize1 = 
                MeasureStringSize(LanguagePicker.Instance.GetValueForID(
                    "ID_AntennaTableGainFactor"), lblFactor.Font);
            var neededSize2 =
                 MeasureStringSize(LanguagePicker.Instance.GetValueForID(
                    "ID_AntennaTableElectricAntennaFactor"), lblFactor.Font);
            // Uses the wider caption; on a tie the second one is used. Convert.ToInt32 rounds to
            // the nearest integer, so a width of 73.6 gives 74.
            if (neededSize1.Width > neededSize2.Width)
            {
                return Convert.ToInt32(neededSize1.Width);
            }
            return Convert.ToInt32(neededSize2.Width);
        }

        /// <summary>
        /// Measures the size of the string.
        /// </summary>
        /// <param name="textToMeasure">The text to measure.</param>
        /// <param name="font">The font.</param>
        /// <returns>Calculated Size of the given String without any Wrapping.</returns>
        private SizeF MeasureStringSize(string textToMeasure, Font font)
        {
            // Measures against this form's graphics and disposes them right after, so each call
            // creates a fresh Graphics.
            Graphics g = CreateGraphics();
            SizeF resultSize =
                g.MeasureString(textToMeasure, font);
            g.Dispose();
            return resultSize;
        }


        /// <summary>
        /// Reads the values entered in the view.
        /// </summary>
        /// <param name="frequency">The frequency.</param>
        /// <param name="frequencyUnit">The frequency unit.</param>
        /// <param name="calValue">The cal value.</param>
        /// <param name="calUnit">The cal unit.</param>
        /// <returns><c>true</c> if all values could be parsed; otherwise, <c>false</c>.</returns>
        protected bool GetValuesEntered(out double frequency,
                                        out ICombinedSIUnit frequencyUnit,
                                        out float calValue,
                                        out IUnitAntennaFactor calUnit)
        {
            // Out parameters are cleared first so every early return hands back defined values;
            // frequency is set by TryParse itself, to 0 on failure.
            frequencyUnit = null;
            calValue = 0;
            calUnit = null;
            // Parses with the current culture. On failure the error box is shown and the factor
            // field is not checked at all.
            if (!Double.TryParse(tbFrequencyValue.Text, out frequency))
            {
                var errorMessage = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
                                                  LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                                  MessageBoxButtons.OK, MessageBoxIcon.Hand);
                errorMessage.ShowDialog();
                return false;
            }
            // The 'as' cast yields null if the selected item is not an ICombinedSIUnit; that null
            // is passed on to the entry constructor.
            frequencyUnit = cbFrequencyUnit.SelectedItem as ICombinedSIUnit;

            if (!Single.TryParse(tbFactorValue.Text, out calValue))
            {
                var errorMessage = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
                                                  LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                                  MessageBoxButtons.OK, MessageBoxIcon.Hand);
                errorMessage.ShowDialog();
                return false;
            }
            // The factor unit comes from the input type combo, not from _rememberCalUnit.
            calUnit = GetSelectedAntennaFactorUnit();
            return true;
        }

		/// <summary>
		/// Shows the Calvalue (Anenna Factor/Gain Factor) depending on the selected Unit
		/// Gets called when the combobox selection changes.
		/// </summary>
		protected void ShowCalValueForSpecificUnit()
		{
			// Rewrites the factor text from _rememberCalUnit into the newly selected unit; with
			// the base hook the text stays as typed.
			tbFactorValue.Text = GetCalValueForSpecificUnit(tbFactorValue.Text, 
				GetSelectedAntennaFactorUnit(), 
				tbFrequencyValue.Text, 
				cbFrequencyUnit.SelectedItem,
				_rememberCalUnit).ToString();
		}

		/// <summary>
		/// Conversion hook used both when loading an entry and when the input type changes. The
		/// base version returns tbFactorValue as is. Because the constructor reaches it, an
		/// override runs before the derived constructor body.
		/// </summary>
		protected virtual string GetCalValueForSpecificUnit(string tbFactorValue,
			IUnitAntennaFactor calUnit,
			string tbFrequencyValue,
			object cbFrequencyUnit,
			IUnitAntennaFactor rememberCalUnit)
		{
			return tbFactorValue;
		}

		/// <summary>
		/// Called from the constructor, so an override runs before the derived class's constructor
		/// body.
		/// </summary>
		protected virtual void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_CalibrationPointViewTitleAdd");
            lblFrequency.Text = LanguagePicker.Instance.GetValueForID("ID_Frequency");
            lblInputTtype.Text = LanguagePicker.Instance.GetValueForID("ID_InputType");
            // This caption is replaced right after by ShowFactorLabelForSpecificUnit, once
            // FillViewEntries sets the input type.
            lblFactor.Text = LanguagePicker.Instance.GetValueForID("ID_Factor");
            btnAdd.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");
            // The second button adds and then closes, matching btnEdit_Click.
            btnEdit.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAddAndClose");
            btnClose.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// Shows the lbl factor for specific unit.
        /// </summary>
        private void ShowFactorLabelForSpecificUnit()
        {
            // Same index test as GetSelectedAntennaFactorUnit, so the caption and the unit label
            // agree.
            if (cbInputType.SelectedIndex == InputTypeIndexGain)
                lblFactor.Text = LanguagePicker.Instance.GetValueForID("ID_AntennaTableGainFactor");
            else
                lblFactor.Text = LanguagePicker.Instance.GetValueForID("ID_AntennaTableElectricAntennaFactor");
        }


        #region Event Handler

        /// <summary>
        /// Handles the Click event of the btnAdd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The result is ignored, so the dialog stays open for further points whether or not
            // the add worked.
            PerformAction();
        }

        ///<summary>
        /// Performs the actual action
        /// </summary>
        protected virtual bool PerformAction()
        {
            string errorText;
            double frequency;
            ICombinedSIUnit frequencyUnit;
            float calValue;
            IUnitAntennaFactor calUnit;

            // Parse failures have already shown their own message, so this returns without a
            // second box.
            var valuesEntered = GetValuesEntered(out frequency, out frequencyUnit, out calValue, out calUnit);
            if (!valuesEntered)
            {
                return false;
            }

            try
            {
                var entryAdd = new AntennaCalibrationPointEntry(frequency, frequencyUnit, calValue, calUnit);
                // A false result means the collection turned the entry down; its reason comes from
                // GetLastError.
                var wasItemAdded = ActualAntenna.CalibrationPoints.TryAdd(entryAdd);
                if (wasItemAdded)
                {
                    // Keeps the added entry so later reloads in the selection handler use its
                    // frequency.
                    ActualEntry = entryAdd;
                    return true;
                }
                errorText = ActualAntenna.CalibrationPoints.GetLastError();
            }
            catch (Exception ex)
            {
                errorText = ex.Message;
            }
            var errorMessage = new MessageBoxView(errorText,
                                              LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                              MessageBoxButtons.OK, MessageBoxIcon.Hand);
            errorMessage.ShowDialog();
            return false;
        }

        /// <summary>
        /// Handles the Click event of the btnEdit control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Closes only after a successful add; on failure the dialog stays open with the input
            // intact.
            if (PerformAction())
            {
                Close();
            }
        }

        /// <summary>
        /// Handles the Click event of the btnClose control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closes without adding anything; points already added with the Add button stay in the
            // collection.
            Close();
        }

        /// <summary>
        /// Handles the KeyPress event of the tbFrequencyValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void tbFrequencyValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Keystrokes are checked by the shared helper against the current text and selection;
            // GetValuesEntered still parses the result on submit.
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e, tbFrequencyValue.Text,
                                                                   tbFrequencyValue.SelectionStart,
                                                                   tbFrequencyValue.SelectionLength);
        }

        /// <summary>
        /// Handles the KeyPress event of the tbFactorValue control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void tbFactorValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Same keystroke check for the factor field, using the general numeric helper rather
            // than the frequency one.
            ValidatingKeyPressHelper.OnKeyPressOnlyNumericValues(e, tbFactorValue.Text,
                                                   tbFactorValue.SelectionStart,
                                                   tbFactorValue.SelectionLength);
        }

        #endregion

        #region private stuff

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The disposing flag keeps managed cleanup off the finalizer path; base.Dispose then
            // releases the form's own controls.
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
            btnAdd = new ButtonX();
            btnEdit = new ButtonX();
            lblFrequency = new Label();
            lblFactor = new Label();
            cbFrequencyUnit = new ComboBoxEx();
            tbFrequencyValue = new TextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            tbFactorValue = new TextBox();
            lblFactorUnit = new Label();
            lblInputTtype = new Label();
            cbInputType = new ComboBoxEx();
            tableLayoutPanel2 = new TableLayoutPanel();
            btnClose = new ButtonX();
            tableLayoutPanel1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            SuspendLayout();
            btnAdd.AccessibleRole = AccessibleRole.PushButton;
            btnAdd.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnAdd.AutoSize = true;
            btnAdd.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnAdd.Location = new Point(232, 3);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(81, 23);
            btnAdd.TabIndex = 4;
            btnAdd.Text = "_btnAddNew";
            btnAdd.Click += btnAdd_Click;
            btnEdit.AccessibleRole = AccessibleRole.PushButton;
            btnEdit.AutoSize = true;
            btnEdit.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnEdit.Location = new Point(319, 3);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new Size(75, 23);
            btnEdit.TabIndex = 5;
            btnEdit.Text = "_btnUpdate";
            btnEdit.Click += btnEdit_Click;
            lblFrequency.AutoSize = true;
            lblFrequency.Location = new Point(3, 10);
            lblFrequency.Name = "lblFrequency";
            lblFrequency.Padding = new Padding(0, 5, 0, 0);
            lblFrequency.Size = new Size(54, 18);
            lblFrequency.TabIndex = 8;
            lblFrequency.Text = "frequency";
            lblFactor.Location = new Point(3, 68);
            lblFactor.Name = "lblFactor";
            lblFactor.Padding = new Padding(0, 5, 0, 0);
            lblFactor.Size = new Size(74, 18);
            lblFactor.TabIndex = 10;
            lblFactor.Text = "factor";
            cbFrequencyUnit.DisplayMember = "Text";
            cbFrequencyUnit.DrawMode = DrawMode.OwnerDrawFixed;
            cbFrequencyUnit.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFrequencyUnit.FocusCuesEnabled = false;
            cbFrequencyUnit.FormattingEnabled = true;
            cbFrequencyUnit.Location = new Point(379, 13);
            cbFrequencyUnit.Name = "cbFrequencyUnit";
            cbFrequencyUnit.Size = new Size(78, 21);
            cbFrequencyUnit.TabIndex = 1;
            tbFrequencyValue.Location = new Point(83, 13);
            tbFrequencyValue.Name = "tbFrequencyValue";
            tbFrequencyValue.Size = new Size(283, 20);
            tbFrequencyValue.TabIndex = 0;
            tbFrequencyValue.KeyPress += tbFrequencyValue_KeyPress;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 102F));
            tableLayoutPanel1.Controls.Add(lblFrequency, 0, 0);
            tableLayoutPanel1.Controls.Add(cbFrequencyUnit, 2, 0);
            tableLayoutPanel1.Controls.Add(tbFactorValue, 1, 2);
            tableLayoutPanel1.Controls.Add(lblFactor, 0, 2);
            tableLayoutPanel1.Controls.Add(lblFactorUnit, 2, 2);
            tableLayoutPanel1.Controls.Add(lblInputTtype, 0, 1);
            tableLayoutPanel1.Controls.Add(cbInputType, 1, 1);
            tableLayoutPanel1.Controls.Add(tbFrequencyValue, 1, 0);
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Padding = new Padding(0, 10, 0, 0);
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
            tableLayoutPanel1.Size = new Size(478, 99);
            tableLayoutPanel1.TabIndex = 0;
            tbFactorValue.Location = new Point(83, 71);
            tbFactorValue.Name = "tbFactorValue";
            tbFactorValue.Size = new Size(283, 20);
            tbFactorValue.TabIndex = 3;
            tbFactorValue.KeyPress += tbFactorValue_KeyPress;
            lblFactorUnit.AutoSize = true;
            lblFactorUnit.Location = new Point(379, 68);
            lblFactorUnit.Name = "lblFactorUnit";
            lblFactorUnit.Padding = new Padding(0, 5, 0, 0);
            lblFactorUnit.Size = new Size(53, 18);
            lblFactorUnit.TabIndex = 11;
            lblFactorUnit.Text = "factorUnit";
            lblInputTtype.AutoSize = true;
            lblInputTtype.Location = new Point(3, 39);
            lblInputTtype.Name = "lblInputTtype";
            lblInputTtype.Padding = new Padding(0, 5, 0, 0);
            lblInputTtype.Size = new Size(30, 18);
            lblInputTtype.TabIndex = 9;
            lblInputTtype.Text = "input";
            cbInputType.DisplayMember = "Text";
            cbInputType.DrawMode = DrawMode.OwnerDrawFixed;
            cbInputType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbInputType.DropDownWidth = 250;
            cbInputType.FocusCuesEnabled = false;
            cbInputType.FormattingEnabled = true;
            cbInputType.Location = new Point(83, 42);
            cbInputType.Name = "cbInputType";
            cbInputType.Size = new Size(283, 21);
            cbInputType.TabIndex = 2;
            cbInputType.SelectedIndexChanged += comboBox1_SelectedIndexChanged;
            tableLayoutPanel2.ColumnCount = 4;
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel2.Controls.Add(btnClose, 3, 0);
            tableLayoutPanel2.Controls.Add(btnEdit, 2, 0);
            tableLayoutPanel2.Controls.Add(btnAdd, 0, 0);
            tableLayoutPanel2.Dock = DockStyle.Bottom;
            tableLayoutPanel2.Location = new Point(0, 117);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            tableLayoutPanel2.RowCount = 1;
            tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel2.Size = new Size(478, 34);
            tableLayoutPanel2.TabIndex = 1;
            btnClose.AccessibleRole = AccessibleRole.PushButton;
            btnClose.AutoSize = true;
            btnClose.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            btnClose.Location = new Point(400, 3);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(75, 23);
            btnClose.TabIndex = 6;
            btnClose.Text = "_btnCancel";
            btnClose.Click += btnClose_Click;
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(247, 247, 247);
            ClientSize = new Size(478, 151);
            ControlBox = false;
            Controls.Add(tableLayoutPanel2);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MaximumSize = new Size(558, 175);
            MinimizeBox = false;
            MinimumSize = new Size(358, 175);
            Name = "AntennaCalibrationPointViewAdd";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "AntennaCalibrationPointViewAdd";
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion (Windows Form Designer generated code)

        #endregion private stuff
    }
}
