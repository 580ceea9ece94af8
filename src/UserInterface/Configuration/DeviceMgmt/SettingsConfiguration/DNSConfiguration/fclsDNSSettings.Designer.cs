namespace EasyConnect.UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration
{
    partial class fclsDNSSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsDNSSettings));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rdIPv6 = new System.Windows.Forms.RadioButton();
            this.rdIPv4 = new System.Windows.Forms.RadioButton();
            this.grpBtns = new System.Windows.Forms.GroupBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grpDNSServerV4 = new System.Windows.Forms.GroupBox();
            this.dgvIPV4 = new System.Windows.Forms.DataGridView();
            this.colIPv4address = new EasyConnect.SupportControls.IPAddressColumn();
            this.colIPv4Add = new System.Windows.Forms.DataGridViewImageColumn();
            this.Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.grpDNSServerV6 = new System.Windows.Forms.GroupBox();
            this.dgvIPV6 = new System.Windows.Forms.DataGridView();
            this.colIPv6Address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIPv6Add = new System.Windows.Forms.DataGridViewImageColumn();
            this.colIPv6Del = new System.Windows.Forms.DataGridViewImageColumn();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.ipAddressColumn1 = new EasyConnect.SupportControls.IPAddressColumn();
            this.ipAddressColumn2 = new EasyConnect.SupportControls.IPAddressColumn();
            this.ipAddressColumn3 = new EasyConnect.SupportControls.IPAddressColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.grpBtns.SuspendLayout();
            this.grpDNSServerV4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPV4)).BeginInit();
            this.grpDNSServerV6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPV6)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            // The rows as the table's layout settings name them (Mono reads no layout settings
            // from resources): address type, IPv4 servers, IPv6 servers, buttons.
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grpBtns, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.grpDNSServerV4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.grpDNSServerV6, 0, 2);
            this.tableLayoutPanel1.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.rdIPv6);
            this.groupBox1.Controls.Add(this.rdIPv4);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // rdIPv6
            // 
            resources.ApplyResources(this.rdIPv6, "rdIPv6");
            this.rdIPv6.Name = "rdIPv6";
            this.rdIPv6.TabStop = true;
            this.rdIPv6.UseVisualStyleBackColor = true;
            this.rdIPv6.CheckedChanged += new System.EventHandler(this.rdIPv6_CheckedChanged);
            // 
            // rdIPv4
            // 
            resources.ApplyResources(this.rdIPv4, "rdIPv4");
            this.rdIPv4.Name = "rdIPv4";
            this.rdIPv4.TabStop = true;
            this.rdIPv4.UseVisualStyleBackColor = true;
            this.rdIPv4.CheckedChanged += new System.EventHandler(this.rdIPv4_CheckedChanged);
            // 
            // grpBtns
            // 
            resources.ApplyResources(this.grpBtns, "grpBtns");
            this.grpBtns.Controls.Add(this.btnClear);
            this.grpBtns.Controls.Add(this.btnOk);
            this.grpBtns.Name = "grpBtns";
            this.grpBtns.TabStop = false;
            // 
            // btnClear
            // 
            resources.ApplyResources(this.btnClear, "btnClear");
            this.btnClear.Name = "btnClear";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // grpDNSServerV4
            // 
            resources.ApplyResources(this.grpDNSServerV4, "grpDNSServerV4");
            this.grpDNSServerV4.Controls.Add(this.dgvIPV4);
            this.grpDNSServerV4.Name = "grpDNSServerV4";
            this.grpDNSServerV4.TabStop = false;
            // 
            // dgvIPV4
            // 
            resources.ApplyResources(this.dgvIPV4, "dgvIPV4");
            this.dgvIPV4.AllowUserToAddRows = false;
            this.dgvIPV4.AllowUserToResizeRows = false;
            this.dgvIPV4.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvIPV4.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvIPV4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvIPV4.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIPV4.ColumnHeadersVisible = false;
            this.dgvIPV4.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIPv4address,
            this.colIPv4Add,
            this.Delete});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvIPV4.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvIPV4.GridColor = System.Drawing.SystemColors.AppWorkspace;
            this.dgvIPV4.Name = "dgvIPV4";
            this.dgvIPV4.RowHeadersVisible = false;
            this.dgvIPV4.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvIPV4.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIPV4_CellClick);
            this.dgvIPV4.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIPV4_CellLeave);
            this.dgvIPV4.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvIPV4_CellPainting);
            // 
            // colIPv4address
            // 
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.colIPv4address.DefaultCellStyle = dataGridViewCellStyle2;
            this.colIPv4address.FillWeight = 159.7561F;
            resources.ApplyResources(this.colIPv4address, "colIPv4address");
            this.colIPv4address.Name = "colIPv4address";
            this.colIPv4address.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIPv4address.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colIPv4Add
            // 
            this.colIPv4Add.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle2.NullValue")));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colIPv4Add.DefaultCellStyle = dataGridViewCellStyle3;
            this.colIPv4Add.FillWeight = 25F;
            resources.ApplyResources(this.colIPv4Add, "colIPv4Add");
            this.colIPv4Add.Image = ((System.Drawing.Image)(resources.GetObject("colIPv4Add.Image")));
            this.colIPv4Add.Name = "colIPv4Add";
            this.colIPv4Add.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // Delete
            // 
            this.Delete.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle3.NullValue")));
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.Delete.DefaultCellStyle = dataGridViewCellStyle4;
            this.Delete.FillWeight = 25F;
            resources.ApplyResources(this.Delete, "Delete");
            this.Delete.Image = ((System.Drawing.Image)(resources.GetObject("Delete.Image")));
            this.Delete.Name = "Delete";
            this.Delete.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // grpDNSServerV6
            // 
            resources.ApplyResources(this.grpDNSServerV6, "grpDNSServerV6");
            this.grpDNSServerV6.Controls.Add(this.dgvIPV6);
            this.grpDNSServerV6.Name = "grpDNSServerV6";
            this.grpDNSServerV6.TabStop = false;
            // 
            // dgvIPV6
            // 
            resources.ApplyResources(this.dgvIPV6, "dgvIPV6");
            this.dgvIPV6.AllowUserToAddRows = false;
            this.dgvIPV6.AllowUserToDeleteRows = false;
            this.dgvIPV6.AllowUserToResizeRows = false;
            this.dgvIPV6.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvIPV6.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvIPV6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvIPV6.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvIPV6.ColumnHeadersVisible = false;
            this.dgvIPV6.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colIPv6Address,
            this.colIPv6Add,
            this.colIPv6Del});
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvIPV6.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvIPV6.GridColor = System.Drawing.SystemColors.AppWorkspace;
            this.dgvIPV6.Name = "dgvIPV6";
            this.dgvIPV6.RowHeadersVisible = false;
            this.dgvIPV6.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvIPV6.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIPV6_CellClick);
            this.dgvIPV6.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvIPV6_CellLeave);
            this.dgvIPV6.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvIPV6_CellPainting);
            // 
            // colIPv6Address
            // 
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.colIPv6Address.DefaultCellStyle = dataGridViewCellStyle6;
            this.colIPv6Address.FillWeight = 153.8372F;
            resources.ApplyResources(this.colIPv6Address, "colIPv6Address");
            this.colIPv6Address.Name = "colIPv6Address";
            // 
            // colIPv6Add
            // 
            this.colIPv6Add.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle6.NullValue")));
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colIPv6Add.DefaultCellStyle = dataGridViewCellStyle7;
            this.colIPv6Add.FillWeight = 25F;
            resources.ApplyResources(this.colIPv6Add, "colIPv6Add");
            this.colIPv6Add.Image = ((System.Drawing.Image)(resources.GetObject("colIPv6Add.Image")));
            this.colIPv6Add.Name = "colIPv6Add";
            this.colIPv6Add.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // colIPv6Del
            // 
            this.colIPv6Del.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.NullValue = ((object)(resources.GetObject("dataGridViewCellStyle7.NullValue")));
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.colIPv6Del.DefaultCellStyle = dataGridViewCellStyle8;
            this.colIPv6Del.FillWeight = 25F;
            resources.ApplyResources(this.colIPv6Del, "colIPv6Del");
            this.colIPv6Del.Image = ((System.Drawing.Image)(resources.GetObject("colIPv6Del.Image")));
            this.colIPv6Del.Name = "colIPv6Del";
            this.colIPv6Del.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "add.ico");
            this.imageList1.Images.SetKeyName(1, "delInactive.png");
            this.imageList1.Images.SetKeyName(2, "del.png");
            this.imageList1.Images.SetKeyName(3, "1404990106_31226.ico");
            // 
            // ipAddressColumn1
            // 
            this.ipAddressColumn1.FillWeight = 159.7561F;
            resources.ApplyResources(this.ipAddressColumn1, "ipAddressColumn1");
            this.ipAddressColumn1.Name = "ipAddressColumn1";
            this.ipAddressColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn2
            // 
            this.ipAddressColumn2.FillWeight = 159.7561F;
            resources.ApplyResources(this.ipAddressColumn2, "ipAddressColumn2");
            this.ipAddressColumn2.Name = "ipAddressColumn2";
            this.ipAddressColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ipAddressColumn3
            // 
            this.ipAddressColumn3.FillWeight = 159.7561F;
            resources.ApplyResources(this.ipAddressColumn3, "ipAddressColumn3");
            this.ipAddressColumn3.Name = "ipAddressColumn3";
            this.ipAddressColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ipAddressColumn3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 155F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.FillWeight = 25F;
            resources.ApplyResources(this.dataGridViewButtonColumn1, "dataGridViewButtonColumn1");
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // fclsDNSSettings
            // 
            this.AcceptButton = this.btnOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsDNSSettings";
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.grpBtns.ResumeLayout(false);
            this.grpDNSServerV4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPV4)).EndInit();
            this.grpDNSServerV6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvIPV6)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rdIPv6;
        private System.Windows.Forms.RadioButton rdIPv4;
        private System.Windows.Forms.DataGridView dgvIPV4;
        private System.Windows.Forms.DataGridView dgvIPV6;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox grpBtns;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn1;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn2;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn3;
        private System.Windows.Forms.GroupBox grpDNSServerV4;
        private System.Windows.Forms.GroupBox grpDNSServerV6;
        private EasyConnect.SupportControls.IPAddressColumn colIPv4address;
        private System.Windows.Forms.DataGridViewImageColumn colIPv4Add;
        private System.Windows.Forms.DataGridViewImageColumn Delete;
        private System.Windows.Forms.DataGridViewTextBoxColumn colIPv6Address;
        private System.Windows.Forms.DataGridViewImageColumn colIPv6Add;
        private System.Windows.Forms.DataGridViewImageColumn colIPv6Del;
        private System.Windows.Forms.Button btnClear;

    }
}
