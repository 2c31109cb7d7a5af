using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.Configuration.BaseViews;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for the measurement list.
    /// </summary>
    public class MeasurementListViewPresenter : CategoryBaseListViewPresenter
    {
        /// <summary>
        /// Refreshes are funnelled through this filter, as in the service list presenter.
        /// </summary>
        private readonly EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IMeasurementRoutine>> _updateItemListEventFilter;

        /// <summary>
        /// The measurement routine collection whose events are currently hooked, or null.
        /// </summary>
        private IMeasurementRoutineCollection _registeredMeasurementRoutines;

        public MeasurementListViewPresenter()
        {
            _updateItemListEventFilter = new EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IMeasurementRoutine>>();
            _updateItemListEventFilter.FilteredEventRaised += _updateItemListEventFilter_FilteredEventRaised;
        }

        /// <summary>
        /// EventFilter for the updation of the view item list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _updateItemListEventFilter_FilteredEventRaised(
            object sender,
            CategoryBaseListView.UpdateItemListEventArgs<IMeasurementRoutine> e)
        {
            // Null args are ignored rather than passed on to the view.
            if (e == null)
                return;

            base.View.UpdateItemList(e.ItemCollection, e.KeepMarketItems, e.SelectionItem);
        }

        /// <summary>
        /// Layer impulsing the updation of the item list
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="keepMarketItems"></param>
        /// <param name="selectionItem"></param>
        private void UpdateItemList(
            IMeasurementRoutineCollection collection,
            bool keepMarketItems,
            IItemLongNameBase selectionItem)
        {
            _updateItemListEventFilter.HandleOriginalEvent(this,
                new CategoryBaseListView.UpdateItemListEventArgs<IMeasurementRoutine>(collection, keepMarketItems, selectionItem));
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
        /// not selecting a library. Events are subscribed to handle changes in library.
        /// </summary>
        protected override void FillItemList()
        {
            // Handlers are removed from the current library before anything else, so switching
            // libraries does not leave the old collection feeding this list.
            DeRegisterEvents();

            // With no library selected, this returns after deregistering and nothing is filled or
            // subscribed.
            if (SelectedLibraryBase == null)
                return;            

            base.FillItemList();            
            UpdateItemList(SelectedLibraryBase.MeasurementRoutines, false, null);
            // Marks the first entry after a fresh fill.
            base.View.ShowEntryAsMarked(0, true);

            // Pairs with the deregistration at the start, so one set of handlers stays attached
            // per fill.
            RegisterEvents();
        }

        /// <summary>
        /// Registers events of MeasurementRoutineColection for showing selection 
        /// depended to added or removed items.
        /// </summary>
        void RegisterEvents()
        {            
            //Handling of list events
            _registeredMeasurementRoutines = this.SelectedLibraryBase.MeasurementRoutines;
            this.SelectedLibraryBase.MeasurementRoutines.OnItemChanged += new ItemChangedEventHandler(MeasurementRoutines_OnItemChanged);
            this.SelectedLibraryBase.MeasurementRoutines.OnItemCollectionAdd += new CollectionAddHandler<IMeasurementRoutine>(MeasurementRoutines_OnItemCollectionAdd);
            this.SelectedLibraryBase.MeasurementRoutines.OnItemCollectionRemove += new CollectionRemoveHandler<IMeasurementRoutine>(MeasurementRoutines_OnItemCollectionRemove);
        }

        /// <summary>
        /// DeRegisters events of MeasurementRoutineColection for showing addded or removed items.
        /// </summary>
        void DeRegisterEvents() 
        {
            // Makes deregistration a no-op when nothing is hooked, so FillItemList can always
            // call it first. The hooked collection may belong to a library no longer selected.
            if (_registeredMeasurementRoutines == null)
                return;

            _registeredMeasurementRoutines.OnItemChanged -= new ItemChangedEventHandler(MeasurementRoutines_OnItemChanged);
            _registeredMeasurementRoutines.OnItemCollectionAdd -= new CollectionAddHandler<IMeasurementRoutine>(MeasurementRoutines_OnItemCollectionAdd);
            _registeredMeasurementRoutines.OnItemCollectionRemove -= new CollectionRemoveHandler<IMeasurementRoutine>(MeasurementRoutines_OnItemCollectionRemove);
            _registeredMeasurementRoutines = null;
        }

        /// <summary>
        /// Updates list and highlights new added item.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="e"></param>
        void MeasurementRoutines_OnItemCollectionAdd(
            IItemBaseCollection<Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces.IMeasurementRoutine> collection, 
            ItemEventArgs e)
        {
            // Unlike the service list, keeps the existing marks and selects the added routine
            // without calling ShowItemsAsMarked here.
            UpdateItemList(SelectedLibraryBase.MeasurementRoutines, true, e.Item as IItemLongNameBase);
        }

        /// <summary>
        /// Updates list after an item was removed.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="e"></param>
        void MeasurementRoutines_OnItemCollectionRemove(
            IItemBaseCollection<IMeasurementRoutine> collection, 
            ItemEventArgs e)
        {
            // After a removal the marks are dropped and nothing is selected.
            UpdateItemList(SelectedLibraryBase.MeasurementRoutines, false, null);
        }

        /// <summary>
        /// Updates list and keeps the marked items.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        void MeasurementRoutines_OnItemChanged(object obj, ItemEventArgs args)
        {
            // A change to an item keeps the current marks.
            UpdateItemList(SelectedLibraryBase.MeasurementRoutines, true, null);
        }

        /// <summary>
        /// Called to show this View.
        /// </summary>
        /// <param name="sender">MeasurementTools</param>
        /// <param name="e"></param>
        [EventSubscription("OnShowMeasurementRoutine")]
        public void OnShowMeasurementRoutine(object sender, EventArgs e)
        {
            ActivateMe();
        }        

        /// <summary>
        /// Action implemented after selection of items in view has changed.
        /// </summary>
        /// <param name="selectedItems"></param>
        internal override void SelectedItemsChanged(List<IItemLongNameBase> selectedItems)
        {
            // Published globally together with the library, so subscribers know which library the
            // routines belong to.
            this.WorkItem.EventTopics["OnMeasurementRoutineSelectionChanged"].Fire(
                this, new CategoryBaseListView.ItemSelectionChangedEventArgs(selectedItems, this.SelectedLibraryBase), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Adds a new measurement routine to current library.
        /// </summary>
        public override void AddNewItem()
        {
            base.AddNewItem();
            IMeasurementRoutine mr = SelectedLibraryBase.MeasurementRoutines.AddNew();
            // AddNew also raises the add event, so the list is refreshed before this marking.
            View.ShowItemsAsMarked(new List<IItemBase> { mr }, true);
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
