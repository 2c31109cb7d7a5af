using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold scope specific values
	/// </summary>
	[Serializable]
	public class TraceCollectionParamsScope : TraceCollectionParams, Interfaces.ITraceCollectionParamsScope
	{
		/// Maximum number of values
		private readonly int _maxNumberOfValues;
		/// Trigger status
		private readonly Interfaces.TriggerState _triggerState;

		/// <summary></summary>
		/// <param name="aMaxNumberOfValues"></param>
		/// <param name="aTriggerState"></param>
		public TraceCollectionParamsScope(
			int aMaxNumberOfValues,
			Interfaces.TriggerState aTriggerState)
			: base(0, 0, 0)
		{
			// Scope traces have no averaging, sweep count or sweep time, so the base gets zeros
			// for all three.
			_maxNumberOfValues = aMaxNumberOfValues;
			_triggerState = aTriggerState;
		}

		/// <summary>
		/// Gets maximum number of samples
		/// </summary>
		public int MaxNumberOfValues { get { return _maxNumberOfValues; } }

		/// <summary>
		/// Gets Triggerstate
		/// </summary>
		public Interfaces.TriggerState Triggerstate { get { return _triggerState; } }
	} // TraceCollectionParamsScope
} // namespace
