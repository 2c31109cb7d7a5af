/*
 * Each call returns a new default database reader or writer, so no two callers share one instance.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Base;

namespace Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory
{
    internal static class DefaultDbReaderWriter
    {
        internal static IDatabaseBaseReader GetDefaultReader()
        {
            return new DatabaseReader();
        }

        internal static IDatabaseWriter GetDefaultWriter()
        {
            return new DatabaseWriter();
        }
    }
}
