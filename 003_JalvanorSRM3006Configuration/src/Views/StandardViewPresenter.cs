/*
 * Presents the single selected standard in its view and applies the edits made there. Selection
 * events from the list set the current standard and subscribe to its change event. Every show
 * request, whether it comes from selection, an option change, an item change or a refresh, goes
 * through an event filter, which then calls the view with the standard and the chosen limit unit.
 * Name, start-frequency and field-point edits go to the current standard and return false with the
 * model's last error when they fail. Edit, add and delete button topics reach the view only while
 * this presenter's view is the active category, and editing a non-user standard needs an
 * authenticated user.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Configuration.LibraryBaseHelper;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class StandardViewPresenter : Presenter<IStandardView>
    {
        #region Fields
        /// <summary>
        /// The standard shown now. It is null whenever the selection is not exactly one standard,
        /// and most edit methods rely on it being set.
        /// </summary>
        IStandard actualItem;
        /// <summary>
        /// Level unit from the view options. It stays null until an options change arrives while a
        /// standard is selected.
        /// </summary>
        ILevelUnit _shownLimitValueAtStartUnit;
        /// <summary>
        /// Library or configuration of the last single selection, reused when the storage
        /// information is localized again.
        /// </summary>
        ILibraryBase _libraryBase;

        IJalvanorUserAuthenticationService _service;
        #endregion
        #region EventFilter

        /// <summary>
        /// Show requests are not sent to the view directly. ShowItem hands them to this filter, and
        /// the view is updated from the filter's FilteredEventRaised handler.
        /// </summary>
        private readonly EventFilter<Views.Standard.StandardShowItemEventArgs> _eventFilerShowItem;

        #endregion

        #region Constructors
        public StandardViewPresenter()
        {
            _eventFilerShowItem = new EventFilter<Configuration.Views.Standard.StandardShowItemEventArgs>();
            _eventFilerShowItem.FilteredEventRaised += new EventHandler<Configuration.Views.Standard.StandardShowItemEventArgs>(_eventFilerShowItem_FilteredEventRaised);


        }
        #region FilteredEventHandler

        void _eventFilerShowItem_FilteredEventRaised(object sender, Configuration.Views.Standard.StandardShowItemEventArgs e)
        {
            View.ShowItem(e.ShownStandard, e.ShownLimitValueAtStartUnit);
        }

        private void ShowItem(IStandard shownItem, ILevelUnit shownLevelUnit)
        {
            _eventFilerShowItem.HandleOriginalEvent(this,
                    new Configuration.Views.Standard.StandardShowItemEventArgs(shownItem, shownLevelUnit));
        }
        #endregion
        #endregion


        public override void OnViewReady()
        {
            base.OnViewReady();

            // The authentication service is requested from the work item as a required service,
            // and its change event is forwarded to the view as UserChanged.
            _service = (IJalvanorUserAuthenticationService)WorkItem.Services.Get(typeof(IJalvanorUserAuthenticationService), true);
            _service.OnAuthenticationChanged += new OnAuthenticationChangedDelegate(_service_OnAuthenticationChanged);

        }

        public void OnCloseView()
        {
            CloseView();
        }

        [EventSubscription("OnEndEditModeInViews")]
        public void OnEndEditModeInViews(object sender, EventArgs e)
        {
            View.EndEditMode();
        }

        [EventSubscription("OnStandardSelectionChanged")]
        public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            StandardSelectionChanged(e);
        }

        void StandardSelectionChanged(CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            
            IStandard previousCurve = actualItem;

            // Zero or several selected items clear the view and drop the subscription. The storage
            // information and _libraryBase are left as they were.
            if (e.Items.Count != 1)
            {

                ShowItem(null,null);
                DeRegisterItem(previousCurve);
                actualItem = null;
                return;

            }

            // An item that is not a standard yields null here. RegisterItem then does nothing and
            // the view is shown empty.
            actualItem = e.Items[0] as IStandard;

            // Selecting the same standard again skips re-subscribing, so its change handler stays
            // attached only once. For example, selecting A and then A again keeps one handler
            // rather than two.
            if (previousCurve != actualItem)
            {
                DeRegisterItem(previousCurve);
                RegisterItem(actualItem);
            }

            // The standard is shown with the remembered unit, so a unit chosen for a previous
            // standard carries over.
            ShowItem(actualItem,_shownLimitValueAtStartUnit);

            LocalizeStorageInformation(e.SelectedLibraryBase);

            OnSelectionLibraryOrConfiguration(e.SelectedLibraryBase);


        }

        private void OnSelectionLibraryOrConfiguration(ILibraryBase libraryBase)
        {
            _libraryBase = libraryBase;

        }

        private void LocalizeStorageInformation(ILibraryBase libraryBase)
        {
            string storageInformation = CategoryPresenterHelper.GetStorageInformationString(libraryBase);
            View.SetStorageInformation(storageInformation);
        }


        [EventSubscription("OnStandardeDataViewOptionsChanged")]
        public void OnViewOptionsChanged(object sender, EventArgs<StandardViewOptionsSettings> e)
        {
            if (actualItem == null)
            {
                return;
            }

            // An option change without a level unit leaves the current unit in place. An option
            // change arriving while nothing is selected is dropped and not remembered.
            if (e.Data.SelectedLevelUnit == null)
            {
                return;
            }
            _shownLimitValueAtStartUnit = e.Data.SelectedLevelUnit as ILevelUnit;

            ShowItem(actualItem,_shownLimitValueAtStartUnit);


        }


        private void RegisterItem(IStandard item)
        {
            if (item == null)
                return;
            item.OnItemChanged +=new ObjectModel.Common.Interfaces.ItemChangedEventHandler(actualItem_OnItemChanged);
        }

        private void DeRegisterItem(IStandard item)
        {
            if (item == null)
                return;
            // Removing a newly created delegate works because delegates compare equal on target
            // and method, so this detaches the handler added in RegisterItem.
            item.OnItemChanged -= new ObjectModel.Common.Interfaces.ItemChangedEventHandler(actualItem_OnItemChanged);
        }
        private void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {

            // Any change to the subscribed standard redraws it with the current unit.
            ShowItem(actualItem,_shownLimitValueAtStartUnit);
        }
        internal bool ChangeLongName(string value, out string errorText, out DialogResult dr)
        {
            // Both outputs start as OK and an empty message, so every early return leaves them
            // defined.
            dr = System.Windows.Forms.DialogResult.OK;
            errorText = string.Empty;
            ILibraryBase libBase = CategoryPresenterHelper.
                GetLibraryBase<IStandard>(actualItem);

            // Without an owning library base the rename cannot proceed, and false is returned with
            // an empty error text.
            if (libBase == null)
                return false;
            
            if (!CategoryPresenterHelper.IsLongnameEmpty(value, out errorText))
                return false;

            // The rename goes through the library base, which performs it. If it fails, the
            // library base's last error becomes the message.
            if (LibraryBaseRenameHelper.RenameItem(libBase, actualItem, value,out dr))
                return true;
            else
            {
                errorText = libBase.GetLastError();
                return false;
            }

        }


        internal bool ChangeShortName(string value, out string errorText)
        {
            // The checks run in order: a current standard must exist, then the short name must
            // pass the helper check. Each check sets errorText when it fails.
            if (!CategoryPresenterHelper.CheckForNullItemToChange(actualItem, out errorText))
                return false;
            if (!CategoryPresenterHelper.IsShortnameEmpty(value, out errorText))
                return false;

            if (actualItem.TrySetShortName(value))
            {
                return true;
            }
            errorText = actualItem.GetLastError();
            return false;
        }

        /// <summary>
        /// Requires a current standard. A null entry is ignored.
        /// </summary>
        internal void RemoveStandardEFieldPointEntry(IFieldPointEntry item)
        {
            if (item == null)
                return;
            actualItem.EField.RemoveTzm(item);
            
        }

        internal void RemoveStandardHFieldPointEntry(IFieldPointEntry item)
        {
            if (item == null)
                return;

            actualItem.HField.RemoveTzm(item);
        }

        /// <summary>
        /// Requires a current standard, and returns the entry that the E-field collection created.
        /// </summary>
        internal IFieldPointEntry AddNewEFieldEntry()
        {
            return actualItem.EField.AddNew();
        }

        internal IFieldPointEntry AddNewHFieldEntry()
        {
            return actualItem.HField.AddNew();
        }

        #region Button Events
        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, EventArgs<Type> e)
        {
            Type activeType = e.Data;
            // Compares the view's runtime type with the published type, so only the presenter
            // whose view matches becomes active.
            if (View.GetType() == activeType)
            {
                IsActive = true;
            }
            else
            {
                IsActive = false;
            }
            if (IsActive)
            {
                OnSelectionLibraryOrConfiguration();
                // The active presenter enables the shared category edit controls, publishing
                // globally.
                WorkItem.EventTopics["EnableCategoryEdit"].Fire(this,
                    new EventArgs<bool>(true),
                    WorkItem, PublicationScope.Global);
            }
        }

        [EventSubscription("OnEditCategoryValue")]
        public void OnEditCategoryValue(object sender, EventArgs e)
        {
            // The edit, add and delete topics are shared by all category presenters, and the
            // IsActive check keeps inactive ones from acting on them.
            if (IsActive)
            {
                View.EditEntryPoint();

            }
        }

        [EventSubscription("OnAddCategoryValue")]
        public void OnAddCategoryValue(object sender, EventArgs e)
        {
            if (IsActive)
            {
                View.AddNewEntryPoint();
            }
        }

        [EventSubscription("OnDeleteCategoryValue")]
        public void OnDeleteCategoryValue(object sender, EventArgs e)
        {
            if (IsActive)
            {
                View.DeleteEntryPoint();
            }
        }
        #endregion

        /// <summary>
        /// Redraws the storage information for the last selected library base, or clears it when
        /// there is none.
        /// </summary>
        public void LocalizeStorageInformation()
        {
            if (_libraryBase != null)
            {
                LocalizeStorageInformation(_libraryBase);
                return;
            }
            View.SetStorageInformation(string.Empty);
        }



        internal void RefreshDataFilling()
        {
            ShowItem(actualItem,_shownLimitValueAtStartUnit);
        }

        public bool ChangeFieldPointEntry(IFieldPointEntry entry, IFieldPointEntryCollection collection,
            double upperFrequency, ICombinedSIUnit upperFrequencyUnit, double limitValueAtStop, ILevelUnit limitValueAtStopUnit,
            FieldFrequencyFormula formula, float formulaValue, out string errorMessage)
        {
            errorMessage = string.Empty;
            // A null collection or entry returns false with an empty message, unlike a model
            // failure, which supplies the collection's last error.
            if (collection == null)
                return false;
            if (entry == null)
                return false;

            if (!collection.TryChangeEntry(entry, upperFrequency, upperFrequencyUnit, limitValueAtStop, limitValueAtStopUnit,formula,formulaValue))
            {
                errorMessage = collection.GetLastError();
                return false;
            }
            return true;
        }

        internal bool IsEditAllowed()
        {
            if (actualItem == null)
                return false;

            // User standards are always editable. Any other type needs an authenticated user, and
            // because the comparison is exact this includes classes derived from UserStandard.
            // Without a current standard, or without the service, editing is refused.
            if (actualItem.GetType() != typeof(UserStandard))
            {
                if (_service == null)
                    return false;

                if (_service.IsAuthenticatedJalvanorUser == false)
                    return false;
            }

            return true;
        }

        private void OnSelectionLibraryOrConfiguration()
        {
        }





        public bool ChangeStartFrequencyEField(double frequency , ICombinedSIUnit frequencyUnit,
            out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(actualItem, out errorText))
                return false;

            return ChangeStartFrequency(actualItem.EField, frequency, frequencyUnit, out errorText);
        }

        public bool ChangeStartFrequencyHField(double frequency, ICombinedSIUnit frequencyUnit,
            out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(actualItem, out errorText))
                return false;

            return ChangeStartFrequency(actualItem.HField, frequency, frequencyUnit,out errorText);
        }

        /// <summary>
        /// Shared by the E-field and H-field variants. The collection validates the frequency and
        /// unit and supplies its last error on failure.
        /// </summary>
        private bool ChangeStartFrequency(IFieldPointEntryCollection items, double frequency, ICombinedSIUnit frequencyUnit, out string errorText)
        {
            errorText = string.Empty;

            if (!items.TryChangeStartFrequency(frequency, frequencyUnit))
            {
                errorText = items.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Delivered on the UI thread because the handler works on view controls.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {
            View.LocalizeView();
        }

        void _service_OnAuthenticationChanged(bool isAuthenticated)
        {
            // Passes the new authentication state straight to the view.
            View.UserChanged(isAuthenticated);
        }

    }
}
