/*
 * Unit text editing control that offers MnolUnitPopupList and applies an extra numeric key check
 * only while the text contains the timer-counts unit's ToString text.
 */
using System;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations
{
    public class MNOLUnitEditingControl : UnitTextBoxEditingControl
    {
        protected override PopUpList UsedPopUpList
        {
            get
            {
                return new MnolUnitPopupList();
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Contains is case-sensitive here, so the text must match the unit's spelling exactly.
            if (Text.Contains(new MnolCounterConverter.UnitTimerCounts().ToString()))
                ValidatingKeyPressHelper.OnKeyPressOnlyNumericValues(e, Text, SelectionStart, SelectionLength);
        }
    }
}
