namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Remote Interfaces of the device.
    /// </summary>
    internal enum RemoteInterfaces
    {
        /// <summary>
        /// Remote Communication = USB
        /// </summary>
        USB = 0,
        /// <summary>
        /// Remote Communication = Optical
        /// </summary>
        Optical = 1
    }
}
