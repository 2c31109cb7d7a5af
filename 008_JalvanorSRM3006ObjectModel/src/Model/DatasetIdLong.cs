/*
 * Extends a dataset id with a doublet index and a flag for storage as part of a measurement set,
 * and round-trips it through text of the form index.subindex;doublet;flag. The string constructor
 * parses what ToString writes. Equality checks all four values, and the hash comes from the
 * lowercased text, so equal ids hash alike.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    public class DatasetIdLong : IDatasetIdLong
    {
        private readonly int _index;
        private readonly int _subindex;
        private readonly int _doublet;
        private readonly bool _storedAsPartOfMeasurementSet;

        /// <summary>
        /// Leaves all three numbers at 0 and the flag false.
        /// </summary>
        public DatasetIdLong()
        {
        }
        public DatasetIdLong(int aIndex, int aSubindex, int aDoublet, bool aStoredAsPartOfMeasurementSet)
            : base()
        {
            _index = aIndex;
            _subindex = aSubindex;
            _doublet = aDoublet;
            _storedAsPartOfMeasurementSet = aStoredAsPartOfMeasurementSet;
        }
        /// <summary>
        /// Reads index and subindex from the given short id once; a null id throws
        /// NullReferenceException.
        /// </summary>
        public DatasetIdLong(IDatasetId aDatasetId, int aDoublet, bool aStoredAsPartOfMeasurementSet)
        {
            _index = aDatasetId.Index;
            _subindex = aDatasetId.SubIndex;
            _doublet = aDoublet;
            _storedAsPartOfMeasurementSet = aStoredAsPartOfMeasurementSet;
        }
        /// <summary>
        /// Parses the index up to the first '.', then the subindex and the doublet each up to the
        /// next ';', and the flag from the rest. For "3.1;2;True" the separators sit at 1, 3 and 5,
        /// giving 3, 1, 2 and true. A missing separator makes IndexOf return -1 and Substring
        /// throw, and Convert.ToBoolean accepts only true or false in any letter case.
        /// </summary>
        public DatasetIdLong(string aDatasetIdLongStr)
        {
            string str1 = aDatasetIdLongStr.Substring(0, aDatasetIdLongStr.IndexOf('.'));
            int position = aDatasetIdLongStr.IndexOf('.', 0) + 1;
            string str2 =
                aDatasetIdLongStr.Substring(position,
                                                   aDatasetIdLongStr.IndexOf(';', position) - position);
            position = aDatasetIdLongStr.IndexOf(';', position) + 1;
            string str3 =
                aDatasetIdLongStr.Substring(position,
                                                   aDatasetIdLongStr.IndexOf(';', position) - position);
            position = aDatasetIdLongStr.IndexOf(';', position) + 1;
            string str4 = aDatasetIdLongStr.Substring(position);

            _index = Convert.ToInt32(str1);
            _subindex = Convert.ToInt32(str2);
            _doublet = Convert.ToInt32(str3);
            _storedAsPartOfMeasurementSet = Convert.ToBoolean(str4);
        }

        /// <summary>
        /// Builds a fresh short id from index and subindex on each call and drops doublet and flag,
        /// so two reads give distinct but equal objects.
        /// </summary>
        public IDatasetId DatasetId
        {
            get
            {
                return new DatasetId(_index, _subindex);
            }
        }

        public int DoubletIndex
        {
            get
            {
                return _doublet;
            }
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

        public bool StoredAsPartOfMeasurementSet
        {
            get
            {
                return _storedAsPartOfMeasurementSet;
            }
        }

        /// <summary>
        /// The flag is written as True or False, which the string constructor reads back, so
        /// ToString and parsing round-trip.
        /// </summary>
        public string ToString()
        {
            return _index.ToString() + "." +
                _subindex.ToString() + ";" +
                _doublet.ToString() + ";" +
                _storedAsPartOfMeasurementSet.ToString();
        }

        public bool Equals(IDatasetIdLong other)
        {
            if (other == null)
                return false;
            if (other.Index != Index)
                return false;
            if (other.SubIndex != SubIndex)
                return false;
            if (other.DoubletIndex != DoubletIndex)
                return false;
            if (other.StoredAsPartOfMeasurementSet != StoredAsPartOfMeasurementSet)
                return false;
            return true;
        }

        public bool Equals(IDatasetIdLong mine, IDatasetIdLong other)
        {
            if (other == null)
                return false;
            if (other.Index != mine.Index)
                return false;
            if (other.SubIndex != mine.SubIndex)
                return false;
            if (other.DoubletIndex != mine.DoubletIndex)
                return false;
            if (other.StoredAsPartOfMeasurementSet != mine.StoredAsPartOfMeasurementSet)
                return false;
            return true;
        }

        /// <summary>
        /// ToLower turns True/False into true/false before hashing; equal ids yield the same text
        /// and hence the same hash.
        /// </summary>
        public int GetHashCode(IDatasetIdLong mine)
        {
            return mine.ToString().ToLower().GetHashCode();
        }
    }
}
