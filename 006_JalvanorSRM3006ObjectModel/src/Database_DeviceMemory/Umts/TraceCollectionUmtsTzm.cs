/*
 * Specializes the generic trace collection for UMTS traces and adds no state of its own. CreateNew
 * supplies a new empty instance of this type. Clone adds a clone of each trace to the base clone.
 * Equals adds only a type check on top of the base comparison.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Umts
{
    /// <summary>
    /// Implements ITraceCollectionUmtsTzm based on the TraceCollectionTzm base class
    /// </summary>
    public class TraceCollectionUmtsTzm
        :
            TraceCollectionTzm<ITraceUmtsTzm, ITraceUmtsValueTzm>, ITraceCollectionUmtsInternal, ITraceCollectionUmtsTzm
    {
        #region ConstructorsAndDestructors
        public TraceCollectionUmtsTzm()
        {
        }
        #endregion

        #region Methods
        protected override ITraceCollectionTzm<ITraceUmtsTzm, ITraceUmtsValueTzm> CreateNew()
        {
            return new TraceCollectionUmtsTzm();
        }

        /// <summary>
        /// Returns null if base.Clone is not an ITraceCollectionUmtsInternal or if any trace clone
        /// is not an ITraceUmtsTzm. Otherwise each cloned trace is added in the order Traces yields
        /// them.
        /// </summary>
        public override object Clone()
        {
            var result = base.Clone() as ITraceCollectionUmtsInternal;
            if (result == null)
            {
                return result;
            }
            foreach (ITraceUmtsTzm trace in Traces)
            {
                var clone = trace.Clone() as ITraceUmtsTzm;
                if (clone == null)
                {
                    return null;
                }
                result.AddTrace(clone);
            }
            return result;
        }

        /// <summary>
        /// Since there are no extra fields, two collections are equal when the base comparison
        /// succeeds and the other object also implements ITraceCollectionUmtsInternal.
        /// </summary>
        public override bool Equals(ITraceCollectionTzm<ITraceUmtsTzm, ITraceUmtsValueTzm> other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            var otherTzm = other as ITraceCollectionUmtsInternal;
            if (otherTzm == null)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
