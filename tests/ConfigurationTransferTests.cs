extern alias ConfigurationModule;

using System.Collections.Generic;
using ConfigurationModule::Jalvanor.SRM3006.Configuration;
using DevComponents.DotNetBar;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.Infrastructure.Library;
using Jalvanor.SRM3006.ObjectModel.Common.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryAntenna.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryCable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.CategoryServiceTable.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Lib_Konfig.Interfaces;
using Microsoft.Practices.CompositeUI;
using Xunit;

namespace Jalvanor.SRM3006.Tests
{
    /// <summary>
    /// The Configuration area: the configuration goes to the meter's stand-in and comes
    /// back through the presenter behind the transfer buttons, in the program as it starts.
    /// </summary>
    [Collection("Program")]
    public class ConfigurationTransferTests : IClassFixture<MeterStandInFixture>
    {
        private readonly MeterStandInFixture _meter;
        private readonly ShellFixture _shell;

        public ConfigurationTransferTests(MeterStandInFixture meter, ShellFixture shell)
        {
            _meter = meter;
            _shell = shell;
        }

        /// <summary>
        /// The port is chosen as in the interface combo; the readiness check refuses a cable with
        /// one calibration point (the dialog that lists it sits above this check) and passes the
        /// mended configuration, which is written to the meter and read back into the project.
        /// </summary>
        [MeterFact]
        public void TheConfigurationGoesToTheMeterAndComesBack()
        {
            // The program opens the port itself for each transfer.
            _meter.Selector.SelectedInterface.Close();
            ConfigurationMainViewPresenter presenter = FindPresenter(_shell.RootWorkItem);
            Assert.NotNull(presenter);
            ICommunicationManagerService communication = _shell.RootWorkItem.Services.Get<ICommunicationManagerService>();
            IProjectManagerService projectManager = _shell.ProjectManager;

            // As the combo: fill it from the selector, choose the stand-in's port, apply it.
            ComboBoxItem combo = new ComboBoxItem();
            CommunicationInterfaceComboboxHelper.FillCommunicationComboBox(communication.CommunicationSelector, combo);
            for (int i = 0; i < combo.Items.Count; i++)
            {
                if (combo.Items[i].ToString() == MeterStandInFixture.PcPort)
                {
                    combo.SelectedIndex = i;
                }
            }
            Assert.True(CommunicationInterfaceComboboxHelper.CheckComboBox(combo, communication.CommunicationSelector));
            presenter.SelectedInterfaceChanged(communication.CommunicationSelector);
            Assert.Equal(MeterStandInFixture.PcPort, communication.CommunicationSelector.SelectedInterface.SelectedPort);

            Configuration sent = new Configuration();
            IAntenna antenna = sent.Antennas.AddNew();
            antenna.CalibrationPoints.AddNew();
            antenna.CalibrationPoints.AddNew();
            ICable cable = sent.Cables.AddNew();
            cable.CalibrationPoints.AddNew();
            IServiceTable table = sent.ServiceTables.AddNew();
            table.Services.AddNew();
            table.Services.AddNew();
            projectManager.Configuration = sent;

            List<IMinCheckDto> invalidItems;
            Assert.False(projectManager.Configuration.CheckMinTableEntriesForTransfer(out invalidItems));
            Assert.Single(invalidItems);

            cable.CalibrationPoints.AddNew();
            Assert.True(presenter.CheckIfReadyForTransfer());
            // Below the view's overwrite warning; a failure would show a box, so the meter is
            // asked first.
            Assert.True(communication.CheckConnectedDevice());
            presenter.TransferToDevice();
            Assert.Contains("CBL_DS \"" + cable.ShortName + "\", \"" + cable.LongName + "\"", _meter.Output);

            presenter.TransferFromDevice();
            IConfiguration read = projectManager.Configuration;
            Assert.NotSame(sent, read);
            Assert.Equal(2, read.GetAntenna(antenna.LongName).CalibrationPoints.Count);
            Assert.Equal(2, read.GetCable(cable.LongName).CalibrationPoints.Count);
            Assert.Equal(2, read.GetServiceTable(table.LongName).Services.Count);
        }

        /// <summary>
        /// The presenter the builder made for the Configuration area's main view.
        /// </summary>
        private static ConfigurationMainViewPresenter FindPresenter(WorkItem workItem)
        {
            foreach (ConfigurationMainViewPresenter presenter in workItem.Items.FindByType<ConfigurationMainViewPresenter>())
            {
                return presenter;
            }
            foreach (KeyValuePair<string, WorkItem> child in workItem.WorkItems)
            {
                ConfigurationMainViewPresenter presenter = FindPresenter(child.Value);
                if (presenter != null)
                {
                    return presenter;
                }
            }
            return null;
        }
    }
}
