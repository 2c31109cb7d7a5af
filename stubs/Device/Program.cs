// Stand-in for the meter: a plain console program that takes the place of the handheld field
// meter on a serial port (for example one end of a socat pseudo-terminal pair). It answers the
// PC program's remote commands in the meter's own text protocol (commands end in ';', replies are
// comma-separated fields ending in ';' with the error code last) and receives firmware blocks by
// XModem 1K with CRC-16. Written from the formats of the PC program's command classes; it does not
// reference the PC program's assemblies.
//
// Run (as root, so that the PC end gets a name Mono's SerialPort.GetPortNames lists):
//   socat -d -d pty,raw,echo=0,link=/dev/ttyUSB9 pty,raw,echo=0,link=/tmp/ttyMeter &
//   mono MeterStandIn.exe /tmp/ttyMeter [-v]
// The PC program then uses /dev/ttyUSB9 (auto scan or COM port setting); under Mono it needs the
// modem-line shim ptymodem.c beside this file (LD_PRELOAD) to open a pseudo-terminal.

using System;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace MeterStandIn
{
    /// <summary>
    /// Opens the serial port given on the command line and serves the meter protocol on it.
    /// </summary>
    internal static class Program
    {
        private const int BaudRate = 115200;

        private static int Main(string[] args)
        {
            if (args.Length < 1 || args[0] == "-h" || args[0] == "--help")
            {
                Console.WriteLine("Usage: MeterStandIn.exe <serial port> [-v]");
                Console.WriteLine("  e.g. mono MeterStandIn.exe /tmp/ttyMeter");
                return 1;
            }

            string portName = args[0];
            bool verbose = args.Length > 1 && args[1] == "-v";

            SerialPort port = new SerialPort(portName, BaudRate, Parity.None, 8, StopBits.One);
            port.Handshake = Handshake.None;
            port.Encoding = Encoding.GetEncoding(1252);
            port.ReadTimeout = 200;
            port.WriteTimeout = 10000;
            port.ReadBufferSize = 200000;
            port.WriteBufferSize = 200000;

            Stream stream;
            try
            {
                port.Open();
                stream = port.BaseStream;
            }
            catch (IOException ex)
            {
                // Mono's SerialPort asks a pseudo-terminal for its modem lines, which newer Linux
                // kernels refuse (ENOTTY); the raw pseudo-terminal is then used as a plain file.
                Console.WriteLine("SerialPort.Open failed (" + ex.Message + "), using " + portName + " as a plain file");
                try
                {
                    stream = new FileStream(portName, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
                }
                catch (Exception fileEx)
                {
                    Console.Error.WriteLine("Cannot open " + portName + ": " + fileEx.Message);
                    return 2;
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Cannot open " + portName + ": " + ex.Message);
                return 2;
            }

            Console.WriteLine("Meter stand-in listening on " + portName + " (" + BaudRate + " 8N1)");

            Link link = new Link(stream, verbose);
            Meter meter = new Meter(link);
            link.Run(meter);
            return 0;
        }
    }

    /// <summary>
    /// Byte level of the serial link: splits the incoming bytes into ';'-terminated text commands,
    /// single-byte XModem starts and XModem blocks.
    /// </summary>
    internal class Link
    {
        private const byte Stx = 0x02;
        private const byte Eot = 0x04;
        private const byte Ack = 0x06;
        private const byte Nak = 0x15;
        private const byte Can = 0x18;
        private const int BlockLength = 1029;

        private readonly Stream _port;
        private readonly bool _verbose;
        private readonly StringBuilder _text = new StringBuilder();
        private readonly Encoding _encoding = Encoding.GetEncoding(1252);

        private XModemReceiver _receiver;
        private byte[] _block;
        private int _blockFill;

        public Link(Stream port, bool verbose)
        {
            _port = port;
            _verbose = verbose;
        }

        /// <summary>
        /// Reads from the port until the process ends.
        /// </summary>
        public void Run(Meter meter)
        {
            byte[] buffer = new byte[4096];
            while (true)
            {
                int count;
                try
                {
                    count = _port.Read(buffer, 0, buffer.Length);
                }
                catch (TimeoutException)
                {
                    continue;
                }
                if (count == 0)
                {
                    System.Threading.Thread.Sleep(10);
                    continue;
                }
                for (int i = 0; i < count; i++)
                {
                    HandleByte(meter, buffer[i]);
                }
            }
        }

        private void HandleByte(Meter meter, byte b)
        {
            if (_receiver != null)
            {
                HandleXModemByte(meter, b);
                return;
            }

            // Single-byte starts of an XModem transfer: 'd' firmware, 'b' bootloader. The meter
            // answers 'C' to ask for CRC-16 blocks.
            if (_text.Length == 0 && (b == (byte)'d' || b == (byte)'b'))
            {
                _receiver = new XModemReceiver(b == (byte)'b');
                Log("XModem start '" + (char)b + "'");
                WriteBytes(new byte[] { (byte)'C' });
                return;
            }

            if (_text.Length == 0 && (b == (byte)'\r' || b == (byte)'\n' || b == 0 || b == Can || b == Eot))
            {
                return;
            }

            _text.Append(_encoding.GetString(new byte[] { b }));
            if (b == (byte)';')
            {
                string command = _text.ToString().Trim();
                _text.Length = 0;
                Log("<< " + command);
                string reply = meter.Answer(command);
                if (reply != null)
                {
                    Log(">> " + (reply.Length > 200 ? reply.Substring(0, 200) + "... (" + reply.Length + " chars)" : reply));
                    WriteText(reply);
                }
            }
        }

        private void HandleXModemByte(Meter meter, byte b)
        {
            if (_block == null)
            {
                if (b == Stx)
                {
                    _block = new byte[BlockLength];
                    _block[0] = b;
                    _blockFill = 1;
                }
                else if (b == Eot)
                {
                    WriteBytes(new byte[] { Ack });
                    Log("XModem end, " + _receiver.BlockCount + " blocks received");
                    meter.KeepFirmware(_receiver);
                    foreach (string line in _receiver.GetReport())
                    {
                        WriteText(line + "\n");
                    }
                    _receiver = null;
                }
                else if (b == Can)
                {
                    Log("XModem cancelled");
                    _receiver = null;
                }
                return;
            }

            _block[_blockFill++] = b;
            if (_blockFill < BlockLength)
            {
                return;
            }

            bool ok = _receiver.TakeBlock(_block);
            _block = null;
            if (_verbose || !ok)
            {
                Log("XModem block " + _receiver.BlockCount + (ok ? " ACK" : " NAK"));
            }
            WriteBytes(new byte[] { ok ? Ack : Nak });
        }

        private void WriteText(string text)
        {
            WriteBytes(_encoding.GetBytes(text));
        }

        private void WriteBytes(byte[] data)
        {
            _port.Write(data, 0, data.Length);
            _port.Flush();
        }

        private void Log(string message)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + message);
        }
    }
}
