/*
 * Serial-port version of the device communication interface, wrapping one JalvanorSerialPort set
 * to 115200 baud, 8 data bits, no parity and one stop bit. Incoming bytes are read on the port's
 * DataReceived event and passed on as chars through OnDataReceived. The exception is while
 * ClearBuffer discards stale input, which every Write does before sending. An SrmDetector reports
 * removed USB ports; if the removed one is the open port, it is closed and OnUsbRemoved is raised.
 * Store and Recall save and reapply the selected port name.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    class ComPortCommunicationInterface : ICommunicationInterface, ICommunicationPortSelectable, IRecallCommunicationInterface
    {
        /// <summary>
        /// Write timeout in milliseconds applied by ResetTimeOutWrite, so a write waits up to 100
        /// seconds.
        /// </summary>
        private const int DefaultTimeout = 100000;

        private JalvanorSerialPort _serial;
        /// <summary>
        /// True only while ClearBuffer runs. During that time serial_DataReceived still reads
        /// incoming data but drops it instead of raising OnDataReceived.
        /// </summary>
        private bool _bufferClearing;

        public event DataReceived OnDataReceived;
        public event EventHandler OnOpened;
        public event EventHandler OnClosed;
        private SrmDetector _srmDetector;
        public event UsbRemovedDelegate OnUsbRemoved;
        /// <summary>
        /// Cleared by Open. CloseSerialPortThreadFunc sets it to the port name when a close finds
        /// the port listed but not open.
        /// </summary>
        private string _serialPortNameLast = "";
        /// <summary>
        /// Port name saved by Store for Recall; an empty value means nothing is stored.
        /// </summary>
        private string _storedSelectedPort;


        /// <summary>
        /// The USB handler is attached before InitSerial runs, which is why that handler copes with
        /// _serial being null. Port name and line settings are not set here; SelectPort applies
        /// them through InitPort.
        /// </summary>
        public ComPortCommunicationInterface ()
        {
            _srmDetector = new SrmDetector();

            _srmDetector.OnUsbRemoved += _srmDetector_OnUsbRemoved;
 
            InitSerial();

            RegisterSerialEvents();
            _storedSelectedPort = string.Empty;
            
        }

        /// <summary>
        /// With no port object yet, the removal is always forwarded. Otherwise only removal of the
        /// current port matters: an open port is closed and the event raised, while a closed one is
        /// only logged as an error and no event is raised. Removals of other ports are ignored.
        /// </summary>
        void _srmDetector_OnUsbRemoved(string usbName)
        {
            if (_serial == null)
            {
                if (OnUsbRemoved != null)
                {
                    OnUsbRemoved(usbName);
                }
                return;
            }
            if (_serial.PortName.Equals(usbName))
            {
                if (_serial.IsOpen)
                {
                    _serial.Close();
                    Logger.Write("Port: " + _serial.PortName + " closed on usb port removed");

                    if (OnUsbRemoved != null)
                    {
                        OnUsbRemoved(usbName);
                    }
                    
                }
                else
                {
                    Logger.WriteError("Port " + _serial.PortName + " not available for closing on usb port removal", Category.Device);
                }
            }     
        }

        private void RegisterSerialEvents()
        {
            _serial.DataReceived += serial_DataReceived;
            _serial.ErrorReceived += _serial_ErrorReceived;
        }

        private void DeRegisterSerialEvents()
        {
            _serial.DataReceived -= serial_DataReceived;
            _serial.ErrorReceived -= _serial_ErrorReceived;
        }

        /// <summary>
        /// Code page 1252 is a single-byte encoding, so each received byte becomes one char.
        /// </summary>
        private void InitSerial()
        {
            _serial = new JalvanorSerialPort();


            _serial.Encoding = Encoding.GetEncoding(1252);
        }

        void _serial_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            Logger.WriteGeneral("error received:" + e.EventType.ToString());
        }

        /// <summary>
        /// Runs on the serial port's event thread. The buffer is sized from BytesToRead, which
        /// counts bytes; with the single-byte encoding this matches the char count. Read errors are
        /// logged and that chunk is dropped.
        /// </summary>
        private void serial_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            char[] data;

            try
            {
                int size = _serial.BytesToRead;
                data = new char[size];

                _serial.Read(data, 0, size);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return;

            }
            // The read above happens even while clearing, so the data is taken off the port rather
            // than left for the next event.
            if (_bufferClearing)
            {
                return;
            }
            if (OnDataReceived != null)
            {
                OnDataReceived(data);
            }
        }

        #region ICommunicationInterface Members

        /// <summary>
        /// Gets a list of connectable ports - simulating the serial communication implemented earlier
        /// </summary>
        public string[] PortNames
        {
            get
            {
                try
                {
                    return SortPortNames(SerialPort.GetPortNames());
                }
                catch
                {
                    return new string[0];
                }
            }    
        }

        /// <summary>
        /// Copies the names into a list and sorts them by port number using ComparePortStrings.
        /// </summary>
        private static string[] SortPortNames(string[] ports)
        {
            var portList = new List<string>();
            foreach (string port in ports)
            {
                portList.Add(port);
            }

            portList.Sort(ComparePortStrings);

            return portList.ToArray();
        }

        /// <summary>
        /// Compares the text after the first three characters as numbers. For example, COM2 and
        /// COM10 give 2 - 10 = -8, so COM2 sorts first where an ordinal compare would put COM10
        /// first. If either suffix is not an integer, both names are compared ordinally.
        /// </summary>
        private static int ComparePortStrings(string a, string b)
        {
            int numberA, numberB;
            if (!int.TryParse(a.Substring(3), out numberA) || !int.TryParse(b.Substring(3), out numberB))
            {
                return string.CompareOrdinal(a, b);
            }
            return numberA - numberB;
        }

        /// <summary>
        /// Assigns a port before opening the communication interface
        /// </summary>
        /// <param name="portname">Name of the communication port</param>
        public bool SelectPort(string portname)
        {
            // Setting the name and line settings can throw, for example when the port is already
            // open; any exception gives false.
            try
            {
                _serial.PortName = portname;
                InitPort();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fixed line settings: 115200 baud, 8N1, no handshake, RTS enabled. ReceivedBytesThreshold
        /// 1 raises DataReceived as soon as one byte arrives, and both buffers hold 200000 bytes.
        /// </summary>
        private void InitPort()
        {
            _serial.BaudRate = 115200;
            _serial.Parity = Parity.None;
            _serial.StopBits = StopBits.One;
            _serial.DataBits = 8;
            _serial.Handshake = Handshake.None;
            _serial.ReceivedBytesThreshold = 1;
            _serial.RtsEnable = true;
            ResetTimeOutWrite();
            _serial.ReadBufferSize = 200000;
            _serial.WriteBufferSize = 200000;
        }

        /// <summary>
        /// Clears leftover input right after opening, so the first OnDataReceived carries only new
        /// data. OnOpened is raised only when the port reports open, and open failures return
        /// false.
        /// </summary>
        public bool Open()
        {
            try
            {
                _serialPortNameLast = "";
                
                _serial.Open();
                ClearBuffer();

                if (IsOpen)
                {
                    if (OnOpened != null)
                    {
                        OnOpened(this, new EventArgs());
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }




        /// <summary>
        /// Reads and discards everything already received while _bufferClearing is set. Errors are
        /// ignored, and the flag is always reset in finally.
        /// </summary>
        private void ClearBuffer()
        {
            try
            {
                _bufferClearing = true;
                if ((_serial != null) && _serial.IsOpen)
                {
                    _serial.ReadExisting();
                }
                
            }
            catch (Exception)
            {
            }
            finally
            {
                _bufferClearing = false;
            }
        }

        /// <summary>
        /// OnClosed is raised before the port is closed, so handlers still see it open. Errors
        /// inside the close step are logged there, so only an exception from an OnClosed handler
        /// yields false.
        /// </summary>
        public bool Close()
        {
            try
            {
                if (OnClosed != null)
                {
                    OnClosed(this, new EventArgs());
                }
                CloseSerialPortThreadFunc();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Closes the port only if the OS still lists its name, so after a USB removal the name is
        /// gone and nothing is done here. For a listed but closed port, only its name is recorded
        /// in _serialPortNameLast.
        /// </summary>
        private void CloseSerialPortThreadFunc ()
        {
            try
            {
                if (PortAvailable(_serial.PortName))
                {
                    if (_serial.IsOpen)
                    {
                        _serial.Close();
                        Logger.Write("Port: " + _serial.PortName + " closed");
                    }
                    else if (_serialPortNameLast != _serial.PortName)
                    {
                        _serialPortNameLast = _serial.PortName;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
            }
        }

        private bool PortAvailable(string port)
        {
            try
            {
                string[] ports = SerialPort.GetPortNames();
                var portList = new List<string>(ports);
                return portList.Contains(port);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
        }

        /// <summary>
        /// Returns false for a closed port or for a null or empty message. Pending input is cleared
        /// before sending, so data received afterwards belongs to the reply. Failures, including a
        /// write exceeding the write timeout, are logged and give false.
        /// </summary>
        public bool Write(string message)
        {
            try
            {
                if (!_serial.IsOpen)
                {
                    return false;
                }

                if (string.IsNullOrEmpty(message))
                {
                    return false;
                }

                // Copies the message into a char array so the port's char overload encodes it with
                // code page 1252.
                var data = new char[message.Length];
                var i = 0;
                foreach (var c in message)
                {
                    data[i] = c;
                    ++i;
                }

                ClearBuffer();
                _serial.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            return true;
        }

        #endregion

        #region ICommunicationPortSelectable Members

        public bool SupportsPortsSelection
        {
            get { return true; }
        }
        #endregion
        #region ICommunicationInterface Members

        public bool IsOpen
        {
            get
            {
                try
                {
                    return _serial.IsOpen;
                }
                catch  
                {
                    return false;
                }
            }
        }

        #endregion


        #region ICommunicationInterface Members


        /// <summary>
        /// Same steps as the string overload, but sends raw bytes without encoding. A null array
        /// also ends in the catch and returns false.
        /// </summary>
        public bool Write(byte[] data)
        {
            try
            {
                if (!_serial.IsOpen)
                {
                    return false;
                }

                ClearBuffer();
                _serial.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                Logger.WriteException(ex);
                return false;
            }
            return true;
        }

        #endregion

        #region ICommunicationInterface Members
        /// <summary>
        /// Restores the 100000 ms write timeout after SetTimeOutWrite has changed it.
        /// </summary>
        public void ResetTimeOutWrite()
        {
            SetTimeOutWrite(DefaultTimeout);
        }
        /// <summary>
        /// Sets the write timeout in milliseconds; a rejected value is logged and the old timeout
        /// stays.
        /// </summary>
        public void SetTimeOutWrite(int timeout)
        {
            try
            {
                _serial.WriteTimeout = timeout;
            }
            catch (Exception)
            {
                Logger.WriteException("Error when Setting Timeout for Communication Interface");
            }
        }
        #endregion

        #region ICommunicationInterface Members


        /// <summary>
        /// Returns 0 when there is no port or it is closed; otherwise returns the bytes waiting in
        /// the receive buffer.
        /// </summary>
        public int BytesInRcvBuffer()
        {
            if (_serial == null )
            {
                return 0;
            }
            if (!_serial.IsOpen)
            {
                return 0;
            }

            return _serial.BytesToRead;

        }

        #endregion
        #region ICommunicationPortSelectable Member
        /// <summary>
        /// Returns the selected port or a string utilized for identification of the communication interface when the communication port is selected automatically
        /// </summary>
        public string SelectedPort
        {
            // Any exception while reading the name gives an empty string, which Recall treats as
            // nothing stored.
            get
            {
                try
                {
                    return _serial.PortName;
                }
                catch
                {
                    return string.Empty;
                }
            }
        }

        #endregion



        #region recall interfaces



        /// <summary>
        /// Saves the current port name so a later Recall can select it again.
        /// </summary>
        public void Store()
        {
            _storedSelectedPort = SelectedPort;
        }

        /// <summary>
        /// Selects the stored port again, which also reapplies the line settings through InitPort.
        /// It then clears the stored name, so a second Recall does nothing.
        /// </summary>
        public void Recall()
        {
            if (_storedSelectedPort != string.Empty)
            {
                
                SelectPort(_storedSelectedPort);
            }
            _storedSelectedPort = string.Empty;
        }

        #endregion
    }
}
