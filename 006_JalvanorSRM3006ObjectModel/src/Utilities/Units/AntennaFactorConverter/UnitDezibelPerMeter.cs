/*
 * Antenna factor unit whose only behaviour is its display text. Equality comes from the base
 * class, so all instances are equal.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter
{
    [Serializable]
    public class UnitDezibelPerMeter : UnitAntennaFactor
    {
        public override string ToString()
        {
            return "dB/m";
        }
    }
}
