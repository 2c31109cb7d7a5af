namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// The IDatasetInfo is the base interface for all specialized DatasetInfos (sub measurement setups).
    /// </summary>
    public interface IDatasetInfo
    {
        /// <summary>
        /// The GPS data.
        /// This member must be defined by a specialized dataset info
        /// </summary>
        IGps Gps { get; }

        /// <summary>
        /// Returns a flag telling wether value for the GPS member are available.
        /// This member must be defined by a specialized dataset info
        /// </summary>
        bool GpsDataAvailable { get; }
    }
}
