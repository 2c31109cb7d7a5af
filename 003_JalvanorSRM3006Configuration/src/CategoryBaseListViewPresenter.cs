/*
 * Drives one category list view (antennas, cables, setups, standards and so on) that shows the
 * items of either the open configuration or the open library, whichever SelectedLibraryBase holds.
 * Setting SelectedLibraryBase refreshes the list, and project manager events and broker events
 * then keep the shown save path and the first-item selection current. Toolbar commands arrive as
 * broker events that say which side, library or configuration, they are meant for; a presenter
 * acts only if it serves that side and its category is active. Clipboard, cut, drag-drop and
 * library/configuration copy work goes to a new LibraryBaseInterchangeManager on each call, and
 * returned items are shown marked in the view.
 */
namespace Jalvanor.SRM3006.Configuration
{
    using System;
    using System.Collections.Generic;
    using Microsoft.Practices.CompositeUI;
    using Microsoft.Practices.CompositeUI.EventBroker;
    using Microsoft.Practices.CompositeUI.Services;
    using Jalvanor.SRM3006.Configuration.Views;
    using Jalvanor.SRM3006.Configuration.Views.ConfigurationMainView;
    using Jalvanor.SRM3006.Infrastructure.Interface;
    using Jalvanor.SRM3006.Infrastructure.Interface.Services;
    using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryStandard.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryMeasurementRoutine.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.PM.Interfaces;
    using SRMInterchange;

    public class CategoryBaseListViewPresenter : Presenter<ICategoryBaseListView>
    {
        #region Declarations

        /// <summary>
        /// Filled by the composite UI container through the ProjectManger property; OnViewReady
        /// dereferences it, so injection must happen before the view is ready.
        /// </summary>
        private IProjectManagerService _projectManager;

        /// <summary>
        /// Either the configuration or the library this list shows; IsConfiguration and IsLibrary
        /// read its runtime type, so most members need it assigned first.
        /// </summary>
        private ILibraryBase _selectedLibraryBase = null;
        #endregion

        #region Properties
        
        [ServiceDependency]
        public IProjectManagerService ProjectManger
        {
            get {
                return _projectManager;
            }
            set {
                _projectManager = value;
            }
        }
        
        #endregion

        #region Methods

        /// <summary>
        /// The base version only refreshes the save path shown for the current side; derived
        /// presenters can override it, and it runs whenever SelectedLibraryBase changes to a
        /// different object.
        /// </summary>
        protected virtual void FillItemList()
        {
            if (IsConfiguration)
            {
                View.ChangeSavePath(ProjectManger.Configuration.Filename);
            }
            else if (IsLibrary)
            {
                View.ChangeSavePath(ProjectManger.Library.Filename);
            }
        }

        /// <summary>
        /// Reads the licence mode from the authentication service, which must also implement
        /// IActiveSRMSoftware; otherwise the cast throws InvalidCastException.
        /// </summary>
        internal SoftwareLicenceMode IsTs()
        {

            IAuthenticationService authenticationService = (IAuthenticationService)WorkItem.Services.Get(typeof(IAuthenticationService), true);
            IActiveSRMSoftware activeSoftware = (IActiveSRMSoftware)authenticationService;


            return activeSoftware.LicenceMode;
        }

        /// <summary>
        /// Refreshes the shown save path from the current side's file name; unlike FillItemList it
        /// is not virtual, so the language handler runs only this refresh and never a derived
        /// override.
        /// </summary>
        private void ChangeSavePath()
        {
            if (IsConfiguration)
            {
                View.ChangeSavePath(ProjectManger.Configuration.Filename);
            }
            else if (IsLibrary)
            {
                View.ChangeSavePath(ProjectManger.Library.Filename);
            }
        
        }
#endregion

        #region Public methods

