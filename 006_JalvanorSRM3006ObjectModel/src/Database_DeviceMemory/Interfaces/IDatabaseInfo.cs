/*
 * Cloneable description of a database file: its name, directory, size and free memory, with free
 * memory given in bytes.
 */
using System;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces
{
    public interface IDatabaseInfo : ICloneable
    {
        string Filename { get; }
        string Directory { get; }
      
        long Size { get; }
        /// <summary>
        /// in bytes
        /// </summary>
        long FreeMemory { get; }

    }
}
