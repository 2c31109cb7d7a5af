/*
 * Presents a single antenna in its view and edits it, driven by event-broker topics. A selection
 * change stores the chosen antenna, moves the OnItemChanged subscription to it, and asks for a
 * redisplay. Every redisplay request except RefreshDataFilling goes through an EventFilter whose
 * FilteredEventRaised handler calls View.ShowItem. The Change methods check the current antenna,
 * try the setter on it, and return false with text from GetLastError or a localized message when
 * it is refused. Edit, add and delete commands, and the edit-permission check, depend on this
 * presenter's view being the active category and on the current user and antenna type.
 */
using System;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.Configuration.LibraryBaseHelper;
using Jalvanor.SRM3006.Configuration.GridHelper;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.PM.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class AntennaViewPresenter : Presenter<IAntennaView>
    {
        /// <summary>
        /// Set only when exactly one item is selected. It is null after any other selection or when
        /// that item is not an IAntenna.
        /// </summary>
        private IAntenna _actualItem;

        /// <summary>
        /// Changed only by a view-options event that carries a non-null unit, so it stays null
        /// until the first such event.
        /// </summary>
        private IUnitAntennaFactor _shownAntUnit;

        /// <summary>
        /// Holds the library base from the last single-item selection, and is used to show storage
        /// information.
        /// </summary>
        private ILibraryBase _libraryBase;
        private IProjectManagerService _pm;

        private readonly EventFilter<AntennaShowItemEventArgs> _eventFilterShowItem;

        public AntennaViewPresenter()
        {
            // The filter is created and subscribed once, for the presenter's lifetime. Its
            // FilteredEventRaised event is the only route by which ShowItem requests reach the
            // view.
            _eventFilterShowItem = new EventFilter<AntennaShowItemEventArgs>(150);
            _eventFilterShowItem.FilteredEventRaised += EventFilterShowItemFilteredEventRaised;
        }

        private void EventFilterShowItemFilteredEventRaised(object sender, AntennaShowItemEventArgs e)
        {
            View.ShowItem(e.ActualItem, e.ShownAntUnit);
        }

        public override void OnViewReady()
        {
            base.OnViewReady();
            View.AdjustView();
        }

        public void OnCloseView()
        {
            CloseView();
        }

        #region EventBroker

        #region Antenna

        [EventSubscription("OnAntennaSelectionChanged")]
        public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            AntennaSelectionChanged(e);
        }

        /// <summary>
        /// Anything other than exactly one selected item clears the display and the current item.
        /// The old item loses its OnItemChanged subscription then too.
        /// </summary>
        private void AntennaSelectionChanged(CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // The previous item is kept so that its change subscription can be removed whichever
            // branch runs.
            IAntenna oldActualItem = _actualItem;
            if (e.Items.Count != 1)
            {
                ShowItem(this, new AntennaShowItemEventArgs(null, null));
                DeRegisterItem(oldActualItem);
                _actualItem = null;
                return;
            }
            _actualItem = e.Items[0] as IAntenna;

            // The subscription is only moved when the item actually changes. Re-registering the
            // same item would add a second handler and cause duplicate redisplays.
            if (oldActualItem != _actualItem)
            {
                DeRegisterItem(oldActualItem);
                RegisterItem(_actualItem);
            }
            ShowItem(this, new AntennaShowItemEventArgs(_actualItem, _shownAntUnit));

            // Storage information and the stored library base are only updated on single-item
            // selections. An empty or multiple selection leaves both as they were.
            LocalizeStorageInformation(e.SelectedLibraryBase);
            OnSelectionLibraryOrConfiguration(e.SelectedLibraryBase);
        }

        #endregion Antenna

        [EventSubscription("OnEndEditModeInViews")]
        public void OnEndEditModeInViews(object sender, EventArgs e)
        {
            View.EndEditMode();
        }

        private void OnSelectionLibraryOrConfiguration(ILibraryBase libraryBase)
        {
            _libraryBase = libraryBase;
        }

        private void RegisterItem(IAntenna item)
        {
            if (item == null)
            {
                return;
            }
            item.OnItemChanged += actualItem_OnItemChanged;
        }

        private void DeRegisterItem(IAntenna item)
        {
            if (item == null)
            {
                return;
            }
            item.OnItemChanged -= actualItem_OnItemChanged;
        }

        private void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {
            // Every change the antenna reports triggers a full redisplay with the current unit.
            ShowItem(this, new AntennaShowItemEventArgs(_actualItem, _shownAntUnit));
        }

        #region Change methods

        internal bool ChangeLongName(string value, out string errorText, out DialogResult dr)
        {
            dr = DialogResult.OK;
            errorText = string.Empty;
            // The rename goes through the owning library base rather than the item itself. When no
            // library base is found, the method returns false with empty error text.
            ILibraryBase libraryBase = CategoryPresenterHelper.GetLibraryBase<IAntenna>(_actualItem);
            if (libraryBase == null) return false;

            if (!CategoryPresenterHelper.IsLongnameEmpty(value, out errorText)) return false;

            // dr carries the dialog result produced by the rename helper back to the caller. On
            // failure, the error text comes from the library base.
            if (LibraryBaseRenameHelper.RenameItem(libraryBase, _actualItem, value, out dr)) return true;
            else
            {
                errorText = libraryBase.GetLastError();
                return false;
            }
        }

        internal bool ChangeShortName(string value, out string errorText)
        {
            // This check and the name check below both fill errorText with the helper's message
            // when they fail.
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (!CategoryPresenterHelper.IsShortnameEmpty(value, out errorText)) return false;

            if (_actualItem.TrySetShortName(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeManufacturer(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (_actualItem.TrySetManufacturer(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeDeviceName(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (_actualItem.TrySetDeviceName(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeModelNumber(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (_actualItem.TrySetTypeNumber(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeSerialNumber(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (_actualItem.TrySetSerialNumber(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeCalibrationDate(DateTime value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (_actualItem.TrySetCalibrationDate(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeProperty(FieldType value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (_actualItem.TrySetProperty(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeMNOL(float value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (_actualItem.TrySetMNOL(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeChannels(ChannelNo value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            // This compares the exact type, so subclasses of the directional antenna are not
            // covered. CH1 and CH3 are refused with a localized message before the item is
            // touched.
            if (_actualItem.GetType() == typeof(JalvanorDirectionalAntenna))
            {

                if (value == ChannelNo.CH1 || value == ChannelNo.CH3)
                {
                    errorText = LanguagePicker.Instance.GetValueForID("ID_WrongChannel");
                    return false;
                }
            }

            if (_actualItem.TrySetChannels(value)) return true;
            else
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
        }

        internal bool ChangeCoding(string value, out string errorText)
        {
            // The localized coding error is assigned up front, so a failed TrySetCoding returns
            // that message instead of the item's GetLastError. On success the text stays set, but
            // true is returned.
            errorText = LanguagePicker.Instance.GetValueForID("ID_CodingError");
            if (_actualItem.TrySetCoding(value)) return true;
            else
            {
                return false;
            }
        }

        internal void RemoveAntennaCalibrationPointEntry(IAntennaCalibrationPointEntry item)
        {
            // A null entry is ignored, so nothing is removed.
            if (item == null) return;
            _actualItem.CalibrationPoints.RemoveTzm(item);
        }

        internal IAntennaCalibrationPointEntry AddNewCalibrationPointEntry()
        {
            // The new entry is created inside the current antenna's calibration point collection
            // and returned to the caller.
            return _actualItem.CalibrationPoints.AddNew();
        }

        #endregion

        [EventSubscription("OnAntennaDataViewOptionsChanged")]
        public void OnViewOptionsChanged(object sender, EventArgs<AntennaViewOptionsSettings> e)
        {
            AntennaViewOptionsSettings setting = e.Data;
            if (setting == null) return;

            // Settings without a unit are ignored, and the previously shown unit is kept.
            if (setting.SelectedUnitAntennaFactor == null) return;
            _shownAntUnit = setting.SelectedUnitAntennaFactor;

            // The new unit is stored even when no antenna is selected, so it applies to the next
            // item that is shown.
            if (_actualItem == null) return;            
            ShowItem(this, new AntennaShowItemEventArgs(_actualItem, _shownAntUnit));
        }

        private void ShowItem(object sender, AntennaShowItemEventArgs e)
        {
            _eventFilterShowItem.HandleOriginalEvent(sender, e);
        }

        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, EventArgs<Type> e)
        {
            Type activeView = e.Data;
            // This compares the view's exact type with the activated type. IsActive then gates the
            // edit, add and delete commands below.
            IsActive = View.GetType() == activeView;
            if (IsActive)
            {
                OnSelectionLibraryOrConfiguration(_libraryBase);
                // Only the presenter whose view became active publishes EnableCategoryEdit = true,
                // with global scope.
                WorkItem.EventTopics["EnableCategoryEdit"].Fire(this, new EventArgs<bool>(true),
                    WorkItem, PublicationScope.Global);
            }
        }

        [EventSubscription("OnEditCategoryValue")]
        public void OnEditCategoryValue(object sender, EventArgs e)
        {
            // Commands arriving while another category is active are ignored.
            if (!IsActive) return;
            View.EditEntryPoint();
        }

        [EventSubscription("OnAddCategoryValue")]
        public void OnAddCategoryValue(object sender, EventArgs e)
        {
            if (!IsActive) return;
            View.AddNewEntryPoint();
        }

        [EventSubscription("OnDeleteCategoryValue")]
        public void OnDeleteCategoryValue(object sender, EventArgs e)
        {
            if (!IsActive) return;
            View.DeleteEntryPoint();
        }

        public void LocalizeStorageInformation()
        {
            if (_libraryBase != null)
            {
                LocalizeStorageInformation(_libraryBase);
                return;
            }
            // With no stored library base, the storage information is cleared to an empty string.
            View.SetStorageInformation(string.Empty);
        }

        public void LocalizeStorageInformation(ILibraryBase libraryBase)
        {
            string storageInformation = CategoryPresenterHelper.GetStorageInformationString(libraryBase);
            View.SetStorageInformation(storageInformation);
        }

        internal void RefreshDataFilling()
        {
            // Unlike ShowItem, this calls the view directly and bypasses the event filter.
            View.ShowItem(_actualItem, _shownAntUnit);
        }

        internal bool ChangeCalibrationPointFrequency(IAntennaCalibrationPointEntry entry, IAntenna item, double value, ICombinedSIUnit unit, out string errorText)
        {
            errorText = string.Empty;
            if (entry == null)
            {
                // A missing entry is logged and reported as failure with empty error text.
                Alritra.Logging.Logger.WriteError("Error during change an antenna entry", Alritra.Logging.Category.Error);
                return false;
            }
            // The value and unit are passed to the antenna's calibration point collection, which
            // decides whether the change is accepted. Its last error becomes the message on
            // failure.
            if (!item.CalibrationPoints.TryChangeFrequencyValue(entry, value, unit))
            {
                errorText = item.CalibrationPoints.GetLastError();
                return false;
            }
            return true;
        }

        internal bool ChangeFrequencyMinimum(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            // The raw string is handed to the antenna for parsing and validation. A refusal
            // returns the antenna's last error.
            if (!_actualItem.TrySetFrequencyMinimum(value))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
            return true;
        }

        internal bool ChangeFrequencyMaximum(string value, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(_actualItem, out errorText)) return false;
            if (!_actualItem.TrySetFrequencyMaximum(value))
            {
                errorText = _actualItem.GetLastError();
                return false;
            }
            return true;
        }

        public bool ChangeCalibrationPointCalibrationValue(IAntennaCalibrationPointEntry entry, IAntenna antenna, double value, IUnitAntennaFactor unit, out string errorText)
        {
            errorText = string.Empty;
            if (entry == null) return false;
            if (antenna == null) return false;
            // The incoming double is narrowed to float before it is passed to the collection.
            if (!antenna.CalibrationPoints.TryChangeCalibrationValue(entry, (float)value, unit))
            {
                // The error text is read from the currently selected antenna's collection, not
                // from the antenna parameter.
                errorText = _actualItem.CalibrationPoints.GetLastError();
                return false;
            }
            return true;
        }

        /// <summary>
        /// ThreadOption.UserInterface makes the event broker deliver this on the UI thread, because
        /// it updates controls.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {
            View.LocalizeView();
        }

        [EventSubscription("OnPwdInsert", ThreadOption.UserInterface)]
        public void OnPwdInsert(object sender, EventArgs<string> e)
        {
            // A password entry can change the current user, so the view re-checks whether its
            // fields may be edited.
            View.checkEditable();
        }

        /// <summary>
        /// Built-in antenna types on channel zero or one are never editable. Otherwise they are
        /// editable only when the current user is exactly JalvanorUser, compared by exact type so
        /// subclasses do not count. Every other antenna type is always editable once selected. The
        /// service is looked up again on each call.
        /// </summary>
        internal bool IsEditAllowed()
        {
            // The project manager service is fetched on every call, before the null check, so the
            // current user is always read fresh.
            _pm = WorkItem.Services.Get<IProjectManagerService>();
            if (_actualItem == null) return false;
            if (_actualItem.GetType() == typeof(JalvanorAntenna) || _actualItem.GetType() == typeof(JalvanorDirectionalAntenna))
            {

                // For both built-in antenna types, channels CH1 and CH3 block editing whatever the
                // user is.
                if (_actualItem.Channels == ChannelNo.CH1 || _actualItem.Channels == ChannelNo.CH3)
                {
                    return false;
                }
                else
                {
                    if (_pm.ActualUser.GetType() == typeof(JalvanorUser))
                    {
                        return true;
                    }
                    else
                    {

                        return false;
                    }
                }


                
            }
            return true;
        }
        #endregion EventBroker
    }
}
