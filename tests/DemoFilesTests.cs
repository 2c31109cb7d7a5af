using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Xml;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Persistency;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// The first start on a clean profile: the project manager copies the shipped demo library and
    /// configuration into the user's data folder and loads the copies.
    /// </summary>
    public class DemoFilesTests : IDisposable
    {
        private readonly string _home = Path.Combine(Path.GetTempPath(), "srmhome" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(_home, true);
        }

        /// <summary>
        /// The program itself runs, with HOME at an empty folder: Mono fixes the documents folder
        /// when a process starts, and the project manager names its folders after the entry
        /// assembly, which the test host lacks. A blocking message box at the start would keep
        /// "Shell started." out of the log.
        /// </summary>
        [Fact]
        public void TheFirstStartCopiesTheDemoFilesIntoTheDataFolderAndLoadsThem()
        {
            string temp = Path.Combine(_home, "tmp");
            Directory.CreateDirectory(temp);
            // The program's own output folder: tests/bin/<configuration> -> shell/bin/<configuration>.
            string folder = Path.GetDirectoryName(new Uri(typeof(DemoFilesTests).Assembly.CodeBase).LocalPath);
            string program = Path.GetFullPath(Path.Combine(folder, "..", "..", "..", "shell", "bin", Path.GetFileName(folder), "Jalvanor.SRM3006.Shell.exe"));
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + program + "\"");
            info.UseShellExecute = false;
            info.EnvironmentVariables.Remove("LD_PRELOAD");
            info.EnvironmentVariables.Remove("XDG_DATA_HOME");
            info.EnvironmentVariables["HOME"] = _home;
            info.EnvironmentVariables["TMPDIR"] = temp;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            string log = Path.Combine(temp, "Jalvanor.SRM3006.Shell.exe.log");
            using (Process shell = Process.Start(info))
            {
                try
                {
                    for (int i = 0; i < 600 && !shell.HasExited && !Read(log).Contains("Shell started."); i++)
                    {
                        Thread.Sleep(100);
                    }
                    Assert.Contains("Shell started.", Read(log));
                }
                finally
                {
                    if (!shell.HasExited)
                    {
                        shell.Kill();
                        shell.WaitForExit(5000);
                    }
                }
            }

            string data = Path.Combine(_home, "Jalvanor", "Jalvanor.SRM3006.Shell", "Data");
            string library = Path.Combine(data, "DemoLibraryRel1.nralib");
            string configuration = Path.Combine(data, "DemoConfigurationRel1.nracfg");
            // The project manager keeps a file as the last used only once it has loaded it.
            string settings = Directory.GetFiles(Path.Combine(_home, ".local", "share", "Jalvanor"), "user.config", SearchOption.AllDirectories)[0];
            Assert.Equal(library, Setting(settings, "LastUsedLibrary"));
            Assert.Equal(configuration, Setting(settings, "LastUsedConfiguration"));
            foreach (ILibraryBase file in new ILibraryBase[] { new LibraryReader().Open(library), new ConfigurationReader().Open(configuration) })
            {
                Assert.Equal(3, file.GetAntenna("Demo Antenna").CalibrationPoints.Count);
                Assert.Equal(3, file.GetCable("Demo Cable").CalibrationPoints.Count);
                Assert.Equal(3, file.GetExternalDevice("Demo Attenuator").CalibrationPoints.Count);
                Assert.Equal(3, file.GetServiceTable("Demo Services").Services.Count);
            }
        }

        private static string Read(string file)
        {
            if (!File.Exists(file))
            {
                return string.Empty;
            }
            using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return reader.ReadToEnd();
            }
        }

        private static string Setting(string userConfig, string name)
        {
            XmlDocument document = new XmlDocument();
            document.Load(userConfig);
            return document.SelectSingleNode("//setting[@name='" + name + "']/value").InnerText;
        }
    }
}
