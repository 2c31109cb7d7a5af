using System;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// class for holding a collection of traces for safety measurement
	/// </summary>
	[Serializable]
    public class TraceCollectionSafety : TraceCollection<ITraceSafetyTzm, ITraceSafetyValueTzm>, ITraceCollectionSafety
	{
		private bool _isOthersValueValid;
		private readonly IList<IServiceInfo> _serviceInfoList;
		
		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="aTraceCollectionParamsSafety">Collection parameters.</param>
		/// <param name="aIsOthersValueValid">indicates if others value is valid</param>
		/// <param name="aServiceInfoList">IServiceInfo list</param>
		public TraceCollectionSafety( ITraceCollectionParamsSafety aTraceCollectionParamsSafety, bool aIsOthersValueValid, IList<IServiceInfo> aServiceInfoList ) 
			: base( aTraceCollectionParamsSafety )
		{
			_isOthersValueValid = aIsOthersValueValid;
			_serviceInfoList = aServiceInfoList;
		}

		/// <summary>
		/// constructor for ITraceSafetyTzm (TZM - timer measurement)
		/// </summary>
		/// <param name="aTraceCollectionSafetyTzm">traces safety of database.</param>
		/// <param name="aSubMeasurementSafetyTzm">sub measurement of database.</param>
		public TraceCollectionSafety( ITraceCollectionSafetyTzm aTraceCollectionSafetyTzm, ISubMeasurementSafetyTzm aSubMeasurementSafetyTzm )
			: base( new TraceCollectionParamsSafety( aTraceCollectionSafetyTzm.NumberSpatialAverages,
				                                     aTraceCollectionSafetyTzm.AverageProgress,
				                                     aTraceCollectionSafetyTzm.SweepCounter,
				                                     aTraceCollectionSafetyTzm.SweepTime ) )
		{
			try
			{
				// Others counts as valid only when the sub measurement is not ignoring gaps.
				_isOthersValueValid = !aSubMeasurementSafetyTzm.IgnoringGaps;
				bool isTraceExisting = false;
				foreach( ITraceSafetyTzm value in aTraceCollectionSafetyTzm.Traces )
				{
					// Traces are added in the order the database lists them. Types that
					// IsTraceAvailable rejects are skipped.
					if( IsTraceAvailable( TraceTypeConvert.GetTraceTypes( value.Tracetype ), aTraceCollectionSafetyTzm ) )
					{
						var trace = new TraceSafety( value, _isOthersValueValid );
						Add( trace );
						isTraceExisting = true;
					}
				}
                // The service list is built only when at least one trace was added. Otherwise this
                // constructor leaves ServiceInfoList null.
                if( isTraceExisting )
                {
                    _serviceInfoList = new List<IServiceInfo>();
                    // Service names come from the values of the first added trace. The other
                    // traces are expected to list the same services in the same order.
                    TraceType type = TraceTypeConvert.GetTraceTypeTzm(base[0].TraceParams.TraceType);
                    int i = 0;
                    foreach (ITraceSafetyValueTzm value in aTraceCollectionSafetyTzm.GetTrace(type).TraceValues)
				    {
                        IServiceInfo serviceInfo = new ServiceInfo(value.ServiceName, value.FrequencyMinimum, value.FrequencyMaximum, value.Rbw);
    					_serviceInfoList.Add(serviceInfo);
                        i++;
				    }
                    // Two entries follow the per-service ones, Others and then Total, both with
                    // zero frequencies and Rbw. For example, 3 stored services give 5 entries.
                    _serviceInfoList.Add(new ServiceInfo("Others", 0, 0, 0));
                    i++;
                    _serviceInfoList.Add(new ServiceInfo("Total", 0, 0, 0));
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

		#region Implementation of ITraceCollectionSafety

		/// <summary>
		/// Returns the requested trace of the collection
		/// </summary>
		/// <param name="aTraceType">trace type</param>
		/// <returns>selected trace</returns>
		public new ITraceSafety GetTrace( TraceTypes aTraceType )
		{
			return ( (ITraceSafety)base.GetTrace( aTraceType ) );
		}

		/// <summary>
		/// returns indication if others value is valid 
		/// </summary>
		public bool IsOthersValueValid { get { return _isOthersValueValid; } }

		/// <summary>
		/// returns information of all services <see cref="ServiceInfoList"/>
		/// </summary>
		public IList<IServiceInfo> ServiceInfoList { get { return _serviceInfoList; } }

		/// <summary>
		/// returns  <see cref="TraceCollectionParamsSafety"/>
		/// </summary>
		public ITraceCollectionParamsSafety TraceCollectionParamsSafety { get { return (ITraceCollectionParamsSafety) _traceCollectionParams; } }
		#endregion
	}
}
