/*
 * Holds an immutable pair of integers, an index and a subindex, fixed at construction and exposed
 * through read-only properties. Two instances count as equal through the typed Equals when both
 * numbers match.
 */
namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer {
    using System;

    public class IndexInfoTzm : IEquatable<IndexInfoTzm> {
        #region Private Fields

        private readonly int _index;

        private readonly int _subindex;

        #endregion Private Fields

        #region Public Constructors

        public IndexInfoTzm(int index, int subindex) {
            _index = index;
            _subindex = subindex;
        }

        #endregion Public Constructors

        #region Public Properties

        public int Index {
            get {
                return _index;
            }
        }

        public int Subindex {
            get {
                return _subindex;
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Returns false for a null argument, then compares Index and then Subindex; both must
        /// match. For example, (3, 1) equals (3, 1) but not (3, 2).
        /// </summary>
        public bool Equals(IndexInfoTzm other) {
            if (other == null) {
                return false;
            }

            if (other.Index != Index) {
                return false;
            }

            if (other.Subindex != Subindex) {
                return false;
            }

            return true;
        }

        #endregion Public Methods
    }
}
