using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces
{
    /// <summary>
    /// Scope collection of IQ analyzer traces
    /// </summary>
    public interface ITraceCollectionIQAnalyzerTzm : ITraceCollectionScopeBaseTzm<ITraceIQAnalyzerTzm, ITraceScopeValueTzm>
    {
    }
}
