/*
 * Drives an XModem-style firmware or bootloader update over an ICommunicationInterface. It writes
 * each command of an ICommandListXModem and blocks the calling thread until an answer, a timeout
 * or a cancellation arrives. Each entry point subscribes OnDataReceived, sets the _updateData or
 * _updateReport mode flag that decides how incoming characters are handled, runs one private
 * sequence loop, and unsubscribes again. The loops and the handlers share state only through
 * fields: OnDataReceived fills _actualCmd.Rx or the report text and sets _newMessageReceived, the
 * timer's Elapsed handler sets _messageTimedOut, and the loops poll both flags every millisecond.
 * Progress is reported through one reused ExecuterEventArgs instance passed to ExecuterRun.
 */
namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Text;
    using System.Threading;
    using System.Timers;
    using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
    using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
    using Alritra.Logging;
    using Timer = System.Timers.Timer;

    /// <summary>
    /// CommandListExecuterXModem
    /// </summary>
    public class CommandListExecuterXModem
    {
        /// <summary>
        /// The polling interval in milliseconds while waiting for an answer.
        /// </summary>
        private const int POLLINGINTERVAL = 1;

        /// <summary>
        /// The ExecuterRun event with EventHandler
        /// </summary>
        public event EventHandler ExecuterRun;

        /// <summary>
        /// Set once in the constructor; every entry point attaches OnDataReceived to it before its
        /// sequence and detaches it afterwards.
        /// </summary>
        private readonly ICommunicationInterface _commInterface;

        /// <summary>
        /// Created in InitTimer without an interval; each loop sets Interval to the current
        /// command's TimeoutRead right before Start, so one timer serves every command in turn.
        /// </summary>
        private Timer _timeoutTimer;
        /// <summary>
        /// Set by OnDataReceived when an answer is complete (in report mode, whenever any chunk
        /// arrives) and cleared by the loops before each write; it is the signal the polling loops
        /// wait for.
        /// </summary>
        private bool _newMessageReceived;
        /// <summary>
        /// Set only by the Elapsed handler, which System.Timers.Timer raises on a thread-pool
        /// thread, and cleared by the loops before each write.
        /// </summary>
        private bool _messageTimedOut;
        /// <summary>
        /// Records, within one StartSeqeunce run, whether an 'I' or 's' command has validated; this
        /// decides which 's' and 'd' commands are skipped.
        /// </summary>
        private bool _validDeviceIdFound;
        /// <summary>
        /// The command whose Rx buffer OnDataReceived fills and whose Tx selects the end-of-answer
        /// rule; the loops replace it before writing it.
        /// </summary>
        private IBinaryCommand _actualCmd;
        /// <summary>
        /// Collects every character received in report mode; ProtocolUpdate turns it into the final
        /// command's Rx.
        /// </summary>
        private string _reportRx = string.Empty;
        /// <summary>
        /// Shared by every progress event; its fields are overwritten before each ExecuterRun call,
        /// so subscribers see only the latest values.
        /// </summary>
        private readonly ExecuterEventArgs _eventArgs;
        /// <summary>
        /// Only CancellationPending is read: before each try in StartSeqeunce and before each frame
        /// in Data.
        /// </summary>
        private readonly BackgroundWorker _worker;
        /// <summary>
        /// Report mode: OnDataReceived collects text lines for the update protocol. Set only by the
        /// end-sequence entry points.
        /// </summary>
        private bool _updateReport;
        /// <summary>
        /// Data mode: OnDataReceived copies characters into _actualCmd.Rx. Set by the start and
        /// data entry points.
        /// </summary>
        private bool _updateData;
        /// <summary>
        /// Set by OnDataReceived when the update protocol classifies a line as EndOfReport; this
        /// ends the ProtocolUpdate loop.
        /// </summary>
        private bool _endUpdateReport;
        /// <summary>
        /// Times each frame in Data and the gap since the last report line in report mode; the
        /// value goes into ExecuterEventArgs.Timer.
        /// </summary>
        private readonly Stopwatch _watch;
        /// <summary>
        /// Holds the report characters received since the last '\n', so a line split across several
        /// chunks is classified only once it is complete.
        /// </summary>
        private string _lineString = string.Empty;
        /// <summary>
        /// Replaced by each end-sequence entry point with a fresh UpdateProtocol, so block counters
        /// start anew for every report.
        /// </summary>
        private IUpdateProtocol _updateProtocol;
        /// <summary>
        /// Write position in _actualCmd.Rx for the next chunk when an answer arrives in several
        /// chunks. Reset to 0 before each try in StartSeqeunce and when an 'I', 's' or 'd' answer
        /// ends.
        /// </summary>
        private int _dataIndexCurrent;

        /// <summary>
        /// initializes the CommandListExecuterXModem by setting the commInterface, eventArgs, backgroundWorker, watch and init timer
        /// </summary>
        /// <param name="commInterface">The communication interface.</param>
        /// <param name="eventArgs">The event arguments used for progress reports.</param>
        /// <param name="backgroundWorker">The worker that may request cancellation.</param>
        public CommandListExecuterXModem(
            ICommunicationInterface commInterface,
            ExecuterEventArgs eventArgs,
            BackgroundWorker backgroundWorker)
        {
            // All three dependencies are required; any null one throws ArgumentException without a
            // message.
            if (commInterface == null)
            {
                throw new ArgumentException();
            }

            this._commInterface = commInterface;
            if (eventArgs == null)
            {
                throw new ArgumentException();
            }

            this._eventArgs = eventArgs;
            if (backgroundWorker == null)
            {
                throw new ArgumentException();
            }

            this._worker = backgroundWorker;
            // The stopwatch and timer are created once and reused by every sequence run on this
            // instance.
            this._watch = new Stopwatch();
            this.InitTimer();
        }

        /// <summary>
        /// Initializes the Timer with an elapsed EventHandler
        /// </summary>
        private void InitTimer()
        {
            this._timeoutTimer = new Timer();
            // Elapsed only sets a flag; the polling loops notice it on their next 1 ms check.
            this._timeoutTimer.Elapsed += this._timeoutTimer_Elapsed;
        }

        /// <summary>
        /// Timer Event
        /// </summary>
        /// <param name="sender">source</param>
        /// <param name="e">ElapsedEventArgs</param>
        private void _timeoutTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            this._messageTimedOut = true;
            // Stop is needed because the timer would otherwise keep firing at the same interval;
            // the next try restarts it.
            this._timeoutTimer.Stop();
        }

        /// <summary>
        /// Start receiving data from the system interface
        /// </summary>
        private void RegisterForCommunicationEvents()
        {
            // OnDataReceived is attached only for the duration of one sequence, so data arriving
            // outside a run is not processed.
            this._commInterface.OnDataReceived += this.OnDataReceived;
        }

        /// <summary>
        /// Stop receiving data from the system interface
        /// </summary>
        private void DeRegisterForCommunicationEvents()
        {
            this._commInterface.OnDataReceived -= this.OnDataReceived;
        }

        /// <summary>
        /// Execute the start sequence (S commands).
        /// </summary>
        /// <param name="list">The list of commands to execute.</param>
        /// <returns>
        /// The <see cref="UpdateError"/>.
        /// </returns>
        public UpdateError StartExecutingStartSequence(ICommandListXModem list)
        {
            this.RegisterForCommunicationEvents();

            // Data mode is required here because StartSeqeunce validates answers that
            // OnDataReceived copies into _actualCmd.Rx.
            this._updateData = true;
            this._updateReport = false;

            var result = this.StartSeqeunce(list);

            this.DeRegisterForCommunicationEvents();

            return result;
        }

        /// <summary>
        /// Start the execution of the commands in the list for S and D. Skips all the other D commands.
        /// </summary>
        /// <param name="list">The command list to be executed.</param>
        /// <returns>
        /// The error value. 
        /// </returns>
        private UpdateError StartSeqeunce(ICommandListXModem list)
        {
            // An empty list returns NoResponse. A failing command does not end the outer loop, so
            // the returned value is the one left by the last command actually tried; only Cancel,
            // WriteError and WrongTargetDevice return early.
            var result = UpdateError.NoResponse;
            this._validDeviceIdFound = false;
            if (list == null)
            {
                throw new ArgumentException();
            }

            for (var i = 0; i < list.Count; i++)
            {
                this._actualCmd = list[i];
                // j is declared outside the loop so the check after it can tell whether every try
                // was used up.
                var j = 0;
                for (; j < this._actualCmd.TryingCount; j++)
                {
                    if (this._worker.CancellationPending)
                    {
                        return UpdateError.Cancel;
                    }

                    // A three-character 's' command is skipped once a device id has been
                    // confirmed, for example by an earlier 'I' command.
                    if (this._actualCmd.Tx.Length == 3 && this._actualCmd.Tx[0] == 's')
                    {
                        if (this._validDeviceIdFound)
                        {
                            break;
                        }
                    }

                    // A single 'd' command runs only after an 'I' or 's' command has validated;
                    // otherwise it is skipped and result keeps its earlier value.
                    if (this._actualCmd.Tx.Length == 1 && this._actualCmd.Tx[0] == 'd')
                    {
                        if (this._validDeviceIdFound == false)
                        {
                            break;
                        }
                    }

                    // All per-try state is cleared before the write, so an answer or timeout left
                    // over from a previous try cannot end this wait.
                    this._newMessageReceived = false;
                    this._messageTimedOut = false;
                    this._dataIndexCurrent = 0;
                    // Interval must be set before Start, and it is taken per command, so commands
                    // in one list can wait for different times.
                    this._timeoutTimer.Interval = this._actualCmd.TimeoutRead;
                    this._timeoutTimer.Start();
                    if (!this._commInterface.Write(this._actualCmd.Tx))
                    {
                        return UpdateError.WriteError;
                    }

                    // Waits in 1 ms steps until OnDataReceived reports a complete answer or the
                    // timer sets _messageTimedOut.
                    while (!this._newMessageReceived)
                    {
                        Thread.Sleep(POLLINGINTERVAL);
                        if (this._messageTimedOut)
                        {
                            break;
                        }
                    }

                    // Stopping here when the answer came first keeps the timer from setting
                    // _messageTimedOut during the next command.
                    this._timeoutTimer.Stop();

                    if (!this._messageTimedOut)
                    {
                        // Validate checks the Rx bytes that OnDataReceived copied into the
                        // command.
                        result = this._actualCmd.Validate();
                        if (result == UpdateError.NoError)
                        {
                            if (this._actualCmd.Tx.Length == 3
                                && (this._actualCmd.Tx[0] == 'I' || this._actualCmd.Tx[0] == 's'))
                            {
                                // A validated 'I' or 's' command marks the target as identified;
                                // from then on, 's' commands are skipped and 'd' commands are
                                // allowed.
                                this._validDeviceIdFound = true;
                            }

                            break;
                        }

                        // A wrong target ends the whole sequence at once, without further tries or
                        // commands.
                        if (result == UpdateError.WrongTargetDevice)
                        {
                            return result;
                        }
                    }
                    else
                    {
                        // Only a timeout on the first try sets NoResponse; a timeout on a later
                        // try keeps the result of the previous answered try.
                        if (j == 0)
                        {
                            result = UpdateError.NoResponse;
                        }

                        Logger.Write("Rx timed-out");
                    }
                }

                // Example with TryingCount 3: three answers that all fail Validate leave j at 3,
                // so result becomes CommunicationError. If the last try timed out instead, result
                // stays NoResponse or keeps the last validation error.
                if (result != UpdateError.NoError)
                {
                    if (!this._messageTimedOut)
                    {
                        if (j == this._actualCmd.TryingCount)
                        {
                            result = UpdateError.CommunicationError;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Executes the data commands.
        /// </summary>
        /// <param name="list">The command list to be executed.</param>
        /// <returns>
        /// The error code.
        /// </returns>
        internal UpdateError StartExecutingData(ICommandListXModem list)
        {
            this.RegisterForCommunicationEvents();

            // Same data mode as the start sequence; OnDataReceived treats the answer to any
            // command other than 'I', 's' or 'd' as complete with its first chunk.
            this._updateData = true;
            this._updateReport = false;

            var result = this.Data(list);

            this.DeRegisterForCommunicationEvents();

            return result;
        }

        /// <summary>
        /// Writes data commands
        /// </summary>
        /// <param name="list">The command list to be executed.</param>
        /// <returns>
        /// The error code. 
        /// </returns>
        private UpdateError Data(ICommandListXModem list)
        {
            // Returned unchanged for an empty list.
            var result = UpdateError.CommunicationError;
            if (list == null)
            {
                throw new ArgumentException();
            }

            for (var i = 0; i < list.Count; i++)
            {
                // Restarted for each frame, so ExecuterEventArgs.Timer reports the time spent on
                // this frame, including all its retries.
                this._watch.Reset();
                this._watch.Start();
                this._actualCmd = list[i];

                //End executing
                if (this._worker.CancellationPending)
                {
                    // Cancellation is checked only between frames; the cancel byte is written 100
                    // times, and the results of these writes are not checked.
                    var exitByte = new byte[1];
                    exitByte[0] = (byte)0x18;
                    // cancel char causes end of update-functionality
                    for (var k = 0; k < 100; k++)
                    {
                        this._commInterface.Write(exitByte);
                    }

                    return UpdateError.Cancel;
                }

                // Unlike StartSeqeunce, only a failed Validate leads to another try here; a
                // timeout ends the whole data transfer with NoResponse.
                for (var j = 0; j < this._actualCmd.TryingCount; j++)
                {
                    // One-based numbers for the log line; for example, i = 4 and j = 1 log "Send:
                    // Package 5, Try 2".
                    var progressIndex = i + 1;
                    var countIndex = j + 1;

                    this._newMessageReceived = false;
                    this._messageTimedOut = false;

                    this._timeoutTimer.Interval = this._actualCmd.TimeoutRead;
                    this._timeoutTimer.Start();

                    if (!this._commInterface.Write(this._actualCmd.Tx))
                    {
                        return UpdateError.WriteError;
                    }

                    Logger.WriteCommunication("Send: Package " + progressIndex + ", Try " + countIndex);

                    while (!this._newMessageReceived)
                    {
                        Thread.Sleep(POLLINGINTERVAL);
                        if (this._messageTimedOut)
                        {
                            // The Elapsed handler has already stopped the timer, so this path
                            // needs no Stop.
                            return UpdateError.NoResponse;
                        }
                    }

                    this._timeoutTimer.Stop();

                    result = this._actualCmd.Validate();
                    if (result == UpdateError.NoError)
                    {
                        break;
                    }
                }

                ////Update ProgressBar
                if (this.ExecuterRun != null)
                {
                    // Raised after every frame, including one whose tries all failed, before that
                    // error is returned. NumberOfFrame i + 1 out of SizeOfData list.Count gives,
                    // for example, 10 of 200 after the tenth frame.
                    this._eventArgs.SizeOfData = list.Count;
                    this._eventArgs.NumberOfFrame = i + 1;
                    this._eventArgs.ProgressBar = 2;
                    this._eventArgs.Timer = this._watch.ElapsedMilliseconds;
                    this.ExecuterRun(this, this._eventArgs);
                }

                if (result != UpdateError.NoError)
                {
                    return result;
                }
            }

            return result;
        }

        /// <summary>
        /// Executes the final command list and report if the update was successfull.
        /// </summary>
        /// <param name="list">The command list to be executed.</param>
        internal UpdateError StartExecutingEndSequenceBL(ICommandListXModem list)
        {
            this.RegisterForCommunicationEvents();
            this._updateProtocol = new UpdateProtocol();

            // Report mode: incoming characters are gathered as text lines instead of being copied
            // into Rx.
            this._updateData = false;
            this._updateReport = true;
            // Prepares the progress arguments; NumberOfFrame stays 0 until the protocol counts
            // erased or flashed blocks.
            this._eventArgs.ProgressBar = 3;
            this._eventArgs.NumberOfFrame = 0;
            var result = this.ProtocolUpdate(list);

            this.DeRegisterForCommunicationEvents();

            return result;
        }

        /// <summary>
        /// Executes the final command list and report if the update was successfull.
        /// </summary>
        /// <param name="list">The command list to be executed.</param>
        internal UpdateError StartExecutingEndSequenceFW(ICommandListXModem list)
        {
            // Performs the same steps as StartExecutingEndSequenceBL.
            this.RegisterForCommunicationEvents();
            this._updateProtocol = new UpdateProtocol();

            this._updateData = false;
            this._updateReport = true;
            this._eventArgs.ProgressBar = 3;
            this._eventArgs.NumberOfFrame = 0;
            var result = this.ProtocolUpdate(list);

            this.DeRegisterForCommunicationEvents();

            return result;
        }

        /// <summary>
        /// Sends the first command and collects the update report until it ends.
        /// </summary>
        /// <param name="list">The command list to be executed.</param>
        /// <returns>The error code.</returns>
        private UpdateError ProtocolUpdate(ICommandListXModem list)
        {
            if (list == null)
            {
                throw new ArgumentException();
            }

            // Only list[0] is sent and later validated against the collected report.
            this._actualCmd = list[0];
            this._timeoutTimer.Interval = this._actualCmd.TimeoutRead;
            // Until the first complete line arrives, ExecuterEventArgs.Timer carries the read
            // timeout rather than a measured time.
            this._eventArgs.Timer = this._actualCmd.TimeoutRead;
            this._messageTimedOut = false;

            // As in the other sequences, the timeout timer is started before this write; received
            // data restarts it below.
            this._timeoutTimer.Start();
            if (!this._commInterface.Write(this._actualCmd.Tx))
            {
                return UpdateError.WriteError;
            }

            // Stop followed by Start resumes the stopwatch without clearing it; OnDataReceived
            // resets it after each complete line.
            this._watch.Stop();
            this._watch.Start();

            // This is an inactivity timeout: every received chunk restarts the timer, so a report
            // of any length can succeed as long as no gap exceeds TimeoutRead.
            while (!this._messageTimedOut)
            {
                Thread.Sleep(POLLINGINTERVAL);
                if (this._newMessageReceived)
                {
                    this._timeoutTimer.Stop();
                    this._timeoutTimer.Start();
                    this._newMessageReceived = false;
                }

                if (this._messageTimedOut)
                {
                    // A timeout before the EndOfReport line returns NoResponse, and the collected
                    // report is not validated.
                    return UpdateError.NoResponse;
                }

                if (this._endUpdateReport)
                {
                    break;
                }
            }

            this._actualCmd.Rx = new byte[this._reportRx.Length];
            var encoder = new ASCIIEncoding();
            // The whole collected report becomes the command's Rx as ASCII bytes; ASCIIEncoding
            // replaces characters outside ASCII with '?'.
            this._actualCmd.Rx = encoder.GetBytes(this._reportRx);

            if (this.ExecuterRun != null)
            {
                // Signals completion by making NumberOfFrame equal to SizeOfData, which holds the
                // last BlockSize from an Erased or Flash line, or an earlier value.
                this._eventArgs.NumberOfFrame = this._eventArgs.SizeOfData;
                this.ExecuterRun(this, this._eventArgs);
            }

            // Any validation failure of the report is mapped to UpdateReportError.
            return this._actualCmd.Validate() == UpdateError.NoError
                       ? UpdateError.NoError
                       : UpdateError.UpdateReportError;
        }

        /// <summary>
        /// Handles data received from the communication interface.
        /// </summary>
        /// <param name="data">The received characters.</param>
        private void OnDataReceived(char[] data)
        {
            // Report mode: every character goes to both the full report and the current line, and
            // a '\n' hands the completed line to GetReportState.
            if (this._updateReport)
            {
                for (var i = 0; i < data.Length; i++)
                {
                    this._reportRx += data[i];

                    this._lineString += data[i];
                    if (data[i] == '\n')
                    {
                        var type = this._updateProtocol.GetReportState(this._lineString);
                        Logger.WriteCommunication("Received: " + this._lineString);
                        // Erased and Flash lines raise progress using the protocol's counters:
                        // NumberOfFrame is BlockErasedCount or FlashWriteCount out of BlockSize,
                        // with ProgressBar 3 or 4 and the milliseconds since the previous line.
                        switch (type)
                        {
                            case UpdateReportState.Erased:
                                this._eventArgs.SizeOfData = this._updateProtocol.BlockSize;
                                this._eventArgs.ProgressBar = 3;
                                this._eventArgs.Timer = this._watch.ElapsedMilliseconds;
                                this._eventArgs.NumberOfFrame = this._updateProtocol.BlockErasedCount;

                                if (this.ExecuterRun != null)
                                {
                                    this.ExecuterRun(this, this._eventArgs);
                                }

                                break;
                            case UpdateReportState.Flash:
                                this._eventArgs.SizeOfData = this._updateProtocol.BlockSize;
                                this._eventArgs.ProgressBar = 4;
                                this._eventArgs.Timer = this._watch.ElapsedMilliseconds;
                                this._eventArgs.NumberOfFrame = this._updateProtocol.FlashWriteCount;

                                if (this.ExecuterRun != null)
                                {
                                    this.ExecuterRun(this, this._eventArgs);
                                }

                                break;
                            case UpdateReportState.EndOfReport:

                                // Ends the ProtocolUpdate loop on its next poll.
                                this._endUpdateReport = true;
                                break;
                            case UpdateReportState.ReportString:
                                break;
                            case UpdateReportState.Undefined:
                                break;
                        }

                        // Clearing the line and restarting the stopwatch here makes each event's
                        // Timer the time since the preceding complete line.
                        this._lineString = string.Empty;

                        this._watch.Reset();

                        this._watch.Start();
                    }
                }
                
                // Set for every chunk, even one without a line end, so ProtocolUpdate restarts its
                // inactivity timeout whenever any data arrives.
                this._newMessageReceived = true;
            }

            if (this._updateData)
            {
                // Data mode: characters are written to Rx starting at _dataIndexCurrent, so an
                // answer split over several chunks lands contiguously.
                var newDataSize = data.Length;
                var endOfReceiveFlag = false;

                for (var i = 0; i < newDataSize; i++)
                {
                    // Example: after a first chunk of 4 characters with no end marker,
                    // _dataIndexCurrent is 4, and the next chunk's first character goes to Rx[4].
                    // Rx must already be long enough; an index past its end throws
                    // IndexOutOfRangeException.
                    var sizeIndex = i + this._dataIndexCurrent;

                    // BitConverter.GetBytes of a char returns two bytes in machine byte order. On
                    // a little-endian machine, a zero second byte means the character fits in one
                    // byte, and its low byte is stored. Other characters leave Rx[sizeIndex]
                    // untouched but still advance the index.
                    var asciiField = BitConverter.GetBytes(data[i]);
                    if (asciiField[1] == 0)
                    {
                        this._actualCmd.Rx[sizeIndex] = asciiField[0];
                    }

                    //Target indication
                    if (this._actualCmd.Tx.Length == 3 && this._actualCmd.Tx[0] == 'I')
                    {
                        // Answers to three-character 'I' and 's' commands end at ';', which also
                        // resets the write position.
                        if (data[i] == ';')
                        {
                            endOfReceiveFlag = true;
                            this._dataIndexCurrent = 0;
                        }
                    }
                    else if (this._actualCmd.Tx.Length == 3 && this._actualCmd.Tx[0] == 's')
                    {
                        if (data[i] == ';')
                        {
                            endOfReceiveFlag = true;
                            this._dataIndexCurrent = 0;
                        }
                    }
                    else if (this._actualCmd.Tx.Length == 1 && this._actualCmd.Tx[0] == 'd')
                    {
                        // The answer to a single 'd' command is complete with its first chunk.
                        endOfReceiveFlag = true;
                        this._dataIndexCurrent = 0;
                    }
                    else
                    {
                        // For any other command, the first chunk completes the answer, and
                        // _dataIndexCurrent is left unchanged.
                        endOfReceiveFlag = true;
                    }
                }

                if (endOfReceiveFlag)
                {
                    this._newMessageReceived = true;
                }
                else
                {
                    // Without an end marker, the write position moves past this chunk and the loop
                    // keeps waiting.
                    this._dataIndexCurrent += newDataSize;
                }
            }
        }

        /// <summary>
        /// Execute the start sequence (S commands).
        /// </summary>
        /// <param name="list">The list of commands to execute.</param>
        /// <returns>
        /// The <see cref="UpdateError"/>.
        /// </returns>
        internal UpdateError StartExecutingStartFirmwareSequence(ICommandListXModem list)
        {
            // Same steps as StartExecutingStartSequence.
            this.RegisterForCommunicationEvents();

            this._updateData = true;
            this._updateReport = false;

            var result = this.StartSeqeunce(list);

            this.DeRegisterForCommunicationEvents();

            return result;
        }
    }
}
