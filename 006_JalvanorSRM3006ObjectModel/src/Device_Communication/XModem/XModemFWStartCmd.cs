using System;
using System.Text;
using Alritra.Logging;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    /// <summary>
    /// Single-byte binary command that asks the device to begin an XModem firmware upload; the
    /// reply is judged only by its first byte.
    /// </summary>
    public class XModemFWStartCmd : BinaryCommand
    {
        private const byte TxToStartTransmit = 0x64; // ASCII "d"
        private const int StartLength = 0x01;       // 1 Byte
        private const int IndexOfTx = 0x00;

        public XModemFWStartCmd()
            : base(StartLength, true)
        {
            // The one Tx byte is the start request; the buffer length is fixed at StartLength by
            // the base constructor.
            Tx[IndexOfTx] = XModemFWStartCmd.TxToStartTransmit;

            // On overwriting the members of the upper class like that, may be it is a bit tricky.
            // But together with the Validation its well adopted to the demand of Xmodem communication.
            TimeoutRead = 50;
            // Read timeout and retry count are raised together so the device has time to answer
            // with its start character.
            TryingCount = 40;
        }

        public override UpdateError Validate()
        {
            string dummy;

            const byte IndexOfCommunicationStart = 0x43;
            int IndexOfDelimiter = 0x00;

            // Decoding the reply is only for the log text; the check below looks at the raw byte.
            dummy = System.Text.Encoding.ASCII.GetString(this.Rx, 0, this.Rx.Length);
            IndexOfDelimiter = dummy.IndexOf('\0');
            // Trim at the first NUL so trailing buffer zeros do not show in the log.
            if (IndexOfDelimiter >= 0)
            {
                dummy = dummy.Substring(0, IndexOfDelimiter);
            }

            // Only the first received byte decides success; anything after it is ignored.
            if (Rx[0] == IndexOfCommunicationStart)
            {
                Logger.Write("Rx = " + dummy + " - Check Ok");
                return UpdateError.NoError;
            }
            else
            {
                Logger.Write("Rx = " + dummy + " - Check Failed");
                return UpdateError.NoResponse;
            }
        }
    }
}
