/*
 * Holds the header of one stored measurement frame and compares frames with each other. Each
 * constructor folds its inputs into a single DatasetHeaderLong, which pairs a DatasetHeader with a
 * doublet index and a stored-as-part-of-a-measurement-set flag. Every property reads through that
 * one object, so the instance keeps no other state. Constructors that receive a header build a new
 * DatasetHeader or DatasetHeaderLong rather than keeping the caller's object, and copy() does the
 * same. Equals and EqualsEssentially compare field by field; the second ignores the doublet index
 * and whether the frame belongs to a measurement set.
 */
using System;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;





namespace Jalvanor.SRM3006.ObjectModel.Model
{
	//******************************************************************************
	/// <summary>MeasurementFrameInfo</summary>
	[Serializable]
	public class MeasurementFrameInfo : IMeasurementFrameInfo, IEquatable<IMeasurementFrameInfo>
	{
		/// <summary>
		/// Set once by a constructor and never replaced; copy() gives the new instance a copy of it
		/// rather than this object.
		/// </summary>
		private readonly IDatasetHeaderLong _datasetHeaderLong;


		/// <summary>
		/// The doublet index and set flag go only into the long header, not into the inner
		/// DatasetHeader.
		/// </summary>
		public MeasurementFrameInfo( IDatasetId aDatasetId, MeasurementType aSubMeasurementType, int aNumberOfSubindices, IDeviceInfo aDeviceInfo, StoringMode aStoringMode, DateTime aStoringDate, int aDoubletIndex, bool aStoredAsPartOfMeasurementSetAsBool, bool aVoiceCommentAvailable )
		{
			IDatasetHeader datasetHeader = new DatasetHeader( aDatasetId, aDeviceInfo, aSubMeasurementType, aNumberOfSubindices, aStoringDate, aStoringMode, aVoiceCommentAvailable );

			_datasetHeaderLong = new DatasetHeaderLong( datasetHeader, aDoubletIndex, aStoredAsPartOfMeasurementSetAsBool );
		}


		/// <summary>
		/// Its parameters list aStoringDate before aStoringMode, the reverse of the first
		/// constructor, but both reach DatasetHeader in the same order. The doublet index and set
		/// flag are taken from the long id.
		/// </summary>
		public MeasurementFrameInfo( IDatasetIdLong aDatasetIdLong, MeasurementType aSubMeasurementType, int aNumberOfSubindices, IDeviceInfo aDeviceInfo, DateTime aStoringDate, StoringMode aStoringMode, bool aVoiceCommentAvailable )
		{
			IDatasetHeader datasetHeader = new DatasetHeader( aDatasetIdLong.DatasetId, aDeviceInfo, aSubMeasurementType, aNumberOfSubindices, aStoringDate, aStoringMode, aVoiceCommentAvailable );

			_datasetHeaderLong = new DatasetHeaderLong( datasetHeader, aDatasetIdLong.DoubletIndex, aDatasetIdLong.StoredAsPartOfMeasurementSet );
		}



		/// <summary>
		/// Builds a new DatasetHeader from the given header's fields instead of storing the given
		/// object, then attaches the doublet index and set flag passed here.
		/// </summary>
		public MeasurementFrameInfo( IDatasetHeader aDatasetHeader, int aDoubletIndex, bool aStoredAsPartOfMeasurementSetAsBool )
		{
			IDatasetHeader datasetHeader = new DatasetHeader( aDatasetHeader.DatasetId, aDatasetHeader.DeviceInfo, aDatasetHeader.MeasurementType,
																												aDatasetHeader.NumberOfSubindices, aDatasetHeader.StoringDate, aDatasetHeader.StoringMode,
																												aDatasetHeader.VoiceCommentAvailable );

			_datasetHeaderLong = new DatasetHeaderLong( datasetHeader, aDoubletIndex, aStoredAsPartOfMeasurementSetAsBool );
		}



		/// <summary>
		/// Stores the result of the header's own copy(), so the caller's object is not held.
		/// </summary>
		public MeasurementFrameInfo( IDatasetHeaderLong aDatasetHeaderLong )
		{
			_datasetHeaderLong = aDatasetHeaderLong.copy();
		}

		public IDatasetHeaderLong DatasetHeaderLong
		{
			get { return _datasetHeaderLong; }
		}

