/*
 * Records the latest copy operation in one descriptor and tells a single subscribed handler
 * whether there is something to paste. Copy fills the descriptor in one call and notifies at once;
 * InitCopy starts a new source without notifying, and EndCopy later reports whether the descriptor
 * holds an index with rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Jalvanor.SRM3006.ObjectModel.Services.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interface;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Services.ModelCopyPasteDragDrop
{
	public class CopyPasteHandler
	{
		#region Attaches

		private DatabaseCopyDescriptor _databaseCopyDescriptor = new DatabaseCopyDescriptor();
		private OnDatabaseCopyDescriptorSetHandler _onDatabaseCopyDescriptorSet;

		/// <summary>
		/// Setter only: a new handler replaces the previous one, and null turns notifications off.
		/// </summary>
		public OnDatabaseCopyDescriptorSetHandler OnDatabaseCopyDescriptorSet
		{
			set { _onDatabaseCopyDescriptorSet = value; }
		}


		#endregion

		#region Functions

		public void Copy(DatabaseType aDatabaseType, string aSourceDescription, IDatabaseIdx aDatabaseIdx, List<Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm> aMeasurementNewTzmList)
		{
			_databaseCopyDescriptor.Set(aDatabaseType, aSourceDescription, aDatabaseIdx, aMeasurementNewTzmList);

			if (_onDatabaseCopyDescriptorSet != null) {
				// The flag says only whether an index was given, not whether it has any rows.
				_onDatabaseCopyDescriptorSet(aDatabaseIdx != null);
			}
		}

		public void InitCopy(DatabaseType aDatabaseType, string aSourceDescription)
		{
			_databaseCopyDescriptor.Init(aDatabaseType, aSourceDescription);
		}

		public void EndCopy()
		{
			if (_onDatabaseCopyDescriptorSet != null) {
				// The Count check also treats an index with an empty list as nothing to paste.
				_onDatabaseCopyDescriptorSet((_databaseCopyDescriptor.DatabaseIdx != null) && (_databaseCopyDescriptor.DatabaseIdx.DatabaseIdxList.Count > 0));
			}
		}

		#endregion

		#region Properties

		//--------------------------------------------------------------------------------------
		//	DatabaseCopyDescriptor contains the result of a Copy from the past
		//--------------------------------------------------------------------------------------
		//  all in one wrapper to exchange information about the last CopyOperation to a Client
		public IDatabaseCopyDescriptor CopyDescriptor
		{
			get { return _databaseCopyDescriptor; }
		}

		public DatabaseType SourceType
		{
			get
			{
				return _databaseCopyDescriptor.Type;
			}
		}

		#endregion
	}

}
