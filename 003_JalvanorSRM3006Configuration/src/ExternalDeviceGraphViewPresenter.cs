using System;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.ObjectModel;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Presenter for ExternalDevice items 
    /// </summary>
    public class ExternalDeviceGraphViewPresenter : Presenter<IExternalDeviceGraphView>
    {
        #region Fields (2)

        /// <summary>
        /// The single item currently shown. Its OnItemChanged is the only item subscription this
        /// presenter holds.
        /// </summary>
        private IExternalDevice actualItem;
        /// <summary>
        /// Stays null until the first options-changed event, and is passed to the view as it is.
        /// </summary>
        private ExternalDeviceViewOptionsSettings settings;
                
        #endregion Fields

        #region Methods (9)

        /// <summary>
        /// Event, if View starts the Work
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        /// <summary>
        /// Event, die ausgelöst wird, wenn in der Liste ein neuen Element ausgewählt wird
        /// </summary>
        [EventSubscription("OnExternalDeviceSelectionChanged")]
        public void OnItemSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            IExternalDevice oldItem = actualItem;
            // Only a single selection is drawn. No selection, or several, clears the view and the
            // current item.
            if (e.Items.Count > 1 || e.Items.Count <= 0) {
                DeRegisterItem(oldItem);
                View.ShowItem(null, null);
                actualItem = null;
                return;
            }
            actualItem = e.Items[0] as IExternalDevice;
            // Reselecting the same item keeps its one handler. A different item swaps handlers,
            // detaching the old item first.
            if (oldItem != actualItem)
            {
                DeRegisterItem(oldItem);
                RegisterItem(actualItem);
            }            
            View.ShowItem(actualItem, settings);
        }

        /// <summary>
        /// Event, die ausgelöst wird, wenn die Ansicht ausgebent oder zurückgeholt werden soll
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnExternalDeviceDataViewOptionsChanged")]
        public void OnViewOptionsChanged(object sender, EventArgs<ExternalDeviceViewOptionsSettings> e)
        {
            // Redraws with the new options. actualItem may be null here.
            settings = e.Data;
            View.ShowItem(actualItem, settings);
        }

        /// <summary>
        /// Event which notifies that a setup item selection  
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnShowExternalDevice")]
        public void OnShowExternalDevice(object sender, EventArgs e)
        {
            View.ActivateMe();
        }
              
        /// <summary>
        /// Closes View
        /// </summary>
        public void OnCloseView()
        {
            CloseView();
        }

        private void RegisterItem(IExternalDevice item)
        {
            // Null comes from an empty selection or a failed cast and is ignored.
            if (item == null)
                return;
            item.OnItemChanged += actualItem_OnItemChanged;
        }

        private void DeRegisterItem(IExternalDevice item)
        {
            // A null item has no handler to detach.
            if (item == null)
                return;
            item.OnItemChanged -= actualItem_OnItemChanged;
        }

        /// <summary>
        /// Any change to the shown item redraws it with the current options.
        /// </summary>
        void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {
            View.ShowItem(actualItem, settings);
        }
                                                           
              /// <summary>
        /// Event, die die Clientanwendung auslöst, wenn der Spracheinstellungsdialog wieder geschlossen wurden
        /// die Anwendung findet bereits in der neuen Sprache statt: Alle Formulare sind aktualisiert
        /// Wir aktualisieren hier unserer Ansicht
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption = ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {
            View.LocalizeView();
        }
        #endregion Methods
    }
}
