/*
 * Shows one service table in a view and passes the user's edits back into the object model.
 * Selection events from the category list arrive through the CompositeUI event broker and pass
 * through an EventFilter to ServiceSelectionChanged. That method moves the OnItemChanged
 * subscription from the previous table to the new one and stores the selected library base.
 * Changes raised by the subscribed table pass through a second filter and redraw the view. The
 * edit, add and delete commands act only while IsActive is true, and OnActiveCategoryChanged sets
 * it by comparing the view's type with the announced category type.
 */
namespace Jalvanor.SRM3006.Configuration
{
    using System;
    using System.Resources;
    using System.Windows.Forms;

    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.EventBroker;

    using Jalvanor.SRM3006.Configuration.BaseViews;
    using Jalvanor.SRM3006.Configuration.LibraryBaseHelper;
    using Jalvanor.SRM3006.Configuration.ViewHelper;
    using Jalvanor.SRM3006.Infrastructure.Interface;
    using Jalvanor.SRM3006.ObjectModel.Common;
    using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;

    using Alritra.Logging;

    /// <summary>
    /// The presenter for the creation of <see cref="IServiceTable"/>.
    /// </summary>
    public class ServiceViewPresenter : Presenter<IServiceView>
    {
        #region Private Fields

        /// <summary>
        /// The table shown now, whose OnItemChanged event is subscribed while it is held. It is
        /// null when the selection is not exactly one item, or when the single item is not an
        /// IServiceTable.
        /// </summary>
        private IServiceTable actualItem;
        /// <summary>
        /// Library base from the latest single-item selection. The empty-selection path returns
        /// before this is set, so it keeps its old value when the selection is cleared.
        /// </summary>
        private ILibraryBase _libraryBase;
        /// <summary>
        /// Incoming events go in through HandleOriginalEvent and come back out through
        /// FilteredEventRaised. The handlers for both filters are attached in the constructor.
        /// </summary>
        private EventFilter<CategoryBaseListView.ItemSelectionChangedEventArgs> eventFilterCab;
        private EventFilter<ItemEventArgs> eventFilterObjectModel;

        #endregion

        #region Constructors

        public ServiceViewPresenter()
        {
            this.eventFilterCab = new EventFilter<CategoryBaseListView.ItemSelectionChangedEventArgs>();
            this.eventFilterObjectModel = new EventFilter<ItemEventArgs>();
            this.eventFilterCab.FilteredEventRaised += this.eventFilterCab_FilteredEventRaised;
            this.eventFilterObjectModel.FilteredEventRaised += this.eventFilterObjectModel_FilteredEventRaised;
        }

        #endregion

        #region Private Methods and Eventhandling

        private void eventFilterObjectModel_FilteredEventRaised(object sender, ItemEventArgs e)
        {
            // The event arguments are not used. The view is redrawn from actualItem as it stands
            // when the filter raises the event.
            this.View.ShowItem(this.actualItem);
        }

        private void eventFilterCab_FilteredEventRaised(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            this.ServiceSelectionChanged(e);
        }

        public override void OnViewReady()
        {
            base.OnViewReady();
            // Until a selection has set _libraryBase, this shows an empty storage text.
            LocalizeStorageInformation();
        }

        /// <summary>
        /// The eventhandling for <see cref="OnCloseView"/>.
        /// </summary>
        public void OnCloseView()
        {
            this.CloseView();
        }

        /// <summary>
        /// The event handler for the end edit mode in views event
        /// </summary>
        [EventSubscription("OnEndEditModeInViews")]
        public void OnEndEditModeInViews(object sender, EventArgs e)
        {
            this.View.EndEditMode();
        }

        [EventSubscription("OnServiceSelectionChanged")]
        public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // The selection is routed through the filter rather than calling
            // ServiceSelectionChanged directly.
            this.eventFilterCab.HandleOriginalEvent(sender, e);
        }

