/*
 * Trace collection type for IQ analyzer traces, taking all behaviour from the scope base
 * collection with IQ analyzer trace types.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer
{
    public class TraceCollectionIQAnalyzerTzm: TraceCollectionScopeBaseTzm<ITraceIQAnalyzerTzm, Scope.Interfaces.ITraceScopeValueTzm>, Interfaces.ITraceCollectionIQAnalyzerTzm
    {
    }
}
