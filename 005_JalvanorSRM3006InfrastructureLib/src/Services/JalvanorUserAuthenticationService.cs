/*
 * Reports whether the project manager's current user is a JalvanorUser, and runs the password
 * prompt that switches users. The entered password goes to the project manager's ChangeUser, and
 * the returned user's type decides success. Listeners then hear the result through
 * OnAuthenticationChanged, and a localized error box follows on failure.
 */
using System.Windows.Forms;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Microsoft.Practices.ObjectBuilder;
using Microsoft.Practices.CompositeUI;
using Jalvanor.SRM3006.Infrastructure.Library.UI;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.Infrastructure.Library.Services
{
    /// <summary>
    /// Registered with CAB as the IJalvanorUserAuthenticationService; the project manager is
    /// injected by the container.
    /// </summary>
    [Service(typeof(IJalvanorUserAuthenticationService))]
    class JalvanorUserAuthenticationService:IJalvanorUserAuthenticationService
    {
        private IProjectManagerService _pmService;
        public JalvanorUserAuthenticationService([ServiceDependency]IProjectManagerService projectManager)
        {
            _pmService = projectManager;
        }

        public event OnAuthenticationChangedDelegate OnAuthenticationChanged;


        public bool IsAuthenticatedJalvanorUser
        {
            get 
            {
                // Authentication rests only on the runtime type of the current user; a null
                // ActualUser gives false.
                return (_pmService.ActualUser is JalvanorUser);
            }
        }

        public void ShowPasswordQuestion()
        {
            PasswordMessageBox pwc = new PasswordMessageBox();
            
            // Cancelling the dialog leaves the user unchanged and raises no event.
            if(pwc.ShowDialog() == DialogResult.OK)
            {
                var x = _pmService.ChangeUser(pwc.Password);
                // A null result from ChangeUser also counts as not authenticated.
                bool bAuthenticated = x is JalvanorUser;
                // The event is null when nobody has subscribed, so it is checked before raising.
                if (OnAuthenticationChanged != null)
                {
                    // Raised on success and failure alike, and before the error box, so listeners
                    // update before the modal message blocks.
                    OnAuthenticationChanged(bAuthenticated);
                }
                if (!bAuthenticated)
                {
                    MessageBoxView mbox = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_WrongPasswordText"), LanguagePicker.Instance.GetValueForID("ID_WrongPasswordTitle"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    mbox.ShowDialog();
                }
            }
        }

    }
}