        private void ServiceSelectionChanged(CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // Captured before actualItem is overwritten, so the old table can still be
            // unsubscribed below.
            IServiceTable lastItem = this.actualItem;
            // Anything other than exactly one selected item, including an empty selection, clears
            // the view and drops the current table. The table that was selected before is
            // unsubscribed on this path, so its changes no longer reach the object model filter.
            if (e.Items.Count != 1)
            {
                this.View.ShowItem(null);
                this.DeRegisterItem(lastItem);
                this.actualItem = null;
                return;
            }

            // The as cast yields null for an item that is not an IServiceTable. ShowItem then gets
            // null, and RegisterItem ignores it.
            this.actualItem = e.Items[0] as IServiceTable;
            // With table A current, selecting B unsubscribes A and subscribes B. Selecting A again
            // while A is current changes nothing, so the handler is never attached twice to one
            // table.
            if (lastItem != this.actualItem)
            {
                this.DeRegisterItem(lastItem);
                this.RegisterItem(this.actualItem);
            }

            this.View.ShowItem(this.actualItem);
            // The storage text comes from the event's library base, which is then remembered for
            // later calls without arguments.
            this.LocalizeStorageInformation(e.SelectedLibraryBase);
            this.OnSelectionLibraryOrConfiguration(e.SelectedLibraryBase);
        }

        private void OnSelectionLibraryOrConfiguration(ILibraryBase libraryBase)
        {
            this._libraryBase = libraryBase;
        }

        private void LocalizeStorageInformation(ILibraryBase libraryBase)
        {
            var storageInformation =
                    CategoryPresenterHelper.GetStorageInformationString(
                            libraryBase);
            this.View.SetStorageInformation(
                    storageInformation);
        }

        private void RegisterItem(IServiceTable item)
        {
            if (item == null) return;
            IItemBase itemBase = item;
            // The event is reached through IItemBase, which IServiceTable converts to implicitly.
            itemBase.OnItemChanged += this.actualItem_OnItemChanged;
        }

        private void DeRegisterItem(IServiceTable item)
        {
            if (item == null) return;
            IItemBase itemBase = item;
            itemBase.OnItemChanged -= this.actualItem_OnItemChanged;
        }

        private void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {
            this.eventFilterObjectModel.HandleOriginalEvent(obj, args);
        }

        /// <summary>
        /// dr stays OK unless the rename helper sets it. The method returns false with an empty
        /// errorText when no library base is found for actualItem.
        /// </summary>
        internal bool ChangeLongName(string value, out string errorText, out DialogResult dr)
        {
            dr = DialogResult.OK;
            errorText = string.Empty;

            var libraryBase =
                    CategoryPresenterHelper.GetLibraryBase(
                            this.actualItem);
            if (libraryBase == null) return false;

            // A false result from this check rejects the value with the helper's error text.
            if (!CategoryPresenterHelper.IsLongnameEmpty(
                        value,
                        out errorText))
            {
                return false;
            }

            // On refusal, the error text is read from the library base's last error, not from the
            // item.
            if (!LibraryBaseRenameHelper.RenameItem(
                        libraryBase,
                        this.actualItem,
                        value,
                        out dr))
            {
                errorText = libraryBase.GetLastError();
                return false;
            }

            return true;
        }

        internal bool ChangeShortName(string value, out string errorText)
        {
            // Guards actualItem before it is dereferenced below.
            if (!CategoryPresenterHelper.CheckForNullItemToChange(
                        this.actualItem,
                        out errorText))
            {
                return false;
            }

            if (!CategoryPresenterHelper.IsShortnameEmpty(
                        value, out errorText))
            {
                return false;
            }

            // shortname
            if (this.actualItem.TrySetShortName(value)) return true;
            // On refusal, the error text is read from the table's last error.
            errorText = this.actualItem.GetLastError();
            return false;
        }

        internal void RemoveServiceTableEntry(IServiceTableEntry item)
        {
            if (item == null) return;
            // A null entry is ignored. actualItem is used without a check, so this must run only
            // while a table is selected.
            this.actualItem.Services.RemoveTzm(item);
        }

