/*
 * Adds a start frequency, a frequency step and a time step, all doubles, to the base line and
 * collection counts. All values are set only in the constructor and are exposed read-only.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class TraceCollectionsParamsScopeSgram : TraceCollectionsParams, ITraceCollectionsParamsScopeSgram
    {
        private double _frequencyStart;
        private double _deltaFrequency;
        private double _deltaTime;

        /// <summary>
        /// The detector count is passed to the base as its collection count, so NoOfCollections
        /// returns aNoOfDetectorsUsed.
        /// </summary>
        public TraceCollectionsParamsScopeSgram(long aMaxNoOfLines, short aNoOfDetectorsUsed, double aFrequencyStart, double aDeltaFrequency, double aDeltaTime)
            : base(aMaxNoOfLines, aNoOfDetectorsUsed)
        {
            _frequencyStart = aFrequencyStart;
            _deltaFrequency = aDeltaFrequency;
            _deltaTime = aDeltaTime;
        }
        public double FrequencyStart
        {
            get { return _frequencyStart; }
        }

        public double DeltaFrequency
        {
            get { return _deltaFrequency; }
        }

        public double DeltaTime
        {
            get { return _deltaTime; }
        }

    }
}
