using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Jalvanor.SRM3006.Infrastructure.Library.Services;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.DataContainer;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Screenshots.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Database_DeviceMemory.Spectrum.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.Commands.Configuration;
using Jalvanor.SRM3006.ObjectModel.Device_Communication.XModem.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryExternalDevice.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Utilities.Units;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// The device jobs through CommunicationManager against the meter's stand-in on a serial link.
    /// </summary>
    public class DeviceCommunicationTests : IClassFixture<MeterStandInFixture>
    {
        /// <summary>
        /// One fixture instance is shared by all tests of this class, so its manager and port stay
        /// open between tests.
        /// </summary>
        private readonly MeterStandInFixture _meter;

        public DeviceCommunicationTests(MeterStandInFixture meter)
        {
            _meter = meter;
        }

        [MeterFact]
        public void TheMeterIsFoundOnItsPortAndGivesItsDeviceInfo()
        {
            ICommunicationInterface comPort = _meter.Selector.SelectedInterface;
            VersionInfo info;

            // The port list holds /dev/ttyS* and /dev/ttyUSB* names, which are not COMn.
            Assert.Contains(MeterStandInFixture.PcPort, comPort.PortNames);
            // The connection check is static and works on the interface that the fixture's
            // selector already chose.
            Assert.True(CommunicationManager.CheckConnectedDevice(comPort));
            Assert.True(_meter.Manager.GetDeviceInfo(out info));
            Assert.Equal("S30060042", info.SerialNumber);
            Assert.Equal(new Version(1, 2, 3), info.FwVersion);
        }

        [MeterFact]
        public void OptionsAreListedAndAWrongActivationCodeIsRefused()
        {
            List<DeviceOption> options;

            // The options are read before the activation attempt, which uses the first one found.
            Assert.True(_meter.Manager.GetAvailableOptions(out options, null, null));
            Assert.NotEmpty(options);
            Assert.False(_meter.Manager.ActivateOption(options[0], "0123456789ABCDEF"));
        }

        [MeterFact]
        public void NetworkSettingsWrittenAreReadBack()
        {
            IIpConfigAll ipConfig;
            IIpServerSettings ipServer;
            // The settings are read first, so Set can keep the hostname, adapter, MAC address,
            // server type and socket mode that the meter reported.
            Assert.True(_meter.Manager.GetNetworkSettings(out ipConfig, out ipServer, null, null));

            // DHCP is switched off together with a fixed address, mask and gateway; the read-back
            // below checks the DHCP flag and the address.
            ipConfig.Set(ipConfig.Hostname, ipConfig.Adapter, ipConfig.MacAddress, DHCP.Off, "169.254.7.7", "255.255.0.0", "169.254.7.1");
            // Port 4242 and socket timeout 90 are the values compared after the read-back; the
            // literals there are uint because the server settings store them as uint.
            ipServer.Set(ipServer.Type, 4242, 1, ipServer.SocketMode, 90);
            Assert.True(_meter.Manager.SetNetworkSettings(ipConfig, ipServer, null, null));

            // A fresh read overwrites both objects, so the asserts see the meter's values and not
            // the local ones.
            Assert.True(_meter.Manager.GetNetworkSettings(out ipConfig, out ipServer, null, null));
            Assert.Equal(DHCP.Off, ipConfig.Dhcp);
            Assert.Equal("169.254.7.7", ipConfig.IpAddress);
            Assert.Equal(4242u, ipServer.PortNumber);
            Assert.Equal(90u, ipServer.SocketTimeout);
        }

        [MeterFact]
        public void AConfigurationSentToTheMeterIsReadBack()
        {
            // Every table gets two entries, because a transfer needs at least two points in each
            // table (the readiness check in CalibrationPointTests).
            Configuration sent = new Configuration();
            IAntenna antenna = sent.Antennas.AddNew();
            antenna.CalibrationPoints.AddNew();
            antenna.CalibrationPoints.AddNew();
            // Only the second point gets a calibration value, 12.5 in its own antenna-factor unit,
            // so the read-back can tell the two points apart.
            antenna.CalibrationPoints.ChangeCalibrationValue(antenna.CalibrationPoints[1], 12.5f, antenna.CalibrationPoints[1].AntennaFactorUnit);
            ICable cable = sent.Cables.AddNew();
            cable.CalibrationPoints.AddNew();
            cable.CalibrationPoints.AddNew();
            IExternalDevice device = sent.ExternalDevices.AddNew();
            device.CalibrationPoints.AddNew();
            device.CalibrationPoints.AddNew();
            IServiceTable table = sent.ServiceTables.AddNew();
            table.Services.AddNew();
            table.Services.AddNew();
            // The null arguments pass no progress reporting, as the other manager calls here do.
            Assert.True(_meter.Manager.TransferConfigurationToDevice(sent, null, null));

            // The read goes into an empty configuration, so every item found below came from the
            // meter.
            Configuration read = new Configuration();
            Assert.True(_meter.Manager.TransferConfigurationFromDevice(read, null, null));

            // Items are found by the long names that AddNew gave them in the sent configuration.
            Assert.Equal(2, read.GetCable(cable.LongName).CalibrationPoints.Count);
            Assert.Equal(2, read.GetExternalDevice(device.LongName).CalibrationPoints.Count);
            Assert.Equal(2, read.GetServiceTable(table.LongName).Services.Count);
            IAntenna readAntenna = read.GetAntenna(antenna.LongName);
            Assert.NotNull(readAntenna);
            Assert.Equal(2, readAntenna.CalibrationPoints.Count);
            // The meter keeps the table in dB/m and Hz; in dBi and MHz it is what was sent.
            ((AntennaCalibrationPointEntryCollection)readAntenna.CalibrationPoints).ChangeCalibrationPointValuesUnit(antenna.CalibrationPoints[1].AntennaFactorUnit);
            // The second point is compared after the unit change above, so frequency and value can
            // be checked against what was sent.
            IAntennaCalibrationPointEntry point = readAntenna.CalibrationPoints[1];
            // The frequency is converted into the sent point's unit, and a band around 20 allows
            // for float rounding on the Hz round trip.
            Assert.InRange(SrmUnitConverter.Convert(point.Frequency, point.FrequencyUnit, antenna.CalibrationPoints[1].FrequencyUnit), 19.999, 20.001);
            Assert.InRange(point.CalValue, 12.49f, 12.51f);
        }

        /// <summary>
        /// Under a culture with a decimal comma, an external device's fractional MNOL goes to the
        /// meter with a decimal point and comes back as it was.
        /// </summary>
        [MeterFact]
        public void AFractionalMnolIsReadBackUnderADecimalCommaCulture()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // A German culture uses a decimal comma, so any number formatted with the current
            // culture on the way to the meter would show up here.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Configuration sent = new Configuration();
                IExternalDevice device = sent.ExternalDevices.AddNew();
                device.CalibrationPoints.AddNew();
                device.CalibrationPoints.AddNew();
                // 12.5 has a fraction, so a decimal separator has to appear in the transfer.
                Assert.True(device.TrySetMNOL(12.5f));
                Assert.True(_meter.Manager.TransferConfigurationToDevice(sent, null, null));

                Configuration read = new Configuration();
                Assert.True(_meter.Manager.TransferConfigurationFromDevice(read, null, null));
                // Exact float equality holds because 12.5 is exactly representable and should come
                // back unchanged.
                Assert.Equal(12.5f, read.GetExternalDevice(device.LongName).MNOL);
            }
            finally
            {
                // The culture is restored in finally so that later tests on this thread do not run
                // under de-DE after a failure.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// 1500 bytes in a stream of larger capacity go as two 1K blocks (the count comes from the
        /// length); the meter keeps them.
        /// </summary>
        [MeterFact]
        public void FirmwareIsUploadedByXModem()
        {
            // The capacity of 8192 is larger than the data, so the block count has to come from
            // Length (1500) and not from the buffer size.
            MemoryStream firmware = new MemoryStream(8192);
            firmware.Write(new byte[1500], 0, 1500);

            Assert.Equal(UpdateError.NoError, _meter.Manager.TransferUpdatePackageToDevice(null, firmware, false));
            Assert.Contains("Firmware kept: 2048 bytes", _meter.Output);
        }

        /// <summary>
        /// A cancelled upload stops after the block under way and sends the cancel byte (0x18),
        /// on which the meter drops the transfer.
        /// </summary>
        [MeterFact]
        public void ACancelledFirmwareUploadStopsTheMeterReceiving()
        {
            // Cancellation goes through the BackgroundWorker that the manager takes, so
            // CancelAsync is the same request a cancel button would make.
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            EventHandler cancel = (sender, e) => worker.CancelAsync();
            // The handler cancels once the manager raises ListExecutingXModem, that is, after the
            // upload is under way.
            _meter.Manager.ListExecutingXModem += cancel;
            try
            {
                // 5000 bytes make five 1K blocks, enough for the cancel to arrive before the last
                // block, and the result is UpdateError.Cancel.
                Assert.Equal(UpdateError.Cancel, _meter.Manager.TransferUpdatePackageToDevice(worker, new MemoryStream(new byte[5000]), false));
            }
            finally
            {
                // The handler is removed because the manager is shared, and a handler left on it
                // would cancel later uploads.
                _meter.Manager.ListExecutingXModem -= cancel;
            }
            for (int i = 0; i < 30 && !_meter.Output.Contains("XModem cancelled"); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Contains("XModem cancelled", _meter.Output);
        }
    }

    /// <summary>
    /// The meter's memory, its live screen and its keys through the program's communication
    /// service, as the program registers it (the Database area that calls these is not in the
    /// repository). Each test closes the port the service leaves open after a live screen or key.
    /// </summary>
    [Collection("Program")]
    public class DeviceMemoryTests : IClassFixture<MeterStandInFixture>, IDisposable
    {
        private readonly MeterStandInFixture _meter;
        private readonly CommunicationManagerService _service;

        public DeviceMemoryTests(ShellFixture shell, MeterStandInFixture meter)
        {
            _meter = meter;
            // The service is the instance the program registered, cast to reach members outside
            // the interface, such as CommunicationSelector and CloseInterface.
            _service = (CommunicationManagerService)shell.CommManager;
            _meter.SelectPortIn(_service.CommunicationSelector);
        }

        public void Dispose()
        {
            // Runs after every test, because live screens and keys leave the port open.
            _service.CloseInterface();
        }

        /// <summary>A picture or sound the stand-in makes (MeterStandIn.GeneratedData).</summary>
        private static byte[] StandIn(string method, params object[] args)
        {
            return (byte[])Type.GetType("MeterStandIn.GeneratedData, MeterStandIn").GetMethod(method).Invoke(null, args);
        }

        /// <summary>
        /// The list of measurements and screenshots; the sub-measurement infos and the values of
        /// one measurement; another read completely.
        /// </summary>
        [MeterFact]
        public void TheMeasurementsAreListedAndTheirValuesRead()
        {
            CommunicationResult result = new CommunicationResult();
            // The result is filled in through ref, and Result tells whether the read succeeded.
            IDatabaseBase memory = _service.ReadInfoMeasurements(ref result);
            Assert.True(result.Result);
            Assert.Equal(new[] { "Roof top north", "Roof top south", "Office" }, Enumerable.Range(0, memory.Measurements.Count).Select(i => memory.Measurements[i].Comment));
            Assert.Equal(2, memory.Screenshots.Count);
            IMeasurementNewTzm first = memory.Measurements[0];
            Assert.Equal(new DateTime(2024, 3, 12, 10, 15, 0), first.StoringDate);

            // The sub-node infos are read before GetSubmeasurement, which needs them to return the
            // sub-measurement.
            Assert.True(_service.ReadDeviceIdxInfoSubNodes(first).Result);
            ISubMeasurementSpectrumTzm sub = (ISubMeasurementSpectrumTzm)first.GetSubmeasurement(2);
            Assert.Equal(new DateTime(2024, 3, 12, 10, 15, 1), sub.StoringDate);
            // Only this sub-measurement's values are read here; the other measurements stay at
            // info level.
            Assert.True(_service.ReadSubMeasurement(sub).Result);
            // The stand-in's trace (101 values) starts at -95 dBm and peaks at value number
            // 20 + (17 * index + 23 * sub) mod 60.
            AssertTrace(sub, 23, -43f);

            List<IMeasurementNewTzm> failed;
            IMeasurementNewTzm office = memory.Measurements[2];
            // ReadMeasurementsComplete reads infos and values in one call, and the out list names
            // the measurements that failed.
            Assert.True(_service.ReadMeasurementsComplete(new List<IMeasurementNewTzm> { office }, out failed).Result);
            Assert.Empty(failed);
            // Worked through the formula: 20 + (17 × 3 + 23 × 1) mod 60 = 20 + 74 mod 60 = 34,
            // with index 3 for the office measurement; the earlier check of sub 2 gives 20 + (17 +
            // 46) mod 60 = 23 with index 1.
            AssertTrace(office.GetSubmeasurement(1), 34, -39.35f);
        }

        private static void AssertTrace(ISubMeasurementTzm sub, int peakAt, float peak)
        {
            List<float> values = ((ISubMeasurementSpectrumTzm)sub).TraceCollection.GetTrace(TraceType.Act).TraceValues.Select(v => v.TraceBaseValue).ToList();
            Assert.Equal(101, values.Count);
            Assert.Equal(-95f, values[0]);
            Assert.Equal(peak, values.Max());
            // IndexOf returns the first occurrence, so the peak must first appear at that
            // position.
            Assert.Equal(peakAt, values.IndexOf(peak));
        }

        /// <summary>A screenshot's picture and a measurement's voice comment.</summary>
        [MeterFact]
        public void AScreenshotsPictureAndAVoiceCommentAreRead()
        {
            CommunicationResult result = new CommunicationResult();
            IDatabaseBase memory = _service.ReadInfoMeasurements(ref result);

            IMeasurementNewScreenshotTzm screenshot = memory.Screenshots[0];
            Assert.True(_service.ReadScreenshot(screenshot).Result);
            // The picture is taken from the last sub-index, NumberSubindices, after
            // ReadScreenshot.
            Bitmap read = (Bitmap)((ISubMeasurementScreenshotTzm)screenshot.GetSubmeasurement(screenshot.NumberSubindices)).Screenshot;
            Bitmap expected = new Bitmap(new MemoryStream(StandIn("Screen", 1, new DateTime(2024, 3, 12, 10, 16, 0))));
            // Sizes are compared first, so the pixel loops cannot read outside the picture that
            // was read.
            Assert.Equal(expected.Size, read.Size);
            for (int x = 0; x < expected.Width; x++)
            {
                for (int y = 0; y < expected.Height; y++)
                {
                    Assert.Equal(expected.GetPixel(x, y), read.GetPixel(x, y));
                }
            }

            IMeasurementNewTzm first = memory.Measurements[0];
            Assert.True(_service.ReadVoiceComment(first).Result);
            MemoryStream sound = new MemoryStream();
            first.VoiceCommentSoundData.CopyTo(sound);
            Assert.Equal(StandIn("VoiceComment", 1), sound.ToArray());
        }

        /// <summary>
        /// The live screen in the text protocol (LIVESCREEN? 0) reaches the caller in the command
        /// list of OnSuccess: the picture of the meter's screen for the second it answered. The
        /// meter's stand-in does not know the binary live screen, so that one is asked for in text.
        /// </summary>
        [MeterFact]
        public void TheLiveScreenReachesTheCallerThroughOnSuccess()
        {
            // Both the text and the binary request are run, and both must end in the same text
            // command.
            foreach (bool binary in new[] { false, true })
            {
                List<CommunicationManagerEventArgs> replies = new List<CommunicationManagerEventArgs>();
                // Every OnSuccess event is recorded, and the last one holds the live screen reply.
                EventHandler<CommunicationManagerEventArgs> record = (sender, e) => replies.Add(e);
                _service.OnSuccess += record;
                CommunicationResult result = new CommunicationResult();
                try
                {
                    _service.GetLiveScreenshot(ref result, true, binary);
                }
                finally
                {
                    // The handler is removed in finally, so a failed call cannot leave it
                    // recording during later tests.
                    _service.OnSuccess -= record;
                }

                ICommand live = replies.Last().CommandList[0];
                Assert.Equal("LIVESCREEN? 0;", live.Tx);
                // The picture depends on the second the meter answered, so each of the 60 seconds
                // is tried; Rx is the byte count, the hex and 0 joined by commas, for example
                // 3,AABBCC,0 for three bytes.
                Assert.True(Enumerable.Range(0, 60).Select(s => BitConverter.ToString(StandIn("Screen", 0, new DateTime(2024, 1, 1, 0, 0, s))).Replace("-", "")).Any(hex => live.Rx == hex.Length / 2 + "," + hex + ",0"));
            }
        }

        /// <summary>
        /// A key and a knob turn reach the meter and keep the port open for the next; a key the
        /// meter refuses is reported through OnError and closes the port.
        /// </summary>
        [MeterFact]
        public void KeysReachTheMeterAndARefusedKeyIsAFailure()
        {
            List<string> events = new List<string>();
            // Each event is recorded with its command text, so order and outcome can be compared
            // in one list.
            EventHandler<CommunicationManagerEventArgs> success = (sender, e) => events.Add("success " + e.CommandList[0].Tx);
            EventHandler<CommunicationManagerEventArgs> error = (sender, e) => events.Add("error " + e.CommandList[0].Tx);
            _service.OnSuccess += success;
            _service.OnError += error;
            // The creator builds the command lists for keys and knob turns that SendKeys takes.
            ICommandListCreator keys = new CommandListCreatorFactory().GetCreatorforKeyValue();
            CommunicationResult result = new CommunicationResult();
            try
            {
                _service.SendKeys(ref result, keys.SendKey("OK"));
                _service.SendKeys(ref result, keys.SendKnob("LEFT"));
                // The port stays open between keys, so several keys can go out in a row without
                // reopening it.
                Assert.True(_service.CommunicationSelector.SelectedInterface.IsOpen);
                _service.SendKeys(ref result, keys.SendKey("PAUSE"));
            }
            finally
            {
                _service.OnSuccess -= success;
                _service.OnError -= error;
            }

            Assert.Contains("<< SEND_KEY OK;", _meter.Output);
            Assert.Contains("<< SEND_ROT_KNOB LEFT;", _meter.Output);
            Assert.Equal(new[] { "success SEND_KEY OK;", "success SEND_ROT_KNOB LEFT;", "error SEND_KEY PAUSE;" }, events);
            // After the refused key the service has closed the port, unlike after the two keys
            // that succeeded.
            Assert.False(_service.CommunicationSelector.SelectedInterface.IsOpen);
        }

        /// <summary>
        /// With no interface selected (as when none was available at startup) the memory read,
        /// the configuration write, the live screen, the keys and the update report a failure
        /// instead of throwing.
        /// </summary>
        [Fact]
        public void WithNoInterfaceSelectedTheServiceReportsFailure()
        {
            // A service created here is not the program's instance, so it starts with no selector.
            CommunicationManagerService service = new CommunicationManagerService();
            // The private selector is set to a new CommunicationInterfaceSelector with nothing
            // selected, which matches the state after a startup that found no interface.
            typeof(CommunicationManagerService).GetField("_communicationInterfaceSelector", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, new CommunicationInterfaceSelector());
            IMeasurementNewTzm measurement = new MeasurementNewTzm(new IndexInfoTzm(1, 0), "S30060042", MeasurementTypeTzm.Spectrum);
            List<IMeasurementNewTzm> failed;

            Assert.False(service.ReadMeasurementsComplete(new List<IMeasurementNewTzm> { measurement }, out failed).Result);
            // A failed complete read lists the measurement in the out list instead of throwing.
            Assert.Equal(new[] { measurement }, failed);
            Assert.False(service.TransferConfigurationToDevice(new Configuration()));
            CommunicationResult live = new CommunicationResult();
            service.GetLiveScreenshot(ref live, true, false);
            // Live screen and keys report the failure through the result's message text, which
            // must not be empty.
            Assert.NotEmpty(live.Message.Text);
            CommunicationResult key = new CommunicationResult();
            service.SendKeys(ref key, new CommandListCreatorFactory().GetCreatorforKeyValue().SendKey("OK"));
            Assert.NotEmpty(key.Message.Text);
            // The update reports PortNotAvailable without touching the empty stream.
            Assert.Equal(UpdateError.PortNotAvailable, service.TransferUpdatePackageToDevice(new MemoryStream(), null, false));
        }
    }
}
