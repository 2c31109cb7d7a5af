/*
 * Presents and edits the one external device selected in a category list, keeping the view in step
 * with the selection and with changes to the device. The event broker delivers selection changes,
 * which set _actualItem, move the OnItemChanged subscription to the new item and record the
 * selected library base. Requests to redisplay the item go through an EventFilter, and only its
 * filtered event reaches View.ShowItem. The view calls the Change methods, which check
 * _actualItem, call the matching TrySet on the model and, on failure, return false with the
 * model's last error text. The view receives edit, add and delete commands only while IsActive,
 * which is set when the active category type equals the view's type.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.LibraryBaseHelper;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class ExternalDeviceViewPresenter : Presenter<IExternalDeviceView>
    {
        /// <summary>
        /// The single selected device, or null when zero or several items are selected or the
        /// selected item is not an IExternalDevice. Most Change methods edit this item, and while
        /// it is set the presenter holds an OnItemChanged subscription on it.
        /// </summary>
        private IExternalDevice _actualItem;
        /// <summary>
        /// Library base from the last single selection. An empty or multi-selection does not clear
        /// it, so the storage text and later activations keep using the previous value.
        /// </summary>
        private ILibraryBase _libraryBase;

        readonly EventFilter<ExternalDeviceShowItemEventArgs> _eventFilterShowItem;

        public ExternalDeviceViewPresenter()
        {
            // The handler is attached once here. ShowItem only passes events into the filter, and
            // the view is updated only when the filter raises FilteredEventRaised.
            _eventFilterShowItem = new EventFilter<ExternalDeviceShowItemEventArgs>(50);
            _eventFilterShowItem.FilteredEventRaised +=
                _eventFilterShowItem_FilteredEventRaised;


        }

        /// <summary>
        /// Last step of the display path. The device may be null, which asks the view to clear
        /// itself.
        /// </summary>
        private void _eventFilterShowItem_FilteredEventRaised(object sender, ExternalDeviceShowItemEventArgs e)
        {
            View.ShowItem(e.ExternalDevice);
        }

        /// <summary>
        /// Selection changes, item change notifications and RefreshDataFilling all display through
        /// here. ChangeSwitchable calls View.ShowItem directly and skips the filter.
        /// </summary>
        private void ShowItem(IExternalDevice item)
        {
            _eventFilterShowItem.HandleOriginalEvent(this, new ExternalDeviceShowItemEventArgs(item));
        }

        public override void OnViewReady()
        {
            // If no single selection has arrived before the view is ready, _libraryBase is still
            // null and the storage text is set to an empty string.
            base.OnViewReady();
            LocalizeStorageInformation();
        }

        public void OnCloseView()
        {
            CloseView();
        }

        /// <summary>
        /// Forwarded to the view whether or not this category is active.
        /// </summary>
        [EventSubscription("OnEndEditModeInViews")]
        public void OnEndEditModeInViews(object sender, EventArgs e)
        {
            View.EndEditMode();
        }

        [EventSubscription("OnExternalDeviceSelectionChanged")]
        public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            ExternalDeviceSelectionChanged(e);
        }

        private void ExternalDeviceSelectionChanged(CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // The previous item is kept so that its subscription can be removed after _actualItem
            // has been replaced.
            var tmpShownItem = _actualItem;

            // With no selection or a multi-selection, the view is cleared and _actualItem is set
            // to null. The old item loses its OnItemChanged subscription, and the library base and
            // storage text are left as they were.
            if (e.Items.Count != 1)
            {
                ShowItem(null);
                DeRegisterItem(tmpShownItem);
                _actualItem = null;
                return;
            }

            // The as cast yields null for an item that is not an IExternalDevice. RegisterItem
            // ignores null and ShowItem(null) clears the view, but the library base is still
            // updated below.
            _actualItem = e.Items[0] as IExternalDevice;

            // Reselecting the same item skips registration. Adding the handler a second time to
            // the same item would make each change redisplay the item twice.
            if (!ReferenceEquals(tmpShownItem, _actualItem))
            {
                DeRegisterItem(tmpShownItem);
                RegisterItem(_actualItem);
            }

            ShowItem(_actualItem);
            // The storage text uses the library base from the event, and _libraryBase is updated
            // only on the next line.
            LocalizeStorageInformation(e.SelectedLibraryBase);

            OnSelectionLibraryOrConfiguration(e.SelectedLibraryBase);
        }

        /// <summary>
        /// Only assigns the field. OnActiveCategoryChanged passes _libraryBase back into this
        /// method, so that call leaves the field as it was.
        /// </summary>
        private void OnSelectionLibraryOrConfiguration(ILibraryBase libraryBase)
        {
            _libraryBase = libraryBase;
        }

        private void LocalizeStorageInformation(ILibraryBase libraryBase)
        {
            string storageInformation = CategoryPresenterHelper.GetStorageInformationString(libraryBase);
            View.SetStorageInformation(storageInformation);
        }

        /// <summary>
        /// Null is accepted because callers pass _actualItem or the previous item, and either may
        /// be null.
        /// </summary>
        private void RegisterItem(IExternalDevice item)
        {
            if (item == null)
            {
                return;
            }
            item.OnItemChanged += actualItem_OnItemChanged;
        }

        private void DeRegisterItem(IExternalDevice item)
        {
            if (item == null)
            {
                return;
            }
            item.OnItemChanged -= actualItem_OnItemChanged;
        }

        /// <summary>
        /// Redisplays the item carried in the event arguments rather than _actualItem. If that item
        /// is not an IExternalDevice, the view is cleared.
        /// </summary>
        private void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {
            ShowItem(args.Item as IExternalDevice);
        }

        /// <summary>
        /// The long name is changed through the library base's rename helper, not through the item,
        /// and that helper also returns a DialogResult. dr starts as OK. When no library base is
        /// found, the method returns false with an empty errorText.
        /// </summary>
        internal bool ChangeLongName(string value, out string errorText, out DialogResult dr)
        {
            dr = DialogResult.OK;
            errorText = string.Empty;

            ILibraryBase libraryBase = CategoryPresenterHelper.GetLibraryBase(_actualItem);
            if (libraryBase == null)
            {
                return false;
            }

            // Editing continues only when IsLongnameEmpty returns true. Otherwise the errorText it
            // produced is returned to the caller.
            if (!CategoryPresenterHelper.IsLongnameEmpty(value, out errorText))
            {
                return false;
            }

            if (LibraryBaseRenameHelper.RenameItem(libraryBase, _actualItem, value, out dr))
            {
                return true;
            }

            // On a failed rename, the error text comes from the library base, not from the item.
            errorText = libraryBase.GetLastError();

            return false;
        }

        /// <summary>
        /// Most of the Change methods below follow this order. The helper's null check fills
        /// errorText, the model's TrySet method does the validation, and on failure the item's
        /// GetLastError supplies the message.
        /// </summary>
        internal bool ChangeShortName(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (!CategoryPresenterHelper.IsShortnameEmpty(value, out errorText))
            {
                return false;
            }

            if (_actualItem.TrySetShortName(value))
            {
                return true;
            }

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeManufacturer(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (_actualItem.TrySetManufacturer(value))
            {
                return true;
            }

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeDeviceName(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (_actualItem.TrySetDeviceName(value))
            {
                return true;
            }

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeModelNumber(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (_actualItem.TrySetTypeNumber(value))
            {
                return true;
            }

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeSerialNumber(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (_actualItem.TrySetSerialNumber(value))
            {
                return true;
            }

            errorText = _actualItem.GetLastError();
            return false;
        }

        /// <summary>
        /// The DateTime is passed to the model unchanged. Any range checks are left to
        /// TrySetCalibrationDate.
        /// </summary>
        internal bool ChangeCalibrationDate(DateTime value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (_actualItem.TrySetCalibrationDate(value))
            {
                return true;
            }

            errorText = _actualItem.GetLastError();
            return false;
        }

        /// <summary>
        /// Table index 0 removes from CalibrationPoints and 1 from CalibrationPointsOff. Any other
        /// index removes nothing. _actualItem is used without a null check.
        /// </summary>
        internal void RemoveExternalDeviceCalibrationPointEntry(IExternalDeviceCalibrationPointEntry item, int aTableIndex)
        {
            if (item == null)
            {
                return;
            }

            if (aTableIndex == 0)
                _actualItem.CalibrationPoints.RemoveTzm(item);

            if (aTableIndex == 1)
                _actualItem.CalibrationPointsOff.RemoveTzm(item);
        }

        [EventSubscription("OnEditCategoryValue")]
        public void OnEditCategoryValue(object sender, EventArgs e)
        {
            // Only the presenter whose view type matched the last OnActiveCategoryChanged acts on
            // the shared edit command. Add and delete commands below are gated the same way.
            if (IsActive)
                View.EditEntryPoint();
        }

        [EventSubscription("OnAddCategoryValue")]
        public void OnAddCategoryValue(object sender, EventArgs e)
        {
            if (IsActive)
                View.AddNewEntryPoint();
        }

        [EventSubscription("OnDeleteCategoryValue")]
        public void OnDeleteCategoryValue(object sender, EventArgs e)
        {

            if (IsActive)
                View.DeleteEntryPoint();
        }

        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, Infrastructure.Interface.EventArgs<Type> e)
        {
            var type = e.Data;
            // The types must be exactly equal, so a subclass of the view's type does not match.
            // When they match, EnableCategoryEdit is fired globally with true. When they do not,
            // IsActive becomes false and nothing is fired.
            IsActive = View.GetType() == type;

            if (IsActive)
            {
                OnSelectionLibraryOrConfiguration(_libraryBase);
                WorkItem.EventTopics["EnableCategoryEdit"].Fire(this, new Infrastructure.Interface.EventArgs<bool>(true),
                                                                                  WorkItem, PublicationScope.Global);
            }
        }

        /// <summary>
        /// Called by OnViewReady. It clears the storage text when no library base has been
        /// recorded.
        /// </summary>
        public void LocalizeStorageInformation()
        {
            if (_libraryBase != null)
            {
                LocalizeStorageInformation(_libraryBase);
            }
            else
            {
                View.SetStorageInformation(string.Empty);
            }
        }

        /// <summary>
        /// Redisplays the current item through the filter. When _actualItem is null, the view is
        /// cleared.
        /// </summary>
        internal void RefreshDataFilling()
        {
            ShowItem(_actualItem);
        }

        /// <summary>
        /// The collection comes from _actualItem, not from the device argument. Index 1 selects
        /// CalibrationPointsOff, and any other value falls back to CalibrationPoints. A null entry
        /// is logged and returns false with an empty errorText.
        /// </summary>
        internal bool ChangeCalibrationPointFrequency(IExternalDeviceCalibrationPointEntry entry, IExternalDevice _shownExternalDevice, double value, ICombinedSIUnit unit, out string errorText, int aTableIndex)
        {
            errorText = string.Empty;

            if (entry == null)
            {
                Alritra.Logging.Logger.WriteError("Error during change an antenna entry" , Alritra.Logging.Category.Framework);
                return false;
            }

            IExternalDeviceCalibrationPointCollection collection = _actualItem.CalibrationPoints;
            if (aTableIndex == 1)
                collection = _actualItem.CalibrationPointsOff;

            if (collection.TryChangeFrequencyValue(entry, value, unit))
            {
                return true;
            }

            errorText = collection.GetLastError();
            return false;
        }

        internal bool ChangeDeviceType(ExternalDeviceType aExternalDeviceType, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            // On failure no event is fired. OnExternalDeviceChanged with "Type" is published
            // globally only after the model accepts the new type.
            if (!_actualItem.TrySetDeviceType(aExternalDeviceType))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }

            var eventTopic = WorkItem.EventTopics["OnExternalDeviceChanged"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<string>("Type"), WorkItem, PublicationScope.Global);

            return true;
        }

        internal bool ChangeSwitchable(bool aValue, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (!_actualItem.TrySetSwitchable(aValue))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }

            // The view is redrawn at once, outside the event filter, before other subscribers are
            // told about the "Switchable" change.
            View.ShowItem(_actualItem);

            var eventTopic = WorkItem.EventTopics["OnExternalDeviceChanged"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<string>("Switchable"), WorkItem, PublicationScope.Global);

            return true;
        }

        /// <summary>
        /// Frequency limits are passed on as raw strings, and parsing them is left to the model's
        /// TrySet method. The Off variants below do the same for the second limit set.
        /// </summary>
        internal bool ChangeFrequencyMinimum(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (!_actualItem.TrySetFrequencyMinimum(value))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }

            return true;
        }

        internal bool ChangeFrequencyMaximum(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (!_actualItem.TrySetFrequencyMaximum(value))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The float goes to TrySetMNOL as given. ChangeMnolOff further down follows the same steps
        /// for the Off value.
        /// </summary>
        internal bool ChangeMnol(float aValue, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (_actualItem.TrySetMNOL(aValue))
            {
                return true;
            }

            errorText = _actualItem.GetLastError();
            return false;
        }

        internal bool ChangeFrequencyMinimumOff(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (!_actualItem.TrySetFrequencyMinimumOff(value))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }

            return true;
        }

        internal bool ChangeFrequencyMaximumOff(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (!_actualItem.TrySetFrequencyMaximumOff(value))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }

            return true;
        }

        internal bool ChangeMnolOff(float aValue, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText))
            {
                return false;
            }

            if (_actualItem.TrySetMNOLOff(aValue))
            {
                return true;
            }

            errorText = _actualItem.GetLastError();
            return false;
        }

        /// <summary>
        /// Unlike the frequency change, this uses the externalDevice argument rather than
        /// _actualItem. A null entry or a null device returns false with an empty errorText. Index
        /// 1 selects CalibrationPointsOff, and any other value selects CalibrationPoints.
        /// </summary>
        public bool ChangeCalibrationPointCalibrationValue(IExternalDeviceCalibrationPointEntry entry, IExternalDevice externalDevice, double value, IUnitExternalDeviceAttenuationFactor unit, out string errorText, int aTableIndex)
        {
            errorText = string.Empty;

            if (entry == null)
            {
                return false;
            }

            if (externalDevice == null)
            {
                return false;
            }

            IExternalDeviceCalibrationPointCollection collection = externalDevice.CalibrationPoints;
            if (aTableIndex == 1)
                collection = externalDevice.CalibrationPointsOff;

            // The double is narrowed to float before it is stored. For example, 0.1 is stored as
            // the nearest float, so precision beyond about seven significant digits is lost.
            if (collection.TryChangeCalibrationValue(entry, (float)value, unit))
            {
                return true;
            }

            errorText = collection.GetLastError();

            return false;
        }

        /// <summary>
        /// The event broker delivers this on the user-interface thread, so the view can relocalize
        /// its controls directly.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, Infrastructure.Interface.EventArgs<string> e)
        {
            View.LocalizeView();
        }

        /// <summary>
        /// Editing requires a selected item. Items whose exact runtime type is JalvanorAutoHandle
        /// are never editable; subclasses of it are not caught by this exact type check.
        /// </summary>
        internal bool IsEditAllowed()
        {
            if (_actualItem == null)
                return false;
            if (_actualItem.GetType() == typeof(JalvanorAutoHandle))
                return false;
            return true;
        }
    }
}
