/*
 * A collection of condensed safety traces that also maps group names to 1-based group indices and
 * finds the services in each group. It is built either from ready parameters plus a list of group
 * names, or from device-memory objects. In the second case it creates the service list, the traces
 * and the name list itself. A lookup goes from name to index through getGroupIndex, then from
 * index to services through getServices, which filters the service list held in the collection
 * parameters.
 */
using System;
using System.Collections.Generic;


using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;



using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Safety_Condensd;



namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>TraceCollectionSafetyCon</summary>
	[Serializable]
	public class TraceCollectionSafetyCon : TraceCollection<ITraceSafety_ConTzm, ITraceSafety_ConValueTzm>, ITraceCollectionSafetyCon
	{
		/// <summary>
		/// The device-memory constructor sets this to the inverse of IgnoringGaps and passes it to
		/// every TraceSafetyCon it creates.
		/// </summary>
		private bool _isOthersValueValid;

		/// <summary>
		/// A name's position in this list plus one is its group index, as getGroupIndex and
		/// getGroupName use it.
		/// </summary>
		protected readonly IList<string> _groupNameToIndexMap;



		public TraceCollectionSafetyCon( ITraceCollectionParamsSafetyCon aTraceCollectionParamsSafetyCon, bool aIsOthersValueValid, IList<string> aGroupNameList )
			: base( aTraceCollectionParamsSafetyCon )
		{
			_isOthersValueValid = aIsOthersValueValid;

			_groupNameToIndexMap = aGroupNameList;
		}



		//******************************************************************************
		/// <summary>TraceCollectionSafetyCon</summary>
		public TraceCollectionSafetyCon( ITraceCollectionSafety_ConTzm aTraceCollectionSafety_ConTzm, ISubMeasurementSafety_ConTzm aSubMeasurementSafety_ConTzm )
			: base( new TraceCollectionParamsSafetyCon( TraceCollectionSafetyCon.GetGroupOfServices( aSubMeasurementSafety_ConTzm ),
				aTraceCollectionSafety_ConTzm.NumberSpatialAverages,
				aTraceCollectionSafety_ConTzm.AverageProgress, aTraceCollectionSafety_ConTzm.SweepCounter, aTraceCollectionSafety_ConTzm.SweepTime ) )
		{
			ITraceSafetyCon tNew = null;

			// Exceptions raised in this block are caught below and not rethrown, so construction
			// completes even if the block stops part way.
			try
			{
				_isOthersValueValid = !aSubMeasurementSafety_ConTzm.IgnoringGaps;

				foreach( ITraceSafety_ConTzm traceSafety_ConTzm in aTraceCollectionSafety_ConTzm.Traces )
				{
					// A trace is added only when IsTraceAvailable accepts its converted trace type
					// for this collection.
					if( IsTraceAvailable( TraceTypeConvert.GetTraceTypes( traceSafety_ConTzm.Tracetype ), aTraceCollectionSafety_ConTzm ) )
					{
						tNew = new TraceSafetyCon( traceSafety_ConTzm, _isOthersValueValid );
						Add( tNew );
					}
				}

				// Names are read from tNew, the last trace added, one name per value in that
				// trace's order, so that order defines the group indices.
				_groupNameToIndexMap = new List<string>();
				foreach( ITraceValueSafetyCon traceValueSafetyCon in tNew )
				{
					_groupNameToIndexMap.Add( traceValueSafetyCon.GroupName );
				}
			}
			catch( ArgumentOutOfRangeException Exc )
			{
				string error = Exc.Message;
			}
			catch( Exception Exc )
			{
				string error = Exc.Message;

				bool bb = Exc.Message == "Index is out-of-bounds.";
			}
		}




		/// <summary>
		/// Returns a 1-based index. An unknown name gives 0 because IndexOf returns -1. With the
		/// names A and B, looking up B gives 2.
		/// </summary>
		public int getGroupIndex( string aGroupName )
		{
			int retval = _groupNameToIndexMap.IndexOf( aGroupName )+1;

			return retval;
		}

		/// <summary>
		/// Reverses getGroupIndex for 1 to Count, and also accepts Count+1, which returns the last
		/// name. With the names A and B, 1 gives A and 3 gives B. Any other value reaches the list
		/// indexer out of range.
		/// </summary>
		public string getGroupName( int aGroupIndex )
		{
			if( aGroupIndex == _groupNameToIndexMap.Count + 1 )
				return _groupNameToIndexMap[ _groupNameToIndexMap.Count - 1 ];


			return _groupNameToIndexMap[ aGroupIndex - 1 ];
		}



		/// <summary>
		/// Hides the base GetTrace and casts its result to ITraceSafetyCon.
		/// </summary>
		public new ITraceSafetyCon GetTrace( TraceTypes aTraceType )
		{
			return ( ITraceSafetyCon )base.GetTrace( aTraceType );
		}



		//******************************************************************************
		/// <summary>GetGroupOfServices</summary>
		private static IList<IServiceInfoOfServiceWithinGroup> GetGroupOfServices( ISubMeasurementSafety_ConTzm aSubMeasurementSafety_Con )
		{
			// The method is static because the device-memory constructor calls it inside its
			// base-constructor argument, before the instance exists. It adds one entry per common
			// value, pairing that value's group index with a ServiceInfo built from its name,
			// Fmin, Fmax and Rbw.
			IList<IServiceInfoOfServiceWithinGroup> retval = new List<IServiceInfoOfServiceWithinGroup>();

			IServiceInfoOfServiceWithinGroup ss;

			foreach( ITraceCommonSafety_ConValueTzm traceCommonValueTzm in aSubMeasurementSafety_Con.CommonValues )
			{
				ss = new ServiceInfoOfServiceWithinGroup( traceCommonValueTzm.GroupIndex, new ServiceInfo( traceCommonValueTzm.ServiceName, traceCommonValueTzm.Fmin, traceCommonValueTzm.Fmax, traceCommonValueTzm.Rbw ) );

				retval.Add( ss );
			}

			return retval;
		}



		public IList<IServiceInfoOfServiceWithinGroup> getServices( string aGroupName )
		{
			// An unknown name becomes index 0, so only services whose GroupIndex is 0 are
			// returned.
			int aa = getGroupIndex( aGroupName );

			var bb = getServices( aa );

			return bb;
		}

		public IList<IServiceInfoOfServiceWithinGroup> getServices( int aGroupIndex )
		{
			// Returns a new list on each call, in source order. An index that no service carries
			// gives an empty list.
			IList<IServiceInfoOfServiceWithinGroup> src = TraceCollectionParamsSafetyCon.GroupOfServices;
			IList<IServiceInfoOfServiceWithinGroup> dst = new List<IServiceInfoOfServiceWithinGroup>();

			foreach( IServiceInfoOfServiceWithinGroup serviceInfoOfServiceWithinGroup in src )
			{
				if( aGroupIndex == serviceInfoOfServiceWithinGroup.GroupIndex )
					dst.Add( serviceInfoOfServiceWithinGroup );
			}

			return dst;
		}




		//******************************************************************************
		/// <summary>IsOthersValueValid</summary>
		public bool IsOthersValueValid
		{
			get
			{
				return _isOthersValueValid;
			}
		}


		//******************************************************************************
		/// <summary>TraceCollectionParamsSafetyCon</summary>
		new public ITraceCollectionParamsSafetyCon TraceCollectionParamsSafetyCon
		{
			get
			{
				// Casts the parameters object held by the base. Both constructors give the base an
				// ITraceCollectionParamsSafetyCon.
				return ( ITraceCollectionParamsSafetyCon )_traceCollectionParams;
			}
		}
	}
}
