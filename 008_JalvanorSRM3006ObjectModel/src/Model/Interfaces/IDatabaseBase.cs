namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// A container for storing <code>ISubMeasurement</code>s and <code>IScreenshot</code>s
    /// </summary>
    public interface IDatabaseBase
    {
        /// <summary>
        /// Returns the type of database
        /// </summary>
        DatabaseType DatabaseType { get; }

        /// <summary>
        /// Returns the acquired sub-measurements.
        /// If no sub-measurements are available an empty collection is returned
        /// </summary>
        ISubMeasurements SubMeasurements { get; }

        /// <summary>
        /// Returns the acquired screenshots.
        /// If no screenshots are available an empty collection is returned
        /// </summary>
        IScreenshots Screenshots { get; }
    }
 }
