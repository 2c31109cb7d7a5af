/*
 * Adds a spatial-averages count to the generic trace collection for level recorder traces. The
 * count is limited to 0 through 999999, with a Try setter that records LastError and a throwing
 * setter built on top of it. Clone builds on the base clone by cloning and adding each trace, and
 * gives up with null if any trace fails to clone. Equals adds the count to the base comparison.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder
{
	public class TraceCollectionLevelRecorderTzm : Common.TraceCollectionTzm<ITraceLevelRecorderTzm, ITraceLevelRecorderValueTzm>,
										ITraceCollectionLevelRecorderTzm
	{
		long _numberSpatialAverages;

		public TraceCollectionLevelRecorderTzm()
			: base()
		{
			_numberSpatialAverages = 0;
		}

		/// <summary>
		/// The base Clone calls this to get the concrete type it copies the scalar values onto.
		/// </summary>
		protected override ITraceCollectionTzm<ITraceLevelRecorderTzm, ITraceLevelRecorderValueTzm> CreateNew()
		{
			return new TraceCollectionLevelRecorderTzm();
		}

		public long NumberSpatialAverages { get { return _numberSpatialAverages; } }

		public bool TrySetNumberSpatialAverages(long numberSpatialAverages)
		{
			if (!CheckNumberSpatialAverages(numberSpatialAverages))
				return false;

			_numberSpatialAverages = numberSpatialAverages;
			return true;
		}

		public void SetNumberSpatialAverages(long numberSpatialAverages)
		{
			if (!TrySetNumberSpatialAverages(numberSpatialAverages))
				throw new ArgumentException(LastError);
		}

		private bool CheckNumberSpatialAverages(long numberSpatialAverages)
		{
			// For example, 999999 and 0 pass, while 1000000 and -1 fail with a message that gives
			// both bounds.
			if (numberSpatialAverages < 0 || numberSpatialAverages > 999999)
			{
				LastError = string.Format(LanguagePicker.Instance.GetValueForID("ID_InvalidRangeForNumberSpatialAverages"), 0, 999999);
				return false;
			}

			return true;
		}
        
		public override object Clone()
		{
			// The base clone carries the sweep values but no traces.
			ITraceCollectionLevelRecorderTzm clone = base.Clone() as ITraceCollectionLevelRecorderTzm;

			if (clone == null)
				return clone;

			foreach (ITraceLevelRecorderTzm trace in Traces)
			{
				ITraceLevelRecorderTzm clonedTrace = trace.Clone() as ITraceLevelRecorderTzm;

				// Null is returned instead of a clone that is missing some traces.
				if (clonedTrace == null)
					return null;

				clone.AddTrace(clonedTrace);
			}

			// This cannot throw, because the stored value is either the constructor's 0 or a value
			// that already passed the range check.
			clone.SetNumberSpatialAverages(NumberSpatialAverages);

			return clone;
		}

		public override bool Equals(ITraceCollectionTzm<ITraceLevelRecorderTzm, ITraceLevelRecorderValueTzm> other)
		{
			if (!base.Equals(other))
				return false;

			// The base comparison has passed already; this cast is needed only to reach the extra
			// count.
			ITraceCollectionLevelRecorderTzm lrOther = other as ITraceCollectionLevelRecorderTzm;

			if (lrOther == null)
				return false;

			if (NumberSpatialAverages != lrOther.NumberSpatialAverages)
				return false;
			
			return true;
		}
    }
}
