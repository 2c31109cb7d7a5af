/*
 * Drives a setup detail view from broker selection events. Selection changes from the
 * OnSetupSelectionChanged topic and change notifications from the shown ISetup each pass through
 * an EventFilter. Only the filters' FilteredEventRaised events do the work: a selection runs
 * SetupSelectionChanged, and an item change redraws the current item. The presenter keeps one item
 * subscribed for changes at a time, stores the selected library base for later storage text, and
 * follows the active-category and language topics. Selection handling must run before
 * LocalizeStorageInformation() can show anything but an empty string.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Configuration.BaseViews;



namespace Jalvanor.SRM3006.Configuration.Views
{

    public class SetupViewPresenter : Presenter<ISetupView>
    {
        /// <summary>
        /// The currently shown setup, or null; it is the only item whose OnItemChanged is hooked by
        /// this presenter.
        /// </summary>
        ISetup actualItem;
        /// <summary>
        /// Library base of the last single-item selection; empty or multiple selections do not
        /// reset it.
        /// </summary>
        ILibraryBase _libraryBase;
        #region EventFilter

        ViewHelper.EventFilter<Jalvanor.SRM3006.Configuration.BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs> eventFilterCab
            = new Jalvanor.SRM3006.Configuration.ViewHelper.EventFilter<Jalvanor.SRM3006.Configuration.BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs>();

        ViewHelper.EventFilter<Jalvanor.SRM3006.ObjectModel.Common.ItemEventArgs> eventFilterObjectModel
            = new Jalvanor.SRM3006.Configuration.ViewHelper.EventFilter<ItemEventArgs>();

        public SetupViewPresenter()
            : base()
        {
            eventFilterCab.FilteredEventRaised += eventFilterCab_FilteredEventRaised;
            eventFilterObjectModel.FilteredEventRaised += new EventHandler<ItemEventArgs>(eventFilterObjectModel_FilteredEventRaised);
        }

        void eventFilterObjectModel_FilteredEventRaised(object sender, ItemEventArgs e)
        {
            // The event arguments are ignored; the view is refreshed from actualItem, which may be
            // null.
            View.ShowItem(actualItem);
        }

        void eventFilterCab_FilteredEventRaised(object sender, Jalvanor.SRM3006.Configuration.BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            SetupSelectionChanged(e);
        }

        #endregion

        /// <summary>
        /// Called when [view ready].
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        public void OnCloseView()
        {
            CloseView();
        }

        #region EventSubscription

        [EventSubscription("OnSetupSelectionChanged")]
        public void OnItemSelectionChanged(object sender, Jalvanor.SRM3006.Configuration.BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            eventFilterCab.HandleOriginalEvent(sender, e);
        }

        private void SetupSelectionChanged(Jalvanor.SRM3006.Configuration.BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            ISetup previousItem = actualItem;

            // Zero or several selected items clear the view and return early. The old item loses
            // its change handler and the storage line is left as it was.
            if (e.Items.Count != 1)
            {
                View.ShowItem(null);
                DeRegisterItem(previousItem);
                actualItem = null;
                return;
            }
            else
                actualItem = e.Items[0] as ISetup;

            // Handlers move only when the item changes, so reselecting the same setup does not
            // subscribe it twice; a non-ISetup selection arrives here as null, and RegisterItem
            // ignores it.
            if (previousItem != actualItem)
            {
                DeRegisterItem(previousItem);
                RegisterItem(actualItem);
            }

            View.ShowItem(actualItem);

            // The storage text is built from this selection's library base before that base is
            // stored for later calls to the parameterless LocalizeStorageInformation.
            LocalizeStorageInformation(e.SelectedLibraryBase);
            OnSelectionLibraryOrConfiguration(e.SelectedLibraryBase);
        }

        /// <summary>
        /// Called when [library configuration selection changed].
        /// </summary>
        /// <param name="libraryBase">The library base.</param>
        private void OnSelectionLibraryOrConfiguration(ILibraryBase libraryBase)
        {
            _libraryBase = libraryBase;
        }

        /// <summary>
        /// Localizes the library configuration.
        /// </summary>
        /// <param name="libraryBase">The library base.</param>
        private void LocalizeStorageInformation(ILibraryBase libraryBase)
        {
            string storageInfoString = LibraryBaseHelper.CategoryPresenterHelper.GetStorageInformationString(libraryBase);
            View.SetStorageInformation(storageInfoString);
        }

        #region ItemChange

        /// <summary>
        /// Registers the item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void RegisterItem(ISetup item)
        {
            if (item == null)
                return;
            item.OnItemChanged += new ItemChangedEventHandler(actualItem_OnItemChanged);
        }

        /// <summary>
        /// Deregisters the item.
        /// </summary>
        /// <param name="item">The item.</param>
        private void DeRegisterItem(ISetup item)
        {
            if (item == null)
                return;
            item.OnItemChanged -= new ItemChangedEventHandler(actualItem_OnItemChanged);
        }

        void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {
            // Change notifications go to the filter, and only its FilteredEventRaised triggers the
            // redraw.
            eventFilterObjectModel.HandleOriginalEvent(obj, args);
        }

        #endregion

        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, EventArgs<System.Type> e)
        {
            System.Type type = e.Data;
            // The presenter is active only when the published type equals this view's exact
            // runtime type.
            this.IsActive = (this.View.GetType() == type);
            if (IsActive)
            {
                // Reassigns the stored library base to itself, so the value does not change. The
                // EnableCategoryEdit topic then turns category editing back on, which
                // LibraryHelper turns off for library lists.
                OnSelectionLibraryOrConfiguration(_libraryBase);
                WorkItem.EventTopics["EnableCategoryEdit"].Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), WorkItem, PublicationScope.Global);
            }
        }
        #endregion


        public void LocalizeStorageInformation()
        {
            // If no selection has been handled yet, the storage line is cleared to an empty
            // string.
            if (_libraryBase != null)
                LocalizeStorageInformation(_libraryBase);
            else
                View.SetStorageInformation(String.Empty);
        }



        /// <summary>
        /// ThreadOption.UserInterface makes the broker call this on the UI thread, so the view's
        /// controls are updated there.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {

            View.LocalizeView();
        }
    }
}
