using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for setup items 
    /// </summary>
    public class SetupListViewPresenter : CategoryBaseListViewPresenter
    {
        #region Fields (1)

        /// <summary>
        /// Every list refresh goes through this filter. The view is updated only from its
        /// FilteredEventRaised handler, never directly.
        /// </summary>
        private readonly EventFilter<CategoryBaseListView.UpdateItemListEventArgs<ISetup>> _updateItemListEventFilter;

        /// <summary>
        /// Collection that currently carries the handlers attached by RegisterEvents.
        /// </summary>
        private ISetupCollection _registeredSetups;

        #endregion Fields

        #region Constructors (1)

        /// <summary>
        /// Constructor
        /// </summary>
        public SetupListViewPresenter()
        {
            _updateItemListEventFilter = new EventFilter<CategoryBaseListView.UpdateItemListEventArgs<ISetup>>();
            _updateItemListEventFilter.FilteredEventRaised += _updateItemListEventFilter_FilteredEventRaised;
        }

        #endregion Constructors

        #region Methods (14)

        /// <summary>
        /// This is the only place that pushes the item list into the view. It passes on the
        /// collection, the mark-keeping flag and the selection item unchanged.
        /// </summary>
        void _updateItemListEventFilter_FilteredEventRaised(object sender, CategoryBaseListView.UpdateItemListEventArgs<ISetup> e)
        {
            View.UpdateItemList(e.ItemCollection, e.KeepMarketItems, e.SelectionItem);
        }

        /// <summary>
        /// Wraps the arguments in an event so that each refresh passes through the filter.
        /// </summary>
        void UpdateItemList(ISetupCollection collection, bool keepMarketItems, IItemLongNameBase selectionItem)
        {
            _updateItemListEventFilter.HandleOriginalEvent(this, new CategoryBaseListView.UpdateItemListEventArgs<ISetup>(collection, keepMarketItems, selectionItem));
        }

        /// <summary>
        /// Event, wenn View die Arbeit aufnimmt
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        /// <summary>
        /// Fill ItemList when LibraryBase Categories loaded
        /// </summary>
        protected override void FillItemList()
        {
            // With no library selected, the list is left as it is and no collection handlers are
            // attached.
            DeRegisterEvents();
            if (SelectedLibraryBase == null)
                return;
            base.FillItemList();
            // A full refill drops existing marks and selects nothing, then entry 0 is marked.
            UpdateItemList(SelectedLibraryBase.Setups, false, null);
            View.ShowEntryAsMarked(0, true);
            // Handlers go on the collection of the library selected now. DeRegisterEvents detaches
            // them from that collection.
            RegisterEvents();
        }

        private void RegisterEvents()
        {
            _registeredSetups = SelectedLibraryBase.Setups;
            _registeredSetups.OnItemChanged += Setups_OnItemChanged;
            _registeredSetups.OnItemCollectionAdd += Setups_OnItemCollectionAdd;
            _registeredSetups.OnItemCollectionRemove += Setups_OnItemCollectionRemove;
        }

        private void DeRegisterEvents()
        {
            if (_registeredSetups == null)
                return;
            _registeredSetups.OnItemChanged -= Setups_OnItemChanged;
            _registeredSetups.OnItemCollectionAdd -= Setups_OnItemCollectionAdd;
            _registeredSetups.OnItemCollectionRemove -= Setups_OnItemCollectionRemove;
            _registeredSetups = null;
        }

        /// <summary>
        /// After a removal the marks are not kept and no item is selected.
        /// </summary>
        private void Setups_OnItemCollectionRemove(IItemBaseCollection<ISetup> collection, ItemEventArgs e)
        {
            UpdateItemList(SelectedLibraryBase.Setups, false, null);
        }

        /// <summary>
        /// Keeps the current marks and selects the added item. The cast yields null for an item
        /// that is not an ItemLongNameBase, so nothing is selected then.
        /// </summary>
        private void Setups_OnItemCollectionAdd(IItemBaseCollection<ISetup> collection, ItemEventArgs e)
        {
            UpdateItemList(SelectedLibraryBase.Setups, true, e.Item as ItemLongNameBase);
        }
        
        /// <summary>
        /// A changed item keeps the marks without moving the selection.
        /// </summary>
        private void Setups_OnItemChanged(object obj, ItemEventArgs args)
        {
            UpdateItemList(SelectedLibraryBase.Setups, true, null);
        }

        /// <summary>
        /// Event which notifies that a setup item selection  
        /// </summary>
        [EventSubscription("OnShowSetup")]
        public void OnShowSetup(object sender, EventArgs e)
        {
            ActivateMe();
        }

        /// <summary>
        /// Subscribers receive the selection together with the library it was made in.
        /// </summary>
        internal override void SelectedItemsChanged(List<IItemLongNameBase> selectedItems)
        {
            WorkItem.EventTopics["OnSetupSelectionChanged"].Fire(this,
                new CategoryBaseListView.ItemSelectionChangedEventArgs(selectedItems, SelectedLibraryBase), WorkItem);
        }

        /// <summary>
        /// Event, if a new entry shall be added to item collection
        /// </summary>
        public override void AddNewItem()
        {
            base.AddNewItem();
            ISetup item = SelectedLibraryBase.Setups.AddNew() as ISetup;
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

        /// <summary>
        /// Disables the add button of the library editing
        /// </summary>
        internal void EnableLibraryEditButtons()
        {
            // Always fires false, so here the add button is only disabled, never enabled.
            WorkItem.EventTopics["EnableLibraryEditAddButton"].Fire(this,
                new EventArgs<bool>(false), WorkItem);
        }

        #endregion Methods
    }
}
