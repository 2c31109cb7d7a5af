/*
 * A unit type usable wherever a level, activity or sound level unit is expected. Its equality
 * depends only on runtime type, so any two instances compare equal and an object of another type
 * does not.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ActivityUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public class UnitRawValue : Common.ItemBase,
                                ILevelUnit,
                                IEquatable<ILevelUnit>,
                                IActivityUnit,
                                IEquatable<IActivityUnit>,
                                ISoundLevelUnit,
                                IEquatable<ISoundLevelUnit>
    {
        #region Implementation of IEquatable<ILevelUnit>

        /// <summary>
        /// True only when other has exactly the same runtime type, so an instance of a derived
        /// class compares false. The two overloads below apply the same rule for the activity and
        /// sound level interfaces.
        /// </summary>
        public bool Equals(ILevelUnit other)
        {
            if (GetType() != other.GetType())
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Implementation of IEquatable<IActivityUnit>

        public bool Equals(IActivityUnit other)
        {
            if (GetType() != other.GetType())
            {
                return false;
            }

            return true;
        }

        #endregion

        #region Implementation of IEquatable<ISoundLevelUnit>

        public bool Equals(ISoundLevelUnit other)
        {
            if (GetType() != other.GetType())
            {
                return false;
            }

            return true;
        }
        #endregion
    }
}
