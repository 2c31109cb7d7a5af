/*
 * Writes a zip archive through one static ZipOutputStream that all the methods share, so the calls
 * must come in order. openZipExportDb creates the archive and adds the database index file as its
 * first entry, addEntryToZip then adds more files, and closeZipFile finishes and closes the
 * archive. Each entry's bytes are copied in 4096-byte blocks, either from a stream the caller
 * passes in or from the named file, which is opened here.
 */
using System;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Jalvanor.SRM3006.ObjectModel.Services.Backup
{
    public static class ZipExportDb
    {
        static private ZipOutputStream _fsZipExport;

        /// <summary>
        /// Returns false when creating the archive or copying the first entry throws; a partly
        /// written archive is closed before returning.
        /// </summary>
        public static bool openZipExportDb(string aZipFilenameDst, string aDatabaseIdxFilenameSrc, FileStream aFsDatabaseSrc)
        {
            try
            {
                _fsZipExport = createZipFile(aZipFilenameDst);
                if (_fsZipExport == null) { return false; }
                addEntryToZip(aDatabaseIdxFilenameSrc, "", aFsDatabaseSrc);
                return true;
            }
            catch (Exception)
            {
                Cursor.Current = Cursors.Default;
                if (_fsZipExport != null) { closeZipFile(); }
                return false;
            }
        }

        public static void addEntryToZip(string entryFilename, string relpath, FileStream aFsDatabaseSrc) 
        {
            ZipEntry zipEntry;
            if (!string.IsNullOrEmpty(relpath))
            {
                // An entry under a relative folder is named folder\file. Only the file name part
                // of entryFilename is kept, never its directory.
                zipEntry = new ZipEntry(relpath + @"\" + Path.GetFileName(entryFilename));
            }
            else
            {
                zipEntry = new ZipEntry(Path.GetFileName(entryFilename));
            }
            _fsZipExport.PutNextEntry(zipEntry);

            FileStream streamDataBase;
            if (aFsDatabaseSrc != null) { streamDataBase = aFsDatabaseSrc; }
            else { streamDataBase = File.OpenRead(entryFilename); }

            byte[] buffer = new byte[4096];
            int count;
            while ((count = streamDataBase.Read(buffer, 0, buffer.Length)) > 0)
            {
                _fsZipExport.Write(buffer, 0, count);
            }

            // Size and timestamp come from the file on disk named by entryFilename, even when the
            // bytes were read from aFsDatabaseSrc.
            FileInfo fi = new FileInfo(entryFilename);
            zipEntry.Size = fi.Length;
            zipEntry.DateTime = fi.LastWriteTimeUtc;

            // A stream supplied by the caller stays open, so only a stream opened here is closed.
            if (aFsDatabaseSrc == null) { streamDataBase.Close(); }
            _fsZipExport.CloseEntry();
        }

        public static void closeZipFile()
        {
            // With IsStreamOwner set, Close also closes the underlying FileStream created in
            // createZipFile.
            _fsZipExport.IsStreamOwner = true;
            _fsZipExport.Finish();
            _fsZipExport.Close();
        }

        private static ZipOutputStream createZipFile(string zipFileName) 
        {
            ZipOutputStream fsZipExport = new ZipOutputStream(File.Create(zipFileName));
            fsZipExport.SetLevel(3); //0-9, 9 being the highest compression
            fsZipExport.Password = "";
            // With Zip64 off, the archive is written with the classic zip headers only.
            fsZipExport.UseZip64 = UseZip64.Off;
            return fsZipExport;
        }
    }
}
