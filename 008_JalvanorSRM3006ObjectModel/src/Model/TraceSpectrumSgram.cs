using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class for holding a spectrum sgram trace in Model domain.
	/// </summary>
	[Serializable]
	public class TraceSpectrumSgram : TraceAsValues, ITraceSpectrumSgram
	{
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aTraceParamsSpectrumSgram"><see cref="ITraceParamsSpectrumSgram"/> </param>
		public TraceSpectrumSgram( ITraceParamsSpectrumSgram aTraceParamsSpectrumSgram ) : base( aTraceParamsSpectrumSgram )
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aTraceSpectrumSgramTzm">Database_DeviceMemory - SGram type</param>
		public TraceSpectrumSgram( ITraceSpectrumSgramTzm aTraceSpectrumSgramTzm ) : base( new TraceParamsSpectrumSgram( TraceTypeConvert.GetTraceTypes( aTraceSpectrumSgramTzm.Tracetype ), aTraceSpectrumSgramTzm.Overdriven,
                                                                                                                         aTraceSpectrumSgramTzm.DeltaTime) )
		{
			// Reached only after the base call has already read the argument's Tracetype,
			// Overdriven and DeltaTime.
			if( aTraceSpectrumSgramTzm == null )
			{
				return;
			}
			// If reading the first value raises ArgumentOutOfRangeException, the trace gets one
			// default TraceValueSpectrum in place of the stored values.
			try
			{
				var level = aTraceSpectrumSgramTzm.TraceValues[ 0 ];
				// ReSharper disable once LoopCanBeConvertedToQuery
				foreach( var trace in aTraceSpectrumSgramTzm.TraceValues )
				{
                    // One model value is built per stored value, kept in stored order.
                    var traceValue = new TraceValueSpectrum(trace.TraceBaseValue);
					Add( traceValue );
				}
			}
			catch( ArgumentOutOfRangeException ex )
			{
				var msg = ex.Message;
				var traceValue = new TraceValueSpectrum();
				Add( traceValue );
			}
			catch( Exception ex )
			{
				var msg = ex.Message;
				throw ex;
			}
		}

		#region Implementation of  ITraceSpectrumSgram

		/// <summary>
		/// Returns Trace value on index
		/// </summary>
		public new ITraceValueSpectrum this[ int index ]
		{
			// The cast needs every stored value to be an ITraceValueSpectrum, which both
			// constructors provide.
			get { return (ITraceValueSpectrum)base[ index ]; }
		}

		/// <summary>
		/// returns  TraceParams of the collection of traces
		/// </summary>
		public ITraceParamsSpectrumSgram TraceParamsSpectrumSgram { get { return (ITraceParamsSpectrumSgram)_traceParams; } }

		#endregion
	}
}
