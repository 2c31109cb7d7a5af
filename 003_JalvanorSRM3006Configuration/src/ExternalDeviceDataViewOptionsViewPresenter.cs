/*
 * Keeps the graph display options of one external device (attenuation unit, vertical and frequency
 * ranges, two line colours and widths) in a single settings object, and publishes that object
 * globally when it changes. A single selected device becomes the shown one, and its calibration
 * point lists get a change handler. When the shown device differs from the previous one, its
 * ranges are reset to type-dependent defaults and snapshotted for a later reset. When a
 * calibration entry changes, the ranges only widen to include it. The view calls the internal
 * setters, which write into the same settings object, and several of them republish.
 */
using System;

using Microsoft.Practices.CompositeUI.EventBroker;

using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.Configuration.BaseViews;
using ItemEventArgs = Jalvanor.SRM3006.ObjectModel.Common.ItemEventArgs;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// DataViewOptionsViewPresenter for the DataView.
    /// </summary>
    public class ExternalDeviceDataViewOptionsViewPresenter : Presenter<IExternalDeviceDataViewOptionsView>
    {
        #region private members

        /// <summary>
        /// The single settings object that every handler changes and every options-changed event
        /// carries; the view receives it through View.ShowItem.
        /// </summary>
        private ExternalDeviceViewOptionsSettings _settings;
        /// <summary>
        /// The device last passed to ShowItem, or null after the view was cleared. Its calibration
        /// lists hold this presenter's handler, and comparing a device against it tells whether
        /// that device is newly shown.
        /// </summary>
        private IExternalDevice _shownExternalDevice;
        /// <summary>
        /// Snapshot fields, down to the frequency units, are written by SetResetValues and copied
        /// back by SetDefaultSettings. Units are kept with the values so that a reset restores 9
        /// MHz rather than a bare 9.
        /// </summary>
        private string _defaultSelectedUnit;
        private double _defaultVertValueMin;
        private double _defaultVertValueMax;
        private double _defaultFreqValMin;
        private ICombinedSIUnit _defaultFreqUnitMin;
        private double _defaultFreqValMax;
        private ICombinedSIUnit _defaultFreqUnitMax;
        /// <summary>
        /// The last single device selected. An empty or multiple selection does not clear it,
        /// unlike _shownExternalDevice. SetVerticalValDefaults and the Switchable case read it.
        /// </summary>
        private IExternalDevice _currentExternalDevice;

        #endregion

        #region constructor

        /// <summary>
        /// Default Constructor.
        /// </summary>
        public ExternalDeviceDataViewOptionsViewPresenter()
        {
            // The settings exist from construction, so the line setters work before any device is
            // selected.
            _settings = new ExternalDeviceViewOptionsSettings();
        }

        #endregion

        #region public

        #region public events

        /// <summary>
        /// Close the view.
        /// </summary>
        public void OnCloseView()
        {
            base.CloseView();
        }

        /// <summary>
        /// Selection has changed in ListView for external devices.
        /// </summary>
        /// <param name="sender">
        /// Source generating the event.
        /// </param>
        /// <param name="e">
        /// ItemSelectionChangedEventArgs.
        /// </param>
        [EventSubscription("OnExternalDeviceSelectionChanged")]
        public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // Deregister value changed event from last selected item.
            DeRegisterItemEvents(_shownExternalDevice);

            // Zero or several selected items clear the view. ShowItem(null) forgets the shown
            // device, so the handlers removed above are not added back.
            if ((e.Items.Count > 1) || (e.Items.Count <= 0))
            {
                ShowItem(null);
                return;
            }

            // If the item is not an external device, the method stops below with the previous
            // device's handlers already removed and the view unchanged.
            _currentExternalDevice = e.Items[0] as IExternalDevice;
            
            if (_currentExternalDevice == null)return;

            // Registering after the deregistration above keeps exactly one subscription, even when
            // the same device is selected again.
            RegisterItemEvents(_currentExternalDevice);
            // The unit of the first calibration point becomes the selected unit; a device without
            // points falls back to dB.
            if (_currentExternalDevice.CalibrationPoints.Count > 0)
            {
                _settings.SelectedUnit = _currentExternalDevice.CalibrationPoints[0].CalUnit.ToString();
            }
            else
            {
                _settings.SelectedUnit = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel).ToString();
            }
            // For a different device the ranges are reset and snapshotted here. ShowItem then runs
            // the same steps again, because _shownExternalDevice still differs, and also publishes
            // the options.
            if (_currentExternalDevice != _shownExternalDevice)
            {
                SetDummySettings();
                SetGraphicalZoomValues(_currentExternalDevice, null);
                SetResetValues();
            }
            ShowItem(_currentExternalDevice);
        }

        /// <summary>
        /// Makes item the shown device and pushes the settings to the view. For a device other than
        /// the shown one, the ranges are first reset to defaults and the options event fires once.
        /// For the same device, only changedEntry can widen the ranges, and no event fires here. A
        /// null item skips all range work and passes null to the view.
        /// </summary>
        private void ShowItem(IExternalDevice item, IExternalDeviceCalibrationPointEntry changedEntry)
        {
            bool firstDevice = !(_shownExternalDevice == item);

            _shownExternalDevice = item;
            if (_shownExternalDevice != null)
            {
                if (firstDevice)
                {
                    SetDummySettings();
                }
                SetGraphicalZoomValues(item, changedEntry);
                SetResetValues();

                if (firstDevice)
                {
                    OnViewOptionsChanged();
                }
            }
            View.ShowItem(item, _settings);
        }

        private void ShowItem(IExternalDevice item)
        {
            ShowItem(item, null);
        }

        private void RegisterItemEvents(IExternalDevice externalDevice)
        {
            if (externalDevice == null)
            {
                return;
            }
            // The normal and the Off calibration lists share one handler, so an edit in either
            // list refreshes the graph ranges.
            externalDevice.CalibrationPoints.OnItemChanged += CalibrationPoints_OnItemChanged;
            externalDevice.CalibrationPointsOff.OnItemChanged += CalibrationPoints_OnItemChanged;
        }

        private void DeRegisterItemEvents(IExternalDevice externalDevice)
        {
            if (externalDevice == null)
            {
                return;
            }
            externalDevice.CalibrationPoints.OnItemChanged -= CalibrationPoints_OnItemChanged;
            externalDevice.CalibrationPointsOff.OnItemChanged -= CalibrationPoints_OnItemChanged;
        }

        private void CalibrationPoints_OnItemChanged(object obj, ItemEventArgs args)
        {
            // An item that is not a calibration entry gives null, which ShowItem treats as no
            // changed entry. The ranges are then kept and only the view is refreshed.
            var entry = args.Item as IExternalDeviceCalibrationPointEntry;
            ShowItem(_shownExternalDevice, entry);
        }

        /// <summary>
        /// Show external device settings.
        /// </summary>
        /// <param name="sender">
        /// Source generating the event.
        /// </param>
        /// <param name="e">
        /// EventArgs.
        /// </param>
        [EventSubscription("OnShowExternalDevice")]
        public void OnShowExternalDevice(object sender, EventArgs e)
        {
            // Refreshes the selected-unit string from the attenuation factor unit object before
            // bringing the view to the front.
            _settings.SelectedUnit = _settings.SelectedUnitExternalDeviceAttenuationFactor.ToString();
            View.ActivateMe();
        }

        /// <summary>
        /// Fires event to tell that ViewOptions were changed.
        /// </summary>
        private void OnViewOptionsChanged()
        {
            // Published with global scope, together with the current settings, so subscribers
            // outside this work item also redraw.
            EventTopic onExternalDeviceDataViewOptionsChanged = WorkItem.EventTopics["OnExternalDeviceDataViewOptionsChanged"];
            onExternalDeviceDataViewOptionsChanged.Fire(this, new EventArgs<ExternalDeviceViewOptionsSettings>(_settings), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Takes the snapshot that SetDefaultSettings restores. ShowItem runs this after the ranges
        /// were computed, so a reset returns to the range set when the device was shown or a point
        /// last changed.
        /// </summary>
        internal void SetResetValues()
        {
            _defaultSelectedUnit = _settings.SelectedUnit;
            _defaultVertValueMin = _settings.VerticalValMin;
            _defaultVertValueMax = _settings.VerticalValMax;
            _defaultFreqValMin = _settings.FreqValMin;
            _defaultFreqUnitMin = _settings.FreqMinUnit;
            _defaultFreqValMax = _settings.FreqValMax;
            _defaultFreqUnitMax = _settings.FreqMaxUnit;
        }

        /// <summary>
        /// Restores the line colours to red and blue and both widths to 1, and restores the unit
        /// and ranges from the last snapshot, then publishes once. Before any snapshot exists, the
        /// restored numbers are 0 and the unit fields are null.
        /// </summary>
        internal void SetDefaultSettings()
        {
            _settings.LineColor1Argb = System.Drawing.Color.Red.ToArgb();
            _settings.LineColor2Argb = System.Drawing.Color.Blue.ToArgb();
            _settings.LineWidth1 = 1;
            _settings.LineWidth2 = 1;

            _settings.SelectedUnit = _defaultSelectedUnit;
            _settings.VerticalValMin = _defaultVertValueMin;
            _settings.VerticalValMax = _defaultVertValueMax;
            _settings.FreqValMin = _defaultFreqValMin;
            _settings.FreqMinUnit = _defaultFreqUnitMin;
            _settings.FreqValMax = _defaultFreqValMax;
            _settings.FreqMaxUnit = _defaultFreqUnitMax;
            OnViewOptionsChanged();
        }

        /// <summary>
        /// Republishes the settings as they are; no value is set here.
        /// </summary>
        internal void SetChangedZoomPointValue()
        {
            OnViewOptionsChanged();
        }

        /// <summary>
        /// Returns false only for a null device. A device without calibration points falls back to
        /// the default ranges.
        /// </summary>
        internal bool SetGraphicalZoomValues(IExternalDevice item, IExternalDeviceCalibrationPointEntry changedEntry)
        {
            if (item == null)
            {
                return false;
            }
            if (item.CalibrationPoints.Count <= 0)
            {
                SetDummySettings();
                return true;
            }
            // The first calibration point decides the graph's attenuation unit.
            _settings.ExternalDeviceAttenuationUnit = item.CalibrationPoints[0].CalUnit;

            double minCalVal;
            IUnitExternalDeviceAttenuationFactor minCalUnit;
            double maxCalVal;
            IUnitExternalDeviceAttenuationFactor maxCalUnit;
            double minFreqVal;
            ICombinedSIUnit minFreqUnit;
            double maxFreqVal;
            ICombinedSIUnit maxFreqUnit;
            // Starts from the ranges already in the settings, so this path never shrinks them.
            // Both calibration bounds are read in the selected attenuation factor unit.
            GetActualSettingValues(out minCalVal, out minCalUnit, out maxCalVal, out maxCalUnit, out minFreqVal, out minFreqUnit, out maxFreqVal, out maxFreqUnit);

            // Without a changed entry the values are written back unchanged, so for a newly shown
            // device only the attenuation unit above changes.
            if (changedEntry != null)
            {
                ModifySettingValuesIfChangedOutsideRange(changedEntry, ref minCalVal, minCalUnit, ref maxCalVal, maxCalUnit, ref minFreqVal, ref minFreqUnit, ref maxFreqVal, ref maxFreqUnit);
            }
            SetNewSettingValues(minCalVal, maxCalVal, minFreqVal, minFreqUnit, maxFreqVal, maxFreqUnit);
            return true;
        }

        /// <summary>
        /// Widens a range when the changed entry lies outside it. Example: with a range of 9 MHz to
        /// 6 GHz and an entry at 7 GHz, the entry becomes 7,000,000,000 Hz, which exceeds
        /// 6,000,000,000 Hz, so the maximum becomes 7,000,000,000 with unit Hz. A widened frequency
        /// bound is always stored in hertz, while the calibration bounds keep their unit and change
        /// only in value.
        /// </summary>
        private void ModifySettingValuesIfChangedOutsideRange(IExternalDeviceCalibrationPointEntry entry,
            ref double minCalVal, IUnitExternalDeviceAttenuationFactor minCalUnit,
            ref double maxCalVal, IUnitExternalDeviceAttenuationFactor maxCalUnit,
            ref double minFreqVal, ref ICombinedSIUnit minFreqUnit,
            ref double maxFreqVal, ref ICombinedSIUnit maxFreqUnit)
        {
            if (entry == null)
            {
                return;
            }
            var hertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz);
            // Frequencies are compared in hertz because the entry and the two bounds may each use
            // a different unit, such as MHz and GHz.
            double entryFreqInHz = SrmUnitConverter.Convert(
                entry.Frequency, entry.FrequencyUnit, hertz);

            double minFreqInHz = SrmUnitConverter.Convert(minFreqVal, minFreqUnit, hertz);
            if (entryFreqInHz < minFreqInHz)
            {
                minFreqVal = entryFreqInHz;
                minFreqUnit = hertz;
            }
            double maxFreqInHz = SrmUnitConverter.Convert(maxFreqVal, maxFreqUnit, hertz);
            if (entryFreqInHz > maxFreqInHz)
            {
                maxFreqVal = entryFreqInHz;
                maxFreqUnit = hertz;
            }
            // The calibration value is converted separately into each bound's unit before it is
            // compared.
            double calValInGivenUnit = SrmUnitConverter.Convert(
                entry.CalValue, entry.CalUnit, minCalUnit);
            if (calValInGivenUnit < minCalVal)
            {
                minCalVal = calValInGivenUnit;
            }
            calValInGivenUnit = SrmUnitConverter.Convert(
                entry.CalValue, entry.CalUnit, maxCalUnit);
            if (calValInGivenUnit > maxCalVal)
            {
                maxCalVal = calValInGivenUnit;
            }
        }

        private void GetActualSettingValues(out double minCalVal, out IUnitExternalDeviceAttenuationFactor minCalUnit, out double maxCalVal, out IUnitExternalDeviceAttenuationFactor maxCalUnit, out double minFreqVal, out ICombinedSIUnit minFreqUnit, out double maxFreqVal, out ICombinedSIUnit maxFreqUnit)
        {
            minCalVal = _settings.VerticalValMin;
            minCalUnit = _settings.SelectedUnitExternalDeviceAttenuationFactor;
            maxCalVal = _settings.VerticalValMax;
            maxCalUnit = _settings.SelectedUnitExternalDeviceAttenuationFactor;
            minFreqVal = _settings.FreqValMin;
            minFreqUnit = _settings.FreqMinUnit;
            maxFreqVal = _settings.FreqValMax;
            maxFreqUnit = _settings.FreqMaxUnit;
        }

        private void SetNewSettingValues(double minCalVal, double maxCalVal, double minFreqVal, ICombinedSIUnit minFreqUnit, double maxFreqVal, ICombinedSIUnit maxFreqUnit)
        {
            _settings.VerticalValMin = minCalVal;
            _settings.VerticalValMax = maxCalVal;
            _settings.FreqValMin = minFreqVal;
            _settings.FreqMinUnit = minFreqUnit;
            _settings.FreqValMax = maxFreqVal;
            _settings.FreqMaxUnit = maxFreqUnit;
        }

        /// <summary>
        /// Resets the ranges: the vertical range by device type, the attenuation unit to dB, and
        /// the frequency range to 9 MHz through 6 GHz. It reads _currentExternalDevice through
        /// SetVerticalValDefaults, so that field must be set before this runs.
        /// </summary>
        private void SetDummySettings()
        {
            SetVerticalValDefaults();
            _settings.ExternalDeviceAttenuationUnit = UnitFlyweightFactory.Instance.GetExternalDeviceAttenuationUnit(ExternalDeviceFactorUnitKeys.Dezibel);
            _settings.FreqValMin = 9;
            _settings.FreqMinUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            _settings.FreqValMax = 6;
            _settings.FreqMaxUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
        }

        private void SetVerticalValDefaults()
        {
            // ANT_HANDLE, PREAMP, ATTENUATOR and FILTER each get a range of -25 to 60.
            switch (_currentExternalDevice.ExternalDeviceType)
            {
                case ExternalDeviceType.ANT_HANDLE:
                    _settings.VerticalValMin = -25;
                    _settings.VerticalValMax = 60;
                    break;
                case ExternalDeviceType.PREAMP:
                    _settings.VerticalValMin = -25;
                    _settings.VerticalValMax = 60;
                    break;
                case ExternalDeviceType.ATTENUATOR:
                    _settings.VerticalValMin = -25;
                    _settings.VerticalValMax = 60;
                    break;
                case ExternalDeviceType.FILTER:
                    _settings.VerticalValMin = -25;
                    _settings.VerticalValMax = 60;
                    break;
                default:
                    // For other device types the range is 0 to 10.
                    _settings.VerticalValMin = 0;
                    _settings.VerticalValMax = 10;
                    break;
            }
        }
        
        /// <summary>
        /// A null unit is ignored. This setter does not publish, so the new unit reaches
        /// subscribers with the next options event.
        /// </summary>
        internal void SetSelectedUnit(string unit)
        {
            if (unit == null)
                return;
            _settings.SelectedUnit = unit;
        }

        /// <summary>
        /// Republishes only when a device is given; the device is not used otherwise.
        /// </summary>
        internal void GraphicalZoomUnitChanged(IExternalDevice actualItem)
        {
            if (actualItem == null)
                return;
            OnViewOptionsChanged();
        }

        /// <summary>
        /// The line setters publish only on a real change, so setting the same colour or width
        /// again fires no event.
        /// </summary>
        internal void SetLineColor1(int argb)
        {
            if (_settings.LineColor1Argb != argb)
            {
                _settings.LineColor1Argb = argb;
                OnViewOptionsChanged();
            }
        }
        
        internal void SetLineWidth1(byte width)
        {
            if (_settings.LineWidth1 != width)
            {
                _settings.LineWidth1 = width;
                OnViewOptionsChanged();
            }
        }

        internal void SetLineColor2(int argb)
        {
            if (_settings.LineColor2Argb != argb)
            {
                _settings.LineColor2Argb = argb;
                OnViewOptionsChanged();
            }
        }

        internal void SetLineWidth2(byte width)
        {
            if (_settings.LineWidth2 != width)
            {
                _settings.LineWidth2 = width;
                OnViewOptionsChanged();
            }
        }

        /// <summary>
        /// Leaving the external device category turns off the view's minimum size. Returning to
        /// that category does not turn it back on here.
        /// </summary>
        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, EventArgs<Type> e)
        {
            Type actualCategory = e.Data;
            if (actualCategory != typeof(ExternalDeviceView))
            {
                View.DisableMinimumSize();
            }
        }

        #endregion

        #region [EventSubscription(Constants.EventNames.LanguageChanged, ThreadOption.UserInterface)]

        /// <summary>
        /// Language settings changed thus we need to localize the view again.
        /// </summary>
        /// <param name="sender">
        /// Source generating the event.
        /// </param>
        /// <param name="e">
        /// EventArgs.
        /// </param>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {
            View.LocalizeView();
        }

        #endregion

        /// <summary>
        /// Fires a global topic carrying the flag, so subscribers can enable or disable the copy
        /// button.
        /// </summary>
        internal void EnableCopyToClipboardButton(bool p)
        {
            var onEnableButton = WorkItem.EventTopics["EnableCopyToClipboardButton"];
            onEnableButton.Fire(this, new EventArgs<bool>(p), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Event to inform subscribers if a new external device type (attenuation factor or amplifier) is selected
        /// in dataview.
        /// </summary>
        /// <param name="sender">
        /// Source generating the event.
        /// </param>
        /// <param name="e">
        /// EventArgs.
        /// </param>
        [EventSubscription("OnExternalDeviceChanged")]
        public void ExternalDeviceTypeChanged(object sender, EventArgs<string> e)
        {
            // "Type" recomputes the vertical defaults for the current device's type and also
            // copies them into the reset snapshot, so a later reset keeps the new range while the
            // frequency snapshot stays. "Switchable" only redraws and republishes. Any other
            // string is ignored.
            switch (e.Data)
            {
                case "Type":
                    SetVerticalValDefaults();
                    _defaultVertValueMin = _settings.VerticalValMin;
                    _defaultVertValueMax = _settings.VerticalValMax;
                    OnViewOptionsChanged();
                    break;
                case "Switchable":
                    View.ShowItem(_currentExternalDevice, _settings);
                    OnViewOptionsChanged();
                    break;
            }
        }
        
        #endregion
    }
}
