/*
 * Declares a manager that exposes only the communication interface selector.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    public interface ICommunicationManager
    {
        ICommunicationInterfaceSelector CommunicationSelector { get; }
    }
}
