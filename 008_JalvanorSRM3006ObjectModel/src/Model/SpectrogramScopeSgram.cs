using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class for holding a spectrogram scope sgram  trace forvscope sgram in Model domain.
	/// </summary>
	[Serializable]
	public class SpectrogramScopeSgram : SpectrogramScope, ISpectrogramScopeSgram
	{
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aSpectrogramParamsScopeSgram"><see cref="ISpectrogramParamsScopeSgram"/> </param>
		/// <param name="aMaxTraces">maximum numbers of traces</param>
		public SpectrogramScopeSgram( ISpectrogramParamsScopeSgram aSpectrogramParamsScopeSgram, int aMaxTraces ) : base( aSpectrogramParamsScopeSgram, aMaxTraces )
		{
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aTraceCollectionScopeSgramTzm">scope sgram traces of database.</param>
		public SpectrogramScopeSgram( ITraceCollectionScopeSgramTzm aTraceCollectionScopeSgramTzm ) 
			: base(  new SpectrogramParamsScopeSgram( TraceTypeConvert.GetTraceTypes( aTraceCollectionScopeSgramTzm.TraceType ), aTraceCollectionScopeSgramTzm.Overdriven ),
					 aTraceCollectionScopeSgramTzm.MaxTraces )
		{
			try
			{
				// Traces are added in stored order, each built with the collection's
				// MaxNumberOfValues.
				for( int i = 0; i < aTraceCollectionScopeSgramTzm.Traces.Count; i++ )
				{
					var traceZmTzm = aTraceCollectionScopeSgramTzm.Traces[ i ];
                    var traceScopeSgram = new TraceScopeSgram( traceZmTzm, aTraceCollectionScopeSgramTzm.MaxNumberOfValues );
                    Add( traceScopeSgram );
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

		#region Implementation of ISpectrogramScopeSgram

		/// <summary>
		/// The cast holds for instances built by the database constructor, which passes
		/// SpectrogramParamsScopeSgram.
		/// </summary>
		public ISpectrogramParamsScopeSgram SpectrogramParams { get { return (ISpectrogramParamsScopeSgram)_spectrogramParams; } }

		#endregion
	}
}
