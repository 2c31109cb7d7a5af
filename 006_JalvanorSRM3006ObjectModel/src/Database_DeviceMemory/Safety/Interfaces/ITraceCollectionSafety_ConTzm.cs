/*
 * Declares the condensed safety trace collection: the generic collection of condensed traces and
 * values, plus a spatial-average count that is read here and written only through
 * SetNumberSpatialAverages or TrySetNumberSpatialAverages.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces
{
    public interface ITraceCollectionSafety_ConTzm : ITraceCollectionTzm<ITraceSafety_ConTzm, ITraceSafety_ConValueTzm>
    {
        long NumberSpatialAverages
        {
            get;
        }

        bool TrySetNumberSpatialAverages(long numberSpatialAverages);

        void SetNumberSpatialAverages(long numberSpatialAverages);
    }
}
