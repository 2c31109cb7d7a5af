/*
 * Holds the trace type shared by every trace parameter class. It is set once in the constructor
 * and read through TraceType.
 */
using System;



using Jalvanor.SRM3006.ObjectModel.Common;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;



using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;





namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>TraceParamsBase</summary>
	[Serializable]
	public class TraceParamsBase : ItemTryParseBase, ITraceParamsBase
	{
		private readonly TraceTypes _traceType;


		/// <summary>
		/// Runs the ItemTryParseBase constructor before storing the type.
		/// </summary>
		public TraceParamsBase( TraceTypes aTraceType ) :base()
		{
			_traceType = aTraceType;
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
