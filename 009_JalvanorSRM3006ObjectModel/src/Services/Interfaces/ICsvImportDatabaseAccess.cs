/*
 * Declares access to imported index rows and their datasets, either by index and subindex or one
 * after another through GetNext.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.Interfaces
{
    public interface ICsvImportDatabaseAccess
    {
        IDatabaseIdxRow[] MeasurementSets { get; }
        IDatabaseIdxRow GetItem(IDatabaseIdxRow aMeasurementsetIdx, int aSubindex, out IDataset aDataset);
        IDatabaseIdxRow GetItem(int aIndex, int aSubindex, out IDataset aDataset);
        /// <summary>
        /// Takes no position, so an implementation has to track one between calls, and reset is
        /// declared alongside it.
        /// </summary>
        IDatabaseIdxRow GetNext(out IDataset aDataset);
        void reset();
    }
}
