/*
 * Drives the cable-data chart options view by keeping one CableViewOptionsSettings instance
 * (_settings) that the view draws from and that is published to other modules whenever an option
 * changes. Selecting exactly one cable subscribes to its calibration-point changes, and each later
 * change re-runs ShowItem with the changed entry. ShowItem fills the zoom ranges in a fixed order:
 * placeholder values for a newly shown cable, then widening to include a changed point, then a
 * snapshot into the _default* fields. SetDefaultSettings later restores that snapshot. The
 * remaining internal setters are called by the view, and most of them end by firing
 * OnCableDataViewOptionsChanged.
 */
using System;
using System.Text;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.EventBroker;
using DevComponents.AdvTree;

using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Configuration.Views;

namespace Jalvanor.SRM3006.Configuration
{
    public class CableDataViewOptionsViewPresenter : Presenter<ICableDataViewOptionsView>
    {
        /// <summary>
        /// Single settings object shared with the view through View.ShowItem and published with
        /// every options-changed event.
        /// </summary>
        private CableViewOptionsSettings 						_settings;
        /// <summary>
        /// Cable whose calibration-point events are currently subscribed; it is compared by
        /// reference to detect a newly shown cable.
        /// </summary>
        private ICable 											_shownCable = null;
        /// <summary>
        /// The _default* fields hold the snapshot taken by SetResetValues and are written back by
        /// SetDefaultSettings.
        /// </summary>
        private string											_defaultSelectedUnit = null;
	    private double 				                            _defaultVertValueMin;
	    private double				                            _defaultVertValueMax;
	    private double				                            _defaultFreqValMin;
	    private ICombinedSIUnit 	                            _defaultFreqUnitMin;
	    private double				                            _defaultFreqValMax;
	    private ICombinedSIUnit 	                            _defaultFreqUnitMax;

        public CableDataViewOptionsViewPresenter()
        {
            _settings = new CableViewOptionsSettings();
        }

        /// <summary>
        /// Close this view
        /// </summary>
        public void OnCloseView()
        {
            CloseView();
        }

        [EventSubscription("OnCableSelectionChanged")]
        public void OnItemSelectionChanged(object sender, BaseViews.CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
        	// Unsubscribes from the previous cable first, so its calibration-point changes no
        	// longer redraw this view.
        	DeRegisterItemEvents(_shownCable);
        	
            // Anything other than exactly one selected item clears the view; for example,
            // selecting two cables shows nothing.
            if (e.Items.Count > 1 || e.Items.Count <= 0)
            {
                ShowItem(null);
                return;
            }

            ICable cable = e.Items[0] as ICable;

            // A selected item that is not a cable leaves _shownCable as it was, although its
            // events were already unsubscribed above.
            if (cable == null) { return; }
            
            RegisterItemEvents(cable);
            
            if (cable.CalibrationPoints.Count > 0)
            {
                // The selected unit follows the first calibration point; a cable without points
                // falls back to decibels.
                _settings.SelectedUnit = cable.CalibrationPoints[0].CalUnit.ToString();
            }
            else
            {
                _settings.SelectedUnit = UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel).ToString();
            }
            
            ShowItem(cable);
        }
        
        private void ShowItem(ICable item, ICableCalibrationPointEntry changedEntry)
        {
        	// True only when a different cable reference is shown, including a switch to or from
        	// null.
        	bool somethingChanged = !(_shownCable == item);
        	
        	_shownCable = item;
        	
        	if (_shownCable != null)
        	{
        		// A newly shown cable starts from the placeholder ranges, which
        		// SetGraphicalZoomValues then keeps or widens.
        		if (somethingChanged)
        		{
        			SetDummySettings();
        		}
        		
        		SetGraphicalZoomValues(item, changedEntry);
        		
        		// Snapshots the resulting ranges so that a later SetDefaultSettings returns to
        		// them.
        		SetResetValues();
        	}
        	
        	// Called even for null, so the view is cleared with the current settings.
        	View.ShowItem(item, _settings);
        }
        
        private void ShowItem(ICable item)
        {
        	ShowItem(item, null);
        }
        
        private void RegisterItemEvents(ICable cable)
        {
        	if (cable == null)
        	{
        		return;
        	}
        	
        	cable.CalibrationPoints.OnItemChanged += CalibrationPoints_OnItemChanged;
        }
        
