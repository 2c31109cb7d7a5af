using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    [Serializable]
    public abstract class LevelUnit : ItemBase, ILevelUnit
    {

        #region IEquatable<ILevelUnit> Members

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">An object to compare with this object.</param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(ILevelUnit other)
        {
            // Two units are equal exactly when their runtime classes are the same, regardless of
            // instance state. The cache lists in UnitFlyweightFactory depend on this.
            return this.GetType().Equals(other.GetType());
        }

        #endregion
    }
}
