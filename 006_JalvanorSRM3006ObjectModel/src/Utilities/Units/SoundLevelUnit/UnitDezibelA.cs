using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit
{
    /// <summary>
    /// The cache treats every UnitDezibelA as equal because SoundLevelUnit compares types only.
    /// </summary>
    [Serializable]
    public class UnitDezibelA : SoundLevelUnit
    {
        /// <summary>
        /// Returns the DezibelA as a string
        /// </summary>
        /// <returns>a string with a unit identifier</returns>
        public override string ToString()
        {
            // This symbol is what GetSoundLevelUnitFromString matches, ignoring case.
            return "dBA";
        }
    }
}
