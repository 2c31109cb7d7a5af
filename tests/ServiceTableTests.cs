/*
 * Exercises a service table's entry collection, each test on a table taken from a fresh Library.
 * TryAdd refuses overlapping bands, RBW and range changes keep the RBW within its limit, and GSM
 * 900 channels read from the shipped compressed channel table file are added one after another.
 */
using System.Globalization;
using System.Linq;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.ObjectModel.CompressedChannels.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency.CompressedChannels;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// Service tables: entries as the add-range dialog makes them, bands that may not overlap, and
    /// the RBW held to a quarter of the band, and a channel range from the shipped band tables.
    /// </summary>
    public class ServiceTableTests
    {
        private static readonly ICombinedSIUnit MegaHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
        private static readonly ICombinedSIUnit KiloHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);

        /// <summary>
        /// Against a band of 900–901 MHz, a band overlapping its top, its bottom or both is
        /// refused. 901–902 only touches it at 901 MHz and is accepted, so a shared edge does not
        /// count as overlap.
        /// </summary>
        [Theory]
        [InlineData(900.5, 902, false)]
        [InlineData(899, 900.5, false)]
        [InlineData(899, 902, false)]
        [InlineData(901, 902, true)]
        public void ABandIsAddedOnlyWhereNoOtherIs(double low, double high, bool added)
        {
            IServiceTableEntryCollection services = new Library().ServiceTables.AddNew().Services;
            Assert.True(services.TryAdd(new ServiceTableEntry(900, MegaHertz, 901, MegaHertz, 100, KiloHertz, "GSM 1")));

            Assert.Equal(added, services.TryAdd(new ServiceTableEntry(low, MegaHertz, high, MegaHertz, 100, KiloHertz, "GSM 2")));
        }

        [Fact]
        public void TheRbwIsKeptToAQuarterOfTheBand()
        {
            IServiceTableEntryCollection services = new Library().ServiceTables.AddNew().Services;
            IServiceTableEntry entry = new ServiceTableEntry(900, MegaHertz, 901, MegaHertz, 1, MegaHertz, "GSM 1");
            Assert.True(services.TryAdd(entry));
            // A quarter of the 1 MHz band is 250 kHz, yet 200 kHz is expected, so the requested 1
            // MHz is lowered to a value at or below the quarter.
            Assert.Equal("200 kHz", entry.ServiceRBW + " " + entry.UnitRBW);

            Assert.True(services.TryChangeServiceRBW(entry, 100, KiloHertz, RbwSetMode.Individual));
            // The range is narrowed after the RBW is set, so the narrowing itself must lower the
            // RBW: a quarter of the 200 kHz band is 50 kHz, which is under the 100 kHz just set.
            Assert.True(services.TryChangeFrequencyRange(entry, 900, MegaHertz, 900.2, MegaHertz));
            Assert.Equal("50 kHz", entry.ServiceRBW + " " + entry.UnitRBW);

            // AddNew places its entry above the band that ends at 900.2 MHz.
            IServiceTableEntry next = services.AddNew();
            Assert.True(next.ServiceFrequencyLow > 900.2);
        }

        [Fact]
        public void AChannelRangeOfAShippedBandLandsWithTheBandsFrequencies()
        {
            ICompressedChannelTables tables = new CompressedChannelTableReader().ReadChannelTables(Globals.GetCompressedChannelTablePathAndFilename());
            IServiceTableEntryCollection services = new Library().ServiceTables.AddNew().Services;

            // As the add-range dialog adds them: channels 975 to 977 (GSM 900's second sub-band),
            // each with the largest RBW its width allows.
            for (float channel = 975; channel <= 977; channel++)
            {
                ICompressedChannelInformation channelInformation = tables.GetChannelInformationForChannel("GSM 900", channel);
                // Each channel here is 0.2 MHz wide, which is 200000 Hz. The largest RBW for that
                // width is rounded down to the nearest entry in the available RBW list.
                double widthInHertz = SrmUnitConverter.Convert(channelInformation.StopFrequencaInMHz - channelInformation.StartFrequencyInMHz, MegaHertz,
                    UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.Hertz));
                AvailableRbwValueEntry rbw = AvailableRbwValueList.GetNearestEntryFromBottom(ServiceTableEntryCollection.GetMaxRbwInHertzForFrequencyRange(widthInHertz));
                // Neighbouring channels share an edge (925.3 and 925.5 MHz), which TryAdd accepts,
                // as the first test shows.
                Assert.True(services.TryAdd(new ServiceTableEntry(channelInformation.StartFrequencyInMHz, MegaHertz,
                    channelInformation.StopFrequencaInMHz, MegaHertz, rbw.RbwValue, rbw.RbwUnit, channelInformation.ChannelName, RbwSetMode.Individual)));
            }

            // Invariant culture and the 0.0 format give a dot and one decimal, whatever the
            // machine's locale.
            Assert.Equal(
                new[] { "Ch.975 GSM 900 925.1-925.3", "Ch.976 GSM 900 925.3-925.5", "Ch.977 GSM 900 925.5-925.7" },
                Enumerable.Range(0, services.Count).Select(index => string.Format(CultureInfo.InvariantCulture, "{0} {1:0.0}-{2:0.0}",
                    services[index].ServiceName, services[index].ServiceFrequencyLow, services[index].ServiceFrequencyHigh)));
        }
    }
}
