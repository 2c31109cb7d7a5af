/*
 * Target of an import: either the library or the configuration.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces
{
    [Serializable]
    public enum ImportDestination { Library, Configuration }
}
