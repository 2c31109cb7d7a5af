using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.Configuration.BaseViews;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for the service list.
    /// </summary>
    public class ServiceListViewPresenter : CategoryBaseListViewPresenter
    {
        /// <summary>
        /// All list refreshes go through this filter rather than straight to the view, so the view
        /// only updates when the filter raises its filtered event.
        /// </summary>
        private readonly EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IServiceTable>> _updateItemListEventFilter;

        /// <summary>
        /// Collection whose events are currently registered, or null.
        /// </summary>
        private IServiceTableCollection _registeredServiceTables;

        public ServiceListViewPresenter() 
        {
            _updateItemListEventFilter = new EventFilter 
                <CategoryBaseListView.UpdateItemListEventArgs<IServiceTable>>();
            _updateItemListEventFilter.FilteredEventRaised += 
                _updateItemListEventFilter_FilteredEventRaised;
        }

        /// <summary>
        /// EventFilter for updating of the view item list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _updateItemListEventFilter_FilteredEventRaised(
            object sender,
            CategoryBaseListView.UpdateItemListEventArgs<IServiceTable> e)
        {
            // Passes the collection, the keep-marked flag and the item to select on to the view
            // unchanged; there is no null check on the event args here.
            base.View.UpdateItemList(e.ItemCollection, e.KeepMarketItems, e.SelectionItem);
        }

        /// <summary>
        /// Layer impulsing the updation of the item lsit
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="keepMarketItems"></param>
        /// <param name="selectionItem"></param>
        private void UpdateItemList(
            IServiceTableCollection collection,
            bool keepMarketItems,
            IItemLongNameBase selectionItem)
        {
            // Wraps the three arguments in one event args object and hands it to the filter; the
            // view is updated from the filtered handler, not from here.
            _updateItemListEventFilter.HandleOriginalEvent(this, 
                new CategoryBaseListView.UpdateItemListEventArgs<IServiceTable>(collection, keepMarketItems, selectionItem));
        }

        /// <summary>
        /// Called if view is ready
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        /// <summary>
        /// Fills list of items in view - no event is raised in case of opening new libraries but
        /// not selecting a library.
        /// </summary>
        protected override void FillItemList()
        {
            DeRegisterEvents();

            // With no library selected nothing is filled and no collection events are subscribed.
            if (SelectedLibraryBase == null)
                    return;

            base.FillItemList();
            // A full refill drops the marked items and selects nothing.
            UpdateItemList(
                SelectedLibraryBase.ServiceTables, false, null);
            // Marks the first entry after a fresh fill.
            base.View.ShowEntryAsMarked(0, true);

            // Events of the previously registered collection were removed at the start of the fill.
            RegisterEvents();
        }

        /// <summary>
        /// Registers events of IServiceTableCollection for showing selection 
        /// depended to added or removed service tables.
        /// </summary>
        void RegisterEvents()
        {
            //Handling of list events
            _registeredServiceTables = this.SelectedLibraryBase.ServiceTables;
            this.SelectedLibraryBase.ServiceTables.OnItemChanged += new Jalvanor.SRM3006.ObjectModel.Common.Interfaces.ItemChangedEventHandler(ServiceTables_OnItemChanged);
            // Additions and removals each get a handler that rebuilds the list.
            this.SelectedLibraryBase.ServiceTables.OnItemCollectionAdd += new CollectionAddHandler<IServiceTable>(ServiceTables_OnItemCollectionAdd);
            this.SelectedLibraryBase.ServiceTables.OnItemCollectionRemove += new CollectionRemoveHandler<IServiceTable>(ServiceTables_OnItemCollectionRemove);
        }

        /// <summary>
        /// DeRegisters events of IServiceTableCollection for showing addded or removed items.
        /// </summary>
        void DeRegisterEvents()
        {
            // Removal uses the collection that was registered, even if the library has changed since.
            if (_registeredServiceTables == null)
                return;
            _registeredServiceTables.OnItemChanged -= new Jalvanor.SRM3006.ObjectModel.Common.Interfaces.ItemChangedEventHandler(ServiceTables_OnItemChanged);
            _registeredServiceTables.OnItemCollectionAdd -= new CollectionAddHandler<IServiceTable>(ServiceTables_OnItemCollectionAdd);
            _registeredServiceTables.OnItemCollectionRemove -= new CollectionRemoveHandler<IServiceTable>(ServiceTables_OnItemCollectionRemove);
            _registeredServiceTables = null;
        }

        /// <summary>
        /// Updates list after an item was removed.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="e"></param>
        void ServiceTables_OnItemCollectionRemove(
            IItemBaseCollection<Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces.IServiceTable> collection, 
            ItemEventArgs e)
        {
            // After a removal the marks are dropped and nothing is selected.
            UpdateItemList(SelectedLibraryBase.ServiceTables, false, null);            
        }

        /// <summary>
        /// Updates list and highlights new added item.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="e"></param>
        void ServiceTables_OnItemCollectionAdd(
            IItemBaseCollection<Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces.IServiceTable> collection, 
            ItemEventArgs e)
        {
            // The added item is passed as the selection; the cast yields null if it is not an
            // IItemLongNameBase, and then nothing is selected.
            UpdateItemList(SelectedLibraryBase.ServiceTables, 
                false, 
                e.Item as IItemLongNameBase);
            // Marking the new item comes after the refresh so the refreshed list shows it.
            View.ShowItemsAsMarked(new List<IItemBase> { e.Item }, true);
        }

        /// <summary>
        /// Updates list and keeps the marked items.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        void ServiceTables_OnItemChanged(object obj, ItemEventArgs args)
        {
            // A change to an item keeps the current marks, unlike add and remove.
            UpdateItemList(SelectedLibraryBase.ServiceTables, true, null);
        }

        /// <summary>
        /// Called to show this View.
        /// </summary>
        /// <param name="sender">MeasurementTools</param>
        /// <param name="e"></param>
        [EventSubscription("OnShowServiceTable")]
        public void OnShowServiceTable(object sender, EventArgs e)
        {
            ActivateMe();
        }

        /// <summary>
        /// Action implemented after selection of items in view has changed.
        /// </summary>
        /// <param name="selectedItems"></param>
        internal override void SelectedItemsChanged(List<IItemLongNameBase> selectedItems)
        {
            // Published globally so presenters outside this WorkItem can follow the selected
            // service tables together with their library.
            this.WorkItem.EventTopics["OnServiceSelectionChanged"].Fire(
                this, new CategoryBaseListView.ItemSelectionChangedEventArgs(selectedItems, this.SelectedLibraryBase), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Adds a new oservice table to current library.
        /// </summary>
        public override void AddNewItem()
        {
            base.AddNewItem();
            // AddNew raises the collection's add event, so the list refresh and marking also
            // happen through the add handler.
            IServiceTable st = SelectedLibraryBase.ServiceTables.AddNew();
            // A new service table is flagged valid straight away.
            st.IsDataValid = true;
            
            // The new table is marked again after it has been added.
            View.ShowItemsAsMarked(new List<IItemBase> { st }, true);
        }

        /// <summary>
        /// Called after services types combobox was filled - select first item.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnInitialSelect", ThreadOption.UserInterface)]
        public void OnInitialSelect(object sender, EventArgs e)
        {
            base.View.SelectFirstItem();
        }
    }
}
