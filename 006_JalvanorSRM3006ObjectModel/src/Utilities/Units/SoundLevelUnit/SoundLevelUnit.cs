using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit
{
    /// <summary>
    /// SoundLevelUnit class
    /// </summary>
    [Serializable]
    public class SoundLevelUnit : ItemBase, ISoundLevelUnit
    {
        #region IEquatable<ISoundLevelUnit> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(ISoundLevelUnit other)
        {
            // Two sound-level units are equal only when their runtime types match. A null other
            // throws instead of returning false.
            if (GetType() != other.GetType())
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
