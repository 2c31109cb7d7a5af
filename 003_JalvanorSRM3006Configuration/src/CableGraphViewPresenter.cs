using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Configuration.BaseViews;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter handling the cable line/bar chart.
    /// </summary>
    public class CableGraphViewPresenter : Jalvanor.SRM3006.Infrastructure.Interface.Presenter<Jalvanor.SRM3006.Configuration.ICableGraphView>
    {
        /// <summary>
        /// Holds the cable currently shown; it is null when zero or several cables are selected.
        /// </summary>
        private ICable actualItem = null;
        /// <summary>
        /// Null until the first options event, so ShowItem may receive null settings.
        /// </summary>
        private CableViewOptionsSettings settings;

        /// <summary>
        /// Initializes a new instance of CableGraphViewPresenter.
        /// </summary>
        public CableGraphViewPresenter()
            : base()
        {

        }

        /// <summary>
        /// Called after the view is initialized.
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
        }


        /// <summary>
        /// Close this view.
        /// </summary>
        public void OnCloseView() 
        {
            this.CloseView();
        }

        /// <summary>
        /// Called if an item was selected in cable item list.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnCableSelectionChanged")]
        public void OnItemSelectionChanged(Object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // The previous cable is kept so its change handler can be removed when the selection
            // moves.
            var tmp = actualItem;
            // Only a single selection is drawn; empty and multiple selections clear the chart.
            if (e.Items.Count > 1 || e.Items.Count <= 0)
            {
                this.View.ShowItem(null, null);
                DeRegisterItem(tmp);
                actualItem = null;
                return;
            }

            // Becomes null if the selected item is not an ICable.
            actualItem = e.Items[0] as ICable;

            // Handlers change only when the cable changes, so reselecting the same cable does not
            // subscribe twice.
            if (tmp != actualItem)
            {
                DeRegisterItem(tmp);
                RegisterItem(actualItem);
            }

            View.ShowItem(actualItem, settings);
        }

        /// <summary>
        /// Called if the view options (independant of selected item data (xdata
        /// and ydata)) changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnCableDataViewOptionsChanged")]
        public void OnViewOptionsChanged(object sender, EventArgs<CableViewOptionsSettings> e)
        {
            // New options are redrawn at once with the current cable, which may be null.
            this.settings = e.Data;
            View.ShowItem(actualItem, settings);
        }

        /// <summary>
        /// Called to show this view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnShowCable")]
        public void OnShowCable(object sender, EventArgs e)
        {
            this.View.ActivateMe();
        }

        /// <summary>
        /// Handles changes of the actually selected cable item.
        /// </summary>
        /// <param name="item"></param>
        void RegisterItem(ICable item)
        {
            if (item == null)
                return;

            // Redraws the chart whenever the selected cable's data changes.
            item.OnItemChanged += new Jalvanor.SRM3006.ObjectModel.Common.Interfaces.ItemChangedEventHandler(actualItem_OnItemChanged);
        }

        /// <summary>
        /// See RegisterItem.
        /// </summary>
        /// <param name="item"></param>
        void DeRegisterItem(ICable item)
        {
            if (item == null)
                return;

            item.OnItemChanged -= new Jalvanor.SRM3006.ObjectModel.Common.Interfaces.ItemChangedEventHandler(actualItem_OnItemChanged);
        }

        /// <summary>
        /// See RegisterItem.
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="args"></param>
        void actualItem_OnItemChanged(object obj, ObjectModel.Common.ItemEventArgs args)
        {
            // Draws the field actualItem, not the sender, so the chart always shows the current
            // selection.
            View.ShowItem(actualItem, settings);
        }

        /// <summary>
        /// Called to change active language.
        /// </summary>
        /// <param name="sender">Configuration</param>
        /// <param name="e"></param>
        [EventSubscription("OnLanguageChanged", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {
            View.LocalizeView();
        }
    }
}
