/*
 * Declares the contract that turns user-level device tasks into ICommandList objects, along with
 * two configuration transfers that run their own lists. Most members only build and return a list
 * and leave sending it to the caller. The two Transfer methods instead receive a
 * CommunicationManager.ExecuteListDelegate and a Session, and they return a bool. OnNotifyProgress
 * is typed with ConfigurationTransferInfoEventArgs. Configuration holds the library object that
 * belongs to these transfers.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Common.Interface;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces
{
    /// <summary>
    /// A command list creator creates ICommandLists that are addapted to the corresponding
    /// functionalities required by the user
    /// </summary>
    public interface ICommandListCreator
    {
        event EventHandler<ConfigurationTransferInfoEventArgs> OnNotifyProgress;
        bool TransferConfigurationFromDevice(CommunicationManager.ExecuteListDelegate Execute, Session session);
        bool TransferConfigurationToDevice(CommunicationManager.ExecuteListDelegate Execute, Session session);
        ILibraryBase Configuration { get; set; }
        /// <summary>
        /// ActivateOption pairs with GetIsOptionAvailable. Both take a DeviceOption, and activation
        /// also needs a code string.
        /// </summary>
        ICommandList ActivateOption(Commands.Configuration.DeviceOption option, string code);
        ICommandList CheckIfScreenshotHasBeenChanged(IMeasurementNewScreenshotTzm screenshot);
        ICommandList GetDataOfScreenshot(ISubMeasurementScreenshotTzm screenshot);
        ICommandList GetDataOfSubdataset(ISubMeasurementTzm sub);
        /// <summary>
        /// Takes the same Session type as the transfer methods, unlike the other list builders.
        /// </summary>
        ICommandList GetFinalizeTransferCommandList(Session session);
        ICommandList GetInfoOfDataset(IDatabaseBase db, int countOfDataset, string deviceSerial);
        ICommandList GetInfoOfScreenshots(IDatabaseBase db, int countNumberScreenshots, string deviceSerial);
        ICommandList GetInfoOfSubdatasets(IMeasurementNewTzm measurement);
        ICommandList GetIsOptionAvailable(Commands.Configuration.DeviceOption option);
        ICommandList GetNumberOfDataset(DataSetNumberDTO dto);
        ICommandList GetNumberOfScreenshots(DataSetNumberDTO dto);
        ICommandList GetVoiceComment(IMeasurementNewTzm measurement);
        ICommandList GetLiveScreenshot(bool aIsInitialized, bool aBinaryTransfer);
        /// <summary>
        /// SendKey and SendKnob both take a plain string, so this contract leaves the key
        /// identifier format open.
        /// </summary>
        ICommandList SendKey(string key);
        ICommandList SendKnob(string key);
    }
}
