using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    /// <summary>
    /// Class takes a pointer to the SRM data and converts them to a list of floats
    /// </summary>
    public class TraceVirt<T, S> : List<T>, ITraceVirt<T, S>
    {
        /// <summary>
        /// The wrapped trace source. The base list's own storage is never filled.
        /// </summary>
        protected readonly S _trace;

        /// <summary>
        /// Constructor, initilaize with a pointer to an ITrace object
        /// </summary>
        /// <param name="aTrace"></param>
        public TraceVirt(S aTrace) :
            base()
        {
            _trace = aTrace; 
        }

        /// <summary>
        /// Subclasses must override this indexer to read from the wrapped trace; the base version
        /// rejects both reading and writing.
        /// </summary>
        public virtual T this[int aRowIndex]
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }

        }
    }
}
