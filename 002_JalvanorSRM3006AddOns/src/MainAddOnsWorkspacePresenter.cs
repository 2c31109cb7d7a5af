/*
 * The presenter for the add-on workspace view; it passes readiness on to its base class and closes
 * the view through CloseView.
 */
using Jalvanor.SRM3006.Infrastructure.Interface;

using Jalvanor.SRM3006.AddOns.Constants;


namespace Jalvanor.SRM3006.AddOns
{
    public class MainAddOnsWorkspacePresenter : Presenter<IMainAddOnsWorkspace>
    {
        public override void OnViewReady()
        {
            base.OnViewReady();
        }

        public void OnCloseView()
        {
            CloseView();
        }

       
    }
}
