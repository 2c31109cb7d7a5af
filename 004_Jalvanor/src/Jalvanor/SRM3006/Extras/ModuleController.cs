using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.Commands;
using Microsoft.Practices.CompositeUI.EventBroker;
using DevComponents.DotNetBar;
using Alritra.Logging;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Extras.Constants;
using Jalvanor.SRM3006.ObjectModel.Services;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;


namespace Jalvanor.SRM3006.Extras
{
    /// <summary>
    /// Adds the Extras area: a toolbar button, the extras view, and handlers that keep the button
    /// state in step with the other area buttons.
    /// </summary>
    public class ModuleController : WorkItemController
    {
        // Views
        private ExtrasMainView _extrasView;
        
        // Menu items
        private ButtonItem _mainExtrasMenuItem = null;

        /// <summary>
        /// The view is created here, but the toolbar button only once "OnExtendMenu" arrives with
        /// "Extras"; handlers that touch the button assume that has happened.
        /// </summary>
        public override void Run()
        {
            AddServices();
            AddViews();            
        }

        private void AddServices()
        {
        }


        // Controller event handling 

        private void ExtendMenu()
        {
            // Create and add the main menu item
            Microsoft.Practices.CompositeUI.UIExtensionSite extrasMenu = this.WorkItem.UIExtensionSites["MainToolbar"];
            _mainExtrasMenuItem = new ButtonItem();
            _mainExtrasMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainExtrasMenuItem");
            _mainExtrasMenuItem.ForeColor = Color.White;
            _mainExtrasMenuItem.Click += new EventHandler(_mainExtrasMenuItem_Click);
            _mainExtrasMenuItem.MouseEnter += new EventHandler(_mainExtrasMenuItem_MouseEnter);
            _mainExtrasMenuItem.MouseLeave += new EventHandler(_mainExtrasMenuItem_MouseLeave);
            extrasMenu.Add(_mainExtrasMenuItem);

            // Ties the button's Click to the "ShowExtras" command, so one click both runs the
            // click handler below and calls ShowExtras.
            WorkItem.Commands["ShowExtras"].AddCommandAdapter(new DevComponentDockPanelWorkspace.DevComponentsButtonItemCommandAdapter(_mainExtrasMenuItem, "Click"));
        }

        private void _mainExtrasMenuItem_MouseLeave(object sender, EventArgs e)
        {
            // A checked button is the selected area and keeps its black text when the pointer
            // leaves; only an unchecked one goes back to white.
            if (!_mainExtrasMenuItem.Checked)
            {
                _mainExtrasMenuItem.ForeColor = Color.White;
            }
        }


        private void _mainExtrasMenuItem_MouseEnter(object sender, EventArgs e)
        {
            _mainExtrasMenuItem.ForeColor = Color.Black;
        }


        private void _mainExtrasMenuItem_Click(object sender, EventArgs e)
        {
            // Views are told to end edit mode before the area changes; this fires first so edits
            // close before buttons are reset.
            this.WorkItem.EventTopics["OnEndEditModeInViews"].Fire(_mainExtrasMenuItem, new EventArgs(), this.WorkItem, PublicationScope.Global);
            // The button itself is the sender, so every area controller can tell which button was
            // pressed and check only that one.
            this.WorkItem.EventTopics["DisableAllMenuButtons"].Fire(_mainExtrasMenuItem, new EventArgs(), this.WorkItem, PublicationScope.Global);     
        }


        /// <summary>
        /// Every area button hears this topic; only the sender is checked and black, all others are
        /// unchecked and white, so exactly one area shows as selected.
        /// </summary>
        [EventSubscription("DisableAllMenuButtons", ThreadOption.UserInterface)]
        public void DisableAllMenuButtons(object sender, EventArgs e)
        {
            if (sender.Equals(_mainExtrasMenuItem) == true)
            {
                _mainExtrasMenuItem.Checked = true;
                _mainExtrasMenuItem.ForeColor = Color.Black;
            }
            else
            {
                _mainExtrasMenuItem.Checked = false;
                _mainExtrasMenuItem.ForeColor = Color.White;
            }
        }


        [EventSubscription("OnExtendMenu", ThreadOption.UserInterface)]
        public void OnExtendMenu(object sender, EventArgs<string> e)
        {
            // The topic is shared by all areas; the string picks which module builds its button,
            // so this one reacts only to "Extras".
            if (e.Data == "Extras")
            {
                ExtendMenu();
            }
        }
        /// <summary>
        /// Create and add the view for the extras
        /// </summary>
        private void AddViews()
        {
            // Created once at start-up and kept, so ShowExtras and ShowSettings can reuse the same
            // view instead of making a new one.
            _extrasView = this.ShowViewInWorkspace<ExtrasMainView>("LayoutWorkspace");
            Logger.WriteGeneral("Added Extras Views");                   
        }
        
        /// <summary>
        /// Show the extras view in the layout work space
        /// </summary>
        [CommandHandler("ShowExtras")]
        public void ShowExtras(object sender, EventArgs e)
        {
            // Tells the other areas the selection moved to "Extras" before this view is raised to
            // the front.
            this.WorkItem.EventTopics["OnAreaSelectionChanged"].Fire(this, new EventArgs<string>("Extras"), this.WorkItem, PublicationScope.Global);
            _extrasView.Refresh();
            _extrasView.BringToFront();
        }

        [EventSubscription("OnShowSettings", ThreadOption.UserInterface)]
        public void ShowSettings(object sender, EventArgs e)
        {
            // Runs whenever "OnShowSettings" is published; the view was created in Run, so it
            // exists by then.
            _extrasView.ShowSettingsDialog();
        }

        [EventSubscription("OnLanguageChanged", ThreadOption.UserInterface)]
        public void OnLanguageSettingsChanged(object sender, EventArgs<String> e)
        {
            LocalizeThis();
        }

        private void LocalizeThis()
        {
            // Uses the same text ID as ExtendMenu so a language change gives the same caption the
            // button was first built with.
            _mainExtrasMenuItem.Text = LanguagePicker.Instance.GetValueForID("ID_MainExtrasMenuItem");
        }
    }
}
