using System;

using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Base
{
    /// <summary>
    /// Defines the filename, directory, size and free memory for a database 
    /// </summary>
    internal class DatabaseInfo : IDatabaseInfo, ICloneable
    {
        /// <summary>
        /// The fields are readonly and set only in the constructor, so an instance never changes
        /// after creation.
        /// </summary>
        private readonly string _filename;
        private readonly string _directory;
        private readonly long _size;
        private readonly long _freeMemory;

        internal DatabaseInfo(string filename, string directory, long size, long freeMemory)
        {
            _filename = filename;
            _directory = directory;
            _size = size;
            _freeMemory = freeMemory;
        }

        #region IDatabaseInfo Members
        /// <summary>
        /// Gets the filename of the database
        /// </summary>
        public string Filename
        {
            get { return _filename; }
        }

        /// <summary>
        /// Gets the directory of the database file
        /// </summary>
        public string Directory
        {
            get { return _directory; }
        }

        /// <summary>
        /// Gets the size of the database file in bytes
        /// </summary>
        public long Size
        {
            get { return _size; }
        }

        /// <summary>
        /// Gets the free memory for the database file
        /// </summary>
        public long FreeMemory
        {
            get { return _freeMemory; }
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Builds a new instance from the four stored values. Because the object is immutable, the
        /// copy is only a distinct reference with equal content.
        /// </summary>
        public object Clone()
        {
            DatabaseInfo result = new DatabaseInfo(Filename, Directory, Size, FreeMemory);
            return result;
        }

        #endregion
    }
}
