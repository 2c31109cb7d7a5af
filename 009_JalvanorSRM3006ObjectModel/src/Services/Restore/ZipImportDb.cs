/*
 * Extracts zip archives into a directory using SharpZipLib's FastZip. StartZipImportDb also looks
 * for the extracted database file and lets extraction errors propagate. UnzipFile only reports
 * success or failure as a bool.
 */
using Jalvanor.SRM3006.ObjectModel.Services.Common.Interfaces;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using System.Windows.Forms;

namespace Jalvanor.SRM3006.ObjectModel.Services.Restore
{
    public static class ZipImportDb
    {
        #region new code for unzip and creating export directory

        /// <summary>
        /// Returns the path of the extracted database file, or an empty string if none is found
        /// directly in aExtractDir.
        /// </summary>
        public static string StartZipImportDb(string aZipImportSrc, string aExtractDir)
        {
            // Sets the wait cursor; it is not restored in this method.
            Cursor.Current = Cursors.WaitCursor;
            
            FastZip fz = new FastZip();
            // Existing files are always overwritten, no file or directory filters are applied, and
            // entry timestamps are restored.
            fz.ExtractZip(aZipImportSrc, aExtractDir, FastZip.Overwrite.Always, null, null, null, true);

            // after extracting look for .db file
            string[] fileEntries = Directory.GetFiles(aExtractDir);
            string dbPath = "";
            foreach (string path in fileEntries)
            {
                // Only the top level of the directory is searched, with a case-sensitive extension
                // match. The first match in the order GetFiles returns wins.
                if (Path.GetExtension(path) == "." + Defaults.DefaultDbExtension)
                {
                    dbPath = path;
                    break;
                }
            }
            return dbPath;
        }

        /// <summary>
        /// Same extraction as StartZipImportDb, but without the cursor change or file search; any
        /// exception becomes false.
        /// </summary>
        public static bool UnzipFile(string zipFilename, string targetDirectory)
        {
            try
            {
                FastZip fz = new FastZip();
                fz.ExtractZip(zipFilename, targetDirectory, FastZip.Overwrite.Always, null, null, null, true);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }                
        }

        #endregion
    }
}
