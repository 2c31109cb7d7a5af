/*
 * Stands for the decibel unit of an external device attenuation factor. It holds no state of its
 * own, so equality depends only on runtime type, and its text form is "dB".
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit
{
    [Serializable]
    class UnitExternalDeviceAttenuationFactorDezibel : ItemBase,
                                                              IUnitExternalDeviceAttenuationFactor
    {
        #region IEquatable<IUnitExternalDeviceAttenuationFactor> Members

        /// <summary>
        /// Any two objects of exactly the same runtime type are equal, while a derived type counts
        /// as different; a null argument throws NullReferenceException at other.GetType().
        /// </summary>
        public bool Equals(IUnitExternalDeviceAttenuationFactor other)
        {
            if (this.GetType() != other.GetType())
            {
                return false;
            }
            return true;
        }

        #endregion

        public override string ToString()
        {
            return "dB";
        }
    }
}
