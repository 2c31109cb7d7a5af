/*
 * Stores measurement data as a binary-serialized index file, whose rows describe measurement sets
 * (sub index 0) and their datasets, plus a sibling directory of per-dataset files and
 * voice-comment audio files. Loading opens the source index through getDatabaseIdx, rebuilds the
 * containing set with initializeMeasurementSet and deserializes the dataset with
 * loadDatasetFromFile. Saving, deleting, exporting and reporting run as a transaction:
 * outputStart, then one output call per batch with the same process kind, then outputFinish. Data
 * from device memory, imports, CSV export and reports is requested through
 * PersistencyManagerRequest, and the code reads the fields a handler sets right after raising it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Jalvanor.SRM3006.ObjectModel.ModelAccess;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Evaluation;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.ViewOptions;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;
using IPersistencyManager = Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces.IPersistencyManager;
using Jalvanor.SRM3006.ObjectModel.Common.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Services.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Services.Common;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Evaluation;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.ViewOptions;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.AttachedInfo;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Model.Persistency
{
    /// <summary>
    /// Keeps state across calls: the process kind recorded by outputStart, the remembered doublet
    /// answer, the cancel flag, the source index captured during Delete and the open active index
    /// stream. Two output transactions run on one instance at the same time would overwrite each
    /// other's fields. Callers therefore finish outputStart, output and outputFinish for one kind
    /// before starting the next.
    /// </summary>
    public class PersistencyManager : IPersistencyManager
    {
        /// <summary>
        /// Signature of the request event. The sender is the index row a request concerns, or null
        /// for requests not tied to a row. The string names the request, for example
        /// RequestForDeviceMemoryIdx or NotifyDatasetWasOutput. Handlers dispatch on that text, so
        /// renaming a string here breaks the handler that waits for it.
        /// </summary>
        public delegate void PersistencyRequestHandler(IDatabaseIdxRow sender, string e);
        /// <summary>
        /// Backing delegate of PersistencyManagerRequest. Every raise site tests it for null first
        /// and then invokes it directly. With no subscriber, each request is skipped and the code
        /// continues with whatever the related fields already hold.
        /// </summary>
        private PersistencyRequestHandler _persistencyManagerRequestEventHandler;
        /// <summary>
        /// Version every index must carry. OpenDatabaseIdxStream and OpenDatabaseIdxStreamUserTmp
        /// reject an index whose VersionId is not Equal to it, and each freshly created empty index
        /// is built with it.
        /// </summary>
        private readonly IVersionId _versionID = new VersionId(1, 1, 0);

        /// <summary>
        /// Exposed through DatasetReadSuccessful. outputFinish sets it back to true at the end of
        /// every transaction, whatever the process kind.
        /// </summary>
        private bool _datasetReadSuccessful = true;

        /// <summary>
        /// The index stream that stays open between calls. createNewDatabaseIdx stores the stream
        /// from File.Create here, and OpenDatabaseIdxStream in active mode stores a stream opened
        /// with FileShare.Read. CloseDatabaseIdxStream skips this stream, so it survives every load
        /// and output call and is reused whenever a caller asks for the same file name again.
        /// </summary>
        private FileStream _fsDatabaseIdxActive = null;
        /// <summary>
        /// Destination index path. getDatabaseIdx sets it to an empty string for processes without
        /// a destination, to LastUsedDatabase when writing into the database, and to a path under
        /// the temporary zip folder for ZipExportDb. outputStart tests it for an existing file
        /// before a zip export.
        /// </summary>
        private string _databaseIdxDstFileName = null;
        /// <summary>
        /// Source index path. getDatabaseIdx sets it from LastUsedDatabase or from the temporary
        /// device-memory index; for FromFile sources it is set beforehand through
        /// DatabaseIdxSrcFileName. outputFinish for Delete reopens this file to rewrite the index.
        /// While it is non-null, the DatabaseIdxSrc getter reads the file instead of returning the
        /// field.
        /// </summary>
        private string _databaseIdxSrcFileName = null;
        /// <summary>
        /// Only the file name without extension is used: getUserTmpIdxDirName turns it into the
        /// folder under the temporary zip directory that receives the exported index.
        /// </summary>
        private string _databaseIdxZipExportFileName = null;
        /// <summary>
        /// Source index held in memory, with two uses. Request handlers set it through
        /// DatabaseIdxSrc before getDatabaseIdx reads it for device-memory and import sources.
        /// During a Delete transaction, deleteFromDatabase stores the opened index here so
        /// outputFinish can renumber and save it.
        /// </summary>
        private IDatabaseIdx _databaseIdxSrc = null;
        private IDatabaseIdx _databaseIdxDst = null;
        /// <summary>
        /// Import source used by initializeDatasetCompleteCurrent when a DbImport row is not yet
        /// registered; it is set from outside through DbImport.
        /// </summary>
        private IDbImport _dbImport = null;
        /// <summary>
        /// Frame the last voice comment belongs to. initializeMeasurementSet leaves it at a copy of
        /// the containing set's frame, or null, and loadVoiceComment replaces it with a copy of a
        /// row's frame. The VoiceComment getter reads the comment from this frame.
        /// </summary>
        private IMeasurementFrame _measurementFrameOfVoiceComment = null;
        /// <summary>
        /// Receives a voice comment from a request handler through the VoiceComment setter.
        /// initializeVoiceComment raises the request and then returns this field. loadDataset and
        /// output set it to null first, so a comment from an earlier call is not picked up.
        /// </summary>
        private Stream _voiceComment = null;
        /// <summary>
        /// Cancel flag set from outside through CancelOutput. It is tested after each
        /// Application.DoEvents call, which lets a click on a cancel control be processed while
        /// output runs; outputStart clears it.
        /// </summary>
        private bool _cancelOuput = false;
        /// <summary>
        /// Answer remembered by doubletDesiredDlg when the user ticks its apply-for-all checkbox.
        /// None means the next conflict is asked again. outputStart resets it, so each transaction
        /// starts by asking.
        /// </summary>
        private DialogResult _checkboxValueApplyForAll = DialogResult.None;        
        /// <summary>
        /// True from outputStart until the first deleteFromDatabase call of the transaction, which
        /// uses it to capture the source index and file name only once.
        /// </summary>
        private bool _outputSpecializedTransactionStart = false;
        /// <summary>
        /// Process kind of the running transaction. output and outputFinish return
        /// DialogResult.None without doing anything when called with another kind, and outputFinish
        /// resets it to None.
        /// </summary>
        private DatasetOutputProcess _datasetOutputProcessAtTranactionStart = DatasetOutputProcess.None;        
        /// <summary>
        /// Change flags filled by a request handler. For SaveActiveMeasurementSet, output raises
        /// RequestAdornmentAndExtensionChangedState and then reads the device-memory flag to decide
        /// whether an existing dataset file is rewritten. The database flag is only exposed through
        /// its property.
        /// </summary>
        private bool _datasetAdornmentsOrExtensionsHaveChangedInDatabase;
        private bool _datasetAdornmentsOrExtensionsHaveChangedInDeviceMemory;

        /// <summary>
        /// Localized message fragments, read from LanguagePicker when the instance is created. Line
        /// breaks are added around the fragments here, so callers only concatenate them with file
        /// names. LocalizeThis rebuilds the same values after a language change and has to be kept
        /// in step with these initializers.
        /// </summary>
        private string _msgNoDatabaseIdxExists = LanguagePicker.Instance.GetValueForID("ID_msgNoDatabaseIdxExists") + Environment.NewLine + Environment.NewLine;
        private string _msgOpenOrNewDatabase = LanguagePicker.Instance.GetValueForID("ID_msgOpenOrNewDatabase");
        private string _msgDatasetCorruptPart1 = LanguagePicker.Instance.GetValueForID("ID_msgDatasetCorruptPart1") + Environment.NewLine;
        private string _msgDatasetCorruptPart2 = LanguagePicker.Instance.GetValueForID("ID_msgDatasetCorruptPart2") + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgDatasetCorruptPart22");
        private string _msgCreatIndexFilePart4 = LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart4") + Environment.NewLine;
        private string _msgCreatIndexFilePart5 = Environment.NewLine + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart5");
        private string _msgCreatIndexFilePart1 = LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart1") + Environment.NewLine;
        private string _msgCreatIndexFilePart2 = Environment.NewLine + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart2") + Environment.NewLine; 
        private string _msgCreatIndexFilePart3 = Environment.NewLine + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart3");
        private string _msgIndexNotFoundPart1 = LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart1") + Environment.NewLine;        
        private string _msgIndexNotFoundPart2 = Environment.NewLine + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart21") + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart22") + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart23") + Environment.NewLine + "   - " + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart24") + Environment.NewLine + "   - " + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart25");

        /// <summary>
        /// Question and caption of the overwrite prompt that outputStart shows before a zip export
        /// into an existing file.
        /// </summary>
        private string _queryZipExportDbOverwrite = LanguagePicker.Instance.GetValueForID("ID_QueryZipExportDbOverwrite");
        private string _captionZipExportDbOverwrite = LanguagePicker.Instance.GetValueForID("ID_CaptionZipExportDbOverwrite");

        #region PersistencyManager
        /// <summary>
        /// Nothing to set up here: all fields get their values from their initializers. No index
        /// stream is open until createNewDatabaseIdx or loadDatabaseIdx runs.
        /// </summary>
        public PersistencyManager()
        {
        }

        /// <summary>
        /// Explicit accessors combine and remove handlers on the private delegate. This lets the
        /// raise sites test that delegate for null and call it directly instead of going through
        /// the event.
        /// </summary>
        public event PersistencyRequestHandler PersistencyManagerRequest
        {
            add { _persistencyManagerRequestEventHandler = (PersistencyRequestHandler) Delegate.Combine(_persistencyManagerRequestEventHandler, value); }
            remove { _persistencyManagerRequestEventHandler = (PersistencyRequestHandler) Delegate.Remove(_persistencyManagerRequestEventHandler, value); }
        }

        /// <summary>
        /// Reloads every localized fragment from LanguagePicker with the same concatenation as the
        /// field initializers, so messages built after a language switch use the new language.
        /// </summary>
        public void LocalizeThis()
        {
            _msgNoDatabaseIdxExists = LanguagePicker.Instance.GetValueForID("ID_msgNoDatabaseIdxExists") + Environment.NewLine + Environment.NewLine;
            _msgOpenOrNewDatabase = LanguagePicker.Instance.GetValueForID("ID_msgOpenOrNewDatabase");
            _msgDatasetCorruptPart1 = LanguagePicker.Instance.GetValueForID("ID_msgDatasetCorruptPart1") + Environment.NewLine;
            _msgDatasetCorruptPart2 = LanguagePicker.Instance.GetValueForID("ID_msgDatasetCorruptPart2") + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgDatasetCorruptPart22");
            _msgCreatIndexFilePart4 = LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart4") + Environment.NewLine;
            _msgCreatIndexFilePart5 = Environment.NewLine + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart5");
            _msgCreatIndexFilePart1 = LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart1") + Environment.NewLine;
            _msgCreatIndexFilePart2 = Environment.NewLine + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart2") + Environment.NewLine;
            _msgCreatIndexFilePart3 = Environment.NewLine + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgCreatIndexFilePart3");
            _msgIndexNotFoundPart1 = LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart1") + Environment.NewLine;
            _msgIndexNotFoundPart2 = Environment.NewLine + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart21") + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart22") + Environment.NewLine + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart23") + Environment.NewLine + "   - " + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart24") + Environment.NewLine + "   - " + LanguagePicker.Instance.GetValueForID("ID_msgIndexNotFoundPart25");

            _queryZipExportDbOverwrite = LanguagePicker.Instance.GetValueForID("ID_QueryZipExportDbOverwrite");
            _captionZipExportDbOverwrite = LanguagePicker.Instance.GetValueForID("ID_CaptionZipExportDbOverwrite");
        }

        /// <summary>
        /// Creates an empty index file and the dataset directory next to it, closes any earlier
        /// active stream, keeps the new one open as the active index and records the path as
        /// LastUsedDatabase. The file is left with zero length. Its first read throws
        /// SerializationException, which loadDatabaseIdx and OpenDatabaseIdxStream turn into a new
        /// empty DatabaseIdx with the current version. Exceptions are caught and dropped, so
        /// callers cannot tell whether creation succeeded.
        /// </summary>
        public void createNewDatabaseIdx(string aDatabasePath)
        {
            string dbSubDirName;
            
            try
            {
                // An existing path is reported and left untouched, so an index with content is
                // never truncated by File.Create.
                if (File.Exists(aDatabasePath))
                {
                    string msg =_msgCreatIndexFilePart4
                                 + aDatabasePath +
                                 _msgCreatIndexFilePart5
                                 + " " +
                                 _msgOpenOrNewDatabase;
                    MessageBoxView mbv = new MessageBoxView(msg);
                    mbv.ShowDialog();
                }
                else
                {
                    try
                    {
                        // The previous active stream has to be closed before the field is
                        // replaced, since nothing else closes it and it keeps its file open.
                        if (_fsDatabaseIdxActive != null)
                        {
                            _fsDatabaseIdxActive.Close();
                        }
                        // File.Create opens with no sharing, so the new index stays locked for
                        // other openers while this stream is open. openNewDefaultDatabaseIdx
                        // reuses the stream for that reason.
                        _fsDatabaseIdxActive = File.Create(aDatabasePath);
                        dbSubDirName = Path.GetDirectoryName(aDatabasePath);
                        // Dataset directory name: folder of the index, a backslash, the index name
                        // without extension, then DefaultDbDir. For D:\Db\Main.ext this gives
                        // D:\Db\Main followed by DefaultDbDir. getDatabaseIdxSubdir builds the
                        // same name, so the two must agree.
                        dbSubDirName = dbSubDirName + @"\" + Path.GetFileNameWithoutExtension(aDatabasePath) + Defaults.DefaultDbDir;
                        Directory.CreateDirectory(dbSubDirName);
                        // The setter also saves the user settings at once, so the new index is
                        // remembered even if the program ends before anything is written to it.
                        LastUsedDatabase = aDatabasePath;
                    }
                    catch (Exception ex1)
                    {
                        string ex1msg = ex1.Message;
                    }
                }
            }
            catch (Exception ex2)
            {
                string ex2Msg = ex2.Message;
            }
        }

        /// <summary>
        /// Opens the default index that createNewDatabaseIdx has just made. That call keeps the new
        /// file open as the active index without sharing, so its stream is reused rather than
        /// opened a second time.
        /// </summary>
        private FileStream openNewDefaultDatabaseIdx(FileAccess aFileAccess)
        {
            string defaultDatabaseIdx = DbIdxDefaultDir + Defaults.DefaultDbFileNameWithExtension;
            // FileStream.Name holds the full path, so the default path is made full before
            // comparing. The stream is rewound because a deserializer reads from the current
            // position.
            if (_fsDatabaseIdxActive != null && _fsDatabaseIdxActive.Name == Path.GetFullPath(defaultDatabaseIdx))
            {
                _fsDatabaseIdxActive.Position = 0;
                return _fsDatabaseIdxActive;
            }
            // Any other case opens the file without a FileShare argument, which File.Open treats
            // as no sharing.
            return File.Open(defaultDatabaseIdx, FileMode.Open, aFileAccess);
        }

        /// <summary>
        /// Reads an index without making it the active one; the stream is closed again before
        /// returning unless it is the active stream.
        /// </summary>
        public IDatabaseIdx loadDatabaseIdx(string aDatabasePath)
        {
            return loadDatabaseIdx(aDatabasePath, false);
        }

        /// <summary>
        /// Reads an index from aDatabasePath. With aSetActiveDatabase, the active stream is reused
        /// in place when its name matches and it can read; otherwise it is reopened through
        /// OpenDatabaseIdxStream, which makes the new stream active. Without that flag, a separate
        /// stream is opened and closed again. Null or empty paths give null. An index that fails to
        /// deserialize gives a new empty DatabaseIdx, and other failures give null.
        /// </summary>
        public IDatabaseIdx loadDatabaseIdx(string aDatabasePath, bool aSetActiveDatabase)
        {
            IDatabaseIdx idx;

            FileStream fsDatabaseIdx = null;
            if (aDatabasePath == null || aDatabasePath == "")
            {
                return null;
            }

            // Only the active mode starts from the kept stream; otherwise fsDatabaseIdx stays null
            // and the file is opened below.
            if (aSetActiveDatabase)
            {
                fsDatabaseIdx = _fsDatabaseIdxActive;
            }
            try
            {
                if (fsDatabaseIdx != null)
                {
                    // Name is the full path, so a relative aDatabasePath never matches and takes
                    // the reopen branch. A stream closed earlier reports CanRead false and is
                    // reopened as well.
                    if ( aDatabasePath == fsDatabaseIdx.Name && fsDatabaseIdx.CanRead	)
                    {
                        // The active stream may have been read or written before, so it is rewound
                        // to the start of the serialized index.
                        fsDatabaseIdx.Position = 0;
                        try
                        {
                            BinaryFormatter bf = new BinaryFormatter();
                            idx = (IDatabaseIdx)bf.Deserialize(fsDatabaseIdx);
                        }
                        catch (SerializationException serEx)
                        {
                            string serExMsg = serEx.Message;
                            // A zero-length file, as createNewDatabaseIdx leaves it, lands here
                            // and yields an empty index with the current version. Nothing is
                            // written back until an index is saved.
                            idx = new DatabaseIdx(_versionID);
                        }
                        catch (Exception ex)
                        {
                            string exMsg = ex.Message;
                            // For the active stream, CloseDatabaseIdxStream skips this close, so
                            // the stream stays open even though null is returned.
                            CloseDatabaseIdxStream(fsDatabaseIdx, null);
                            idx = null;
                            return null;
                        } 
                    }
                    else
                    {
						// Closes the stream directly rather than through CloseDatabaseIdxStream,
						// because that helper never closes the active stream.
						// OpenDatabaseIdxStream then opens the requested file and stores it as the
						// new active stream.
						fsDatabaseIdx.Close();
                        idx = OpenDatabaseIdxStream(ref fsDatabaseIdx, FileAccess.ReadWrite, aDatabasePath, aSetActiveDatabase);
                    }
                }
                else
                {
                    idx = OpenDatabaseIdxStream(ref fsDatabaseIdx, FileAccess.ReadWrite, aDatabasePath, aSetActiveDatabase);
                }

            }
            catch (Exception e)
            {
                idx = null;
                string eMsg = e.Message;
            }
            // Only a non-active load closes its stream. If OpenDatabaseIdxStream handed back the
            // active stream because the names matched, CloseDatabaseIdxStream leaves it open.
            if (!aSetActiveDatabase)
            {
                CloseDatabaseIdxStream(fsDatabaseIdx, null);
            }
            fsDatabaseIdx = null;
            return idx;
        }

        /// <summary>
        /// The following dataset elemets are instantiated from db on media depending on the database type: binary file etc.
        ///  1. MeasurementFrame
        ///  2. EvaluationSetModel / ViewOptionsModel / AttachedInfoModel
        ///  3. Dataset
        /// </summary>
        /// <param name="aDatasetOutputProcess"></param>
        /// <param name="aDatabaseIdxRowDst"></param>
        /// <param name="aMeasurementSetDst"></param>
        /// <param name="aDatasetCompleteDst"></param>
        /// <param name="aDatasetCompleteActive"></param>
        /// <returns></returns>
        public IDatasetId loadDataset(DatasetOutputProcess aDatasetOutputProcess, IDatabaseIdxRow aDatabaseIdxRowDst, IMeasurementSet aMeasurementSetDst, ref IDatasetComplete aDatasetCompleteDst, IDatasetComplete aDatasetCompleteActive)
        {
            // Streams and indexes are locals, so each load opens and closes its own source index.
            // The destination pair stays null because loading passes DatabaseType.None as
            // destination type.
            FileStream fsDatabaseIdxSrc = null;
            FileStream fsDatabaseIdxDst = null;
            IDatabaseIdx databaseIdxSrc = null;
            IDatabaseIdx databaseIdxDst = null;

            // Cleared so that a voice comment left from an earlier call is not returned by
            // initializeVoiceComment when a handler supplies none.
            _voiceComment = null;

            try
            {
                // Opens the source index for the process and source type. A false result returns
                // null without loading anything, for example when the index cannot be opened.
                if( ! getDatabaseIdx(aDatasetOutputProcess, aDatabaseIdxRowDst, aDatasetCompleteDst.DatasetAdorned.Database.DatabaseType, ref fsDatabaseIdxSrc, ref databaseIdxSrc, DatabaseType.None, ref fsDatabaseIdxDst, ref databaseIdxDst) )
                {
                    return null;
                }
                // Only the two loading kinds do work. Any other kind falls through, closes the
                // streams and still returns the row's dataset id.
                switch (aDatasetOutputProcess)
                {
                    case DatasetOutputProcess.LoadingFromFile:
                    case DatasetOutputProcess.ReadFromDeviceOrDeviceMemory:
                        initializeMeasurementSet(
                            aDatasetOutputProcess,
                            aDatabaseIdxRowDst,
                            fsDatabaseIdxSrc,
                            databaseIdxSrc,
                            aMeasurementSetDst,
                            aDatasetCompleteDst.DatasetAdorned.Database,
                            ref aDatasetCompleteDst,
                            aDatasetCompleteActive);
                        // The database object caches sub-measurements and screenshots by header,
                        // and _loadDatasetFromFile only adds an entry that is not yet cached.
                        // Clearing both caches makes the dataset read below replace any earlier
                        // copy.
                        if (aDatasetCompleteDst.DatasetAdorned.Database != null && aDatasetCompleteDst.DatasetAdorned.Database.SubMeasurements != null && aDatasetCompleteDst.DatasetAdorned.Database.Screenshots != null)
                        {
                            aDatasetCompleteDst.DatasetAdorned.Database.Screenshots.Clear();
                            aDatasetCompleteDst.DatasetAdorned.Database.SubMeasurements.Clear();
                        }
                        // isRegisteredInDatabase is false, so a device-memory dataset without a
                        // cached file is requested from the device and an import dataset is
                        // requested as CSV.
                        initializeDatasetCompleteCurrent(
                            aDatasetOutputProcess,
                            aDatabaseIdxRowDst,
                            false, // isRegisteredInDatabase
                            aMeasurementSetDst,
                            aDatasetCompleteDst.DatasetAdorned.Database,
                            ref aDatasetCompleteDst,
                            aDatasetCompleteActive,
                            fsDatabaseIdxSrc,
                            databaseIdxSrc);
                        break;
                }
                CloseDatabaseIdxStream(fsDatabaseIdxSrc, fsDatabaseIdxDst);
            }
            catch (SerializationException serEx)
            {
                // Streams are closed before the exception leaves; the new exception keeps only the
                // message text of the original.
                CloseDatabaseIdxStream(fsDatabaseIdxSrc, fsDatabaseIdxDst);
                throw new SerializationException(serEx.Message);
            }
            catch (Exception ex)
            {
                // Other failures are swallowed. The caller still receives the dataset id and has
                // to inspect the filled dataset to see whether loading worked.
                CloseDatabaseIdxStream(fsDatabaseIdxSrc, fsDatabaseIdxDst);
                string exMsg = ex.Message;
            }
            return aDatabaseIdxRowDst.DatasetIdAsDatasetId;
        }

        /// <summary>
        /// Resolves the voice comment of one row against the LastUsedDatabase index. A copy of the
        /// row's frame is taken first and becomes MeasurementFrameOfVoiceComment, so the comment is
        /// attached to that copy, not to the caller's frame. The cast to Comments reaches the
        /// setter for the voice comment.
        /// </summary>
        public void loadVoiceComment(IDatabaseIdxRow aDatabaseIdxRow, DatabaseType aDatabaseTypeDst)
        {
            _measurementFrameOfVoiceComment = (IMeasurementFrame) aDatabaseIdxRow.MeasurementFrameSubset.copy();
            _voiceComment = initializeVoiceComment(aDatabaseIdxRow, aDatabaseTypeDst, _measurementFrameOfVoiceComment, LastUsedDatabase);
            ((Comments)_measurementFrameOfVoiceComment.Comments).VoiceComment = _voiceComment;
        }

        /// <summary>
        /// Opens an output transaction. It records the kind checked by output and outputFinish,
        /// clears the cancel flag and the remembered doublet answer, and does the kind-specific
        /// start. Returns Yes unless the zip-export overwrite question is answered otherwise; the
        /// caller decides whether to continue.
        /// </summary>
        public DialogResult outputStart(DatasetOutputProcess aDatasetOutputProcess)
        {
            _cancelOuput = false;
            _outputSpecializedTransactionStart = true;
            _datasetOutputProcessAtTranactionStart = aDatasetOutputProcess;

            _checkboxValueApplyForAll = DialogResult.None;
            DialogResult dlgRes = DialogResult.Yes;

            switch (aDatasetOutputProcess)
            {
                case DatasetOutputProcess.Export:
                    dlgRes = exportStart();
                    break;
                case DatasetOutputProcess.Import:
                case DatasetOutputProcess.Paste:
                case DatasetOutputProcess.ZipImportDb:
                    // For import kinds, a request handler supplies the source index later, so any
                    // index left from an earlier transaction is dropped here.
                    _databaseIdxSrc = null;
                    break;
                case DatasetOutputProcess.Report:
                    dlgRes = createReportStart();
                    break;
                case DatasetOutputProcess.ZipExportDb:
                    // Uses whatever destination path is currently set, from the property or an
                    // earlier getDatabaseIdx call. File.Exists returns false for a null path, so
                    // no prompt appears before a destination is known.
                    if ( File.Exists(_databaseIdxDstFileName))
                    {
                        MessageBoxView mbv = new MessageBoxView(_queryZipExportDbOverwrite, _captionZipExportDbOverwrite, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                        dlgRes = mbv.ShowDialog();
                    }
                    break;
                case DatasetOutputProcess.Delete:
                    break;
                default:
                    break;
            }
            return dlgRes;
        }

        /// <summary>
        /// Runs one batch of the transaction. Each entry of aMeasurementSetsSrc is one measurement
        /// set. For each set, initializeMeasurementSet rebuilds its frames from the source index,
        /// and the kind then selects media output, deletion, database output or rewriting of the
        /// active set. Returns None for a kind other than the one given to outputStart. Returns
        /// Cancel when a set cannot be initialized or an exception occurs, and otherwise the result
        /// of the last set processed.
        /// </summary>
        public DialogResult output(DatasetOutputProcess aDatasetOutputProcess, IDatabaseIdxRow aDatabaseIdxRowSrc, IDictionary<IDatasetHeaderLong, IMeasurementSet> aMeasurementSetsSrc, IDatabaseBase aDatabaseBaseSrc, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive)
        {
            if (aDatasetOutputProcess != _datasetOutputProcessAtTranactionStart)
            {
                return DialogResult.None;
            }

            FileStream fsDatabaseIdxSrc = null;
            FileStream fsDatabaseIdxDst = null;
            IDatabaseIdx databaseIdxSrc = null;
            IDatabaseIdx databaseIdxDst = null;

            _voiceComment = null;

            DialogResult dlgRes = DialogResult.Yes;

            try
            {
                // Opens source and destination indexes with Database as destination type. Its
                // boolean result is not examined here. A missing index shows up as an exception in
                // the steps below, which the catch turns into Cancel.
                getDatabaseIdx(aDatasetOutputProcess, aDatabaseIdxRowSrc, aDatabaseBaseSrc.DatabaseType, ref fsDatabaseIdxSrc, ref databaseIdxSrc, DatabaseType.Database, ref fsDatabaseIdxDst, ref databaseIdxDst);
                foreach (IDatasetHeaderLong datasetHeaderLongSrc in aMeasurementSetsSrc.Keys)
                {
                    IMeasurementSet measurementSetSrc = aMeasurementSetsSrc[datasetHeaderLongSrc];
                    // The header that drives the output comes from aDatabaseIdxRowSrc, not from
                    // the dictionary key. The key only selects which measurement set is processed,
                    // so every set in the batch is handled with the same header.
                    IDatasetHeaderLong datasetHeaderLongSrcOfLastMeasurementSet = aDatabaseIdxRowSrc.DatasetHeaderLong;
                    // Returns false only when no source index is available, which ends the batch
                    // with Cancel after closing both streams.
                    if ( ! initializeMeasurementSet(
                        aDatasetOutputProcess,
                        aDatabaseIdxRowSrc,
                        fsDatabaseIdxSrc,
                        databaseIdxSrc,
                        measurementSetSrc,
                        aDatabaseBaseSrc,
                        ref aDatasetCompleteCurrent,
                        aDatasetCompleteActive) )
                    {
                        CloseDatabaseIdxStream(fsDatabaseIdxSrc, fsDatabaseIdxDst);
                        return DialogResult.Cancel;
                    }

                    // dlgRes is overwritten for each set, so only the last set's result reaches
                    // the caller.
                    switch (aDatasetOutputProcess)
                    {
                        case DatasetOutputProcess.Export:
                        case DatasetOutputProcess.Report:
                            dlgRes = outputToMedia(
                                aDatasetOutputProcess,
                                fsDatabaseIdxSrc,
                                databaseIdxSrc,
                                datasetHeaderLongSrcOfLastMeasurementSet,
                                measurementSetSrc,
                                aDatabaseBaseSrc,
                                ref aDatasetCompleteCurrent,
                                aDatasetCompleteActive);
                            break;
                        case DatasetOutputProcess.Delete:
                            dlgRes = deleteFromDatabase(
                                datasetHeaderLongSrcOfLastMeasurementSet,
                                measurementSetSrc,
                                aDatabaseBaseSrc,
                                fsDatabaseIdxSrc,
                                databaseIdxSrc,
                                ref aDatasetCompleteCurrent,
                                aDatasetCompleteActive,
                                fsDatabaseIdxDst,
                                databaseIdxDst);
                            break;
                        case DatasetOutputProcess.Import:
                        case DatasetOutputProcess.Paste:
                        case DatasetOutputProcess.Save:
                        case DatasetOutputProcess.ZipExportDb:
                        case DatasetOutputProcess.ZipImportDb:
                            dlgRes = outputToDatabase(
                                aDatasetOutputProcess,
                                datasetHeaderLongSrcOfLastMeasurementSet,
                                measurementSetSrc,
                                aDatabaseBaseSrc,
                                fsDatabaseIdxSrc,
                                databaseIdxSrc,
                                ref aDatasetCompleteCurrent,
                                aDatasetCompleteActive,
                                fsDatabaseIdxDst,
                                databaseIdxDst);
                            break;
                        // Rewrites the dataset file of the active frame into the source index's
                        // dataset directory, which requires a source stream. A missing file is
                        // always written. An existing file is rewritten only after a handler,
                        // asked through RequestAdornmentAndExtensionChangedState, reports changes
                        // in device memory.
                        case DatasetOutputProcess.SaveActiveMeasurementSet:
                            IDatasetHeaderLong datasetHeaderLong = aDatasetCompleteCurrent.MeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong;
                            IMeasurementFrame measurementFrame = measurementSetSrc[datasetHeaderLong];
                            String fileName = getDatasetFileName(fsDatabaseIdxSrc.Name, measurementFrame);
                            if (File.Exists(fileName))
                            {
                                if (_persistencyManagerRequestEventHandler != null)
                                {
                                    _persistencyManagerRequestEventHandler(null, "RequestAdornmentAndExtensionChangedState");
                                }
                                if( _datasetAdornmentsOrExtensionsHaveChangedInDeviceMemory )
                                {
                                    doSaveDataset(aDatasetCompleteCurrent, fsDatabaseIdxSrc.Name, measurementFrame, new BinaryFormatter());
                                }
                            }
                            else
                            {
                                doSaveDataset(aDatasetCompleteCurrent, fsDatabaseIdxSrc.Name, measurementFrame, new BinaryFormatter());
                            }
                            break;
                        default:
                            dlgRes = DialogResult.None;
                            break;
                    }
                }

            }
            catch(Exception e)
            {
                string eMsg = e.Message;
                CloseDatabaseIdxStream(fsDatabaseIdxSrc, fsDatabaseIdxDst);
                dlgRes = DialogResult.Cancel;
            }

            // Closes both streams unless one is the active index, which stays open.
            CloseDatabaseIdxStream(fsDatabaseIdxSrc, fsDatabaseIdxDst);
            return dlgRes;
        }

        /// <summary>
        /// Ends the transaction started by outputStart. Delete renumbers the source index captured
        /// by deleteFromDatabase, closing the gaps, and rewrites it. Export and Report raise their
        /// finish requests, and import kinds drop the source index. Each path that reaches the end
        /// resets the transaction fields, so the next outputStart begins clean.
        /// </summary>
        public DialogResult outputFinish(DatasetOutputProcess aDatasetOutputProcess)
        {
            if (aDatasetOutputProcess != _datasetOutputProcessAtTranactionStart)
            {
                return DialogResult.None;
            }

            DialogResult dlgRes = DialogResult.Yes;
            FileStream fsDatabaseIdx;

            switch (aDatasetOutputProcess)
            {
                case DatasetOutputProcess.Delete:
                    fsDatabaseIdx = null;
                    try
                    {
                        // The index is opened for writing. The active stream is reused only when
                        // it is this file and writable, because the rewritten index is serialized
                        // into it.
                        FileAccess fileAccessDatabaseIdx = FileAccess.ReadWrite;
                        if (_fsDatabaseIdxActive != null)
                        {
                            if (_databaseIdxSrcFileName != _fsDatabaseIdxActive.Name || !_fsDatabaseIdxActive.CanWrite)
                            {
                                fsDatabaseIdx = File.Open(_databaseIdxSrcFileName, FileMode.Open, fileAccessDatabaseIdx);
                            }
                            else
                            {
                                fsDatabaseIdx = _fsDatabaseIdxActive;
                                fsDatabaseIdx.Position = 0;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A vanished index is replaced by a new default index, and the user is
                        // told about it. The renumbered rows are then written into that new index.
                        if ((e is FileNotFoundException) || (e is DirectoryNotFoundException))
                        {
                            MessageBoxView mbv = new MessageBoxView(_msgCreatIndexFilePart1
                                        + _databaseIdxSrcFileName + _msgCreatIndexFilePart2
                                        + DbIdxDefaultDir + Defaults.DefaultDbFileNameWithExtension + _msgCreatIndexFilePart3);
                            mbv.ShowDialog();
                            createNewDatabaseIdx(DbIdxDefaultDir + Defaults.DefaultDbFileNameWithExtension);
                            fsDatabaseIdx = openNewDefaultDatabaseIdx(FileAccess.ReadWrite);
                        }
                        else
                        {
                            string eMsg = e.Message;
                            CloseDatabaseIdxStream(fsDatabaseIdx, null);
                            // Other open errors propagate to the caller after the stream is
                            // closed.
                            throw e;
                        }
                    }

                    try
                    {
                        // Only deleteFromDatabase sets _databaseIdxSrc, so null means no deletion
                        // ran in this transaction and there is nothing to rewrite.
                        if (_databaseIdxSrc == null)
                        {
                            return DialogResult.Cancel;
                        }
                        // Renumbering walks the rows in stored order and closes gaps left by
                        // deleted sets. It relies on three things: rows grouped by frame data
                        // type, rows sorted by index, and each set row (sub index 0) placed before
                        // its dataset rows. Dataset rows take the set's new index and doublet
                        // index.
                        if (_databaseIdxSrc.DatabaseIdxList.Count != 0)
                        {
                            int datasetIdIndex = 0;
                            IDatasetIdLong datasetIdLong = null;
                            IDatabaseIdxRow databaseIdxRowDstCurrent = null;
                            IDatabaseIdxRow databaseIdxRowDstLast = null;
                            int i = 0;
                            int doubletIndex = 0;
                            int databaseIdxRowCount = _databaseIdxSrc.DatabaseIdxList.Count;
                            IDatabaseIdxRow databaseIdxRow = null;
                            for (i = 0; i < databaseIdxRowCount; i++)
                            {
                                databaseIdxRow = _databaseIdxSrc.DatabaseIdxList[i];
                                // A copy receives the new id, so the original row keeps its old id
                                // for building the file names to rename from.
                                databaseIdxRowDstCurrent = (IDatabaseIdxRow)databaseIdxRow.copy();

                                if (i == 0)
                                {
                                    databaseIdxRowDstLast = databaseIdxRowDstCurrent;
                                }

                                if (databaseIdxRow.DatasetIdAsDatasetId.SubIndex == 0)
                                {
                                    // A change of frame data type starts numbering again from
                                    // zero, since each type has its own index sequence. The row
                                    // becomes the new reference for detecting the next change.
                                    if (databaseIdxRowDstLast != null && databaseIdxRow.MeasurementFrameDataTypeAsEnum != databaseIdxRowDstLast.MeasurementFrameDataTypeAsEnum)
                                    {
                                        datasetIdIndex = 0;
                                        databaseIdxRowDstLast = databaseIdxRowDstCurrent;
                                    }
                                    // Each new set index advances the counter by one, whatever gap
                                    // lies before it. Example: Data rows with set indexes 1 and 3
                                    // (2 deleted) give counter 1 for the first, then 2 for the
                                    // second, so set 3 becomes set 2.
                                    if (databaseIdxRow.DatasetIdAsDatasetId.Index > datasetIdIndex)
                                    {
                                        datasetIdIndex++;
                                        doubletIndex = databaseIdxRow.DoubletIndexAsInt;
                                    }
                                    // Further doublets of the same set raise the doublet counter
                                    // by one. For a set with doublet rows 0 and 1, the second row
                                    // gets doublet index 1.
                                    if (databaseIdxRow.DatasetIdAsDatasetId.Index == datasetIdIndex && databaseIdxRow.DoubletIndexAsInt > doubletIndex)
                                    {
                                        doubletIndex++;
                                    }
                                    datasetIdLong = new DatasetIdLong(datasetIdIndex, databaseIdxRow.DatasetIdAsDatasetId.SubIndex, doubletIndex, databaseIdxRow.DatasetIdLongAsDatasetIdLong.StoredAsPartOfMeasurementSet);
                                    databaseIdxRowDstCurrent.DatasetIdLongAsDatasetIdLong = datasetIdLong;
                                    // Only a changed index needs work. The set's voice-comment
                                    // file is renamed to the new name, and the row is replaced at
                                    // the same position, keeping list order and count so the loop
                                    // index stays valid.
                                    if (databaseIdxRow.DatasetIdAsDatasetId.Index != datasetIdIndex)
                                    {
                                        string existingFileName = getVoiceCommentFileName(DatabaseType.Database, databaseIdxRow, _databaseIdxSrcFileName);
                                        string newFileName = getVoiceCommentFileName(DatabaseType.Database, databaseIdxRowDstCurrent, _databaseIdxSrcFileName);
                                        renameFile(existingFileName, newFileName);
                                        _databaseIdxSrc.DatabaseIdxList.RemoveAt(i);
                                        _databaseIdxSrc.DatabaseIdxList.Insert(i, databaseIdxRowDstCurrent);
                                    }
                                }
                                else
                                {
                                    // Dataset rows take the counters of the set row above them.
                                    // For example, sub indexes 1 and 2 under set 3 move to set 2
                                    // when set 3 became set 2.
                                    datasetIdLong = new DatasetIdLong(datasetIdIndex, databaseIdxRow.DatasetIdAsDatasetId.SubIndex, doubletIndex, databaseIdxRow.DatasetIdLongAsDatasetIdLong.StoredAsPartOfMeasurementSet);
                                    databaseIdxRowDstCurrent.DatasetIdLongAsDatasetIdLong = datasetIdLong;
                                    if (databaseIdxRow.DatasetIdAsDatasetId.Index != datasetIdIndex)
                                    {
                                        // For datasets the dataset file is renamed, with both
                                        // names built from the index path and the old and new
                                        // rows.
                                        string existingFileName = getDatasetFileName(_databaseIdxSrcFileName, databaseIdxRow);
                                        string newFileName = getDatasetFileName(_databaseIdxSrcFileName, databaseIdxRowDstCurrent);
                                        renameFile(existingFileName, newFileName);
                                        _databaseIdxSrc.DatabaseIdxList.RemoveAt(i);
                                        _databaseIdxSrc.DatabaseIdxList.Insert(i, databaseIdxRowDstCurrent);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // With no rows left, the list is emptied before the index is saved.
                            _databaseIdxSrc.DatabaseIdxList.Clear();
                        }
                    }
                    catch (Exception)
                    {
                    }
                    // Writes the whole index from position zero, then releases the stream unless
                    // it is the active one. The source fields are cleared so nothing from this
                    // Delete reaches the next transaction.
                    doSavedatabaseIdx(fsDatabaseIdx, _databaseIdxSrc, new BinaryFormatter());
                    CloseDatabaseIdxStream(fsDatabaseIdx, null);
                    _databaseIdxSrc = null;
                    _databaseIdxSrcFileName = null;
                    break;
                case DatasetOutputProcess.Export:
                    dlgRes = exportFinish();
                    break;
                case DatasetOutputProcess.Import:
                case DatasetOutputProcess.Paste:
                case DatasetOutputProcess.ZipImportDb:
                    _databaseIdxSrc = null;
                    _databaseIdxSrcFileName = null;
                    break;
                case DatasetOutputProcess.Report:
                    dlgRes = createReportFinish();
                    break;
            }
            // Transaction state is reset for every kind, including kinds without a case above.
            _datasetReadSuccessful = true;
            _datasetOutputProcessAtTranactionStart = DatasetOutputProcess.None;
            _outputSpecializedTransactionStart = false;
            return dlgRes;
        }

        /// <summary>
        /// Writes one measurement set or one dataset into the destination index. A set header (sub
        /// index 0) is looked up in the destination with isDatasetIdRegisteredInIdxDst. When found,
        /// doubletDesiredDlg decides whether it is stored again as a doublet; otherwise it is
        /// stored as a new set. A dataset header takes the same path through
        /// saveDatasetPersistently. Returns None when saving fails, Cancel on cancellation, and Yes
        /// or No for written or skipped entries.
        /// </summary>
        private DialogResult outputToDatabase(
            DatasetOutputProcess aDatasetOutputProcess, IDatasetHeaderLong aDatasetHeaderLongSrc, IMeasurementSet aMeasurementSetSrc, IDatabaseBase aDatabaseBaseSrc,
            FileStream aFsDatabaseIdxSrc, IDatabaseIdx aDatabaseIdxSrc, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive,
            FileStream aFsDatabaseIdxDst, IDatabaseIdx aDatabaseIdxDst)
        {
            DialogResult dlgRes = DialogResult.Yes;
            IMeasurementFrame measurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];
            BinaryFormatter binaryFormatter = new BinaryFormatter();

            // A fresh header is created on each call; the dataset branch compares the source index
            // against it.
            IDatasetHeaderLong datasetHeaderLongSrcOfLastMeasurementSet = new DatasetHeaderLong();
            IDatasetId datasetIdSrcOfLastMeasurementSet;

            if (aDatasetHeaderLongSrc.DatasetIdLong.SubIndex == 0)
            {
                datasetIdSrcOfLastMeasurementSet = isDatasetIdRegisteredInIdxDst(aDatasetHeaderLongSrc, aMeasurementSetSrc, aFsDatabaseIdxDst, aDatabaseIdxDst, binaryFormatter);
                if (datasetIdSrcOfLastMeasurementSet != null)
                {
                    // Yes stores a doublet, No skips this set and Cancel stops the batch. With
                    // apply-for-all ticked, the same answer is reused without a dialog.
                    dlgRes = doubletDesiredDlg(aDatasetHeaderLongSrc.DatasetIdLong.DatasetId, measurementFrame.MeasurementFrameDataType, datasetIdSrcOfLastMeasurementSet);
                    switch (dlgRes)
                    {
                        case DialogResult.Yes:
                            {
                                bool doSaveMeasurementSetReturnDlgRes = saveMeasurementSetPersistently(aDatasetOutputProcess, aDatasetHeaderLongSrc, aMeasurementSetSrc, aDatabaseBaseSrc, datasetHeaderLongSrcOfLastMeasurementSet, aFsDatabaseIdxSrc, aDatabaseIdxSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, new DoubletDesired(true), aFsDatabaseIdxDst, aDatabaseIdxDst, binaryFormatter);
                                if (!doSaveMeasurementSetReturnDlgRes)
                                {
                                    return DialogResult.None;
                                }
                                if (_cancelOuput)
                                {
                                    return DialogResult.Cancel;
                                }
                            }
                            break;
                        case DialogResult.No:
                            // A skipped set reports Yes, so the batch carries on as if it had been
                            // written.
                            return DialogResult.Yes;
                        case DialogResult.Cancel:
                            return DialogResult.Cancel;
                        default:
                            break;
                    }
                }
                else
                {
                    // Not registered yet, so the set is stored under a new set index with doublet
                    // index 0.
                    bool doSaveMeasurementSetReturnDlgRes = saveMeasurementSetPersistently(aDatasetOutputProcess, aDatasetHeaderLongSrc, aMeasurementSetSrc, aDatabaseBaseSrc, datasetHeaderLongSrcOfLastMeasurementSet, aFsDatabaseIdxSrc, aDatabaseIdxSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, new DoubletDesired(false), aFsDatabaseIdxDst, aDatabaseIdxDst, binaryFormatter);
                    if (!doSaveMeasurementSetReturnDlgRes)
                    {
                        return DialogResult.None;
                    }
                    if (_cancelOuput)
                    {
                        return DialogResult.Cancel;
                    }
                }
                datasetHeaderLongSrcOfLastMeasurementSet = aDatasetHeaderLongSrc;
            }
            else
            {
                if (aDatasetHeaderLongSrc.DatasetIdLong.Index != datasetHeaderLongSrcOfLastMeasurementSet.DatasetIdLong.Index)
                {
                    bool isPartOfMeasurementSet = measurementFrame.MeasurementFrameInfo.StoredAsPartOfMeasurementSet;
                    datasetIdSrcOfLastMeasurementSet = isDatasetIdRegisteredInIdxDst(aDatasetHeaderLongSrc, aMeasurementSetSrc, aFsDatabaseIdxDst, aDatabaseIdxDst, binaryFormatter);
                    if (datasetIdSrcOfLastMeasurementSet != null)
                    {
                        dlgRes = doubletDesiredDlg(aDatasetHeaderLongSrc.DatasetIdLong.DatasetId, measurementFrame.MeasurementFrameDataType, datasetIdSrcOfLastMeasurementSet);
                        switch (dlgRes)
                        {
                            case DialogResult.Yes:
                                bool doSaveDatasetReturnDlgRes = saveDatasetPersistently(aDatasetOutputProcess, aDatasetHeaderLongSrc, aMeasurementSetSrc, aDatabaseBaseSrc, aFsDatabaseIdxSrc, aDatabaseIdxSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, new DoubletDesired(true), aFsDatabaseIdxDst, aDatabaseIdxDst, binaryFormatter);
                                if (!doSaveDatasetReturnDlgRes)
                                {
                                    return DialogResult.None;
                                }
                                if (_cancelOuput)
                                {
                                    return DialogResult.Cancel;
                                }
                                break;
                            case DialogResult.No:
                                // A skipped single dataset reports No, unlike a skipped set, which
                                // reports Yes.
                                return DialogResult.No;
                            case DialogResult.Cancel:
                                return DialogResult.Cancel;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        bool doSaveDatasetReturnDlgRes = saveDatasetPersistently(aDatasetOutputProcess, aDatasetHeaderLongSrc, aMeasurementSetSrc, aDatabaseBaseSrc, aFsDatabaseIdxSrc, aDatabaseIdxSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, new DoubletDesired(false), aFsDatabaseIdxDst, aDatabaseIdxDst, binaryFormatter);
                        if (!doSaveDatasetReturnDlgRes)
                        {
                            return DialogResult.None;
                        }
                        if (_cancelOuput)
                        {
                            return DialogResult.Cancel;
                        }
                    }
                }
                else
                {
                    dlgRes = DialogResult.No;
                }
            }

            return dlgRes;
        }

        /// <summary>
        /// Writes a whole measurement set. It picks the destination id, writes the set's frame row
        /// and voice comment, then writes each member dataset. A source with doublet index above 0
        /// is always stored as a doublet, whatever aDoubletDesiredDst says. On cancellation or a
        /// failed dataset, the rows already added for the set's members are removed and the index
        /// is saved. It then returns true when only cancelled and false when a save failed.
        /// </summary>
        private bool saveMeasurementSetPersistently(DatasetOutputProcess aDatasetOutputProcess, IDatasetHeaderLong aDatasetHeaderLongSrc, IMeasurementSet aMeasurementSetSrc, IDatabaseBase aDatabaseBaseSrc, IDatasetHeaderLong aDatasetHeaderLongSrcOfLastMeasurementSet, FileStream aFsDatabaseIdxSrc, IDatabaseIdx aDatabaseIdxSrc, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive, DoubletDesired aDoubletDesiredDst, FileStream aFsDatabaseIdxDst, IDatabaseIdx aDatabaseIdxDst, BinaryFormatter aBinarySerializer)
        {
            IDatasetId datasetIdDst = null;
            int doubletIndexDst = 0;
            if (aDatasetHeaderLongSrc.DatasetIdLong.DoubletIndex > 0)
            {
                 aDoubletDesiredDst = new DoubletDesired(true);
            }
            IMeasurementFrame measurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];
            if (aDoubletDesiredDst.IsDoubletDesired)
            {
                datasetIdDst = createDatasetIdAndIndexForDoublet(measurementFrame, aDatabaseIdxDst, ref doubletIndexDst);
            }
            else
            {
                // A new set gets the highest index of its frame data type in the destination plus
                // one, with doublet index 0.
                datasetIdDst = createDatasetIdForNewMeasurementSet(aMeasurementSetSrc.MeasurementDataType, aDatabaseIdxDst);
            }
            saveMeasurementSetFrame(measurementFrame, aDatabaseBaseSrc.DatabaseType, datasetIdDst, doubletIndexDst, aFsDatabaseIdxDst, aDatabaseIdxDst, aBinarySerializer);

            IDatasetHeaderLong datasetHeaderLongSrc2 = null;

            // Members are found by enumeration. The set's own key has to come before its datasets
            // in the key order, because member keys are only handled once datasetHeaderLongSrc2
            // has been found.
            foreach (IDatasetHeaderLong aDatasetHeaderLongKey in aMeasurementSetSrc.Keys)
            {
                if (aDatasetHeaderLongKey.DatasetIdLong.SubIndex == 0)
                {
                    if (aDatasetHeaderLongKey.Equals(aDatasetHeaderLongSrc))
                    {
                        datasetHeaderLongSrc2 = aDatasetHeaderLongKey;
                    }
                }
                else
                {
                    if (datasetHeaderLongSrc2 != null && aDatasetHeaderLongKey.IsMemberOfMeasurementSet(datasetHeaderLongSrc2))
                    {
                        // Cached sub-measurements and screenshots are dropped before each dataset,
                        // so the load reads that dataset from its source rather than reusing an
                        // earlier one.
                        if (aDatabaseBaseSrc != null && aDatabaseBaseSrc.SubMeasurements != null && aDatabaseBaseSrc.Screenshots != null)
                        {
                            aDatabaseBaseSrc.Screenshots.Clear();
                            aDatabaseBaseSrc.SubMeasurements.Clear();
                        }                        
                        bool saveDatasetPersistentlyReturnValue = saveDatasetPersistently(aDatasetOutputProcess, aDatasetHeaderLongKey, aMeasurementSetSrc, aDatabaseBaseSrc, aFsDatabaseIdxSrc, aDatabaseIdxSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, aDoubletDesiredDst, aFsDatabaseIdxDst, aDatabaseIdxDst, aBinarySerializer);
                        if (_cancelOuput || !saveDatasetPersistentlyReturnValue)
                        {
                            // Rollback: each member's row is rebuilt the way it was added, with
                            // the destination index, the member's own sub index and the
                            // destination doublet index. Contains and Remove can then find it.
                            foreach (IDatasetHeaderLong datasetHeaderLongKey2 in aMeasurementSetSrc.Keys)
                            {
                                if (datasetHeaderLongKey2.IsMemberOfMeasurementSet(datasetHeaderLongSrc2))
                                {
                                    measurementFrame = aMeasurementSetSrc[datasetHeaderLongKey2];
                                    IDatabaseIdxRow databaseIdxRowSrc = new DatabaseIdxRow(measurementFrame);
                                    datasetIdDst = new DatasetId(datasetIdDst.Index, databaseIdxRowSrc.DatasetIdAsDatasetId.SubIndex);
                                    IDatasetIdLong datasetIdLongDst = new DatasetIdLong(datasetIdDst, doubletIndexDst, databaseIdxRowSrc.StoredAsPartOfMeasurementSetAsBool);
                                    databaseIdxRowSrc.DatasetIdLongAsDatasetIdLong = datasetIdLongDst;
                                    if (aDatabaseIdxDst.DatabaseIdxList.Contains(databaseIdxRowSrc))
                                    {
                                        aDatabaseIdxDst.DatabaseIdxList.Remove(databaseIdxRowSrc);
                                    }
                                }
                            }
                            doSavedatabaseIdx(aFsDatabaseIdxDst, aDatabaseIdxDst, aBinarySerializer);
                            // After a cancellation the loop stops and true is returned; the caller
                            // reads the cancel flag to stop the batch.
                            if (saveDatasetPersistentlyReturnValue)
                            {
                                break;
                            }
                            else
                            {
                              return false;
                            }
                        }                        
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the set's frame row to the destination index, saving the index if the row is new,
        /// and copies the voice comment into the destination dataset directory. The destination
        /// frame carries the new id and doublet index, so both the row and the voice-comment file
        /// name use them.
        /// </summary>
        private void saveMeasurementSetFrame(IMeasurementFrame aMeasurementFrameSrc, DatabaseType aDatabaseTypeSrc, IDatasetId aDatasetIdDst, int aDoubletIndexDst, FileStream aFsDatabaseIdxDst, IDatabaseIdx aDatabaseIdxDst, BinaryFormatter aBinarySerializer)
        {
            IMeasurementFrame measurementFrameDst = createMeasurementFrameDst(aMeasurementFrameSrc, aDatasetIdDst, aDoubletIndexDst);
            saveDatabaseIdx(null, measurementFrameDst, aFsDatabaseIdxDst, aDatabaseIdxDst, aBinarySerializer);
            saveVoiceComment(aDatabaseTypeSrc, measurementFrameDst, aFsDatabaseIdxDst.Name);
        }

        /// <summary>
        /// Writes the frame's in-memory voice comment to the destination dataset directory. Frames
        /// without a voice comment are skipped. FileMode.Create replaces a file of the same name.
        /// The comment is written through MemoryStream.WriteTo, and any failure shows the
        /// save-error dialog; the stream is closed in finally either way.
        /// </summary>
        private void saveVoiceComment(DatabaseType aDatabaseTypeSrc, IMeasurementFrame aMeasurementFrameDst, String aFsDatabaseIdxFilenameDst)
        {
            if (aMeasurementFrameDst != null && aMeasurementFrameDst.Comments.VoiceComment != null)
            {
                String fileName = getVoiceCommentFileName(aDatabaseTypeSrc, aMeasurementFrameDst, aFsDatabaseIdxFilenameDst);
                FileStream voiceCommentStream = null;
                try
                {
                    voiceCommentStream = new FileStream(fileName, FileMode.Create);
                    MemoryStream ms = aMeasurementFrameDst.Comments.VoiceComment as MemoryStream;
                    ms.WriteTo(voiceCommentStream);
                    voiceCommentStream.Flush();
                }
                catch
                {
                    string caption = LanguagePicker.Instance.GetValueForID("ID_ReportErrorSave");
                    string text = LanguagePicker.Instance.GetValueForID("ID_ReportErrorSave");
                    MessageBoxView msg = new MessageBoxView(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    msg.ShowDialog();
                }
                finally
                {
                    if (voiceCommentStream != null)
                    {
                        voiceCommentStream.Close();
                    }
                }
            }

        }

        /// <summary>
        /// Writes one dataset. It loads the dataset into aDatasetCompleteCurrent, or takes a copy
        /// of the active dataset when the same frame is open in the same database type. It then
        /// picks a new or doublet id, writes the dataset file and finally adds its index row.
        /// Application.DoEvents before each write lets a cancel click arrive. After cancellation
        /// nothing more is written, but true is still returned. False means the dataset could not
        /// be loaded.
        /// </summary>
        private bool saveDatasetPersistently(DatasetOutputProcess aDatasetOutputProcess, IDatasetHeaderLong aDatasetHeaderLongSrc, IMeasurementSet aMeasurementSetSrc, IDatabaseBase aDatabaseBaseSrc, FileStream aFsDatabaseIdxSrc, IDatabaseIdx aDatabaseIdxSrc, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive, DoubletDesired aDoubletDesiredDst, FileStream aFsDatabaseIdxDst, IDatabaseIdx aDatabaseIdxDst, BinaryFormatter aBinarySerializer)
        {
            string caption = LanguagePicker.Instance.GetValueForID("ID_CaptionDatasetOutputProcessError");
            string text = LanguagePicker.Instance.GetValueForID("ID_msgDatasetOutputProcessError");
            IMeasurementFrame measurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];
            try
            {
                measurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];
                IDatabaseIdxRow databaseIdxRow = new DatabaseIdxRow(measurementFrame);
                bool isRegisteredInDatabase = false;
                // isRegisteredInDatabase false makes device-memory and import sources request the
                // data from their handler first.
                initializeDatasetCompleteCurrent(aDatasetOutputProcess, databaseIdxRow, isRegisteredInDatabase, aMeasurementSetSrc, aDatabaseBaseSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, aFsDatabaseIdxSrc, aDatabaseIdxSrc);
                if (aDatasetCompleteCurrent.Dataset != null)
                {
                    aDatasetCompleteCurrent.MeasurementFrame = measurementFrame;
                }
                else
                {
                    // A dataset that could not be loaded is reported with the process kind
                    // prepended to caption and text.
                    MessageBoxView msg = new MessageBoxView(aDatasetOutputProcess.ToString() + " " + text, aDatasetOutputProcess.ToString() + " " + caption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    msg.ShowDialog();
                    return false;
                }
            }
            catch(Exception ex)
            {
                string exMsg = ex.Message;
                return false;
            }

            bool forceGetDatasetCompleteFromDatabase = false;
            // The open dataset can hold unsaved changes. When the same frame is active in the same
            // database type, its copy is written instead of the loaded one, and the switch below
            // is skipped.
            if (aDatasetCompleteActive != null && aDatasetCompleteActive.DatasetAdorned.Database != null)
            {
                if (aDatasetCompleteCurrent.DatasetAdorned.Database.DatabaseType == aDatasetCompleteActive.DatasetAdorned.Database.DatabaseType && measurementFrame.Equals(aDatasetCompleteActive.MeasurementFrame))
                {
                    aDatasetCompleteCurrent = aDatasetCompleteActive.copy();
                    forceGetDatasetCompleteFromDatabase = true;
                }
            }
            if( ! forceGetDatasetCompleteFromDatabase )
            switch (aDatabaseBaseSrc.DatabaseType)
            {
                case DatabaseType.Database:
                    break;
                case DatabaseType.DeviceMemory:
                    break;
                case DatabaseType.DbImport:
                    // Import datasets are rebuilt from the import database, using the cached
                    // sub-measurement when it is valid.
                    aDatasetCompleteCurrent = getDatasetComplete(aDatabaseBaseSrc, measurementFrame, aDatasetCompleteActive);
                    break;
                case DatabaseType.FromFile:
                    break;
            }

            IDatasetId datasetIdDst;
            int doubletIndex = 0;
            if (aDoubletDesiredDst.IsDoubletDesired)
            {
                datasetIdDst = createDatasetIdAndIndexForDoublet(measurementFrame, aDatabaseIdxDst, ref doubletIndex);
            }
            else
            {
                // A dataset that belongs to a set joins the set written last; otherwise it gets a
                // new index. See createDatasetIdForNewDataset.
                datasetIdDst = createDatasetIdForNewDataset(aMeasurementSetSrc.MeasurementDataType, measurementFrame, aDatabaseIdxDst);
            }
            IMeasurementFrame measurementFrameDst = createMeasurementFrameDst(measurementFrame, datasetIdDst, doubletIndex);
            Application.DoEvents();
            if (!_cancelOuput)
            {
                // The dataset file is written before its index row, so the row is only added once
                // the file exists.
                doSaveDataset(aDatasetCompleteCurrent, aFsDatabaseIdxDst.Name, measurementFrameDst, aBinarySerializer);
            }
            if( _persistencyManagerRequestEventHandler != null )
            {
                // Lets the handler advance a progress display once per dataset, also when output
                // was cancelled.
                _persistencyManagerRequestEventHandler(null, "NotifyDatasetWasOutput");
            }
            Application.DoEvents();
            if (!_cancelOuput)
            {
                saveDatabaseIdx(aDatasetCompleteCurrent.Dataset, measurementFrameDst, aFsDatabaseIdxDst, aDatabaseIdxDst, aBinarySerializer);
            }
            return true;
        }

        /// <summary>
        /// Serializes a dataset into its file in the dataset directory of
        /// aFsDatabaseIdxFilenameDst, named from the destination frame. FirmwareUpdate measurements
        /// get no file. Data frames write five objects in a fixed order: frame, evaluation set
        /// model, view options model, dataset and attached info model. Screenshots write frame and
        /// dataset. _loadDatasetFromFile reads them back in the same order, so both have to change
        /// together.
        /// </summary>
        public void doSaveDataset(IDatasetComplete aDatasetCompleteSrc, String aFsDatabaseIdxFilenameDst, IMeasurementFrame aMeasurementFrameDst, BinaryFormatter aBinarySerializer)
        {
            if (aMeasurementFrameDst.MeasurementFrameInfo.MeasurementType != MeasurementType.FirmwareUpdate)
            {
                String datasetFileName = getDatasetFileName(aFsDatabaseIdxFilenameDst, aMeasurementFrameDst);
                
                // OpenOrCreate starts writing at position zero without truncating, so an existing
                // file is overwritten from its start.
                FileStream fsDatabase = File.Open(datasetFileName, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                try
                {
                    // Other frame data types, such as DemodRec, leave the file created but with
                    // nothing written.
                    switch (aMeasurementFrameDst.MeasurementFrameDataType)
                    {
                        case MeasurementFrameDataType.Data:
                            aBinarySerializer.Serialize(fsDatabase, aMeasurementFrameDst);
                            aBinarySerializer.Serialize(fsDatabase, aDatasetCompleteSrc.DatasetAdorned.EvaluationSetModel);
                            aBinarySerializer.Serialize(fsDatabase, aDatasetCompleteSrc.DatasetAdorned.ViewOptionsModel);
                            aBinarySerializer.Serialize(fsDatabase, aDatasetCompleteSrc.Dataset);
                            aBinarySerializer.Serialize(fsDatabase, aDatasetCompleteSrc.AttachedInfoModel);
                            break;
                        case MeasurementFrameDataType.Screenshot:
                            aBinarySerializer.Serialize(fsDatabase, aMeasurementFrameDst);
                            aBinarySerializer.Serialize(fsDatabase, aDatasetCompleteSrc.Dataset);
                            break;
                    }
                }
                catch (SerializationException serException)
                {
                    // Serialization failures are dropped. The file then holds only the objects
                    // written before the failure.
                    string serExceptionMsg = serException.Message;
                }
                CloseDatabaseIdxStream(fsDatabase, null);
            }
        }

        /// <summary>
        /// Deletes one set with all its datasets, or one dataset, from the source index, the
        /// in-memory measurement set and the dataset directory. If a deleted dataset is open, its
        /// frame and database are cleared on aDatasetCompleteActive. The index is only changed in
        /// memory; outputFinish renumbers and saves it. Errors are swallowed and Yes is returned,
        /// except for the Cancel case further down.
        /// </summary>
        private DialogResult deleteFromDatabase(IDatasetHeaderLong aDatasetHeaderLongSrc, IMeasurementSet aMeasurementSetSrc, IDatabaseBase aDatabaseBaseSrc, FileStream aFsDatabaseIdxSrc, IDatabaseIdx aDatabaseIdxSrc, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive, FileStream aFsDatabaseIdxDst, IDatabaseIdx aDatabaseIdxDst)
        {
            IDatabaseIdxRow databaseIdxRowCurrent = null;
            DatabaseType databaseTypeCurrent = DatabaseType.None;
            if(aDatasetCompleteActive != null && aDatasetCompleteActive.MeasurementFrame != null && aDatasetCompleteActive.DatasetAdorned.Database != null)
            {
                databaseIdxRowCurrent = new DatabaseIdxRow(aDatasetCompleteActive.MeasurementFrame);
                databaseTypeCurrent = aDatasetCompleteActive.DatasetAdorned.Database.DatabaseType;
            }
            try
            {
                // The first call of a Delete transaction keeps the opened index and its path for
                // outputFinish. Later calls work on the same in-memory index, so deletions from
                // several batches add up.
                if (_outputSpecializedTransactionStart)
                {
                    _databaseIdxSrcFileName = aFsDatabaseIdxSrc.Name;
                    _databaseIdxSrc = aDatabaseIdxSrc;
                    _outputSpecializedTransactionStart = false;
                }
                IMeasurementFrame measurementFrame = null;
                // When the exact header is not a key, a frame with the same index and doublet
                // index is used. The set frame is preferred; without one, the last match found is
                // used. With no match, measurementFrame stays null and the catch below ends the
                // call.
                if (aMeasurementSetSrc.ContainsKey(aDatasetHeaderLongSrc))
                {
                    measurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];
                }
                else
                {
                    foreach (IMeasurementFrame measurementFrameParam in aMeasurementSetSrc.Values)
                    {
                        if (measurementFrameParam.DatasetIdLong.Index == aDatasetHeaderLongSrc.DatasetIdLong.Index && measurementFrameParam.DatasetIdLong.DoubletIndex == aDatasetHeaderLongSrc.DatasetIdLong.DoubletIndex)
                        {
                            measurementFrame = measurementFrameParam;
                            if (measurementFrame.DatasetIdLong.SubIndex == 0)
                            {
                                break;
                            }
                        }
                    }
                }
                MeasurementFrameDataType measurementFrameDataType = measurementFrame.MeasurementFrameDataType;
                IDatabaseIdxRow databaseIdxRowSrc = new DatabaseIdxRow(measurementFrame);

                // For a set, its row is found in the index by header and frame data type, and the
                // dataset rows that follow it are deleted.
                if (aDatasetHeaderLongSrc.DatasetIdLong.SubIndex == 0)
                {
                    foreach (IDatabaseIdxRow databaseIdxRowDst in _databaseIdxSrc.DatabaseIdxList)
                    {
                        if (databaseIdxRowDst.DatasetHeaderLong.Equals(aDatasetHeaderLongSrc) && databaseIdxRowDst.MeasurementFrameDataTypeAsEnum == measurementFrameDataType)
                        {
                            // Position of the first dataset row. Deleting removes the row at this
                            // position and the next one moves into it, so i is not increased.
                            // Example: a set row at position 5 with three datasets deletes at
                            // position 6 three times, removing the rows that were at 6, 7 and 8.
                            int i = _databaseIdxSrc.DatabaseIdxList.IndexOf(databaseIdxRowDst) + 1;
                            for (int y = 0; y < databaseIdxRowDst.DatasetHeaderLong.DatasetHeader.NumberOfSubindices; y++)
                            {
                                if (i < _databaseIdxSrc.DatabaseIdxList.Count)
                                {
                                    IDatabaseIdxRow databaseIdxRowDst2;
                                    try
                                    {
                                        databaseIdxRowDst2 = _databaseIdxSrc.DatabaseIdxList[i];
                                    }
                                    catch
                                    {
                                        databaseIdxRowDst2 = _databaseIdxSrc.DatabaseIdxList[0];
                                        y = databaseIdxRowDst.DatasetHeaderLong.DatasetHeader.NumberOfSubindices;
                                    }
                                    // If the dataset about to be deleted is the one shown, the
                                    // active dataset loses its frame and database, so it no longer
                                    // refers to deleted data.
                                    if (databaseIdxRowCurrent != null && aDatasetCompleteActive.DatasetAdorned.Database != null)
                                    {
                                        if (aDatabaseBaseSrc.DatabaseType == databaseTypeCurrent && databaseIdxRowDst2.Equals(databaseIdxRowCurrent))
                                        {
                                            aDatasetCompleteActive.MeasurementFrame = null;
                                            aDatasetCompleteActive.DatasetAdorned.Database = null;
                                        }
                                    }
                                    deleteDatasetFromDatabase(
                                        databaseIdxRowDst2,
                                        aMeasurementSetSrc,
                                        aDatabaseBaseSrc.DatabaseType,
                                        aFsDatabaseIdxSrc.Name,
                                        _databaseIdxSrc);

                                    if (_cancelOuput)
                                    {
                                        break;
                                    }
                                }
                            }
                            // The index list was changed inside this foreach, so the enumeration
                            // stops here rather than moving on.
                            break;
                        }
                    }
                }
                else // delete database content for a certain dataset
                {
                    deleteDatasetFromDatabase(
                        databaseIdxRowSrc,
                        aMeasurementSetSrc,
                        aDatabaseBaseSrc.DatabaseType,
                        aFsDatabaseIdxSrc.Name,
                        _databaseIdxSrc);
                }

                
                // After a cancellation, Cancel is returned before the last step unless the row
                // reports exactly one sub index.
                if (_cancelOuput && (databaseIdxRowSrc.NumberOfSubindicesAsInt != 1))
                {
                    return DialogResult.Cancel;
                }
                // Last step for both branches: deletes the voice-comment file named after the row
                // and removes the row from the set and the index.
                deleteMeasurementSetFrameFromDatabase(
                    databaseIdxRowSrc,
                    aMeasurementSetSrc,
                    aDatabaseBaseSrc.DatabaseType,
                    aFsDatabaseIdxSrc.Name,
                    _databaseIdxSrc);
            }
            catch (Exception e)
            {
                string eMsg = e.Message;
            }
            return DialogResult.Yes;
        }

        /// <summary>
        /// Removes a set's frame: its voice-comment file, its entry in the in-memory set and its
        /// index row. File.Delete does not complain about a missing file, so sets without a voice
        /// comment pass through.
        /// </summary>
        private void deleteMeasurementSetFrameFromDatabase(IDatabaseIdxRow aDatabaseIdxRowSrc, IMeasurementSet aMeasurementSetSrc, DatabaseType aDatabaseTypeSrc, String aFsDatabaseIdxFilenameSrc, IDatabaseIdx aDatabaseIdxSrc)
        {
            String voiceCommentFileName = getVoiceCommentFileName(aDatabaseTypeSrc, aDatabaseIdxRowSrc, aFsDatabaseIdxFilenameSrc);
            File.Delete(voiceCommentFileName);
            aMeasurementSetSrc.Remove(aDatabaseIdxRowSrc.DatasetHeaderLong);
            aDatabaseIdxSrc.DatabaseIdxList.Remove(aDatabaseIdxRowSrc);
        }

        /// <summary>
        /// Removes a dataset from memory, then deletes its file; any failure is ignored. The
        /// handler is always notified and events are pumped, so progress keeps moving and a cancel
        /// click is read.
        /// </summary>
        private void deleteDatasetFromDatabase(IDatabaseIdxRow aDatabaseIdxRowSrc, IMeasurementSet aMeasurementSetSrc, DatabaseType aDatabaseTypeSrc, String aFsDatabaseIdxFilenameSrc,IDatabaseIdx aDatabaseIdxSrc)
        {
            string datasetFileName = null;
            try
            {                
                aMeasurementSetSrc.Remove(aDatabaseIdxRowSrc.DatasetHeaderLong);
                aDatabaseIdxSrc.DatabaseIdxList.Remove(aDatabaseIdxRowSrc);
                datasetFileName = getDatasetFileName(aFsDatabaseIdxFilenameSrc, aDatabaseIdxRowSrc);
                File.Delete(datasetFileName);
            }
            catch (Exception)
            {
            }
            if (_persistencyManagerRequestEventHandler != null)
            {
                _persistencyManagerRequestEventHandler(null, "NotifyDatasetWasOutput");
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Moves a file only if it exists. FileInfo.MoveTo throws when the target name is taken,
        /// and outputFinish catches that.
        /// </summary>
        private void renameFile(string aOriginalFilename, String aNewFilename)
        {
            FileInfo fileInfo = new FileInfo(aOriginalFilename);
            if (fileInfo.Exists)
            {
                fileInfo.MoveTo(aNewFilename);
            }
        }

        /// <summary>
        /// Exports or reports one set or one dataset. overwriteDesiredDlg always answers Yes, so a
        /// set goes through outputMeasurementSetToMedia and a dataset through outputDatasetToMedia.
        /// A dataset is compared with a fresh id (0, 0), so only a dataset whose index is 0 is
        /// skipped with No.
        /// </summary>
        private DialogResult outputToMedia(DatasetOutputProcess aDatasetOutputProcess, FileStream aFsDatabaseIdxSrc, IDatabaseIdx aDatabaseIdxSrc, IDatasetHeaderLong aDatasetHeaderLongSrc, IMeasurementSet aMeasurementSetSrc, IDatabaseBase aDatabaseBaseSrc, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive)
        {

            DialogResult dlgRes = DialogResult.Yes;
            IMeasurementFrame measurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];

            BinaryFormatter binaryFormatter = new BinaryFormatter();

            IDatasetId datasetIdSrcOfLastMeasurementSet = new DatasetId(0, 0);

            if (aDatasetHeaderLongSrc.DatasetIdLong.SubIndex == 0)
            {
                datasetIdSrcOfLastMeasurementSet = new DatasetId(aDatasetHeaderLongSrc.DatasetIdLong.Index, 0);
                dlgRes = overwriteDesiredDlg(aDatasetHeaderLongSrc.DatasetIdLong.DatasetId, measurementFrame.MeasurementFrameDataType, null);
                switch (dlgRes)
                {
                    case DialogResult.Yes:
                        outputMeasurementSetToMedia(aDatasetOutputProcess, aFsDatabaseIdxSrc, aDatabaseIdxSrc, aDatasetHeaderLongSrc, aMeasurementSetSrc, aDatabaseBaseSrc, datasetIdSrcOfLastMeasurementSet, ref aDatasetCompleteCurrent, aDatasetCompleteActive, new OverwriteDesired(true));
                        if (_cancelOuput)
                        {
                            return DialogResult.Cancel;
                        }
                        break;
                    case DialogResult.No:
                        return DialogResult.No;
                    case DialogResult.Cancel:
                        return DialogResult.Cancel;
                }

                datasetIdSrcOfLastMeasurementSet = aDatasetHeaderLongSrc.DatasetIdLong.DatasetId;
            }
            else
            {
                if (aDatasetHeaderLongSrc.DatasetIdLong.Index != datasetIdSrcOfLastMeasurementSet.Index)
                {
                    dlgRes = overwriteDesiredDlg(aDatasetHeaderLongSrc.DatasetIdLong.DatasetId, measurementFrame.MeasurementFrameDataType, null);
                    switch (dlgRes)
                    {
                        case DialogResult.Yes:
                            if (_cancelOuput)
                            {
                                return DialogResult.Cancel;
                            }
                            outputDatasetToMedia(aDatasetOutputProcess, aFsDatabaseIdxSrc, aDatabaseIdxSrc, aDatasetHeaderLongSrc, aMeasurementSetSrc, aDatabaseBaseSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, new OverwriteDesired(true));
                            break;
                        case DialogResult.No:
                            return DialogResult.No;
                        case DialogResult.Cancel:
                            return DialogResult.Cancel;
                    }
                }
                else
                {
                    return DialogResult.No;
                }
            }
            return dlgRes;
        }

        /// <summary>
        /// Makes the set frame current and raises the export request once for the set itself. It
        /// then exports or reports each member with the same index and doublet index in key order,
        /// stopping after a cancellation.
        /// </summary>
        private void outputMeasurementSetToMedia(DatasetOutputProcess aDatasetOutputProcess, FileStream aFsDatabaseIdxSrc, IDatabaseIdx aDatabaseIdxSrc, IDatasetHeaderLong aDatasetHeaderLongSrc, IMeasurementSet aMeasurementSetSrc, IDatabaseBase aDatabaseBaseSrc, IDatasetId aDatasetIdSrcOfLastMeasurementSet, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive, OverwriteDesired aOverwriteDesired)
        {
            aDatasetCompleteCurrent.MeasurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];

            switch (aDatasetOutputProcess)
            {
                case DatasetOutputProcess.Export:
                    exportDataset();
                    break;                    
            }
            foreach (IDatasetHeaderLong keyAsDatasetHeaderLong in aMeasurementSetSrc.Keys)
            {
                // Members are keys with the set's index and doublet index and a sub index other
                // than 0.
                if (keyAsDatasetHeaderLong.DatasetIdLong.Index == aDatasetIdSrcOfLastMeasurementSet.Index && keyAsDatasetHeaderLong.DatasetIdLong.SubIndex != 0 && keyAsDatasetHeaderLong.DatasetIdLong.DoubletIndex == aDatasetHeaderLongSrc.DatasetIdLong.DoubletIndex)
                {                    
                    // Caches are cleared so each member dataset is read from its own source
                    // instead of a previously cached one.
                    if (aDatabaseBaseSrc != null && aDatabaseBaseSrc.SubMeasurements != null && aDatabaseBaseSrc.Screenshots != null)
                    {
                        aDatabaseBaseSrc.Screenshots.Clear();
                        aDatabaseBaseSrc.SubMeasurements.Clear();
                    }                    
                    outputDatasetToMedia(aDatasetOutputProcess, aFsDatabaseIdxSrc, aDatabaseIdxSrc, keyAsDatasetHeaderLong, aMeasurementSetSrc, aDatabaseBaseSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, new OverwriteDesired(true));
                    if (_cancelOuput)
                    {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Loads one dataset, or takes a copy of the active dataset when the same frame is open in
        /// the same database type. Device-memory and import datasets are rebuilt from the database
        /// caches. It then raises the export or report request unless cancelled. A load error ends
        /// the method with no output and no notification. A cancelled output still sends the
        /// progress notification.
        /// </summary>
        private void outputDatasetToMedia(DatasetOutputProcess aDatasetOutputProcess, FileStream aFsDatabaseIdxSrc, IDatabaseIdx aDatabaseIdxSrc, IDatasetHeaderLong aDatasetHeaderLongSrc, IMeasurementSet aMeasurementSetSrc, IDatabaseBase aDatabaseBaseSrc, ref IDatasetComplete aDatasetCompleteCurrent, IDatasetComplete aDatasetCompleteActive, OverwriteDesired aOverwriteDesiredDst)
        {
            IMeasurementFrame measurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];
            try
            {
                IDatabaseIdxRow databaseIdxRowSrc = new DatabaseIdxRow(measurementFrame);
                bool isRegisteredInDatabase = false;
                initializeDatasetCompleteCurrent(aDatasetOutputProcess, databaseIdxRowSrc, isRegisteredInDatabase, aMeasurementSetSrc, aDatabaseBaseSrc, ref aDatasetCompleteCurrent, aDatasetCompleteActive, aFsDatabaseIdxSrc, aDatabaseIdxSrc);
                aDatasetCompleteCurrent.MeasurementFrame = measurementFrame;
            }
            catch (Exception e)
            {
                string eMsg = e.Message;
                return;
            }

            bool forceGetDatasetCompleteFromDatabase = false;
            if (aDatasetCompleteActive != null && aDatasetCompleteActive.DatasetAdorned.Database != null)
            {
                if (aDatasetCompleteCurrent.DatasetAdorned.Database.DatabaseType == aDatasetCompleteActive.DatasetAdorned.Database.DatabaseType && measurementFrame.Equals(aDatasetCompleteActive.MeasurementFrame))
                {
                    aDatasetCompleteCurrent = aDatasetCompleteActive.copy();
                    forceGetDatasetCompleteFromDatabase = true;
                }
            }
            if( ! forceGetDatasetCompleteFromDatabase )
            switch (aDatasetCompleteCurrent.DatasetAdorned.Database.DatabaseType)
            {
                case DatabaseType.Database:
                    break;
                case DatabaseType.DeviceMemory:
                case DatabaseType.DbImport:
                    aDatasetCompleteCurrent = getDatasetComplete(aDatabaseBaseSrc, measurementFrame, aDatasetCompleteActive);
                    break;
                case DatabaseType.FromFile:
                    break;
            }
            Application.DoEvents();
            if (!_cancelOuput)
            {
                switch (aDatasetOutputProcess)
                {
                    case DatasetOutputProcess.Export:
                        exportDataset();
                        break;
                    case DatasetOutputProcess.Report:
                        doCreateReport();
                        break;
                }
            }
            if (_persistencyManagerRequestEventHandler != null)
            {
                _persistencyManagerRequestEventHandler(null, "NotifyDatasetWasOutput");
            }
            Application.DoEvents();
        }

        /// <summary>
        /// Export and report work is done by request handlers. The methods below only raise the
        /// named request and return Yes, whatever the handler did. Their start, per-dataset and
        /// finish requests pair up with outputStart, the media output methods and outputFinish.
        /// </summary>
        private DialogResult exportStart()
        {
            if (_persistencyManagerRequestEventHandler != null)
            {
                _persistencyManagerRequestEventHandler(null, "RequestToCreateExportCsv");
            }
            return DialogResult.Yes;
        }

        private DialogResult exportDataset()
        {
            DialogResult exportResult = DialogResult.Yes;
            
            if (_persistencyManagerRequestEventHandler != null)
            {
                _persistencyManagerRequestEventHandler(null, "RequestToExportDatasetCsv");
            }
            return exportResult;
        }

        private DialogResult exportFinish()
        {
            if (_persistencyManagerRequestEventHandler != null)
            {
                _persistencyManagerRequestEventHandler(null, "RequestToFinishExportCsv");
            }
            return DialogResult.Yes;
        }

        private DialogResult createReportStart()
        {
            DialogResult dialogResult = DialogResult.Yes;

            if (_persistencyManagerRequestEventHandler != null)
            {
                _persistencyManagerRequestEventHandler(null, "RequestToCreateReportAsRtf");
            }
            return dialogResult;
        }

        private DialogResult doCreateReport()
        {
            if (_persistencyManagerRequestEventHandler != null)
            {
                _persistencyManagerRequestEventHandler(null, "RequestToGenerateDatasetReportAsRtf");
            }
            return DialogResult.Yes;
        }

        private DialogResult createReportFinish()
        {
            DialogResult reportResult = DialogResult.Yes;
            
            if (_persistencyManagerRequestEventHandler != null)
            {
                _persistencyManagerRequestEventHandler(null, "RequestToFinishReportAsRtf");
            }
            return reportResult;
        }

        /// <summary>
        /// Adds the destination frame's row to the index and saves the whole index. If an Equal row
        /// with the same index is already listed, neither the list nor the file changes.
        /// </summary>
        private void saveDatabaseIdx(IDataset aDatasetSrc, IMeasurementFrame aMeasurementFrameDst, FileStream aFsDatabaseIdxDst, IDatabaseIdx aDatabaseIdxDst, BinaryFormatter aBinarySerializer)
        {
            IDatabaseIdxRow databaseIdxRowDst = new DatabaseIdxRow(aMeasurementFrameDst);
            if (aDatabaseIdxDst.DatabaseIdxList.Count == 0)
            {
                aDatabaseIdxDst.DatabaseIdxList.Add(databaseIdxRowDst);
            }
            else
            {
                foreach (IDatabaseIdxRow databaseIdxRow in aDatabaseIdxDst.DatabaseIdxList)
                {
                    // Equal rows with a different index count as distinct, so a set stored again
                    // under a new index still gets its own row.
                    if (databaseIdxRowDst.Equals(databaseIdxRow) && databaseIdxRowDst.DatasetIdAsDatasetId.Index == databaseIdxRow.DatasetIdAsDatasetId.Index)
                    {
                        return;// skip datasetDataBaseIdxEntry if already exists
                    }
                }
                aDatabaseIdxDst.DatabaseIdxList.Add(databaseIdxRowDst);
            }
            doSavedatabaseIdx(aFsDatabaseIdxDst, aDatabaseIdxDst, aBinarySerializer);
        }

        /// <summary>
        /// Serializes the whole index to the start of the stream, so the stream must be writable.
        /// Failures are rethrown to the caller.
        /// </summary>
        private void doSavedatabaseIdx(FileStream aFsDatabaseIdxDst, IDatabaseIdx aDatabaseIdxDst, BinaryFormatter aBinarySerializer)
        {
            long position = aFsDatabaseIdxDst.Position;
            aFsDatabaseIdxDst.Position = 0;
            position = aFsDatabaseIdxDst.Position;
            try
            {
                aBinarySerializer.Serialize(aFsDatabaseIdxDst, aDatabaseIdxDst);
            }
            catch (Exception ec)
            {
                string msg = ec.Message;
                throw ec;
            }
        }
        #endregion
 
        #region Cleanup
        /// <summary>
        /// Empties the temporary device-memory store. It deletes the files directly inside its
        /// dataset directory, not in subfolders, and then the temporary index file. The directory
        /// helpers create missing folders, so on a fresh profile this call leaves empty folders
        /// behind.
        /// </summary>
        public void cleanupDeviceMemory()
        {
            String dbDirDeviceMemory = getUserTmpDirNameUnderAnIdx(DatasetOutputProcess.ReadFromDeviceOrDeviceMemory, Defaults.DefaultDbFileNameWithExtension);
 
            if (Directory.Exists(dbDirDeviceMemory))
            {
                String[] filenames = Directory.GetFiles(dbDirDeviceMemory);

                foreach (String filename in filenames)
                {
                    File.Delete(filename);
                }
            }
            String idxFilenameDeviceMemory = getUserTmpIdxFilename(DatasetOutputProcess.ReadFromDeviceOrDeviceMemory, Defaults.DefaultDbFileNameWithExtension);
            if (File.Exists(idxFilenameDeviceMemory))
            {
                File.Delete(idxFilenameDeviceMemory);
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Write-only. Set to true while output runs to stop it after the current step.
        /// </summary>
        public bool CancelOutput
        {
            set { _cancelOuput = value; }
        }

        public IDatabaseIdx DatabaseIdxDst
        {
            get { return _databaseIdxDst; }
            set { _databaseIdxDst = value; }
        }
        public String DatabaseIdxDstFileName
        {
            get { return _databaseIdxDstFileName; }
            set { _databaseIdxDstFileName = value; }
        }
        public String DatabaseIdxSrcFileName
        {
            get { return _databaseIdxSrcFileName; }
            set { _databaseIdxSrcFileName = value; }
        }
        public String DatabaseIdxZipExportFileName
        {
            get { return _databaseIdxZipExportFileName; }
            set { _databaseIdxZipExportFileName = value; }
        }

        /// <summary>
        /// Same directory rule as createNewDatabaseIdx: folder of the index, index name without
        /// extension, DefaultDbDir appended. Dataset, DemodRec and voice-comment files all live
        /// under it.
        /// </summary>
        public String getDatabaseIdxSubdir(String aDatabaseIdxFilename)
        {
            String dbSubDirName = Path.GetDirectoryName(aDatabaseIdxFilename);
            return dbSubDirName + @"\" + Path.GetFileNameWithoutExtension(aDatabaseIdxFilename) + Defaults.DefaultDbDir;
        }

        /// <summary>
        /// While a source file name is set, each read deserializes a fresh copy of that file with
        /// read access and returns it, or null on failure. Only without a file name is the field
        /// returned. A value set here therefore reaches getDatabaseIdx through the field, not
        /// through this getter.
        /// </summary>
        public IDatabaseIdx DatabaseIdxSrc
        {
            get
            {
                FileStream fsDatabaseIdx = null;
                if (_databaseIdxSrcFileName != null)
                {
                    try
                    {
                        IDatabaseIdx databaseIdx = OpenDatabaseIdxStream(ref fsDatabaseIdx, FileAccess.Read, _databaseIdxSrcFileName, false);
                        CloseDatabaseIdxStream(fsDatabaseIdx, null);
                        return databaseIdx;
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }
                else
                {
                    return _databaseIdxSrc;
                }
            }
            set { _databaseIdxSrc = value; }
        }

        public IDbImport DbImport
        {
            get { return _dbImport; }
            set { _dbImport = value; }
        }

        /// <summary>
        /// Rewinds the active stream before handing it out, so callers can deserialize from the
        /// start. The stream stays in the field and is not closed by CloseDatabaseIdxStream.
        /// </summary>
        public FileStream FsDatabaseIdxActive
        {
            get
            {
                _fsDatabaseIdxActive.Position = 0;
                return _fsDatabaseIdxActive;
            }
        }

        public IMeasurementFrame MeasurementFrameOfVoiceComment
        {
            get { return _measurementFrameOfVoiceComment; }
            set { _measurementFrameOfVoiceComment = value; }
        }

        /// <summary>
        /// The getter reads the comment from the frame in MeasurementFrameOfVoiceComment, but the
        /// setter writes _voiceComment. initializeVoiceComment returns that field after raising a
        /// voice-comment request, so a handler delivers a comment through this setter.
        /// </summary>
        public Stream VoiceComment
        {
            get { return _measurementFrameOfVoiceComment.Comments.VoiceComment; }
            set { _voiceComment = value; }
        }

        public bool DatasetReadSuccessful
        {
            get { return _datasetReadSuccessful; }
            set { _datasetReadSuccessful = value; }
        }

        public bool DatasetAdornmentsOrExtensionsHaveChangedInDatabase
        {
            get { return _datasetAdornmentsOrExtensionsHaveChangedInDatabase; }
            set { _datasetAdornmentsOrExtensionsHaveChangedInDatabase = value; }
        }

        public bool DatasetAdornmentsOrExtensionsHaveChangedInDeviceMemory
        {
            get { return _datasetAdornmentsOrExtensionsHaveChangedInDeviceMemory; }
            set { _datasetAdornmentsOrExtensionsHaveChangedInDeviceMemory = value; }
        }
        #endregion

        #region idxFile
        /// <summary>
        /// Opens the source index and, when the process has one, the destination index. The first
        /// switch handles the source by process and source type. Database sources use
        /// LastUsedDatabase; FromFile sources use a file name set beforehand; device memory uses a
        /// temporary index plus an index from a handler; imports use only a handler-supplied index.
        /// The second switch opens the destination. Returns false when an index cannot be opened or
        /// the process kind is not listed.
        /// </summary>
        private bool getDatabaseIdx(
			DatasetOutputProcess aDatasetOutputProcess,
            IDatabaseIdxRow aDatabaseIdxRowSrc,
            DatabaseType aDatabaseTypeSrc,
            ref FileStream aFsDatabaseIdxSrc,
            ref IDatabaseIdx aDatabaseIdxSrc,
            DatabaseType aDatabaseTypeDst,
            ref FileStream aFsDatabaseIdxDst,
            ref IDatabaseIdx aDatabaseIdxDst)
        {
            bool returnOpenValue = true;
			String zipExportDbPath;
            switch (aDatasetOutputProcess)
            {
                case DatasetOutputProcess.Delete:
                    switch (aDatabaseTypeSrc)
                    {
                        case DatabaseType.Database:
                            _databaseIdxSrcFileName = LastUsedDatabase;
                            // Delete needs write access, because the rows are edited and saved
                            // back by outputFinish.
                            aDatabaseIdxSrc = OpenDatabaseIdxStream(ref aFsDatabaseIdxSrc, FileAccess.ReadWrite, _databaseIdxSrcFileName, false);
                            if (aDatabaseIdxSrc == null)
                            {
                                CloseDatabaseIdxStream(aFsDatabaseIdxSrc, aFsDatabaseIdxDst);
                                return returnOpenValue = false;
                            }
                            break;
                    }
                    break;
                case DatasetOutputProcess.Export:
				case DatasetOutputProcess.LoadingFromFile:
				case DatasetOutputProcess.Paste:
				case DatasetOutputProcess.Report:
				case DatasetOutputProcess.Save:
                case DatasetOutputProcess.SaveActiveMeasurementSet:
				case DatasetOutputProcess.ZipExportDb:
				case DatasetOutputProcess.ZipImportDb:
                    switch (aDatabaseTypeSrc)
                    {
                        case DatabaseType.Database:
                            _databaseIdxSrcFileName = LastUsedDatabase;
                            aDatabaseIdxSrc = OpenDatabaseIdxStream(ref aFsDatabaseIdxSrc, FileAccess.Read, _databaseIdxSrcFileName, false);
                            if (aDatabaseIdxSrc == null)
                            {
                                CloseDatabaseIdxStream(aFsDatabaseIdxSrc, aFsDatabaseIdxDst);
                                return returnOpenValue = false;
                            }
                            break;
                        case DatabaseType.FromFile:
                            // Without a preset file name, nothing is opened and the source index
                            // stays null; initializeMeasurementSet later reports that as false.
                            if (_databaseIdxSrcFileName != null)
                            {
                                aDatabaseIdxSrc = OpenDatabaseIdxStream(ref aFsDatabaseIdxSrc, FileAccess.Read, _databaseIdxSrcFileName, false);
                                if (aDatabaseIdxSrc == null)
                                {
                                    CloseDatabaseIdxStream(aFsDatabaseIdxSrc, aFsDatabaseIdxDst);
                                    return returnOpenValue = false;
                                }
                            }
                            break;
                        case DatabaseType.DeviceMemory:
                            // Opens or creates the temporary device-memory index. Its name becomes
                            // the source file name, so dataset files are looked up under it. The
                            // handler is then asked for the index itself, which it places in
                            // _databaseIdxSrc through DatabaseIdxSrc before the next lines read
                            // it.
                            aFsDatabaseIdxSrc = getUserTmpIdxDatabaseFs(aDatasetOutputProcess, Defaults.DefaultDbFileNameWithExtension);
                            if (aFsDatabaseIdxSrc != null)
                            {
                              _databaseIdxSrcFileName = aFsDatabaseIdxSrc.Name;
                            }
                            if (_persistencyManagerRequestEventHandler != null)
                            {
								_persistencyManagerRequestEventHandler(aDatabaseIdxRowSrc, "RequestForDeviceMemoryIdx");
                            }

							aDatabaseIdxSrc = _databaseIdxSrc;
							break;
                    }
                    break;
                case DatasetOutputProcess.Import:
                    switch (aDatabaseTypeSrc)
                    {
                        case DatabaseType.DbImport:
                            if (_persistencyManagerRequestEventHandler != null)
                            {
								_persistencyManagerRequestEventHandler(null, "RequestForImportIdx");
                            }

							aDatabaseIdxSrc = _databaseIdxSrc;
							// Import sources have no index file, so no stream is kept and the
							// source file name is set to an empty string.
							aFsDatabaseIdxSrc = null;
						    _databaseIdxSrcFileName = "";
						    break;
 					}
					break;
				case DatasetOutputProcess.ReadFromDeviceOrDeviceMemory:
					switch (aDatabaseTypeSrc)
					{
                        case DatabaseType.DeviceMemory:
                            // Same as the device-memory case above, but the request carries no
                            // row.
                            aFsDatabaseIdxSrc = getUserTmpIdxDatabaseFs(aDatasetOutputProcess, Defaults.DefaultDbFileNameWithExtension);
                            if (aFsDatabaseIdxSrc != null)
                            {
                              _databaseIdxSrcFileName = aFsDatabaseIdxSrc.Name;
                            }
							if (_persistencyManagerRequestEventHandler != null)
							{
								_persistencyManagerRequestEventHandler(null, "RequestForDeviceMemoryIdx");
							}

							aDatabaseIdxSrc = _databaseIdxSrc;
							break;
					}
					break;
            }

            // Kinds without a destination only clear the destination name. Writing kinds open
            // LastUsedDatabase for writing, and a zip export creates its destination in the
            // temporary zip folder.
            switch (aDatasetOutputProcess)
            {
                case DatasetOutputProcess.Delete:
                case DatasetOutputProcess.Export:
                case DatasetOutputProcess.LoadingFromFile:
				case DatasetOutputProcess.ReadFromDeviceOrDeviceMemory:
                case DatasetOutputProcess.Report:
                case DatasetOutputProcess.SaveActiveMeasurementSet:
                    _databaseIdxDstFileName = "";
                    break;
                case DatasetOutputProcess.Import:
                case DatasetOutputProcess.Paste:
                case DatasetOutputProcess.Save:
                case DatasetOutputProcess.ZipImportDb:
                    switch (aDatabaseTypeDst)
                    {
                        case DatabaseType.Database:
                            // The source stream was opened with FileShare.Read, which refuses a
                            // second opener that asks for write access. So when source and
                            // destination are the same file, or a destination stream is already
                            // given, the source stream is closed first. Its index is already in
                            // memory, and its Name stays readable.
                            if (aFsDatabaseIdxDst != null || LastUsedDatabase == _databaseIdxSrcFileName)
                            {
                                CloseDatabaseIdxStream(aFsDatabaseIdxSrc, null);
                            }
                            _databaseIdxDstFileName = LastUsedDatabase;
                            aDatabaseIdxDst = OpenDatabaseIdxStream(ref aFsDatabaseIdxDst, FileAccess.ReadWrite, _databaseIdxDstFileName, false);
                            if (aDatabaseIdxDst == null)
                            {
                                CloseDatabaseIdxStream(aFsDatabaseIdxSrc, aFsDatabaseIdxDst);
                                return returnOpenValue = false;
                            }
                            break;
                    }
                    break;
                case DatasetOutputProcess.ZipExportDb:
					// The destination keeps the source's file name inside the folder named after
					// _databaseIdxZipExportFileName. It is also stored in _databaseIdxDst for
					// later access through DatabaseIdxDst.
					zipExportDbPath = getUserTmpIdxDirName(aDatasetOutputProcess, _databaseIdxZipExportFileName);
					_databaseIdxDstFileName = zipExportDbPath + @"\" + Path.GetFileName(_databaseIdxSrcFileName);
                    aDatabaseIdxDst = OpenDatabaseIdxStreamUserTmp(aDatasetOutputProcess, ref aFsDatabaseIdxDst, FileAccess.ReadWrite, _databaseIdxDstFileName);
					_databaseIdxDst = aDatabaseIdxDst;
                    if (aDatabaseIdxDst == null)
                    {
                        returnOpenValue = false;
                    }
                    break;
                default:
                    // Process kinds not listed, such as None, make the whole call fail.
                    returnOpenValue = false;
                    break;
            }

            return returnOpenValue;
        }

        /// <summary>
        /// Rebuilds in aMeasurementSetSrc the frames of the measurement set that contains
        /// aDatabaseIdxRowSrc, from the rows of the source index. It first finds the set row. It
        /// then replaces the entry of every row with the same device serial number, index, frame
        /// data type and doublet index: the set frame receives comment and voice comment, and
        /// dataset frames receive the set's comment. Returns false without a source index or for an
        /// unknown database type.
        /// </summary>
        private bool initializeMeasurementSet(
            DatasetOutputProcess aDatasetOutputProcess,
            IDatabaseIdxRow aDatabaseIdxRowSrc,
            FileStream aFsDatabaseIdxSrc,
            IDatabaseIdx aDatabaseIdxSrc,
            IMeasurementSet aMeasurementSetSrc,
            IDatabaseBase aDatabaseSrc,
            ref IDatasetComplete aDatasetCompleteCurrent,
            IDatasetComplete aDatasetCompleteActive)
        {
            if (aDatabaseIdxSrc == null)
            {
                return false;
            }
            String commentCurrent = "";
            bool voiceCommentAvailable = false;
            _measurementFrameOfVoiceComment = null;

            IDatabaseIdxRow databaseIdxRowLastMeasurementSetInContainer = null;
            IMeasurementFrame measurementFrameOfLastMeasurementSetInContainer = null;

            // A dataset row needs its set row. Each candidate is a frame with the row's index, sub
            // index 0 and the row's device name, serial number and comment, combined with one
            // index row's other fields. The first index row equal to its candidate becomes the set
            // row.
            if (aDatabaseIdxRowSrc.DatasetIdAsDatasetId.SubIndex != 0)
            {
                IDatasetIdLong datasetIdLongForMeasurementSet = new DatasetIdLong(aDatabaseIdxRowSrc.DatasetIdAsDatasetId.Index, 0, aDatabaseIdxRowSrc.DoubletIndexAsInt, aDatabaseIdxRowSrc.StoredAsPartOfMeasurementSetAsBool);
                MeasurementFrameDataType measurementFrameDataTypeForMeasurementSet = aDatabaseIdxRowSrc.MeasurementFrameDataTypeAsEnum;
                String devNameForMeasurementSet = aDatabaseIdxRowSrc.DevName;
                String devSerialNumberForMeasurementSet = aDatabaseIdxRowSrc.DevSerialNumber;
                String commentForMeasurementSet = aDatabaseIdxRowSrc.Comment;
                foreach (IDatabaseIdxRow databaseIdxRow in aDatabaseIdxSrc.DatabaseIdxList)
                {
                    IDeviceInfo deviceInfo = new DeviceInfo(devNameForMeasurementSet, devSerialNumberForMeasurementSet, databaseIdxRow.DevCalibrationDateAsDateTime, databaseIdxRow.DevFirmwareVersion);
                    IDatasetHeader datasetHeader = new DatasetHeader(datasetIdLongForMeasurementSet.DatasetId, deviceInfo, databaseIdxRow.MeasurementTypeAsEnum, databaseIdxRow.NumberOfSubindicesAsInt, databaseIdxRow.StoringDateTimeAsDateTime, databaseIdxRow.StoringModeAsEnum, databaseIdxRow.VoiceCommentAvailableAsBool);
                    IDatasetHeaderLong datasetHeaderLong = new DatasetHeaderLong(datasetHeader, datasetIdLongForMeasurementSet.DoubletIndex, datasetIdLongForMeasurementSet.StoredAsPartOfMeasurementSet);
                    IMeasurementFrameInfo measurementFrameInfo = new MeasurementFrameInfo(datasetHeaderLong);
                    bool isMeasurementFrameOk = databaseIdxRow.IsMeasurementFrameOk;
                    IComments comments = new Comments(commentForMeasurementSet, null);
                    IMeasurementFrame measurementFrame = new MeasurementFrame(measurementFrameDataTypeForMeasurementSet, measurementFrameInfo, isMeasurementFrameOk, comments);
                    IDatabaseIdxRow databaseIdxRowTest = new DatabaseIdxRow(measurementFrame);
                    if (databaseIdxRow.DatasetIdAsDatasetId.Index == databaseIdxRowTest.DatasetIdAsDatasetId.Index && databaseIdxRow.Equals(databaseIdxRowTest))
                    {
                        databaseIdxRowLastMeasurementSetInContainer = databaseIdxRowTest;
                        break;
                    }
                }
            }
            else
            {
                // A set row is its own set row.
                databaseIdxRowLastMeasurementSetInContainer = aDatabaseIdxRowSrc;
            }

            MeasurementFrameDataType measurementFrameDataType = aDatabaseIdxRowSrc.MeasurementFrameDataTypeAsEnum;
            IDatasetIdLong datasetIdLong = aDatabaseIdxRowSrc.DatasetIdLongAsDatasetIdLong;

            foreach (IDatabaseIdxRow databaseIdxRow in aDatabaseIdxSrc.DatabaseIdxList)
            {
                IMeasurementFrameInfo measurementFrameInfo = null;
                IMeasurementFrame measurementFrame = null;

                // avoid considering measurementframes of different types (device memory unique) which are in the same database slot for the same device
                if (databaseIdxRow.DevSerialNumber != aDatabaseIdxRowSrc.DevSerialNumber)
                {
                    continue;
                }
                if (databaseIdxRow.DatasetIdAsDatasetId.Index != aDatabaseIdxRowSrc.DatasetIdAsDatasetId.Index)
                {
                    continue;
                }
                if (databaseIdxRow.MeasurementFrameDataTypeAsEnum != aDatabaseIdxRowSrc.MeasurementFrameDataTypeAsEnum)
                {
                    continue;
                }
                if (databaseIdxRow.DoubletIndexAsInt != aDatabaseIdxRowSrc.DoubletIndexAsInt)
                {
                    continue;
                }

                // The set row has to precede its datasets in the index, because the comment and
                // voice-comment flag read here are what the following dataset rows inherit.
                if (databaseIdxRow.DatasetIdAsDatasetId.SubIndex == 0)
                {
                    commentCurrent = databaseIdxRow.Comment;
                    voiceCommentAvailable = databaseIdxRow.VoiceCommentAvailableAsBool;
                    // An existing frame is reused for loading the voice comment, since a
                    // device-memory comment may already be held on it; otherwise a bare frame is
                    // built from the row.
                    if (aMeasurementSetSrc.ContainsKey(databaseIdxRow.DatasetHeaderLong))
                    {
                        measurementFrame = aMeasurementSetSrc[databaseIdxRow.DatasetHeaderLong];
                    }
                    else
                    {
                        measurementFrameInfo = new MeasurementFrameInfo(databaseIdxRow.DatasetHeaderLong.DatasetHeader, databaseIdxRow.DoubletIndexAsInt, databaseIdxRow.StoredAsPartOfMeasurementSetAsBool);
                        measurementFrame = new MeasurementFrame(databaseIdxRow.MeasurementFrameDataTypeAsEnum, measurementFrameInfo, databaseIdxRow.IsMeasurementFrameOk, new Comments("", null));
                    }
                    _measurementFrameOfVoiceComment = measurementFrame;
                    String aFsDatabaseIdxFilenameSrc = null;
                    
                    if( aFsDatabaseIdxSrc != null )
                    {
                      aFsDatabaseIdxFilenameSrc = aFsDatabaseIdxSrc.Name;
                    }
                    // Resolves the voice comment according to the database type, reading a file
                    // next to the source index where there is one.
                    Stream voiceComment = initializeVoiceComment(databaseIdxRow, aDatabaseSrc.DatabaseType, measurementFrame, aFsDatabaseIdxFilenameSrc);
                    // The row is updated as well, so later lookups and saves of the index see the
                    // same comment and flag.
                    IComments comments = new Comments(commentCurrent, voiceComment);
                    ((DatabaseIdxRow)databaseIdxRow).Comment = commentCurrent;
                    ((DatabaseIdxRow)databaseIdxRow).VoiceCommentAvailableAsBool = voiceCommentAvailable;
                    measurementFrameInfo = new MeasurementFrameInfo(databaseIdxRow.DatasetHeaderLong.DatasetHeader, databaseIdxRow.DoubletIndexAsInt, databaseIdxRow.StoredAsPartOfMeasurementSetAsBool);                        
                    // Remove followed by Add replaces the entry, so a frame from an earlier load
                    // is not kept beside the new one.
                    if (aMeasurementSetSrc.ContainsKey(databaseIdxRow.DatasetHeaderLong))
                    {
                        aMeasurementSetSrc.Remove(databaseIdxRow.DatasetHeaderLong);
                    }                     
                    measurementFrame = new MeasurementFrame(databaseIdxRow.MeasurementFrameDataTypeAsEnum, measurementFrameInfo, databaseIdxRow.IsMeasurementFrameOk, comments);                 
                    aMeasurementSetSrc.Add(measurementFrame);
                }
                else
                {
                    // Dataset frames carry the set's comment but no voice comment; only the set
                    // has one.
                    IComments comments = new Comments(commentCurrent, null);
                    ((DatabaseIdxRow)databaseIdxRow).Comment = commentCurrent;
                    ((DatabaseIdxRow)databaseIdxRow).VoiceCommentAvailableAsBool = voiceCommentAvailable;
                    measurementFrameInfo = new MeasurementFrameInfo(databaseIdxRow.DatasetHeaderLong.DatasetHeader, databaseIdxRow.DoubletIndexAsInt, databaseIdxRow.StoredAsPartOfMeasurementSetAsBool);
                    if (aMeasurementSetSrc.ContainsKey(databaseIdxRow.DatasetHeaderLong))
                    {
                        aMeasurementSetSrc.Remove(databaseIdxRow.DatasetHeaderLong);
                    }                      
                    measurementFrame = new MeasurementFrame(databaseIdxRow.MeasurementFrameDataTypeAsEnum, measurementFrameInfo, databaseIdxRow.IsMeasurementFrameOk, comments);
                    aMeasurementSetSrc.Add(measurementFrame);
                }

                if (databaseIdxRow.DatasetIdAsDatasetId.SubIndex == 0)
                {
                    // Only the set row identified above is copied, to become the frame for the
                    // voice comment.
                    if (databaseIdxRow.Equals(databaseIdxRowLastMeasurementSetInContainer))
                    {
                        measurementFrameOfLastMeasurementSetInContainer = (IMeasurementFrame)measurementFrame.copy();
                    }
                    switch (aDatabaseSrc.DatabaseType)
                    {
                        case DatabaseType.Database:
                            break;
                        case DatabaseType.DeviceMemory:
                            break;
                        case DatabaseType.FromFile:
                            break;
                        case DatabaseType.DbImport:
                            // An import set without a voice comment asks the handler to import its
                            // frame data as CSV.
                            if (databaseIdxRow.MeasurementFrameSubset.MeasurementFrameInfo.DatasetId.SubIndex == 0 && !measurementFrame.MeasurementFrameInfo.VoiceCommentAvailable)
                            {
                                if( _persistencyManagerRequestEventHandler != null )
                                {
                                  _persistencyManagerRequestEventHandler(aDatabaseIdxRowSrc, "RequestToImportMeasurementFrameCsv");
                                }
                            }
                            break;
                        default:
                            // An unknown database type stops the rebuild with false.
                            return false;
                    }
                }
                else
                if (databaseIdxRow.DatasetIdAsDatasetId.Index > aDatabaseIdxRowSrc.DatasetIdAsDatasetId.Index)
                {
                    break;
                }
            }

            if (measurementFrameOfLastMeasurementSetInContainer == null)
            {
                bool isMeasurementFrameOK = (aMeasurementSetSrc[databaseIdxRowLastMeasurementSetInContainer.DatasetHeaderLong].IsMeasurementFrameOk);
            }

            _measurementFrameOfVoiceComment = measurementFrameOfLastMeasurementSetInContainer;
            return true;
        }

        /// <summary>
        /// Fills aDatasetCompleteCurrent with the dataset of aDatabaseIdxRowSrc, choosing the
        /// source by database type. Database and FromFile read the dataset file, DeviceMemory uses
        /// the cached file or a device read, and DbImport uses the import database. The row's frame
        /// must already be in aMeasurementSetSrc; otherwise the source stream is closed and the
        /// exception rethrown. isRegisteredInDatabaseSrc true means the data is already in the
        /// database caches and no request is raised.
        /// </summary>
        private void initializeDatasetCompleteCurrent(
            DatasetOutputProcess aDatasetOutputProcess,
            IDatabaseIdxRow aDatabaseIdxRowSrc,
            bool isRegisteredInDatabaseSrc,
            IMeasurementSet aMeasurementSetSrc,
            IDatabaseBase aDatabaseSrc,
            ref IDatasetComplete aDatasetCompleteCurrent,
            IDatasetComplete aDatasetCompleteActive,
            FileStream aFsDatabaseIdxSrc,
            IDatabaseIdx aDatabaseIdxSrc)
        {
            IMeasurementFrame measurementFrame = null;
            MeasurementFrameDataType measurementDataTypeInSelectedFile = aDatabaseIdxRowSrc.MeasurementFrameDataTypeAsEnum;
            try
            {
                measurementFrame = aMeasurementSetSrc[aDatabaseIdxRowSrc.DatasetHeaderLong];
            }
            catch (Exception e)
            {
                CloseDatabaseIdxStream(aFsDatabaseIdxSrc, null);
                throw e;
            }
            // The database is set first, because loadDatasetFromFile reads it from
            // aDatasetCompleteCurrent.
            aDatasetCompleteCurrent.DatasetAdorned.Database = aDatabaseSrc;
            switch (aDatabaseSrc.DatabaseType)
            {
                case DatabaseType.Database:
                case DatabaseType.FromFile:
                    if (aFsDatabaseIdxSrc != null)
                    {
                        // After the file is read, the set's frame replaces the deserialized one as
                        // the current frame, so the current frame is the object held by the
                        // measurement set.
                        loadDatasetFromFile(aDatabaseIdxRowSrc, aMeasurementSetSrc, aDatasetCompleteCurrent, aFsDatabaseIdxSrc, aDatabaseIdxSrc);
                        aDatasetCompleteCurrent.MeasurementFrame.Equals(measurementFrame);
                        aMeasurementSetSrc.Add(measurementFrame);
                        aDatasetCompleteCurrent.MeasurementFrame = measurementFrame;
                    }
                    break;
                case DatabaseType.DeviceMemory:
                    // A device-memory dataset that has been read once is cached as a file in the
                    // temporary dataset directory and loaded from there.
                    String datasetFileNameCurrent = getDatasetFileName(aFsDatabaseIdxSrc.Name, aDatabaseIdxRowSrc);
                    if (File.Exists(datasetFileNameCurrent))
                    {
                        loadDatasetFromFile(aDatabaseIdxRowSrc, aMeasurementSetSrc, aDatasetCompleteCurrent, aFsDatabaseIdxSrc, aDatabaseIdxSrc);
                        aDatasetCompleteCurrent.MeasurementFrame.Equals(measurementFrame);
                        aMeasurementSetSrc.Add(measurementFrame);
                        aDatasetCompleteCurrent.MeasurementFrame = measurementFrame;
                    }
                    else
                    {
                        // Data already in the database caches is assembled and written to the
                        // cache file for the next load.
                        if (isRegisteredInDatabaseSrc)
                        {
                            aDatasetCompleteCurrent = getDatasetComplete(aDatabaseSrc, measurementFrame, aDatasetCompleteActive);
                            BinaryFormatter binaryFormatter = new BinaryFormatter();
                            doSaveDataset(aDatasetCompleteCurrent, aFsDatabaseIdxSrc.Name, measurementFrame, binaryFormatter);
                        }
                        else
                        {
                            // Otherwise the handler reads the dataset from the device into the
                            // database caches. The request name depends on the frame data type;
                            // Unknown or any other type stops here without loading.
                            switch (measurementDataTypeInSelectedFile)
                            {
                                case MeasurementFrameDataType.Data:
                                    if (_persistencyManagerRequestEventHandler != null)
                                    {
                                        _persistencyManagerRequestEventHandler(aDatabaseIdxRowSrc, "RequestForSubMeasurementRead"); //device memory to HD
                                    }
                                    break;
                                case MeasurementFrameDataType.DemodRec:
                                    if (_persistencyManagerRequestEventHandler != null)
                                    {
                                        _persistencyManagerRequestEventHandler(aDatabaseIdxRowSrc, "RequestForDemodRecRead");
                                    }
                                    break;
                                case MeasurementFrameDataType.Screenshot:
                                    if (_persistencyManagerRequestEventHandler != null)
                                    {
                                        _persistencyManagerRequestEventHandler(aDatabaseIdxRowSrc, "RequestForScreenshotRead");
                                    }
                                    break;
                                case MeasurementFrameDataType.Unknown: 
                                    return;
                                default:
                                    return;
                            }
                            // The temporary dataset directory is created if needed before a cache
                            // file is written into it.
                            String userTmpDir = getUserTmpIdxDirName(aDatasetOutputProcess, Defaults.DefaultDbDir);
                            if (!Directory.Exists(userTmpDir))
                            {
                                Directory.CreateDirectory(userTmpDir);
                            }
                            IDatasetComplete databaseMemoryDatasetComplete = getDatasetComplete(aDatabaseSrc, measurementFrame, aDatasetCompleteActive);
                            if (databaseMemoryDatasetComplete != null)
                            {
                                // Only a complete, valid dataset is cached, so a failed device
                                // read is not stored and is requested again next time.
                                if (databaseMemoryDatasetComplete.MeasurementFrame.IsMeasurementFrameOk && databaseMemoryDatasetComplete.Dataset != null)
                                {
                                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                                    doSaveDataset(databaseMemoryDatasetComplete, aFsDatabaseIdxSrc.Name, measurementFrame, binaryFormatter);
                                }
                            }
                        }
                    }
                    break;
                case DatabaseType.DbImport:
                    if (isRegisteredInDatabaseSrc)
                    {
                        aDatasetCompleteCurrent = getDatasetComplete(aDatabaseSrc, measurementFrame, aDatasetCompleteActive);
                    }
                    else
                    {
                        // Import datasets not yet registered are imported from CSV by the handler
                        // and then assembled from the import database.
                        if (_persistencyManagerRequestEventHandler != null)
                        {
                            _persistencyManagerRequestEventHandler(aDatabaseIdxRowSrc, "RequestToImportDatasetCsv");
                        }
                        aDatasetCompleteCurrent = getDatasetComplete(_dbImport, measurementFrame, aDatasetCompleteActive);
                    }
                    break;
                case DatabaseType.None:
                    break;
            }
        }

        /// <summary>
        /// The following members of a dataset (binary file) are instantiated:
        ///  1. EvaluationSetModel
        ///  2. ViewOptionsModel
        ///  3. AttachedInfoModel
        ///  4. Dataset with associated measurements (if database container)
        /// </summary>
        /// <param name="aDatabaseIdxRowDst"></param>
        /// <param name="aMeasurementSetDst"></param>
        /// <param name="aDatasetCompleteDst"></param>
        private void loadDatasetFromFile(IDatabaseIdxRow aDatabaseIdxRowDst, IMeasurementSet aMeasurementSetDst, IDatasetComplete aDatasetCompleteDst, FileStream aFsDatabaseIdxSrc, IDatabaseIdx aDatabaseIdxSrc)
        {
            // The row must be listed in the source index before its file is read. A missing row
            // closes the source stream, shows a not-found message and leaves aDatasetCompleteDst
            // unchanged.
            String msgDatabaseNotFound1 = LanguagePicker.Instance.GetValueForID("ID_MsgDatabaseNotFound1");
            String msgDatabaseNotFound2 = LanguagePicker.Instance.GetValueForID("ID_MsgDatabaseNotFound2");

            IDatabaseBase databaseSrc = aDatasetCompleteDst.DatasetAdorned.Database;
            IDatasetHeaderLong datasetHeaderLongDst = aDatabaseIdxRowDst.DatasetHeaderLong;
            int doubletIndexDst = aDatabaseIdxRowDst.DoubletIndexAsInt;
            String datasetFileNameSrc = null;
            foreach (IDatabaseIdxRow databaseIdxRow in aDatabaseIdxSrc.DatabaseIdxList)
            {
                if (databaseIdxRow.Equals(aDatabaseIdxRowDst))
                {
                    datasetFileNameSrc = getDatasetFileName(aFsDatabaseIdxSrc.Name, aDatabaseIdxRowDst);
                    break;
                }
            }
            if (datasetFileNameSrc == null)
            {
                CloseDatabaseIdxStream(aFsDatabaseIdxSrc, null);

                MessageBoxView msg = null;
                msg = new MessageBoxView(msgDatabaseNotFound1 + Environment.NewLine + msgDatabaseNotFound2);
                msg.ShowDialog();

                return;
            }
            _loadDatasetFromFile(datasetFileNameSrc, aDatabaseIdxRowDst, aMeasurementSetDst, databaseSrc, aDatasetCompleteDst);
        }

        /// <summary>
        /// Reads the file written by doSaveDataset, in the same object order, and fills
        /// aDatasetCompleteDst. The dataset is added to the database's cache, keyed by its header,
        /// unless one is already cached. The frame data type comes from the measurement set entry
        /// for the row's header, which therefore has to exist. A corrupt file shows a message
        /// naming the dataset and ends with a SerializationException carrying the header text.
        /// </summary>
        private void _loadDatasetFromFile(string aDatasetFileNameSrc, IDatabaseIdxRow aDatabaseIdxRowDst, IMeasurementSet aMeasurementSetDst, IDatabaseBase aDatabaseDst, IDatasetComplete aDatasetCompleteDst)
        {
            FileStream fsDatabase = File.OpenRead(aDatasetFileNameSrc);
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            IDatasetHeaderLong datasetHeaderLongDst = aDatabaseIdxRowDst.DatasetHeaderLong;
            IDataset subMeasurementOrScreenshot = null;

            try
            {
                switch (aMeasurementSetDst[datasetHeaderLongDst].MeasurementFrameDataType)
                {
                    case MeasurementFrameDataType.Data:

                        aDatasetCompleteDst.MeasurementFrame = (IMeasurementFrame)binaryFormatter.Deserialize(fsDatabase);
                        // A frame read from a file counts as complete.
                        aDatasetCompleteDst.MeasurementFrame.IsMeasurementFrameOk = true;
                        aDatasetCompleteDst.DatasetAdorned.EvaluationSetModel = (IEvaluationSetModel)binaryFormatter.Deserialize(fsDatabase);
                        aDatasetCompleteDst.DatasetAdorned.ViewOptionsModel = (IViewOptionsModel)binaryFormatter.Deserialize(fsDatabase);
                        subMeasurementOrScreenshot = (ISubMeasurement)binaryFormatter.Deserialize(fsDatabase);

                        // A dataset with no traces is marked invalid, and getDatasetComplete then
                        // does not build models from it.
                        if (((ISubMeasurement)subMeasurementOrScreenshot).TraceCollection.Count != 0)
                        {
                            ((Dataset)subMeasurementOrScreenshot).IsDatasetDataValid = true;
                        }
                        else
                        {
                            ((Dataset)subMeasurementOrScreenshot).IsDatasetDataValid = false;
                        }


                        aDatasetCompleteDst.AttachedInfoModel = (IAttachedInfoModel)binaryFormatter.Deserialize(fsDatabase);

                        if (!aDatabaseDst.SubMeasurements.ContainsKey(datasetHeaderLongDst.DatasetHeader))
                        {
                            aDatabaseDst.SubMeasurements.Add(datasetHeaderLongDst.DatasetHeader, (ISubMeasurement)subMeasurementOrScreenshot);
                            #region insert Others-Value if missing
                            // Safety datasets whose trace collection reports no valid Others value
                            // get one inserted, but only when the entry count fits the zoom range.
                            // stop is 1 plus the width of the full X range, converted by
                            // Convert.ToInt32. The value is inserted at stop when the first trace
                            // has exactly stop plus 1 entries.
                            switch (((IDataset)(ISubMeasurement)subMeasurementOrScreenshot).DatasetHeader.MeasurementType)
                            {
                                case MeasurementType.Safety:
                                    if( ! ((ISubMeasurementSafety)subMeasurementOrScreenshot).TraceCollectionSafety.IsOthersValueValid)
                                    {
                                        int startAndStopPosition = 0;
                                        int stopPosition = 0;
                                        
                                        if( ((ISubMeasurementSafety)subMeasurementOrScreenshot).TraceCollectionSafety.Count > 0)
                                        {
                                            startAndStopPosition = ((ISubMeasurementSafety)subMeasurementOrScreenshot).TraceCollectionSafety[0].Count;
                                            // Example: Xmin 0 and Xmax 9 give stop 10. A first
                                            // trace with 11 entries then gets a new value at
                                            // position 10 in every trace, plus a service-info
                                            // entry named Others at the same position.
                                            stopPosition = 1 + Convert.ToInt32(aDatasetCompleteDst.DatasetAdorned.ViewOptionsModel.GraphicalZoom.FullRange.Xmax - aDatasetCompleteDst.DatasetAdorned.ViewOptionsModel.GraphicalZoom.FullRange.Xmin);
                                            if (stopPosition == (startAndStopPosition - 1))
                                            {
                                                float insertVal = 0;
                                                SRMUnit unitToCheck = ((ISubMeasurementSafety)subMeasurementOrScreenshot).SetupSafety.MeasurementUnit;
                                                if (UnitUtils.IsDbUnit(unitToCheck))
                                                {
                                                    // dB units get -999 and other units 0, each with a
                                                    // default noise flag.
                                                    insertVal = -999;
                                                }
                                                NoiseFlag noiseFlag = default(NoiseFlag);
                                                foreach (TraceSafety ts in ((ISubMeasurementSafety)subMeasurementOrScreenshot).TraceCollectionSafety)
                                                {
                                                    ts.Insert(stopPosition, new TraceValueSafety(insertVal, noiseFlag));
                                                }
                                                ((ISubMeasurementSafety)subMeasurementOrScreenshot).TraceCollectionSafety.ServiceInfoList.Insert(stopPosition, new ServiceInfo("Others", 0, 0, 0));
                                            }
                                        }
                                    }
                                    break;
                                // Same repair for SafetyCon datasets. Here the inserted value
                                // carries the Others label itself, and no service-info entry is
                                // added.
                                case MeasurementType.SafetyCon:
                                    if (!((ISubMeasurementSafetyCon)subMeasurementOrScreenshot).TraceCollectionSafetyCon.IsOthersValueValid)
                                    {
                                        int startAndStopPosition = 0;
                                        int stopPosition = 0;

                                        if (((ISubMeasurementSafetyCon)subMeasurementOrScreenshot).TraceCollectionSafetyCon.Count > 0)
                                        {
                                            startAndStopPosition = ((ISubMeasurementSafetyCon)subMeasurementOrScreenshot).TraceCollectionSafetyCon[0].Count;
                                            stopPosition = 1 + Convert.ToInt32(aDatasetCompleteDst.DatasetAdorned.ViewOptionsModel.GraphicalZoom.FullRange.Xmax - aDatasetCompleteDst.DatasetAdorned.ViewOptionsModel.GraphicalZoom.FullRange.Xmin);
                                            if (stopPosition == (startAndStopPosition - 1))
                                            {
                                                float insertVal = 0;
                                                SRMUnit unitToCheck = ((ISubMeasurementSafetyCon)subMeasurementOrScreenshot).SetupSafetyCon.MeasurementUnit;
                                                if (UnitUtils.IsDbUnit(unitToCheck))
                                                {
                                                    insertVal = -999;
                                                }
                                                NoiseFlag noiseFlag = default(NoiseFlag);
                                                foreach (TraceSafetyCon ts in ((ISubMeasurementSafetyCon)subMeasurementOrScreenshot).TraceCollectionSafetyCon)
                                                {
                                                    ts.Insert(stopPosition, new TraceValueSafetyCon(insertVal, noiseFlag, "Others"));
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                            #endregion
                            if (aDatabaseDst != null)
                            {
                                if (aDatabaseDst.SubMeasurements.Count > 1)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                    case MeasurementFrameDataType.Screenshot:
                        // Screenshot files hold only the frame and the screenshot, so the models
                        // that belong to data datasets are cleared.
                        aDatasetCompleteDst.MeasurementFrame = (IMeasurementFrame)binaryFormatter.Deserialize(fsDatabase);
                        aDatasetCompleteDst.MeasurementFrame.IsMeasurementFrameOk = true;
                        aDatasetCompleteDst.DatasetAdorned.EvaluationSetModel = null;
                        aDatasetCompleteDst.DatasetAdorned.ViewOptionsModel = null;
                        subMeasurementOrScreenshot = (IScreenshot)binaryFormatter.Deserialize(fsDatabase);
                        // A screenshot without an image is marked invalid.
                        if (((IScreenshot)subMeasurementOrScreenshot).ScreenshotImage != null)
                        {
                            ((Dataset)subMeasurementOrScreenshot).IsDatasetDataValid = true;
                        }
                        else
                        {
                            ((Dataset)subMeasurementOrScreenshot).IsDatasetDataValid = false;
                        }
                        aDatasetCompleteDst.AttachedInfoModel = null;
                        if (!((IDictionary<IDatasetHeader, IScreenshot>)aDatabaseDst.Screenshots).ContainsKey(datasetHeaderLongDst.DatasetHeader))
                        {
                            ((IDictionary<IDatasetHeader, IScreenshot>)aDatabaseDst.Screenshots).Add(datasetHeaderLongDst.DatasetHeader, (IScreenshot)subMeasurementOrScreenshot);
                            if (aDatabaseDst != null)
                            {
                                if (aDatabaseDst.Screenshots.Count > 1)
                                {
                                    break;
                                }
                            }
                        }
                        break;
                }
                // Assigned again after reading, pointing the dataset at the database whose cache
                // received the loaded entry.
                aDatasetCompleteDst.DatasetAdorned.Database = aDatabaseDst;
            }
            catch (SerializationException serEx)
            {
                string serExMsg = serEx.Message;
                MessageBoxView msg = new MessageBoxView(_msgDatasetCorruptPart1
                                                        + aDatabaseIdxRowDst.DatasetId + " "
                                                        + aDatabaseIdxRowDst.MeasurementType + " ("
                                                        + aDatabaseIdxRowDst.DoubletIndex + ") "
                                                        + aDatabaseIdxRowDst.StoringMode + " "
                                                        + aDatabaseIdxRowDst.StoringDateTime
                                                        + Environment.NewLine + Environment.NewLine
                                                        + _msgDatasetCorruptPart2);
                msg.ShowDialog();
                // The stream is closed before the new exception leaves. The message to the user
                // lists the row's id, measurement type, doublet index, storing mode and storing
                // time.
                CloseDatabaseIdxStream(fsDatabase, null);
                throw new SerializationException(datasetHeaderLongDst.ToString());
            }
            CloseDatabaseIdxStream(fsDatabase, null);
        }

        /// <summary>
        /// Gets a row's voice comment, or null when the row has none. Database and FromFile read
        /// the audio file beside the source index. DbImport asks the handler and returns what it
        /// left in _voiceComment. DeviceMemory uses a comment already on the frame and otherwise
        /// asks the handler to read it from the device.
        /// </summary>
        private Stream initializeVoiceComment(IDatabaseIdxRow databaseIdxRowSrc, DatabaseType aDatasbaseTypeSrc, IMeasurementFrame aMeasurementFrameSrc, String aFsDatabaseIdxFilenameSrc)
        {
            Stream voiceComment = null;
            if (databaseIdxRowSrc.VoiceCommentAvailableAsBool)
            {
                switch (aDatasbaseTypeSrc)
                {
                    case DatabaseType.Database:
                    case DatabaseType.FromFile:
                        voiceComment = loadVoiceCommentFromFile(aMeasurementFrameSrc, aDatasbaseTypeSrc, aFsDatabaseIdxFilenameSrc);
                        break;
                    case DatabaseType.DbImport:
                        if (_persistencyManagerRequestEventHandler != null)
                        {
                            _persistencyManagerRequestEventHandler(databaseIdxRowSrc, "RequestToImportMeasurementFrameCsv");
                        }
                        voiceComment = _voiceComment;
                        break;
                    case DatabaseType.DeviceMemory:
                        if (aMeasurementFrameSrc != null && aMeasurementFrameSrc.Comments.VoiceComment != null)
                        {
                            voiceComment = aMeasurementFrameSrc.Comments.VoiceComment;
                        }
                        else
                        {
                            if (_persistencyManagerRequestEventHandler != null)
                            {
                                _persistencyManagerRequestEventHandler(databaseIdxRowSrc, "RequestForVoiceCommentRead");
                            }
                            voiceComment = _voiceComment;
                        }
                        break;
                    case DatabaseType.None:
                        break;
                }
                return voiceComment;
            }
            return voiceComment = null;
        }

        /// <summary>
        /// Reads the whole voice-comment file into a MemoryStream, so no file stays open. A missing
        /// or unreadable file, or a null frame, yields null.
        /// </summary>
        private MemoryStream loadVoiceCommentFromFile(IMeasurementFrame aMeasurementFrameSrc, DatabaseType aDatasbaseTypeSrc, String aFsDatabaseIdxFilenameSrc)
        {
            MemoryStream voiceComment = null;
            
            if (aMeasurementFrameSrc != null)
            {
                string oldFilename = getVoiceCommentFileName(aDatasbaseTypeSrc, aMeasurementFrameSrc, aFsDatabaseIdxFilenameSrc);
                try
                {
                    voiceComment = new MemoryStream(File.ReadAllBytes(oldFilename));
                }
                catch(Exception)
                {
                    // Probably there is no voice comment (a voice comment is not mandatory).
                }
            }
            return voiceComment;
        }
        #endregion

        #region getDatasetComplete and getDataset
        /// <summary>
        /// Assembles a dataset with its models. When the same header is active in the same database
        /// type, a copy of the active dataset is returned with its current models. Otherwise data
        /// frames get models built from a valid cached sub-measurement, or fresh empty models;
        /// other frame types get no models.
        /// </summary>
        private IDatasetComplete getDatasetComplete(IDatabaseBase aDatabase, IMeasurementFrame aMeasurementFrame, IDatasetComplete aDatasetCompleteActive)
        {
            IDatasetComplete datasetComplete = null;

            if (aDatasetCompleteActive != null && aDatasetCompleteActive.DatasetAdorned.Database != null)
            {
                if (aDatabase.DatabaseType == aDatasetCompleteActive.DatasetAdorned.Database.DatabaseType)
                {
                    if (aMeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong.Equals(aDatasetCompleteActive.MeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong))
                    {
                        datasetComplete = (IDatasetComplete)aDatasetCompleteActive.copy();
                        return datasetComplete;
                    }
                }
            }

            IDatasetAdorned datasetAdorned = null;
            IEvaluationSetModel evaluationSetModel = null;
            IViewOptionsModel viewOptionsModel = null;
            IAttachedInfoModel attachedInfoModel = null;

            if (aMeasurementFrame.MeasurementFrameDataType == MeasurementFrameDataType.Data)
            {
                IDatasetHeader datasetHeader = aMeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader;
                // A cached entry marked invalid, such as one without traces, is not used for
                // building models.
                if (aDatabase.SubMeasurements.ContainsKey(datasetHeader) && aDatabase.SubMeasurements[datasetHeader].IsDatasetDataValid)
                {
                    ISubMeasurement subMeasurement = aDatabase.SubMeasurements[aMeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader];
                    evaluationSetModel = EvaluationSetModelBuilder.GetInitializedEvaluationSetModel(subMeasurement);
                    viewOptionsModel = ViewOptionsModelBuilder.GetInitializedViewOptionsModel(subMeasurement);
                    attachedInfoModel = AttachedInfoModelBuilder.GetInitializedAttachedInfoModel(subMeasurement);
                }
                else
                {
                    evaluationSetModel = new EvaluationSetModel();
                    viewOptionsModel = new ViewOptionsModel();
                    attachedInfoModel = new AttachedInfoModel();
                }
            }
            datasetAdorned = new DatasetAdorned(aDatabase, evaluationSetModel, viewOptionsModel);
            datasetComplete = new DatasetComplete(aMeasurementFrame, datasetAdorned, attachedInfoModel);

            return datasetComplete;
        }

        /// <summary>
        /// Looks up the cached dataset for a frame by header. Set frames (sub index 0) have no
        /// dataset, and a header missing from the cache gives null.
        /// </summary>
        private IDataset getDataset(IDatabaseBase aDatabase, IMeasurementFrame aMeasurementFrame)
        {
            IDatasetHeader datasetHeader = aMeasurementFrame.MeasurementFrameInfo.DatasetHeaderLong.DatasetHeader;
            IDataset dataset;
            if (aMeasurementFrame.MeasurementFrameInfo.DatasetId.SubIndex == 0)
            {
                dataset = null;
            }
            else
            {
                try
                {
                    switch (aMeasurementFrame.MeasurementFrameDataType)
                    {
                        case MeasurementFrameDataType.Data:
                            dataset = aDatabase.SubMeasurements[datasetHeader];
                            break;
                        case MeasurementFrameDataType.Screenshot:
                            dataset = aDatabase.Screenshots[datasetHeader];
                            break;
                        default:
                            dataset = null;
                            break;
                    }
                }
                catch (Exception e)
                {
                    string eMsg = e.Message;
                    dataset = null;
                }
            }
            return dataset;
        }
        #endregion

        #region re-initialization for output
        /// <summary>
        /// Copies a source frame for writing under a new id and doublet index. It keeps type,
        /// device, storing data, the same comments object and the voice-comment flag. A dataset id
        /// (sub index above 0) gets 0 sub indices, so only set rows carry the count of their
        /// datasets.
        /// </summary>
        public IMeasurementFrame createMeasurementFrameDst(IMeasurementFrame aMeasurementFrameSrc, IDatasetId aDatasetIdDst, int aDoubletIndexDst)
        {
            int numberOfSubIndicesDst = aMeasurementFrameSrc.MeasurementFrameInfo.NumberOfSubindices;
            if (aDatasetIdDst.SubIndex > 0)
            {
                numberOfSubIndicesDst = 0;
            }
            IMeasurementFrameInfo measurementFrameInfoDst = new MeasurementFrameInfo(aDatasetIdDst, aMeasurementFrameSrc.MeasurementFrameInfo.MeasurementType, numberOfSubIndicesDst, aMeasurementFrameSrc.MeasurementFrameInfo.DeviceInfo, aMeasurementFrameSrc.MeasurementFrameInfo.StoringMode, aMeasurementFrameSrc.MeasurementFrameInfo.StoringDate, aDoubletIndexDst, aMeasurementFrameSrc.MeasurementFrameInfo.StoredAsPartOfMeasurementSet, aMeasurementFrameSrc.MeasurementFrameInfo.VoiceCommentAvailable);
            IMeasurementFrame measurementFrameDst = new MeasurementFrame(aMeasurementFrameSrc.MeasurementFrameDataType, measurementFrameInfoDst, aMeasurementFrameSrc.IsMeasurementFrameOk, aMeasurementFrameSrc.Comments);
            return measurementFrameDst;
        }

        /// <summary>
        /// Picks the measurement set for a database type and frame data type from six candidates;
        /// other combinations give null.
        /// </summary>
        private IMeasurementSet getMeasurementSet(IDatabaseBase aDatabaseDst, MeasurementFrameDataType measurementDataTypeInSelectedFile, IMeasurementSet aMeasurementSetDatabaseData, IMeasurementSet aMeasurementSetDatabaseDemodRec, IMeasurementSet aMeasurementSetDatabaseScreenshot, IMeasurementSet aMeasurementSetDeviceMemoryData, IMeasurementSet aMeasurementSetDeviceMemoryDemodRec, IMeasurementSet aMeasurementSetDeviceMemoryScreenshot)
        {
            IMeasurementSet measurementSet;
            switch (aDatabaseDst.DatabaseType)
            {
                case DatabaseType.Database:
                    switch (measurementDataTypeInSelectedFile)
                    {
                        case MeasurementFrameDataType.Data:
                            measurementSet = aMeasurementSetDatabaseData;
                            break;
                        case MeasurementFrameDataType.DemodRec:
                            measurementSet = aMeasurementSetDatabaseDemodRec;
                            break;
                        case MeasurementFrameDataType.Screenshot:
                            measurementSet = aMeasurementSetDatabaseScreenshot;
                            break;
                        default:
                            measurementSet = null;
                            break;
                    }
                    break;
                case DatabaseType.DeviceMemory:
                    switch (measurementDataTypeInSelectedFile)
                    {
                        case MeasurementFrameDataType.Data:
                            measurementSet = aMeasurementSetDeviceMemoryData;
                            break;
                        case MeasurementFrameDataType.DemodRec:
                            measurementSet = aMeasurementSetDeviceMemoryDemodRec;
                            break;
                        case MeasurementFrameDataType.Screenshot:
                            measurementSet = aMeasurementSetDeviceMemoryScreenshot;
                            break;
                        default:
                            measurementSet = null;
                            break;
                    }
                    break;
                default:
                    measurementSet = null;
                    break;
            }
            return measurementSet;
        }

        /// <summary>
        /// Looks for the source entry in the destination index and returns the id of the first row
        /// that EqualsEssentially matches it, or null. For a dataset, the row of its set is
        /// inserted at the front of the destination index and saved first, if the set's frame is in
        /// the source set and its row is not yet listed.
        /// </summary>
        private IDatasetId isDatasetIdRegisteredInIdxDst(IDatasetHeaderLong aDatasetHeaderLongSrc, IMeasurementSet aMeasurementSetSrc, FileStream aFsDatabaseIdxDst, IDatabaseIdx aDatabaseIdxDst, BinaryFormatter aBinarySerializer)
        {
            IMeasurementFrame measurementFrame;

            if (aMeasurementSetSrc.Keys.Contains(aDatasetHeaderLongSrc))
            {
                measurementFrame = aMeasurementSetSrc[aDatasetHeaderLongSrc];
            }
            else
            { // occurs when outputing saved measurements via persistence right after acquiring measurements

                return null; // never change the behaviour of this return value !!!
            }
            if (aDatasetHeaderLongSrc.DatasetIdLong.SubIndex != 0)
            {
                IDatasetId datasetId = new DatasetId(aDatasetHeaderLongSrc.DatasetIdLong.Index, 0);
                IDatasetHeader datasetHeader = new DatasetHeader(datasetId, aDatasetHeaderLongSrc.DatasetHeader.DeviceInfo, aDatasetHeaderLongSrc.DatasetHeader.MeasurementType, aDatasetHeaderLongSrc.DatasetHeader.NumberOfSubindices, aDatasetHeaderLongSrc.DatasetHeader.StoringDate, aDatasetHeaderLongSrc.DatasetHeader.StoringMode, aDatasetHeaderLongSrc.VoiceCommentAvailable);
                IDatasetHeaderLong datasetHeaderLongMeasurementSetSrc = new DatasetHeaderLong(datasetHeader, aDatasetHeaderLongSrc.DatasetIdLong.DoubletIndex, aDatasetHeaderLongSrc.DatasetIdLong.StoredAsPartOfMeasurementSet);
                if (aMeasurementSetSrc.ContainsKey(datasetHeaderLongMeasurementSetSrc))
                {
                    IMeasurementFrame measurementFrameMeasurementSetSrc = aMeasurementSetSrc[datasetHeaderLongMeasurementSetSrc];
                    IDatabaseIdxRow databaseIdxRow = new DatabaseIdxRow(measurementFrameMeasurementSetSrc);
                    if (!aDatabaseIdxDst.DatabaseIdxList.Contains(databaseIdxRow))
                    {
                        // Inserting and saving right away means the set row is present before the
                        // dataset's own row is added.
                        aDatabaseIdxDst.DatabaseIdxList.Insert(0, databaseIdxRow);
                        doSavedatabaseIdx(aFsDatabaseIdxDst, aDatabaseIdxDst, aBinarySerializer);
                    }
                }
            }
            IDatabaseIdxRow aDatabaseIdxRow = new DatabaseIdxRow(measurementFrame);
            IDatasetId datasetIdLast = null;
            foreach (IDatabaseIdxRow databaseIdxRow in aDatabaseIdxDst.DatabaseIdxList)
            {
                if (aDatabaseIdxRow.EqualsEssentially(databaseIdxRow))
                {
                    datasetIdLast = databaseIdxRow.DatasetIdAsDatasetId;
                    break;
                }
            }
            if (datasetIdLast == null)
            {
                return null;
            }
            else
            {
                return datasetIdLast;
            }
        }

        #region user dialogues
        /// <summary>
        /// Asks whether an entry already in the destination is stored again as a doublet. The
        /// message names the frame data type, the source index and the index found in the
        /// destination. With apply-for-all ticked, the answer is kept in _checkboxValueApplyForAll
        /// and returned without a dialog for the rest of the transaction. Unticked, it is returned
        /// once.
        /// </summary>
        private DialogResult doubletDesiredDlg(IDatasetId aDatasetIdSrc, MeasurementFrameDataType aDatasetTypeSrc, IDatasetId aDatasetIdDst)
        {
            string caption = LanguagePicker.Instance.GetValueForID("ID_DoubletMsgTitle");
            string msgExistsPart1 = LanguagePicker.Instance.GetValueForID("ID_DoubletMsgExists1");
            string msgExistsPart2 = LanguagePicker.Instance.GetValueForID("ID_DoubletMsgExists2");
            string msgCreatePart = LanguagePicker.Instance.GetValueForID("ID_DoubletMsgCreate");
            string msgPartDataset = LanguagePicker.Instance.GetValueForID("ID_DoubletMsgDataset");
            string msgPartDemodRec = "This string needs to be implemented";
            string msgPartScreenshot = LanguagePicker.Instance.GetValueForID("ID_DoubletMsgScreenshot");
            string msgCheckbox = LanguagePicker.Instance.GetValueForID("ID_DoubletMsgCheckbox");
            string msgPart;
            switch (aDatasetTypeSrc)
            {
                case MeasurementFrameDataType.DemodRec:
                    msgPart = msgPartDemodRec;
                    break;
                case MeasurementFrameDataType.Data:
                    msgPart = msgPartDataset;
                    break;
                default:
                    msgPart = msgPartScreenshot;
                    break;
            }
            string msgText = msgPart + aDatasetIdSrc.Index + LanguagePicker.Instance.GetValueForID("ID_DoubletMsgExists3") + msgExistsPart1 + aDatasetIdDst.Index + msgExistsPart2 + Environment.NewLine + Environment.NewLine + msgCreatePart;
            MessageBoxView msg = new MessageBoxView(msgText, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, true, msgCheckbox);
            DialogResult dlgRes = DialogResult.None;
            bool isCheckedApplyForAll;
            // A remembered answer counts as ticked, so it is returned again unchanged.
            if (_checkboxValueApplyForAll == DialogResult.None)
            {
                dlgRes = msg.ShowDialog();
                isCheckedApplyForAll = msg.checkboxValue();
            }
            else
            {
                dlgRes = _checkboxValueApplyForAll;
                isCheckedApplyForAll = true;
            }
            switch (dlgRes)
            {
                case DialogResult.Yes:
                    if (isCheckedApplyForAll)
                    {
                        _checkboxValueApplyForAll = DialogResult.Yes;
                    }
                    else
                    {
                        return DialogResult.Yes;
                    }
                    break;
                case DialogResult.No:
                    if (isCheckedApplyForAll)
                    {
                        _checkboxValueApplyForAll = DialogResult.No;
                    }
                    else
                    {
                        return DialogResult.No;
                    }
                    break;
                case DialogResult.Cancel:
                    if (isCheckedApplyForAll)
                    {
                        _checkboxValueApplyForAll = DialogResult.Cancel;
                    }
                    else
                    {
                        return DialogResult.Cancel;
                    }
                    break;
                // A dialog closed any other way returns None. With the box ticked, None is stored,
                // which means the next conflict asks again.
                default:
                    if (isCheckedApplyForAll)
                    {
                        _checkboxValueApplyForAll = DialogResult.None;
                    }
                    else
                    {
                        return DialogResult.None;
                    }
                    break;
            }
            return _checkboxValueApplyForAll;
        }
        #endregion

        #region create IDs for output
        /// <summary>
        /// Id for a single dataset written into the destination. The base is the next free set
        /// index of its type. A dataset that belongs to a set goes one below the base, into the set
        /// row written just before it, unless the base is 1. The source sub index is kept. Example:
        /// sets 1 to 5 listed give base 6; a member with sub index 2 gets index 5, and a standalone
        /// dataset gets 6.
        /// </summary>
        private IDatasetId createDatasetIdForNewDataset(MeasurementFrameDataType aMeasurementDataTypeSrc, IMeasurementFrame aMeasurementFrameSrc, IDatabaseIdx aDatabaseIdxDst) {
			int datasetIdIndex = 0;
			int datasetIdSubIndex = 0;
			DatasetId newDatasetId;
			IDatasetId datasetIdSrc = aMeasurementFrameSrc.MeasurementFrameInfo.DatasetId;
            IDatasetId datasetId = createDatasetIdForNewMeasurementSet(aMeasurementDataTypeSrc, aDatabaseIdxDst);
			bool isPartOfMeasurementSet = aMeasurementFrameSrc.MeasurementFrameInfo.StoredAsPartOfMeasurementSet;
			if (isPartOfMeasurementSet && datasetId.Index != 1) {
				datasetIdIndex = datasetId.Index - 1;
			} else {
				datasetIdIndex = datasetId.Index;
			}
			datasetIdSubIndex = datasetIdSrc.SubIndex;
					
			newDatasetId = new DatasetId(datasetIdIndex, datasetIdSubIndex);
			datasetId = newDatasetId;
			return newDatasetId;
        }

        /// <summary>
        /// Returns the highest index among destination rows whose frame data type text equals
        /// aMeasurementDataType, plus one, with sub index 0. An empty index, or one without rows of
        /// that type, gives 1.
        /// </summary>
        private IDatasetId createDatasetIdForNewMeasurementSet(MeasurementFrameDataType aMeasurementDataType, IDatabaseIdx aDatabaseIdxDst)
        {
            int datasetIdIndex = 0;
            IDatasetId datasetId;
            foreach (IDatabaseIdxRow databaseIdxRow in aDatabaseIdxDst.DatabaseIdxList)
            {
                datasetId = new DatasetId(databaseIdxRow.DatasetId);
                if (datasetId.Index > datasetIdIndex)
                {
                    if (databaseIdxRow.MeasurementFrameDataType == aMeasurementDataType.ToString())
                    {
                        datasetIdIndex = datasetId.Index;
                    }
                }
            }
            datasetIdIndex++;
            return new DatasetId(datasetIdIndex, 0);
        }

        /// <summary>
        /// Finds where a doublet of the source entry goes. Matches are rows that EqualsEssentially
        /// a doublet-0 copy of the source frame. The last match gives the index, the source keeps
        /// its sub index, and the doublet index becomes the highest doublet found plus one; matches
        /// with doublets 0 and 1 give doublet 2. With no match, doublet 0 and a fresh set or
        /// dataset id are used. With an empty index, a new set id is returned and aDoubletIndexDst
        /// is left as passed.
        /// </summary>
        private IDatasetId createDatasetIdAndIndexForDoublet(IMeasurementFrame aMeasurementFrameSrc, IDatabaseIdx aDatabaseIdxDst, ref int aDoubletIndexDst)
        {
			IDatasetId datasetId = null;
			int doubletIndex = 0;
			IMeasurementFrame measurementFrame = aMeasurementFrameSrc.copyWithOverrides(aMeasurementFrameSrc.MeasurementFrameInfo.StoredAsPartOfMeasurementSet, 0);
			IDatabaseIdxRow databaseIdxRow = new DatabaseIdxRow(measurementFrame);
			IDatabaseIdxRow databaseIdxRowLast = null;

			if (aDatabaseIdxDst.DatabaseIdxList.Count == 0) {
				datasetId = createDatasetIdForNewMeasurementSet(aMeasurementFrameSrc.MeasurementFrameDataType, aDatabaseIdxDst);
			} else {
            foreach (IDatabaseIdxRow databaseIdxRowCurrent in aDatabaseIdxDst.DatabaseIdxList)
            {
						if (databaseIdxRow.EqualsEssentially(databaseIdxRowCurrent)) {
							datasetId = new DatasetId(databaseIdxRowCurrent.DatasetIdAsDatasetId.Index, databaseIdxRow.DatasetIdAsDatasetId.SubIndex);
                    doubletIndex = databaseIdxRowCurrent.DoubletIndexAsInt > doubletIndex ? databaseIdxRowCurrent.DoubletIndexAsInt : doubletIndex;
                    databaseIdxRowLast = databaseIdxRowCurrent;// just a flag marking existence of newer doublet
                }
            }
            aDoubletIndexDst = ++doubletIndex;

            if (databaseIdxRowLast == null)
			{
                aDoubletIndexDst = 0;
				if (aMeasurementFrameSrc.DatasetIdLong.SubIndex == 0) {
					datasetId = createDatasetIdForNewMeasurementSet(aMeasurementFrameSrc.MeasurementFrameDataType, aDatabaseIdxDst);
				} else {
					datasetId = createDatasetIdForNewDataset(aMeasurementFrameSrc.MeasurementFrameDataType, aMeasurementFrameSrc, aDatabaseIdxDst);
				}
			}
            }
            return datasetId;
        }

        /// <summary>
        /// Always returns Yes without asking, so media output never stops at an overwrite question.
        /// </summary>
        private DialogResult overwriteDesiredDlg(IDatasetId aDatasetIdSrc, MeasurementFrameDataType aDatasetTypeSrc, IDatasetId aDatasetIdDst)
        {
            return DialogResult.Yes;
        }
        #endregion
        #endregion

        #region generic database file access
        /// <summary>
        /// Opens and deserializes an index. In active mode, the active stream is reused when it is
        /// this file and writable; otherwise it is closed and replaced by a new stream opened with
        /// FileShare.Read. Without active mode, the active stream is reused for the same file, and
        /// other files get their own stream, which the caller closes. A missing file leads to a new
        /// default index, and a locked file returns null. An empty file yields an empty index, and
        /// a version mismatch returns null with a message.
        /// </summary>
        protected IDatabaseIdx OpenDatabaseIdxStream(ref FileStream aFsDatabaseIdx, FileAccess aFileAccess, String aDatabaseIdxFilename, bool aSetActiveDatabase)
        {
            IDatabaseIdx databaseIdx;
            MessageBoxView msg;
            try
            {
                try
                {
                    if (aSetActiveDatabase)
                    {
                        if (_fsDatabaseIdxActive != null)
                        {
                            if (aDatabaseIdxFilename != _fsDatabaseIdxActive.Name || !_fsDatabaseIdxActive.CanWrite)
                            {
                                _fsDatabaseIdxActive.Close();
                                _fsDatabaseIdxActive = File.Open(aDatabaseIdxFilename, FileMode.Open,aFileAccess, FileShare.Read);
                                aFsDatabaseIdx = _fsDatabaseIdxActive;
                            }
                            else
                            {
                                aFsDatabaseIdx = _fsDatabaseIdxActive;
                                aFsDatabaseIdx.Position = 0;
                            }
                        }
                        else
                        {
                            _fsDatabaseIdxActive = File.Open(aDatabaseIdxFilename, FileMode.Open, aFileAccess,FileShare.Read);
                            aFsDatabaseIdx = _fsDatabaseIdxActive;
                        }
                    }
                    else
                    {
                        if (_fsDatabaseIdxActive != null)
                        {
                            if (aDatabaseIdxFilename != _fsDatabaseIdxActive.Name)
                            {
                                aFsDatabaseIdx = File.Open(aDatabaseIdxFilename, FileMode.Open, aFileAccess, FileShare.Read);
                            }
                            else
                            {
                                // For the same file the active stream is handed out, rewound to
                                // its start, instead of opening a second handle.
                                aFsDatabaseIdx = _fsDatabaseIdxActive;
                                aFsDatabaseIdx.Position = 0;
                            }
                        }
                        else
                        {
                            aFsDatabaseIdx = File.Open(aDatabaseIdxFilename, FileMode.Open, aFileAccess,FileShare.Read);
                        }
                    }
                }
                catch (Exception e)
                {
                    if ((e is FileNotFoundException) || (e is DirectoryNotFoundException))
                    {
                        msg = new MessageBoxView(_msgCreatIndexFilePart1
                                                 + aDatabaseIdxFilename + _msgCreatIndexFilePart2
                                                 + DbIdxDefaultDir + Defaults.DefaultDbFileNameWithExtension + _msgCreatIndexFilePart3);
                        msg.ShowDialog();
                        // The default index is created in the configured database directory and
                        // becomes the active stream. openNewDefaultDatabaseIdx returns that same
                        // stream, because a second open of a file held by File.Create's stream
                        // would fail.
                        createNewDatabaseIdx(DbIdxDefaultDir + Defaults.DefaultDbFileNameWithExtension);
                        aFsDatabaseIdx = openNewDefaultDatabaseIdx(aFileAccess);
                    }
                    else
                    {
                        if (e is IOException)
                        {
                            String captionDbLocked = LanguagePicker.Instance.GetValueForID("ID_CaptionDatabaseLocked");
                            String msgDbLocked = LanguagePicker.Instance.GetValueForID("ID_DatabaseLocked");
                            String eMsg = e.Message;
                            // The message only appears when the error is recognized as a lock; any
                            // other IOException also returns null, without a message.
                            if (FileIOhelpers.isFileLocked(e))
                            {
                                msg = new MessageBoxView(msgDbLocked, captionDbLocked, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                msg.ShowDialog();
                            }
                            databaseIdx = null;
                            return null;
                        }
                        else
                        {
                            string eMsg = e.Message;
                            CloseDatabaseIdxStream(aFsDatabaseIdx, null);
                            // Any other open error gets one retry after three seconds, this time
                            // without a FileShare argument.
                            System.Threading.Thread.Sleep(3000);
                            aFsDatabaseIdx = File.Open(aDatabaseIdxFilename, FileMode.Open, aFileAccess);
                        }

                    }
                }

                BinaryFormatter binaryFormatter = new BinaryFormatter();
                databaseIdx = (IDatabaseIdx)binaryFormatter.Deserialize(aFsDatabaseIdx);
                // The version has to match exactly. An index of another version is closed and
                // reported instead of being used.
                IVersionId versionId = databaseIdx.VersionId.Equals(_versionID) ? _versionID : null;
                if (versionId == null)
                {
                    CloseDatabaseIdxStream(aFsDatabaseIdx, null);
                    msg = new MessageBoxView(_msgIndexNotFoundPart1 + aFsDatabaseIdx.Name + _msgIndexNotFoundPart2);
                    msg.ShowDialog();
                    databaseIdx = null;                    
                    return null;
                }
            }
            catch (SerializationException serEx)
            {
                string serExMsg = serEx.Message;
                // A zero-length or undeserializable index becomes an empty index with the current
                // version.
                databaseIdx = new DatabaseIdx(_versionID);
            }
            catch (ArgumentException)
            {
                CloseDatabaseIdxStream(aFsDatabaseIdx, null);
                msg = new MessageBoxView(_msgIndexNotFoundPart1 + aFsDatabaseIdx.Name + _msgIndexNotFoundPart2);
                msg.ShowDialog();
                databaseIdx = null;
                return null;
            } 
            catch (Exception ex)
            {
                string exMsg = ex.Message;
                CloseDatabaseIdxStream(aFsDatabaseIdx, null);
                databaseIdx = null;
                return null;
            }
            // The user settings are saved after every open that returns an index.
            Miscellaneous.SRMUserSettings.Instance.SaveSettings();

            return databaseIdx;
        }

        /// <summary>
        /// Opens or creates an index in the temporary folder, always with read and write access,
        /// and makes sure its dataset directory exists. A new, empty file reads as an empty index
        /// with the current version. A version mismatch is reported and gives null. Open errors
        /// close the stream and are rethrown.
        /// </summary>
        protected IDatabaseIdx OpenDatabaseIdxStreamUserTmp(DatasetOutputProcess aDatasetOutputProcess, ref FileStream aFsDatabaseIdx, FileAccess aFileAccess, String aDatabaseIdxFilename)
        {
            IDatabaseIdx databaseIdx;
            try
            {
                aFsDatabaseIdx = File.Open(aDatabaseIdxFilename, FileMode.OpenOrCreate, FileAccess.ReadWrite);
				String userTmpDir = Path.GetDirectoryName(aDatabaseIdxFilename) + @"\" + Path.GetFileNameWithoutExtension(aDatabaseIdxFilename) + Defaults.DefaultDbDir;
                if (!Directory.Exists(userTmpDir))
                {
                    Directory.CreateDirectory(userTmpDir);
                }
            }
            catch (Exception e)
            {
                string eMsg = e.Message;
                CloseDatabaseIdxStream(aFsDatabaseIdx, null);
                databaseIdx = null;
                throw e;
            }
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            try
            {
                databaseIdx = (IDatabaseIdx)binaryFormatter.Deserialize(aFsDatabaseIdx);                
            }
            catch (SerializationException)
            {
                databaseIdx = new DatabaseIdx(_versionID);
            }
            IVersionId versionId = databaseIdx.VersionId.Equals(_versionID) ? _versionID : null;
            if (versionId == null)
            {
                CloseDatabaseIdxStream(aFsDatabaseIdx, null);
                MessageBoxView msg = new MessageBoxView(_msgIndexNotFoundPart1 + aFsDatabaseIdx.Name + _msgIndexNotFoundPart2);
                msg.ShowDialog();
                databaseIdx = null;
                return null;
            }
            return databaseIdx;
        }

        /// <summary>
        /// Closes the given streams, skipping null ones and the active stream, so callers can pass
        /// any pair they hold. Exceptions from Close are ignored.
        /// </summary>
        protected void CloseDatabaseIdxStream(FileStream aFsDatabaseIdxSrc, FileStream aFsDatabaseIdxDst)
        {
            try
            {
                if (aFsDatabaseIdxSrc != null)
                {
                    if (aFsDatabaseIdxSrc != _fsDatabaseIdxActive)
                    {
                        aFsDatabaseIdxSrc.Close();
                    }
                }
                if (aFsDatabaseIdxDst != null)
                {
                    if (aFsDatabaseIdxDst != _fsDatabaseIdxActive)
                    {
                        aFsDatabaseIdxDst.Close();
                    }
                }
            }
            catch (Exception e1)
            {
                string e1Msg = e1.Message;
            }
        }

        /// <summary>
        /// Database directory from the user settings. A value of exactly three characters is
        /// returned as it is; any other value gets a trailing backslash, so D:\Data becomes
        /// D:\Data\ and the default index file name can be appended directly.
        /// </summary>
        private String DbIdxDefaultDir
        {
            get 
            {
                String dbIdxDefaultDir = SRMUserSettings.Instance.SelectedDatabaseDirectory.ToString();
                if (dbIdxDefaultDir.Length != 3)
                {
                    dbIdxDefaultDir += @"\";
                }
                return dbIdxDefaultDir;
            }
        }
        #endregion

        #region file names
        /// <summary>
        /// Name of a DemodRec audio file in the index's dataset directory. It is the dataset id,
        /// measurement type and frame data type separated by spaces, then a doublet suffix in
        /// square brackets only above 0, then the audio extension. A row with doublet 2 gives
        /// "&lt;id&gt; &lt;type&gt; &lt;frame type&gt;[2]" plus the extension. A null row or an
        /// empty index path gives an empty string.
        /// </summary>
        public String getDemodRecFileName(String aFsDatabaseIdxFilename, IDatabaseIdxRow aDatabaseIdxRow)
		{
            String doublet = "";
            if (aDatabaseIdxRow == null)
            {
                return "";
            }
			if (aDatabaseIdxRow.DoubletIndexAsInt > 0)
			{
				doublet = "[" + aDatabaseIdxRow.DoubletIndex + "]";
			}
            if (aFsDatabaseIdxFilename == null || aFsDatabaseIdxFilename == "")
            {
                return "";
            }
            string dbDemodRecDir = getDatabaseIdxSubdir(aFsDatabaseIdxFilename);

			return dbDemodRecDir + @"\" + aDatabaseIdxRow.DatasetId + " " + aDatabaseIdxRow.MeasurementType + " " + aDatabaseIdxRow.MeasurementFrameDataType + doublet + "." + Defaults.DefaultAudioFileExtension;
		}

        /// <summary>
        /// Name of a dataset file, built like the DemodRec name but with the dataset extension.
        /// Delete and renumbering rebuild it from old and new rows to rename or remove files, so
        /// the pattern has to stay the same for existing databases.
        /// </summary>
        public String getDatasetFileName(String aFsDatabaseIdxFilename, IDatabaseIdxRow aDatabaseIdxRow) {
			String doublet = "";
            if (aDatabaseIdxRow == null)
            {
                return "";
            }
			if (aDatabaseIdxRow.DoubletIndexAsInt > 0) {
				doublet = "[" + aDatabaseIdxRow.DoubletIndex + "]";
			}
            if (aFsDatabaseIdxFilename == null || aFsDatabaseIdxFilename == "")
            {
                return "";
            }
            string dbDatasetDir = getDatabaseIdxSubdir(aFsDatabaseIdxFilename);

			return dbDatasetDir + @"\" + aDatabaseIdxRow.DatasetId + " " + aDatabaseIdxRow.MeasurementType + " "
				   + aDatabaseIdxRow.MeasurementFrameDataType + doublet + "." + Defaults.DefaultDatasetExtension;
		}

        /// <summary>
        /// Builds the name from the row that corresponds to a frame.
        /// </summary>
        private String getDatasetFileName(String aFsDatabaseIdxFilename, IMeasurementFrame aMeasurementFrame) {
            DatabaseIdxRow databaseIdxRow = new DatabaseIdxRow(aMeasurementFrame);
			return getDatasetFileName(aFsDatabaseIdxFilename, databaseIdxRow);
        }

		/// <summary>
		/// Voice-comment file name: dataset id, measurement type and DefaultVoiceCommentFileName,
		/// then the same doublet suffix and the audio extension. The database type is not used, so
		/// every source type shares one naming.
		/// </summary>
		private String getVoiceCommentFileName(DatabaseType aDatasbaseTypeSrc, IDatabaseIdxRow aDatabaseIdxRowDst, String aFsDatabaseIdxFilenameDst) {
            string dbCommentDir = getDatabaseIdxSubdir(aFsDatabaseIdxFilenameDst);

            String doublet = "";
			if (aDatabaseIdxRowDst.DoubletIndexAsInt > 0) {
				doublet = "[" + aDatabaseIdxRowDst.DoubletIndex + "]";
			}
            return dbCommentDir + @"\" + aDatabaseIdxRowDst.DatasetId + " "
                                 + aDatabaseIdxRowDst.MeasurementType + " "
                                 + Defaults.DefaultVoiceCommentFileName + doublet + "." + Defaults.DefaultAudioFileExtension;
		}

		private String getVoiceCommentFileName(DatabaseType aDatasbaseTypeSrc, IMeasurementFrame aMeasurementFrameDst, String aFsDatabaseIdxFilenameDst) {
			DatabaseIdxRow databaseIdxRow = new DatabaseIdxRow(aMeasurementFrameDst);
            return getVoiceCommentFileName(aDatasbaseTypeSrc, databaseIdxRow, aFsDatabaseIdxFilenameDst);
		}
		#endregion

        #region user tmp files and directories
        /// <summary>
        /// Reads and writes the last used database path in the user settings; the setter saves the
        /// settings immediately.
        /// </summary>
        protected String LastUsedDatabase
        {
            get { return SRMUserSettings.Instance.LastUsedDatabase; }
            set 
            { 
                SRMUserSettings.Instance.LastUsedDatabase = value;
                SRMUserSettings.Instance.SaveSettings();
            }
        }

        /// <summary>
        /// Opens or creates the temporary index for a process. The caller owns the stream;
        /// CloseDatabaseIdxStream closes it because it is not the active stream.
        /// </summary>
        public FileStream getUserTmpIdxDatabaseFs(DatasetOutputProcess aDatasetOutputProcess, String aIdxFilename)
        {
            String idxFilenameUserTmp = getUserTmpIdxFilename(aDatasetOutputProcess, aIdxFilename);
            FileStream deviceMemoryFs = File.Open(idxFilenameUserTmp, FileMode.OpenOrCreate, FileAccess.ReadWrite);
            return deviceMemoryFs;
        }

        /// <summary>
        /// Temporary index path: the process's temporary folder for this index, then the index name
        /// without extension and DefaultDbExtension.
        /// </summary>
        public String getUserTmpIdxFilename(DatasetOutputProcess aDatasetOutputProcess, String aIdxFilename)
        {
            String userTmpDir = getUserTmpIdxDirName(aDatasetOutputProcess, aIdxFilename);
			String filename = userTmpDir + @"\" + Path.GetFileNameWithoutExtension(aIdxFilename) + "." + Defaults.DefaultDbExtension;
			return filename;
		}

        /// <summary>
        /// Dataset directory of a temporary index, named the way getDatabaseIdxSubdir names it. It
        /// is created if missing, so the returned folder exists.
        /// </summary>
        public string getUserTmpDirNameUnderAnIdx(DatasetOutputProcess aDatasetOutputProcess, string aIdxFilename)
        {
            string userTmpDir = getUserTmpIdxDirName(aDatasetOutputProcess, aIdxFilename);
            userTmpDir = userTmpDir + @"\" + Path.GetFileNameWithoutExtension(aIdxFilename) + Defaults.DefaultDbDir;
            if (!Directory.Exists(userTmpDir))
            {
                Directory.CreateDirectory(userTmpDir);
            }
            return userTmpDir;
        }

        /// <summary>
        /// Temporary folder for an index. Zip import and export use DefaultZipExportDir and every
        /// other process DefaultDbDir, under the local application data folder and two fixed
        /// folders. The path ends with the index name without extension. Both the type folder and
        /// the index folder are created if missing.
        /// </summary>
        public String getUserTmpIdxDirName(DatasetOutputProcess aDatasetOutputProcess, String aIdxFilename)
        {
           String dbDir = null;

            switch (aDatasetOutputProcess)
            {
                case DatasetOutputProcess.ZipExportDb:
                case DatasetOutputProcess.ZipImportDb:
                    dbDir = Defaults.DefaultZipExportDir;
                    break;
                default:
                   dbDir = Defaults.DefaultDbDir;
                   break;
            }
            
            String userTmpDir = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

            String appDir = "";

            appDir = "SRM-3006";
            appDir += "_Tools";
            
            userTmpDir = userTmpDir + @"\Jalvanor" + @"\" + appDir + @"\" + dbDir;
            
            if (!Directory.Exists(userTmpDir))
            {
                Directory.CreateDirectory(userTmpDir);
            }
            String userTmpIdxDir = userTmpDir + @"\" + Path.GetFileNameWithoutExtension(aIdxFilename);
            if (!Directory.Exists(userTmpIdxDir))
            {
                Directory.CreateDirectory(userTmpIdxDir);
            }
            return userTmpIdxDir;
        }

        #endregion

        #region helper classes
        /// <summary>
        /// Carries one overwrite flag into the media output methods.
        /// </summary>
        private class OverwriteDesired {
			private bool _overwriteDesired;

			internal OverwriteDesired(bool aOverwriteDesired) {
				_overwriteDesired = aOverwriteDesired;
			}

			internal bool IsOverwriteDesired {
				get { return _overwriteDesired; }
			}
		}

        /// <summary>
        /// Carries the doublet choice into the save methods. saveMeasurementSetPersistently
        /// replaces it with true for a source that is already a doublet and passes it on to each
        /// member dataset, so all of a set's datasets share the set's doublet decision.
        /// </summary>
        private class DoubletDesired
        {
            private bool _doubletDesired;

            internal DoubletDesired(bool aDoubletDesired)
            {
                _doubletDesired = aDoubletDesired;
            }

            internal bool IsDoubletDesired
            {
                get { return _doubletDesired; }
            }
        }
        #endregion
    }
}
