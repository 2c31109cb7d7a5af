using Jalvanor.SRM3006.Windows.Forms.Controls.PopupListImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations
{
    public class LevelUnitEditingControl : UnitTextBoxEditingControl
    {
        protected override PopUpList UsedPopUpList
        {
            // This list comes from the namespace with the trailing underscore and not from the one
            // imported above.
            get { return new Jalvanor.SRM3006.Windows.Forms.Controls.PopupListImplementations_.LevelUnitPopupList(); }
        }
    }
}
