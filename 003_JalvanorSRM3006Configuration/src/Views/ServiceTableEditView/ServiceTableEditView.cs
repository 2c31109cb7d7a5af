using Jalvanor.SRM3006.Configuration.Views.ServiceTableEditView;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using System;
using System.ComponentModel;
using System.Windows.Forms;
namespace Jalvanor.SRM3006.Configuration.Views.ServiceTableEditView
{
    /// <summary>
    /// Module view for detailed editing of an broadcast-service data set.
    /// </summary>
    public class ServiceTableEditView : ServiceTableAddView 
    {
        private System.ComponentModel.IContainer components;

        #region Construction, destruction, initialization

        /// <summary>
        /// Creates the edit view for the given service table entry.
        /// </summary>
        /// <param name="entry">The entry to be edited.</param>
        /// <param name="service">The service table that holds the entry.</param>
        public ServiceTableEditView(
            IServiceTableEntry entry,
            IServiceTable service) : base(entry, service)
        {
            // The inherited add dialog is reused for editing, so its add button is hidden and the
            // edit button carries the localized edit label instead.
            this.ShowAddButton = false;
            LocalizeEditButton("ID_ButtonEdit");
        }

        #endregion

        #region Specific implementation of BaseDialog

        /// <summary>
        /// Specific localization method of the view.
        /// </summary>
        protected override void LocalizeView()
        {
            base.LocalizeView();

            // Set after the base localization so the edit title replaces the title set by the add
            // view.
            this.Text = LanguagePicker.Instance.GetValueForID("ID_ServiceTableEditViewTitle");
        }

        /// <summary>
        /// Specific implementation of the method defined in the base class.
        /// (See base class for a more detailed description.)
        /// Checks whether the values can be accepted and, in the positive case, applies them to the edited entry.
        /// </summary>
        /// <param name="sender">Performing sender.</param>
        /// <param name="e">Performing event arguments.</param>
        /// <returns>"True" if all checks are passed, otherwise "false".</returns>
        protected override bool PerformAction(
            object sender,
            EventArgs e
            )
        {
            // With no entry to edit there is nothing to apply, so the dialog is allowed to close
            // as if the checks had passed.
            if (ActualEntry == null) return true;

            double minFrequency;
            ICombinedSIUnit minFrequencyUnit;
            double maxFrequency;
            ICombinedSIUnit maxFrequencyUnit;
            double serviceRBW;
            ICombinedSIUnit serviceRbwUnit;
            RbwSetMode serviceRbwMode;

            bool result = GetValuesEntered(out minFrequency, out minFrequencyUnit, out maxFrequency, out maxFrequencyUnit, out serviceRBW, out serviceRbwUnit,out serviceRbwMode);
            
            // Invalid input keeps the dialog open; no change has been made to the entry at this
            // point.
            if (result == false)
            {
                return false;
            }

            // The three changes run in order and && stops at the first rejection, so a failed name
            // or RBW change can leave the earlier frequency range already applied to the entry.
            if (ActualService.Services.TryChangeFrequencyRange(ActualEntry, minFrequency, minFrequencyUnit, maxFrequency, maxFrequencyUnit)
                && ActualService.Services.TryChangeServiceName(ActualEntry, this.tbServiceNameValue.Text.ToString())
                && ActualService.Services.TryChangeServiceRBW(ActualEntry, serviceRBW, serviceRbwUnit, serviceRbwMode))
            {
                return true;
            }

            // The error text comes from the services object itself, so it describes whichever of
            // the three changes was rejected last.
            string error = ((ITryParsePattern)ActualService.Services).GetLastError();
            MessageBoxView messageBox = new MessageBoxView(error, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            messageBox.ShowDialog();
            // Returning false keeps the dialog open after the error has been shown, so the values
            // can be corrected.
            return false;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">"True" if managed MS resources should be disposed; otherwise, "false".</param>
        protected override void Dispose(
            bool disposing
            )
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dialog is disposed in every case, even when there is no component container
            // of its own.
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// The contents of this method may not be edited using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
