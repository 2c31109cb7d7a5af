using System;
using System.Linq;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// UsbRemoved delegate where the USB device is deleted from the Device list
    /// </summary>
    /// <param name="usbName">The deleted USB name</param>
    public delegate void UsbRemovedDelegate(String usbName);
}
