using EasyConnect.SupportControls;
namespace EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings
{
    partial class fclsTeaming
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsTeaming));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dgvInterfaces = new System.Windows.Forms.DataGridView();
            this.dgvRedundantInterfaces = new System.Windows.Forms.DataGridView();
            this.colBondInterface = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colBondIP = new EasyConnect.SupportControls.IPAddressColumn();
            this.colBondSubnet = new EasyConnect.SupportControls.IPAddressColumn();
            this.colBondGateway = new EasyConnect.SupportControls.IPAddressColumn();
            this.colSlaveInterfaces = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlTeaming = new System.Windows.Forms.Panel();
            this.lblTeaming = new System.Windows.Forms.Label();
            this.panTop = new System.Windows.Forms.Panel();
            this.panRight = new System.Windows.Forms.Panel();
            this.panLeft = new System.Windows.Forms.Panel();
            this.panBtm = new System.Windows.Forms.Panel();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.btnOk = new System.Windows.Forms.Button();
            this.contextMenuAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAddHSR = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddPRP = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddTeaming = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuRemove = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.ipAddressColumn1 = new IPAddressColumn();
            this.ipAddressColumn2 = new IPAddressColumn();
            this.ipAddressColumn3 = new IPAddressColumn();
            this.ipAddressColumn4 = new IPAddressColumn();
            this.ipAddressColumn5 = new IPAddressColumn();
            this.ipAddressColumn6 = new IPAddressColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipAddressColumn7 = new IPAddressColumn();
            this.ipAddressColumn8 = new IPAddressColumn();
            this.ipAddressColumn9 = new IPAddressColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipAddressColumn10 = new IPAddressColumn();
            this.ipAddressColumn11 = new IPAddressColumn();
            this.ipAddressColumn12 = new IPAddressColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colInterface = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIP = new EasyConnect.SupportControls.IPAddressColumn();
            this.colSubnet = new EasyConnect.SupportControls.IPAddressColumn();
            this.colGateway = new EasyConnect.SupportControls.IPAddressColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDefault = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInterfaces)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRedundantInterfaces)).BeginInit();
            this.pnlTeaming.SuspendLayout();
            this.pnlBtns.SuspendLayout();
            this.contextMenuAdd.SuspendLayout();
            this.contextMenuRemove.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.AccessibleDescription = null;
            this.splitContainer1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.BackgroundImage = null;
            this.splitContainer1.Font = null;
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AccessibleDescription = null;
            this.splitContainer1.Panel1.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackgroundImage = null;
            this.splitContainer1.Panel1.Controls.Add(this.dgvInterfaces);
            this.splitContainer1.Panel1.Font = null;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AccessibleDescription = null;
            this.splitContainer1.Panel2.AccessibleName = null;
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackgroundImage = null;
            this.splitContainer1.Panel2.Controls.Add(this.dgvRedundantInterfaces);
            this.splitContainer1.Panel2.Controls.Add(this.pnlTeaming);
            this.splitContainer1.Panel2.Font = null;
            // 
            // dgvInterfaces
            // 
            this.dgvInterfaces.AccessibleDescription = null;
            this.dgvInterfaces.AccessibleName = null;
            this.dgvInterfaces.AllowUserToAddRows = false;
            this.dgvInterfaces.AllowUserToDeleteRows = false;
            this.dgvInterfaces.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvInterfaces, "dgvInterfaces");
            this.dgvInterfaces.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvInterfaces.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvInterfaces.BackgroundImage = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInterfaces.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInterfaces.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvInterfaces.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colInterface,
            this.colIP,
            this.colSubnet,
            this.colGateway,
            this.colStatus,
            this.colDefault});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvInterfaces.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInterfaces.EnableHeadersVisualStyles = false;
            this.dgvInterfaces.Font = null;
            this.dgvInterfaces.Name = "dgvInterfaces";
            this.dgvInterfaces.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvInterfaces.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInterfaces.RowHeadersVisible = false;
            this.dgvInterfaces.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvInterfaces.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvInterfaces_MouseDown);
            this.dgvInterfaces.RowStateChanged += new System.Windows.Forms.DataGridViewRowStateChangedEventHandler(this.dgvInterfaces_RowStateChanged);
            // 
            // dgvRedundantInterfaces
            // 
            this.dgvRedundantInterfaces.AccessibleDescription = null;
            this.dgvRedundantInterfaces.AccessibleName = null;
            this.dgvRedundantInterfaces.AllowUserToAddRows = false;
            this.dgvRedundantInterfaces.AllowUserToDeleteRows = false;
            this.dgvRedundantInterfaces.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvRedundantInterfaces, "dgvRedundantInterfaces");
            this.dgvRedundantInterfaces.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvRedundantInterfaces.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvRedundantInterfaces.BackgroundImage = null;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRedundantInterfaces.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvRedundantInterfaces.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRedundantInterfaces.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colBondInterface,
            this.colBondIP,
            this.colBondSubnet,
            this.colBondGateway,
            this.colSlaveInterfaces});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.Lime;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRedundantInterfaces.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvRedundantInterfaces.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvRedundantInterfaces.EnableHeadersVisualStyles = false;
            this.dgvRedundantInterfaces.Font = null;
            this.dgvRedundantInterfaces.Name = "dgvRedundantInterfaces";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRedundantInterfaces.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvRedundantInterfaces.RowHeadersVisible = false;
            this.dgvRedundantInterfaces.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRedundantInterfaces.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRedundantInterfaces_CellValueChanged);
            this.dgvRedundantInterfaces.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgvRedundantInterfaces_MouseDown);
            this.dgvRedundantInterfaces.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRedundantInterfaces_RowLeave);
            this.dgvRedundantInterfaces.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvRedundantInterfaces_CellClick);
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
            this.colBondIP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBondIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBondSubnet
            // 
            resources.ApplyResources(this.colBondSubnet, "colBondSubnet");
            this.colBondSubnet.Name = "colBondSubnet";
            this.colBondSubnet.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colBondSubnet.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colBondGateway
            // 
            resources.ApplyResources(this.colBondGateway, "colBondGateway");
            this.colBondGateway.Name = "colBondGateway";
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
            // pnlTeaming
            // 
            this.pnlTeaming.AccessibleDescription = null;
            this.pnlTeaming.AccessibleName = null;
            resources.ApplyResources(this.pnlTeaming, "pnlTeaming");
            this.pnlTeaming.BackgroundImage = null;
            this.pnlTeaming.Controls.Add(this.lblTeaming);
            this.pnlTeaming.Font = null;
            this.pnlTeaming.Name = "pnlTeaming";
            // 
            // lblTeaming
            // 
            this.lblTeaming.AccessibleDescription = null;
            this.lblTeaming.AccessibleName = null;
            resources.ApplyResources(this.lblTeaming, "lblTeaming");
            this.lblTeaming.Font = null;
            this.lblTeaming.Name = "lblTeaming";
            // 
            // panTop
            // 
            this.panTop.AccessibleDescription = null;
            this.panTop.AccessibleName = null;
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.BackgroundImage = null;
            this.panTop.Font = null;
            this.panTop.Name = "panTop";
            // 
            // panRight
            // 
            this.panRight.AccessibleDescription = null;
            this.panRight.AccessibleName = null;
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.BackgroundImage = null;
            this.panRight.Font = null;
            this.panRight.Name = "panRight";
            // 
            // panLeft
            // 
            this.panLeft.AccessibleDescription = null;
            this.panLeft.AccessibleName = null;
            resources.ApplyResources(this.panLeft, "panLeft");
            this.panLeft.BackgroundImage = null;
            this.panLeft.Font = null;
            this.panLeft.Name = "panLeft";
            // 
            // panBtm
            // 
            this.panBtm.AccessibleDescription = null;
            this.panBtm.AccessibleName = null;
            resources.ApplyResources(this.panBtm, "panBtm");
            this.panBtm.BackgroundImage = null;
            this.panBtm.Font = null;
            this.panBtm.Name = "panBtm";
            // 
            // pnlBtns
            // 
            this.pnlBtns.AccessibleDescription = null;
            this.pnlBtns.AccessibleName = null;
            resources.ApplyResources(this.pnlBtns, "pnlBtns");
            this.pnlBtns.BackgroundImage = null;
            this.pnlBtns.Controls.Add(this.btnOk);
            this.pnlBtns.Font = null;
            this.pnlBtns.Name = "pnlBtns";
            // 
            // btnOk
            // 
            this.btnOk.AccessibleDescription = null;
            this.btnOk.AccessibleName = null;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.BackgroundImage = null;
            this.btnOk.Font = null;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // contextMenuAdd
            // 
            this.contextMenuAdd.AccessibleDescription = null;
            this.contextMenuAdd.AccessibleName = null;
            resources.ApplyResources(this.contextMenuAdd, "contextMenuAdd");
            this.contextMenuAdd.BackgroundImage = null;
            this.contextMenuAdd.Font = null;
            this.contextMenuAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddHSR,
            this.menuAddPRP,
            this.menuAddTeaming});
            this.contextMenuAdd.Name = "contextMenuAdd";
            // 
            // menuAddHSR
            // 
            this.menuAddHSR.AccessibleDescription = null;
            this.menuAddHSR.AccessibleName = null;
            resources.ApplyResources(this.menuAddHSR, "menuAddHSR");
            this.menuAddHSR.BackgroundImage = null;
            this.menuAddHSR.Name = "menuAddHSR";
            this.menuAddHSR.ShortcutKeyDisplayString = null;
            this.menuAddHSR.Click += new System.EventHandler(this.menuAddHSR_Click);
            // 
            // menuAddPRP
            // 
            this.menuAddPRP.AccessibleDescription = null;
            this.menuAddPRP.AccessibleName = null;
            resources.ApplyResources(this.menuAddPRP, "menuAddPRP");
            this.menuAddPRP.BackgroundImage = null;
            this.menuAddPRP.Name = "menuAddPRP";
            this.menuAddPRP.ShortcutKeyDisplayString = null;
            this.menuAddPRP.Click += new System.EventHandler(this.menuAddPRP_Click);
            // 
            // menuAddTeaming
            // 
            this.menuAddTeaming.AccessibleDescription = null;
            this.menuAddTeaming.AccessibleName = null;
            resources.ApplyResources(this.menuAddTeaming, "menuAddTeaming");
            this.menuAddTeaming.BackgroundImage = null;
            this.menuAddTeaming.Name = "menuAddTeaming";
            this.menuAddTeaming.ShortcutKeyDisplayString = null;
            this.menuAddTeaming.Click += new System.EventHandler(this.menuAddTeaming_Click);
            // 
            // contextMenuRemove
            // 
            this.contextMenuRemove.AccessibleDescription = null;
            this.contextMenuRemove.AccessibleName = null;
            resources.ApplyResources(this.contextMenuRemove, "contextMenuRemove");
            this.contextMenuRemove.BackgroundImage = null;
            this.contextMenuRemove.Font = null;
            this.contextMenuRemove.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuRemove});
            this.contextMenuRemove.Name = "contextMenuRemove";
            // 
            // menuRemove
            // 
            this.menuRemove.AccessibleDescription = null;
            this.menuRemove.AccessibleName = null;
            resources.ApplyResources(this.menuRemove, "menuRemove");
            this.menuRemove.BackgroundImage = null;
            this.menuRemove.Name = "menuRemove";
            this.menuRemove.ShortcutKeyDisplayString = null;
            this.menuRemove.Click += new System.EventHandler(this.menuRemove_Click);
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
            this.ipAddressColumn2.FillWeight = 159.0863F;
            resources.ApplyResources(this.ipAddressColumn2, "ipAddressColumn2");
            this.ipAddressColumn2.Name = "ipAddressColumn2";
            this.ipAddressColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn3
            // 
            this.ipAddressColumn3.FillWeight = 100.0863F;
            resources.ApplyResources(this.ipAddressColumn3, "ipAddressColumn3");
            this.ipAddressColumn3.Name = "ipAddressColumn3";
            this.ipAddressColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn4
            // 
            resources.ApplyResources(this.ipAddressColumn4, "ipAddressColumn4");
            this.ipAddressColumn4.Name = "ipAddressColumn4";
            this.ipAddressColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn5
            // 
            resources.ApplyResources(this.ipAddressColumn5, "ipAddressColumn5");
            this.ipAddressColumn5.Name = "ipAddressColumn5";
            this.ipAddressColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn5.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn6
            // 
            resources.ApplyResources(this.ipAddressColumn6, "ipAddressColumn6");
            this.ipAddressColumn6.Name = "ipAddressColumn6";
            this.ipAddressColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 59.08629F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ipAddressColumn7
            // 
            resources.ApplyResources(this.ipAddressColumn7, "ipAddressColumn7");
            this.ipAddressColumn7.Name = "ipAddressColumn7";
            this.ipAddressColumn7.ReadOnly = true;
            this.ipAddressColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn7.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn8
            // 
            this.ipAddressColumn8.FillWeight = 159.0863F;
            resources.ApplyResources(this.ipAddressColumn8, "ipAddressColumn8");
            this.ipAddressColumn8.Name = "ipAddressColumn8";
            this.ipAddressColumn8.ReadOnly = true;
            this.ipAddressColumn8.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn8.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn9
            // 
            this.ipAddressColumn9.FillWeight = 100.0863F;
            resources.ApplyResources(this.ipAddressColumn9, "ipAddressColumn9");
            this.ipAddressColumn9.Name = "ipAddressColumn9";
            this.ipAddressColumn9.ReadOnly = true;
            this.ipAddressColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn9.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 59.08629F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 59.08629F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dataGridViewTextBoxColumn4
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn4, "dataGridViewTextBoxColumn4");
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ipAddressColumn10
            // 
            resources.ApplyResources(this.ipAddressColumn10, "ipAddressColumn10");
            this.ipAddressColumn10.Name = "ipAddressColumn10";
            this.ipAddressColumn10.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn10.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn11
            // 
            resources.ApplyResources(this.ipAddressColumn11, "ipAddressColumn11");
            this.ipAddressColumn11.Name = "ipAddressColumn11";
            this.ipAddressColumn11.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn11.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn12
            // 
            resources.ApplyResources(this.ipAddressColumn12, "ipAddressColumn12");
            this.ipAddressColumn12.Name = "ipAddressColumn12";
            this.ipAddressColumn12.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn12.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn5
            // 
            resources.ApplyResources(this.dataGridViewTextBoxColumn5, "dataGridViewTextBoxColumn5");
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colInterface
            // 
            this.colInterface.FillWeight = 59.08629F;
            resources.ApplyResources(this.colInterface, "colInterface");
            this.colInterface.Name = "colInterface";
            this.colInterface.ReadOnly = true;
            this.colInterface.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colInterface.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colIP
            // 
            resources.ApplyResources(this.colIP, "colIP");
            this.colIP.Name = "colIP";
            this.colIP.ReadOnly = true;
            this.colIP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colSubnet
            // 
            this.colSubnet.FillWeight = 159.0863F;
            resources.ApplyResources(this.colSubnet, "colSubnet");
            this.colSubnet.Name = "colSubnet";
            this.colSubnet.ReadOnly = true;
            this.colSubnet.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colGateway
            // 
            this.colGateway.FillWeight = 100.0863F;
            resources.ApplyResources(this.colGateway, "colGateway");
            this.colGateway.Name = "colGateway";
            this.colGateway.ReadOnly = true;
            this.colGateway.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // colStatus
            // 
            this.colStatus.FillWeight = 59.08629F;
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDefault
            // 
            this.colDefault.FillWeight = 59.08629F;
            resources.ApplyResources(this.colDefault, "colDefault");
            this.colDefault.Name = "colDefault";
            this.colDefault.ReadOnly = true;
            this.colDefault.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDefault.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // fclsTeaming
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.panBtm);
            this.Controls.Add(this.panLeft);
            this.Controls.Add(this.panRight);
            this.Controls.Add(this.panTop);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsTeaming";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsTeaming_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInterfaces)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRedundantInterfaces)).EndInit();
            this.pnlTeaming.ResumeLayout(false);
            this.pnlTeaming.PerformLayout();
            this.pnlBtns.ResumeLayout(false);
            this.contextMenuAdd.ResumeLayout(false);
            this.contextMenuRemove.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panTop;
        private System.Windows.Forms.Panel panRight;
        private System.Windows.Forms.Panel panLeft;
        private System.Windows.Forms.Panel panBtm;
        private System.Windows.Forms.DataGridView dgvInterfaces;
        private System.Windows.Forms.Panel pnlBtns;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView dgvRedundantInterfaces;
        private System.Windows.Forms.Panel pnlTeaming;
        private System.Windows.Forms.Label lblTeaming;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ContextMenuStrip contextMenuAdd;
        private System.Windows.Forms.ToolStripMenuItem menuAddHSR;
        private System.Windows.Forms.ToolStripMenuItem menuAddPRP;
        private System.Windows.Forms.ToolStripMenuItem menuAddTeaming;
        private System.Windows.Forms.ContextMenuStrip contextMenuRemove;
        private System.Windows.Forms.ToolStripMenuItem menuRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private IPAddressColumn ipAddressColumn1;
        private IPAddressColumn ipAddressColumn2;
        private IPAddressColumn ipAddressColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private IPAddressColumn ipAddressColumn4;
        private IPAddressColumn ipAddressColumn5;
        private IPAddressColumn ipAddressColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn colBondInterface;
        private IPAddressColumn colBondIP;
        private IPAddressColumn colBondSubnet;
        private IPAddressColumn colBondGateway;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSlaveInterfaces;
        private IPAddressColumn ipAddressColumn7;
        private IPAddressColumn ipAddressColumn8;
        private IPAddressColumn ipAddressColumn9;
        private IPAddressColumn ipAddressColumn10;
        private IPAddressColumn ipAddressColumn11;
        private IPAddressColumn ipAddressColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn colInterface;
        private IPAddressColumn colIP;
        private IPAddressColumn colSubnet;
        private IPAddressColumn colGateway;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDefault;

    }
}
