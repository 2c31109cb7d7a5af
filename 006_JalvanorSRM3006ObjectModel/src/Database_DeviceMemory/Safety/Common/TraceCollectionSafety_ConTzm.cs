/*
 * Condensed counterpart of the safety trace collection. It adds a spatial-average count to the
 * generic collection of ITraceSafety_ConTzm traces and their values. The count starts at zero and
 * changes only through the two setters.
 */
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    namespace Common
    {
        public class TraceCollectionSafety_ConTzm : 
            TraceCollectionTzm<ITraceSafety_ConTzm, ITraceSafety_ConValueTzm>,
            ITraceCollectionSafety_ConTzm
        {
            protected long m_NumberSpatialAverages;
            public long NumberSpatialAverages
            {
                get { return m_NumberSpatialAverages; }
            }

            /// <summary>
            /// Accepts every value, zero or negative included, and returns true for each call,
            /// while SetNumberSpatialAverages stores it without a result.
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
