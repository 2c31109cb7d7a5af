using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable.Interfaces;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Configuration.Views.TransmitterTableEditView;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views.TransmitterTableEditView
{
    /// <summary>Form for changing the entries in the transmitter table</summary>
    public class TransmitterTableEditView : TransmitterTableAddView
    {
        private System.ComponentModel.IContainer components;

        /// <summary>Constructor</summary>
        public TransmitterTableEditView(ITransmitterTableEntry entry, ITransmitterTable service) 
        : base(entry, service)
        {
            // Reuses the add form in edit mode. The add button is hidden and the action button is
            // relabelled as Edit.
            this.ShowAddButton = false;
            LocalizeEditButton("ID_ButtonEdit");
        }

        /// <summary>
        /// Localize all texts for this control
        /// </summary>
        protected override void LocalizeView()
        {
            base.LocalizeView();
            this.Text = LanguagePicker.Instance.GetValueForID("ID_TransmitterTableEditViewTitle");
        }
        
        
        /// <summary>
        /// Method used to perform edit if triggered by button
        /// </summary>
        /// <param name="sender">
        /// If no other object equal to null -> EmptyEventArgs.Instance;
        /// </param>
        /// <param name="e">EventArgs to forward for listeners</param>
        /// <returns>
        /// True: everything worked, no problem occured.
        /// False: PerfromEdit method have to stop after.
        /// </returns>
        protected override bool PerformAction(object sender, System.EventArgs e)
        {
            // With no entry to edit, the action reports success and leaves everything as it is.
            if (ActualEntry == null)
                return true;
            else
            {
                // First check all user input values
                double lowerFrequencyValue, transmitterCBW;
                ICombinedSIUnit lowerFrequencyUnit, transmitterCBWUnit;

                bool parseSuccessful = GetValuesEntered(out lowerFrequencyValue, out lowerFrequencyUnit,
                                                        out transmitterCBW, out transmitterCBWUnit);
                // Stops if any input fails to parse, so that no field of the entry is changed.
                if (!parseSuccessful)
                {
                    return false;
                }


                // Update all informations on existing entry
                if (ActualTransmitter.Transmitters.TryChangeCenterFrequency(ActualEntry, lowerFrequencyValue, lowerFrequencyUnit)
                    && ActualTransmitter.Transmitters.TryChangeTransmitterName(ActualEntry, tbTransmitterNameValue.Text.ToString())
                    && ActualTransmitter.Transmitters.TryChangeTransmitterCBW(ActualEntry,  transmitterCBW, transmitterCBWUnit))
                    return true;

                // Show the reason why the entry could not be changed
                string lastError = ((ITryParsePattern)ActualTransmitter.Transmitters).GetLastError();
                // The && chain stops at the first failed change. Changes made before that point
                // stay applied, so the entry can end up partly updated. GetLastError holds the
                // reason for the step that failed.
                MessageBoxView messageBox = new MessageBoxView(lastError, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                                                               MessageBoxButtons.OK, MessageBoxIcon.Hand);
                messageBox.ShowDialog();

                return false;
            }
        }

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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
