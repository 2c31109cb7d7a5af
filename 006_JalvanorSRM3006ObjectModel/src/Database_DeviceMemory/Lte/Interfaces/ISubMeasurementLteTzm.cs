/*
 * Public Lte sub-measurement with read-only traces, a settable signal count, and a list of
 * per-cell common values filled through AddCommonValue or TryAddCommonValue.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.Interfaces
{
    public interface ISubMeasurementLteTzm : ISubMeasurementTzm, ISetupLteTzm
    {
        ITraceCollectionLteTzm TraceCollection { get; }
        int NoOfSignals { get; set; }
        void AddCommonValue(ITraceCommonLteValueTzm commonLteValue);

        bool TryAddCommonValue(ITraceCommonLteValueTzm commonLteValue);

        List<ITraceCommonLteValueTzm> CommonValues { get; }
    }
}
