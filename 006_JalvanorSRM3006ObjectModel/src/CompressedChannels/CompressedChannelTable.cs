/*
 * Keeps a named, ordered list of compressed band entries and answers channel lookups by asking
 * each band in the order it was added. The first band that recognises the channel wins. The table
 * can be enumerated and indexed like a read-only list, and it only grows through AddBandEntry.
 */
using System;
using System.Collections.Generic;

using Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.CompressedChannels
{
    public class CompressedChannelTable : ICompressedChannelTable
    {
        private readonly List<ICompressedBandEntry> _bands;
        private readonly string _name;

        public CompressedChannelTable(string tableName)
        {
            _name = tableName;
            _bands = new List<ICompressedBandEntry>();
        }

        public void AddBandEntry(ICompressedBandEntry bandEntry)
        {
            // A null entry is rejected here because the lookup loop calls a method on every stored
            // entry.
            if (bandEntry == null)
                throw new ArgumentException();

            _bands.Add(bandEntry);
        }

        /// <summary>
        /// Returns the first non-null answer in insertion order, so if two bands both cover a
        /// channel, the band added earlier hides the later one. It returns null for an empty table
        /// or when no band knows the channel number.
        /// </summary>
        public ICompressedChannelInformation GetChannelInformationForChannel(float channelNumber)
        {
            ICompressedChannelInformation info = null;

            foreach (ICompressedBandEntry bandEntry in _bands)
            {
                info = bandEntry.GetChannelInformationForChannelNumber(channelNumber);

                if (info != null)
                    return info;
            }

            return null;
        }

        public IEnumerator<ICompressedBandEntry> GetEnumerator()
        {
            return _bands.GetEnumerator();
        }

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return _bands.GetEnumerator();
        }

        #endregion

        public int Count
        {
            get { return _bands.Count; }
        }

        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Uses list indexing, so an index outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public ICompressedBandEntry this[int index]
        {
            get { return _bands[index]; }
        }
    }
}
