/*
 * Level recorder trace on top of TraceBase. CreateNew gives the base a fresh instance with the
 * same trace type and overdriven flag. Clone returns the base clone only when it implements
 * ITraceLevelRecorderTzm, and null otherwise. Equals adds that same interface check after the base
 * comparison.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder
{
	public class TraceLevelRecorderAlritra : TraceBase<ITraceLevelRecorderValueTzm>, ITraceLevelRecorderTzm
	{
		public TraceLevelRecorderAlritra(TraceType traceType, bool overdriven) : base(traceType, overdriven)
		{
		}

		protected override ITraceBase<ITraceLevelRecorderValueTzm> CreateNew()
		{
			return new TraceLevelRecorderAlritra(this.Tracetype, this.Overdriven);
		}

		public override object Clone()
		{
			ITraceLevelRecorderTzm buffer = base.Clone() as ITraceLevelRecorderTzm;
			if(buffer == null)
			{
				return null;
			}
			return buffer;
		}

		public override bool Equals(ITraceBase<ITraceLevelRecorderValueTzm> other)
		{
			if(!base.Equals(other))
			{
				return false;
			}
			ITraceLevelRecorderTzm subOther = other as ITraceLevelRecorderTzm;
			if(subOther == null)
			{
				return false;
			}
			return true;
		}
	}
}
