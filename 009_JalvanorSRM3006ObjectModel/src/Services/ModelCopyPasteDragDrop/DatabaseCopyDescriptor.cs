/*
 * Collects what a copy, paste or drag-drop of database content carries: a database type, a source
 * description, a DatabaseIdx of index rows and a list of measurements. The default constructor
 * leaves the index and list null. Init gives fresh empty ones, with version 1.1.0; Set installs
 * the caller's own objects. The Add overloads need one of those two calls first, and they skip
 * duplicates. Measurements are kept ordered by Info.Index.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.Services.ModelCopyPasteDragDrop
{
    public class DatabaseCopyDescriptor : IDatabaseCopyDescriptor
    {
        private Model.Interfaces.DatabaseType _databaseType;
        private string _sourceDescription;
        private IDatabaseIdx _databaseIdx;
        private List<IMeasurementNewTzm> _measurementNewTzmList;
        /// <summary>
        /// Every index created by Init gets this version 1.1.0.
        /// </summary>
        private IVersionId _versionId = new VersionId(1,1,0);

        public DatabaseCopyDescriptor()
        {
            // Paste is the default type. The index and list stay null until Init or Set is called,
            // so neither Add overload may be used before then.
            _databaseType = DatabaseType.DbPaste;
            _sourceDescription = string.Empty;
            _databaseIdx = null;
            _measurementNewTzmList = null;
        }

        /// <summary>
        /// Takes the caller's index and list as they are, without copying, sorting or checking
        /// them; later Adds modify those objects.
        /// </summary>
        public void Set(Model.Interfaces.DatabaseType aDatabaseType, string aSourceDescription, IDatabaseIdx aDatabasaIdx, List<IMeasurementNewTzm> aMeasurementNewTzmList)
        {
            _databaseType = aDatabaseType;
            _sourceDescription = aSourceDescription;
            _databaseIdx = aDatabasaIdx;
            _measurementNewTzmList = aMeasurementNewTzmList;
        }

        public void Init(Model.Interfaces.DatabaseType aDatabaseType, string aSourceDescription)
        {
            _databaseType = aDatabaseType;
            _sourceDescription = aSourceDescription;
            _databaseIdx = new Model.Persistency.DatabaseIdx(_versionId);
            _measurementNewTzmList = new List<IMeasurementNewTzm>();
        }

        public void Add(IDatabaseIdxRow aIdxRow)
        { 
            // The index's list can be null after a DatabaseIdxList assignment; the row is then
            // silently skipped.
            if(_databaseIdx.DatabaseIdxList !=null)
            {
                // Duplicate check uses the list's IndexOf, so a row already present, by whatever
                // equality the list applies, is added only once.
                if (_databaseIdx.DatabaseIdxList.IndexOf(aIdxRow)<0)
                {
                    _databaseIdx.add(aIdxRow);
                }
            }
        }
        
        /// <summary>
        /// Keeps the list sorted ascending by Info.Index. Null and already-present measurements are
        /// ignored.
        /// </summary>
        public void Add(IMeasurementNewTzm aMeasurementNewTzm)
        {
            if (aMeasurementNewTzm != null)
            {
                if (_measurementNewTzmList.IndexOf(aMeasurementNewTzm) < 0)
                {
                    int insertAnchor = -1;
                    if (_measurementNewTzmList.Count == 0)
                    {
                        _measurementNewTzmList.Add(aMeasurementNewTzm);
                        return;
                    }
                    for (int idx = 0; idx < _measurementNewTzmList.Count; idx++)
                    {
                        // The new item goes before the first item with an equal or larger index,
                        // so among equal indexes the newest comes first. For example, with indexes
                        // [2,5,9], adding 5 gives [2,5(new),5,9], and adding 12 finds no anchor
                        // and is appended.
                        if (aMeasurementNewTzm.Info.Index <= _measurementNewTzmList[idx].Info.Index)
                        {
                            insertAnchor = idx;
                            break;
                        } 
                    }
                    if (insertAnchor < 0)
                    {
                        _measurementNewTzmList.Add(aMeasurementNewTzm);
                        return;
                    }
                    _measurementNewTzmList.Insert(insertAnchor, aMeasurementNewTzm); 
                }
            }
        }

        public Model.Interfaces.DatabaseType Type
        {
            get
            {
                return _databaseType;
            }		 
        }

        public string SourceDescription
        {
            get
            {
                return _sourceDescription;
            }		 
        }

        public IDatabaseIdx DatabaseIdx
        {
            get
            {
                return _databaseIdx;
            }
        }

        public List<IMeasurementNewTzm> MeasurementNewTzmIdx
        { 
            get
            {
                return _measurementNewTzmList;
            } 
        }
    }
}
