/*
 * Finds named sites in a tab-separated site file by coordinates, either by exact match or by the
 * nearest great-circle distance within a limit. Each lookup opens a fresh reader, scans lines in
 * order, closes it, and returns an empty string when the file can't be opened or nothing
 * qualifies.
 */
using System;
using System.IO;
using System.Globalization;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;

namespace Jalvanor.SRM3006.ObjectModel.Services.Common
{
	static class LocationFinder
	{
		/// <summary>
		/// Only the name column is returned; a line that fails to parse or has too few columns ends
		/// the scan early.
		/// </summary>
		public static string GetLocationInfoAt(double latitude, double longitude)
		{
			string outlocation = string.Empty;
			StreamReader sr = SiteFileReader;
			if (sr == null)
				return string.Empty;
			string line = sr.ReadLine();
			while (line != null)
			{
				try
				{
					string[] values = line.Split('\t');
					// Columns are latitude, longitude, name, tab-separated with invariant-culture
					// numbers. A match needs exact double equality.
					if (Double.Parse(values[0], CultureInfo.InvariantCulture) == latitude
						&& Double.Parse(values[1], CultureInfo.InvariantCulture) == longitude)
					{
							outlocation = values[2];
							break;
					}
				}
				catch (Exception) {
					break;
				}
				line = sr.ReadLine();
			}
			sr.Close();
			return outlocation;
		}

		public static string GetLocationNextTo(double latitude, double longitude, double aMaxDistance)
		{
			double _latitude, _longitude;
			double distance;
			string nextLocation = string.Empty;
			// Sites farther than this starting value are never picked, whatever aMaxDistance is.
			double minDist = 9999999.99;

			StreamReader sr = SiteFileReader;
			if (sr == null)
				return string.Empty;
			string line = sr.ReadLine();
			while (line != null)
			{
				try
				{
					string[] values = line.Split('\t');
					_latitude = Double.Parse(values[0], CultureInfo.InvariantCulture);
					_longitude = Double.Parse(values[1], CultureInfo.InvariantCulture);
					distance = CalculateDistance(latitude, longitude, _latitude, _longitude);
					// With <= a later line at equal distance replaces an earlier one; the whole
					// line, not just the name, is kept.
					if (distance <= minDist)
					{
						minDist = distance;
						nextLocation = line;
					}
				}
				catch (Exception) {
					break;
				}
				line = sr.ReadLine();
			}
			sr.Close();
			if (minDist <= aMaxDistance)
				return nextLocation;
			return string.Empty;
		}

		// This function converts decimal degrees to radians
		private static double DegreesToRadians(double degrees) { return (degrees * Math.PI / 180.0); }

		//Calculates the distance between two location points in meters.
		public static double CalculateDistance(double aLatitudeLocation1, double aLongitudeLocation1, double aLatitudeLocation2, double aLongitudeLocation2)
		{
			// Serves as a full circumference: dividing by 2π below turns the central angle into
			// arc length, e.g. π/2 gives about 10,010,364 m.
			double EarthRadiusInMeters = 40041454.9105;
			double finalMeters = 0;

			double latitude1 = DegreesToRadians(aLatitudeLocation1);
			double longitude1 = DegreesToRadians(aLongitudeLocation1);
			double latitude2 = DegreesToRadians(aLatitudeLocation2);
			double longitude2 = DegreesToRadians(aLongitudeLocation2);

			double fdLon = Math.Abs(longitude1 - longitude2);
			// Folds the longitude gap into 0..π, e.g. 170° and -170° give 340°, folded to 20°.
			if (fdLon > Math.PI)
				fdLon = 2.0 * Math.PI - fdLon;

			//Calculation of tourdist in meters.
			double centralAngle = Math.Acos(Math.Min(1.0, Math.Max(-1.0, Math.Sin(latitude2) * Math.Sin(latitude1) +
										Math.Cos(latitude2) * Math.Cos(latitude1) *
										Math.Cos(fdLon))));
			// The cosine is clamped to ±1 before Acos, so rounding can't produce NaN.
			finalMeters = (EarthRadiusInMeters * centralAngle) / (2.0 * Math.PI);
			return finalMeters;
		}

		/// <summary>
		/// When the configured file is missing, falls back to sites.csv in the last used database
		/// folder, creating it empty if needed and saving that path to settings; any exception
		/// yields null, and callers close the reader.
		/// </summary>
		private static StreamReader SiteFileReader
		{
			get
			{
				string path = SRMUserSettings.Instance.SiteDataFileFullPath;
				StreamReader sr = null;
				try
				{
					if (!File.Exists(path))
					{
						string database = SRMUserSettings.Instance.LastUsedDatabase;
						path = database + @"\sites.csv";
						if (!File.Exists(path))
						{
							StreamWriter writer = File.CreateText(path);
							writer.Close();
						}
						SRMUserSettings.Instance.SiteDataFileFullPath = path;
					}
					sr = File.OpenText(path);
				}
				catch { }
				return sr;
			}
		}
	}
}
