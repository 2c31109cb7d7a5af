/*
 * Wraps an IPeakTableDescriptorModel and exposes its peak table settings as read-only properties.
 * SetValues is the only write path. It compares four of the incoming settings with the model's,
 * forwards all of them when at least one differs, and then reports which ones changed through the
 * Changed event.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation
{
    /// <summary>
    /// The getters read straight through to the wrapped model, so they always show its current
    /// values, even ones set on the model directly.
    /// </summary>
    public class PeakTableDescriptor : IPeakTableDescriptor
    {
        // implement IPeakTableDescriptorModel    
        private IPeakTableDescriptorModel _peakTableDescriptorModel;

        public event ModelChangeHandler Changed;

        public PeakTableDescriptor(IPeakTableDescriptorModel aPeakTableDescriptorModel)
        {
            _peakTableDescriptorModel = aPeakTableDescriptorModel;
        }

        /// <summary>
        /// The trace list is not compared. A call that differs only in aTraceList neither reaches
        /// the model nor raises Changed.
        /// </summary>
        public void SetValues(IList<TraceTypes> aTraceList, TraceTypes aTraceType, int aMaxNumberOfPeaks, bool aIsOnThreshold, double aPeakThreshold)
        {
            // Changed property names are collected as a comma-terminated list. For example, a new
            // TraceType and PeakThreshold give "TraceType,PeakThreshold,".
            string changes = string.Empty;

            if (_peakTableDescriptorModel.TraceType != aTraceType)
            {
                changes += "TraceType,";
    
            }
            if (_peakTableDescriptorModel.MaxNumberOfPeaks != aMaxNumberOfPeaks)
            {
                changes += "MaxNumberOfPeaks,";
    
            }
            if (_peakTableDescriptorModel.IsOnThreshold != aIsOnThreshold)
            {
                changes += "IsOnThreshold,";
    
            }
            // The threshold is compared with exact double inequality, so any difference in the
            // last bit counts as a change.
            if (_peakTableDescriptorModel.PeakThreshold != aPeakThreshold)
            {
                changes += "PeakThreshold,";
    
            }

            if (changes.Length > 0)
            {
                // All five values are pushed to the model together, including unchanged ones,
                // before listeners are told.
                _peakTableDescriptorModel.SetValues(aTraceList, aTraceType, aMaxNumberOfPeaks, aIsOnThreshold, aPeakThreshold);
                if (Changed != null)
                {
                    // The trailing comma is removed before raising. "TraceType,PeakThreshold,"
                    // becomes "TraceType,PeakThreshold".
                    Changed(changes.Remove(changes.Length-1));
                }
            }
        }

        public IList<TraceTypes> TraceList
        {
            get
            {
                return _peakTableDescriptorModel.TraceList;
            }
        }

        public TraceTypes TraceType
        {
            get
            {
                return _peakTableDescriptorModel.TraceType;
            }
        }

        public int MaxNumberOfPeaks
        {
            get
            {
                return _peakTableDescriptorModel.MaxNumberOfPeaks;
            }
        }

        public bool IsOnThreshold
        {
            get
            {
                return _peakTableDescriptorModel.IsOnThreshold;
            }
        }

        public double PeakThreshold
        {
            get
            {
                return _peakTableDescriptorModel.PeakThreshold;
            }
        }
    }
}
