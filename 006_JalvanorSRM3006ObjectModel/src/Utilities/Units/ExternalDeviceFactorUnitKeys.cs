/*
 * External device factors have a single unit key, Dezibel.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public enum ExternalDeviceFactorUnitKeys { Dezibel }
}
