/*
 * Holds two values that are set once in the constructor and then only read: a maximum line count
 * stored as a long and a collection count stored as a short. No range checks are made on either
 * value.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceCollectionsParams : ITraceCollectionsParams
    {
        private readonly long _maxNoOfLines;
        private readonly short _noOfCollections;

        public TraceCollectionsParams(long aMaxNoOfLines, short aNoOfCollections)
		{
            _maxNoOfLines = aMaxNoOfLines;
            _noOfCollections = aNoOfCollections;
		}

        public long MaxNoOfLines
        {
            get { return _maxNoOfLines; }
        }

        public short NoOfCollections
        {
            get { return _noOfCollections; }
        }
    }
}
