/*
 * Trace parameters that add an overdriven flag to the trace type held by TraceParamsBase.
 */
using System;


using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>TraceParams</summary>
	[Serializable]
	public class TraceParams : TraceParamsBase, ITraceParams
	{
		/// <summary>
		/// The same trace type is also passed to the base, so this TraceType and the base's
		/// TraceType return the same value.
		/// </summary>
		private readonly TraceTypes _traceType;
		private readonly bool _overdriven;


		public TraceParams( TraceTypes aTraceType, bool overdriven )
			:base( aTraceType )
		{
			_traceType = aTraceType;
			// The overdriven flag is fixed at construction and only read through Overdriven.
			_overdriven = overdriven;
		}


		//******************************************************************************
		/// <summary>Overdriven</summary>
		public bool Overdriven
		{
			get
			{
				return _overdriven;
			}
		}


		//******************************************************************************
		/// <summary>TraceType</summary>
		public TraceTypes TraceType
		{
			get
			{
				return _traceType;
			}
		}
	}
}
