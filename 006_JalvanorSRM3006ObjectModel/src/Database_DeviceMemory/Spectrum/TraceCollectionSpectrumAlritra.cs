/*
 * Holds a collection of spectrum traces together with two collection-wide values, a spatial
 * average count and a frequency step, on top of the generic spectrum trace collection. Each value
 * has a Try setter that reports failure through LastError and a plain setter that turns that
 * failure into an ArgumentException. Clone copies the base state, deep-copies every trace by
 * cloning it and adding it to the new collection, then copies both values. Equals adds the two
 * values to the base comparison.
 */
using System.Security.Cryptography;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum
{
    /// <summary>
    /// Class to manage collection of spectrum trace entrys.
    /// </summary>
    public class TraceCollectionSpectrumAlritra :
            TraceCollectionSpectrumBase<ITraceSpectrumTzm, ITraceSpectrumValueTzm>,
            ITraceCollectionSpectrumTzm
    {
        /// <summary>
        /// Stays within 0 to 999999 inclusive, since it is only written through
        /// TrySetNumberSpatialAverages after CheckNumberSpatialAverages passes.
        /// </summary>
        private long _numberSpatialAverages = 0;
        /// <summary>
        /// Unlike the average count, no range is enforced, so any double is stored, including
        /// negative values or NaN.
        /// </summary>
        private double _deltaFrequency = 0;

        /// <summary>
        /// Gets the NumberSpatialAverages.
        /// </summary>
        public long NumberSpatialAverages
        {
            get
            {
                return _numberSpatialAverages;
            }
        }
        /// <summary>
        /// Trys to set the NumberSpatialAverages.
        /// </summary>
        public bool TrySetNumberSpatialAverages(long numberSpatialAverages)
        {
            // On a rejected value the field keeps its old value and LastError holds the range
            // message.
            if (!CheckNumberSpatialAverages(numberSpatialAverages))
                return false;

            this._numberSpatialAverages = numberSpatialAverages;
            return true;
        }

        /// <summary>
        /// Sets the NumberSpatialAverages.
        /// </summary>
        public void SetNumberSpatialAverages(long numberSpatialAverages)
        {
            // Reads LastError, which the failed check has just set, so the exception carries the
            // localized range text.
            if (!TrySetNumberSpatialAverages(numberSpatialAverages))
                throw new ArgumentException(LastError);
        }

        /// <summary>
        /// Gets the DeltaFrequency.
        /// </summary>
        public double DeltaFrequency
        {
            get
            {
                return _deltaFrequency;
            }
        }

        /// <summary>
        /// Sets the DeltaFrequency.
        /// </summary>
        public void SetDeltaFrequency(double value)
        {
            if (!TrySetDeltaFrequency(value))
                throw new ArgumentException(GetLastError());
        }

        /// <summary>
        /// Trys to set the DeltaFrequency.
        /// </summary>
        public bool TrySetDeltaFrequency(double value)
        {
            // No validation is applied, so this always returns true and SetDeltaFrequency never
            // throws.
            _deltaFrequency = value;

            return true;
        }

        private bool CheckNumberSpatialAverages(long numberSpatialAverages)
        {
            // Both bounds are inclusive: 0 and 999999 pass, while -1 and 1000000 fail.
            if (numberSpatialAverages<0 || numberSpatialAverages>999999)
            {
                // The localized template receives the bounds 0 and 999999 as its format arguments.
                LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_InvalidRangeForNumberSpatialAverages"), 0, 999999);
                return false;
            }

            return true;
        }

        protected override ITraceCollectionTzm<ITraceSpectrumTzm, ITraceSpectrumValueTzm> CreateNew()
        {
            // Supplies a blank instance of this concrete type for the factory method declared
            // abstract in TraceCollectionSpectrumBase.
            return new TraceCollectionSpectrumAlritra();
        }
        /// <summary>
        /// Clones the instance.
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The as cast yields null when the base returns another type, and that null is passed
            // straight back to the caller.
            TraceCollectionSpectrumAlritra newClone = base.Clone() as TraceCollectionSpectrumAlritra;
            if (newClone == null)
                return newClone;

            // clone all traces
            foreach (ITraceSpectrumTzm item in this.Traces)
            {
                // If any trace clone is not an ITraceSpectrumTzm, the whole clone is abandoned and
                // null is returned, discarding the traces already added.
                ITraceSpectrumTzm clone = item.Clone() as ITraceSpectrumTzm;
                if (clone == null)
                    return null;

                newClone.AddTrace(clone);
            }

            // The average count cannot fail here because the source value has already passed the
            // same range check.
            newClone.SetDeltaFrequency(DeltaFrequency);
            newClone.SetNumberSpatialAverages(NumberSpatialAverages);

            return newClone;
        }

        /// <summary>
        /// Determines whether the specified <paramref name="other" />  is equal to the current object.
        /// </summary>
        /// <param name="other">The other reference object to compare to.</param>
        /// <returns></returns>
        public override bool Equals(ITraceCollectionTzm<ITraceSpectrumTzm, ITraceSpectrumValueTzm> other)
        {
            // The base comparison runs first, and the spectrum-specific fields are only checked
            // when it succeeds.
            if (base.Equals(other) == false)
                return false;
            ITraceCollectionSpectrumTzm otherSpectrumCollection = other as ITraceCollectionSpectrumTzm;
            if (otherSpectrumCollection == null)
                return false;

            if (otherSpectrumCollection.NumberSpatialAverages != NumberSpatialAverages)
                return false;

            // Doubles are compared exactly, so frequency steps that differ only by rounding make
            // the collections unequal.
            if (otherSpectrumCollection.DeltaFrequency != DeltaFrequency)
                return false;
            return true;
        }
    }
}
