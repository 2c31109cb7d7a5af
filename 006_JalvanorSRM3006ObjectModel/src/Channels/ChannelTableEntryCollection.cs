/*
 * Keeps channel table entries in the order they were added, and lets callers add them and find
 * them by position or by name. Add rejects a null entry, and any entry whose name or number
 * matches one already stored, by throwing ArgumentException before anything is stored. This keeps
 * names and numbers unique across the list. The two private checks and the name indexer each walk
 * the whole list, so the cost of adding and looking up grows with the entry count. Enumeration
 * hands out the list's own enumerator, so calling Add during a foreach over the collection makes
 * that enumerator throw on its next step.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Channels.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Channels
{
    public class ChannelTableEntryCollection : IChannelTableEntryCollection
    {
        #region --- private ---
        /// <summary>
        /// Backing list in insertion order. The int indexer exposes this order directly.
        /// </summary>
        private readonly List<IChannelTableEntry> _entries;
        #endregion --- private ---


        #region --- ctor ---
        public ChannelTableEntryCollection()
        {
            this._entries = new List<IChannelTableEntry>();
        }
        #endregion --- ctor ---

        #region --- IChannelTableEntryCollection interface ---
        public void Add(IChannelTableEntry entry)
        {
            // The null check must come first, because the name and number checks read properties
            // of the entry.
            if (entry == null)
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_NullChannelTableEntryNotAllowed"));
            }

            // Names are compared with ordinal, case-sensitive string equality, so "Ch1" and "ch1"
            // count as different names. Two entries with null names do collide.
            if (this.CheckNameExistsYet(entry.Name))
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_ChannelTableEntryWithNameYetExists"));
            }

            // Numbers must be unique independently of names. With entries numbered 1 and 2 stored,
            // adding a new name with number 2 still throws.
            if (this.CheckNumberExistsYet(entry.Number))
            {
                throw new ArgumentException(LanguagePicker.Instance.GetValueForID("ID_ChannelTableEntryWithNameYetExists"));  
            }

            this._entries.Add(entry);
        }

        public int Count { get { return this._entries.Count; } }
        
        /// <summary>
        /// Indexer get channel table entry by index.
        /// </summary>
        /// <param name="index">index of the channel table entry to get</param>
        /// <returns>IChannelTableEntry</returns>
        public IChannelTableEntry this[int index]
        {
            get
            {
                // An index below zero or at or above Count throws ArgumentOutOfRangeException from
                // the list.
                return this._entries[index];
            }
        }

        /// <summary>
        /// Indexer get channel table entry by name.
        /// </summary>
        /// <param name="name">name of the channel table entry to get</param>
        /// <returns>IChannelTableEntry</returns>
        public IChannelTableEntry this[string name]
        {
            get
            {
                foreach (IChannelTableEntry entry in this._entries)
                {
                    // Returns the first match. Because Add keeps names unique, at most one entry
                    // can match.
                    if (entry.Name == name)
                    {
                        return entry;
                    }
                }
                // An unknown name throws an ArgumentException without a message rather than
                // returning null.
                throw new ArgumentException();
            }
        }
        #endregion --- IChannelTableEntryCollection interface ---

        #region --- private ---
        /// <summary>
        /// Check if entry with the passed number already exists
        /// </summary>
        /// <param name="channelNumber">channel number</param>
        /// <returns></returns>
        private bool CheckNumberExistsYet(int channelNumber)
        {
            // Used by Add. It scans every stored entry, so an empty collection always yields
            // false.
            foreach (var entry in this._entries)
            {
                if (entry.Number == channelNumber)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Check if entry with the passed name already exists
        /// </summary>
        /// <param name="name">name</param>
        /// <returns></returns>
        private bool CheckNameExistsYet(string name)
        {
            foreach (var entry in this._entries)
            {
                if (entry.Name == name)
                {
                    return true;
                }
            }
            return false;
        }
        #endregion --- private ---

        #region --- IEnumerable interface ---
        public IEnumerator<IChannelTableEntry> GetEnumerator()
        {
            return this._entries.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration returns the same list enumerator as the generic form.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _entries.GetEnumerator();
        }
        #endregion --- IEnumerable interface ---
    }
}
