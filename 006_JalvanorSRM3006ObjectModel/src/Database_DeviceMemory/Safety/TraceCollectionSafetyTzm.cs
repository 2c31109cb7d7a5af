/*
 * Extends the generic trace collection for safety traces with one extra setting, a count of
 * spatial averages limited to 0 through 999999. The count is changed only through
 * TrySetNumberSpatialAverages, which calls CheckNumberSpatialAverages and stores the value only if
 * it passes. The throwing setter wraps the Try variant. Clone and Equals first defer to the base
 * class, then handle the traces and this count.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety
{
    /// <summary>
    /// Implements ITraceCollectionSafetyTzm based on the TraceCollectionTzm base class
    /// </summary>
    public class TraceCollectionSafetyTzm
        :
            TraceCollectionTzm<ITraceSafetyTzm, ITraceSafetyValueTzm>, ITraceCollectionSafetyTzm
    {
        #region Fields
        /// <summary>
        /// Starts at 0 and only changes after a range check, so it always stays within 0 through
        /// 999999.
        /// </summary>
        private long _numberSpatialAverages;
        #endregion

        #region Properties
        public long NumberSpatialAverages
        {
            get
            {
                return _numberSpatialAverages;
            }
        }
        #endregion

        #region ConstructorsAndDestructors
        public TraceCollectionSafetyTzm()
        {
            _numberSpatialAverages = 0L;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns false and leaves the stored count untouched when the value is out of range;
        /// LastError then holds the reason.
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
        private bool CheckNumberSpatialAverages(long numberSpatialAverages)
        {
            // Both bounds are inclusive: 0 and 999999 pass, while -1 and 1000000 fail.
            if (numberSpatialAverages < 0 || numberSpatialAverages > 999999)
            {
                // The localized message template gets the lower and upper bound as its two format
                // arguments.
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_InvalidRangeForNumberSpatialAverages"), 0, 999999);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Supplies a new empty safety collection of this same type for the base class to build on.
        /// </summary>
        protected override ITraceCollectionTzm<ITraceSafetyTzm, ITraceSafetyValueTzm> CreateNew()
        {
            return new TraceCollectionSafetyTzm();
        }

        /// <summary>
        /// Adds a clone of each trace to the object returned by base.Clone. The result is null if
        /// base.Clone does not return an ITraceCollectionSafetyTzm or if any trace clone is not an
        /// ITraceSafetyTzm.
        /// </summary>
        public override object Clone()
        {
            var result = base.Clone() as ITraceCollectionSafetyTzm;
            if (result == null)
            {
                return result;
            }
            foreach (ITraceSafetyTzm trace in Traces)
            {
                var clone = trace.Clone() as ITraceSafetyTzm;
                if (clone == null)
                {
                    return null;
                }
                result.AddTrace(clone);
            }
            // Cannot throw here, because the source count already passed the same range check.
            result.SetNumberSpatialAverages(NumberSpatialAverages);
            return result;
        }

        /// <summary>
        /// Requires base equality, that the other collection is a safety collection, and an equal
        /// spatial-average count.
        /// </summary>
        public override bool Equals(ITraceCollectionTzm<ITraceSafetyTzm, ITraceSafetyValueTzm> other)
        {
            if (!base.Equals(other))
            {
                return false;
            }
            var otherTzm = other as ITraceCollectionSafetyTzm;
            if (otherTzm == null)
            {
                return false;
            }
            if (NumberSpatialAverages != otherTzm.NumberSpatialAverages)
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
