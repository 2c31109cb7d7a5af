/*
 * Declares a parameterless Store and Recall pair, inherited by communication interfaces and their
 * selector.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    public interface IRecallCommunicationInterface
    {
        void Store();
        void Recall();
    }
}
