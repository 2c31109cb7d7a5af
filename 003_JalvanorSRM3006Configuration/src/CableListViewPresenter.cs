using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.Configuration.ViewHelper;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for the cable list of the selected library; keeps the view's list in step with the
    /// library's cable collection and publishes selection changes.
    /// </summary>
    public class CableListViewPresenter : CategoryBaseListViewPresenter
    {
        /// <summary>
        /// Objekt zur Filterung des ItemList Update
        /// </summary>
        private readonly EventFilter<CategoryBaseListView.UpdateItemListEventArgs<ICable>> _updateItemListEventFilter;

        /// <summary>
        /// The cable collection whose events are currently hooked, or null.
        /// </summary>
        private ICableCollection _registeredCables;

        public CableListViewPresenter()
        {
            // Every list refresh goes through this filter, and only its FilteredEventRaised
            // handler touches the view.
            _updateItemListEventFilter = new EventFilter<CategoryBaseListView.UpdateItemListEventArgs<ICable>>();
            _updateItemListEventFilter.FilteredEventRaised += new EventHandler<CategoryBaseListView.UpdateItemListEventArgs<ICable>>(_updateItemListEventFilter_FilteredEventRaised);
        }

        private void _updateItemListEventFilter_FilteredEventRaised(object sender, CategoryBaseListView.UpdateItemListEventArgs<ICable> e)
        {
            // keepMarketItems and selectionItem pass through unchanged to the view; this is the
            // only place the view's list is rebuilt.
            View.UpdateItemList(e.ItemCollection, e.KeepMarketItems, e.SelectionItem);
        }

        private void UpdateItemList(ICableCollection collection, bool keepMarketItems, IItemLongNameBase selectionItem)
        {
            // Wraps the arguments in event args so the filter can decide when the view update is
            // raised.
            _updateItemListEventFilter.HandleOriginalEvent(this, new CategoryBaseListView.UpdateItemListEventArgs<ICable>(collection, keepMarketItems, selectionItem));
        }

        public override void OnViewReady()
        {
            base.OnViewReady();          
        }

        protected override void FillItemList()
        {
            //Filliung of the ItemList with the data for the choosen category und fresh of detail data
            DeRegisterEvents();
            // Handlers are detached before this check, so with no library selected the list keeps
            // no subscriptions to any cable collection.
            if (SelectedLibraryBase == null) return;

            base.FillItemList();
            
            // Daten in der Liste ohne Beruecksichtigung des Marktes aktualisieren
            UpdateItemList(SelectedLibraryBase.Cables, false, null);

            // Set the Visualisation status of the first item as selected.
            View.ShowEntryAsMarked(0, true);
            // Handlers are attached only after the list is filled, so the initial fill does not
            // also trigger add or change refreshes.
            RegisterEvents();
        }

        #region EventHandling
        /// <summary>
        /// Neuregistrieren der Events
        /// </summary>
        private void RegisterEvents()
        {
            // Each handler is added exactly once per FillItemList, because DeRegisterEvents always
            // runs first; without that pairing a refill would add duplicate handlers.
            _registeredCables = SelectedLibraryBase.Cables;
            SelectedLibraryBase.Cables.OnItemCollectionAdd += new CollectionAddHandler<ICable>(Cables_OnItemCollectionAdd);
            SelectedLibraryBase.Cables.OnItemCollectionRemove += new CollectionRemoveHandler<ICable>(Cables_OnItemCollectionRemove);
            SelectedLibraryBase.Cables.OnItemChanged += new ItemChangedEventHandler(Cables_OnItemChanged);
        }

        /// <summary>
        /// Deregistrieren der Events
        /// </summary>
        private void DeRegisterEvents()
        {
            // The handlers sit on the collection hooked last, which may belong to a library that is
            // no longer selected.
            if (_registeredCables == null) return;
            // Removing with a new delegate works because delegate equality compares the target and
            // the method, not the instance.
            _registeredCables.OnItemCollectionAdd -= new CollectionAddHandler<ICable>(Cables_OnItemCollectionAdd);
            _registeredCables.OnItemCollectionRemove -= new CollectionRemoveHandler<ICable>(Cables_OnItemCollectionRemove);
            _registeredCables.OnItemChanged -= new ItemChangedEventHandler(Cables_OnItemChanged);
            _registeredCables = null;
        }

        private void Cables_OnItemChanged(object obj, ItemEventArgs args)
        {
            // An edit keeps the current marks and passes no new selection item.
            UpdateItemList(SelectedLibraryBase.Cables, true, null);
        }

        private void Cables_OnItemCollectionRemove(IItemBaseCollection<ICable> collection, ItemEventArgs e)
        {
            // After a removal the marks are not kept, because the removed entry may have been
            // among them.
            UpdateItemList(SelectedLibraryBase.Cables, false, null);
        }

        private void Cables_OnItemCollectionAdd(IItemBaseCollection<ICable> collection, ItemEventArgs e)
        {
            // The added cable becomes the selection item; if it is not an IItemLongNameBase, the
            // cast yields null and no item is selected.
            UpdateItemList(SelectedLibraryBase.Cables, true, e.Item as IItemLongNameBase);
        }
        #endregion

        #region Eventsubscription
        [EventSubscription("OnShowCable")]
        public void OnShowCable(object sender, EventArgs e)
        {
            ActivateMe();
        }

        #endregion

        internal override void SelectedItemsChanged(List<IItemLongNameBase> selectedItems)
        {
            // Fired with global scope, so subscribers outside this WorkItem also receive the
            // selection and the library it belongs to.
            base.WorkItem.EventTopics["OnCableSelectionChanged"].Fire(this, new CategoryBaseListView.ItemSelectionChangedEventArgs(selectedItems, SelectedLibraryBase), base.WorkItem, PublicationScope.Global);
        }

        public override void AddNewItem()
        {
            // Vorbereitung des Dataengrid
            base.AddNewItem();

            // Temporäres Kabel in der Bibliothek
            ICable iCable = SelectedLibraryBase.Cables.AddNew();

            // Da es sich um eine temporäre Zeile handelt,
            // ist die Zeile vom start aus als valide anzusehen
            iCable.IsDataValid = true;

            // Neues leeres Kabel in der Itemlist selektieren;
            List<IItemBase> list = new List<IItemBase>();
            // The new cable is marked by itself, so the previous selection is replaced by the new
            // entry.
            list.Add(iCable);
            // Show the new list entry as marked item.
            View.ShowItemsAsMarked(list, true);
        }

        /// <summary>
        /// Subscribes to the OnInitialSelect event. Selects the first item.
        /// </summary>
        [EventSubscription("OnInitialSelect", ThreadOption.UserInterface)]
        public void OnInitialSelect(object sender, EventArgs e)
        {
            View.SelectFirstItem();
        }
    }
}
