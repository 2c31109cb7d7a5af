/*
 * Extends a trace value with a noise flag that is fixed at construction. CreateNew copies both the
 * value and the flag, and equality requires the base value match plus an equal flag.
 */
using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.Interfaces;
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder
{
	public class TraceLevelRecorderValueTzm : TraceBaseValueTzm, ITraceLevelRecorderValueTzm
	{
		readonly NoiseFlagsTzm _noiseFlag;
		
		public TraceLevelRecorderValueTzm(float traceValue, NoiseFlagsTzm noiseFlag)
			: base(traceValue)
		{
			_noiseFlag = noiseFlag;
		}

		protected override ITraceBaseValue CreateNew()
		{
			// The copy receives the same float value and noise flag.
			return new TraceLevelRecorderValueTzm(TraceBaseValue, NoiseFlag);
		}
        
		public NoiseFlagsTzm NoiseFlag { get { return _noiseFlag; } }

		public override bool Equals(ITraceBaseValue other)
		{
			if (!base.Equals(other))
				return false;

			// A value that matches in the base part but is not a level recorder value is treated
			// as unequal.
			ITraceLevelRecorderValueTzm traceLevelRecorderValue = other as ITraceLevelRecorderValueTzm;

			if (traceLevelRecorderValue == null)
				return false;

			if (traceLevelRecorderValue.NoiseFlag != NoiseFlag)
				return false;

			return true;
		}


	}
}
