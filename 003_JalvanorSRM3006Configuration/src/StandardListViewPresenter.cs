/*
 * Shows the standards of the selected library or configuration in a category list view and keeps
 * that view in step with the collection. Each fill unhooks the previously watched collection,
 * pushes the current standards to the view, marks the first entry and hooks add, remove and change
 * events so later edits refresh the list. Every refresh goes through UpdateItemList into the event
 * filter, whose FilteredEventRaised handler is what calls View.UpdateItemList. Selection changes
 * and the toolbar button state are published as global event topics on the WorkItem.
 */
using System;
using System.Collections.Generic;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.Configuration.Views.ConfigurationMainView;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;


namespace Jalvanor.SRM3006.Configuration
{
    public class StandardListViewPresenter : CategoryBaseListViewPresenter
    {
        /// <summary>
        /// Every list refresh is passed to this filter through HandleOriginalEvent and reaches the
        /// view only through its FilteredEventRaised event.
        /// </summary>
        private readonly EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IStandard>> _updateItemListEventFilter;
        /// <summary>
        /// The standard collection whose events are currently hooked, or null.
        /// </summary>
        private IStandardCollection _registeredStandards;

        public StandardListViewPresenter()
        {
            _updateItemListEventFilter = new EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IStandard>>();
            // Wired in the constructor so the handler is in place before any fill can request an
            // update.
            _updateItemListEventFilter.FilteredEventRaised += new EventHandler<CategoryBaseListView.UpdateItemListEventArgs<IStandard>>(_updateItemListEventFilter_FilteredEventRaised);
        }

        private void _updateItemListEventFilter_FilteredEventRaised(object sender, CategoryBaseListView.UpdateItemListEventArgs<IStandard> e)
        {
            // Rebuilds the view's list with the arguments exactly as UpdateItemList packed them.
            View.UpdateItemList(e.ItemCollection, e.KeepMarketItems, e.SelectionItem);        
        }

        /// <summary>
        /// keepMarketItems is true only for item changes and false for fills, adds and removes;
        /// selectionItem is the item to select, or null for none.
        /// </summary>
        private void UpdateItemList(IStandardCollection collection, bool keepMarketItems, IItemLongNameBase selectionItem)
        {
            _updateItemListEventFilter.HandleOriginalEvent(this, new CategoryBaseListView.UpdateItemListEventArgs<IStandard>(collection, keepMarketItems, selectionItem));
        }

        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        protected override void FillItemList()
        {
            // Runs before the null check so an old collection stops driving the view. For example,
            // switching from a library to no selection removes that library's handlers and returns
            // without hooking anything.
            DeRegisterEvents();
            if (SelectedLibraryBase == null)
                return;
            base.FillItemList();
            UpdateItemList(SelectedLibraryBase.Standards, false, null);
            View.ShowEntryAsMarked(0,true);
            // Subscribes after each fill, once the previous subscription has been removed.
            RegisterEvents();
        }


        private void RegisterEvents()
        {
            // Keeps the exact instance that was hooked, so DeRegisterEvents detaches from that
            // same object even if SelectedLibraryBase.Standards later returns another collection.
            _registeredStandards = SelectedLibraryBase.Standards;
            _registeredStandards.OnItemChanged += new ItemChangedEventHandler(Standards_OnItemChanged);
            _registeredStandards.OnItemCollectionAdd += new CollectionAddHandler<IStandard>(Standards_OnItemCollectionAdd);
            _registeredStandards.OnItemCollectionRemove += new CollectionRemoveHandler<IStandard>(Standards_OnItemCollectionRemove);
        }

        private void DeRegisterEvents()
        {
            if (_registeredStandards == null)
                return;
            // Removing with fresh delegate instances works because delegates compare equal when
            // their target and method match.
            _registeredStandards.OnItemChanged -= new ItemChangedEventHandler(Standards_OnItemChanged);
            _registeredStandards.OnItemCollectionAdd -= new CollectionAddHandler<IStandard>(Standards_OnItemCollectionAdd);
            _registeredStandards.OnItemCollectionRemove -= new CollectionRemoveHandler<IStandard>(Standards_OnItemCollectionRemove);
            // Null records that nothing is hooked, so a repeated call returns at once.
            _registeredStandards = null;
        }

        private void Standards_OnItemCollectionRemove(ObjectModel.Common.Interfaces.IItemBaseCollection<IStandard> collection, ObjectModel.Common.ItemEventArgs e)
        {
            // Reloads from SelectedLibraryBase.Standards rather than from the collection argument.
            UpdateItemList(SelectedLibraryBase.Standards, false, null);
        }

