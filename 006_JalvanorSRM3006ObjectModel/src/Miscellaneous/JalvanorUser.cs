using System;
using System.Xml.Serialization;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    /// <summary>
    /// Class holding all informations about the Jalvanor user
    /// </summary>
    [Serializable()]
    public class JalvanorUser : SRMUser
    {
        #region Constructors

        /// <summary>
        /// Adds nothing to the base class; exists as its own serializable type.
        /// </summary>
        public JalvanorUser() : base()
        { }

        #endregion
    }
}
