namespace EasyConnect.Communication.DCCP
{
    partial class fclsSYNC1800Download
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsSYNC1800Download));
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cmbDownloadType = new System.Windows.Forms.ComboBox();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.chkBoxDevSettings = new System.Windows.Forms.CheckBox();
            this.chkSerialSettings = new System.Windows.Forms.CheckBox();
            this.chkRegSettings = new System.Windows.Forms.CheckBox();
            this.chkTunnelSettings = new System.Windows.Forms.CheckBox();
            this.chkBxDialupSett = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.prgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.gpBxDevice = new System.Windows.Forms.GroupBox();
            this.tabCtrlSettings = new System.Windows.Forms.TabControl();
            this.tabWAN = new System.Windows.Forms.TabPage();
            this.rBtnHost = new System.Windows.Forms.RadioButton();
            this.rBtnIP = new System.Windows.Forms.RadioButton();
            this.lblType = new System.Windows.Forms.Label();
            this.lblHostName = new System.Windows.Forms.Label();
            this.lblIPAddr = new System.Windows.Forms.Label();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.ipAddrConnect = new IPAddressControlLib.IPAddressControl();
            this.tabSerial = new System.Windows.Forms.TabPage();
            this.cmbSB = new System.Windows.Forms.ComboBox();
            this.cmbDB = new System.Windows.Forms.ComboBox();
            this.cmbParity = new System.Windows.Forms.ComboBox();
            this.cmbBaud = new System.Windows.Forms.ComboBox();
            this.cmbPorts = new System.Windows.Forms.ComboBox();
            this.lblSB = new System.Windows.Forms.Label();
            this.lblDB = new System.Windows.Forms.Label();
            this.lblParity = new System.Windows.Forms.Label();
            this.lblBaud = new System.Windows.Forms.Label();
            this.lblPorts = new System.Windows.Forms.Label();
            this.tabRALBETO = new System.Windows.Forms.TabPage();
            this.txtBoxMobile = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbBoxSMSSB = new System.Windows.Forms.ComboBox();
            this.cmbBoxSMSDB = new System.Windows.Forms.ComboBox();
            this.cmbBoxRALBETOParity = new System.Windows.Forms.ComboBox();
            this.cmbBoxRALBETOBaud = new System.Windows.Forms.ComboBox();
            this.cmbBoxRALBETOPort = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbIPAddress = new System.Windows.Forms.ComboBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.gpBxDevice.SuspendLayout();
            this.tabCtrlSettings.SuspendLayout();
            this.tabWAN.SuspendLayout();
            this.tabSerial.SuspendLayout();
            this.tabRALBETO.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.grpSettings);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.statusStrip1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(471, 400);
            this.panel1.TabIndex = 4;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cmbDownloadType);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox2.Location = new System.Drawing.Point(0, 197);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(469, 54);
            this.groupBox2.TabIndex = 30;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Download Type";
            // 
            // cmbDownloadType
            // 
            this.cmbDownloadType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbDownloadType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDownloadType.FormattingEnabled = true;
            this.cmbDownloadType.Items.AddRange(new object[] {
            "Full Configuration",
            "Selected Files"});
            this.cmbDownloadType.Location = new System.Drawing.Point(3, 16);
            this.cmbDownloadType.Name = "cmbDownloadType";
            this.cmbDownloadType.Size = new System.Drawing.Size(463, 21);
            this.cmbDownloadType.TabIndex = 28;
            this.cmbDownloadType.SelectedIndexChanged += new System.EventHandler(this.cmbDownloadType_SelectedIndexChanged);
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.chkBoxDevSettings);
            this.grpSettings.Controls.Add(this.chkSerialSettings);
            this.grpSettings.Controls.Add(this.chkRegSettings);
            this.grpSettings.Controls.Add(this.chkTunnelSettings);
            this.grpSettings.Controls.Add(this.chkBxDialupSett);
            this.grpSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.grpSettings.Location = new System.Drawing.Point(0, 251);
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.Size = new System.Drawing.Size(469, 73);
            this.grpSettings.TabIndex = 27;
            this.grpSettings.TabStop = false;
            // 
            // chkBoxDevSettings
            // 
            this.chkBoxDevSettings.AutoSize = true;
            this.chkBoxDevSettings.Enabled = false;
            this.chkBoxDevSettings.Location = new System.Drawing.Point(302, 11);
            this.chkBoxDevSettings.Name = "chkBoxDevSettings";
            this.chkBoxDevSettings.Size = new System.Drawing.Size(102, 17);
            this.chkBoxDevSettings.TabIndex = 22;
            this.chkBoxDevSettings.Text = "Device settings ";
            this.chkBoxDevSettings.UseVisualStyleBackColor = true;
            // 
            // chkSerialSettings
            // 
            this.chkSerialSettings.AutoSize = true;
            this.chkSerialSettings.Enabled = false;
            this.chkSerialSettings.Location = new System.Drawing.Point(159, 39);
            this.chkSerialSettings.Name = "chkSerialSettings";
            this.chkSerialSettings.Size = new System.Drawing.Size(98, 17);
            this.chkSerialSettings.TabIndex = 21;
            this.chkSerialSettings.Text = "Serial Ports S1 ";
            this.chkSerialSettings.UseVisualStyleBackColor = true;
            // 
            // chkRegSettings
            // 
            this.chkRegSettings.AutoSize = true;
            this.chkRegSettings.Enabled = false;
            this.chkRegSettings.Location = new System.Drawing.Point(10, 39);
            this.chkRegSettings.Name = "chkRegSettings";
            this.chkRegSettings.Size = new System.Drawing.Size(124, 17);
            this.chkRegSettings.TabIndex = 18;
            this.chkRegSettings.Text = "Registration settings ";
            this.chkRegSettings.UseVisualStyleBackColor = true;
            // 
            // chkTunnelSettings
            // 
            this.chkTunnelSettings.AutoSize = true;
            this.chkTunnelSettings.Enabled = false;
            this.chkTunnelSettings.Location = new System.Drawing.Point(159, 11);
            this.chkTunnelSettings.Name = "chkTunnelSettings";
            this.chkTunnelSettings.Size = new System.Drawing.Size(101, 17);
            this.chkTunnelSettings.TabIndex = 14;
            this.chkTunnelSettings.Text = "Tunnel settings ";
            this.chkTunnelSettings.UseVisualStyleBackColor = true;
            // 
            // chkBxDialupSett
            // 
            this.chkBxDialupSett.AutoSize = true;
            this.chkBxDialupSett.Enabled = false;
            this.chkBxDialupSett.Location = new System.Drawing.Point(10, 11);
            this.chkBxDialupSett.Name = "chkBxDialupSett";
            this.chkBxDialupSett.Size = new System.Drawing.Size(98, 17);
            this.chkBxDialupSett.TabIndex = 13;
            this.chkBxDialupSett.Text = "Dialup settings ";
            this.chkBxDialupSett.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnDownload);
            this.groupBox1.Controls.Add(this.btnClose);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 324);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(469, 52);
            this.groupBox1.TabIndex = 26;
            this.groupBox1.TabStop = false;
            // 
            // btnDownload
            // 
            this.btnDownload.Location = new System.Drawing.Point(145, 12);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 24;
            this.btnDownload.Text = "Download";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(226, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 25;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgBar,
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 376);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(469, 22);
            this.statusStrip1.TabIndex = 23;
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
            this.lblStatus.Size = new System.Drawing.Size(210, 17);
            this.lblStatus.Text = "Press Download to start downloading..";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.gpBxDevice);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(469, 175);
            this.panel2.TabIndex = 0;
            // 
            // gpBxDevice
            // 
            this.gpBxDevice.Controls.Add(this.tabCtrlSettings);
            this.gpBxDevice.Controls.Add(this.cmbIPAddress);
            this.gpBxDevice.Controls.Add(this.lblIPAddress);
            this.gpBxDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gpBxDevice.Location = new System.Drawing.Point(0, 0);
            this.gpBxDevice.Name = "gpBxDevice";
            this.gpBxDevice.Size = new System.Drawing.Size(467, 173);
            this.gpBxDevice.TabIndex = 25;
            this.gpBxDevice.TabStop = false;
            // 
            // tabCtrlSettings
            // 
            this.tabCtrlSettings.Controls.Add(this.tabWAN);
            this.tabCtrlSettings.Controls.Add(this.tabSerial);
            this.tabCtrlSettings.Controls.Add(this.tabRALBETO);
            this.tabCtrlSettings.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tabCtrlSettings.Location = new System.Drawing.Point(3, 44);
            this.tabCtrlSettings.Name = "tabCtrlSettings";
            this.tabCtrlSettings.SelectedIndex = 0;
            this.tabCtrlSettings.Size = new System.Drawing.Size(461, 126);
            this.tabCtrlSettings.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabCtrlSettings.TabIndex = 4;
            // 
            // tabWAN
            // 
            this.tabWAN.BackColor = System.Drawing.SystemColors.Control;
            this.tabWAN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabWAN.Controls.Add(this.rBtnHost);
            this.tabWAN.Controls.Add(this.rBtnIP);
            this.tabWAN.Controls.Add(this.lblType);
            this.tabWAN.Controls.Add(this.lblHostName);
            this.tabWAN.Controls.Add(this.lblIPAddr);
            this.tabWAN.Controls.Add(this.txtHostName);
            this.tabWAN.Controls.Add(this.ipAddrConnect);
            this.tabWAN.Location = new System.Drawing.Point(4, 22);
            this.tabWAN.Name = "tabWAN";
            this.tabWAN.Padding = new System.Windows.Forms.Padding(3);
            this.tabWAN.Size = new System.Drawing.Size(453, 100);
            this.tabWAN.TabIndex = 0;
            this.tabWAN.Text = "WAN";
            // 
            // rBtnHost
            // 
            this.rBtnHost.AutoSize = true;
            this.rBtnHost.Location = new System.Drawing.Point(153, 17);
            this.rBtnHost.Name = "rBtnHost";
            this.rBtnHost.Size = new System.Drawing.Size(73, 17);
            this.rBtnHost.TabIndex = 10;
            this.rBtnHost.Text = "Hostname";
            this.rBtnHost.UseVisualStyleBackColor = true;
            this.rBtnHost.CheckedChanged += new System.EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtnIP
            // 
            this.rBtnIP.AutoSize = true;
            this.rBtnIP.Checked = true;
            this.rBtnIP.Location = new System.Drawing.Point(70, 17);
            this.rBtnIP.Name = "rBtnIP";
            this.rBtnIP.Size = new System.Drawing.Size(76, 17);
            this.rBtnIP.TabIndex = 9;
            this.rBtnIP.TabStop = true;
            this.rBtnIP.Text = "IP Address";
            this.rBtnIP.UseVisualStyleBackColor = true;
            this.rBtnIP.CheckedChanged += new System.EventHandler(this.rBtn_CheckedChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(4, 19);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(31, 13);
            this.lblType.TabIndex = 8;
            this.lblType.Text = "Type";
            // 
            // lblHostName
            // 
            this.lblHostName.AutoSize = true;
            this.lblHostName.Location = new System.Drawing.Point(4, 63);
            this.lblHostName.Name = "lblHostName";
            this.lblHostName.Size = new System.Drawing.Size(60, 13);
            this.lblHostName.TabIndex = 6;
            this.lblHostName.Text = "Host Name";
            // 
            // lblIPAddr
            // 
            this.lblIPAddr.AutoSize = true;
            this.lblIPAddr.Location = new System.Drawing.Point(4, 41);
            this.lblIPAddr.Name = "lblIPAddr";
            this.lblIPAddr.Size = new System.Drawing.Size(58, 13);
            this.lblIPAddr.TabIndex = 5;
            this.lblIPAddr.Text = "IP Address";
            // 
            // txtHostName
            // 
            this.txtHostName.BackColor = System.Drawing.SystemColors.Window;
            this.txtHostName.Enabled = false;
            this.txtHostName.Location = new System.Drawing.Point(70, 59);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(223, 20);
            this.txtHostName.TabIndex = 4;
            // 
            // ipAddrConnect
            // 
            this.ipAddrConnect.AutoHeight = true;
            this.ipAddrConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddrConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddrConnect.Location = new System.Drawing.Point(70, 37);
            this.ipAddrConnect.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipAddrConnect.Name = "ipAddrConnect";
            this.ipAddrConnect.ReadOnly = false;
            this.ipAddrConnect.Size = new System.Drawing.Size(223, 20);
            this.ipAddrConnect.TabIndex = 3;
            this.ipAddrConnect.Text = "0.0.0.0";
            // 
            // tabSerial
            // 
            this.tabSerial.BackColor = System.Drawing.SystemColors.Control;
            this.tabSerial.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabSerial.Controls.Add(this.cmbSB);
            this.tabSerial.Controls.Add(this.cmbDB);
            this.tabSerial.Controls.Add(this.cmbParity);
            this.tabSerial.Controls.Add(this.cmbBaud);
            this.tabSerial.Controls.Add(this.cmbPorts);
            this.tabSerial.Controls.Add(this.lblSB);
            this.tabSerial.Controls.Add(this.lblDB);
            this.tabSerial.Controls.Add(this.lblParity);
            this.tabSerial.Controls.Add(this.lblBaud);
            this.tabSerial.Controls.Add(this.lblPorts);
            this.tabSerial.Location = new System.Drawing.Point(4, 22);
            this.tabSerial.Name = "tabSerial";
            this.tabSerial.Padding = new System.Windows.Forms.Padding(3);
            this.tabSerial.Size = new System.Drawing.Size(453, 100);
            this.tabSerial.TabIndex = 1;
            this.tabSerial.Text = "Serial";
            // 
            // cmbSB
            // 
            this.cmbSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSB.Enabled = false;
            this.cmbSB.FormattingEnabled = true;
            this.cmbSB.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cmbSB.Location = new System.Drawing.Point(293, 39);
            this.cmbSB.Name = "cmbSB";
            this.cmbSB.Size = new System.Drawing.Size(139, 21);
            this.cmbSB.TabIndex = 19;
            // 
            // cmbDB
            // 
            this.cmbDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDB.Enabled = false;
            this.cmbDB.FormattingEnabled = true;
            this.cmbDB.Items.AddRange(new object[] {
            "7",
            "8"});
            this.cmbDB.Location = new System.Drawing.Point(293, 15);
            this.cmbDB.MaxDropDownItems = 2;
            this.cmbDB.Name = "cmbDB";
            this.cmbDB.Size = new System.Drawing.Size(139, 21);
            this.cmbDB.TabIndex = 18;
            // 
            // cmbParity
            // 
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.Enabled = false;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            "Even",
            "Odd",
            "None"});
            this.cmbParity.Location = new System.Drawing.Point(63, 63);
            this.cmbParity.Name = "cmbParity";
            this.cmbParity.Size = new System.Drawing.Size(139, 21);
            this.cmbParity.TabIndex = 17;
            // 
            // cmbBaud
            // 
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.Enabled = false;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            "200",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "115200"});
            this.cmbBaud.Location = new System.Drawing.Point(63, 39);
            this.cmbBaud.Name = "cmbBaud";
            this.cmbBaud.Size = new System.Drawing.Size(139, 21);
            this.cmbBaud.TabIndex = 16;
            // 
            // cmbPorts
            // 
            this.cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorts.FormattingEnabled = true;
            this.cmbPorts.Location = new System.Drawing.Point(63, 15);
            this.cmbPorts.Name = "cmbPorts";
            this.cmbPorts.Size = new System.Drawing.Size(139, 21);
            this.cmbPorts.TabIndex = 15;
            // 
            // lblSB
            // 
            this.lblSB.AutoSize = true;
            this.lblSB.Location = new System.Drawing.Point(227, 41);
            this.lblSB.Name = "lblSB";
            this.lblSB.Size = new System.Drawing.Size(49, 13);
            this.lblSB.TabIndex = 14;
            this.lblSB.Text = "Stop Bits";
            // 
            // lblDB
            // 
            this.lblDB.AutoSize = true;
            this.lblDB.Location = new System.Drawing.Point(226, 19);
            this.lblDB.Name = "lblDB";
            this.lblDB.Size = new System.Drawing.Size(50, 13);
            this.lblDB.TabIndex = 13;
            this.lblDB.Text = "Data Bits";
            // 
            // lblParity
            // 
            this.lblParity.AutoSize = true;
            this.lblParity.Location = new System.Drawing.Point(4, 63);
            this.lblParity.Name = "lblParity";
            this.lblParity.Size = new System.Drawing.Size(33, 13);
            this.lblParity.TabIndex = 12;
            this.lblParity.Text = "Parity";
            // 
            // lblBaud
            // 
            this.lblBaud.AutoSize = true;
            this.lblBaud.Location = new System.Drawing.Point(4, 41);
            this.lblBaud.Name = "lblBaud";
            this.lblBaud.Size = new System.Drawing.Size(58, 13);
            this.lblBaud.TabIndex = 11;
            this.lblBaud.Text = "Baud Rate";
            // 
            // lblPorts
            // 
            this.lblPorts.AutoSize = true;
            this.lblPorts.Location = new System.Drawing.Point(4, 19);
            this.lblPorts.Name = "lblPorts";
            this.lblPorts.Size = new System.Drawing.Size(26, 13);
            this.lblPorts.TabIndex = 10;
            this.lblPorts.Text = "Port";
            // 
            // tabRALBETO
            // 
            this.tabRALBETO.BackColor = System.Drawing.SystemColors.Control;
            this.tabRALBETO.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabRALBETO.Controls.Add(this.txtBoxMobile);
            this.tabRALBETO.Controls.Add(this.label6);
            this.tabRALBETO.Controls.Add(this.cmbBoxSMSSB);
            this.tabRALBETO.Controls.Add(this.cmbBoxSMSDB);
            this.tabRALBETO.Controls.Add(this.cmbBoxRALBETOParity);
            this.tabRALBETO.Controls.Add(this.cmbBoxRALBETOBaud);
            this.tabRALBETO.Controls.Add(this.cmbBoxRALBETOPort);
            this.tabRALBETO.Controls.Add(this.label1);
            this.tabRALBETO.Controls.Add(this.label2);
            this.tabRALBETO.Controls.Add(this.label3);
            this.tabRALBETO.Controls.Add(this.label4);
            this.tabRALBETO.Controls.Add(this.label5);
            this.tabRALBETO.Location = new System.Drawing.Point(4, 22);
            this.tabRALBETO.Name = "tabRALBETO";
            this.tabRALBETO.Size = new System.Drawing.Size(453, 100);
            this.tabRALBETO.TabIndex = 2;
            this.tabRALBETO.Text = "RALBETO";
            // 
            // txtBoxMobile
            // 
            this.txtBoxMobile.Location = new System.Drawing.Point(287, 62);
            this.txtBoxMobile.Name = "txtBoxMobile";
            this.txtBoxMobile.Size = new System.Drawing.Size(140, 20);
            this.txtBoxMobile.TabIndex = 31;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(219, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 13);
            this.label6.TabIndex = 30;
            this.label6.Text = "Mobile No";
            // 
            // cmbBoxSMSSB
            // 
            this.cmbBoxSMSSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSMSSB.FormattingEnabled = true;
            this.cmbBoxSMSSB.Items.AddRange(new object[] {
            "1",
            "2"});
            this.cmbBoxSMSSB.Location = new System.Drawing.Point(286, 38);
            this.cmbBoxSMSSB.Name = "cmbBoxSMSSB";
            this.cmbBoxSMSSB.Size = new System.Drawing.Size(140, 21);
            this.cmbBoxSMSSB.TabIndex = 29;
            // 
            // cmbBoxSMSDB
            // 
            this.cmbBoxSMSDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSMSDB.FormattingEnabled = true;
            this.cmbBoxSMSDB.Items.AddRange(new object[] {
            "7",
            "8"});
            this.cmbBoxSMSDB.Location = new System.Drawing.Point(286, 14);
            this.cmbBoxSMSDB.MaxDropDownItems = 2;
            this.cmbBoxSMSDB.Name = "cmbBoxSMSDB";
            this.cmbBoxSMSDB.Size = new System.Drawing.Size(140, 21);
            this.cmbBoxSMSDB.TabIndex = 28;
            // 
            // cmbBoxRALBETOParity
            // 
            this.cmbBoxRALBETOParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxRALBETOParity.FormattingEnabled = true;
            this.cmbBoxRALBETOParity.Items.AddRange(new object[] {
            "Even",
            "Odd",
            "None"});
            this.cmbBoxRALBETOParity.Location = new System.Drawing.Point(63, 63);
            this.cmbBoxRALBETOParity.Name = "cmbBoxRALBETOParity";
            this.cmbBoxRALBETOParity.Size = new System.Drawing.Size(139, 21);
            this.cmbBoxRALBETOParity.TabIndex = 27;
            // 
            // cmbBoxRALBETOBaud
            // 
            this.cmbBoxRALBETOBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxRALBETOBaud.FormattingEnabled = true;
            this.cmbBoxRALBETOBaud.Items.AddRange(new object[] {
            "200",
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "115200"});
            this.cmbBoxRALBETOBaud.Location = new System.Drawing.Point(63, 39);
            this.cmbBoxRALBETOBaud.Name = "cmbBoxRALBETOBaud";
            this.cmbBoxRALBETOBaud.Size = new System.Drawing.Size(139, 21);
            this.cmbBoxRALBETOBaud.TabIndex = 26;
            // 
            // cmbBoxRALBETOPort
            // 
            this.cmbBoxRALBETOPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxRALBETOPort.FormattingEnabled = true;
            this.cmbBoxRALBETOPort.Location = new System.Drawing.Point(63, 15);
            this.cmbBoxRALBETOPort.Name = "cmbBoxRALBETOPort";
            this.cmbBoxRALBETOPort.Size = new System.Drawing.Size(139, 21);
            this.cmbBoxRALBETOPort.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(220, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 24;
            this.label1.Text = "Stop Bits";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(219, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "Data Bits";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(4, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(33, 13);
            this.label3.TabIndex = 22;
            this.label3.Text = "Parity";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(4, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Baud Rate";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(4, 19);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(26, 13);
            this.label5.TabIndex = 20;
            this.label5.Text = "Port";
            // 
            // cmbIPAddress
            // 
            this.cmbIPAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIPAddress.FormattingEnabled = true;
            this.cmbIPAddress.Location = new System.Drawing.Point(134, 18);
            this.cmbIPAddress.Name = "cmbIPAddress";
            this.cmbIPAddress.Size = new System.Drawing.Size(297, 21);
            this.cmbIPAddress.TabIndex = 2;
            this.cmbIPAddress.SelectedIndexChanged += new System.EventHandler(this.cmbIPAddress_SelectedIndexChanged);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(25, 21);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(91, 13);
            this.lblIPAddress.TabIndex = 2;
            this.lblIPAddress.Text = "Connection Mode";
            // 
            // fclsSYNC1800Download
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(471, 400);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fclsSYNC1800Download";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsSYNC1800Download_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.gpBxDevice.ResumeLayout(false);
            this.gpBxDevice.PerformLayout();
            this.tabCtrlSettings.ResumeLayout(false);
            this.tabWAN.ResumeLayout(false);
            this.tabWAN.PerformLayout();
            this.tabSerial.ResumeLayout(false);
            this.tabSerial.PerformLayout();
            this.tabRALBETO.ResumeLayout(false);
            this.tabRALBETO.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox gpBxDevice;
        private IPAddressControlLib.IPAddressControl ipAddrConnect;
        private System.Windows.Forms.ComboBox cmbIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar prgBar;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.ComboBox cmbDownloadType;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.CheckBox chkSerialSettings;
        private System.Windows.Forms.CheckBox chkRegSettings;
        private System.Windows.Forms.CheckBox chkTunnelSettings;
        private System.Windows.Forms.CheckBox chkBxDialupSett;
        private System.Windows.Forms.TabControl tabCtrlSettings;
        private System.Windows.Forms.TabPage tabWAN;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblHostName;
        private System.Windows.Forms.Label lblIPAddr;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.TabPage tabSerial;
        private System.Windows.Forms.TabPage tabRALBETO;
        private System.Windows.Forms.ComboBox cmbSB;
        private System.Windows.Forms.ComboBox cmbDB;
        private System.Windows.Forms.ComboBox cmbParity;
        private System.Windows.Forms.ComboBox cmbBaud;
        private System.Windows.Forms.ComboBox cmbPorts;
        private System.Windows.Forms.Label lblSB;
        private System.Windows.Forms.Label lblDB;
        private System.Windows.Forms.Label lblParity;
        private System.Windows.Forms.Label lblBaud;
        private System.Windows.Forms.Label lblPorts;
        private System.Windows.Forms.TextBox txtBoxMobile;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbBoxSMSSB;
        private System.Windows.Forms.ComboBox cmbBoxSMSDB;
        private System.Windows.Forms.ComboBox cmbBoxRALBETOParity;
        private System.Windows.Forms.ComboBox cmbBoxRALBETOBaud;
        private System.Windows.Forms.ComboBox cmbBoxRALBETOPort;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox chkBoxDevSettings;
        private System.Windows.Forms.RadioButton rBtnHost;
        private System.Windows.Forms.RadioButton rBtnIP;
    }
}
