/*
 * Pairs a service's IServiceInfo with the index of the group that holds it.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    public interface IServiceInfoOfServiceWithinGroup
    {
        int GroupIndex { get; }
        IServiceInfo ServiceInfo { get; }
    }
}
