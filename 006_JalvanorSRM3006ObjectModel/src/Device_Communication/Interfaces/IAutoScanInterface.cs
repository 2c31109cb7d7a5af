using System;
using System.ComponentModel;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// Interface of AutoScanInterface
    /// </summary>
    public interface IAutoScanInterface : ICommunicationInterface, ICommunicationPortSelectable, IRecallCommunicationInterface
    {
        /// <summary>
        /// Perform an auto detection, if the device is connected to the PC
        /// </summary>
        /// <returns>True if found otherwise false</returns>
        Boolean PerformAutoScan();

        /// <summary>
        /// Perform an auto detection, if the device is connected to the PC in recall mode
        /// </summary>
        /// <returns>UpdateError local update error</returns>
        UpdateError PerformAutoScanXModem(BackgroundWorker backgroundWorker);
    }
}
