/*
 * Bundles a dataset's database with its evaluation settings and view options so they can be passed
 * around as one object; every part can be replaced later through its setter.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.ModelAdornments
{
    /// <summary>
    /// The database of a dataset together with its evaluation settings and view options.
    /// </summary>
    public class DatasetAdorned : IDatasetAdorned
    {
        #region private fields

        private IDatabaseBase _database;
        private IEvaluationSetModel _evaluationSetModel;
        private IViewOptionsModel _viewOptionsModel;

        #endregion


        #region constructor

        /// <summary>
        /// Stores the three references as given, with no null checks, so changes made through the
        /// originals also show up here.
        /// </summary>
        public DatasetAdorned(IDatabaseBase aDatabase, IEvaluationSetModel aEvaluationSetModel, IViewOptionsModel aViewOptionsModel)
        {
            _database = aDatabase;
            _evaluationSetModel = aEvaluationSetModel;
            _viewOptionsModel = aViewOptionsModel;
        }

        #endregion


        #region IDatasetAdorned Members

        public IDatabaseBase Database
        {
            get { return _database; }
            // Replacing one part leaves the other two untouched; nothing here keeps them
            // consistent with each other.
            set { _database = value; }
        }

        public IViewOptionsModel ViewOptionsModel
        {
            get { return _viewOptionsModel; }
            set { _viewOptionsModel = value; }
        }

        public IEvaluationSetModel EvaluationSetModel
        {
            get { return _evaluationSetModel; }
            set { _evaluationSetModel = value; }
        }

        #endregion
    }
}
