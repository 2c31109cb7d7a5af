/*
 * Declares how overview data and full measurements are read from a file, using index information
 * and, in the position-based calls, a start offset.
 */
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;

namespace Jalvanor.SRM3006.ObjectModel.Services.ImportDatabase.Interfaces
{
    internal interface IDBImportStrategy
    {
        IMeasurementInfoTzm ReadOverViewData(string filename, IndexInfoTzm info);
        IMeasurementInfoTzm ReadOverViewData(string filename, IndexInfoTzm info, long startPos, out long endPos);

        IMeasurementNewTzm ReadMeasurement(string filename, IMeasurementInfoTzm mi, long startPos);

        /// <summary>
        /// Returns another strategy of the same type, so strategies can be linked into a chain.
        /// </summary>
        IDBImportStrategy Successor { get; }

    }
}
