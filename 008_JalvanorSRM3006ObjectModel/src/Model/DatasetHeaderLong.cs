/*
 * Extends a dataset header with a doublet index and a flag for storage as part of a measurement
 * set, and holds all three as read-only values. DatasetIdLong builds a new DatasetIdLong from the
 * wrapped header's id and these two values on every read. copy, IsMemberOfMeasurementSet and both
 * Equals methods first hand the header part to the wrapped IDatasetHeader, then compare the
 * doublet index and the flag.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{

	/// <summary>
	/// dataset header long as high level descriptor for a stored sub measurement
	/// identifies the overall measurement and the containing sub measurement 
	/// </summary>
	[Serializable]
	public class DatasetHeaderLong : IDatasetHeaderLong, IEquatable<IDatasetHeaderLong>, IEqualityComparer<IDatasetHeaderLong>
	{

		#region constructor

		public DatasetHeaderLong()
		{
		}

		public DatasetHeaderLong(IDatasetHeader aDatasetHeader, int aDoubletIndex, bool aStoredAsPartOfMeasurementSetAsBool)
		{
			_datasetHeader = aDatasetHeader;
			_doubletIndex = aDoubletIndex;
			_storedAsPartOfMeasurementSetAsBool = aStoredAsPartOfMeasurementSetAsBool;
		}

		#endregion

		#region IDatasetHeaderLong Members

		public IDatasetIdLong DatasetIdLong
		{
			// Returns a new object on each read, so two reads are never the same reference; the
			// wrapped header must not be null.
			get { return new DatasetIdLong(_datasetHeader.DatasetId, _doubletIndex, _storedAsPartOfMeasurementSetAsBool); }
		}

		public IDatasetHeader DatasetHeader
		{
			get { return _datasetHeader; }
		}

		public bool VoiceCommentAvailable
		{
			get
			{
				return _datasetHeader.VoiceCommentAvailable;
			}
		}
		#endregion


		#region private fields


		private readonly IDatasetHeader _datasetHeader;

		private readonly int _doubletIndex;

		private readonly bool _storedAsPartOfMeasurementSetAsBool;
		#endregion


		#region IDatasetHeaderLong Members


		/// <summary>
		/// The copy holds a deep copy of the wrapped header, made by that header's own copy method;
		/// the index and the flag are copied as values.
		/// </summary>
		public IDatasetHeaderLong copy()
		{
			IDatasetHeader newDatasetHeader = _datasetHeader.copy();
			IDatasetHeaderLong newDatasetHeaderLong = new DatasetHeaderLong(newDatasetHeader, _doubletIndex, _storedAsPartOfMeasurementSetAsBool);

			return newDatasetHeaderLong;
		}

		/// <summary>
		/// Besides the header-level frame test, the frame must carry the same doublet index and the
		/// same stored-as-part-of-set flag. Example: with matching header parts, doublet index 1
		/// here and 2 in the frame gives false.
		/// </summary>
		public bool IsMemberOfMeasurementSet(IDatasetHeaderLong aDatasetHeaderForMeasurementFrame)
		{
			if (aDatasetHeaderForMeasurementFrame == null)
			{
				return false;
			}
			if (!_datasetHeader.IsMemberOfMeasurementSet(aDatasetHeaderForMeasurementFrame.DatasetHeader))
			{
				return false;
			}
			if (aDatasetHeaderForMeasurementFrame.DatasetIdLong.DoubletIndex != _doubletIndex)
			{
				return false;
			}
			if (aDatasetHeaderForMeasurementFrame.DatasetIdLong.StoredAsPartOfMeasurementSet != _storedAsPartOfMeasurementSetAsBool)
			{
				return false;
			}
			return true;
		}
		#endregion


		#region IEquatable<IDatasetHeaderLong> Members

		public bool Equals(IDatasetHeaderLong other)
		{
			if (other == null)
			{
				return false;
			}
			if (!other.DatasetHeader.Equals(this._datasetHeader))
			{
				return false;
			}
			if (other.DatasetIdLong.DoubletIndex != this._doubletIndex)
			{
				return false;
			}
			if (other.DatasetIdLong.StoredAsPartOfMeasurementSet != this._storedAsPartOfMeasurementSetAsBool)
			{
				return false;
			}

			return true;
		}

		#endregion

		#region IEqualityComparer<IDatasetHeaderLong> Members

		/// <summary>
		/// Only a null other returns false at once; mine must not be null, because its members are
		/// read directly.
		/// </summary>
		public bool Equals(IDatasetHeaderLong mine, IDatasetHeaderLong other)
		{
			if (other == null)
			{
				return false;
			}
			if (!other.DatasetHeader.Equals(mine.DatasetHeader))
			{
				return false;
			}
			if (other.DatasetIdLong.DoubletIndex != mine.DatasetIdLong.DoubletIndex)
			{
				return false;
			}
			if (other.DatasetIdLong.StoredAsPartOfMeasurementSet != mine.DatasetIdLong.StoredAsPartOfMeasurementSet)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hashes the lower-cased ToString text, the same way as the comparer of DatasetHeader.
		/// </summary>
		public int GetHashCode(IDatasetHeaderLong mine)
		{
			return mine.ToString().ToLower().GetHashCode();
		}

		#endregion

	}
}
