/*
 * Keeps one selected measurement routine on screen and passes edits of its setup sequences to the
 * object model. Selection events from the event broker go through eventFilterCab, whose
 * FilteredEventRaised handler calls MeasurementRoutineSelectionChanged. That method moves the
 * OnItemChanged subscription from the old routine to the new one, shows the new routine and stores
 * its library for the storage header. Change notifications from the routine go through
 * eventFilterObjectModel, and the view is then redrawn. The Change methods return false with
 * errorText taken from ITryParsePattern.GetLastError, and the category add, edit and delete
 * commands reach the view only while IsActive is set by OnActiveCategoryChanged.
 */
using System;
using System.Collections.Generic;

using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.EventBroker;

using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

using Jalvanor.SRM3006.Configuration.ViewHelper;
using Jalvanor.SRM3006.Configuration.BaseViews;

using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;

using Jalvanor.SRM3006.Configuration.LibraryBaseHelper;

using Jalvanor.SRM3006.Infrastructure.Interface;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.Configuration.Views
{
    public class MeasurementViewPresenter : Presenter<IMeasurementView>
    {
        #region private fields
        /// <summary>
        /// The routine shown in the view and the one whose OnItemChanged event this presenter
        /// subscribes to. It is null when the selection is not exactly one item, or when the
        /// selected object is not an IMeasurementRoutine.
        /// </summary>
        private IMeasurementRoutine actualItem;
        
        /// <summary>
        /// Library of the last single-item selection. It is kept when the selection is cleared, and
        /// the parameterless LocalizeStorageInformation uses it.
        /// </summary>
        private ILibraryBase _libraryBase;

        /// <summary>
        /// Broker selection events and routine change events are passed through these filters
        /// rather than handled directly; the handlers are attached in the constructor.
        /// </summary>
        private EventFilter<CategoryBaseListView.ItemSelectionChangedEventArgs> eventFilterCab;
        private EventFilter<ItemEventArgs> eventFilterObjectModel;
        #endregion


        public MeasurementViewPresenter()
        {
            eventFilterCab = new EventFilter<CategoryBaseListView.ItemSelectionChangedEventArgs>();
            eventFilterObjectModel = new EventFilter<Jalvanor.SRM3006.ObjectModel.Common.ItemEventArgs>();

            eventFilterCab.FilteredEventRaised += new EventHandler<CategoryBaseListView.ItemSelectionChangedEventArgs>(eventFilterCab_FilteredEventRaised);
            eventFilterObjectModel.FilteredEventRaised += new EventHandler<ItemEventArgs>(eventFilterObjectModel_FilteredEventRaised);
        }

        /// <summary>
        /// The event arguments are ignored, and the whole current routine is shown again.
        /// </summary>
        private void eventFilterObjectModel_FilteredEventRaised(object sender, ItemEventArgs e)
        {
            View.ShowItem(actualItem);
        }

        private void eventFilterCab_FilteredEventRaised(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            MeasurementRoutineSelectionChanged(e);
        }


        #region base overrides

        /// <summary>
        /// Fills the storage header from the remembered library, or with an empty text if no
        /// library has been selected yet.
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();

            LocalizeStorageInformation();
        }

        public void OnCloseView()
        {
            base.CloseView();
        }


        [EventSubscription("OnEndEditModeInViews")]
        public void OnEndEditModeInViews(object sender, EventArgs e)
        {
            View.EndEditMode();
        }

        #endregion

        #region EventBroker
        [EventSubscription("OnMeasurementRoutineSelectionChanged")]
        public void OnMeasurementRoutineSelectionChanged(object sender, CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // Selection handling happens only when the filter raises FilteredEventRaised, which
            // leads to MeasurementRoutineSelectionChanged.
            eventFilterCab.HandleOriginalEvent(sender, e);
        }

        private void MeasurementRoutineSelectionChanged(CategoryBaseListView.ItemSelectionChangedEventArgs e)
        {
            // The previous routine is held here so that its change handler can be removed after
            // actualItem is replaced.
            IMeasurementRoutine aItem = this.actualItem;

            // Zero or several selected items clear the view and the current routine. The old
            // routine is deregistered, and the stored library and storage text are left
            // unchanged.
            if (e.Items.Count != 1)
            {
                View.ShowItem(null);
                this.DeRegisterItem(aItem);
                this.actualItem = null;
                return;
            }

            // The as cast gives null for an object that is not a routine; RegisterItem then does
            // nothing, and ShowItem receives null.
            this.actualItem = e.Items[0] as IMeasurementRoutine;

            // Handlers are moved only when a different routine is selected. Selecting the same
            // routine again would otherwise add a second handler, and each change would redraw the
            // view twice.
            if (aItem != this.actualItem)
            {
                this.DeRegisterItem(aItem);
                this.RegisterItem(this.actualItem);
            }

            View.ShowItem(this.actualItem);

            // The storage text is built from the new selection's library before that library is
            // stored in _libraryBase.
            LocalizeStorageInformation(e.SelectedLibraryBase);

            OnSelectionLibraryOrConfiguration(e.SelectedLibraryBase);
        }

        private void LocalizeStorageInformation(ILibraryBase libraryBase)
        {
            String strStorageInfo = CategoryPresenterHelper.GetStorageInformationString(libraryBase);
            View.SetStorageInformation(strStorageInfo);
        }

        private void OnSelectionLibraryOrConfiguration(ILibraryBase libraryBase)
        {
            _libraryBase = libraryBase;
        }


        private void RegisterItem(IMeasurementRoutine item)
        {
            if (item == null)
            {
                return;
            }

            item.OnItemChanged += new ObjectModel.Common.Interfaces.ItemChangedEventHandler(this.actualItem_OnItemChanged);
        }

        private void DeRegisterItem(IMeasurementRoutine item)
        {
            if (item == null)
            {
                return;
            }

            // Removing a newly created delegate works because delegate equality compares the
            // target object and the method, not the instance.
            item.OnItemChanged -= new ObjectModel.Common.Interfaces.ItemChangedEventHandler(this.actualItem_OnItemChanged);
        }

        void actualItem_OnItemChanged(object obj, ItemEventArgs args)
        {
            eventFilterObjectModel.HandleOriginalEvent(obj, args);
        }

        /// <summary>
        /// dr starts as OK, and errorText starts empty. With no library found for the current
        /// routine, the method returns false with an empty errorText. It continues only when
        /// IsLongnameEmpty returns true; otherwise the helper's errorText is returned. dr comes
        /// from the rename helper. On failure, errorText is the library's last error, which
        /// requires the library to implement ITryParsePattern.
        /// </summary>
        internal bool ChangeLongName(string value, out string errorText, out DialogResult dr)
        {
            dr = DialogResult.OK;
            errorText = String.Empty;
            ILibraryBase libraryBase =
                CategoryPresenterHelper.GetLibraryBase<IMeasurementRoutine>(this.actualItem);
            if (libraryBase == null)
            {
                return false;
            }


            if (!CategoryPresenterHelper.IsLongnameEmpty(value, out errorText))
            {
                return false;
            }

            if (LibraryBaseRenameHelper.RenameItem(libraryBase, this.actualItem, value, out dr))
            {
                return true;
            }
            errorText = ((ITryParsePattern)libraryBase).GetLastError();
            return false;
        }

        /// <summary>
        /// There is no null check on actualItem, unlike the Change methods, so this method must
        /// only be called while a routine is selected.
        /// </summary>
        internal ISetupSequenceEntry AddNewSetupSequence()
        {
            return this.actualItem.SetupSequences.AddNew();
        }

        /// <summary>
        /// The Change methods share one pattern. CheckForNullItemToChange fills errorText and stops
        /// when no routine is selected. Otherwise the Try call decides the result, and a false
        /// result takes errorText from the setup sequences' last error.
        /// </summary>
        internal bool ChangeAutoNextStep(AutoNextSteps value, ISetupSequenceEntry entry, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(this.actualItem, out errorText))
            {
                return false;
            }


            if (this.actualItem.SetupSequences.TryChangeAutoNextStep(entry, value))
            {
                return true;
            }
            errorText = ((ITryParsePattern)(this.actualItem.SetupSequences)).GetLastError();
            return false;
        }

        internal bool ChangeSetupName(string value, ISetupSequenceEntry entry, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(this.actualItem, out errorText))
            {
                return false;
            }

            if (this.actualItem.SetupSequences.TryChangeSetupName(entry, value))
            {
                return true;
            }
            errorText = ((ITryParsePattern)(this.actualItem.SetupSequences)).GetLastError();
            return false;
        }

        /// <summary>
        /// measureTime and numberOfRuns are passed through unchanged, together with the condition,
        /// so the setup sequences validate all three together.
        /// </summary>
        internal bool ChangeStoringCondition(StoringConditions storingCondition, ISetupSequenceEntry entry, long measureTime, long numberOfRuns, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(this.actualItem, out errorText))
            {
                return false;
            }

            if (this.actualItem.SetupSequences.TryChangeStoringCondition(entry, storingCondition, measureTime, numberOfRuns))
            {
                return true;
            }
            errorText = ((ITryParsePattern)(this.actualItem.SetupSequences)).GetLastError();
            return false;
        }

        internal bool ForceStoringConditionChange(StoringConditions condition, ISetupSequenceEntry entry, long measureTime, long numberOfRuns, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(this.actualItem, out errorText))
            {
                return false;
            }

            // Like the Try variants, this method returns false when the forced change fails.
            // errorText is then filled with the last error of the setup sequences.
            if (this.actualItem.SetupSequences.ForceChangeStoringCondition(entry, condition, measureTime, numberOfRuns))
            {
                return true;
            }
            errorText = ((ITryParsePattern)(this.actualItem.SetupSequences)).GetLastError();
            return false;
        }

        internal bool ChangeInfoText(String InfoText, ISetupSequenceEntry entry, out string errorText)
        {
            if (!CategoryPresenterHelper.CheckForNullItemToChange(this.actualItem, out errorText))
            {
                return false;
            }
            if (this.actualItem.SetupSequences.TryChangeText(entry, InfoText))
            {
                return true;
            }
            errorText = ((ITryParsePattern)(this.actualItem.SetupSequences)).GetLastError();
            return false;
        }


        /// <summary>
        /// Neither move method checks actualItem or the entry here; the position change is handled
        /// entirely by the setup sequences.
        /// </summary>
        internal void MoveEntryUp(ISetupSequenceEntry entry)
        {
            this.actualItem.SetupSequences.MoveUp(entry);
        }

        internal void MoveEntryDown(ISetupSequenceEntry entry)
        {
            this.actualItem.SetupSequences.MoveDown(entry);
        }

        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<Type> e)
        {
            Type type = e.Data;
            // IsActive is true only when the announced category type equals this view's runtime
            // type, so switching to any other category deactivates this presenter.
            this.IsActive = (this.View.GetType() == type);

            if (IsActive)
            {
                OnSelectionLibraryOrConfiguration(_libraryBase);

                // Published with global scope, so subscribers outside this WorkItem also learn
                // that category editing is enabled.
                WorkItem.EventTopics["EnableCategoryEdit"].Fire(this,
                    new Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<bool>(true),
                    WorkItem, PublicationScope.Global);
            }
        }

        [EventSubscription("OnEditCategoryValue")]
        public void OnEditCategoryValue(object sender, EventArgs e)
        {
            // Inactive presenters ignore the shared command, so only the view of the active
            // category reacts; the add and delete handlers below work the same way.
            if (IsActive)
            {
                View.EditEntryPoint();
            }
        }

        [EventSubscription("OnAddCategoryValue")]
        public void OnAddCategoryValue(object sender, EventArgs e)
        {
            if (IsActive)
            {
                View.AddNewEntryPoint();
            }
        }

        [EventSubscription("OnDeleteCategoryValue")]
        public void OnDeleteCategoryValue(object sender, EventArgs e)
        {
            if (IsActive)
            {
                View.DeleteEntryPoint();
            }
        }

        #endregion

        #region LibraryHeader
        /// <summary>
        /// Called from OnViewReady, so a view opened before any selection shows an empty storage
        /// header instead of stale text.
        /// </summary>
        public void LocalizeStorageInformation()
        {
            if (_libraryBase != null)
            {
                LocalizeStorageInformation(_libraryBase);
            }
            else
            {
                View.SetStorageInformation(String.Empty);
            }
        }
        #endregion

        internal void RemoveSetupSequence(List<Object> items)
        {
            // Objects that are not IItemBase are skipped. The rest are removed in a single
            // RemoveEntries call, which receives an empty list when nothing matches.
            List<IItemBase> lowLimitSetups = new List<IItemBase>();

            IItemBase aItem = null;
            foreach (var i in items)
            {
                aItem = i as IItemBase;

                if (aItem == null)
                {
                    continue;
                }

                lowLimitSetups.Add(aItem);
            }

            this.actualItem.SetupSequences.RemoveEntries(lowLimitSetups);
        }



        /// <summary>
        /// ThreadOption.UserInterface delivers the event on the UI thread, so LocalizeView updates
        /// the view's controls from that thread.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<string> e)
        {
            View.LocalizeView();
        }
    }
}
