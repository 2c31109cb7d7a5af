/*
 * Defines the trace lists that hold measured results for each kind of measurement, where each
 * trace can be reached either by list index or by TraceTypes, together with the sweep parameters
 * that go with each list. Every specialized collection derives from ITraceCollection and hides
 * GetTrace with a new version that returns its own trace type. Code that holds the specialized
 * interface therefore gets typed traces, while code that holds only the base sees ITraceAsValues.
 * Each specialized collection also adds a params property of the matching specialized params type.
 */
using System.Collections.Generic;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	/// <summary>
	/// Collection of traces used to store the measured results of <code>ISubMeasurements</code>
	/// All indexes are identical to the order of results stored within SRMSpectrumUseCase
	/// </summary>
	public interface ITraceCollection : IList<ITraceAsValues>
	{
		/// <summary>
		/// Looks up a trace by its type rather than by its position in the list.
		/// </summary>
		ITraceAsValues GetTrace(TraceTypes aTraceType);

		/// <summary>
		/// Maps a list position to the trace type stored at that position.
		/// </summary>
		TraceTypes GetTraceType(int aIndex);

		bool IsTraceAvailable(TraceTypes aTraceType);

		ITraceCollectionParams TraceCollectionParams { get; }
	}

	public interface ITraceCollectionLevelRecorder : ITraceCollection
	{
		/// <summary>
		/// Because of new, callers that hold this interface get the level recorder trace type
		/// directly, without a cast.
		/// </summary>
		new ITraceLevelRecorder GetTrace(TraceTypes aTraceType);
		new ITraceCollectionParamsLevelRecorder TraceCollectionParamsLevelRecorder { get; }
	}

	public interface ITraceCollectionLte : ITraceCollection
	{
		IList<short> CellId { get; }
		new ITraceLte GetTrace(TraceTypes aTraceType);
		IList<bool> IsSelected { get; }
		IList<short> NoOfAntennas { get; }
		new ITraceCollectionParamsLte TraceCollectionParamsLte { get; }
	}

	/// <summary>
	/// Sweep state shared by every collection: a uint sweep counter plus long sweep time and
	/// averaging progress; the specialized params interfaces below extend it.
	/// </summary>
	public interface ITraceCollectionParams
	{
		uint SweepCounter			{ get; }
		long SweepTime				{ get; }
		long AverageProgress		{ get; }
	}

	/// <summary>
	/// NumberSpatialAverages is declared separately in the level recorder, safety,
	/// safety-with-connector and spectrum params rather than once on the common base.
	/// </summary>
	public interface ITraceCollectionParamsLevelRecorder : ITraceCollectionParams
	{
		long NumberSpatialAverages	{ get; }
	}

	public interface ITraceCollectionParamsSafety : ITraceCollectionParams
	{
		long NumberSpatialAverages { get; }
	}

	public interface ITraceCollectionParamsSafetyCon : ITraceCollectionParams
	{
		/// <summary>
		/// Pairs each service with its group index, matching the group lookups on
		/// ITraceCollectionSafetyCon.
		/// </summary>
		IList<IServiceInfoOfServiceWithinGroup> GroupOfServices { get; }
		long NumberSpatialAverages { get; }
	}

	/// <summary>
	/// Adds nothing to ITraceCollectionParams but gives the LTE collection a params type of its
	/// own.
	/// </summary>
	public interface ITraceCollectionParamsLte : ITraceCollectionParams
	{
	}

	public interface ITraceCollectionParamsScope : ITraceCollectionParams
	{
		/// <summary>
		/// Scope params add a maximum value count and the trigger state; the hi-res variant adds
		/// nothing more.
		/// </summary>
		int MaxNumberOfValues		{ get; }
		TriggerState Triggerstate	{ get; }
	}

	public interface ITraceCollectionParamsScopeHiRes : ITraceCollectionParamsScope
	{
	}

	public interface ITraceCollectionParamsSpectrum : ITraceCollectionParams
	{
		double DeltaFrequency		{ get; }
		long NumberSpatialAverages { get; }
	}

	public interface ITraceCollectionSafety : ITraceCollection
    {
        new ITraceSafety GetTrace(TraceTypes aTraceType);
		bool IsOthersValueValid									{ get; }
		IList<IServiceInfo> ServiceInfoList						{ get; }
		new ITraceCollectionParamsSafety TraceCollectionParamsSafety { get; }
	}

	public interface ITraceCollectionSafetyCon : ITraceCollection
	{
		/// <summary>
		/// Group name and group index convert into each other, and getServices accepts either one
		/// to list the services of a single group.
		/// </summary>
		int getGroupIndex(string aGroupName);
		string getGroupName(int aGroupIndex);
        new ITraceSafetyCon GetTrace(TraceTypes aTraceType);
		IList<IServiceInfoOfServiceWithinGroup> getServices(string aGroupName);
		IList<IServiceInfoOfServiceWithinGroup> getServices(int aGroupIndex);
		bool IsOthersValueValid													{ get; }
		new ITraceCollectionParamsSafetyCon TraceCollectionParamsSafetyCon			{ get; }
	}

	/// <summary>
	/// Generic base for the scope collections, whose type parameter fixes what GetTrace returns:
	/// ITraceScope for ITraceCollectionScope and ITraceScopeHiRes for ITraceCollectionScopeHiRes.
	/// </summary>
	public interface ITraceCollectionScopeBase<ITraceScopeSpecialized> : ITraceCollection
		where ITraceScopeSpecialized:  ITraceAsValues
	{
		new ITraceScopeSpecialized GetTrace(TraceTypes aTraceType);
		new ITraceCollectionParamsScope TraceCollectionParamsScope { get; }
	}

	public interface ITraceCollectionScope : ITraceCollectionScopeBase<ITraceScope>
	{
		/// <summary>
		/// Overdrive flags exist only on the standard scope collection and not on the hi-res one.
		/// </summary>
		IList<bool> OverdrivenTraceValues { get; }
	}

	public interface ITraceCollectionScopeHiRes : ITraceCollectionScopeBase<ITraceScopeHiRes>
	{
	}

	public interface ITraceCollectionSpectrum : ITraceCollection
	{
		new ITraceSpectrum GetTrace(TraceTypes aTraceType);
		new ITraceCollectionParamsSpectrum TraceCollectionParamsSpectrum	{ get; }
	}

	public interface ITraceCollectionUmts : ITraceCollection
	{
		/// <summary>
		/// The UMTS collection keeps short Codes and bool IsSelected lists, in parallel to the
		/// CellId and IsSelected lists of the LTE collection.
		/// </summary>
		IList<short> Codes { get; }
		new ITraceUmts GetTrace(TraceTypes aTraceType);
		IList<bool> IsSelected { get; }
		new ITraceCollectionParamsUmts TraceCollectionParamsUmts { get; }
	}

	public interface ITraceCollectionParamsUmts : ITraceCollectionParams
	{
	}
}
