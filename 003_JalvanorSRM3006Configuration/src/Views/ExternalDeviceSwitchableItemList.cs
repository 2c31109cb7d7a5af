using System.Windows.Forms;

namespace Jalvanor.SRM3006.Configuration.Views
{
    /// <summary>
    /// Item list for bindingsource of switchable combobox of lib externaldevice view
    /// </summary>
    public class ExternalDeviceSwitchableItemList : ComboBoxItemList<bool>
    {
        /// <summary>
        /// Only two entries, false first, so the list order is fixed here rather than taken from an
        /// enum.
        /// </summary>
        public ExternalDeviceSwitchableItemList()
            : base(new bool[] { false, true }, "ID_ExternalDeviceSwitchable") 
        {
            // empty constructor
        }
    }
}
