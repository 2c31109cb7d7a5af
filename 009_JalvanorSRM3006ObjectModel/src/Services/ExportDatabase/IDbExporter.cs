/*
 * Declares one export operation that takes a sub-measurement, trace access, a folder name and two
 * measurement frames, and reports its outcome as a bool.
 */
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
	public interface IDbExporter
	{
        bool ExportMeasurements(ISubMeasurement subMeasurement, ITraceCollectionAccess TraceCollectionAccess, string foldername, IMeasurementFrame MeasurementFrame, IMeasurementFrame voiceCommentFrame);
    }
}
