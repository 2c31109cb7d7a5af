/*
 * Dialog that adds calibration points, each a frequency and an attenuation value, to a cable's
 * calibration point collection. The constructor checks its arguments, picks the factor unit to
 * show, builds the controls, localizes them and fills the fields from an existing entry if one is
 * given. A button click runs PerformAction, which reads the fields through GetValuesEntered,
 * builds a new entry and hands it to the collection. Any failure is shown in a message box. The
 * add button keeps the dialog open for further points, while OK closes it only after a successful
 * add. LocalizeView, PerformAction and ShowAddButton are the hooks a derived view can use to reuse
 * this form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views.CableCalibrationPointView
{
    public partial class CableCalibrationPointViewAdd: TZM2007Form
    {
        #region Members

        /// <summary>
        /// Stores the actual cable
        /// </summary>
        protected ICable _actualCable = null;

        /// <summary>
        /// Stores the entry based on construction by an existing entry
        /// </summary>
        protected ICableCalibrationPointEntry _actualEntry = null;

        /// <summary>
        /// Stores the shown calibration unit
        /// </summary>
        private IUnitCableAttenuationFactor _shownFactorUnit = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the control
        /// </summary>
        /// <param name="entry">The selected entry</param>
        /// <param name="cable">The cable where the entry belongs to</param>
        public CableCalibrationPointViewAdd(IUnitCableAttenuationFactor calUnit, ICableCalibrationPointEntry entry, ICable cable)
        {
            // A null cable is rejected at once because every add goes into its calibration point
            // collection.
            if (cable == null)
            {
                throw new ArgumentException("Collection must not be null");
            }
            // Either a unit or an entry is needed so that a shown unit can be chosen; passing both
            // as null throws.
            if (calUnit == null && entry == null)
            {
                throw new ArgumentException();
            }
            _actualCable = cable;
            _actualEntry = entry;
            // An explicit unit takes priority over the entry's own unit, which is used only when
            // calUnit is null.
            _shownFactorUnit = calUnit != null ? calUnit : entry.CalUnit;

            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver); 
            // InitializeComponent must run before LocalizeView and FillViewEntries, which write to
            // the controls it creates.
            InitializeComponent();
            LocalizeView();
            FillViewEntries();
        }

        /// <summary>
        /// Constructor for the control
        /// </summary>
        /// <param name="cable">The cable where the entry belongs to</param>
        public CableCalibrationPointViewAdd(IUnitCableAttenuationFactor calUnit, ICable cable):
            this(calUnit, null, cable)
        {
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the view with given values
        /// </summary>
        private void FillViewEntries()
        {
            // Adds one frequency unit per CombinedSIUnitKeys value, in enum order, taking each
            // from the flyweight factory.
            foreach (CombinedSIUnitKeys key in Enum.GetValues(typeof(CombinedSIUnitKeys)))
            {
                cbFrequencyUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(key));
            }

            // The first unit is the default for a new point and is replaced below when an entry is
            // shown.
            cbFrequencyUnit.SelectedIndex = 0;

            // The unit label is set even for a new point, from the unit chosen in the constructor.
            lblFactorUnit.Text = _shownFactorUnit.ToString();

            // For a new point the value fields stay empty.
            if (_actualEntry == null)
            {
                return;
            }
            
            // ShownEntryHelper chooses the displayed frequency number and its unit from the stored
            // frequency and unit, and the unit is selected among the items added above.
            tbFrequencyValue.Text = ShownEntryHelper.Instance.ShownFreqValue(_actualEntry.Frequency,
                    _actualEntry.FrequencyUnit).ToString();

            cbFrequencyUnit.SelectedItem = ShownEntryHelper.Instance.ShownFreqUnit(_actualEntry.Frequency,
                _actualEntry.FrequencyUnit);

            // The stored calibration value is written with its default ToString formatting.
            tbFactorValue.Text = _actualEntry.CalValue.ToString();
        }

        /// <summary>
        /// Helper method to retrieve all entered values
        /// </summary>
        /// <param name="frequency">Output parameter for the frequency</param>
        /// <param name="calValue">Output parameter for the calValue</param>
        /// <returns>Returns true if it was succesfully</returns>
        protected bool GetValuesEntered(out double frequency, out ICombinedSIUnit frequencyUnit, out float calValue, out IUnitCableAttenuationFactor calUnit)
        {
            // Every out parameter gets a default first, as C# requires them to be assigned before
            // each return, including the early failure returns.
            frequency = 0;
            frequencyUnit = null;
            calValue = 0;
            calUnit = null;

            // Parsing uses the current culture; on failure a localized error box is shown and
            // false is returned, so the caller adds nothing.
            if (!Double.TryParse(tbFrequencyValue.Text, out frequency))
            {
                var view = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
                                             LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            // A selected item that is not an ICombinedSIUnit gives null here, and that null is
            // passed on to the entry constructor.
            frequencyUnit = cbFrequencyUnit.SelectedItem as ICombinedSIUnit;

            if (!Single.TryParse(tbFactorValue.Text, out calValue))
            {
                var view = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
                                             LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            // The entry unit is always the cable attenuation Dezibel unit, not the unit shown in
            // lblFactorUnit.
            calUnit = UnitFlyweightFactory.Instance.GetCableAttenuationUnit(
               CableFactorUnitKeys.Dezibel);

            return true;
        }

        /// <summary>
        /// Virtual and called from the base constructor, so an override runs before the derived
        /// constructor body.
        /// </summary>
        protected virtual void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_CalibrationPointViewTitleAdd");
            lblFrequency.Text = LanguagePicker.Instance.GetValueForID("ID_Frequency");
            lblFactor.Text = LanguagePicker.Instance.GetValueForID("ID_FactorAttenuation"); 
            btnAdd.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");
            btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAddAndClose");
            btnClose.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// Lets a derived view replace the text of the OK button after base localization.
        /// </summary>
        protected void LocalizeEditButton(string textId)
        {
            btnOk.Text = LanguagePicker.Instance.GetValueForID(textId);
        }

        #endregion

        #region GUI Eventhandling

        /// <summary>
        /// Gets or sets the visiblity of the add button on top
        /// </summary>
        protected bool ShowAddButton
        {
            // Exposes the add button's visibility so a derived view can hide it.
            get { return btnAdd.Visible; }
            set { btnAdd.Visible = value; }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The result is ignored, so the dialog stays open whether or not the point was added.
            PerformAction(sender, e);
        }

        /// <summary>
        /// Performs the save actions, and fullfills all checks
        /// </summary>
        /// <returns>Returns true if the actions was performed suecessfully</returns>
        protected virtual bool PerformAction(object sender, EventArgs e)
        {
            double frequency = 0;
            ICombinedSIUnit frequencyUnit;
            float calValue = 0;
            IUnitCableAttenuationFactor calUnit = null;

            var valuesFilled = GetValuesEntered(out frequency, out frequencyUnit, out calValue, out calUnit);

            if (!valuesFilled)
            {
                return false;
            }

            ICableCalibrationPointEntry newEntry;
            // Exceptions from the entry constructor are shown with their own message and the add
            // is abandoned.
            try
            {
                newEntry = new CableCalibrationPointEntry(frequency, frequencyUnit, calValue, calUnit);
            }
            catch (Exception ex)
            {
                var view = new MessageBoxView(ex.Message,
                       LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            // On success the new entry becomes the current entry; on refusal nothing is stored
            // here.
            if (_actualCable.CalibrationPoints.TryAdd(newEntry))
            {
               _actualEntry = newEntry;
               return true;
            }

            // The collection must implement ITryParsePattern so its last error text can be shown;
            // the cast throws otherwise.
            var error = ((ITryParsePattern)_actualCable.CalibrationPoints).GetLastError();
            var messView = new MessageBoxView(error,
                       LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            messView.ShowDialog();
            return false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Closes only when the add succeeded, so the user can correct input after an error.
            if (PerformAction(sender, e))
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without saving anything that is still in the fields.
            Close();
        }

        private void tbFrequencyValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The current text and selection are passed so the helper can judge the key press
            // against the text it would produce.
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e, tbFrequencyValue.Text, tbFrequencyValue.SelectionStart, tbFrequencyValue.SelectionLength);        
        }

        private void tbFactorValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(e, tbFactorValue.Text, tbFactorValue.SelectionStart, tbFactorValue.SelectionLength);           
        }

        #endregion
    }
}
