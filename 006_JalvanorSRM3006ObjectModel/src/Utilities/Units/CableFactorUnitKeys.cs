/*
 * Cable factor units have a single key, Dezibel, which is also the default.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public enum CableFactorUnitKeys { Dezibel }
}
