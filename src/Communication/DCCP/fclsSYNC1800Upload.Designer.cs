namespace EasyConnect.Communication.DCCP
{
    partial class fclsSYNC1800Upload
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlFill = new System.Windows.Forms.Panel();
            this.pnlFillFill = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.prgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.gpxBtns = new System.Windows.Forms.GroupBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.pnlFillTop = new System.Windows.Forms.Panel();
            this.pnlUploadOptions = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdBtnAppendToDev = new System.Windows.Forms.RadioButton();
            this.cmbDeviceName = new System.Windows.Forms.ComboBox();
            this.rdBtnImportToConfign = new System.Windows.Forms.RadioButton();
            this.pnlTop = new System.Windows.Forms.Panel();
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
            this.pnlMain.SuspendLayout();
            this.pnlFill.SuspendLayout();
            this.pnlFillFill.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.gpxBtns.SuspendLayout();
            this.pnlFillTop.SuspendLayout();
            this.pnlUploadOptions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.gpBxDevice.SuspendLayout();
            this.tabCtrlSettings.SuspendLayout();
            this.tabWAN.SuspendLayout();
            this.tabSerial.SuspendLayout();
            this.tabRALBETO.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
            this.pnlMain.Controls.Add(this.pnlFill);
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(442, 346);
            this.pnlMain.TabIndex = 0;
            // 
            // pnlFill
            // 
            this.pnlFill.Controls.Add(this.pnlFillFill);
            this.pnlFill.Controls.Add(this.pnlFillTop);
            this.pnlFill.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFill.Location = new System.Drawing.Point(0, 139);
            this.pnlFill.Name = "pnlFill";
            this.pnlFill.Size = new System.Drawing.Size(442, 207);
            this.pnlFill.TabIndex = 45;
            // 
            // pnlFillFill
            // 
            this.pnlFillFill.Controls.Add(this.pnlButtons);
            this.pnlFillFill.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFillFill.Location = new System.Drawing.Point(0, 126);
            this.pnlFillFill.Name = "pnlFillFill";
            this.pnlFillFill.Size = new System.Drawing.Size(442, 81);
            this.pnlFillFill.TabIndex = 1;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.statusStrip1);
            this.pnlButtons.Controls.Add(this.gpxBtns);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(442, 81);
            this.pnlButtons.TabIndex = 44;
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.Top;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgBar,
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 59);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(442, 22);
            this.statusStrip1.TabIndex = 44;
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
            this.lblStatus.Size = new System.Drawing.Size(325, 17);
            this.lblStatus.Spring = true;
            this.lblStatus.Text = "Press Upload to start uploading";
            // 
            // gpxBtns
            // 
            this.gpxBtns.BackColor = System.Drawing.SystemColors.Control;
            this.gpxBtns.Controls.Add(this.btnClose);
            this.gpxBtns.Controls.Add(this.btnUpload);
            this.gpxBtns.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpxBtns.Location = new System.Drawing.Point(0, 0);
            this.gpxBtns.Name = "gpxBtns";
            this.gpxBtns.Size = new System.Drawing.Size(442, 59);
            this.gpxBtns.TabIndex = 42;
            this.gpxBtns.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(233, 19);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 9;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(151, 19);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.TabIndex = 8;
            this.btnUpload.Text = "Upload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // pnlFillTop
            // 
            this.pnlFillTop.Controls.Add(this.pnlUploadOptions);
            this.pnlFillTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFillTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFillTop.Name = "pnlFillTop";
            this.pnlFillTop.Size = new System.Drawing.Size(442, 126);
            this.pnlFillTop.TabIndex = 0;
            // 
            // pnlUploadOptions
            // 
            this.pnlUploadOptions.BackColor = System.Drawing.SystemColors.Control;
            this.pnlUploadOptions.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUploadOptions.Controls.Add(this.groupBox1);
            this.pnlUploadOptions.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlUploadOptions.Location = new System.Drawing.Point(0, 0);
            this.pnlUploadOptions.Name = "pnlUploadOptions";
            this.pnlUploadOptions.Size = new System.Drawing.Size(442, 126);
            this.pnlUploadOptions.TabIndex = 42;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rdBtnAppendToDev);
            this.groupBox1.Controls.Add(this.cmbDeviceName);
            this.groupBox1.Controls.Add(this.rdBtnImportToConfign);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(440, 122);
            this.groupBox1.TabIndex = 32;
            this.groupBox1.TabStop = false;
            // 
            // rdBtnAppendToDev
            // 
            this.rdBtnAppendToDev.AutoSize = true;
            this.rdBtnAppendToDev.Location = new System.Drawing.Point(20, 68);
            this.rdBtnAppendToDev.Name = "rdBtnAppendToDev";
            this.rdBtnAppendToDev.Size = new System.Drawing.Size(113, 17);
            this.rdBtnAppendToDev.TabIndex = 29;
            this.rdBtnAppendToDev.Text = "Update the device";
            this.rdBtnAppendToDev.UseVisualStyleBackColor = true;
            this.rdBtnAppendToDev.CheckedChanged += new System.EventHandler(this.rdBtn_CheckedChanged);
            // 
            // cmbDeviceName
            // 
            this.cmbDeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceName.Enabled = false;
            this.cmbDeviceName.FormattingEnabled = true;
            this.cmbDeviceName.Location = new System.Drawing.Point(139, 67);
            this.cmbDeviceName.Name = "cmbDeviceName";
            this.cmbDeviceName.Size = new System.Drawing.Size(109, 21);
            this.cmbDeviceName.TabIndex = 4;
            // 
            // rdBtnImportToConfign
            // 
            this.rdBtnImportToConfign.AutoSize = true;
            this.rdBtnImportToConfign.Checked = true;
            this.rdBtnImportToConfign.Location = new System.Drawing.Point(20, 31);
            this.rdBtnImportToConfign.Name = "rdBtnImportToConfign";
            this.rdBtnImportToConfign.Size = new System.Drawing.Size(258, 17);
            this.rdBtnImportToConfign.TabIndex = 5;
            this.rdBtnImportToConfign.TabStop = true;
            this.rdBtnImportToConfign.Text = "Import to the Configuration (Add as a new device)";
            this.rdBtnImportToConfign.UseVisualStyleBackColor = true;
            this.rdBtnImportToConfign.CheckedChanged += new System.EventHandler(this.rdBtn_CheckedChanged);
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.gpBxDevice);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(442, 139);
            this.pnlTop.TabIndex = 43;
            // 
            // gpBxDevice
            // 
            this.gpBxDevice.BackColor = System.Drawing.SystemColors.Control;
            this.gpBxDevice.Controls.Add(this.tabCtrlSettings);
            this.gpBxDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.gpBxDevice.Location = new System.Drawing.Point(0, 0);
            this.gpBxDevice.Name = "gpBxDevice";
            this.gpBxDevice.Size = new System.Drawing.Size(442, 134);
            this.gpBxDevice.TabIndex = 26;
            this.gpBxDevice.TabStop = false;
            // 
            // tabCtrlSettings
            // 
            this.tabCtrlSettings.Controls.Add(this.tabWAN);
            this.tabCtrlSettings.Controls.Add(this.tabSerial);
            this.tabCtrlSettings.Controls.Add(this.tabRALBETO);
            this.tabCtrlSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabCtrlSettings.Location = new System.Drawing.Point(3, 16);
            this.tabCtrlSettings.Name = "tabCtrlSettings";
            this.tabCtrlSettings.SelectedIndex = 0;
            this.tabCtrlSettings.Size = new System.Drawing.Size(436, 115);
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
            this.tabWAN.Size = new System.Drawing.Size(428, 89);
            this.tabWAN.TabIndex = 0;
            this.tabWAN.Text = "WAN";
            // 
            // rBtnHost
            // 
            this.rBtnHost.AutoSize = true;
            this.rBtnHost.Location = new System.Drawing.Point(153, 17);
            this.rBtnHost.Name = "rBtnHost";
            this.rBtnHost.Size = new System.Drawing.Size(73, 17);
            this.rBtnHost.TabIndex = 12;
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
            this.rBtnIP.TabIndex = 11;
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
            this.tabSerial.Size = new System.Drawing.Size(428, 89);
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
            this.cmbSB.Location = new System.Drawing.Point(286, 38);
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
            this.cmbDB.Location = new System.Drawing.Point(286, 14);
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
            this.lblSB.Location = new System.Drawing.Point(220, 41);
            this.lblSB.Name = "lblSB";
            this.lblSB.Size = new System.Drawing.Size(49, 13);
            this.lblSB.TabIndex = 14;
            this.lblSB.Text = "Stop Bits";
            // 
            // lblDB
            // 
            this.lblDB.AutoSize = true;
            this.lblDB.Location = new System.Drawing.Point(219, 18);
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
            this.tabRALBETO.Size = new System.Drawing.Size(428, 89);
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
            // fclsSYNC1800Upload
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(442, 346);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "fclsSYNC1800Upload";
            this.Text = "fclsUpload1800";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fclsSYNC1800Upload_FormClosed);
            this.Load += new System.EventHandler(this.fclsSYNC1800Upload_Load);
            this.pnlMain.ResumeLayout(false);
            this.pnlFill.ResumeLayout(false);
            this.pnlFillFill.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gpxBtns.ResumeLayout(false);
            this.pnlFillTop.ResumeLayout(false);
            this.pnlUploadOptions.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlTop.ResumeLayout(false);
            this.gpBxDevice.ResumeLayout(false);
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

        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.GroupBox gpBxDevice;
        private System.Windows.Forms.TabControl tabCtrlSettings;
        private System.Windows.Forms.TabPage tabWAN;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblHostName;
        private System.Windows.Forms.Label lblIPAddr;
        private System.Windows.Forms.TextBox txtHostName;
        private IPAddressControlLib.IPAddressControl ipAddrConnect;
        private System.Windows.Forms.TabPage tabSerial;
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
        private System.Windows.Forms.TabPage tabRALBETO;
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
        private System.Windows.Forms.Panel pnlUploadOptions;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdBtnAppendToDev;
        private System.Windows.Forms.ComboBox cmbDeviceName;
        private System.Windows.Forms.RadioButton rdBtnImportToConfign;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.GroupBox gpxBtns;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Panel pnlFill;
        private System.Windows.Forms.Panel pnlFillFill;
        private System.Windows.Forms.Panel pnlFillTop;
        private System.Windows.Forms.RadioButton rBtnHost;
        private System.Windows.Forms.RadioButton rBtnIP;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar prgBar;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    }
}