        private void DeRegisterItemEvents(ICable cable)
        {        	
        	if (cable == null)
        	{
        		return;
        	}
        	
        	cable.CalibrationPoints.OnItemChanged -= CalibrationPoints_OnItemChanged;
        }

        /// <summary>
        /// Redraws the same cable and passes the changed point so that the zoom range can grow to
        /// include it; a non-point item arrives as null and only redraws.
        /// </summary>
        private void CalibrationPoints_OnItemChanged(object obj, ItemEventArgs args)
        {
        	ICableCalibrationPointEntry entry = args.Item as ICableCalibrationPointEntry;
        	ShowItem(_shownCable, entry);
        }

		[EventSubscription("OnShowCable")]
		public void OnShowCable(object sender, EventArgs e)
		{
			// Aligns the string unit with the unit object that the settings currently hold before
			// the view is activated.
			_settings.SelectedUnit = _settings.SelectedUnitCableAttenuationFactor.ToString();
			
			View.ActivateMe();
		}
		
		private void OnViewOptionsChanged()
		{
			EventTopic eventTopic = WorkItem.EventTopics["OnCableDataViewOptionsChanged"];

            // Publishes _settings globally, so subscribers outside this WorkItem also receive the
            // new options.
            eventTopic.Fire(this, new Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<CableViewOptionsSettings>(_settings), WorkItem, PublicationScope.Global);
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
			// Line colour and width are reset to fixed values because SetResetValues does not
			// snapshot them; every other field comes from the snapshot.
			_settings.LineColor1Argb	= System.Drawing.Color.Red.ToArgb();
			_settings.LineWidth1     	= (byte)1;

			_settings.SelectedUnit = _defaultSelectedUnit;
			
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
		/// Returns false only for a null cable. A cable without calibration points gets the
		/// placeholder ranges, and otherwise the current ranges are kept and widened only when a
		/// changed entry is given.
		/// </summary>
		internal bool SetGraphicalZoomValues(ICable item, ICableCalibrationPointEntry changedEntry)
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
			
			// The attenuation unit always follows the first calibration point, even when the
			// ranges stay unchanged.
			_settings.CableAttenuationUnit = item.CalibrationPoints[0].CalUnit;
			
			double minCalVal; double maxCalVal;
			IUnitCableAttenuationFactor minCalUnit; IUnitCableAttenuationFactor maxCalUnit;
			double minFreqVal; double maxFreqVal;
			ICombinedSIUnit minFreqUnit; ICombinedSIUnit maxFreqUnit;
			
			GetActualSettingValues(out minCalVal, out minCalUnit, out maxCalVal, out maxCalUnit, 
			                       out minFreqVal, out minFreqUnit, out maxFreqVal, out maxFreqUnit);

			if (changedEntry != null)
			{
				ModifySettingValuesIfChangedOutsideRange(changedEntry, ref minCalVal, minCalUnit, ref maxCalVal, maxCalUnit, 
				                                         ref minFreqVal, ref minFreqUnit, ref maxFreqVal, ref maxFreqUnit);
			}
			
			SetNewSettingValues(minCalVal, maxCalVal, minFreqVal, minFreqUnit, maxFreqVal, maxFreqUnit);
			
			return true;
		}
		
		/// <summary>
		/// Only widens the ranges and never narrows them. Frequencies are compared in kHz, and a
		/// new bound is stored in kHz. For example, with a range of 9 kHz to 6 MHz, a point at 10
		/// MHz gives 10000 &gt; 6000, so the maximum becomes 10000 kHz while the minimum stays
		/// unchanged. Calibration values are converted into the selected attenuation unit before
		/// comparison.
		/// </summary>
		private void ModifySettingValuesIfChangedOutsideRange(ICableCalibrationPointEntry entry, 
		                                                      ref double minCalVal, IUnitCableAttenuationFactor minCalUnit, 
		                                                      ref double maxCalVal, IUnitCableAttenuationFactor maxCalUnit, 
		                                                      ref double minFreqVal, ref ICombinedSIUnit minFreqUnit, 
		                                                      ref double maxFreqVal, ref ICombinedSIUnit maxFreqUnit)
		{
		    if (entry == null)
		    {
		        return;
		    }
		    
		    ICombinedSIUnit freqKHzUnit = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
		    
		    double kHzFreqVal = SrmUnitConverter.Convert(entry.Frequency, entry.FrequencyUnit, freqKHzUnit);
		    double minFreqTempVal = SrmUnitConverter.Convert(minFreqVal, minFreqUnit, freqKHzUnit);
		    
		    if (kHzFreqVal < minFreqTempVal)
		    {
		        minFreqVal = kHzFreqVal;
		        minFreqUnit = freqKHzUnit;
		    }
		    
		    double MaxFreqTempVal = SrmUnitConverter.Convert(maxFreqVal, maxFreqUnit, freqKHzUnit);
		    
		    if (kHzFreqVal > MaxFreqTempVal)
		    {
		        maxFreqVal = kHzFreqVal;
		        maxFreqUnit = freqKHzUnit;
		    }
		    
		    double minCalTempVal = SrmUnitConverter.Convert((double)entry.CalValue, entry.CalUnit, minCalUnit);
		          
		    if (minCalTempVal < minCalVal)
		    {
		        minCalVal = minCalTempVal;
		    }
		    
		    double maxCalTempVal = SrmUnitConverter.Convert((double)entry.CalValue, entry.CalUnit, maxCalUnit);
		          
		    if (maxCalTempVal > maxCalVal)
		    {
		        maxCalVal = maxCalTempVal;
		    }
		}	
		      
