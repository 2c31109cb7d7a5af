using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace SRMUserControls
{
    /// <summary>
    /// Fills RBW combo boxes with the entries of <see cref="AvailableRbwValueList"/>.
    /// </summary>
    public static class AvailableRbwComboboxHelper
    {
        #region Public Methods

        /// <summary>
        /// Replaces the combo items with the available RBW entries that are not above the given
        /// maximum, largest first. The items are the shared entries of the list, so a lookup with
        /// <see cref="AvailableRbwValueList.GetEntry"/> finds the same objects.
        /// </summary>
        /// <param name="items">The items of the combo box.</param>
        /// <param name="maxValue">The largest RBW value offered.</param>
        /// <param name="maxValueUnit">The unit of the largest RBW value.</param>
        public static void FillAvailableRbwComboList(ComboBox.ObjectCollection items, double maxValue, ICombinedSIUnit maxValueUnit)
        {
            items.Clear();

            foreach (AvailableRbwValueEntry entry in AvailableRbwValueList.GetAvailableRbwValueList(maxValue, maxValueUnit))
            {
                items.Add(entry);
            }
        }

        /// <summary>
        /// Returns the list entry of the RBW stored in the service table entry. When the stored
        /// RBW is not in the list, the entry of the automatic (largest allowed) RBW is returned.
        /// </summary>
        /// <param name="serviceTableEntry">The service table entry.</param>
        /// <param name="autoRbwValue">The automatic RBW value.</param>
        /// <param name="autoRbwUnit">The unit of the automatic RBW value.</param>
        /// <returns>The entry to select, or null when neither value is in the list.</returns>
        public static AvailableRbwValueEntry GetSelectedRbwValue(IServiceTableEntry serviceTableEntry, double autoRbwValue, ICombinedSIUnit autoRbwUnit)
        {
            AvailableRbwValueEntry selectedEntry = AvailableRbwValueList.GetEntry(serviceTableEntry.ServiceRBW, serviceTableEntry.UnitRBW);
            if (selectedEntry != null)
            {
                return selectedEntry;
            }

            return AvailableRbwValueList.GetEntry(autoRbwValue, autoRbwUnit);
        }

        #endregion
    }
}
