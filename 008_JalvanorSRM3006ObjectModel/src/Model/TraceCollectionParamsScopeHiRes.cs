using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold scope specific values
	/// </summary>
	[Serializable]
	public class TraceCollectionParamsScopeHiRes : TraceCollectionParamsScope,
		Interfaces.ITraceCollectionParamsScopeHiRes
	{
		/// <summary></summary>
		/// <param name="aMaxNumberOfValues"></param>
		/// <param name="aTriggerState"></param>
		public TraceCollectionParamsScopeHiRes(
			int aMaxNumberOfValues, Interfaces.TriggerState aTriggerState)
			: base(aMaxNumberOfValues, aTriggerState)
		{ }
	} // TraceCollectionParamsScopeHiRes
} // namespace
