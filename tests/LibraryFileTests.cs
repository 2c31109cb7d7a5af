using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// New, save and open of a library (.nralib) and a configuration (.nracfg), through the writers
    /// and readers that ProjectManager uses, with the dirty flag.
    /// </summary>
    public class LibraryFileTests : IDisposable
    {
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
            LibraryBase file = configuration ? (LibraryBase)new Configuration() : new Library();
            Assert.False(file.IsDirty);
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
            Assert.True(file.IsDirty);

            string name = Path.Combine(_folder, "items");
            LibraryBaseWriter writer = configuration ? (LibraryBaseWriter)new ConfigurationWriter() : new LibraryWriter();
            Assert.True(writer.Save(name, file));
            Assert.Equal(name + "." + extension, file.Filename);
            Assert.False(file.IsDirty);

            ILibraryBase opened = configuration ? (ILibraryBase)new ConfigurationReader().Open(file.Filename) : new LibraryReader().Open(file.Filename);
            Assert.False(opened.IsDirty);
            Assert.True(opened.GetAntenna(antenna.LongName).CalibrationPoints.Equals(antenna.CalibrationPoints));
            Assert.True(opened.GetCable(cable.LongName).CalibrationPoints.Equals(cable.CalibrationPoints));
            Assert.True(opened.GetExternalDevice(device.LongName).CalibrationPoints.Equals(device.CalibrationPoints));
            Assert.Equal(2, opened.GetServiceTable(table.LongName).Services.Count);

            opened.GetCable(cable.LongName).CalibrationPoints.AddNew();
            Assert.True(opened.IsDirty);
        }

        [Fact]
        public void AFileThatIsNotALibraryIsNotOpened()
        {
            string name = Path.Combine(_folder, "broken.nralib");
            File.WriteAllText(name, "<LibraryBase><Antennas>");

            Assert.Null(new LibraryReader().Open(name));
        }
    }
}