		private void GetActualSettingValues(out double minCalVal, out IUnitCableAttenuationFactor minCalUnit, 
		                                    out double maxCalVal, out IUnitCableAttenuationFactor maxCalUnit,
		                                    out double minFreqVal, out ICombinedSIUnit minFreqUnit, 
		                                    out double maxFreqVal, out ICombinedSIUnit maxFreqUnit)
		{
            minCalVal = _settings.VerticalValMin;
            // Both vertical bounds use the same selected attenuation-factor unit.
            minCalUnit = _settings.SelectedUnitCableAttenuationFactor;
            
            maxCalVal = _settings.VerticalValMax;
            maxCalUnit = _settings.SelectedUnitCableAttenuationFactor;
            
            minFreqVal = _settings.FreqValMin;
            minFreqUnit = _settings.FreqMinUnit;
            maxFreqVal = _settings.FreqValMax;
            maxFreqUnit = _settings.FreqMaxUnit;		
		}

		private void SetNewSettingValues(double minCalVal, double maxCalVal, 
		                                 double minFreqVal, ICombinedSIUnit minFreqUnit, 
		                                 double maxFreqVal, ICombinedSIUnit maxFreqUnit)
		{		
            _settings.VerticalValMin = minCalVal;
            _settings.VerticalValMax = maxCalVal;
            
            _settings.FreqValMin = minFreqVal;
            _settings.FreqMinUnit = minFreqUnit;
            _settings.FreqValMax = maxFreqVal;
            _settings.FreqMaxUnit = maxFreqUnit;
		}
		
		private void SetDummySettings()
		{		
            // Placeholder range: 0 to 10 dB vertically and 9 kHz to 6 MHz in frequency.
            _settings.VerticalValMin 				= 0.0;
            _settings.VerticalValMax 				= 10.0;
            _settings.CableAttenuationUnit			= UnitFlyweightFactory.Instance.GetCableAttenuationUnit(CableFactorUnitKeys.Dezibel);
            _settings.FreqValMin					= 9.0;
            _settings.FreqMinUnit					= UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
            _settings.FreqValMax 					= 6.0;
            _settings.FreqMaxUnit					= UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
		}
		
		internal void SetSelectedUnit(string unit)
		{
			// A null unit is ignored, and no options-changed event is fired here in either case.
			if (unit == null)
			{
				return;
			}

			_settings.SelectedUnit = unit;
		}
		
		internal void GraphicalZoomUnitChanged(ICable actualItem)
		{	
			// Publishes nothing while no cable is given.
			if (actualItem == null)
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
        
        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<System.Type> e)
        {
            Type newType = e.Data;
            // Any active category other than the cable view releases the minimum size constraint.
            if (newType != typeof(CableView))
            {
            	View.DisableMinimumSize();
            }
        }

        /// <summary>
        /// Runs on the UI thread because it updates control texts.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<String> e)
        {
            View.LocalizeView();
        }

        internal void EnableCopyToClipboardButton(bool p)
        {
            // Forwards the flag on a global topic for whichever view owns the copy-to-clipboard
            // button.
            WorkItem.EventTopics["EnableCopyToClipboardButton"].Fire(this, new Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<bool>(p), WorkItem, PublicationScope.Global);
        }
    }
}
