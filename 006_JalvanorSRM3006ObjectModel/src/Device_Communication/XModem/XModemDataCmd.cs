/*
 * Builds one XModem data packet from a block of bytes and reads the receiver's one-byte answer to
 * it. The constructor derives the block number byte and its complement, then computes a
 * table-driven 16-bit CRC over the data. It then lays out start byte, number, complement, data and
 * CRC in Tx. That order matters because BuildTx reads the values the two earlier steps store.
 * Validate looks only at the first received byte and maps it to an UpdateError.
 */
using System;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    public class XModemDataCmd : BinaryCommand
    {
        private const int StartIndex = 0;
        private const int FrameNumberIndex = 1;
        private const int FrameNumberComplementIndex = 2;
        private const int DataStartIndex = 3;
        /// <summary>
        /// CrcIndex is DataStartIndex plus 1024, so the data area holds up to 1024 bytes and a
        /// longer frame would write into the CRC slots. The CRC occupies indexes 1027 and 1028.
        /// </summary>
        private const int CrcIndex = 1027;


        private const byte Stx = 0x02;

        private byte _frameNumber;
        private byte _frameNumberComplement;
        private readonly byte[] _frame;
        private byte[] _crc;

        /// <summary>
        /// Lookup table indexed by one byte in CalcCRCBlock. Each entry is the value XORed into the
        /// shifted CRC for that byte.
        /// </summary>
        private readonly uint[] _anCrCtbl = new uint[]
            {
                0x0000, 0x1021, 0x2042, 0x3063,
                0x4084, 0x50A5, 0x60C6, 0x70E7,
                0x8108, 0x9129, 0xA14A, 0xB16B,
                0xC18C, 0xD1AD, 0xE1CE, 0xF1EF,
                0x1231, 0x0210, 0x3273, 0x2252,
                0x52B5, 0x4294, 0x72F7, 0x62D6,
                0x9339, 0x8318, 0xB37B, 0xA35A,
                0xD3BD, 0xC39C, 0xF3FF, 0xE3DE,
                0x2462, 0x3443, 0x0420, 0x1401,
                0x64E6, 0x74C7, 0x44A4, 0x5485,
                0xA56A, 0xB54B, 0x8528, 0x9509,
                0xE5EE, 0xF5CF, 0xC5AC, 0xD58D,
                0x3653, 0x2672, 0x1611, 0x0630,
                0x76D7, 0x66F6, 0x5695, 0x46B4,
                0xB75B, 0xA77A, 0x9719, 0x8738,
                0xF7DF, 0xE7FE, 0xD79D, 0xC7BC,
                0x48C4, 0x58E5, 0x6886, 0x78A7,
                0x0840, 0x1861, 0x2802, 0x3823,
                0xC9CC, 0xD9ED, 0xE98E, 0xF9AF,
                0x8948, 0x9969, 0xA90A, 0xB92B,
                0x5AF5, 0x4AD4, 0x7AB7, 0x6A96,
                0x1A71, 0x0A50, 0x3A33, 0x2A12,
                0xDBFD, 0xCBDC, 0xFBBF, 0xEB9E,
                0x9B79, 0x8B58, 0xBB3B, 0xAB1A,
                0x6CA6, 0x7C87, 0x4CE4, 0x5CC5,
                0x2C22, 0x3C03, 0x0C60, 0x1C41,
                0xEDAE, 0xFD8F, 0xCDEC, 0xDDCD,
                0xAD2A, 0xBD0B, 0x8D68, 0x9D49,
                0x7E97, 0x6EB6, 0x5ED5, 0x4EF4,
                0x3E13, 0x2E32, 0x1E51, 0x0E70,
                0xFF9F, 0xEFBE, 0xDFDD, 0xCFFC,
                0xBF1B, 0xAF3A, 0x9F59, 0x8F78,
                0x9188, 0x81A9, 0xB1CA, 0xA1EB,
                0xD10C, 0xC12D, 0xF14E, 0xE16F,
                0x1080, 0x00A1, 0x30C2, 0x20E3,
                0x5004, 0x4025, 0x7046, 0x6067,
                0x83B9, 0x9398, 0xA3FB, 0xB3DA,
                0xC33D, 0xD31C, 0xE37F, 0xF35E,
                0x02B1, 0x1290, 0x22F3, 0x32D2,
                0x4235, 0x5214, 0x6277, 0x7256,
                0xB5EA, 0xA5CB, 0x95A8, 0x8589,
                0xF56E, 0xE54F, 0xD52C, 0xC50D,
                0x34E2, 0x24C3, 0x14A0, 0x0481,
                0x7466, 0x6447, 0x5424, 0x4405,
                0xA7DB, 0xB7FA, 0x8799, 0x97B8,
                0xE75F, 0xF77E, 0xC71D, 0xD73C,
                0x26D3, 0x36F2, 0x0691, 0x16B0,
                0x6657, 0x7676, 0x4615, 0x5634,
                0xD94C, 0xC96D, 0xF90E, 0xE92F,
                0x99C8, 0x89E9, 0xB98A, 0xA9AB,
                0x5844, 0x4865, 0x7806, 0x6827,
                0x18C0, 0x08E1, 0x3882, 0x28A3,
                0xCB7D, 0xDB5C, 0xEB3F, 0xFB1E,
                0x8BF9, 0x9BD8, 0xABBB, 0xBB9A,
                0x4A75, 0x5A54, 0x6A37, 0x7A16,
                0x0AF1, 0x1AD0, 0x2AB3, 0x3A92,
                0xFD2E, 0xED0F, 0xDD6C, 0xCD4D,
                0xBDAA, 0xAD8B, 0x9DE8, 0x8DC9,
                0x7C26, 0x6C07, 0x5C64, 0x4C45,
                0x3CA2, 0x2C83, 0x1CE0, 0x0CC1,
                0xEF1F, 0xFF3E, 0xCF5D, 0xDF7C,
                0xAF9B, 0xBFBA, 0x8FD9, 0x9FF8,
                0x6E17, 0x7E36, 0x4E55, 0x5E74,
                0x2E93, 0x3EB2, 0x0ED1, 0x1EF0
            };

        public XModemDataCmd(byte[] frame, int numberOfFrame)
        {
            _frame = frame;
            SetNumberOfBlock(numberOfFrame);
            CalcCRCBlock(frame);
            BuildTx();
            TimeoutRead = 5000;
            TryingCount = 6;
        }

        public override Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces.UpdateError Validate()
        {
            return CheckData();
        }

        /// <summary>
        /// BuildTx writes into the existing Tx array by index, so Tx must already be at least 1029
        /// bytes long when the constructor runs. After a shorter frame, the remaining data bytes
        /// keep whatever Tx held before.
        /// </summary>
        private void BuildTx()
        {
            Tx[StartIndex] = Stx;
            Tx[FrameNumberIndex] = _frameNumber;
            Tx[FrameNumberComplementIndex] = _frameNumberComplement;

            for (int i = 0; i < _frame.Length; i++)
            {
                Tx[DataStartIndex + i] = _frame[i];
            }

            Tx[CrcIndex] = _crc[1];
            Tx[CrcIndex + 1] = _crc[0];
        }

        private void SetNumberOfBlock(int number)
        {
            int max = 256;
            // Block numbers wrap modulo 256, and the complement is 255 minus that byte. Example:
            // block 257 gives 1 and 254. A negative number stays negative after %, so
            // Convert.ToByte throws, and the catch rethrows it as ArgumentException with the
            // original exception text as the message.
            int frameNumber = number % max;
            int frameNumberComplement = (max - 1) - frameNumber;

            try
            {
                _frameNumber = Convert.ToByte(frameNumber);
                _frameNumberComplement = Convert.ToByte(frameNumberComplement);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(ex.ToString());
            }
        }

        private void CalcCRCBlock(byte[] datablock)
        {
            uint crcval = 0;

            // Each data byte is XORed with the CRC's bits 8 to 15 to pick a table entry, which is
            // then XORed with the CRC shifted left by 8. The start value is 0, so a frame of only
            // zero bytes keeps the CRC at 0 because entry 0 is 0.
            foreach (byte t in datablock)
            {
                int index = (t ^ (int)(crcval >> 8)) & 0xff;
                crcval = (_anCrCtbl[index] ^ (crcval << 8));
            }

            // The cast keeps only the low 16 bits and drops anything the shifts pushed above them.
            // BitConverter follows the machine's byte order, so on a little-endian machine _crc[1]
            // is the high byte and BuildTx sends the high byte first.
            _crc = BitConverter.GetBytes((UInt16)crcval);
        }

        private Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces.UpdateError CheckData()
        {
            byte ack = 0x06;
            byte nak = 0x15;
            byte cancel = 0x18;
            int index = 0;

            // Rx must hold at least one byte, since index 0 is read directly. Only ACK (0x06)
            // counts as success; NAK (0x15), CAN (0x18) and every other byte all give NoResponse.
            if (Rx[index] == ack)
            {
                return UpdateError.NoError;
            }

            if (Rx[index] == cancel)
            {
                return UpdateError.NoResponse;
            }

            if (Rx[index] == nak)
            {
                return UpdateError.NoResponse;
            }

            return UpdateError.NoResponse;
        }
    }
}
