/*
 * A sound level unit whose text form is "A".
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.SoundLevelUnit
{
    [Serializable]
    public class UnitA : SoundLevelUnit
    {
        public override string ToString()
        {
            return "A";
        }
    }
}