        /// <summary>
        /// Subscribes to the project manager's lifecycle events once the view exists; every handler
        /// filters by IsConfiguration or IsLibrary, so a library list ignores configuration events
        /// and vice versa.
        /// </summary>
        public override void OnViewReady()
        {
            base.OnViewReady();
            View.AdjustColumn();
            _projectManager.OnNewConfiguration += new EventHandler(_projectManager_OnNewConfiguration);
            _projectManager.OnNewLibray += new EventHandler(_projectManager_OnNewLibray);
            // Both save-as events share one handler because it picks the file name from whichever
            // side this list serves.
            _projectManager.OnAfterSaveAsConfiguration += new EventHandler(_projectManager_OnAfterSaveAs);
            _projectManager.OnAfterSaveAsLibrary += new EventHandler(_projectManager_OnAfterSaveAs);
            _projectManager.OnAfterOpenConfiguration += new EventHandler(_projectManager_OnAfterOpenConfiguration);
            _projectManager.OnAfterOpenLibray += new EventHandler(_projectManager_OnAfterOpenLibray);
        }

        void _projectManager_OnAfterOpenLibray(object sender, EventArgs e)
        {
            if (IsLibrary)
            {
                View.SelectFirstItem();
            }
        }

        void _projectManager_OnAfterOpenConfiguration(object sender, EventArgs e)
        {
            if (IsConfiguration)
            {
                View.SelectFirstItem();
            }
        }

        /// <summary>
        /// Runs for either save-as event: a configuration list shows Configuration.Filename and a
        /// library list shows Library.Filename, so each list shows its own side's path even when
        /// only the other side was saved.
        /// </summary>
        void _projectManager_OnAfterSaveAs(object sender, EventArgs e)
        {
            if (IsConfiguration)
            {
                View.ChangeSavePath(ProjectManger.Configuration.Filename);
            }
            else if (IsLibrary)
            {
                View.ChangeSavePath(ProjectManger.Library.Filename);
            }
        }

        void _projectManager_OnNewConfiguration(object sender, EventArgs e)
        {
            if (IsConfiguration)
            {
                View.SelectFirstItem();
            }
        }
        void _projectManager_OnNewLibray(object sender, EventArgs e)
        {
            if (IsLibrary)
            {
                View.SelectFirstItem();
            }
        }

        public void OnCloseView()
        {
            CloseView();
        }

        #endregion
        
        #region Internal Methods

        /// <summary>
        /// Hook for derived presenters; the base does nothing with the selection.
        /// </summary>
        internal virtual void SelectedItemsChanged(List<IItemLongNameBase> selectedItems)
        {
        }

        public ILibraryBase SelectedLibraryBase
        {
            get { return _selectedLibraryBase; }
            set {
                // Assigning the same reference again returns early, so FillItemList runs only on a
                // real change.
                if (_selectedLibraryBase == value)
                    return;
                _selectedLibraryBase = value;
                FillItemList();
            }
        }

        /// <summary>
        /// Tells whether the clipboard holds content this view's category accepts. Only the first
        /// clipboard item's type is checked: a clipboard whose first item is an IAntenna gives true
        /// for an AntennaListView and false for a CableListView, whatever items follow. A missing
        /// clipboard object or an empty item list gives false.
        /// </summary>
        public bool IsCopyContentAvailable(ICategoryBaseListView view)
        {
            DDLibraryBaseInterchangeFormat data = LibraryBaseInterchangeManager.GetClipboardObject();
            if (data == null)
                return false;

            if (data.Items.Count == 0)
                return false;


            IAntenna ant = data.Items[0] as IAntenna;
            ICable cab = data.Items[0] as ICable;
            ISetup set = data.Items[0] as ISetup;
            IStandard std = data.Items[0] as IStandard;
            IServiceTable srvcTable = data.Items[0] as IServiceTable;
            IMeasurementRoutine MR = data.Items[0] as IMeasurementRoutine;

            // is antenna in clipboard??????
            if ((ant != null) && (view is AntennaListView))
                return true;

            // is cable in clipboard??????
            if ((cab != null) && (view is CableListView))
                return true;

            // is external device in clipboard??????
            IExternalDevice device = data.Items[0] as IExternalDevice;
            if ((device != null) && (view is ExternalDeviceListView))
                return true;

            // is setup in clipboard??????
            if ((set != null) && (view is SetupListView))
                return true;

            // is standard in clipboard??????
            if ((std != null) && (view is StandardListView))
                return true;

            // is srvc Table in clipboard??????
            if ((srvcTable != null) && (view is ServiceListView))
                return true;

            //is Measurement Routine in Clipboard??????
            if ((MR != null) && (view is MeasurementListView))
                return true;

            return false;
        }
        protected void ActivateMe()
        {
            View.ActivateMe();
        }

