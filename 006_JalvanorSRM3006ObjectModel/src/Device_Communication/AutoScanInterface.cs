using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Implements the communication to an SRM2006 via an USB to RS232 adapter.
    /// This interface checks for the latest used vendor id and the latest used serial number. If the latest used vendor id and serial number is not
    /// available the interface tries to find an available device.
    /// </summary>
    internal class AutoScanInterface : IAutoScanInterface
    {
        /// <summary>
        /// Event that will be fired, when data was received.
        /// </summary>
        public event DataReceived OnDataReceived;

        /// <summary>
        /// Event that will be fired, when communication interface was opened.
        /// </summary>
        public event EventHandler OnOpened;

        /// <summary>
        /// Event that will be fired, when communication interface was closed.
        /// </summary>
        public event EventHandler OnClosed;

        /// <summary>
        /// Latest selected com port.
        /// </summary>
        private string _lastSelectedPortName;
        
        /// <summary>
        /// Stores the communication interface.
        /// </summary>
        private readonly ICommunicationInterface _comInterface;
        
        /// <summary>
        /// Constructor.
        /// </summary>
        internal AutoScanInterface()
        {
            // The port remembered from the last successful scan, which PerformAutoScan tries
            // before all others; may be null or empty.
            this._lastSelectedPortName = SRMUserSettings.Instance.LastUsedAutoScanPortName;
            
            this._comInterface = new ComPortCommunicationInterface();
            // Each event of the wrapped port is re-raised from this object, so subscribers see
            // this instance as sender instead of the inner interface.
            this._comInterface.OnDataReceived += new DataReceived(comInterface_OnDataReceived);
            this._comInterface.OnOpened += new EventHandler(comInterface_OnOpened);
            this._comInterface.OnClosed += new EventHandler(comInterface_OnClosed);
            this._comInterface.OnUsbRemoved += new UsbRemovedDelegate(_comInterface_OnUsbRemoved);
        }

        /// <summary>
        /// Forwards a USB removal from the wrapped port; does nothing when no one is subscribed.
        /// </summary>
        private void _comInterface_OnUsbRemoved(string usbName)
        {
            if (OnUsbRemoved != null)
            {
                OnUsbRemoved(usbName);
            }
        }

        /// <summary>
        /// Handler for closed event of communication interface. Forwards event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        void comInterface_OnClosed(object sender, EventArgs e)
        {
            if(OnClosed != null)
            {
                OnClosed(this, e);
            }
        }

        /// <summary>
        /// Handler for opened event of communication interface. Forwards event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arguments.</param>
        void comInterface_OnOpened(object sender, EventArgs e)
        {
            if(OnOpened != null)
            {
                OnOpened(this, e);
            }
        }

        /// <summary>
        /// Handler for data received event of communication interface. Forwards event.
        /// </summary>
        /// <param name="data">Data.</param>
        void comInterface_OnDataReceived(char[] data)
        {
            if(OnDataReceived != null)
            {
                OnDataReceived(data);
            }
        }

        /// <summary>
        /// Indicates, if the communication interface offers the ability to select com ports.
        /// </summary>
        public bool SupportsPortsSelection
        {
            // Port choice is made by the scan itself, so manual selection is always refused and
            // the port list is always empty.
            get { return false; }
        }

        /// <summary>
        /// Select a port to open.
        /// </summary>
        /// <param name="portname">Name of the port.</param>
        /// <returns>True if operation was succeeded.</returns>
        public bool SelectPort(string portname)
        {
            return false;
        }

        /// <summary>
        /// Selected port.
        /// </summary>
        public string SelectedPort { get { return string.Empty; } }

        /// <summary>
        /// All available port names.
        /// </summary>
        public string[] PortNames { get { return new string[] { }; } }

        /// <summary>
        /// Close port.
        /// </summary>
        /// <returns>True if port could be closed.</returns>
        public bool Close() 
        { 
            return this._comInterface.Close();
        }

        /// <summary>
        /// Open connection.
        /// </summary>
        /// <returns>True if port could be opened.</returns>
        public bool Open() 
        {
            return this._comInterface.Open(); 
        }

        /// <summary>
        /// Indicates a connection.
        /// </summary>
        public bool IsOpen 
        {
            get { return this._comInterface.IsOpen;  }
        }

        /// <summary>
        /// Write a string.
        /// </summary>
        /// <param name="data">Data to write.</param>
        /// <returns>True if the data was written.</returns>
        public bool Write(string data) 
        {
            return this._comInterface.Write(data);
        }

        /// <summary>
        /// Write a byte array.
        /// </summary>
        /// <param name="data">Data to write.</param>
        /// <returns>True if the data was written.</returns>
        public bool Write(byte[] data) 
        {
            return this._comInterface.Write(data); 
        }

        /// <summary>
        /// Reset time interval for writing a string.
        /// </summary>
        public void ResetTimeOutWrite() 
        {
            this._comInterface.ResetTimeOutWrite();
        }

        /// <summary>
        /// Set time interval for writing a string.
        /// </summary>
        /// <param name="timeout"> Time in ms for waiting.</param>
        public void SetTimeOutWrite(int timeout) 
        { 
            this._comInterface.SetTimeOutWrite(timeout); 
        }

        /// <summary>
        /// Bytes in receive buffer.
        /// </summary>
        /// <returns>Bytes in receive buffer.</returns>
        public int BytesInRcvBuffer() 
        { 
            return this._comInterface.BytesInRcvBuffer(); 
        }

        /// <summary>
        /// Performs an auto scan (find any SRM com port) for an SRM and open device.
        /// Communication interface must be opened before.
        /// After any error, the communication interface will be closed!!!
        /// </summary>
        /// <returns>True if connection is established.</returns>
        public bool PerformAutoScan()
        {
            // The list is read once; ports that appear during the scan are not tried here.
            String[] serialPortNames = this._comInterface.PortNames;

            Logger.WriteCommunication("Scan for connected devices...");

            //at first check the last known serial port
            if (CheckLastSelectedPort(serialPortNames))
            {
                return true;
            }

            foreach (string portName in serialPortNames)
            {
                // Skipped because CheckLastSelectedPort has just tried it and it failed.
                if (portName == _lastSelectedPortName)
                {
                    continue;
                }

                if (CheckPort(portName))
                {
                    // Stored in the user settings so the next scan, also after a restart, tries
                    // this port first.
                    SaveLastUsedPort(portName);
                    return true;
                }
            }

            // False also when no ports exist at all.
            return false;
        }

        /// <summary>
        /// A port counts only when it can be selected and a device answers on it; selecting alone
        /// is not enough.
        /// </summary>
        private bool CheckPort(string port)
        {
            Logger.WriteCommunication("Checking " + port);

            if (this._comInterface.SelectPort(port) == false)
            {
                return false;
            }

            //Check for any connected device
            if (CommunicationManager.CheckConnectedDevice(this._comInterface))
            {
                return true;
            }
            
            return false;
        }

        private void SaveLastUsedPort(string port)
        {
            _lastSelectedPortName = port;
            SRMUserSettings.Instance.LastUsedAutoScanPortName = port;
        }

        /// <summary>
        /// Only tried if the remembered port is still in the current port list; a null or empty
        /// remembered name skips this step.
        /// </summary>
        private bool CheckLastSelectedPort(string[] serialPortNames)
        {
            if (String.IsNullOrEmpty(_lastSelectedPortName) == false)
            {
                foreach (string portName in serialPortNames)
                {
                    if (portName == _lastSelectedPortName && CheckPort(portName))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Performs an auto scan (find any SRM com port) for an SRM and open device and checks for Firmware registered via xModem.
        /// Communication interface must be closed before.
        /// After any error, the communication interface will be closed!!!
        /// </summary>
        /// <returns>True if connection is established.</returns>
        public UpdateError PerformAutoScanXModem(BackgroundWorker backgroundWorker)
        {
            // Stays CommunicationError if no port can be selected in any pass.
            UpdateError result = UpdateError.CommunicationError;

            IList<string> serialPortNames = new List<String>(this._comInterface.PortNames);

            int loops = 0;
            // Spreads about 100 attempts over all ports, e.g. 4 ports give 25 passes and 3 ports
            // give 33; with no ports 100 passes are made that only watch for new ports. With more
            // than 100 ports this is 0 and nothing is tried.
            loops = serialPortNames.Count == 0 ? 100 : 100 / serialPortNames.Count;
            for (int i = 0; i < loops; i++)
            {
                foreach (string portName in serialPortNames)
                {
                    // Closed before switching ports, as the wrapped interface has a single port
                    // open at a time.
                    if (this._comInterface.IsOpen)
                    {
                        this._comInterface.Close();
                    }
                    if (this._comInterface.SelectPort(portName))
                    {
                        result = CommunicationManager.CheckConnectedDeviceXModem(this._comInterface, backgroundWorker);
                        switch (result)
                        {
                            case UpdateError.NoError:
                            // A device that answers, even the wrong target, ends the scan and its
                            // port is remembered.
                            case UpdateError.WrongTargetDevice:
                                {
                                    break;
                                }
                            default:
                                {
                                    // Other errors move on to the next port unless the user
                                    // cancelled, in which case the scan stops and the port is
                                    // still remembered.
                                    if (result != UpdateError.Cancel && !backgroundWorker.CancellationPending)
                                    {
                                        continue;
                                    }
                                    break;
                                }
                        }
                        SaveLastUsedPort(portName);
                        return result;
                    }
                }
                // Closed before rereading the port list, so the next pass starts with no port
                // open.
                if (this._comInterface.IsOpen)
                {
                    this._comInterface.Close();
                }
                // Catches a device that shows up as a new port during the scan, such as one
                // restarting into its upload mode; that port is already selected on return.
                string newSerialPortName = this.checkIfNewSerialPortDetected(serialPortNames, backgroundWorker);
                if (newSerialPortName != "")
                {
                    result = CommunicationManager.CheckConnectedDeviceXModem(this._comInterface, backgroundWorker);
                    switch (result)
                    {
                        case UpdateError.NoError:
                        case UpdateError.WrongTargetDevice:
                            {
                                break;
                            }
                        default:
                            {
                                if (result != UpdateError.Cancel && !backgroundWorker.CancellationPending)
                                {
                                    // Here continue starts the next pass of the outer loop.
                                    continue;
                                }
                                break;
                            }
                    }
                    SaveLastUsedPort(newSerialPortName);
                    return result;
                }
            }
            return result;
        }

        private string checkIfNewSerialPortDetected(IList<string> oldSerialPorts, BackgroundWorker backgroundWorker)
        {
            // Only the first port not in the old list is looked at; if it cannot be selected, the
            // empty string is returned even when later new ports exist.
            IList<string> newSerialPorts = new List<String>(this._comInterface.PortNames);
            foreach (string newPortName in newSerialPorts)
            {
                if (oldSerialPorts.Contains(newPortName) == false)
                {
                    Logger.WriteCommunication("Checking newly found port: " + newPortName);
                    if (this._comInterface.SelectPort(newPortName))
                    {
                        return newPortName;
                    }
                    else
                    {
                        return "";
                    }
                }
            }
            return "";
        }
        
        /// <summary>
        /// Store and Recall are passed straight to the wrapped port.
        /// </summary>
        public void Store()
        {
            this._comInterface.Store();
        }

        public void Recall()
        {
            this._comInterface.Recall();
        }

        public event UsbRemovedDelegate OnUsbRemoved;
    }
}
