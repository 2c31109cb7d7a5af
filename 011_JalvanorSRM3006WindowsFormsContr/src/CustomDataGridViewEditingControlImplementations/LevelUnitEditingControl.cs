/*
 * Editing control for level unit cells; every read of UsedPopUpList returns a freshly built
 * LevelUnitPopupList.
 */
using Jalvanor.SRM3006.Windows.Forms.Controls.PopupListImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations
{
    public class LevelUnitEditingControl : UnitTextBoxEditingControl
    {
        protected override PopUpList UsedPopUpList
        {
            get { return new LevelUnitPopupList(); }
        }
    }
}
