using System.Collections.Generic;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace SRMInterchange.Helper
{
    /// <summary>
    /// Fills the two-column item lists of the interchange dialogs: table type and item name.
    /// </summary>
    public static class ShowItemsInListViewHelper
    {
        /// <summary>
        /// Replaces the entries with one row per item; a null list leaves the view empty.
        /// </summary>
        public static void FillListViewItemCollection(ListView.ListViewItemCollection listViewItems, List<IItemBase> items)
        {
            listViewItems.Clear();
            if (items == null)
            {
                return;
            }

            foreach (IItemBase item in items)
            {
                if (item == null)
                {
                    continue;
                }

                var listViewItem = new ListViewItem(GetTableType(item));
                IItemLongNameBase longNameItem = item as IItemLongNameBase;
                listViewItem.SubItems.Add(longNameItem != null ? longNameItem.LongName : item.ToString());
                listViewItem.Tag = item;
                listViewItems.Add(listViewItem);
            }
        }

        /// <summary>
        /// The item's localized type name, or its class name if it has none.
        /// </summary>
        private static string GetTableType(IItemBase item)
        {
            IGetTypeName typeNameItem = item as IGetTypeName;
            return typeNameItem != null ? typeNameItem.GetTypeName() : item.GetType().Name;
        }
    }
}
