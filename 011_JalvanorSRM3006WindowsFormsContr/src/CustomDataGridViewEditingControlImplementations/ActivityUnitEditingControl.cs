/*
 * Editing control whose unit popup is a new ActivityUnitPopupList, built each time the popup is
 * requested.
 */
using Jalvanor.SRM3006.Windows.Forms.Controls;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations
{
    public class ActivityUnitEditingControl : UnitTextBoxEditingControl
    {
        protected override PopUpList UsedPopUpList
        {
            get
            {
                return new ActivityUnitPopupList();
            }
        }
    }
}
