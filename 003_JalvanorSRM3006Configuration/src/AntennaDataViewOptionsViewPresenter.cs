/*
 * Keeps the antenna graph's display options (vertical and frequency axis limits, selected unit,
 * line colour and width) in one shared AntennaViewOptionsSettings object and passes them to the
 * view with the selected antenna. A selection event attaches to the calibration points of a single
 * antenna. Selection changes and calibration-point changes both go through _eventFilterShowItem,
 * whose handler resets or widens the axis limits, snapshots them as reset values and shows the
 * item. Setters called from the view change the settings and publish them on the global
 * OnAntennaDataViewOptionsChanged topic. SetDefaultSettings restores the snapshot taken by
 * SetResetValues, so it relies on that snapshot having been taken first.
 */
using System;
using System.Drawing;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Alritra.Logging;
using Jalvanor.SRM3006.Configuration.Constants;
using Jalvanor.SRM3006.Configuration.Properties;

namespace Jalvanor.SRM3006.Configuration
{
	public class AntennaDataViewOptionsViewPresenter : Presenter<IAntennaDataViewOptionsView>
	{
		/// <summary>
		/// Both ShowItem overloads go through this filter, and only its FilteredEventRaised handler
		/// updates the settings and calls View.ShowItem.
		/// </summary>
		private readonly EventFilter<Views.AntennaDataViewOptionsView.AntennaDVOShowItemEventArgs> _eventFilterShowItem;
		/// <summary>
		/// Single settings instance changed by all setters; the same instance is handed to
		/// View.ShowItem and wrapped in each published options event.
		/// </summary>
		private AntennaViewOptionsSettings _settings;
	    private IAntenna _shownAntenna;

        /// <summary>
        /// Snapshot of the axis settings taken by SetResetValues after each show and written back
        /// by SetDefaultSettings; before the first antenna is shown these fields hold their type
        /// defaults (null or 0).
        /// </summary>
        private string _defaultSelectedUnit;
        private double _defaultVertValueMin;
        private double _defaultVertValueMax;
        private double _defaultFreqValMin;
        private ICombinedSIUnit _defaultFreqUnitMin;
        private double _defaultFreqValMax;
        private ICombinedSIUnit _defaultFreqUnitMax;


		public AntennaDataViewOptionsViewPresenter()
		{
			_settings = new AntennaViewOptionsSettings();

			_eventFilterShowItem = new EventFilter<Views.AntennaDataViewOptionsView.AntennaDVOShowItemEventArgs>();
			_eventFilterShowItem.FilteredEventRaised += _eventFilterShowItem_FilteredEventRaised;
		}

		/// <summary>
		/// The antenna is compared with the previous one before it is overwritten, so the dummy
		/// limits are applied only when a different antenna is shown; a calibration-point change on
		/// the same antenna keeps the current limits and can only widen them. For a null item the
		/// settings stay untouched and the view is given null.
		/// </summary>
		private void _eventFilterShowItem_FilteredEventRaised(object sender, Views.AntennaDataViewOptionsView.AntennaDVOShowItemEventArgs e)
		{
            bool itemChanged = (_shownAntenna != e.Item);

            _shownAntenna = e.Item;

            // only restore values if selection has changed!
            if(_shownAntenna != null)
            {
                if(itemChanged)
                {
                    SetDummySettings();
                }

                // With changedEntry null, as on a plain selection, this only writes the current
                // limits back; with an entry, the limits grow to include it.
                SetGraphicalZoomValues(e.Item, e.ChangedEntry);
                // The snapshot is taken after the limits are set, so a later reset returns to the
                // limits shown here rather than to edits the user makes afterwards.
                SetResetValues();
            }
			View.ShowItem(e.Item, _settings);
		}

		public void OnCloseView()
		{
			CloseView();
		}

        #region Item-Selection Changed handling

