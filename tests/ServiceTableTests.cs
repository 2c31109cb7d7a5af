using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.CombinedSIUnitConverter.Interfaces;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// Service tables: entries as the add-range dialog makes them, bands that may not overlap, and
    /// the RBW held to a quarter of the band.
    /// </summary>
    public class ServiceTableTests
    {
        private static readonly ICombinedSIUnit MegaHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.MegaHertz);
        private static readonly ICombinedSIUnit KiloHertz = UnitFlyweightFactory.Instance.GetCombinedSIUnit(CombinedSIUnitKeys.KiloHertz);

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
            Assert.Equal("200 kHz", entry.ServiceRBW + " " + entry.UnitRBW);

            Assert.True(services.TryChangeServiceRBW(entry, 100, KiloHertz, RbwSetMode.Individual));
            Assert.True(services.TryChangeFrequencyRange(entry, 900, MegaHertz, 900.2, MegaHertz));
            Assert.Equal("50 kHz", entry.ServiceRBW + " " + entry.UnitRBW);

            IServiceTableEntry next = services.AddNew();
            Assert.True(next.ServiceFrequencyLow > 900.2);
        }
    }
}
