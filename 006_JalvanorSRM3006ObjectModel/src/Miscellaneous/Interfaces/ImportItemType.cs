/*
 * Four item kinds for import, with Antenna first and therefore the default.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    [Serializable]
    public enum ImportItemType { Antenna, Cable, ExternalDevice, ServiceTable }
}
