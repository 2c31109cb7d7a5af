using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;

namespace Jalvanor.SRM3006.Windows.Forms.Controls
{
    /// <summary>
    /// Grid column whose cells choose one of the available RBW values. The items are the entries of
    /// <see cref="AvailableRbwValueList"/> themselves, so a selected item compares equal to them.
    /// </summary>
    public class AvailableRbwComboboxColumn : DataGridViewComboBoxColumn
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AvailableRbwComboboxColumn"/> class.
        /// </summary>
        public AvailableRbwComboboxColumn()
        {
            foreach (AvailableRbwValueEntry entry in AvailableRbwValueList.GetAvailableRbwValueList())
            {
                Items.Add(entry);
            }
        }
    }
}
