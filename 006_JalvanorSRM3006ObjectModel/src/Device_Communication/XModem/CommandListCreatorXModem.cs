/*
 * Builds the ordered command lists for an XModem transfer of a firmware or bootloader image held
 * in a memory stream. The start list identifies the device and bootloader and then starts firmware
 * mode. The firmware and bootloader lists cut the stream into 1024-byte data commands, and
 * separate lists hold the end command and the optical-interface start command. The data lists read
 * the shared stream from its current position, so a second call continues from where the first one
 * stopped.
 */
using System.IO;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;

namespace Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem
{
    public class CommandListCreatorXModem
    {
        private const int SizeOfByteArray = 1024;
        private readonly MemoryStream _memoryStream;

        public CommandListCreatorXModem(MemoryStream memoryStream)
        {
            _memoryStream = memoryStream;
        }

        public ICommandListXModem GetFirmwareStartList()
        {
            ICommandListXModem list = new CommandListXModem();
            list.Add(new XModemDeviceIdCmd());
            list.Add(new XModemBootLoaderIdCmd());
            list.Add(new XModemFWStartCmd());
            return list;
        }

        /// <summary>
        /// Packet count rounds up: a length of 2500 bytes gives 2 full packets plus 1 more, so 3
        /// packets.
        /// </summary>
        public ICommandListXModem GetFirmwareList()
        {
            ICommandListXModem list = new CommandListXModem();

            int packages = (int)(_memoryStream.Length/SizeOfByteArray);

            if (_memoryStream.Length%SizeOfByteArray != 0)
                packages++;

            for (int j = 0; j < packages; j++)
            {
                // Each packet gets a fresh zero-filled buffer, so the last, partial packet is
                // padded with zeros. With 2500 bytes, the third packet holds 452 data bytes
                // followed by 572 zeros.
                var tmpDataArray = new byte[SizeOfByteArray];
                _memoryStream.Read(tmpDataArray, 0, SizeOfByteArray);
                // Packet numbers start at 1, not 0.
                list.Add(new XModemDataCmd(tmpDataArray, (j + 1)));
            }
            return list;
        }

        public ICommandListXModem GetEndSequence()
        {
            ICommandListXModem list = new CommandListXModem();
            list.Add(new XModemEndCmd());
            return list;
        }

        public ICommandListXModem GetOpticalInterfaceStartSequence()
        {
            ICommandListXModem list = new CommandListXModem();
            list.Add(new XModemOpticalInterfaceStartSequenceCmd());
            return list;
        }

        public ICommandListXModem GetBootloaderList()
        {
            ICommandListXModem list = new CommandListXModem();
            list.Add(new XModemDeviceIdCmd());
            list.Add(new XModemBootLoaderIdCmd());
            list.Add(new XModemBLStartCmd());
            
            // Uses the same rounded-up packet split as GetFirmwareList, here placed after the
            // identification commands and the bootloader start command in one list.
            int packages = (int)(_memoryStream.Length/SizeOfByteArray);

            if (_memoryStream.Length%SizeOfByteArray != 0)
                packages++;

            for (int j = 0; j < packages; j++)
            {
                var tmpDataArray = new byte[SizeOfByteArray];
                _memoryStream.Read(tmpDataArray, 0, SizeOfByteArray);
                list.Add(new XModemDataCmd(tmpDataArray, (j + 1)));
            }
            return list;
        }
    }
}
