using System.Text;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Alritra.Logging;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    /// <summary>
    /// Ends the XModem transfer with EOT (0x04). The device then writes its update report line by
    /// line; the executer collects it into Rx, and the update counts as done when the report holds
    /// the success line.
    /// </summary>
    public class XModemEndCmd : BinaryCommand
    {
        private const byte Eot = 0x04;
        private const int StartLength = 1;
        private const int IndexOfTx = 0;

        /// <summary>
        /// The read timeout is the longest silence allowed between two report lines while the
        /// device erases and writes its flash.
        /// </summary>
        public XModemEndCmd()
            : base(StartLength, true)
        {
            Tx[IndexOfTx] = Eot;
            TimeoutRead = 30000;
            TryingCount = 1;
        }

        public override UpdateError Validate()
        {
            string report = Encoding.ASCII.GetString(Rx, 0, Rx.Length);

            if (report.Contains(UpdateProtocol.UpdateOk))
            {
                Logger.Write("Update report - Check Ok");
                return UpdateError.NoError;
            }

            Logger.Write("Update report = " + report + " - Check Failed");
            return UpdateError.UpdateReportError;
        }
    }
}
