namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.SystemAndDeviceSettings
{
    /// <summary>
    /// Class for get date format setup command:
    /// 1. get number of available date format
    /// 2. get a list with date format
    /// </summary>
    internal class GetDateFormatCmd : Command
    {
    }
}
