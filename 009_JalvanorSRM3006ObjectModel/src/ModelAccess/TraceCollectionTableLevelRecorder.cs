/*
 * Table of level-recorder rows over a level-recorder trace collection; each read builds a
 * TraceCollectionRowLevelRecorder for the requested index.
 */
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess
{
    #region LevelRecorder
    public class TraceCollectionTableLevelRecorder : TraceCollectionTable<ITraceCollection, ITraceCollectionRowLevelRecorder>, ITraceCollectionTableLevelRecorder
    {
        public TraceCollectionTableLevelRecorder(ITraceCollectionLevelRecorder aTraceCollection)
            : base(aTraceCollection)
        {
        }

        /// <summary>
        /// Hides the base indexer so callers get the level-recorder row type; the cast holds
        /// because the constructor only accepts a level-recorder collection.
        /// </summary>
        public new ITraceCollectionRowLevelRecorder this[int aRowIndex]
        {
            get
            {
                return new TraceCollectionRowLevelRecorder((ITraceCollectionLevelRecorder)_collection, aRowIndex);
            }
            set
            {
                Add(value);
            }
        }

        /// <summary>
        /// Reached through the base indexer and enumerator; a collection of any other type throws
        /// InvalidCastException.
        /// </summary>
        protected override ITraceCollectionRowLevelRecorder CreatNewRow(ITraceCollection aTraceCollection, int aRowIndex)
        {
            return new TraceCollectionRowLevelRecorder((ITraceCollectionLevelRecorder)aTraceCollection, aRowIndex);
        }
    }
    #endregion LevelRecorder
}
