namespace Jalvanor.SRM3006.ObjectModel.Model.Interfaces
{
    /// <summary>
    /// Data container of <code>ISubMeasurement</code>s and Screenshots that are measured by attached measuring equipment
    /// Only one database of type IDeviceMemory can be active within a model
    /// </summary>
    public interface IDeviceMemory : IDatabaseBase
    {
        // The complete models DatabaseType enumeration can be reviewed to see all existing types of database.
        // "Device-Memory" identifies the case where a measurement device has measured the model itself,
        // as with SRM-3006 with the DataRecoder.
        DatabaseType DatabaseType { get; }

        // The device's device information (identification)
        IDevicePartInfo DeviceInfo { get; }
        
        /// <summary>
        /// the number of measurement sets stored in the measuring device
        /// </summary>
        int NoOfMeasurementSets { get; }
        
        /// <summary>
        /// the free memory of measuring device
        /// </summary>
        int FreeMemory { get; }
    }
}
