using Jalvanor.SRM3006.Configuration.Controllers;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Infrastructure.Events;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace Jalvanor.SRM3006.Configuration.Views.AntennaCalibrationPointView
{
    public partial class AntennaCalibrationPointViewAdd: TZM2007Form
    {
        #region Members

        /// <summary>
        /// Flag to signalize if the current edit point is valid
        /// </summary>
        bool _isEditEntryValid = true;

        /// <summary>
        /// Flag, to save last added frequency
        /// </summary>
        double _rememberFrequency = 0;

        /// <summary>
        /// Flag, that signalizes if some errors have proved true
        /// </summary>
        bool _hasValidationErrors = false;
                

        /// <summary>
        /// Stores the actual antenna
        /// </summary>
        protected IAntenna _actualAntenna = null;

        /// <summary>
        /// Store the antenna based on construction by an existing entry
        /// </summary>
        protected IAntennaCalibrationPointEntry _actualEntry = null;

        /// <summary>
        /// Stores the applied Controller
        /// </summary>
        protected CableAntennaControllerBase _controller = null;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for the control
        /// </summary>
        /// <param name="entry">The selected entry</param>
        /// <param name="antenna">The Antenna where the entry belongs to</param>
        public AntennaCalibrationPointViewAdd(IAntennaCalibrationPointEntry entry, IAntenna antenna, IUnitAntennaFactor shownUnit)
        {
            // The antenna is required because the factor unit and the calibration point collection
            // are read from it.
            if (antenna == null)
            {
                throw new ArgumentException("Collection must not be null");
            }
            
            _actualAntenna = antenna;
            _actualEntry = entry;

            // The color scheme is applied before the controls are created, then the controls are
            // localized and filled.
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver); 
            InitializeComponent();
            LocalizeView();
            FillViewEntries();
        }

        /// <summary>
        /// Constructor for the control
        /// </summary>
        /// /// <param name="antenna">The Antenna where the entry belongs to</param>
        public AntennaCalibrationPointViewAdd(IAntenna antenna, IUnitAntennaFactor shownUnit)
            : this(null, antenna, shownUnit)
        {
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Fills the view with given values
        /// </summary>
        private void FillViewEntries()
        {
            
            // Unit items are added in enum order, and SelectedIndex 0 picks the first one, which
            // assumes the enum is not empty.
            foreach (CombinedSIUnitKeys key in Enum.GetValues(typeof(CombinedSIUnitKeys)))
            {
                cbFrequencyUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(key));
            }
            
            cbFrequencyUnit.SelectedIndex = 0;

            // Without an entry the view stays empty for adding a new point.
            if (ActualEntry == null)
            {
                return;
            }
            
            // The frequency value and the unit selected on the next line both come from
            // ShownEntryHelper, so they must be set together to stay consistent.
            tbFrequencyValue.Text = ShownEntryHelper.Instance.ShownFreqValue(ActualEntry.Frequency, 
                    ActualEntry.FrequencyUnit).ToString();

            cbFrequencyUnit.SelectedItem = ShownEntryHelper.Instance.ShownFreqUnit(ActualEntry.Frequency,
                ActualEntry.FrequencyUnit);

            tbFactorValue.Text = ActualEntry.CalValue.ToString();
        }

        /// <summary>
        /// Helper method to retrieve all entered values
        /// </summary>
        /// <param name="frequency">Output parameter for the frequency</param>
        /// <param name="calValue">Output parameter for the calValue</param>
        /// <returns>Returns true if it was succesfully</returns>
        protected bool GetValuesEntered(out double frequency, out ICombinedSIUnit frequencyUnit, out float calValue, out IUnitAntennaFactor calUnit)
        {
            frequency = 0;
            frequencyUnit = null;
            calValue = 0;
            calUnit = null;

            // Parsing uses the current culture, so a mismatched separator makes parsing fail and
            // shows the invalid-value box.
            if (!Double.TryParse(tbFrequencyValue.Text, out frequency))
            {
                var view = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
                                             LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            frequencyUnit = cbFrequencyUnit.SelectedItem as ICombinedSIUnit;

            // The calibration value is parsed as float, which matches the entry's stored value
            // type.
            if (!Single.TryParse(tbFactorValue.Text, out calValue))
            {
                var view = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_InvalidValue"),
                                             LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                             MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            // The unit is decided by the antenna's factor unit: cable-type units are saved as
            // decibel attenuation, all others as dB per metre. A missing factor unit falls back
            // to dB per metre.
            calUnit = (_actualAntenna.AntennaFactorUnit != null && _actualAntenna.AntennaFactorUnit.IsCable) ?
               UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.AttenuationDecibel) :
               UnitFlyweightFactory.Instance.GetCommonAntennaUnit(AntennaFactorUnitKeys.DecibelPerM);

            return true;
        }
        
        /// <summary>
        /// Virtual so the edit view can change the title after the shared labels are set.
        /// </summary>
        protected virtual void LocalizeView()
        {
            Text = LanguagePicker.Instance.GetValueForID("ID_CalibrationPointViewTitleAdd");
            lblFrequency.Text = LanguagePicker.Instance.GetValueForID("ID_Frequency");
            lblFactor.Text = LanguagePicker.Instance.GetValueForID("ID_CalibrationFactor");
             btnAdd.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");
             btnOk.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonAddAndClose");
            btnClose.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// Lets a subclass relabel the OK button, for example to an edit caption.
        /// </summary>
        protected void LocalizeEditButton(string textId)
        {
            btnOk.Text = LanguagePicker.Instance.GetValueForID(textId);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the AntennaID of the actual Antenna
        /// </summary>
        protected string ActualAntennaID
        {
            get
            {
                if (_actualAntenna != null)
                {
                    return _actualAntenna.ID;
                }
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the visiblity of the add button on top
        /// </summary>
        protected bool ShowAddButton
        {
            get { return btnAdd.Visible; }
            set { btnAdd.Visible = value; }
        }
        #endregion

        #region GUI Eventhandling

        /// <summary>
        /// The result is ignored, so the dialog stays open for adding more points.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            PerformAction();
        }

        /// <summary>
        /// Performs the save actions, and fullfills all checks
        /// </summary>
        /// <returns>Returns true if the actions was performed suecessfully</returns>
        protected virtual bool PerformAction()
        {
            double frequency = 0;
            ICombinedSIUnit frequencyUnit;
            float calValue = 0;
            IUnitAntennaFactor calUnit = null;

            var valuesFilled = GetValuesEntered(out frequency, out frequencyUnit, out calValue, out calUnit);

            if (!valuesFilled)
            {
                return false;
            }

            IAntennaCalibrationPointEntry newEntry;
            try
            {
                // Constructor exceptions carry the message shown to the user.
                newEntry = new AntennaCalibrationPointEntry(frequency, frequencyUnit, calValue, calUnit);
            }
            catch (Exception ex)
            {
                var view = new MessageBoxView(ex.Message,
                       LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
                view.ShowDialog();
                return false;
            }

            // On success the new entry and its frequency are remembered.
            if (_actualAntenna.CalibrationPoints.TryAdd(newEntry))
            {
               _actualEntry = newEntry;
               _rememberFrequency = frequency;
               return true;
            }

            // The collection is cast to ITryParsePattern to read why TryAdd failed.
            var error = ((ITryParsePattern)_actualAntenna.CalibrationPoints).GetLastError();
            var messView = new MessageBoxView(error,
                       LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                       MessageBoxButtons.OK, MessageBoxIcon.Error);
            messView.ShowDialog();
            return false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Close only after a successful save, so invalid input can be fixed without reopening
            // the dialog.
            if (PerformAction())
            {
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tbFrequencyValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e, tbFrequencyValue.Text, tbFrequencyValue.SelectionStart, tbFrequencyValue.SelectionLength);        
        }

        private void tbFactorValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValues(e, tbFactorValue.Text, tbFactorValue.SelectionStart, tbFactorValue.SelectionLength);           
        }

        #endregion
    }
}
