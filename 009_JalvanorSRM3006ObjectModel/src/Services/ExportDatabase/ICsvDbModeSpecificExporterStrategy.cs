using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Jalvanor.SRM3006.ObjectModel.ModelAccess.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Services.ExportDatabase
{
    /// <summary>
    /// this interface provides the CSV measurement mode specific fixed value fields and the 
    /// measurement mode specific variable, dataset dependent fields
    /// </summary>
    internal interface ICsvDbModeSpecificExporterStrategy
    {
        /// <summary>
        /// Each method returns false when it has nothing to output; output is set in either case,
        /// as out requires.
        /// </summary>
        bool GetSetupModeSpecificCsvOutput(ISubMeasurement sub, out string output);

        bool GetTraceCommonCsvOutput(ISubMeasurement sub, out string output);

        /// <summary>
        /// Only this method needs the trace access, because it writes the dataset-dependent fields.
        /// </summary>
        bool GetTraceSpecificCsvOutput(ISubMeasurement sub, ITraceCollectionAccess TraceCollectionAccess, out string output);
    }
}
