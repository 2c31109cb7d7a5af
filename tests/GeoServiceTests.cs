/*
 * Exercises GeoService and AttachedInfoModelBuilder against a temporary site file. The first two
 * tests point GeoService.PathToLocationFile at an empty CSV, add one site, and check that a GPS
 * fix near or exactly at it puts the site's name into a measurement's attached information. Both
 * tests restore the three SRMUserSettings values they change and delete the file afterwards. The
 * third test reads the shipped list of map services.
 */
using System;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Model;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.AttachedInfo;
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo;
using Jalvanor.SRM3006.ObjectModel.Services.GeoService;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// The geo service: the site file (add, find at a point, find next to a point), the site name
    /// filled into a measurement taken near a stored site, and the map services shipped beside the
    /// object model.
    /// </summary>
    public class GeoServiceTests
    {
        [Fact]
        public void AStoredSiteIsFoundAndNamesAMeasurementTakenTenMetresAway()
        {
            SRMUserSettings settings = SRMUserSettings.Instance;
            // The three values are kept so the finally block can restore them on the shared
            // SRMUserSettings instance.
            string keptFile = settings.SiteDataFileFullPath;
            bool keptAutoFill = settings.AutoFillSiteData;
            double keptRadius = settings.GpsSearchRadius;
            string sites = Path.Combine(Path.GetTempPath(), "srmsites" + Guid.NewGuid().ToString("N") + ".csv");
            // Starting from an empty file gives the test a site list that holds only the site it
            // adds.
            File.WriteAllText(sites, "");
            try
            {
                GeoService.PathToLocationFile = sites;
                GeoService.AddToLocationFile(new LocationGP(new GeoPoint(48.1375, 11.575), "Town hall", "Roof"));
                // An exact match of the stored point finds the site by its coordinates.
                Assert.Equal("Town hall", GeoService.GetLocationAt(new GeoPoint(48.1375, 11.575)).Name);
                // 0.00009 degrees of latitude are 10 m; the geo service's distances are kilometres,
                // the auto-fill radius metres.
                GeoPoint near = new GeoPoint(48.13759, 11.575);
                // The 0.5 here is kilometres, so a site 10 m away is well inside it.
                LocationGP next = GeoService.GetLocationNextTo(near, 0.5);
                Assert.Equal("Town hall", next.Name);
                Assert.Equal(48.1375, next.Site.Latitude);
                // 48.2 lies 0.0625 degrees further north, about 7 km, far beyond 0.5 km, so no
                // site is found and the result is null.
                Assert.Null(GeoService.GetLocationNextTo(new GeoPoint(48.2, 11.575), 0.5));

                settings.AutoFillSiteData = true;
                // 500 here is metres, the same half kilometre as the lookup above.
                settings.GpsSearchRadius = 500;
                // This builds a manual spectrum measurement whose GPS fix is the point 10 m north
                // of the site; the builder must find the site from that fix.
                IDatasetHeader header = new DatasetHeader(new DatasetId(1, 1), new DeviceInfo("SRM-3006", "X-0001", DateTime.Today, "1.2"),
                    MeasurementType.Spectrum, 0, DateTime.Today, StoringMode.Man, false);
                IMeasurementFrame frame = new MeasurementFrame(MeasurementFrameDataType.Data, new MeasurementFrameInfo(header, 0, true), true, new Comments("", null));
                IDatasetInfo gps = new DatasetInfo(true, new Gps(520, GPSFixData._3D, GPSFlag.Actual, near.Latitude, near.Longitude, GPSQuality.GPS, 7));
                AttachedInfoModel info = AttachedInfoModelBuilder.GetInitializedAttachedInfoModel(new SubMeasurement(frame, gps, null, null, false));
                Assert.Equal("Town hall", info.Location.Name);
                Assert.Equal("Roof", info.Location.Description);
                // The latitude is the fix's, 48.13759, not the site's 48.1375. Name and
                // description come from the site, while the position comes from the measurement.
                Assert.Equal(48.13759, info.Location.Latitude);
            }
            finally
            {
                // Restoring and saving in finally stops a failed assertion from leaving auto-fill
                // on or the radius changed for later tests and runs.
                settings.SiteDataFileFullPath = keptFile;
                settings.AutoFillSiteData = keptAutoFill;
                settings.GpsSearchRadius = keptRadius;
                settings.SaveSettings();
                File.Delete(sites);
            }
        }

        [Fact]
        public void AMeasurementTakenExactlyAtAStoredSiteGetsItsName()
        {
            SRMUserSettings settings = SRMUserSettings.Instance;
            string keptFile = settings.SiteDataFileFullPath;
            bool keptAutoFill = settings.AutoFillSiteData;
            double keptRadius = settings.GpsSearchRadius;
            string sites = Path.Combine(Path.GetTempPath(), "srmsites" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(sites, "");
            try
            {
                // At 45.47 degrees the cosine formula for a zero distance rounds just above 1.
                GeoService.PathToLocationFile = sites;
                GeoService.AddToLocationFile(new LocationGP(new GeoPoint(45.47, 9.19), "Cathedral", "Square"));
                settings.AutoFillSiteData = true;
                settings.GpsSearchRadius = 500;
                IDatasetHeader header = new DatasetHeader(new DatasetId(1, 1), new DeviceInfo("SRM-3006", "X-0001", DateTime.Today, "1.2"),
                    MeasurementType.Spectrum, 0, DateTime.Today, StoringMode.Man, false);
                IMeasurementFrame frame = new MeasurementFrame(MeasurementFrameDataType.Data, new MeasurementFrameInfo(header, 0, true), true, new Comments("", null));
                // The fix lies exactly on the stored site, which is the zero-distance case
                // described above; the site must still be matched within the 500 m radius.
                IDatasetInfo gps = new DatasetInfo(true, new Gps(120, GPSFixData._3D, GPSFlag.Actual, 45.47, 9.19, GPSQuality.GPS, 7));
                AttachedInfoModel info = AttachedInfoModelBuilder.GetInitializedAttachedInfoModel(new SubMeasurement(frame, gps, null, null, false));
                Assert.Equal("Cathedral", info.Location.Name);
            }
            finally
            {
                settings.SiteDataFileFullPath = keptFile;
                settings.AutoFillSiteData = keptAutoFill;
                settings.GpsSearchRadius = keptRadius;
                settings.SaveSettings();
                File.Delete(sites);
            }
        }

        [Fact]
        public void TheMapServicesComeFromTheFileBesideTheObjectModel()
        {
            // The list must match exactly, including the order and the second entry's semicolon.
            Assert.Equal(new[] { "OpenStreetMap", "OpenStreetMap;Cycle map" }, GeoService.MapServices);
        }
    }
}