		public IDatasetId DatasetId
		{
			get { return _datasetHeaderLong.DatasetHeader.DatasetId; }
		}

		public IDatasetIdLong DatasetIdLong
		{
			get { return _datasetHeaderLong.DatasetIdLong; }
		}

		public IDeviceInfo DeviceInfo
		{
			get { return _datasetHeaderLong.DatasetHeader.DeviceInfo; }
		}

		public int DoubletIndex
		{
			// DoubletIndex and StoredAsPartOfMeasurementSet come from the long id, while most
			// other properties come from the inner DatasetHeader.
			get { return _datasetHeaderLong.DatasetIdLong.DoubletIndex; }
		}

		public MeasurementType MeasurementType
		{
			get { return _datasetHeaderLong.DatasetHeader.MeasurementType; }
		}

		public int NumberOfSubindices
		{
			get { return _datasetHeaderLong.DatasetHeader.NumberOfSubindices; }
		}

		public bool StoredAsPartOfMeasurementSet
		{
			get { return _datasetHeaderLong.DatasetIdLong.StoredAsPartOfMeasurementSet; }
		}

		public DateTime StoringDate
		{
			get { return _datasetHeaderLong.DatasetHeader.StoringDate; }
		}

		public StoringMode StoringMode
		{
			get { return _datasetHeaderLong.DatasetHeader.StoringMode; }
		}

		public bool VoiceCommentAvailable
		{
			// Read from the long header itself rather than from its inner DatasetHeader.
			get { return _datasetHeaderLong.VoiceCommentAvailable; }
		}



		/// <summary>
		/// The header is copied here and then copied again by the single-argument constructor,
		/// which copies whatever it receives.
		/// </summary>
		public IMeasurementFrameInfo copy()
		{
			IDatasetHeaderLong datasetHeaderLong = _datasetHeaderLong.copy();

			IMeasurementFrameInfo retVal = new MeasurementFrameInfo( datasetHeaderLong );

			return retVal;
		}



		/// <summary>
		/// Only SubIndex of the dataset id is compared, not the whole id, and VoiceCommentAvailable
		/// is not checked. A null argument gives false, and the first mismatch returns false.
		/// </summary>
		public bool Equals( IMeasurementFrameInfo other )
		{
			if( null == other )
				return false;

			if( other.DatasetId.SubIndex != DatasetId.SubIndex )
				return false;

			if( other.DeviceInfo.Name != DeviceInfo.Name )
				return false;

			if( other.DeviceInfo.SerialNumber != DeviceInfo.SerialNumber )
				return false;

			if( other.DeviceInfo.CalibrationDate != DeviceInfo.CalibrationDate )
				return false;

			if( other.DeviceInfo.FirmwareVersion != DeviceInfo.FirmwareVersion )
				return false;

			if( other.DoubletIndex != DoubletIndex )
				return false;

			if( other.MeasurementType != MeasurementType )
				return false;

			if( other.NumberOfSubindices != NumberOfSubindices )
				return false;

			if( other.StoredAsPartOfMeasurementSet != StoredAsPartOfMeasurementSet )
				return false;

			if( other.StoringDate != StoringDate )
				return false;

			if( other.StoringMode != StoringMode )
				return false;

			return true;
		}


		/// <summary>
		/// Runs the same checks as Equals without DoubletIndex and StoredAsPartOfMeasurementSet.
		/// Two frames that differ only in doublet index, for example 0 and 1, match here but fail
		/// Equals.
		/// </summary>
		public bool EqualsEssentially( IMeasurementFrameInfo other )
		{
			if( null == other )
				return false;

			if( other.DatasetId.SubIndex != DatasetId.SubIndex )
				return false;

			if( other.DeviceInfo.Name != DeviceInfo.Name )
				return false;

			if( other.DeviceInfo.SerialNumber != DeviceInfo.SerialNumber )
				return false;

			if( other.DeviceInfo.CalibrationDate != DeviceInfo.CalibrationDate )
				return false;

			if( other.DeviceInfo.FirmwareVersion != DeviceInfo.FirmwareVersion )
				return false;

			if( other.MeasurementType != MeasurementType )
				return false;

			if( other.NumberOfSubindices != NumberOfSubindices )
				return false;

			if( other.StoringDate != StoringDate )
				return false;

			if( other.StoringMode != StoringMode )
				return false;

			return true;
		}
	}
}
