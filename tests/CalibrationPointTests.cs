/*
 * Unit tests of the object model alone, with no program and no meter: each test builds a fresh
 * Library or Configuration and checks it through its own methods. The three calibration-point
 * tests run one sequence on the antenna, cable and external-device collections: two new points, a
 * duplicate frequency refused even when given in another unit, a refused clone, a free frequency
 * accepted, the highest point found and a point removed. The other tests cover renaming items that
 * setups link to, building setups from settings text, and the two-point readiness check before a
 * transfer.
 */
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategorySetup;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// Calibration points of antennas, cables and external devices: add, edit, delete, and no two
    /// points on one frequency (compared across units); renaming items that others link to.
    /// </summary>
    public class CalibrationPointTests
    {
        /// <summary>
        /// Both units come from the shared flyweight factory, so every test compares frequencies
        /// against the same unit objects.
        /// </summary>
        private static readonly ICombinedSIUnit KiloHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);
        private static readonly ICombinedSIUnit GigaHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.GigaHertz);

        [Fact]
        public void AntennaPoints()
        {
            IAntennaCalibrationPointCollection points = new Library().Antennas.AddNew().CalibrationPoints;
            IAntennaCalibrationPointEntry first = points.AddNew();
            IAntennaCalibrationPointEntry second = points.AddNew();

            // The refusal shows that the first point already sits at 10000 kHz, which is 10 MHz,
            // so the duplicate check compares converted values rather than the raw number and
            // unit.
            Assert.False(points.TryChangeFrequencyValue(second, 10000, KiloHertz));
            // A clone carries the first point's frequency, so adding it would give a second point
            // on that frequency and TryAdd returns false.
            Assert.False(points.TryAdd((IAntennaCalibrationPointEntry)first.Clone()));
            Assert.True(points.TryChangeFrequencyValue(second, 1, GigaHertz));
            // At 1 GHz the second point lies above the first point's 10 MHz, so it is the entry
            // with the maximum frequency.
            Assert.True(points.GetEntryWithMaxFrequency().Equals(second));
            points.RemoveTzm(first);
            Assert.Equal(1, points.Count);
        }

        [Fact]
        public void CablePoints()
        {
            // The same steps as the antenna test, on a cable's collection, which keeps the same
            // frequency rules.
            ICableCalibrationPointCollection points = new Library().Cables.AddNew().CalibrationPoints;
            ICableCalibrationPointEntry first = points.AddNew();
            ICableCalibrationPointEntry second = points.AddNew();

            Assert.False(points.TryChangeFrequencyValue(second, 10000, KiloHertz));
            Assert.False(points.TryAdd((ICableCalibrationPointEntry)first.Clone()));
            Assert.True(points.TryChangeFrequencyValue(second, 1, GigaHertz));
            Assert.True(points.GetEntryWithMaxFrequency().Equals(second));
            points.RemoveTzm(first);
            Assert.Equal(1, points.Count);
        }

        [Fact]
        public void ExternalDevicePoints()
        {
            // The same steps again, on an external device's collection.
            IExternalDeviceCalibrationPointCollection points = new Library().ExternalDevices.AddNew().CalibrationPoints;
            IExternalDeviceCalibrationPointEntry first = points.AddNew();
            IExternalDeviceCalibrationPointEntry second = points.AddNew();

            Assert.False(points.TryChangeFrequencyValue(second, 10000, KiloHertz));
            Assert.False(points.TryAdd((IExternalDeviceCalibrationPointEntry)first.Clone()));
            Assert.True(points.TryChangeFrequencyValue(second, 1, GigaHertz));
            Assert.True(points.GetEntryWithMaxFrequency().Equals(second));
            points.RemoveTzm(first);
            Assert.Equal(1, points.Count);
        }

        [Fact]
        public void AnItemIsRenamedUnlessASetupLinksItOrTheNameIsTaken()
        {
            Library library = new Library();
            IAntenna linked = library.Antennas.AddNew();
            IAntenna free = library.Antennas.AddNew();
            // The settings text names the linked antenna in AntLName, and that reference is what
            // ties the setup to the antenna.
            library.Setups.Add(SetupFactory.GetSetup("[Info]\r\nLName=Setup 1\r\n[Common]\r\nMeasMode=SAFETY\r\nAntLName=" + linked.LongName + "\r\n"));

            // A setup refers to this antenna by its long name, so renaming it is refused.
            Assert.False(library.TryRenameItem(linked, "Probe A"));
            // A name that another antenna already has is refused, even for an antenna that no
            // setup refers to.
            Assert.False(library.TryRenameItem(free, linked.LongName));
            Assert.True(library.TryRenameItem(free, "Probe B"));
            Assert.Same(free, library.GetAntenna("Probe B"));
        }

        [Theory]
        [InlineData("DIRECTIONAL")]
        [InlineData("IQ_ANALYZER")]
        public void ASetupIsMadeFromSettingsTextOfTheDirectionalAndIqAnalyzerModes(string mode)
        {
            // The settings text holds only the Info and Common sections with the measurement mode,
            // which is enough for GetSetup to return a setup for either mode.
            Assert.NotNull(SetupFactory.GetSetup("[Info]\r\nLName=Setup 1\r\n[Common]\r\nMeasMode=" + mode + "\r\n"));
        }

        /// <summary>
        /// The readiness check before a transfer: every table needs at least two points.
        /// </summary>
        [Fact]
        public void AConfigurationIsReadyForTransferOnlyWithTwoPointsInEveryTable()
        {
            Configuration configuration = new Configuration();
            // The antenna table gets one point and the cable table gets two, so only the antenna
            // table is short.
            configuration.Antennas.AddNew().CalibrationPoints.AddNew();
            ICable cable = configuration.Cables.AddNew();
            cable.CalibrationPoints.AddNew();
            cable.CalibrationPoints.AddNew();
            List<IMinCheckDto> failed;

            // The out list holds one entry per table below the minimum, and here that is only the
            // antenna.
            Assert.False(configuration.CheckMinTableEntriesForTransfer(out failed));
            Assert.Equal(1, failed.Count);

            // The antenna's second point brings every table present up to two points, so the check
            // passes.
            configuration.Antennas[0].CalibrationPoints.AddNew();
            Assert.True(configuration.CheckMinTableEntriesForTransfer(out failed));
        }
    }
}
