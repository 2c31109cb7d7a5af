#region Using Directives

using System;
using System.Text;
using System.IO;
using System.Timers;
using System.Configuration;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Alritra.Logging;

#endregion Using Directives

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication
{
    /// <summary>
    /// Class representing class of thr command list executor
    /// </summary>
    public class CommandListExecuter : ICommandListExecuter
    {
        #region Private members

        #region Private Events

        /// <summary>
        /// Message was send event handler
        /// </summary>
        private MessageHandler OnMessageSentHandler;

        /// <summary>
        /// Message was received event handler
        /// </summary>
        private MessageHandler OnMessageReceivedHandler;

        /// <summary>
        /// Message time out event handler
        /// </summary>
        private MessageHandler OnMessageTimeoutHandler;

        #endregion Private Events

        // flag indicating new messages
        private volatile bool _newMessageReceived;

        // flag indicating time out of message
        private volatile bool _messageTimedOut;

        // flag indicating data is beeing received
        private volatile bool _dataReceiving;

        // command interface
        private readonly ICommunicationInterface _commInterface;

        // list of command to be executed
        private readonly ICommandList _commandToBeExecuted;

        // current command
        private ICommand _actualCmd;

        // timer to determine and control time
        private readonly Timer _timeoutTimer;

        /// <summary>
        /// Received chunks are collected in this file until a ';' arrives. The file is deleted
        /// before each send and after each full response.
        /// </summary>
        private string rcvFileName;

        private bool _remoteOnOffErrorDetected = false;

        private bool _usbRemoved = false;
        #endregion Private members

        #region Instantiation

        /// <summary>
        /// Initializes a new instance of the CommandListExecuter class
        /// </summary>
        public CommandListExecuter(ICommandList list, ICommunicationInterface commInterface)
        {
            if (list == null)
            {
                // Both arguments are required. A null argument throws ArgumentException, not
                // ArgumentNullException.
                throw new ArgumentException();
            }

            if (commInterface == null)
            {
                throw new ArgumentException();
            }

            _timeoutTimer = new Timer();
            _timeoutTimer.Elapsed += OnMessageTimedOut;

            _commandToBeExecuted = list;
            _commInterface = commInterface;

            // The rcv.txt file sits in the folder of the per-user roaming and local configuration
            // file.
            Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            string dataPath = Path.GetDirectoryName(cfg.FilePath);
            // The folder exists only once the user settings have been saved.
            Directory.CreateDirectory(dataPath);
            //data path needed for rcv.txt file
            rcvFileName = dataPath + "\\rcv.txt";
        }



        #endregion Instantiation

        #region Events/delegates

        /// <summary>
        /// Message was send event handler
        /// </summary>
        public event MessageHandler OnMessageSent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { OnMessageSentHandler += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { OnMessageSentHandler -= value; }
        }

        /// <summary>
        /// Message receive event handler
        /// </summary>
        public event MessageHandler OnMessageReceived
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { OnMessageReceivedHandler += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { OnMessageReceivedHandler -= value; }
        }

        /// <summary>
        /// Message time out event handler
        /// </summary>
        public event MessageHandler OnMessageTimeout
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add { OnMessageTimeoutHandler += value; }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove { OnMessageTimeoutHandler -= value; }
        }

        #endregion Events/delegates

        #region Properties

        /// <summary>
        /// Commands that were tried to execute
        /// </summary>
        public ICommandList CommandToBeExecuted
        {
            get { return _commandToBeExecuted; }
        }

        /// <summary>
        /// Current communication interface
        /// </summary>
        public ICommunicationInterface CommInterface
        {
            get { return _commInterface; }
        }

        // text of last error message.
        private string _lastErrorMessage = string.Empty;

        /// <summary>
        /// Provides access to the error message in case an error occured
        /// when StartExecuting returns false.
        /// </summary>
        public string LastErrorMessage
        {
            get { return _lastErrorMessage; }
        }

        #endregion Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// Start executing all commands in the internal command list
        /// </summary>
        /// <returns>
        /// Indicator for successfully execution
        /// </returns>
        public bool StartExecuting()
        {
            RegisterForCommunicationEvents();
            bool toReturn = PerformExecutingList();
            DeRegisterForCommunicationEvents();

            return toReturn;
        }

        #endregion Public Methods

        #region Private methods

        /// <summary>
        /// Executigng all commands in internal command list
        /// </summary>
        /// <returns>
        /// Indicator for successfully execution
        /// </returns>
        private bool PerformExecutingList()
        {
            try
            {
                if (_commInterface.IsOpen == false)
                {
                    this._lastErrorMessage = "CommunicationInterface is not open/available.";
                    return false;
                }

                //Flag ist wichtig, falls der Selftest zwar korrekt ausgeführt wird, aber ein Gerät nicht im REMOTE ist. In diesem Fall wird 
                //erst das detaillierte Ergebnis abgefragt und nach Benutzerhinweis der zweite Versuch im REOMTE gemacht. In dieser Zeit
                // darf die SELFTEST_DETAILED?-Abfrage aber nicht erneut ausgelöst werden!!
                foreach (ICommand cmd in _commandToBeExecuted)
                {
                    // SELFTEST_DETAIL? commands in the list are skipped unless a REMOTE command
                    // has just failed with a self-test error. That lets the detailed result be
                    // fetched only when needed.
                    if (cmd.Tx.ToUpper() == "SELFTEST_DETAIL?" + cmd.EndOfCommand && _remoteOnOffErrorDetected == false)
                        // bei Remote-Fehlern wird der Selbstest-Details-Befehl auf jeden Fall noch ausgeführt,
                        //auch wenn das im Befehlssatz nicht vorgesehen ist.
                    {


                        continue;
                    }
                    if (ExecuteCommand(cmd) == false)
                    {
                        // A REMOTE command that fails with SelftestError does not stop the list.
                        // It sets the flag that enables the next SELFTEST_DETAIL? query.
                        if (cmd.Tx.ToUpper().StartsWith("REMOTE") && cmd.ErrorCode == ErrorCode.SelftestError)
                        {
                            if (_remoteOnOffErrorDetected == true)
                                continue;   //Maximal einmal den Ersatztext zeigen, ansonsten nur die origiale Fehlerausgabe

                            _remoteOnOffErrorDetected = true;

                            continue;
                        }

                        return false;
                    }
                    else
                    {
                        if (cmd.Tx.ToUpper() == "SELFTEST_DETAIL?" + cmd.EndOfCommand)
                        {
                            //Ersatzausgabe bei Remote-Fehlern zusammenbauen - Stehen nUR die Selbstdetails im Fehlerobjöekt!
                            string caption = LanguagePicker.Instance.GetValueForID("ID_CaptionRemoteOnOffError");
                            string message = LanguagePicker.Instance.GetValueForID("ID_msgRemoteOnOffError")+ Environment.NewLine + Environment.NewLine;

                            // The dialog is shown only for details fetched after a REMOTE failure.
                            // Clearing the flag makes later SELFTEST_DETAIL? commands skip again.
                            if (_remoteOnOffErrorDetected == true)
                            {
                                Infrastructure.Interface.MessageBoxView messageBoxView = new Infrastructure.Interface.MessageBoxView(message + ((ISelftestResultsDetailed) cmd.Item).SelftestResults, caption,
                                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                                messageBoxView.ShowDialog();

                                _remoteOnOffErrorDetected = false; //Flag löschen, falls die gesamte Prozedur nur einmal ausgeführt wird, tritt dann die Zeitüberschreitung auf!
                            }
                        }
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                // Any exception, including a failed cast of cmd.Item, is logged and reported as
                // failure without setting LastErrorMessage.
                Alritra.Logging.Logger.WriteException(ex);
                return false;
            }
        }

        /// <summary>
        /// Executing a command
        /// </summary>
        /// <param name="command">
        /// Command to be executed
        /// </param>
        /// <returns>
        /// Indicator for successfully execution
        /// </returns>
        private bool ExecuteCommand(ICommand command)
        {
            bool successFlag = false;

            // Up to three attempts are made. A cancellation request from the background worker
            // stops the retries at once.
            for (int i = 0; i < 3; i++)
            {


                System.ComponentModel.BackgroundWorker bknWrkr = BackgroundWorkerHelper.GetBackgroundWorker();

                if (bknWrkr != null && bknWrkr.CancellationPending == true)
                {
                    return false;
                }

                if (ExecuteSendCommand(command))
                {
                    successFlag = true;
                    break;
                }
            }

            // After all attempts fail, the command still counts as successful if the device
            // answered the last attempt, so a reply that does not validate alone does not stop the
            // list (the callers check the replies). A send failure, a timeout, a removed USB device
            // or a self-test error is reported to the caller.
            if (_newMessageReceived && command.ErrorCode != ErrorCode.SelftestError)
            {
                successFlag = true;
            }
            return successFlag;
        }

        /// <summary>
        /// Sending command to the device
        /// </summary>
        /// <param name="command">
        /// Command to be send
        /// </param>
        /// <returns>
        /// Indicator for successfull sending of the command
        /// </returns>
        private bool ExecuteSendCommand(ICommand command)
        {
            // The state is reset before sending, so data from an earlier command cannot complete
            // this one.
            _actualCmd = command;
            _newMessageReceived = false;
            _actualCmd.Rx = string.Empty;
            DeleteTempReceiveFile();

            if (SendCommand(_actualCmd) == false)
            {
                return false;
            }

            // The timer starts only after the write succeeds. The timeout covers the wait for the
            // response, not the write itself.
            RestartTimer(_actualCmd);
            bool success = WaitForMessage(_actualCmd);
            StopTimer();

            if (success == false)
            {
                return false;
            }

            if (CheckResponse(_actualCmd) == false)
            {
                return false;
            }

            return true;
        }

        private bool CheckResponse(ICommand cmd)
        {
            if (cmd.validate() == false)
            {
                string allWasWrong = string.Empty;
                string responseText = string.Empty;
                string errorCodeText = string.Empty;
                string atParameterNoText = string.Empty;

                allWasWrong = string.Format("Validation error! Command: {0}", cmd.Tx);
                ErrorCode errorCode = cmd.ErrorCode;
                if (errorCode != ErrorCode.NoError)
                {
                    errorCodeText = string.Format(" Device error code: {0} ({1});",
                        cmd.ErrorCodeId, errorCode);
                }

                if (cmd is Commands.DataLogger.GetCommands.GetCompleteDataSetCmd)
                {
                    if (cmd.ParameterErrorIndex >= 0)
                    {
                        try
                        {
                            if (cmd.ParameterErrorName != null)
                            {
                                atParameterNoText =
                                    string.Format(" Detected at parameter no.: {0} ({1})",
                                        cmd.ParameterErrorIndex, cmd.ParameterErrorName);
                            }
                            else
                            {
                                atParameterNoText = " Detected at parameter no.: " +
                                cmd.ParameterErrorIndex;
                            }
                        }
                        catch
                        {
                            atParameterNoText = " Detected at parameter no.: " +
                                cmd.ParameterErrorIndex;
                        }
                    }
                }
                else
                {
                    responseText = string.Format(" Response: \"{0}\";", cmd.Rx);
                    if (cmd.ParameterErrorIndex >= 0)
                    {
                        atParameterNoText = string.Format(" Detected at parameter no.: {0}",
                            cmd.ParameterErrorIndex);
                    }
                }

                _lastErrorMessage = string.Format("{0}{1}{2}{3}",
                    allWasWrong, responseText, errorCodeText, atParameterNoText);

                Logger.WriteCommunication((_lastErrorMessage));

                return false;
            }

            Logger.WriteCommunication("Response validated");
            return true;
        }

        /// <summary>
        /// Waiting for a response of the device for a given command.
        /// </summary>
        /// <param name="cmd">
        /// Command to be exectued
        /// </param>
        /// <returns>
        /// Indicator for successfully execution
        /// </returns>
        private bool WaitForMessage(ICommand cmd)
        {
            _messageTimedOut = false;
            // Polls every 10 ms until OnDataReceived reports a ';'-terminated response, the timer
            // reports a timeout, or the USB device is removed.
            while (_newMessageReceived == false)
            {
                // wait 10ms -> performance?
                System.Threading.Thread.Sleep(10);

                // _usbRemoved is never reset here. After a removal every later wait fails at once
                // until a new executer is created.
                if (_messageTimedOut || _usbRemoved)
                {
                    // get send command
                    string sendCmd = cmd.Tx;

                    // invoke event
                    if (OnMessageTimeoutHandler != null)
                    {
                        OnMessageTimeoutHandler(sendCmd);
                    }

                    _lastErrorMessage = sendCmd;
                    Logger.WriteCommunication("Message timeout! Command was: " + _lastErrorMessage);

                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// (Re-)start of a timer
        /// </summary>
        /// <param name="cmd">
        /// command for which the timeout should be restarted
        /// </param>
        private void RestartTimer(ICommand cmd)
        {
            // cmd.Timeout is used as the System.Timers.Timer interval, in milliseconds. The timer
            // repeats until it is stopped.
            _timeoutTimer.Interval = cmd.Timeout;
            _timeoutTimer.Start();
        }

        /// <summary>
        /// Stopping of a timer
        /// </summary>
        private void StopTimer()
        {
            _timeoutTimer.Stop();
        }

        /// <summary>
        /// Sending of a command
        /// </summary>
        /// <param name="cmd">
        /// command to be send
        /// </param>
        /// <returns>
        /// Indicator for successfully command sending
        /// </returns>
        private bool SendCommand(ICommand cmd)
        {
            _dataReceiving = false;

            string cmdToSend = cmd.Tx;

            if (CommInterface.Write(cmdToSend) == false)
            {
                _lastErrorMessage = cmd.Tx;

                string message = LanguagePicker.Instance.GetValueForID("ID_SendErrorNotificationPrefix") + _lastErrorMessage;

                Logger.WriteCommunication(message);

                return false;
            }

            Logger.WriteCommunication("Send:" + cmdToSend);

            //raises sent event
            if (OnMessageSentHandler != null)
            {
                OnMessageSentHandler(cmdToSend);
            }

            return true;
        }

        #region Event subscription / remover

        /// <summary>
        /// Register for communication events like datareceived and so on
        /// </summary>
        private void RegisterForCommunicationEvents()
        {
            _commInterface.OnDataReceived += OnDataReceived;
            _commInterface.OnUsbRemoved += _commInterface_OnUsbRemoved;
        }

        private void _commInterface_OnUsbRemoved(string usbName)
        {
            Logger.Write("Removed: " + usbName);
            _usbRemoved = true;
        }

        /// <summary>
        /// De-register for communication events like datareceived and so on
        /// </summary>
        private void DeRegisterForCommunicationEvents()
        {
            _commInterface.OnDataReceived -= OnDataReceived;
            _commInterface.OnUsbRemoved -= _commInterface_OnUsbRemoved;
        }
        #endregion Event subscription / remover

        #region Event handling methods

        /// <summary>
        /// Evaluate on message time out event
        /// </summary>
        /// <param name="sender">
        /// Event source
        /// </param>
        /// <param name="e">
        /// Event information
        /// </param>
        private void OnMessageTimedOut(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A tick that finds data arriving since the last tick only clears the flag. The
            // timeout is declared only after a full interval with no new data and an empty receive
            // buffer. The effective timeout can therefore stretch while the device keeps sending.
            if (_dataReceiving == false)
            {
                // Unread bytes in the receive buffer postpone the timeout to the next tick.
                if (_commInterface.BytesInRcvBuffer() > 0)
                {
                    // some data present -> wait
                    return;
                }

                _messageTimedOut = true;
            }
            else
            {
                _dataReceiving = false;
            }
        }

        /// <summary>
        /// New data received event handler
        /// </summary>
        /// <param name="data">
        /// received data
        /// </param>
        private void OnDataReceived(char[] data)
        {
            // Data may arrive in chunks. Each chunk is appended to rcv.txt, and the response is
            // complete once a chunk contains ';'.
            _dataReceiving = true;

            int i = 0;
            bool lineComplete = false;
            try
            {
                foreach (char ch in data)
                {
                    i++;
                    if (ch == ';')
                    {
                        lineComplete = true;
                    }
                }

                // Code page 1252 keeps one byte per character, so the text read back matches what
                // was written.
                Encoding iso88591 = Encoding.GetEncoding(1252);

                using (StreamWriter sw = new StreamWriter(rcvFileName, true, iso88591))
                {
                    sw.Write(data);
                    sw.Flush();
                }

                // An incomplete chunk stays in the file until a later chunk brings the ';'.
                if (!lineComplete) return;

                // Rx receives the whole file content, including any characters after the ';'.
                _actualCmd.Rx = System.IO.File.ReadAllText(rcvFileName, iso88591);

                _newMessageReceived = true;

                if (OnMessageReceivedHandler != null)
                {
                    OnMessageReceivedHandler(_actualCmd.Rx);
                }
                DeleteTempReceiveFile();
            }
            catch (Exception ex)
            {
                // On an error the partial response is discarded, so the wait can only end by
                // timeout.
                DeleteTempReceiveFile();
                Logger.WriteError("Exception in Receiving:" + ex.Message);
            }
        }


        /// <summary>
        /// Deletes the temporäry responseArray file
        /// </summary>
        private void DeleteTempReceiveFile()
        {


            try
            {
                if (File.Exists(rcvFileName))
                {
                    File.Delete(rcvFileName);
                }

            }
            catch (Exception ex)
            {
                Logger.WriteError("Couldn't delete Receiving File (" + ex.Message + ")");
            }
        }

        #endregion Event handling methods

        #endregion Private methods 

        #endregion Methods
    }
}
