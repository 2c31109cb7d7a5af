/*
 * Lists protocol parameters, numbered implicitly from DataSetID at 0 up to ServiceTableName at 33.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    public enum ProtocolParameter
    {
        DataSetID,
        DataSetType,
        StoringMode,
        StoringDate,
        StoringTime,
        OverdrivenDS,
        GPSFlag,
        GPSQuality,
        GPSFix,
        GPSSatellitesInUse,
        GPSAltitude,
        GPSLatitude,
        GPSLongitude,
        VoiceCommAvailable,
        TextComment,
        DevSerNo,
        DeviceCalDate,
        DeviceFWVersion,
        CableSerNo,
        CableCalDate,
        AntennaSerNo,
        AntennaCalDate,
        AntennaPolarization,
        ExternalDeviceSerNo,
        ExternalDeviceCalDate,
        AntHandleSerNo,
        AntHandleCalDate,
        MR,
        Unit,
        WorldUnit,
        WorldUnitOffset,
        Axis,
        StandardName,
        ServiceTableName,
        /// <summary>
        /// Setting 35 explicitly skips 34, and AntennaName below also equals 35. The two names are
        /// therefore one value: comparisons cannot tell them apart, and ToString on 35 may yield
        /// either name.
        /// </summary>
        CableName = 35,
        AntennaName = 35,
        /// <summary>
        /// Counting resumes after 35, so this member is 36 and the last one, AntHandlePreampMode,
        /// is 40.
        /// </summary>
        TransmitterTableName,
        ExternalDeviceName,
        ExternalDeviceMode,
        AntHandleDeviceName,
        AntHandlePreampMode
    }
}
