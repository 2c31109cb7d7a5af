/*
 * Writes and reads library and configuration files in a temporary folder that the constructor
 * creates for each test and Dispose deletes. Items built in memory go out through LibraryWriter or
 * ConfigurationWriter and come back through the matching reader, with IsDirty checked at each
 * step. The last test runs the same save and load through a ProjectManager subclass and afterwards
 * restores LastUsedLibrary.
 */
using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Persistency;
using Jalvanor.SRM3006.ObjectModel.PM;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// New, save and open of a library (.nralib) and a configuration (.nracfg), through the writers
    /// and readers that ProjectManager uses, with the dirty flag.
    /// </summary>
    public class LibraryFileTests : IDisposable
    {
        /// <summary>
        /// A new GUID for each test instance keeps repeated or parallel runs from sharing files.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "srmtests" + Guid.NewGuid().ToString("N"));

        public LibraryFileTests()
        {
            Directory.CreateDirectory(_folder);
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        [Theory]
        [InlineData(false, "nralib")]
        [InlineData(true, "nracfg")]
        public void ItemsSurviveSaveAndOpenAndTheDirtyFlagFollows(bool configuration, string extension)
        {
            // Configuration and Library share LibraryBase, so one test body covers both file
            // kinds. A new file starts clean.
            LibraryBase file = configuration ? (LibraryBase)new Configuration() : new Library();
            Assert.False(file.IsDirty);
            // Each category gets one item with two entries, and the reopened file is compared
            // against these items.
            IAntenna antenna = file.Antennas.AddNew();
            antenna.CalibrationPoints.AddNew();
            antenna.CalibrationPoints.AddNew();
            ICable cable = file.Cables.AddNew();
            cable.CalibrationPoints.AddNew();
            cable.CalibrationPoints.AddNew();
            IExternalDevice device = file.ExternalDevices.AddNew();
            device.CalibrationPoints.AddNew();
            device.CalibrationPoints.AddNew();
            IServiceTable table = file.ServiceTables.AddNew();
            table.Services.AddNew();
            table.Services.AddNew();
            // The list presenters mark a new item valid; items not valid are not written.
            antenna.IsDataValid = cable.IsDataValid = device.IsDataValid = table.IsDataValid = true;
            // Adding items marks the file dirty.
            Assert.True(file.IsDirty);

            string name = Path.Combine(_folder, "items");
            LibraryBaseWriter writer = configuration ? (LibraryBaseWriter)new ConfigurationWriter() : new LibraryWriter();
            Assert.True(writer.Save(name, file));
            // The writer appends the extension for its kind, so items becomes items.nralib or
            // items.nracfg, and Filename holds that full name.
            Assert.Equal(name + "." + extension, file.Filename);
            // A successful save clears the dirty flag.
            Assert.False(file.IsDirty);

            ILibraryBase opened = configuration ? (ILibraryBase)new ConfigurationReader().Open(file.Filename) : new LibraryReader().Open(file.Filename);
            // A file that has just been read starts clean.
            Assert.False(opened.IsDirty);
            // Items are looked up by LongName, and their calibration point lists are compared with
            // Equals.
            Assert.True(opened.GetAntenna(antenna.LongName).CalibrationPoints.Equals(antenna.CalibrationPoints));
            Assert.True(opened.GetCable(cable.LongName).CalibrationPoints.Equals(cable.CalibrationPoints));
            Assert.True(opened.GetExternalDevice(device.LongName).CalibrationPoints.Equals(device.CalibrationPoints));
            // Services are compared only by their count, which is two.
            Assert.Equal(2, opened.GetServiceTable(table.LongName).Services.Count);

            // A change to a child list two levels below the file still marks the whole file dirty.
            opened.GetCable(cable.LongName).CalibrationPoints.AddNew();
            Assert.True(opened.IsDirty);
        }

        /// <summary>
        /// A bare file name, with no folder, is saved in the current folder.
        /// </summary>
        [Fact]
        public void ALibraryIsSavedUnderABareFileName()
        {
            // The name has no folder part, so the file is created in the process's current
            // directory.
            string name = "srmtests" + Guid.NewGuid().ToString("N");
            try
            {
                Assert.True(new LibraryWriter().Save(name, new Library()));
                // The extension is appended here as well.
                Assert.True(File.Exists(name + ".nralib"));
            }
            finally
            {
                // The file lands outside the test folder, so it is deleted here rather than by
                // Dispose.
                File.Delete(name + ".nralib");
            }
        }

        /// <summary>
        /// ProjectManager opens a library in place of the current one and keeps it as the last
        /// used; a file that is not a library leaves the current one.
        /// </summary>
        [Fact]
        public void TheProjectManagerOpensALibraryAndKeepsTheCurrentOneOnAFailure()
        {
            // Open updates the shared user setting, so its value is kept here and restored in
            // finally.
            string kept = SRMUserSettings.Instance.LastUsedLibrary;
            try
            {
                Manager manager = new Manager();
                ILibrary library = manager.Library;
                string name = Path.Combine(_folder, "first.nralib");
                // Saving first provides a valid library file to open later.
                Assert.True(manager.Save(name));
                int changes = 0;
                // The handler is subscribed before both opens, so the count of one below shows
                // that the failed open raised no change.
                manager.LibraryFileChanged += (s, e) => changes++;

                // Cut-off XML that cannot be read as a library.
                File.WriteAllText(Path.Combine(_folder, "broken.nralib"), "<LibraryBase><Antennas>");
                Assert.False(manager.Open(Path.Combine(_folder, "broken.nralib")));
                // After the failed open the manager still holds the very same library object, not
                // a replacement.
                Assert.Same(library, manager.Library);

                Assert.True(manager.Open(name));
                // A successful open replaces the library object.
                Assert.NotSame(library, manager.Library);
                Assert.Equal(1, changes);
                Assert.Equal(name, manager.Library.Filename);
                Assert.Equal(name, SRMUserSettings.Instance.LastUsedLibrary);
            }
            finally
            {
                SRMUserSettings.Instance.LastUsedLibrary = kept;
                SRMUserSettings.Instance.SaveSettings();
            }
        }

        /// <summary>
        /// The project manager's own open and save, as the program's service reaches them.
        /// </summary>
        private class Manager : ProjectManager
        {
            /// <summary>
            /// Makes LoadLibrary, and SaveLibrary below, callable as public methods so the test can
            /// call them directly.
            /// </summary>
            public bool Open(string filename)
            {
                return LoadLibrary(filename);
            }

            public bool Save(string filename)
            {
                return SaveLibrary(filename);
            }
        }
    }
}
