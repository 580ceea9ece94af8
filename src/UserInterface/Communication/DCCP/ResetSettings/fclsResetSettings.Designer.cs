namespace EasyConnect.UserInterface.Communication.DCCP.ResetSettings
{
    partial class fclsResetSettings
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsResetSettings));
            this.pnlChkBox = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.chkBoxResetAll = new System.Windows.Forms.CheckBox();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.chkPortForward = new System.Windows.Forms.CheckBox();
            this.chkWebHMISettings = new System.Windows.Forms.CheckBox();
            this.chkNATSettngs = new System.Windows.Forms.CheckBox();
            this.chkDialInSettings = new System.Windows.Forms.CheckBox();
            this.chkRALBETOSettings = new System.Windows.Forms.CheckBox();
            this.chkTLSCredentials = new System.Windows.Forms.CheckBox();
            this.chkSNMPSettings = new System.Windows.Forms.CheckBox();
            this.chkVpnSettings = new System.Windows.Forms.CheckBox();
            this.chkBxDialupSett = new System.Windows.Forms.CheckBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.prgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panelIPDefault = new System.Windows.Forms.Panel();
            this.gpBxDeviceIP = new System.Windows.Forms.GroupBox();
            this.ipAddrConnect = new IPAddressControlLib.IPAddressControl();
            this.cmbIPAddress = new System.Windows.Forms.ComboBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.gpBxDevice = new System.Windows.Forms.GroupBox();
            this.cmbDeviceModel = new System.Windows.Forms.ComboBox();
            this.cmbDeviceName = new System.Windows.Forms.ComboBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pnlChkBox.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelIPDefault.SuspendLayout();
            this.gpBxDeviceIP.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gpBxDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlChkBox
            // 
            this.pnlChkBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlChkBox.Controls.Add(this.groupBox1);
            this.pnlChkBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlChkBox.Location = new System.Drawing.Point(10, 115);
            this.pnlChkBox.Name = "pnlChkBox";
            this.pnlChkBox.Size = new System.Drawing.Size(471, 137);
            this.pnlChkBox.TabIndex = 60;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkBoxResetAll);
            this.groupBox1.Controls.Add(this.grpSettings);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(469, 135);
            this.groupBox1.TabIndex = 34;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Reset ";
            // 
            // chkBoxResetAll
            // 
            this.chkBoxResetAll.AutoSize = true;
            this.chkBoxResetAll.Location = new System.Drawing.Point(31, 19);
            this.chkBoxResetAll.Name = "chkBoxResetAll";
            this.chkBoxResetAll.Size = new System.Drawing.Size(68, 17);
            this.chkBoxResetAll.TabIndex = 34;
            this.chkBoxResetAll.Text = "Reset All";
            this.chkBoxResetAll.UseVisualStyleBackColor = true;
            this.chkBoxResetAll.CheckedChanged += new System.EventHandler(this.chkBoxResetAll_CheckedChanged);
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.chkPortForward);
            this.grpSettings.Controls.Add(this.chkWebHMISettings);
            this.grpSettings.Controls.Add(this.chkNATSettngs);
            this.grpSettings.Controls.Add(this.chkDialInSettings);
            this.grpSettings.Controls.Add(this.chkRALBETOSettings);
            this.grpSettings.Controls.Add(this.chkTLSCredentials);
            this.grpSettings.Controls.Add(this.chkSNMPSettings);
            this.grpSettings.Controls.Add(this.chkVpnSettings);
            this.grpSettings.Controls.Add(this.chkBxDialupSett);
            this.grpSettings.Location = new System.Drawing.Point(11, 36);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(452, 93);
            this.grpSettings.TabIndex = 33;
            this.grpSettings.TabStop = false;
            // 
            // chkPortForward
            // 
            this.chkPortForward.AutoSize = true;
            this.chkPortForward.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkPortForward.Location = new System.Drawing.Point(288, 64);
            this.chkPortForward.Name = "chkPortForward";
            this.chkPortForward.Size = new System.Drawing.Size(100, 17);
            this.chkPortForward.TabIndex = 27;
            this.chkPortForward.Text = "Port Forwarding";
            this.chkPortForward.UseVisualStyleBackColor = true;
            // 
            // chkWebHMISettings
            // 
            this.chkWebHMISettings.AutoSize = true;
            this.chkWebHMISettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkWebHMISettings.Location = new System.Drawing.Point(18, 64);
            this.chkWebHMISettings.Name = "chkWebHMISettings";
            this.chkWebHMISettings.Size = new System.Drawing.Size(111, 17);
            this.chkWebHMISettings.TabIndex = 26;
            this.chkWebHMISettings.Text = "WebHMI settings ";
            this.chkWebHMISettings.UseVisualStyleBackColor = true;
            // 
            // chkNATSettngs
            // 
            this.chkNATSettngs.AutoSize = true;
            this.chkNATSettngs.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkNATSettngs.Location = new System.Drawing.Point(288, 39);
            this.chkNATSettngs.Name = "chkNATSettngs";
            this.chkNATSettngs.Size = new System.Drawing.Size(87, 17);
            this.chkNATSettngs.TabIndex = 23;
            this.chkNATSettngs.Text = "NAT Policies";
            this.chkNATSettngs.UseVisualStyleBackColor = true;
            // 
            // chkDialInSettings
            // 
            this.chkDialInSettings.AutoSize = true;
            this.chkDialInSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkDialInSettings.Location = new System.Drawing.Point(158, 64);
            this.chkDialInSettings.Name = "chkDialInSettings";
            this.chkDialInSettings.Size = new System.Drawing.Size(93, 17);
            this.chkDialInSettings.TabIndex = 22;
            this.chkDialInSettings.Text = "Dialin Settings";
            this.chkDialInSettings.UseVisualStyleBackColor = true;
            this.chkDialInSettings.Visible = false;
            // 
            // chkRALBETOSettings
            // 
            this.chkRALBETOSettings.AutoSize = true;
            this.chkRALBETOSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkRALBETOSettings.Location = new System.Drawing.Point(288, 16);
            this.chkRALBETOSettings.Name = "chkRALBETOSettings";
            this.chkRALBETOSettings.Size = new System.Drawing.Size(91, 17);
            this.chkRALBETOSettings.TabIndex = 21;
            this.chkRALBETOSettings.Text = "RALBETO settings ";
            this.chkRALBETOSettings.UseVisualStyleBackColor = true;
            // 
            // chkTLSCredentials
            // 
            this.chkTLSCredentials.AutoSize = true;
            this.chkTLSCredentials.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkTLSCredentials.Location = new System.Drawing.Point(157, 39);
            this.chkTLSCredentials.Name = "chkTLSCredentials";
            this.chkTLSCredentials.Size = new System.Drawing.Size(104, 17);
            this.chkTLSCredentials.TabIndex = 19;
            this.chkTLSCredentials.Text = "TLS Credentials ";
            this.chkTLSCredentials.UseVisualStyleBackColor = true;
            // 
            // chkSNMPSettings
            // 
            this.chkSNMPSettings.AutoSize = true;
            this.chkSNMPSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkSNMPSettings.Location = new System.Drawing.Point(18, 39);
            this.chkSNMPSettings.Name = "chkSNMPSettings";
            this.chkSNMPSettings.Size = new System.Drawing.Size(99, 17);
            this.chkSNMPSettings.TabIndex = 18;
            this.chkSNMPSettings.Text = "SNMP settings ";
            this.chkSNMPSettings.UseVisualStyleBackColor = true;
            // 
            // chkVpnSettings
            // 
            this.chkVpnSettings.AutoSize = true;
            this.chkVpnSettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkVpnSettings.Location = new System.Drawing.Point(157, 16);
            this.chkVpnSettings.Name = "chkVpnSettings";
            this.chkVpnSettings.Size = new System.Drawing.Size(90, 17);
            this.chkVpnSettings.TabIndex = 14;
            this.chkVpnSettings.Text = "VPN settings ";
            this.chkVpnSettings.UseVisualStyleBackColor = true;
            // 
            // chkBxDialupSett
            // 
            this.chkBxDialupSett.AutoSize = true;
            this.chkBxDialupSett.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chkBxDialupSett.Location = new System.Drawing.Point(18, 16);
            this.chkBxDialupSett.Name = "chkBxDialupSett";
            this.chkBxDialupSett.Size = new System.Drawing.Size(98, 17);
            this.chkBxDialupSett.TabIndex = 13;
            this.chkBxDialupSett.Text = "Dialup settings ";
            this.chkBxDialupSett.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnReset);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(10, 252);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(471, 30);
            this.pnlButtons.TabIndex = 57;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClose.Location = new System.Drawing.Point(389, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // btnReset
            // 
            this.btnReset.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnReset.Location = new System.Drawing.Point(308, 2);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 11;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgBar,
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(10, 282);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(471, 22);
            this.statusStrip1.TabIndex = 56;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // prgBar
            // 
            this.prgBar.Name = "prgBar";
            this.prgBar.Size = new System.Drawing.Size(100, 16);
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(190, 17);
            this.lblStatus.Text = "Press Reset to clear Device Settings";
            // 
            // panelIPDefault
            // 
            this.panelIPDefault.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelIPDefault.Controls.Add(this.gpBxDeviceIP);
            this.panelIPDefault.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelIPDefault.Location = new System.Drawing.Point(10, 63);
            this.panelIPDefault.Name = "panelIPDefault";
            this.panelIPDefault.Size = new System.Drawing.Size(471, 52);
            this.panelIPDefault.TabIndex = 55;
            // 
            // gpBxDeviceIP
            // 
            this.gpBxDeviceIP.Controls.Add(this.ipAddrConnect);
            this.gpBxDeviceIP.Controls.Add(this.cmbIPAddress);
            this.gpBxDeviceIP.Controls.Add(this.lblIPAddress);
            this.gpBxDeviceIP.Location = new System.Drawing.Point(11, 3);
            this.gpBxDeviceIP.Name = "gpBxDeviceIP";
            this.gpBxDeviceIP.Size = new System.Drawing.Size(453, 41);
            this.gpBxDeviceIP.TabIndex = 24;
            this.gpBxDeviceIP.TabStop = false;
            // 
            // ipAddrConnect
            // 
            this.ipAddrConnect.AutoHeight = true;
            this.ipAddrConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddrConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddrConnect.Location = new System.Drawing.Point(222, 12);
            this.ipAddrConnect.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddrConnect.Name = "ipAddrConnect";
            this.ipAddrConnect.ReadOnly = false;
            this.ipAddrConnect.Size = new System.Drawing.Size(225, 20);
            this.ipAddrConnect.TabIndex = 3;
            this.ipAddrConnect.Text = "0.0.0.0";
            // 
            // cmbIPAddress
            // 
            this.cmbIPAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIPAddress.FormattingEnabled = true;
            this.cmbIPAddress.Location = new System.Drawing.Point(94, 12);
            this.cmbIPAddress.Name = "cmbIPAddress";
            this.cmbIPAddress.Size = new System.Drawing.Size(116, 21);
            this.cmbIPAddress.TabIndex = 2;
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblIPAddress.Location = new System.Drawing.Point(16, 16);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(58, 13);
            this.lblIPAddress.TabIndex = 2;
            this.lblIPAddress.Text = "IP Address";
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.gpBxDevice);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(10, 10);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(471, 53);
            this.pnlHeader.TabIndex = 54;
            // 
            // gpBxDevice
            // 
            this.gpBxDevice.Controls.Add(this.cmbDeviceModel);
            this.gpBxDevice.Controls.Add(this.cmbDeviceName);
            this.gpBxDevice.Controls.Add(this.lblDeviceName);
            this.gpBxDevice.Location = new System.Drawing.Point(11, 3);
            this.gpBxDevice.Name = "gpBxDevice";
            this.gpBxDevice.Size = new System.Drawing.Size(453, 40);
            this.gpBxDevice.TabIndex = 0;
            this.gpBxDevice.TabStop = false;
            // 
            // cmbDeviceModel
            // 
            this.cmbDeviceModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceModel.FormattingEnabled = true;
            this.cmbDeviceModel.Location = new System.Drawing.Point(222, 13);
            this.cmbDeviceModel.Name = "cmbDeviceModel";
            this.cmbDeviceModel.Size = new System.Drawing.Size(225, 21);
            this.cmbDeviceModel.TabIndex = 3;
            // 
            // cmbDeviceName
            // 
            this.cmbDeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceName.FormattingEnabled = true;
            this.cmbDeviceName.Location = new System.Drawing.Point(94, 13);
            this.cmbDeviceName.Name = "cmbDeviceName";
            this.cmbDeviceName.Size = new System.Drawing.Size(116, 21);
            this.cmbDeviceName.TabIndex = 2;
            // 
            // lblDeviceName
            // 
            this.lblDeviceName.AutoSize = true;
            this.lblDeviceName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDeviceName.Location = new System.Drawing.Point(16, 16);
            this.lblDeviceName.Name = "lblDeviceName";
            this.lblDeviceName.Size = new System.Drawing.Size(72, 13);
            this.lblDeviceName.TabIndex = 1;
            this.lblDeviceName.Text = "Device Name";
            // 
            // pnlRight
            // 
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Location = new System.Drawing.Point(481, 10);
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(10, 294);
            this.pnlRight.TabIndex = 5;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Location = new System.Drawing.Point(0, 10);
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(10, 294);
            this.pnlLeft.TabIndex = 4;
            // 
            // panelTop
            // 
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 0);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(491, 10);
            this.panelTop.TabIndex = 3;
            // 
            // fclsResetSettings
            // 
            this.AcceptButton = this.btnReset;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(491, 304);
            this.Controls.Add(this.pnlChkBox);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.panelIPDefault);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlRight);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsResetSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reset Device Settings";
            this.pnlChkBox.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelIPDefault.ResumeLayout(false);
            this.gpBxDeviceIP.ResumeLayout(false);
            this.gpBxDeviceIP.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gpBxDevice.ResumeLayout(false);
            this.gpBxDevice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelIPDefault;
        private System.Windows.Forms.GroupBox gpBxDeviceIP;
        private IPAddressControlLib.IPAddressControl ipAddrConnect;
        public System.Windows.Forms.ComboBox cmbIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.GroupBox gpBxDevice;
        public System.Windows.Forms.ComboBox cmbDeviceModel;
        public System.Windows.Forms.ComboBox cmbDeviceName;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar prgBar;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Panel pnlChkBox;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkBoxResetAll;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.CheckBox chkPortForward;
        private System.Windows.Forms.CheckBox chkWebHMISettings;
        private System.Windows.Forms.CheckBox chkNATSettngs;
        private System.Windows.Forms.CheckBox chkDialInSettings;
        private System.Windows.Forms.CheckBox chkRALBETOSettings;
        private System.Windows.Forms.CheckBox chkTLSCredentials;
        private System.Windows.Forms.CheckBox chkSNMPSettings;
        private System.Windows.Forms.CheckBox chkVpnSettings;
        private System.Windows.Forms.CheckBox chkBxDialupSett;



    }
}
