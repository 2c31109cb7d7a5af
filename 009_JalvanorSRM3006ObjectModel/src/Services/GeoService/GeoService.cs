/*
 * Opens map-service URLs in a browser, and reads, looks up and rewrites a tab-separated site
 * (location) file. Map services come from a semicolon-separated CSV. Setting PathToMapServiceFile
 * reloads the shared _mapServices list, and MapServices loads it lazily from MapServices.csv
 * beside the assembly. The site file path is kept in user settings behind PathToLocationFile.
 * Every reader, editor and validator of that file parses lines through ParseSiteLine. Add, remove
 * and modify all go through EditInLocationFile, which rewrites the whole file. Browser and edit
 * failures are shown in localized message boxes, while the location lookups return null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Infrastructure.Interface;

namespace Jalvanor.SRM3006.ObjectModel.Services.GeoService
{
    public static class GeoService
    {
        #region Fields
        /// <summary>
        /// Empty until a path is assigned; the setter stores it and reloads _mapServices from that
        /// file.
        /// </summary>
        private static string _pathToMapserviceFile = "";
        /// <summary>
        /// Shared list of service keys, each either "name" or "name;variant" from the first two CSV
        /// columns. It is null until the path is first set or MapServices is first read.
        /// </summary>
        private static IList<string> _mapServices;
        #endregion

        #region Public Methods

        #region new interface since SRM6000
        /// <summary>
        /// Finds the CSV row whose first two columns equal the requested key, takes its third
        /// column as a URL template, fills in the placeholders and starts the result through the
        /// shell.
        /// </summary>
        public static void OpenInBrowser(GeoPoint aGeoPoint, String aMapServiceName, int aZoomFactor)
        {
            string mapServiceString = "";
            string helpString = "";
            string tmpLong = "";
            string tmpZoom = "";
            // extraxt string with appropriate mapservice
            string tmpName = aMapServiceName + ";";
            // Appending ';' guarantees at least two fields. A one-part key such as "Maps" becomes
            // "Maps;" and so matches a CSV row whose second column is empty, mirroring how the
            // setter builds keys.
            string[] entries = tmpName.Split(';');
            string mapServiceName = entries[0] + ";" + entries[1];

            try
            {
                StreamReader readMsrCsv = File.OpenText(PathToMapServiceFile);
                string inLine = readMsrCsv.ReadLine();

                while (inLine != null)
                {
                    try
                    {
                        // A row with fewer than two columns throws on entry[1]. The catch then
                        // ends the scan, so rows after it are never checked.
                        string[] entry = inLine.Split(';');
                        if (entry[0] + ";" + entry[1] == mapServiceName)
                        {
                            mapServiceString = entry[2];
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        break;
                    }
                    inLine = readMsrCsv.ReadLine();
                }
                readMsrCsv.Close();

                    // Coordinates are written in invariant culture so the decimal separator is a
                    // dot in every locale, e.g. latitude 48.5 becomes "48.5". If no row matched,
                    // the template is empty.
                    helpString = mapServiceString.Replace("#lat#", aGeoPoint.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    tmpLong = helpString.Replace("#lon#", aGeoPoint.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    tmpZoom = tmpLong.Replace("#zoom#", aZoomFactor.ToString());

                    // Any failure here or while reading the CSV, such as a missing file, leads to
                    // the localized error box in the catch below.
                    Process.Start(tmpZoom); // Start browser with Url;

            }
            catch (Exception e)
            {
                string message = e.Message;
                MessageBoxView messageView = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_MapServiceError"), LanguagePicker.Instance.GetValueForID("ID_BrowserError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageView.ShowDialog();
            }
        }


        public static string PathToMapServiceFile
        {
            get
            {
                return GeoService._pathToMapserviceFile;
            }
            set
            {
                // Assigning the path immediately rebuilds the service list from it.
                GeoService._pathToMapserviceFile = value;

		    // fill list if mapservices
		    if (_mapServices == null)
                    {
                        _mapServices = new List<string>();
                    }
                    // The list is cleared before reading. A missing or unreadable file therefore
                    // leaves it empty rather than holding the previous file's services.
                    _mapServices.Clear();

                    try
                    {
                        if (File.Exists(value))
                        {
                            StreamReader readMapCsv = File.OpenText(value);
                            // This first line is overwritten by the read at the top of the loop
                            // without being parsed, so it acts as a header.
                            string inLine = readMapCsv.ReadLine();

                            while (inLine != null)
                            {
                                try
                                {
                                    inLine = readMapCsv.ReadLine();
		                        if (inLine != null && !inLine.Equals(string.Empty))
		                        {
			                      string[] entry = inLine.Split(';');
			                      // Rows with an empty first column are skipped. A row with no
			                      // second column throws on entry[1], and the catch stops reading
			                      // while keeping the services found so far.
			                      if (!entry[0].Equals(string.Empty))
			                      {
			                          // An empty second column yields just the name, which
			                          // OpenInBrowser pads back to "name;" for matching.
			                          if (entry[1].Equals(string.Empty))
			                          {
			                              _mapServices.Add(entry[0]);
			                          }
				                    else
			                          {
			                              _mapServices.Add(entry[0] + ";" + entry[1]);
			                          }
                                        }
                                    }
                                }
                                catch (Exception)
                                {
                                    break;
                                }
                            }
                            readMapCsv.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
        }

        public static IList<string> MapServices
        {
            get
            {                
                // The list is only built here when no path has been assigned yet; after an
                // explicit assignment, that file's list is returned.
                if (_mapServices == null) // fill list with mapservices
                {
                    // CodeBase is a file URI; its local path is the assembly's path on every platform.
                    string mapsPath = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                    mapsPath = Path.Combine(mapsPath, "MapServices.csv");
                    // Assigning the property, not the field, runs the setter that builds
                    // _mapServices.
                    PathToMapServiceFile = mapsPath; // create list _mapServices     
                }

                return GeoService._mapServices;

            }
        }
        #endregion

        public static string PathToLocationFile
        {
            get
            {
                string pathToLocationFile = SRMUserSettings.Instance.SiteDataFileFullPath;
                try
                {
                    // An exception from the settings read inside the try yields an empty string.
                    return SRMUserSettings.Instance.SiteDataFileFullPath;
                }

                catch
                {
                    return string.Empty;
                }

            }
            set
            {
                // Only a file that IsValidSiteFile accepts is stored and saved to user settings.
                // Otherwise the setting stays unchanged and a localized error is shown, with its
                // "???" placeholder replaced by the quoted file name.
                if (IsValidSiteFile(value))
                {
                    SRMUserSettings.Instance.SiteDataFileFullPath = value;
                    SRMUserSettings.Instance.SaveSettings();
                    string l = PathToLocationFile;
                }
                else
                {
                    string strError = LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle");
                    string strMsgText = LanguagePicker.Instance.GetValueForID("ID_CorruptSiteFile");
                    strMsgText = strMsgText.Replace("???", "'" + value + "'");

                    MessageBoxView messageView = new MessageBoxView(strMsgText, strError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    messageView.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Adds a geotag with name and description to the location file.
        /// If a location exists for the coordinates the new entry replaces the one in the file.
        /// </summary>
        /// <param name="aLocation">the new location</param>
        public static void AddToLocationFile(LocationGP aLocation)
        {
            // Adding is an edit with a non-empty name. A line at the same coordinates is replaced,
            // otherwise the entry is appended.
            EditInLocationFile(aLocation);
        }

        /// <summary>
        /// Removes the geo location from the file 
        /// For that purpose we enter a name and a description into the location 
        /// file, then we search for a matching entry in the site file and 
        /// delete this entry.        
        /// </summary>
        /// <param name="aLocation">The location that should be removed from the file</param>
        public static void RemoveFromLocationFile(LocationGP aLocation)
        {
            // An empty name makes EditInLocationFile build no replacement line, so lines at these
            // coordinates are dropped; the original name and description are ignored.
            EditInLocationFile(new LocationGP(aLocation.Site, string.Empty, string.Empty));
        }

        /// <summary>
        /// Replaces an entry in the location file.
        /// For that purpose we enter a name and a description into the location 
        /// file, then we search for a matching entry in the site file. If we find the information
        /// we overwrite it.
        /// </summary>
        /// <param name="aLocation">The location that should be modfied in the file</param>
        public static bool EditInLocationFile(LocationGP aLocation)
        {
            // The whole file is read into memory, filtered or replaced line by line, and written
            // back. The result is true only when a new line took the place of an existing one. It
            // is false when the entry was appended or removed, or when an error occurred.
            bool foundEntry = false;

            try
            {
                double lat = aLocation.Site.Latitude;
                double lon = aLocation.Site.Longitude;

                string lats = aLocation.Site.Latitude.ToString(System.Globalization.CultureInfo.InvariantCulture);
                string lons = aLocation.Site.Longitude.ToString(System.Globalization.CultureInfo.InvariantCulture);

                string siteDescription = string.Empty;
                if (aLocation.Name.Length > 0)
                {
                    // A line is latitude, tab, longitude, tab, then "Name:" followed by the
                    // description. The separator after the colon and each newline inside the
                    // description are written as the two characters backslash and n. For example,
                    // name Home with description Roof becomes 48.1, tab, 11.5, tab, Home:\nRoof
                    // with a literal backslash.
                    siteDescription = lats + '\t' + lons + '\t' + aLocation.Name + ":\\n"
                        + aLocation.Description.Replace(Environment.NewLine, "\\n");
                }

                List<string> inLines = new List<string>();
                string[] inLinesArray = File.ReadAllLines(PathToLocationFile);

                GeoPoint currentPoint;
                string currentName;
                string currentDescription;

                // read site file
                foreach (string inLine in inLinesArray)
                {
                    // Coordinates are compared with exact double equality. A line that matches, or
                    // that ParseSiteLine rejects (a blank line, for example), is replaced by the
                    // new entry if one was built, otherwise dropped. If several lines match, each
                    // one receives a copy.
                    if ((ParseSiteLine(inLine, out currentPoint, out currentName, out currentDescription) == true) &&
                        ((currentPoint.Latitude != lat) || (currentPoint.Longitude != lon)))
                    {
                        inLines.Add(inLine);
                    }
                    else
                    {
                        if (siteDescription.Length > 0)
                        {
                            foundEntry = true;
                            inLines.Add(siteDescription);
                        }
                    }
                }

                // No existing line was replaced, so a new entry is appended at the end.
                if (!foundEntry && siteDescription.Length > 0)
                {
                    inLines.Add(siteDescription);
                }

                // write file
                using (StreamWriter outputFile = new StreamWriter(PathToLocationFile, false, System.Text.Encoding.Unicode))
                {
                    // The file is rewritten as UTF-16 (Encoding.Unicode), whatever its previous
                    // encoding.
                    foreach (string outLine in inLines)
                    {
                        outputFile.WriteLine(outLine);
                    }
                }
            }

            catch
            {
                // The same localized message is shown for failed adds, edits and removals;
                // foundEntry keeps whatever value it had reached.
                MessageBoxView messageView = new MessageBoxView(LanguagePicker.Instance.GetValueForID("ID_RemoveLocationFromFileFailed"),
                    LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                messageView.ShowDialog();
            }

            return foundEntry;
        }

        /// <summary>
        /// Modifies an entry in the location file.
        /// For that purpose we enter a name and a description into the location 
        /// file, then we search for a matching entry in the site file and 
        /// delete the old entry  and add the new one.
        /// </summary>
        /// <param name="aLocation">The location that should be modfied in the file</param>
        public static void ModifyInLocationFile(LocationGP aLocation)
        {
            // Removing first means the add finds nothing to replace, so the modified entry moves
            // to the end of the file.
            RemoveFromLocationFile(aLocation);
            AddToLocationFile(aLocation);
        }

        /// <summary>
        /// Gets the location at a certain geo point.
        /// </summary>
        /// <param name="aGeoPoint">The geo point.</param>
        /// <returns></returns>
        public static LocationGP GetLocationAt(GeoPoint aGeoPoint)
        {
            // Returns the first line whose coordinates equal the point exactly. The result is
            // built around the query point itself. It is null if nothing matches or the file
            // cannot be read.
            bool foundEntry = false;
            string siteName = string.Empty;
            string siteDescription = string.Empty;

            double latitude = aGeoPoint.Latitude;
            double longitude = aGeoPoint.Longitude;

            GeoPoint currentPoint;

            StreamReader sr = null;
            try
            {
                sr = File.OpenText(PathToLocationFile);

                string line = sr.ReadLine();

                while (line != null)
                {
                    if ((ParseSiteLine(line, out currentPoint, out siteName, out siteDescription) == true) &&
                        (currentPoint.Latitude == latitude) && (currentPoint.Longitude == longitude))
                    {
                        foundEntry = true;
                        break;
                    }
                    line = sr.ReadLine();
                }
                sr.Close();
            }
            catch(Exception)
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            return foundEntry ? new LocationGP(aGeoPoint, siteName, siteDescription) : null;
        }

        /// <summary>
        /// Gets the location next to a certin geo point. If there are none, null is returned
        /// </summary>
        /// <param name="aGeoPoint">The geo point.</param>
        /// <param name="aMaxDistance">max distance between real location and location in the file</param>
        /// <returns></returns>
        public static LocationGP GetLocationNextTo(GeoPoint aGeoPoint, double aMaxDistance)
        {
            // Scans every line for the entry closest to the point by
            // TrackingHelper.CalculateDistance. It returns that entry if it lies within
            // aMaxDistance, otherwise null.
            double latNextEntry = 0.0;
            double lonNextEntry = 0.0;

            string siteName = string.Empty;
            string siteDescription = string.Empty;
            string location = string.Empty;

            double actDistance = 0.0;
            // Sentinel distance. The result stays null unless a parsed entry lowers this value to
            // aMaxDistance or below.
            double minActDistance = 999999999.9;

            GeoPoint coord;
            string currentName;
            string currentDescription;

            StreamReader sr = null;
            try
            {
                sr = File.OpenText(PathToLocationFile);

                string line = sr.ReadLine();

                while (line != null)
                {
                    if (ParseSiteLine(line, out coord, out currentName, out currentDescription))
                    {
                        actDistance = TrackingHelper.CalculateDistance(aGeoPoint, coord);

                        // Using <= means that on equal distances the later line in the file wins.
                        if (actDistance <= minActDistance)
                        {
                            minActDistance = actDistance;

                            lonNextEntry = coord.Longitude;
                            latNextEntry = coord.Latitude;
                            siteName = currentName;
                            siteDescription = currentDescription;
                        }
                    }
                    else
                    {
                        // An unparseable line, including a blank one, stops the search and resets
                        // the sentinel. The result is then null even if a close entry was seen
                        // earlier, unless aMaxDistance reaches the sentinel.
                        minActDistance = 999999999.9;
                        if (sr != null)
                        {
                            sr.Close();
                            break;
                        }
                    }
                    line = sr.ReadLine();
                }
                sr.Close();
            }
            catch (Exception)
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }

            // The returned location is built from the stored file coordinates, not from the query
            // point.
            return (minActDistance <= aMaxDistance) ? new LocationGP(new GeoPoint(latNextEntry, lonNextEntry), siteName, siteDescription) : null;
        }

        /// <summary>
        /// A file is valid when it exists and every line parses. An empty file counts as valid,
        /// while a single blank line makes it invalid.
        /// </summary>
        public static bool IsValidSiteFile(string aFileName)
        {
            bool isValidFile = true;

            if (!File.Exists(aFileName))
            {
                return false;
            }
            GeoPoint dummyPoint = null;
            string dummyName, dummyDescription;
            StreamReader check = File.OpenText(aFileName);
            string line = check.ReadLine();
            while (line != null)
            {
                if (!ParseSiteLine(line, out dummyPoint, out dummyName, out dummyDescription))
                {
                    isValidFile = false;
                    check.Close();
                    break;
                }
                line = check.ReadLine();
            }
            check.Close();
            return isValidFile;
        }

        public static bool ParseSiteLine(string aSiteLine, out GeoPoint aGeoPoint, out string aSiteName, out string aSiteDescription)
        {
            aGeoPoint = null;
            aSiteName = string.Empty;
            aSiteDescription = string.Empty;

            try
            {
                // At most three fields are split off, so tabs inside the name and description stay
                // in the last field. Fewer than three fields rejects the line.
                string[] lineFields = aSiteLine.Split(new char[] { '\t' }, 3);
                if (lineFields.Length != 3)
                {
                    return false;
                }
                // Coordinates are parsed with invariant culture, matching how EditInLocationFile
                // writes them.
                double latitude = Double.Parse(lineFields[0], System.Globalization.CultureInfo.InvariantCulture);
                double longitude = Double.Parse(lineFields[1], System.Globalization.CultureInfo.InvariantCulture);
                aGeoPoint = new GeoPoint(latitude, longitude);

                string[] nameDescription = lineFields[2].Split(new char[] { ':' }, 2);
                // The name is split off at the first ':'. Without a colon, the name is "?" and the
                // whole field becomes the description; "Roof" gives name "?" and description
                // "Roof".
                if (nameDescription.Length == 2)
                {
                    aSiteName = nameDescription[0];
                    aSiteDescription = nameDescription[1];
                }
                else
                {
                    aSiteName = "?";
                    aSiteDescription = nameDescription[0];
                }

                return true;

            }
            catch
            {
                // Any parse error, such as a non-numeric coordinate, returns false. aGeoPoint
                // stays null if the failure happened before it was built.
                return false;
            }
        }        
        
        #endregion
    }
}
