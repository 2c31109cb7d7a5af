/*
 * Dictionary of measurement frames keyed by long dataset header, with an extra frame-only Add that
 * reports its outcome as a bool.
 */
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	public interface IMeasurementSet : IDictionary<IDatasetHeaderLong, IMeasurementFrame>
	{
		MeasurementFrameDataType MeasurementDataType { get; }
		
		bool Add(IMeasurementFrame aMeasurementFrame);
	}
}
