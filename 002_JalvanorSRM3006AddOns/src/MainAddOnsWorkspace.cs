/*
 * A user control that hosts the add-on tab workspace. The object builder creates its presenter
 * through the Presenter setter, which also points the presenter back at this view. On load the
 * control reports readiness to the presenter. On the UI thread it shows the tab workspace only
 * while the selected area is "AddOn".
 */
using System;
using System.Windows.Forms;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI.SmartParts;
using EventArgs=Jalvanor.SRM3006.Infrastructure.Interface.EventArgs<string>;
using Microsoft.Practices.CompositeUI.EventBroker;

namespace Jalvanor.SRM3006.AddOns
{
    [SmartPart]
    public partial class MainAddOnsWorkspace : UserControl, IMainAddOnsWorkspace
    {
        private MainAddOnsWorkspacePresenter _presenter;

        public MainAddOnsWorkspace()
        {
            InitializeComponent();

            // This runs after InitializeComponent, so it overrides the name the designer assigned.
            _mainAddOnWorkspace.Name = "AddOnWorkspace";
        }


        protected override void OnLoad(System.EventArgs e)
        {
            // The presenter hears about readiness before the base Load event is raised; this needs
            // the Presenter setter to have run first.
            _presenter.OnViewReady();

            base.OnLoad(e);
        }

        [CreateNew]
        public MainAddOnsWorkspacePresenter Presenter
        {
            set
            {
                _presenter = value;
                _presenter.View = this;
            }
        }

        [EventSubscription("OnAreaSelectionChanged", ThreadOption.UserInterface)]
        public void OnAreaSelectionChanged(object sender, EventArgs e)
        {
            if (e.Data.Equals("AddOn"))
                SetVisibility(true);
            else
                SetVisibility(false);

        }
        private void SetVisibility(Boolean visible)
        {
            if (_mainAddOnWorkspace != null)
                _mainAddOnWorkspace.Visible = visible;
        }
    }
}
