namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings
{
    partial class fclsLanSettings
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsLanSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.grpBxBtns = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.panBtm = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panTop = new System.Windows.Forms.Panel();
            this.lblInt1 = new System.Windows.Forms.Label();
            this.pnlDeviceDetails = new System.Windows.Forms.Panel();
            this.gpBxDev = new System.Windows.Forms.GroupBox();
            this.ipConnect = new IPAddressControlLib.IPAddressControl();
            this.cmbBxIp = new System.Windows.Forms.ComboBox();
            this.lblIpAddress = new System.Windows.Forms.Label();
            this.cmbBxDevModels = new System.Windows.Forms.ComboBox();
            this.lblDevice = new System.Windows.Forms.Label();
            this.cmbBxDevices = new System.Windows.Forms.ComboBox();
            this.pnlCmnIntDet = new System.Windows.Forms.Panel();
            this.grpBxCmnInt = new System.Windows.Forms.GroupBox();
            this.lblDefInt = new System.Windows.Forms.Label();
            this.cmbBxDefInt = new System.Windows.Forms.ComboBox();
            this.grpBxInt1 = new System.Windows.Forms.GroupBox();
            this.ipInt1Gateway = new IPAddressControlLib.IPAddressControl();
            this.ipInt1Subnet = new IPAddressControlLib.IPAddressControl();
            this.ipInt1Ip = new IPAddressControlLib.IPAddressControl();
            this.lblInt1Gateway = new System.Windows.Forms.Label();
            this.lblInt1Subnet = new System.Windows.Forms.Label();
            this.lblInt1Ip = new System.Windows.Forms.Label();
            this.pnlInt = new System.Windows.Forms.Panel();
            this.grpBxInterfaces = new System.Windows.Forms.GroupBox();
            this.pnlTeaming = new System.Windows.Forms.Panel();
            this.grpTeaming = new System.Windows.Forms.GroupBox();
            this.pnlTeamingBtn = new System.Windows.Forms.Panel();
            this.btnConfigureRedundancy = new System.Windows.Forms.Button();
            this.pnlTeamingView = new System.Windows.Forms.Panel();
            this.dgvRedendancyView = new System.Windows.Forms.DataGridView();
            this.colBondInterface = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBondIP = new EasyConnect.SupportControls.IPAddressColumn();
            this.colBondSubnet = new EasyConnect.SupportControls.IPAddressColumn();
            this.colBondGateway = new EasyConnect.SupportControls.IPAddressColumn();
            this.colSlaveInterfaces = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpBxInt6 = new System.Windows.Forms.GroupBox();
            this.lblInt6 = new System.Windows.Forms.Label();
            this.ipInt6Gateway = new IPAddressControlLib.IPAddressControl();
            this.ipInt6Subnet = new IPAddressControlLib.IPAddressControl();
            this.ipInt6Ip = new IPAddressControlLib.IPAddressControl();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.grpBxInt5 = new System.Windows.Forms.GroupBox();
            this.lblInt5 = new System.Windows.Forms.Label();
            this.ipInt5Gateway = new IPAddressControlLib.IPAddressControl();
            this.ipInt5Subnet = new IPAddressControlLib.IPAddressControl();
            this.ipInt5Ip = new IPAddressControlLib.IPAddressControl();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.grpBxInt4 = new System.Windows.Forms.GroupBox();
            this.lblInt4 = new System.Windows.Forms.Label();
            this.ipInt4Gateway = new IPAddressControlLib.IPAddressControl();
            this.ipInt4Subnet = new IPAddressControlLib.IPAddressControl();
            this.ipInt4Ip = new IPAddressControlLib.IPAddressControl();
            this.lblInt4Gateway = new System.Windows.Forms.Label();
            this.lblInt4Subnet = new System.Windows.Forms.Label();
            this.lblInt4Ip = new System.Windows.Forms.Label();
            this.grpBxInt2 = new System.Windows.Forms.GroupBox();
            this.lblInt2 = new System.Windows.Forms.Label();
            this.ipInt2Gateway = new IPAddressControlLib.IPAddressControl();
            this.ipInt2Subnet = new IPAddressControlLib.IPAddressControl();
            this.ipInt2Ip = new IPAddressControlLib.IPAddressControl();
            this.lblInt2Gateway = new System.Windows.Forms.Label();
            this.lblInt2Subnet = new System.Windows.Forms.Label();
            this.lblInt2Ip = new System.Windows.Forms.Label();
            this.grpBxInt3 = new System.Windows.Forms.GroupBox();
            this.lblInt3 = new System.Windows.Forms.Label();
            this.ipInt3Gateway = new IPAddressControlLib.IPAddressControl();
            this.ipInt3Subnet = new IPAddressControlLib.IPAddressControl();
            this.ipInt3Ip = new IPAddressControlLib.IPAddressControl();
            this.lblInt3Gateway = new System.Windows.Forms.Label();
            this.lblInt3Subnet = new System.Windows.Forms.Label();
            this.lblInt3Ip = new System.Windows.Forms.Label();
            this.cmbBxPrimary = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpBxPortRedendancy = new System.Windows.Forms.GroupBox();
            this.chkBxPortRedundancy = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbBxSecondary = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlPortRedundancy = new System.Windows.Forms.Panel();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipAddressColumn1 = new EasyConnect.SupportControls.IPAddressColumn();
            this.ipAddressColumn2 = new EasyConnect.SupportControls.IPAddressColumn();
            this.ipAddressColumn3 = new EasyConnect.SupportControls.IPAddressColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBtns.SuspendLayout();
            this.grpBxBtns.SuspendLayout();
            this.pnlDeviceDetails.SuspendLayout();
            this.gpBxDev.SuspendLayout();
            this.pnlCmnIntDet.SuspendLayout();
            this.grpBxCmnInt.SuspendLayout();
            this.grpBxInt1.SuspendLayout();
            this.pnlInt.SuspendLayout();
            this.grpBxInterfaces.SuspendLayout();
            this.pnlTeaming.SuspendLayout();
            this.grpTeaming.SuspendLayout();
            this.pnlTeamingBtn.SuspendLayout();
            this.pnlTeamingView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRedendancyView)).BeginInit();
            this.grpBxInt6.SuspendLayout();
            this.grpBxInt5.SuspendLayout();
            this.grpBxInt4.SuspendLayout();
            this.grpBxInt2.SuspendLayout();
            this.grpBxInt3.SuspendLayout();
            this.grpBxPortRedendancy.SuspendLayout();
            this.pnlPortRedundancy.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBtns
            // 
            resources.ApplyResources(this.pnlBtns, "pnlBtns");
            this.pnlBtns.Controls.Add(this.grpBxBtns);
            this.pnlBtns.Name = "pnlBtns";
            // 
            // grpBxBtns
            // 
            resources.ApplyResources(this.grpBxBtns, "grpBxBtns");
            this.grpBxBtns.Controls.Add(this.btnSave);
            this.grpBxBtns.Controls.Add(this.btnClose);
            this.grpBxBtns.Name = "grpBxBtns";
            this.grpBxBtns.TabStop = false;
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // panBtm
            // 
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.Name = "panBtm";
            // 
            // panRight
            // 
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panLeft
            // 
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.Name = "panLeft";
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // lblInt1
            // 
            resources.ApplyResources(this.lblInt1, "lblInt1");
            this.lblInt1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblInt1.Name = "lblInt1";
            // 
            // pnlDeviceDetails
            // 
            resources.ApplyResources(this.pnlDeviceDetails, "pnlDeviceDetails");
            this.pnlDeviceDetails.Controls.Add(this.gpBxDev);
            this.pnlDeviceDetails.Name = "pnlDeviceDetails";
            // 
            // gpBxDev
            // 
            resources.ApplyResources(this.gpBxDev, "gpBxDev");
            this.gpBxDev.Controls.Add(this.ipConnect);
            this.gpBxDev.Controls.Add(this.cmbBxIp);
            this.gpBxDev.Controls.Add(this.lblIpAddress);
            this.gpBxDev.Controls.Add(this.cmbBxDevModels);
            this.gpBxDev.Controls.Add(this.lblDevice);
            this.gpBxDev.Controls.Add(this.cmbBxDevices);
            this.gpBxDev.Name = "gpBxDev";
            this.gpBxDev.TabStop = false;
            // 
            // ipConnect
            // 
            resources.ApplyResources(this.ipConnect, "ipConnect");
            this.ipConnect.AutoHeight = true;
            this.ipConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipConnect.MinimumSize = new System.Drawing.Size(87, 20);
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
            // lblIpAddress
            // 
            resources.ApplyResources(this.lblIpAddress, "lblIpAddress");
            this.lblIpAddress.Name = "lblIpAddress";
            // 
            // cmbBxDevModels
            // 
            resources.ApplyResources(this.cmbBxDevModels, "cmbBxDevModels");
            this.cmbBxDevModels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevModels.FormattingEnabled = true;
            this.cmbBxDevModels.Name = "cmbBxDevModels";
            this.cmbBxDevModels.SelectedIndexChanged += new System.EventHandler(this.cmbBxDevModels_SelectedIndexChanged);
            // 
            // lblDevice
            // 
            resources.ApplyResources(this.lblDevice, "lblDevice");
            this.lblDevice.Name = "lblDevice";
            // 
            // cmbBxDevices
            // 
            resources.ApplyResources(this.cmbBxDevices, "cmbBxDevices");
            this.cmbBxDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDevices.FormattingEnabled = true;
            this.cmbBxDevices.Name = "cmbBxDevices";
            this.cmbBxDevices.SelectedIndexChanged += new System.EventHandler(this.cmbBxDevices_SelectedIndexChanged);
            // 
            // pnlCmnIntDet
            // 
            resources.ApplyResources(this.pnlCmnIntDet, "pnlCmnIntDet");
            this.pnlCmnIntDet.Controls.Add(this.grpBxCmnInt);
            this.pnlCmnIntDet.Name = "pnlCmnIntDet";
            // 
            // grpBxCmnInt
            // 
            resources.ApplyResources(this.grpBxCmnInt, "grpBxCmnInt");
            this.grpBxCmnInt.Controls.Add(this.lblDefInt);
            this.grpBxCmnInt.Controls.Add(this.cmbBxDefInt);
            this.grpBxCmnInt.Name = "grpBxCmnInt";
            this.grpBxCmnInt.TabStop = false;
            // 
            // lblDefInt
            // 
            resources.ApplyResources(this.lblDefInt, "lblDefInt");
            this.lblDefInt.Name = "lblDefInt";
            // 
            // cmbBxDefInt
            // 
            resources.ApplyResources(this.cmbBxDefInt, "cmbBxDefInt");
            this.cmbBxDefInt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxDefInt.FormattingEnabled = true;
            this.cmbBxDefInt.Name = "cmbBxDefInt";
            // 
            // grpBxInt1
            // 
            resources.ApplyResources(this.grpBxInt1, "grpBxInt1");
            this.grpBxInt1.Controls.Add(this.lblInt1);
            this.grpBxInt1.Controls.Add(this.ipInt1Gateway);
            this.grpBxInt1.Controls.Add(this.ipInt1Subnet);
            this.grpBxInt1.Controls.Add(this.ipInt1Ip);
            this.grpBxInt1.Controls.Add(this.lblInt1Gateway);
            this.grpBxInt1.Controls.Add(this.lblInt1Subnet);
            this.grpBxInt1.Controls.Add(this.lblInt1Ip);
            this.grpBxInt1.Name = "grpBxInt1";
            this.grpBxInt1.TabStop = false;
            // 
            // ipInt1Gateway
            // 
            resources.ApplyResources(this.ipInt1Gateway, "ipInt1Gateway");
            this.ipInt1Gateway.AutoHeight = true;
            this.ipInt1Gateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt1Gateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt1Gateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt1Gateway.Name = "ipInt1Gateway";
            this.ipInt1Gateway.ReadOnly = false;
            // 
            // ipInt1Subnet
            // 
            resources.ApplyResources(this.ipInt1Subnet, "ipInt1Subnet");
            this.ipInt1Subnet.AutoHeight = true;
            this.ipInt1Subnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt1Subnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt1Subnet.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt1Subnet.Name = "ipInt1Subnet";
            this.ipInt1Subnet.ReadOnly = false;
            // 
            // ipInt1Ip
            // 
            resources.ApplyResources(this.ipInt1Ip, "ipInt1Ip");
            this.ipInt1Ip.AutoHeight = true;
            this.ipInt1Ip.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt1Ip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt1Ip.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt1Ip.Name = "ipInt1Ip";
            this.ipInt1Ip.ReadOnly = false;
            this.ipInt1Ip.Leave += new System.EventHandler(this.ipInt1Ip_Leave);
            // 
            // lblInt1Gateway
            // 
            resources.ApplyResources(this.lblInt1Gateway, "lblInt1Gateway");
            this.lblInt1Gateway.Name = "lblInt1Gateway";
            // 
            // lblInt1Subnet
            // 
            resources.ApplyResources(this.lblInt1Subnet, "lblInt1Subnet");
            this.lblInt1Subnet.Name = "lblInt1Subnet";
            // 
            // lblInt1Ip
            // 
            resources.ApplyResources(this.lblInt1Ip, "lblInt1Ip");
            this.lblInt1Ip.Name = "lblInt1Ip";
            // 
            // pnlInt
            // 
            resources.ApplyResources(this.pnlInt, "pnlInt");
            this.pnlInt.Controls.Add(this.grpBxInterfaces);
            this.pnlInt.Name = "pnlInt";
            // 
            // grpBxInterfaces
            // 
            resources.ApplyResources(this.grpBxInterfaces, "grpBxInterfaces");
            this.grpBxInterfaces.Controls.Add(this.pnlTeaming);
            this.grpBxInterfaces.Controls.Add(this.grpBxInt6);
            this.grpBxInterfaces.Controls.Add(this.grpBxInt5);
            this.grpBxInterfaces.Controls.Add(this.grpBxInt4);
            this.grpBxInterfaces.Controls.Add(this.grpBxInt2);
            this.grpBxInterfaces.Controls.Add(this.grpBxInt3);
            this.grpBxInterfaces.Controls.Add(this.grpBxInt1);
            this.grpBxInterfaces.Name = "grpBxInterfaces";
            this.grpBxInterfaces.TabStop = false;
            // 
            // pnlTeaming
            // 
            resources.ApplyResources(this.pnlTeaming, "pnlTeaming");
            this.pnlTeaming.Controls.Add(this.grpTeaming);
            this.pnlTeaming.Name = "pnlTeaming";
            // 
            // grpTeaming
            // 
            resources.ApplyResources(this.grpTeaming, "grpTeaming");
            this.grpTeaming.Controls.Add(this.pnlTeamingBtn);
            this.grpTeaming.Controls.Add(this.pnlTeamingView);
            this.grpTeaming.Name = "grpTeaming";
            this.grpTeaming.TabStop = false;
            // 
            // pnlTeamingBtn
            // 
            resources.ApplyResources(this.pnlTeamingBtn, "pnlTeamingBtn");
            this.pnlTeamingBtn.Controls.Add(this.btnConfigureRedundancy);
            this.pnlTeamingBtn.Name = "pnlTeamingBtn";
            // 
            // btnConfigureRedundancy
            // 
            resources.ApplyResources(this.btnConfigureRedundancy, "btnConfigureRedundancy");
            this.btnConfigureRedundancy.Name = "btnConfigureRedundancy";
            this.btnConfigureRedundancy.UseVisualStyleBackColor = true;
            this.btnConfigureRedundancy.Click += new System.EventHandler(this.btnConfigureTeaming_Click);
            // 
            // pnlTeamingView
            // 
            resources.ApplyResources(this.pnlTeamingView, "pnlTeamingView");
            this.pnlTeamingView.Controls.Add(this.dgvRedendancyView);
            this.pnlTeamingView.Name = "pnlTeamingView";
            // 
            // dgvRedendancyView
            // 
            this.dgvRedendancyView.AllowUserToAddRows = false;
            this.dgvRedendancyView.AllowUserToDeleteRows = false;
            this.dgvRedendancyView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvRedendancyView, "dgvRedendancyView");
            this.dgvRedendancyView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRedendancyView.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRedendancyView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRedendancyView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRedendancyView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBondInterface,
            this.colBondIP,
            this.colBondSubnet,
            this.colBondGateway,
            this.colSlaveInterfaces});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRedendancyView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRedendancyView.EnableHeadersVisualStyles = false;
            this.dgvRedendancyView.Name = "dgvRedendancyView";
            this.dgvRedendancyView.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRedendancyView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRedendancyView.RowHeadersVisible = false;
            this.dgvRedendancyView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // colBondInterface
            // 
            resources.ApplyResources(this.colBondInterface, "colBondInterface");
            this.colBondInterface.Name = "colBondInterface";
            this.colBondInterface.ReadOnly = true;
            this.colBondInterface.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBondInterface.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colBondIP
            // 
            resources.ApplyResources(this.colBondIP, "colBondIP");
            this.colBondIP.Name = "colBondIP";
            this.colBondIP.ReadOnly = true;
            this.colBondIP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBondIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBondSubnet
            // 
            resources.ApplyResources(this.colBondSubnet, "colBondSubnet");
            this.colBondSubnet.Name = "colBondSubnet";
            this.colBondSubnet.ReadOnly = true;
            this.colBondSubnet.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBondSubnet.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBondGateway
            // 
            resources.ApplyResources(this.colBondGateway, "colBondGateway");
            this.colBondGateway.Name = "colBondGateway";
            this.colBondGateway.ReadOnly = true;
            this.colBondGateway.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBondGateway.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colSlaveInterfaces
            // 
            resources.ApplyResources(this.colSlaveInterfaces, "colSlaveInterfaces");
            this.colSlaveInterfaces.Name = "colSlaveInterfaces";
            this.colSlaveInterfaces.ReadOnly = true;
            this.colSlaveInterfaces.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // grpBxInt6
            // 
            resources.ApplyResources(this.grpBxInt6, "grpBxInt6");
            this.grpBxInt6.Controls.Add(this.lblInt6);
            this.grpBxInt6.Controls.Add(this.ipInt6Gateway);
            this.grpBxInt6.Controls.Add(this.ipInt6Subnet);
            this.grpBxInt6.Controls.Add(this.ipInt6Ip);
            this.grpBxInt6.Controls.Add(this.label9);
            this.grpBxInt6.Controls.Add(this.label10);
            this.grpBxInt6.Controls.Add(this.label11);
            this.grpBxInt6.Name = "grpBxInt6";
            this.grpBxInt6.TabStop = false;
            // 
            // lblInt6
            // 
            resources.ApplyResources(this.lblInt6, "lblInt6");
            this.lblInt6.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblInt6.Name = "lblInt6";
            // 
            // ipInt6Gateway
            // 
            resources.ApplyResources(this.ipInt6Gateway, "ipInt6Gateway");
            this.ipInt6Gateway.AutoHeight = true;
            this.ipInt6Gateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt6Gateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt6Gateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt6Gateway.Name = "ipInt6Gateway";
            this.ipInt6Gateway.ReadOnly = false;
            // 
            // ipInt6Subnet
            // 
            resources.ApplyResources(this.ipInt6Subnet, "ipInt6Subnet");
            this.ipInt6Subnet.AutoHeight = true;
            this.ipInt6Subnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt6Subnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt6Subnet.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt6Subnet.Name = "ipInt6Subnet";
            this.ipInt6Subnet.ReadOnly = false;
            // 
            // ipInt6Ip
            // 
            resources.ApplyResources(this.ipInt6Ip, "ipInt6Ip");
            this.ipInt6Ip.AutoHeight = true;
            this.ipInt6Ip.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt6Ip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt6Ip.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt6Ip.Name = "ipInt6Ip";
            this.ipInt6Ip.ReadOnly = false;
            this.ipInt6Ip.Leave += new System.EventHandler(this.ipInt6Ip_Leave);
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // grpBxInt5
            // 
            resources.ApplyResources(this.grpBxInt5, "grpBxInt5");
            this.grpBxInt5.Controls.Add(this.lblInt5);
            this.grpBxInt5.Controls.Add(this.ipInt5Gateway);
            this.grpBxInt5.Controls.Add(this.ipInt5Subnet);
            this.grpBxInt5.Controls.Add(this.ipInt5Ip);
            this.grpBxInt5.Controls.Add(this.label5);
            this.grpBxInt5.Controls.Add(this.label6);
            this.grpBxInt5.Controls.Add(this.label7);
            this.grpBxInt5.Name = "grpBxInt5";
            this.grpBxInt5.TabStop = false;
            // 
            // lblInt5
            // 
            resources.ApplyResources(this.lblInt5, "lblInt5");
            this.lblInt5.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblInt5.Name = "lblInt5";
            // 
            // ipInt5Gateway
            // 
            resources.ApplyResources(this.ipInt5Gateway, "ipInt5Gateway");
            this.ipInt5Gateway.AutoHeight = true;
            this.ipInt5Gateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt5Gateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt5Gateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt5Gateway.Name = "ipInt5Gateway";
            this.ipInt5Gateway.ReadOnly = false;
            // 
            // ipInt5Subnet
            // 
            resources.ApplyResources(this.ipInt5Subnet, "ipInt5Subnet");
            this.ipInt5Subnet.AutoHeight = true;
            this.ipInt5Subnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt5Subnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt5Subnet.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt5Subnet.Name = "ipInt5Subnet";
            this.ipInt5Subnet.ReadOnly = false;
            // 
            // ipInt5Ip
            // 
            resources.ApplyResources(this.ipInt5Ip, "ipInt5Ip");
            this.ipInt5Ip.AutoHeight = true;
            this.ipInt5Ip.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt5Ip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt5Ip.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt5Ip.Name = "ipInt5Ip";
            this.ipInt5Ip.ReadOnly = false;
            this.ipInt5Ip.Leave += new System.EventHandler(this.ipInt5Ip_Leave);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // grpBxInt4
            // 
            resources.ApplyResources(this.grpBxInt4, "grpBxInt4");
            this.grpBxInt4.Controls.Add(this.lblInt4);
            this.grpBxInt4.Controls.Add(this.ipInt4Gateway);
            this.grpBxInt4.Controls.Add(this.ipInt4Subnet);
            this.grpBxInt4.Controls.Add(this.ipInt4Ip);
            this.grpBxInt4.Controls.Add(this.lblInt4Gateway);
            this.grpBxInt4.Controls.Add(this.lblInt4Subnet);
            this.grpBxInt4.Controls.Add(this.lblInt4Ip);
            this.grpBxInt4.Name = "grpBxInt4";
            this.grpBxInt4.TabStop = false;
            // 
            // lblInt4
            // 
            resources.ApplyResources(this.lblInt4, "lblInt4");
            this.lblInt4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblInt4.Name = "lblInt4";
            // 
            // ipInt4Gateway
            // 
            resources.ApplyResources(this.ipInt4Gateway, "ipInt4Gateway");
            this.ipInt4Gateway.AutoHeight = true;
            this.ipInt4Gateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt4Gateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt4Gateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt4Gateway.Name = "ipInt4Gateway";
            this.ipInt4Gateway.ReadOnly = false;
            // 
            // ipInt4Subnet
            // 
            resources.ApplyResources(this.ipInt4Subnet, "ipInt4Subnet");
            this.ipInt4Subnet.AutoHeight = true;
            this.ipInt4Subnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt4Subnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt4Subnet.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt4Subnet.Name = "ipInt4Subnet";
            this.ipInt4Subnet.ReadOnly = false;
            // 
            // ipInt4Ip
            // 
            resources.ApplyResources(this.ipInt4Ip, "ipInt4Ip");
            this.ipInt4Ip.AutoHeight = true;
            this.ipInt4Ip.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt4Ip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt4Ip.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt4Ip.Name = "ipInt4Ip";
            this.ipInt4Ip.ReadOnly = false;
            this.ipInt4Ip.Leave += new System.EventHandler(this.ipInt4Ip_Leave);
            // 
            // lblInt4Gateway
            // 
            resources.ApplyResources(this.lblInt4Gateway, "lblInt4Gateway");
            this.lblInt4Gateway.Name = "lblInt4Gateway";
            // 
            // lblInt4Subnet
            // 
            resources.ApplyResources(this.lblInt4Subnet, "lblInt4Subnet");
            this.lblInt4Subnet.Name = "lblInt4Subnet";
            // 
            // lblInt4Ip
            // 
            resources.ApplyResources(this.lblInt4Ip, "lblInt4Ip");
            this.lblInt4Ip.Name = "lblInt4Ip";
            // 
            // grpBxInt2
            // 
            resources.ApplyResources(this.grpBxInt2, "grpBxInt2");
            this.grpBxInt2.Controls.Add(this.lblInt2);
            this.grpBxInt2.Controls.Add(this.ipInt2Gateway);
            this.grpBxInt2.Controls.Add(this.ipInt2Subnet);
            this.grpBxInt2.Controls.Add(this.ipInt2Ip);
            this.grpBxInt2.Controls.Add(this.lblInt2Gateway);
            this.grpBxInt2.Controls.Add(this.lblInt2Subnet);
            this.grpBxInt2.Controls.Add(this.lblInt2Ip);
            this.grpBxInt2.Name = "grpBxInt2";
            this.grpBxInt2.TabStop = false;
            // 
            // lblInt2
            // 
            resources.ApplyResources(this.lblInt2, "lblInt2");
            this.lblInt2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblInt2.Name = "lblInt2";
            // 
            // ipInt2Gateway
            // 
            resources.ApplyResources(this.ipInt2Gateway, "ipInt2Gateway");
            this.ipInt2Gateway.AutoHeight = true;
            this.ipInt2Gateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt2Gateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt2Gateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt2Gateway.Name = "ipInt2Gateway";
            this.ipInt2Gateway.ReadOnly = false;
            // 
            // ipInt2Subnet
            // 
            resources.ApplyResources(this.ipInt2Subnet, "ipInt2Subnet");
            this.ipInt2Subnet.AutoHeight = true;
            this.ipInt2Subnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt2Subnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt2Subnet.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt2Subnet.Name = "ipInt2Subnet";
            this.ipInt2Subnet.ReadOnly = false;
            // 
            // ipInt2Ip
            // 
            resources.ApplyResources(this.ipInt2Ip, "ipInt2Ip");
            this.ipInt2Ip.AutoHeight = true;
            this.ipInt2Ip.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt2Ip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt2Ip.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt2Ip.Name = "ipInt2Ip";
            this.ipInt2Ip.ReadOnly = false;
            this.ipInt2Ip.Leave += new System.EventHandler(this.ipInt2Ip_Leave);
            // 
            // lblInt2Gateway
            // 
            resources.ApplyResources(this.lblInt2Gateway, "lblInt2Gateway");
            this.lblInt2Gateway.Name = "lblInt2Gateway";
            // 
            // lblInt2Subnet
            // 
            resources.ApplyResources(this.lblInt2Subnet, "lblInt2Subnet");
            this.lblInt2Subnet.Name = "lblInt2Subnet";
            // 
            // lblInt2Ip
            // 
            resources.ApplyResources(this.lblInt2Ip, "lblInt2Ip");
            this.lblInt2Ip.Name = "lblInt2Ip";
            // 
            // grpBxInt3
            // 
            resources.ApplyResources(this.grpBxInt3, "grpBxInt3");
            this.grpBxInt3.Controls.Add(this.lblInt3);
            this.grpBxInt3.Controls.Add(this.ipInt3Gateway);
            this.grpBxInt3.Controls.Add(this.ipInt3Subnet);
            this.grpBxInt3.Controls.Add(this.ipInt3Ip);
            this.grpBxInt3.Controls.Add(this.lblInt3Gateway);
            this.grpBxInt3.Controls.Add(this.lblInt3Subnet);
            this.grpBxInt3.Controls.Add(this.lblInt3Ip);
            this.grpBxInt3.Name = "grpBxInt3";
            this.grpBxInt3.TabStop = false;
            // 
            // lblInt3
            // 
            resources.ApplyResources(this.lblInt3, "lblInt3");
            this.lblInt3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.lblInt3.Name = "lblInt3";
            // 
            // ipInt3Gateway
            // 
            resources.ApplyResources(this.ipInt3Gateway, "ipInt3Gateway");
            this.ipInt3Gateway.AutoHeight = true;
            this.ipInt3Gateway.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt3Gateway.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt3Gateway.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt3Gateway.Name = "ipInt3Gateway";
            this.ipInt3Gateway.ReadOnly = false;
            // 
            // ipInt3Subnet
            // 
            resources.ApplyResources(this.ipInt3Subnet, "ipInt3Subnet");
            this.ipInt3Subnet.AutoHeight = true;
            this.ipInt3Subnet.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt3Subnet.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt3Subnet.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt3Subnet.Name = "ipInt3Subnet";
            this.ipInt3Subnet.ReadOnly = false;
            // 
            // ipInt3Ip
            // 
            resources.ApplyResources(this.ipInt3Ip, "ipInt3Ip");
            this.ipInt3Ip.AutoHeight = true;
            this.ipInt3Ip.BackColor = System.Drawing.SystemColors.Window;
            this.ipInt3Ip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipInt3Ip.MinimumSize = new System.Drawing.Size(87, 20);
            this.ipInt3Ip.Name = "ipInt3Ip";
            this.ipInt3Ip.ReadOnly = false;
            this.ipInt3Ip.Leave += new System.EventHandler(this.ipInt3Ip_Leave);
            // 
            // lblInt3Gateway
            // 
            resources.ApplyResources(this.lblInt3Gateway, "lblInt3Gateway");
            this.lblInt3Gateway.Name = "lblInt3Gateway";
            // 
            // lblInt3Subnet
            // 
            resources.ApplyResources(this.lblInt3Subnet, "lblInt3Subnet");
            this.lblInt3Subnet.Name = "lblInt3Subnet";
            // 
            // lblInt3Ip
            // 
            resources.ApplyResources(this.lblInt3Ip, "lblInt3Ip");
            this.lblInt3Ip.Name = "lblInt3Ip";
            // 
            // cmbBxPrimary
            // 
            resources.ApplyResources(this.cmbBxPrimary, "cmbBxPrimary");
            this.cmbBxPrimary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxPrimary.FormattingEnabled = true;
            this.cmbBxPrimary.Name = "cmbBxPrimary";
            this.cmbBxPrimary.SelectedIndexChanged += new System.EventHandler(this.cmbBxPrimary_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // grpBxPortRedendancy
            // 
            resources.ApplyResources(this.grpBxPortRedendancy, "grpBxPortRedendancy");
            this.grpBxPortRedendancy.Controls.Add(this.chkBxPortRedundancy);
            this.grpBxPortRedendancy.Controls.Add(this.label3);
            this.grpBxPortRedendancy.Controls.Add(this.cmbBxSecondary);
            this.grpBxPortRedendancy.Controls.Add(this.label2);
            this.grpBxPortRedendancy.Controls.Add(this.label1);
            this.grpBxPortRedendancy.Controls.Add(this.cmbBxPrimary);
            this.grpBxPortRedendancy.Name = "grpBxPortRedendancy";
            this.grpBxPortRedendancy.TabStop = false;
            // 
            // chkBxPortRedundancy
            // 
            resources.ApplyResources(this.chkBxPortRedundancy, "chkBxPortRedundancy");
            this.chkBxPortRedundancy.Name = "chkBxPortRedundancy";
            this.chkBxPortRedundancy.UseVisualStyleBackColor = true;
            this.chkBxPortRedundancy.CheckedChanged += new System.EventHandler(this.chkBxPortRedundancy_CheckedChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmbBxSecondary
            // 
            resources.ApplyResources(this.cmbBxSecondary, "cmbBxSecondary");
            this.cmbBxSecondary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxSecondary.FormattingEnabled = true;
            this.cmbBxSecondary.Name = "cmbBxSecondary";
            this.cmbBxSecondary.SelectedIndexChanged += new System.EventHandler(this.cmbBxSecondary_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pnlPortRedundancy
            // 
            resources.ApplyResources(this.pnlPortRedundancy, "pnlPortRedundancy");
            this.pnlPortRedundancy.Controls.Add(this.grpBxPortRedendancy);
            this.pnlPortRedundancy.Name = "pnlPortRedundancy";
            // 
            // dataGridViewTextBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ipAddressColumn1
            // 
            resources.ApplyResources(this.ipAddressColumn1, "ipAddressColumn1");
            this.ipAddressColumn1.Name = "ipAddressColumn1";
            this.ipAddressColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn2
            // 
            resources.ApplyResources(this.ipAddressColumn2, "ipAddressColumn2");
            this.ipAddressColumn2.Name = "ipAddressColumn2";
            this.ipAddressColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn3
            // 
            resources.ApplyResources(this.ipAddressColumn3, "ipAddressColumn3");
            this.ipAddressColumn3.Name = "ipAddressColumn3";
            this.ipAddressColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn2
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // fclsLanSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlInt);
            this.Controls.Add(this.pnlCmnIntDet);
            this.Controls.Add(this.pnlPortRedundancy);
            this.Controls.Add(this.pnlDeviceDetails);
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "fclsLanSettings";
            this.Load += new System.EventHandler(this.fclsLanSettings_Load);
            this.pnlBtns.ResumeLayout(false);
            this.grpBxBtns.ResumeLayout(false);
            this.pnlDeviceDetails.ResumeLayout(false);
            this.gpBxDev.ResumeLayout(false);
            this.gpBxDev.PerformLayout();
            this.pnlCmnIntDet.ResumeLayout(false);
            this.grpBxCmnInt.ResumeLayout(false);
            this.grpBxCmnInt.PerformLayout();
            this.grpBxInt1.ResumeLayout(false);
            this.grpBxInt1.PerformLayout();
            this.pnlInt.ResumeLayout(false);
            this.grpBxInterfaces.ResumeLayout(false);
            this.pnlTeaming.ResumeLayout(false);
            this.grpTeaming.ResumeLayout(false);
            this.pnlTeamingBtn.ResumeLayout(false);
            this.pnlTeamingView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvRedendancyView)).EndInit();
            this.grpBxInt6.ResumeLayout(false);
            this.grpBxInt6.PerformLayout();
            this.grpBxInt5.ResumeLayout(false);
            this.grpBxInt5.PerformLayout();
            this.grpBxInt4.ResumeLayout(false);
            this.grpBxInt4.PerformLayout();
            this.grpBxInt2.ResumeLayout(false);
            this.grpBxInt2.PerformLayout();
            this.grpBxInt3.ResumeLayout(false);
            this.grpBxInt3.PerformLayout();
            this.grpBxPortRedendancy.ResumeLayout(false);
            this.grpBxPortRedendancy.PerformLayout();
            this.pnlPortRedundancy.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlBtns;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblInt1;
        private System.Windows.Forms.Panel pnlDeviceDetails;
        private System.Windows.Forms.ComboBox cmbBxDevices;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Panel pnlCmnIntDet;
        private System.Windows.Forms.ComboBox cmbBxDefInt;
        private System.Windows.Forms.Label lblDefInt;
        private System.Windows.Forms.GroupBox grpBxInt1;
        private IPAddressControlLib.IPAddressControl ipInt1Gateway;
        private IPAddressControlLib.IPAddressControl ipInt1Subnet;
        private IPAddressControlLib.IPAddressControl ipInt1Ip;
        private System.Windows.Forms.Label lblInt1Gateway;
        private System.Windows.Forms.Label lblInt1Subnet;
        private System.Windows.Forms.Label lblInt1Ip;
        private System.Windows.Forms.Panel pnlInt;
        private System.Windows.Forms.GroupBox grpBxBtns;
        private System.Windows.Forms.GroupBox gpBxDev;
        private System.Windows.Forms.GroupBox grpBxCmnInt;
        private System.Windows.Forms.GroupBox grpBxInterfaces;
        private System.Windows.Forms.GroupBox grpBxInt4;
        private System.Windows.Forms.Label lblInt4;
        private IPAddressControlLib.IPAddressControl ipInt4Gateway;
        private IPAddressControlLib.IPAddressControl ipInt4Subnet;
        private IPAddressControlLib.IPAddressControl ipInt4Ip;
        private System.Windows.Forms.Label lblInt4Gateway;
        private System.Windows.Forms.Label lblInt4Subnet;
        private System.Windows.Forms.Label lblInt4Ip;
        private System.Windows.Forms.GroupBox grpBxInt2;
        private System.Windows.Forms.Label lblInt2;
        private IPAddressControlLib.IPAddressControl ipInt2Gateway;
        private IPAddressControlLib.IPAddressControl ipInt2Subnet;
        private IPAddressControlLib.IPAddressControl ipInt2Ip;
        private System.Windows.Forms.Label lblInt2Gateway;
        private System.Windows.Forms.Label lblInt2Subnet;
        private System.Windows.Forms.Label lblInt2Ip;
        private System.Windows.Forms.GroupBox grpBxInt3;
        private System.Windows.Forms.Label lblInt3;
        private IPAddressControlLib.IPAddressControl ipInt3Gateway;
        private IPAddressControlLib.IPAddressControl ipInt3Subnet;
        private IPAddressControlLib.IPAddressControl ipInt3Ip;
        private System.Windows.Forms.Label lblInt3Gateway;
        private System.Windows.Forms.Label lblInt3Subnet;
        private System.Windows.Forms.Label lblInt3Ip;
        private System.Windows.Forms.ComboBox cmbBxDevModels;
        private IPAddressControlLib.IPAddressControl ipConnect;
        private System.Windows.Forms.ComboBox cmbBxIp;
        private System.Windows.Forms.Label lblIpAddress;
        private System.Windows.Forms.GroupBox grpBxPortRedendancy;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbBxPrimary;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel pnlPortRedundancy;
        private System.Windows.Forms.CheckBox chkBxPortRedundancy;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cmbBxSecondary;
        private System.Windows.Forms.GroupBox grpBxInt6;
        private System.Windows.Forms.Label lblInt6;
        private IPAddressControlLib.IPAddressControl ipInt6Gateway;
        private IPAddressControlLib.IPAddressControl ipInt6Subnet;
        private IPAddressControlLib.IPAddressControl ipInt6Ip;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox grpBxInt5;
        private System.Windows.Forms.Label lblInt5;
        private IPAddressControlLib.IPAddressControl ipInt5Gateway;
        private IPAddressControlLib.IPAddressControl ipInt5Subnet;
        private IPAddressControlLib.IPAddressControl ipInt5Ip;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox grpTeaming;
        private System.Windows.Forms.Panel pnlTeaming;
        private System.Windows.Forms.Button btnConfigureRedundancy;
        private System.Windows.Forms.Panel pnlTeamingBtn;
        private System.Windows.Forms.Panel pnlTeamingView;
        private System.Windows.Forms.DataGridView dgvRedendancyView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBondInterface;
        private EasyConnect.SupportControls.IPAddressColumn colBondIP;
        private EasyConnect.SupportControls.IPAddressColumn colBondSubnet;
        private EasyConnect.SupportControls.IPAddressColumn colBondGateway;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSlaveInterfaces;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn1;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn2;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
