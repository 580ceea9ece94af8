namespace EasyConnect.Communication.DCCP
{
    partial class fclsDownloadFiles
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsDownloadFiles));
            this.prgBar_old = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus_old = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlConfigurationFile = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnDownload = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.prgBar = new System.Windows.Forms.ToolStripProgressBar();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pnlConf = new System.Windows.Forms.Panel();
            this.panelConfig = new System.Windows.Forms.Panel();
            this.groupConfigFile = new System.Windows.Forms.GroupBox();
            this.txtBxConfigFile = new System.Windows.Forms.TextBox();
            this.chkBxConfigFile = new System.Windows.Forms.CheckBox();
            this.buttonBrowseConfigFile = new System.Windows.Forms.Button();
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
            this.groupOtherFiles = new System.Windows.Forms.GroupBox();
            this.txtIedName = new System.Windows.Forms.TextBox();
            this.chkIed = new System.Windows.Forms.CheckBox();
            this.txtUpdatePack = new System.Windows.Forms.TextBox();
            this.btnBrowseUpdatePack = new System.Windows.Forms.Button();
            this.chkUpdatePack = new System.Windows.Forms.CheckBox();
            this.txtLicenseFile = new System.Windows.Forms.TextBox();
            this.buttonBrowseLicenseFile = new System.Windows.Forms.Button();
            this.chkBxLicenseFile = new System.Windows.Forms.CheckBox();
            this.pnlHeaderIP = new System.Windows.Forms.Panel();
            this.panelHSBIP = new System.Windows.Forms.Panel();
            this.grpHSBConfig = new System.Windows.Forms.GroupBox();
            this.ipAddressStandby = new IPAddressControlLib.IPAddressControl();
            this.ipAddressMain = new IPAddressControlLib.IPAddressControl();
            this.labelStandbyIP = new System.Windows.Forms.Label();
            this.labelMainIP = new System.Windows.Forms.Label();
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
            this.pnlConfigurationFile.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlConf.SuspendLayout();
            this.panelConfig.SuspendLayout();
            this.groupConfigFile.SuspendLayout();
            this.grpSettings.SuspendLayout();
            this.groupOtherFiles.SuspendLayout();
            this.pnlHeaderIP.SuspendLayout();
            this.panelHSBIP.SuspendLayout();
            this.grpHSBConfig.SuspendLayout();
            this.panelIPDefault.SuspendLayout();
            this.gpBxDeviceIP.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gpBxDevice.SuspendLayout();
            this.SuspendLayout();
            // 
            // prgBar_old
            // 
            this.prgBar_old.Name = "prgBar_old";
            resources.ApplyResources(this.prgBar_old, "prgBar_old");
            // 
            // lblStatus_old
            // 
            this.lblStatus_old.Name = "lblStatus_old";
            resources.ApplyResources(this.lblStatus_old, "lblStatus_old");
            this.lblStatus_old.Spring = true;
            // 
            // pnlConfigurationFile
            // 
            this.pnlConfigurationFile.Controls.Add(this.pnlButtons);
            this.pnlConfigurationFile.Controls.Add(this.statusStrip1);
            this.pnlConfigurationFile.Controls.Add(this.pnlConf);
            this.pnlConfigurationFile.Controls.Add(this.pnlHeaderIP);
            resources.ApplyResources(this.pnlConfigurationFile, "pnlConfigurationFile");
            this.pnlConfigurationFile.Name = "pnlConfigurationFile";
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
            this.btnClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // btnDownload
            // 
            resources.ApplyResources(this.btnDownload, "btnDownload");
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgBar,
            this.lblStatus});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            // 
            // prgBar
            // 
            this.prgBar.Name = "prgBar";
            resources.ApplyResources(this.prgBar, "prgBar");
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            resources.ApplyResources(this.lblStatus, "lblStatus");
            // 
            // pnlConf
            // 
            this.pnlConf.Controls.Add(this.panelConfig);
            this.pnlConf.Controls.Add(this.grpSettings);
            this.pnlConf.Controls.Add(this.groupOtherFiles);
            resources.ApplyResources(this.pnlConf, "pnlConf");
            this.pnlConf.Name = "pnlConf";
            // 
            // panelConfig
            // 
            this.panelConfig.Controls.Add(this.groupConfigFile);
            resources.ApplyResources(this.panelConfig, "panelConfig");
            this.panelConfig.Name = "panelConfig";
            // 
            // groupConfigFile
            // 
            this.groupConfigFile.Controls.Add(this.txtBxConfigFile);
            this.groupConfigFile.Controls.Add(this.chkBxConfigFile);
            this.groupConfigFile.Controls.Add(this.buttonBrowseConfigFile);
            resources.ApplyResources(this.groupConfigFile, "groupConfigFile");
            this.groupConfigFile.Name = "groupConfigFile";
            this.groupConfigFile.TabStop = false;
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
            resources.ApplyResources(this.grpSettings, "grpSettings");
            this.grpSettings.Name = "grpSettings";
            this.grpSettings.TabStop = false;
            // 
            // chkPortForward
            // 
            resources.ApplyResources(this.chkPortForward, "chkPortForward");
            this.chkPortForward.Name = "chkPortForward";
            this.chkPortForward.UseVisualStyleBackColor = true;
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
            this.chkTLSCredentials.Click += new System.EventHandler(this.chkTLSCredentials_CheckedChanged);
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
            // groupOtherFiles
            // 
            this.groupOtherFiles.Controls.Add(this.txtIedName);
            this.groupOtherFiles.Controls.Add(this.chkIed);
            this.groupOtherFiles.Controls.Add(this.txtUpdatePack);
            this.groupOtherFiles.Controls.Add(this.btnBrowseUpdatePack);
            this.groupOtherFiles.Controls.Add(this.chkUpdatePack);
            this.groupOtherFiles.Controls.Add(this.txtLicenseFile);
            this.groupOtherFiles.Controls.Add(this.buttonBrowseLicenseFile);
            this.groupOtherFiles.Controls.Add(this.chkBxLicenseFile);
            resources.ApplyResources(this.groupOtherFiles, "groupOtherFiles");
            this.groupOtherFiles.Name = "groupOtherFiles";
            this.groupOtherFiles.TabStop = false;
            // 
            // txtIedName
            // 
            resources.ApplyResources(this.txtIedName, "txtIedName");
            this.txtIedName.Name = "txtIedName";
            // 
            // chkIed
            // 
            resources.ApplyResources(this.chkIed, "chkIed");
            this.chkIed.Name = "chkIed";
            this.chkIed.UseVisualStyleBackColor = true;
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
            // txtLicenseFile
            // 
            resources.ApplyResources(this.txtLicenseFile, "txtLicenseFile");
            this.txtLicenseFile.Name = "txtLicenseFile";
            // 
            // buttonBrowseLicenseFile
            // 
            resources.ApplyResources(this.buttonBrowseLicenseFile, "buttonBrowseLicenseFile");
            this.buttonBrowseLicenseFile.Name = "buttonBrowseLicenseFile";
            this.buttonBrowseLicenseFile.UseVisualStyleBackColor = true;
            this.buttonBrowseLicenseFile.Click += new System.EventHandler(this.buttonBrowseLicenseFile_Click);
            // 
            // chkBxLicenseFile
            // 
            resources.ApplyResources(this.chkBxLicenseFile, "chkBxLicenseFile");
            this.chkBxLicenseFile.Name = "chkBxLicenseFile";
            this.chkBxLicenseFile.UseVisualStyleBackColor = true;
            // 
            // pnlHeaderIP
            // 
            this.pnlHeaderIP.Controls.Add(this.panelHSBIP);
            this.pnlHeaderIP.Controls.Add(this.panelIPDefault);
            resources.ApplyResources(this.pnlHeaderIP, "pnlHeaderIP");
            this.pnlHeaderIP.Name = "pnlHeaderIP";
            // 
            // panelHSBIP
            // 
            this.panelHSBIP.Controls.Add(this.grpHSBConfig);
            resources.ApplyResources(this.panelHSBIP, "panelHSBIP");
            this.panelHSBIP.Name = "panelHSBIP";
            // 
            // grpHSBConfig
            // 
            this.grpHSBConfig.Controls.Add(this.ipAddressStandby);
            this.grpHSBConfig.Controls.Add(this.ipAddressMain);
            this.grpHSBConfig.Controls.Add(this.labelStandbyIP);
            this.grpHSBConfig.Controls.Add(this.labelMainIP);
            resources.ApplyResources(this.grpHSBConfig, "grpHSBConfig");
            this.grpHSBConfig.Name = "grpHSBConfig";
            this.grpHSBConfig.TabStop = false;
            // 
            // ipAddressStandby
            // 
            this.ipAddressStandby.AutoHeight = true;
            this.ipAddressStandby.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressStandby.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipAddressStandby, "ipAddressStandby");
            this.ipAddressStandby.Name = "ipAddressStandby";
            this.ipAddressStandby.ReadOnly = false;
            this.ipAddressStandby.MouseLeave += new System.EventHandler(this.ipAddressHot_Leave);
            // 
            // ipAddressMain
            // 
            this.ipAddressMain.AutoHeight = true;
            this.ipAddressMain.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddressMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipAddressMain, "ipAddressMain");
            this.ipAddressMain.Name = "ipAddressMain";
            this.ipAddressMain.ReadOnly = false;
            this.ipAddressMain.MouseLeave += new System.EventHandler(this.ipAddressWarm_Leave);
            // 
            // labelStandbyIP
            // 
            resources.ApplyResources(this.labelStandbyIP, "labelStandbyIP");
            this.labelStandbyIP.Name = "labelStandbyIP";
            // 
            // labelMainIP
            // 
            resources.ApplyResources(this.labelMainIP, "labelMainIP");
            this.labelMainIP.Name = "labelMainIP";
            // 
            // panelIPDefault
            // 
            this.panelIPDefault.Controls.Add(this.gpBxDeviceIP);
            resources.ApplyResources(this.panelIPDefault, "panelIPDefault");
            this.panelIPDefault.Name = "panelIPDefault";
            // 
            // gpBxDeviceIP
            // 
            this.gpBxDeviceIP.Controls.Add(this.ipAddrConnect);
            this.gpBxDeviceIP.Controls.Add(this.cmbIPAddress);
            this.gpBxDeviceIP.Controls.Add(this.lblIPAddress);
            resources.ApplyResources(this.gpBxDeviceIP, "gpBxDeviceIP");
            this.gpBxDeviceIP.Name = "gpBxDeviceIP";
            this.gpBxDeviceIP.TabStop = false;
            // 
            // ipAddrConnect
            // 
            this.ipAddrConnect.AutoHeight = true;
            this.ipAddrConnect.BackColor = System.Drawing.SystemColors.Window;
            this.ipAddrConnect.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.ipAddrConnect, "ipAddrConnect");
            this.ipAddrConnect.Name = "ipAddrConnect";
            this.ipAddrConnect.ReadOnly = false;
            // 
            // cmbIPAddress
            // 
            this.cmbIPAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIPAddress.FormattingEnabled = true;
            resources.ApplyResources(this.cmbIPAddress, "cmbIPAddress");
            this.cmbIPAddress.Name = "cmbIPAddress";
            this.cmbIPAddress.SelectedIndexChanged += new System.EventHandler(this.cmbConnectType_SelectedIndexChanged);
            // 
            // lblIPAddress
            // 
            resources.ApplyResources(this.lblIPAddress, "lblIPAddress");
            this.lblIPAddress.Name = "lblIPAddress";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.gpBxDevice);
            resources.ApplyResources(this.pnlHeader, "pnlHeader");
            this.pnlHeader.Name = "pnlHeader";
            // 
            // gpBxDevice
            // 
            this.gpBxDevice.Controls.Add(this.cmbDeviceModel);
            this.gpBxDevice.Controls.Add(this.cmbDeviceName);
            this.gpBxDevice.Controls.Add(this.lblDeviceName);
            resources.ApplyResources(this.gpBxDevice, "gpBxDevice");
            this.gpBxDevice.Name = "gpBxDevice";
            this.gpBxDevice.TabStop = false;
            // 
            // cmbDeviceModel
            // 
            this.cmbDeviceModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceModel.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDeviceModel, "cmbDeviceModel");
            this.cmbDeviceModel.Name = "cmbDeviceModel";
            this.cmbDeviceModel.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceModel_SelectedIndexChanged);
            // 
            // cmbDeviceName
            // 
            this.cmbDeviceName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDeviceName.FormattingEnabled = true;
            resources.ApplyResources(this.cmbDeviceName, "cmbDeviceName");
            this.cmbDeviceName.Name = "cmbDeviceName";
            this.cmbDeviceName.SelectedIndexChanged += new System.EventHandler(this.cmbDeviceName_SelectedIndexChanged);
            // 
            // lblDeviceName
            // 
            resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
            this.lblDeviceName.Name = "lblDeviceName";
            // 
            // fclsDownloadFiles
            // 
            this.AcceptButton = this.btnDownload;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.pnlConfigurationFile);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fclsDownloadFiles";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsDownloadFiles_FormClosing);
            this.pnlConfigurationFile.ResumeLayout(false);
            this.pnlConfigurationFile.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlConf.ResumeLayout(false);
            this.panelConfig.ResumeLayout(false);
            this.groupConfigFile.ResumeLayout(false);
            this.groupConfigFile.PerformLayout();
            this.grpSettings.ResumeLayout(false);
            this.grpSettings.PerformLayout();
            this.groupOtherFiles.ResumeLayout(false);
            this.groupOtherFiles.PerformLayout();
            this.pnlHeaderIP.ResumeLayout(false);
            this.panelHSBIP.ResumeLayout(false);
            this.grpHSBConfig.ResumeLayout(false);
            this.grpHSBConfig.PerformLayout();
            this.panelIPDefault.ResumeLayout(false);
            this.gpBxDeviceIP.ResumeLayout(false);
            this.gpBxDeviceIP.PerformLayout();
            this.pnlHeader.ResumeLayout(false);
            this.gpBxDevice.ResumeLayout(false);
            this.gpBxDevice.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripProgressBar prgBar_old;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus_old;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.GroupBox gpBxDevice;
        public System.Windows.Forms.ComboBox cmbDeviceModel;
        public System.Windows.Forms.ComboBox cmbDeviceName;
        private System.Windows.Forms.Label lblDeviceName;
        private System.Windows.Forms.Panel pnlConfigurationFile;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar prgBar;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
        private System.Windows.Forms.Panel pnlConf;
        private System.Windows.Forms.Panel panelConfig;
        private System.Windows.Forms.TextBox txtBxConfigFile;
        private System.Windows.Forms.CheckBox chkBxConfigFile;
        private System.Windows.Forms.Button buttonBrowseConfigFile;
        private System.Windows.Forms.GroupBox groupOtherFiles;
        private System.Windows.Forms.TextBox txtIedName;
        private System.Windows.Forms.CheckBox chkIed;
        private System.Windows.Forms.TextBox txtUpdatePack;
        private System.Windows.Forms.Button btnBrowseUpdatePack;
        private System.Windows.Forms.CheckBox chkUpdatePack;
        private System.Windows.Forms.TextBox txtLicenseFile;
        private System.Windows.Forms.Button buttonBrowseLicenseFile;
        private System.Windows.Forms.CheckBox chkBxLicenseFile;
        private System.Windows.Forms.Panel pnlHeaderIP;
        private System.Windows.Forms.GroupBox grpHSBConfig;
        private IPAddressControlLib.IPAddressControl ipAddressStandby;
        private IPAddressControlLib.IPAddressControl ipAddressMain;
        private System.Windows.Forms.Label labelStandbyIP;
        private System.Windows.Forms.Label labelMainIP;
        private System.Windows.Forms.GroupBox gpBxDeviceIP;
        private IPAddressControlLib.IPAddressControl ipAddrConnect;
        public System.Windows.Forms.ComboBox cmbIPAddress;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.GroupBox grpSettings;
        private System.Windows.Forms.CheckBox chkWebHMISettings;
        private System.Windows.Forms.CheckBox chkNATSettngs;
        private System.Windows.Forms.CheckBox chkDialInSettings;
        private System.Windows.Forms.CheckBox chkRALBETOSettings;
        private System.Windows.Forms.CheckBox chkTLSCredentials;
        private System.Windows.Forms.CheckBox chkSNMPSettings;
        private System.Windows.Forms.CheckBox chkVpnSettings;
        private System.Windows.Forms.CheckBox chkBxDialupSett;
        private System.Windows.Forms.Panel panelHSBIP;
        private System.Windows.Forms.Panel panelIPDefault;
        private System.Windows.Forms.GroupBox groupConfigFile;
        private System.Windows.Forms.CheckBox chkPortForward;
    }
}
