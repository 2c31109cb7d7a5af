/*
 * Keeps an ordered list of channel tables in which each name occurs only once. Add rejects a null
 * table or a name already present with a localized ArgumentException; the tables can then be read
 * by position, looked up by name, or enumerated in insertion order. Both the duplicate check and
 * the name lookup are linear scans that compare names with string ==, so matching is exact and
 * case-sensitive.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Channels.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Channels
{
    public class ChannelTables : IEnumerable<IChannelTable>
    {
        /// <summary>
        /// Filled only through Add, so positions follow insertion order and no two entries share a
        /// name.
        /// </summary>
        private readonly List<IChannelTable> _tables;
       
        public ChannelTables()
        {
            _tables = new List<IChannelTable>();
        }

        public int Count
        {
            get
            {
                return _tables.Count;
            }
        }

        /// <summary>
        /// adds a new channel table. if table is null or channel table name
        /// already exists this function throws an ArgumentException.
        /// </summary>
        public void Add(IChannelTable table)
        {
            if(table == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullChannelTableNotAllowed"));
            }

            if (CheckTableNameAlreadyExists(table.Name))
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_ChannelTableNameAlreadyExists"));
            }

            _tables.Add(table);
        }

        /// <summary>
        /// Uses ordinal string equality: "Net" and "net" count as different names, while two tables
        /// whose names are both null count as the same.
        /// </summary>
        private bool CheckTableNameAlreadyExists(string tableName)
        {
            foreach (IChannelTable table in _tables)
            {
                if (table.Name == tableName)
                {
                    return true;
                }
            }

            return false;
        }

        public IChannelTable this[int index]
        {
            get
            {
                // An index outside 0..Count-1 makes the list throw ArgumentOutOfRangeException.
                return _tables[index];
            }
        }

        public IChannelTable this[string tablename]
        {
            get
            {
                foreach (IChannelTable t in _tables)
                {
                    if(t.Name == tablename)
                    {
                        return t;
                    }
                }

                // Reached when no table has the given name; unlike Add, this exception carries no
                // message.
                throw new ArgumentException();
            }
        }

        #region Implementation of IEnumerable
        public IEnumerator<IChannelTable> GetEnumerator()
        {
            return _tables.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _tables.GetEnumerator();
        }
        #endregion
    }
}
