/*
 * Computes great-circle distances between GeoPoint positions on a sphere, from latitude and
 * longitude given in degrees. The two-point overload converts both points to radians and uses the
 * spherical law of cosines to find the central angle. It then scales that angle by the fraction of
 * a full circle times a fixed circumference. The params overload adds up the two-point distances
 * along consecutive points of a path.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Services.GeoService
{
    public class TrackingHelper
    {

        private static double DegreesToRadians(double degrees)
        {
            return (degrees * Math.PI) / 180.0;
        }

        public static double CalculateDistance(GeoPoint location1, GeoPoint location2)
        {
            //r = 40041.4549105 (average) or 40007.1472938(at equator) or (40008.4818178 at pole)
            const double earthCircumfence = 40041.4549105;
            double distance = 0;

            double latitude1Radians = DegreesToRadians(location1.Latitude);
            double longitude1Radians = DegreesToRadians(location1.Longitude);
            double latitude2Radians = DegreesToRadians(location2.Latitude);
            double longitude2Radians = DegreesToRadians(location2.Longitude);

            double absLongitudeDifference = Math.Abs(longitude1Radians - longitude2Radians);

            // Folds a longitude gap above 180 degrees back below it. For example, 170 and -170
            // differ by 340 degrees, which becomes 20.
            if (absLongitudeDifference > Math.PI)
                absLongitudeDifference = 2 * Math.PI - absLongitudeDifference;

            // Spherical law of cosines; rounding can push the argument slightly above 1 for
            // identical points, so it is held within [-1, 1] before Acos.
            double angle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, (Math.Sin(latitude2Radians) * Math.Sin(latitude1Radians)) +
             (Math.Cos(latitude2Radians) * Math.Cos(latitude1Radians) * Math.Cos(absLongitudeDifference)))));

            // Arc length equals circumference times angle over 2π, in the circumference's units.
            // For example, an angle of π/2 gives a quarter, about 10010.36.
            distance = earthCircumfence * angle / (2 * Math.PI);
            return distance;
        }

        /// <summary>
        /// Adds up the segments between neighbours in order. With fewer than two points the loop
        /// never runs, and the result is 0.
        /// </summary>
        public static double CalculateDistance(params GeoPoint[] locations)
        {
            double distance = 0;

            for (int i = 0; i < locations.Length - 1; i++)
            {
                GeoPoint location1 = locations[i];
                GeoPoint location2 = locations[i + 1];
           
               distance += CalculateDistance(location1, location2);
                   
            }
            return distance;
        }
    }
}
