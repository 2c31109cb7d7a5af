using System;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.ExternalDeviceAttenuationFactorUnit
{
    /// <summary>
    /// Converter class for conversion between different external device attenuation factors
    /// </summary>
    [Serializable]
    static class ExternalDeviceAttenuationFactorConverter
    {
        #region Methods
            /// <summary>
            /// Converts one attenuation factor unit to other one
            /// </summary>
            /// <param name="value">Value to convert</param>
            /// <param name="from">From attenuation factor unit</param>
            /// <param name="to">To attenuation factor unit</param>
            /// <returns>Converted value</returns>
            internal static double Convert(double value, IUnitExternalDeviceAttenuationFactor from, IUnitExternalDeviceAttenuationFactor to)
            {
                // A null unit on either side returns the value as it is.
                if (from == null)
                { return value; }
                if (to == null)
                { return value; }
                // Matching unit types need no conversion.
                if (from.GetType() == to.GetType())
                { return value; }

                // Units of different types also return the value as it is.
                return value; 
            }
        #endregion Methods
    }
}
