using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Jalvanor.SRM3006.ObjectModel.Common.Interface;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.DataLogger;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.GeneralFunctionsAndData;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Drives all traffic with the device over the selected communication interface: it has the
    /// command lists built by the command list creators, runs them with the CommandListExecuter
    /// (text protocol) or the CommandListExecuterXModem (update), and reports the result through
    /// its events. The interface must be open before a method is called; opening and closing stay
    /// with the caller.
    /// </summary>
    public class CommunicationManager
    {
        #region Delegates

        /// <summary>
        /// Runs a command list on the device and returns whether it succeeded.
        /// </summary>
        /// <param name="list">Command list to run.</param>
        /// <returns>True if the list ran without error.</returns>
        public delegate bool ExecuteListDelegate(ICommandList list);

        #endregion Delegates

        #region Constants

        /// <summary>
        /// Highest option id the device knows (see DeviceOption).
        /// </summary>
        private const int MaxOptionId = 63;

        /// <summary>
        /// A device clock that differs from the PC clock by more than this is adjusted.
        /// </summary>
        private static readonly TimeSpan MaxDateTimeDeviation = TimeSpan.FromMinutes(1);

        #endregion Constants

        #region Private members

        private readonly ICommunicationInterfaceSelector _communicationInterfaceSelector;

        private readonly CommandListCreatorFactory _creatorFactory;

        /// <summary>
        /// Set when measurements read from the device memory turned out to be invalid; the caller
        /// reads and clears it after a read.
        /// </summary>
        public bool _errorMeasurementsInvalid;

        #endregion Private members

        #region Events

        /// <summary>
        /// A command was sent.
        /// </summary>
        public event MessageHandler OnSendCommand;

        /// <summary>
        /// A reply was received.
        /// </summary>
        public event MessageHandler OnReceivedCommand;

        /// <summary>
        /// Progress of a configuration transfer.
        /// </summary>
        public event EventHandler<ConfigurationTransferInfoEventArgs> OnNotifyProgress;

        /// <summary>
        /// A command list failed; the event args carry the message and the list.
        /// </summary>
        public event EventHandler<CommunicationManagerEventArgs> OnError;

        /// <summary>
        /// A command list succeeded.
        /// </summary>
        public event EventHandler<CommunicationManagerEventArgs> OnSuccess;

        /// <summary>
        /// Progress of an XModem transfer; the event args are ExecuterEventArgs.
        /// </summary>
        public event EventHandler ListExecutingXModem;

        #endregion Events

        #region Instantiation

        /// <summary>
        /// Creates a manager working on the interface selected in the given selector.
        /// </summary>
        /// <param name="communicationInterfaceSelector">Selector holding the interface to use.</param>
        public CommunicationManager(ICommunicationInterfaceSelector communicationInterfaceSelector)
        {
            if (communicationInterfaceSelector == null)
            {
                throw new ArgumentException();
            }
            _communicationInterfaceSelector = communicationInterfaceSelector;
            _creatorFactory = new CommandListCreatorFactory();
            _errorMeasurementsInvalid = false;
        }

        #endregion Instantiation

        #region Properties

        private ICommunicationInterface CommunicationInterface
        {
            get { return _communicationInterfaceSelector.SelectedInterface; }
        }

        #endregion Properties

        #region Static methods

        /// <summary>
        /// Checks whether a device answers on the given interface by reading its device info. The
        /// interface is opened if needed; it stays open when a device answered and is closed
        /// otherwise.
        /// </summary>
        /// <param name="communicationInterface">Interface to probe.</param>
        /// <returns>True if a valid device answered.</returns>
        public static bool CheckConnectedDevice(ICommunicationInterface communicationInterface)
        {
            if (communicationInterface == null)
            {
                return false;
            }

            try
            {
                if (!communicationInterface.IsOpen && !communicationInterface.Open())
                {
                    return false;
                }

                ICommandList list = new CommandList();
                ICommand cmd = new GetDeviceInfoCmd(new VersionInfo());
                list.Add(cmd);

                CommandListExecuter executer = new CommandListExecuter(list, communicationInterface);
                if (executer.StartExecuting() && cmd.IsResponseValid)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }

            communicationInterface.Close();
            return false;
        }

        /// <summary>
        /// Checks whether a device in its update mode answers on the given interface (XModem
        /// identification). The interface is opened if needed; it stays open when the device
        /// answered and is closed otherwise.
        /// </summary>
        /// <param name="communicationInterface">Interface to probe.</param>
        /// <param name="backgroundWorker">Worker whose cancellation stops the probe.</param>
        /// <returns>NoError if the expected device answered, WrongTargetDevice if another device
        /// answered, otherwise the error of the probe.</returns>
        public static UpdateError CheckConnectedDeviceXModem(ICommunicationInterface communicationInterface, BackgroundWorker backgroundWorker)
        {
            if (communicationInterface == null)
            {
                return UpdateError.PortNotAvailable;
            }

            UpdateError result = UpdateError.CommunicationError;
            try
            {
                if (!communicationInterface.IsOpen && !communicationInterface.Open())
                {
                    return UpdateError.PortNotAvailable;
                }

                ICommandListXModem list = new CommandListXModem();
                list.Add(new XModemDeviceIdCmd());

                CommandListExecuterXModem executer = new CommandListExecuterXModem(communicationInterface, new ExecuterEventArgs(), backgroundWorker);
                result = executer.StartExecutingStartSequence(list);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                result = UpdateError.CommunicationError;
            }

            if (result != UpdateError.NoError && result != UpdateError.WrongTargetDevice)
            {
                communicationInterface.Close();
            }
            return result;
        }

        /// <summary>
        /// Adds every measurement of the list to the failed list.
        /// </summary>
        /// <typeparam name="T">Measurement type.</typeparam>
        /// <param name="measurements">Measurements that could not be read.</param>
        /// <param name="failedMeasurements">List of failed measurements.</param>
        public static void AddMeasurementsToFailed<T>(List<T> measurements, List<T> failedMeasurements)
        {
            if (measurements == null || failedMeasurements == null)
            {
                return;
            }
            foreach (T measurement in measurements)
            {
                if (!failedMeasurements.Contains(measurement))
                {
                    failedMeasurements.Add(measurement);
                }
            }
        }

        #endregion Static methods

        #region Configuration

        /// <summary>
        /// Reads the configuration items (antennas, cables, external devices, service tables ...)
        /// of the device into the given configuration.
        /// </summary>
        public bool TransferConfigurationFromDevice(ILibraryBase configuration, ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster)
        {
            Session session = new Session();
            ICommandListCreator creator = GetCreator(configuration, session, calReminder, dateTimeAdjuster);
            if (creator == null)
            {
                return false;
            }

            creator.OnNotifyProgress += creator_OnNotifyProgress;
            try
            {
                if (!creator.TransferConfigurationFromDevice(ExecuteList, session))
                {
                    NotifyError(session.LastError);
                    return false;
                }
            }
            finally
            {
                creator.OnNotifyProgress -= creator_OnNotifyProgress;
            }
            return true;
        }

        /// <summary>
        /// Writes the configuration items of the given configuration to the device; the items
        /// already on the device are cleared first.
        /// </summary>
        public bool TransferConfigurationToDevice(ILibraryBase configuration, ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster)
        {
            Session session = new Session();
            ICommandListCreator creator = GetCreator(configuration, session, calReminder, dateTimeAdjuster);
            if (creator == null)
            {
                return false;
            }

            creator.OnNotifyProgress += creator_OnNotifyProgress;
            try
            {
                if (!creator.TransferConfigurationToDevice(ExecuteList, session))
                {
                    NotifyError(session.LastError);
                    return false;
                }
            }
            finally
            {
                creator.OnNotifyProgress -= creator_OnNotifyProgress;
            }
            return true;
        }

        private void creator_OnNotifyProgress(object sender, ConfigurationTransferInfoEventArgs e)
        {
            if (OnNotifyProgress != null)
            {
                OnNotifyProgress(sender, e);
            }
        }

        #endregion Configuration

        #region Device information and options

        /// <summary>
        /// Switches the device to remote control and reads its device information; then reminds of
        /// the calibration and checks the device clock if asked to.
        /// </summary>
        /// <param name="session">Session that receives the version info and remote state.</param>
        /// <param name="calReminder">Calibration reminder, may be null.</param>
        /// <param name="dateTimeAdjuster">Date and time check, may be null.</param>
        /// <returns>The version info of the device, null on error.</returns>
        public VersionInfo CheckDeviceInformationAtCommunicationStart(Session session, ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster)
        {
            if (session == null)
            {
                return null;
            }
            if (session.VersionInfo == null)
            {
                session.VersionInfo = new VersionInfo();
            }

            DeviceInfoCommandListCreator creator = new DeviceInfoCommandListCreator();
            ICommandList list = creator.GetCommandList(session);
            if (!ExecuteList(list) || !IsDeviceInfoValid(list))
            {
                NotifyError(LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid"), list);
                return null;
            }

            CheckCalibration(session.VersionInfo, calReminder);
            CheckDateTime(session, creator, dateTimeAdjuster);

            return session.VersionInfo;
        }

        /// <summary>
        /// Reads the device information.
        /// </summary>
        public bool GetDeviceInfo(out VersionInfo info)
        {
            info = CheckDeviceInformationAtCommunicationStart(new Session(), null, null);
            if (info == null)
            {
                return false;
            }
            ExecuteList(new DefaultCommandListCreator().GetFinalizeTransferCommandList(new Session()));
            return true;
        }

        /// <summary>
        /// Reads every option the device knows, with name and state.
        /// </summary>
        public bool GetAvailableOptions(out List<DeviceOption> options, ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster)
        {
            options = null;
            Session session = new Session();
            ICommandListCreator creator = GetCreator(null, session, calReminder, dateTimeAdjuster);
            if (creator == null)
            {
                return false;
            }

            List<DeviceOption> readOptions = new List<DeviceOption>();
            for (int optionId = 0; optionId <= MaxOptionId; optionId++)
            {
                DeviceOption option = new DeviceOption(optionId);
                if (!ExecuteList(creator.GetIsOptionAvailable(option)))
                {
                    return false;
                }
                // Ids the device does not know keep the state Unknown.
                if (option.State != OptionState.Unknown)
                {
                    readOptions.Add(option);
                }
            }

            ExecuteList(creator.GetFinalizeTransferCommandList(session));
            options = readOptions;
            return true;
        }

        /// <summary>
        /// Unlocks an option of the device with its code; the device checks the code.
        /// </summary>
        public bool ActivateOption(DeviceOption option, string code)
        {
            if (option == null)
            {
                return false;
            }
            Session session = new Session();
            ICommandListCreator creator = GetCreator(null, session, null, null);
            if (creator == null)
            {
                return false;
            }

            ICommandList list = creator.ActivateOption(option, code);
            bool result = ExecuteList(list) && IsListValid(list, typeof(SetDeviceOptionCmd));
            ExecuteList(creator.GetFinalizeTransferCommandList(session));
            return result;
        }

        /// <summary>
        /// Locks an option of the device again, by sending the option without a code.
        /// </summary>
        public bool DeactivateOption(DeviceOption option)
        {
            return ActivateOption(option, string.Empty);
        }

        #endregion Device information and options

        #region Network settings

        /// <summary>
        /// Reads the LAN settings of the device.
        /// </summary>
        public bool GetNetworkSettings(out IIpConfigAll ipConfigAll, out IIpServerSettings ipServerSettings, ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster)
        {
            ipConfigAll = new IpConfigAll();
            ipServerSettings = new IpServerSettings();

            Session session = new Session();
            if (CheckDeviceInformationAtCommunicationStart(session, calReminder, dateTimeAdjuster) == null)
            {
                return false;
            }

            ICommandList list = new NetworkSettingsCommandListCreator().GetCommandList(session, ipConfigAll, ipServerSettings);
            bool result = ExecuteList(list) && IsListValid(list, null);
            ExecuteList(new DefaultCommandListCreator().GetFinalizeTransferCommandList(session));
            return result;
        }

        /// <summary>
        /// Writes the LAN settings to the device.
        /// </summary>
        public bool SetNetworkSettings(IIpConfigAll ipConfigAll, IIpServerSettings ipServerSettings, ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster)
        {
            Session session = new Session();
            if (CheckDeviceInformationAtCommunicationStart(session, calReminder, dateTimeAdjuster) == null)
            {
                return false;
            }

            ICommandList list = new SetNetworkSettingsCommandListCreator().GetCommandList(session, ipConfigAll, ipServerSettings);
            return ExecuteList(list) && IsListValid(list, null);
        }

        #endregion Network settings

        #region Device memory

        /// <summary>
        /// Reads the info of every measurement and screenshot in the device memory into the given
        /// database.
        /// </summary>
        public bool ReadInfoMeasurements(IDatabaseBase database, ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster)
        {
            if (database == null)
            {
                return false;
            }
            Session session = new Session();
            ICommandListCreator creator = GetCreator(null, session, calReminder, dateTimeAdjuster);
            if (creator == null)
            {
                return false;
            }
            string deviceSerial = session.VersionInfo.SerialNumber;

            DataSetNumberDTO numberOfDatasets = new DataSetNumberDTO();
            if (!ExecuteList(creator.GetNumberOfDataset(numberOfDatasets)))
            {
                return false;
            }
            ICommandList list = creator.GetInfoOfDataset(database, numberOfDatasets.NumberOfDataset, deviceSerial);
            if (!ExecuteList(list))
            {
                return false;
            }
            if (!IsListValid(list, null))
            {
                _errorMeasurementsInvalid = true;
            }

            DataSetNumberDTO numberOfScreenshots = new DataSetNumberDTO();
            if (!ExecuteList(creator.GetNumberOfScreenshots(numberOfScreenshots)))
            {
                return false;
            }
            list = creator.GetInfoOfScreenshots(database, numberOfScreenshots.NumberOfDataset, deviceSerial);
            if (!ExecuteList(list))
            {
                return false;
            }
            if (!IsListValid(list, null))
            {
                _errorMeasurementsInvalid = true;
            }

            ExecuteList(creator.GetFinalizeTransferCommandList(session));
            database.IsInfoMeasurementsRead = true;
            return true;
        }

        /// <summary>
        /// Reads the info of the sub-measurements of one measurement.
        /// </summary>
        public CommunicationResult ReadInfoSubMeasurements(IMeasurementNewTzm measurement)
        {
            CommunicationResult result = new CommunicationResult();
            Session session = new Session();
            ICommandListCreator creator = GetCreator(null, session, null, null);
            if (creator == null || measurement == null)
            {
                return SetFailed(result, "ID_ReadDatasetInfoFromDeviceFailedCaption", "ID_ReadDatasetInfoFromDeviceFailedText");
            }

            if (!ReadInfoSubMeasurements(creator, measurement))
            {
                return SetFailed(result, "ID_ReadDatasetInfoFromDeviceFailedCaption", "ID_ReadDatasetInfoFromDeviceFailedText");
            }
            ExecuteList(creator.GetFinalizeTransferCommandList(session));

            result.Result = true;
            return result;
        }

        /// <summary>
        /// Reads the data of one sub-measurement.
        /// </summary>
        public CommunicationResult ReadSubMeasurement(ISubMeasurementTzm subMeasurement)
        {
            CommunicationResult result = new CommunicationResult();
            Session session = new Session();
            ICommandListCreator creator = GetCreator(null, session, null, null);
            if (creator == null || subMeasurement == null)
            {
                return SetFailed(result, "ID_ReadDatasetInfoFromDeviceFailedCaption", "ID_ReadDatasetInfoFromDeviceFailedText");
            }

            if (!ReadSubMeasurement(creator, subMeasurement))
            {
                return SetFailed(result, "ID_ReadDatasetInfoFromDeviceFailedCaption", "ID_ReadDatasetInfoFromDeviceFailedText");
            }
            ExecuteList(creator.GetFinalizeTransferCommandList(session));

            result.Result = true;
            return result;
        }

        /// <summary>
        /// Reads the sub-measurement infos and the data of every sub-measurement of the given
        /// measurements. Measurements that could not be read completely are returned in
        /// failedMeasurements.
        /// </summary>
        public CommunicationResult ReadMeasurementsComplete(List<IMeasurementNewTzm> measurements, out List<IMeasurementNewTzm> failedMeasurements)
        {
            CommunicationResult result = new CommunicationResult();
            failedMeasurements = new List<IMeasurementNewTzm>();
            Session session = new Session();
            ICommandListCreator creator = GetCreator(null, session, null, null);
            if (creator == null || measurements == null)
            {
                AddMeasurementsToFailed(measurements, failedMeasurements);
                return SetFailed(result, "ID_ReadDatasetInfoFromDeviceFailedCaption", "ID_ReadDatasetInfoFromDeviceFailedText");
            }

            foreach (IMeasurementNewTzm measurement in measurements)
            {
                if (!measurement.IsInfoSubMeasurementsRead && !ReadInfoSubMeasurements(creator, measurement))
                {
                    failedMeasurements.Add(measurement);
                    continue;
                }

                for (int subIndex = 1; subIndex <= measurement.NumberSubindices; subIndex++)
                {
                    ISubMeasurementTzm sub = measurement.GetSubmeasurement(subIndex);
                    if (sub == null)
                    {
                        continue;
                    }
                    if (!sub.IsSubDataReadTzm && !ReadSubMeasurement(creator, sub))
                    {
                        failedMeasurements.Add(measurement);
                        break;
                    }
                }
            }
            ExecuteList(creator.GetFinalizeTransferCommandList(session));

            if (failedMeasurements.Count > 0)
            {
                return SetFailed(result, "ID_ReadDatasetInfoFromDeviceFailedCaption", "ID_ReadDatasetInfoFromDeviceFailedText");
            }
            result.Result = true;
            return result;
        }

        /// <summary>
        /// Reads the voice comment of a measurement.
        /// </summary>
        public CommunicationResult ReadVoiceComment(IMeasurementNewTzm measurement)
        {
            CommunicationResult result = new CommunicationResult();
            Session session = new Session();
            ICommandListCreator creator = GetCreator(null, session, null, null);
            if (creator == null || measurement == null)
            {
                return SetFailed(result, "ID_ReadDatasetInfoFromDeviceFailedCaption", "ID_ReadDatasetInfoFromDeviceFailedText");
            }

            ICommandList list = creator.GetVoiceComment(measurement);
            bool success = ExecuteList(list) && IsListValid(list, null);
            ExecuteList(creator.GetFinalizeTransferCommandList(session));
            if (!success)
            {
                return SetFailed(result, "ID_ReadDatasetInfoFromDeviceFailedCaption", "ID_ReadDatasetInfoFromDeviceFailedText");
            }

            measurement.IsVoiceCommentRead = true;
            result.Result = true;
            return result;
        }

        /// <summary>
        /// Reads the image of each screenshot; the device is asked first whether it still holds
        /// the same screenshot at that index. Screenshots that could not be read are returned in
        /// failedScreenshots.
        /// </summary>
        public CommunicationResult ReadScreenshots(List<IMeasurementNewScreenshotTzm> screenshots, out List<IMeasurementNewScreenshotTzm> failedScreenshots)
        {
            CommunicationResult result = new CommunicationResult();
            failedScreenshots = new List<IMeasurementNewScreenshotTzm>();
            Session session = new Session();
            ICommandListCreator creator = GetCreator(null, session, null, null);
            if (creator == null || screenshots == null)
            {
                AddMeasurementsToFailed(screenshots, failedScreenshots);
                return SetFailed(result, "ID_ReadSubMeasurementFailedScreenshotCaption", "ID_ReadSubMeasurementFailedScreenshotText");
            }

            foreach (IMeasurementNewScreenshotTzm screenshot in screenshots)
            {
                ICommandList list = creator.CheckIfScreenshotHasBeenChanged(screenshot);
                if (!ExecuteList(list) || !IsListValid(list, null))
                {
                    failedScreenshots.Add(screenshot);
                    continue;
                }

                ISubMeasurementScreenshotTzm sub = screenshot.GetSubmeasurement(screenshot.NumberSubindices) as ISubMeasurementScreenshotTzm;
                if (sub == null)
                {
                    failedScreenshots.Add(screenshot);
                    continue;
                }
                if (sub.IsSubDataReadTzm)
                {
                    continue;
                }

                list = creator.GetDataOfScreenshot(sub);
                if (!ExecuteList(list) || !sub.IsSubDataValid)
                {
                    failedScreenshots.Add(screenshot);
                    continue;
                }
                sub.IsSubDataReadTzm = true;
                screenshot.IsInfoSubMeasurementsRead = true;
            }
            ExecuteList(creator.GetFinalizeTransferCommandList(session));

            if (failedScreenshots.Count > 0)
            {
                return SetFailed(result, "ID_ReadSubMeasurementFailedScreenshotCaption", "ID_ReadSubMeasurementFailedScreenshotText");
            }
            result.Result = true;
            return result;
        }

        private bool ReadInfoSubMeasurements(ICommandListCreator creator, IMeasurementNewTzm measurement)
        {
            ICommandList list = creator.GetInfoOfSubdatasets(measurement);
            if (!ExecuteList(list))
            {
                return false;
            }
            if (!IsListValid(list, null))
            {
                _errorMeasurementsInvalid = true;
            }
            measurement.IsInfoSubMeasurementsRead = true;
            return true;
        }

        private bool ReadSubMeasurement(ICommandListCreator creator, ISubMeasurementTzm subMeasurement)
        {
            ICommandList list = creator.GetDataOfSubdataset(subMeasurement);
            if (!ExecuteList(list) || !subMeasurement.IsSubDataValid)
            {
                return false;
            }
            subMeasurement.IsSubDataReadTzm = true;
            return true;
        }

        #endregion Device memory

        #region Remote screen and keys

        /// <summary>
        /// Reads the current screen of the device.
        /// </summary>
        public bool GetLiveScreenshot(ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster, bool isInitialized, bool binaryTransfer)
        {
            ICommandListCreator creator = _creatorFactory.GetCreatorforKeyValue();
            ICommandList list = creator.GetLiveScreenshot(isInitialized, binaryTransfer);
            return ExecuteList(list) && IsListValid(list, null);
        }

        /// <summary>
        /// Sends the given key and knob commands to the device; a key the device refuses is an
        /// error.
        /// </summary>
        public bool SendKeys(ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster, ICommandList keys)
        {
            return ExecuteList(keys, true);
        }

        #endregion Remote screen and keys

        #region Update

        /// <summary>
        /// Sends a firmware update package to the device in its update mode by XModem 1K.
        /// </summary>
        /// <param name="backgroundWorker">Worker whose cancellation stops the transfer.</param>
        /// <param name="memoryStream">The update package.</param>
        /// <param name="usbPortForUpdate">True if the port was found by the auto scan.</param>
        /// <returns>The result of the update.</returns>
        public UpdateError TransferUpdatePackageToDevice(BackgroundWorker backgroundWorker, MemoryStream memoryStream, bool usbPortForUpdate)
        {
            if (memoryStream == null || CommunicationInterface == null)
            {
                return UpdateError.PortNotAvailable;
            }
            Logger.WriteCommunication("Firmware update on " + (usbPortForUpdate ? "scanned port" : "selected port"));

            memoryStream.Position = 0;
            CommandListCreatorXModem creator = new CommandListCreatorXModem(memoryStream);
            CommandListExecuterXModem executer = new CommandListExecuterXModem(CommunicationInterface, new ExecuterEventArgs(), backgroundWorker ?? new BackgroundWorker());
            executer.ExecuterRun += executer_ExecuterRun;
            try
            {
                UpdateError result = executer.StartExecutingStartFirmwareSequence(creator.GetFirmwareStartList());
                if (result != UpdateError.NoError)
                {
                    return result;
                }
                result = executer.StartExecutingData(creator.GetFirmwareList());
                if (result != UpdateError.NoError)
                {
                    return result;
                }
                return executer.StartExecutingEndSequenceFW(creator.GetEndSequence());
            }
            finally
            {
                executer.ExecuterRun -= executer_ExecuterRun;
            }
        }

        /// <summary>
        /// Sends a bootloader image to the device in its bootloader mode by XModem 1K.
        /// </summary>
        /// <param name="sender">The BackgroundWorker running the transfer, if any.</param>
        /// <param name="memoryStream">The bootloader image.</param>
        /// <returns>The result of the update.</returns>
        public UpdateError BootloaderToDevice(object sender, MemoryStream memoryStream)
        {
            if (memoryStream == null || CommunicationInterface == null)
            {
                return UpdateError.PortNotAvailable;
            }

            memoryStream.Position = 0;
            BackgroundWorker backgroundWorker = sender as BackgroundWorker ?? new BackgroundWorker();
            CommandListCreatorXModem creator = new CommandListCreatorXModem(memoryStream);
            CommandListExecuterXModem executer = new CommandListExecuterXModem(CommunicationInterface, new ExecuterEventArgs(), backgroundWorker);
            executer.ExecuterRun += executer_ExecuterRun;
            try
            {
                UpdateError result = executer.StartExecutingStartSequence(creator.GetBootloaderList());
                if (result != UpdateError.NoError)
                {
                    return result;
                }
                return executer.StartExecutingEndSequenceBL(creator.GetEndSequence());
            }
            finally
            {
                executer.ExecuterRun -= executer_ExecuterRun;
            }
        }

        private void executer_ExecuterRun(object sender, EventArgs e)
        {
            if (ListExecutingXModem != null)
            {
                ListExecutingXModem(sender, e);
            }
        }

        #endregion Update

        #region Private methods

        /// <summary>
        /// Runs a command list on the selected interface and raises OnSuccess or OnError.
        /// </summary>
        private bool ExecuteList(ICommandList list)
        {
            return ExecuteList(list, false);
        }

        /// <summary>
        /// Runs a command list on the selected interface and raises OnSuccess or OnError; with
        /// checkReplies, a reply that did not validate (such as an error code) is an error.
        /// </summary>
        private bool ExecuteList(ICommandList list, bool checkReplies)
        {
            if (list == null || CommunicationInterface == null)
            {
                NotifyError("No command list or no communication interface.", list);
                return false;
            }

            CommandListExecuter executer = new CommandListExecuter(list, CommunicationInterface);
            executer.OnMessageSent += executer_OnMessageSent;
            executer.OnMessageReceived += executer_OnMessageReceived;
            bool result;
            try
            {
                result = executer.StartExecuting() && (!checkReplies || IsListValid(list, null));
            }
            finally
            {
                executer.OnMessageSent -= executer_OnMessageSent;
                executer.OnMessageReceived -= executer_OnMessageReceived;
            }

            if (result)
            {
                if (OnSuccess != null)
                {
                    OnSuccess(this, new CommunicationManagerEventArgs(list));
                }
            }
            else
            {
                NotifyError(executer.LastErrorMessage, list);
            }
            return result;
        }

        private void executer_OnMessageSent(string message)
        {
            if (OnSendCommand != null)
            {
                OnSendCommand(message);
            }
        }

        private void executer_OnMessageReceived(string message)
        {
            if (OnReceivedCommand != null)
            {
                OnReceivedCommand(message);
            }
        }

        private void NotifyError(string message)
        {
            NotifyError(message, new CommandList());
        }

        private void NotifyError(string message, ICommandList list)
        {
            Logger.WriteCommunication("Communication error: " + message);
            if (OnError != null)
            {
                OnError(this, new CommunicationManagerEventArgs(message ?? string.Empty, list ?? new CommandList()));
            }
        }

        /// <summary>
        /// True if every command of the list (or every command of the given type) validated its
        /// reply. Commands that were skipped or failed count as not valid.
        /// </summary>
        private static bool IsListValid(ICommandList list, Type commandType)
        {
            foreach (ICommand cmd in list)
            {
                if (commandType != null && !commandType.IsInstanceOfType(cmd))
                {
                    continue;
                }
                if (cmd.Rx == null || cmd.ErrorCode != ErrorCode.NoError || cmd.ParameterErrorIndex > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True if the device info command of the list validated its reply.
        /// </summary>
        private static bool IsDeviceInfoValid(ICommandList list)
        {
            foreach (ICommand cmd in list)
            {
                if (cmd is GetDeviceInfoCmd)
                {
                    return cmd.IsResponseValid;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads the device information and returns the command list creator for this device
        /// version, set up with the given configuration.
        /// </summary>
        private ICommandListCreator GetCreator(ILibraryBase configuration, Session session, ICalReminder calReminder, IDateTimeAdjuster dateTimeAdjuster)
        {
            VersionInfo info = CheckDeviceInformationAtCommunicationStart(session, calReminder, dateTimeAdjuster);
            if (info == null)
            {
                return null;
            }
            _creatorFactory.Configuration = configuration;
            return _creatorFactory.GetCreator(info);
        }

        /// <summary>
        /// Shows the calibration reminder once per device when the calibration is due within the
        /// set number of days.
        /// </summary>
        private static void CheckCalibration(VersionInfo info, ICalReminder calReminder)
        {
            if (calReminder == null || info == null || !calReminder.CheckCalDate)
            {
                return;
            }
            if (calReminder.DeviceAlreadyChecked(info))
            {
                return;
            }
            if (info.CalDueDate.Date.AddDays(-calReminder.DaysBeforeDueDate) <= DateTime.Now.Date)
            {
                calReminder.ShowReminder();
            }
            calReminder.AddCheckedDevice(info);
        }

        /// <summary>
        /// Reads the device clock and sets it to the PC clock when they differ by more than
        /// MaxDateTimeDeviation, after asking the user if the adjuster wants that.
        /// </summary>
        private void CheckDateTime(Session session, DeviceInfoCommandListCreator creator, IDateTimeAdjuster dateTimeAdjuster)
        {
            if (dateTimeAdjuster == null || !dateTimeAdjuster.CheckDeviationAutomatically)
            {
                return;
            }

            ICommandList list = creator.BuildGetDateTimeCommandList(session);
            if (!ExecuteList(list) || !IsListValid(list, null))
            {
                return;
            }

            DateTime pcDate = DateTime.Now;
            DateTime deviceDate = session.VersionInfo.DeviceDate;
            if ((pcDate - deviceDate).Duration() <= MaxDateTimeDeviation)
            {
                return;
            }

            if (dateTimeAdjuster.RequestForConfirmation && dateTimeAdjuster.ShowRequestForAdjusting(deviceDate, pcDate) != DialogResult.Yes)
            {
                return;
            }

            ExecuteList(creator.BuildSetDateTimeCommandList(session));
        }

        private static CommunicationResult SetFailed(CommunicationResult result, string captionId, string textId)
        {
            result.Result = false;
            result.Message.Caption = LanguagePicker.Instance.GetValueForID(captionId);
            result.Message.Text = LanguagePicker.Instance.GetValueForID(textId);
            return result;
        }

        #endregion Private methods
    }
}
