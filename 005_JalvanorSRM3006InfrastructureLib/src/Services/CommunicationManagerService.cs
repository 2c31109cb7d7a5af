/*
 * Runs each device operation the application needs around a short-lived CommunicationManager built
 * on one shared interface selector: configuration transfer both ways, measurement,
 * sub-measurement, screenshot and voice-comment reads, live screenshots and key presses, device
 * options, device info, network settings and firmware or bootloader transfer. Most public methods
 * follow one order: check the connected device, open the selected interface if it is closed,
 * create a manager and attach relay handlers, call the manager inside try/catch/finally, then
 * close the interface and detach the handlers. Manager events are re-raised through this service's
 * own events, and error events also set a wrong-device flag that ErrorDetails turns into extra
 * message text. The read methods replace the shared _result field at their start and hand it back,
 * so overlapping calls on one instance would share that object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Microsoft.Practices.CompositeUI;
using Jalvanor.SRM3006.Infrastructure.Interface;
using System.ComponentModel;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using System.IO;
using Alritra.Logging;

namespace Jalvanor.SRM3006.Infrastructure.Library.Services
{
    //Diese Attribute ist wichtig damit Composite UI erkennt, dass dieses Class ein Service ist
    [Service(typeof(Jalvanor.SRM3006.Infrastructure.Interface.Services.ICommunicationManagerService))]
    public class CommunicationManagerService : Jalvanor.SRM3006.Infrastructure.Interface.Services.ICommunicationManagerService,
                                               Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces.ICommunicationManager
    {
        /// <summary>
        /// Holds the list of available interfaces and the current selection; each operation reads
        /// SelectedInterface from it and passes the same selector to the CommunicationManager it
        /// creates.
        /// </summary>
        private ICommunicationInterfaceSelector _communicationInterfaceSelector;
        /// <summary>
        /// Result object for the read, live-screenshot and key methods: each replaces it with a new
        /// instance at its start. Helpers such as ReadScreenShotsFailed and
        /// CheckConnectedDeviceFailed write into whichever instance is current and return it.
        /// </summary>
        private CommunicationResult _result;
        /// <summary>
        /// Set by cm_OnError when a failing command reports an invalid device. Cleared when
        /// handlers are attached and at the start of CheckConnectedDevice, so ErrorDetails reflects
        /// only the latest operation.
        /// </summary>
        private bool _invalidDeviceDetected;

        /// <summary>
        /// Restores the last used interface and, where supported, the last port from user settings,
        /// so the first operation after start talks to the same connection as last time.
        /// </summary>
        public CommunicationManagerService()
        {
            _communicationInterfaceSelector = new CommunicationInterfaceSelector();

            // With no interfaces at all nothing is selected; later operations then find
            // SelectedInterface null and take their no-interface paths.
            if (_communicationInterfaceSelector.CommunicationInterfaces.Count <= 0)
                return;

            // The saved index is used only while it is below the list count; otherwise the first
            // interface is taken. Example: with 2 interfaces and a saved index of 3, index 0 is
            // selected.
            int nextID = ObjectModel.Miscellaneous.SRMUserSettings.Instance.LastUsedComInterfaceIndex;
            if (nextID < _communicationInterfaceSelector.CommunicationInterfaces.Count)
                _communicationInterfaceSelector.SelectCommunicationInterface(_communicationInterfaceSelector.CommunicationInterfaces[nextID]);
            else
                _communicationInterfaceSelector.SelectCommunicationInterface(_communicationInterfaceSelector.CommunicationInterfaces[0]);

            // The port step needs a selected interface, so the constructor stops here if none
            // resulted from the selection.
            if (_communicationInterfaceSelector.SelectedInterface == null)
                return;

            // Only interfaces that support port selection receive the saved port; the rest are
            // used as selected.
            if (_communicationInterfaceSelector.SelectedInterface.SupportsPortsSelection)
            {
                string comPort = ObjectModel.Miscellaneous.SRMUserSettings.Instance.LastUsedComPort;
                _communicationInterfaceSelector.SelectedInterface.SelectPort(comPort);
            }
        }

        #region ICommunicationManager Members

        /// <summary>
        /// Unlike the other operations, a missing interface is reported with a modal error box
        /// instead of a result value, and the device is not probed with CheckConnectedDevice first.
        /// It returns a filled Configuration, or null when the manager returns false or throws.
        /// </summary>
        public ILibraryBase TransferConfigurationFromDevice()
        {
            if (_communicationInterfaceSelector == null || _communicationInterfaceSelector.SelectedInterface == null)
            {
                MessageBoxView view = new MessageBoxView(ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationInterfaceSelected"),
                            ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"),
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                view.ShowDialog();
                return null;
            }

            // Opening is conditional because GetLiveScreenshot and SendKeys leave the interface
            // open after a successful call.
            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            Configuration configuration = new Configuration();

            // A new manager per operation is wired to this service's relay handlers, so progress,
            // traffic and error events from this transfer reach this service's subscribers; the
            // finally block detaches them again.
            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                ICalReminder calibrationReminder = GetCalibrationReminder();
                IDateTimeAdjuster dateTimeAdjuster = GetDateTimeAdjuster();

                // A false return with no exception is logged and turns the result into null,
                // discarding the partly filled configuration.
                if (!manager.TransferConfigurationFromDevice(configuration, calibrationReminder, dateTimeAdjuster))
                {
                    Logger.WriteError("Error during TransferConfigurationFromDevice. No details available...");
                    configuration = null;
                }

                //Versuchen nicht unterstuetzte Optionen aus dem Caching zu holen...
                if (configuration != null)
                    configuration.CheckForInvalidItems(configuration);
            }
            catch (Exception ex)
            {
                // Any exception from the reminder, adjuster or manager is logged and also yields
                // null, so callers only need to test the return value.
                Logger.WriteException(ex);
                configuration = null;
            }
            finally
            {
                // The interface is closed whatever the outcome, so each configuration transfer
                // leaves it closed even if it was open before the call.
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }

            return configuration;
        }

        /// <summary>
        /// Returns the shared singleton, so calibration reminder state is common to every operation
        /// that passes it to a manager.
        /// </summary>
        private ICalReminder GetCalibrationReminder()
        {
            return CalibrationReminder.Instance;
        }

        /// <summary>
        /// Builds a new adjuster on each call from the two current date/time user settings, so a
        /// changed setting takes effect on the next operation.
        /// </summary>
        private IDateTimeAdjuster GetDateTimeAdjuster()
        {
            return new DateTimeAdjuster(ObjectModel.Miscellaneous.SRMUserSettings.Instance.DoCheckDateTime, ObjectModel.Miscellaneous.SRMUserSettings.Instance.DoCorrectDateTimeAutomatic);
        }

        /// <summary>
        /// Must mirror RegisterForCommunicationManagerEvents: each handler is removed with a new
        /// delegate to the same instance method, which C# delegate equality matches.
        /// ListExecutingXModem is not covered; the firmware methods attach and detach it
        /// themselves.
        /// </summary>
        private void DeRegisterForCommunicationManagerEvents(CommunicationManager cm)
        {
            cm.OnSendCommand -= new ObjectModel.Device_Communication.Interfaces.MessageHandler(cm_OnSendCommand);
            cm.OnReceivedCommand -= new ObjectModel.Device_Communication.Interfaces.MessageHandler(cm_OnReceivedCommand);
            cm.OnNotifyProgress -= new EventHandler<ObjectModel.Common.Interface.ConfigurationTransferInfoEventArgs>(cm_OnNotifyProgress);
            cm.OnError -= new EventHandler<CommunicationManagerEventArgs>(cm_OnError);
            cm.OnSuccess -= new EventHandler<CommunicationManagerEventArgs>(cm_OnSuccess);
        }

        /// <summary>
        /// Besides wiring the five relays, it clears _invalidDeviceDetected so a wrong-device flag
        /// from an earlier operation cannot leak into this one's ErrorDetails.
        /// </summary>
        private void RegisterForCommunicationManagerEvents(CommunicationManager cm)
        {
            cm.OnNotifyProgress += new EventHandler<ObjectModel.Common.Interface.ConfigurationTransferInfoEventArgs>(cm_OnNotifyProgress);
            cm.OnSendCommand += new ObjectModel.Device_Communication.Interfaces.MessageHandler(cm_OnSendCommand);
            cm.OnReceivedCommand += new ObjectModel.Device_Communication.Interfaces.MessageHandler(cm_OnReceivedCommand);
            _invalidDeviceDetected = false;

            cm.OnError += new EventHandler<CommunicationManagerEventArgs>(cm_OnError);
            cm.OnSuccess += new EventHandler<CommunicationManagerEventArgs>(cm_OnSuccess);
        }

        /// <summary>
        /// Forwards the manager as sender, unlike cm_OnSuccess and cm_OnError, which re-raise with
        /// this service as sender.
        /// </summary>
        private void cm_OnNotifyProgress(object sender, ObjectModel.Common.Interface.ConfigurationTransferInfoEventArgs e)
        {
            if (OnNotifyProgress != null)
                OnNotifyProgress(sender, e);
        }

        private void cm_OnSuccess(object sender, CommunicationManagerEventArgs e)
        {
            if (OnSuccess != null)
                OnSuccess(this, e);
        }

        /// <summary>
        /// Walks the failing commands and stops at the first one flagged InvalidDeviceDetected; an
        /// empty list leaves the flag as it was. Each item is cast to the concrete Command type to
        /// read that flag.
        /// </summary>
        private void cm_OnError(object sender, CommunicationManagerEventArgs e)
        {
            //Check einzelnen Commands ob ein ungueltiges Device erkannt wurde...
            foreach (ICommand iCmd in e.CommandList)
            {
                ObjectModel.Device_Communication.Command cmd = (ObjectModel.Device_Communication.Command)iCmd;
                if (cmd.InvalidDeviceDetected)
                {
                    _invalidDeviceDetected = true;
                    break;
                }
            }

            // Relayed after the flag is set, so a subscriber reading ErrorDetails inside its
            // handler already gets the wrong-device text.
            if (OnError != null)
                OnError(this, e);
        }

        /// <summary>
        /// Passes received message text through unchanged when anyone subscribes.
        /// </summary>
        private void cm_OnReceivedCommand(string message)
        {
            if (OnReceivedCommand != null)
                OnReceivedCommand(message);
        }

        /// <summary>
        /// Passes sent message text through unchanged when anyone subscribes.
        /// </summary>
        private void cm_OnSendCommand(string message)
        {
            if (OnSendCommand != null)
                OnSendCommand(message);
        }

        /// <summary>
        /// Returns the selector itself, so a caller that selects another interface or port changes
        /// what every later operation on this service uses.
        /// </summary>
        public ICommunicationInterfaceSelector CommunicationSelector
        {
            get { return _communicationInterfaceSelector; }
        }

        /// <summary>
        /// Subscribers stay attached across operations; only the handlers on each short-lived
        /// manager are added and removed.
        /// </summary>
        public event EventHandler<CommunicationManagerEventArgs> OnError;
        public event MessageHandler OnReceivedCommand;
        public event MessageHandler OnSendCommand;
        public event EventHandler<CommunicationManagerEventArgs> OnSuccess;

        /// <summary>
        /// Exception werden immer innerhalb dieser Methode behandelt!
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        public bool TransferConfigurationToDevice(IConfiguration configuration)
        {
            // Unlike the read methods it does not probe the device with CheckConnectedDevice; it
            // needs only a selected interface and returns false without any message otherwise.
            if (_communicationInterfaceSelector.SelectedInterface == null)
                return false;

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                ICalReminder calibrationReminder = GetCalibrationReminder();
                IDateTimeAdjuster dateTimeAdjuster = GetDateTimeAdjuster();

                // Returning from inside try still runs the finally block, so the interface is
                // closed and handlers removed before false reaches the caller.
                if (!manager.TransferConfigurationToDevice(configuration, calibrationReminder, dateTimeAdjuster))
                    return false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and reported as false, so callers cannot tell a thrown
                // error from a refused transfer.
                Logger.WriteException(ex);
                return false;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
            return true;
        }

        /// <summary>
        /// Relays the manager's ListExecutingXModem event; the two firmware transfer methods wire
        /// it only for the length of their call.
        /// </summary>
        public event EventHandler UpdateToDevice;
        private void manager_ListExecutingXModem(object sender, EventArgs e)
        {
            if (UpdateToDevice != null)
                UpdateToDevice(this, e);
        }

        /// <summary>
        /// Sends a bootloader image over the selected interface, passing the caller's sender object
        /// on to the manager. Only the XModem event is wired, not the usual relays, so no progress
        /// or error events come through during this transfer.
        /// </summary>
        public ObjectModel.Device_Communication.XModem.Interfaces.UpdateError TransferBootloaderToDevice(MemoryStream memoryStream, object sender)
        {
            if (_communicationInterfaceSelector.SelectedInterface == null)
                return ObjectModel.Device_Communication.XModem.Interfaces.UpdateError.PortNotAvailable;

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            manager.ListExecutingXModem += new EventHandler(manager_ListExecutingXModem);

            // Default when BootloaderToDevice throws: the exception is logged and GeneralError is
            // returned; a normal return overwrites it.
            ObjectModel.Device_Communication.XModem.Interfaces.UpdateError updateError = ObjectModel.Device_Communication.XModem.Interfaces.UpdateError.GeneralError;

            try
            {
                updateError = manager.BootloaderToDevice(sender, memoryStream);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
            finally
            {
                manager.ListExecutingXModem -= new EventHandler(manager_ListExecutingXModem);
                // Closing is guarded by IsOpen here, unlike the configuration and read methods,
                // which call Close unconditionally.
                if (_communicationInterfaceSelector.SelectedInterface.IsOpen)
                    _communicationInterfaceSelector.SelectedInterface.Close();
            }
            return updateError;
        }

        /// <summary>
        /// Same flow as TransferBootloaderToDevice, passing the background worker and the USB flag
        /// to the manager. A missing interface gives PortNotAvailable and an exception gives
        /// GeneralError.
        /// </summary>
        public ObjectModel.Device_Communication.XModem.Interfaces.UpdateError TransferUpdatePackageToDevice(MemoryStream memoryStream, BackgroundWorker backgroundWorker, bool usbPortForUpdate)
        {
            if (_communicationInterfaceSelector.SelectedInterface == null)
                return ObjectModel.Device_Communication.XModem.Interfaces.UpdateError.PortNotAvailable;

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            manager.ListExecutingXModem += new EventHandler(manager_ListExecutingXModem);

            ObjectModel.Device_Communication.XModem.Interfaces.UpdateError updateError = ObjectModel.Device_Communication.XModem.Interfaces.UpdateError.GeneralError;

            try
            {
                updateError = manager.TransferUpdatePackageToDevice(backgroundWorker, memoryStream, usbPortForUpdate);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
            finally
            {
                manager.ListExecutingXModem -= new EventHandler(manager_ListExecutingXModem);
                if (_communicationInterfaceSelector.SelectedInterface.IsOpen)
                    _communicationInterfaceSelector.SelectedInterface.Close();
            }
            return updateError;
        }

        public event EventHandler<ObjectModel.Common.Interface.ConfigurationTransferInfoEventArgs> OnNotifyProgress;

        #endregion

        #region ICommunicationManagerService Members

        /// <summary>
        /// Die Methode liefert null im Fehlerfall
        /// Exceptions werden innerhalb dieser Methode behandelt
        /// </summary>
        /// <param name="aResult"></param>
        /// <returns></returns>
        public Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces.IDatabaseBase ReadInfoMeasurements(ref CommunicationResult aResult)
        {
            //1) Pruefen ob der der IFR geeignet ist...
            _result = new CommunicationResult();

            // A true result from CheckConnectedDevice also means a selector and SelectedInterface
            // exist, so the Open call below does not meet a null interface.
            if (!CheckConnectedDevice())
            {
                _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle");
                _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                // The caller's result gets only the caption and text here, and the method returns
                // null.
                aResult = _result;
                return null;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            // A new DeviceMemory is filled by the manager and returned on success; the two null
            // arguments are passed where the configuration methods pass a calibration reminder and
            // date/time adjuster.
            ObjectModel.Database_DeviceMemory.Interfaces.IDatabaseBase database = new ObjectModel.Database_DeviceMemory.DeviceMemory();
            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                if (!manager.ReadInfoMeasurements(database, null, null))
                {
                    Logger.WriteError("Error during ReadInfoMeasurements. No details available...");
                    database = null;
                }

                // The manager can finish while flagging invalid measurements; the database is then
                // kept, but the result turns false with the reading-measurements texts, and the
                // flag on the manager is reset.
                if (manager._errorMeasurementsInvalid)
                {
                    _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorReadingMeasurementsTitle");
                    _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorReadingMeasurements");
                    _result.Result = false;
                    manager._errorMeasurementsInvalid = false;
                }
                else
                {
                    _result.Result = true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                database = null;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }

            // A null database, from a false return or an exception, overrides any earlier outcome
            // with the generic read-failed texts. Example: a false return without the
            // invalid-measurement flag first sets Result true in the else branch, then this block
            // sets it false again.
            if (database == null)
            {
                _result.Result = false;
                _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle");
                _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedText");
            }

            // The caller receives the same object as _result; later calls replace the field with a
            // new instance and leave this one untouched.
            aResult = _result;
            return database;
        }


        /// <summary>
        /// Die Methode liefert false im Fehlerfall
        /// Exceptions werden innerhalb dieser Methode behandelt
        /// </summary>
        /// <param name="screenshot"></param>
        /// <returns></returns>
        public CommunicationResult ReadScreenshot(ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm screenshot)
        {
            // Wraps the single screenshot in a one-item list and reuses ReadScreenshots; the
            // failed list is dropped, so only the returned result reports failure.
            List<ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm> measurements = new List<ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm>();
            measurements.Add(screenshot);
            List<ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm> temp;

            CommunicationResult cResult = ReadScreenshots(measurements, out temp);
            return cResult;
        }

        public CommunicationResult ReadScreenshots(List<ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm> screenshots, out List<ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm> failedScreenshots)
        {
            _result = new CommunicationResult();

            // Set before any return, so the early paths hand back an empty list rather than an
            // unassigned one.
            failedScreenshots = new List<ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm>();

            // Check, ob Daten schon gelesen wurden
            if (AllDataAvailable(screenshots))
            {
                // When every screenshot's data is already loaded nothing is sent, so no device
                // needs to be connected.
                _result.Result = true;
                return _result;
            }

            if (!CheckConnectedDevice())
            {
                // Fehlgeschlagene Screenshots hinzufügen
                CommunicationManager.AddMeasurementsToFailed(screenshots, failedScreenshots);

                // With no device every requested screenshot is copied into the failed list, and
                // the result carries the shared dataset-read failure texts.
                return CheckConnectedDeviceFailed();
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                // The manager's result replaces _result and the manager fills the failed list; a
                // false result goes back as the manager built it.
                _result = manager.ReadScreenshots(screenshots, out failedScreenshots);
                if (!_result.Result)
                {
                    Logger.WriteError("Error during Read Screenshot. No details available...");
                    return _result;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                // If the manager throws, _result is still the object created at the start, and
                // ReadScreenShotsFailed marks it failed with the screenshot-specific caption and
                // text.
                return ReadScreenShotsFailed();
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }

            // Reaching here means the manager result was true; Result is set true on that same
            // object before returning it.
            _result.Result = true;
            return _result;
        }

        /// <summary>
        /// Marks the current _result failed with the screenshot caption and text and returns that
        /// same object rather than a new one.
        /// </summary>
        private CommunicationResult ReadScreenShotsFailed()
        {
            _result.Result = false;
            _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadSubMeasurementFailedScreenshotCaption");
            _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadSubMeasurementFailedScreenshotText");
            return _result;
        }

        /// <summary>
        /// A screenshot counts as loaded only when its sub-measurement info is read and the
        /// sub-measurement at index NumberSubindices is a screenshot sub-measurement with its data
        /// read. Only that one index is tested, e.g. with NumberSubindices 3 only sub-measurement 3
        /// is checked. An empty list returns true.
        /// </summary>
        private bool AllDataAvailable(List<ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm> screenshots)
        {
            foreach (ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.IMeasurementNewScreenshotTzm newScreenshot in screenshots)
            {
                if (!newScreenshot.IsInfoSubMeasurementsRead)
                    return false;
                // The as-cast gives null both for a missing sub-measurement and for one of another
                // type, and either case counts as not loaded.
                ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.ISubMeasurementScreenshotTzm subScreenshot = newScreenshot.GetSubmeasurement(newScreenshot.NumberSubindices) as ObjectModel.Database_DeviceMemory.Screenshots.Interfaces.ISubMeasurementScreenshotTzm;
                if (subScreenshot == null)
                    return false;
                if (!subScreenshot.IsSubDataReadTzm)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Die Methode liefert false im Fehlerfall
        /// Exceptions werden innerhalb dieser Methode behandelt
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        public CommunicationResult ReadDeviceIdxInfoSubNodes(ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm measurement)
        {
            // Reads sub-measurement info for one measurement. Unlike the list reads there is no
            // check for already loaded data, so the device is contacted whenever
            // CheckConnectedDevice succeeds.
            _result = new CommunicationResult();

            if (!CheckConnectedDevice())
            {
                _result.Result = false;
                _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedCaption");
                _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedText");
                return _result;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                // If this call throws, _result is still the object created at the start, and the
                // catch returns it after logging.
                _result = manager.ReadInfoSubMeasurements(measurement);
                if (!_result.Result)
                {
                    Logger.WriteError("Error during ReadInfoMeasurements. No details available...");
                    return _result;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return _result;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }

            // Checked only after a successful read; by now the finally block has closed the
            // interface. The invalid-measurement flag turns the result false with the
            // reading-measurements texts, otherwise Result becomes true.
            if (manager._errorMeasurementsInvalid)
            {
                _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorReadingMeasurementsTitle");
                _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorReadingMeasurements");
                _result.Result = false;
                manager._errorMeasurementsInvalid = false;
            }
            else
            {
                _result.Result = true;
            }

            return _result;
        }

        /// <summary>
        /// Die Methode liefert false im Fehlerfall
        /// Exceptions werden innerhalb dieser Methode behandelt
        /// </summary>
        /// <param name="subMeasurement"></param>
        /// <returns></returns>
        public CommunicationResult ReadSubMeasurement(ObjectModel.Database_DeviceMemory.Common.Interfaces.ISubMeasurementTzm subMeasurement)
        {
            // Same flow as ReadDeviceIdxInfoSubNodes for a single sub-measurement, but without the
            // invalid-measurement check after the read.
            _result = new CommunicationResult();

            if (!CheckConnectedDevice())
            {
                _result.Result = false;
                _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedCaption");
                _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedText");
                return _result;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                _result = manager.ReadSubMeasurement(subMeasurement);
                if (!_result.Result)
                {
                    Logger.WriteError("Error during ReadInfoMeasurements. No details available...");
                    return _result;
                }
            }
            catch (Exception ex)
            {
                // An exception is logged only when the sub-measurement's data is marked valid;
                // otherwise it is dropped without a log entry, and in both cases the starting
                // _result is returned.
                if (subMeasurement.IsSubDataValid)
                    Logger.WriteException(ex);
                return _result;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }

            _result.Result = true;
            return _result;
        }

        /// <summary>
        /// Die Methode liefert false im Fehlerfall
        /// Exceptions werden innerhalb dieser Methode behandelt
        /// </summary>
        /// <param name="measurements"></param>
        /// <returns></returns>
        public CommunicationResult ReadMeasurementsComplete(List<ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm> measurements, out List<ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm> failedMeasurements)
        {
            _result = new CommunicationResult();
            // The manager is created before the try block because the finally block always
            // deregisters it. Early returns inside the try still close the interface, if one is
            // selected, and remove the handlers, even when they were never added. Removing a
            // handler that is not attached has no effect in C#.
            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);

            try
            {
                // Assigned inside try, so the catch has to assign the out parameter again for the
                // language's definite-assignment rule on every return path.
                failedMeasurements = new List<ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm>();

                // Check, ob Daten schon gelesen wurden
                if (AllDataAvailable(measurements))
                {
                    _result.Result = true;
                    return _result;
                }

                // With no device all requested measurements are copied into the failed list; when
                // the manager runs, the manager decides which ones failed.
                if (!CheckConnectedDevice())
                {
                    // Messungen zu fehlgeschlagenen Messungen hinzufügen
                    CommunicationManager.AddMeasurementsToFailed(measurements, failedMeasurements);
                    _result.Result = false;
                    _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedCaption");
                    _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedText");
                    return _result;
                }

                if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                    _communicationInterfaceSelector.SelectedInterface.Open();

                // Handlers are attached only after the device check passed; until then the flag
                // reset inside CheckConnectedDevice is what clears earlier wrong-device state.
                RegisterForCommunicationManagerEvents(manager);

                // Commands ausführen
                _result = manager.ReadMeasurementsComplete(measurements, out failedMeasurements);
                // A false manager result is returned as the manager built it, together with the
                // failed list it filled.
                if (!_result.Result)
                {
                    Logger.WriteError("Error during ReadInfoMeasurements. No details available...");
                    return _result;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                // After an exception the failed list is reset to empty, and _result, still the
                // object from the start since the assignment did not happen, is returned without
                // further changes.
                failedMeasurements = new List<ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm>();
                return _result;
            }
            finally
            {
                // The null check is needed because this finally block also runs after the device
                // check failed for lack of a selected interface.
                if (_communicationInterfaceSelector.SelectedInterface != null)
                    _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }

            _result.Result = true;
            return _result;
        }

        /// <summary>
        /// Prüfen, ob alle Daten schon geladen sind
        /// </summary>
        private bool AllDataAvailable(List<ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm> measurements)
        {
            // A measurement counts as loaded when its sub-measurement info is read, every
            // sub-measurement from 1 through NumberSubindices exists with its data read, and its
            // voice comment is read if it has one. Example: NumberSubindices 2 with
            // sub-measurement 2 unread returns false at once; NumberSubindices 0 checks no
            // sub-measurements. An empty list returns true.
            foreach (ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm measurement in measurements)
            {
                if (!measurement.IsInfoSubMeasurementsRead)
                    return false;

                for (int i = 1; i <= measurement.NumberSubindices; i++)
                {
                    ObjectModel.Database_DeviceMemory.Common.Interfaces.ISubMeasurementTzm sub = measurement.GetSubmeasurement(i);
                    if (sub == null)
                        return false;

                    if (!sub.IsSubDataReadTzm)
                        return false;
                }

                if (measurement.VoiceCommentAvailable && !measurement.IsVoiceCommentRead)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Die Methode liefert false im Fehlerfall
        /// Exceptions werden innerhalb dieser Methode behandelt
        /// </summary>
        /// <param name="measurement"></param>
        /// <returns></returns>
        public CommunicationResult ReadVoiceComment(ObjectModel.Database_DeviceMemory.Common.Interfaces.IMeasurementNewTzm measurement)
        {
            _result = new CommunicationResult();
            // An already read voice comment returns success without touching the device or needing
            // one connected.
            if (measurement.IsVoiceCommentRead)
            {
                _result.Result = true;
                return _result;
            }

            // A missing device gives the shared dataset-read failure texts through
            // CheckConnectedDeviceFailed.
            if (!CheckConnectedDevice())
                return CheckConnectedDeviceFailed();

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                _result = manager.ReadVoiceComment(measurement);
                if (!_result.Result)
                {
                    Logger.WriteError("Error during ReadVoiceComments. No details available...");
                    return _result;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                // An exception also ends with the generic dataset-read failure texts, written into
                // the object created at the start.
                _result.Result = false;
                _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedCaption");
                _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedText");
                return _result;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }

            _result.Result = true;
            return _result;
        }

        /// <summary>
        /// Exceptions werden innerhalb dieser Methode behandelt
        /// </summary>
        public void GetLiveScreenshot(ref CommunicationResult aResult, bool aIsInitialized, bool aBinaryTransfer)
        {
            // Success keeps the interface open, so repeated live screenshots reuse the connection;
            // only a false return or an exception sets this flag and closes it. CloseInterface
            // ends a connection left open this way.
            bool closeSelectedInterface = false;

            // The device is probed only when no interface is open; an interface that is already
            // open skips CheckConnectedDevice and its auto-scan, which keeps repeated calls short.
            _result = new CommunicationResult();

            //1) Pruefen ob der der IFR geeignet ist...
            if ((_communicationInterfaceSelector.SelectedInterface == null || !_communicationInterfaceSelector.SelectedInterface.IsOpen) && !CheckConnectedDevice())
            {
                _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle");
                _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                // aResult is assigned only on this failure path; on the other paths the caller's
                // object stays as it was passed in.
                aResult = _result;
                return;
            }
            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                // A false return is logged and marks the interface for closing; the handlers are
                // detached either way.
                if (!manager.GetLiveScreenshot(null, null, aIsInitialized, aBinaryTransfer))
                {
                    Logger.WriteError("Error during ReadInfoMeasurements. No details available...");
                    closeSelectedInterface = true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                closeSelectedInterface = true;
            }
            finally
            {
                if (closeSelectedInterface)
                    _communicationInterfaceSelector.SelectedInterface.Close();

                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        /// <summary>
        /// Sends a key command list to the device with the same open-connection handling as
        /// GetLiveScreenshot: the device is probed only when no interface is open, and success
        /// leaves the interface open.
        /// </summary>
        public void SendKeys(ref CommunicationResult aResult, ObjectModel.Device_Communication.Interfaces.ICommandList keyvalue)
        {
            bool closeSelectedInterface = false;

            _result = new CommunicationResult();

            //1) Pruefen ob der der IFR geeignet ist...
            if ((_communicationInterfaceSelector.SelectedInterface == null || !_communicationInterfaceSelector.SelectedInterface.IsOpen) && !CheckConnectedDevice())
            {
                _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle");
                _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                aResult = _result;
                return;
            }
            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                // A false return or an exception closes the interface, so the next call probes the
                // device again.
                if (!manager.SendKeys(null, null, keyvalue))
                {
                    Logger.WriteError("Error during SendKeys. No details available...");
                    closeSelectedInterface = true;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                closeSelectedInterface = true;
            }
            finally
            {
                if (closeSelectedInterface)
                    _communicationInterfaceSelector.SelectedInterface.Close();

                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        /// <summary>
        /// Marks the current _result failed with the dataset-read caption and text and returns it;
        /// callers first replace _result with a new instance.
        /// </summary>
        private CommunicationResult CheckConnectedDeviceFailed()
        {
            _result.Result = false;
            _result.Message.Caption = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedCaption");
            _result.Message.Text = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ReadDatasetInfoFromDeviceFailedText");
            return _result;
        }

        /// <summary>
        /// options stays null when the device check fails. A false manager result appends
        /// ErrorDetails, which adds the wrong-device text when cm_OnError saw an invalid device
        /// during this call. An exception returns false with errorMessage still empty.
        /// </summary>
        public bool GetAvailableOptions(out List<ObjectModel.Device_Communication.Commands.Configuration.DeviceOption> options, out string errorMessage)
        {
            errorMessage = string.Empty;
            options = null;

            if (!CheckConnectedDevice())
            {
                errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                return false;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                ICalReminder calibrationReminder = GetCalibrationReminder();
                IDateTimeAdjuster dateTimeAdjuster = GetDateTimeAdjuster();

                bool result = manager.GetAvailableOptions(out options, calibrationReminder, dateTimeAdjuster);
                if (!result)
                    errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorReadingOptions") + ErrorDetails;

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        /// <summary>
        /// Like GetAvailableOptions, but a failed deactivation gets only its own message, without
        /// the ErrorDetails suffix.
        /// </summary>
        public bool DeactivateOption(ObjectModel.Device_Communication.Commands.Configuration.DeviceOption option, out string errorMessage)
        {
            errorMessage = string.Empty;

            if (!CheckConnectedDevice())
            {
                errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                return false;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                bool result = manager.DeactivateOption(option);
                if (!result)
                    errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorDeActivateOption");

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        /// <summary>
        /// Returns false with info null when no device is found; otherwise the manager fills info,
        /// and the return inside try still passes through the finally block.
        /// </summary>
        public bool GetDeviceInfo(out VersionInfo info)
        {
            info = null;

            if (!CheckConnectedDevice())
            {
                return false;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);


            try
            {
                return manager.GetDeviceInfo(out info);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        /// <summary>
        /// Returns true only when the manager yields version info for a new session, using the
        /// calibration reminder and date/time adjuster; the locally created VersionInfo is replaced
        /// by that return value.
        /// </summary>
        public bool CheckDeviceInformationAtCommunicationStart(out ObjectModel.Common.ItemBase aItem)
        {
            aItem = null;

            if (!CheckConnectedDevice())
            {
                return false;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                Session session = new Session();
                VersionInfo info = new VersionInfo();
                ICalReminder calibrationReminder = GetCalibrationReminder();
                IDateTimeAdjuster dateTimeAdjuster = GetDateTimeAdjuster();

                info = manager.CheckDeviceInformationAtCommunicationStart(session, calibrationReminder, dateTimeAdjuster);
                if (info == null)
                    return false;
                return true;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        /// <summary>
        /// Passes the option and code to the manager; a refusal sets the activate-option message
        /// without ErrorDetails, an exception leaves errorMessage empty.
        /// </summary>
        public bool ActivateOption(ObjectModel.Device_Communication.Commands.Configuration.DeviceOption option, string code, out string errorMessage)
        {
            errorMessage = string.Empty;

            if (!CheckConnectedDevice())
            {
                errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                return false;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                bool result = manager.ActivateOption(option, code);
                if (!result)
                    errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorActivateOption");

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        /// <summary>
        /// Closes only an interface that exists and is open, so it can be called at any time, for
        /// example to end a connection left open by GetLiveScreenshot or SendKeys.
        /// </summary>
        public void CloseInterface()
        {
            if (_communicationInterfaceSelector != null && _communicationInterfaceSelector.SelectedInterface != null && _communicationInterfaceSelector.SelectedInterface.IsOpen)
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
            }
        }

        public bool GetNetworkConfiguration(out ObjectModel.Extras.NetworkSettings.Interfaces.IIpConfigAll aIpConfigAll, out ObjectModel.Extras.NetworkSettings.Interfaces.IIpServerSettings aIpServerSettings, out string errorMessage)
        {
            // Both out values start null, so a failed device check hands back null settings with
            // the no-device message.
            errorMessage = string.Empty;
            aIpConfigAll = null;
            aIpServerSettings = null;
            if (!CheckConnectedDevice())
            {
                errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                return false;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                ICalReminder calibrationReminder = GetCalibrationReminder();
                IDateTimeAdjuster dateTimeAdjuster = GetDateTimeAdjuster();

                bool result = manager.GetNetworkSettings(out aIpConfigAll, out aIpServerSettings, calibrationReminder, dateTimeAdjuster);
                if (!result)
                    errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorReadingNetworkSettings") + ErrorDetails;
                // A null hostname in the read settings replaces any earlier error text with its
                // own message and forces false, even when the manager reported success.
                if (aIpConfigAll.Hostname == null)
                {
                    errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorNoIDA2");
                    return false;
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        public bool SetNetworkConfiguration(ObjectModel.Extras.NetworkSettings.Interfaces.IIpConfigAll aIpConfigAll, ObjectModel.Extras.NetworkSettings.Interfaces.IIpServerSettings aIpServerSettings, out string errorMessage)
        {
            // Fails with the no-device message before the interface is opened or a manager is
            // created.
            errorMessage = string.Empty;

            if (!CheckConnectedDevice())
            {
                errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_NoCommunicationComInvalid");
                return false;
            }

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            try
            {
                // Short-circuit evaluation skips SetNetworkSettings when the hostname is null, so
                // result is false without any device write.
                bool result = aIpConfigAll.Hostname != null && manager.SetNetworkSettings(aIpConfigAll, aIpServerSettings, null, null);
                if (!result)
                    errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorWritingNetworkSettings") + ErrorDetails;
                // A null hostname in the settings passed in forces false with its own message.
                // Such settings (nothing was read) are not written (see result above).
                if (aIpConfigAll.Hostname == null)
                {
                    errorMessage = ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_ErrorNoIDASettingValues");
                    return false;
                }

                return result;
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
        }

        /// <summary>
        /// Clears the wrong-device flag first, then needs a selector with a selected interface. An
        /// interface that implements IAutoScanInterface decides by running its own auto-scan; any
        /// other is probed by the static CommunicationManager check.
        /// </summary>
        public bool CheckConnectedDevice()
        {
            _invalidDeviceDetected = false;

            if (_communicationInterfaceSelector == null || _communicationInterfaceSelector.SelectedInterface == null)
                return false;

            IAutoScanInterface scanInterface = CommunicationSelector.SelectedInterface as IAutoScanInterface;
            if (scanInterface != null)
                return scanInterface.PerformAutoScan();

            return CommunicationManager.CheckConnectedDevice(CommunicationSelector.SelectedInterface);
        }

        /// <summary>
        /// No explicit null check is needed: the as-cast of a null SelectedInterface gives null, so
        /// both no selection and an interface without auto-scan return PortNotAvailable.
        /// </summary>
        public ObjectModel.Device_Communication.XModem.Interfaces.UpdateError CheckConnectedDeviceXModem(BackgroundWorker backgroundWorker)
        {
            IAutoScanInterface mscInterface = CommunicationSelector.SelectedInterface as IAutoScanInterface;
            if (mscInterface != null)
                return mscInterface.PerformAutoScanXModem(backgroundWorker);

            return ObjectModel.Device_Communication.XModem.Interfaces.UpdateError.PortNotAvailable;
        }

        /// <summary>
        /// Runs the start-of-communication check with UseRemoteOnOffForTimeAdjuster set on a new
        /// session and returns true when version info came back. An exception is logged and leaves
        /// info null, so the result is false.
        /// </summary>
        public bool CheckCalibrationIfNecessary()
        {
            bool check = false;
            if (!CheckConnectedDevice())
                return check;

            if (!_communicationInterfaceSelector.SelectedInterface.IsOpen)
                _communicationInterfaceSelector.SelectedInterface.Open();

            CommunicationManager manager = new CommunicationManager(_communicationInterfaceSelector);
            RegisterForCommunicationManagerEvents(manager);

            ICalReminder calibrationReminder = GetCalibrationReminder();
            IDateTimeAdjuster dateTimeAdjuster = GetDateTimeAdjuster();
            Session session = new Session();
            VersionInfo info = null;

            try
            {
                session.UseRemoteOnOffForTimeAdjuster = true;
                info = manager.CheckDeviceInformationAtCommunicationStart(session, calibrationReminder, dateTimeAdjuster);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
            finally
            {
                _communicationInterfaceSelector.SelectedInterface.Close();
                DeRegisterForCommunicationManagerEvents(manager);
            }
            return info != null;
        }

        /// <summary>
        /// Example: after an options or network read in which a command flagged an invalid device,
        /// this gives two line breaks followed by the wrong-device text, which the caller appends
        /// to its own message; otherwise it is empty and appending changes nothing.
        /// </summary>
        public string ErrorDetails
        {
            get
            {
                if (_invalidDeviceDetected)
                    return Environment.NewLine + Environment.NewLine + ObjectModel.Miscellaneous.LanguagePicker.Instance.GetValueForID("ID_WrongDeviceTypeFound");
                else
                    return string.Empty;
            }
        }

        #endregion


    }
}
