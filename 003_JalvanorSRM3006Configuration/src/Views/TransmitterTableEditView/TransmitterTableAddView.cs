/*
 * Gets a transmitter table entry from the user and adds it to a transmitter table. The form can be
 * opened with an existing entry or with null. An existing entry fills the center frequency, unit,
 * name and CBW fields. A null entry leaves the center frequency empty and no CBW selected. The CBW
 * list is built from a maximum width that depends on the entered center frequency. It is rebuilt
 * each time the CBW combo box gets focus. Add and Ok both run PerformAction, which checks the
 * input, builds a TransmitterTableEntry and calls TryAdd on the table's Transmitters collection;
 * Ok also closes the form, but only if the add succeeds.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

#endregion

namespace Jalvanor.SRM3006.Configuration.Views.TransmitterTableEditView
{
    public partial class TransmitterTableAddView : Infrastructure.Interface.TZM2007Form
    {
        /// <summary>
        /// The table that receives new entries; the constructor requires it to be non-null.
        /// </summary>
        private ITransmitterTable _actualTransmitter;
        /// <summary>
        /// The entry used to fill the fields at startup, or null. PerformAction replaces it with
        /// each entry that is added.
        /// </summary>
        private ITransmitterTableEntry _actualEntry;

        protected ITransmitterTable ActualTransmitter
        {
            get { return _actualTransmitter; }
            private set { _actualTransmitter = value; }
        }

        protected ITransmitterTableEntry ActualEntry
        {
            get { return _actualEntry; }
            private set { _actualEntry = value; }
        }

        public TransmitterTableAddView(ITransmitterTableEntry entry, ITransmitterTable service)
        {
            // Only the table is checked; a null entry is allowed and means the fields start empty.
            if (service == null)
            {
                throw new ArgumentException("Collection must not be null");
            }

            ActualTransmitter = service;
            ActualEntry = entry;

            // The color scheme is applied before InitializeComponent creates the controls.
            DevComponents.DotNetBar.RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, DevComponents.DotNetBar.Rendering.eOffice2007ColorScheme.Silver);

            InitializeComponent();

            // This is subscribed after InitializeComponent, because cbAvailableCbw does not exist
            // before that call.
            cbAvailableCbw.Enter += cbAvailableCbw_Enter;

            LocalizeView();

            FillViewEntries();

            // Limits typed names to 15 characters.
            tbTransmitterNameValue.MaxLength = 15;
        }

        private void cbAvailableCbw_Enter(object sender, EventArgs e)
        {
            // The list is rebuilt on every focus so its limit follows the center frequency
            // currently typed. The selection is then restored to the entry's CBW, or cleared if
            // there is no entry.
            FillAvailableCbwComboxItems();
            SetCbwValueInAvailableCombobox();
        }

        /// <summary>
        /// Derived forms can hide the Add button so that only Ok and Close remain.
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

        private void FillViewEntries()
        {
            foreach (CombinedSIUnitKeys unitKey in Enum.GetValues(typeof (CombinedSIUnitKeys)))
            {
                // Items are added in the order Enum.GetValues returns, so index 1 below selects
                // the second CombinedSIUnitKeys value.
                cbCenterFrequencyUnit.Items.Add(UnitFlyweightFactory.Instance.GetCombinedSIUnit(unitKey));
            }

            cbCenterFrequencyUnit.SelectedIndex = 1;

            if (ActualEntry == null)
            {
                return;
            }

            // The ShownEntryHelper value and unit are written as a pair, so the number and the
            // selected unit describe the same frequency.
            tbCenterFrequencyValue.Text = ViewHelper.ShownEntryHelper.Instance.ShownFreqValue(ActualEntry.TransmitterCenterFrequency, ActualEntry.UnitCenterFrequency).ToString();
            tbTransmitterNameValue.Text = ActualEntry.TransmitterName;
            cbCenterFrequencyUnit.SelectedItem = ViewHelper.ShownEntryHelper.Instance.ShownFreqUnit(ActualEntry.TransmitterCenterFrequency, ActualEntry.UnitCenterFrequency);

            RefreshAndSelectFirstCbwEntry();

            SetCbwValueInAvailableCombobox();
        }

        private void RefreshAndSelectFirstCbwEntry()
        {
            FillAvailableCbwComboxItems();

          // Guards SelectedIndex = 0, which would throw on an empty list.
          if (cbAvailableCbw.Items.Count > 0)
            {
                cbAvailableCbw.SelectedIndex = 0;
            }
        }

        private void FillAvailableCbwComboxItems()
        {
            var cbwEntry = GetMaxCbwForEntry();

            if (cbwEntry != null)
            {
                // With a parseable center frequency, the list is capped by the computed maximum
                // entry.
                SRMUserControls.AvailableCbwComboboxHelper.FillAvailableCbwComboList(cbAvailableCbw.Items, cbwEntry.CbwValue, cbwEntry.CbwUnit);
            }
            else
            {
                // If no maximum entry is found, the list is filled with a limit of 0 Hz.
                SRMUserControls.AvailableCbwComboboxHelper.FillAvailableCbwComboList(cbAvailableCbw.Items, 0, UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz));
            }
        }

        private AvailableCbwValueEntry GetMaxCbwForEntry()
        {
            AvailableCbwValueEntry cbwEntry;
            double centerFrequency;
            double targetCenterFrequency;
            double maxEntryCbw;

            // Example: 100 MHz becomes 100,000,000 Hz. The width is 100,000,000 - 9000 =
            // 99,991,000. Because 100,000,000 + 99,991,000 stays under 6,000,000,000, there is no
            // clamp, and doubling gives 199,982,000. For 5,999,000,000 Hz, the sum exceeds the
            // ceiling, so the width becomes 1,000,000, and doubling gives 2,000,000.
            if (GetCenterEnteredFrequencyValue(out centerFrequency))
            {
                var enteredCenterFreqUnit = GetCenterEnteredFrequencyUnit();
                var targetUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
                targetCenterFrequency = SrmUnitConverter.Convert(centerFrequency, enteredCenterFreqUnit, targetUnit);

                double maxForLowerFreqBorder = 9000;
                maxEntryCbw = targetCenterFrequency - maxForLowerFreqBorder;

                if (targetCenterFrequency + maxEntryCbw > 6000d * 1000 * 1000)
                {
                    maxEntryCbw = 6000d * 1000 * 1000 - targetCenterFrequency;
                }

                maxEntryCbw *= 2;
            }
            else
            {
                // Text that does not parse falls back to a fixed limit of 32,000,000.
                maxEntryCbw = 32 * 1000 * 1000;
            }

            // The computed limit is passed to AvailableCbwValueList.GetNearestEntryFromBottom;
            // this method returns whatever that call returns, including null.
            cbwEntry = AvailableCbwValueList.GetNearestEntryFromBottom(maxEntryCbw);

            return cbwEntry;
        }

        private void SetCbwValueInAvailableCombobox()
        {
            if(ActualEntry!=null)
            {
                cbAvailableCbw.SelectedItem = AvailableCbwValueList.GetEntry(ActualEntry.TransmitterCBW, ActualEntry.UnitCBW);
            }
            else
            {
                // With no entry, the selection is cleared so the user has to choose a CBW. If no
                // CBW is chosen, CheckForValidCbwSelection rejects the input.
                if (cbAvailableCbw.Items.Count > 0)
                {
                    cbAvailableCbw.SelectedItem = null;
                }
            }
        }

        /// <summary>
        /// This is virtual and is called from the constructor, so an override runs before the
        /// derived class's constructor body.
        /// </summary>
        protected virtual void LocalizeView()
        {
            Text =
                LanguagePicker.Instance.GetValueForID("ID_TransmitterTableAddViewTitle");

            lblCenterFrequency.Text =
                LanguagePicker.Instance.GetValueForID("ID_TransmitterTableHeaderCenterFrequency");
            lblTransmitterName.Text =
                LanguagePicker.Instance.GetValueForID("ID_TransmitterName");
            lblCBW.Text =
                LanguagePicker.Instance.GetValueForID("ID_Cbw");
            btnAdd.Text =
                LanguagePicker.Instance.GetValueForID("ID_ButtonAdd");

            btnOk.Text =
                LanguagePicker.Instance.GetValueForID("ID_ButtonAddAndClose");

            btnCancel.Text =
                LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
        }

        /// <summary>
        /// Lets a derived form give the Ok button a different caption.
        /// </summary>
        protected void LocalizeEditButton(string textId)
        {
            btnOk.Text =
                LanguagePicker.Instance.GetValueForID(textId);
        }

        protected bool GetValuesEntered(out double centerFrequency, out ICombinedSIUnit centerFrequencyUnit, out double CbwValue, out ICombinedSIUnit CbwUnit)
        {
            // C# requires every out parameter to be set before any return, so all of them get
            // defaults first. Any false return leaves these defaults in place.
            centerFrequencyUnit = null;
            CbwValue = 0;
            CbwUnit = null;

            
            if (!GetCenterEnteredFrequencyValue(out centerFrequency))
            {
                var messageBoxView = new Infrastructure.Interface.MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_LowerFrequencyValueLowerZero"),
                  LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                  MessageBoxButtons.OK, MessageBoxIcon.Error);

                messageBoxView.ShowDialog();

                return false;
            }

            centerFrequencyUnit = GetCenterEnteredFrequencyUnit();


            var targetUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            double targetCentFreqValue = SrmUnitConverter.Convert(centerFrequency, centerFrequencyUnit, targetUnit);

            // The range check is done in Hz. Both limits are inclusive: exactly 9000 Hz and
            // exactly 6,000,000,000 Hz are accepted.
            if (targetCentFreqValue < 9000)
            {
                var messageBoxView = new Infrastructure.Interface.MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_TransmitterCenterFrequencyValueTooLow"),
                      LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);

                messageBoxView.ShowDialog();
                return false;
            }
            if (targetCentFreqValue > 6000d * 1000 * 1000)
            {
                var messageBoxView = new Infrastructure.Interface.MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_TransmitterCenterFrequencyValueTooHigh"),
                      LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);

                messageBoxView.ShowDialog();
                return false;
            }

            // The selected CBW is checked against the maximum derived from the current text. It is
            // not checked against the last list shown.
            if (!CheckForValidCbwSelection(centerFrequency, centerFrequencyUnit))
            {
                var messageBoxView = new Infrastructure.Interface.MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_WrongCbwSelection"),
                      LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);

                messageBoxView.ShowDialog();
                return false;
            }

            var selectedCbw = GetEnteredCbw();

            // A null selection normally fails the check above first, so this return shows no
            // message.
            if (selectedCbw == null)
            {
                return false;
            }

            CbwValue = selectedCbw.CbwValue;
            CbwUnit = selectedCbw.CbwUnit;

            return true;
        }

        private AvailableCbwValueEntry GetEnteredCbw()
        {
            return cbAvailableCbw.SelectedItem as AvailableCbwValueEntry;
        }

        private ICombinedSIUnit GetCenterEnteredFrequencyUnit()
        {
            return cbCenterFrequencyUnit.SelectedItem as ICombinedSIUnit;
        }

        private bool GetCenterEnteredFrequencyValue(out double centerFrequency)
        {
            return Double.TryParse(tbCenterFrequencyValue.Text, out centerFrequency);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            PerformAction(sender, e);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Close runs only when the add succeeded. On failure the form stays open with the
            // user's input intact.
            if (PerformAction(sender, e))
            {
                Close();
            }
        }

        /// <summary>
        /// Derived forms can override this to do something other than an add. The Add and Ok
        /// handlers both call it.
        /// </summary>
        protected virtual bool PerformAction(object sender, EventArgs e)
        {
            double centerFrequency;
            ICombinedSIUnit centerFrequencyUnit;
            double CbwValue;
            ICombinedSIUnit CbwUnit;

            bool success = GetValuesEntered(out centerFrequency, out centerFrequencyUnit, out CbwValue, out CbwUnit);

            if (!success)
            {
                return false;
            }

            TransmitterTableEntry transmitterEntry;
            try
            {
                // The last two constructor arguments are always "---" and
                // TransmitterPolarization.HORIZONTAL. Any exception from the constructor is shown
                // to the user as an error message.
                transmitterEntry = new TransmitterTableEntry(centerFrequency, centerFrequencyUnit, CbwValue, CbwUnit, tbTransmitterNameValue.Text, "---", TransmitterPolarization.HORIZONTAL);
            }
            catch (Exception exc)
            {
                var messageBoxView = new Infrastructure.Interface.MessageBoxView(exc.Message,
                LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                MessageBoxButtons.OK, MessageBoxIcon.Error);

                messageBoxView.ShowDialog();

                return false;
            }


            if (ActualTransmitter.Transmitters.TryAdd(transmitterEntry))
            {
                // Storing the new entry means the next time the CBW combo gets focus, it reselects
                // this entry's CBW.
                ActualEntry = transmitterEntry;
                return true;
            }

            // When TryAdd rejects the entry, the collection's last error text is shown to the
            // user.
            string errorMessage = ActualTransmitter.Transmitters.GetLastError();

            var messageView = new Infrastructure.Interface.MessageBoxView(errorMessage,
                      LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
            messageView.ShowDialog();

            return false;
        }

        private bool CheckForValidCbwSelection(double centerFreq, ICombinedSIUnit centFreqUnit)
        {
            var maxCbwEntry = GetMaxCbwForEntry();
            var selectedCbw = GetEnteredCbw();

            if (selectedCbw == null || maxCbwEntry == null)
            {
                return false;
            }

            // The selected CBW is converted into the maximum entry's unit so the two values can be
            // compared.
            var selectedCbwValueBase = SrmUnitConverter.Convert(selectedCbw.CbwValue, selectedCbw.CbwUnit,
                                                                maxCbwEntry.CbwUnit);

            // Both values are rounded to whole numbers, so small conversion differences do not
            // reject a width equal to the maximum.
            if (Math.Round(selectedCbwValueBase, 0) > Math.Round(maxCbwEntry.CbwValue, 0))
            {
                return false;
            }

            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string CheckAndCorrectTransmitterTableEntry(string channelName)
        {
            // Example: a 16-character name becomes its first 12 characters plus "...", which is 15
            // characters. Names of 15 characters or fewer are returned unchanged.
            if (channelName.Length > 15)
            {
                channelName = channelName.Substring(0, 12) + "...";
            }
            return channelName;
        }

        private void tbCenterFrequencyValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The current text and the selection position and length are passed to the helper
            // along with the key event.
            Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl.ValidatingKeyPressHelper.OnKeyPressOnlyPositiveNumericValuesFrequence(e, tbCenterFrequencyValue.Text, tbCenterFrequencyValue.SelectionStart, tbCenterFrequencyValue.SelectionLength);
        }
    }
}
