using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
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
            Assert.True(CommunicationManager.CheckConnectedDevice(comPort));
            Assert.True(_meter.Manager.GetDeviceInfo(out info));
            Assert.Equal("S30060042", info.SerialNumber);
            Assert.Equal(new Version(1, 2, 3), info.FwVersion);
        }

        [MeterFact]
        public void OptionsAreListedAndAWrongActivationCodeIsRefused()
        {
            List<DeviceOption> options;

            Assert.True(_meter.Manager.GetAvailableOptions(out options, null, null));
            Assert.NotEmpty(options);
            Assert.False(_meter.Manager.ActivateOption(options[0], "0123456789ABCDEF"));
        }

        [MeterFact]
        public void NetworkSettingsWrittenAreReadBack()
        {
            IIpConfigAll ipConfig;
            IIpServerSettings ipServer;
            Assert.True(_meter.Manager.GetNetworkSettings(out ipConfig, out ipServer, null, null));

            ipConfig.Set(ipConfig.Hostname, ipConfig.Adapter, ipConfig.MacAddress, DHCP.Off, "169.254.7.7", "255.255.0.0", "169.254.7.1");
            ipServer.Set(ipServer.Type, 4242, 1, ipServer.SocketMode, 90);
            Assert.True(_meter.Manager.SetNetworkSettings(ipConfig, ipServer, null, null));

            Assert.True(_meter.Manager.GetNetworkSettings(out ipConfig, out ipServer, null, null));
            Assert.Equal(DHCP.Off, ipConfig.Dhcp);
            Assert.Equal("169.254.7.7", ipConfig.IpAddress);
            Assert.Equal(4242u, ipServer.PortNumber);
            Assert.Equal(90u, ipServer.SocketTimeout);
        }

        [MeterFact]
        public void AConfigurationSentToTheMeterIsReadBack()
        {
            Configuration sent = new Configuration();
            IAntenna antenna = sent.Antennas.AddNew();
            antenna.CalibrationPoints.AddNew();
            antenna.CalibrationPoints.AddNew();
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
            Assert.True(_meter.Manager.TransferConfigurationToDevice(sent, null, null));

            Configuration read = new Configuration();
            Assert.True(_meter.Manager.TransferConfigurationFromDevice(read, null, null));

            Assert.Equal(2, read.GetCable(cable.LongName).CalibrationPoints.Count);
            Assert.Equal(2, read.GetExternalDevice(device.LongName).CalibrationPoints.Count);
            Assert.Equal(2, read.GetServiceTable(table.LongName).Services.Count);
            IAntenna readAntenna = read.GetAntenna(antenna.LongName);
            Assert.NotNull(readAntenna);
            Assert.Equal(2, readAntenna.CalibrationPoints.Count);
            // The meter keeps the table in dB/m and Hz; in dBi and MHz it is what was sent.
            ((AntennaCalibrationPointEntryCollection)readAntenna.CalibrationPoints).ChangeCalibrationPointValuesUnit(antenna.CalibrationPoints[1].AntennaFactorUnit);
            IAntennaCalibrationPointEntry point = readAntenna.CalibrationPoints[1];
            Assert.InRange(SrmUnitConverter.Convert(point.Frequency, point.FrequencyUnit, antenna.CalibrationPoints[1].FrequencyUnit), 19.999, 20.001);
            Assert.InRange(point.CalValue, 12.49f, 12.51f);
        }

        /// <summary>
        /// 1500 bytes in a stream of larger capacity go as two 1K blocks (the count comes from the
        /// length); the meter keeps them.
        /// </summary>
        [MeterFact]
        public void FirmwareIsUploadedByXModem()
        {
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
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerSupportsCancellation = true;
            EventHandler cancel = (sender, e) => worker.CancelAsync();
            _meter.Manager.ListExecutingXModem += cancel;
            try
            {
                Assert.Equal(UpdateError.Cancel, _meter.Manager.TransferUpdatePackageToDevice(worker, new MemoryStream(new byte[5000]), false));
            }
            finally
            {
                _meter.Manager.ListExecutingXModem -= cancel;
            }
            for (int i = 0; i < 30 && !_meter.Output.Contains("XModem cancelled"); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Contains("XModem cancelled", _meter.Output);
        }
    }
}
