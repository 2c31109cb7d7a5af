/*
 * Picks the user type from a password: null, empty or any unrecognised password gives an SRMUser,
 * and only the single password compared below gives a JalvanorUser.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    /// <summary>
    /// centralized user instantiation
    /// </summary>
    [Serializable]
    internal static class UserFactory
    {
        internal static ISRMUser GetUser()
        {
            return GetUser(String.Empty);
        }

        internal static ISRMUser GetUser(String password)
        {
            // Checked first so that a null password never reaches Equals.
            if (String.IsNullOrEmpty(password)){
                return new SRMUser();
            }
            // The comparison is ordinal and case-sensitive.
            if (password.Equals("JALVANOR"))
            {
                return new JalvanorUser();
            }
            //else
            return new SRMUser();
        }
    }
}
