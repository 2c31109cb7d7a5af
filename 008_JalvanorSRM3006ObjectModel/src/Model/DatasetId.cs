/*
 * Identifies a dataset by an integer index and subindex, written as text in the form
 * index.subindex. Two ids are equal when both numbers match, and the hash is taken from that text,
 * so it agrees with equality.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class DatasetId : IDatasetId
    {
        private readonly int _index;
        private readonly int _subindex;

        /// <summary>
        /// Leaves index and subindex at 0, giving the id 0.0.
        /// </summary>
        public DatasetId()
        {            
        }

        public DatasetId(int index, int subindex)
            : base()
        {
            _index = index;
            _subindex = subindex;
        }
        /// <summary>
        /// Splits at the first '.': for "12.3" IndexOf gives 2, so the index is "12" and the
        /// subindex is the text from position 3, "3". A string without '.' makes IndexOf return -1
        /// and Substring throw, and a non-numeric part makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public DatasetId(string aDatasetIdStr)
        {
            string str1 = aDatasetIdStr.Substring(0, aDatasetIdStr.IndexOf('.'));
            int position = aDatasetIdStr.IndexOf('.', 0) + 1;
            string str2 = aDatasetIdStr.Substring(position);
            _index = Convert.ToInt32(str1);
            _subindex = Convert.ToInt32(str2);
        }

        public int Index
        {
            get
            {
                return _index;
            }
        }

        public int SubIndex
        {
            get
            {
                return _subindex;
            }
        }

        public string ToString()
        {
            return _index.ToString() + "." +
                _subindex.ToString();
        }

        public bool Equals(IDatasetId other)
        {
            if (other == null)
                return false;
            if (other.Index != Index)
                return false;
            if (other.SubIndex != SubIndex)
                return false;
            return true;
        }

        public bool Equals(IDatasetId mine, IDatasetId other)
        {
            if (other == null)
                return false;
            if (other.Index != mine.Index)
                return false;
            if (other.SubIndex != mine.SubIndex)
                return false;
            return true;
        }

        public int GetHashCode(IDatasetId mine)
        {
            return mine.ToString().ToLower().GetHashCode();
        }
    }
}
