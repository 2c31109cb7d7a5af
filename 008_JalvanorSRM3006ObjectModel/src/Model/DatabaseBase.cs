/*
 * Holds a database type fixed at construction together with a screenshot collection and a
 * sub-measurement collection. Only getters are exposed, so the collections built in the
 * constructor are the ones callers see.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model
{
    [Serializable]
    public class DatabaseBase : IDatabaseBase
    {
        private DatabaseType _databaseType;
        private ISubMeasurements _subMeasurements;
        private IScreenshots _screenshots;
        /// <summary>
        /// Each collection gets its own new DatasetHeader, so the two share no header object.
        /// </summary>
        public DatabaseBase(DatabaseType aDatabaseType)
        {
            _databaseType = aDatabaseType;
            //Initialize empty to avoid null exceptions
            _screenshots = new Screenshots(new DatasetHeader());
            _subMeasurements = new SubMeasurements(new DatasetHeader());
        }
        #region IDatabase Members

        public DatabaseType DatabaseType
        {
            get { return _databaseType; }
        }

        public IScreenshots Screenshots
        {
            get { return _screenshots; }
        }

        public ISubMeasurements SubMeasurements
        {
            get { return _subMeasurements; }
        }

        #endregion
    }
}
