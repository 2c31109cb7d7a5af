/*
 * Renames a library item after first collecting the items linked to it that would have to be
 * modified or deleted. When such items exist, the user confirms them in a dialog, and the dialog
 * result is passed back through dr. The rename then proceeds in order: items to be deleted are
 * removed, the name is changed, and any measurement routines left empty by the change are offered
 * for removal in a second dialog.
 */
using System.Collections.Generic;
using SRMInterchange;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Configuration.LibraryBaseHelper
{
    static class LibraryBaseRenameHelper
    {
        internal static bool RenameItem(ILibraryBase libraryBase, IItemLongNameBase item, string value, out DialogResult dr)
        {
            dr = DialogResult.OK;
            List<IItemBase> itemsModify = new List<IItemBase>();
            List<IItemBase> itemsDelete = new List<IItemBase>();

            // An unchanged name returns true at once, with dr still OK and the library untouched.
            if (item.LongName == value)
            {
                return true;
            }

            LibraryBaseInterchangeManager.GetAllToModifyOrToDeleteItemsBecauseOfBeingLinked(libraryBase, item, itemsDelete, itemsModify);

            if (itemsDelete.Count > 0 || itemsModify.Count > 0)
            {
                ConfirmLinkingkItemsForm confirmlinkingkItemsForm = new ConfirmLinkingkItemsForm(itemsDelete, itemsModify);
                dr = confirmlinkingkItemsForm.ShowDialog();
                // A declined confirmation returns true without renaming, so callers can tell this
                // case apart only by dr.
                if (dr != DialogResult.OK)
                {
                    return true;
                }
            }

            LibraryBaseInterchangeManager.RemoveToBeDeletedItemsFromItems(itemsDelete, itemsModify);

            bool ret = libraryBase.TryRemoveItems(itemsDelete);

            ret = libraryBase.TryRenameItem(item, value);

            // A failed rename returns false and skips the empty-routine check.
            if (!ret)
            {
                return ret;
            }

            // It could be that measurementroutines are not valid anymore (empty receiver setup)
            List<IItemBase> toRemove = LibraryBaseInterchangeManager.CheckEmptyMeasurementRoutines(itemsModify);
            if (toRemove != null && toRemove.Count > 0)
            {
                ShowInvalidItemsForm invalidForm = new ShowInvalidItemsForm(toRemove);
                // The routines are removed only on OK, and the result of that removal becomes the
                // return value.
                if (invalidForm.ShowDialog() == DialogResult.OK)
                {
                    ret = libraryBase.TryRemoveItems(toRemove);
                }
            }

            return ret;
        } // RenameItem
    }
}
