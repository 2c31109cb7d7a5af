/*
 * Static helper that takes a cable attenuation factor with its source and target units and returns
 * a value. A null unit, or two units of the same type, returns the input at once.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit
{
    [Serializable]
    static class CableAttenuationFactorConverter
    {
        internal static double Convert(double value, IUnitCableAttenuationFactor from, IUnitCableAttenuationFactor to)
        {
            if (from == null)
                return value;

            if (to == null)
                return value;

            if (from.GetType() == to.GetType())
                return value;

            return value;
        }
    }
}
