namespace EasyConnect.Communication.DCCP
{
    partial class fclsTimezoneConfigurator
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsTimezoneConfigurator));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlKSGLS = new System.Windows.Forms.Panel();
            this.tabCtrlTimeKSGLS = new System.Windows.Forms.TabControl();
            this.tabPageTimeKSGLS = new System.Windows.Forms.TabPage();
            this.rdBtnKSGLSManualSettings = new System.Windows.Forms.RadioButton();
            this.rdBtnKSGLSSystemSettings = new System.Windows.Forms.RadioButton();
            this.dtPickerKSGLS = new System.Windows.Forms.DateTimePicker();
            this.tabPageTimezoneKSGLS = new System.Windows.Forms.TabPage();
            this.labelHour = new System.Windows.Forms.Label();
            this.labelSign = new System.Windows.Forms.Label();
            this.minuteCombo = new System.Windows.Forms.ComboBox();
            this.hourCombo = new System.Windows.Forms.ComboBox();
            this.labelMinute = new System.Windows.Forms.Label();
            this.signCombo = new System.Windows.Forms.ComboBox();
            this.pnlOthers = new System.Windows.Forms.Panel();
            this.tabCtrlOthers = new System.Windows.Forms.TabControl();
            this.tabPageTime = new System.Windows.Forms.TabPage();
            this.rdBtnManualSetings = new System.Windows.Forms.RadioButton();
            this.rdBtnSystemSetings = new System.Windows.Forms.RadioButton();
            this.dtPicker = new System.Windows.Forms.DateTimePicker();
            this.tabPageTimeZone = new System.Windows.Forms.TabPage();
            this.cmbBxTimeZone = new System.Windows.Forms.ComboBox();
            this.pnlGetDetails = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBoxDGV = new System.Windows.Forms.GroupBox();
            this.dgvGetSettings = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxButton = new System.Windows.Forms.GroupBox();
            this.btnGetSettings = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.groupModemConn = new System.Windows.Forms.GroupBox();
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
            this.groupIPAddrs = new System.Windows.Forms.GroupBox();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.cmbBxIp = new System.Windows.Forms.ComboBox();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.gpBxDevice = new System.Windows.Forms.GroupBox();
            this.cmbBxDevModels = new System.Windows.Forms.ComboBox();
            this.cmbBxDevices = new System.Windows.Forms.ComboBox();
            this.lblDeviceName = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.grpBxButton = new System.Windows.Forms.GroupBox();
            this.btnSetSettings = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlKSGLS.SuspendLayout();
            this.tabCtrlTimeKSGLS.SuspendLayout();
            this.tabPageTimeKSGLS.SuspendLayout();
            this.tabPageTimezoneKSGLS.SuspendLayout();
            this.pnlOthers.SuspendLayout();
            this.tabCtrlOthers.SuspendLayout();
            this.tabPageTime.SuspendLayout();
            this.tabPageTimeZone.SuspendLayout();
            this.pnlGetDetails.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBoxDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvGetSettings)).BeginInit();
            this.groupBoxButton.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.groupModemConn.SuspendLayout();
            this.tabCtrlSettings.SuspendLayout();
            this.tabWAN.SuspendLayout();
            this.tabSerial.SuspendLayout();
            this.tabRALBETO.SuspendLayout();
            this.groupIPAddrs.SuspendLayout();
            this.gpBxDevice.SuspendLayout();
            this.pnlBtns.SuspendLayout();
            this.grpBxButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlKSGLS
            // 
            resources.ApplyResources(this.pnlKSGLS, "pnlKSGLS");
            this.pnlKSGLS.Controls.Add(this.tabCtrlTimeKSGLS);
            this.pnlKSGLS.Name = "pnlKSGLS";
            // 
            // tabCtrlTimeKSGLS
            // 
            resources.ApplyResources(this.tabCtrlTimeKSGLS, "tabCtrlTimeKSGLS");
            this.tabCtrlTimeKSGLS.Controls.Add(this.tabPageTimeKSGLS);
            this.tabCtrlTimeKSGLS.Controls.Add(this.tabPageTimezoneKSGLS);
            this.tabCtrlTimeKSGLS.Name = "tabCtrlTimeKSGLS";
            this.tabCtrlTimeKSGLS.SelectedIndex = 0;
            this.tabCtrlTimeKSGLS.SelectedIndexChanged += new System.EventHandler(this.tabCtrlTimeKSGLS_SelectedIndexChanged);
            // 
            // tabPageTimeKSGLS
            // 
            resources.ApplyResources(this.tabPageTimeKSGLS, "tabPageTimeKSGLS");
            this.tabPageTimeKSGLS.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTimeKSGLS.Controls.Add(this.rdBtnKSGLSManualSettings);
            this.tabPageTimeKSGLS.Controls.Add(this.rdBtnKSGLSSystemSettings);
            this.tabPageTimeKSGLS.Controls.Add(this.dtPickerKSGLS);
            this.tabPageTimeKSGLS.Name = "tabPageTimeKSGLS";
            // 
            // rdBtnKSGLSManualSettings
            // 
            resources.ApplyResources(this.rdBtnKSGLSManualSettings, "rdBtnKSGLSManualSettings");
            this.rdBtnKSGLSManualSettings.Name = "rdBtnKSGLSManualSettings";
            this.rdBtnKSGLSManualSettings.UseVisualStyleBackColor = true;
            this.rdBtnKSGLSManualSettings.CheckedChanged += new System.EventHandler(this.rdBtnKSGLSManualSettings_CheckedChanged);
            // 
            // rdBtnKSGLSSystemSettings
            // 
            resources.ApplyResources(this.rdBtnKSGLSSystemSettings, "rdBtnKSGLSSystemSettings");
            this.rdBtnKSGLSSystemSettings.Checked = true;
            this.rdBtnKSGLSSystemSettings.Name = "rdBtnKSGLSSystemSettings";
            this.rdBtnKSGLSSystemSettings.TabStop = true;
            this.rdBtnKSGLSSystemSettings.UseVisualStyleBackColor = true;
            // 
            // dtPickerKSGLS
            // 
            resources.ApplyResources(this.dtPickerKSGLS, "dtPickerKSGLS");
            this.dtPickerKSGLS.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPickerKSGLS.Name = "dtPickerKSGLS";
            this.dtPickerKSGLS.ShowUpDown = true;
            // 
            // tabPageTimezoneKSGLS
            // 
            resources.ApplyResources(this.tabPageTimezoneKSGLS, "tabPageTimezoneKSGLS");
            this.tabPageTimezoneKSGLS.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTimezoneKSGLS.Controls.Add(this.labelHour);
            this.tabPageTimezoneKSGLS.Controls.Add(this.labelSign);
            this.tabPageTimezoneKSGLS.Controls.Add(this.minuteCombo);
            this.tabPageTimezoneKSGLS.Controls.Add(this.hourCombo);
            this.tabPageTimezoneKSGLS.Controls.Add(this.labelMinute);
            this.tabPageTimezoneKSGLS.Controls.Add(this.signCombo);
            this.tabPageTimezoneKSGLS.Name = "tabPageTimezoneKSGLS";
            // 
            // labelHour
            // 
            resources.ApplyResources(this.labelHour, "labelHour");
            this.labelHour.Name = "labelHour";
            // 
            // labelSign
            // 
            resources.ApplyResources(this.labelSign, "labelSign");
            this.labelSign.Name = "labelSign";
            // 
            // minuteCombo
            // 
            resources.ApplyResources(this.minuteCombo, "minuteCombo");
            this.minuteCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.minuteCombo.FormattingEnabled = true;
            this.minuteCombo.Name = "minuteCombo";
            // 
            // hourCombo
            // 
            resources.ApplyResources(this.hourCombo, "hourCombo");
            this.hourCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.hourCombo.FormattingEnabled = true;
            this.hourCombo.Name = "hourCombo";
            this.hourCombo.SelectedIndexChanged += new System.EventHandler(this.hourCombo_SelectedIndexChanged);
            // 
            // labelMinute
            // 
            resources.ApplyResources(this.labelMinute, "labelMinute");
            this.labelMinute.Name = "labelMinute";
            // 
            // signCombo
            // 
            resources.ApplyResources(this.signCombo, "signCombo");
            this.signCombo.DisplayMember = "+";
            this.signCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.signCombo.FormattingEnabled = true;
            this.signCombo.Name = "signCombo";
            // 
            // pnlOthers
            // 
            resources.ApplyResources(this.pnlOthers, "pnlOthers");
            this.pnlOthers.Controls.Add(this.tabCtrlOthers);
            this.pnlOthers.Name = "pnlOthers";
            // 
            // tabCtrlOthers
            // 
            resources.ApplyResources(this.tabCtrlOthers, "tabCtrlOthers");
            this.tabCtrlOthers.Controls.Add(this.tabPageTime);
            this.tabCtrlOthers.Controls.Add(this.tabPageTimeZone);
            this.tabCtrlOthers.Name = "tabCtrlOthers";
            this.tabCtrlOthers.SelectedIndex = 0;
            this.tabCtrlOthers.SelectedIndexChanged += new System.EventHandler(this.tabCtrlOthers_SelectedIndexChanged);
            // 
            // tabPageTime
            // 
            resources.ApplyResources(this.tabPageTime, "tabPageTime");
            this.tabPageTime.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTime.Controls.Add(this.rdBtnManualSetings);
            this.tabPageTime.Controls.Add(this.rdBtnSystemSetings);
            this.tabPageTime.Controls.Add(this.dtPicker);
            this.tabPageTime.Name = "tabPageTime";
            // 
            // rdBtnManualSetings
            // 
            resources.ApplyResources(this.rdBtnManualSetings, "rdBtnManualSetings");
            this.rdBtnManualSetings.Name = "rdBtnManualSetings";
            this.rdBtnManualSetings.UseVisualStyleBackColor = true;
            this.rdBtnManualSetings.CheckedChanged += new System.EventHandler(this.rdBtnManualSetings_CheckedChanged);
            // 
            // rdBtnSystemSetings
            // 
            resources.ApplyResources(this.rdBtnSystemSetings, "rdBtnSystemSetings");
            this.rdBtnSystemSetings.Checked = true;
            this.rdBtnSystemSetings.Name = "rdBtnSystemSetings";
            this.rdBtnSystemSetings.TabStop = true;
            this.rdBtnSystemSetings.UseVisualStyleBackColor = true;
            // 
            // dtPicker
            // 
            resources.ApplyResources(this.dtPicker, "dtPicker");
            this.dtPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtPicker.Name = "dtPicker";
            this.dtPicker.ShowUpDown = true;
            // 
            // tabPageTimeZone
            // 
            resources.ApplyResources(this.tabPageTimeZone, "tabPageTimeZone");
            this.tabPageTimeZone.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTimeZone.Controls.Add(this.cmbBxTimeZone);
            this.tabPageTimeZone.Name = "tabPageTimeZone";
            // 
            // cmbBxTimeZone
            // 
            resources.ApplyResources(this.cmbBxTimeZone, "cmbBxTimeZone");
            this.cmbBxTimeZone.DropDownHeight = 200;
            this.cmbBxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxTimeZone.FormattingEnabled = true;
            this.cmbBxTimeZone.Name = "cmbBxTimeZone";
            this.cmbBxTimeZone.SelectedIndexChanged += new System.EventHandler(this.timezoneCombo_SelectedIndexChanged);
            // 
            // pnlGetDetails
            // 
            resources.ApplyResources(this.pnlGetDetails, "pnlGetDetails");
            this.pnlGetDetails.Controls.Add(this.groupBox2);
            this.pnlGetDetails.Name = "pnlGetDetails";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.groupBoxDGV);
            this.groupBox2.Controls.Add(this.groupBoxButton);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBoxDGV
            // 
            resources.ApplyResources(this.groupBoxDGV, "groupBoxDGV");
            this.groupBoxDGV.Controls.Add(this.dgvGetSettings);
            this.groupBoxDGV.Name = "groupBoxDGV";
            this.groupBoxDGV.TabStop = false;
            // 
            // dgvGetSettings
            // 
            resources.ApplyResources(this.dgvGetSettings, "dgvGetSettings");
            this.dgvGetSettings.AllowUserToAddRows = false;
            this.dgvGetSettings.AllowUserToDeleteRows = false;
            this.dgvGetSettings.AllowUserToResizeColumns = false;
            this.dgvGetSettings.AllowUserToResizeRows = false;
            this.dgvGetSettings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvGetSettings.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGetSettings.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvGetSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvGetSettings.ColumnHeadersVisible = false;
            this.dgvGetSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvGetSettings.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvGetSettings.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvGetSettings.Name = "dgvGetSettings";
            this.dgvGetSettings.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvGetSettings.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvGetSettings.RowHeadersVisible = false;
            this.dgvGetSettings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvGetSettings.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvGetSettings_EditingControlShowing);
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // groupBoxButton
            // 
            resources.ApplyResources(this.groupBoxButton, "groupBoxButton");
            this.groupBoxButton.Controls.Add(this.btnGetSettings);
            this.groupBoxButton.Name = "groupBoxButton";
            this.groupBoxButton.TabStop = false;
            // 
            // btnGetSettings
            // 
            resources.ApplyResources(this.btnGetSettings, "btnGetSettings");
            this.btnGetSettings.Name = "btnGetSettings";
            this.btnGetSettings.UseVisualStyleBackColor = true;
            this.btnGetSettings.Click += new System.EventHandler(this.btnGetSettings_Click);
            // 
            // pnlHeader
            // 
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Controls.Add(this.groupModemConn);
            this.pnlHeader.Controls.Add(this.groupIPAddrs);
            this.pnlHeader.Controls.Add(this.gpBxDevice);
            this.pnlHeader.Name = "pnlHeader";
            // 
            // groupModemConn
            // 
            resources.ApplyResources(this.groupModemConn, "groupModemConn");
            this.groupModemConn.Controls.Add(this.tabCtrlSettings);
            this.groupModemConn.Name = "groupModemConn";
            this.groupModemConn.TabStop = false;
            // 
            // tabCtrlSettings
            // 
            resources.ApplyResources(this.tabCtrlSettings, "tabCtrlSettings");
            this.tabCtrlSettings.Controls.Add(this.tabWAN);
            this.tabCtrlSettings.Controls.Add(this.tabSerial);
            this.tabCtrlSettings.Controls.Add(this.tabRALBETO);
            this.tabCtrlSettings.Name = "tabCtrlSettings";
            this.tabCtrlSettings.SelectedIndex = 0;
            this.tabCtrlSettings.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabCtrlSettings.SelectedIndexChanged += new System.EventHandler(this.tabCtrlSettings_SelectedIndexChanged);
            // 
            // tabWAN
            // 
            resources.ApplyResources(this.tabWAN, "tabWAN");
            this.tabWAN.BackColor = System.Drawing.SystemColors.Control;
            this.tabWAN.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabWAN.Controls.Add(this.rBtnHost);
            this.tabWAN.Controls.Add(this.rBtnIP);
            this.tabWAN.Controls.Add(this.lblType);
            this.tabWAN.Controls.Add(this.lblHostName);
            this.tabWAN.Controls.Add(this.lblIPAddr);
            this.tabWAN.Controls.Add(this.txtHostName);
            this.tabWAN.Controls.Add(this.ipAddrConnect);
            this.tabWAN.Name = "tabWAN";
            // 
            // rBtnHost
            // 
            resources.ApplyResources(this.rBtnHost, "rBtnHost");
            this.rBtnHost.Name = "rBtnHost";
            this.rBtnHost.UseVisualStyleBackColor = true;
            this.rBtnHost.CheckedChanged += new System.EventHandler(this.rBtn_CheckedChanged);
            // 
            // rBtnIP
            // 
            resources.ApplyResources(this.rBtnIP, "rBtnIP");
            this.rBtnIP.Checked = true;
            this.rBtnIP.Name = "rBtnIP";
            this.rBtnIP.TabStop = true;
            this.rBtnIP.UseVisualStyleBackColor = true;
            this.rBtnIP.CheckedChanged += new System.EventHandler(this.rBtn_CheckedChanged);
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // lblHostName
            // 
            resources.ApplyResources(this.lblHostName, "lblHostName");
            this.lblHostName.Name = "lblHostName";
            // 
            // lblIPAddr
            // 
            resources.ApplyResources(this.lblIPAddr, "lblIPAddr");
            this.lblIPAddr.Name = "lblIPAddr";
            // 
            // txtHostName
            // 
            resources.ApplyResources(this.txtHostName, "txtHostName");
            this.txtHostName.BackColor = System.Drawing.SystemColors.Window;
            this.txtHostName.Name = "txtHostName";
            // 
            // ipAddrConnect
            // 
            resources.ApplyResources(this.ipAddrConnect, "ipAddrConnect");
            this.ipAddrConnect.AutoHeight = true;
            this.ipAddrConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddrConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddrConnect.Name = "ipAddrConnect";
            this.ipAddrConnect.ReadOnly = false;
            // 
            // tabSerial
            // 
            resources.ApplyResources(this.tabSerial, "tabSerial");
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
            this.tabSerial.Name = "tabSerial";
            // 
            // cmbSB
            // 
            resources.ApplyResources(this.cmbSB, "cmbSB");
            this.cmbSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSB.FormattingEnabled = true;
            this.cmbSB.Items.AddRange(new object[] {
            resources.GetString("cmbSB.Items"),
            resources.GetString("cmbSB.Items1")});
            this.cmbSB.Name = "cmbSB";
            // 
            // cmbDB
            // 
            resources.ApplyResources(this.cmbDB, "cmbDB");
            this.cmbDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDB.FormattingEnabled = true;
            this.cmbDB.Items.AddRange(new object[] {
            resources.GetString("cmbDB.Items"),
            resources.GetString("cmbDB.Items1")});
            this.cmbDB.Name = "cmbDB";
            // 
            // cmbParity
            // 
            resources.ApplyResources(this.cmbParity, "cmbParity");
            this.cmbParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbParity.FormattingEnabled = true;
            this.cmbParity.Items.AddRange(new object[] {
            resources.GetString("cmbParity.Items"),
            resources.GetString("cmbParity.Items1"),
            resources.GetString("cmbParity.Items2")});
            this.cmbParity.Name = "cmbParity";
            // 
            // cmbBaud
            // 
            resources.ApplyResources(this.cmbBaud, "cmbBaud");
            this.cmbBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBaud.FormattingEnabled = true;
            this.cmbBaud.Items.AddRange(new object[] {
            resources.GetString("cmbBaud.Items"),
            resources.GetString("cmbBaud.Items1"),
            resources.GetString("cmbBaud.Items2"),
            resources.GetString("cmbBaud.Items3"),
            resources.GetString("cmbBaud.Items4"),
            resources.GetString("cmbBaud.Items5"),
            resources.GetString("cmbBaud.Items6"),
            resources.GetString("cmbBaud.Items7"),
            resources.GetString("cmbBaud.Items8")});
            this.cmbBaud.Name = "cmbBaud";
            // 
            // cmbPorts
            // 
            resources.ApplyResources(this.cmbPorts, "cmbPorts");
            this.cmbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPorts.FormattingEnabled = true;
            this.cmbPorts.Name = "cmbPorts";
            // 
            // lblSB
            // 
            resources.ApplyResources(this.lblSB, "lblSB");
            this.lblSB.Name = "lblSB";
            // 
            // lblDB
            // 
            resources.ApplyResources(this.lblDB, "lblDB");
            this.lblDB.Name = "lblDB";
            // 
            // lblParity
            // 
            resources.ApplyResources(this.lblParity, "lblParity");
            this.lblParity.Name = "lblParity";
            // 
            // lblBaud
            // 
            resources.ApplyResources(this.lblBaud, "lblBaud");
            this.lblBaud.Name = "lblBaud";
            // 
            // lblPorts
            // 
            resources.ApplyResources(this.lblPorts, "lblPorts");
            this.lblPorts.Name = "lblPorts";
            // 
            // tabRALBETO
            // 
            resources.ApplyResources(this.tabRALBETO, "tabRALBETO");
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
            this.tabRALBETO.Name = "tabRALBETO";
            // 
            // txtBoxMobile
            // 
            resources.ApplyResources(this.txtBoxMobile, "txtBoxMobile");
            this.txtBoxMobile.Name = "txtBoxMobile";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // cmbBoxSMSSB
            // 
            resources.ApplyResources(this.cmbBoxSMSSB, "cmbBoxSMSSB");
            this.cmbBoxSMSSB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSMSSB.FormattingEnabled = true;
            this.cmbBoxSMSSB.Items.AddRange(new object[] {
            resources.GetString("cmbBoxSMSSB.Items"),
            resources.GetString("cmbBoxSMSSB.Items1")});
            this.cmbBoxSMSSB.Name = "cmbBoxSMSSB";
            // 
            // cmbBoxSMSDB
            // 
            resources.ApplyResources(this.cmbBoxSMSDB, "cmbBoxSMSDB");
            this.cmbBoxSMSDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSMSDB.FormattingEnabled = true;
            this.cmbBoxSMSDB.Items.AddRange(new object[] {
            resources.GetString("cmbBoxSMSDB.Items"),
            resources.GetString("cmbBoxSMSDB.Items1")});
            this.cmbBoxSMSDB.Name = "cmbBoxSMSDB";
            // 
            // cmbBoxRALBETOParity
            // 
            resources.ApplyResources(this.cmbBoxRALBETOParity, "cmbBoxRALBETOParity");
            this.cmbBoxRALBETOParity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxRALBETOParity.FormattingEnabled = true;
            this.cmbBoxRALBETOParity.Items.AddRange(new object[] {
            resources.GetString("cmbBoxRALBETOParity.Items"),
            resources.GetString("cmbBoxRALBETOParity.Items1"),
            resources.GetString("cmbBoxRALBETOParity.Items2")});
            this.cmbBoxRALBETOParity.Name = "cmbBoxRALBETOParity";
            // 
            // cmbBoxRALBETOBaud
            // 
            resources.ApplyResources(this.cmbBoxRALBETOBaud, "cmbBoxRALBETOBaud");
            this.cmbBoxRALBETOBaud.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxRALBETOBaud.FormattingEnabled = true;
            this.cmbBoxRALBETOBaud.Items.AddRange(new object[] {
            resources.GetString("cmbBoxRALBETOBaud.Items"),
            resources.GetString("cmbBoxRALBETOBaud.Items1"),
            resources.GetString("cmbBoxRALBETOBaud.Items2"),
            resources.GetString("cmbBoxRALBETOBaud.Items3"),
            resources.GetString("cmbBoxRALBETOBaud.Items4"),
            resources.GetString("cmbBoxRALBETOBaud.Items5"),
            resources.GetString("cmbBoxRALBETOBaud.Items6"),
            resources.GetString("cmbBoxRALBETOBaud.Items7"),
            resources.GetString("cmbBoxRALBETOBaud.Items8")});
            this.cmbBoxRALBETOBaud.Name = "cmbBoxRALBETOBaud";
            // 
            // cmbBoxRALBETOPort
            // 
            resources.ApplyResources(this.cmbBoxRALBETOPort, "cmbBoxRALBETOPort");
            this.cmbBoxRALBETOPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxRALBETOPort.FormattingEnabled = true;
            this.cmbBoxRALBETOPort.Name = "cmbBoxRALBETOPort";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // groupIPAddrs
            // 
            resources.ApplyResources(this.groupIPAddrs, "groupIPAddrs");
            this.groupIPAddrs.Controls.Add(this.ipConnect);
            this.groupIPAddrs.Controls.Add(this.cmbBxIp);
            this.groupIPAddrs.Controls.Add(this.lblIPAddress);
            this.groupIPAddrs.Name = "groupIPAddrs";
            this.groupIPAddrs.TabStop = false;
            // 
            // ipConnect
            // 
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipConnect.Name = "ipConnect";
            this.ipConnect.ReadOnly = false;
            // 
            // cmbBxIp
            // 
            resources.ApplyResources(this.cmbBxIp, "cmbBxIp");
            this.cmbBxIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxIp.FormattingEnabled = true;
            this.cmbBxIp.Name = "cmbBxIp";
            this.cmbBxIp.SelectedIndexChanged += new System.EventHandler(this.cmbBxIp_SelectedIndexChanged);
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // gpBxDevice
            // 
            resources.ApplyResources(this.gpBxDevice, "gpBxDevice");
            this.gpBxDevice.Controls.Add(this.cmbBxDevModels);
            this.gpBxDevice.Controls.Add(this.cmbBxDevices);
            this.gpBxDevice.Controls.Add(this.lblDeviceName);
            this.gpBxDevice.Name = "gpBxDevice";
            this.gpBxDevice.TabStop = false;
            // 
            // cmbBxDevModels
            // 
            resources.ApplyResources(this.cmbBxDevModels, "cmbBxDevModels");
            this.cmbBxDevModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevModels.FormattingEnabled = true;
            this.cmbBxDevModels.Name = "cmbBxDevModels";
            this.cmbBxDevModels.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceModel_SelectedIndexChanged);
            // 
            // cmbBxDevices
            // 
            resources.ApplyResources(this.cmbBxDevices, "cmbBxDevices");
            this.cmbBxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevices.FormattingEnabled = true;
            this.cmbBxDevices.Name = "cmbBxDevices";
            this.cmbBxDevices.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceName_SelectedIndexChanged);
            // 
            // lblDeviceName
            // 
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlBtns
            // 
            resources.ApplyResources(this.pnlBtns, "pnlBtns");
            this.pnlBtns.Controls.Add(this.grpBxButton);
            this.pnlBtns.Name = "pnlBtns";
            // 
            // grpBxButton
            // 
            resources.ApplyResources(this.grpBxButton, "grpBxButton");
            this.grpBxButton.Controls.Add(this.btnSetSettings);
            this.grpBxButton.Controls.Add(this.btnClose);
            this.grpBxButton.Name = "grpBxButton";
            this.grpBxButton.TabStop = false;
            // 
            // btnSetSettings
            // 
            resources.ApplyResources(this.btnSetSettings, "btnSetSettings");
            this.btnSetSettings.Name = "btnSetSettings";
            this.btnSetSettings.UseVisualStyleBackColor = true;
            this.btnSetSettings.Click += new System.EventHandler(this.btnSetSettings_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // fclsTimezoneConfigurator
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlKSGLS);
            this.Controls.Add(this.pnlOthers);
            this.Controls.Add(this.pnlGetDetails);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlBtns);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsTimezoneConfigurator";
            this.Load += new System.EventHandler(this.fclsTimezoneConfigurator_Load);
            this.pnlKSGLS.ResumeLayout(false);
            this.tabCtrlTimeKSGLS.ResumeLayout(false);
            this.tabPageTimeKSGLS.ResumeLayout(false);
            this.tabPageTimeKSGLS.PerformLayout();
            this.tabPageTimezoneKSGLS.ResumeLayout(false);
            this.tabPageTimezoneKSGLS.PerformLayout();
            this.pnlOthers.ResumeLayout(false);
            this.tabCtrlOthers.ResumeLayout(false);
            this.tabPageTime.ResumeLayout(false);
            this.tabPageTime.PerformLayout();
            this.tabPageTimeZone.ResumeLayout(false);
            this.pnlGetDetails.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBoxDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvGetSettings)).EndInit();
            this.groupBoxButton.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.groupModemConn.ResumeLayout(false);
            this.tabCtrlSettings.ResumeLayout(false);
            this.tabWAN.ResumeLayout(false);
            this.tabWAN.PerformLayout();
            this.tabSerial.ResumeLayout(false);
            this.tabSerial.PerformLayout();
            this.tabRALBETO.ResumeLayout(false);
            this.tabRALBETO.PerformLayout();
            this.groupIPAddrs.ResumeLayout(false);
            this.groupIPAddrs.PerformLayout();
            this.gpBxDevice.ResumeLayout(false);
            this.gpBxDevice.PerformLayout();
            this.pnlBtns.ResumeLayout(false);
            this.grpBxButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel pnlBtns;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Panel pnlKSGLS;
        private System.Windows.Forms.Panel pnlOthers;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.Button btnSetSettings;
        private System.Windows.Forms.Panel pnlGetDetails;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBoxDGV;
        private System.Windows.Forms.DataGridView dgvGetSettings;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.GroupBox groupBoxButton;
        private System.Windows.Forms.Button btnGetSettings;
        private System.Windows.Forms.TabControl tabCtrlOthers;
        private System.Windows.Forms.TabPage tabPageTime;
        private System.Windows.Forms.TabPage tabPageTimeZone;
        private System.Windows.Forms.RadioButton rdBtnManualSetings;
        private System.Windows.Forms.RadioButton rdBtnSystemSetings;
        private System.Windows.Forms.DateTimePicker dtPicker;
        private System.Windows.Forms.ComboBox cmbBxTimeZone;
        private System.Windows.Forms.GroupBox groupModemConn;
        private System.Windows.Forms.TabControl tabCtrlSettings;
        private System.Windows.Forms.TabPage tabWAN;
        private System.Windows.Forms.RadioButton rBtnHost;
        private System.Windows.Forms.RadioButton rBtnIP;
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
        private System.Windows.Forms.GroupBox groupIPAddrs;
        private IPAddressControlLib.IPAddressControl ipConnect;
        private System.Windows.Forms.ComboBox cmbBxIp;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.GroupBox gpBxDevice;
        private System.Windows.Forms.ComboBox cmbBxDevModels;
        private System.Windows.Forms.ComboBox cmbBxDevices;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.GroupBox grpBxButton;
        private System.Windows.Forms.Label labelHour;
        private System.Windows.Forms.Label labelSign;
        private System.Windows.Forms.TabControl tabCtrlTimeKSGLS;
        private System.Windows.Forms.TabPage tabPageTimeKSGLS;
        private System.Windows.Forms.RadioButton rdBtnKSGLSManualSettings;
        private System.Windows.Forms.RadioButton rdBtnKSGLSSystemSettings;
        private System.Windows.Forms.DateTimePicker dtPickerKSGLS;
        private System.Windows.Forms.TabPage tabPageTimezoneKSGLS;
        private System.Windows.Forms.ComboBox minuteCombo;
        private System.Windows.Forms.ComboBox hourCombo;
        private System.Windows.Forms.Label labelMinute;
        private System.Windows.Forms.ComboBox signCombo;

    }
}
