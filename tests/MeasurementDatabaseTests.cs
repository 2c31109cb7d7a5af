/*
 * Builds one spectrum measurement set in memory: a set frame with id 1.0 declaring one sub, and a
 * sub frame 1.1 listed after it in a meter index. The PersistencyManager raises
 * PersistencyManagerRequest when it needs meter data. The constructor's handler answers by
 * supplying that index or by storing the sub measurement in the DeviceMemory. Tests round-trip the
 * set through a saved database, CSV, zip and copy-paste, checking it with AssertSameMeasurement.
 * Each test gets its own temp folder, which Dispose deletes after restoring the last-used-database
 * setting. The last tests exercise Database_DeviceMemory classes directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAdornments;
using Jalvanor.SRM3006.ObjectModel.Services.Backup;
using Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase;
using Jalvanor.SRM3006.ObjectModel.Services.ModelCopyPasteDragDrop;
using Jalvanor.SRM3006.ObjectModel.Services.ModelImport;
using Jalvanor.SRM3006.ObjectModel.Services.Restore;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// The measurement database's jobs through the object model's public calls, on a spectrum
    /// measurement set (one sub measurement with GPS) built with the model's classes as the
    /// meter's memory: save to a new database and reopen, CSV export and import, zip backup and
    /// restore, copy and paste between databases.
    /// </summary>
    public class MeasurementDatabaseTests : IDisposable
    {
        /// <summary>
        /// One timestamp is shared by every device info, part info and header, so all dates in the
        /// set agree.
        /// </summary>
        private static readonly DateTime Stored = new DateTime(2026, 5, 4, 10, 30, 0);
        /// <summary>
        /// xUnit creates a new instance for each test, so each test writes into its own folder.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "srmdb" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The setting is read before any test runs, so Dispose can restore it and save it again.
        /// </summary>
        private readonly string _lastUsed = SRMUserSettings.Instance.LastUsedDatabase;
        private readonly PersistencyManager _manager = new PersistencyManager();
        private readonly DeviceMemory _meter = new DeviceMemory(new DevicePartInfo("SRM-3006", "X-0001", Stored), 0, 1);
        /// <summary>
        /// Lists the set row, then the sub row. The manager reads this index when it asks for the
        /// meter's index.
        /// </summary>
        private readonly IDatabaseIdx _meterIdx = new DatabaseIdx(new VersionId(1, 1, 0));
        /// <summary>
        /// The set frame has subindex 0 and declares one sub; the sub frame has subindex 1 and
        /// declares none. This gives the ids "1.0" and "1.1" that Open expects.
        /// </summary>
        private readonly IMeasurementFrame _setFrame = Frame(0, 1);
        private readonly IMeasurementFrame _subFrame = Frame(1, 0);
        private readonly SubMeasurementSpectrum _sub;

        public MeasurementDatabaseTests()
        {
            Directory.CreateDirectory(_folder);
            // "Probe" is the antenna name that AssertSameMeasurement checks after each round trip.
            ISetupCommon common = new SetupCommon(new DevicePartInfo("Probe", "A-1", Stored), AxisDirection.RSS, new DevicePartInfo("Cable", "C-1", Stored), -10f, SRMUnit.dBm, "", "",
                WorldUnit.A, 0f, new YData(0f, 100f));
            // AssertSameMeasurement reads the delta frequency of 1e6 from these collection
            // parameters.
            TraceCollectionSpectrum traces = new TraceCollectionSpectrum(new TraceCollectionParamsSpectrum(1e6, 1, 100, 3, 250));
            TraceSpectrum trace = new TraceSpectrum(new TraceParamsSpectrum(TraceTypes.Act, false));
            // -50.5, -42.25 and -61 are exact binary fractions, so the exact float comparison
            // after a trip through comma-decimal text can hold.
            trace.AddRange(new[] { -50.5f, -42.25f, -61f }.Select(v => (ITraceValue)new TraceValueSpectrum(v)));
            traces.Add(trace);
            // The latitude 48.1375 is compared to six decimals and the 1e9 setup value as Fmin
            // after each round trip.
            _sub = new SubMeasurementSpectrum(_subFrame, new DatasetInfo(true, new Gps(520, GPSFixData._3D, GPSFlag.Actual, 48.1375, 11.575, GPSQuality.GPS, 7)),
                new SetupSpectrum(common, new AveragingMethod(AvgMethod.Number, 4, 0), 3e9, 1e9, 1e6, 1e6, VbwMode.Off), traces, false);
            _meterIdx.add(new DatabaseIdxRow(_setFrame));
            _meterIdx.add(new DatabaseIdxRow(_subFrame));
            // A caller's answers to the persistency manager's requests about the meter's memory.
            _manager.PersistencyManagerRequest += (row, request) =>
            {
                // Requests are told apart by their name string; any other request is ignored.
                if (request == "RequestForDeviceMemoryIdx")
                {
                    _manager.DatabaseIdxSrc = _meterIdx;
                }
                else if (request == "RequestForSubMeasurementRead")
                {
                    // A read request is answered by placing the sub measurement in the meter
                    // memory, keyed by its own dataset header.
                    _meter.SubMeasurements[_sub.DatasetHeader] = _sub;
                }
            };
        }

        public void Dispose()
        {
            // The device memory is cleaned first, then the setting is restored and saved. The
            // folder and every database written in it are deleted recursively.
            _manager.cleanupDeviceMemory();
            SRMUserSettings.Instance.LastUsedDatabase = _lastUsed;
            SRMUserSettings.Instance.SaveSettings();
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The header id is (1, subIndex), and subindices sets how many subs a set frame declares.
        /// For example, Frame(0, 2) declares a set of two. Every frame carries the comment "Roof",
        /// which Open and the CSV import check.
        /// </summary>
        private static IMeasurementFrame Frame(int subIndex, int subindices)
        {
            IDatasetHeader header = new DatasetHeader(new DatasetId(1, subIndex), new DeviceInfo("SRM-3006", "X-0001", Stored, "1.2"),
                MeasurementType.Spectrum, subindices, Stored, StoringMode.Man, false);
            return new MeasurementFrame(MeasurementFrameDataType.Data, new MeasurementFrameInfo(header, 0, true), true, new Comments("Roof", null));
        }

        /// <summary>Saves the meter's measurement set to a new database, as the database area does.</summary>
        private string SaveToNewDatabase(string name)
        {
            // Each database goes into the test's own folder, named after the given name.
            string database = Path.Combine(_folder, name + ".srmdb");
            _manager.cleanupDeviceMemory();
            // The new database file is created before anything is written to it.
            _manager.createNewDatabaseIdx(database);
            IMeasurementSet read = new MeasurementSet(MeasurementFrameDataType.Data, new DatasetHeaderLong());
            IDatasetComplete current = new DatasetComplete(null, new DatasetAdorned(_meter, null, null), null);
            // The sub is loaded from the meter memory into read first. That way the set handed to
            // the Save step is the one loadDataset filled.
            _manager.loadDataset(DatasetOutputProcess.ReadFromDeviceOrDeviceMemory, new DatabaseIdxRow(_subFrame), read, ref current, null);
            Output(DatasetOutputProcess.Save, new DatabaseIdxRow(_setFrame), read, _meter);
            return database;
        }

        /// <summary>
        /// The process is bracketed by outputStart and outputFinish. The output call must answer
        /// DialogResult.Yes for the set row, whose long header keys the set.
        /// </summary>
        private void Output(DatasetOutputProcess process, IDatabaseIdxRow setRow, IMeasurementSet set, IDatabaseBase source)
        {
            IDatasetComplete current = new DatasetComplete(null, new DatasetAdorned(source, null, null), null);
            _manager.outputStart(process);
            Assert.Equal(System.Windows.Forms.DialogResult.Yes, _manager.output(process, setRow,
                new Dictionary<IDatasetHeaderLong, IMeasurementSet> { { setRow.DatasetHeaderLong, set } }, source, ref current, null));
            _manager.outputFinish(process);
        }

        /// <summary>Opens a database file and reads the sub measurement of its first set.</summary>
        private ISubMeasurementSpectrum Open(string database)
        {
            IDatabaseIdx idx = _manager.loadDatabaseIdx(database);
            // The ids come back in the order they were written: the set, then its sub.
            Assert.Equal(new[] { "1.0", "1.1" }, idx.DatabaseIdxList.Select(r => r.DatasetId));
            // The source file name is set before loadDataset so that the FromFile load reads from
            // this database.
            _manager.DatabaseIdxSrcFileName = database;
            IDatasetComplete loaded = new DatasetComplete(null, new DatasetAdorned(new DatabaseBase(DatabaseType.FromFile), null, null), null);
            // Row 1 is the sub measurement; row 0 is its set.
            _manager.loadDataset(DatasetOutputProcess.LoadingFromFile, idx.DatabaseIdxList[1],
                new MeasurementSet(MeasurementFrameDataType.Data, new DatasetHeaderLong()), ref loaded, null);
            Assert.Equal("Roof", loaded.MeasurementFrame.Comment);
            return (ISubMeasurementSpectrum)loaded.Dataset;
        }

        private void AssertSameMeasurement(ISubMeasurementSpectrum measurement)
        {
            // Only the first trace is compared. GPS latitude is compared to six decimal places;
            // the other values must match exactly.
            Assert.Equal(new[] { -50.5f, -42.25f, -61f }, measurement.TraceCollectionSpectrum[0].Select(v => v.TraceValue));
            Assert.Equal(1e9, measurement.SetupSpectrum.Fmin);
            Assert.Equal(1e6, measurement.TraceCollectionSpectrum.TraceCollectionParamsSpectrum.DeltaFrequency);
            Assert.Equal(48.1375, measurement.DatasetInfo.Gps.GpsLatitude, 6);
            Assert.Equal("Probe", measurement.SetupCommon.AntennaInfo.Name);
        }

        [Fact]
        public void AMeasurementSetSavedToANewDatabaseComesBackOnReopening()
        {
            AssertSameMeasurement(Open(SaveToNewDatabase("saved")));
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ACsvExportReadBackByTheImportGivesTheSameMeasurement(bool oneFile)
        {
            // With one file the target is a file path. Otherwise the folder is the target, and the
            // exporter writes its files inside it.
            string target = oneFile ? Path.Combine(_folder, "export.csv") : _folder;
            CsvDbExporter exporter = new CsvDbExporter(ColumnSeperator.Semicolon, DecimalSeperator.Comma, GPSAltitude.Meter, GPSFormat.DegDec,
                SRMDateFormat.YearMonthDay, TimeFormat.TwentyFourHours, oneFile);
            // The set header is written before the sub measurement it describes.
            Assert.True(exporter.CreateHeader(_setFrame, true, target, null));
            Assert.True(exporter.ExportMeasurements(_sub, new TraceCollectionAccessSpectrum(_sub.TraceCollectionSpectrum), target, _subFrame, _setFrame));

            ModelImporter importer = new ModelImporter();
            IDictionary<IDatabaseIdxRow, string> sets = oneFile ? importer.GetItemsListFromSingleFile(target) : importer.GetItemsListFromFolder(target);
            IDatabaseIdxRow setRow = Assert.Single(sets.Keys);
            // The importer reports the sub count as the text "1", taken from the set frame's
            // declared subindices.
            Assert.Equal("1", setRow.NumberOfSubindices);
            // A single file is split into per-sub parts by its tags. A folder maps each set to its
            // data files. Either way, this set has exactly one part.
            string[] parts = oneFile ? importer.GetDataFileTags()[setRow] : importer.GetDataFilesToImport(sets)[setRow];
            IDataset imported;
            IDatabaseIdxRow subRow = importer.Parse(Assert.Single(parts), out imported);
            Assert.Equal("1.1", subRow.DatasetId);
            Assert.Equal("Roof", subRow.Comment);
            AssertSameMeasurement((ISubMeasurementSpectrum)imported);
            if (oneFile)
            {
                // Once every CRLF pair is removed, no bare LF may remain, so each line break in
                // the single file is CRLF.
                Assert.DoesNotContain(File.ReadAllText(target).Replace("\r\n", ""), "\n");
            }
        }

        [Theory]
        [InlineData("", "\n")]
        [InlineData("\uFEFF", "\r\n")]
        public void ACsvExportSavedByAnEditorIsReadBackByTheImport(string byteOrderMark, string lineEnd)
        {
            string target = Path.Combine(_folder, "export.csv");
            CsvDbExporter exporter = new CsvDbExporter(ColumnSeperator.Semicolon, DecimalSeperator.Comma, GPSAltitude.Meter, GPSFormat.DegDec,
                SRMDateFormat.YearMonthDay, TimeFormat.TwentyFourHours, true);
            // The set declares two subs. The same sub data is then exported under frames 1.1 and
            // 1.2.
            IMeasurementFrame setFrame = Frame(0, 2);
            Assert.True(exporter.CreateHeader(setFrame, true, target, null));
            foreach (IMeasurementFrame subFrame in new[] { _subFrame, Frame(2, 0) })
            {
                Assert.True(exporter.ExportMeasurements(_sub, new TraceCollectionAccessSpectrum(_sub.TraceCollectionSpectrum), target, subFrame, setFrame));
            }
            // As an editor that writes LF line ends or a UTF-8 byte order mark saves it.
            File.WriteAllText(target, byteOrderMark + File.ReadAllText(target).Replace("\r\n", lineEnd));

            ModelImporter importer = new ModelImporter();
            IDatabaseIdxRow setRow = Assert.Single(importer.GetItemsListFromSingleFile(target).Keys);
            IDataset imported;
            // Part 1 is the second sub, so its id must be "1.2".
            Assert.Equal("1.2", importer.Parse(importer.GetDataFileTags()[setRow][1], out imported).DatasetId);
            AssertSameMeasurement((ISubMeasurementSpectrum)imported);
        }

        [Fact]
        public void AScopeCsvWithATriggerDelayOutOfRangeIsImportedWithTheDefaultDelay()
        {
            // The scope uses the same header as the spectrum's sub, with id 1.1 and no subs, and
            // the same frame serves as set and sub.
            IDatasetHeader header = new DatasetHeader(new DatasetId(1, 1), new DeviceInfo("SRM-3006", "X-0001", Stored, "1.2"),
                MeasurementType.Scope, 0, Stored, StoringMode.Man, false);
            IMeasurementFrame frame = new MeasurementFrame(MeasurementFrameDataType.Data, new MeasurementFrameInfo(header, 0, true), true, new Comments("Roof", null));
            TraceCollectionScope traces = new TraceCollectionScope(new TraceCollectionParamsScope(3, TriggerState.TRIGGERED), new List<bool> { true, true, true });
            TraceScope trace = new TraceScope(new TraceParamsScope(TraceTypes.Act, false));
            trace.AddRange(new[] { -50f, -40f, -60f }.Select(v => (ITraceValue)new TraceValueScope(v)));
            traces.Add(trace);
            // The scope setup reuses the spectrum sub's GPS info and spectrum setup.
            SubMeasurementScope scope = new SubMeasurementScope(frame, _sub.DatasetInfo, new SetupScope(_sub.SetupSpectrum, 1e9, 1e6, 1e6, VbwMode.Off,
                new TriggerData(TriggerMode.SINGLE, -20f, 10f, TriggerEdge.POSITIV, Stored, 0.2, 0.1)), traces, false);
            CsvDbExporter exporter = new CsvDbExporter(ColumnSeperator.Semicolon, DecimalSeperator.Comma, GPSAltitude.Meter, GPSFormat.DegDec,
                SRMDateFormat.YearMonthDay, TimeFormat.TwentyFourHours, false);
            // Exporting one measurement to the otherwise empty folder leaves exactly one CSV,
            // which Single relies on.
            Assert.True(exporter.ExportMeasurements(scope, new TraceCollectionAccessScope(traces), _folder, frame, frame));
            // A hand-edited delay beyond the meter's 200 %.
            string file = Directory.GetFiles(_folder, "*.csv").Single();
            // Replace changes nothing if the exact text is missing, and the delay of 10 would then
            // be read back.
            File.WriteAllText(file, File.ReadAllText(file).Replace("TriggerDelay [%];10", "TriggerDelay [%];250"));

            IDataset imported;
            new ModelImporter().Parse(file, out imported);
            // After import, the out-of-range delay is read back as 0.
            Assert.Equal(0f, ((ISubMeasurementScope)imported).SetupScope.TriggerData.TriggerDelay);
        }

        [Fact]
        public void ADatabaseBackedUpToAZipIsRestoredWithItsMeasurements()
        {
            string database = SaveToNewDatabase("backedup");
            string zip = Path.Combine(_folder, "backup.zip");
            // The zip calls pass no handle, so the open zip is held inside ZipExportDb between
            // openZipExportDb and closeZipFile. Every entry must be added in between.
            Assert.True(ZipExportDb.openZipExportDb(zip, database, _manager.FsDatabaseIdxActive));
            string data = _manager.getDatabaseIdxSubdir(database);
            foreach (string file in Directory.GetFiles(data))
            {
                // Each file of the database's data subdirectory is stored under that
                // subdirectory's name.
                ZipExportDb.addEntryToZip(file, Path.GetFileName(data), null);
            }
            ZipExportDb.closeZipFile();

            // CreateDirectory returns the new folder, and its full path is the restore target. The
            // restored database path is returned.
            string restored = ZipImportDb.StartZipImportDb(zip, Directory.CreateDirectory(Path.Combine(_folder, "restored")).FullName);
            Assert.Equal("backedup.srmdb", Path.GetFileName(restored));
            AssertSameMeasurement(Open(restored));
        }

        [Fact]
        public void AMeasurementCopiedFromOneDatabaseIsPastedIntoAnother()
        {
            string source = SaveToNewDatabase("source");
            CopyPasteHandler handler = new CopyPasteHandler();
            bool available = false;
            // The callback records whether a copy descriptor became available.
            handler.OnDatabaseCopyDescriptorSet = a => available = a;
            handler.Copy(DatabaseType.FromFile, source, _manager.loadDatabaseIdx(source), null);
            Assert.True(available);

            string target = Path.Combine(_folder, "target.srmdb");
            _manager.createNewDatabaseIdx(target);
            // The paste reads from the copied database, so the manager's source file is set to the
            // descriptor's source description before Output.
            _manager.DatabaseIdxSrcFileName = handler.CopyDescriptor.SourceDescription;
            // Row 0 of the copied index is the set row, and the whole set is pasted into the new
            // target.
            Output(DatasetOutputProcess.Paste, handler.CopyDescriptor.DatabaseIdx.DatabaseIdxList[0],
                new MeasurementSet(MeasurementFrameDataType.Data, new DatasetHeaderLong()), new DatabaseBase(handler.SourceType));
            AssertSameMeasurement(Open(target));
        }

        [Fact]
        public void AnLteTraceFromTheMeterThatCannotBeReadLeavesAPlaceholderCell()
        {
            // A meter LTE sub measurement with index (1, 1), built without any file.
            var lte = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.SubMeasurementLteTzm(
                new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.IndexInfoTzm(1, 1), "X-0001");
            // A trace with a value but without its analog value.
            var trace = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.TraceLteTzm(
                Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TraceType.Act, false);
            trace.AddValues(new[] { new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Lte.TraceLteValueTzm(-70f) });
            lte.TraceCollection.AddTrace(trace);

            TraceCollectionLte traces = new TraceCollectionLte(lte.TraceCollection, lte);
            // For the trace without its analog value, the cell id list holds a single 0.
            Assert.Equal(new short[] { 0 }, traces.CellId);
        }

        [Fact]
        public void AMeterDatabaseSavedAsANewFileHoldsItsLastSubMeasurement()
        {
            var measurement = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.MeasurementNewTzm(
                new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.IndexInfoTzm(1, 1), "X-0001",
                Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.MeasurementTypeTzm.Spectrum);
            // The measurement declares one sub before the sub is added.
            measurement.NumberSubindices = 1;
            measurement.AddSubmeasurement(new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.SubMeasurementSpectrumTzm(
                new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.IndexInfoTzm(1, 1), "X-0001"));
            var database = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Database();
            database.AddMeasurement(measurement);
            string file = Path.Combine(_folder, "meter.srmdb");
            // For the file meter.srmdb, the data goes into a folder named Meas_meter beside it.
            // There, m1 holds measurement 1.
            Assert.True(database.CreateNewDataBaseFile(file));

            // The sub measurement's data file sits next to the sub overview that lists it.
            Assert.True(File.Exists(Path.Combine(_folder, "Meas_meter", "m1", "Subs.srmmov")));
            Assert.True(File.Exists(Path.Combine(_folder, "Meas_meter", "m1", "s1.srmmov")));
        }

        [Fact]
        public void TraceCollectionsWhoseTraceValuesDifferAreNotEqual()
        {
            // The two collections differ only in their single trace value, -40 against -55.
            Assert.False(LevelTraces(-40f).Equals(LevelTraces(-55f)));
        }

        [Fact]
        public void AClonedLevelRecorderSubMeasurementKeepsItsNoiseCap()
        {
            var sub = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.SubMeasurementLevelRecorderAlritra(
                new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.IndexInfoTzm(1, 1), "X-0001");
            sub.SetYData(-10f, 100f);
            sub.SetNoiseCap(10, true);
            var clone = (Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.SubMeasurementLevelRecorderAlritra)sub.Clone();
            // Boxing both values into arrays lets one Equal compare the noise cap factor and the
            // flag together.
            Assert.Equal(new object[] { 10, true }, new object[] { clone.NoiseCapFactor, clone.NoiseCap });
        }

        [Fact]
        public void TheTracesOfAClonedSubMeasurementBelongToTheClone()
        {
            var sub = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.SubMeasurementLevelRecorderAlritra(
                new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.IndexInfoTzm(1, 1), "X-0001");
            sub.SetYData(-10f, 100f);
            var clone = (Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.SubMeasurementLevelRecorderAlritra)sub.Clone();
            // The clone's trace collection must point back to the clone, not to the original sub
            // measurement.
            Assert.Same(clone, clone.TraceCollection.Parent);
        }

        [Fact]
        public void ClearingTheTracesOfASpectrogramSubMeasurementEmptiesItsSpectrogramCollections()
        {
            var sub = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.SubMeasurementScopeSgramTzm(
                new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer.IndexInfoTzm(1, 1), "X-0001");
            var spectrogram = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.TraceCollectionScopeSgramTzm();
            spectrogram.AddTrace(new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Scope.TraceScopeSgramTzm(
                Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TraceType.Act));
            sub.TraceCollections.Add(spectrogram);
            sub.ClearTraces();
            // The check is on the same collection object that was added. ClearTraces must
            // therefore empty it in place, not just replace it in TraceCollections.
            Assert.Equal(0, spectrogram.Traces.Count);
        }

        /// <summary>A level recorder trace collection with one actual trace holding one value.</summary>
        private static Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.TraceCollectionLevelRecorderTzm LevelTraces(float value)
        {
            var trace = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.TraceLevelRecorderAlritra(
                Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces.TraceType.Act, false);
            // The value is stored with NoiseFlagsTzm.Unchecked, so two collections from this
            // helper differ only in the value passed in.
            trace.AddValues(new[] { new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.TraceLevelRecorderValueTzm(
                value, Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.NoiseFlagsTzm.Unchecked) });
            var traces = new Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.LevelRecorder.TraceCollectionLevelRecorderTzm();
            traces.AddTrace(trace);
            return traces;
        }
    }
}
