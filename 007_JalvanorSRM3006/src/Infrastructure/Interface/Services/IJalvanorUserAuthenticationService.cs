namespace Jalvanor.SRM3006.Infrastructure.Interface.Services
{
    /// <summary>
    /// Handles a change of the authenticated user.
    /// </summary>
    /// <param name="isAuthenticated">True when the user is now the Jalvanor user.</param>
    public delegate void OnAuthenticationChangedDelegate(bool isAuthenticated);

    /// <summary>
    /// Tells whether the Jalvanor user (who may edit the standards) is logged in, and lets the user
    /// log in with the password.
    /// </summary>
    public interface IJalvanorUserAuthenticationService
    {
        /// <summary>
        /// Raised after each confirmed password entry.
        /// </summary>
        event OnAuthenticationChangedDelegate OnAuthenticationChanged;

        /// <summary>
        /// Whether the current user is the Jalvanor user.
        /// </summary>
        bool IsAuthenticatedJalvanorUser { get; }

        /// <summary>
        /// Asks for the password and changes the user.
        /// </summary>
        void ShowPasswordQuestion();
    }
}
