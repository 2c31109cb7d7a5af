/*
 * Holds the editing panel for a device's network settings: the DHCP choice, IP address, subnet
 * mask, gateway and TCP port, plus hostname and MAC address fields that the user cannot edit. The
 * host fills the fields through the public properties and reads the user's edits back through
 * them. It also subscribes to Click_GetFromDevice and Click_SetToDevice, because the control only
 * forwards those button clicks and talks to no device itself. The flag m_ControlEventsSuspended is
 * shared by the IsDHCPOn setter and all handlers, so that setting DHCP from code skips the handler
 * logic. LocalizeThis replaces the designer's captions with LanguagePicker texts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Jalvanor.SRM3006.ObjectModel.Miscellaneous;             ///< LanguagePicker class


namespace SELNONO_NetworkConfiguration
{
    public partial class NetworkConfigurationCntr : UserControl
    {
        /// <summary>
        /// While true, every handler below returns at once. Only the IsDHCPOn setter raises it, and
        /// it clears it again before returning.
        /// </summary>
        private bool m_ControlEventsSuspended = false;
        private bool m_IPParameterReadOnly = false;
        /// <summary>
        /// Covers only the IP address, subnet mask and gateway boxes; the TCP port box stays
        /// editable.
        /// </summary>
        private bool IPParameterReadOnly
        {
            get { return m_IPParameterReadOnly; }
            set 
            { 
                m_IPParameterReadOnly = value;
                ipbIPAddress.ReadOnly = value;
                ipbSubnetMask.ReadOnly = value;
                ipbGateway.ReadOnly = value;
            }
        }
        /// <summary>
        /// Set-only, and it likewise leaves the TCP port box and both info boxes untouched.
        /// </summary>
        private bool IPParameterVisible
        {
            set 
            { 
                ipbIPAddress.Visible = value;
                ipbSubnetMask.Visible = value;
                ipbGateway.Visible = value;
            }
        }


        public bool NotSupportedVisible
        {
            get { return lblIpConfigNotSupported.Visible; }
            set { lblIpConfigNotSupported.Visible = value; }
        }
        public bool IsDHCPOn
        {
            get { return rdbDHCPOn.Checked; }
            set 
            {
                // Raised so that the radio button change below does not run
                // rdbDHCPOn_CheckedChanged. The address boxes are shown in both branches, and they
                // are read-only only when DHCP is on.
                m_ControlEventsSuspended = true;
                if (value)
                {
                    rdbDHCPOn.Checked = true;
                    IPParameterReadOnly = true;
                    IPParameterVisible = true;
                }
                else
                {
                    rdbDHCPOff.Checked = true;
                    IPParameterReadOnly = false;
                    IPParameterVisible = true;
                }
                m_ControlEventsSuspended = false;
            }
        }
        public string IPAddressStr
        {
            get { return ipbIPAddress.Text; }
            set { ipbIPAddress.Text = value; }
        }
        public string SubnetMaskStr
        {
            get { return ipbSubnetMask.Text; }
            set { ipbSubnetMask.Text = value; }
        }
        public string GatewayStr
        {
            get { return ipbGateway.Text; }
            set
            {
                // A null or empty gateway becomes the text "...", the same text Set to default
                // writes. The box is also made visible, since the DHCP handler may have hidden it.
                if (string.IsNullOrEmpty(value))
                {
                    ipbGateway.Visible = true;
                    ipbGateway.Text = "...";
                }
                else
                {
                    ipbGateway.Text = value;
                }
            }
        }
        /// <summary>
        /// The designer limits the port box to 1..65535.
        /// </summary>
        public int TCPPort
        {
            get { return ibxTCPPort.Value; }
            set { ibxTCPPort.Value = value; }
        }
        /// <summary>
        /// Write-only, like MACAddressStr; both target boxes are read-only for the user.
        /// </summary>
        public string HostnameStr
        {
            set { txbHostname.Text = value; }
        }
        public string MACAddressStr
        {
            set { txbMACAddress.Text = value; }
        }


        /// <summary>
        /// Event raised when the Get from device button gets clicked.
        /// </summary>
        public event EventHandler Click_GetFromDevice;
        /// <summary>
        /// Event raised when the Set to device button gets clicked.
        /// </summary>
        public event EventHandler Click_SetToDevice;

        
        public NetworkConfigurationCntr()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Clears all network entries.
        /// </summary>
        public void Clear()
        {
            // Events are not suspended here, so if DHCP on was checked, unchecking it runs
            // rdbDHCPOn_CheckedChanged. That leaves the address boxes editable and visible.
            rdbDHCPOn.Checked = false;
            rdbDHCPOff.Checked = false;
            ipbIPAddress.Clear();
            ipbSubnetMask.Clear();
            ipbGateway.Clear();
            ibxTCPPort.Value = 0;
            txbHostname.Text = string.Empty;
            txbMACAddress.Text = string.Empty;
        }


        /// <summary>
        /// Let the network configuration control instance itself load the controls' text
        /// according the current culture (language).
        /// </summary>
        public void LocalizeThis()
        {
            // Each caption is looked up by its ID in the LanguagePicker singleton and replaces the
            // designer's English text. Call this again after the language changes.
            lblIpConfigNotSupported.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkIpConfigNotSupported");
            btnSetDefault.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkSetDefault");
            rdbDHCPOn.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkDHCPOn");
            rdbDHCPOff.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkDHCPOff");
            labelIPAddress.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkIPAddress");
            labelSubnet.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkSubnet");
            labelGateway.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkGateway");
            labelTCPport.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkTCPport");
            grbDeviceInfo.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkDeviceInfo");
            labelHostname.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkHostname");
            labelMac.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkMac");
            btnIpGetFromDevice.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkGetFromDevice");
            btnIpSetToDevice.Text = LanguagePicker.Instance.GetValueForID("ID_NetworkSetToDevice");
        }


        /// <summary>
        /// Sets the network configuration to device's default configuration.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param> 
        private void btnSetDefault_Click(object sender, EventArgs e)
        {
            if (m_ControlEventsSuspended)
            {
                return;
            }

            // If DHCP on was checked, unchecking it fires rdbDHCPOn_CheckedChanged. That makes the
            // address boxes editable and visible before the default values below are written into
            // them.
            rdbDHCPOn.Checked = false;
            rdbDHCPOff.Checked = true;
            ipbIPAddress.Text = "192.168.128.128";
            ipbSubnetMask.Text = "255.255.255.0";
            ipbGateway.Text = "...";
            // This value lies inside the 1..65535 range the designer sets on the port box.
            ibxTCPPort.Value = 55555;
        }


        /// <summary>
        /// Event that a DHCP radio button was pressed.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void rdbDHCPOn_CheckedChanged(object sender, EventArgs e)
        {
            if (m_ControlEventsSuspended)
            {
                return;
            }

            // Only rdbDHCPOn has a handler wired. Checking DHCP off unchecks it, since both
            // buttons share the header panel, and lands here too. Example: the user picks DHCP on,
            // so the boxes become read-only and hidden; picking DHCP off makes them editable and
            // shown again.
            IPParameterReadOnly = rdbDHCPOn.Checked;
            IPParameterVisible = !rdbDHCPOn.Checked;
        }


        /// <summary>
        /// Raise the network configuration get from device event.
        /// </summary>
        /// <param name="sender">passed on to the event handlers</param>
        /// <param name="e">passed on to the event handlers</param>
        private void btnIpGetFromDevice_Click(object sender, EventArgs e)
        {
            if (m_ControlEventsSuspended)
            {
                return;
            }

            // Forwards the button as sender. With no subscriber the click does nothing, because
            // the control itself never talks to the device.
            if (Click_GetFromDevice != null)
            {
                Click_GetFromDevice(sender, e);
            }
        }
        /// <summary>
        /// Raise the network configuration set to device event.
        /// </summary>
        /// <param name="sender">passed on to the event handlers</param>
        /// <param name="e">passed on to the event handlers</param>
        private void btnIpSetToDevice_Click(object sender, EventArgs e)
        {
            if (m_ControlEventsSuspended)
            {
                return;
            }

            // Same forwarding as the get button; a handler here would read the values to send
            // through the public properties.
            if (Click_SetToDevice != null)
            {
                Click_SetToDevice(sender, e);
            }
        }
    }
}
