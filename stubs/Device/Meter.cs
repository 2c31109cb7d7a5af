// Stand-in for the meter: the meter's state and its answers to the remote commands.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace MeterStandIn
{
    /// <summary>
    /// Answers the meter's text commands. A reply is the comma-separated result fields followed by
    /// the error code (0 = no error) and ';'. Configuration items sent to the meter are kept and
    /// given back on request.
    /// </summary>
    internal class Meter
    {
        #region Error codes of the meter

        private const int NoError = 0;
        private const int UnknownRemoteCommand = 401;
        private const int InvalidParameter = 402;
        private const int InvalidOptionCode = 413;
        private const int NoDataAvailable = 426;

        #endregion

        #region Identity

        private const string ProductName = "SELNONO-3006";
        private const string ProductionId = "P3006-0001";
        private const string SerialNumber = "S30060042";
        private const string DeviceId = "D3006-0042";
        private const string FirmwareVersion = "V1.2.3";
        private const string BootloaderId = "SELNONO-3006 BL";

        #endregion

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private readonly Link _link;

        private readonly DateTime _firmwareDate = new DateTime(2024, 6, 1);
        private readonly DateTime _calibrationDate = DateTime.Today.AddMonths(-6);
        private TimeSpan _clockOffset = TimeSpan.Zero;
        private bool _remote;
        private bool _measuring = true;

        private readonly SortedDictionary<int, string[]> _options = new SortedDictionary<int, string[]>();

        private string _ipConfig = "ON,\"169.254.30.6\",\"255.255.0.0\",\"\"";
        private string _ipServer = "REMOTE,55555,1,DYN,60";
        private const string MacAddress = "00:1B:2C:30:06:42";
        private const string HostName = "SELNONO-3006";
        private const string DomainName = "local";

        // The keys and knob turns the meter takes (the names of the PC program's SRMKeys); it
        // refuses others.
        private static readonly string[] Keys = { "HSK1", "HSK2", "HSK3", "HSK4", "HSK5", "HSK6", "VSK1", "VSK2", "VSK3", "VSK4", "VSK5", "VSK6",
            "ZERO", "ONE", "TWO", "THREE", "FOUR", "FIVE", "SIX", "SEVEN", "EIGHT", "NINE", "OK", "DOT", "ESC", "MENU", "HOLD", "SAVE", "LEFT", "RIGHT" };
        private static readonly string[] KnobTurns = { "LEFT", "RIGHT" };

        // Configuration items, keyed by long name (dir. antennas by coding), value = parameter text
        // in the order of the get reply.
        private readonly Dictionary<string, string> _antennas = new Dictionary<string, string>();
        private readonly SortedDictionary<int, string> _dirAntennas = new SortedDictionary<int, string>();
        private readonly Dictionary<string, string> _cables = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _externalDevices = new Dictionary<string, string>();
        private readonly Dictionary<string, string> _serviceTables = new Dictionary<string, string>();
        private readonly List<string> _antennaOrder = new List<string>();
        private readonly List<string> _cableOrder = new List<string>();
        private readonly List<string> _externalDeviceOrder = new List<string>();
        private readonly List<string> _serviceTableOrder = new List<string>();

        private readonly List<StoredMeasurement> _measurements = new List<StoredMeasurement>();
        private readonly List<StoredMeasurement> _screenshots = new List<StoredMeasurement>();

        private readonly List<byte[]> _firmware = new List<byte[]>();

        public Meter(Link link)
        {
            _link = link;

            _options.Add(0, new[] { "FREE", "Spectrum analysis" });
            _options.Add(1, new[] { "FREE", "Safety evaluation" });
            _options.Add(2, new[] { "CLOSED", "UMTS P-CPICH demodulation" });
            _options.Add(3, new[] { "CLOSED", "LTE analysis" });
            _options.Add(4, new[] { "CLOSED", "Scope" });

            _measurements.Add(new StoredMeasurement(1, "SPECTRUM", new DateTime(2024, 3, 12, 10, 15, 0), "Roof top north", true, 2));
            _measurements.Add(new StoredMeasurement(2, "SPECTRUM", new DateTime(2024, 3, 12, 10, 32, 0), "Roof top south", false, 1));
            _measurements.Add(new StoredMeasurement(3, "SPECTRUM", new DateTime(2024, 3, 13, 9, 5, 0), "Office", false, 1));

            _screenshots.Add(new StoredMeasurement(1, "SPECTRUM", new DateTime(2024, 3, 12, 10, 16, 0), "", false, 1));
            _screenshots.Add(new StoredMeasurement(2, "SPECTRUM", new DateTime(2024, 3, 13, 9, 6, 0), "", false, 1));
        }

        private DateTime Now
        {
            get { return DateTime.Now + _clockOffset; }
        }

        /// <summary>
        /// Keeps the blocks of a finished firmware or bootloader transfer.
        /// </summary>
        public void KeepFirmware(XModemReceiver receiver)
        {
            _firmware.Clear();
            _firmware.AddRange(receiver.Blocks);
            Console.WriteLine((receiver.Bootloader ? "Bootloader" : "Firmware") + " kept: " + (_firmware.Count * 1024) + " bytes");
        }

        /// <summary>
        /// Answers one command (with its terminating ';').
        /// </summary>
        public string Answer(string command)
        {
            string text = command.TrimEnd(';').Trim();
            string name = text;
            string args = string.Empty;
            int blank = text.IndexOf(' ');
            if (blank > 0)
            {
                name = text.Substring(0, blank);
                args = text.Substring(blank + 1).Trim();
            }
            string[] fields = SplitFields(args);

            try
            {
                return Dispatch(name.ToUpperInvariant(), args, fields);
            }
            catch (Exception ex)
            {
                Console.WriteLine("   error answering " + name + ": " + ex.Message);
                return Error(InvalidParameter);
            }
        }

        private string Dispatch(string name, string args, string[] fields)
        {
            switch (name)
            {
                // XModem identification (update mode)
                case "I?":
                    return BootloaderId + ";";
                case "S?":
                    return "BL;";

                // General functions
                case "DEV_INFO?":
                    return Reply(Quote(ProductName), Quote(ProductionId), Quote(SerialNumber), Quote(DeviceId), Quote(FirmwareVersion),
                        Date(_firmwareDate), Date(_calibrationDate), Date(_calibrationDate.AddYears(2)));
                case "REMOTE?":
                    return Reply(_remote ? "ON" : "OFF");
                case "REMOTE":
                    _remote = fields.Length > 0 && fields[0].ToUpperInvariant() == "ON";
                    return Reply();
                case "SELFTEST_DETAIL?":
                    return Reply("1", Quote("Selftest passed"));
                case "MEAS_START":
                    _measuring = true;
                    return Reply();
                case "MEAS_STOP":
                    _measuring = false;
                    return Reply();
                case "SEND_KEY":
                    return Array.IndexOf(Keys, args.ToUpperInvariant()) >= 0 ? Reply() : Error(InvalidParameter);
                case "SEND_ROT_KNOB":
                    return Array.IndexOf(KnobTurns, args.ToUpperInvariant()) >= 0 ? Reply() : Error(InvalidParameter);

                // Date and time
                case "DATE?":
                    return Reply(Date(Now));
                case "TIME?":
                    return Reply(Now.ToString("HH:mm:ss", Invariant));
                case "DATE":
                    {
                        DateTime date = DateTime.ParseExact(fields[0], "dd.MM.yy", Invariant);
                        DateTime now = Now;
                        _clockOffset += date.Date - now.Date;
                        return Reply();
                    }
                case "TIME":
                    {
                        DateTime time = DateTime.ParseExact(fields[0], "HH:mm:ss", Invariant);
                        DateTime now = Now;
                        _clockOffset += time.TimeOfDay - now.TimeOfDay;
                        return Reply();
                    }

                // Options
                case "DEV_OPTION?":
                    {
                        int id = int.Parse(fields[0], Invariant);
                        string[] option;
                        if (!_options.TryGetValue(id, out option))
                        {
                            return Reply("UNKNOWN", Quote(string.Empty));
                        }
                        return Reply(option[0], Quote(option[1]));
                    }
                case "DEV_OPTION":
                    {
                        int id = int.Parse(fields[0], Invariant);
                        string code = fields.Length > 1 ? Unquote(fields[1]) : string.Empty;
                        string[] option;
                        if (!_options.TryGetValue(id, out option))
                        {
                            return Error(InvalidParameter);
                        }
                        // An empty code locks the option again; the stand-in knows no valid code.
                        if (code.Length == 0)
                        {
                            option[0] = "CLOSED";
                            return Reply();
                        }
                        return Error(InvalidOptionCode);
                    }

                // Network settings
                case "IP_CONFIG_ALL?":
                    {
                        string[] ip = SplitFields(_ipConfig);
                        return Reply(Quote(MacAddress), Quote(HostName), Quote(DomainName), ip[0], ip[1], ip[2], ip[3]);
                    }
                case "IP_CONFIG":
                    _ipConfig = args;
                    return Reply();
                case "IP_CONFIG_RENEW":
                    return Reply();
                case "IP_SERVER?":
                    return Reply(_ipServer);
                case "IP_SERVER":
                    _ipServer = args;
                    return Reply();

                // Configuration item lists
                case "ANT_LIST?":
                    return ListReply(_antennaOrder);
                case "CBL_LIST?":
                    return ListReply(_cableOrder);
                case "EXT_DEV_LIST?":
                    return ListReply(_externalDeviceOrder);
                case "SRV_LIST?":
                    return ListReply(_serviceTableOrder);
                case "DIR_ANT_LIST?":
                    {
                        List<string> parts = new List<string>();
                        parts.Add(_dirAntennas.Count.ToString(Invariant));
                        foreach (KeyValuePair<int, string> pair in _dirAntennas)
                        {
                            parts.Add(pair.Key.ToString(Invariant));
                            parts.Add(SplitFields(pair.Value)[1]);
                        }
                        return Reply(parts.ToArray());
                    }
                case "STN_LIST?":
                case "SU_LIST?":
                case "MRT_LIST?":
                    return Reply("0");

                // Built-in items of the meter
                case "ANT_DS_AUTO?":
                    return Reply(Quote("AUTO"), Quote("Auto probe"), Quote("Stand-in"), Quote("Field probe"), Quote("FP-3006"), Quote("0042"),
                        Date(_calibrationDate), Quote("100 kHz"), Quote("6 GHz"), "E-FIELD", "1.0", "3CH", "2", "100000", "10.5", "6000000000", "20.5");
                case "CBL_DS_AUTO?":
                    return Reply(Quote("AUTOCBL"), Quote("Auto cable"), Quote("Stand-in"), Quote("Cable"), Quote("C-1.5"), Quote("0042"),
                        Date(_calibrationDate), Quote("9 kHz"), Quote("6 GHz"), "2", "9000", "0.1", "6000000000", "3.2");
                case "ANT_HANDLE_DS_AUTO?":
                    return Reply(Quote("HANDLE"), Quote("Auto handle"), Quote("Stand-in"), Quote("Handle"), Quote("H-3006"), Quote("0042"),
                        Date(_calibrationDate), "ANT_HANDLE", "NO", Quote("9 kHz"), Quote("6 GHz"), "1.0", "2", "9000", "0.0", "6000000000", "0.0");

                // Configuration items: read
                case "ANT_DS?":
                    return ItemReply(_antennas, Unquote(args));
                case "CBL_DS?":
                    return ItemReply(_cables, Unquote(args));
                case "EXT_DEV_DS?":
                    return ItemReply(_externalDevices, Unquote(args));
                case "SRV_DS?":
                    return ItemReply(_serviceTables, Unquote(args));
                case "DIR_ANT_DS?":
                    {
                        string value;
                        if (!_dirAntennas.TryGetValue(int.Parse(fields[0], Invariant), out value))
                        {
                            return Error(NoDataAvailable);
                        }
                        return Reply(value);
                    }

                // Configuration items: write
                case "ANT_DS":
                    return Keep(_antennas, _antennaOrder, args, fields, 1);
                case "CBL_DS":
                    return Keep(_cables, _cableOrder, args, fields, 1);
                case "EXT_DEV_DS":
                    return Keep(_externalDevices, _externalDeviceOrder, args, fields, 1);
                case "SRV_DS":
                    return Keep(_serviceTables, _serviceTableOrder, args, fields, 1);
                case "DIR_ANT_DS":
                    {
                        int coding = int.Parse(fields[0], Invariant);
                        _dirAntennas[coding] = args.Substring(args.IndexOf(',') + 1).Trim();
                        return Reply();
                    }

                // Configuration items: clear
                case "ANT_CLR_ALL":
                    _antennas.Clear();
                    _antennaOrder.Clear();
                    return Reply();
                case "DIR_ANT_CLR_ALL":
                    _dirAntennas.Clear();
                    return Reply();
                case "CBL_CLR_ALL":
                    _cables.Clear();
                    _cableOrder.Clear();
                    return Reply();
                case "EXT_DEV_CLR_ALL":
                    _externalDevices.Clear();
                    _externalDeviceOrder.Clear();
                    return Reply();
                case "SRV_CLR_ALL":
                    _serviceTables.Clear();
                    _serviceTableOrder.Clear();
                    return Reply();
                case "ANT_CLR":
                    return Remove(_antennas, _antennaOrder, Unquote(args));
                case "CBL_CLR":
                    return Remove(_cables, _cableOrder, Unquote(args));
                case "SRV_CLR":
                    return Remove(_serviceTables, _serviceTableOrder, Unquote(args));
                // Categories the PC program does not transfer: taken and forgotten.
                case "STN_CLR_ALL":
                case "TRM_CLR_ALL":
                case "SU_CLR_ALL":
                case "MRT_CLR_ALL":
                case "STN_DS":
                case "TRM_DS_INI":
                case "SU_DS":
                case "MRT_DS":
                    return Reply();

                // Data logger
                case "DL_NUMBER?":
                    return Reply(_measurements.Count.ToString(Invariant));
                case "DL_MEMORY?":
                    return Reply("87");
                case "DL_INFO?":
                    {
                        StoredMeasurement m = Find(_measurements, fields);
                        if (m == null)
                        {
                            return Error(NoDataAvailable);
                        }
                        return Reply(m.SubCount.ToString(Invariant), m.Type, "MAN", Date(m.Stored), Time(m.Stored),
                            Quote(m.Comment), m.Voice ? "YES" : "NO", "NO");
                    }
                case "DL_INFO_SUB?":
                    {
                        StoredMeasurement m = Find(_measurements, fields);
                        int sub = int.Parse(fields[1].Trim(), Invariant);
                        if (m == null || sub < 1 || sub > m.SubCount)
                        {
                            return Error(NoDataAvailable);
                        }
                        DateTime stored = m.Stored.AddSeconds(sub - 1);
                        return Reply(m.Type, "MAN", Date(stored), Time(stored));
                    }
                case "DL_DATA?":
                    {
                        StoredMeasurement m = Find(_measurements, fields);
                        int sub = fields.Length > 1 ? int.Parse(fields[1].Trim(), Invariant) : 0;
                        if (m == null || sub < 1 || sub > m.SubCount)
                        {
                            return Error(NoDataAvailable);
                        }
                        return Reply(SpectrumDataSet(m, sub));
                    }
                case "DL_VOICE?":
                    {
                        StoredMeasurement m = Find(_measurements, fields);
                        if (m == null || !m.Voice)
                        {
                            return Error(NoDataAvailable);
                        }
                        byte[] voice = GeneratedData.VoiceComment(m.Index);
                        return Reply(voice.Length.ToString(Invariant), GeneratedData.Hex(voice));
                    }
                case "DL_CLR_ALL":
                    _measurements.Clear();
                    return Reply();
                case "DL_CLR":
                    {
                        StoredMeasurement m = Find(_measurements, fields);
                        if (m == null)
                        {
                            return Error(NoDataAvailable);
                        }
                        _measurements.Remove(m);
                        return Reply();
                    }

                // Screenshots
                case "SCR_NUMBER?":
                    return Reply(_screenshots.Count.ToString(Invariant));
                case "SCR_INFO?":
                    {
                        StoredMeasurement s = Find(_screenshots, fields);
                        if (s == null)
                        {
                            return Error(NoDataAvailable);
                        }
                        return Reply(s.Type, "MAN", Date(s.Stored), Time(s.Stored));
                    }
                case "SCR_DATA?":
                    {
                        StoredMeasurement s = Find(_screenshots, fields);
                        if (s == null)
                        {
                            return Error(NoDataAvailable);
                        }
                        byte[] image = GeneratedData.Screen(s.Index, s.Stored);
                        return Reply(image.Length.ToString(Invariant), GeneratedData.Hex(image));
                    }
                case "LIVESCREEN?":
                    {
                        byte[] image = GeneratedData.Screen(0, Now);
                        return Reply(image.Length.ToString(Invariant), GeneratedData.Hex(image));
                    }
                // The binary live screen is not offered; the PC program then asks for LIVESCREEN?.
                case "LIVE_SCREEN_BINARY?":
                    return Error(UnknownRemoteCommand);

                default:
                    return Error(UnknownRemoteCommand);
            }
        }

        /// <summary>
        /// Fields of a spectrum data set: general part (id, type, storing, GPS, voice, comment,
        /// device, cable and antenna info), common setup (range, unit, axis, names), spectrum
        /// setup (span, RBW, VBW, averaging, y axis), trace common part, then per trace its type,
        /// overdriven flag, number of values and the values in dBm.
        /// </summary>
        private string[] SpectrumDataSet(StoredMeasurement m, int sub)
        {
            const int values = 101;
            const double fMin = 100e6;
            const double fMax = 1100e6;
            DateTime stored = m.Stored.AddSeconds(sub - 1);
            List<string> f = new List<string>();
            f.Add(m.Index.ToString(Invariant));
            f.Add(m.Type);
            f.Add("MAN");
            f.Add(Date(stored));
            f.Add(Time(stored));
            f.Add("NO");
            f.Add("NO");
            f.Add("GPS");
            f.Add("2D");
            f.Add("0");
            f.Add("0.0");
            f.Add("0.0");
            f.Add("0.0");
            f.Add(m.Voice ? "YES" : "NO");
            f.Add(Quote(m.Comment));
            f.Add(Quote(SerialNumber));
            f.Add(Date(_calibrationDate));
            f.Add(Quote(FirmwareVersion));
            f.Add(Quote("0042"));
            f.Add(Date(_calibrationDate));
            f.Add(Quote("0042"));
            f.Add(Date(_calibrationDate));
            f.Add("-20");
            f.Add("DBM");
            f.Add("A");
            f.Add("0.0");
            f.Add("RSS");
            f.Add(Quote(string.Empty));
            f.Add(Quote(string.Empty));
            f.Add(Quote("Auto cable"));
            f.Add(Quote("Auto probe"));
            f.Add(fMin.ToString("R", Invariant));
            f.Add(fMax.ToString("R", Invariant));
            f.Add("1000000");
            f.Add("ON");
            f.Add("1000000");
            f.Add("NUMBER");
            f.Add("60");
            f.Add("4");
            f.Add("-20");
            f.Add("60");
            f.Add("12");
            f.Add("150");
            f.Add("4");
            f.Add("4");
            f.Add(((fMax - fMin) / (values - 1)).ToString("R", Invariant));
            f.Add("2");
            string[] traceTypes = { "ACT", "AVG" };
            for (int t = 0; t < traceTypes.Length; t++)
            {
                f.Add(traceTypes[t]);
                f.Add("NO");
                f.Add(values.ToString(Invariant));
                double peak = 20 + (m.Index * 17 + sub * 23) % 60;
                for (int i = 0; i < values; i++)
                {
                    double level = -95 + 55 * Math.Exp(-Math.Pow((i - peak) / 3.0, 2)) + 3 * Math.Sin(i * 1.3 + t) - 2 * t;
                    f.Add(level.ToString("0.00", Invariant));
                }
            }
            return f.ToArray();
        }

        #region Helpers

        private static string Reply(params string[] fields)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string field in fields)
            {
                sb.Append(field).Append(',');
            }
            sb.Append(NoError).Append(';');
            return sb.ToString();
        }

        private static string Error(int code)
        {
            return code.ToString(Invariant) + ";";
        }

        private static string Quote(string text)
        {
            return "\"" + text + "\"";
        }

        private static string Unquote(string text)
        {
            return text.Trim().Trim('"');
        }

        private static string Date(DateTime date)
        {
            return date.ToString("dd.MM.yy", Invariant);
        }

        private static string Time(DateTime time)
        {
            return time.ToString("HH:mm:ss", Invariant);
        }

        /// <summary>
        /// Splits parameter text at the commas that are not inside double quotes; fields keep
        /// their quotes.
        /// </summary>
        private static string[] SplitFields(string text)
        {
            List<string> fields = new List<string>();
            if (string.IsNullOrEmpty(text))
            {
                return fields.ToArray();
            }
            StringBuilder current = new StringBuilder();
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                if (c == ',' && !quoted)
                {
                    fields.Add(current.ToString().Trim());
                    current.Length = 0;
                    continue;
                }
                current.Append(c);
            }
            fields.Add(current.ToString().Trim());
            return fields.ToArray();
        }

        private static string ListReply(List<string> names)
        {
            List<string> parts = new List<string>();
            parts.Add(names.Count.ToString(Invariant));
            foreach (string name in names)
            {
                parts.Add(Quote(name));
            }
            return Reply(parts.ToArray());
        }

        private static string ItemReply(Dictionary<string, string> items, string longName)
        {
            string value;
            if (!items.TryGetValue(longName, out value))
            {
                return Error(NoDataAvailable);
            }
            return Reply(value);
        }

        private static string Keep(Dictionary<string, string> items, List<string> order, string args, string[] fields, int nameIndex)
        {
            if (fields.Length <= nameIndex)
            {
                return Error(InvalidParameter);
            }
            string longName = Unquote(fields[nameIndex]);
            if (!items.ContainsKey(longName))
            {
                order.Add(longName);
            }
            items[longName] = args;
            return Reply();
        }

        private static string Remove(Dictionary<string, string> items, List<string> order, string longName)
        {
            if (!items.Remove(longName))
            {
                return Error(NoDataAvailable);
            }
            order.Remove(longName);
            return Reply();
        }

        private static StoredMeasurement Find(List<StoredMeasurement> list, string[] fields)
        {
            if (fields.Length < 1)
            {
                return null;
            }
            int index = int.Parse(fields[0].Trim(), Invariant);
            foreach (StoredMeasurement m in list)
            {
                if (m.Index == index)
                {
                    return m;
                }
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// One data set or screenshot in the meter's memory.
    /// </summary>
    internal class StoredMeasurement
    {
        public StoredMeasurement(int index, string type, DateTime stored, string comment, bool voice, int subCount)
        {
            Index = index;
            Type = type;
            Stored = stored;
            Comment = comment;
            Voice = voice;
            SubCount = subCount;
        }

        public int Index { get; private set; }
        public string Type { get; private set; }
        public DateTime Stored { get; private set; }
        public string Comment { get; private set; }
        public bool Voice { get; private set; }
        public int SubCount { get; private set; }
    }
}
