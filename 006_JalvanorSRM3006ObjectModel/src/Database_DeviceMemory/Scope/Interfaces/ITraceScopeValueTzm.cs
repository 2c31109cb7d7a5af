using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces
{
    /// <summary>
    /// Interface of a scope trace value
    /// </summary>
    public interface ITraceScopeValueTzm : ITraceBaseValue
    {
    }
}
