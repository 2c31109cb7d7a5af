using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{

	/// <summary>
	/// The IMeasurementFrame is an interface that is obtained within a specific
	/// implementation of one of the 4 types of traces.
	/// 
	/// The reason for this interface is that IMeasurementFrame contains too much
	/// mandatory stuff to function without polluting the GUI parts of the implementation 
	/// (e.g. widgets or subwidgets ) used to display the individual trace with the whole back
	/// end mechanism.
	/// </summary>
	public interface IMeasurementFrame : IEquatable<IMeasurementFrame>
	{
		/// <summary>
		/// Comment duplicates the text of Comments.
		/// </summary>
		string Comment { get; }

		IComments Comments { get; }

		IDatasetIdLong DatasetIdLong { get; }

		MeasurementFrameDataType MeasurementFrameDataType { get; }

		IMeasurementFrameInfo MeasurementFrameInfo { get; }

		// true: The container of measurement frames contains valid data
		// false: The container of measurement frames contains no valid data
		bool IsMeasurementFrameOk { get; set; }
		

		#region --- ops ---
		
		/// <summary>
		/// copyWithOverrides copies the frame but replaces the set flag and the doublet index, for
		/// example for data sent by an overlay device.
		/// </summary>
		IMeasurementFrame copy();

		IMeasurementFrame copyWithOverrides(bool aStoredAsPartOfMeasurementSet, int aDoubletIndex);

		bool Equals(IMeasurementFrame other);

		/// <summary>
		/// EqualsEssentially compares less than Equals does; callers pick one according to how
		/// strict a match they need.
		/// </summary>
		bool EqualsEssentially(IMeasurementFrame other);

        #endregion --- ops ---
	}
}
