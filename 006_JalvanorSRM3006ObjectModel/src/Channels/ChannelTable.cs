/*
 * Holds a channel table whose name is set once in the constructor and whose entry collection is
 * created empty there, then handed out by reference for callers to fill.
 */
using Jalvanor.SRM3006.ObjectModel.Channels.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Channels
{
    public class ChannelTable : IChannelTable
    {
        private string _name;
        private readonly IChannelTableEntryCollection _entries;

        public string Name
        {
            get { return _name; }
        }

        public IChannelTableEntryCollection Entries
        {
            get { return _entries; }
        }

        public ChannelTable(string name)
        {
            _name = name;
            _entries = new ChannelTableEntryCollection();
        }
    }
}
