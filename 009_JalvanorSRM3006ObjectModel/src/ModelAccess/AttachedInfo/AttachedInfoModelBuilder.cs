/*
 * Builds an AttachedInfoModel for a sub-measurement by seeding it from the dataset's GPS fix. When
 * the auto-fill user setting is on, it also fills the model's location with a name and description
 * looked up near that fix. The lookup text is split here into a name (the text before the first
 * colon) and a description that uses CRLF line breaks.
 */
using Jalvanor.SRM3006.ObjectModel.ModelExtensions.AttachedInfo;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Services.Common;

namespace Jalvanor.SRM3006.ObjectModel.ModelAccess.AttachedInfo
{
    /// <summary>
    /// Factory for Object Model AttachedInfoModel
    /// </summary>
    public static class AttachedInfoModelBuilder
    {
        /// <summary>
        /// Generate a AttachedInfoModel with the values taken from the Dataset - SubCollection
        /// </summary>
        /// <returns></returns>
        public static AttachedInfoModel GetInitializedAttachedInfoModel(ISubMeasurement aSubMeasurement)
        {
            // A null sub-measurement yields null rather than an empty model.
            if (aSubMeasurement == null) { return null; }

            var attachedInfoModel = new AttachedInfoModel();

            // Without GPS data the model is returned as constructed, with no Init call and no
            // location.
            if (aSubMeasurement.DatasetInfo.GpsDataAvailable)
            {
                IGps gps = aSubMeasurement.DatasetInfo.Gps;

                attachedInfoModel.Init(gps.GpsFlag, gps.GpsLatitude, gps.GpsLongitude);

                if (SRMUserSettings.Instance.AutoFillSiteData)
                {
                    string comment = string.Empty;
                    string gpsInfo = LocationFinder.GetLocationNextTo(gps.GpsLatitude, gps.GpsLongitude, SRMUserSettings.Instance.GpsSearchRadius);
                    // An empty lookup result leaves the location as Init set it.
                    if (gpsInfo.Length > 0)
                    {
                        var names = gpsInfo.Split('\t');
                        // Skips the first two tab-separated fields and both tabs, so the text must
                        // hold at least two tabs. Example: "a\tb\tSite:\\nRoad" becomes
                        // "Site:\\nRoad", and the next line turns the literal backslash-n into a
                        // real newline, giving "Site:\nRoad".
                        gpsInfo = gpsInfo.Substring(names[0].Length + names[1].Length + 2);
                        gpsInfo = gpsInfo.Replace(@"\n", "\n");
                        int pos = gpsInfo.IndexOf(':');
                        // A colon at index 0 is not treated as a separator, so the name stays
                        // empty and the colon stays in the description. In the example, pos is 4,
                        // the name is "Site" and "\nRoad" remains, which becomes "Road".
                        if (pos > 0)
                        {
                            comment = gpsInfo.Substring(0, pos);
                            gpsInfo = gpsInfo.Substring(pos + 1);
                        }
                        // This drops one leading line break left after the name and colon. It
                        // does nothing when the remaining text is empty.
                        if (gpsInfo.Length > 0 && gpsInfo[0] == '\n')
                        {
                            gpsInfo = gpsInfo.Substring(1);
                        }
                        gpsInfo = gpsInfo.Replace("\n", "\r\n");
                        // Passes the location's current MapService back in, so the map service is
                        // left unchanged.
                        attachedInfoModel.Location.SetValues(comment, gpsInfo, gps.GpsLatitude, gps.GpsLongitude, attachedInfoModel.Location.MapService);
                    }
                }
            }

            return attachedInfoModel;
        }
    }
}
