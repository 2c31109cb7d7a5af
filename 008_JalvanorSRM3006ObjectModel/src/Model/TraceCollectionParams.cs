/*
 * Immutable record of a trace collection's sweep state: the averaging progress, the sweep count
 * and the sweep time. All three are set once by the constructor and exposed read-only.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    /// <summary>
    /// class TraceCollectionParams
    /// </summary>
    [Serializable]
    public class TraceCollectionParams : ITraceCollectionParams
    {
        private readonly long _averageProgress;
        private readonly uint _sweepCounter;
        private readonly long _sweepTime;

        /// <summary>
        /// Stores the values as given. Nothing limits their ranges, so a negative progress or sweep
        /// time is kept unchanged.
        /// </summary>
        public TraceCollectionParams(long aAverageProgress, uint aSweepCounter, long aSweepTime)
        {
            _averageProgress = aAverageProgress;
            _sweepCounter = aSweepCounter;
            _sweepTime = aSweepTime;
        }

        #region ITraceCollectionParams Members

        public long AverageProgress
        {
            get { return _averageProgress; }
        }

        public uint SweepCounter
        {
            get { return _sweepCounter; }
        }

        public long SweepTime
        {
            get { return _sweepTime; }
        }

        #endregion
    }
}
