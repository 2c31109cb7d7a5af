namespace SELNONO_NetworkConfiguration
{
    partial class NetworkConfigurationCntr
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NetworkConfigurationCntr));
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.rdbDHCPOff = new System.Windows.Forms.RadioButton();
            this.rdbDHCPOn = new System.Windows.Forms.RadioButton();
            this.btnSetDefault = new DevComponents.DotNetBar.ButtonX();
            this.lblIpConfigNotSupported = new System.Windows.Forms.Label();
            this.grbIPAddress = new System.Windows.Forms.GroupBox();
            this.ibxTCPPort = new IntegerBox();
            this.labelTCPport = new DevComponents.DotNetBar.LabelX();
            this.labelGateway = new DevComponents.DotNetBar.LabelX();
            this.ipbGateway = new IPBox();
            this.ipbSubnetMask = new IPBox();
            this.ipbIPAddress = new IPBox();
            this.labelSubnet = new DevComponents.DotNetBar.LabelX();
            this.labelIPAddress = new DevComponents.DotNetBar.LabelX();
            this.pnlSpacer01 = new DevComponents.DotNetBar.PanelEx();
            this.grbDeviceInfo = new System.Windows.Forms.GroupBox();
            this.txbHostname = new System.Windows.Forms.TextBox();
            this.labelHostname = new DevComponents.DotNetBar.LabelX();
            this.txbMACAddress = new System.Windows.Forms.TextBox();
            this.labelMac = new DevComponents.DotNetBar.LabelX();
            this.pnlFooter = new DevComponents.DotNetBar.PanelEx();
            this.btnIpGetFromDevice = new DevComponents.DotNetBar.ButtonX();
            this.btnIpSetToDevice = new DevComponents.DotNetBar.ButtonX();
            this.pnlHeader.SuspendLayout();
            this.grbIPAddress.SuspendLayout();
            this.grbDeviceInfo.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.rdbDHCPOff);
            this.pnlHeader.Controls.Add(this.rdbDHCPOn);
            this.pnlHeader.Controls.Add(this.btnSetDefault);
            this.pnlHeader.Controls.Add(this.lblIpConfigNotSupported);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(5, 5);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(325, 100);
            this.pnlHeader.TabIndex = 0;
            // 
            // rdbDHCPOff
            // 
            this.rdbDHCPOff.AutoSize = true;
            this.rdbDHCPOff.Location = new System.Drawing.Point(10, 70);
            this.rdbDHCPOff.Name = "rdbDHCPOff";
            this.rdbDHCPOff.Size = new System.Drawing.Size(216, 17);
            this.rdbDHCPOff.TabIndex = 19;
            this.rdbDHCPOff.Text = "Use the following IP address (DHCP off):";
            this.rdbDHCPOff.UseVisualStyleBackColor = true;
            // 
            // rdbDHCPOn
            // 
            this.rdbDHCPOn.AutoSize = true;
            this.rdbDHCPOn.Checked = true;
            this.rdbDHCPOn.Location = new System.Drawing.Point(10, 50);
            this.rdbDHCPOn.Name = "rdbDHCPOn";
            this.rdbDHCPOn.Size = new System.Drawing.Size(242, 17);
            this.rdbDHCPOn.TabIndex = 18;
            this.rdbDHCPOn.TabStop = true;
            this.rdbDHCPOn.Text = "Obtain an IP address automatically (DHCP on)";
            this.rdbDHCPOn.UseVisualStyleBackColor = true;
            this.rdbDHCPOn.CheckedChanged += new System.EventHandler(this.rdbDHCPOn_CheckedChanged);
            // 
            // btnSetDefault
            // 
            this.btnSetDefault.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSetDefault.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSetDefault.Location = new System.Drawing.Point(10, 20);
            this.btnSetDefault.Name = "btnSetDefault";
            this.btnSetDefault.Size = new System.Drawing.Size(150, 23);
            this.btnSetDefault.TabIndex = 17;
            this.btnSetDefault.Text = "Set to default";
            this.btnSetDefault.Click += new System.EventHandler(this.btnSetDefault_Click);
            // 
            // lblIpConfigNotSupported
            // 
            this.lblIpConfigNotSupported.AllowDrop = true;
            this.lblIpConfigNotSupported.AutoSize = true;
            this.lblIpConfigNotSupported.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblIpConfigNotSupported.ForeColor = System.Drawing.Color.Blue;
            this.lblIpConfigNotSupported.Location = new System.Drawing.Point(0, 0);
            this.lblIpConfigNotSupported.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblIpConfigNotSupported.Name = "lblIpConfigNotSupported";
            this.lblIpConfigNotSupported.Size = new System.Drawing.Size(327, 13);
            this.lblIpConfigNotSupported.TabIndex = 16;
            this.lblIpConfigNotSupported.Text = "* The connected device does not support these options.";
            this.lblIpConfigNotSupported.Visible = false;
            // 
            // grbIPAddress
            // 
            this.grbIPAddress.Controls.Add(this.ibxTCPPort);
            this.grbIPAddress.Controls.Add(this.labelTCPport);
            this.grbIPAddress.Controls.Add(this.labelGateway);
            this.grbIPAddress.Controls.Add(this.ipbGateway);
            this.grbIPAddress.Controls.Add(this.ipbSubnetMask);
            this.grbIPAddress.Controls.Add(this.ipbIPAddress);
            this.grbIPAddress.Controls.Add(this.labelSubnet);
            this.grbIPAddress.Controls.Add(this.labelIPAddress);
            this.grbIPAddress.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbIPAddress.Location = new System.Drawing.Point(5, 105);
            this.grbIPAddress.Name = "grbIPAddress";
            this.grbIPAddress.Size = new System.Drawing.Size(325, 158);
            this.grbIPAddress.TabIndex = 12;
            this.grbIPAddress.TabStop = false;
            // 
            // ibxTCPPort
            // 
            this.ibxTCPPort.Location = new System.Drawing.Point(120, 120);
            this.ibxTCPPort.Maximum = 65535;
            this.ibxTCPPort.Minimum = 1;
            this.ibxTCPPort.Name = "ibxTCPPort";
            this.ibxTCPPort.Size = new System.Drawing.Size(70, 20);
            this.ibxTCPPort.TabIndex = 25;
            this.ibxTCPPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ibxTCPPort.Value = 1;
            // 
            // labelTCPport
            // 
            this.labelTCPport.BackColor = System.Drawing.Color.Transparent;
            this.labelTCPport.BackgroundStyle.Class = "";
            this.labelTCPport.Location = new System.Drawing.Point(10, 120);
            this.labelTCPport.Name = "labelTCPport";
            this.labelTCPport.Size = new System.Drawing.Size(105, 20);
            this.labelTCPport.TabIndex = 24;
            this.labelTCPport.Text = "TCP Port:";
            // 
            // labelGateway
            // 
            this.labelGateway.BackColor = System.Drawing.Color.Transparent;
            this.labelGateway.BackgroundStyle.Class = "";
            this.labelGateway.Location = new System.Drawing.Point(10, 80);
            this.labelGateway.Name = "labelGateway";
            this.labelGateway.Size = new System.Drawing.Size(105, 20);
            this.labelGateway.TabIndex = 15;
            this.labelGateway.Text = "Gateway:";
            // 
            // ipbGateway
            // 
            this.ipbGateway.AllowEmpty = true;
            this.ipbGateway.Location = new System.Drawing.Point(120, 80);
            this.ipbGateway.Margin = new System.Windows.Forms.Padding(4);
            this.ipbGateway.MaximumSize = new System.Drawing.Size(150, 20);
            this.ipbGateway.MinimumSize = new System.Drawing.Size(150, 20);
            this.ipbGateway.Name = "ipbGateway";
            this.ipbGateway.Size = new System.Drawing.Size(150, 20);
            this.ipbGateway.TabIndex = 2;
            this.ipbGateway.Value = ((System.Net.IPAddress)(resources.GetObject("ipbGateway.Value")));
            // 
            // ipbSubnetMask
            // 
            this.ipbSubnetMask.Location = new System.Drawing.Point(120, 50);
            this.ipbSubnetMask.Margin = new System.Windows.Forms.Padding(4);
            this.ipbSubnetMask.MaximumSize = new System.Drawing.Size(150, 20);
            this.ipbSubnetMask.MinimumSize = new System.Drawing.Size(150, 20);
            this.ipbSubnetMask.Name = "ipbSubnetMask";
            this.ipbSubnetMask.Size = new System.Drawing.Size(150, 20);
            this.ipbSubnetMask.TabIndex = 1;
            this.ipbSubnetMask.Value = ((System.Net.IPAddress)(resources.GetObject("ipbSubnetMask.Value")));
            // 
            // ipbIPAddress
            // 
            this.ipbIPAddress.Location = new System.Drawing.Point(120, 20);
            this.ipbIPAddress.Margin = new System.Windows.Forms.Padding(4);
            this.ipbIPAddress.MaximumSize = new System.Drawing.Size(150, 20);
            this.ipbIPAddress.MinimumSize = new System.Drawing.Size(150, 20);
            this.ipbIPAddress.Name = "ipbIPAddress";
            this.ipbIPAddress.Size = new System.Drawing.Size(150, 20);
            this.ipbIPAddress.TabIndex = 0;
            this.ipbIPAddress.Value = ((System.Net.IPAddress)(resources.GetObject("ipbIPAddress.Value")));
            // 
            // labelSubnet
            // 
            this.labelSubnet.BackColor = System.Drawing.Color.Transparent;
            this.labelSubnet.BackgroundStyle.Class = "";
            this.labelSubnet.Location = new System.Drawing.Point(10, 50);
            this.labelSubnet.Name = "labelSubnet";
            this.labelSubnet.Size = new System.Drawing.Size(105, 20);
            this.labelSubnet.TabIndex = 11;
            this.labelSubnet.Text = "Subnet Mask:";
            // 
            // labelIPAddress
            // 
            this.labelIPAddress.BackColor = System.Drawing.Color.Transparent;
            this.labelIPAddress.BackgroundStyle.Class = "";
            this.labelIPAddress.Location = new System.Drawing.Point(10, 20);
            this.labelIPAddress.Name = "labelIPAddress";
            this.labelIPAddress.Size = new System.Drawing.Size(105, 20);
            this.labelIPAddress.TabIndex = 10;
            this.labelIPAddress.Text = "IP Address:";
            // 
            // pnlSpacer01
            // 
            this.pnlSpacer01.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpacer01.Location = new System.Drawing.Point(5, 263);
            this.pnlSpacer01.Name = "pnlSpacer01";
            this.pnlSpacer01.Size = new System.Drawing.Size(325, 10);
            this.pnlSpacer01.TabIndex = 13;
            // 
            // grbDeviceInfo
            // 
            this.grbDeviceInfo.Controls.Add(this.txbHostname);
            this.grbDeviceInfo.Controls.Add(this.labelHostname);
            this.grbDeviceInfo.Controls.Add(this.txbMACAddress);
            this.grbDeviceInfo.Controls.Add(this.labelMac);
            this.grbDeviceInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.grbDeviceInfo.Location = new System.Drawing.Point(5, 273);
            this.grbDeviceInfo.Name = "grbDeviceInfo";
            this.grbDeviceInfo.Size = new System.Drawing.Size(325, 127);
            this.grbDeviceInfo.TabIndex = 14;
            this.grbDeviceInfo.TabStop = false;
            this.grbDeviceInfo.Text = "Info";
            // 
            // txbHostname
            // 
            this.txbHostname.Location = new System.Drawing.Point(120, 25);
            this.txbHostname.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.txbHostname.MaxLength = 35;
            this.txbHostname.Multiline = true;
            this.txbHostname.Name = "txbHostname";
            this.txbHostname.ReadOnly = true;
            this.txbHostname.Size = new System.Drawing.Size(150, 42);
            this.txbHostname.TabIndex = 21;
            // 
            // labelHostname
            // 
            this.labelHostname.BackColor = System.Drawing.Color.Transparent;
            this.labelHostname.BackgroundStyle.Class = "";
            this.labelHostname.Location = new System.Drawing.Point(10, 25);
            this.labelHostname.Name = "labelHostname";
            this.labelHostname.Size = new System.Drawing.Size(105, 20);
            this.labelHostname.TabIndex = 22;
            this.labelHostname.Text = "Hostname:";
            // 
            // txbMACAddress
            // 
            this.txbMACAddress.Location = new System.Drawing.Point(120, 80);
            this.txbMACAddress.Margin = new System.Windows.Forms.Padding(12, 3, 3, 3);
            this.txbMACAddress.MaxLength = 35;
            this.txbMACAddress.Name = "txbMACAddress";
            this.txbMACAddress.ReadOnly = true;
            this.txbMACAddress.Size = new System.Drawing.Size(110, 20);
            this.txbMACAddress.TabIndex = 10;
            // 
            // labelMac
            // 
            this.labelMac.BackColor = System.Drawing.Color.Transparent;
            this.labelMac.BackgroundStyle.Class = "";
            this.labelMac.Location = new System.Drawing.Point(10, 80);
            this.labelMac.Name = "labelMac";
            this.labelMac.Size = new System.Drawing.Size(105, 20);
            this.labelMac.TabIndex = 20;
            this.labelMac.Text = "Mac Address:";
            // 
            // pnlFooter
            // 
            this.pnlFooter.Controls.Add(this.btnIpGetFromDevice);
            this.pnlFooter.Controls.Add(this.btnIpSetToDevice);
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFooter.Location = new System.Drawing.Point(5, 400);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(325, 35);
            this.pnlFooter.TabIndex = 15;
            // 
            // btnIpGetFromDevice
            // 
            this.btnIpGetFromDevice.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnIpGetFromDevice.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnIpGetFromDevice.Location = new System.Drawing.Point(10, 5);
            this.btnIpGetFromDevice.Name = "btnIpGetFromDevice";
            this.btnIpGetFromDevice.Size = new System.Drawing.Size(150, 23);
            this.btnIpGetFromDevice.TabIndex = 15;
            this.btnIpGetFromDevice.Text = "Get from device";
            this.btnIpGetFromDevice.Click += new System.EventHandler(this.btnIpGetFromDevice_Click);
            // 
            // btnIpSetToDevice
            // 
            this.btnIpSetToDevice.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnIpSetToDevice.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnIpSetToDevice.Location = new System.Drawing.Point(165, 5);
            this.btnIpSetToDevice.Name = "btnIpSetToDevice";
            this.btnIpSetToDevice.Size = new System.Drawing.Size(150, 23);
            this.btnIpSetToDevice.TabIndex = 16;
            this.btnIpSetToDevice.Text = "Set to device";
            this.btnIpSetToDevice.Click += new System.EventHandler(this.btnIpSetToDevice_Click);
            // 
            // NetworkConfigurationCntr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.grbDeviceInfo);
            this.Controls.Add(this.pnlSpacer01);
            this.Controls.Add(this.grbIPAddress);
            this.Controls.Add(this.pnlHeader);
            this.MinimumSize = new System.Drawing.Size(335, 435);
            this.Name = "NetworkConfigurationCntr";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.Size = new System.Drawing.Size(335, 435);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.grbIPAddress.ResumeLayout(false);
            this.grbIPAddress.PerformLayout();
            this.grbDeviceInfo.ResumeLayout(false);
            this.grbDeviceInfo.PerformLayout();
            this.pnlFooter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblIpConfigNotSupported;
        private DevComponents.DotNetBar.ButtonX btnSetDefault;
        private System.Windows.Forms.RadioButton rdbDHCPOn;
        private System.Windows.Forms.RadioButton rdbDHCPOff;
        private System.Windows.Forms.GroupBox grbIPAddress;
        private IntegerBox ibxTCPPort;
        private DevComponents.DotNetBar.LabelX labelTCPport;
        private DevComponents.DotNetBar.LabelX labelGateway;
        private IPBox ipbGateway;
        private IPBox ipbSubnetMask;
        private IPBox ipbIPAddress;
        private DevComponents.DotNetBar.LabelX labelSubnet;
        private DevComponents.DotNetBar.LabelX labelIPAddress;
        private DevComponents.DotNetBar.PanelEx pnlSpacer01;
        private System.Windows.Forms.GroupBox grbDeviceInfo;
        private System.Windows.Forms.TextBox txbHostname;
        private DevComponents.DotNetBar.LabelX labelHostname;
        private System.Windows.Forms.TextBox txbMACAddress;
        private DevComponents.DotNetBar.LabelX labelMac;
        private DevComponents.DotNetBar.PanelEx pnlFooter;
        private DevComponents.DotNetBar.ButtonX btnIpGetFromDevice;
        private DevComponents.DotNetBar.ButtonX btnIpSetToDevice;
    }
}
