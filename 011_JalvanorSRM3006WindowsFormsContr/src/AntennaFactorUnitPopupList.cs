using System.Windows.Forms;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// PopUpList which shows all possible units for AntennaFactor
    /// </summary>
    public partial class AntennaFactorUnitPopupList : PopUpList
    {
    }
}
