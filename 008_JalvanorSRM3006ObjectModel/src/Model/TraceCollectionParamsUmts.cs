using System;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold UMTS trace specific values
	/// </summary>
	[Serializable]
	public class TraceCollectionParamsUmts : TraceCollectionParams, Interfaces.ITraceCollectionParamsUmts
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aAverageProgress"></param>
		/// <param name="aSweepCounter"></param>
		/// <param name="aSweepTime"></param>
		public TraceCollectionParamsUmts(long aAverageProgress, uint aSweepCounter, long aSweepTime)
			: base(aAverageProgress, aSweepCounter, aSweepTime)
		{ }
	} // TraceCollectionParamsUmts
} // namespace