        public virtual void AddNewItem()
        {
        }

        /// <summary>
        /// Passes back the interchange manager's answer for deleting the items from
        /// SelectedLibraryBase.
        /// </summary>
        internal bool DeleteItems(List<IItemBase> draggedItems)
        {
            LibraryBaseInterchangeManager mgr = new LibraryBaseInterchangeManager();
            if (!mgr.DeleteItems(SelectedLibraryBase, draggedItems))
            {
                return false;
            }
            // if we reach this code purely everything was allright
            return true;
        }

        /// <summary>
        /// Inserts the dragged data into SelectedLibraryBase and marks the items the manager
        /// reports as dropped, so the user sees what arrived.
        /// </summary>
        internal void PerformDrop(DDLibraryBaseInterchangeFormat data)
        {
            LibraryBaseInterchangeManager mgr = new LibraryBaseInterchangeManager();
            List<IItemBase> droppedItems = mgr.PerformDragDrop(data, SelectedLibraryBase);
            View.ShowItemsAsMarked(droppedItems);
        }

        internal bool CutItems(List<IItemBase> items)
        {
            LibraryBaseInterchangeManager mgr = new LibraryBaseInterchangeManager();
            if (!mgr.PerformCut(SelectedLibraryBase, items))
            {
                return false;
            }
            // if we reach this code purely everything was allright
            return true;
        }

        internal void CopyItems(List<IItemBase> items)
        {
             LibraryBaseInterchangeManager mgr = new LibraryBaseInterchangeManager();
             mgr.PerformCopy(SelectedLibraryBase, items);
        }

        /// <summary>
        /// The source is SelectedLibraryBase; the destination is the project manager's library here
        /// and its configuration in CopyItemsToConfiguration.
        /// </summary>
        public void CopyItemsToLib(List<IItemBase> items) {
            CopyItemsFromTo(items, SelectedLibraryBase, _projectManager.Library);
        }

        public void CopyItemsToConfiguration(List<IItemBase> items) {
            CopyItemsFromTo(items, SelectedLibraryBase, _projectManager.Configuration);
        }

        /// <summary>
        /// Does nothing when items, source or destination is null. Copy and paste run on one
        /// manager instance in that order, so the destination receives what PerformCopy set up just
        /// before; unlike PasteItems, the pasted items are not marked in any view.
        /// </summary>
        private void CopyItemsFromTo(List<IItemBase> items, ILibraryBase source, ILibraryBase destination) {
            if (items == null) {
                return;
            }
            if (source == null) {
                return;
            }
            if (destination == null)
            {
                return;
            }
            LibraryBaseInterchangeManager mgr = new LibraryBaseInterchangeManager();
            mgr.PerformCopy(source, items);
            mgr.PerformPaste(destination);
        }

        /// <summary>
        /// Pastes into the shown side and marks the returned items in the view.
        /// </summary>
        internal void PasteItems()
        {
            LibraryBaseInterchangeManager mgr = new LibraryBaseInterchangeManager();
            List<IItemBase> pastedItems = mgr.PerformPaste(SelectedLibraryBase);
            View.ShowItemsAsMarked(pastedItems);
        }
        
        
        #endregion

        #region Eventhandler

