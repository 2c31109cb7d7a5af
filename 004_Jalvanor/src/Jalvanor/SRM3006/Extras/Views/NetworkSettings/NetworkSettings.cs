/*
 * Reads the device's network settings through the communication manager into the embedded
 * configuration control, and writes edited values back to the device. A read keeps the returned IP
 * configuration and server settings in fields. A later write merges the editable values from the
 * control (DHCP, address, subnet mask, gateway, TCP port) with the kept host name, adapter, MAC
 * address and other server values. Each device call blocks the UI thread inside a wait form, and a
 * failure is reported in an error dialog.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using Microsoft.Practices.CompositeUI;
using Jalvanor.SRM3006.Infrastructure.Interface;
using Jalvanor.SRM3006.Infrastructure.Interface.Constants;
using Jalvanor.SRM3006.Infrastructure.Interface.Services;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings;
using Jalvanor.SRM3006.ObjectModel.Extras.NetworkSettings.Interfaces;
using Jalvanor.SRM3006.ObjectModel.Miscellaneous;
using Jalvanor.SRM3006.Windows.Forms.Controls;

namespace Jalvanor.SRM3006.Extras.Views.NetworkSettings
{
    /// <summary>
    /// Form zum Lesen / Schreiben der Netzwerkeinstellungen im Device
    /// </summary>
    public partial class NetworkSettings : TZM2007Form
    {
        #region Private fields
        private readonly ICommunicationManagerService _cm;
        private readonly WorkItem _workItem;
        /// <summary>
        /// The settings last read from the device. Host name, adapter, MAC address and the server
        /// values the user cannot edit are written back from here.
        /// </summary>
        private IIpConfigAll _readIpConfig;
        /// <summary>
        /// Server settings from the last successful read. This stays null before any read or when
        /// the device returned none, and the write then uses fixed defaults.
        /// </summary>
        private IIpServerSettings _readServerSettings;
        #endregion Private fields

        #region Maintenance
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="manager">Communication Manager</param>
        /// <param name="workItem">The work item of the calling presenter.</param>
        public NetworkSettings(ICommunicationManagerService manager, WorkItem workItem)
        {
            InitializeComponent();
            _cm = manager;
            _workItem = workItem;
            RibbonPredefinedColorSchemes.ChangeOffice2007ColorTable(this, eOffice2007ColorScheme.Silver);
            this.BackColor = Globals.ControlBackgroundColor;
            _networkConfiguration.Clear();
            // Must run after InitializeComponent, because it also asks _networkConfiguration to
            // localize its own captions.
            LocalizeView();
        }

        private void LocalizeView()
        {
            TitleText = LanguagePicker.Instance.GetValueForID("ID_NetworkCfgTooltip");
            Text = LanguagePicker.Instance.GetValueForID("ID_NetworkCfgTooltip");
            _btnClose.Text = LanguagePicker.Instance.GetValueForID("ID_ButtonClose");
            _networkConfiguration.LocalizeThis();
        }
        #endregion Maintenance

        #region Communication with Device
        /// <summary>
        /// Liest die Netzwerkeinstellungen aus dem Device und zeigt sie an.
        /// </summary>
        private void NetworkConfiguration_Click_GetFromDevice(object sender, EventArgs e)
        {
            IIpConfigAll ipConfig;
            IIpServerSettings serverSettings;
            string errorMessage;
            // The wait form is opened before the blocking call and closed right after it, so it is
            // gone before any error dialog appears.
            WaitFormHelper whf = new WaitFormHelper(this);
            bool result = _cm.GetNetworkConfiguration(out ipConfig, out serverSettings, out errorMessage);
            whf.WaitFormClose();
            // A failed read leaves the stored fields and the control unchanged, so a later write
            // still uses the earlier values.
            if (!result)
            {
                ShowError(errorMessage);
                return;
            }
            _readIpConfig = ipConfig;
            _readServerSettings = serverSettings;

            _networkConfiguration.IsDHCPOn = (ipConfig.Dhcp == DHCP.On);
            _networkConfiguration.IPAddressStr = ipConfig.IpAddress;
            _networkConfiguration.SubnetMaskStr = ipConfig.SubnetMask;
            _networkConfiguration.GatewayStr = ipConfig.Gateway;
            _networkConfiguration.HostnameStr = ipConfig.Hostname;
            _networkConfiguration.MACAddressStr = ipConfig.MacAddress;
            // Without server settings the TCP port field keeps its previous value. With them the
            // port is cast to int for the control, so 502 stays 502.
            if (serverSettings != null)
            {
                _networkConfiguration.TCPPort = (int)serverSettings.PortNumber;
            }
        }

        /// <summary>
        /// Schreibt die angezeigten Netzwerkeinstellungen in das Device. Before anything was read,
        /// the host name is unknown and the service refuses the settings.
        /// </summary>
        private void NetworkConfiguration_Click_SetToDevice(object sender, EventArgs e)
        {
            IpConfigAll ipConfig = new IpConfigAll();
            // Host name, adapter and MAC address come from the last read and are null if there was
            // none. DHCP mode and the three address strings come from the control.
            ipConfig.Set(_readIpConfig != null ? _readIpConfig.Hostname : null,
                         _readIpConfig != null ? _readIpConfig.Adapter : null,
                         _readIpConfig != null ? _readIpConfig.MacAddress : null,
                         _networkConfiguration.IsDHCPOn ? DHCP.On : DHCP.Off,
                         _networkConfiguration.IPAddressStr,
                         _networkConfiguration.SubnetMaskStr,
                         _networkConfiguration.GatewayStr);

            IpServerSettings serverSettings = new IpServerSettings();
            if (_readServerSettings != null)
            {
                // Only the port comes from the control. Type, client count, socket mode and socket
                // timeout are written back as they were read.
                serverSettings.Set(_readServerSettings.Type, (uint)_networkConfiguration.TCPPort, _readServerSettings.Clients, _readServerSettings.SocketMode, _readServerSettings.SocketTimeout);
            }
            else
            {
                // These defaults apply when nothing was read: IpServerType.Remote, 0 clients,
                // SocketMode.Dyn, timeout 0, and the port from the control.
                serverSettings.Set(IpServerType.Remote, (uint)_networkConfiguration.TCPPort, 0, SocketMode.Dyn, 0);
            }

            string errorMessage;
            WaitFormHelper whf = new WaitFormHelper(this);
            bool result = _cm.SetNetworkConfiguration(ipConfig, serverSettings, out errorMessage);
            whf.WaitFormClose();
            // Nothing is read back after a successful write, so the stored read values stay as
            // they were.
            if (!result)
            {
                ShowError(errorMessage);
            }
        }
        #endregion Communication with Device

        private void ShowError(string errorMessage)
        {
            // Shown modally with this form as owner, titled with the localized
            // ID_ErrorMessageTitle text.
            MessageBoxView messageBox = new MessageBoxView(errorMessage, LanguagePicker.Instance.GetValueForID("ID_ErrorMessageTitle"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            messageBox.ShowDialog(this);
        }

        private void _btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
