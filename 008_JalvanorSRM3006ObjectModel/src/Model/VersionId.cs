/*
 * Holds a three-part version number that cannot change after construction, and compares it part by
 * part with any other IVersionId.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// Version in major-to-minor order, for example VersionId(5, 3, 1) for "Ver=5.3.1".
    /// </summary>
    [Serializable]
    public class VersionId : IVersionId
    {
        private readonly int _index;
        private readonly int _subIndex;
        private readonly int _subSubIndex;

        /// <summary>
        /// Takes the parts in major-to-minor order and stores them as given; negative or zero parts
        /// are not checked.
        /// </summary>
        public VersionId(int aIndex, int aSubIndex, int aSubSubIndex)
        {
            _index = aIndex;
            _subIndex = aSubIndex;
            _subSubIndex = aSubSubIndex;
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
                return _subIndex;
            }
        }

        public int SubSubIndex
        {
            get
            {
                return _subSubIndex;
            }
        }

        /// <summary>
        /// Equal only when all three parts match, checked from major down, so 5.3.1 against 5.3.2
        /// fails at the third check; a null argument gives false.
        /// </summary>
        public bool Equals(IVersionId other)
        {
            if (other == null)
                return false;
            if (other.Index != Index)
                return false;
            if (other.SubIndex != SubIndex)
                return false;
            if (other.SubSubIndex != SubSubIndex)
                return false;
            return true;
        }
    }
}
