namespace EasyConnect.UserInterface.APIConfiguration
{
    partial class fclsAPIConfig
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsAPIConfig));
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelbottom = new System.Windows.Forms.Panel();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.dgvSplitCont = new System.Windows.Forms.SplitContainer();
            this.protoSplitCont = new System.Windows.Forms.SplitContainer();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cmbBoxConf = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.lblType = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.lblName = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.cmbProtType = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.txtBoxName = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.tabPages = new System.Windows.Forms.TabControl();
            this.tabGeneric = new System.Windows.Forms.TabPage();
            this.tabMasterNode = new System.Windows.Forms.TabPage();
            this.tabSlaveNode = new System.Windows.Forms.TabPage();
            this.tabRow = new System.Windows.Forms.TabPage();
            this.tabFirmware = new System.Windows.Forms.TabPage();
            this.dgvFirmwareSettings = new ComponentFactory.Krypton.Toolkit.KryptonDataGridView();
            this.colDevices = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colFileLoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBrowse = new System.Windows.Forms.DataGridViewButtonColumn();
            this.panelBtns = new System.Windows.Forms.Panel();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnSave = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnDel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnAdd = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnDown = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnUP = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.dataGridViewImageColumn1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.dataGridViewImageColumn2 = new System.Windows.Forms.DataGridViewImageColumn();
            this.splitCtrls = new System.Windows.Forms.SplitContainer();
            this.splitLeftPanel = new System.Windows.Forms.SplitContainer();
            this.listProtocols = new System.Windows.Forms.ListBox();
            this.btnAddProtocol = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnRemoveSelected = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAPITSMI = new System.Windows.Forms.ToolStripMenuItem();
            this.splitBasePane = new System.Windows.Forms.SplitContainer();
            this.btnSaveList = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.btnCancel = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.panelMain.SuspendLayout();
            this.dgvSplitCont.Panel1.SuspendLayout();
            this.dgvSplitCont.Panel2.SuspendLayout();
            this.dgvSplitCont.SuspendLayout();
            this.protoSplitCont.Panel1.SuspendLayout();
            this.protoSplitCont.Panel2.SuspendLayout();
            this.protoSplitCont.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBoxConf)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProtType)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.tabPages.SuspendLayout();
            this.tabFirmware.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFirmwareSettings)).BeginInit();
            this.panelBtns.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.splitCtrls.Panel1.SuspendLayout();
            this.splitCtrls.Panel2.SuspendLayout();
            this.splitCtrls.SuspendLayout();
            this.splitLeftPanel.Panel1.SuspendLayout();
            this.splitLeftPanel.Panel2.SuspendLayout();
            this.splitLeftPanel.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.splitBasePane.Panel1.SuspendLayout();
            this.splitBasePane.Panel2.SuspendLayout();
            this.splitBasePane.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Location = new System.Drawing.Point(0, 24);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(982, 10);
            this.panelTop.TabIndex = 0;
            // 
            // panelbottom
            // 
            this.panelbottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelbottom.Location = new System.Drawing.Point(0, 428);
            this.panelbottom.Name = "panelbottom";
            this.panelbottom.Size = new System.Drawing.Size(982, 10);
            this.panelbottom.TabIndex = 1;
            // 
            // panelLeft
            // 
            this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeft.Location = new System.Drawing.Point(0, 34);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(10, 394);
            this.panelLeft.TabIndex = 2;
            // 
            // panelRight
            // 
            this.panelRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelRight.Location = new System.Drawing.Point(972, 34);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(10, 394);
            this.panelRight.TabIndex = 3;
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.dgvSplitCont);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(725, 350);
            this.panelMain.TabIndex = 4;
            // 
            // dgvSplitCont
            // 
            this.dgvSplitCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSplitCont.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.dgvSplitCont.Location = new System.Drawing.Point(0, 0);
            this.dgvSplitCont.Name = "dgvSplitCont";
            this.dgvSplitCont.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dgvSplitCont.Panel1.Controls.Add(this.protoSplitCont);
            this.dgvSplitCont.Panel2.Controls.Add(this.panelBtns);
            this.dgvSplitCont.Size = new System.Drawing.Size(725, 350);
            this.dgvSplitCont.SplitterDistance = 296;
            this.dgvSplitCont.TabIndex = 1;
            // 
            // protoSplitCont
            // 
            this.protoSplitCont.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.protoSplitCont.Dock = System.Windows.Forms.DockStyle.Fill;
            this.protoSplitCont.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.protoSplitCont.IsSplitterFixed = true;
            this.protoSplitCont.Location = new System.Drawing.Point(0, 0);
            this.protoSplitCont.Name = "protoSplitCont";
            this.protoSplitCont.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.protoSplitCont.Panel1.Controls.Add(this.groupBox1);
            this.protoSplitCont.Panel2.Controls.Add(this.groupBox2);
            this.protoSplitCont.Size = new System.Drawing.Size(725, 296);
            this.protoSplitCont.SplitterDistance = 57;
            this.protoSplitCont.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.cmbBoxConf);
            this.groupBox1.Controls.Add(this.lblType);
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.cmbProtType);
            this.groupBox1.Controls.Add(this.txtBoxName);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(723, 55);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Protocol";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(420, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(115, 20);
            this.label1.TabIndex = 5;
            this.label1.Values.Text = "Configuration Type";
            this.label1.Visible = false;
            // 
            // cmbBoxConf
            // 
            this.cmbBoxConf.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxConf.DropDownWidth = 165;
            this.cmbBoxConf.FormattingEnabled = true;
            this.cmbBoxConf.Items.AddRange(new object[] {
            "API Configuration",
            "Generic Protocol Addition"});
            this.cmbBoxConf.Location = new System.Drawing.Point(540, 22);
            this.cmbBoxConf.Name = "cmbBoxConf";
            this.cmbBoxConf.Size = new System.Drawing.Size(165, 21);
            this.cmbBoxConf.TabIndex = 4;
            this.cmbBoxConf.Visible = false;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(254, 23);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(37, 20);
            this.lblType.TabIndex = 3;
            this.lblType.Values.Text = "Type";
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(4, 23);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(43, 20);
            this.lblName.TabIndex = 2;
            this.lblName.Values.Text = "Name";
            // 
            // cmbProtType
            // 
            this.cmbProtType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProtType.DropDownWidth = 107;
            this.cmbProtType.FormattingEnabled = true;
            this.cmbProtType.Items.AddRange(new object[] {
            "Master",
            "Slave"});
            this.cmbProtType.Location = new System.Drawing.Point(300, 22);
            this.cmbProtType.Name = "cmbProtType";
            this.cmbProtType.Size = new System.Drawing.Size(107, 21);
            this.cmbProtType.TabIndex = 1;
            this.cmbProtType.SelectedIndexChanged += new System.EventHandler(this.cmbProtoclType_SelectedIndexChanged);
            // 
            // txtBoxName
            // 
            this.txtBoxName.Location = new System.Drawing.Point(50, 22);
            this.txtBoxName.Name = "txtBoxName";
            this.txtBoxName.Size = new System.Drawing.Size(201, 20);
            this.txtBoxName.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tabPages);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(723, 233);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Meta-Properties";
            // 
            // tabPages
            // 
            this.tabPages.Controls.Add(this.tabGeneric);
            this.tabPages.Controls.Add(this.tabMasterNode);
            this.tabPages.Controls.Add(this.tabSlaveNode);
            this.tabPages.Controls.Add(this.tabRow);
            this.tabPages.Controls.Add(this.tabFirmware);
            this.tabPages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPages.Location = new System.Drawing.Point(3, 16);
            this.tabPages.Name = "tabPages";
            this.tabPages.SelectedIndex = 0;
            this.tabPages.Size = new System.Drawing.Size(717, 214);
            this.tabPages.TabIndex = 0;
            this.tabPages.SelectedIndexChanged += new System.EventHandler(this.tabPages_SelectedIndexChanged);
            // 
            // tabGeneric
            // 
            this.tabGeneric.BackColor = System.Drawing.SystemColors.Control;
            this.tabGeneric.Location = new System.Drawing.Point(4, 22);
            this.tabGeneric.Name = "tabGeneric";
            this.tabGeneric.Padding = new System.Windows.Forms.Padding(3);
            this.tabGeneric.Size = new System.Drawing.Size(709, 188);
            this.tabGeneric.TabIndex = 0;
            this.tabGeneric.Text = "Generic";
            // 
            // tabMasterNode
            // 
            this.tabMasterNode.BackColor = System.Drawing.SystemColors.Control;
            this.tabMasterNode.Location = new System.Drawing.Point(4, 22);
            this.tabMasterNode.Name = "tabMasterNode";
            this.tabMasterNode.Size = new System.Drawing.Size(709, 188);
            this.tabMasterNode.TabIndex = 2;
            this.tabMasterNode.Text = "Master Node";
            // 
            // tabSlaveNode
            // 
            this.tabSlaveNode.BackColor = System.Drawing.SystemColors.Control;
            this.tabSlaveNode.Location = new System.Drawing.Point(4, 22);
            this.tabSlaveNode.Name = "tabSlaveNode";
            this.tabSlaveNode.Size = new System.Drawing.Size(709, 188);
            this.tabSlaveNode.TabIndex = 3;
            this.tabSlaveNode.Text = "Slave Node";
            // 
            // tabRow
            // 
            this.tabRow.BackColor = System.Drawing.SystemColors.Control;
            this.tabRow.Location = new System.Drawing.Point(4, 22);
            this.tabRow.Name = "tabRow";
            this.tabRow.Padding = new System.Windows.Forms.Padding(3);
            this.tabRow.Size = new System.Drawing.Size(709, 188);
            this.tabRow.TabIndex = 1;
            this.tabRow.Text = "Data Profile";
            // 
            // tabFirmware
            // 
            this.tabFirmware.Controls.Add(this.dgvFirmwareSettings);
            this.tabFirmware.Location = new System.Drawing.Point(4, 22);
            this.tabFirmware.Name = "tabFirmware";
            this.tabFirmware.Size = new System.Drawing.Size(709, 188);
            this.tabFirmware.TabIndex = 4;
            this.tabFirmware.Text = "Firmware";
            this.tabFirmware.UseVisualStyleBackColor = true;
            // 
            // dgvFirmwareSettings
            // 
            this.dgvFirmwareSettings.AllowUserToAddRows = false;
            this.dgvFirmwareSettings.AllowUserToDeleteRows = false;
            this.dgvFirmwareSettings.AllowUserToResizeColumns = false;
            this.dgvFirmwareSettings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvFirmwareSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvFirmwareSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colDevices,
            this.colFileLoc,
            this.colBrowse});
            this.dgvFirmwareSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvFirmwareSettings.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvFirmwareSettings.Location = new System.Drawing.Point(0, 0);
            this.dgvFirmwareSettings.Name = "dgvFirmwareSettings";
            this.dgvFirmwareSettings.Size = new System.Drawing.Size(709, 188);
            this.dgvFirmwareSettings.TabIndex = 0;
            this.dgvFirmwareSettings.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFirmwareSettings_CellClick);
            this.dgvFirmwareSettings.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFirmwareSettings_CellValueChanged);
            this.dgvFirmwareSettings.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvFirmwareSettings_DataError);
            this.dgvFirmwareSettings.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFirmwareSettings_EditingControlShowing);
            // 
            // colDevices
            // 
            this.colDevices.HeaderText = "Device Name";
            this.colDevices.Name = "colDevices";
            // 
            // colFileLoc
            // 
            this.colFileLoc.HeaderText = "Firmware File Name";
            this.colFileLoc.Name = "colFileLoc";
            // 
            // colBrowse
            // 
            this.colBrowse.FillWeight = 15F;
            this.colBrowse.HeaderText = " ";
            this.colBrowse.Name = "colBrowse";
            // 
            // panelBtns
            // 
            this.panelBtns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBtns.Controls.Add(this.groupBox4);
            this.panelBtns.Controls.Add(this.groupBox3);
            this.panelBtns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBtns.Location = new System.Drawing.Point(0, 0);
            this.panelBtns.Name = "panelBtns";
            this.panelBtns.Size = new System.Drawing.Size(725, 50);
            this.panelBtns.TabIndex = 1;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnSave);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Right;
            this.groupBox4.Location = new System.Drawing.Point(569, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(154, 48);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(8, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(140, 30);
            this.btnSave.TabIndex = 0;
            this.btnSave.Values.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox3.Controls.Add(this.btnDel);
            this.groupBox3.Controls.Add(this.btnAdd);
            this.groupBox3.Controls.Add(this.btnDown);
            this.groupBox3.Controls.Add(this.btnUP);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox3.Location = new System.Drawing.Point(0, 0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(257, 48);
            this.groupBox3.TabIndex = 4;
            this.groupBox3.TabStop = false;
            // 
            // btnDel
            // 
            this.btnDel.Location = new System.Drawing.Point(191, 7);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(60, 30);
            this.btnDel.TabIndex = 5;
            this.btnDel.Values.Text = "Del(-)";
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(129, 7);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(60, 30);
            this.btnAdd.TabIndex = 4;
            this.btnAdd.Values.Text = "Add(+)";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(66, 7);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(60, 30);
            this.btnDown.TabIndex = 2;
            this.btnDown.Values.Text = "Down(↓)";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUP
            // 
            this.btnUP.Location = new System.Drawing.Point(5, 7);
            this.btnUP.Name = "btnUP";
            this.btnUP.Size = new System.Drawing.Size(60, 30);
            this.btnUP.TabIndex = 3;
            this.btnUP.Values.Text = "Up(↑)";
            this.btnUP.Click += new System.EventHandler(this.btnUP_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "add1.png");
            this.imageList1.Images.SetKeyName(1, "del.png");
            this.imageList1.Images.SetKeyName(2, "delInactive.png");
            // 
            // dataGridViewImageColumn1
            // 
            this.dataGridViewImageColumn1.HeaderText = "Add";
            this.dataGridViewImageColumn1.Name = "dataGridViewImageColumn1";
            this.dataGridViewImageColumn1.ReadOnly = true;
            // 
            // dataGridViewImageColumn2
            // 
            this.dataGridViewImageColumn2.HeaderText = "Remove";
            this.dataGridViewImageColumn2.Name = "dataGridViewImageColumn2";
            // 
            // splitCtrls
            // 
            this.splitCtrls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitCtrls.IsSplitterFixed = true;
            this.splitCtrls.Location = new System.Drawing.Point(0, 0);
            this.splitCtrls.Name = "splitCtrls";
            this.splitCtrls.Panel1.Controls.Add(this.splitLeftPanel);
            this.splitCtrls.Panel2.Controls.Add(this.panelMain);
            this.splitCtrls.Size = new System.Drawing.Size(960, 350);
            this.splitCtrls.SplitterDistance = 231;
            this.splitCtrls.TabIndex = 5;
            // 
            // splitLeftPanel
            // 
            this.splitLeftPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitLeftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLeftPanel.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitLeftPanel.IsSplitterFixed = true;
            this.splitLeftPanel.Location = new System.Drawing.Point(0, 0);
            this.splitLeftPanel.Name = "splitLeftPanel";
            this.splitLeftPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitLeftPanel.Panel1.Controls.Add(this.listProtocols);
            this.splitLeftPanel.Panel2.Controls.Add(this.btnAddProtocol);
            this.splitLeftPanel.Panel2.Controls.Add(this.btnRemoveSelected);
            this.splitLeftPanel.Size = new System.Drawing.Size(231, 350);
            this.splitLeftPanel.SplitterDistance = 295;
            this.splitLeftPanel.TabIndex = 0;
            // 
            // listProtocols
            // 
            this.listProtocols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listProtocols.FormattingEnabled = true;
            this.listProtocols.Items.AddRange(new object[] {
            "Protocol 1"});
            this.listProtocols.Location = new System.Drawing.Point(0, 0);
            this.listProtocols.Margin = new System.Windows.Forms.Padding(10);
            this.listProtocols.Name = "listProtocols";
            this.listProtocols.Size = new System.Drawing.Size(229, 293);
            this.listProtocols.TabIndex = 6;
            this.listProtocols.SelectedIndexChanged += new System.EventHandler(this.listProtocols_SelectedIndexChanged);
            // 
            // btnAddProtocol
            // 
            this.btnAddProtocol.Location = new System.Drawing.Point(3, 7);
            this.btnAddProtocol.Name = "btnAddProtocol";
            this.btnAddProtocol.Size = new System.Drawing.Size(110, 30);
            this.btnAddProtocol.TabIndex = 7;
            this.btnAddProtocol.Values.Text = "Add New Protocol";
            this.btnAddProtocol.Click += new System.EventHandler(this.addNewProtocol);
            // 
            // btnRemoveSelected
            // 
            this.btnRemoveSelected.Location = new System.Drawing.Point(116, 7);
            this.btnRemoveSelected.Name = "btnRemoveSelected";
            this.btnRemoveSelected.Size = new System.Drawing.Size(110, 30);
            this.btnRemoveSelected.TabIndex = 6;
            this.btnRemoveSelected.Values.Text = "Remove  Selected";
            this.btnRemoveSelected.Click += new System.EventHandler(this.btnRemoveSelected_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(982, 24);
            this.menuStrip1.TabIndex = 6;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.importToolStripMenuItem,
            this.exportAPITSMI});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // importToolStripMenuItem
            // 
            this.importToolStripMenuItem.Name = "importToolStripMenuItem";
            this.importToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.importToolStripMenuItem.Text = "&Import";
            this.importToolStripMenuItem.Click += new System.EventHandler(this.importToolStripMenuItem_Click);
            // 
            // exportAPITSMI
            // 
            this.exportAPITSMI.Name = "exportAPITSMI";
            this.exportAPITSMI.Size = new System.Drawing.Size(128, 22);
            this.exportAPITSMI.Text = "&Export API";
            this.exportAPITSMI.Click += new System.EventHandler(this.exportAPITSMI_Click);
            // 
            // splitBasePane
            // 
            this.splitBasePane.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitBasePane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitBasePane.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitBasePane.IsSplitterFixed = true;
            this.splitBasePane.Location = new System.Drawing.Point(10, 34);
            this.splitBasePane.Name = "splitBasePane";
            this.splitBasePane.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitBasePane.Panel1.Controls.Add(this.splitCtrls);
            this.splitBasePane.Panel2.Controls.Add(this.btnSaveList);
            this.splitBasePane.Panel2.Controls.Add(this.btnCancel);
            this.splitBasePane.Size = new System.Drawing.Size(962, 394);
            this.splitBasePane.SplitterDistance = 352;
            this.splitBasePane.TabIndex = 7;
            // 
            // btnSaveList
            // 
            this.btnSaveList.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSaveList.Location = new System.Drawing.Point(560, 0);
            this.btnSaveList.Name = "btnSaveList";
            this.btnSaveList.Size = new System.Drawing.Size(200, 36);
            this.btnSaveList.TabIndex = 1;
            this.btnSaveList.Values.Text = "Save List";
            this.btnSaveList.Click += new System.EventHandler(this.btnSaveList_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Location = new System.Drawing.Point(760, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(200, 36);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Values.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // dataGridViewComboBoxColumn1
            // 
            this.dataGridViewComboBoxColumn1.FillWeight = 150F;
            this.dataGridViewComboBoxColumn1.HeaderText = "UI Control Type";
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            this.dataGridViewComboBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn1.Width = 145;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.HeaderText = "Parameter";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Width = 235;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.FillWeight = 15F;
            this.dataGridViewButtonColumn1.HeaderText = " ";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Width = 47;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.Width = 234;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.HeaderText = "Keys";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 97;
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.HeaderText = "Data Type";
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewComboBoxColumn2.Width = 97;
            // 
            // fclsAPIConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(982, 438);
            this.Controls.Add(this.splitBasePane);
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.panelbottom);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "fclsAPIConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = " API Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsAPIConfig_FormClosing);
            this.panelMain.ResumeLayout(false);
            this.dgvSplitCont.Panel1.ResumeLayout(false);
            this.dgvSplitCont.Panel2.ResumeLayout(false);
            this.dgvSplitCont.ResumeLayout(false);
            this.protoSplitCont.Panel1.ResumeLayout(false);
            this.protoSplitCont.Panel2.ResumeLayout(false);
            this.protoSplitCont.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cmbBoxConf)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbProtType)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.tabPages.ResumeLayout(false);
            this.tabFirmware.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvFirmwareSettings)).EndInit();
            this.panelBtns.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.splitCtrls.Panel1.ResumeLayout(false);
            this.splitCtrls.Panel2.ResumeLayout(false);
            this.splitCtrls.ResumeLayout(false);
            this.splitLeftPanel.Panel1.ResumeLayout(false);
            this.splitLeftPanel.Panel2.ResumeLayout(false);
            this.splitLeftPanel.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitBasePane.Panel1.ResumeLayout(false);
            this.splitBasePane.Panel2.ResumeLayout(false);
            this.splitBasePane.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.Panel panelbottom;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.TabControl tabPages;
        private System.Windows.Forms.TabPage tabGeneric;
        private System.Windows.Forms.Panel panelBtns;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSave;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn1;
        private System.Windows.Forms.DataGridViewImageColumn dataGridViewImageColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.SplitContainer splitCtrls;
        private System.Windows.Forms.ListBox listProtocols;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.SplitContainer splitLeftPanel;
        private System.Windows.Forms.SplitContainer dgvSplitCont;
        private System.Windows.Forms.SplitContainer protoSplitCont;
        private System.Windows.Forms.GroupBox groupBox1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblType;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel lblName;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbProtType;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox txtBoxName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportAPITSMI;
        private System.Windows.Forms.SplitContainer splitBasePane;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnSaveList;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnCancel;
        private System.Windows.Forms.TabPage tabMasterNode;
        private System.Windows.Forms.TabPage tabRow;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDown;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnUP;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel label1;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox cmbBoxConf;
        private System.Windows.Forms.TabPage tabSlaveNode;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnDel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAdd;
        private System.Windows.Forms.TabPage tabFirmware;
        private ComponentFactory.Krypton.Toolkit.KryptonDataGridView dgvFirmwareSettings;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDevices;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFileLoc;
        private System.Windows.Forms.DataGridViewButtonColumn colBrowse;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnRemoveSelected;
        private ComponentFactory.Krypton.Toolkit.KryptonButton btnAddProtocol;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
    }
}
