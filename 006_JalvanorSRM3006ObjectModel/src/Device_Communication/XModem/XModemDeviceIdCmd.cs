/*
 * Sends the ASCII query "I?;" and checks that the reply names the expected device and protocol
 * mode. Validate supplies the device name and the bootloader string. The protected validate does
 * the decoding, cutting and matching, and takes the expected strings as arguments.
 */
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    public class XModemDeviceIdCmd : BinaryCommand
    {
        private const string _txIdQuery = "I?;";
        private const int _startLength = 3;
        public XModemDeviceIdCmd()
            : base(_startLength, true)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            Tx = encoding.GetBytes(_txIdQuery);
            TimeoutRead = 100;
            TryingCount = 15;
        }

        public override Interfaces.UpdateError Validate()
        {
            string expectedDevice = CommonStrings.DeviceName;
            string expectedMode = CommonStrings.Bootloader;


            return validate(expectedDevice, expectedMode);
        }

        protected Interfaces.UpdateError validate(string aDeviceId, string aProtocolModeId)
        {
            string rxFildAllText;
            int receiveLength = 0;

            // ASCII decoding turns any byte above 0x7F into '?', and the whole Rx buffer is
            // decoded before it is cut.
            rxFildAllText = System.Text.Encoding.ASCII.GetString(Rx, 0, Rx.Length);

            // The reply is cut at the first ';' if it comes before the first '\0', otherwise at
            // the first '\0'. For example, "AB;C\0" becomes "AB;". If Rx contains no '\0', the
            // whole buffer counts as the reply.
            int endOffset = rxFildAllText.IndexOf('\0');
            if (endOffset < 0)
            {
                endOffset = rxFildAllText.Length;
            }
            int semicolonOffset = rxFildAllText.IndexOf(';');

            if ((semicolonOffset >= 0) && (semicolonOffset < endOffset))
            {
                receiveLength = semicolonOffset + 1;
            }
            else
            {
                receiveLength = endOffset;
            }

            rxFildAllText = rxFildAllText.Substring(0, receiveLength);

            // Both checks are case-sensitive substring searches in the cut reply. If both strings
            // are present the result is NoError. If only the protocol mode string is present it is
            // WrongTargetDevice, and anything else is CommunicationError.
            if (rxFildAllText.Contains(aDeviceId) && rxFildAllText.Contains(aProtocolModeId))
            {
                Logger.Write("Rx (truncated at first '\\0') = " + rxFildAllText + " - Check Ok");
                return UpdateError.NoError;
            }

            if (rxFildAllText.Contains(aProtocolModeId))
            {
                Logger.Write("Rx (truncated at first '\\0') = " + rxFildAllText + " - Check Failed");
                return UpdateError.WrongTargetDevice;
            }

            Logger.Write("Rx (truncated at first '\\0') = " + rxFildAllText + " - Check Failed");
            return UpdateError.CommunicationError;
        }
    }
}
