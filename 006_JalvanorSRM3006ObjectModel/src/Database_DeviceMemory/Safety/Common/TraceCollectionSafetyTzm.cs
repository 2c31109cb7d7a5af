/*
 * Keeps a spatial-average count on top of the generic TraceCollectionTzm behaviour for
 * ITraceSafetyTzm traces and ITraceSafetyValueTzm values. The count is a plain long that starts at
 * zero. Only the two setter methods change it, and both store the caller's value unchanged.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    namespace Common
    {
        using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;


        public class TraceCollectionSafetyTzm :
            TraceCollectionTzm<ITraceSafetyTzm, ITraceSafetyValueTzm>,
            ITraceCollectionSafetyTzm
        {
            protected long m_NumberSpatialAverages;
            public long NumberSpatialAverages
            {
                get { return m_NumberSpatialAverages; }
            }

            /// <summary>
            /// Stores any value, including zero or negative counts, and returns true in every case.
            /// SetNumberSpatialAverages makes the same assignment without a result.
            /// </summary>
            public bool TrySetNumberSpatialAverages(long numberSpatialAverages)
            {
                m_NumberSpatialAverages = numberSpatialAverages;
                return true;
            }

            public void SetNumberSpatialAverages(long numberSpatialAverages)
            {
                m_NumberSpatialAverages = numberSpatialAverages;
            }
        }
    }
}
