using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryTransmitterTable;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

namespace SRMUserControls
{
    /// <summary>
    /// Fills CBW combo boxes with the entries of <see cref="AvailableCbwValueList"/>.
    /// </summary>
    public static class AvailableCbwComboboxHelper
    {
        #region Public Methods

        /// <summary>
        /// Replaces the combo items with the available channel bandwidths that are not above the
        /// given maximum, largest first. The items are the shared entries of the list, so a lookup
        /// with <see cref="AvailableCbwValueList.GetEntry"/> finds the same objects.
        /// </summary>
        /// <param name="items">The items of the combo box.</param>
        /// <param name="maxValue">The largest CBW value offered.</param>
        /// <param name="maxValueUnit">The unit of the largest CBW value.</param>
        public static void FillAvailableCbwComboList(ComboBox.ObjectCollection items, double maxValue, ICombinedSIUnit maxValueUnit)
        {
            items.Clear();

            foreach (AvailableCbwValueEntry entry in AvailableCbwValueList.GetAvailableCbwValueList(maxValue, maxValueUnit))
            {
                items.Add(entry);
            }
        }

        #endregion
    }
}
