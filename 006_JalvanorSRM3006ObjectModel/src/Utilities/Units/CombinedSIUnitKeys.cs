/*
 * Frequency unit keys, from GigaHertz down to Hertz.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units
{
    [Serializable]
    public enum CombinedSIUnitKeys { GigaHertz, MegaHertz, KiloHertz, Hertz }
}
