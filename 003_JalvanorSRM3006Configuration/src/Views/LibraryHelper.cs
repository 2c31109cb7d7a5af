/*
 * Keeps the library edit toolbar in step with an AdvTree of library items on behalf of a
 * CategoryBaseListViewPresenter. Register hooks node selection and focus entry on the tree, and
 * both handlers run MaintainToolbar and then FireSelectionChange; DeRegister removes the same
 * handlers. FireSelectionChange reports the selected Tags to the presenter and then adjusts the
 * buttons. The button methods publish named bool topics through the presenter's WorkItem in global
 * scope, so any subscriber can enable or disable its control. While the presenter is inactive,
 * only the selection report and the single-item check still publish.
 */
using System;
using System.Collections.Generic;
using DevComponents.AdvTree;

using Microsoft.Practices.CompositeUI.EventBroker;

using Jalvanor.SRM3006.Infrastructure.Interface;

using Jalvanor.SRM3006.Configuration.ViewHelper;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.Configuration.Views
{

    public class LibraryHelper
    {
        /// <summary>
        /// Tree whose selected nodes' Tags are the library items reported to the presenter.
        /// </summary>
        private readonly AdvTree _values;
        private readonly CategoryBaseListViewPresenter _presenter;

        public LibraryHelper(CategoryBaseListViewPresenter presenter, AdvTree values)
        {
            _presenter = presenter;
            _values = values;
        }

        public void Register()
        {
            _values.AfterNodeSelect += new AdvTreeNodeEventHandler(_values_AfterNodeSelect);
            _values.Enter += new EventHandler(_values_Enter);
        }

        void _values_AfterNodeSelect(object sender, AdvTreeNodeEventArgs e)
        {
            MaintainToolbar();
            FireSelectionChange();
        }


        public void DeRegister()
        {
            // A fresh delegate still removes the earlier one, because delegates compare equal by
            // target and method.
            _values.AfterNodeSelect -= new AdvTreeNodeEventHandler(_values_AfterNodeSelect);
            _values.Enter -= new EventHandler(_values_Enter);
        }


        void _values_Enter(object sender, EventArgs e)
        {
            MaintainToolbar();
            FireSelectionChange();
        }

        /// <summary>
        /// Fires the selection change.
        /// </summary>
        public void FireSelectionChange()
        {
            // Null Tags are skipped, but a Tag that does not implement IItemLongNameBase enters
            // the list as null through the as cast.
            List<IItemLongNameBase> itemList = new List<IItemLongNameBase>();
            foreach (Node node in this._values.SelectedNodes)
            {
                if (node.Tag != null)
                    itemList.Add(node.Tag as IItemLongNameBase);
            }

            _presenter.SelectedItemsChanged(itemList);

            // check for false items 
            if (itemList.Count == 1)
            {
                // JalvanorAntenna or JalvanorCable is always invalid
                if (itemList[0].GetType() == typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.JalvanorAntenna)
                    || (itemList[0].GetType() == typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.JalvanorCable))
                    || (itemList[0].GetType() == typeof(Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.JalvanorAutoHandle))
                    || ((Jalvanor.SRM3006.ObjectModel.Common.ItemLongNameBase)itemList[0]).IsDataValid == false)
                {
                    // Returning here keeps the empty-tree handling below from republishing button
                    // states for this selection.
                    DisableButtonsForJalvanorAntennaCable();
                    return;
                }
                
            }

            // With an active presenter and an empty tree, the presenter's own disable step runs
            // first. EnableLibraryEditButtons then restores paste and, for non-setup presenters,
            // add. Delete, copy and cut stay off because the tree has no nodes.
            if (_presenter.IsActive && _values.Nodes.Count <= 0)
            {
                _presenter.DisableLibraryEditButtons();
                EnableLibraryEditButtons();
            }
        }

        /// <summary>
        /// Disables the buttons for jalvanor antenna or cable.
        /// </summary>
        private void DisableButtonsForJalvanorAntennaCable()
        {
            // Publishes delete and add as enabled and copy and cut as disabled, so such an item
            // can be removed or a new one added, but it cannot be copied or cut.
            EventTopic eventTopic = null;

            eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditDeleteButton"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), this._presenter.WorkItem, PublicationScope.Global);

            eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditCopyButton"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(false), this._presenter.WorkItem, PublicationScope.Global);

            eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditCutButton"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(false), this._presenter.WorkItem, PublicationScope.Global);

            eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditAddButton"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), this._presenter.WorkItem, PublicationScope.Global);
        }

        public void MaintainToolbar()
        {
            // An inactive presenter leaves the toolbar untouched, so only the active category
            // drives the shared buttons.
            if (_presenter.IsActive)
            {
                DisableCategoryEditButtons();
                EnableLibraryEditButtons();
            }
        }

        private void EnableLibraryEditButtons()
        {
            EventTopic eventTopic = null;

            eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditPastButton"];
            // Paste follows whether the presenter reports copy content available for its view.
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(_presenter.IsCopyContentAvailable(_presenter.View)), _presenter.WorkItem, PublicationScope.Global);

            // Delete, copy and cut depend on the tree having any nodes, not on a selection; with
            // an empty tree they are not republished here.
            if (_values.Nodes.Count > 0)
            {
                eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditDeleteButton"];
                eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), this._presenter.WorkItem, PublicationScope.Global);

                eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditCopyButton"];
                eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), this._presenter.WorkItem, PublicationScope.Global);

                eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditCutButton"];
                eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), this._presenter.WorkItem, PublicationScope.Global);

            }

            // These are exact type checks: a SetupListViewPresenter publishes neither the add
            // topic nor the create-user-standard topics, and subclasses match neither type.
            if (_presenter.GetType() != typeof(SetupListViewPresenter))
            {
                if (_presenter.GetType() == typeof(StandardListViewPresenter))
                {
                    eventTopic = _presenter.WorkItem.EventTopics["ShowCreateUserStandardBasedOnStandardButton"];
                    eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), this._presenter.WorkItem, PublicationScope.Global);

                    eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryCreateUserStandardButton"];
                    eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), this._presenter.WorkItem, PublicationScope.Global);
                }
                else
                {
                    // Presenters other than the standard one hide the button for creating a user
                    // standard based on a standard.
                    eventTopic = _presenter.WorkItem.EventTopics["ShowCreateUserStandardBasedOnStandardButton"];
                    eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(false), this._presenter.WorkItem, PublicationScope.Global);
                }
                eventTopic = _presenter.WorkItem.EventTopics["EnableLibraryEditAddButton"];
                eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(true), this._presenter.WorkItem, PublicationScope.Global);
            }
        }

        private void DisableCategoryEditButtons()
        {
            // Turns category editing off while a library list drives the toolbar;
            // SetupViewPresenter turns the same topic back on when its view becomes active.
            EventTopic eventTopic = _presenter.WorkItem.EventTopics["EnableCategoryEdit"];
            eventTopic.Fire(this, new Infrastructure.Interface.EventArgs<bool>(false), _presenter.WorkItem, PublicationScope.Global);
        }
    }
}
