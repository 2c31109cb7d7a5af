using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    /// <summary>
    /// Command to start transfer via X-Modem over an optical interface
    /// </summary>
    public class XModemOpticalInterfaceStartSequenceCmd : BinaryCommand
    {
        /// <summary>
        /// Zero is handed to the base as the start length, so this command sends no payload of its
        /// own and only waits for the reply.
        /// </summary>
        private new const int startLength = 0;
        private const int indexOfTx = 0;

        public XModemOpticalInterfaceStartSequenceCmd()
            : base(startLength, true)
        {
            // Short read timeout combined with many retries keeps polling the optical link until
            // the receiver answers.
            TimeoutRead = 200;
            TryingCount = 100;
        }

        /// <summary>
        /// Validate whether an X-Modem transfer can be started
        /// </summary>
        /// <returns></returns>
        public override UpdateError Validate()
        {
            return CheckStartRx();
        }

        /// <summary>
        /// Check whether an X-Modem transfer can be started
        /// </summary>
        /// <returns></returns>
        private UpdateError CheckStartRx()
        {
            byte startByte = 0x00;
            int indexOfRx = 0;

            // Only the first received byte is checked, and it must equal zero for the transfer to
            // count as started.
            if (Rx[indexOfRx] != startByte)
            {
                return UpdateError.NoResponse;
            }
            else
            {
                return UpdateError.NoError;
            }
        }
    }
}
