using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for ExternalDevice items 
    /// </summary>
    public class ExternalDeviceListViewPresenter : CategoryBaseListViewPresenter
    {
        #region Fields (1)

        /// <summary>
        /// Every list refresh goes through this filter. The view is updated only from its
        /// FilteredEventRaised handler.
        /// </summary>
        private readonly EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IExternalDevice>> _updateItemListEventFilter;

        /// <summary>
        /// The external device collection whose events are currently hooked, or null.
        /// </summary>
        private IExternalDeviceCollection _registeredExternalDevices;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Constructor
        /// </summary>
        public ExternalDeviceListViewPresenter()
        {
            _updateItemListEventFilter = new EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IExternalDevice>>();
            _updateItemListEventFilter.FilteredEventRaised += _updateItemListEventFilter_FilteredEventRaised;
        }

        #endregion Constructors

        #region Methods (13)

        /// <summary>
        /// This is the only place that pushes the item list into the view. It passes the
        /// collection, the mark-keeping flag and the selection item as given.
        /// </summary>
        void _updateItemListEventFilter_FilteredEventRaised(object sender, CategoryBaseListView.UpdateItemListEventArgs<IExternalDevice> e)
        {
            View.UpdateItemList(e.ItemCollection, e.KeepMarketItems, e.SelectionItem);
        }

        /// <summary>
        /// Wraps the arguments in an event so that each refresh passes through the filter.
        /// </summary>
        void UpdateItemList(IItemLongNameBaseCollection<IExternalDevice> collection, bool keepMarketItems, IItemLongNameBase selectionItem)
        {
            _updateItemListEventFilter.HandleOriginalEvent(this, new CategoryBaseListView.UpdateItemListEventArgs<IExternalDevice>(collection, keepMarketItems, selectionItem));
        }

        /// <summary>
        /// Event, if View starts the Work
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        /// <summary>
        /// Fills ItemList when LibraryBase Categories loaded
        /// </summary>
        protected override void FillItemList()
        {
            // Detaches first, so that a repeated fill on the same library does not attach the
            // handlers twice.
            DeRegisterEvents();
            // With no library selected, the list is left as it is and no handlers are attached.
            if (SelectedLibraryBase == null)
                return;
            base.FillItemList();
            // A full refill drops existing marks and selects nothing, then entry 0 is marked.
            UpdateItemList(SelectedLibraryBase.ExternalDevices, false, null);
            View.ShowEntryAsMarked(0, true);
            // Handlers go on the collection of the library selected now.
            RegisterEvents();
        }

        private void RegisterEvents()
        {
            _registeredExternalDevices = SelectedLibraryBase.ExternalDevices;
            _registeredExternalDevices.OnItemCollectionAdd += ExternalDevices_OnItemCollectionAdd;
            _registeredExternalDevices.OnItemCollectionRemove += ExternalDevices_OnItemCollectionRemove;
            _registeredExternalDevices.OnItemChanged += ExternalDevices_OnItemChanged;            
        }

        private void DeRegisterEvents()
        {
            // With no handlers attached there is nothing to detach. This makes the call at the
            // start of FillItemList harmless.
            if (_registeredExternalDevices == null)
                return;
            _registeredExternalDevices.OnItemCollectionAdd -= ExternalDevices_OnItemCollectionAdd;
            _registeredExternalDevices.OnItemCollectionRemove -= ExternalDevices_OnItemCollectionRemove;
            _registeredExternalDevices.OnItemChanged -= ExternalDevices_OnItemChanged;
            _registeredExternalDevices = null;
        }

        /// <summary>
        /// A changed item keeps the marks without moving the selection.
        /// </summary>
        private void ExternalDevices_OnItemChanged(object obj, ItemEventArgs args)
        {
            UpdateItemList(SelectedLibraryBase.ExternalDevices, true, null);
        }

        /// <summary>
        /// After a removal the marks are not kept and no item is selected.
        /// </summary>
        private void ExternalDevices_OnItemCollectionRemove(IItemBaseCollection<IExternalDevice> collection, ItemEventArgs e)
        {
            UpdateItemList(SelectedLibraryBase.ExternalDevices, false, null);
        }

        /// <summary>
        /// Keeps the current marks and selects the added item. An item that is not an
        /// IItemLongNameBase casts to null, so nothing is selected then.
        /// </summary>
        private void ExternalDevices_OnItemCollectionAdd(IItemBaseCollection<IExternalDevice> collection, ItemEventArgs e)
        {
            UpdateItemList(SelectedLibraryBase.ExternalDevices, true, e.Item as IItemLongNameBase);
        }

        /// <summary>
        /// Event which notifies that a setup item selection  
        /// </summary>
        [EventSubscription("OnShowExternalDevice")]
        public void OnShowExternalDevice(object sender, EventArgs e)
        {
            ActivateMe();
        }

        internal override void SelectedItemsChanged(List<IItemLongNameBase> selectedItems)
        {
            // Subscribers receive the selection together with the library it was made in.
            WorkItem.EventTopics["OnExternalDeviceSelectionChanged"].Fire(this,
                new CategoryBaseListView.ItemSelectionChangedEventArgs(selectedItems, SelectedLibraryBase), WorkItem);
        }

        /// <summary>
        /// Event, if a new entry shall be added to item collection
        /// </summary>
        public override void AddNewItem()
        {
            base.AddNewItem();
            IExternalDevice item = SelectedLibraryBase.ExternalDevices.AddNew() as IExternalDevice;
            // Item is already valid, because changes will take field on ObjectModel editing!!!
            item.IsDataValid = true; // Don't care of editing!
            // Marks only the newly added item in the list.
            List<IItemBase> ls = new List<IItemBase>();
            ls.Add(item);
            View.ShowItemsAsMarked(ls, true);
        }
        
        /// <summary>
        /// Event, which notifies that the client is ready to work now (It is the last called event of general initialized events)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnInitialSelect", ThreadOption = ThreadOption.UserInterface)]
        public void OnInitialSelect(object sender, EventArgs e)
        {
            // Runs on the UI thread, as the subscription requests.
            View.SelectFirstItem();
        }
        
        #endregion Methods
    }
}
