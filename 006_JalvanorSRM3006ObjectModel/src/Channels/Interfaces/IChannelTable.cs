/*
 * Describes a named channel table and the collection holding its entries.
 */
namespace Jalvanor.SRM3006.ObjectModel.Channels.Interfaces
{
    public interface IChannelTable
    {
        string Name { get; }
        IChannelTableEntryCollection Entries { get; }
    }
}
