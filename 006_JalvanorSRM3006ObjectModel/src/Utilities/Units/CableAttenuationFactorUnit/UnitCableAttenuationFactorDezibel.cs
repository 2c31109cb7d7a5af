/*
 * Decibel unit for cable attenuation factors: it prints as "dB" and counts as equal to any object
 * of exactly the same runtime type.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.CableAttenuationFactorUnit
{
    [Serializable]
    class UnitCableAttenuationFactorDezibel : ItemBase, IUnitCableAttenuationFactor
    {
        public bool Equals(IUnitCableAttenuationFactor other)
        {
            // A null argument throws here, because GetType is called on it.
            if (GetType() != other.GetType())
            {
                return false;
            }

            return true;
        }

        public override string ToString()
        {
            return "dB";
        }
    }
}
