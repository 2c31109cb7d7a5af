/*
 * Converts GPS altitudes and coordinates between numbers and display strings, in both directions.
 * Altitudes are held in meters and shown in meters, feet or yards; coordinates are held as signed
 * decimal degrees and shown as decimal degrees, degrees-minutes-seconds or degrees with decimal
 * minutes. The parsing methods read the strings that the formatting methods write, accept a comma
 * or a dot as decimal separator, and return 0 when the input cannot be parsed.
 */
using System;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Miscellaneous
{
    public class GpsHelper
    {
        /// <summary>
        /// GPS current userselected altitude as string.
        /// </summary>
        public static string GpsAltitudeToString(double value, GPSAltitude selectedAltitude)
        {
            // Uses the current culture's number format, so the decimal separator follows the
            // user's locale.
            return GpsHelper.GpsAltitudeToString(value, selectedAltitude, NumberFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// GPS current userselected altitude as string.
        /// </summary>
        public static string GpsAltitudeToString(double value, GPSAltitude selectedAltitude, IFormatProvider provider)
        {
            double convertedValue;
            string resultString = string.Empty;
            // The value is taken as meters and rounded to whole units, with halves rounded away
            // from zero; for example, 100 m as Foot gives 328.08, shown as "328". Any other enum
            // value leaves the result empty.
            switch (selectedAltitude)
            {
                case GPSAltitude.Meter:
                    convertedValue = Math.Round(value, 0, MidpointRounding.AwayFromZero);
                    resultString = convertedValue.ToString("0", provider);
                    break;
                case GPSAltitude.Foot:
                    convertedValue = value * 3.2808;
                    convertedValue = Math.Round(convertedValue, 0, MidpointRounding.AwayFromZero);
                    resultString = convertedValue.ToString("0", provider);
                    break;
                case GPSAltitude.Yard:
                    convertedValue = value * 1.0936;
                    convertedValue = Math.Round(convertedValue, 0, MidpointRounding.AwayFromZero);
                    resultString = convertedValue.ToString("0", provider);
                    break;
            }
            return resultString;
        }

        /// <summary>
        /// GPS settings for altitude, realtives to "m".
        /// </summary>
        public static string GpsUnitToString(GPSAltitude selectedAltitude)
        {
            // Gives the suffix matching the unit chosen for GpsAltitudeToString; any other value
            // gives an empty string.
            string result = string.Empty;
            switch (selectedAltitude)
            {
                case GPSAltitude.Meter:
                    result = "m";
                    break;
                case GPSAltitude.Foot:
                    result = "ft";
                    break;
                case GPSAltitude.Yard:
                    result = "yd";
                    break;
            }
            return result;
        }

        public static double GpsAltitudeFromSting(string aAltitude)
        {
            // The input must be exactly "number unit" with a single space; any other number of
            // parts returns 0.
            string[] altitudeParts = aAltitude.Split(' ');

            double altitude = 0;

            if (altitudeParts.Length == 2)
            {
                try
                {
                    // Turning commas into dots and parsing with en-US lets "12,5" and "12.5" both
                    // read as 12.5.
                    altitude = double.Parse(altitudeParts[0].Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us"));

                    string unit = altitudeParts[1];

                    // Converts back to meters by dividing by the same factors GpsAltitudeToString
                    // multiplies by; any other unit, "m" included, is taken as meters.
                    switch (unit)
                    {
                        case "ft":
                            altitude /= 3.2808;
                            break;

                        case "yd":
                            altitude /= 1.0936;
                            break;
                    }
                }
                catch (Exception)
                {
                    // A number that does not parse gives 0 rather than an exception.
                    altitude = 0;
                }
            }

            return altitude;
        }

        /// <summary>
        /// GPS value as string.
        /// </summary>
        public static string GpsValueToString(double value, GPSFormat format, bool isLatitude)
        {
            return GpsHelper.GpsValueToString(value, format, isLatitude, NumberFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// GPS value as string.
        /// </summary>
        public static string GpsValueToString(double value, GPSFormat format, bool isLatitude, IFormatProvider provider)
        {
            string result = string.Empty;
            double GradWholeValue, TempValue;
            double MinWholeValue, last, SecValue;

            // Zero is shown as "0.0" in every format, with no hemisphere letter.
            if (value == 0.0)
            {
                return (value.ToString("0.0", provider));
            }

            switch (format)
            {
                case GPSFormat.DegDec:
                    result = value.ToString("0.00000", provider);
                    break;

                case GPSFormat.DMS:
                    // Works on the absolute value, and the sign becomes a hemisphere letter; for
                    // example, 48.5125 gives 48°, then 0.5125 × 60 = 30.75, so 30', then 0.75 × 60
                    // = 45, so "48°30'45.0'' N".
                    TempValue = Math.Abs(value);
                    GradWholeValue = Math.Floor(TempValue);
                    result = GradWholeValue.ToString("0", provider) + "°";
                    TempValue = ((TempValue - GradWholeValue) * 60);
                    MinWholeValue = Math.Floor(TempValue);
                    result += MinWholeValue.ToString("0", provider) + "'";
                    last = ((TempValue - MinWholeValue) * 60);
                    result += last.ToString("00.0", provider) + "'' ";
                    if (isLatitude)
                    {
                        if (value < 0.0)
                        {
                            result += "S";
                        }
                        else
                        {
                            result += "N";
                        }
                    }
                    else
                    {
                        if (value < 0.0)
                        {
                            result += "W";
                        }
                        else
                        {
                            result += "E";
                        }
                    }
                    break;

                case GPSFormat.MinDec:
                    // For negative values, Ceiling moves the degrees toward zero, so the minutes
                    // come out positive; for example, -12.25 gives -12° and -60 × (-0.25) = 15, so
                    // "-12°15.000". The "-0" format puts the minus sign back on, even when the
                    // degrees round to 0.
                    if (value < 0.0)
                    {
                        GradWholeValue = Math.Ceiling(value);
                        result = Math.Abs(GradWholeValue).ToString("-0", provider) + "°";
                        TempValue = ((-60) * (value - GradWholeValue));
                        result += TempValue.ToString("00.000", provider);
                    }
                    else
                    {
                        GradWholeValue = Math.Floor(value);
                        result = GradWholeValue.ToString("0", provider) + "°";
                        TempValue = ((60) * (value - GradWholeValue));
                        result += TempValue.ToString("00.000", provider);
                    }
                    break;
            }

            return result;
        }

        /// <summary>
        /// GPS value from string.
        /// </summary>
        public static double GpsValueFromString(string aGpsValue)
        {
            double result = 0.0;
            // Splits on the degree sign, the Unicode replacement character, apostrophes and
            // spaces, dropping empty parts, so the double apostrophe after the seconds adds no
            // part.
            char[] space = { '°', '\uFFFD', '\'', ' ' };
            String[] Values = aGpsValue.Split(space, 6, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                // A single part is read as decimal degrees.
                if (Values.Length == 1)
                {
                    result = Double.Parse(Values[0].Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us"));
                }
                else if (Values.Length == 2)
                {
                    result = Double.Parse(Values[0].Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us"));
                    // The sign of the degrees also applies to the minutes. "-0°15.000" splits into
                    // "-0" and "15.000"; "-0" parses as zero, so the check is on the leading
                    // character, and the result is -0.25.
                    if (Values[0][0] != '-')
                    {
                        result += Double.Parse(Values[1].Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us")) / 60.0;
                    }
                    else
                    {
                        result -= Double.Parse(Values[1].Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us")) / 60.0;
                    }
                }
                else if (Values.Length == 4)
                {
                    result = Double.Parse(Values[0].Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us"));
                    result += Double.Parse(Values[1].Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us")) / 60.0;
                    result += Double.Parse(Values[2].Replace(",", "."), CultureInfo.CreateSpecificCulture("en-us")) / 3600.0;
                    if (Values[3].Equals("S") || Values[3].Equals("W"))
                    {
                        result = -result;
                    }
                }
            }
            catch (Exception)
            {
                result = 0.0;
            }
            return result;
        }
    }
}
