/*
 * Holds the display options for the chart of a standard's E and H field limit lines and publishes
 * them whenever they change. When exactly one standard is selected, it subscribes to changes in
 * both fields and fits the zoom range to the standard's entries. It then snapshots that range as
 * the reset target and hands the settings to the view. Edits from the view (level unit, line
 * colors and widths, zoom point) change the shared StandardViewOptionsSettings object and fire the
 * global OnStandardeDataViewOptionsChanged topic with it. A change to a field entry can only widen
 * the zoom range, never narrow it.
 */
using System;
using System.Drawing;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using EventArgs = System.EventArgs;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.Configuration.BaseViews;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for StandardViewOptions
    /// </summary>
    public class StandardDataViewOptionsViewPresenter : Presenter<IStandardDataViewOptionsView>
    {
        /// <summary>
        /// This one settings object is shared with the view and with subscribers of the published
        /// topic; it is changed in place and never replaced after construction.
        /// </summary>
        private StandardViewOptionsSettings _settings;
        /// <summary>
        /// The standard whose field events are currently subscribed; it becomes null when no item
        /// or several items are selected.
        /// </summary>
        private IStandard _shownStandard;

        /// <summary>
        /// These values are the snapshot written by SetResetValues and restored by
        /// SetDefaultSettings.
        /// </summary>
        private string _defaultSelectedUnit;
        private ILevelUnit _defaultLevelUnit;
        private double _defaultVertValueMin;
        private double _defaultVertValueMax;
        private double _defaultFreqValMin;
        private ICombinedSIUnit _defaultFreqUnitMin;
        private double _defaultFreqValMax;
        private ICombinedSIUnit _defaultFreqUnitMax;
        #region CTor

        public StandardDataViewOptionsViewPresenter()
        {
            _settings = new StandardViewOptionsSettings();
        }
        #endregion

        #region Event Handling / Subscription

        public void OnCloseView()
        {
            CloseView();
        }

        [EventSubscription("OnStandardSelectionChanged")]
        public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // Unsubscribes from the previous standard first, so its field changes no longer redraw
            // this presenter.
            DeRegisterItemEvents(_shownStandard);
            // A selection of zero items or of more than one clears the view: ShowItem(null) drops
            // the standard and shows no item.
            if (e.Items.Count > 1 || e.Items.Count <= 0)
            {
                ShowItem(null);
                return;
            }

            var standard = e.Items[0] as IStandard;
            if (standard == null)
            {
                return;
            }
            RegisterItemEvents(standard);
            ShowItem(standard);
        }
        #endregion


        /// <summary>
        /// A different standard (compared by reference) starts from the dummy range, so its zoom is
        /// rebuilt from scratch. The same standard keeps its current range, which is only widened
        /// by changedEntry. The result becomes the new reset target before the view refreshes. With
        /// item null the settings are left as they are but are still passed to the view.
        /// </summary>
        private void ShowItem(IStandard item, IFieldPointEntry changedEntry)
        {
            var refresh = (_shownStandard != item);
            _shownStandard = item;
            if (_shownStandard != null)
            {
                if (refresh)
                {
                    SetDummySettings();
                }
                SetGraphicalZoomValues(item, changedEntry);
                SetResetValues();
            }
            View.ShowItem(item, _settings);
        }

        private void ShowItem(IStandard item)
        {
            ShowItem(item, null);
        }

        private void RegisterItemEvents(IStandard standard)
        {
            if (standard == null)
            {
                return;
            }
            standard.EField.OnItemChanged += Field_OnItemChanged;
            standard.HField.OnItemChanged += Field_OnItemChanged;
        }

        private void DeRegisterItemEvents(IStandard standard)
        {
            if (standard == null)
            {
                return;
            }
            standard.EField.OnItemChanged -= Field_OnItemChanged;
            standard.HField.OnItemChanged -= Field_OnItemChanged;
        }

        /// <summary>
        /// An item that is not an IFieldPointEntry arrives here as null, so the standard is shown
        /// again without widening the range.
        /// </summary>
        private void Field_OnItemChanged(object obj, ItemEventArgs args)
        {
            var entry = args.Item as IFieldPointEntry;
            ShowItem(_shownStandard, entry);
        }

        [EventSubscription("OnShowStandard")]
        public void OnShowStandard(object sender, EventArgs e)
        {
            // Brings the unit text into line with the level unit before the view is activated.
            _settings.SelectedUnit = _settings.SelectedLevelUnit.ToString();
            View.ActivateMe();
        }

        #region Event publishing

        private void OnViewOptionsChanged()
        {
            // The topic is published with global scope, so subscribers outside this WorkItem also
            // receive the shared settings.
            EventTopic topic = WorkItem.EventTopics["OnStandardeDataViewOptionsChanged"];
            topic.Fire(this, new Infrastructure.Interface.EventArgs<StandardViewOptionsSettings>(_settings), WorkItem, PublicationScope.Global);
        }

        #endregion

        internal void SetResetValues()
        {
            _defaultSelectedUnit = _settings.SelectedUnit;
            _defaultLevelUnit = _settings.StandardFieldUnit;
            _defaultVertValueMin = _settings.VerticalValMin;
            _defaultVertValueMax = _settings.VerticalValMax;
            _defaultFreqValMin = _settings.FreqValMin;
            _defaultFreqUnitMin = _settings.FreqMinUnit;
            _defaultFreqValMax = _settings.FreqValMax;
            _defaultFreqUnitMax = _settings.FreqMaxUnit;
        }

        /// <summary>
        /// Restores the line colors to red and blue at width 1, puts back the zoom range captured
        /// by the last SetResetValues, then publishes.
        /// </summary>
        internal void SetDefaultSettings()
        {
            _settings.LineColor1Argb = Color.Red.ToArgb();
            _settings.LineColor2Argb = Color.Blue.ToArgb();
            _settings.LineWidth1 = 1;
            _settings.LineWidth2 = 1;

            _settings.SelectedUnit = _defaultSelectedUnit;
            _settings.StandardFieldUnit = _defaultLevelUnit;
            _settings.VerticalValMin = _defaultVertValueMin;
            _settings.VerticalValMax = _defaultVertValueMax;
            _settings.FreqValMin = _defaultFreqValMin;
            _settings.FreqMinUnit = _defaultFreqUnitMin;
            _settings.FreqValMax = _defaultFreqValMax;
            _settings.FreqMaxUnit = _defaultFreqUnitMax;

            OnViewOptionsChanged();
        }

        internal void SetChangedZoomPointValue()
        {
            OnViewOptionsChanged();
        }

        /// <summary>
        /// Returns false only when item is null. A standard whose E and H fields are both empty
        /// gets the dummy range. Otherwise the current range is read back from _settings and
        /// widened by changedEntry when one is given; with no entry the same values are written
        /// back unchanged.
        /// </summary>
        internal bool SetGraphicalZoomValues(IStandard item, IFieldPointEntry changedEntry)
        {
            if (item == null)
            {
                return false;
            }

            if (item.EField.Count <= 0 && item.HField.Count <= 0)
            {
                SetDummySettings();
                return true;
            }

            double minCalVal;
            ILevelUnit minCalUnit;
            double maxCalVal;
            ILevelUnit maxCalUnit;
            double minFreqVal;
            ICombinedSIUnit minFreqUnit;
            double maxFreqVal;
            ICombinedSIUnit maxFreqUnit;
            GetActualSettingValues(out minCalVal, out minCalUnit, out maxCalVal, out maxCalUnit, out minFreqVal, out minFreqUnit, out maxFreqVal, out maxFreqUnit);

            if(changedEntry != null)
            {
                ModifySettingValuesIfChangedOutsideRange(changedEntry, ref minCalVal, minCalUnit, ref maxCalVal, maxCalUnit, ref minFreqVal, ref minFreqUnit, ref maxFreqVal, ref maxFreqUnit);
            }

            SetNewSettingValues(minCalVal, maxCalVal, minFreqVal, minFreqUnit, maxFreqVal, maxFreqUnit);
            return true;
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
        /// Each bound can only move outward. Frequencies are compared in MHz, and a bound that
        /// moves is stored in MHz. For example, with a minimum of 9 kHz (0.009 MHz), an entry
        /// starting at 5 kHz (0.005 MHz) sets the minimum to 0.005 MHz, while an entry starting at
        /// 150 kHz leaves it unchanged.
        /// </summary>
        private void ModifySettingValuesIfChangedOutsideRange(IFieldPointEntry entry, ref double minCalVal, ILevelUnit minCalUnit, ref double maxCalVal, ILevelUnit maxCalUnit, ref double minFreqVal, ref ICombinedSIUnit minFreqUnit, ref double maxFreqVal, ref ICombinedSIUnit maxFreqUnit)
        {
            if(entry == null)
            {
                return;
            }

            ICombinedSIUnit refUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
            var actFreq = SrmUnitConverter.Convert(entry.StartFrequency, entry.StartFrequencyUnit, refUnit);
            var actMinFreq = SrmUnitConverter.Convert(minFreqVal, minFreqUnit, refUnit);
            if(actFreq < actMinFreq)
            {
                minFreqVal = actFreq;
                minFreqUnit = refUnit;                
            }


            actFreq = SrmUnitConverter.Convert(entry.StopFrequency, entry.StopFrequencyUnit, refUnit);
            var actMaxFreq = SrmUnitConverter.Convert(maxFreqVal, maxFreqUnit, refUnit);
            if (actFreq > actMaxFreq)
            {
                maxFreqVal = actFreq;
                maxFreqUnit = refUnit;
            }

            // Both limits are converted into the selected level unit, and the lower of the two can
            // lower the minimum: limits of 40 and 30 against a minimum of 50 give 30.
            var actLevel = Math.Min(SrmUnitConverter.Convert(entry.LimitValueAtStart, entry.LimitValueAtStartUnit, minCalUnit),
                SrmUnitConverter.Convert(entry.LimitValueAtStop, entry.LimitValueAtStopUnit, minCalUnit));
            if(actLevel < minCalVal)
            {
                minCalVal = actLevel;
            }

            // In the same way, the higher of the two limits can only raise the maximum.
            actLevel = Math.Max(SrmUnitConverter.Convert(entry.LimitValueAtStart, entry.LimitValueAtStartUnit, maxCalUnit),
                SrmUnitConverter.Convert(entry.LimitValueAtStop, entry.LimitValueAtStopUnit, maxCalUnit));
            if (actLevel > maxCalVal)
            {
                maxCalVal = actLevel;
            }
        }

        private void GetActualSettingValues(out double minCalVal, out ILevelUnit minCalUnit, out double maxCalVal, out ILevelUnit maxCalUnit, out double minFreqVal, out ICombinedSIUnit minFreqUnit, out double maxFreqVal, out ICombinedSIUnit maxFreqUnit)
        {
            minCalVal = _settings.VerticalValMin;
            // Both level bounds are read in SelectedLevelUnit, the unit into which the entry
            // limits are converted for comparison.
            minCalUnit =  _settings.SelectedLevelUnit;
            
            maxCalVal = _settings.VerticalValMax;
            maxCalUnit = _settings.SelectedLevelUnit;
            
            minFreqVal = _settings.FreqValMin;
            minFreqUnit = _settings.FreqMinUnit;
            
            maxFreqVal = _settings.FreqValMax;
            maxFreqUnit = _settings.FreqMaxUnit;
        }

        /// <summary>
        /// Fallback range for a newly shown standard and for a standard without entries: 1 to 1000
        /// V/m and 9 kHz to 6 GHz.
        /// </summary>
        private void SetDummySettings()
        {
            _settings.VerticalValMin = 1.0;
            _settings.VerticalValMax = 1000.0;
            _settings.StandardFieldUnit = UnitFlyweightFactory.Instance.GetLevelUnit(LevelUnitKeys.VoltPerMeter);
            
            _settings.FreqValMin = 9;
            _settings.FreqMinUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
            _settings.FreqValMax = 6;
            _settings.FreqMaxUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);
        }

        internal void GraphicalZoomUnitChanged(IStandard actualItem, string unitstring)
        {
            if (actualItem == null)
                return;

            // The stored bounds are converted from the old level unit into the new one, so they
            // still describe the same range; then the unit and its text are updated and published.
            ILevelUnit newUnit = UnitFlyweightFactory.Instance.GetLevelUnitFromString(unitstring);

            //Sollte im Prinzip nicht nötig sein, allerdings können in der Klasse Einheiten benutzt werden, 
            //die nicht in der Anzeige auftauchen.
            double val = SrmUnitConverter.Convert(_settings.VerticalValMin, _settings.SelectedLevelUnit, newUnit);
            double val2 = SrmUnitConverter.Convert(_settings.VerticalValMax, _settings.SelectedLevelUnit, newUnit);
            _settings.VerticalValMin = val;
            _settings.VerticalValMax = val2;

            _settings.StandardFieldUnit = newUnit;
            _settings.SelectedUnit = unitstring;

            OnViewOptionsChanged();
        }

        /// <summary>
        /// Each line style setter changes one value and then publishes the whole settings object.
        /// </summary>
        internal void SetLineColor1(int argb)
        {
            _settings.LineColor1Argb = argb;
            OnViewOptionsChanged();
        }

        internal void SetLineColor2(int argb)
        {
            _settings.LineColor2Argb = argb;
            OnViewOptionsChanged();
        }

        internal void SetLineWidth1(byte width)
        {
            _settings.LineWidth1 = width;
            OnViewOptionsChanged();
        }

        internal void SetLineWidth2(byte width)
        {
            _settings.LineWidth2 = width;
            OnViewOptionsChanged();
        }

        #region Language changed

        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, Infrastructure.Interface.EventArgs<Type> e)
        {
            Type data = e.Data;
            // Any category other than StandardView turns off the view's minimum size.
            if (data != typeof(Jalvanor.SRM3006.Configuration.Views.StandardView))
                View.DisableMinimumSize();
        }

        /// <summary>
        /// Runs on the user interface thread because it relocalizes the view's controls.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, Infrastructure.Interface.EventArgs<string> e)
        {
            View.LocalizeView();
        }
        #endregion

        /// <summary>
        /// Passes p on through the global EnableCopyToClipboardButton topic; this presenter does
        /// not use the value itself.
        /// </summary>
        internal void EnableCopyToClipboardButton(bool p)
        {
            WorkItem.EventTopics["EnableCopyToClipboardButton"].Fire(this, new Infrastructure.Interface.EventArgs<bool>(p), WorkItem, PublicationScope.Global);
        }
    }
}
