/*
 * Shows the one selected standard in the graph view with the last StandardViewOptionsSettings
 * received, and redraws whenever that standard raises OnItemChanged. The settings field stays null
 * until the first options event, so any earlier show passes null settings to the view.
 */
using System;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Jalvanor.SRM3006.Configuration.BaseViews;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Alritra.Logging;
using Jalvanor.SRM3006.Configuration.Constants;
using Jalvanor.SRM3006.Configuration.Properties;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.Configuration
{
    public class StandardGraphViewPresenter : Presenter<IStandardGraphView>
    {
        private IStandard actualItem;
        private StandardViewOptionsSettings settings;

        public StandardGraphViewPresenter()
        {
        }

        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        public void OnCloseView()
        {
            CloseView();
        }

        #region Item-Selection Changed handling

        /// <summary>
        /// Zero or several selected items clear the view and detach from the held standard. For a
        /// single item, the handler is moved only when the item differs; a non-IStandard item casts
        /// to null, so the old standard is detached and the view is shown null.
        /// </summary>
        [EventSubscription(EventTopicNames.OnStandardSelectionChanged)]
        public void OnItemSelectionChanged(Object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            var oldItem = actualItem;

            if ((e.Items.Count > 1) || (e.Items.Count <= 0))
            {
                View.ShowItem(null, null);

                if (actualItem != null)
                {
                    DeRegisterItem(actualItem);
                }

                actualItem = null;
                return;
            }

            actualItem = e.Items[0] as IStandard;
            if (oldItem != actualItem)
            {
                DeRegisterItem(oldItem);
                RegisterItem(actualItem);
            }

            View.ShowItem(actualItem, settings);
        } 

        #endregion

        /// <summary>
        /// Stores the published settings and redraws the current item, which may be null.
        /// </summary>
        [EventSubscription(EventTopicNames.OnStandardeDataViewOptionsChanged)]
        public void OnViewOptionsChanged(Object sender, Infrastructure.Interface.EventArgs<StandardViewOptionsSettings> e)
        {
            settings = e.Data;
            View.ShowItem(actualItem, settings);
        }

        [EventSubscription(EventTopicNames.OnShowStandard)]
        public void OnShowStandard(Object sender, EventArgs e)
        {
            View.ActivateMe();
        }

        private void RegisterItem(IStandard item)
        {
            if (item == null)
            {
                return;
            }

            item.OnItemChanged += actualItem_OnItemChanged;
        }

        private void DeRegisterItem(IStandard item)
        {
            if (item == null)
            {
                return;
            }

            item.OnItemChanged -= actualItem_OnItemChanged;
        }

        /// <summary>
        /// Redraws with the stored settings on any change to the attached standard.
        /// </summary>
        void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {
            View.ShowItem(actualItem, settings);
        }

        #region Localization

        [EventSubscription(EventTopicNames.OnLanguageChanged, ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(Object sender, Infrastructure.Interface.EventArgs<String> e)
        {
            View.LocalizeView();
        }

        #endregion


    }
}
