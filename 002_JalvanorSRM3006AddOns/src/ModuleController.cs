/*
 * Drives the add-on module. Run places the add-on view in the layout workspace, then loads each
 * DLL in the AddOns folder as a module and announces each file name. When the menu-extension event
 * asks for "AddOns" and add-ons exist, it adds a localized toolbar button bound to the ShowAddOns
 * command. That command switches the selected area to "AddOn" and brings the view forward.
 */
using System;
using System.Drawing;
using System.IO;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.Configuration;
using Microsoft.Practices.CompositeUI.EventBroker;
using Microsoft.Practices.CompositeUI.Services;
using Microsoft.Practices.CompositeUI.WinForms;
using DevComponents.DotNetBar;

using Jalvanor.SRM3006.AddOns.Constants;
using Jalvanor.SRM3006.Infrastructure.Interface;

using EventArgs = Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<string>;

namespace Jalvanor.SRM3006.AddOns
{
    public class ModuleController : WorkItemController
    {
        private ButtonItem _mainAddOnsMenuItem;
        /// <summary>
        /// This is a relative path, so it resolves against the process's current working directory.
        /// </summary>
        private string AddOnPath = ".\\AddOns\\";
        private string AddOnExtension = "*.dll";
        /// <summary>
        /// ShowAddOns uses this to bring the view forward; it stays null until AddViews has run.
        /// </summary>
        private MainAddOnsWorkspace _mainAddOnWorkspaceView;

        public override void Run()
        {
            AddViews();
        }

        /// <summary>
        /// Event to create and extend the toolbar menu button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnExtendMenu", ThreadOption.UserInterface)]
        public void OnExtendMenu(object sender, EventArgs e)
        {
            // Any other payload is ignored.
            if (e.Data == "AddOns")
                ExtendMenu();
        }

        private void ExtendMenu()
        {
            // No button is added when the folder is missing or holds no matching file.
            if (!CheckForAddOns()) return;

            UIExtensionSite menuSite = WorkItem.UIExtensionSites["MainToolbar"];

            _mainAddOnsMenuItem = new ButtonItem();
            _mainAddOnsMenuItem.Text = Jalvanor.SRM3006.ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_MainAddOnsMenuItem");
            _mainAddOnsMenuItem.ForeColor = Color.White;

            _mainAddOnsMenuItem.Click += new EventHandler(_mainAddOnsMenuItem_Click);
            _mainAddOnsMenuItem.MouseEnter += new EventHandler(_mainAddOnsMenuItem_MouseEnter);
            _mainAddOnsMenuItem.MouseLeave += new EventHandler(_mainAddOnsMenuItem_MouseLeave);
            menuSite.Add<ButtonItem>(_mainAddOnsMenuItem);

            // The adapter makes a button click invoke the ShowAddOns command, in addition to the
            // Click handler wired above.
            WorkItem.Commands[AddOns.Constants.CommandNames.ShowAddOns].AddCommandAdapter(
                new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_mainAddOnsMenuItem, "Click"));
        }

        private void AddViews()
        {
            // The view is shown before add-ons load, and the returned instance is kept for
            // ShowAddOns.
            _mainAddOnWorkspaceView = ShowViewInWorkspace<MainAddOnsWorkspace>("LayoutWorkspace");
            LoadOptionalAddOns();
        }

        private void LoadOptionalAddOns()
        {
            if (!CheckForAddOns()) return;
            DirectoryInfo directoryInfo = new DirectoryInfo(AddOnPath);
            FileInfo[] fileInfo = directoryInfo.GetFiles(AddOnExtension);
            IModuleLoaderService moduleLoader = WorkItem.Services.Get<IModuleLoaderService>();

            foreach (FileInfo file in fileInfo)
            {
                // Each file is loaded as a module into this WorkItem, then its name with extension
                // is published; for example, AddOns\X.dll gives the payload "X.dll".
                IModuleInfo moduleInfo = new ModuleInfo(file.FullName);
                moduleLoader.Load(WorkItem, moduleInfo);
                AddAvailableAddOns(file.Name);
            }
        }

        private bool CheckForAddOns()
        {
            // A missing folder counts as having no add-ons, which keeps the later GetFiles calls
            // from being reached.
            if (!Directory.Exists(AddOnPath)) return false;

            DirectoryInfo directoryInfo = new DirectoryInfo(AddOnPath);
            FileInfo[] fileInfo = directoryInfo.GetFiles(AddOnExtension);

           return fileInfo.Length > 0;
        }

        private void AddAvailableAddOns(string moduleName)
        {
            EventTopic topic = WorkItem.EventTopics["OnLoadAddOnModule"];
            // Global scope sends the file name to "OnLoadAddOnModule" subscribers in any WorkItem.
            topic.Fire(this, new EventArgs(moduleName), WorkItem, PublicationScope.Global);
        }

        private void _mainAddOnsMenuItem_MouseLeave(object sender, System.EventArgs e)
        {
            // The colour is left alone while the button is checked, so only an unchecked button
            // returns to white.
            if (_mainAddOnsMenuItem.Checked == false)
                _mainAddOnsMenuItem.ForeColor = Color.White;
        }
        private void _mainAddOnsMenuItem_MouseEnter(object sender, System.EventArgs e)
        {
            _mainAddOnsMenuItem.ForeColor = Color.Black;
        }
        private void _mainAddOnsMenuItem_Click(object sender, System.EventArgs e)
        {
            // Views are told to end edit mode before the menu buttons are disabled.
            WorkItem.EventTopics["OnEndEditModeInViews"].Fire(_mainAddOnsMenuItem, new System.EventArgs(), WorkItem, PublicationScope.Global);
            WorkItem.EventTopics["DisableAllMenuButtons"].Fire(_mainAddOnsMenuItem, new System.EventArgs(), WorkItem, PublicationScope.Global);
        }

        [CommandHandler(CommandNames.ShowAddOns)]
        public void ShowAddOns(object sender, System.EventArgs e)
        {
            // MainAddOnsWorkspace subscribes to this topic and shows its tab workspace only for
            // "AddOn".
            WorkItem.EventTopics["OnAreaSelectionChanged"].Fire(this, new Infrastructure.Interface.EventArgs<string>("AddOn"), WorkItem, PublicationScope.Global);
            if (_mainAddOnWorkspaceView != null)
                _mainAddOnWorkspaceView.BringToFront();
        }

        /// <summary>
        /// Method to change the language setting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs e)
        {
            LocalizeThis();
        }

        private void LocalizeThis()
        {
            // There is nothing to relabel until ExtendMenu has created the button.
            if (_mainAddOnsMenuItem != null)
                _mainAddOnsMenuItem.Text = Jalvanor.SRM3006.ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_MainAddOnsMenuItem");
        }
    }
}
