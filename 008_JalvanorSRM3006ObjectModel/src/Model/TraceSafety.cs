/*
 * A safety trace built either from parameters alone or from a device-memory trace. In the second
 * case the per-value readings are stored first, followed by an Others value and then a Total
 * value, each with its converted noise flag.
 */
using System;


using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;



namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>TraceSafety</summary>
	[Serializable]
	public class TraceSafety : TraceAsValues, ITraceSafety
	{
		public TraceSafety( ITraceParamsSafety aTraceParamsSafety ) :
			base( aTraceParamsSafety )
		{
		}


		public TraceSafety( ITraceSafetyTzm aTraceSafetyTzm, bool aIsOthersValueValid )
			: base( new TraceParamsSafety( TraceTypeConvert.GetTraceTypes( aTraceSafetyTzm.Tracetype ), aTraceSafetyTzm.Overdriven ) )
		{
			if( null == aTraceSafetyTzm )
				return;

			try
			{
				// Index 0 is read first so that an empty value list fails before anything is
				// added. On an ArgumentOutOfRangeException the handler stores one default value
				// and no Others or Total entry.
				var ss = aTraceSafetyTzm.TraceValues[ 0 ];

				ITraceValueSafety tvNew;

				foreach( ITraceSafetyValueTzm traceSafetyValueTzm in aTraceSafetyTzm.TraceValues )
				{
					tvNew = new TraceValueSafety( traceSafetyValueTzm.TraceBaseValue, NoiseFlagConvert.GetNoiseFlag( traceSafetyValueTzm.NoiseFlag ) );
					Add( tvNew );
				}

				// Others and Total are appended after the per-value entries. With 3 values, Others
				// is at index 3 and Total at index 4.
				tvNew = new TraceValueSafety( aTraceSafetyTzm.OthersValue, NoiseFlagConvert.GetNoiseFlag( aTraceSafetyTzm.OthersNoiseFlag ) );
				Add( tvNew );

				tvNew = new TraceValueSafety( aTraceSafetyTzm.TotalValue, NoiseFlagConvert.GetNoiseFlag( aTraceSafetyTzm.TotalNoiseFlag ) );
				Add( tvNew );
			}
			catch( ArgumentOutOfRangeException Exc )
			{
				string error = Exc.Message;

				ITraceValueSafety tv = new TraceValueSafety();
				Add( tv );
			}
			catch( Exception Exc )
			{
				string error = Exc.Message;

				// Any other exception is passed on to the caller.
				throw Exc;
			}
		}



		//******************************************************************************
		/// <summary>TraceParamsSafety</summary>
		public ITraceParamsSafety TraceParamsSafety
		{
			get { return ( ITraceParamsSafety )_traceParams; }
		}

	}
}
