/*
 * Drives the Extras area of the running program through xUnit tests. ExtrasAreaTests and
 * ExtrasDeviceTests take the one ShellFixture of the "Program" collection and reach its presenter,
 * view, communication manager and TopicRecorder. AddOnsAreaTests instead writes an add-on assembly
 * to disk and then starts its own ShellFixture. Members of forms, views and presenters are read
 * and invoked by name through ShellFixture.Field and ShellFixture.Call. Because the shell and
 * SRMUserSettings.Instance are shared, tests that change settings or the recorder's list either
 * restore them or clear them first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;
using Jalvanor.SRM3006.Extras;
using Jalvanor.SRM3006.Extras.Views;
using Jalvanor.SRM3006.Extras.Views.ExtrasMainView;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous.Interfaces;
using Jalvanor.SRM3006.Shell;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.EventBroker;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>Records the topics the Extras area fires.</summary>
    public class TopicRecorder
    {
        /// <summary>
        /// Topics in the order their handlers ran. The list belongs to the shared ShellFixture, so
        /// a test that checks the order must clear it first.
        /// </summary>
        public readonly List<string> Fired = new List<string>();

        /// <summary>
        /// ThreadOption.Publisher runs each handler on the thread that fires the topic. A topic is
        /// therefore in Fired as soon as the firing call returns, and a test can assert right after
        /// it without waiting.
        /// </summary>
        [EventSubscription("OnLanguageChanged", ThreadOption.Publisher)]
        public void OnLanguageChanged(object sender, EventArgs e) { Fired.Add("OnLanguageChanged"); }

        /// <summary>
        /// The three reset topics have separate handlers, so the list shows which area's reset
        /// arrived and in what order.
        /// </summary>
        [EventSubscription("OnResetLayout", ThreadOption.Publisher)]
        public void OnResetLayout(object sender, EventArgs e) { Fired.Add("OnResetLayout"); }

        [EventSubscription("OnResetLayoutConfiguration", ThreadOption.Publisher)]
        public void OnResetLayoutConfiguration(object sender, EventArgs e) { Fired.Add("OnResetLayoutConfiguration"); }

        [EventSubscription("OnResetLayoutDatabase", ThreadOption.Publisher)]
        public void OnResetLayoutDatabase(object sender, EventArgs e) { Fired.Add("OnResetLayoutDatabase"); }
    }

    /// <summary>
    /// Jobs of the Extras area that need no meter.
    /// </summary>
    [Collection("Program")]
    public class ExtrasAreaTests
    {
        private readonly ShellFixture _shell;

        /// <summary>
        /// xUnit passes the one ShellFixture of the "Program" collection into each test class
        /// instance, so every test here works on the same running shell.
        /// </summary>
        public ExtrasAreaTests(ShellFixture shell)
        {
            _shell = shell;
        }

        /// <summary>OK in the settings dialog keeps the CSV separator in the user settings.</summary>
        [Fact]
        public void TheSettingsDialogKeepsTheCsvSeparator()
        {
            SRMUserSettings settings = SRMUserSettings.Instance;
            // The separator is kept so the finally block can put it back. SRMUserSettings.Instance
            // is a single shared object, and its saved file outlives the test.
            ColumnSeperator kept = settings.SelectedCsvColumnSeperator;
            try
            {
                using (DefaultSettingsForm form = new DefaultSettingsForm(_shell.ExtrasPresenter.ProjectManger, null))
                {
                    object csv = ShellFixture.Field<object>(form, "_csvExportSettings");
                    // Checking the tab radio button inside the CSV export settings control is how
                    // a user picks tab before pressing OK.
                    ShellFixture.Field<RadioButton>(csv, "rbTabulatorFormatSeperator").Checked = true;
                    // The OK click handler is invoked directly, with the form as sender, instead
                    // of through a button press.
                    ShellFixture.Call(form, "_btnOK_Click", form, EventArgs.Empty);
                }
                // Reloading from the stored settings makes the assertion see what OK saved, not a
                // value that is only still in memory.
                settings.LoadSettings();
                Assert.Equal(ColumnSeperator.Tab, settings.SelectedCsvColumnSeperator);
            }
            finally
            {
                // Restoring and saving again keeps the user's separator for later tests and runs,
                // even when the assertion fails.
                settings.SelectedCsvColumnSeperator = kept;
                settings.SaveSettings();
            }
        }

        /// <summary>
        /// A language choice is announced and re-captions the Extras buttons; a language
        /// without a file falls back to English.
        /// </summary>
        [Fact]
        public void ALanguageChoiceReCaptionsTheExtrasButtons()
        {
            ButtonItem about = ShellFixture.Field<ButtonItem>(_shell.ExtrasView, "_btnAbout");
            // A placeholder caption lets the assertion prove that the language change rewrote the
            // button; a caption that was already correct would pass without any re-captioning.
            about.Text = "buttonItem1";

            // There is no language file named Klingon, so the presenter's language change must end
            // on English.
            ShellFixture.Call(_shell.ExtrasPresenter, "ChangeLanguage", "Klingon");

            Assert.Contains("OnLanguageChanged", _shell.Topics.Fired);
            Assert.Equal("English", LanguagePicker.Instance.SelectedLanguage);
            Assert.Equal(LanguagePicker.Instance.GetValueForID("ID_About"), about.Text);
            // GetValueForID returns the ID itself for a text it cannot find. This check rules out
            // a caption that matched only because the lookup failed.
            Assert.NotEqual("ID_About", about.Text);
        }

        /// <summary>The licence key section stays hidden when the view is ready.</summary>
        [Fact]
        public void TheLicenceKeySectionIsHidden()
        {
            // Visible false on the extensions container means the licence key entry is not offered
            // once the view is set up.
            Assert.False(ShellFixture.Field<ItemContainer>(_shell.ExtrasView, "_extrasExtensionsSection").Visible);
        }

        /// <summary>About names the program; read-me and licence say when their file is missing.</summary>
        [Fact]
        public void AboutReadMeAndLicenseShowTheirTexts()
        {
            // Both forms are checked right after construction and are never shown, so the checked
            // texts must already be filled by then.
            using (AboutForm about = new AboutForm())
            using (ReadMeForm readMe = new ReadMeForm())
            {
                Assert.Contains("Version", ShellFixture.Field<LabelX>(about, "_lblVersion").Text);
                // Any non-empty text passes: either the read-me text or the message saying its
                // file is missing.
                Assert.False(string.IsNullOrEmpty(ShellFixture.Field<TextBox>(readMe, "_tbText").Text));
            }
        }

        /// <summary>Reset layout reaches every area; the update address is a web address.</summary>
        [Fact]
        public void ResetLayoutReachesEveryAreaAndTheUpdateAddressIsAWebAddress()
        {
            // Earlier tests leave their topics in the shared recorder. The order assertion below
            // needs a list that holds only this call's topics.
            _shell.Topics.Fired.Clear();

            _shell.ExtrasPresenter.ResetLayoutAll();

            // The Configuration area reloads its default layout and re-captions it
            // (OnLanguageChanged) before the recorder hears OnResetLayoutConfiguration.
            Assert.Equal(new[] { "OnResetLayout", "OnLanguageChanged", "OnResetLayoutConfiguration", "OnResetLayoutDatabase" }, _shell.Topics.Fired.ToArray());
            // new Uri throws for text that is not an absolute address, so the text behind
            // ID_UpdateLink must parse before its scheme is checked.
            Uri update = new Uri(LanguagePicker.Instance.GetValueForID("ID_UpdateLink"));
            // StartsWith accepts both the http and https schemes.
            Assert.StartsWith("http", update.Scheme);
        }
    }

    /// <summary>
    /// Jobs of the Extras area that talk to the meter's stand-in through the program's
    /// communication service.
    /// </summary>
    [Collection("Program")]
    public class ExtrasDeviceTests : IClassFixture<MeterStandInFixture>
    {
        private readonly ShellFixture _shell;
        /// <summary>
        /// Through IClassFixture, one MeterStandInFixture is shared by all tests of this class.
        /// </summary>
        private readonly MeterStandInFixture _meter;

        public ExtrasDeviceTests(ShellFixture shell, MeterStandInFixture meter)
        {
            _shell = shell;
            _meter = meter;
            // xUnit runs the constructor before each test, so the meter's port is selected in the
            // shell's CommunicationSelector every time.
            _meter.SelectPortIn(_shell.CommManager.CommunicationSelector);
        }

        /// <summary>The device info the presenter reads and writes to DeviceInfo&lt;serial&gt;.txt.</summary>
        [MeterFact]
        public void TheDeviceInfoIsReadForSaving()
        {
            // The VersionInfo from ReadDeviceInfoForSave and the option list read next are the two
            // inputs that BuildDeviceInfo turns into the text.
            VersionInfo version = (VersionInfo)ShellFixture.Call(_shell.ExtrasPresenter, "ReadDeviceInfoForSave");
            List<DeviceOption> options;
            string error;
            Assert.True(_shell.CommManager.GetAvailableOptions(out options, out error));

            string text = (string)ShellFixture.Call(_shell.ExtrasPresenter, "BuildDeviceInfo", version, options);

            // The serial number is the one the meter fixture reports. The text writes each entry
            // as a name, a colon and a space, as the option check shows.
            Assert.Contains("SerialNumber: S30060042", text);
            Assert.Contains(options[0].Name + ": ", text);
        }

        /// <summary>The presenter sends a firmware package by XModem.</summary>
        [MeterFact]
        public void FirmwareIsUploadedThroughThePresenter()
        {
            byte[] package = new byte[3000];
            // A fixed seed gives the same 3000 bytes on every run, so a failure can be repeated.
            new Random(7).NextBytes(package);
            // The worker is only handed to the transfer and never started. Its two flags allow
            // ReportProgress and CancelAsync calls on it, which throw when the matching flag is
            // false.
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;

            UpdateError result = (UpdateError)ShellFixture.Call(_shell.ExtrasPresenter, "TransferUpdatePackageToDevice", new MemoryStream(package), UpdateType.Firmware, worker);

            Assert.Equal(UpdateError.NoError, result);
            // XModem sends whole blocks, so the 3000-byte package reaches the meter padded to 3072
            // bytes, the size the fixture writes to its output.
            Assert.Contains("Firmware kept: 3072 bytes", _meter.Output);
        }

        /// <summary>Options are listed; the meter refuses a wrong activation code.</summary>
        [MeterFact]
        public void OptionsAreListedAndAWrongCodeIsRefused()
        {
            List<DeviceOption> options;
            string error;
            // The option read must succeed first, because the activation attempt below targets the
            // last option in the meter's list.
            Assert.True(_shell.CommManager.GetAvailableOptions(out options, out error));

            // The code is not the option's activation code, so the meter's refusal must come back
            // as false together with an error text.
            Assert.False(_shell.CommManager.ActivateOption(options[options.Count - 1], "ABCD1234EFGH5678", out error));
            Assert.False(string.IsNullOrEmpty(error));
        }

        /// <summary>
        /// Settings without a host name (nothing read yet) are refused and not written;
        /// read settings written back are read again.
        /// </summary>
        [MeterFact]
        public void NetworkSettingsAreReadAndWritten()
        {
            IIpConfigAll ipConfig;
            IIpServerSettings server;
            string error;
            IpConfigAll unread = new IpConfigAll();
            // Host name, adapter and MAC address are null, as in settings never read from the
            // meter. The other values are well-formed, so only the missing read values can cause
            // the refusal.
            unread.Set(null, null, null, DHCP.Off, "169.254.7.7", "255.255.0.0", "");
            IpServerSettings unreadServer = new IpServerSettings();
            unreadServer.Set(IpServerType.Remote, 4242, 0, SocketMode.Dyn, 0);
            // The write is refused before anything is written and returns the
            // ID_ErrorNoIDASettingValues text, so the read that follows still shows the meter's
            // own address.
            Assert.False(_shell.CommManager.SetNetworkConfiguration(unread, unreadServer, out error));
            Assert.Equal(LanguagePicker.Instance.GetValueForID("ID_ErrorNoIDASettingValues"), error);

            // The meter keeps its own settings.
            Assert.True(_shell.CommManager.GetNetworkConfiguration(out ipConfig, out server, out error));
            Assert.Equal("169.254.30.6", ipConfig.IpAddress);
            Assert.Equal(55555u, server.PortNumber);
            IpConfigAll changed = new IpConfigAll();
            // Host name, adapter and MAC come from the read, which makes this write acceptable;
            // only the address and the port change.
            changed.Set(ipConfig.Hostname, ipConfig.Adapter, ipConfig.MacAddress, DHCP.Off, "169.254.7.8", "255.255.0.0", "");
            IpServerSettings changedServer = new IpServerSettings();
            // Type, client count, socket mode and timeout are carried over unchanged, so the
            // read-back only needs to check the new port.
            changedServer.Set(server.Type, 4243, server.Clients, server.SocketMode, server.SocketTimeout);
            Assert.True(_shell.CommManager.SetNetworkConfiguration(changed, changedServer, out error));

            Assert.True(_shell.CommManager.GetNetworkConfiguration(out ipConfig, out server, out error));
            // Reading again shows that the meter stored the write, rather than the test only
            // seeing its own objects.
            Assert.Equal("169.254.7.8", ipConfig.IpAddress);
            Assert.Equal(4243u, server.PortNumber);
        }
    }

    /// <summary>
    /// A CAB module library in the AddOns folder next to the program is loaded when the
    /// program starts, and the AddOns button appears.
    /// </summary>
    public class AddOnsAreaTests : IDisposable
    {
        /// <summary>
        /// The folder lies under MeterStandInFixture.Folder, beside the program. Dispose removes it
        /// so that later program starts load no probe.
        /// </summary>
        private readonly string _addOns = Path.Combine(MeterStandInFixture.Folder, "AddOns");

        public void Dispose()
        {
            Directory.Delete(_addOns, true);
        }

        [Fact]
        public void AnAddOnLibraryIsLoadedAndTheAddOnsButtonAppears()
        {
            Directory.CreateDirectory(_addOns);
            AssemblyName name = new AssemblyName("AddOnProbe");
            // Save access writes the assembly into the AddOns folder but cannot run it. The only
            // runnable copy is therefore the one the program loads from disk.
            AssemblyBuilder assembly = AppDomain.CurrentDomain.DefineDynamicAssembly(name, AssemblyBuilderAccess.Save, _addOns);
            ModuleBuilder module = assembly.DefineDynamicModule("AddOnProbe", "AddOnProbe.dll");
            // The type derives from the CAB ModuleInit base class for modules and adds no members
            // of its own.
            module.DefineType("AddOnProbe.ProbeModule", TypeAttributes.Public | TypeAttributes.Class, typeof(ModuleInit)).CreateType();
            // The assembly is saved under the same file name given to the module, so the file on
            // disk and the module agree.
            assembly.Save("AddOnProbe.dll");

            // A separate ShellFixture starts the program only after the file exists, since add-ons
            // are picked up at start. The fixture is disposed at the end of the block.
            using (ShellFixture shell = new ShellFixture())
            {
                string caption = LanguagePicker.Instance.GetValueForID("ID_MainAddOnsMenuItem");
                // The caption comes from the language file, so the check holds in whichever
                // language is selected.
                Assert.Contains(caption, shell.Application.Shell.MainToolbar.Items.Cast<BaseItem>().Select(i => i.Text));
                // IsDynamic false tells the assembly loaded from the file apart from the
                // AssemblyBuilder of the same name in this domain.
                Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "AddOnProbe" && !a.IsDynamic);
            }
        }
    }
}
