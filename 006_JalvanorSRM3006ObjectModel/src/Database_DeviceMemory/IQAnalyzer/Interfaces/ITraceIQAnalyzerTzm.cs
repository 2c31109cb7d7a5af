using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.IQAnalyzer.Interfaces
{
    /// <summary>
    /// Interface of a time-domain trace of the IQ analyzer
    /// </summary>
    public interface ITraceIQAnalyzerTzm : ITraceScopeTzm
    {
    }
}
