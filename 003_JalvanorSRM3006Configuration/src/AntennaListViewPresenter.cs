namespace Jalvanor.SRM3006.Configuration
{
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
    using Jalvanor.SRM3006.Configuration.BaseViews;
    using Microsoft.Practices.CompositeUI.EventBroker;
    using Jalvanor.SRM3006.Configuration.ViewHelper;
    using Jalvanor.SRM3006.ObjectModel.Common;
    using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
    using Jalvanor.SRM3006.ObjectModel.PM.Interfaces;
    using System;
    using System.Collections.Generic;
    using Jalvanor.SRM3006.Infrastructure.Interface;
    using System.Windows.Forms;

    public class AntennaListViewPresenter : CategoryBaseListViewPresenter
    {
        /// <summary>
        /// Every list refresh goes through this filter instead of calling the view directly. Add,
        /// remove and change notifications from the antenna collection all reach the view through
        /// OnUpdateAntennaItemList.
        /// </summary>
        private readonly EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IAntenna>> _updateItemListEventFilter;

        /// <summary>
        /// The antenna collection whose events are currently hooked, or null.
        /// </summary>
        private IAntennaCollection _registeredAntennas;
             

        public AntennaListViewPresenter()
        {
            _updateItemListEventFilter = new EventFilter<CategoryBaseListView.UpdateItemListEventArgs<IAntenna>>();
            _updateItemListEventFilter.FilteredEventRaised += new EventHandler<CategoryBaseListView.UpdateItemListEventArgs<IAntenna>>(OnUpdateAntennaItemList);
        }

        /// <summary>
        /// Updates the antenna item list.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Jalvanor.SRM3006.Configuration.BaseViews.CategoryBaseListView.UpdateItemListEventArgs`1"/> instance containing the event data.</param>
        private void OnUpdateAntennaItemList(object sender, CategoryBaseListView.UpdateItemListEventArgs<IAntenna> e)
        {
            View.UpdateItemList(e.ItemCollection, e.KeepMarketItems, e.SelectionItem);
        }

        private void UpdateItemList(IAntennaCollection collection, bool keepMarketItems, IItemLongNameBase selectionItem)
        {
            // Wraps the arguments in event args so the filter decides when the view is updated.
            _updateItemListEventFilter.HandleOriginalEvent(this, new CategoryBaseListView.UpdateItemListEventArgs<IAntenna>(collection, keepMarketItems, selectionItem));
        }

        /// <summary>
        /// Called when [view ready].
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        #region Fill Item List

        protected override void FillItemList()
        {
            // Unhook from the previous library's collection before the selection check, so a
            // library that is no longer selected stops driving this list.
            DeRegisterEvents();

            // With no library selected the list keeps its previous content and no collection
            // events are registered.
            if (SelectedLibraryBase == null)
                return;

            base.FillItemList();

            UpdateItemList(SelectedLibraryBase.Antennas, false, null);
            // Marks the first entry after a full fill.
            View.ShowEntryAsMarked(0, true);

            // Hook up only after the initial fill, so the first UpdateItemList is not repeated by
            // collection events. Every call here is paired with the DeRegisterEvents call above,
            // which keeps handlers from being attached twice.
            RegisterEvents();
        }

        private void RegisterEvents()
        {
            _registeredAntennas = SelectedLibraryBase.Antennas;
            _registeredAntennas.OnItemCollectionAdd += Antennas_OnItemCollectionAdd;
            _registeredAntennas.OnItemCollectionRemove += Antennas_OnItemCollectionRemove;
            _registeredAntennas.OnItemChanged += Antennas_OnItemChanged;
        }

        private void DeRegisterEvents()
        {
            // Called before any collection may be hooked, so a missing one is allowed here.
            if (_registeredAntennas == null)
                return;

            _registeredAntennas.OnItemCollectionAdd -= Antennas_OnItemCollectionAdd;
            _registeredAntennas.OnItemCollectionRemove -= Antennas_OnItemCollectionRemove;
            _registeredAntennas.OnItemChanged -= Antennas_OnItemChanged;
            _registeredAntennas = null;
        }

        private void Antennas_OnItemCollectionAdd(IItemBaseCollection<IAntenna> collection, ItemEventArgs e)
        {
            // After an add, market items are kept and the added item is passed as the item to
            // select. If the item is not an IItemLongNameBase, the cast yields null and nothing is
            // selected.
            UpdateItemList(SelectedLibraryBase.Antennas, true, e.Item as IItemLongNameBase); // nicht ganz OK!
        }

        private void Antennas_OnItemCollectionRemove(IItemBaseCollection<IAntenna> collection, ItemEventArgs e)
        {
            // After a remove, the list is rebuilt without keeping market items and with no
            // selection item.
            UpdateItemList(SelectedLibraryBase.Antennas, false, null); // nicht ganz OK!
        }

        private void Antennas_OnItemChanged(object obj, ItemEventArgs args)
        {
            // After a change, market items are kept but no selection item is passed.
            UpdateItemList(SelectedLibraryBase.Antennas, true, null); // nicht ganz OK!
        }
        #endregion


        [EventSubscription("OnShowAntenna")]
        public void OnShowAntenna(object sender, EventArgs e)
        {
            ActivateMe();
        }

        /// <summary>
        /// The selection change is published globally through the WorkItem topic
        /// "OnAntennaSelectionChanged", together with the current library.
        /// </summary>
        internal override void SelectedItemsChanged(List<IItemLongNameBase> selectedItems)
        {
            // Hier im Presenter gefeuert und nicht direkt im ListView, da das Event entfernt werden soll, sobald die Antenna im Produkt eingefügt ist.
            // oder der Löschbutton aktiv wird.
            WorkItem.EventTopics["OnAntennaSelectionChanged"].Fire(
                this, new CategoryBaseListView.ItemSelectionChangedEventArgs(selectedItems, SelectedLibraryBase), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Adds the new item.
        /// </summary>
        public override void AddNewItem()
        {
            base.AddNewItem();

            IAntenna newAntenna;

            // Only users whose runtime type is exactly JalvanorUser get the choice. Because this
            // compares exact types, subclasses of JalvanorUser take the plain AddNew path.
            if (ProjectManger.ActualUser.GetType() == typeof(JalvanorUser))
            {
                MessageBoxView msgBox = new MessageBoxView(
                    LanguagePicker.Instance.GetValueForID("ID_DirectOrThirdParty"),
                    LanguagePicker.Instance.GetValueForID("ID_DirectOrThirdPartyTitle"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Information);

                if (msgBox.ShowDialog() == DialogResult.Yes)
                {
                    // Answering Yes creates the maker's directional antenna, preset to two
                    // channels and coding 1. Any other answer adds an ordinary antenna.
                    newAntenna = SelectedLibraryBase.Antennas.AddNewJalvanorDirectional();
                    newAntenna.Channels = ChannelNo.DLA2;
                    newAntenna.Coding = 1;
                }
                else
                {
                    newAntenna = SelectedLibraryBase.Antennas.AddNew(); 
                }
            }
            else
            {
                newAntenna = SelectedLibraryBase.Antennas.AddNew();
            }

            // A fresh antenna has no saved changes, so its ranges count as valid from the start.
            newAntenna.IsDataValid = true; // Da keine Änderungen abgespeichert werden sind die ranges bereits gültig.

            var newAntennaList = new List<IItemBase>();
            newAntennaList.Add(newAntenna);

            // Marks only the new antenna in the view.
            View.ShowItemsAsMarked(newAntennaList,true);
        }

        /// <summary>
        /// Runs on the UI thread because it touches the view.
        /// </summary>
        [EventSubscription("OnInitialSelect", ThreadOption.UserInterface)]
        public void OnInitialSelect(object sender, EventArgs e)
        {
            View.SelectFirstItem();
        }
    }
}
