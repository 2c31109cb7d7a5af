/*
 * Converts an antenna value between dB per meter and dBi at a frequency given in MHz. It uses a
 * constant precomputed from 480π², a 1 MHz frequency scale over a 50 Ω load, and c². Null units,
 * identical unit types or any other pairing return the value unchanged.
 */
using System;
using System.Linq;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Utilities.Units.AntennaFactorConverter
{
  [Serializable()]
  internal static class AntennaFactorConverter
  {
    //https://www.keysight.com/us/en/assets/9920-01877/application-notes/5952-8087.pdf

    // Antennenfaktor[dB(1 / m) ] =  20 x Log f[A]dB + 10*log[D1*D2/D3]
    // D1 = 480 π2
    // D2 = f[Hz]^2 / Ra
    // D3 = c^2

    //D1 480 pi^2 ≈ 4736.482 m2/s2

    //D3 c2 = 8.98755179e16 m2/s2
    private static readonly double _D1Const = 480 * Math.Pow(Math.PI, 2);
    private static readonly double _D2Const = Math.Pow(Math.Pow(10, 6), 2) / 50;
    private const double SpeedOfLight = 299792458.0; //Meter per second
    private static readonly double _D3Const = Math.Pow(SpeedOfLight, 2);
    /// <summary>
    /// 10·log10(4736.48 × 2e10 / 8.98755e16) = 10·log10(1.054e-3) ≈ −29.77 dB.
    /// </summary>
    private static readonly double _AntFactorConst = 10 * Math.Log(_D1Const * _D2Const / _D3Const, 10);

    internal static double Convert(double value, double megaHerzValue, IUnitAntennaFactor from, IUnitAntennaFactor to)
    {
      if (from == null)
        return value;
      if (to == null)
        return value;
      if (from.GetType() == to.GetType())
        return value;

      if (from.GetType() == typeof(UnitDezibelPerMeter) && to.GetType() == typeof(UnitDezibelIsotropic))
      {
        // megaHerzValue must be positive: log10 of 0 is negative infinity, and of a negative
        // number NaN. For example, 10 dB/m at 100 MHz gives 40 − 10 − 29.77 ≈ 0.23.
        double stepOne = 20 * Math.Log(megaHerzValue, 10);
        double stepTwo = value * -1 + _AntFactorConst;
        double result = stepOne + stepTwo;

        return result;
      }
      if (from.GetType() == typeof(UnitDezibelIsotropic) && to.GetType() == typeof(UnitDezibelPerMeter))
      {
        // The same expression, 20·log10(f) − value + const, is its own inverse, so applying it
        // twice returns the original value.
        double stepOne = 20 * Math.Log(megaHerzValue, 10);
        double stepTwo = value * -1 + _AntFactorConst;
        double result = stepOne + stepTwo;

        return result;
      }

      return value;
    }
  }
}
