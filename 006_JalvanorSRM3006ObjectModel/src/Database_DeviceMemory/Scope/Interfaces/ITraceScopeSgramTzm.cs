using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    /// <summary>
    /// Interface of a 1d trace of a scope spectrogram
    /// </summary>
    public interface ITraceScopeSgramTzm : ITraceBase<ITraceScopeValueTzm>
    {
    }
}
