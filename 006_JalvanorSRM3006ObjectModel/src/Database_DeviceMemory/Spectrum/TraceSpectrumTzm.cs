using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum
{
	/// <summary>
	/// Class defines a trace from a spectrum measurement.
	/// </summary>
	public class TraceSpectrumTzm: TraceBase<ITraceSpectrumValueTzm>, ITraceSpectrumTzm
	{
		/// <summary>
		/// standard constructor
		/// </summary>
		/// <param name="traceType">Type of trace</param>
		/// <param name="overdriven">overdrive-state of trace</param>
		public TraceSpectrumTzm(TraceType traceType, bool overdriven)
			: base(traceType, overdriven)
		{
		}

		/// <summary>
		/// Creates new SpectrumTrace
		/// </summary>
		/// <returns>new Trace object</returns>
		protected override ITraceBase<ITraceSpectrumValueTzm> CreateNew()
		{
			// Only trace type and overdrive state carry over. Trace values are not copied here.
			return new TraceSpectrumTzm(this.Tracetype, this.Overdriven);
		}
	}
}
