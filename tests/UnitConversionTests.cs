/*
 * Checks SrmUnitConverter with unit objects from UnitFlyweightFactory, accepting any result within
 * 0.01 of the expected value.
 */
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// Unit conversion: field levels through the power density (free-space impedance 120 pi), and
    /// the antenna factor between
    /// dBi and dB/m, which depends on the frequency.
    /// </summary>
    public class UnitConversionTests
    {
        /// <summary>
        /// 1 V/m gives 120 because 20·log10(10^6) = 120. 1 A/m times 376.99 gives V/m. 19.4² /
        /// 376.99 = 0.998 W/m². 10 W/m² spread over 10^4 cm² per m² is 0.001. RawValue is expected
        /// to receive the same 0.999 as W/m².
        /// </summary>
        [Theory]
        [InlineData(LevelUnitKeys.VoltPerMeter, LevelUnitKeys.DezibelVoltPerMeter, 1.0, 0.0)]
        [InlineData(LevelUnitKeys.VoltPerMeter, LevelUnitKeys.DezibelMicroWattVoltPerMeter, 1.0, 120.0)]
        [InlineData(LevelUnitKeys.AmperePerMeter, LevelUnitKeys.VoltPerMeter, 1.0, 376.99)]
        [InlineData(LevelUnitKeys.VoltPerMeter, LevelUnitKeys.UnitWattPerSquareMeter, 19.4, 0.999)]
        [InlineData(LevelUnitKeys.UnitWattPerSquareMeter, LevelUnitKeys.WattPerSquareCentimeter, 10.0, 0.001)]
        [InlineData(LevelUnitKeys.VoltPerMeter, LevelUnitKeys.RawValue, 19.4, 0.999)]
        public void FieldLevels(LevelUnitKeys from, LevelUnitKeys to, double value, double expected)
        {
            double converted = SrmUnitConverter.Convert(value, UnitFlyweightFactory.Instance.GetLevelUnit(from), UnitFlyweightFactory.Instance.GetLevelUnit(to));

            Assert.InRange(converted, expected - 0.01, expected + 0.01);
        }

        [Fact]
        public void AntennaFactorAtTwentyMegahertz()
        {
            var dBi = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelIsotropic);
            var dBPerMeter = UnitFlyweightFactory.Instance.GetAntennaFactorUnit(AntennaFactorUnitKeys.DezibelPerMeter);

            // The expected value matches AF = 20·log10(f in MHz) − 29.77 − G: 26.02 − 29.77 − 12.5
            // = −16.25. The reverse conversion must give back 12.5.
            Assert.InRange(SrmUnitConverter.Convert(12.5, 20.0, dBi, dBPerMeter), -16.26, -16.24);
            Assert.InRange(SrmUnitConverter.Convert(-16.25, 20.0, dBPerMeter, dBi), 12.49, 12.51);
        }
    }
}
