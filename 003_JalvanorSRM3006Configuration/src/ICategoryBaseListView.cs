using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Inteface for data view category list
    /// </summary>
    public interface ICategoryBaseListView : Jalvanor.SRM3006.Configuration.Views.IRegisterToolbarEvents
    {
        /// <summary>
        /// Fills the item list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="coll">The coll.</param>
        void FillItemList<T>(IItemLongNameBaseCollection<T> coll) where T : IItemLongNameBase;

        /// <summary>
        /// Updates the item list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="coll">The coll.</param>
        void UpdateItemList<T>(IItemLongNameBaseCollection<T> coll) where T : IItemLongNameBase;

        /// <summary>
        /// Updates the item list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="coll">The coll.</param>
        /// <param name="keepMarkedItems">if set to <c>true</c> [keep marked items].</param>
        void UpdateItemList<T>(IItemLongNameBaseCollection<T> coll, bool keepMarkedItems) where T : IItemLongNameBase;


        /// <summary>
        /// Updates the item list.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="coll">The coll.</param>
        /// <param name="keepMarkedItems">if set to <c>true</c> [keep marked items].</param>
        /// <param name="selectionItem">The selection item.</param>
        void UpdateItemList<T>(IItemLongNameBaseCollection<T> coll, bool keepMarkedItems, IItemLongNameBase selectionItem) where T : IItemLongNameBase;

        /// <summary>
        /// Gets or sets the selected library base.
        /// </summary>
        /// <value>The selected library base.</value>
        ILibraryBase SelectedLibraryBase { get; set; }

        /// <summary>
        /// Activates me.
        /// </summary>
        void ActivateMe();

        /// <summary>
        /// Sets a list of items as marked respectively to a state of selecting sections changed event generation.
        /// </summary>
        /// <param name="items">items list to mark</param>
        /// <param name="throwSectionChangedEvents">if set to <c>true</c> [throw section changed events].</param>
        void ShowItemsAsMarked(List<IItemBase> items, bool throwSectionChangedEvents);

        /// <summary>
        /// Highlights the list entry with a certain index.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="throwSectionChangedEvents">if set to <c>true</c> [throw section changed events].</param>
        void ShowEntryAsMarked(int p, bool throwSectionChangedEvents);

        /// <summary>
        /// Sets a list of items as marked
        /// </summary>
        /// <param name="items">items list to mark</param>
        void ShowItemsAsMarked(List<IItemBase> items);

        /// <summary>
        /// Highlights the list entry with a certain index.
        /// </summary>
        /// <param name="p">The p.</param>
        void ShowEntryAsMarked(int p);

        /// <summary>
        /// Resizes the list columns to fit their content.
        /// </summary>
        void AdjustColumn();
        /// <summary>
        /// Marks every entry in the list, as the select-all toolbar button does.
        /// </summary>
        void SelectAllEntries();

        /// <summary>
        /// Selects the selected item.
        /// </summary>
        void SelectEntry();

        /// <summary>
        /// Cuts the selected items.
        /// </summary>
        void CutSelectedItems();


        /// <summary>
        /// Copies the selected items.
        /// </summary>
        void CopySelectedItems();

        /// <summary>
        /// Pastes the selected items.
        /// </summary>
        void PasteSelectedItems();

        /// <summary>
        /// Adds the selected items.
        /// </summary>
        void AddSelectedItems();

        /// <summary>
        /// Deletes the selected items.
        /// </summary>
        void DeleteSelectedItems();

        /// <summary>
        /// Changes the save path.
        /// </summary>
        /// <param name="savePath">The save path.</param>
        void ChangeSavePath(string savePath);

        /// <summary>
        /// Localizes the view.
        /// </summary>
        void LocalizeView();

        /// <summary>
        /// Selects the first item.
        /// </summary>
        void SelectFirstItem();

        /// <summary>
        /// Changes the save path expanded status.
        /// </summary>
        /// <param name="isExpand">if set to <c>true</c> [is expand].</param>
        void ChangeSavePathExpandStatus(bool isExpand);

        /// <summary>
        /// Gets the marked items.
        /// </summary>
        List<IItemBase> GetMarkedItems();

        /// <summary>
        /// Sets the focus to list.
        /// </summary>
        void SetFocus();
    }
}