        /// <summary>
        /// Detaches from the previously shown antenna first, so its calibration changes no longer
        /// trigger a redraw. Only a single selected IAntenna is attached and shown; zero or several
        /// items clear the view.
        /// </summary>
        [EventSubscription(EventTopicNames.OnAntennaSelectionChanged)]
        public void OnItemSelectionChanged(Object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            DeRegisterItemEvents(_shownAntenna);

            if ((e.Items.Count > 1) || (e.Items.Count <= 0))
            {
                ShowItem(null);
                return;
            }

            var antenna = e.Items[0] as IAntenna;
            if (antenna == null)
            {
                // A single item that is not an IAntenna leaves the view and _shownAntenna as they
                // were, although their change handler has already been removed.
                return;
            }

            RegisterItemEvents(antenna);
            ShowItem(antenna);
        }

	    private void ShowItem(IAntenna item, IAntennaCalibrationPointEntry changedEntry)
        {
            _eventFilterShowItem.HandleOriginalEvent(this, new Views.AntennaDataViewOptionsView.AntennaDVOShowItemEventArgs(item, changedEntry));
        }

        private void ShowItem(IAntenna item)
        {
            ShowItem(item, null);
        } 

        #endregion

        #region IItemBase.OnItemChanged handling

        private void RegisterItemEvents(IAntenna antenna)
        {
            if (antenna == null)
            {
                return;
            }
            // Removing the handler from the previous antenna before adding it here keeps one
            // subscription per selection.
            antenna.CalibrationPoints.OnItemChanged += CalibrationPoints_OnItemChanged;
        }

        private void DeRegisterItemEvents(IAntenna antenna)
        {
            if (antenna == null)
            {
                return;
            }
            antenna.CalibrationPoints.OnItemChanged -= CalibrationPoints_OnItemChanged;
        }

        private void CalibrationPoints_OnItemChanged(object obj, ItemEventArgs args)
        {
            // The changed entry, or null if the item is not a calibration point, is passed on so
            // the axis limits can be widened to include it.
            var entry = args.Item as IAntennaCalibrationPointEntry;
            ShowItem(_shownAntenna, entry);
        }

        #endregion

        [EventSubscription(EventTopicNames.OnShowAntenna)]
        public void OnShowAntenna(Object sender, EventArgs e)
		{
			// Brings the unit string in sync with the antenna factor unit object before the view
			// is activated.
			_settings.SelectedUnit = _settings.SelectedUnitAntennaFactor.ToString();
			View.ActivateMe();
		}

		private void OnViewOptionsChanged()
		{
			// Publishes the current settings object globally; every setter that should redraw the
			// graph ends here.
			var topic = WorkItem.EventTopics[EventTopicNames.OnAntennaDataViewOptionsChanged];
			topic.Fire(this, new Infrastructure.Interface.EventArgs<AntennaViewOptionsSettings>(_settings), WorkItem, PublicationScope.Global);
		}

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


