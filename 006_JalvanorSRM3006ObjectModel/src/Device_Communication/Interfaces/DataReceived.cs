using System;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Event delegate to handle received data
    /// </summary>
    /// <param name="data">Received char array</param>
    public delegate void DataReceived(Char[] data);
}
