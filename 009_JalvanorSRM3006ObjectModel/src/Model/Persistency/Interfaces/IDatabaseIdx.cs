/*
 * Declares a database index that takes rows, builds measurement frame info from a row, and exposes
 * its row list and version id.
 */
namespace Jalvanor.SRM3006.ObjectModel.Model.Persistency.Interfaces
{
    using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;

    public interface IDatabaseIdx
    {
        void add(IDatabaseIdxRow aDatabaseIdxRow);
        IMeasurementFrameInfo createNewMeasurementFrameInfo(IDatabaseIdxRow aDatabaseIdxRow);

        IDatabaseIdxList DatabaseIdxList { get; set; }

        IVersionId VersionId { get; }
    }
}
