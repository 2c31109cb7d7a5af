/*
 * Defines a serializable user item that adds nothing to ItemBase and ISRMUser beyond a public
 * parameterless constructor.
 */
namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    using System;

    using Jalvanor.SRM3006.ObjectModel.Common;
    using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;

    /// <summary>
    /// Specialized for a SRM user.
    /// </summary>
    [Serializable]
    public class SRMUser : ItemBase, ISRMUser
    {
        public SRMUser()
        {
        }
    }

}
