using System;
using System.Collections.Generic;
using System.Linq;

using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Model.Persistency
{
	/// <summary>
	/// - fills the internal List and
	/// - takes care of the sorting order
	/// </summary>
	[Serializable]
	public class DatabaseIdxList : List<IDatabaseIdxRow>, IDatabaseIdxList
	{
		#region IDatabaseIdxList Members

		// sort for data types, then for Dataset-Ids
		public new void Add(IDatabaseIdxRow aDatabaseIdxRow)
		{
			// The first row goes in unchecked, since there is nothing to compare against.
			if (Count == 0) {
				base.Add(aDatabaseIdxRow);
				return;
			}

			// Duplicates are dropped silently; Contains uses the row's own equality.
			if (Contains(aDatabaseIdxRow)) {
				return;
			}

			int index;
			// Insertion scan: the row goes before the first entry that belongs after it. The
			// resulting order is MEASUREMENT, LOCATION, default type, then the rest, ascending by
			// dataset index within each group.
			for (index = 0; index < Count; ++index) {
				IDatabaseIdxRow idxRow = this[index];
				// sort for data types
				// to group measurement data first
				if ((aDatabaseIdxRow.MeasurementFrameDataTypeAsEnum == MeasurementFrameDataType.Data)
				 && (idxRow.MeasurementFrameDataTypeAsEnum != MeasurementFrameDataType.Data))
				{
					_insertOrAdd(aDatabaseIdxRow, index);
					return;
				}

				// to group location data before all other types
				if ((aDatabaseIdxRow.MeasurementFrameDataTypeAsEnum == MeasurementFrameDataType.Location)
				 && (idxRow.MeasurementFrameDataTypeAsEnum != MeasurementFrameDataType.Location))
				{
					_insertOrAdd(aDatabaseIdxRow, index);
					return;
				}

				// to group data of the default type before the remaining types
				if ((aDatabaseIdxRow.MeasurementFrameDataTypeAsEnum == default(MeasurementFrameDataType))
				 && (idxRow.MeasurementFrameDataTypeAsEnum != default(MeasurementFrameDataType)))
				{
					_insertOrAdd(aDatabaseIdxRow, index);
					return;
				}
				
				// sort for Dataset-Ids inside the above groups
				if ((_groupRank(aDatabaseIdxRow.MeasurementFrameDataTypeAsEnum) == _groupRank(idxRow.MeasurementFrameDataTypeAsEnum))
				 && (aDatabaseIdxRow.DatasetIdAsDatasetId.Index < idxRow.DatasetIdAsDatasetId.Index)
				 && (aDatabaseIdxRow.DatasetIdAsDatasetId.Index != idxRow.DatasetIdAsDatasetId.Index))
				{
					_insertOrAdd(aDatabaseIdxRow, index);
					return;
				}
			}
			// Nothing in the scan ranked after the new row, so it goes at the end.
			if (Count == index) {
				try {
					base.Add(aDatabaseIdxRow);
				}
				catch (Exception exc) {
					string s = exc.Message;
				}
			}
		}

		#endregion

		#region Implementation

		private void _insertOrAdd(IDatabaseIdxRow aDatabaseIdxRow, int aIndexInThisList)
		{
			// Falls back to Add when the index equals Count, because Insert is only meant for
			// positions inside the list.
			if (Count > aIndexInThisList) {
				base.Insert(aIndexInThisList, aDatabaseIdxRow);
			}
			else {
				base.Add(aDatabaseIdxRow);
			}
		}

		/// <summary>
		/// The group a row sorts in, as the scan above orders them: Data (which is also the default
		/// type) first, then Location, then the rest.
		/// </summary>
		private static int _groupRank(MeasurementFrameDataType aType)
		{
			if (aType == MeasurementFrameDataType.Data) {
				return 0;
			}
			if (aType == MeasurementFrameDataType.Location) {
				return 1;
			}
			return 2;
		}

		#endregion
	}
}
