using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder
{
	/// <summary>
	/// Level recorder trace; all state and comparison come from TraceBase, this type only fixes the
	/// concrete type.
	/// </summary>
	public class TraceLevelRecorderAlritra : TraceBase<ITraceLevelRecorderValueAlritra>, ITraceLevelRecorderAlritra
	{
		public TraceLevelRecorderAlritra(TraceType traceType, bool overdriven) : base(traceType, overdriven)
		{
		}

		/// <summary>
		/// Used by the base clone so the copy keeps the level recorder type, trace type and
		/// overdriven flag.
		/// </summary>
		protected override ITraceBase<ITraceLevelRecorderValueAlritra> CreateNew()
		{
			return new TraceLevelRecorderAlritra(this.Tracetype, this.Overdriven);
		}

		public override object Clone()
		{
			ITraceLevelRecorderAlritra buffer = base.Clone() as ITraceLevelRecorderAlritra;
			if(buffer == null)
			{
				return null;
			}
			return buffer;
		}

		/// <summary>
		/// Besides the base comparison, the other trace must also be a level recorder trace.
		/// </summary>
		public override bool Equals(ITraceBase<ITraceLevelRecorderValueAlritra> other)
		{
			if(!base.Equals(other))
			{
				return false;
			}
			ITraceLevelRecorderAlritra subOther = other as ITraceLevelRecorderAlritra;
			if(subOther == null)
			{
				return false;
			}
			return true;
		}
	}
}
