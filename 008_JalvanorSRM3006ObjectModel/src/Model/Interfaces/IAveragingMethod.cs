using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
	/// <summary>
	/// TimeAvg is read for the Time method, NoOfSamplesForAverage for the Number method, and both
	/// are read for evaluation.
	/// </summary>
	public interface IAveragingMethod : IEquatable<IAveragingMethod>
	{
		/// <summary>
		/// Comment from Interfaces-Document: "Average Method 0:N, 1:Time
		/// </summary>
		AvgMethod AvgMethod { get; }
		/// <summary>
		/// Comment from Interfaces-Document: "Time for 'Time' Avg method and Evaluation"
		/// </summary>
		int TimeAvg { get; }
		/// <summary>
		/// Comment from Interfaces-Document: "No of Samples for Average method, N and Evaluation"
		/// </summary>
		int NoOfSamplesForAverage { get; }
	}
}
