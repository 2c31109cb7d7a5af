/*
 * Wires a configuration module into a CompositeUI shell: it adds toolbar buttons whose Click
 * events run the command handlers in this class, creates list, graph, data-view-option and
 * category views in named workspaces, and passes file operations to the injected project manager.
 * Run creates the views that SetConfiguration, SetLibrary and ActivateCategory work on, while the
 * menu buttons exist only after an OnExtendMenu event carrying "Configuration". The project
 * manager's change events re-bind the configuration and library list views to its current
 * Configuration and Library objects. Visibility changes of category views go through
 * ItemView_VisibleChanged into ActivateCategory, which publishes events and toggles the graph and
 * data-view options areas.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.SmartParts;
using Jalvanor.SRM3006.Configuration.Properties;
using Jalvanor.SRM3006.Configuration.Views;
using Jalvanor.SRM3006.Configuration.Views.ConfigurationMainView;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.PM.Interfaces;
using Jalvanor.SRM3006.Windows.Forms.Docking;
using Alritra.Logging;

namespace Jalvanor.SRM3006.Configuration
{
    /// <summary>
    /// Es handelt sich um ein ModuleController-Objekt, das, an der CompositeUI-Anwendung beteiligt, die Existenz eines neuen eingebundenen Moduls bekräftigt.
    /// </summary>
    public class ModuleController : WorkItemController
    {
        #region Object references
        /// <summary>
        /// List views bound to the project manager's Configuration object; each stays null while
        /// its category flag is off, and SetConfiguration skips null entries.
        /// </summary>
        private AntennaListView _antennaListViewConfiguration;
        private CableListView _cableListViewConfiguration;
        private ConfigurationMainView _configurationMainView;
        private MeasurementListView _measListViewConfiguration;
        private readonly IProjectManagerService _projectManager;
        private ServiceListView _serviceListViewConfiguration;
        private SetupListView _setupListViewConfiguration;
        /// <summary>
        /// Toolbar buttons created by the Add*Item methods and localized again by LocalizeThis;
        /// they are null until ExtendMenu runs.
        /// </summary>
        private ButtonItem _subMenuNewConfiguration;
        private ButtonItem _subMenuNewLibrary;
        private ButtonItem _subMenuOpenConfiguration;
        private ButtonItem _subMenuOpenLibrary;
        private ButtonItem _subMenuSaveConfiguration;
        private ButtonItem _subMenuSaveAsConfiguration;
        private ButtonItem _subMenuSaveLibrary;
        private ButtonItem _subMenuSaveAsLibrary;
        private ButtonItem _mainConfigurationMenuItem;
        /// <summary>
        /// List views bound to the project manager's Library object through SetLibrary; each is
        /// null when the matching category is off.
        /// </summary>
        private AntennaListView _antennaListViewLibrary;
        private CableListView _cableListViewLibrary;
        private SetupListView _setupListViewLibrary;
        private ServiceListView _serviceListViewLibrary;
        private MeasurementListView _measListViewLibrary;
        private ExternalDeviceListView _externalDeviceListViewConfiguration;
        private ExternalDeviceListView _externalDeviceListViewLibrary;
        private StandardListView _standardListViewConfiguration;
        private StandardListView _standardListViewLibrary;
        /// <summary>
        /// Category views keyed by their control Name, each with the smart part info it was shown
        /// with and its caption and description resource IDs; LocalizeThis walks it to hand each
        /// info back to the workspace. Two views with the same Name would make Dictionary.Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, SmartPartContainer> _loadedSmartParts;
        /// <summary>
        /// Whether ActivateCategory asks the docking manager to show the graph and data-view
        /// options areas; recomputed on every accepted activation, so the initial true matters only
        /// before the first one.
        /// </summary>
        private bool _showDataViewOptionsAndGraph = true;
        /// <summary>
        /// Last view whose VisibleChanged was handled; a repeated event from the same view is
        /// dropped by ItemView_VisibleChanged.
        /// </summary>
        private object _lastSender;
        #endregion


        #region Constructors

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="ModuleController"/>-Klasse.
        /// </summary>
        /// <param name="projectManager"></param>
        public ModuleController([ServiceDependency] IProjectManagerService projectManager)
        {
            // Sets the shared design-time flag to false before this controller creates any view.
            IDEHelper.DesignTime = false;
            
            _projectManager = projectManager;

            // Subscribed here, before Run creates the list views; a change event raised earlier
            // reaches SetConfiguration or SetLibrary while every list view field is still null, so
            // nothing is bound.
            _projectManager.ConfigurationFileChanged += _projectManager_ConfigurationFileChanged;
            _projectManager.LibraryFileChanged += _projectManager_LibraryFileChanged;

            // Created in the constructor because CreateAndShowCategoryViews and LocalizeThis use
            // it without a null check.
            _loadedSmartParts = new Dictionary<string, SmartPartContainer>();
        }

        #endregion


        #region Methods

        /// <summary>
        /// Fires when the library was changed.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        private void _projectManager_LibraryFileChanged(object sender, EventArgs e)
        {
            // Re-binds each existing library list view to the project manager's current Library.
            SetLibrary();
        }

        /// <summary>
        /// Fires when the configuration was changed.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        private void _projectManager_ConfigurationFileChanged(object sender, EventArgs e)
        {
            // Re-binds each existing configuration list view to the project manager's current
            // Configuration.
            SetConfiguration();
        }

        /// <summary>
        /// Creates a new configuration.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        [CommandHandler("NewConfiguration")]
        public void NewConfiguration(object sender, EventArgs e)
        {
            // Reached through the command adapter on the New > Configuration button; the list
            // views are re-bound only if the project manager then raises ConfigurationFileChanged.
            _projectManager.NewConfiguration();
        }

        /// <summary>
        /// Creates a new library.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        [CommandHandler("NewLibrary")]
        public void NewLibrary(object sender, EventArgs e)
        {
            // Reached through the New > Library button; view re-binding depends on
            // LibraryFileChanged being raised.
            _projectManager.NewLibrary();
        }

        /// <summary>
        /// Only the "Configuration" payload builds the menu; every such event runs ExtendMenu
        /// again, creating a further set of buttons and overwriting the button fields.
        /// </summary>
        [EventSubscription("OnExtendMenu", ThreadOption.UserInterface)]
        public void OnExtendMenu(object sender, EventArgs<string> e)
        {
            if (e.Data == "Configuration")
                ExtendMenu();
        }

        /// <summary>
        /// On runtime
        /// </summary>
        public override void Run()
        {
            ExtendToolStrip();

            // Creates and binds all views; afterwards the list view fields used by
            // SetConfiguration and SetLibrary are set for the activated categories.
            AddViews();


            Logger.WriteGeneral("Run method in Configuration has been executed...");
        }

        /// <summary>
        /// Shows the configuration.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        [CommandHandler("ShowConfiguration")]
        public void ShowConfiguration(object sender, EventArgs e)
        {
            //Fire event
            WorkItem.EventTopics["OnAreaSelectionChanged"].Fire(this, new EventArgs<string>("Configuration"), WorkItem, PublicationScope.Global);

            // The main view is null until Run has created it, so the command can run before then
            // without throwing.
            if (_configurationMainView != null)
                _configurationMainView.BringToFront();

            // Re-activates whichever category tab is current, so its category events and the
            // graph/options visibility are applied again; ActivateCategory returns at once if
            // ActiveSmartPart is null or not a visible control.
            ActivateCategory(WorkItem.Workspaces["ConfigurationMainWorkspace"].ActiveSmartPart);
        }

        /// <summary>
        /// Brings the main view forward if Run has already created it; unlike ShowConfiguration it
        /// fires no events and activates no category.
        /// </summary>
        [EventSubscription("OnInitialSelect", ThreadOption.UserInterface)]
        public void OnInitialSelect(object sender, EventArgs e)
        {
            if (_configurationMainView != null)
                _configurationMainView.BringToFront();
        }

        /// <summary>
        /// Activates the Category.
        /// </summary>
        private void ActivateCategory(object activatedItemView)
        {
            // Accepts any object: non-controls, hidden controls and controls being disposed end
            // the method before any event is fired, so hide events produce no activation.
            Control control = activatedItemView as Control;
            if (control == null) return;
            if (!control.Visible) return;
            if (control.Disposing) return;
            // The control is brought forward and given focus before any event is published.
            control.BringToFront();

            control.Select();

            // The runtime type of the view selects the category; it is also published in
            // OnActiveCategoryChanged, which fires for every accepted view whatever the category
            // flags are.
            var activeCategory = activatedItemView.GetType();

            //Fire event
            WorkItem.EventTopics["OnActiveCategoryChanged"].Fire(this, new EventArgs<Type>(activeCategory), WorkItem, PublicationScope.Global);

            // Each branch fires its category's show event only while that category flag is on; the
            // external device branch has no flag check. Antenna, cable and external device views
            // keep the graph and options areas visible; setup, measurement routine and service
            // views hide them. A type without a branch, such as StandardView, or a matching type
            // whose flag is off, falls to the final else and shows them. Example: a SetupView with
            // SetupActivated true fires OnShowSetup and sets the flag to false.
            if (activeCategory == typeof(Views.AntennaView) && Categories.AntennaActivated)
            {
                WorkItem.EventTopics["OnShowAntenna"].Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
                _showDataViewOptionsAndGraph = true;
            }
            else if (activeCategory == typeof(Views.CableView) && Categories.CableActivated)
            {
                WorkItem.EventTopics["OnShowCable"].Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
                _showDataViewOptionsAndGraph = true;
            }
            else if (activeCategory == typeof(Views.ExternalDeviceView))
            {
                WorkItem.EventTopics["OnShowExternalDevice"].Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
                _showDataViewOptionsAndGraph = true;
            }
            else if (activeCategory == typeof(Views.SetupView) && Categories.SetupActivated)
            {
                WorkItem.EventTopics["OnShowSetup"].Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
                _showDataViewOptionsAndGraph = false;
            }
            else if (activeCategory == typeof(Views.MeasurementView) && Categories.MeasurementRoutineActivated)
            {
                WorkItem.EventTopics["OnShowMeasurementRoutine"].Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
                _showDataViewOptionsAndGraph = false;
            }
            else if (activeCategory == typeof(ServiceView) && Categories.ServicetableActivated)
            {
                WorkItem.EventTopics["OnShowServiceTable"].Fire(this, new EventArgs(), WorkItem, PublicationScope.Global);
                _showDataViewOptionsAndGraph = false;
            }
            else
            {
                // Default for view types without a branch and for categories whose flag is off.
                _showDataViewOptionsAndGraph = true;
            }

            // The cast requires the workspace registered under this name to be a
            // ConfigurationDockingManager; any other workspace type makes it throw
            // InvalidCastException.
            if (WorkItem.Workspaces["ConfigurationMainWorkspace"] != null)
                ((ConfigurationDockingManager)WorkItem.Workspaces["ConfigurationMainWorkspace"]).SetGraphAndDataViewOptionsVisible(_showDataViewOptionsAndGraph); 
            
            // All three library button events are fired with false on every accepted activation,
            // whatever the category.
            WorkItem.EventTopics["EnableLibraryEditButtons"].Fire(this, new EventArgs<bool>(false), WorkItem, PublicationScope.Global);
            WorkItem.EventTopics["EnableLibrarySelectButton"].Fire(this, new EventArgs<bool>(false), WorkItem, PublicationScope.Global);
            WorkItem.EventTopics["EnableLibrarySelectAllButton"].Fire(this, new EventArgs<bool>(false), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Localize this instance.
        /// </summary>
        private void LocalizeThis()
        {
            // Requires ExtendMenu to have run: the button fields are null before it, and the first
            // assignment would throw NullReferenceException. The IDs match those used when each
            // button was created.
            _subMenuNewConfiguration.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            _subMenuNewLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            _subMenuOpenConfiguration.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            _subMenuOpenLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            _subMenuSaveConfiguration.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            _subMenuSaveLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            _subMenuSaveAsConfiguration.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            _subMenuSaveAsLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            _mainConfigurationMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainConfigurationMenuItem");

            // Reapply localized texts...
            foreach (var item in _loadedSmartParts)
            {
                // Hands each stored smart part and its info object back to the workspace; only the
                // category views recorded by CreateAndShowCategoryViews are in the dictionary.
                WorkItem.Workspaces["ConfigurationMainWorkspace"].ApplySmartPartInfo(item.Value.SmartPart, item.Value.Info);
            }
        }

        /// <summary>
        /// Adds a new button to the menu bar.
        /// </summary>
        private void AddNewConfigurationItem()
        {
            // Each Add*Item method follows the same steps: look up the named extension site,
            // create a button with localized text and an image, add it to the site, then attach a
            // command adapter so the button's Click invokes the command of the same name, here the
            // NewConfiguration handler.
            UIExtensionSite siteNewOptions = WorkItem.UIExtensionSites["MainToolbarNewItemX"];

            _subMenuNewConfiguration = new ButtonItem();
            _subMenuNewConfiguration.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            _subMenuNewConfiguration.Image = Resources.New_Configuration;
            siteNewOptions.Add(_subMenuNewConfiguration);
            // The command name must match the CommandHandler attribute on NewConfiguration for
            // clicks to reach that handler.
            WorkItem.Commands["NewConfiguration"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_subMenuNewConfiguration, "Click"));
        }

                /// <summary>
        /// Adds a new button to the menubar.
        /// </summary>
        private void AddNewLibraryItem()
        {
            // Shares the New extension site with the configuration item added just before it by
            // ExtendMenu.
            UIExtensionSite siteNewOptions = WorkItem.UIExtensionSites["MainToolbarNewItemX"];

            _subMenuNewLibrary = new ButtonItem();
            _subMenuNewLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            _subMenuNewLibrary.Image = Resources.New_library;
            siteNewOptions.Add(_subMenuNewLibrary);
            // Click invokes the NewLibrary command handler.
            WorkItem.Commands["NewLibrary"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_subMenuNewLibrary, "Click"));
        }

        /// <summary>
        /// Adds a new button to the menubar.
        /// </summary>
        private void AddOpenConfigurationItem()
        {
            // Open site; the configuration button's Click runs OpenConfiguration, which loads and
            // then re-activates the current category.
            UIExtensionSite siteOpenOptions = WorkItem.UIExtensionSites["MainToolbarOpenItemX"];

            _subMenuOpenConfiguration = new ButtonItem();
            _subMenuOpenConfiguration.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            _subMenuOpenConfiguration.Image = Resources.open_configuration;
            siteOpenOptions.Add(_subMenuOpenConfiguration);
            WorkItem.Commands["OpenConfiguration"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_subMenuOpenConfiguration, "Click"));
        }

        /// <summary>
        /// Adds a new button to the menubar.
        /// </summary>
        private void AddOpenLibraryItem()
        {
            // Click runs OpenLibrary through the OpenLibrary command.
            UIExtensionSite siteOpenOptions = WorkItem.UIExtensionSites["MainToolbarOpenItemX"];

            _subMenuOpenLibrary = new ButtonItem();
            _subMenuOpenLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            _subMenuOpenLibrary.Image = Resources.open_ibrary;
            siteOpenOptions.Add(_subMenuOpenLibrary);
            WorkItem.Commands["OpenLibrary"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_subMenuOpenLibrary, "Click"));
        }

        /// <summary>
        /// Adds a new button to the menubar.
        /// </summary>
        private void AddSaveConfigurationItem()
        {
            // The Save site receives both the configuration and library save buttons; their
            // commands map to SaveConfiguration and SaveLibrary.
            UIExtensionSite siteSaveOptions = WorkItem.UIExtensionSites["MainToolbarSaveItemX"];

            _subMenuSaveConfiguration = new ButtonItem();
            _subMenuSaveConfiguration.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            _subMenuSaveConfiguration.Image = Resources.save_configuration;
            siteSaveOptions.Add(_subMenuSaveConfiguration);
            WorkItem.Commands["SaveConfiguration"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_subMenuSaveConfiguration, "Click"));
        }

        /// <summary>
        /// Adds a new button to the menubar.
        /// </summary>
        private void AddSaveAsConfigurationItem()
        {
            // Save As site; the button uses the same image as the plain save configuration button.
            UIExtensionSite siteSaveAsOptions = WorkItem.UIExtensionSites["MainToolbarSaveAsItemX"];

            _subMenuSaveAsConfiguration = new ButtonItem();
            _subMenuSaveAsConfiguration.Text = LanguagePicker.Instance.GetValueForID("ID_ConfigurationText");
            _subMenuSaveAsConfiguration.Image = Resources.save_configuration;
            siteSaveAsOptions.Add(_subMenuSaveAsConfiguration);
            WorkItem.Commands["SaveAsConfiguration"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_subMenuSaveAsConfiguration, "Click"));
        }

        /// <summary>
        /// Adds a new button to the menubar.
        /// </summary>
        private void AddSaveLibraryItem()
        {
            // Library save button; a click saves only the library, while the OnSaveAll event saves
            // the library and then the configuration.
            UIExtensionSite siteSaveOptions = WorkItem.UIExtensionSites["MainToolbarSaveItemX"];

            _subMenuSaveLibrary = new ButtonItem();
            _subMenuSaveLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            _subMenuSaveLibrary.Image = Resources.save_library;
            siteSaveOptions.Add(_subMenuSaveLibrary);
            WorkItem.Commands["SaveLibrary"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_subMenuSaveLibrary, "Click"));
        }

        /// <summary>
        /// Adds a new button to the menubar.
        /// </summary>
        private void AddSaveAsLibraryItem()
        {
            // Click runs SaveAsLibrary through the SaveAsLibrary command.
            UIExtensionSite siteSaveAsOptions = WorkItem.UIExtensionSites["MainToolbarSaveAsItemX"];

            _subMenuSaveAsLibrary = new ButtonItem();
            _subMenuSaveAsLibrary.Image = Resources.save_library;
            _subMenuSaveAsLibrary.Text = LanguagePicker.Instance.GetValueForID("ID_LibraryText");
            siteSaveAsOptions.Add(_subMenuSaveAsLibrary);
            WorkItem.Commands["SaveAsLibrary"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_subMenuSaveAsLibrary, "Click"));
        }

        /// <summary>
        /// Adds the views.
        /// </summary>
        private void AddViews()
        {

            Logger.WriteGeneral("Loading Configuration Module...");

            // The main view is shown first and kept in a field so ShowConfiguration and
            // OnInitialSelect can bring it to the front; the other views are placed afterwards
            // into workspaces looked up by name.
            _configurationMainView = ShowViewInWorkspace<ConfigurationMainView>(Views.Constants.WorkspaceNames.LayoutWorkspace);

            Logger.WriteGeneral("Configuration " + Views.Constants.WorkspaceNames.LayoutWorkspace + " has been loaded successfully");

            // Library list views are created and bound before the configuration list views; each
            // creator ends by binding its views to the project manager's current object.
            CreateAndShowCategoryListViewsInLibrary();

            Logger.WriteGeneral("Library has been loaded...");

            CreateAndShowCategoryListViewsInConfiguration();

            Logger.WriteGeneral("Configuration has been loaded...");

            // Data-view options views get focus handlers that toggle their copy-to-clipboard
            // buttons.
            CreateAndShowDataViewOptionsViews();

            Logger.WriteGeneral("DataViewOptions Views have been loaded successfully");

            CreateAndShowGraphViews();

            Logger.WriteGeneral("Graph Views have been loaded successfully");

            // Category views come last, after the graph and data-view options views whose
            // visibility ActivateCategory sets when a category tab becomes active.
            CreateAndShowCategoryViews();

            Logger.WriteGeneral("Category Views have been loaded successfully");
            // The closing handler is attached only after all views exist; the lambda reads
            // WorkItem when a smart part closes, and DisposeView disposes it and removes it from
            // the work item.
            if (WorkItem != null)
            {
                WorkItem.Workspaces["ConfigurationMainWorkspace"].SmartPartClosing += new EventHandler<WorkspaceCancelEventArgs>((workspace, e) => DisposeView(e.SmartPart, WorkItem));
            }


            Logger.WriteGeneral("Configuration Module has been loaded successfully");

        }

        /// <summary>
        /// Each activated category gets a list view in the workspace named ConfigurationWorkspace;
        /// the field for a category whose flag is off stays null. An exception from any
        /// ShowViewInWorkspace call ends the sequence, so later categories keep null fields, and
        /// SetConfiguration still runs for the views created so far.
        /// </summary>
        private void CreateAndShowCategoryListViewsInConfiguration()
        {
            try
            {
                if (Categories.AntennaActivated)
                {
                    //Show views
                    _antennaListViewConfiguration = ShowViewInWorkspace<AntennaListView>("ConfigurationWorkspace");
                }

                if (Categories.CableActivated)
                {
                    //Show views
                    _cableListViewConfiguration = ShowViewInWorkspace<CableListView>("ConfigurationWorkspace");
                }

                if (Categories.ExternalDeviceActivated)
                {
                    //Show views
                    _externalDeviceListViewConfiguration = ShowViewInWorkspace<ExternalDeviceListView>("ConfigurationWorkspace");
                }

                if (Categories.StandardActivated)
                {
                    //Show views
                    _standardListViewConfiguration = ShowViewInWorkspace<StandardListView>("ConfigurationWorkspace");
                }

                if (Categories.SetupActivated)
                {
                    //Show views
                    _setupListViewConfiguration = ShowViewInWorkspace<SetupListView>("ConfigurationWorkspace");
                }

                if (Categories.ServicetableActivated)
                {
                    //Show views
                    _serviceListViewConfiguration = ShowViewInWorkspace<ServiceListView>("ConfigurationWorkspace");
                }

                if (Categories.MeasurementRoutineActivated)
                {
                    //Show views
                    _measListViewConfiguration = ShowViewInWorkspace<MeasurementListView>("ConfigurationWorkspace");
                }
            }
            catch (Exception)
            {
                // ignored
            }

            SetConfiguration();
        }

        /// <summary>
        /// Assigns the same Configuration object to every non-null configuration list view. Called
        /// once after the list views are created and again on each ConfigurationFileChanged event;
        /// whatever value the project manager returns, null included, is assigned as is.
        /// </summary>
        private void SetConfiguration()
        {
            if (_antennaListViewConfiguration != null)
            {
                _antennaListViewConfiguration.SelectedLibraryBase = _projectManager.Configuration;
            }

            if (_cableListViewConfiguration != null)
            {
                _cableListViewConfiguration.SelectedLibraryBase = _projectManager.Configuration;
            }

            if (_externalDeviceListViewConfiguration != null)
            {
                _externalDeviceListViewConfiguration.SelectedLibraryBase = _projectManager.Configuration;
            }

            if (_standardListViewConfiguration != null)
            {
                _standardListViewConfiguration.SelectedLibraryBase = _projectManager.Configuration;
            }

            if (_setupListViewConfiguration != null)
            {
                _setupListViewConfiguration.SelectedLibraryBase = _projectManager.Configuration;
            }

            if (_serviceListViewConfiguration != null)
            {
                _serviceListViewConfiguration.SelectedLibraryBase = _projectManager.Configuration;
            }

            if (_measListViewConfiguration != null)
            {
                _measListViewConfiguration.SelectedLibraryBase = _projectManager.Configuration;
            }
        }

        /// <summary>
        /// Same sequence as CreateAndShowCategoryListViewsInConfiguration, but for LibraryWorkspace
        /// and the library fields, with the same early stop on an exception.
        /// </summary>
        private void CreateAndShowCategoryListViewsInLibrary()
        {
            try
            {
                if (Categories.AntennaActivated)
                {
                    //Show views
                    _antennaListViewLibrary = ShowViewInWorkspace<AntennaListView>("LibraryWorkspace");
                }

                if (Categories.CableActivated)
                {
                    //Show views
                    _cableListViewLibrary = ShowViewInWorkspace<CableListView>("LibraryWorkspace");
                }

                if (Categories.ExternalDeviceActivated)
                {
                    //Show views
                    _externalDeviceListViewLibrary = ShowViewInWorkspace<ExternalDeviceListView>("LibraryWorkspace");
                }

                if (Categories.StandardActivated)
                {
                    //Show views
                    _standardListViewLibrary = ShowViewInWorkspace<StandardListView>("LibraryWorkspace");
                }

                if (Categories.SetupActivated)
                {
                    //Show views
                    _setupListViewLibrary = ShowViewInWorkspace<SetupListView>("LibraryWorkspace");
                }

                if (Categories.ServicetableActivated)
                {
                    //Show views
                    _serviceListViewLibrary = ShowViewInWorkspace<ServiceListView>("LibraryWorkspace");
                }

                if (Categories.MeasurementRoutineActivated)
                {
                    //Show views
                    _measListViewLibrary = ShowViewInWorkspace<MeasurementListView>("LibraryWorkspace");
                }
            }
            catch (Exception)
            {
            }

            SetLibrary();
        }

        /// <summary>
        /// Assigns the project manager's Library to every non-null library list view; called after
        /// creation and on each LibraryFileChanged event.
        /// </summary>
        private void SetLibrary()
        {
            if (_antennaListViewLibrary != null)
            {
                _antennaListViewLibrary.SelectedLibraryBase = _projectManager.Library;
            }

            if (_cableListViewLibrary != null)
            {
                _cableListViewLibrary.SelectedLibraryBase = _projectManager.Library;
            }

            if (_externalDeviceListViewLibrary != null)
            {
                _externalDeviceListViewLibrary.SelectedLibraryBase = _projectManager.Library;
            }

            if (_standardListViewLibrary != null)
            {
                _standardListViewLibrary.SelectedLibraryBase = _projectManager.Library;
            }

            if (_setupListViewLibrary != null)
            {
                _setupListViewLibrary.SelectedLibraryBase = _projectManager.Library;
            }

            if (_serviceListViewLibrary != null)
            {
                _serviceListViewLibrary.SelectedLibraryBase = _projectManager.Library;
            }

            if (_measListViewLibrary != null)
            {
                _measListViewLibrary.SelectedLibraryBase = _projectManager.Library;
            }
        }

        /// <summary>
        /// Category tabs are added in the order antenna, cable, external device, standard, service,
        /// setup, measurement routine, which differs from the list view order, where setup comes
        /// before service.
        /// </summary>
        private void CreateAndShowCategoryViews()
        {
            if (Categories.AntennaActivated)
            {
                // Each category view follows the same pattern: build info with localized caption
                // and description, show it as a category tab with no close button, record it for
                // relocalization, then hook VisibleChanged. Keep the resource IDs stored in the
                // container in step with the ones used for the caption.
                var antennaViewInfo = new DevComponentsDockPanelWorkspaceSmartPartInfo(LanguagePicker.Instance.GetValueForID("ID_AntennaText"), LanguagePicker.Instance.GetValueForID("ID_AntennaDescription"));
                antennaViewInfo.DockStyle = DevComponentDockPanelWorkspaceDockStyle.Document;
                antennaViewInfo.Size = new System.Drawing.Size(0, 0);
                antennaViewInfo.ShowCloseButton = false;
                var antennaView = WorkItem.SmartParts.AddNew<Views.AntennaView>();
                WorkItem.Workspaces["ConfigurationMainWorkspace"].Show(antennaView, antennaViewInfo);
                _loadedSmartParts.Add(antennaView.Name, new SmartPartContainer((object)antennaView, antennaViewInfo, "ID_AntennaText", "ID_AntennaDescription"));
                // Subscribed after Show, so visibility changes raised while the tab is first shown
                // do not reach ItemView_VisibleChanged.
                antennaView.VisibleChanged += ItemView_VisibleChanged;
            }

            if (Categories.CableActivated)
            {
                var cableViewInfo = new DevComponentsDockPanelWorkspaceSmartPartInfo(LanguagePicker.Instance.GetValueForID("ID_CableText"), LanguagePicker.Instance.GetValueForID("ID_CableDescription"));
                cableViewInfo.DockStyle = DevComponentDockPanelWorkspaceDockStyle.Document;
                cableViewInfo.Size = new System.Drawing.Size(0, 0);
                cableViewInfo.ShowCloseButton = false;
                var cableView = WorkItem.SmartParts.AddNew<Views.CableView>();
                WorkItem.Workspaces["ConfigurationMainWorkspace"].Show(cableView, cableViewInfo);
                _loadedSmartParts.Add(cableView.Name, new SmartPartContainer((object)cableView, cableViewInfo, "ID_CableText", "ID_CableDescription"));

                cableView.VisibleChanged += ItemView_VisibleChanged;
            }


            // External device tabs are created only while ExternalDeviceActivated is on, although
            // ActivateCategory fires OnShowExternalDevice for this view type without checking that
            // flag.
            if (Categories.ExternalDeviceActivated)
            {
                var externalDeviceViewInfo = new DevComponentsDockPanelWorkspaceSmartPartInfo(LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceText"), LanguagePicker.Instance.GetValueForID("ID_ExternalDeviceDescription"));
                externalDeviceViewInfo.DockStyle = DevComponentDockPanelWorkspaceDockStyle.Document;
                externalDeviceViewInfo.Size = new System.Drawing.Size(0, 0);
                externalDeviceViewInfo.ShowCloseButton = false;
                var externalDeviceView = WorkItem.SmartParts.AddNew<Views.ExternalDeviceView>();
                WorkItem.Workspaces["ConfigurationMainWorkspace"].Show(externalDeviceView, externalDeviceViewInfo);
                _loadedSmartParts.Add(externalDeviceView.Name, new SmartPartContainer((object)externalDeviceView, externalDeviceViewInfo, "ID_ExternalDeviceText", "ID_ExternalDeviceDescription"));

                externalDeviceView.VisibleChanged += ItemView_VisibleChanged;
            }


            // StandardView has no branch in ActivateCategory, so activating this tab fires only
            // OnActiveCategoryChanged and leaves the graph and options areas visible.
            if (Categories.StandardActivated)
            {
                var standardViewInfo = new DevComponentsDockPanelWorkspaceSmartPartInfo(LanguagePicker.Instance.GetValueForID("ID_StandardText"), LanguagePicker.Instance.GetValueForID("ID_StandardDescription"));
                standardViewInfo.DockStyle = DevComponentDockPanelWorkspaceDockStyle.Document;
                standardViewInfo.Size = new System.Drawing.Size(0, 0);
                standardViewInfo.ShowCloseButton = false;
                var standardView = WorkItem.SmartParts.AddNew<Views.StandardView>();
                WorkItem.Workspaces["ConfigurationMainWorkspace"].Show(standardView, standardViewInfo);
                _loadedSmartParts.Add(standardView.Name, new SmartPartContainer((object)standardView, standardViewInfo, "ID_StandardText", "ID_StandardDescription"));

                standardView.VisibleChanged += ItemView_VisibleChanged;
            }

            // Activating this tab fires OnShowServiceTable only while ServicetableActivated is on,
            // and hides the graph and options areas.
            if (Categories.ServicetableActivated)
            {
                var serviceViewInfo = new DevComponentsDockPanelWorkspaceSmartPartInfo(LanguagePicker.Instance.GetValueForID("ID_ServiceText"), LanguagePicker.Instance.GetValueForID("ID_ServiceDescription"));
                serviceViewInfo.DockStyle = DevComponentDockPanelWorkspaceDockStyle.Document;
                serviceViewInfo.Size = new System.Drawing.Size(0, 0);
                serviceViewInfo.ShowCloseButton = false;
                var serviceView = WorkItem.SmartParts.AddNew<ServiceView>();
                WorkItem.Workspaces["ConfigurationMainWorkspace"].Show(serviceView, serviceViewInfo);
                _loadedSmartParts.Add(serviceView.Name, new SmartPartContainer((object)serviceView, serviceViewInfo, "ID_ServiceText", "ID_ServiceDescription"));

                serviceView.VisibleChanged += ItemView_VisibleChanged;
            }

            // Activating the setup tab hides the graph and data-view options areas.
            if (Categories.SetupActivated)
            {
                var setupViewInfo = new DevComponentsDockPanelWorkspaceSmartPartInfo(LanguagePicker.Instance.GetValueForID("ID_SetupText"), LanguagePicker.Instance.GetValueForID("ID_SetupDescription"));
                setupViewInfo.DockStyle = DevComponentDockPanelWorkspaceDockStyle.Document;
                setupViewInfo.Size = new System.Drawing.Size(0, 0);
                setupViewInfo.ShowCloseButton = false;
                var setupView = WorkItem.SmartParts.AddNew<Views.SetupView>();
                WorkItem.Workspaces["ConfigurationMainWorkspace"].Show(setupView, setupViewInfo);
                _loadedSmartParts.Add(setupView.Name, new SmartPartContainer((object)setupView, setupViewInfo, "ID_SetupText", "ID_SetupDescription"));

                setupView.VisibleChanged += ItemView_VisibleChanged;
            }

            // Activating this tab fires OnShowMeasurementRoutine while MeasurementRoutineActivated
            // is on and hides the graph and options areas.
            if (Categories.MeasurementRoutineActivated)
            {
                var measViewInfo = new DevComponentsDockPanelWorkspaceSmartPartInfo(LanguagePicker.Instance.GetValueForID("ID_MeasurementRoutineText"), LanguagePicker.Instance.GetValueForID("ID_MeasurementRoutineDescription"));
                measViewInfo.DockStyle = DevComponentDockPanelWorkspaceDockStyle.Document;
                measViewInfo.Size = new System.Drawing.Size(0, 0);
                measViewInfo.ShowCloseButton = false;
                var measView = WorkItem.SmartParts.AddNew<Views.MeasurementView>();
                WorkItem.Workspaces["ConfigurationMainWorkspace"].Show(measView, measViewInfo);
                _loadedSmartParts.Add(measView.Name, new SmartPartContainer((object)measView, measViewInfo, "ID_MeasurementRoutineText", "ID_MeasurementRoutineDescription"));

                measView.VisibleChanged += ItemView_VisibleChanged;
            }
        }

        /// <summary>
        /// Graph views for antenna, cable and external device are created whatever the category
        /// flags, unlike the list and category views; the returned views are not kept.
        /// </summary>
        private void CreateAndShowGraphViews()
        {
            ShowViewInWorkspace<AntennaGraphView>("GraphMainWorkspace");
            ShowViewInWorkspace<CableGraphView>("GraphMainWorkspace");
            ShowViewInWorkspace<ExternalDeviceGraphView>("GraphMainWorkspace");
        }

        /// <summary>
        /// Each of the three options views gets an Enter/Leave pair: focus entering a view disables
        /// its copy-to-clipboard button, and leaving re-enables it.
        /// </summary>
        private void CreateAndShowDataViewOptionsViews()
        {
            var antennaDateViewOptions = ShowViewInWorkspace<AntennaDataViewOptionsView>("DataViewOptionsMainWorkspace");
            antennaDateViewOptions.Enter += antennaDateViewOptions_Enter;
            antennaDateViewOptions.Leave += antennaDateViewOptions_Leave;

            var cableDataViewOptionsView = ShowViewInWorkspace<CableDataViewOptionsView>("DataViewOptionsMainWorkspace");
            cableDataViewOptionsView.Enter += cableDataViewOptionsView_Enter;
            cableDataViewOptionsView.Leave += cableDataViewOptionsView_Leave;

            var externalDataViewOptionsView = ShowViewInWorkspace<ExternalDeviceDataViewOptionsView>("DataViewOptionsMainWorkspace");
            externalDataViewOptionsView.Enter += externalDeviceDataViewOptionsView_Enter;
            externalDataViewOptionsView.Leave += externalDeviceDataViewOptionsView_Leave;
        }

        void standardDataViewOptionsView_Leave(object sender, EventArgs e)
        {
            ((StandardDataViewOptionsView)sender).EnableCopyToClipboardButton(true);
        }

        void standardDataViewOptionsView_Enter(object sender, EventArgs e)
        {
            ((StandardDataViewOptionsView)sender).EnableCopyToClipboardButton(false);
        }

        /// <summary>
        /// The sender is cast to the view type this handler was attached to; attaching it to
        /// another type would throw InvalidCastException.
        /// </summary>
        void cableDataViewOptionsView_Enter(object sender, EventArgs e)
        {
            ((CableDataViewOptionsView)sender).EnableCopyToClipboardButton(false);
        }

        void cableDataViewOptionsView_Leave(object sender, EventArgs e)
        {
            ((CableDataViewOptionsView)sender).EnableCopyToClipboardButton(true);
        }

        /// <summary>
        /// Disables the copy button while the external device options view holds focus.
        /// </summary>
        void externalDeviceDataViewOptionsView_Enter(object sender, EventArgs e)
        {
            ((ExternalDeviceDataViewOptionsView)sender).EnableCopyToClipboardButton(false);
        }

        void externalDeviceDataViewOptionsView_Leave(object sender, EventArgs e)
        {
            ((ExternalDeviceDataViewOptionsView)sender).EnableCopyToClipboardButton(true);
        }

        /// <summary>
        /// Disables the copy button while the antenna options view holds focus.
        /// </summary>
        void antennaDateViewOptions_Enter(object sender, EventArgs e)
        {
            ((AntennaDataViewOptionsView)sender).EnableCopyToClipboardButton(false);
        }

        void antennaDateViewOptions_Leave(object sender, EventArgs e)
        {
            ((AntennaDataViewOptionsView)sender).EnableCopyToClipboardButton(true);
        }

        /// <summary>
        /// Creates the main configuration menu item.
        /// </summary>
        private void CreateMainConfigurationMenuItem()
        {
            // An empty label of width 100 is added to the main toolbar just before the button.
            UIExtensionSite siteMain = WorkItem.UIExtensionSites["MainToolbar"];

            var labelItem = new LabelItem();
            labelItem.Width = 100;
            siteMain.Add(labelItem);

            _mainConfigurationMenuItem = new ButtonItem();
            _mainConfigurationMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainConfigurationMenuItem");
            // Starts checked and black, the same state DisableAllMenuButtons sets when this button
            // is the sender.
            _mainConfigurationMenuItem.Checked = true;
            _mainConfigurationMenuItem.ForeColor = System.Drawing.Color.Black;
            siteMain.Add(_mainConfigurationMenuItem);
            // A click has two effects: this handler publishes DisableAllMenuButtons, and the
            // command adapter attached below runs ShowConfiguration.
            _mainConfigurationMenuItem.Click += _mainConfigurationMenuItem_Click;
            _mainConfigurationMenuItem.MouseEnter += _mainConfigurationMenuItem_MouseEnter;
            _mainConfigurationMenuItem.MouseLeave += _mainConfigurationMenuItem_MouseLeave;
            WorkItem.Commands["ShowConfiguration"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_mainConfigurationMenuItem, "Click"));
        }

        private void _mainConfigurationMenuItem_MouseLeave(object sender, EventArgs e)
        {
            // Hover turns the text black; leaving restores white only for an unchecked button, so
            // the checked button stays black.
            if (_mainConfigurationMenuItem.Checked == false)
            {
                _mainConfigurationMenuItem.ForeColor = System.Drawing.Color.White;
            }
        }

        private void _mainConfigurationMenuItem_MouseEnter(object sender, EventArgs e)
        {
            _mainConfigurationMenuItem.ForeColor = System.Drawing.Color.Black;
        }

        private void _mainConfigurationMenuItem_Click(object sender, EventArgs e)
        {
            // This button is passed as sender so DisableAllMenuButtons can tell its own click from
            // clicks on other area buttons.
            WorkItem.EventTopics["DisableAllMenuButtons"].Fire(_mainConfigurationMenuItem, new EventArgs(), WorkItem, PublicationScope.Global);
        }

        /// <summary>
        /// Runs for every DisableAllMenuButtons publication: this button becomes checked and black
        /// only when it is the sender, otherwise unchecked and white. A null sender makes
        /// sender.Equals throw NullReferenceException. Example: another area's button fires the
        /// event, so this one turns unchecked and white, and MouseLeave then keeps it white.
        /// </summary>
        [EventSubscription("DisableAllMenuButtons", ThreadOption.UserInterface)]
        public void DisableAllMenuButtons(object sender, EventArgs e)
        {
            if (sender.Equals(_mainConfigurationMenuItem))
            {
                _mainConfigurationMenuItem.Checked = true;
                _mainConfigurationMenuItem.ForeColor = System.Drawing.Color.Black;
            }
            else
            {
                _mainConfigurationMenuItem.Checked = false;
                _mainConfigurationMenuItem.ForeColor = System.Drawing.Color.White;
            }
        }


        /// <summary>
        /// Disposes the view.
        /// </summary>
        /// <param name="smartpart">The smartpart.</param>
        /// <param name="workItem">The work item.</param>
        private static void DisposeView(object smartpart, WorkItem workItem)
        {
            // Disposed before removal from the work item's SmartParts collection; smart parts that
            // are not IDisposable are only removed.
            if (smartpart is IDisposable)
                ((IDisposable)smartpart).Dispose();

            workItem.SmartParts.Remove(smartpart);
        }

        /// <summary>
        /// Extend the menu.
        /// </summary>
        private void ExtendMenu()
        {
            // The main menu item is created first, then the configuration and library items for
            // the New, Open and Save sites, and the two Save As items last.
            CreateMainConfigurationMenuItem();

            AddNewConfigurationItem();
            AddOpenConfigurationItem();
            AddSaveConfigurationItem();

            AddNewLibraryItem();
            AddOpenLibraryItem();
            AddSaveLibraryItem();

            AddSaveAsConfigurationItem();
            AddSaveAsLibraryItem();
        }

        /// <summary>
        /// Extends the tool strip.
        /// </summary>
        private void ExtendToolStrip()
        {

        }

        /// <summary>
        /// Fires when the visibility of an item view changes.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        private void ItemView_VisibleChanged(object sender, EventArgs e)
        {
            // Equals on a null sender would throw; a repeat event from the view last handled
            // returns early. _lastSender is updated whether or not ActivateCategory got past its
            // visibility checks, so a hide event counts too. Example: if tab A raises a hide event
            // and then tab B a show event, A is recorded with no activation, then B is activated
            // and recorded.
            if (sender.Equals(_lastSender))
                return;

            ActivateCategory(sender);
            _lastSender = sender;
        }

        /// <summary>
        /// Occours when the language has been changed.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">EventArgs</param>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<string> e)
        {

            // Requires ExtendMenu to have run, since LocalizeThis writes to the menu button fields
            // without null checks; the event's payload is not used.
            LocalizeThis();
        }

        [CommandHandler("SaveConfiguration")]
        public void SaveConfiguration(object sender, EventArgs e)
        {
            // Delegates to the project manager; no view is re-bound here.
            _projectManager.SaveConfiguration();
        }

        [CommandHandler("SaveLibrary")]
        public void SaveLibrary(object sender, EventArgs e)
        {
            // Saves only the library; the configuration is left as it is.
            _projectManager.SaveLibrary();
        }

        [CommandHandler("SaveAsLibrary")]
        public void SaveAsLibrary(object sender, EventArgs e)
        {
            // Delegates to the project manager; the list views change only if it raises
            // LibraryFileChanged.
            _projectManager.SaveAsLibrary();
        }

        [CommandHandler("SaveAsConfiguration")]
        public void SaveAsConfiguration(object sender, EventArgs e)
        {
            // Delegates to the project manager; the list views change only if it raises
            // ConfigurationFileChanged.
            _projectManager.SaveAsConfiguration();
        }

        [EventSubscription("OnSaveAll", ThreadOption.UserInterface)]
        public void OnSaveAll(object sender, EventArgs<string> e)
        {
            // Saves the library before the configuration; the event payload is not used.
            _projectManager.SaveLibrary();
            _projectManager.SaveConfiguration();
        }

        [CommandHandler("OpenConfiguration")]
        public void OpenConfiguration(object sender, EventArgs e)
        {
            // After loading, the current category tab is re-activated so its category events and
            // the graph/options visibility are published again; when the workspace lookup returns
            // null, the load still happens.
            _projectManager.LoadConfiguration();
            if (WorkItem.Workspaces["ConfigurationMainWorkspace"] != null)
            { 
                ActivateCategory(WorkItem.Workspaces["ConfigurationMainWorkspace"].ActiveSmartPart);
            }
      }

        [CommandHandler("OpenLibrary")]
        public void OpenLibrary(object sender, EventArgs e)
        {
            // Same sequence as OpenConfiguration, but loading the library.
            _projectManager.LoadLibrary();
            if (WorkItem.Workspaces["ConfigurationMainWorkspace"] != null)
            {
                ActivateCategory(WorkItem.Workspaces["ConfigurationMainWorkspace"].ActiveSmartPart);
            }
        }

        #endregion
    }
}
