/*
 * Unit choice for GPS altitude: meter, foot or yard.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    [Serializable]
    public enum GPSAltitude { Meter, Foot, Yard }
}
