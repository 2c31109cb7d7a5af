/*
 * Serializable type implementing IDatasetIdCsv. Its constructor takes a stream by reference and
 * does nothing with it, and DatasetId returns null, so callers get no id from this type.
 */
using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.ModelCsv.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;


namespace Jalvanor.SRM3006.ObjectModel.ModelCsv
{
    [Serializable]
    public class DatasetIdCsv : IDatasetIdCsv
    {
        private const string _key = "Dataset";
        private const string _valueIndex = "Index";
        private const string _valueSubIndex = "SubIndex";

        public DatasetIdCsv(ref Stream fs)
        {
        }

        public IDatasetId DatasetId
        {
            get
            {
                return null;
            }
        }
    }
}
