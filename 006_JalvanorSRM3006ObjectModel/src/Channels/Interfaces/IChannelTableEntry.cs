/*
 * Describes one channel by name, number, and lower and upper frequency in hertz.
 */
namespace Jalvanor.SRM3006.ObjectModel.Channels.Interfaces
{
    public interface IChannelTableEntry
    {
        string Name { get; }
        int Number { get; }
        int LowerFrequencyInHertz { get; }
        int UpperFrequencyInHertz { get; }
    }
}
