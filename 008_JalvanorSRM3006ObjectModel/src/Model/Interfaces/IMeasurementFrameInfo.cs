using System;

namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{

	/// <summary>
	/// Contains the central information about the measured value.
	/// Each DataSet must have an ID, because each measurement can be stored in an overall context.
	/// Therefore, the header must contain the information about the device, time and type of measurement. 
	///
	/// The concrete measurement, instantiates the IDatasetHeader.
	/// </summary>
	public interface IMeasurementFrameInfo : IEquatable<IMeasurementFrameInfo>
	{

		/// <summary>
		/// The measurement containing this measurement frame info
		/// </summary>
		IDatasetHeaderLong DatasetHeaderLong { get; }

		/// <summary>
		/// The central dataset id as it is used for the catalogization of the different measurements.
		/// E.g. the RMC-measurement header contains a IMeasurementSetId, which is the same as the 
		/// IMeasurementFrameIds of the other sub-measurements
		/// </summary>
		IDatasetId DatasetId { get; }

		/// <summary>
		/// The long id adds the doublet index and the set flag to DatasetId.
		/// </summary>
		IDatasetIdLong DatasetIdLong { get; }


		/// <summary>
		/// The device information.
		/// </summary>
		IDeviceInfo DeviceInfo { get; }

		/// <summary>
		/// A value of 1 marks a dataset from an overlay device and 0 marks the mainframe's own.
		/// </summary>
		int DoubletIndex { get; }

		/// <summary>
		/// The measurement type.
		/// </summary>
		MeasurementType MeasurementType { get; }

		/// <summary>
		/// The number of subindices.
		/// </summary>
		int NumberOfSubindices { get; }

		// Tells wether the data set is a part of a measurement set
		bool StoredAsPartOfMeasurementSet { get; }

		/// <summary>
		/// The storing date.
		/// </summary>
		DateTime StoringDate { get; }

		/// <summary>
		/// The current storing mode.
		/// </summary>
		StoringMode StoringMode { get; }

		
		/// <summary>
		/// Indicates wether the voice comment is available (recorded).
		/// </summary>
		bool VoiceCommentAvailable { get; }


		#region --- ops ---

		/// <summary>
		/// EqualsEssentially is looser than Equals; both must stay consistent with copy.
		/// </summary>
		IMeasurementFrameInfo copy();

		bool Equals(IMeasurementFrameInfo other);

		bool EqualsEssentially(IMeasurementFrameInfo other);

		#endregion --- ops ---

	}
}
