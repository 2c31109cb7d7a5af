using System;
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
	/// <summary>
	/// Class to hold safety compliance specific values
	/// </summary>
	[Serializable]
	public class TraceCollectionParamsSafetyCon : TraceCollectionParams, Interfaces.ITraceCollectionParamsSafetyCon
	{
		/// <summary>
		/// Group of services, one entry of class ServiceInfoOfService for each service
		/// to be represented hitted from environment, the list must be sorted as its to be displayed
		/// </summary>
		protected readonly IList<Interfaces.IServiceInfoOfServiceWithinGroup> _groupOfServices;

		/// Number of spatial Averages
		private readonly long _numberSpatialAverages;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aGroupOfServices"></param>
		/// <param name="aNumberSpatialAverages"></param>
		/// <param name="aAverageProgress"></param>
		/// <param name="aSweepCounter"></param>
		/// <param name="aSweepTime"></param>
		public TraceCollectionParamsSafetyCon(
			IList<Interfaces.IServiceInfoOfServiceWithinGroup> aGroupOfServices,
			long aNumberSpatialAverages,
			long aAverageProgress,
			uint aSweepCounter,
			long aSweepTime)
			: base(aAverageProgress, aSweepCounter, aSweepTime)
		{
			// The list is kept by reference, not copied. Its order is the display order, so
			// callers must sort it before passing it in and must not reorder it afterwards.
			_groupOfServices = aGroupOfServices;
			// Stored as passed, with no range check.
			_numberSpatialAverages = aNumberSpatialAverages;
		}

		/// <summary>
		/// Gets the group of services (list contains one entry of ServiceInfoOfService for each service)
		/// </summary>
		public IList<Interfaces.IServiceInfoOfServiceWithinGroup> GroupOfServices { get { return _groupOfServices; } }
		/// <summary>
		/// Gets the number of spatial aerages
		/// </summary>
		public long NumberSpatialAverages { get { return _numberSpatialAverages; } }
	} // TraceCollectionParamsSafetyCon
} // namespace