	    internal void SetDefaultSettings()
	    {
	        _settings.LineColor1Argb = Color.Red.ToArgb();
	        _settings.LineWidth1 = 1;
            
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
        /// Publishes the shared settings without changing them, so any zoom values already in
        /// _settings reach the subscribers.
        /// </summary>
        internal void SetChangedZoomPointValue()
        {
            OnViewOptionsChanged();
        }

        /// <summary>
        /// Returns false only for a null item. Without calibration points the fixed dummy ranges
        /// are used; otherwise the current limits are read, widened by changedEntry if one is
        /// given, and written back.
        /// </summary>
        internal bool SetGraphicalZoomValues(IAntenna item, IAntennaCalibrationPointEntry changedEntry)
        {
            if (item == null)
            {
                return false;
            }

            // set dummy values if properply not possible
            if (item.CalibrationPoints.Count <= 0)
            {
                SetDummySettings();
                return true;
            }

            double minCalVal;
            double maxCalVal;
            double minFreqVal;
            double maxFreqVal;

            IUnitAntennaFactor minCalUnit;
            IUnitAntennaFactor maxCalUnit;
            ICombinedSIUnit minFreqUnit;
            ICombinedSIUnit maxFreqUnit;

            GetActualSettingValues(out minCalVal, out minCalUnit, out maxCalVal, out maxCalUnit, out minFreqVal, out minFreqUnit, out maxFreqVal, out maxFreqUnit);

            if(changedEntry != null)
            {
                ModifySettingValuesIfChangedOutsideRange(changedEntry, ref minCalVal, minCalUnit, ref maxCalVal, maxCalUnit, ref minFreqVal, ref minFreqUnit, ref maxFreqVal, ref maxFreqUnit);
            }

            SetNewSettingValues(minCalVal, maxCalVal, minFreqVal, minFreqUnit, maxFreqVal, maxFreqUnit);

            return true;
        }

        /// <summary>
        /// Widens the axis limits just enough to include the changed entry. Frequencies are
        /// compared in GHz, and a moved limit is stored in GHz. Example: with limits of 9 MHz and 6
        /// GHz, an entry at 8 GHz is compared against 0.009 and 6, so the maximum becomes 8 GHz and
        /// the minimum stays at 9 MHz.
        /// </summary>
        private void ModifySettingValuesIfChangedOutsideRange(IAntennaCalibrationPointEntry entry, 
                                                              ref double minCalVal, IUnitAntennaFactor minCalUnit, 
                                                              ref double maxCalVal, IUnitAntennaFactor maxCalUnit,
                                                              ref double minFreqVal, ref ICombinedSIUnit minFreqUnit, 
                                                              ref double maxFreqVal, ref ICombinedSIUnit maxFreqUnit)
        {
            if (entry == null)
            {
                return;
            }

            var freqTargetUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
            var freqValue = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, freqTargetUnit);

            var minFreqValueConverted = SrmUnitConverter.Convert(minFreqVal, minFreqUnit, freqTargetUnit);
            if (freqValue < minFreqValueConverted)
            {
                minFreqVal = freqValue;
                minFreqUnit = freqTargetUnit;
            }

            var maxFreqValueConverted = SrmUnitConverter.Convert(maxFreqVal, maxFreqUnit, freqTargetUnit);
            if (freqValue > maxFreqValueConverted)
            {
                maxFreqVal = freqValue;
                maxFreqUnit = freqTargetUnit;
            }

            // The antenna factor conversion takes the entry frequency in MHz, and the calibration
            // value is converted separately into the units of the minimum and maximum limits.
            var freqTargetUnitVerticalCalc = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            var freqValueVerticalCalc = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, freqTargetUnitVerticalCalc);

            var calValueConvertedToMin = SrmUnitConverter.Convert(entry.CalValue, freqValueVerticalCalc, entry.AntennaFactorUnit, minCalUnit);
            if (calValueConvertedToMin < minCalVal)
            {
                minCalVal = calValueConvertedToMin;
            }

            var calValueConvertedToMax = SrmUnitConverter.Convert(entry.CalValue, freqValueVerticalCalc, entry.AntennaFactorUnit, maxCalUnit);
            if (calValueConvertedToMax > maxCalVal)
            {
                maxCalVal = calValueConvertedToMax;
            }
            
        }

        private void GetActualSettingValues(out double minCalVal, 
                                            out IUnitAntennaFactor minCalUnit, 
                                            out double maxCalVal,
                                            out IUnitAntennaFactor maxCalUnit, 
                                            out double minFreqVal, 
                                            out ICombinedSIUnit minFreqUnit,
                                            out double maxFreqVal,
                                            out ICombinedSIUnit maxFreqUnit )
        {
            minCalVal = _settings.VerticalValMin;
            // Both vertical limits are read in the selected antenna factor unit.
            minCalUnit = _settings.SelectedUnitAntennaFactor;
            maxCalVal = _settings.VerticalValMax;
            maxCalUnit = _settings.SelectedUnitAntennaFactor;
            minFreqVal = _settings.FreqValMin;
            minFreqUnit = _settings.FreqMinUnit;
            maxFreqVal = _settings.FreqValMax;
            maxFreqUnit = _settings.FreqMaxUnit;
        }

