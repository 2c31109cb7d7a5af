/*
 * Time counterpart of ICombinedSIUnit: an SIPraefix plus an ISITimeUnit. Unlike the read-only
 * frequency version, both are settable here.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.TimeConverter.Interfaces
{
    public interface ICombinedTimeSIUnit : IItemBase 
    {
        Utilities.Units.CombinedSIUnitConverter.Interfaces.SIPraefix Praefix { get; set; }
        ISITimeUnit Unit { get; set; }
    }
}
