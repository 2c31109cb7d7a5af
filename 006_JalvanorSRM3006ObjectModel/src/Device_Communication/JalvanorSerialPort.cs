using System;
using System.IO.Ports;
using System.Threading;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    //This class opens already opened Port withou any Exception.
    class JalvanorSerialPort : SerialPort
    {
        #region - Private Fields-

        bool _isDisposed;
        ExceptionType _exceptionTypeLast;
        
        #endregion

        #region - Public Methods -

        /// <summary>
        /// Try to open Serial Port but will never throw an exception
        /// </summary>
        public void Open()
        {
            // Each Open call waits 200 ms before trying, so repeated retries are spaced even when
            // the port is free.
            Thread.Sleep(200);
            try
            {
                base.Open();
                if (IsOpen)
                {
                    // While the port is open the base stream is kept out of finalization; Dispose
                    // re-registers it only if the port is still open.
                    GC.SuppressFinalize(BaseStream);
                    _isDisposed = false;
                    Logger.Write("Status: Port: " + PortName + " opened");
                    StartMonoReceiveThread();
                    _exceptionTypeLast = ExceptionType.None;
                }
            }
            catch (InvalidOperationException ex)
            {
                string exception = ex.Message;
                // A repeated failure of the same kind is logged only once; the record resets to
                // None after a successful open.
                if (_exceptionTypeLast != ExceptionType.InvalidOperationException)
                {
                    Logger.WriteGeneral("Error during communication" + " (Open failed). " + PortName + " already open.");
                }
                _exceptionTypeLast = ExceptionType.InvalidOperationException;
            }
            catch (UnauthorizedAccessException ex)
            {
                string exception = ex.Message;
                if (_exceptionTypeLast != ExceptionType.UnauthorizedAccessException)
                {
                    Logger.WriteGeneral("Error during communication" + " (Open failed). " + PortName + " access denied; perhaps already opened by another process.");
                }
                _exceptionTypeLast = ExceptionType.UnauthorizedAccessException;
            }
            catch (Exception ex)
            {
                string exception = ex.Message;
                // Any other failure lands here, including an unplugged cable; callers see no
                // exception and must check IsOpen.
                if (_exceptionTypeLast != ExceptionType.Exception)
                {
                    Logger.WriteGeneral("Error during communication" + " (Open failed). Probably Cable has been unpluged.");
                }
                _exceptionTypeLast = ExceptionType.Exception;
            }
        }
        /// <summary>
        /// Try to close Serial Port but will never throw an exception
        /// </summary>
        public new void Close()
        {
            try
            {
                // Errors from the base Close are logged and swallowed, so callers cannot tell from
                // the call that closing failed.
                base.Close();
                StopMonoReceiveThread();
            }
            catch (Exception e)
            {
                Logger.WriteGeneral("Error during communication" + " (Close failed). Exception: "
                    + e.Message);

            }
        }
        /// <summary>
        /// This implementatation of a destructor calls the Dispose method.
        /// </summary>
        ~JalvanorSerialPort()
        {
            Dispose(false);
        }

        /// <summary>
        /// publiz version of Dispose()
        /// </summary>
        public new void Dispose()
        {
            Dispose(true);
        }

        ///<summary>
        ///This ist the real implementation of ths Dispose Method, called by the public Dispose Method and destructor of this object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                //If this object is already be disposed, because Port closing failed and reading thread does not stop this method
                //will be called by finalizer thread at some time without 
                if (!_isDisposed && IsOpen)
                {
                    // Undoes the suppression made in Open so the stream can still be finalized if
                    // it stays open after disposing.
                    GC.ReRegisterForFinalize(BaseStream);
                }
                base.Dispose(disposing);
                // Set only when the base Dispose returns; if it throws, the flag stays false and a
                // later call re-registers again.
                _isDisposed = true;
            }
            catch (Exception exception)
            {
                Logger.WriteGeneral("Error during communication" + " (Close/Dispose failes). Exeption: " + exception.Message);
            }
        }
        #endregion

        #region - Mono -

        /// <summary>
        /// Mono's SerialPort raises no DataReceived event, refuses to set ReceivedBytesThreshold
        /// and blocks in ReadExisting on an empty buffer. Under Mono a receive thread looks at the port while it is open
        /// and raises DataReceived itself; elsewhere the members of the base class are used.
        /// </summary>
        private static readonly bool IsMono = Type.GetType("Mono.Runtime") != null;

        private SerialDataReceivedEventHandler _monoDataReceived;

        private Thread _monoReceiveThread;

        /// <summary>
        /// Data received; the event args are null when raised by the Mono receive thread.
        /// </summary>
        public new event SerialDataReceivedEventHandler DataReceived
        {
            add
            {
                if (IsMono)
                {
                    _monoDataReceived += value;
                }
                else
                {
                    base.DataReceived += value;
                }
            }
            remove
            {
                if (IsMono)
                {
                    _monoDataReceived -= value;
                }
                else
                {
                    base.DataReceived -= value;
                }
            }
        }

        /// <summary>
        /// Mono throws on any value; its fixed threshold is one byte, the value used here.
        /// </summary>
        public new int ReceivedBytesThreshold
        {
            get { return base.ReceivedBytesThreshold; }
            set
            {
                if (!IsMono)
                {
                    base.ReceivedBytesThreshold = value;
                }
            }
        }

        /// <summary>
        /// Mono's ReadExisting waits for data when nothing has been received; then there is
        /// nothing to read.
        /// </summary>
        public new string ReadExisting()
        {
            if (IsMono && BytesToRead == 0)
            {
                return string.Empty;
            }
            return base.ReadExisting();
        }

        private void StartMonoReceiveThread()
        {
            if (!IsMono || _monoReceiveThread != null)
            {
                return;
            }
            _monoReceiveThread = new Thread(MonoReceive);
            _monoReceiveThread.IsBackground = true;
            _monoReceiveThread.Start();
        }

        private void StopMonoReceiveThread()
        {
            Thread thread = _monoReceiveThread;
            _monoReceiveThread = null;
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join(500);
            }
        }

        private void MonoReceive()
        {
            while (_monoReceiveThread == Thread.CurrentThread && IsOpen)
            {
                try
                {
                    if (BytesToRead > 0 && _monoDataReceived != null)
                    {
                        _monoDataReceived(this, null);
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteException(ex);
                }
                Thread.Sleep(1);
            }
        }

        #endregion
    }
}
