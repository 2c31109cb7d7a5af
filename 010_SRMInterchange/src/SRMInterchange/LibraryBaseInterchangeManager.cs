/*
 * Moves library items between libraries by drag and drop, cut, copy and paste, and brings along
 * the setups and antennas those items link to. Cut and copy first put the selection into a fresh
 * static staging library. They then store that library and the items on the clipboard under one
 * custom data format. Paste and drop read that format back and clone the items into the receiver
 * through MoveItems. MoveItems asks CheckLinkedItemsMustBeCopied which linked items are missing
 * from or differ in the receiver, and CorrectTargetLibraryBase adds or overwrites them before the
 * item itself is added. Deleting collects the setups and measurement routines that link to the
 * removed items, asks for confirmation, and then offers to remove routines left invalid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Alritra.Logging;

namespace SRMInterchange
{
    /// <summary>
    /// The only state is the two static staging libraries, which every instance shares; each cut or
    /// copy replaces the matching one with a new empty Library before filling it.
    /// </summary>
    public class LibraryBaseInterchangeManager
    {
        #region fields
        /// <summary>
        /// source library for cut periods
        /// </summary>
        private static ILibraryBase cutLibrary = new Library();
        /// <summary>
        /// source library for copy periods
        /// </summary>
        private static ILibraryBase copyLibrary = new Library();
        #endregion

        #region methods
        #region Drag'n Drop
        /// <summary>
        /// Performs librarybag internal Drag'n Drop
        /// </summary>
        /// <param name="data">given data for Drag'n Drop operation</param>
        /// <param name="receiver">given library base for drop data</param>
        /// <returns>list of moved items</returns>
        public List<IItemBase> PerformDragDrop(DDLibraryBaseInterchangeFormat data, ILibraryBase receiver)
        {
            // Null data, a null receiver and a drop onto the library the items came from all
            // return null rather than an empty list, so callers must check for null.
            if (data == null)
            {
                return null;
            }

            if (receiver == null)
            {
                return null;
            }

            if (receiver == data.FromLibraryBase)
            {
                //can't perform Drag'n Drop in same Library
                return null;
            }

            List<IItemBase> items = new List<IItemBase>();

            // Directional antennas whose long name already exists in the receiver are left out of
            // the move; CheckForDirectional may show a dialog and update the receiver's antenna in
            // place while it decides.
            for (int i = 0; i < data.Items.Count; i++)
            {
                if (data.Items[i] is IAntenna && CheckForDirectional(data.Items[i] as IAntenna, receiver))
                {
                    continue;
                }
                items.Add(data.Items[i]);
            }
            ILibraryBase fromLibraryBase = data.FromLibraryBase;
            // doCopy true clones each item into the receiver and leaves the source untouched;
            // showConfirmDialog true lets the user cancel an item when its linked setups or
            // antennas are missing or differ. The result holds only the clones actually added, so
            // it may be shorter than the filtered list.
            List<IItemBase> movedItems = MoveItems(fromLibraryBase, receiver, items, true, true);
            return movedItems;
        }
        #endregion

        #region Cut
        /// <summary>
        /// Performs cut operation
        /// </summary>
        /// <param name="sender">source library for cut operation</param>
        /// <param name="items">selected items for cut operation</param>
        /// <returns>moved items</returns>
        public bool PerformCut(ILibraryBase sender, List<IItemBase> items)
        {
            // Null input returns false before anything is changed.
            if (sender == null)
            {
                return false;
            }

            if (items == null)
            {
                return false;
            }

            // The selection is added, uncloned and without dialogs, to a new staging library. With
            // confirmation off, linked items missing from it are cloned in and differing ones are
            // overwritten, so the staging library carries everything the items link to.
            cutLibrary = new Library();
            MoveItems(sender, cutLibrary, items, false, false);
            // The clipboard write comes before the deletion: if it fails, false is returned and
            // the sender keeps its items.
            if (!AddItemsToClipBoard(cutLibrary, items))
            {
                return false;
            }
            // The cut reports the result of the deletion, which can still show its own
            // confirmation dialogs.
            bool success = DeleteItems(sender, items);
            return success;
        }

        /// <summary>
        /// Deletes items with given LibraryBase
        /// </summary>
        /// <param name="sender">Library where items are deleted</param>
        /// <param name="items">Items to delete</param>
        public bool DeleteItems(ILibraryBase sender, List<IItemBase> items)
        {
            // Null arguments return false before any dialog is shown.
            if (sender == null)
            {
                return false;
            }

            if (items == null)
            {
                return false;
            }

            // Both lists are filled by walking each item's linking items. Setups that link to an
            // item go to toDeleteItems, and measurement routines go to toModifyItems, whether they
            // link directly or through such a setup. For example, deleting antenna A, which setup
            // S uses and which routine R uses through S, gives delete [S] and modify [R].
            List<IItemBase> toDeleteItems = new List<IItemBase>();
            List<IItemBase> toModifyItems = new List<IItemBase>();

            foreach (IItemBase item in items)
            {
                GetAllToModifyOrToDeleteItemsBecauseOfBeingLinked(sender, item, toDeleteItems, toModifyItems);
            }

            // The dialog appears only when other items are affected. Cancelling it returns true
            // with nothing removed, so true here does not by itself mean the items were deleted.
            if (toDeleteItems.Count > 0 || toModifyItems.Count > 0)
            {
                var confirmLinkingkItemsForm = new ConfirmLinkingkItemsForm(toDeleteItems, toModifyItems);
                if (confirmLinkingkItemsForm.ShowDialog() != DialogResult.OK)
                {
                    return true;
                }
            }

            // The selected items join the linked setups so that one TryRemoveItems call removes
            // all of them together.
            toDeleteItems.AddRange(items);
            // Setup sequences of the affected routines are purged of the deleted entries before
            // anything is removed from the library.
            RemoveToBeDeletedItemsFromItems(toDeleteItems, toModifyItems);
            bool success = sender.TryRemoveItems(toDeleteItems);
            if (!success)
            {
                return success;
            }

            // After the purge a routine may fail its minimum-table transfer check, and such
            // routines are offered for removal. If the user declines, they are kept and the
            // success of the first removal is returned.
            var invalidItems = CheckEmptyMeasurementRoutines(toModifyItems);
            if (invalidItems != null && invalidItems.Count > 0)
            {
                var showInvalidItemsForm = new ShowInvalidItemsForm(invalidItems);
                if (showInvalidItemsForm.ShowDialog() == DialogResult.OK)
                {
                    success = sender.TryRemoveItems(invalidItems);
                }
            }

            return success;
        }

        /// <summary>
        /// Checks if measurement routines has empty transfer minimum table and adds them to the returned list.
        /// </summary>
        /// <param name="items">Items to check</param>
        public static List<IItemBase> CheckEmptyMeasurementRoutines(List<IItemBase> items)
        {
            // Null input gives an empty list, never null. Only measurement routines are checked,
            // and the list of invalid entries that the check produces is discarded.
            List<IItemBase> resultList = new List<IItemBase>();
            if (items == null)
            {
                return resultList;
            }

            foreach (IItemBase item in items)
            {
                IMeasurementRoutine measRoutine = item as IMeasurementRoutine;
                if (measRoutine != null)
                {
                    List<IMinCheckDto> invalidDtos = null;
                    if (!measRoutine.CheckMinTableEntriesForTransfer(out invalidDtos))
                    {
                        resultList.Add(measRoutine);
                    }
                }
            }
            
            return resultList;
        }

        /// <summary>
        /// Removes invalid items from setup sequences.
        /// </summary>
        public static void RemoveToBeDeletedItemsFromItems(List<IItemBase> toDeleteItems, List<IItemBase> toModifyItems)
        {
            // Only measurement routines have setup sequences; other entries are skipped.
            foreach (IItemBase item in toModifyItems)
            {
                IMeasurementRoutine measRoutine = item as IMeasurementRoutine;
                if (measRoutine == null)
                {
                    continue;
                }
                // TryRemoveEntries is handed the full delete list, not only the items linked to
                // this routine.
                measRoutine.SetupSequences.TryRemoveEntries(toDeleteItems);
            }
        }

        #endregion

        #region Copy
        /// <summary>
        /// Performs copy operation
        /// </summary>
        /// <param name="sender">source library for copy operation</param>
        /// <param name="items">selected items for copy operation</param>
        public void PerformCopy(ILibraryBase sender, List<IItemBase> items)
        {
            // Unlike cut, the arguments are not checked here, so items must not be null.
            copyLibrary = new Library();
            // The originals are added uncloned to the new staging library, and linked setups and
            // antennas are cloned in or overwritten without dialogs, as in PerformCut.
            MoveItems(sender, copyLibrary, items, false, false);
            List<IItemBase> copyItems = new List<IItemBase>();
            foreach (IItemBase item in items)
            {
                // Items that are not ICloneable are left off the clipboard. A clone that is not an
                // IItemBase ends the whole copy before anything reaches the clipboard.
                ICloneable cloneableItem = item as ICloneable;
                if (cloneableItem != null)
                {
                    IItemBase copyItem = cloneableItem.Clone() as IItemBase;
                    if (copyItem == null)
                    {
                        return;
                    }

                    // Each clone's Parent is the staging library, which also goes onto the
                    // clipboard as the source library.
                    copyItem.Parent = copyLibrary;
                    copyItems.Add(copyItem);
                }
            }
            
            // The clipboard result is ignored; a failed write is only visible through the logged
            // exception.
            AddItemsToClipBoard(copyLibrary, copyItems);
        }
        #endregion

        #region Paste
        /// <summary>
        /// Performs Paste operation
        /// </summary>
        /// <param name="receiver">target library for paste operation</param>
        /// <returns>pasted items</returns>
        public List<IItemBase> PerformPaste(ILibraryBase receiver)
        {
            // A null receiver, or no data in the custom format, returns null.
            if (receiver == null)
            {
                return null;
            }

            DDLibraryBaseInterchangeFormat dataFromClipboard = GetDataFromClipboard();
            if (dataFromClipboard == null)
            {
                return null;
            }

            // This is a working copy of the clipboard list; its indices match
            // dataFromClipboard.Items, which the filter loop reads.
            List<IItemBase> items = new List<IItemBase>(dataFromClipboard.Items);

            bool add = true;
            List<IItemBase> itemsWithoutAntennas = new List<IItemBase>();
            List<int> toRemove = new List<int>();
            // The first pass records the indices of directional antennas the receiver already
            // holds by long name; CheckForDirectional may prompt the user and update those
            // antennas in place.
            for (int i = 0; i < items.Count; i++)
            {
                if (dataFromClipboard.Items[i] is IAntenna && CheckForDirectional(dataFromClipboard.Items[i] as IAntenna, receiver))
                {
                    toRemove.Add(i);
                }
            }

            // If every item was filtered out, or the clipboard held none, null is returned and
            // nothing is pasted. Otherwise each index not in toRemove is kept: with three items
            // and toRemove [1], items 0 and 2 go on.
            if (toRemove.Count != items.Count)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    for (int j = 0; j < toRemove.Count; j++)
                    {
                        if (i == toRemove[j])
                        {
                            add = false;
                        }
                    }

                    if (add)
                    {
                        itemsWithoutAntennas.Add(items[i]);
                    }

                    add = true;
                }

                // Items are cloned from the clipboard's source library into the receiver with
                // confirmation, and the clipboard itself is left unchanged.
                MoveItems(dataFromClipboard.FromLibraryBase, receiver, itemsWithoutAntennas, true, true);
                // The returned list is the filtered input, not the result of MoveItems, so it
                // still contains items whose dialog was cancelled or whose add was refused.
                return itemsWithoutAntennas;
            }

            return null;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Returns true when the antenna must not be added: its runtime type is exactly
        /// JalvanorDirectionalAntenna and the receiver already holds an antenna with the same long
        /// name. Any other antenna returns false.
        /// </summary>
        private bool CheckForDirectional(IAntenna _antenna, ILibraryBase receiver)
        {
            bool retVal = false;
            // An exact type check, so subclasses of JalvanorDirectionalAntenna go through the
            // normal add path.
            if (_antenna.GetType() == typeof(JalvanorDirectionalAntenna))
            {
                string longName = _antenna.LongName;
                // The loop does not stop at the first match, so each receiver antenna with that
                // long name is checked and may prompt on its own.
                for (int i = 0; i < receiver.Antennas.Count; i++)
                {
                    if (longName == receiver.Antennas[i].LongName)
                    {
                        // A newer incoming calibration date asks whether to take over the incoming
                        // data. Yes copies its properties onto the existing antenna, No leaves
                        // that antenna as it is, and either way the incoming antenna is skipped.
                        // An equal or older date skips it without a prompt.
                        if (_antenna.CalibrationDate > receiver.Antennas[i].CalibrationDate)
                        {
                            retVal = true;
                            MessageBoxView mboxView = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_CorrrectCallibrateDate"), LanguagePicker.Instance.GetValueForID("ID_CorrrectCallibrateDateTitle"), System.Windows.Forms.MessageBoxButtons.YesNo);
                            DialogResult mboxViewResult = mboxView.ShowDialog();
                            if (mboxViewResult == DialogResult.Yes)
                            {
                                // The existing antenna instance stays in the receiver and only its
                                // fields are overwritten; its LongName is not touched.
                                receiver.Antennas[i].ShortName = _antenna.ShortName;
                                receiver.Antennas[i].Manufacturer = _antenna.Manufacturer;
                                receiver.Antennas[i].DeviceName = _antenna.DeviceName;
                                receiver.Antennas[i].TypeNumber = _antenna.TypeNumber;
                                receiver.Antennas[i].SerialNumber = _antenna.SerialNumber;
                                receiver.Antennas[i].CalibrationDate = _antenna.CalibrationDate;
                                receiver.Antennas[i].Property = _antenna.Property;
                                receiver.Antennas[i].MNOL = _antenna.MNOL;
                                receiver.Antennas[i].Channels = _antenna.Channels;
                                receiver.Antennas[i].Coding = _antenna.Coding;
                                receiver.Antennas[i].CalibrationPoints = _antenna.CalibrationPoints;
                            }
                        }
                        else
                        {
                            retVal = true;
                        }
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// For each item, linked setups and antennas that are missing from or differ in the
        /// receiver are resolved first, and the item is added only if that step succeeds.
        /// </summary>
        private List<IItemBase> MoveItems(ILibraryBase sender, ILibraryBase receiver, List<IItemBase> items, bool doCopy, bool showConfirmDialog)
        {
            List<IItemBase> movedItems = new List<IItemBase>();
            foreach (IItemBase item in items)
            {
                List<IItemBase> differentItems;
                List<IItemBase> missingItems;
                CheckLinkedItemsMustBeCopied(sender, receiver, item, out differentItems, out missingItems);

                // False means the user cancelled the dialog or a list was null; the item is then
                // skipped and the next one is processed.
                if (!CorrectTargetLibraryBase(receiver, differentItems, missingItems, showConfirmDialog))
                {
                    continue;
                }

                // Copy mode adds a clone and skips items that are not ICloneable, while move mode
                // adds the same instance. Only items that TryAddItem accepts are returned.
                if (doCopy)
                {
                    ICloneable cloneableItem = item as ICloneable;
                    if (cloneableItem != null)
                    {
                        IItemBase targetItem = cloneableItem.Clone() as IItemBase;
                        if (receiver.TryAddItem(targetItem))
                        {
                            movedItems.Add(targetItem);
                        }
                    }
                }
                else
                {
                    if (receiver.TryAddItem(item))
                    {
                        movedItems.Add(item);
                    }
                }
            }

            return movedItems;
        }

        /// <summary>
        /// Gets all items with a connection to given item which has to be modified or deleted.
        /// </summary>
        public static void GetAllToModifyOrToDeleteItemsBecauseOfBeingLinked(ILibraryBase sender, IItemBase item, List<IItemBase> toDeleteItems, List<IItemBase> toModifyItems)
        {
            // A null sender or item leaves both lists unchanged.
            if (sender == null)
            {
                return;
            }

            if (item == null)
            {
                return;
            }

            // Only direct linkers are examined. A setup is marked for deletion and the items
            // linking to it are marked for modification, a routine is marked for modification, and
            // other linking types are ignored.
            ItemLongNameBase linkedLongNameItem = item as ItemLongNameBase;
            List<IItemBase> linkingItems = sender.GetLinkingItems(linkedLongNameItem);
            foreach (IItemBase linkingItem in linkingItems)
            {
                if (linkingItem is ISetup)
                {
                    ISetup itemAsSetup = linkingItem as ISetup;
                    List<IItemBase> items = sender.GetLinkingItems(itemAsSetup);
                    foreach (IItemBase itemFromSetup in items)
                    {
                        if (!toModifyItems.Contains(itemFromSetup))
                        {
                            toModifyItems.Add(itemFromSetup);
                        }
                    }

                    toDeleteItems.Add(linkingItem);
                }
                else if (linkingItem is IMeasurementRoutine)
                {
                    if (!toModifyItems.Contains(linkingItem))
                    {
                        toModifyItems.Add(linkingItem);
                    }                    
                }
            }
        }

        /// <summary>
        /// Checks if all setups and antennas with a connection to the given item have to be copied to the library and adds them to the lists.
        /// </summary>
        private void CheckLinkedItemsMustBeCopied(ILibraryBase sender, ILibraryBase receiver, IItemBase item, out List<IItemBase> differentItems, out List<IItemBase> missingItems)
        {
            // The out lists are created before the null checks, so callers always get non-null
            // lists, which may be empty.
            differentItems = new List<IItemBase>();
            missingItems = new List<IItemBase>();
            if (sender == null)
            {
                return;
            }

            if (receiver == null)
            {
                return;
            }

            if (item == null)
            {
                return;
            }

            // A setup contributes its linked antennas, and a measurement routine contributes each
            // linked setup plus that setup's antennas. Items of other kinds leave both lists
            // empty.
            ISetup itemAsSetup = item as ISetup;
            if (itemAsSetup != null)
            {
                CheckLinkedItemsFromSetupMustBeCopied(sender, receiver, itemAsSetup, out differentItems, out missingItems);
            }

            IMeasurementRoutine itemAsMeasurementRoutine = item as IMeasurementRoutine;
            if (itemAsMeasurementRoutine != null)
            {
                List<IItemBase> dependingItems = sender.GetLinkedItems(itemAsMeasurementRoutine);
                foreach (IItemBase dependingItem in dependingItems)
                {
                    ISetup itemAsSetupFromMeas = dependingItem as ISetup;
                    if (itemAsSetupFromMeas != null)
                    {
                        CheckAddingToMissingOrDifferentItems(receiver, dependingItem, differentItems, missingItems);
                        List<IItemBase> tmpDifferentItems;
                        List<IItemBase> tmpMissingItems;
                        CheckLinkedItemsFromSetupMustBeCopied(sender, receiver, itemAsSetupFromMeas, out tmpDifferentItems, out tmpMissingItems);
                        // Results from the nested setup check are appended, so an antenna linked
                        // from two setups is listed once for each setup.
                        differentItems.AddRange(tmpDifferentItems);
                        missingItems.AddRange(tmpMissingItems);
                    }
                }
            }
        }

        /// <summary>
        /// Checks if all antennas with a connection to the given item have to be copied to the library and adds them to the lists.
        /// </summary>
        private void CheckLinkedItemsFromSetupMustBeCopied(ILibraryBase sender, ILibraryBase receiver, ISetup setup, out List<IItemBase> differentItems, out List<IItemBase> missingItems)
        {
            // Same null rule as CheckLinkedItemsMustBeCopied: any null argument gives fresh empty
            // lists.
            differentItems = new List<IItemBase>();
            missingItems = new List<IItemBase>();
            if (sender == null)
            {
                return;
            }

            if (receiver == null)
            {
                return;
            }

            if (setup == null)
            {
                return;
            }

            // Each item the setup links to is classified against the receiver without any check of
            // its type.
            List<IItemBase> dependingAntennas = sender.GetLinkedItems(setup);
            foreach (IItemBase dependingAntenna in dependingAntennas)
            {
                CheckAddingToMissingOrDifferentItems(receiver, dependingAntenna, differentItems, missingItems);
            }
        }

        /// <summary>
        /// Checks if a given linked item already exists or has to be newly added.
        /// </summary>
        private void CheckAddingToMissingOrDifferentItems(ILibraryBase receiver, IItemBase linkedItem, List<IItemBase> differentItems, List<IItemBase> missingItems)
        {
            // There are three outcomes. A long-name match without a match on the item itself marks
            // it different, no long-name match marks it missing, and a match on both leaves it out
            // of both lists.
            IItemLongNameBase linkedLongNameItem = linkedItem as IItemLongNameBase;
            bool containsLongNameItem = receiver.Contains(linkedLongNameItem);
            bool containsItem = receiver.Contains(linkedItem);
            if (containsLongNameItem && !containsItem)
            {
                differentItems.Add(linkedItem);
            }
            else if (!containsLongNameItem)
            {
                missingItems.Add(linkedItem);
            }
        }

        /// <summary>
        /// Opens the Confirm Paste Form if there are missing or different items. Adds missing items and also overwrites the different items if the usr had chosen so.
        /// </summary>
        private bool CorrectTargetLibraryBase(ILibraryBase receiver, List<IItemBase> differentItems, List<IItemBase> missingItems, bool showConfirmDialog)
        {
            // A null argument returns false, which makes MoveItems skip the item.
            if (receiver == null)
            {
                return false;
            }

            if (missingItems == null)
            {
                return false;
            }

            if (differentItems == null)
            {
                return false;
            }

            // When nothing is missing or different, no dialog appears and true is returned.
            if (missingItems.Count > 0 || differentItems.Count > 0)
            {
                // Without a dialog, as in cut and copy staging, different items are always
                // overwritten.
                bool overwriteDifferentItems = true;
                if (showConfirmDialog)
                {
                    var confirmPasteForm = new ConfirmPasteForm(missingItems, differentItems);
                    if (confirmPasteForm.ShowDialog() != DialogResult.OK)
                    {
                        // Cancelling stops only this item; none of its linked items has been added
                        // at this point.
                        return false;
                    }
                    else
                    {
                        overwriteDifferentItems = confirmPasteForm.OverwriteDifferentItems;
                    }
                }

                // Missing items are cloned in with AddItem rather than TryAddItem, and items that
                // are not ICloneable are skipped.
                foreach (IItemBase missingItem in missingItems)
                {
                    ICloneable cloneableItem = missingItem as ICloneable;
                    if (cloneableItem != null)
                    {
                        receiver.AddItem(cloneableItem.Clone() as IItemBase);
                    }
                }

                if (overwriteDifferentItems)
                {
                    OverwriteDifferentItems(receiver, differentItems);
                }
            }
            return true;
        }

        /// <summary>
        /// Overwrites the given items in given library.
        /// </summary>
        /// <param name="receiver">library in which the items got actually copied or cut into</param>
        /// <param name="differentItems">items which already exist with the same longname in the given library but got copied or cut and have to be overwritten</param>
        private void OverwriteDifferentItems(ILibraryBase receiver, List<IItemBase> differentItems)
        {
            if (receiver == null)
            {
                return;
            }

            if (differentItems == null)
            {
                return;
            }

            // Each incoming item replaces the receiver's item with the same long name: the old one
            // is removed, then a clone is added. If there is no such item, or the item has no long
            // name, nothing happens.
            foreach (IItemBase item in differentItems)
            {
                IItemLongNameBase longnameItem = item as IItemLongNameBase;
                if (longnameItem != null)
                {
                    IItemBase deleteItem = receiver.GetItemWithSameLongname(longnameItem);
                    if (deleteItem != null)
                    {
                        receiver.TryRemoveItem(deleteItem);
                        ICloneable cloneableItem = longnameItem as ICloneable;
                        if (cloneableItem != null)
                        {
                            receiver.TryAddItem(cloneableItem.Clone() as IItemBase);
                        }
                    }
                }
            }
        }
        #endregion

        #region Copy/Paste
        /// <summary>
        /// Adds Items to clipboard
        /// </summary>
        /// <param name="sender">sender library of items</param>
        /// <param name="items">selected items</param>
        internal bool AddItemsToClipBoard(ILibraryBase sender, IEnumerable<IItemBase> items)
        {
            // The enumerable is copied into a list once, so the interchange object receives a list
            // and the sequence is not enumerated again.
            List<IItemBase> targetItems = new List<IItemBase>(items);
            DataObject dataObject = GetInterchangeDataObject(sender, targetItems);

            if (dataObject == null)
            {
                return false;
            }


            // Clipboard access can throw, for example while another process holds the clipboard;
            // the exception is logged and false is returned instead of being passed on.
            try
            {
                Clipboard.SetDataObject(dataObject);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// put's library bad chain into a DataObject
        /// </summary>
        /// <param name="sender">source library tag</param>
        /// <param name="items">copies/cutted items</param>
        /// <returns>new DataObject</returns>
        public DataObject GetInterchangeDataObject(ILibraryBase sender, List<IItemBase> items)
        {
            DDLibraryBaseInterchangeFormat libBagItItems = GetDDLibraryBaseInterchangeFormat(sender, items);
            // The items are stored under the same format string that GetDataFromClipboard and
            // GetClipboardObject read, so paste and the availability check find exactly this
            // object.
            return new DataObject(DDLibraryBaseInterchangeFormat.DataFormatString, libBagItItems);
        }

        /// <summary>
        /// creat's new DDLibraryBaseInterchangeFormat object
        /// </summary>
        /// <param name="sender">source library tag</param>
        /// <param name="items">copies/cutted items</param>
        /// <returns>return DDLibraryBaseInterchangeFormat object</returns>
        public DDLibraryBaseInterchangeFormat GetDDLibraryBaseInterchangeFormat(ILibraryBase sender, List<IItemBase> items)
        {
            return new DDLibraryBaseInterchangeFormat(sender, items);
        }

        /// <summary>
        /// Gets clipboard data if available
        /// </summary>
        /// <returns>DDLibraryBaseInterchangeFormat Objekt or null</returns>
        internal static DDLibraryBaseInterchangeFormat GetDataFromClipboard()
        {
            // Returns null when the clipboard holds no data of this format or holds an object of
            // another type; both return paths give retVal.
            object clipboardData = Clipboard.GetData(DDLibraryBaseInterchangeFormat.DataFormatString);
            DDLibraryBaseInterchangeFormat retVal = clipboardData as DDLibraryBaseInterchangeFormat;
            if (retVal == null)
            {
                return retVal;
            }

            return retVal;
        }

        /// <summary>
        /// Gets a value indicating whether the library data is available.
        /// </summary>
        /// <value>
        /// <c>true</c> if clipboard data available; otherwise, <c>false</c>.
        /// </value>
        public static bool ClipboardDataAvailable
        {
            get
            {
                // The clipboard is queried on every read, so the value reflects the current
                // clipboard contents rather than a cached state.
                DDLibraryBaseInterchangeFormat clipboardObject = GetClipboardObject();

                if (clipboardObject != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets the clipboard object.
        /// </summary>
        public static DDLibraryBaseInterchangeFormat GetClipboardObject()
        {
            // Same lookup as GetDataFromClipboard, made public so the availability check and
            // callers outside the assembly can use it.
            object clipboardData = Clipboard.GetData(DDLibraryBaseInterchangeFormat.DataFormatString);
            DDLibraryBaseInterchangeFormat retVal = clipboardData as DDLibraryBaseInterchangeFormat;
            return retVal;
        }
        #endregion
        #endregion
    }
}
