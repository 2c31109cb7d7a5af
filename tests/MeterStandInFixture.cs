/*
 * Runs tests against a serial meter simulator on Linux. MeterFactAttribute skips a test unless the
 * user is root and both socat and libptymodem.so exist. MeterStandInFixture sits behind the same
 * three checks: it links a socat pseudo-terminal pair, starts MeterStandIn.exe under mono on one
 * end, and opens the other end through the program's CommunicationInterfaceSelector. If the checks
 * fail, Selector and Manager stay null, and SelectPortIn and Dispose allow for that.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// A fact that needs the meter's stand-in on a socat pseudo-terminal pair; skipped, with the
    /// reason, where socat or the modem-line shim (built with gcc) is missing.
    /// </summary>
    public sealed class MeterFactAttribute : FactAttribute
    {
        public MeterFactAttribute()
        {
            // Linking a path under /dev needs root. The checks run in order, so the first missing
            // requirement is the one named in Skip.
            if (Environment.UserName != "root")
            {
                Skip = "not root: the meter's port is linked at " + MeterStandInFixture.PcPort + ", where the program's port list looks";
            }
            else if (!File.Exists("/usr/bin/socat"))
            {
                Skip = "socat is not installed (Debian package socat): no pseudo-terminal pair for the meter's stand-in";
            }
            else if (!File.Exists(MeterStandInFixture.Shim))
            {
                Skip = "libptymodem.so was not built (needs gcc): Mono's SerialPort cannot open a pseudo-terminal without it";
            }
        }
    }

    /// <summary>
    /// Starts socat (one pty end linked at /dev/ttyUSB97, where the program's port list finds it)
    /// and the meter's stand-in on the other end; stops both at the end.
    /// </summary>
    public sealed class MeterStandInFixture : IDisposable
    {
        public static readonly string Folder = Path.GetDirectoryName(new Uri(typeof(MeterStandInFixture).Assembly.CodeBase).LocalPath);
        public static readonly string Shim = Path.Combine(Folder, "libptymodem.so");
        public const string PcPort = "/dev/ttyUSB97";
        /// <summary>
        /// The process id in the name keeps two test runs from sharing the meter's link in the temp
        /// folder.
        /// </summary>
        private readonly string _meterPort = Path.Combine(Path.GetTempPath(), "ttyMeter" + Process.GetCurrentProcess().Id);
        private readonly StringBuilder _output = new StringBuilder();
        private Process _socat;
        private Process _meter;

        public MeterStandInFixture()
        {
            if (Environment.UserName != "root" || !File.Exists("/usr/bin/socat") || !File.Exists(Shim))
            {
                return;
            }
            // raw and echo=0 pass bytes through unchanged and send nothing back to the writer.
            _socat = Start("/usr/bin/socat", "pty,raw,echo=0,link=" + PcPort + " pty,raw,echo=0,link=" + _meterPort);
            // Polls every 100 ms, at most 50 times (5 s), until both links exist; after that it
            // goes on even if they never appear.
            for (int i = 0; i < 50 && !(File.Exists(PcPort) && File.Exists(_meterPort)); i++)
            {
                Thread.Sleep(100);
            }
            _meter = Start("mono", "\"" + Path.Combine(Folder, "MeterStandIn.exe") + "\" " + _meterPort);
            // Lines arrive on another thread, so the appends and the Output getter lock the same
            // builder.
            _meter.OutputDataReceived += (s, e) => { lock (_output) { _output.AppendLine(e.Data); } };
            _meter.BeginOutputReadLine();
            // Again waits at most 5 s, until the simulator prints listening.
            for (int i = 0; i < 50 && !Output.Contains("listening"); i++)
            {
                Thread.Sleep(100);
            }

            Selector = new CommunicationInterfaceSelector();
            ICommunicationInterface comPort = Selector.CommunicationInterfaces.Find(c => c.SupportsPortsSelection);
            comPort.SelectPort(PcPort);
            Selector.SelectCommunicationInterface(comPort);
            comPort.Open();
            Manager = new CommunicationManager(Selector);
        }

        public CommunicationInterfaceSelector Selector { get; private set; }

        public CommunicationManager Manager { get; private set; }

        /// <summary>
        /// Hands the meter's port to the program's selector, which opens it for each exchange; the
        /// fixture's own opening is closed.
        /// </summary>
        public void SelectPortIn(ICommunicationInterfaceSelector selector)
        {
            if (Selector == null)
            {
                return;
            }
            Selector.SelectedInterface.Close();
            ICommunicationInterface comPort = selector.CommunicationInterfaces.Find(c => c.SupportsPortsSelection);
            comPort.SelectPort(PcPort);
            selector.SelectCommunicationInterface(comPort);
        }

        /// <summary>What the stand-in printed so far.</summary>
        public string Output
        {
            get { lock (_output) { return _output.ToString(); } }
        }

        private static Process Start(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            // Keeps a library preloaded through LD_PRELOAD in the test run out of socat and mono.
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            return Process.Start(info);
        }

        public void Dispose()
        {
            if (Selector != null && Selector.SelectedInterface != null)
            {
                Selector.SelectedInterface.Close();
            }
            // The simulator is killed before socat, and each is waited on for at most 5 s;
            // processes that never started or have already ended are passed over.
            foreach (Process process in new[] { _meter, _socat })
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
            // Runs even when nothing was started; File.Delete does not throw for a missing file.
            File.Delete(PcPort);
            File.Delete(_meterPort);
        }
    }
}
