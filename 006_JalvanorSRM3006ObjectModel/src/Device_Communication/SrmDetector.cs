using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Detects the removal of a USB serial port of the device. The list of serial ports is looked
    /// at once a second; a port that was there and is gone is reported by OnUsbRemoved with its
    /// name.
    /// </summary>
    internal class SrmDetector
    {
        #region Private members

        /// <summary>
        /// Time between two looks at the port list in ms.
        /// </summary>
        private const int PollingInterval = 1000;

        private readonly Timer _timer;

        private readonly object _lock = new object();

        private List<string> _knownPorts;

        #endregion Private members

        #region Events

        /// <summary>
        /// Raised with the port name when a serial port disappears.
        /// </summary>
        public event UsbRemovedDelegate OnUsbRemoved;

        #endregion Events

        #region Instantiation

        /// <summary>
        /// Starts watching the serial ports present now.
        /// </summary>
        public SrmDetector()
        {
            _knownPorts = GetPortNames();
            _timer = new Timer(CheckPorts, null, PollingInterval, PollingInterval);
        }

        #endregion Instantiation

        #region Private methods

        private static List<string> GetPortNames()
        {
            try
            {
                return new List<string>(SerialPort.GetPortNames());
            }
            catch (Exception)
            {
                return new List<string>();
            }
        }

        private void CheckPorts(object state)
        {
            List<string> removedPorts = new List<string>();
            lock (_lock)
            {
                List<string> currentPorts = GetPortNames();
                foreach (string port in _knownPorts)
                {
                    if (!currentPorts.Contains(port))
                    {
                        removedPorts.Add(port);
                    }
                }
                _knownPorts = currentPorts;
            }

            foreach (string port in removedPorts)
            {
                Logger.WriteCommunication("USB port removed: " + port);
                if (OnUsbRemoved != null)
                {
                    OnUsbRemoved(port);
                }
            }
        }

        #endregion Private methods
    }
}
