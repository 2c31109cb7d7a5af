/*
 * Unit text editing control that offers MNOLUnitPopupList. After the base class's positive-number
 * key check, it always applies the general numeric key check as well.
 */
using System.Windows.Forms;
using Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewTextBoxEditingControl;
using Jalvanor.SRM3006.Windows.Forms.Controls.PopupListImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations
{
    public class MNOLUnitEditingControl : UnitTextBoxEditingControl
    {
        protected override PopUpList UsedPopUpList
        {
            // A new list is built on every read.
            get { return new MNOLUnitPopupList(); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            ValidatingKeyPressHelper.OnKeyPressOnlyNumericValues(e, Text, SelectionStart, SelectionLength);
        }
    }
}
