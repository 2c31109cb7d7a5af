/*
 * A scope sonogram sub measurement. The base SubMeasurement holds the setup and a single
 * high-resolution trace collection, and this class adds a separate set of sonogram trace
 * collections. The typed constructor takes that set as given, while the record constructor builds
 * a new TraceCollectionsScopeSgram from the record's TraceCollections. The typed properties cast
 * the base's fields to the sonogram and HiRes interfaces.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// sub measurement for type scope sonogram offering only one sub measurement without 
	/// collections, because there is only one collection containing all sonogram traces
	/// </summary>
	[Serializable]
	public class SubMeasurementScopeSgram : SubMeasurement, ISubMeasurementScopeSgram
	{
		const int MAX_TRACES = 1;

		#region private field

		/// <summary>
		/// Set in both constructors and not reassigned afterwards; it holds null if the caller
		/// passes null to the typed constructor.
		/// </summary>
		private ITraceCollectionsScopeSgram _traceCollectionsScopeSgram;

		#endregion


		#region constructor

		public SubMeasurementScopeSgram(IMeasurementFrame aMeasurementFrame, IDatasetInfo aDatasetInfo, ISetupScopeSgram aSetupSpecialized,
			ITraceCollectionScopeHiRes aTraceCollectionSpecialized, bool aMeasurementOverdriven, ITraceCollectionsScopeSgram aTraceCollectionsSpecialized)
			: base(aMeasurementFrame, aDatasetInfo, aSetupSpecialized, aTraceCollectionSpecialized, aMeasurementOverdriven)
		{
			_traceCollectionsScopeSgram = aTraceCollectionsSpecialized;
		}

		public SubMeasurementScopeSgram(ISubMeasurementScopeSgramTzm aSubMeasurementTzm)
			: base(aSubMeasurementTzm)
		{
			_traceCollectionsScopeSgram = new TraceCollectionsScopeSgram(aSubMeasurementTzm.TraceCollections);
		}

		#endregion


		#region ISubMeasurementScopeSgram Members

		/// <summary>
		/// Throws InvalidCastException if the base setup does not implement ISetupScopeSgram.
		/// </summary>
		public ISetupScopeSgram SetupScopeSgram
		{
			get { return (ISetupScopeSgram)_setupSpecialized; }
		}

		public ITraceCollectionScopeHiRes TraceCollectionScopeHiRes
		{
			// Throws InvalidCastException if the base trace collection does not implement
			// ITraceCollectionScopeHiRes.
			get { return (ITraceCollectionScopeHiRes)_traceCollection; }
		}

		public ITraceCollectionsScopeSgram TraceCollectionsScopeSgram
		{
			get { return _traceCollectionsScopeSgram; }
		}

		#endregion
	}
}
