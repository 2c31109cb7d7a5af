/*
 * Settings for a peak table: which traces it covers, the trace type, a maximum number of peaks,
 * and an optional threshold with its value. SetValues replaces the defaults all at once, and
 * getters expose each setting.
 */
using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation
{
    [Serializable]
    public class PeakTableDescriptorModel : IPeakTableDescriptorModel
    {
        private IList<TraceTypes> _traceList;
        private TraceTypes _traceType;
        private int _maxNumberOfPeaks;
        private bool _isOnThreshold;
        private double _peakThreshold;

        /// <summary>
        /// Defaults are no traces, the Max type, 50 peaks, threshold off and a threshold value of
        /// NaN; any comparison with NaN yields false.
        /// </summary>
        public PeakTableDescriptorModel()
        {
            _traceList = new List<TraceTypes>();
            _traceType = TraceTypes.Max;
            _maxNumberOfPeaks = 50;
            _isOnThreshold = false;
            _peakThreshold = Double.NaN;
        }

        public PeakTableDescriptorModel(IList<TraceTypes> aTraceList, TraceTypes aTraceType, int aMaxNumberOfPeaks,
                                        bool aIsOnThreshold, double aPeakThreshold)
        {
            // Keeps the caller's list object itself, as SetValues does.
            _traceList = aTraceList;
            _traceType = aTraceType;
            _maxNumberOfPeaks = aMaxNumberOfPeaks;
            _isOnThreshold = aIsOnThreshold;
            _peakThreshold = aPeakThreshold;
        }

        /// <summary>
        /// Replaces all five settings together. The list is kept by reference, so later changes the
        /// caller makes to it show through TraceList.
        /// </summary>
        public void SetValues(IList<TraceTypes> aTraceList, TraceTypes aTraceType, int aMaxNumberOfPeaks,
                              bool aIsOnThreshold, double aPeakThreshold)
        {
            _traceList = aTraceList;
            _traceType = aTraceType;
            _maxNumberOfPeaks = aMaxNumberOfPeaks;
            _isOnThreshold = aIsOnThreshold;
            _peakThreshold = aPeakThreshold;
        }

        #region IPeakTableDescriptorModel Members

        public IList<TraceTypes> TraceList
        {
            get { return _traceList; }
        }

        public TraceTypes TraceType
        {
            get { return _traceType; }
        }

        public int MaxNumberOfPeaks
        {
            get { return _maxNumberOfPeaks; }
        }

        public bool IsOnThreshold
        {
            get { return _isOnThreshold; }
        }

        public double PeakThreshold
        {
            get { return _peakThreshold; }
        }

        #endregion
    }
}
