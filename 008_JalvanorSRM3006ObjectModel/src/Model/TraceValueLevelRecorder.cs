using System;

using NF = Jalvanor.SRM3006.ObjectModel.Model.Interfaces.NoiseFlag;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold level values and noise flags of level recorder traces
	/// </summary>
	[Serializable]
	public class TraceValueLevelRecorder : TraceValueWithNf, Interfaces.ITraceValueLevelRecorder
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TraceValueLevelRecorder()
			: base(float.NaN, NF.Unchecked)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aTraceValue"></param>
		/// <param name="aNoiseFlag"></param>
		public TraceValueLevelRecorder(float aTraceValue, NF aNoiseFlag)
			: base(aTraceValue, aNoiseFlag)
		{ }

		/// <summary>
		/// Create a clone from this object
		/// </summary>
		/// <returns>Returns the clone processed within this function</returns>
		protected override Interfaces.ITraceValueBase<float> CreateClone()
		{
			return new TraceValueLevelRecorder(_traceValue, _noiseFlag);
		}
	} // TraceValueLevelRecorder
} // namespace
