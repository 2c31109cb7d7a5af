/*
 * An enumerable collection of channel entries, with adding and lookup by position or name. The
 * shown implementation throws on null, duplicate names or duplicate numbers.
 */
using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Channels.Interfaces
{
    public interface IChannelTableEntryCollection : IEnumerable<IChannelTableEntry>
    {
        void Add(IChannelTableEntry entry);
        // auch enumerierbar
        int Count { get; }
        IChannelTableEntry this[int index] { get; }
        // Index über Name
        IChannelTableEntry this[string name] { get; }
    }
}
