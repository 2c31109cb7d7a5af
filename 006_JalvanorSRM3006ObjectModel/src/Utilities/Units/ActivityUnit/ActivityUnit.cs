using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit
{
    [Serializable]
    public abstract class ActivityUnit : ItemBase, IActivityUnit
    {

        #region IEquatable<IActivityUnit> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(IActivityUnit other)
        {
            // Equality is by concrete type only. A null other returns false.
            return other != null && this.GetType().Equals(other.GetType());
        }

        #endregion
    }
}