        private void SetNewSettingValues(double minCalVal, double maxCalVal, double minFreqVal, ICombinedSIUnit minFreqUnit,
                                        double maxFreqVal, ICombinedSIUnit maxFreqUnit)
        {
            _settings.VerticalValMin = minCalVal;
            _settings.VerticalValMax = maxCalVal;
            _settings.FreqValMin = minFreqVal;
            _settings.FreqMinUnit = minFreqUnit;
            _settings.FreqValMax = maxFreqVal;
            _settings.FreqMaxUnit = maxFreqUnit;
        }

	    /// <summary>
	    /// Fixed starting ranges: frequency from 9 MHz to 6 GHz, with the vertical range chosen by
	    /// the selected unit.
	    /// </summary>
	    private void SetDummySettings()
        {
            SetDummyVerticalSettings(_settings.SelectedUnitAntennaFactor);

            _settings.FreqValMin = 9;
            _settings.FreqMinUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            _settings.FreqValMax = 6;
            _settings.FreqMaxUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
	    }

        /// <summary>
        /// Sets -60 to 20 for the DezibelIsotropic unit and 20 to 80 for DezibelPerMeter. Units are
        /// compared by reference against the instances the flyweight factory returns, and any other
        /// unit leaves the vertical limits unchanged.
        /// </summary>
        private void SetDummyVerticalSettings(IUnitAntennaFactor unit)
        {
            var factorUnitCable = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);
            var factorUnitNormal = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic);

            if(unit == factorUnitNormal)
            {
                _settings.VerticalValMin = -60;
                _settings.VerticalValMax = 20;
                return;
            }

            if(unit == factorUnitCable)
            {
                _settings.VerticalValMin = 20;
                _settings.VerticalValMax = 80;
                return;
            }
        }

	    /// <summary>
	    /// Ignores null and an unchanged unit. A new unit replaces the vertical limits with its
	    /// dummy range, and nothing is published.
	    /// </summary>
	    internal void SetSelectedUnit(string unit)
        {
            if(unit == null)
            {
                return;
            }

            if(_settings.SelectedUnit == unit)
            {
                return;
            }

            _settings.SelectedUnit = unit;

            // recalc max and min for the vertical axis:
            RecalculateVerticalLimits(unit);
        }

	    private void RecalculateVerticalLimits(string unit)
        {
            // If the factory cannot map the string, the new unit name is kept but the old limits
            // remain.
            var selectedUnit = UnitFlyweightFactory.Instance.GetAntennaFactorUnitFromString(unit);
            if(selectedUnit == null)
            {
                return;
            }

            SetDummyVerticalSettings(selectedUnit);
	    }

        /// <summary>
        /// Changes no setting; it publishes the current settings only when an antenna is given.
        /// </summary>
        internal void GraphicalZoomUnitChanged(IAntenna actualItem)
        {
            if(actualItem == null)
            {
                return;
            }
            
            OnViewOptionsChanged();
        }

        internal void SetLineColor1(int argb)
        {
            _settings.LineColor1Argb = argb;
            OnViewOptionsChanged();
        }

        internal void SetLineWidth1(byte width)
        {
            _settings.LineWidth1 = width;
            OnViewOptionsChanged();
        }

        /// <summary>
        /// Turns off the view's minimum size when any category other than the antenna view becomes
        /// active; activating the antenna view does nothing here.
        /// </summary>
        [EventSubscription(EventTopicNames.OnActiveCategoryChanged)]
        public void OnActiveCategoryChanged(object sender, Infrastructure.Interface.EventArgs<Type> e)
        {
            Type eventType = e.Data;
            if (eventType != typeof(Views.AntennaView))
            {
                View.DisableMinimumSize();
            }
        }

        #region Localization

        [EventSubscription(EventTopicNames.OnLanguageChanged, ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(Object sender, Infrastructure.Interface.EventArgs<String> e)
        {   
            View.LocalizeView();
        }

        #endregion

        /// <summary>
        /// Forwards the flag on a global topic, so the clipboard button state is set outside this
        /// presenter.
        /// </summary>
        internal void EnableCopyToClipboardButton(bool p)
        {
            var topic = WorkItem.EventTopics[EventTopicNames.EnableCopyToClipboardButton];
            topic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(p), WorkItem, PublicationScope.Global);
        }
	}
}
