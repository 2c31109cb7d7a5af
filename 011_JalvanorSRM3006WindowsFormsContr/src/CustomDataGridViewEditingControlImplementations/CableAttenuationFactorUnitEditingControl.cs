/*
 * Editing control for cable attenuation factor cells; each read of UsedPopUpList builds a fresh
 * CableAttenuationFactorUnitPopupList for the base text box.
 */
using Jalvanor.SRM3006.Windows.Forms.Controls.PopupListImplementations;

namespace Jalvanor.SRM3006.Windows.Forms.Controls.CustomDataGridViewEditingControlImplementations
{
    public class CableAttenuationFactorUnitEditingControl : UnitTextBoxEditingControl
    {
        protected override PopUpList UsedPopUpList
        {
            get { return new CableAttenuationFactorUnitPopupList(); }
        }
    }
}
