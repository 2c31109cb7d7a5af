/*
 * Extends the generic trace collection with a spatial averaging count that must lie between 0 and
 * 999999. The count has a try setter that returns false and a plain setter that throws. Cloning
 * builds a new instance through the base class, adds a clone of each trace, and copies the count.
 * Equality adds the count to the base comparison.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    /// <summary>
    /// Trace collection for safety measurements, shields ITraceCollectionSafety_ConTzm-interface
    /// </summary>
    public class TraceCollectionSafety_ConTzm : TraceCollectionTzm<ITraceSafety_ConTzm, ITraceSafety_ConValueTzm>, ITraceCollectionSafety_ConTzm
    {
        /// <summary>
        /// Starts at 0, which lies inside the accepted range.
        /// </summary>
        private long _numberSpatialAverages;

        public TraceCollectionSafety_ConTzm()
            : base()
        {
            _numberSpatialAverages = 0L;
        }

        /// <summary>
        /// Range: 0 to 999'999 
        /// </summary>
        /// <value>The number spatial averages.</value>
        public long NumberSpatialAverages
        {
            get { return _numberSpatialAverages; }
        }

        /// <summary>
        /// Leaves the stored value unchanged when the check fails; for example, 1000000 is rejected
        /// and LastError gets the range message.
        /// </summary>
        public bool TrySetNumberSpatialAverages(long numberSpatialAverages)
        {
            if (!CheckNumberSpatialAverages(numberSpatialAverages))
            {
                return false;
            }
            _numberSpatialAverages = numberSpatialAverages;
            return true;
        }

        public void SetNumberSpatialAverages(long numberSpatialAverages)
        {
            if (!TrySetNumberSpatialAverages(numberSpatialAverages))
            {
                throw new ArgumentException(LastError);
            }
        }

        /// <summary>
        /// Both bounds are inclusive: 0 and 999999 pass, while -1 and 1000000 fail. The bounds are
        /// passed into the localized message as format arguments.
        /// </summary>
        private bool CheckNumberSpatialAverages(long numberSpatialAverages)
        {
            if ((numberSpatialAverages < 0L) || (numberSpatialAverages > 999999L))
            {
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_InvalidRangeForNumberSpatialAverages"), 0, 999999);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns an instance of this derived type, so the base class creates the right type when
        /// it needs a new collection.
        /// </summary>
        protected override ITraceCollectionTzm<ITraceSafety_ConTzm, ITraceSafety_ConValueTzm> CreateNew()
        {
            return new TraceCollectionSafety_ConTzm();
        }

        /// <summary>
        /// Returns null if the base clone is not of this type or any trace fails to clone, so a
        /// partial copy is never returned. The copied count is already in range, so the setter does
        /// not throw.
        /// </summary>
        public override object Clone()
        {
            ITraceCollectionSafety_ConTzm clone = base.Clone() as ITraceCollectionSafety_ConTzm;
            if (null == clone)
            {
                return null;
            }
            foreach (ITraceSafety_ConTzm trace in Traces)
            {
                var cloneTrace = trace.Clone() as ITraceSafety_ConTzm;
                if (null == cloneTrace)
                {
                    return null;
                }
                clone.AddTrace(cloneTrace);
            }
            clone.SetNumberSpatialAverages(NumberSpatialAverages);
            return clone;
        }

        /// <summary>
        /// The base comparison runs first. A collection that passes it but is not an
        /// ITraceCollectionSafety_ConTzm still counts as unequal.
        /// </summary>
        public override bool Equals(ITraceCollectionTzm<ITraceSafety_ConTzm, ITraceSafety_ConValueTzm> other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            var otherCol = other as ITraceCollectionSafety_ConTzm;
            if (null == otherCol)
            {
                return false;
            }
            if (NumberSpatialAverages != otherCol.NumberSpatialAverages)
            {
                return false;
            }
            return true;
        }
    }
}
