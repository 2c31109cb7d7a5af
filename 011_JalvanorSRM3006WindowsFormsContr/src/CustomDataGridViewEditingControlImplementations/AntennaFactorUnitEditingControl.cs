/*
 * Unit text editing control for antenna factors. It offers AntennaFactorUnitPopupList and adds a
 * second numeric key check while the text names the isotropic decibel unit.
 */
using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations
{
    public class AntennaFactorUnitEditingControl : UnitTextBoxEditingControl
    {
        protected override PopUpList UsedPopUpList
        {
            get
            {
                return new AntennaFactorUnitPopupList();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // The base positive-number check always runs first; this comparison ignores case and
            // matches against the unit's ToString text.
            if (Text.ToUpper().Contains(new ObjectModel.Utilities.Units.AntennaFactorConverter.UnitDezibelIsotropic().ToString().ToUpper()))
                ValidatingKeyPressHelper.OnKeyPressOnlyNumericValues(e, Text, SelectionStart, SelectionLength);
        }
    }
}
