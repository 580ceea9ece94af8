namespace EasyConnect.Communication.DCCP.Update
{
    partial class fclsUpdateFirmware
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsUpdateFirmware));
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlBottom = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlDataView = new System.Windows.Forms.Panel();
            this.grpbxDgv = new System.Windows.Forms.GroupBox();
            this.dgvSettings = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIP = new EasyConnect.SupportControls.IPAddressColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlBtns = new System.Windows.Forms.Panel();
            this.grpBtns = new System.Windows.Forms.GroupBox();
            this.cmbBxIp = new System.Windows.Forms.ComboBox();
            this.lblIPSettings = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlGPCDCCP = new System.Windows.Forms.Panel();
            this.grpDCCPGPC = new System.Windows.Forms.GroupBox();
            this.textBoxGPC = new System.Windows.Forms.TextBox();
            this.buttonUpdateBrowseDCCP = new System.Windows.Forms.Button();
            this.checkBoxDCCP = new System.Windows.Forms.CheckBox();
            this.textBoxDCCP = new System.Windows.Forms.TextBox();
            this.checkBoxGPC = new System.Windows.Forms.CheckBox();
            this.buttonUpdateBrowseGPC = new System.Windows.Forms.Button();
            this.openFile = new System.Windows.Forms.OpenFileDialog();
            this.pnlKSGLS = new System.Windows.Forms.Panel();
            this.grpbxKSGL = new System.Windows.Forms.GroupBox();
            this.buttonUpdateBrowseKSGLS = new System.Windows.Forms.Button();
            this.textBoxKSGLS = new System.Windows.Forms.TextBox();
            this.lblFirmware = new System.Windows.Forms.Label();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnlDataView.SuspendLayout();
            this.grpbxDgv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).BeginInit();
            this.pnlBtns.SuspendLayout();
            this.grpBtns.SuspendLayout();
            this.pnlGPCDCCP.SuspendLayout();
            this.grpDCCPGPC.SuspendLayout();
            this.pnlKSGLS.SuspendLayout();
            this.grpbxKSGL.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = null;
            this.pnlRight.AccessibleName = null;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.BackgroundImage = null;
            this.pnlRight.Font = null;
            this.pnlRight.Name = "pnlRight";
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            this.pnlTop.Name = "pnlTop";
            // 
            // pnlBottom
            // 
            this.pnlBottom.AccessibleDescription = null;
            this.pnlBottom.AccessibleName = null;
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.BackgroundImage = null;
            this.pnlBottom.Font = null;
            this.pnlBottom.Name = "pnlBottom";
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.pnlLeft.Name = "pnlLeft";
            // 
            // pnlDataView
            // 
            this.pnlDataView.AccessibleDescription = null;
            this.pnlDataView.AccessibleName = null;
            resources.ApplyResources(this.pnlDataView, "pnlDataView");
            this.pnlDataView.BackgroundImage = null;
            this.pnlDataView.Controls.Add(this.grpbxDgv);
            this.pnlDataView.Font = null;
            this.pnlDataView.Name = "pnlDataView";
            // 
            // grpbxDgv
            // 
            this.grpbxDgv.AccessibleDescription = null;
            this.grpbxDgv.AccessibleName = null;
            resources.ApplyResources(this.grpbxDgv, "grpbxDgv");
            this.grpbxDgv.BackgroundImage = null;
            this.grpbxDgv.Controls.Add(this.dgvSettings);
            this.grpbxDgv.Font = null;
            this.grpbxDgv.Name = "grpbxDgv";
            this.grpbxDgv.TabStop = false;
            // 
            // dgvSettings
            // 
            this.dgvSettings.AccessibleDescription = null;
            this.dgvSettings.AccessibleName = null;
            this.dgvSettings.AllowUserToAddRows = false;
            this.dgvSettings.AllowUserToDeleteRows = false;
            this.dgvSettings.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvSettings, "dgvSettings");
            this.dgvSettings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSettings.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvSettings.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvSettings.BackgroundImage = null;
            this.dgvSettings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSettings.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colDeviceName,
            this.colIP,
            this.colStatus});
            this.dgvSettings.Font = null;
            this.dgvSettings.Name = "dgvSettings";
            this.dgvSettings.RowHeadersVisible = false;
            // 
            // colCheck
            // 
            this.colCheck.FalseValue = "False";
            this.colCheck.FillWeight = 43.0299F;
            resources.ApplyResources(this.colCheck, "colCheck");
            this.colCheck.IndeterminateValue = "False";
            this.colCheck.Name = "colCheck";
            this.colCheck.TrueValue = "True";
            // 
            // colDeviceName
            // 
            this.colDeviceName.FillWeight = 126.9382F;
            resources.ApplyResources(this.colDeviceName, "colDeviceName");
            this.colDeviceName.Name = "colDeviceName";
            // 
            // colIP
            // 
            this.colIP.FillWeight = 142.132F;
            resources.ApplyResources(this.colIP, "colIP");
            this.colIP.Name = "colIP";
            this.colIP.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colIP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colStatus
            // 
            this.colStatus.FillWeight = 87.8999F;
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            // 
            // pnlBtns
            // 
            this.pnlBtns.AccessibleDescription = null;
            this.pnlBtns.AccessibleName = null;
            resources.ApplyResources(this.pnlBtns, "pnlBtns");
            this.pnlBtns.BackgroundImage = null;
            this.pnlBtns.Controls.Add(this.grpBtns);
            this.pnlBtns.Font = null;
            this.pnlBtns.Name = "pnlBtns";
            // 
            // grpBtns
            // 
            this.grpBtns.AccessibleDescription = null;
            this.grpBtns.AccessibleName = null;
            resources.ApplyResources(this.grpBtns, "grpBtns");
            this.grpBtns.BackgroundImage = null;
            this.grpBtns.Controls.Add(this.cmbBxIp);
            this.grpBtns.Controls.Add(this.lblIPSettings);
            this.grpBtns.Controls.Add(this.btnUpdate);
            this.grpBtns.Controls.Add(this.btnClose);
            this.grpBtns.Font = null;
            this.grpBtns.Name = "grpBtns";
            this.grpBtns.TabStop = false;
            // 
            // cmbBxIp
            // 
            this.cmbBxIp.AccessibleDescription = null;
            this.cmbBxIp.AccessibleName = null;
            resources.ApplyResources(this.cmbBxIp, "cmbBxIp");
            this.cmbBxIp.BackgroundImage = null;
            this.cmbBxIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxIp.Font = null;
            this.cmbBxIp.FormattingEnabled = true;
            this.cmbBxIp.Name = "cmbBxIp";
            this.cmbBxIp.SelectedIndexChanged += new System.EventHandler(this.cmbBxIp_SelectedIndexChanged);
            // 
            // lblIPSettings
            // 
            this.lblIPSettings.AccessibleDescription = null;
            this.lblIPSettings.AccessibleName = null;
            resources.ApplyResources(this.lblIPSettings, "lblIPSettings");
            this.lblIPSettings.Font = null;
            this.lblIPSettings.Name = "lblIPSettings";
            // 
            // btnUpdate
            // 
            this.btnUpdate.AccessibleDescription = null;
            this.btnUpdate.AccessibleName = null;
            resources.ApplyResources(this.btnUpdate, "btnUpdate");
            this.btnUpdate.BackgroundImage = null;
            this.btnUpdate.Font = null;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // btnClose
            // 
            this.btnClose.AccessibleDescription = null;
            this.btnClose.AccessibleName = null;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.BackgroundImage = null;
            this.btnClose.Font = null;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlGPCDCCP
            // 
            this.pnlGPCDCCP.AccessibleDescription = null;
            this.pnlGPCDCCP.AccessibleName = null;
            resources.ApplyResources(this.pnlGPCDCCP, "pnlGPCDCCP");
            this.pnlGPCDCCP.BackgroundImage = null;
            this.pnlGPCDCCP.Controls.Add(this.grpDCCPGPC);
            this.pnlGPCDCCP.Font = null;
            this.pnlGPCDCCP.Name = "pnlGPCDCCP";
            // 
            // grpDCCPGPC
            // 
            this.grpDCCPGPC.AccessibleDescription = null;
            this.grpDCCPGPC.AccessibleName = null;
            resources.ApplyResources(this.grpDCCPGPC, "grpDCCPGPC");
            this.grpDCCPGPC.BackgroundImage = null;
            this.grpDCCPGPC.Controls.Add(this.textBoxGPC);
            this.grpDCCPGPC.Controls.Add(this.buttonUpdateBrowseDCCP);
            this.grpDCCPGPC.Controls.Add(this.checkBoxDCCP);
            this.grpDCCPGPC.Controls.Add(this.textBoxDCCP);
            this.grpDCCPGPC.Controls.Add(this.checkBoxGPC);
            this.grpDCCPGPC.Controls.Add(this.buttonUpdateBrowseGPC);
            this.grpDCCPGPC.Font = null;
            this.grpDCCPGPC.Name = "grpDCCPGPC";
            this.grpDCCPGPC.TabStop = false;
            // 
            // textBoxGPC
            // 
            this.textBoxGPC.AccessibleDescription = null;
            this.textBoxGPC.AccessibleName = null;
            resources.ApplyResources(this.textBoxGPC, "textBoxGPC");
            this.textBoxGPC.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxGPC.BackgroundImage = null;
            this.textBoxGPC.Font = null;
            this.textBoxGPC.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxGPC.Name = "textBoxGPC";
            // 
            // buttonUpdateBrowseDCCP
            // 
            this.buttonUpdateBrowseDCCP.AccessibleDescription = null;
            this.buttonUpdateBrowseDCCP.AccessibleName = null;
            resources.ApplyResources(this.buttonUpdateBrowseDCCP, "buttonUpdateBrowseDCCP");
            this.buttonUpdateBrowseDCCP.BackgroundImage = null;
            this.buttonUpdateBrowseDCCP.Font = null;
            this.buttonUpdateBrowseDCCP.Name = "buttonUpdateBrowseDCCP";
            this.buttonUpdateBrowseDCCP.UseVisualStyleBackColor = true;
            this.buttonUpdateBrowseDCCP.Click += new System.EventHandler(this.buttonUpdateBrowseDCCP_Click);
            // 
            // checkBoxDCCP
            // 
            this.checkBoxDCCP.AccessibleDescription = null;
            this.checkBoxDCCP.AccessibleName = null;
            resources.ApplyResources(this.checkBoxDCCP, "checkBoxDCCP");
            this.checkBoxDCCP.BackgroundImage = null;
            this.checkBoxDCCP.Font = null;
            this.checkBoxDCCP.Name = "checkBoxDCCP";
            this.checkBoxDCCP.UseVisualStyleBackColor = true;
            // 
            // textBoxDCCP
            // 
            this.textBoxDCCP.AccessibleDescription = null;
            this.textBoxDCCP.AccessibleName = null;
            resources.ApplyResources(this.textBoxDCCP, "textBoxDCCP");
            this.textBoxDCCP.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxDCCP.BackgroundImage = null;
            this.textBoxDCCP.Font = null;
            this.textBoxDCCP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxDCCP.Name = "textBoxDCCP";
            // 
            // checkBoxGPC
            // 
            this.checkBoxGPC.AccessibleDescription = null;
            this.checkBoxGPC.AccessibleName = null;
            resources.ApplyResources(this.checkBoxGPC, "checkBoxGPC");
            this.checkBoxGPC.BackgroundImage = null;
            this.checkBoxGPC.Font = null;
            this.checkBoxGPC.Name = "checkBoxGPC";
            this.checkBoxGPC.UseVisualStyleBackColor = true;
            // 
            // buttonUpdateBrowseGPC
            // 
            this.buttonUpdateBrowseGPC.AccessibleDescription = null;
            this.buttonUpdateBrowseGPC.AccessibleName = null;
            resources.ApplyResources(this.buttonUpdateBrowseGPC, "buttonUpdateBrowseGPC");
            this.buttonUpdateBrowseGPC.BackgroundImage = null;
            this.buttonUpdateBrowseGPC.Font = null;
            this.buttonUpdateBrowseGPC.Name = "buttonUpdateBrowseGPC";
            this.buttonUpdateBrowseGPC.UseVisualStyleBackColor = true;
            this.buttonUpdateBrowseGPC.Click += new System.EventHandler(this.buttonUpdateBrowseDCCP_Click);
            // 
            // openFile
            // 
            resources.ApplyResources(this.openFile, "openFile");
            // 
            // pnlKSGLS
            // 
            this.pnlKSGLS.AccessibleDescription = null;
            this.pnlKSGLS.AccessibleName = null;
            resources.ApplyResources(this.pnlKSGLS, "pnlKSGLS");
            this.pnlKSGLS.BackgroundImage = null;
            this.pnlKSGLS.Controls.Add(this.grpbxKSGL);
            this.pnlKSGLS.Font = null;
            this.pnlKSGLS.Name = "pnlKSGLS";
            // 
            // grpbxKSGL
            // 
            this.grpbxKSGL.AccessibleDescription = null;
            this.grpbxKSGL.AccessibleName = null;
            resources.ApplyResources(this.grpbxKSGL, "grpbxKSGL");
            this.grpbxKSGL.BackgroundImage = null;
            this.grpbxKSGL.Controls.Add(this.buttonUpdateBrowseKSGLS);
            this.grpbxKSGL.Controls.Add(this.textBoxKSGLS);
            this.grpbxKSGL.Controls.Add(this.lblFirmware);
            this.grpbxKSGL.Font = null;
            this.grpbxKSGL.Name = "grpbxKSGL";
            this.grpbxKSGL.TabStop = false;
            // 
            // buttonUpdateBrowseKSGLS
            // 
            this.buttonUpdateBrowseKSGLS.AccessibleDescription = null;
            this.buttonUpdateBrowseKSGLS.AccessibleName = null;
            resources.ApplyResources(this.buttonUpdateBrowseKSGLS, "buttonUpdateBrowseKSGLS");
            this.buttonUpdateBrowseKSGLS.BackgroundImage = null;
            this.buttonUpdateBrowseKSGLS.Font = null;
            this.buttonUpdateBrowseKSGLS.Name = "buttonUpdateBrowseKSGLS";
            this.buttonUpdateBrowseKSGLS.UseVisualStyleBackColor = true;
            this.buttonUpdateBrowseKSGLS.Click += new System.EventHandler(this.buttonUpdateBrowseDCCP_Click);
            // 
            // textBoxKSGLS
            // 
            this.textBoxKSGLS.AccessibleDescription = null;
            this.textBoxKSGLS.AccessibleName = null;
            resources.ApplyResources(this.textBoxKSGLS, "textBoxKSGLS");
            this.textBoxKSGLS.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxKSGLS.BackgroundImage = null;
            this.textBoxKSGLS.Font = null;
            this.textBoxKSGLS.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBoxKSGLS.Name = "textBoxKSGLS";
            // 
            // lblFirmware
            // 
            this.lblFirmware.AccessibleDescription = null;
            this.lblFirmware.AccessibleName = null;
            resources.ApplyResources(this.lblFirmware, "lblFirmware");
            this.lblFirmware.Font = null;
            this.lblFirmware.Name = "lblFirmware";
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 126.9382F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 142.132F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.FillWeight = 87.8999F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn3, "dataGridViewTextBoxColumn3");
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // fclsUpdateFirmware
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BackgroundImage = null;
            this.Controls.Add(this.pnlKSGLS);
            this.Controls.Add(this.pnlGPCDCCP);
            this.Controls.Add(this.pnlDataView);
            this.Controls.Add(this.pnlBtns);
            this.Controls.Add(this.pnlLeft);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pnlRight);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "fclsUpdateFirmware";
            this.pnlDataView.ResumeLayout(false);
            this.grpbxDgv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSettings)).EndInit();
            this.pnlBtns.ResumeLayout(false);
            this.grpBtns.ResumeLayout(false);
            this.grpBtns.PerformLayout();
            this.pnlGPCDCCP.ResumeLayout(false);
            this.grpDCCPGPC.ResumeLayout(false);
            this.grpDCCPGPC.PerformLayout();
            this.pnlKSGLS.ResumeLayout(false);
            this.grpbxKSGL.ResumeLayout(false);
            this.grpbxKSGL.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnlRight;
        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Panel pnlBottom;
        private System.Windows.Forms.Panel pnlLeft;
        private System.Windows.Forms.Panel pnlDataView;
        private System.Windows.Forms.GroupBox grpbxDgv;
        private System.Windows.Forms.DataGridView dgvSettings;
        private System.Windows.Forms.Panel pnlBtns;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Panel pnlGPCDCCP;
        private System.Windows.Forms.CheckBox checkBoxGPC;
        private System.Windows.Forms.Button buttonUpdateBrowseGPC;
        private System.Windows.Forms.CheckBox checkBoxDCCP;
        private System.Windows.Forms.Button buttonUpdateBrowseDCCP;
        private System.Windows.Forms.TextBox textBoxGPC;
        private System.Windows.Forms.TextBox textBoxDCCP;
        private System.Windows.Forms.OpenFileDialog openFile;
        private System.Windows.Forms.Panel pnlKSGLS;
        private System.Windows.Forms.Label lblFirmware;
        private System.Windows.Forms.Button buttonUpdateBrowseKSGLS;
        private System.Windows.Forms.TextBox textBoxKSGLS;
        private System.Windows.Forms.GroupBox grpDCCPGPC;
        private System.Windows.Forms.GroupBox grpbxKSGL;
        private System.Windows.Forms.GroupBox grpBtns;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.ComboBox cmbBxIp;
        private System.Windows.Forms.Label lblIPSettings;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeviceName;
        private EasyConnect.SupportControls.IPAddressColumn colIP;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
    }
}
