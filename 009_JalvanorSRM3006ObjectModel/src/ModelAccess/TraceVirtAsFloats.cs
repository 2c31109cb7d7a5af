using System.Collections;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    /// <summary>
    /// Class takes a pointer to the SRM data and converts them to a list of floats
    /// </summary>
    public class TraceVirtAsFloats : TraceVirt<float, ITraceAsValues>, ITraceVirtAsFloats
    {
        /// <summary>
        /// Constructor, initilaize with a pointer to an ITrace object
        /// </summary>
        /// <param name="aTrace"></param>
        public TraceVirtAsFloats(ITraceAsValues aTrace)
            : base(aTrace) { }

        /// <summary>
        /// The indexer for this collection class
        /// </summary>
        /// <param name="aRowIndex"></param>
        /// <returns></returns>
        public override float this[int aRowIndex]
        {
            // Values are read live from the wrapped trace on each access, not copied.
            get { return _trace[aRowIndex].TraceValue; }
        }

        /// <summary>
        /// Count and GetEnumerator hide the list members rather than override them. Callers holding
        /// the object as List&lt;float&gt; see an empty list.
        /// </summary>
        public new int Count
        {
            get { return _trace.Count; }
        }

        /// <summary>
        /// Enumeration goes through the overridden indexer, so it reflects the trace as it stands
        /// at each step.
        /// </summary>
        public new IEnumerator<float> GetEnumerator()
        {
            for (int index = 0; index < Count; index++)
                yield return this[index];
        }
    }
}
