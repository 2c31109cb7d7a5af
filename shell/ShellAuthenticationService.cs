using Jalvanor.LicenceKeySDK.LicenceKeyValidator;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI.Services;

namespace Jalvanor.SRM3006.Shell
{
    /// <summary>
    /// The authentication service of the shell. It also describes the running software
    /// (<see cref="IActiveSRMSoftware"/>): the modules fetch the <see cref="IAuthenticationService"/>
    /// and cast it to that interface. The key layout and the key check come from the licence key
    /// validator; the software runs in the standard mode until a valid key is set.
    /// </summary>
    public class ShellAuthenticationService : IAuthenticationService, IActiveSRMSoftware
    {
        #region Constants

        /// <summary>
        /// The product number ID a key of this software is issued for (low byte: application,
        /// high byte: add-on). The code names none; the product number 3006 is taken.
        /// </summary>
        private const uint ApplicationPNID = 3006;

        #endregion

        #region Fields

        private SoftwareLicenceMode _licenceMode = SoftwareLicenceMode.Standard;

        #endregion

        #region IActiveSRMSoftware Members

        /// <summary>
        /// The licence mode: standard until a valid key was set.
        /// </summary>
        public SoftwareLicenceMode LicenceMode
        {
            get { return _licenceMode; }
        }

        /// <summary>
        /// The number of groups of a key.
        /// </summary>
        public int NumberOfKeyGroups
        {
            get { return Validation.NumberOfKeyGroups; }
        }

        /// <summary>
        /// The number of letters of a key group.
        /// </summary>
        public int NumberOfLettersPerKeyGroup
        {
            get { return Validation.NumberOfLettersPerKeyGroup; }
        }

        /// <summary>
        /// The character between the key groups.
        /// </summary>
        public char KeyGroupDelimiterChar
        {
            get { return Validation.KeyGroupDelimiterChar; }
        }

        /// <summary>
        /// Checks the key with the licence key validator; only a valid key switches the software to
        /// the TS mode.
        /// </summary>
        /// <param name="key">The key, groups joined by <see cref="KeyGroupDelimiterChar"/>.</param>
        /// <returns>True if the key is valid.</returns>
        public bool SetKey(string key)
        {
            if (!Validation.Validate(ApplicationPNID, key))
            {
                return false;
            }
            _licenceMode = SoftwareLicenceMode.Ts;
            return true;
        }

        #endregion
    }
}
