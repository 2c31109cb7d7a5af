/*
 * Declares the service that moves datasets between database indexes and their targets. It creates
 * and loads index files, loads a dataset or voice comment for a row, and offers outputStart,
 * output and outputFinish steps. Each step is told the kind of process through
 * DatasetOutputProcess and answers with a Windows Forms DialogResult. It also holds the source and
 * destination indexes with their file names, and derives dataset, demodulation record and
 * temporary directory names from an index file name.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    public interface IPersistencyManager
    {
        void LocalizeThis();
        void createNewDatabaseIdx(string aDatabasePath);
        IDatabaseIdx loadDatabaseIdx(string aDatabasePath);
        /// <summary>
        /// The destination dataset is passed by ref, so the implementation may replace the caller's
        /// reference; the active dataset is passed by value.
        /// </summary>
        IDatasetId loadDataset(DatasetOutputProcess aDatasetOutputProcess, IDatabaseIdxRow aDatabaseIdxRow, IMeasurementSet aMeasurementSetDst, ref IDatasetComplete aDatasetCompleteDst, IDatasetComplete aDatasetCompleteActive);
        void loadVoiceComment(IDatabaseIdxRow aDatabaseIdxRowDst, DatabaseType aDatabaseTypeDst);
        /// <summary>
        /// Source measurement sets are keyed by their long dataset header, and the current dataset
        /// is passed by ref, so the caller's variable may be replaced.
        /// </summary>
        DialogResult output(DatasetOutputProcess aDatasetOutputProcess, IDatabaseIdxRow aDatabaseIdxRowSrc, IDictionary<IDatasetHeaderLong, IMeasurementSet> aMeasurementSetsSrc, IDatabaseBase aDatabaseBaseSrc, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive);
        DialogResult outputFinish(DatasetOutputProcess aDatasetOutputProcess);
        DialogResult outputStart(DatasetOutputProcess aDatasetOutputProcess);
        void cleanupDeviceMemory();

        IDbImport DbImport { get; set; }

        bool DatasetAdornmentsOrExtensionsHaveChangedInDatabase { get; }

        bool DatasetAdornmentsOrExtensionsHaveChangedInDeviceMemory { get; }

        /// <summary>
        /// Write-only: callers can request cancellation but cannot read the flag back through this
        /// interface.
        /// </summary>
        bool CancelOutput { set; }

        IDatabaseIdx DatabaseIdxDst { get; set; }

        IDatabaseIdx DatabaseIdxSrc { get; set; }

        string DatabaseIdxDstFileName { get; set; }

        string DatabaseIdxSrcFileName { get; set; }

        string DatabaseIdxZipExportFileName { get; set; }

        FileStream FsDatabaseIdxActive { get; }

        string getDatabaseIdxSubdir(string aDatabaseIdxFilename);
        string getDatasetFileName(string aFsDatabaseIdxFilename, IDatabaseIdxRow aDatabaseIdxRow);
        string getDemodRecFileName(string aFsDatabaseIdxFilename, IDatabaseIdxRow aDatabaseIdxRow);

        string getUserTmpDirNameUnderAnIdx(DatasetOutputProcess aDatasetOutputProcess, string aIbxFilename);
        string getUserTmpIdxDirName(DatasetOutputProcess aDatasetOutputProcess, string aIbxFilename);
        string getUserTmpIdxFilename(DatasetOutputProcess aDatasetOutputProcess, string aIbxFilename);

        IMeasurementFrame MeasurementFrameOfVoiceComment { get; set; }

        Stream VoiceComment { get; set; }
    }
}
