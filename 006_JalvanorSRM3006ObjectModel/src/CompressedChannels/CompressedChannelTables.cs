/*
 * Holds an ordered list of named compressed-channel tables and answers channel queries in two
 * steps: it finds a table by name, then hands the channel number to that table. Tables enter only
 * through AddChannelTable, which refuses null, and the enumerators and Count expose the same list
 * in the order the tables were added. Name lookup is a linear scan using string equality, so when
 * two tables share a name the one added first is always found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.CompressedChannels
{
    public class CompressedChannelTables : ICompressedChannelTables
    {
        #region Member

        private readonly List<ICompressedChannelTable> _tables;

        #endregion

        #region Constructor

        public CompressedChannelTables()
        {
            _tables = new List<ICompressedChannelTable>();
        }

        #endregion

        #region ICompressedChannelTables Members

        public IEnumerator<ICompressedChannelTable> GetEnumerator()
        {
            return _tables.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _tables.GetEnumerator();
        }

        public void AddChannelTable(ICompressedChannelTable table)
        {
            // Null is refused here so that GetTableByName can read Name on every stored entry
            // without a null check.
            if (table == null)
            {
                throw new ArgumentException();
            }
            _tables.Add(table);
        }

        public int Count
        {
            get { return _tables.Count; }
        }

        #endregion

        #region IChannelTables Members

        public ICompressedChannelInformation GetChannelInformationForChannel(String tableName, float channelNumber)
        {
            ICompressedChannelTable lTable = GetTableByName(tableName);
            // Unlike GetTableByName, which returns null, an unknown table name surfaces here as an
            // ArgumentException before any channel lookup is attempted.
            if (lTable == null)
            {
                throw new ArgumentException();
            }
            return lTable.GetChannelInformationForChannel(channelNumber);
        }

        #endregion

        #region Table Lookup

        public ICompressedChannelTable GetTableByName(String tableName)
        {
            // Returns the first match, e.g. tables added as "A", "B", "A" yield the first "A" for
            // the name "A"; a null tableName matches a table whose Name is null.
            foreach (var channelTable in _tables)
            {
                if (channelTable.Name == tableName)
                {
                    return channelTable;
                }
            }
            return null;
        }


        #endregion
    }
}