        private void Standards_OnItemCollectionAdd(ObjectModel.Common.Interfaces.IItemBaseCollection<IStandard> collection, ObjectModel.Common.ItemEventArgs e)
        {
            // The added item is passed as the selection and then marked. If it is not an
            // IItemLongNameBase, the `as` cast yields null and nothing is selected.
            UpdateItemList(SelectedLibraryBase.Standards, false, e.Item as IItemLongNameBase);
            List<IItemBase> markItems = new List<IItemBase>();
            markItems.Add(e.Item);
            View.ShowItemsAsMarked(markItems, true);
        }

        private void Standards_OnItemChanged(object obj, ObjectModel.Common.ItemEventArgs args)
        {
            // A change keeps the marked items, unlike an add or a remove.
            UpdateItemList(SelectedLibraryBase.Standards, true, null);
        }

        [EventSubscription("OnShowStandard")]
        public void OnShowStandard(object sender, EventArgs e)
        {
            ActivateMe();
        }

        internal override void SelectedItemsChanged(List<IItemLongNameBase> selectedItems)
        {
            // Carries the selected items together with the library base they belong to.
            WorkItem.EventTopics["OnStandardSelectionChanged"].Fire(this,
                   new CategoryBaseListView.ItemSelectionChangedEventArgs(selectedItems, SelectedLibraryBase), WorkItem, PublicationScope.Global);
        }

        public override void AddNewItem()
        {
            base.AddNewItem();
            // The true argument requires the service to be registered.
            IJalvanorUserAuthenticationService service = (IJalvanorUserAuthenticationService)WorkItem.Services.Get(typeof(IJalvanorUserAuthenticationService), true);
            IStandard newStandard;
            // An authenticated user gets a JalvanorStandard and any other user gets a
            // UserStandard.
            if (service.IsAuthenticatedJalvanorUser)
                newStandard = new JalvanorStandard();
            else
                newStandard = new UserStandard();

            // The new standard is flagged valid and marked only if TryAdd accepts it. A rejected
            // add leaves nothing marked.
            if (SelectedLibraryBase.Standards.TryAdd(newStandard))
            {
                newStandard.IsDataValid = true;
                List<IItemBase> markItems = new List<IItemBase>();
                markItems.Add(newStandard);
                View.ShowItemsAsMarked(markItems, true);
            }
        }

        [EventSubscription("OnInitialSelect", ThreadOption.UserInterface)]
        public void OnInitialSelect(object sender, EventArgs e)
        {
            View.SelectFirstItem();
        }

        /// <summary>
        /// called after click on Toolbar button CreateUserStandard
        /// </summary>
        [EventSubscription("OnCreateNewUserStandardInLibraryOrConfiguration", ThreadOption.UserInterface)]
        public void OnCreateNewUserStandardInLibraryOrConfiguration(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            // Acts only when the clicked context matches this presenter's selection. For example,
            // a configuration click while SelectedLibraryBase is an ILibrary does nothing.
            if ((e.IsConfigurationSelected && SelectedLibraryBase is IConfiguration) ||
                (e.IsLibrarySelected && SelectedLibraryBase is ILibrary))
            {
                CreateUserStandardBasedOnSelectedStandard();   
            }
        }

        internal void CreateUserStandardBasedOnSelectedStandard()
        {
            ILibraryBase libraryBase = SelectedLibraryBase;
            IStandard selectedStandard = ((IStandardListView)View).GetSelectedStandard();
            if (selectedStandard == null)
                return;
            // Only a Jalvanor standard can produce a user standard. Any other selected standard is
            // ignored without notice.
            if (selectedStandard is IJalvanorStandard == false)
                return;
            IJalvanorStandard jalvanorStandard = selectedStandard as IJalvanorStandard;
            IStandard standard = jalvanorStandard.CreateUserStandard();
            // The TryAdd result is not checked and nothing is marked here.
            libraryBase.Standards.TryAdd(standard);
        }

        public void EnableCreateUserStandardToolbarButton(bool enable)
        {
            EventTopic et = WorkItem.EventTopics["EnableCategoryCreateUserStandardButton"];
            // The flag is wrapped in EventArgs<bool> and published globally.
            et.Fire(this, new Infrastructure.Interface.EventArgs<bool>(enable), WorkItem, PublicationScope.Global);
        }
    }
}
