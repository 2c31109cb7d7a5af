/*
 * An IQ analyzer trace that inherits all scope-trace behaviour from TraceScopeTzm and implements
 * ITraceIQAnalyzerTzm. Its only change is that CreateNew builds an instance of this class.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer
{
    public class TraceIQAnalyzerTzm : TraceScopeTzm, ITraceIQAnalyzerTzm
    {
        #region c´tor

        public TraceIQAnalyzerTzm(TraceType traceType, bool overdriven)
            : base(traceType, overdriven)
        {
        }

        #endregion

        #region ITraceBase<TraceScopeValue> Members

        /// <summary>
        /// Passes the current trace type and overdriven flag on, so the new trace keeps both
        /// settings and has the IQ analyzer type rather than the plain scope type.
        /// </summary>
        protected override ITraceBase<ITraceScopeValueTzm> CreateNew()
        {
            return new TraceIQAnalyzerTzm(Tracetype, Overdriven);
        }

        #endregion
    }
}
