/*
 * Checks that the device answers the identity query with its name and the firmware-update mode
 * string. The "I?;" query, timeout and retry count come from the XModemDeviceIdCmd constructor,
 * which runs implicitly. Validate cuts the reply the same way as the base class before checking
 * for both strings.
 */
using System.Text;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Model.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    public class XModemDeviceIdAppCmd : XModemDeviceIdCmd
    {
        private const string _txIdQuery = "I?;";
        private const int _startLength = 3;
        public XModemDeviceIdAppCmd()
        {

        }

        public override Interfaces.UpdateError Validate()
        {
            string expectedDevice = CommonStrings.DeviceName;
            string expectedMode = CommonStrings.FwUpdate;

            string rxFildAllText;
            int receiveLength = 0;

            rxFildAllText = System.Text.Encoding.ASCII.GetString(Rx, 0, Rx.Length);

            // The reply is cut at the first ';' if it comes before the first '\0', otherwise at
            // the first '\0'. If there is no '\0', the whole buffer counts.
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

            // There is no WrongTargetDevice outcome here. Any reply lacking either the device name
            // or the FwUpdate string returns CommunicationError.
            if (rxFildAllText.Contains(expectedDevice) && rxFildAllText.Contains(expectedMode))
            {
                Logger.Write("Rx (truncated at first '\\0') = " + rxFildAllText + " - Check Ok");
                return UpdateError.NoError;
            }

            Logger.Write("Rx (truncated at first '\\0') = " + rxFildAllText + " - Check Failed");
            return UpdateError.CommunicationError;
        }

    }
}
