/*
 * Declares the safety trace collection: the generic collection of safety traces and values, plus a
 * spatial-average count that is read here and changed through Set or TrySet.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces
{
    public interface ITraceCollectionSafetyTzm : ITraceCollectionTzm<ITraceSafetyTzm, ITraceSafetyValueTzm>
    {
        long NumberSpatialAverages
        {
            get;
        }

        bool TrySetNumberSpatialAverages(long numberSpatialAverages);
        void SetNumberSpatialAverages(long numberSpatialAverages);
    }
}
