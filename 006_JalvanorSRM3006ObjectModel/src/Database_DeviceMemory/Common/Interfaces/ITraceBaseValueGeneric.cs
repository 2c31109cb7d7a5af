/*
 * Declares a read-only accessor for a single trace value of type Y.
 */
namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces
{
    public interface ITraceBaseValueGeneric<Y>
    {
        Y TraceBaseValue { get; }
    }
}