        /// <summary>
        /// Each toolbar handler below passes two gates: IsThisReceiver drops events meant for the
        /// other side, and IsActive drops events for a category not currently shown, so the action
        /// lands on the active list of the addressed side.
        /// </summary>
        [EventSubscription("OnSelectItemInLibraryOrConfiguration", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnSelectItemInLibraryOrConfiguration(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (!IsThisReceiver(e))
                return;
            if (IsActive)
                View.SelectEntry();
        }

        [EventSubscription("OnSelectAllInLibraryOrConfiguration", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnSelectAllInLibraryOrConfiguration(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (!IsThisReceiver(e))
                return;
            if (IsActive)
                View.SelectAllEntries();
        }

        /// <summary>
        /// Transfers from the device reselect only configuration lists; library lists keep their
        /// selection.
        /// </summary>
        [EventSubscription("OnTransferFromDeviceFinished", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnTransferFromSRMFinished(object sender, EventArgs e)
        {
            if (IsConfiguration)
            {
                View.SelectFirstItem();
            }

        }
        
        /// <summary>
        /// True when the event's flag for this list's side is set; an event with both flags set
        /// reaches both sides, and one with neither reaches none.
        /// </summary>
        private bool IsThisReceiver(ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            bool isRightLibrary = (IsLibrary && e.IsLibrarySelected);
            bool isRightConfiguration = (IsConfiguration && e.IsConfigurationSelected);

            if (isRightConfiguration || isRightLibrary)
            {
                return true;
            }
            return false;
        	
        }

        /// <summary>
        /// Exact type comparison, so a subclass of Configuration does not count. Reading this while
        /// SelectedLibraryBase is null throws NullReferenceException, so callers depend on it being
        /// assigned.
        /// </summary>
        public bool IsConfiguration
        {
            get
            {
                return SelectedLibraryBase.GetType() == typeof(Configuration);
            }
        }
        
        public bool IsLibrary
        {
            get
            {
                return SelectedLibraryBase.GetType() == typeof(Library);
            }
        }
        
        /// <summary>
        /// Marks this presenter active when the view's type name contains the changed category
        /// type's name with its trailing view letters removed.
        /// </summary>
        [EventSubscription("OnActiveCategoryChanged")]
        public void OnActiveCategoryChanged(object sender, EventArgs<Type> e)
        {
            Type t = e.Data;
            Type type = View.GetType();
            
            // TrimEnd strips any trailing characters from the set V, i, e, w, not the literal
            // suffix: "AntennaListView" becomes "AntennaList". The AntennaListView type name
            // contains that, so its presenter turns active, and a CableListView presenter turns
            // inactive.
            if (type.Name.Contains(t.Name.TrimEnd("View".ToCharArray())))
            {
                IsActive = true;
            }
            else
            {
                IsActive = false;
            }
        }
        
        [EventSubscription("OnAddItemInLibraryOrConfiguration", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnAddItemInLibraryOrConfiguration(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (!IsThisReceiver(e))
                return;
            if (IsActive)
                View.AddSelectedItems();
        }
        
        [EventSubscription("OnDeleteItemInLibraryOrConfiguration", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnDeleteItemInLibraryOrConfiguration(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (!IsThisReceiver(e))
                return;
            if (IsActive)
                View.DeleteSelectedItems();
        }
        
        [EventSubscription("OnCutItemInLibraryOrConfiguration", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnCutItemInLibraryOrConfiguration(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (!IsThisReceiver(e))
                return;
            if (IsActive)
                View.CutSelectedItems();
        }
        
        /// <summary>
        /// After copying, tells the edit toolbar through a global event whether paste should be
        /// enabled, using IsCopyContentAvailable for this view.
        /// </summary>
        [EventSubscription("OnCopyItemInLibraryOrConfiguration", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnCopyItemInLibraryOrConfiguration(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (!IsThisReceiver(e))
                return;
            if (IsActive)
            {
                View.CopySelectedItems();
                // Runs after CopySelectedItems, so the availability check sees the state that copy
                // left behind.
                EventTopic eventTopicEdit = WorkItem.EventTopics["EnableLibraryEditPastButton"];
                eventTopicEdit.Fire(this,  new EventArgs<bool>(IsCopyContentAvailable(View)), WorkItem, PublicationScope.Global);
            }
        }

        /// <summary>
        /// Moves the view's marked items to the opposite side: a library list copies into the
        /// configuration, and any other list copies into the library.
        /// </summary>
        [EventSubscription("OnCopyItemFromLibraryToConfigurationEtViceVersa", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnCopyItemsFromLibToConfigurationEtViceVersa(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (!IsThisReceiver(e))
                return;
            if (IsActive)
            {
                List<IItemBase> items = View.GetMarkedItems();
                if (IsLibrary)
                {
                    CopyItemsToConfiguration(items);
                }
                else 
                {
                    CopyItemsToLib(items);
                }
            }
        }

        [EventSubscription("OnPasteItemInLibraryOrConfiguration", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnPasteItemInLibraryOrConfiguration(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (!IsThisReceiver(e))
                return;
            if (IsActive)
                View.PasteSelectedItems();
        }

        /// <summary>
        /// Broadcasts false globally so subscribers disable the library edit buttons.
        /// </summary>
        internal void DisableLibraryEditButtons()
        {
            EventTopic eventTopic = WorkItem.EventTopics["EnableLibraryEditButtons"];
            eventTopic.Fire(this, new EventArgs<bool>(false), WorkItem, PublicationScope.Global);
        }


        #region language methods
        /// <summary>
        /// Relabels the view, then shows the current side's save path again.
        /// </summary>
        [EventSubscription("OnLanguageChanged", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender,
          Infrastructure.Interface.EventArgs<string> e)
        {
            View.LocalizeView();
            ChangeSavePath();
        }
        #endregion

        /// <summary>
        /// Saves only the side this list serves; the two checks exclude each other because the
        /// selected object has a single runtime type.
        /// </summary>
        internal void Save()
        {
            if (IsLibrary)
            {
                ProjectManger.SaveLibrary();
            }
            else if (IsConfiguration)
            {
                ProjectManger.SaveConfiguration();
            }
        }

        /// <summary>
        /// Does not change the view directly: it broadcasts the new state, and the matching
        /// subscription below, including this presenter's own, applies it to every list of the same
        /// side.
        /// </summary>
        internal void SavePathExpand(bool isExpand)
        {
            if (IsConfiguration)
            {
                EventTopic eventTopic = WorkItem.EventTopics["OnConfigurationSavePathExpandChanged"];
                eventTopic.Fire(this, new EventArgs<bool>(isExpand), WorkItem, PublicationScope.Global);

            }
            else if (IsLibrary)
            {
                EventTopic eventTopic = WorkItem.EventTopics["OnLibrarySavePathExpandChanged"];
                eventTopic.Fire(this, new EventArgs<bool>(isExpand), WorkItem, PublicationScope.Global);
            }
        }

        /// <summary>
        /// Ignores a null argument; only configuration lists take this expand state, and library
        /// lists wait for their own topic.
        /// </summary>
        [EventSubscription("OnConfigurationSavePathExpandChanged", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnConfigurationSavePathExpandChanged(object sender,
            EventArgs<bool> e)
        {
            if (e == null)
                return;
            if (IsConfiguration)
            {
                View.ChangeSavePathExpandStatus(e.Data);
            }
        }

        [EventSubscription("OnLibrarySavePathExpandChanged", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnLibrarySavePathExpandChanged(object sender,
            EventArgs<bool> e)
        {
            if (e == null)
                return;
            if (IsLibrary)
            {
                View.ChangeSavePathExpandStatus(e.Data);
            }
        }

        /// <summary>
        /// Asks listeners to create a user standard, passing the side this list serves as the two
        /// flags.
        /// </summary>
        internal void CreateUserStandardBasedOnSelectedStandard()
        {
            EventTopic eventTopic = WorkItem.EventTopics["OnCreateNewUserStandardInLibraryOrConfiguration"];
            eventTopic.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(IsLibrary, IsConfiguration), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Broadcasts true so subscribers enable the add button.
        /// </summary>
        internal void EnableLibraryAddButton(bool p)
        {
            EventTopic eventTopic = WorkItem.EventTopics["EnableLibraryEditAddButton"];
            eventTopic.Fire(this, new EventArgs<bool>(true), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Announces that this side's list got focus; OnFocusConfigurationOrLibraryListView then
        /// gives focus to the lists of that side, this one included.
        /// </summary>
        internal void ChangedFocus()
        {
            EventTopic eventTopic = WorkItem.EventTopics["OnFocusConfigurationOrLibraryListView"];
            eventTopic.Fire(this, new ConfigurationMainView.SelectedLibraryBaseEventArgs(IsLibrary, IsConfiguration), WorkItem, PublicationScope.Global);
        }

        [EventSubscription("OnFocusConfigurationOrLibraryListView", Microsoft.Practices.CompositeUI.EventBroker.ThreadOption.UserInterface)]
        public void OnFocusConfigurationOrLibraryListView(object sender, ConfigurationMainView.SelectedLibraryBaseEventArgs e)
        {
            if (IsConfiguration && e.IsConfigurationSelected)
            {
                View.SetFocus();
            }
            if (IsLibrary && e.IsLibrarySelected)
            {
                View.SetFocus();
            }
        }
        #endregion
    }
}
