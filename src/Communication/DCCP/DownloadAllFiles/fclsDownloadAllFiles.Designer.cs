namespace EasyConnect.Communication.DCCP.DownloadAllFiles
{
    partial class fclsDownloadAllFiles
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsDownloadAllFiles));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.grpIP = new System.Windows.Forms.GroupBox();
            this.cmbBxIp = new System.Windows.Forms.ComboBox();
            this.lblIPSettings = new System.Windows.Forms.Label();
            this.grpSettings = new System.Windows.Forms.GroupBox();
            this.txtUpdatePack = new System.Windows.Forms.TextBox();
            this.btnBrowseUpdatePack = new System.Windows.Forms.Button();
            this.chkUpdatePack = new System.Windows.Forms.CheckBox();
            this.txtBxConfigFile = new System.Windows.Forms.TextBox();
            this.chkBxConfigFile = new System.Windows.Forms.CheckBox();
            this.buttonBrowseConfigFile = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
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
            this.btnDownload = new System.Windows.Forms.Button();
            this.pnlDgv = new System.Windows.Forms.Panel();
            this.dgvDownload = new System.Windows.Forms.DataGridView();
            this.colCheck = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colDeviceName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIPAddr = new EasyConnect.SupportControls.IPAddressColumn();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ipAddressColumn1 = new EasyConnect.SupportControls.IPAddressColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewComboBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.pnlSettings.SuspendLayout();
            this.grpIP.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlDgv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownload)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.grpIP);
            this.pnlSettings.Controls.Add(this.grpSettings);
            this.pnlSettings.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // grpIP
            // 
            this.grpIP.Controls.Add(this.cmbBxIp);
            this.grpIP.Controls.Add(this.lblIPSettings);
            resources.ApplyResources(this.grpIP, "grpIP");
            this.grpIP.Name = "grpIP";
            this.grpIP.TabStop = false;
            // 
            // cmbBxIp
            // 
            this.cmbBxIp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBxIp.FormattingEnabled = true;
            resources.ApplyResources(this.cmbBxIp, "cmbBxIp");
            this.cmbBxIp.Name = "cmbBxIp";
            this.cmbBxIp.SelectedIndexChanged += new System.EventHandler(this.cmbBxIp_SelectedIndexChanged);
            // 
            // lblIPSettings
            // 
            resources.ApplyResources(this.lblIPSettings, "lblIPSettings");
            this.lblIPSettings.Name = "lblIPSettings";
            // 
            // grpSettings
            // 
            this.grpSettings.Controls.Add(this.txtUpdatePack);
            this.grpSettings.Controls.Add(this.btnBrowseUpdatePack);
            this.grpSettings.Controls.Add(this.chkUpdatePack);
            this.grpSettings.Controls.Add(this.txtBxConfigFile);
            this.grpSettings.Controls.Add(this.chkBxConfigFile);
            this.grpSettings.Controls.Add(this.buttonBrowseConfigFile);
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.TabStop = false;
            // 
            // txtUpdatePack
            // 
            resources.ApplyResources(this.txtUpdatePack, "txtUpdatePack");
            this.txtUpdatePack.Name = "txtUpdatePack";
            // 
            // btnBrowseUpdatePack
            // 
            resources.ApplyResources(this.btnBrowseUpdatePack, "btnBrowseUpdatePack");
            this.btnBrowseUpdatePack.Name = "btnBrowseUpdatePack";
            this.btnBrowseUpdatePack.UseVisualStyleBackColor = true;
            this.btnBrowseUpdatePack.Click += new System.EventHandler(this.btnBrowseUpdatePack_Click);
            // 
            // chkUpdatePack
            // 
            resources.ApplyResources(this.chkUpdatePack, "chkUpdatePack");
            this.chkUpdatePack.Name = "chkUpdatePack";
            this.chkUpdatePack.UseVisualStyleBackColor = true;
            // 
            // txtBxConfigFile
            // 
            resources.ApplyResources(this.txtBxConfigFile, "txtBxConfigFile");
            this.txtBxConfigFile.Name = "txtBxConfigFile";
            // 
            // chkBxConfigFile
            // 
            resources.ApplyResources(this.chkBxConfigFile, "chkBxConfigFile");
            this.chkBxConfigFile.Name = "chkBxConfigFile";
            this.chkBxConfigFile.UseVisualStyleBackColor = true;
            // 
            // buttonBrowseConfigFile
            // 
            resources.ApplyResources(this.buttonBrowseConfigFile, "buttonBrowseConfigFile");
            this.buttonBrowseConfigFile.Name = "buttonBrowseConfigFile";
            this.buttonBrowseConfigFile.UseVisualStyleBackColor = true;
            this.buttonBrowseConfigFile.Click += new System.EventHandler(this.buttonBrowseConfigFile_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.chkWebHMISettings);
            this.groupBox1.Controls.Add(this.chkNATSettngs);
            this.groupBox1.Controls.Add(this.chkDialInSettings);
            this.groupBox1.Controls.Add(this.chkRALBETOSettings);
            this.groupBox1.Controls.Add(this.chkTLSCredentials);
            this.groupBox1.Controls.Add(this.chkSNMPSettings);
            this.groupBox1.Controls.Add(this.chkVpnSettings);
            this.groupBox1.Controls.Add(this.chkBxDialupSett);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // chkWebHMISettings
            // 
            resources.ApplyResources(this.chkWebHMISettings, "chkWebHMISettings");
            this.chkWebHMISettings.Name = "chkWebHMISettings";
            this.chkWebHMISettings.UseVisualStyleBackColor = true;
            // 
            // chkNATSettngs
            // 
            resources.ApplyResources(this.chkNATSettngs, "chkNATSettngs");
            this.chkNATSettngs.Name = "chkNATSettngs";
            this.chkNATSettngs.UseVisualStyleBackColor = true;
            // 
            // chkDialInSettings
            // 
            resources.ApplyResources(this.chkDialInSettings, "chkDialInSettings");
            this.chkDialInSettings.Name = "chkDialInSettings";
            this.chkDialInSettings.UseVisualStyleBackColor = true;
            // 
            // chkRALBETOSettings
            // 
            resources.ApplyResources(this.chkRALBETOSettings, "chkRALBETOSettings");
            this.chkRALBETOSettings.Name = "chkRALBETOSettings";
            this.chkRALBETOSettings.UseVisualStyleBackColor = true;
            // 
            // chkTLSCredentials
            // 
            resources.ApplyResources(this.chkTLSCredentials, "chkTLSCredentials");
            this.chkTLSCredentials.Name = "chkTLSCredentials";
            this.chkTLSCredentials.UseVisualStyleBackColor = true;
            // 
            // chkSNMPSettings
            // 
            resources.ApplyResources(this.chkSNMPSettings, "chkSNMPSettings");
            this.chkSNMPSettings.Name = "chkSNMPSettings";
            this.chkSNMPSettings.UseVisualStyleBackColor = true;
            // 
            // chkVpnSettings
            // 
            resources.ApplyResources(this.chkVpnSettings, "chkVpnSettings");
            this.chkVpnSettings.Name = "chkVpnSettings";
            this.chkVpnSettings.UseVisualStyleBackColor = true;
            // 
            // chkBxDialupSett
            // 
            resources.ApplyResources(this.chkBxDialupSett, "chkBxDialupSett");
            this.chkBxDialupSett.Name = "chkBxDialupSett";
            this.chkBxDialupSett.UseVisualStyleBackColor = true;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnDownload);
            resources.ApplyResources(this.pnlButtons, "pnlButtons");
            this.pnlButtons.Name = "pnlButtons";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // pnlDgv
            // 
            this.pnlDgv.Controls.Add(this.dgvDownload);
            resources.ApplyResources(this.pnlDgv, "pnlDgv");
            this.pnlDgv.Name = "pnlDgv";
            // 
            // dgvDownload
            // 
            this.dgvDownload.AllowUserToAddRows = false;
            this.dgvDownload.AllowUserToDeleteRows = false;
            this.dgvDownload.AllowUserToResizeRows = false;
            this.dgvDownload.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvDownload.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.dgvDownload.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvDownload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvDownload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCheck,
            this.colDeviceName,
            this.colIPAddr,
            this.colStatus});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDownload.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.dgvDownload, "dgvDownload");
            this.dgvDownload.Name = "dgvDownload";
            this.dgvDownload.RowHeadersVisible = false;
            // 
            // colCheck
            // 
            this.colCheck.FillWeight = 30F;
            resources.ApplyResources(this.colCheck, "colCheck");
            this.colCheck.Name = "colCheck";
            // 
            // colDeviceName
            // 
            this.colDeviceName.FillWeight = 99.49239F;
            resources.ApplyResources(this.colDeviceName, "colDeviceName");
            this.colDeviceName.Name = "colDeviceName";
            this.colDeviceName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colDeviceName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colIPAddr
            // 
            this.colIPAddr.FillWeight = 99.49239F;
            resources.ApplyResources(this.colIPAddr, "colIPAddr");
            this.colIPAddr.Name = "colIPAddr";
            // 
            // colStatus
            // 
            this.colStatus.FillWeight = 60F;
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.FillWeight = 99.49239F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn1, "dataGridViewTextBoxColumn1");
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // ipAddressColumn1
            // 
            this.ipAddressColumn1.FillWeight = 99.49239F;
            resources.ApplyResources(this.ipAddressColumn1, "ipAddressColumn1");
            this.ipAddressColumn1.Name = "ipAddressColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.FillWeight = 60F;
            resources.ApplyResources(this.dataGridViewTextBoxColumn2, "dataGridViewTextBoxColumn2");
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewComboBoxColumn1
            // 
            resources.ApplyResources(this.dataGridViewComboBoxColumn1, "dataGridViewComboBoxColumn1");
            this.dataGridViewComboBoxColumn1.Name = "dataGridViewComboBoxColumn1";
            // 
            // fclsDownloadAllFiles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlDgv);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.Name = "fclsDownloadAllFiles";
            this.pnlSettings.ResumeLayout(false);
            this.grpIP.ResumeLayout(false);
            this.grpIP.PerformLayout();
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlDgv.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDownload)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlSettings;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Panel pnlDgv;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.TextBox txtUpdatePack;
        private System.Windows.Forms.Button btnBrowseUpdatePack;
        private System.Windows.Forms.CheckBox chkUpdatePack;
        private System.Windows.Forms.TextBox txtBxConfigFile;
        private System.Windows.Forms.CheckBox chkBxConfigFile;
        private System.Windows.Forms.Button buttonBrowseConfigFile;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkTLSCredentials;
        private System.Windows.Forms.CheckBox chkSNMPSettings;
        private System.Windows.Forms.CheckBox chkVpnSettings;
        private System.Windows.Forms.CheckBox chkBxDialupSett;
        private System.Windows.Forms.DataGridView dgvDownload;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn colCheck;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeviceName;
        private EasyConnect.SupportControls.IPAddressColumn colIPAddr;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.CheckBox chkRALBETOSettings;
        private System.Windows.Forms.Label lblIPSettings;
        private System.Windows.Forms.ComboBox cmbBxIp;
        private System.Windows.Forms.GroupBox grpIP;
        private System.Windows.Forms.CheckBox chkDialInSettings;
        private System.Windows.Forms.CheckBox chkNATSettngs;
        private System.Windows.Forms.CheckBox chkWebHMISettings;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private EasyConnect.SupportControls.IPAddressColumn ipAddressColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    }
}
