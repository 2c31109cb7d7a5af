using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    /// <summary>
    /// Class that write the Start command for Update process
    /// </summary>
    public class XModemBLStartCmd : BinaryCommand
    {
        /// <summary>
        /// The first Tx byte asks the bootloader to start the transfer; the device should answer
        /// with 'C' (0x43) to request CRC mode.
        /// </summary>
        private const byte TxToStartTransmit = 0x62;   //BL START TRANSMIT b
        private const int StartLength = 1;
        private const int IndexOfTx = 0;
        /// <summary>
        /// constructor for Start command which see and manage the update process
        /// </summary>
        public XModemBLStartCmd() : base(StartLength, true)
        {
            this.Tx[IndexOfTx] = TxToStartTransmit;
			// The short read timeout combined with 20 tries lets the start byte be resent
			// repeatedly until the bootloader answers.
			this.TimeoutRead = 50;
			this.TryingCount = 20;
        }

        /// <summary>
        /// Checks if the result from send Start command. 
        /// In this part check if there truly characters and compares on right answer.
        /// </summary>
        public override UpdateError Validate()
        {	
			return this.CheckStartRx();
        }

        private UpdateError CheckStartRx()
		{
			const byte charC = 0x43;		//Request for CRC
			const int indexC = IndexOfTx;
			UpdateError updateError;

			// Only the first received byte is checked; anything other than 'C' counts as no
			// response.
			if (Rx[indexC] == charC)
			{       
			    updateError = UpdateError.NoError;
			}
			else
			{
			    updateError = UpdateError.NoResponse;
			}

			return updateError;
		}
	}
}
