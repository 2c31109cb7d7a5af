/*
 * Level-recorder trace parameters with no data or behaviour beyond TraceParams. The constructor
 * passes the trace type and overdriven flag through unchanged.
 */
using System;


using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>TraceParamsLevelRecorder</summary>
	[Serializable]
	public class TraceParamsLevelRecorder : TraceParams, ITraceParamsLevelRecorder
	{
		public TraceParamsLevelRecorder( TraceTypes traceType, bool overdriven )
			:base( traceType, overdriven )
		{
		}
	}
}
