using System;

using NF = Jalvanor.SRM3006.ObjectModel.Model.Interfaces.NoiseFlag;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold level values and noise flags of safety traces
	/// </summary>
	[Serializable]
	public class TraceValueSafety : TraceValueWithNf, Interfaces.ITraceValueSafety
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TraceValueSafety()
			: base(float.NaN, NF.Unchecked)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceValue"></param>
		/// <param name="aNoiseFlag"></param>
		public TraceValueSafety(float aTraceValue, NF aNoiseFlag)
			: base(aTraceValue, aNoiseFlag)
		{ }
	} // TraceValueSafety

	/// <summary>
	/// Class to hold level values and noise flags of safety traces
	/// </summary>
	[Serializable]
	public class TraceValueSafetyCon : TraceValueWithNf, Interfaces.ITraceValueSafetyCon
	{
		/// Group name
		protected readonly string _groupName;

		/// <summary>
		/// Constructor
		/// </summary>
		public TraceValueSafetyCon()
			: base(float.NaN, NF.Unchecked)
		{
			// Placeholder group name for a default-constructed value; Equals compares group names,
			// so two defaults are equal.
			_groupName = "NoGroup";
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceValue"></param>
		/// <param name="aNoiseFlag"></param>
		/// <param name="aGroupName"></param>
		public TraceValueSafetyCon(float aTraceValue, NF aNoiseFlag, string aGroupName)
			: base(aTraceValue, aNoiseFlag)
		{
			_groupName = aGroupName;
		}

		/// <summary>
		/// Name of the group to wich the service belongs
		/// </summary>
		public string GroupName
		{
			get { return _groupName; }
		}

		/// <summary>
		/// Create a clone from this object
		/// </summary>
		/// <returns>Returns the clone processed within this function</returns>
		protected override Interfaces.ITraceValueBase<float> CreateClone()
		{
			// The clone carries the group name as well, so a clone still passes the Equals
			// override against its source.
			return new TraceValueSafetyCon(_traceValue, _noiseFlag, _groupName);
		}

		/// <summary>
		/// Checks if [other] equals to this object
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public override bool Equals(Interfaces.ITraceValueBase<float> other)
		{
			// Null check first, so other code can pass null without an exception.
			if (other == null)
				return false;
			// The base comparison runs before the group name check, so values that differ in level
			// or noise flag are rejected without reaching the cast.
			if (!base.Equals(other))
				return false;
			var lOther = other as Interfaces.ITraceValueSafetyCon;
			// The string comparison is by value and case-sensitive. A null group name equals only
			// another null.
			if (lOther.GroupName != GroupName)
				return false;
			return true;
		}
	} // TraceValueSafetyCon
} // namespace
