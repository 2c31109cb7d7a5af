/*
 * Requests a live screenshot from the device, either in a binary form (LIVE_SCREEN_BINARY? with
 * AUTO or ALL) or as text (LIVESCREEN? 0), and works out when a binary reply has fully arrived. A
 * binary reply starts with '#', then one digit giving how many length digits follow, then those
 * digits, then a body of that many characters. initialize must run before the first chunk, because
 * it allocates the header buffer and resets the counters. getMessageReadState is then called once
 * per received chunk: it gathers header characters across calls, reads the body length, and
 * compares the running total with the expected size. validate checks the final Rx against that
 * same total and, when the device does not know the binary command, switches Tx to the text
 * command for another attempt.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using System.Threading;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Screenshots
{
    internal class GetLiveScreenshot : Command
    {
        /// <summary>
        /// The '#' plus the single digit that tells how many length digits follow.
        /// </summary>
        private const int MessageHeaderCoreSize = 2;
        /// <summary>
        /// Capacity of the buffer that gathers header characters split across several chunks.
        /// </summary>
        private const int MessageHeaderSizeMax = 22;
        private const int OffsetMessageBodyLengthExpectedDescriptorSize = 1;

        /// <summary>
        /// Null until the body length has been parsed; it then refers to the same array as
        /// _messageHeaderFragmented, not to a copy.
        /// </summary>
        private char[] _messageHeader;
        private char[] _messageHeaderFragmented;
        
        private Int32 _messageBodyLengthExpectedDescriptorSize;
        private Int64 _messageBodyLengthExpected;
        /// <summary>
        /// Total characters received across all calls since initialize, including the header.
        /// </summary>
        private Int64 _messageLengthCounter;

        /// <summary>
        /// With aIsInitialized false, ALL is always requested in binary, whatever aBinaryTransfer
        /// says. With it true, the flag chooses between binary AUTO and the text command, and only
        /// the text command raises Timeout to 10000.
        /// </summary>
        public GetLiveScreenshot(Boolean aIsInitialized, Boolean aBinaryTransfer)
        {
            if (aIsInitialized)
            {
                if (aBinaryTransfer) 
                {
                    this.Tx = "LIVE_SCREEN_BINARY? AUTO" + EndOfCommand;
                    this._binaryResponseExpected = true;
                }
                else
                {
                    Timeout = 10000;
                    this.Tx = "LIVESCREEN? 0" + EndOfCommand;
                    this._binaryResponseExpected = false;
                }
            }
            else
            {
                this.Tx = "LIVE_SCREEN_BINARY? ALL" + EndOfCommand;
                this._binaryResponseExpected = true;
            }


            // SetTimeStamp has an empty body, so this and every other trace call has no effect.
            this.SetTimeStamp("   >>> Command sent: " + this.Tx, null, "");
        }

        #region overriden Command Members

        //---------------------------------------------------------------------------------
        public override void initialize() 
        {
            // Must run before the first getMessageReadState call, because the header buffer is
            // null until this allocates it.
            this.initLiveScreenProtocol();
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Prüft ergänzend ob die Anzahl der empfangenen bytes der erwartetetn entspricht.
        /// </summary>
        /// <param name="aRx"></param>
        public override MessageReadState getMessageReadState(Char[] aRx) 
        {
            // Text replies use the base class end detection unchanged.
            if (this._binaryResponseExpected == false)
                return base.getMessageReadState(aRx);

            // An empty chunk is reported as Incomplete without touching any counters.
            if (aRx.Length > 0)
            {
                this.SetTimeStamp("   >>> EndDetect start...", null, "");

                // The first zero slot marks how many header characters earlier chunks already
                // stored; if the buffer holds no zero, this stays 0.
                int numberOfBytesAlreadyDetected = 0;
                for (int i = 0; i < MessageHeaderSizeMax; i++)
                {
                    if (this._messageHeaderFragmented[i] == (char)0)
                    {
                        numberOfBytesAlreadyDetected = i;
                        break;
                    }
                }

                // The counter includes this chunk before the checks below, so the comparisons use
                // the running total.
                this._messageLengthCounter += aRx.Length;

                //start counter
                if (this._messageHeader == null)
                {
                    // A reply is accepted only if the buffer is empty and this chunk starts with
                    // '#', or the buffer already starts with '#'; anything else is an Error.
                    try
                    {
                        //end detekction part A: message header evalution
                        if (((this._messageHeaderFragmented[0] == (char)0) && (aRx[0] == '#')) ||
                            (this._messageHeaderFragmented[0] == '#'))
                        {
                            // At least two characters in total are needed before the length-digit
                            // count can be read.
                            if (this._messageLengthCounter >= GetLiveScreenshot.MessageHeaderCoreSize)
                            {
                                if (this._messageHeaderFragmented[1] == (char)0)
                                {
                                    // If this chunk starts with '#', the digit is aRx[1]; if '#'
                                    // came alone in an earlier chunk, the digit is aRx[0], e.g.
                                    // chunks "#" then "3120...".
                                    int descriptorCountFitCorrection = 1;
                                    if (aRx[0] != '#')
                                        descriptorCountFitCorrection = 0;

                                    // A non-numeric count digit makes the reply an Error.
                                    if (Int32.TryParse(aRx[descriptorCountFitCorrection].ToString(), out _messageBodyLengthExpectedDescriptorSize) == false)
                                    {
                                        this.SetTimeStamp("   <1< Bytes received " + aRx.Length +
                                            "bytes; bytes accumulated: " + this._messageLengthCounter +
                                            " bytes = ",
                                            this._messageHeaderFragmented,
                                            "; message body length descriptor size corrupt.");
                                        return MessageReadState.Error;
                                    }
                                }

                                // The whole header must be in, e.g. "#3" plus three digits needs 5
                                // characters in total.
                                if (this._messageLengthCounter >= (GetLiveScreenshot.MessageHeaderCoreSize + _messageBodyLengthExpectedDescriptorSize))
                                {
                                    //fill expected message body length since here 
                                    int headerInterateationCounter = 0;
                                    int aRxIterationCounter = 0;
                                    // Only empty slots are filled, and they take characters from
                                    // the start of this chunk in order. e.g. with "#3" buffered
                                    // and chunk "120abc", slots 2 to 4 get '1', '2', '0'.
                                    for (; headerInterateationCounter < (GetLiveScreenshot.MessageHeaderCoreSize + _messageBodyLengthExpectedDescriptorSize); headerInterateationCounter++)
                                    {
                                        if (this._messageHeaderFragmented[headerInterateationCounter] == (char)0)
                                            this._messageHeaderFragmented[headerInterateationCounter] = aRx[aRxIterationCounter++];
                                    }

                                    // The length digits start at index 2, e.g. "#3120" gives
                                    // "120", which means a 120-character body.
                                    string tempString = new String(this._messageHeaderFragmented,
                                        GetLiveScreenshot.MessageHeaderCoreSize,
                                        _messageBodyLengthExpectedDescriptorSize);
                                    if (Int64.TryParse(tempString,
                                        out this._messageBodyLengthExpected) == false)
                                    {
                                        this.SetTimeStamp("   <2< Bytes received " + aRx.Length +
                                            "bytes; bytes accumulated: " + this._messageLengthCounter +
                                            " bytes = ",
                                            this._messageHeaderFragmented,
                                            "; message body length descriptor corrupt.");
                                        return MessageReadState.Error;
                                    }

                                    // With the header set, later calls skip part A; this same call
                                    // still goes on to part B, so one chunk can complete the whole
                                    // reply.
                                    this._messageHeader = this._messageHeaderFragmented;
                                }
                                else
                                {//receiving of header still incomplete; accumulate for further detection
                                    // Too little has arrived to read the full length, so the chunk
                                    // is stored after the characters already buffered and
                                    // detection waits for more.
                                    aRx.CopyTo(this._messageHeaderFragmented, numberOfBytesAlreadyDetected);
                                    this.SetTimeStamp("   <3< Bytes received " + aRx.Length +
                                        "bytes; bytes accumulated: " + this._messageLengthCounter +
                                        " bytes = ",
                                        this._messageHeaderFragmented,
                                        "; message incomplete, accumulated aRx.Length < (_messageHeaderLength + _messageBodyLengthExpectedDescriptorSize.");
                                    return MessageReadState.Incomplete;
                                }
                            }
                            else
                            {//receiving of header still incomplete; accumulate for further detection
                                // Fewer than two characters so far, so the chunk is buffered and
                                // detection waits for the count digit.
                                aRx.CopyTo(this._messageHeaderFragmented, numberOfBytesAlreadyDetected);
                                this.SetTimeStamp("   <4< Bytes received " + aRx.Length +
                                    "bytes; bytes accumulated: " + this._messageLengthCounter +
                                    " bytes = ",
                                    this._messageHeaderFragmented,
                                    "; message incomplete, accumulated aRx.Length < _messageHeaderCoreLength.");
                                return MessageReadState.Incomplete;
                            }
                        }
                        else
                        {
                            // The reply does not start with '#', so it cannot be a binary reply.
                            this.SetTimeStamp("   <5< Bytes received " + aRx.Length +
                                "bytes; bytes accumulated: " + this._messageLengthCounter +
                                " bytes = ",
                                this._messageHeaderFragmented,
                                "; message corrupt - no '#'.");
                            return MessageReadState.Error;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while reading the header, such as an index beyond a short
                        // chunk, is reported as an Error.
                        this.SetTimeStamp("   <<< Exception during end detection", null, "");
                        String msg = ex.Message;
                        return MessageReadState.Error;
                    }
                }

                //end detekction part B: evaluation of received amount of bytes
                if ((this._messageHeader != null) && (this._messageBodyLengthExpected != 0))
                {
                    // Expected total = 2 + digit count + body length, e.g. "#3120" with 120 body
                    // characters gives 125. An equal total is Complete, a smaller one is
                    // Incomplete, and a larger one is Overflow.
                    try
                    {
                        if (this._messageLengthCounter == (GetLiveScreenshot.MessageHeaderCoreSize + _messageBodyLengthExpectedDescriptorSize + _messageBodyLengthExpected))

                        {
                            this.SetTimeStamp("   <<< End detected!!!", null, "");
                            return MessageReadState.Complete;
                        }
                        else if (this._messageLengthCounter < (GetLiveScreenshot.MessageHeaderCoreSize + _messageBodyLengthExpectedDescriptorSize + _messageBodyLengthExpected))
                        {
                            this.SetTimeStamp("   <6< Bytes received " + aRx.Length +
                                            "bytes; bytes accumulated: " + this._messageLengthCounter +
                                            "; expected " + (GetLiveScreenshot.MessageHeaderCoreSize + _messageBodyLengthExpectedDescriptorSize + _messageBodyLengthExpected) +
                                            "; first <=" + this._messageHeaderFragmented.Length + " bytes = ",
                                            aRx,
                                            "; message incomplete.");
                            return MessageReadState.Incomplete;
                        }
                        else
                        {
                            this.SetTimeStamp("   <7< Bytes received " + aRx.Length +
                                "bytes; bytes accumulated: " + this._messageLengthCounter +
                                "; expected " + (GetLiveScreenshot.MessageHeaderCoreSize + _messageBodyLengthExpectedDescriptorSize + _messageBodyLengthExpected) +
                                "; first <=" + this._messageHeaderFragmented.Length + " bytes = ",
                                aRx,
                                "; message overflow - contains more than one message.");
                            return MessageReadState.Overflow;
                        }
                    }
                    catch (Exception ex)
                    {
                        String msg = ex.Message;
                        this.SetTimeStamp("   <<< Exception during end detection", null, "");
                        return MessageReadState.Error;
                    }
                }
                else
                {
                    // This is reached when the header announced a body length of 0, because part A
                    // either sets the header or returns.
                    this.SetTimeStamp("   <<< Exception during end detection", null, "");
                    return MessageReadState.Error;
                }
            }
            else
            {
                return MessageReadState.Incomplete;
            }
        }

        //---------------------------------------------------------------------------------
        /// <summary>
        /// Prüft ob die empfangenen Daten bezüglich Länge die zu erwartenden sind.
        /// </summary>
        public override Boolean validate()
        {
            // For a binary reply, the received length must match the length the header announced.
            // A reply without the '#' header is a text reply, such as the device's error code.
            if (_binaryResponseExpected == true && (string.IsNullOrEmpty(this.Rx) || this.Rx[0] == '#'))
            {
                // The condition above also admits a null or empty Rx, which is rejected here with
                // a console message.
                if (this.Rx == null || this.Rx.Length == 0)
                {
                    String msg = "Live validation error: Rx = null or empty";
                    System.Console.Out.WriteLine(msg);
                    return false;
                }

                try
                {
                    // This uses the header values stored by getMessageReadState, so a binary reply
                    // is valid only if its length matches the header announced during reception,
                    // e.g. 125.
                    if (this.Rx.Length != (GetLiveScreenshot.MessageHeaderCoreSize + _messageBodyLengthExpectedDescriptorSize + _messageBodyLengthExpected))
                        return false;
                }
                catch (Exception)
                {
                    return false;
                }

                return true;
            }
            else
            {
                // This branch covers text replies and binary requests whose reply lacks '#', which
                // are checked by the base rules.
                if (base.validate() == false)
                {
                    // A device that does not know the binary command gets the text command
                    // prepared here, and the executer's next attempt sends it.
                    if (this.ErrorCode == ErrorCode.UnknownRemoteCommand)
                    {//retry with LIVESCREEN? 0
                        this.Tx = "LIVESCREEN? 0" + EndOfCommand;
                        // Clearing the flag makes the next reception use the base text end
                        // detection and the text branch of validate; Timeout is not raised here as
                        // it is in the constructor's text branch.
                        this._binaryResponseExpected = false;
                    }
                    this.SetTimeStamp("   <<< Received " + this.Rx.Length + " bytes; expected " +
                        (GetLiveScreenshot.MessageHeaderCoreSize + _messageBodyLengthExpectedDescriptorSize + _messageBodyLengthExpected),
                        null,
                        "; (presumed) ascii protocol validation incomplete.");
                    return false;
                }

                // On success in the text path, the base validation result stands.
                this.SetTimeStamp("   <<< Validated!!!", null, "");
                return true;
            }
        }

        #endregion

        #region private functions

        /// <summary>
        /// Resets all parsing state for a new reply; the new array is filled with '\0', which the
        /// detection code treats as an empty slot.
        /// </summary>
        private void initLiveScreenProtocol()
        {
            this._messageHeader = null;
            this._messageHeaderFragmented = new Char[MessageHeaderSizeMax];

            this._messageBodyLengthExpectedDescriptorSize = 0;
            this._messageBodyLengthExpected = 0;
            this._messageLengthCounter = 0;

        }

        /// <summary>
        /// The body is empty, but callers still build their message strings before calling it.
        /// </summary>
        private void SetTimeStamp(String aMessage1, char[] aRx, String aMessage2)
        { }

        #endregion
    }
}
