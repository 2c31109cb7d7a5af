using System;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// class for holding a collaction of traces for spectrum measurement
	/// </summary>
	[Serializable]
	public class TraceCollectionSpectrum : TraceCollection<ITraceSpectrumTzm, ITraceSpectrumValueTzm>, ITraceCollectionSpectrum
	{
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aTraceCollectionParamsSpectrum">Collection parameters.</param>
		public TraceCollectionSpectrum( ITraceCollectionParamsSpectrum aTraceCollectionParamsSpectrum )
            : base( aTraceCollectionParamsSpectrum )
		{

		}

		/// <summary>
		/// constructor for ITraceSpectrumTzm (TZM - timer measurement)
		/// </summary>
		/// <param name="aTraceCollectionSpectrumTzm"> traces from the database for the spectrum measurement </param>
		public TraceCollectionSpectrum( ITraceCollectionSpectrumTzm aTraceCollectionSpectrumTzm )
            : base( new TraceCollectionParamsSpectrum( aTraceCollectionSpectrumTzm.DeltaFrequency,
                                                       aTraceCollectionSpectrumTzm.NumberSpatialAverages,
                                                       aTraceCollectionSpectrumTzm.AverageProgress,
                                                       aTraceCollectionSpectrumTzm.SweepCounter,
                                                       aTraceCollectionSpectrumTzm.SweepTime ) )
		{
			try
			{
				// Walks every TraceTypes value in declaration order, so traces are added in enum
				// order and not in stored order.
				var valueTypes = Enum.GetValues( typeof( TraceTypes ) );
				foreach( var value in valueTypes )
				{
					// Trace types that IsTraceAvailable rejects are skipped, so the collection can
					// hold fewer traces than TraceTypes has values, or none.
					if( IsTraceAvailable( (TraceTypes)value, aTraceCollectionSpectrumTzm ) )
					{
						var trace = aTraceCollectionSpectrumTzm.GetTrace( TraceTypeConvert.GetTraceTypeTzm( (TraceTypes)value ));
                        var traceSpectrum = new TraceSpectrum( trace );
						Add( traceSpectrum );
					}
				}
			}
			catch( Exception ex )
			{
				var msg = ex.Message;
				if( msg == "Index is out-of-bounds." )
				{
					// One of the traces does not exist.
				}
				else
				{
					throw;
				}
			}
		}

		#region Implementation of ITraceCollectionSpectrum

		/// <summary>
		/// Returns the requested trace of the collection
		/// </summary>
		/// <param name="aTraceType">trace type</param>
		/// <returns>selected trace</returns>
		public new ITraceSpectrum GetTrace( TraceTypes aTraceType )
		{
            // The cast needs the stored trace to be an ITraceSpectrum, as the database constructor
            // always adds TraceSpectrum.
            return (ITraceSpectrum)base.GetTrace( aTraceType );
		}


		/// <summary>
		/// returns  <see cref="TraceCollectionParamsSpectrum"/>
		/// </summary>
		public ITraceCollectionParamsSpectrum TraceCollectionParamsSpectrum { get { return (ITraceCollectionParamsSpectrum)_traceCollectionParams; } }

		#endregion
	}
}
