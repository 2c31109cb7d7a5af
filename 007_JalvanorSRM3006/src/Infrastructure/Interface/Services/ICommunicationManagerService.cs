using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Common.Interface;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;

namespace Jalvanor.SRM3006.Infrastructure.Interface.Services
{
    /// <summary>
    /// Access to the meter: the communication interface selection, configuration transfer, device
    /// options, device information and firmware update.
    /// </summary>
    public interface ICommunicationManagerService
    {
        #region Events

        /// <summary>Raised when a communication step failed.</summary>
        event EventHandler<CommunicationManagerEventArgs> OnError;
        /// <summary>Raised with each command text sent to the device.</summary>
        event MessageHandler OnSendCommand;
        /// <summary>Raised with the progress of a configuration transfer.</summary>
        event EventHandler<ConfigurationTransferInfoEventArgs> OnNotifyProgress;
        /// <summary>Raised while an update is sent to the device.</summary>
        event EventHandler UpdateToDevice;

        #endregion

        #region Properties

        /// <summary>The selection of the communication interface and port.</summary>
        ICommunicationInterfaceSelector CommunicationSelector { get; }

        /// <summary>Extra text for option and network error messages (empty unless a wrong device was found).</summary>
        string ErrorDetails { get; }

        #endregion

        #region Methods

        /// <summary>Reads the configuration from the device.</summary>
        /// <returns>The configuration read, or null.</returns>
        ILibraryBase TransferConfigurationFromDevice();

        /// <summary>Writes the configuration to the device.</summary>
        /// <returns>True on success.</returns>
        bool TransferConfigurationToDevice(IConfiguration configuration);

        /// <summary>Sends a firmware update package over XModem.</summary>
        UpdateError TransferUpdatePackageToDevice(MemoryStream memoryStream, BackgroundWorker backgroundWorker, bool usbPortForUpdate);

        /// <summary>Checks that a device answers on the selected interface.</summary>
        bool CheckConnectedDevice();

        /// <summary>Checks that a device in update mode answers on the selected interface.</summary>
        UpdateError CheckConnectedDeviceXModem(BackgroundWorker backgroundWorker);

        /// <summary>Reads the device's options.</summary>
        bool GetAvailableOptions(out List<DeviceOption> options, out string errorMessage);

        /// <summary>Activates a device option with its code.</summary>
        bool ActivateOption(DeviceOption option, string code, out string errorMessage);

        /// <summary>Deactivates a device option.</summary>
        bool DeactivateOption(DeviceOption option, out string errorMessage);

        /// <summary>Reads the device's version information.</summary>
        bool GetDeviceInfo(out VersionInfo info);

        /// <summary>Reads the device's network settings.</summary>
        bool GetNetworkConfiguration(out IIpConfigAll aIpConfigAll, out IIpServerSettings aIpServerSettings, out string errorMessage);

        /// <summary>Writes the device's network settings.</summary>
        bool SetNetworkConfiguration(IIpConfigAll aIpConfigAll, IIpServerSettings aIpServerSettings, out string errorMessage);

        #endregion
    }
}
