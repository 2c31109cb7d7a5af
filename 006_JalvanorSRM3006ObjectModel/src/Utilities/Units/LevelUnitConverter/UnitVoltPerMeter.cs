/*
 * Level unit for volts per meter; ToString gives the display symbol V/m.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.LevelUnitConverter
{
    [Serializable]
    public class UnitVoltPerMeter : LevelUnit
    {
        public override String ToString()
        {
            return "V/m";
        }
    }
}
