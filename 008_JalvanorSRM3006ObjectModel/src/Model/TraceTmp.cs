/*
 * A plain List<Y> that also carries an ITraceParams object, set once by the constructor. With the
 * parameterless constructor, TraceParams stays null.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    public class TraceTmp<Y> : List<Y>, ITraceTmp<Y>
    {
        #region fields
        /// <summary>
        /// Readonly, so only the constructors assign it, and the empty constructor leaves it null.
        /// </summary>
        protected readonly ITraceParams _traceParams;
        #endregion

        #region ctors
        /// <summary>
        /// Constructor of empty trace.
        /// </summary>
        public TraceTmp()
        {}

        public TraceTmp(ITraceParams aTraceParams)
        {
            _traceParams = aTraceParams;
        }
        #endregion

        #region Properties
        public ITraceParams TraceParams
        {
            get
            {
                return _traceParams;
            }
        }
        #endregion
    }
}