        internal IServiceTableEntry AddNewServiceTableEntry()
        {
            // The same precondition as RemoveServiceTableEntry applies: actualItem must be
            // non-null.
            return this.actualItem.Services.AddNew();
        }

        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, Infrastructure.Interface.EventArgs<Type> e)
        {
            var type = e.Data;
            // The view becomes active only if the event's type equals its exact runtime type; any
            // other type deactivates it.
            this.IsActive = (this.View.GetType() == type);
            if (this.IsActive)
            {
                this.OnSelectionLibraryOrConfiguration(this._libraryBase);
                // Tells listeners, with global scope, that category editing is enabled now that
                // this view is active.
                this.WorkItem.EventTopics["EnableCategoryEdit"].Fire(
                this,
                new EventArgs<bool>(true),
                this.WorkItem,
                PublicationScope.Global);
            }
        }

        [EventSubscription("OnEditCategoryValue")]
        public void OnEditCategoryValue(object sender, System.EventArgs e)
        {
            // Only the presenter whose view matches the active category forwards the command to
            // its view.
            if (this.IsActive)
            {
                this.View.EditEntryPoint();
            }
        }

        [EventSubscription("OnAddCategoryValue")]
        public void OnAddCategoryValue(object sender, System.EventArgs e)
        {
            if (this.IsActive)
            {
                this.View.AddNewEntryPoint();
            }
        }

        [EventSubscription("OnDeleteCategoryValue")]
        public void OnDeleteCategoryValue(object sender, System.EventArgs e)
        {
            if (this.IsActive)
            {
                this.View.DeleteEntryPoint();
            }
        }

        #endregion

        public void LocalizeStorageInformation()
        {
            if (this._libraryBase != null)
            {
                LocalizeStorageInformation(this._libraryBase);
            }
            else
            {
                // With no library base stored yet, the storage text is cleared rather than left
                // stale.
                this.View.SetStorageInformation(string.Empty);
            }
        }

        internal void RefreshDataFilling()
        {
            // Redraws the current table, or an empty view when actualItem is null.
            this.View.ShowItem(this.actualItem);
        }

        public bool ChangeServicePointFrequencyRange(
                IServiceTableEntry entry,
                IServiceTable item,
                double lowFrequency,
                ICombinedSIUnit lowFrequencyUnit,
                double upperFrequeny,
                ICombinedSIUnit upperFrequencyUnit,
                out string errorText)
        {
            errorText = string.Empty;
            if (!CategoryPresenterHelper.CheckForNullItemToChange(
                        item,
                        out errorText))
            {
                return false;
            }

            // A null entry is logged, and the method returns false with errorText left empty.
            if (entry == null)
            {
                Logger.WriteError(
                        "Error during change an servicetable entry",
                        Category.Error);
                return false;
            }

            // Values and their units are passed as given, so any unit conversion happens inside
            // Services. On refusal, its last error becomes the error text.
            if (!item.Services.TryChangeFrequencyRange(
                        entry,
                        lowFrequency,
                        lowFrequencyUnit,
                        upperFrequeny,
                        upperFrequencyUnit))
            {
                errorText = item.Services.GetLastError();
                return false;
            }

            return true;
        }

        internal bool PerformChangeRbwValueForEntry(
                IServiceTableEntry entry,
                IServiceTable item,
                double rbwValue,
                ICombinedSIUnit rbwUnit,
                bool isAutoSetMode,
                out string errorText)
        {
            // errorText is assigned by this check on both of its outcomes.
            if (!CategoryPresenterHelper.CheckForNullItemToChange(
                        item,
                        out errorText))
            {
                return false;
            }

            // RbwSetMode.Individual is always passed, so isAutoSetMode has no effect on this call.
            if (!item.Services.TryChangeServiceRBW(
                        entry,
                        rbwValue,
                        rbwUnit,
                        RbwSetMode.Individual))
            {
                errorText = item.Services.GetLastError();
                return false;
            }

            return true;
        }

        internal void SetColorTeeChartBar(string cell)
        {
            // The cell string is published with global scope on the
            // OnServiceSelectionChangedForTeeChart topic.
            EventTopic onServiceSelectionChangedForTeeChart =
                WorkItem.EventTopics["OnServiceSelectionChangedForTeeChart"];
            onServiceSelectionChangedForTeeChart.Fire(
                    this,
                    new EventArgs<string>(cell),
                    WorkItem,
                    PublicationScope.Global);
        }

        [EventSubscription(
                "OnLanguageChanged",
                ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {
            // ThreadOption.UserInterface delivers this on the UI thread, so the view's controls
            // can be updated here.
            this.View.LocalizeView();
        }

        public bool ChangeServiceNameForEntry(
                IServiceTableEntry entry,
                IServiceTable item,
                string serviceName,
                out string errorText)
        {
            errorText = string.Empty;
            // The error text on refusal is the Services collection's last error after
            // TryChangeServiceName fails.
            if (!item.Services.TryChangeServiceName(
                        entry,
                        serviceName))
            {
                errorText = item.Services.GetLastError();
                return false;
            }

            return true;
        }
    }
}
