/*
 * Level unit for volts; ToString returns the symbol V for display.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    [Serializable]
    public class UnitVolt : LevelUnit
    {
        public override String ToString()
        {
            return "V";
        }
    }
}
