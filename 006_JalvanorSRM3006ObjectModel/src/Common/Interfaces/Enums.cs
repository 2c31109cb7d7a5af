/*
 * Enumerations for the outcome of reading a message and for the protocol kind.
 */
namespace Jalvanor.SRM3006.ObjectModel.Common.Interfaces
{
    public enum MessageReadState
    {
        Complete, Incomplete, Overflow, Error
    }

    public enum ProtocolType
    {
        Unknown, Binary, ASCII
    }
}
