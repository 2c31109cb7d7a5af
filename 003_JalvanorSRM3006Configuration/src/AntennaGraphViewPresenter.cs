/*
 * Shows the selected antenna in the antenna graph view and redraws it when the selection, the view
 * options or the antenna itself change. Selection, show, option and language changes arrive as
 * event-broker subscriptions. Every redraw request goes through one EventFilter, and only its
 * FilteredEventRaised handler calls View.ShowItem. The presenter subscribes to OnItemChanged of at
 * most one antenna at a time, and keeps that antenna and the latest options in two fields that the
 * handlers share.
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Configuration.Views.AntennaGraphView;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
	public class AntennaGraphViewPresenter : Presenter<IAntennaGraphView>
	{
		private IAntenna _actualItem = null;
		private AntennaViewOptionsSettings _settings = null;
		/// <summary>
		/// Created with the argument 50 and wired in the constructor; its FilteredEventRaised is
		/// the only place that reaches View.ShowItem.
		/// </summary>
		private readonly EventFilter<AntennaGraphShowItemEventArgs> _eventFilterShowItem;

		public AntennaGraphViewPresenter()
		{
			_eventFilterShowItem = new EventFilter<AntennaGraphShowItemEventArgs>(50);
			_eventFilterShowItem.FilteredEventRaised += _eventFilterShowItem_FilteredEventRaised;
		}

		private void _eventFilterShowItem_FilteredEventRaised(object sender, AntennaGraphShowItemEventArgs e)
		{
			View.ShowItem(e.ActualAntenna, e.Settings);
		}

		private void ShowItem(IAntenna item, AntennaViewOptionsSettings settings)
		{
			// Redraws are not sent to the view here; each request is handed to the filter as event
			// args that carry the antenna and the options.
			_eventFilterShowItem.HandleOriginalEvent(this, new AntennaGraphShowItemEventArgs(item, settings));
		}

		public override void OnViewReady()
		{
			base.OnViewReady();
		}

		public void OnCloseView()
		{
			CloseView();
		}

		[EventSubscription("OnAntennaSelectionChanged")]
		public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
		{
			IAntenna oldItem = _actualItem;

			// Zero or several selected items clear the graph. Null is passed instead of the stored
			// options, and the old antenna is unsubscribed so its later changes no longer redraw.
			if (e.Items.Count <= 0 || e.Items.Count > 1)
			{
				ShowItem(null, null);
				DeRegisterItem(oldItem);
				_actualItem = null;
				return;
			}
			// A single item that is not an IAntenna becomes null here, and RegisterItem and
			// DeRegisterItem ignore null.
			_actualItem = e.Items[0] as IAntenna;

			// Subscribing only when the antenna really changes stops a reselected antenna from
			// getting a second OnItemChanged handler, which would make each change redraw twice.
			if (oldItem != _actualItem)
			{
				DeRegisterItem(oldItem);
				RegisterItem(_actualItem);
			}
			ShowItem(_actualItem, _settings);
		}

		[EventSubscription("OnShowAntenna")]
		public void OnShowAntenna(object sender, EventArgs e)
		{
			View.ActivateMe();
		}

		[EventSubscription("OnAntennaDataViewOptionsChanged")]
		public void OnViewOptionsChanged(object sender, EventArgs<AntennaViewOptionsSettings> e)
		{
			// The stored options are reused by every later redraw, including those triggered by
			// selection and item changes.
			_settings = e.Data;
			ShowItem(_actualItem, _settings);
		}

		private void RegisterItem(IAntenna item)
		{
			if (item == null)
			{
				return;
			}
			((IItemBase)item).OnItemChanged += actualItem_OnItemChanged;
		}

		private void DeRegisterItem(IAntenna item)
		{
			if (item == null)
			{
				return;
			}
			((IItemBase)item).OnItemChanged -= actualItem_OnItemChanged;
		}

		private void actualItem_OnItemChanged(object obj, ItemEventArgs args)
		{
			ShowItem(_actualItem, _settings);
		}

		[EventSubscription("OnLanguageChanged", ThreadOption = ThreadOption.UserInterface)]
		public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
		{
			View.LocalizeView();
		}
	}
}
