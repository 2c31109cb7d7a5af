/*
 * Provides the byte buffers, read timeout and retry count for commands sent to a device over the
 * XModem link, and one command that checks whether the device is in its bootloader.
 * BinaryCommand's default constructor allocates a 1029-byte Tx buffer filled with CtrlZ and a
 * 196-byte Rx buffer. XModemBootLoaderIdCmd replaces Tx with the ASCII query and sets its own
 * timeout and retry count. Its Validate decodes whatever reply is in Rx, so Rx must hold the reply
 * before Validate is called.
 */
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using System;
using System.Text;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    public abstract class BinaryCommand : IBinaryCommand
    {
        #region private members
	    private const int standardSizeOfFrame = 1029;
        private const int standardRxBufferSize = 196;
        private const bool init = true;

        private byte[] _tx;
        private byte[] _rx;
        private int _timeout;
        private int _tryingCount;
        #endregion

        #region constructor
        /// <summary>
        /// Tx always gets sizeOfFrame bytes padded with CtrlZ. Rx is allocated only when
        /// initializeRx is true and otherwise stays null until a caller assigns Rx. The timeout is
        /// 200 in both cases, and subclasses may overwrite it.
        /// </summary>
        public BinaryCommand(int sizeOfFrame, bool initializeRx)
        {
            InitializeTx(sizeOfFrame);
            if (initializeRx)
            {
                InitializeStandardRx();
            }
            _timeout = 200;
        }

        public BinaryCommand()
            : this(standardSizeOfFrame, init)
        {
        }
        #endregion

        #region implementation
        private void InitializeTx(int size)
        {
            _tx = new byte[size];
            for (int index = 0; index < size; index++)
            {
                _tx[index] = ControlChar.CtrlZ;
            }
        }

        /// <summary>
        /// Only the first two bytes are set, CtrlZ followed by 0. The remaining 194 bytes keep the
        /// default zero of a new array.
        /// </summary>
        private void InitializeStandardRx()
        {
            _rx = new byte[standardRxBufferSize];
            _rx[0] = ControlChar.CtrlZ;
            _rx[1] = 0;
        }
        #endregion

        #region properties
        public byte[] Rx
        {
            get
            {
                return _rx;
            }
            set
            {
                _rx = value;
            }
        }

        public byte[] Tx
        {
            get
            {
                return _tx;
            }
            set
            {
                _tx = value;
            }
        }

        public int TimeoutRead
        {
            get
            {
                return _timeout;
            }
            set
            {
                _timeout = value;
            }
        }

        /// <summary>
        /// Subclasses that do not override this report NoResponse whatever Rx contains.
        /// </summary>
        public virtual UpdateError Validate()
        {
            return UpdateError.NoResponse;
        }

        public int TryingCount
        {
            get
            {
                return _tryingCount;
            }
            set
            {
                _tryingCount = value;
            }
        }

        #endregion
    }

    public class XModemBootLoaderIdCmd : BinaryCommand
    {
        #region private members
        private const string TxIdQuery = "s?;";
        private const int StartLength = 3;
       #endregion

        #region constructor
        /// <summary>
        /// The base call builds a 3-byte CtrlZ Tx that is replaced at once. "s?;" is also 3 ASCII
        /// bytes, the same as StartLength.
        /// </summary>
        public XModemBootLoaderIdCmd() : base(StartLength, true)
        {
            ASCIIEncoding ascii = new ASCIIEncoding();
            Tx = ascii.GetBytes(TxIdQuery);
            TimeoutRead = 100;
            TryingCount = 10;
        }
        #endregion

        #region overrides
        /// <summary>
        /// Keeps the text up to and including the first ';' when it comes before the first '\0',
        /// and otherwise keeps the text up to the '\0'. It then succeeds only if that text contains
        /// the bootloader string. For example, "AB;CD\0" gives indexSemicolon 2 and indexNull 5, so
        /// the text is "AB;". "AB\0C;" gives 4, which is not less than 2, so the text is "AB".
        /// </summary>
        public override UpdateError Validate()
        {
            int length = 0;

	        string deviceString = Encoding.ASCII.GetString(Rx, 0, Rx.Length);

	        int indexNull = deviceString.IndexOf('\0');
            int indexSemicolon = deviceString.IndexOf(';');
            if (indexNull < 0)
            {
                indexNull = deviceString.Length;
            }

            // If there is no ';' (IndexOf returns -1), this branch gives a length of 0, so the
            // string becomes empty and the check fails. If there is no '\0', the end of the
            // buffer is used in its place.
            if (indexSemicolon < indexNull)
            {
                length = indexSemicolon + 1;
            }
            else
            {
                length = indexNull;
            }

	        deviceString = deviceString.Substring(0, length);

            String deviceName = Model.Interfaces.CommonStrings.Bootloader;
	        if (deviceString.Contains(deviceName))
	        {
	            Alritra.Logging.Logger.Write("Rx (truncated at first '\\0') = " + deviceString + " - Check Ok");
	            return UpdateError.NoError;
	        }

	        Alritra.Logging.Logger.Write("Rx (truncated at first '\\0') = " + deviceString + " - Check Failed");
	        return UpdateError.CommunicationError;
        }
        #endregion
    }
}
