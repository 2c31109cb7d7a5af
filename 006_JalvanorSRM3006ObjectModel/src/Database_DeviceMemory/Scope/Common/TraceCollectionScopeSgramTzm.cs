using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope
{
    namespace Common
    {
        /// <summary>
        /// Spectrogram trace collection; MaxTraces, Overdriven and TraceType have no setters here.
        /// </summary>
        public class TraceCollectionScopeSgramTzm :
            TraceCollectionScopeBaseTzm<ITraceScopeSgramTzm, ITraceScopeValueTzm>,
            ITraceCollectionScopeSgramTzm
        {
            /// <summary>
            /// 0 until something writes it.
            /// </summary>
            protected int m_MaxTraces;

            public int MaxTraces
            {
                get { return m_MaxTraces; }
            }

            /// <summary>
            /// In case of detector set of POSITIVE it contains to overdriven data, 
            /// in case of detector Peak it contains Overdriven if there ist at least one Overdriven trace.
            /// In all other cases its false.
            /// </summary>
            protected bool m_Overdriven;
            /// <summary>
            /// In case of detector set of POSITIVE it contains to overdriven data, 
            /// in case of detector Peak it contains Overdriven if there ist at least one Overdriven trace.
            /// In all other cases its false.
            /// </summary>
            public bool Overdriven
            {
                get { return m_Overdriven; }
            }

            /// <summary>
            /// Keeps the default enum value until it is written.
            /// </summary>
            protected TraceType m_TraceType;

            public TraceType TraceType
            {
                get { return m_TraceType; }
            }
        }
    }
}
