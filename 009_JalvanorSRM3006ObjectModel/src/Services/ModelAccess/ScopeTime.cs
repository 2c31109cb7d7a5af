/*
 * Converts a sample index of a scope trace into a time, counting back from the trigger time span
 * so that the last sample of the first trace falls on the span's end; one overload serves the
 * plain scope, the other the Sgram variant.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Services.ModelAccess
{
	public static class ScopeTime
	{
		public static double IndexToTime(int aIndex, ISubMeasurementScope aScope)
		{
			double fTimeResolution = aScope.SetupScope.TriggerData.TimeResolution;
			int iMaxNumberOfTraceValues = aScope.TraceCollectionScope.TraceCollectionParamsScope.MaxNumberOfValues;
			int iCountOfTraceValues = aScope.TraceCollectionScope[0].Count;
			double fTimeSpan = aScope.SetupScope.TriggerData.TimeSpan;

			// Example: span 10, resolution 0.5, 5 samples; index 0 gives 10 - 4 * 0.5 = 8, index 4
			// gives 10. A trace must exist at position 0.
			return fTimeSpan - ((iCountOfTraceValues - 1) - aIndex) * fTimeResolution;
		}

		public static double IndexToTime(int aIndex, ISubMeasurementScopeSgram aScope)
		{
			double fTimeResolution = aScope.SetupScopeSgram.TriggerData.TimeResolution;
			int iMaxNumberOfTraceValues = aScope.TraceCollectionScopeHiRes.TraceCollectionParamsScope.MaxNumberOfValues;
			int iCountOfTraceValues = aScope.TraceCollectionScopeHiRes[0].Count;
			double fTimeSpan = aScope.SetupScopeSgram.TriggerData.TimeSpan;

			return fTimeSpan - ((iCountOfTraceValues - 1) - aIndex) * fTimeResolution;
		}
	}
}
