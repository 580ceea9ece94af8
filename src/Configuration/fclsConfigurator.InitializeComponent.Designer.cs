using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : KryptonForm
    {
        #region Windows Form Designer generated code


        /// <summary>
        /// This method is for internal use.  
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fclsConfigurator));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitterTreeAndBtns = new System.Windows.Forms.SplitContainer();
            this.MainTree = new System.Windows.Forms.TreeView();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.panTreeRight = new System.Windows.Forms.Panel();
            this.panTreeBtm = new System.Windows.Forms.Panel();
            this.panTreeLeft = new System.Windows.Forms.Panel();
            this.panTreeTop = new System.Windows.Forms.Panel();
            this.panDiagnostics = new System.Windows.Forms.Panel();
            this.tableDiagnostics = new System.Windows.Forms.TableLayoutPanel();
            this.linkTrafficMonitor = new System.Windows.Forms.LinkLabel();
            this.linkPDCDiagnostics = new System.Windows.Forms.LinkLabel();
            this.btnDiagnostics = new System.Windows.Forms.Button();
            this.panBtnsCentre = new System.Windows.Forms.Panel();
            this.panSettings = new System.Windows.Forms.Panel();
            this.tableSettings = new System.Windows.Forms.TableLayoutPanel();
            this.linkUpdatePPPFiles = new System.Windows.Forms.LinkLabel();
            this.linkUpdateLicense = new System.Windows.Forms.LinkLabel();
            this.linkIpConfig = new System.Windows.Forms.LinkLabel();
            this.linkUpdate = new System.Windows.Forms.LinkLabel();
            this.linkStopFirmware = new System.Windows.Forms.LinkLabel();
            this.linkStartFirmware = new System.Windows.Forms.LinkLabel();
            this.linkDownload = new System.Windows.Forms.LinkLabel();
            this.linkUpload = new System.Windows.Forms.LinkLabel();
            this.linkRestart = new System.Windows.Forms.LinkLabel();
            this.linkScan = new System.Windows.Forms.LinkLabel();
            this.linkVersionInfo = new System.Windows.Forms.LinkLabel();
            this.linkTimeZoneInfo = new System.Windows.Forms.LinkLabel();
            this.btnSettings = new System.Windows.Forms.Button();
            this.panBtnsRight = new System.Windows.Forms.Panel();
            this.panBtnsLeft = new System.Windows.Forms.Panel();
            this.panBtnsBtm = new System.Windows.Forms.Panel();
            this.panBtnsTop = new System.Windows.Forms.Panel();
            this.mnuMainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.mnuFileMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRecentFiles = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuView = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuViewToolbars = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRestart = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuScan = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuIPConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVersionInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStartFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStopFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTimeZoneInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuApplyConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDBDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRoutingConfiguration = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuResetSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTrafficMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPDCDiagnostics = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCIPLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGenLogs = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDBMonitor = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGatewayLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEthPacketCapture = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSysPdcLog = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuRALBETOPortSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolAuditrail = new System.Windows.Forms.ToolStripMenuItem();
            this.tooleventStateConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.toolAPIConf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsetLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.toolGNUPath = new System.Windows.Forms.ToolStripMenuItem();
            this.toolCloudSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolAddCloudLicense = new System.Windows.Forms.ToolStripMenuItem();
            this.toolConfSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolchangePassword = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productUserGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolUserManagement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolManageUsers = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileTreeConfiguration = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.conMnuStrAddConverter = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrMasterSerial = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDNPSerialMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC101Master = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC103Master = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrModbusRTUMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSPAMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSELMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrCourierMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSEPAMModbusMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSelbevioModbusMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDLMSMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrRP570Master = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrRTKMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrEXCOMMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC1107Master = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrZigbeeSEPMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrEventLoggerMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrMasterTCP = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDNPTCPMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC104Master = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrModbusTCPMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrMasterTCPUDP = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrC37118Master = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrMasterCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSlaveSerial = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDNPSerialSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC101Slave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC103Slave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrModbusRTUSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrNMEA0183Slave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrRP570Slave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSlaveTCP = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDNPTCPSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC104Slave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrModbusTCPSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSlaveTCPUDP = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrC37118Stream = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDLMSSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSlaveCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrPeer = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC61850Client = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIEC61850Server = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrTransparent = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSNTP = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrICCPPeer = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrPeerCustom = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDataConcentrator = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrFileTransfer = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrFileTransferClient = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrFileTransferServer = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrHSBMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrIOBoardMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrRALBETOSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrLogicInterfaceMaster = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSNMPTCPSlave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrModifyConverter = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNCOEM = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNCS1R1OEM = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNCS2R1OEM = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNCS4R1OEM = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNCS4R2OEM = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC1000Series = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC1000 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC2000Series = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC2000S2R1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC2000S6R1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC2000S6F1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC2000S4R2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000Series = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S8R3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S12R2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S12R2F2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S12R4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S12R4F1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S12R6PDC = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S12R6M2MGateway = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S16R4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC4000 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC4000PDC = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC4000CCG = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC4021M2MGateway = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC4000Cloud = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC1700 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC1711 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifyKSGL = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifyKSGLM = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifyKSGLP = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifyKSGLS = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifyKSGLS1R1OEM = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifyKSGLS2R1OEM = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifyKPG16 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S16R2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S16F2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S8R2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ConMnuStrModifySYNC3000S12R6 = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddStation = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrICCPConfigUtility = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportICCPCONFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportOSICONFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportICCPConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportICCPOSIFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrGenerateNodes = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuGOOSEPublisher = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuGOOSESubscriber = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddTChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddRChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddPoints = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDiagnosticPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDigitalInput = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAnalogInput = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDigitalOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAnalogOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrCounters = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrBitString = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrParameter = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrReference = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrString = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrBitStringOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddInput = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrRetrieve = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrModifyTLSSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuAddServer = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrICDManager = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportCIDFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportICDFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportICDFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportSCDFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportCIDFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportIIDFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportIIDFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuAddClient = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportSELFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportSELFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrRetrieveSELFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportDeviceConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportDevConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportTLSCertificate = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrNew = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSave = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrUploadDeviceConfigFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrScanDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrUpdateDevice = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportECCert = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAutoMap = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportExcel = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrEditLanSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrConfigureLanSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddDialup = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddVPN = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddSNMP = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSlaveMapping = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrLocateScripts = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSendRalbeto = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddRALBETOSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrChangeRALBETOAdmin = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddDialin = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrLocateDialInScripts = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddNAT = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportVPNCerts = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSaveRevision = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrLoadRevision = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrExportVariableList = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddVariables = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuRename = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddWebServer = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddDiagram = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrSetPrefernce = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuEventAndAlarms = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportVPNCerts = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrEventTemplate = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStr1800LogSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddDataProfile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrGenerateFile = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrCopyAll = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrImportDevLicnse = new System.Windows.Forms.ToolStripMenuItem();
            this.conMnuStrAddLogging = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolFileNew = new System.Windows.Forms.ToolStripButton();
            this.toolFileOpen = new System.Windows.Forms.ToolStripButton();
            this.toolFileSave = new System.Windows.Forms.ToolStripButton();
            this.pnlToolbar = new System.Windows.Forms.Panel();
            this.toolStripLogout = new System.Windows.Forms.ToolStrip();
            this.toolStripBtnLogout = new System.Windows.Forms.ToolStripButton();
            this.toolStripHelp = new System.Windows.Forms.ToolStrip();
            this.toolHelp = new System.Windows.Forms.ToolStripButton();
            this.toolAbout = new System.Windows.Forms.ToolStripButton();
            this.toolStripDiagnostics = new System.Windows.Forms.ToolStrip();
            this.toolTrafficMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolStrPDCDiagnostics = new System.Windows.Forms.ToolStripButton();
            this.toolCipLog = new System.Windows.Forms.ToolStripButton();
            this.toolGenLog = new System.Windows.Forms.ToolStripButton();
            this.toolSyncDBMonitor = new System.Windows.Forms.ToolStripButton();
            this.toolGatewayLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDevLog = new System.Windows.Forms.ToolStripButton();
            this.toolStripSettings = new System.Windows.Forms.ToolStrip();
            this.toolDownload = new System.Windows.Forms.ToolStripButton();
            this.toolUpload = new System.Windows.Forms.ToolStripButton();
            this.toolRestart = new System.Windows.Forms.ToolStripButton();
            this.toolScan = new System.Windows.Forms.ToolStripButton();
            this.toolIPConfiguration = new System.Windows.Forms.ToolStripButton();
            this.toolDNSConfig = new System.Windows.Forms.ToolStripButton();
            this.toolVersionInfo = new System.Windows.Forms.ToolStripButton();
            this.toolUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolStartFirmware = new System.Windows.Forms.ToolStripButton();
            this.toolStopFirmware = new System.Windows.Forms.ToolStripButton();
            this.toolTimeZoneInfo = new System.Windows.Forms.ToolStripButton();
            this.toolApplyConfig = new System.Windows.Forms.ToolStripButton();
            this.toolDBDelete = new System.Windows.Forms.ToolStripButton();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statsStripECVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.conMnuStrSatecModbusMaster = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitterTreeAndBtns)).BeginInit();
            this.splitterTreeAndBtns.Panel1.SuspendLayout();
            this.splitterTreeAndBtns.Panel2.SuspendLayout();
            this.splitterTreeAndBtns.SuspendLayout();
            this.panDiagnostics.SuspendLayout();
            this.tableDiagnostics.SuspendLayout();
            this.panSettings.SuspendLayout();
            this.tableSettings.SuspendLayout();
            this.mnuMainMenuStrip.SuspendLayout();
            this.menuFileTreeConfiguration.SuspendLayout();
            this.toolStripMain.SuspendLayout();
            this.pnlToolbar.SuspendLayout();
            this.toolStripLogout.SuspendLayout();
            this.toolStripHelp.SuspendLayout();
            this.toolStripDiagnostics.SuspendLayout();
            this.toolStripSettings.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.splitterTreeAndBtns);
            // 
            // splitContainer1.Panel2
            // 
            resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            // 
            // splitterTreeAndBtns
            // 
            this.splitterTreeAndBtns.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.splitterTreeAndBtns, "splitterTreeAndBtns");
            this.splitterTreeAndBtns.Name = "splitterTreeAndBtns";
            // 
            // splitterTreeAndBtns.Panel1
            // 
            resources.ApplyResources(this.splitterTreeAndBtns.Panel1, "splitterTreeAndBtns.Panel1");
            this.splitterTreeAndBtns.Panel1.Controls.Add(this.MainTree);
            this.splitterTreeAndBtns.Panel1.Controls.Add(this.panTreeRight);
            this.splitterTreeAndBtns.Panel1.Controls.Add(this.panTreeBtm);
            this.splitterTreeAndBtns.Panel1.Controls.Add(this.panTreeLeft);
            this.splitterTreeAndBtns.Panel1.Controls.Add(this.panTreeTop);
            // 
            // splitterTreeAndBtns.Panel2
            // 
            resources.ApplyResources(this.splitterTreeAndBtns.Panel2, "splitterTreeAndBtns.Panel2");
            this.splitterTreeAndBtns.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitterTreeAndBtns.Panel2.Controls.Add(this.panDiagnostics);
            this.splitterTreeAndBtns.Panel2.Controls.Add(this.panBtnsCentre);
            this.splitterTreeAndBtns.Panel2.Controls.Add(this.panSettings);
            this.splitterTreeAndBtns.Panel2.Controls.Add(this.panBtnsRight);
            this.splitterTreeAndBtns.Panel2.Controls.Add(this.panBtnsLeft);
            this.splitterTreeAndBtns.Panel2.Controls.Add(this.panBtnsBtm);
            this.splitterTreeAndBtns.Panel2.Controls.Add(this.panBtnsTop);
            this.splitterTreeAndBtns.Panel2Collapsed = true;
            // 
            // MainTree
            // 
            this.MainTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.MainTree, "MainTree");
            this.MainTree.HideSelection = false;
            this.MainTree.ImageList = this.imgList;
            this.MainTree.ItemHeight = 18;
            this.MainTree.Name = "MainTree";
            this.MainTree.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.MainTree_AfterCollapse);
            this.MainTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.MainTree_AfterSelect);
            this.MainTree.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainTree_KeyDown);
            this.MainTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MainTree_MouseUp);
            // 
            // imgList
            // 
            this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
            this.imgList.TransparentColor = System.Drawing.Color.White;
            this.imgList.Images.SetKeyName(0, "blank");
            this.imgList.Images.SetKeyName(1, "converter");
            this.imgList.Images.SetKeyName(2, "channel");
            this.imgList.Images.SetKeyName(3, "rChannel");
            this.imgList.Images.SetKeyName(4, "tChannel");
            this.imgList.Images.SetKeyName(5, "station");
            this.imgList.Images.SetKeyName(6, "input");
            this.imgList.Images.SetKeyName(7, "output");
            this.imgList.Images.SetKeyName(8, "profile");
            this.imgList.Images.SetKeyName(9, "mapping");
            this.imgList.Images.SetKeyName(10, "startFirmware");
            this.imgList.Images.SetKeyName(11, "stopFirmware");
            this.imgList.Images.SetKeyName(12, "connect");
            this.imgList.Images.SetKeyName(13, "disConnect");
            this.imgList.Images.SetKeyName(14, "arrowUp");
            this.imgList.Images.SetKeyName(15, "arrowDown");
            this.imgList.Images.SetKeyName(16, "configuration");
            this.imgList.Images.SetKeyName(17, "devices");
            this.imgList.Images.SetKeyName(18, "networkDesign");
            this.imgList.Images.SetKeyName(19, "protocolConfig");
            this.imgList.Images.SetKeyName(20, "diagnostics");
            this.imgList.Images.SetKeyName(21, "settings");
            this.imgList.Images.SetKeyName(22, "lanSettings");
            this.imgList.Images.SetKeyName(23, "serialPortSettings");
            this.imgList.Images.SetKeyName(24, "dialup");
            this.imgList.Images.SetKeyName(25, "vpnDesign");
            this.imgList.Images.SetKeyName(26, "vpnServer");
            this.imgList.Images.SetKeyName(27, "vpnClient");
            this.imgList.Images.SetKeyName(28, "ralbetoIcon");
            this.imgList.Images.SetKeyName(29, "firewallIcon");
            this.imgList.Images.SetKeyName(30, "natrulesIcon");
            this.imgList.Images.SetKeyName(31, "netwrk.ico");
            this.imgList.Images.SetKeyName(32, "globe.ico");
            this.imgList.Images.SetKeyName(33, "web16.ico");
            this.imgList.Images.SetKeyName(34, "event.ico");
            this.imgList.Images.SetKeyName(35, "webpage.ico");
            this.imgList.Images.SetKeyName(36, "rf.ico");
            this.imgList.Images.SetKeyName(37, "portFwd.ico");
            this.imgList.Images.SetKeyName(38, "Logging.ico");
            this.imgList.Images.SetKeyName(39, "timeSync.ico");
            // 
            // panTreeRight
            // 
            this.panTreeRight.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panTreeRight, "panTreeRight");
            this.panTreeRight.Name = "panTreeRight";
            // 
            // panTreeBtm
            // 
            this.panTreeBtm.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panTreeBtm, "panTreeBtm");
            this.panTreeBtm.Name = "panTreeBtm";
            // 
            // panTreeLeft
            // 
            this.panTreeLeft.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panTreeLeft, "panTreeLeft");
            this.panTreeLeft.Name = "panTreeLeft";
            // 
            // panTreeTop
            // 
            this.panTreeTop.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panTreeTop, "panTreeTop");
            this.panTreeTop.Name = "panTreeTop";
            // 
            // panDiagnostics
            // 
            resources.ApplyResources(this.panDiagnostics, "panDiagnostics");
            this.panDiagnostics.Controls.Add(this.tableDiagnostics);
            this.panDiagnostics.Controls.Add(this.btnDiagnostics);
            this.panDiagnostics.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panDiagnostics.Name = "panDiagnostics";
            // 
            // tableDiagnostics
            // 
            resources.ApplyResources(this.tableDiagnostics, "tableDiagnostics");
            this.tableDiagnostics.BackColor = System.Drawing.SystemColors.Window;
            this.tableDiagnostics.Controls.Add(this.linkTrafficMonitor, 0, 0);
            this.tableDiagnostics.Controls.Add(this.linkPDCDiagnostics, 0, 1);
            this.tableDiagnostics.Name = "tableDiagnostics";
            // 
            // linkTrafficMonitor
            // 
            resources.ApplyResources(this.linkTrafficMonitor, "linkTrafficMonitor");
            this.linkTrafficMonitor.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkTrafficMonitor.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkTrafficMonitor.LinkColor = System.Drawing.Color.Black;
            this.linkTrafficMonitor.Name = "linkTrafficMonitor";
            this.linkTrafficMonitor.TabStop = true;
            this.linkTrafficMonitor.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkTrafficMonitor.Click += new System.EventHandler(this.trafficMonitor_Click);
            // 
            // linkPDCDiagnostics
            // 
            resources.ApplyResources(this.linkPDCDiagnostics, "linkPDCDiagnostics");
            this.linkPDCDiagnostics.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkPDCDiagnostics.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkPDCDiagnostics.LinkColor = System.Drawing.Color.Black;
            this.linkPDCDiagnostics.Name = "linkPDCDiagnostics";
            this.linkPDCDiagnostics.TabStop = true;
            this.linkPDCDiagnostics.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkPDCDiagnostics.Click += new System.EventHandler(this.PDCDiagnostics_Click);
            // 
            // btnDiagnostics
            // 
            this.btnDiagnostics.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnDiagnostics.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnDiagnostics, "btnDiagnostics");
            this.btnDiagnostics.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.btnDiagnostics.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnDiagnostics.Name = "btnDiagnostics";
            this.btnDiagnostics.UseVisualStyleBackColor = false;
            this.btnDiagnostics.Click += new System.EventHandler(this.btnDiagnostics_Click);
            // 
            // panBtnsCentre
            // 
            this.panBtnsCentre.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panBtnsCentre, "panBtnsCentre");
            this.panBtnsCentre.Name = "panBtnsCentre";
            // 
            // panSettings
            // 
            resources.ApplyResources(this.panSettings, "panSettings");
            this.panSettings.Controls.Add(this.tableSettings);
            this.panSettings.Controls.Add(this.btnSettings);
            this.panSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panSettings.Name = "panSettings";
            // 
            // tableSettings
            // 
            resources.ApplyResources(this.tableSettings, "tableSettings");
            this.tableSettings.BackColor = System.Drawing.SystemColors.Window;
            this.tableSettings.Controls.Add(this.linkUpdatePPPFiles, 0, 10);
            this.tableSettings.Controls.Add(this.linkUpdateLicense, 0, 9);
            this.tableSettings.Controls.Add(this.linkIpConfig, 0, 4);
            this.tableSettings.Controls.Add(this.linkUpdate, 0, 6);
            this.tableSettings.Controls.Add(this.linkStopFirmware, 0, 8);
            this.tableSettings.Controls.Add(this.linkStartFirmware, 0, 7);
            this.tableSettings.Controls.Add(this.linkDownload, 0, 0);
            this.tableSettings.Controls.Add(this.linkUpload, 0, 1);
            this.tableSettings.Controls.Add(this.linkRestart, 0, 2);
            this.tableSettings.Controls.Add(this.linkScan, 0, 3);
            this.tableSettings.Controls.Add(this.linkVersionInfo, 0, 5);
            this.tableSettings.Controls.Add(this.linkTimeZoneInfo, 0, 11);
            this.tableSettings.Name = "tableSettings";
            // 
            // linkUpdatePPPFiles
            // 
            resources.ApplyResources(this.linkUpdatePPPFiles, "linkUpdatePPPFiles");
            this.linkUpdatePPPFiles.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkUpdatePPPFiles.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkUpdatePPPFiles.LinkColor = System.Drawing.Color.Black;
            this.linkUpdatePPPFiles.Name = "linkUpdatePPPFiles";
            this.linkUpdatePPPFiles.TabStop = true;
            this.linkUpdatePPPFiles.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkUpdatePPPFiles.Click += new System.EventHandler(this.UpdatePPPFiles_Click);
            // 
            // linkUpdateLicense
            // 
            resources.ApplyResources(this.linkUpdateLicense, "linkUpdateLicense");
            this.linkUpdateLicense.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkUpdateLicense.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkUpdateLicense.LinkColor = System.Drawing.Color.Black;
            this.linkUpdateLicense.Name = "linkUpdateLicense";
            this.linkUpdateLicense.TabStop = true;
            this.linkUpdateLicense.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkUpdateLicense.Click += new System.EventHandler(this.UpdateLicense_Click);
            // 
            // linkIpConfig
            // 
            resources.ApplyResources(this.linkIpConfig, "linkIpConfig");
            this.linkIpConfig.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkIpConfig.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkIpConfig.LinkColor = System.Drawing.Color.Black;
            this.linkIpConfig.Name = "linkIpConfig";
            this.linkIpConfig.TabStop = true;
            this.linkIpConfig.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkIpConfig.Click += new System.EventHandler(this.ipConfig_Click);
            // 
            // linkUpdate
            // 
            resources.ApplyResources(this.linkUpdate, "linkUpdate");
            this.linkUpdate.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkUpdate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkUpdate.LinkColor = System.Drawing.Color.Black;
            this.linkUpdate.Name = "linkUpdate";
            this.linkUpdate.TabStop = true;
            this.linkUpdate.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkUpdate.Click += new System.EventHandler(this.update_Click);
            // 
            // linkStopFirmware
            // 
            resources.ApplyResources(this.linkStopFirmware, "linkStopFirmware");
            this.linkStopFirmware.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkStopFirmware.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkStopFirmware.LinkColor = System.Drawing.Color.Black;
            this.linkStopFirmware.Name = "linkStopFirmware";
            this.linkStopFirmware.TabStop = true;
            this.linkStopFirmware.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkStopFirmware.Click += new System.EventHandler(this.StopFirmware_Click);
            // 
            // linkStartFirmware
            // 
            resources.ApplyResources(this.linkStartFirmware, "linkStartFirmware");
            this.linkStartFirmware.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkStartFirmware.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkStartFirmware.LinkColor = System.Drawing.Color.Black;
            this.linkStartFirmware.Name = "linkStartFirmware";
            this.linkStartFirmware.TabStop = true;
            this.linkStartFirmware.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkStartFirmware.Click += new System.EventHandler(this.StartFirmware_Click);
            // 
            // linkDownload
            // 
            resources.ApplyResources(this.linkDownload, "linkDownload");
            this.linkDownload.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkDownload.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkDownload.LinkColor = System.Drawing.Color.Black;
            this.linkDownload.Name = "linkDownload";
            this.linkDownload.TabStop = true;
            this.linkDownload.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkDownload.Click += new System.EventHandler(this.download_Click);
            // 
            // linkUpload
            // 
            resources.ApplyResources(this.linkUpload, "linkUpload");
            this.linkUpload.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkUpload.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkUpload.LinkColor = System.Drawing.Color.Black;
            this.linkUpload.Name = "linkUpload";
            this.linkUpload.TabStop = true;
            this.linkUpload.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkUpload.Click += new System.EventHandler(this.upload_Click);
            // 
            // linkRestart
            // 
            resources.ApplyResources(this.linkRestart, "linkRestart");
            this.linkRestart.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkRestart.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkRestart.LinkColor = System.Drawing.Color.Black;
            this.linkRestart.Name = "linkRestart";
            this.linkRestart.TabStop = true;
            this.linkRestart.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkRestart.Click += new System.EventHandler(this.restart_Click);
            // 
            // linkScan
            // 
            resources.ApplyResources(this.linkScan, "linkScan");
            this.linkScan.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkScan.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkScan.LinkColor = System.Drawing.Color.Black;
            this.linkScan.Name = "linkScan";
            this.linkScan.TabStop = true;
            this.linkScan.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkScan.Click += new System.EventHandler(this.scan_Click);
            // 
            // linkVersionInfo
            // 
            resources.ApplyResources(this.linkVersionInfo, "linkVersionInfo");
            this.linkVersionInfo.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkVersionInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkVersionInfo.LinkColor = System.Drawing.Color.Black;
            this.linkVersionInfo.Name = "linkVersionInfo";
            this.linkVersionInfo.TabStop = true;
            this.linkVersionInfo.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkVersionInfo.Click += new System.EventHandler(this.versionInfo_Click);
            // 
            // linkTimeZoneInfo
            // 
            resources.ApplyResources(this.linkTimeZoneInfo, "linkTimeZoneInfo");
            this.linkTimeZoneInfo.DisabledLinkColor = System.Drawing.Color.Silver;
            this.linkTimeZoneInfo.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkTimeZoneInfo.LinkColor = System.Drawing.Color.Black;
            this.linkTimeZoneInfo.Name = "linkTimeZoneInfo";
            this.linkTimeZoneInfo.TabStop = true;
            this.linkTimeZoneInfo.VisitedLinkColor = System.Drawing.Color.Black;
            this.linkTimeZoneInfo.Click += new System.EventHandler(this.timezoneInfo_Click);
            // 
            // btnSettings
            // 
            this.btnSettings.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.btnSettings, "btnSettings");
            this.btnSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.LightBlue;
            this.btnSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.UseVisualStyleBackColor = false;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // panBtnsRight
            // 
            this.panBtnsRight.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panBtnsRight, "panBtnsRight");
            this.panBtnsRight.Name = "panBtnsRight";
            // 
            // panBtnsLeft
            // 
            this.panBtnsLeft.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panBtnsLeft, "panBtnsLeft");
            this.panBtnsLeft.Name = "panBtnsLeft";
            // 
            // panBtnsBtm
            // 
            this.panBtnsBtm.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panBtnsBtm, "panBtnsBtm");
            this.panBtnsBtm.Name = "panBtnsBtm";
            // 
            // panBtnsTop
            // 
            this.panBtnsTop.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.panBtnsTop, "panBtnsTop");
            this.panBtnsTop.Name = "panBtnsTop";
            // 
            // mnuMainMenuStrip
            // 
            this.mnuMainMenuStrip.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuMainMenuStrip, "mnuMainMenuStrip");
            this.mnuMainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileMenu,
            this.mnuView,
            this.mnuConfiguration,
            this.mnuSettings,
            this.mnuDiagnostics,
            this.mnuTools,
            this.toolPreferences,
            this.helpToolStripMenuItem,
            this.toolUserManagement});
            this.mnuMainMenuStrip.Name = "mnuMainMenuStrip";
            // 
            // mnuFileMenu
            // 
            this.mnuFileMenu.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mnuFileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileNew,
            this.mnuFileOpen,
            this.mnuFileSave,
            this.mnuFileSaveAs,
            this.mnuRecentFiles,
            this.mnuExit});
            this.mnuFileMenu.Name = "mnuFileMenu";
            resources.ApplyResources(this.mnuFileMenu, "mnuFileMenu");
            this.mnuFileMenu.DropDownOpening += new System.EventHandler(this.mnuFileMenu_DropDownOpening);
            // 
            // mnuFileNew
            // 
            this.mnuFileNew.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuFileNew, "mnuFileNew");
            this.mnuFileNew.Name = "mnuFileNew";
            this.mnuFileNew.Click += new System.EventHandler(this.File_New_Click);
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuFileOpen, "mnuFileOpen");
            this.mnuFileOpen.Name = "mnuFileOpen";
            this.mnuFileOpen.Click += new System.EventHandler(this.File_Open_Click);
            // 
            // mnuFileSave
            // 
            this.mnuFileSave.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuFileSave, "mnuFileSave");
            this.mnuFileSave.Name = "mnuFileSave";
            this.mnuFileSave.Click += new System.EventHandler(this.File_Save_Click);
            // 
            // mnuFileSaveAs
            // 
            this.mnuFileSaveAs.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mnuFileSaveAs.Name = "mnuFileSaveAs";
            resources.ApplyResources(this.mnuFileSaveAs, "mnuFileSaveAs");
            this.mnuFileSaveAs.Click += new System.EventHandler(this.FileSaveAs_Click);
            // 
            // mnuRecentFiles
            // 
            this.mnuRecentFiles.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mnuRecentFiles.Name = "mnuRecentFiles";
            resources.ApplyResources(this.mnuRecentFiles, "mnuRecentFiles");
            // 
            // mnuExit
            // 
            this.mnuExit.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuExit, "mnuExit");
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Click += new System.EventHandler(this.File_Exit_Click);
            // 
            // mnuView
            // 
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewToolbars});
            this.mnuView.Name = "mnuView";
            resources.ApplyResources(this.mnuView, "mnuView");
            // 
            // mnuViewToolbars
            // 
            this.mnuViewToolbars.BackColor = System.Drawing.Color.LightSteelBlue;
            this.mnuViewToolbars.Name = "mnuViewToolbars";
            resources.ApplyResources(this.mnuViewToolbars, "mnuViewToolbars");
            this.mnuViewToolbars.DropDownOpening += new System.EventHandler(this.mnuViewToolbars_DropDownOpening);
            // 
            // mnuConfiguration
            // 
            this.mnuConfiguration.Name = "mnuConfiguration";
            resources.ApplyResources(this.mnuConfiguration, "mnuConfiguration");
            this.mnuConfiguration.DropDownOpening += new System.EventHandler(this.mnuConfiguration_DropDownOpening);
            // 
            // mnuSettings
            // 
            this.mnuSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDownload,
            this.mnuUpload,
            this.mnuRestart,
            this.mnuScan,
            this.mnuIPConfiguration,
            this.mnuVersionInfo,
            this.mnuUpdate,
            this.mnuStartFirmware,
            this.mnuStopFirmware,
            this.mnuTimeZoneInfo,
            this.mnuApplyConfig,
            this.mnuDBDelete,
            this.mnuRoutingConfiguration,
            this.mnuResetSettings});
            this.mnuSettings.Name = "mnuSettings";
            resources.ApplyResources(this.mnuSettings, "mnuSettings");
            // 
            // mnuDownload
            // 
            this.mnuDownload.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuDownload, "mnuDownload");
            this.mnuDownload.Name = "mnuDownload";
            this.mnuDownload.Click += new System.EventHandler(this.download_Click);
            // 
            // mnuUpload
            // 
            this.mnuUpload.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuUpload, "mnuUpload");
            this.mnuUpload.Name = "mnuUpload";
            this.mnuUpload.Click += new System.EventHandler(this.upload_Click);
            // 
            // mnuRestart
            // 
            this.mnuRestart.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuRestart, "mnuRestart");
            this.mnuRestart.Name = "mnuRestart";
            this.mnuRestart.Click += new System.EventHandler(this.restart_Click);
            // 
            // mnuScan
            // 
            this.mnuScan.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuScan, "mnuScan");
            this.mnuScan.Name = "mnuScan";
            this.mnuScan.Click += new System.EventHandler(this.scan_Click);
            // 
            // mnuIPConfiguration
            // 
            this.mnuIPConfiguration.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuIPConfiguration, "mnuIPConfiguration");
            this.mnuIPConfiguration.Name = "mnuIPConfiguration";
            this.mnuIPConfiguration.Click += new System.EventHandler(this.ipConfig_Click);
            // 
            // mnuVersionInfo
            // 
            this.mnuVersionInfo.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuVersionInfo, "mnuVersionInfo");
            this.mnuVersionInfo.Name = "mnuVersionInfo";
            this.mnuVersionInfo.Click += new System.EventHandler(this.versionInfo_Click);
            // 
            // mnuUpdate
            // 
            this.mnuUpdate.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuUpdate, "mnuUpdate");
            this.mnuUpdate.Name = "mnuUpdate";
            this.mnuUpdate.Click += new System.EventHandler(this.update_Click);
            // 
            // mnuStartFirmware
            // 
            this.mnuStartFirmware.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuStartFirmware, "mnuStartFirmware");
            this.mnuStartFirmware.Name = "mnuStartFirmware";
            this.mnuStartFirmware.Click += new System.EventHandler(this.StartFirmware_Click);
            // 
            // mnuStopFirmware
            // 
            this.mnuStopFirmware.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuStopFirmware, "mnuStopFirmware");
            this.mnuStopFirmware.Name = "mnuStopFirmware";
            this.mnuStopFirmware.Click += new System.EventHandler(this.StopFirmware_Click);
            // 
            // mnuTimeZoneInfo
            // 
            this.mnuTimeZoneInfo.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuTimeZoneInfo, "mnuTimeZoneInfo");
            this.mnuTimeZoneInfo.Name = "mnuTimeZoneInfo";
            this.mnuTimeZoneInfo.Click += new System.EventHandler(this.timezoneInfo_Click);
            // 
            // mnuApplyConfig
            // 
            this.mnuApplyConfig.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuApplyConfig, "mnuApplyConfig");
            this.mnuApplyConfig.Name = "mnuApplyConfig";
            this.mnuApplyConfig.Click += new System.EventHandler(this.ApplyConfig_Click);
            // 
            // mnuDBDelete
            // 
            this.mnuDBDelete.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuDBDelete, "mnuDBDelete");
            this.mnuDBDelete.Name = "mnuDBDelete";
            this.mnuDBDelete.Click += new System.EventHandler(this.toolDBDelete_Click);
            // 
            // mnuRoutingConfiguration
            // 
            this.mnuRoutingConfiguration.Image = global::EasyConnect.Properties.Resources.routing1;
            this.mnuRoutingConfiguration.Name = "mnuRoutingConfiguration";
            resources.ApplyResources(this.mnuRoutingConfiguration, "mnuRoutingConfiguration");
            this.mnuRoutingConfiguration.Click += new System.EventHandler(this.routingConfig_Click);
            // 
            // mnuResetSettings
            // 
            resources.ApplyResources(this.mnuResetSettings, "mnuResetSettings");
            this.mnuResetSettings.Name = "mnuResetSettings";
            this.mnuResetSettings.Click += new System.EventHandler(this.mnuResetSettings_Click);
            // 
            // mnuDiagnostics
            // 
            this.mnuDiagnostics.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuTrafficMonitor,
            this.mnuPDCDiagnostics,
            this.mnuCIPLog,
            this.mnuGenLogs,
            this.mnuDBMonitor,
            this.mnuGatewayLog,
            this.mnuEthPacketCapture,
            this.mnuSysPdcLog});
            this.mnuDiagnostics.Name = "mnuDiagnostics";
            resources.ApplyResources(this.mnuDiagnostics, "mnuDiagnostics");
            // 
            // mnuTrafficMonitor
            // 
            this.mnuTrafficMonitor.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuTrafficMonitor, "mnuTrafficMonitor");
            this.mnuTrafficMonitor.Name = "mnuTrafficMonitor";
            this.mnuTrafficMonitor.Click += new System.EventHandler(this.trafficMonitor_Click);
            // 
            // mnuPDCDiagnostics
            // 
            this.mnuPDCDiagnostics.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuPDCDiagnostics, "mnuPDCDiagnostics");
            this.mnuPDCDiagnostics.Name = "mnuPDCDiagnostics";
            this.mnuPDCDiagnostics.Click += new System.EventHandler(this.PDCDiagnostics_Click);
            // 
            // mnuCIPLog
            // 
            this.mnuCIPLog.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuCIPLog, "mnuCIPLog");
            this.mnuCIPLog.Name = "mnuCIPLog";
            this.mnuCIPLog.Click += new System.EventHandler(this.toolCipLog_Click);
            // 
            // mnuGenLogs
            // 
            this.mnuGenLogs.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuGenLogs, "mnuGenLogs");
            this.mnuGenLogs.Name = "mnuGenLogs";
            this.mnuGenLogs.Click += new System.EventHandler(this.toolGenLogs_Click);
            // 
            // mnuDBMonitor
            // 
            this.mnuDBMonitor.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuDBMonitor, "mnuDBMonitor");
            this.mnuDBMonitor.Name = "mnuDBMonitor";
            this.mnuDBMonitor.Click += new System.EventHandler(this.toolSyncDBMonitor_Click);
            // 
            // mnuGatewayLog
            // 
            resources.ApplyResources(this.mnuGatewayLog, "mnuGatewayLog");
            this.mnuGatewayLog.Name = "mnuGatewayLog";
            this.mnuGatewayLog.Click += new System.EventHandler(this.toolGatewayLog_Click);
            // 
            // mnuEthPacketCapture
            // 
            this.mnuEthPacketCapture.Image = global::EasyConnect.Properties.Resources.eth_packet_dump;
            this.mnuEthPacketCapture.Name = "mnuEthPacketCapture";
            resources.ApplyResources(this.mnuEthPacketCapture, "mnuEthPacketCapture");
            this.mnuEthPacketCapture.Click += new System.EventHandler(this.mnuEthPacketCapture_Click);
            // 
            // mnuSysPdcLog
            // 
            resources.ApplyResources(this.mnuSysPdcLog, "mnuSysPdcLog");
            this.mnuSysPdcLog.Name = "mnuSysPdcLog";
            this.mnuSysPdcLog.Click += new System.EventHandler(this.mnuSysPdcLog_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuOptions,
            this.mnuRALBETOPortSettings,
            this.toolAuditrail,
            this.tooleventStateConfig,
            this.toolAPIConf});
            this.mnuTools.Name = "mnuTools";
            resources.ApplyResources(this.mnuTools, "mnuTools");
            // 
            // mnuOptions
            // 
            this.mnuOptions.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuOptions, "mnuOptions");
            this.mnuOptions.Name = "mnuOptions";
            this.mnuOptions.Click += new System.EventHandler(this.showOptionsForms);
            // 
            // mnuRALBETOPortSettings
            // 
            this.mnuRALBETOPortSettings.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.mnuRALBETOPortSettings, "mnuRALBETOPortSettings");
            this.mnuRALBETOPortSettings.Name = "mnuRALBETOPortSettings";
            this.mnuRALBETOPortSettings.Click += new System.EventHandler(this.showRALBETOPortSettings);
            // 
            // toolAuditrail
            // 
            resources.ApplyResources(this.toolAuditrail, "toolAuditrail");
            this.toolAuditrail.Name = "toolAuditrail";
            this.toolAuditrail.Click += new System.EventHandler(this.toolAuditrail_Click);
            // 
            // tooleventStateConfig
            // 
            resources.ApplyResources(this.tooleventStateConfig, "tooleventStateConfig");
            this.tooleventStateConfig.Name = "tooleventStateConfig";
            this.tooleventStateConfig.Click += new System.EventHandler(this.tooleventStateConfig_Click);
            // 
            // toolAPIConf
            // 
            resources.ApplyResources(this.toolAPIConf, "toolAPIConf");
            this.toolAPIConf.Name = "toolAPIConf";
            this.toolAPIConf.Click += new System.EventHandler(this.toolAPIConf_Click);
            // 
            // toolPreferences
            // 
            this.toolPreferences.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolsetLanguage,
            this.toolGNUPath,
            this.toolCloudSettings,
            this.toolAddCloudLicense,
            this.toolConfSettings,
            this.toolchangePassword});
            this.toolPreferences.Name = "toolPreferences";
            resources.ApplyResources(this.toolPreferences, "toolPreferences");
            // 
            // toolsetLanguage
            // 
            resources.ApplyResources(this.toolsetLanguage, "toolsetLanguage");
            this.toolsetLanguage.Name = "toolsetLanguage";
            this.toolsetLanguage.Click += new System.EventHandler(this.toolsetLanguage_Click);
            // 
            // toolGNUPath
            // 
            this.toolGNUPath.Image = global::EasyConnect.Properties.Resources._1446022958_settings;
            this.toolGNUPath.Name = "toolGNUPath";
            resources.ApplyResources(this.toolGNUPath, "toolGNUPath");
            this.toolGNUPath.Click += new System.EventHandler(this.toolGNUPath_Click);
            // 
            // toolCloudSettings
            // 
            this.toolCloudSettings.Name = "toolCloudSettings";
            resources.ApplyResources(this.toolCloudSettings, "toolCloudSettings");
            this.toolCloudSettings.Click += new System.EventHandler(this.toolCloudSettings_Click);
            // 
            // toolAddCloudLicense
            // 
            this.toolAddCloudLicense.Image = global::EasyConnect.Properties.Resources.cloud;
            this.toolAddCloudLicense.Name = "toolAddCloudLicense";
            resources.ApplyResources(this.toolAddCloudLicense, "toolAddCloudLicense");
            this.toolAddCloudLicense.Click += new System.EventHandler(this.toolAddCloudLicense_Click);
            // 
            // toolConfSettings
            // 
            this.toolConfSettings.Image = global::EasyConnect.Properties.Resources.prefrnc;
            this.toolConfSettings.Name = "toolConfSettings";
            resources.ApplyResources(this.toolConfSettings, "toolConfSettings");
            this.toolConfSettings.Click += new System.EventHandler(this.toolConfSettings_Click);
            // 
            // toolchangePassword
            // 
            this.toolchangePassword.Image = global::EasyConnect.Properties.Resources.resetPasswd;
            this.toolchangePassword.Name = "toolchangePassword";
            resources.ApplyResources(this.toolchangePassword, "toolchangePassword");
            this.toolchangePassword.Click += new System.EventHandler(this.toolchangePassword_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.productUserGuideToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
            // 
            // productUserGuideToolStripMenuItem
            // 
            this.productUserGuideToolStripMenuItem.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.productUserGuideToolStripMenuItem, "productUserGuideToolStripMenuItem");
            this.productUserGuideToolStripMenuItem.Name = "productUserGuideToolStripMenuItem";
            this.productUserGuideToolStripMenuItem.Click += new System.EventHandler(this.Help_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutBox_Click);
            // 
            // toolUserManagement
            // 
            this.toolUserManagement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolManageUsers});
            this.toolUserManagement.Name = "toolUserManagement";
            resources.ApplyResources(this.toolUserManagement, "toolUserManagement");
            // 
            // toolManageUsers
            // 
            resources.ApplyResources(this.toolManageUsers, "toolManageUsers");
            this.toolManageUsers.Name = "toolManageUsers";
            this.toolManageUsers.Click += new System.EventHandler(this.toolManageUsers_Click);
            // 
            // menuFileTreeConfiguration
            // 
            this.menuFileTreeConfiguration.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.menuFileTreeConfiguration, "menuFileTreeConfiguration");
            this.menuFileTreeConfiguration.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrAddConverter,
            this.conMnuStrAddChannel,
            this.conMnuStrModifyConverter,
            this.conMnuStrAddStation,
            this.conMnuStrICCPConfigUtility,
            this.conMnuStrImportICCPCONFile,
            this.conMnuStrImportOSICONFile,
            this.conMnuStrExportICCPConfigFile,
            this.conMnuStrExportICCPOSIFile,
            this.conMnuStrGenerateNodes,
            this.conMnuGOOSEPublisher,
            this.conMnuGOOSESubscriber,
            this.conMnuStrAddTChannel,
            this.conMnuStrAddRChannel,
            this.conMnuStrAddPoints,
            this.conMnuStrExportProfile,
            this.conMnuStrAddProfile,
            this.conMnuStrAddInput,
            this.conMnuStrAddOutput,
            this.conMnuStrRetrieve,
            this.conMnuStrImportProfile,
            this.conMnuStrModifyTLSSettings,
            this.conMnuAddServer,
            this.conMnuStrICDManager,
            this.conMnuStrExportCIDFile,
            this.conMnuStrImportICDFile,
            this.conMnuStrExportICDFile,
            this.conMnuStrImportSCDFile,
            this.conMnuStrImportCIDFile,
            this.conMnuStrImportIIDFile,
            this.conMnuStrExportIIDFile,
            this.conMnuAddClient,
            this.conMnuStrImportSELFile,
            this.conMnuStrExportSELFile,
            this.conMnuStrRetrieveSELFile,
            this.conMnuStrImportDeviceConfigFile,
            this.conMnuStrExportDevConfigFile,
            this.conMnuStrExportTLSCertificate,
            this.conMnuStrNew,
            this.conMnuStrOpen,
            this.conMnuStrSave,
            this.conMnuStrUploadDeviceConfigFile,
            this.conMnuStrScanDevices,
            this.conMnuStrUpdateDevice,
            this.conMnuStrDownload,
            this.conMnuStrEdit,
            this.conMnuStrExportECCert,
            this.conMnuStrAutoMap,
            this.conMnuStrExportExcel,
            this.conMnuStrImportExcel,
            this.conMnuStrEditLanSettings,
            this.conMnuStrConfigureLanSettings,
            this.conMnuStrAddDialup,
            this.conMnuStrAddVPN,
            this.conMnuStrAddSNMP,
            this.conMnuStrCopy,
            this.conMnuStrPaste,
            this.conMnuStrSlaveMapping,
            this.conMnuStrLocateScripts,
            this.conMnuStrSendRalbeto,
            this.conMnuStrAddRALBETOSettings,
            this.conMnuStrChangeRALBETOAdmin,
            this.conMnuStrAddDialin,
            this.conMnuStrLocateDialInScripts,
            this.conMnuStrAddNAT,
            this.conMnuStrExportVPNCerts,
            this.conMnuStrSaveRevision,
            this.conMnuStrLoadRevision,
            this.conMnuStrExportVariableList,
            this.conMnuStrAddVariables,
            this.conMnuRename,
            this.conMnuStrAddWebServer,
            this.conMnuStrAddDiagram,
            this.conMnuStrSetPrefernce,
            this.conMnuEventAndAlarms,
            this.conMnuStrDelete,
            this.conMnuStrImportVPNCerts,
            this.conMnuStrEventTemplate,
            this.conMnuStr1800LogSettings,
            this.conMnuStrAddDataProfile,
            this.conMnuStrGenerateFile,
            this.conMnuStrCopyAll,
            this.conMnuStrImportDevLicnse,
            this.conMnuStrAddLogging});
            this.menuFileTreeConfiguration.Name = "menuFileTreeConfiguration";
            // 
            // conMnuStrAddConverter
            // 
            this.conMnuStrAddConverter.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrAddConverter.Name = "conMnuStrAddConverter";
            resources.ApplyResources(this.conMnuStrAddConverter, "conMnuStrAddConverter");
            this.conMnuStrAddConverter.Tag = "treeAddConverter";
            // 
            // conMnuStrAddChannel
            // 
            this.conMnuStrAddChannel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrMaster,
            this.conMnuStrSlave,
            this.conMnuStrPeer,
            this.conMnuStrFileTransfer,
            this.conMnuStrHSBMaster,
            this.conMnuStrIOBoardMaster,
            this.conMnuStrRALBETOSlave,
            this.conMnuStrLogicInterfaceMaster,
            this.conMnuStrSNMPTCPSlave});
            resources.ApplyResources(this.conMnuStrAddChannel, "conMnuStrAddChannel");
            this.conMnuStrAddChannel.Name = "conMnuStrAddChannel";
            this.conMnuStrAddChannel.Tag = "treeAddChannel";
            // 
            // conMnuStrMaster
            // 
            this.conMnuStrMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrMaster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrMasterSerial,
            this.conMnuStrMasterTCP,
            this.conMnuStrMasterTCPUDP,
            this.conMnuStrMasterCustom});
            resources.ApplyResources(this.conMnuStrMaster, "conMnuStrMaster");
            this.conMnuStrMaster.Name = "conMnuStrMaster";
            this.conMnuStrMaster.Tag = "VELDARIO_MASTER";
            // 
            // conMnuStrMasterSerial
            // 
            this.conMnuStrMasterSerial.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrMasterSerial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrDNPSerialMaster,
            this.conMnuStrIEC101Master,
            this.conMnuStrIEC103Master,
            this.conMnuStrModbusRTUMaster,
            this.conMnuStrSPAMaster,
            this.conMnuStrSELMaster,
            this.conMnuStrCourierMaster,
            this.conMnuStrSEPAMModbusMaster,
            this.conMnuStrSelbevioModbusMaster,
            this.conMnuStrDLMSMaster,
            this.conMnuStrRP570Master,
            this.conMnuStrRTKMaster,
            this.conMnuStrEXCOMMaster,
            this.conMnuStrIEC1107Master,
            this.conMnuStrZigbeeSEPMaster,
            this.conMnuStrEventLoggerMaster});
            resources.ApplyResources(this.conMnuStrMasterSerial, "conMnuStrMasterSerial");
            this.conMnuStrMasterSerial.Name = "conMnuStrMasterSerial";
            this.conMnuStrMasterSerial.Tag = "VELDARIO_SERIAL";
            // 
            // conMnuStrDNPSerialMaster
            // 
            this.conMnuStrDNPSerialMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDNPSerialMaster.Name = "conMnuStrDNPSerialMaster";
            resources.ApplyResources(this.conMnuStrDNPSerialMaster, "conMnuStrDNPSerialMaster");
            this.conMnuStrDNPSerialMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIEC101Master
            // 
            this.conMnuStrIEC101Master.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC101Master.Name = "conMnuStrIEC101Master";
            resources.ApplyResources(this.conMnuStrIEC101Master, "conMnuStrIEC101Master");
            this.conMnuStrIEC101Master.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIEC103Master
            // 
            this.conMnuStrIEC103Master.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC103Master.Name = "conMnuStrIEC103Master";
            resources.ApplyResources(this.conMnuStrIEC103Master, "conMnuStrIEC103Master");
            this.conMnuStrIEC103Master.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrModbusRTUMaster
            // 
            this.conMnuStrModbusRTUMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrModbusRTUMaster.Name = "conMnuStrModbusRTUMaster";
            resources.ApplyResources(this.conMnuStrModbusRTUMaster, "conMnuStrModbusRTUMaster");
            this.conMnuStrModbusRTUMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSPAMaster
            // 
            this.conMnuStrSPAMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSPAMaster.Name = "conMnuStrSPAMaster";
            resources.ApplyResources(this.conMnuStrSPAMaster, "conMnuStrSPAMaster");
            this.conMnuStrSPAMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSELMaster
            // 
            this.conMnuStrSELMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSELMaster.Name = "conMnuStrSELMaster";
            resources.ApplyResources(this.conMnuStrSELMaster, "conMnuStrSELMaster");
            this.conMnuStrSELMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrCourierMaster
            // 
            this.conMnuStrCourierMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrCourierMaster.Name = "conMnuStrCourierMaster";
            resources.ApplyResources(this.conMnuStrCourierMaster, "conMnuStrCourierMaster");
            this.conMnuStrCourierMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSEPAMModbusMaster
            // 
            this.conMnuStrSEPAMModbusMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSEPAMModbusMaster.Name = "conMnuStrSEPAMModbusMaster";
            resources.ApplyResources(this.conMnuStrSEPAMModbusMaster, "conMnuStrSEPAMModbusMaster");
            this.conMnuStrSEPAMModbusMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSelbevioModbusMaster
            // 
            this.conMnuStrSelbevioModbusMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSelbevioModbusMaster.Name = "conMnuStrSelbevioModbusMaster";
            resources.ApplyResources(this.conMnuStrSelbevioModbusMaster, "conMnuStrSelbevioModbusMaster");
            this.conMnuStrSelbevioModbusMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrDLMSMaster
            // 
            this.conMnuStrDLMSMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDLMSMaster.Name = "conMnuStrDLMSMaster";
            resources.ApplyResources(this.conMnuStrDLMSMaster, "conMnuStrDLMSMaster");
            this.conMnuStrDLMSMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrRP570Master
            // 
            this.conMnuStrRP570Master.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrRP570Master.Name = "conMnuStrRP570Master";
            resources.ApplyResources(this.conMnuStrRP570Master, "conMnuStrRP570Master");
            this.conMnuStrRP570Master.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrRTKMaster
            // 
            this.conMnuStrRTKMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrRTKMaster.Name = "conMnuStrRTKMaster";
            resources.ApplyResources(this.conMnuStrRTKMaster, "conMnuStrRTKMaster");
            this.conMnuStrRTKMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrEXCOMMaster
            // 
            this.conMnuStrEXCOMMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrEXCOMMaster.Name = "conMnuStrEXCOMMaster";
            resources.ApplyResources(this.conMnuStrEXCOMMaster, "conMnuStrEXCOMMaster");
            this.conMnuStrEXCOMMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIEC1107Master
            // 
            this.conMnuStrIEC1107Master.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC1107Master.Name = "conMnuStrIEC1107Master";
            resources.ApplyResources(this.conMnuStrIEC1107Master, "conMnuStrIEC1107Master");
            this.conMnuStrIEC1107Master.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrZigbeeSEPMaster
            // 
            this.conMnuStrZigbeeSEPMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrZigbeeSEPMaster.Name = "conMnuStrZigbeeSEPMaster";
            resources.ApplyResources(this.conMnuStrZigbeeSEPMaster, "conMnuStrZigbeeSEPMaster");
            this.conMnuStrZigbeeSEPMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrEventLoggerMaster
            // 
            this.conMnuStrEventLoggerMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrEventLoggerMaster.Name = "conMnuStrEventLoggerMaster";
            resources.ApplyResources(this.conMnuStrEventLoggerMaster, "conMnuStrEventLoggerMaster");
            this.conMnuStrEventLoggerMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrMasterTCP
            // 
            this.conMnuStrMasterTCP.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrMasterTCP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrDNPTCPMaster,
            this.conMnuStrIEC104Master,
            this.conMnuStrModbusTCPMaster});
            this.conMnuStrMasterTCP.Name = "conMnuStrMasterTCP";
            resources.ApplyResources(this.conMnuStrMasterTCP, "conMnuStrMasterTCP");
            this.conMnuStrMasterTCP.Tag = "VELDARIO_TCP";
            // 
            // conMnuStrDNPTCPMaster
            // 
            this.conMnuStrDNPTCPMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDNPTCPMaster.Name = "conMnuStrDNPTCPMaster";
            resources.ApplyResources(this.conMnuStrDNPTCPMaster, "conMnuStrDNPTCPMaster");
            this.conMnuStrDNPTCPMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIEC104Master
            // 
            this.conMnuStrIEC104Master.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC104Master.Name = "conMnuStrIEC104Master";
            resources.ApplyResources(this.conMnuStrIEC104Master, "conMnuStrIEC104Master");
            this.conMnuStrIEC104Master.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrModbusTCPMaster
            // 
            this.conMnuStrModbusTCPMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrModbusTCPMaster.Name = "conMnuStrModbusTCPMaster";
            resources.ApplyResources(this.conMnuStrModbusTCPMaster, "conMnuStrModbusTCPMaster");
            this.conMnuStrModbusTCPMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrMasterTCPUDP
            // 
            this.conMnuStrMasterTCPUDP.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrMasterTCPUDP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrC37118Master});
            this.conMnuStrMasterTCPUDP.Name = "conMnuStrMasterTCPUDP";
            resources.ApplyResources(this.conMnuStrMasterTCPUDP, "conMnuStrMasterTCPUDP");
            // 
            // conMnuStrC37118Master
            // 
            this.conMnuStrC37118Master.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrC37118Master.Name = "conMnuStrC37118Master";
            resources.ApplyResources(this.conMnuStrC37118Master, "conMnuStrC37118Master");
            this.conMnuStrC37118Master.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrMasterCustom
            // 
            this.conMnuStrMasterCustom.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrMasterCustom.Name = "conMnuStrMasterCustom";
            resources.ApplyResources(this.conMnuStrMasterCustom, "conMnuStrMasterCustom");
            // 
            // conMnuStrSlave
            // 
            this.conMnuStrSlave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSlave.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrSlaveSerial,
            this.conMnuStrSlaveTCP,
            this.conMnuStrSlaveTCPUDP,
            this.conMnuStrDLMSSlave,
            this.conMnuStrSlaveCustom});
            this.conMnuStrSlave.Name = "conMnuStrSlave";
            resources.ApplyResources(this.conMnuStrSlave, "conMnuStrSlave");
            this.conMnuStrSlave.Tag = "VELDARIO_SLAVE";
            // 
            // conMnuStrSlaveSerial
            // 
            this.conMnuStrSlaveSerial.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSlaveSerial.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrDNPSerialSlave,
            this.conMnuStrIEC101Slave,
            this.conMnuStrIEC103Slave,
            this.conMnuStrModbusRTUSlave,
            this.conMnuStrNMEA0183Slave,
            this.conMnuStrRP570Slave});
            this.conMnuStrSlaveSerial.Name = "conMnuStrSlaveSerial";
            resources.ApplyResources(this.conMnuStrSlaveSerial, "conMnuStrSlaveSerial");
            this.conMnuStrSlaveSerial.Tag = "VELDARIO_SERIAL";
            // 
            // conMnuStrDNPSerialSlave
            // 
            this.conMnuStrDNPSerialSlave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDNPSerialSlave.Name = "conMnuStrDNPSerialSlave";
            resources.ApplyResources(this.conMnuStrDNPSerialSlave, "conMnuStrDNPSerialSlave");
            this.conMnuStrDNPSerialSlave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIEC101Slave
            // 
            this.conMnuStrIEC101Slave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC101Slave.Name = "conMnuStrIEC101Slave";
            resources.ApplyResources(this.conMnuStrIEC101Slave, "conMnuStrIEC101Slave");
            this.conMnuStrIEC101Slave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIEC103Slave
            // 
            this.conMnuStrIEC103Slave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC103Slave.Name = "conMnuStrIEC103Slave";
            resources.ApplyResources(this.conMnuStrIEC103Slave, "conMnuStrIEC103Slave");
            this.conMnuStrIEC103Slave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrModbusRTUSlave
            // 
            this.conMnuStrModbusRTUSlave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrModbusRTUSlave.Name = "conMnuStrModbusRTUSlave";
            resources.ApplyResources(this.conMnuStrModbusRTUSlave, "conMnuStrModbusRTUSlave");
            this.conMnuStrModbusRTUSlave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrNMEA0183Slave
            // 
            this.conMnuStrNMEA0183Slave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrNMEA0183Slave.Name = "conMnuStrNMEA0183Slave";
            resources.ApplyResources(this.conMnuStrNMEA0183Slave, "conMnuStrNMEA0183Slave");
            this.conMnuStrNMEA0183Slave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrRP570Slave
            // 
            this.conMnuStrRP570Slave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrRP570Slave.Name = "conMnuStrRP570Slave";
            resources.ApplyResources(this.conMnuStrRP570Slave, "conMnuStrRP570Slave");
            this.conMnuStrRP570Slave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSlaveTCP
            // 
            this.conMnuStrSlaveTCP.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSlaveTCP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrDNPTCPSlave,
            this.conMnuStrIEC104Slave,
            this.conMnuStrModbusTCPSlave});
            this.conMnuStrSlaveTCP.Name = "conMnuStrSlaveTCP";
            resources.ApplyResources(this.conMnuStrSlaveTCP, "conMnuStrSlaveTCP");
            this.conMnuStrSlaveTCP.Tag = "VELDARIO_TCP";
            // 
            // conMnuStrDNPTCPSlave
            // 
            this.conMnuStrDNPTCPSlave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDNPTCPSlave.Name = "conMnuStrDNPTCPSlave";
            resources.ApplyResources(this.conMnuStrDNPTCPSlave, "conMnuStrDNPTCPSlave");
            this.conMnuStrDNPTCPSlave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIEC104Slave
            // 
            this.conMnuStrIEC104Slave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC104Slave.Name = "conMnuStrIEC104Slave";
            resources.ApplyResources(this.conMnuStrIEC104Slave, "conMnuStrIEC104Slave");
            this.conMnuStrIEC104Slave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrModbusTCPSlave
            // 
            this.conMnuStrModbusTCPSlave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrModbusTCPSlave.Name = "conMnuStrModbusTCPSlave";
            resources.ApplyResources(this.conMnuStrModbusTCPSlave, "conMnuStrModbusTCPSlave");
            this.conMnuStrModbusTCPSlave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSlaveTCPUDP
            // 
            this.conMnuStrSlaveTCPUDP.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSlaveTCPUDP.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrC37118Stream});
            this.conMnuStrSlaveTCPUDP.Name = "conMnuStrSlaveTCPUDP";
            resources.ApplyResources(this.conMnuStrSlaveTCPUDP, "conMnuStrSlaveTCPUDP");
            // 
            // conMnuStrC37118Stream
            // 
            this.conMnuStrC37118Stream.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrC37118Stream.Name = "conMnuStrC37118Stream";
            resources.ApplyResources(this.conMnuStrC37118Stream, "conMnuStrC37118Stream");
            this.conMnuStrC37118Stream.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrDLMSSlave
            // 
            this.conMnuStrDLMSSlave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDLMSSlave.Name = "conMnuStrDLMSSlave";
            resources.ApplyResources(this.conMnuStrDLMSSlave, "conMnuStrDLMSSlave");
            this.conMnuStrDLMSSlave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSlaveCustom
            // 
            this.conMnuStrSlaveCustom.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSlaveCustom.Name = "conMnuStrSlaveCustom";
            resources.ApplyResources(this.conMnuStrSlaveCustom, "conMnuStrSlaveCustom");
            // 
            // conMnuStrPeer
            // 
            this.conMnuStrPeer.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrPeer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrIEC61850Client,
            this.conMnuStrIEC61850Server,
            this.conMnuStrTransparent,
            this.conMnuStrSNTP,
            this.conMnuStrICCPPeer,
            this.conMnuStrPeerCustom,
            this.conMnuStrDataConcentrator});
            this.conMnuStrPeer.Name = "conMnuStrPeer";
            resources.ApplyResources(this.conMnuStrPeer, "conMnuStrPeer");
            this.conMnuStrPeer.Tag = "VELDARIO_PEER";
            // 
            // conMnuStrIEC61850Client
            // 
            this.conMnuStrIEC61850Client.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC61850Client.Name = "conMnuStrIEC61850Client";
            resources.ApplyResources(this.conMnuStrIEC61850Client, "conMnuStrIEC61850Client");
            this.conMnuStrIEC61850Client.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIEC61850Server
            // 
            this.conMnuStrIEC61850Server.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIEC61850Server.Name = "conMnuStrIEC61850Server";
            resources.ApplyResources(this.conMnuStrIEC61850Server, "conMnuStrIEC61850Server");
            this.conMnuStrIEC61850Server.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrTransparent
            // 
            this.conMnuStrTransparent.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrTransparent.Name = "conMnuStrTransparent";
            resources.ApplyResources(this.conMnuStrTransparent, "conMnuStrTransparent");
            this.conMnuStrTransparent.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSNTP
            // 
            this.conMnuStrSNTP.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSNTP.Name = "conMnuStrSNTP";
            resources.ApplyResources(this.conMnuStrSNTP, "conMnuStrSNTP");
            this.conMnuStrSNTP.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrICCPPeer
            // 
            this.conMnuStrICCPPeer.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrICCPPeer.Name = "conMnuStrICCPPeer";
            resources.ApplyResources(this.conMnuStrICCPPeer, "conMnuStrICCPPeer");
            this.conMnuStrICCPPeer.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrPeerCustom
            // 
            this.conMnuStrPeerCustom.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrPeerCustom.Name = "conMnuStrPeerCustom";
            resources.ApplyResources(this.conMnuStrPeerCustom, "conMnuStrPeerCustom");
            // 
            // conMnuStrDataConcentrator
            // 
            this.conMnuStrDataConcentrator.Name = "conMnuStrDataConcentrator";
            resources.ApplyResources(this.conMnuStrDataConcentrator, "conMnuStrDataConcentrator");
            this.conMnuStrDataConcentrator.Click += new System.EventHandler(this.conMnuStrIEC61850DataConcentrator_Click);
            // 
            // conMnuStrFileTransfer
            // 
            this.conMnuStrFileTransfer.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrFileTransfer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrFileTransferClient,
            this.conMnuStrFileTransferServer});
            this.conMnuStrFileTransfer.Name = "conMnuStrFileTransfer";
            resources.ApplyResources(this.conMnuStrFileTransfer, "conMnuStrFileTransfer");
            // 
            // conMnuStrFileTransferClient
            // 
            this.conMnuStrFileTransferClient.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrFileTransferClient.Name = "conMnuStrFileTransferClient";
            resources.ApplyResources(this.conMnuStrFileTransferClient, "conMnuStrFileTransferClient");
            this.conMnuStrFileTransferClient.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrFileTransferServer
            // 
            this.conMnuStrFileTransferServer.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrFileTransferServer.Name = "conMnuStrFileTransferServer";
            resources.ApplyResources(this.conMnuStrFileTransferServer, "conMnuStrFileTransferServer");
            this.conMnuStrFileTransferServer.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrHSBMaster
            // 
            this.conMnuStrHSBMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrHSBMaster.Name = "conMnuStrHSBMaster";
            resources.ApplyResources(this.conMnuStrHSBMaster, "conMnuStrHSBMaster");
            this.conMnuStrHSBMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrIOBoardMaster
            // 
            this.conMnuStrIOBoardMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrIOBoardMaster.Name = "conMnuStrIOBoardMaster";
            resources.ApplyResources(this.conMnuStrIOBoardMaster, "conMnuStrIOBoardMaster");
            this.conMnuStrIOBoardMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrRALBETOSlave
            // 
            this.conMnuStrRALBETOSlave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrRALBETOSlave.Name = "conMnuStrRALBETOSlave";
            resources.ApplyResources(this.conMnuStrRALBETOSlave, "conMnuStrRALBETOSlave");
            this.conMnuStrRALBETOSlave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrLogicInterfaceMaster
            // 
            this.conMnuStrLogicInterfaceMaster.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrLogicInterfaceMaster.Name = "conMnuStrLogicInterfaceMaster";
            resources.ApplyResources(this.conMnuStrLogicInterfaceMaster, "conMnuStrLogicInterfaceMaster");
            this.conMnuStrLogicInterfaceMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrSNMPTCPSlave
            // 
            this.conMnuStrSNMPTCPSlave.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrSNMPTCPSlave.Name = "conMnuStrSNMPTCPSlave";
            resources.ApplyResources(this.conMnuStrSNMPTCPSlave, "conMnuStrSNMPTCPSlave");
            this.conMnuStrSNMPTCPSlave.Click += new System.EventHandler(this.AddChannel);
            // 
            // conMnuStrModifyConverter
            // 
            this.conMnuStrModifyConverter.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrModifyConverter.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifySYNC,
            this.ConMnuStrModifyKSGL});
            this.conMnuStrModifyConverter.Name = "conMnuStrModifyConverter";
            resources.ApplyResources(this.conMnuStrModifyConverter, "conMnuStrModifyConverter");
            this.conMnuStrModifyConverter.Tag = "treeModifyConverter";
            // 
            // ConMnuStrModifySYNC
            // 
            this.ConMnuStrModifySYNC.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifySYNCOEM,
            this.ConMnuStrModifySYNC1000Series,
            this.ConMnuStrModifySYNC2000Series,
            this.ConMnuStrModifySYNC3000Series,
            this.ConMnuStrModifySYNC4000,
            this.ConMnuStrModifySYNC1700});
            this.ConMnuStrModifySYNC.Name = "ConMnuStrModifySYNC";
            resources.ApplyResources(this.ConMnuStrModifySYNC, "ConMnuStrModifySYNC");
            // 
            // ConMnuStrModifySYNCOEM
            // 
            this.ConMnuStrModifySYNCOEM.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNCOEM.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifySYNCS1R1OEM,
            this.ConMnuStrModifySYNCS2R1OEM,
            this.ConMnuStrModifySYNCS4R1OEM,
            this.ConMnuStrModifySYNCS4R2OEM});
            this.ConMnuStrModifySYNCOEM.Name = "ConMnuStrModifySYNCOEM";
            resources.ApplyResources(this.ConMnuStrModifySYNCOEM, "ConMnuStrModifySYNCOEM");
            this.ConMnuStrModifySYNCOEM.DropDownOpening += new System.EventHandler(this.ConMnuStrModifySYNCOEM_DropDownOpening);
            // 
            // ConMnuStrModifySYNCS1R1OEM
            // 
            this.ConMnuStrModifySYNCS1R1OEM.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNCS1R1OEM.Name = "ConMnuStrModifySYNCS1R1OEM";
            resources.ApplyResources(this.ConMnuStrModifySYNCS1R1OEM, "ConMnuStrModifySYNCS1R1OEM");
            this.ConMnuStrModifySYNCS1R1OEM.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNCS2R1OEM
            // 
            this.ConMnuStrModifySYNCS2R1OEM.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNCS2R1OEM.Name = "ConMnuStrModifySYNCS2R1OEM";
            resources.ApplyResources(this.ConMnuStrModifySYNCS2R1OEM, "ConMnuStrModifySYNCS2R1OEM");
            this.ConMnuStrModifySYNCS2R1OEM.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNCS4R1OEM
            // 
            this.ConMnuStrModifySYNCS4R1OEM.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNCS4R1OEM.Name = "ConMnuStrModifySYNCS4R1OEM";
            resources.ApplyResources(this.ConMnuStrModifySYNCS4R1OEM, "ConMnuStrModifySYNCS4R1OEM");
            this.ConMnuStrModifySYNCS4R1OEM.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNCS4R2OEM
            // 
            this.ConMnuStrModifySYNCS4R2OEM.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNCS4R2OEM.Name = "ConMnuStrModifySYNCS4R2OEM";
            resources.ApplyResources(this.ConMnuStrModifySYNCS4R2OEM, "ConMnuStrModifySYNCS4R2OEM");
            this.ConMnuStrModifySYNCS4R2OEM.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC1000Series
            // 
            this.ConMnuStrModifySYNC1000Series.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC1000Series.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifySYNC1000});
            this.ConMnuStrModifySYNC1000Series.Name = "ConMnuStrModifySYNC1000Series";
            resources.ApplyResources(this.ConMnuStrModifySYNC1000Series, "ConMnuStrModifySYNC1000Series");
            this.ConMnuStrModifySYNC1000Series.DropDownOpening += new System.EventHandler(this.ConMnuStrModifySYNC1000Series_DropDownOpening);
            // 
            // ConMnuStrModifySYNC1000
            // 
            this.ConMnuStrModifySYNC1000.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC1000.Name = "ConMnuStrModifySYNC1000";
            resources.ApplyResources(this.ConMnuStrModifySYNC1000, "ConMnuStrModifySYNC1000");
            this.ConMnuStrModifySYNC1000.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC2000Series
            // 
            this.ConMnuStrModifySYNC2000Series.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC2000Series.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifySYNC2000S2R1,
            this.ConMnuStrModifySYNC2000S6R1,
            this.ConMnuStrModifySYNC2000S6F1,
            this.ConMnuStrModifySYNC2000S4R2});
            this.ConMnuStrModifySYNC2000Series.Name = "ConMnuStrModifySYNC2000Series";
            resources.ApplyResources(this.ConMnuStrModifySYNC2000Series, "ConMnuStrModifySYNC2000Series");
            this.ConMnuStrModifySYNC2000Series.DropDownOpening += new System.EventHandler(this.ConMnuStrModifySYNC2000Series_DropDownOpening);
            // 
            // ConMnuStrModifySYNC2000S2R1
            // 
            this.ConMnuStrModifySYNC2000S2R1.Name = "ConMnuStrModifySYNC2000S2R1";
            resources.ApplyResources(this.ConMnuStrModifySYNC2000S2R1, "ConMnuStrModifySYNC2000S2R1");
            this.ConMnuStrModifySYNC2000S2R1.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC2000S6R1
            // 
            this.ConMnuStrModifySYNC2000S6R1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC2000S6R1.Name = "ConMnuStrModifySYNC2000S6R1";
            resources.ApplyResources(this.ConMnuStrModifySYNC2000S6R1, "ConMnuStrModifySYNC2000S6R1");
            this.ConMnuStrModifySYNC2000S6R1.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC2000S6F1
            // 
            this.ConMnuStrModifySYNC2000S6F1.Name = "ConMnuStrModifySYNC2000S6F1";
            resources.ApplyResources(this.ConMnuStrModifySYNC2000S6F1, "ConMnuStrModifySYNC2000S6F1");
            this.ConMnuStrModifySYNC2000S6F1.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC2000S4R2
            // 
            this.ConMnuStrModifySYNC2000S4R2.Name = "ConMnuStrModifySYNC2000S4R2";
            resources.ApplyResources(this.ConMnuStrModifySYNC2000S4R2, "ConMnuStrModifySYNC2000S4R2");
            this.ConMnuStrModifySYNC2000S4R2.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000Series
            // 
            this.ConMnuStrModifySYNC3000Series.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC3000Series.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifySYNC3000S8R3,
            this.ConMnuStrModifySYNC3000S12R2,
            this.ConMnuStrModifySYNC3000S12R2F2,
            this.ConMnuStrModifySYNC3000S12R4,
            this.ConMnuStrModifySYNC3000S12R4F1,
            this.ConMnuStrModifySYNC3000,
            this.ConMnuStrModifySYNC3000S12R6PDC,
            this.ConMnuStrModifySYNC3000S12R6M2MGateway,
            this.ConMnuStrModifySYNC3000S16R4});
            this.ConMnuStrModifySYNC3000Series.Name = "ConMnuStrModifySYNC3000Series";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000Series, "ConMnuStrModifySYNC3000Series");
            this.ConMnuStrModifySYNC3000Series.DropDownOpening += new System.EventHandler(this.ConMnuStrModifySYNC3000_DropDownOpening);
            // 
            // ConMnuStrModifySYNC3000S8R3
            // 
            this.ConMnuStrModifySYNC3000S8R3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC3000S8R3.Name = "ConMnuStrModifySYNC3000S8R3";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S8R3, "ConMnuStrModifySYNC3000S8R3");
            this.ConMnuStrModifySYNC3000S8R3.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S12R2
            // 
            this.ConMnuStrModifySYNC3000S12R2.Name = "ConMnuStrModifySYNC3000S12R2";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S12R2, "ConMnuStrModifySYNC3000S12R2");
            this.ConMnuStrModifySYNC3000S12R2.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S12R2F2
            // 
            this.ConMnuStrModifySYNC3000S12R2F2.Name = "ConMnuStrModifySYNC3000S12R2F2";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S12R2F2, "ConMnuStrModifySYNC3000S12R2F2");
            this.ConMnuStrModifySYNC3000S12R2F2.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S12R4
            // 
            this.ConMnuStrModifySYNC3000S12R4.Name = "ConMnuStrModifySYNC3000S12R4";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S12R4, "ConMnuStrModifySYNC3000S12R4");
            this.ConMnuStrModifySYNC3000S12R4.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S12R4F1
            // 
            this.ConMnuStrModifySYNC3000S12R4F1.Name = "ConMnuStrModifySYNC3000S12R4F1";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S12R4F1, "ConMnuStrModifySYNC3000S12R4F1");
            this.ConMnuStrModifySYNC3000S12R4F1.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000
            // 
            this.ConMnuStrModifySYNC3000.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC3000.Name = "ConMnuStrModifySYNC3000";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000, "ConMnuStrModifySYNC3000");
            this.ConMnuStrModifySYNC3000.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S12R6PDC
            // 
            this.ConMnuStrModifySYNC3000S12R6PDC.Name = "ConMnuStrModifySYNC3000S12R6PDC";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S12R6PDC, "ConMnuStrModifySYNC3000S12R6PDC");
            this.ConMnuStrModifySYNC3000S12R6PDC.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S12R6M2MGateway
            // 
            this.ConMnuStrModifySYNC3000S12R6M2MGateway.Name = "ConMnuStrModifySYNC3000S12R6M2MGateway";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S12R6M2MGateway, "ConMnuStrModifySYNC3000S12R6M2MGateway");
            this.ConMnuStrModifySYNC3000S12R6M2MGateway.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S16R4
            // 
            this.ConMnuStrModifySYNC3000S16R4.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC3000S16R4.Name = "ConMnuStrModifySYNC3000S16R4";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S16R4, "ConMnuStrModifySYNC3000S16R4");
            this.ConMnuStrModifySYNC3000S16R4.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC4000
            // 
            this.ConMnuStrModifySYNC4000.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC4000.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifySYNC4000PDC,
            this.ConMnuStrModifySYNC4000CCG,
            this.ConMnuStrModifySYNC4021M2MGateway,
            this.ConMnuStrModifySYNC4000Cloud});
            this.ConMnuStrModifySYNC4000.Name = "ConMnuStrModifySYNC4000";
            resources.ApplyResources(this.ConMnuStrModifySYNC4000, "ConMnuStrModifySYNC4000");
            this.ConMnuStrModifySYNC4000.DropDownOpening += new System.EventHandler(this.ConMnuStrModifySYNC4000_DropDownOpening);
            // 
            // ConMnuStrModifySYNC4000PDC
            // 
            this.ConMnuStrModifySYNC4000PDC.Name = "ConMnuStrModifySYNC4000PDC";
            resources.ApplyResources(this.ConMnuStrModifySYNC4000PDC, "ConMnuStrModifySYNC4000PDC");
            this.ConMnuStrModifySYNC4000PDC.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC4000CCG
            // 
            this.ConMnuStrModifySYNC4000CCG.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC4000CCG.Name = "ConMnuStrModifySYNC4000CCG";
            resources.ApplyResources(this.ConMnuStrModifySYNC4000CCG, "ConMnuStrModifySYNC4000CCG");
            this.ConMnuStrModifySYNC4000CCG.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC4021M2MGateway
            // 
            this.ConMnuStrModifySYNC4021M2MGateway.Name = "ConMnuStrModifySYNC4021M2MGateway";
            resources.ApplyResources(this.ConMnuStrModifySYNC4021M2MGateway, "ConMnuStrModifySYNC4021M2MGateway");
            this.ConMnuStrModifySYNC4021M2MGateway.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC4000Cloud
            // 
            this.ConMnuStrModifySYNC4000Cloud.Name = "ConMnuStrModifySYNC4000Cloud";
            resources.ApplyResources(this.ConMnuStrModifySYNC4000Cloud, "ConMnuStrModifySYNC4000Cloud");
            this.ConMnuStrModifySYNC4000Cloud.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC1700
            // 
            this.ConMnuStrModifySYNC1700.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC1700.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifySYNC1711});
            this.ConMnuStrModifySYNC1700.Name = "ConMnuStrModifySYNC1700";
            resources.ApplyResources(this.ConMnuStrModifySYNC1700, "ConMnuStrModifySYNC1700");
            this.ConMnuStrModifySYNC1700.DropDownOpening += new System.EventHandler(this.ConMnuStrModifySYNC1700_DropDownOpening);
            // 
            // ConMnuStrModifySYNC1711
            // 
            this.ConMnuStrModifySYNC1711.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC1711.Name = "ConMnuStrModifySYNC1711";
            resources.ApplyResources(this.ConMnuStrModifySYNC1711, "ConMnuStrModifySYNC1711");
            this.ConMnuStrModifySYNC1711.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifyKSGL
            // 
            this.ConMnuStrModifyKSGL.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifyKSGL.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ConMnuStrModifyKSGLM,
            this.ConMnuStrModifyKSGLP,
            this.ConMnuStrModifyKSGLS,
            this.ConMnuStrModifyKSGLS1R1OEM,
            this.ConMnuStrModifyKSGLS2R1OEM,
            this.ConMnuStrModifyKPG16,
            this.ConMnuStrModifySYNC3000S16R2,
            this.ConMnuStrModifySYNC3000S16F2,
            this.ConMnuStrModifySYNC3000S8R2,
            this.ConMnuStrModifySYNC3000S12R6});
            this.ConMnuStrModifyKSGL.Name = "ConMnuStrModifyKSGL";
            resources.ApplyResources(this.ConMnuStrModifyKSGL, "ConMnuStrModifyKSGL");
            this.ConMnuStrModifyKSGL.DropDownOpening += new System.EventHandler(this.ConMnuStrModifyKSGL_DropDownOpening);
            // 
            // ConMnuStrModifyKSGLM
            // 
            this.ConMnuStrModifyKSGLM.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifyKSGLM.Name = "ConMnuStrModifyKSGLM";
            resources.ApplyResources(this.ConMnuStrModifyKSGLM, "ConMnuStrModifyKSGLM");
            this.ConMnuStrModifyKSGLM.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifyKSGLP
            // 
            this.ConMnuStrModifyKSGLP.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifyKSGLP.Name = "ConMnuStrModifyKSGLP";
            resources.ApplyResources(this.ConMnuStrModifyKSGLP, "ConMnuStrModifyKSGLP");
            this.ConMnuStrModifyKSGLP.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifyKSGLS
            // 
            this.ConMnuStrModifyKSGLS.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifyKSGLS.Name = "ConMnuStrModifyKSGLS";
            resources.ApplyResources(this.ConMnuStrModifyKSGLS, "ConMnuStrModifyKSGLS");
            this.ConMnuStrModifyKSGLS.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifyKSGLS1R1OEM
            // 
            this.ConMnuStrModifyKSGLS1R1OEM.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifyKSGLS1R1OEM.Name = "ConMnuStrModifyKSGLS1R1OEM";
            resources.ApplyResources(this.ConMnuStrModifyKSGLS1R1OEM, "ConMnuStrModifyKSGLS1R1OEM");
            this.ConMnuStrModifyKSGLS1R1OEM.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifyKSGLS2R1OEM
            // 
            this.ConMnuStrModifyKSGLS2R1OEM.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifyKSGLS2R1OEM.Name = "ConMnuStrModifyKSGLS2R1OEM";
            resources.ApplyResources(this.ConMnuStrModifyKSGLS2R1OEM, "ConMnuStrModifyKSGLS2R1OEM");
            this.ConMnuStrModifyKSGLS2R1OEM.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifyKPG16
            // 
            this.ConMnuStrModifyKPG16.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifyKPG16.Name = "ConMnuStrModifyKPG16";
            resources.ApplyResources(this.ConMnuStrModifyKPG16, "ConMnuStrModifyKPG16");
            this.ConMnuStrModifyKPG16.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S16R2
            // 
            this.ConMnuStrModifySYNC3000S16R2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC3000S16R2.Name = "ConMnuStrModifySYNC3000S16R2";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S16R2, "ConMnuStrModifySYNC3000S16R2");
            this.ConMnuStrModifySYNC3000S16R2.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S16F2
            // 
            this.ConMnuStrModifySYNC3000S16F2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC3000S16F2.Name = "ConMnuStrModifySYNC3000S16F2";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S16F2, "ConMnuStrModifySYNC3000S16F2");
            this.ConMnuStrModifySYNC3000S16F2.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S8R2
            // 
            this.ConMnuStrModifySYNC3000S8R2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC3000S8R2.Name = "ConMnuStrModifySYNC3000S8R2";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S8R2, "ConMnuStrModifySYNC3000S8R2");
            this.ConMnuStrModifySYNC3000S8R2.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // ConMnuStrModifySYNC3000S12R6
            // 
            this.ConMnuStrModifySYNC3000S12R6.BackColor = System.Drawing.Color.LightSteelBlue;
            this.ConMnuStrModifySYNC3000S12R6.Name = "ConMnuStrModifySYNC3000S12R6";
            resources.ApplyResources(this.ConMnuStrModifySYNC3000S12R6, "ConMnuStrModifySYNC3000S12R6");
            this.ConMnuStrModifySYNC3000S12R6.Click += new System.EventHandler(this.ModifyConverter);
            // 
            // conMnuStrAddStation
            // 
            this.conMnuStrAddStation.Name = "conMnuStrAddStation";
            resources.ApplyResources(this.conMnuStrAddStation, "conMnuStrAddStation");
            this.conMnuStrAddStation.Tag = "treeAddStation";
            this.conMnuStrAddStation.Click += new System.EventHandler(this.conMnuStrAddStation_Click);
            // 
            // conMnuStrICCPConfigUtility
            // 
            this.conMnuStrICCPConfigUtility.Name = "conMnuStrICCPConfigUtility";
            resources.ApplyResources(this.conMnuStrICCPConfigUtility, "conMnuStrICCPConfigUtility");
            this.conMnuStrICCPConfigUtility.Click += new System.EventHandler(this.conMnuStrICCPConfigUtility_Click);
            // 
            // conMnuStrImportICCPCONFile
            // 
            this.conMnuStrImportICCPCONFile.Name = "conMnuStrImportICCPCONFile";
            resources.ApplyResources(this.conMnuStrImportICCPCONFile, "conMnuStrImportICCPCONFile");
            this.conMnuStrImportICCPCONFile.Click += new System.EventHandler(this.conMnuStrImportICCPCONFile_Click);
            // 
            // conMnuStrImportOSICONFile
            // 
            this.conMnuStrImportOSICONFile.Name = "conMnuStrImportOSICONFile";
            resources.ApplyResources(this.conMnuStrImportOSICONFile, "conMnuStrImportOSICONFile");
            this.conMnuStrImportOSICONFile.Click += new System.EventHandler(this.conMnuStrImportOSICONFile_Click);
            // 
            // conMnuStrExportICCPConfigFile
            // 
            this.conMnuStrExportICCPConfigFile.Name = "conMnuStrExportICCPConfigFile";
            resources.ApplyResources(this.conMnuStrExportICCPConfigFile, "conMnuStrExportICCPConfigFile");
            this.conMnuStrExportICCPConfigFile.Click += new System.EventHandler(this.conMnuStrExportICCPConfigFile_Click);
            // 
            // conMnuStrExportICCPOSIFile
            // 
            this.conMnuStrExportICCPOSIFile.Name = "conMnuStrExportICCPOSIFile";
            resources.ApplyResources(this.conMnuStrExportICCPOSIFile, "conMnuStrExportICCPOSIFile");
            this.conMnuStrExportICCPOSIFile.Click += new System.EventHandler(this.conMnuStrExportICCPOSIFile_Click);
            // 
            // conMnuStrGenerateNodes
            // 
            this.conMnuStrGenerateNodes.Name = "conMnuStrGenerateNodes";
            resources.ApplyResources(this.conMnuStrGenerateNodes, "conMnuStrGenerateNodes");
            this.conMnuStrGenerateNodes.Click += new System.EventHandler(this.conMnuStrGenerateNodes_Click);
            // 
            // conMnuGOOSEPublisher
            // 
            this.conMnuGOOSEPublisher.Name = "conMnuGOOSEPublisher";
            resources.ApplyResources(this.conMnuGOOSEPublisher, "conMnuGOOSEPublisher");
            this.conMnuGOOSEPublisher.Click += new System.EventHandler(this.conMnuGOOSEPublisher_Click);
            // 
            // conMnuGOOSESubscriber
            // 
            this.conMnuGOOSESubscriber.Name = "conMnuGOOSESubscriber";
            resources.ApplyResources(this.conMnuGOOSESubscriber, "conMnuGOOSESubscriber");
            this.conMnuGOOSESubscriber.Click += new System.EventHandler(this.conMnuGOOSESubscriber_Click);
            // 
            // conMnuStrAddTChannel
            // 
            this.conMnuStrAddTChannel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrAddTChannel.Name = "conMnuStrAddTChannel";
            resources.ApplyResources(this.conMnuStrAddTChannel, "conMnuStrAddTChannel");
            this.conMnuStrAddTChannel.Tag = "treeAddTChannel";
            this.conMnuStrAddTChannel.Click += new System.EventHandler(this.AddT_Channel);
            // 
            // conMnuStrAddRChannel
            // 
            this.conMnuStrAddRChannel.Name = "conMnuStrAddRChannel";
            resources.ApplyResources(this.conMnuStrAddRChannel, "conMnuStrAddRChannel");
            this.conMnuStrAddRChannel.Tag = "treeAddRChannel";
            this.conMnuStrAddRChannel.Click += new System.EventHandler(this.AddR_Channel);
            // 
            // conMnuStrAddPoints
            // 
            this.conMnuStrAddPoints.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrAddPoints.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.conMnuStrDiagnosticPoint,
            this.conMnuStrDigitalInput,
            this.conMnuStrAnalogInput,
            this.conMnuStrDigitalOutput,
            this.conMnuStrAnalogOutput,
            this.conMnuStrCounters,
            this.conMnuStrBitString,
            this.conMnuStrParameter,
            this.conMnuStrReference,
            this.conMnuStrDirectory,
            this.conMnuStrString,
            this.conMnuStrBitStringOutput});
            this.conMnuStrAddPoints.Name = "conMnuStrAddPoints";
            resources.ApplyResources(this.conMnuStrAddPoints, "conMnuStrAddPoints");
            this.conMnuStrAddPoints.Tag = "addPoints";
            this.conMnuStrAddPoints.Click += new System.EventHandler(this.conMnuStrAddPoints_Click);
            // 
            // conMnuStrDiagnosticPoint
            // 
            this.conMnuStrDiagnosticPoint.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDiagnosticPoint.Name = "conMnuStrDiagnosticPoint";
            resources.ApplyResources(this.conMnuStrDiagnosticPoint, "conMnuStrDiagnosticPoint");
            // 
            // conMnuStrDigitalInput
            // 
            this.conMnuStrDigitalInput.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDigitalInput.Name = "conMnuStrDigitalInput";
            resources.ApplyResources(this.conMnuStrDigitalInput, "conMnuStrDigitalInput");
            // 
            // conMnuStrAnalogInput
            // 
            this.conMnuStrAnalogInput.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrAnalogInput.Name = "conMnuStrAnalogInput";
            resources.ApplyResources(this.conMnuStrAnalogInput, "conMnuStrAnalogInput");
            // 
            // conMnuStrDigitalOutput
            // 
            this.conMnuStrDigitalOutput.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDigitalOutput.Name = "conMnuStrDigitalOutput";
            resources.ApplyResources(this.conMnuStrDigitalOutput, "conMnuStrDigitalOutput");
            // 
            // conMnuStrAnalogOutput
            // 
            this.conMnuStrAnalogOutput.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrAnalogOutput.Name = "conMnuStrAnalogOutput";
            resources.ApplyResources(this.conMnuStrAnalogOutput, "conMnuStrAnalogOutput");
            // 
            // conMnuStrCounters
            // 
            this.conMnuStrCounters.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrCounters.Name = "conMnuStrCounters";
            resources.ApplyResources(this.conMnuStrCounters, "conMnuStrCounters");
            // 
            // conMnuStrBitString
            // 
            this.conMnuStrBitString.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrBitString.Name = "conMnuStrBitString";
            resources.ApplyResources(this.conMnuStrBitString, "conMnuStrBitString");
            // 
            // conMnuStrParameter
            // 
            this.conMnuStrParameter.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrParameter.Name = "conMnuStrParameter";
            resources.ApplyResources(this.conMnuStrParameter, "conMnuStrParameter");
            // 
            // conMnuStrReference
            // 
            this.conMnuStrReference.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrReference.Name = "conMnuStrReference";
            resources.ApplyResources(this.conMnuStrReference, "conMnuStrReference");
            // 
            // conMnuStrDirectory
            // 
            this.conMnuStrDirectory.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrDirectory.Name = "conMnuStrDirectory";
            resources.ApplyResources(this.conMnuStrDirectory, "conMnuStrDirectory");
            // 
            // conMnuStrString
            // 
            this.conMnuStrString.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrString.Name = "conMnuStrString";
            resources.ApplyResources(this.conMnuStrString, "conMnuStrString");
            // 
            // conMnuStrBitStringOutput
            // 
            this.conMnuStrBitStringOutput.BackColor = System.Drawing.Color.LightSteelBlue;
            this.conMnuStrBitStringOutput.Name = "conMnuStrBitStringOutput";
            resources.ApplyResources(this.conMnuStrBitStringOutput, "conMnuStrBitStringOutput");
            // 
            // conMnuStrExportProfile
            // 
            this.conMnuStrExportProfile.Name = "conMnuStrExportProfile";
            resources.ApplyResources(this.conMnuStrExportProfile, "conMnuStrExportProfile");
            this.conMnuStrExportProfile.Tag = "treeExportProfile";
            this.conMnuStrExportProfile.Click += new System.EventHandler(this.ExportProfile_Click);
            // 
            // conMnuStrAddProfile
            // 
            resources.ApplyResources(this.conMnuStrAddProfile, "conMnuStrAddProfile");
            this.conMnuStrAddProfile.Name = "conMnuStrAddProfile";
            this.conMnuStrAddProfile.Click += new System.EventHandler(this.conMnuStrAddProfile_Click);
            // 
            // conMnuStrAddInput
            // 
            this.conMnuStrAddInput.Name = "conMnuStrAddInput";
            resources.ApplyResources(this.conMnuStrAddInput, "conMnuStrAddInput");
            this.conMnuStrAddInput.Click += new System.EventHandler(this.conMnuStrAddInput_Click);
            // 
            // conMnuStrAddOutput
            // 
            this.conMnuStrAddOutput.Name = "conMnuStrAddOutput";
            resources.ApplyResources(this.conMnuStrAddOutput, "conMnuStrAddOutput");
            this.conMnuStrAddOutput.Click += new System.EventHandler(this.conMnuStrAddOutput_Click);
            // 
            // conMnuStrRetrieve
            // 
            this.conMnuStrRetrieve.Name = "conMnuStrRetrieve";
            resources.ApplyResources(this.conMnuStrRetrieve, "conMnuStrRetrieve");
            this.conMnuStrRetrieve.Click += new System.EventHandler(this.conMnuStrRetrieve_Click);
            // 
            // conMnuStrImportProfile
            // 
            this.conMnuStrImportProfile.Name = "conMnuStrImportProfile";
            resources.ApplyResources(this.conMnuStrImportProfile, "conMnuStrImportProfile");
            this.conMnuStrImportProfile.Tag = "treeImportProfile";
            this.conMnuStrImportProfile.Click += new System.EventHandler(this.ImportProfile_Click);
            // 
            // conMnuStrModifyTLSSettings
            // 
            this.conMnuStrModifyTLSSettings.Name = "conMnuStrModifyTLSSettings";
            resources.ApplyResources(this.conMnuStrModifyTLSSettings, "conMnuStrModifyTLSSettings");
            this.conMnuStrModifyTLSSettings.Click += new System.EventHandler(this.conMnuStrModifyTLSSettings_Click);
            // 
            // conMnuAddServer
            // 
            this.conMnuAddServer.Name = "conMnuAddServer";
            resources.ApplyResources(this.conMnuAddServer, "conMnuAddServer");
            this.conMnuAddServer.Click += new System.EventHandler(this.AddServer);
            // 
            // conMnuStrICDManager
            // 
            this.conMnuStrICDManager.Name = "conMnuStrICDManager";
            resources.ApplyResources(this.conMnuStrICDManager, "conMnuStrICDManager");
            this.conMnuStrICDManager.Click += new System.EventHandler(this.conMnuStrICDManager_Click);
            // 
            // conMnuStrExportCIDFile
            // 
            this.conMnuStrExportCIDFile.Name = "conMnuStrExportCIDFile";
            resources.ApplyResources(this.conMnuStrExportCIDFile, "conMnuStrExportCIDFile");
            this.conMnuStrExportCIDFile.Click += new System.EventHandler(this.conMnuStrExportCIDFile_Click);
            // 
            // conMnuStrImportICDFile
            // 
            this.conMnuStrImportICDFile.Name = "conMnuStrImportICDFile";
            resources.ApplyResources(this.conMnuStrImportICDFile, "conMnuStrImportICDFile");
            this.conMnuStrImportICDFile.Click += new System.EventHandler(this.conMnuStrImportICDFile_Click);
            // 
            // conMnuStrExportICDFile
            // 
            this.conMnuStrExportICDFile.Name = "conMnuStrExportICDFile";
            resources.ApplyResources(this.conMnuStrExportICDFile, "conMnuStrExportICDFile");
            this.conMnuStrExportICDFile.Click += new System.EventHandler(this.conMnuStrExportICDFile_Click);
            // 
            // conMnuStrImportSCDFile
            // 
            this.conMnuStrImportSCDFile.Name = "conMnuStrImportSCDFile";
            resources.ApplyResources(this.conMnuStrImportSCDFile, "conMnuStrImportSCDFile");
            this.conMnuStrImportSCDFile.Click += new System.EventHandler(this.conMnuStrImportSCD_Click);
            // 
            // conMnuStrImportCIDFile
            // 
            this.conMnuStrImportCIDFile.Name = "conMnuStrImportCIDFile";
            resources.ApplyResources(this.conMnuStrImportCIDFile, "conMnuStrImportCIDFile");
            this.conMnuStrImportCIDFile.Click += new System.EventHandler(this.conMnuStrImportCIDFile_Click);
            // 
            // conMnuStrImportIIDFile
            // 
            this.conMnuStrImportIIDFile.Name = "conMnuStrImportIIDFile";
            resources.ApplyResources(this.conMnuStrImportIIDFile, "conMnuStrImportIIDFile");
            this.conMnuStrImportIIDFile.Click += new System.EventHandler(this.conMnuStrImportIIDFile_Click);
            // 
            // conMnuStrExportIIDFile
            // 
            this.conMnuStrExportIIDFile.Name = "conMnuStrExportIIDFile";
            resources.ApplyResources(this.conMnuStrExportIIDFile, "conMnuStrExportIIDFile");
            this.conMnuStrExportIIDFile.Click += new System.EventHandler(this.conMnuStrExportIIDFile_Click);
            // 
            // conMnuAddClient
            // 
            this.conMnuAddClient.Name = "conMnuAddClient";
            resources.ApplyResources(this.conMnuAddClient, "conMnuAddClient");
            this.conMnuAddClient.Click += new System.EventHandler(this.AddClient);
            // 
            // conMnuStrImportSELFile
            // 
            this.conMnuStrImportSELFile.Name = "conMnuStrImportSELFile";
            resources.ApplyResources(this.conMnuStrImportSELFile, "conMnuStrImportSELFile");
            this.conMnuStrImportSELFile.Click += new System.EventHandler(this.conMnuStrImportSELFile_Click);
            // 
            // conMnuStrExportSELFile
            // 
            this.conMnuStrExportSELFile.Name = "conMnuStrExportSELFile";
            resources.ApplyResources(this.conMnuStrExportSELFile, "conMnuStrExportSELFile");
            this.conMnuStrExportSELFile.Click += new System.EventHandler(this.conMnuStrExportSELFile_Click);
            // 
            // conMnuStrRetrieveSELFile
            // 
            this.conMnuStrRetrieveSELFile.Name = "conMnuStrRetrieveSELFile";
            resources.ApplyResources(this.conMnuStrRetrieveSELFile, "conMnuStrRetrieveSELFile");
            this.conMnuStrRetrieveSELFile.Click += new System.EventHandler(this.conMnuStrRetrieveSELFile_Click);
            // 
            // conMnuStrImportDeviceConfigFile
            // 
            this.conMnuStrImportDeviceConfigFile.Name = "conMnuStrImportDeviceConfigFile";
            resources.ApplyResources(this.conMnuStrImportDeviceConfigFile, "conMnuStrImportDeviceConfigFile");
            this.conMnuStrImportDeviceConfigFile.Click += new System.EventHandler(this.conMnuStrImportDeviceConfigFile_Click);
            // 
            // conMnuStrExportDevConfigFile
            // 
            this.conMnuStrExportDevConfigFile.Name = "conMnuStrExportDevConfigFile";
            resources.ApplyResources(this.conMnuStrExportDevConfigFile, "conMnuStrExportDevConfigFile");
            this.conMnuStrExportDevConfigFile.Click += new System.EventHandler(this.conMnuStrExportDevConfigFile_Click);
            // 
            // conMnuStrExportTLSCertificate
            // 
            this.conMnuStrExportTLSCertificate.Name = "conMnuStrExportTLSCertificate";
            resources.ApplyResources(this.conMnuStrExportTLSCertificate, "conMnuStrExportTLSCertificate");
            this.conMnuStrExportTLSCertificate.Click += new System.EventHandler(this.conMnuStrExportTLSCertificate_Click);
            // 
            // conMnuStrNew
            // 
            this.conMnuStrNew.Name = "conMnuStrNew";
            resources.ApplyResources(this.conMnuStrNew, "conMnuStrNew");
            this.conMnuStrNew.Tag = "treeNewConfiguration";
            this.conMnuStrNew.Click += new System.EventHandler(this.File_New_Click);
            // 
            // conMnuStrOpen
            // 
            this.conMnuStrOpen.Name = "conMnuStrOpen";
            resources.ApplyResources(this.conMnuStrOpen, "conMnuStrOpen");
            this.conMnuStrOpen.Tag = "treeOpenConfiguration";
            this.conMnuStrOpen.Click += new System.EventHandler(this.File_Open_Click);
            // 
            // conMnuStrSave
            // 
            this.conMnuStrSave.Name = "conMnuStrSave";
            resources.ApplyResources(this.conMnuStrSave, "conMnuStrSave");
            this.conMnuStrSave.Tag = "treeSaveConfiguration";
            this.conMnuStrSave.Click += new System.EventHandler(this.File_Save_Click);
            // 
            // conMnuStrUploadDeviceConfigFile
            // 
            resources.ApplyResources(this.conMnuStrUploadDeviceConfigFile, "conMnuStrUploadDeviceConfigFile");
            this.conMnuStrUploadDeviceConfigFile.Name = "conMnuStrUploadDeviceConfigFile";
            this.conMnuStrUploadDeviceConfigFile.Click += new System.EventHandler(this.upload_Click);
            // 
            // conMnuStrScanDevices
            // 
            this.conMnuStrScanDevices.Name = "conMnuStrScanDevices";
            resources.ApplyResources(this.conMnuStrScanDevices, "conMnuStrScanDevices");
            this.conMnuStrScanDevices.Click += new System.EventHandler(this.scan_Click);
            // 
            // conMnuStrUpdateDevice
            // 
            this.conMnuStrUpdateDevice.Name = "conMnuStrUpdateDevice";
            resources.ApplyResources(this.conMnuStrUpdateDevice, "conMnuStrUpdateDevice");
            this.conMnuStrUpdateDevice.Click += new System.EventHandler(this.conMnuStrUpdateDevice_Click);
            // 
            // conMnuStrDownload
            // 
            this.conMnuStrDownload.Name = "conMnuStrDownload";
            resources.ApplyResources(this.conMnuStrDownload, "conMnuStrDownload");
            this.conMnuStrDownload.Click += new System.EventHandler(this.download_Click);
            // 
            // conMnuStrEdit
            // 
            this.conMnuStrEdit.Name = "conMnuStrEdit";
            resources.ApplyResources(this.conMnuStrEdit, "conMnuStrEdit");
            this.conMnuStrEdit.Click += new System.EventHandler(this.conMnuStrEdit_Click);
            // 
            // conMnuStrExportECCert
            // 
            this.conMnuStrExportECCert.Name = "conMnuStrExportECCert";
            resources.ApplyResources(this.conMnuStrExportECCert, "conMnuStrExportECCert");
            this.conMnuStrExportECCert.Click += new System.EventHandler(this.conMnuStrExportECCert_Click);
            // 
            // conMnuStrAutoMap
            // 
            this.conMnuStrAutoMap.Name = "conMnuStrAutoMap";
            resources.ApplyResources(this.conMnuStrAutoMap, "conMnuStrAutoMap");
            this.conMnuStrAutoMap.Click += new System.EventHandler(this.conMnuStrAutoMap_Click);
            // 
            // conMnuStrExportExcel
            // 
            this.conMnuStrExportExcel.Name = "conMnuStrExportExcel";
            resources.ApplyResources(this.conMnuStrExportExcel, "conMnuStrExportExcel");
            this.conMnuStrExportExcel.Click += new System.EventHandler(this.conMnuStrExportExcel_Click);
            // 
            // conMnuStrImportExcel
            // 
            this.conMnuStrImportExcel.Name = "conMnuStrImportExcel";
            resources.ApplyResources(this.conMnuStrImportExcel, "conMnuStrImportExcel");
            this.conMnuStrImportExcel.Click += new System.EventHandler(this.conMnuStrImportExcel_Click);
            // 
            // conMnuStrEditLanSettings
            // 
            this.conMnuStrEditLanSettings.Name = "conMnuStrEditLanSettings";
            resources.ApplyResources(this.conMnuStrEditLanSettings, "conMnuStrEditLanSettings");
            this.conMnuStrEditLanSettings.Tag = "treeEditLanSettings";
            this.conMnuStrEditLanSettings.Click += new System.EventHandler(this.conMnuStrEditLanSettings_Click);
            // 
            // conMnuStrConfigureLanSettings
            // 
            this.conMnuStrConfigureLanSettings.Name = "conMnuStrConfigureLanSettings";
            resources.ApplyResources(this.conMnuStrConfigureLanSettings, "conMnuStrConfigureLanSettings");
            this.conMnuStrConfigureLanSettings.Click += new System.EventHandler(this.ipConfig_Click);
            // 
            // conMnuStrAddDialup
            // 
            this.conMnuStrAddDialup.Name = "conMnuStrAddDialup";
            resources.ApplyResources(this.conMnuStrAddDialup, "conMnuStrAddDialup");
            this.conMnuStrAddDialup.Click += new System.EventHandler(this.conMnuStrAddDialup_Click);
            // 
            // conMnuStrAddVPN
            // 
            this.conMnuStrAddVPN.Name = "conMnuStrAddVPN";
            resources.ApplyResources(this.conMnuStrAddVPN, "conMnuStrAddVPN");
            this.conMnuStrAddVPN.Click += new System.EventHandler(this.conMnuStrAddVPN_Click);
            // 
            // conMnuStrAddSNMP
            // 
            this.conMnuStrAddSNMP.Name = "conMnuStrAddSNMP";
            resources.ApplyResources(this.conMnuStrAddSNMP, "conMnuStrAddSNMP");
            this.conMnuStrAddSNMP.Click += new System.EventHandler(this.conMnuStrAddSNMP_Click);
            // 
            // conMnuStrCopy
            // 
            this.conMnuStrCopy.Name = "conMnuStrCopy";
            resources.ApplyResources(this.conMnuStrCopy, "conMnuStrCopy");
            this.conMnuStrCopy.Click += new System.EventHandler(this.conMnuStrCopy_Click);
            // 
            // conMnuStrPaste
            // 
            this.conMnuStrPaste.Name = "conMnuStrPaste";
            resources.ApplyResources(this.conMnuStrPaste, "conMnuStrPaste");
            this.conMnuStrPaste.Click += new System.EventHandler(this.conMnuStrPaste_Click);
            // 
            // conMnuStrSlaveMapping
            // 
            this.conMnuStrSlaveMapping.CheckOnClick = true;
            this.conMnuStrSlaveMapping.Checked = true;
            this.conMnuStrSlaveMapping.CheckState = System.Windows.Forms.CheckState.Checked;
            this.conMnuStrSlaveMapping.Name = "conMnuStrSlaveMapping";
            resources.ApplyResources(this.conMnuStrSlaveMapping, "conMnuStrSlaveMapping");
            this.conMnuStrSlaveMapping.CheckedChanged += new System.EventHandler(this.conMnuStrSlaveMapping_CheckedChanged);
            // 
            // conMnuStrLocateScripts
            // 
            this.conMnuStrLocateScripts.Name = "conMnuStrLocateScripts";
            resources.ApplyResources(this.conMnuStrLocateScripts, "conMnuStrLocateScripts");
            this.conMnuStrLocateScripts.Click += new System.EventHandler(this.conMnuStrLocateScripts_Click);
            // 
            // conMnuStrSendRalbeto
            // 
            this.conMnuStrSendRalbeto.Name = "conMnuStrSendRalbeto";
            resources.ApplyResources(this.conMnuStrSendRalbeto, "conMnuStrSendRalbeto");
            this.conMnuStrSendRalbeto.Click += new System.EventHandler(this.conMnuStrSendRalbeto_Click);
            // 
            // conMnuStrAddRALBETOSettings
            // 
            this.conMnuStrAddRALBETOSettings.Name = "conMnuStrAddRALBETOSettings";
            resources.ApplyResources(this.conMnuStrAddRALBETOSettings, "conMnuStrAddRALBETOSettings");
            this.conMnuStrAddRALBETOSettings.Click += new System.EventHandler(this.conMnuStrAddRALBETOSettings_Click);
            // 
            // conMnuStrChangeRALBETOAdmin
            // 
            this.conMnuStrChangeRALBETOAdmin.Name = "conMnuStrChangeRALBETOAdmin";
            resources.ApplyResources(this.conMnuStrChangeRALBETOAdmin, "conMnuStrChangeRALBETOAdmin");
            this.conMnuStrChangeRALBETOAdmin.Click += new System.EventHandler(this.conMnuStrChangeRALBETOAdmin_Click);
            // 
            // conMnuStrAddDialin
            // 
            this.conMnuStrAddDialin.Name = "conMnuStrAddDialin";
            resources.ApplyResources(this.conMnuStrAddDialin, "conMnuStrAddDialin");
            this.conMnuStrAddDialin.Click += new System.EventHandler(this.conMnuStrAddDialin_Click);
            // 
            // conMnuStrLocateDialInScripts
            // 
            this.conMnuStrLocateDialInScripts.Name = "conMnuStrLocateDialInScripts";
            resources.ApplyResources(this.conMnuStrLocateDialInScripts, "conMnuStrLocateDialInScripts");
            this.conMnuStrLocateDialInScripts.Click += new System.EventHandler(this.conMnuStrLocateDialInScripts_Click);
            // 
            // conMnuStrAddNAT
            // 
            this.conMnuStrAddNAT.Name = "conMnuStrAddNAT";
            resources.ApplyResources(this.conMnuStrAddNAT, "conMnuStrAddNAT");
            this.conMnuStrAddNAT.Click += new System.EventHandler(this.conMnuStrAddNAT_Click);
            // 
            // conMnuStrExportVPNCerts
            // 
            this.conMnuStrExportVPNCerts.Name = "conMnuStrExportVPNCerts";
            resources.ApplyResources(this.conMnuStrExportVPNCerts, "conMnuStrExportVPNCerts");
            this.conMnuStrExportVPNCerts.Click += new System.EventHandler(this.conMnuStrExportVPNCerts_Click);
            // 
            // conMnuStrSaveRevision
            // 
            this.conMnuStrSaveRevision.Name = "conMnuStrSaveRevision";
            resources.ApplyResources(this.conMnuStrSaveRevision, "conMnuStrSaveRevision");
            this.conMnuStrSaveRevision.Click += new System.EventHandler(this.conMnuStrSaveRevision_Click);
            // 
            // conMnuStrLoadRevision
            // 
            this.conMnuStrLoadRevision.Name = "conMnuStrLoadRevision";
            resources.ApplyResources(this.conMnuStrLoadRevision, "conMnuStrLoadRevision");
            this.conMnuStrLoadRevision.Click += new System.EventHandler(this.conMnuStrLoadRevision_Click);
            // 
            // conMnuStrExportVariableList
            // 
            this.conMnuStrExportVariableList.Name = "conMnuStrExportVariableList";
            resources.ApplyResources(this.conMnuStrExportVariableList, "conMnuStrExportVariableList");
            this.conMnuStrExportVariableList.Click += new System.EventHandler(this.conMnuStrExportVariableList_Click);
            // 
            // conMnuStrAddVariables
            // 
            this.conMnuStrAddVariables.Name = "conMnuStrAddVariables";
            resources.ApplyResources(this.conMnuStrAddVariables, "conMnuStrAddVariables");
            this.conMnuStrAddVariables.Click += new System.EventHandler(this.conMnuStrAddVariables_Click);
            // 
            // conMnuRename
            // 
            this.conMnuRename.Name = "conMnuRename";
            resources.ApplyResources(this.conMnuRename, "conMnuRename");
            this.conMnuRename.Click += new System.EventHandler(this.rename_Click);
            // 
            // conMnuStrAddWebServer
            // 
            this.conMnuStrAddWebServer.Name = "conMnuStrAddWebServer";
            resources.ApplyResources(this.conMnuStrAddWebServer, "conMnuStrAddWebServer");
            this.conMnuStrAddWebServer.Click += new System.EventHandler(this.conMnuStrAddWebServer_Click);
            // 
            // conMnuStrAddDiagram
            // 
            this.conMnuStrAddDiagram.Name = "conMnuStrAddDiagram";
            resources.ApplyResources(this.conMnuStrAddDiagram, "conMnuStrAddDiagram");
            this.conMnuStrAddDiagram.Click += new System.EventHandler(this.conMnuStrAddDiagram_Click);
            // 
            // conMnuStrSetPrefernce
            // 
            this.conMnuStrSetPrefernce.Name = "conMnuStrSetPrefernce";
            resources.ApplyResources(this.conMnuStrSetPrefernce, "conMnuStrSetPrefernce");
            this.conMnuStrSetPrefernce.Click += new System.EventHandler(this.conMnuStrSetPrefernce_Click);
            // 
            // conMnuEventAndAlarms
            // 
            this.conMnuEventAndAlarms.Name = "conMnuEventAndAlarms";
            resources.ApplyResources(this.conMnuEventAndAlarms, "conMnuEventAndAlarms");
            this.conMnuEventAndAlarms.Click += new System.EventHandler(this.conMnuEventAndAlarms_Click);
            // 
            // conMnuStrDelete
            // 
            this.conMnuStrDelete.Name = "conMnuStrDelete";
            resources.ApplyResources(this.conMnuStrDelete, "conMnuStrDelete");
            this.conMnuStrDelete.Tag = "treeDeleteConverter";
            this.conMnuStrDelete.Click += new System.EventHandler(this.conMnuStrDelete_Click);
            // 
            // conMnuStrImportVPNCerts
            // 
            this.conMnuStrImportVPNCerts.Name = "conMnuStrImportVPNCerts";
            resources.ApplyResources(this.conMnuStrImportVPNCerts, "conMnuStrImportVPNCerts");
            this.conMnuStrImportVPNCerts.Click += new System.EventHandler(this.conMnuStrImportVPNCerts_Click);
            // 
            // conMnuStrEventTemplate
            // 
            this.conMnuStrEventTemplate.Name = "conMnuStrEventTemplate";
            resources.ApplyResources(this.conMnuStrEventTemplate, "conMnuStrEventTemplate");
            this.conMnuStrEventTemplate.Click += new System.EventHandler(this.conMnuStrEventTemplate_Click);
            // 
            // conMnuStr1800LogSettings
            // 
            this.conMnuStr1800LogSettings.Name = "conMnuStr1800LogSettings";
            resources.ApplyResources(this.conMnuStr1800LogSettings, "conMnuStr1800LogSettings");
            this.conMnuStr1800LogSettings.Click += new System.EventHandler(this.conMnuStr1800LogSettings_Click);
            // 
            // conMnuStrAddDataProfile
            // 
            this.conMnuStrAddDataProfile.Name = "conMnuStrAddDataProfile";
            resources.ApplyResources(this.conMnuStrAddDataProfile, "conMnuStrAddDataProfile");
            this.conMnuStrAddDataProfile.Click += new System.EventHandler(this.conMnuStrAddDataProfile_Click);
            // 
            // conMnuStrGenerateFile
            // 
            this.conMnuStrGenerateFile.Name = "conMnuStrGenerateFile";
            resources.ApplyResources(this.conMnuStrGenerateFile, "conMnuStrGenerateFile");
            this.conMnuStrGenerateFile.Click += new System.EventHandler(this.conMnuStrGenerateFile_Click);
            // 
            // conMnuStrCopyAll
            // 
            this.conMnuStrCopyAll.Name = "conMnuStrCopyAll";
            resources.ApplyResources(this.conMnuStrCopyAll, "conMnuStrCopyAll");
            this.conMnuStrCopyAll.Click += new System.EventHandler(this.conMnuStrCopyAll_Click);
            // 
            // conMnuStrImportDevLicnse
            // 
            this.conMnuStrImportDevLicnse.Name = "conMnuStrImportDevLicnse";
            resources.ApplyResources(this.conMnuStrImportDevLicnse, "conMnuStrImportDevLicnse");
            this.conMnuStrImportDevLicnse.Click += new System.EventHandler(this.conMnuStrImportDevLicnse_Click);
            // 
            // conMnuStrAddLogging
            // 
            this.conMnuStrAddLogging.Name = "conMnuStrAddLogging";
            resources.ApplyResources(this.conMnuStrAddLogging, "conMnuStrAddLogging");
            this.conMnuStrAddLogging.Click += new System.EventHandler(this.conMnuStrAddLogging_Click);
            // 
            // toolStripMain
            // 
            this.toolStripMain.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.toolStripMain, "toolStripMain");
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolFileNew,
            this.toolFileOpen,
            this.toolFileSave});
            this.toolStripMain.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolFileNew
            // 
            this.toolFileNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolFileNew, "toolFileNew");
            this.toolFileNew.Name = "toolFileNew";
            this.toolFileNew.Click += new System.EventHandler(this.File_New_Click);
            // 
            // toolFileOpen
            // 
            this.toolFileOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolFileOpen, "toolFileOpen");
            this.toolFileOpen.Name = "toolFileOpen";
            this.toolFileOpen.Click += new System.EventHandler(this.File_Open_Click);
            // 
            // toolFileSave
            // 
            this.toolFileSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolFileSave, "toolFileSave");
            this.toolFileSave.Name = "toolFileSave";
            this.toolFileSave.Click += new System.EventHandler(this.File_Save_Click);
            // 
            // pnlToolbar
            // 
            resources.ApplyResources(this.pnlToolbar, "pnlToolbar");
            this.pnlToolbar.BackColor = System.Drawing.Color.LightSteelBlue;
            this.pnlToolbar.Controls.Add(this.toolStripLogout);
            this.pnlToolbar.Controls.Add(this.toolStripHelp);
            this.pnlToolbar.Controls.Add(this.toolStripDiagnostics);
            this.pnlToolbar.Controls.Add(this.toolStripSettings);
            this.pnlToolbar.Controls.Add(this.toolStripMain);
            this.pnlToolbar.Name = "pnlToolbar";
            // 
            // toolStripLogout
            // 
            this.toolStripLogout.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.toolStripLogout, "toolStripLogout");
            this.toolStripLogout.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLogout.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtnLogout});
            this.toolStripLogout.Name = "toolStripLogout";
            // 
            // toolStripBtnLogout
            // 
            this.toolStripBtnLogout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripBtnLogout, "toolStripBtnLogout");
            this.toolStripBtnLogout.Name = "toolStripBtnLogout";
            this.toolStripBtnLogout.Click += new System.EventHandler(this.toolStripBtnLogout_Click);
            // 
            // toolStripHelp
            // 
            this.toolStripHelp.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.toolStripHelp, "toolStripHelp");
            this.toolStripHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolHelp,
            this.toolAbout});
            this.toolStripHelp.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolStripHelp.Name = "toolStripHelp";
            this.toolStripHelp.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolHelp
            // 
            this.toolHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolHelp, "toolHelp");
            this.toolHelp.Name = "toolHelp";
            this.toolHelp.Click += new System.EventHandler(this.Help_Click);
            // 
            // toolAbout
            // 
            this.toolAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolAbout, "toolAbout");
            this.toolAbout.Name = "toolAbout";
            this.toolAbout.Click += new System.EventHandler(this.AboutBox_Click);
            // 
            // toolStripDiagnostics
            // 
            this.toolStripDiagnostics.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.toolStripDiagnostics, "toolStripDiagnostics");
            this.toolStripDiagnostics.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripDiagnostics.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolTrafficMonitor,
            this.toolStrPDCDiagnostics,
            this.toolCipLog,
            this.toolGenLog,
            this.toolSyncDBMonitor,
            this.toolGatewayLog,
            this.toolStripButtonDevLog});
            this.toolStripDiagnostics.Name = "toolStripDiagnostics";
            this.toolStripDiagnostics.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolTrafficMonitor
            // 
            this.toolTrafficMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolTrafficMonitor, "toolTrafficMonitor");
            this.toolTrafficMonitor.Name = "toolTrafficMonitor";
            this.toolTrafficMonitor.Click += new System.EventHandler(this.trafficMonitor_Click);
            // 
            // toolStrPDCDiagnostics
            // 
            this.toolStrPDCDiagnostics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStrPDCDiagnostics, "toolStrPDCDiagnostics");
            this.toolStrPDCDiagnostics.Name = "toolStrPDCDiagnostics";
            this.toolStrPDCDiagnostics.Click += new System.EventHandler(this.PDCDiagnostics_Click);
            // 
            // toolCipLog
            // 
            this.toolCipLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolCipLog, "toolCipLog");
            this.toolCipLog.Name = "toolCipLog";
            this.toolCipLog.Click += new System.EventHandler(this.toolCipLog_Click);
            // 
            // toolGenLog
            // 
            this.toolGenLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolGenLog, "toolGenLog");
            this.toolGenLog.Name = "toolGenLog";
            this.toolGenLog.Click += new System.EventHandler(this.toolGenLogs_Click);
            // 
            // toolSyncDBMonitor
            // 
            this.toolSyncDBMonitor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolSyncDBMonitor, "toolSyncDBMonitor");
            this.toolSyncDBMonitor.Name = "toolSyncDBMonitor";
            this.toolSyncDBMonitor.Click += new System.EventHandler(this.toolSyncDBMonitor_Click);
            // 
            // toolGatewayLog
            // 
            this.toolGatewayLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolGatewayLog, "toolGatewayLog");
            this.toolGatewayLog.Name = "toolGatewayLog";
            this.toolGatewayLog.Click += new System.EventHandler(this.toolGatewayLog_Click);
            // 
            // toolStripButtonDevLog
            // 
            this.toolStripButtonDevLog.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDevLog.Image = global::EasyConnect.Properties.Resources.Logging;
            resources.ApplyResources(this.toolStripButtonDevLog, "toolStripButtonDevLog");
            this.toolStripButtonDevLog.Name = "toolStripButtonDevLog";
            this.toolStripButtonDevLog.Click += new System.EventHandler(this.toolStripButtonDevLog_Click);
            // 
            // toolStripSettings
            // 
            this.toolStripSettings.BackColor = System.Drawing.Color.LightSteelBlue;
            resources.ApplyResources(this.toolStripSettings, "toolStripSettings");
            this.toolStripSettings.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripSettings.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolDownload,
            this.toolUpload,
            this.toolRestart,
            this.toolScan,
            this.toolIPConfiguration,
            this.toolDNSConfig,
            this.toolVersionInfo,
            this.toolUpdate,
            this.toolStartFirmware,
            this.toolStopFirmware,
            this.toolTimeZoneInfo,
            this.toolApplyConfig,
            this.toolDBDelete});
            this.toolStripSettings.Name = "toolStripSettings";
            this.toolStripSettings.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            // 
            // toolDownload
            // 
            this.toolDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolDownload, "toolDownload");
            this.toolDownload.Name = "toolDownload";
            this.toolDownload.Click += new System.EventHandler(this.download_Click);
            // 
            // toolUpload
            // 
            this.toolUpload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolUpload, "toolUpload");
            this.toolUpload.Name = "toolUpload";
            this.toolUpload.Click += new System.EventHandler(this.upload_Click);
            // 
            // toolRestart
            // 
            this.toolRestart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolRestart, "toolRestart");
            this.toolRestart.Name = "toolRestart";
            this.toolRestart.Click += new System.EventHandler(this.restart_Click);
            // 
            // toolScan
            // 
            this.toolScan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolScan, "toolScan");
            this.toolScan.Name = "toolScan";
            this.toolScan.Click += new System.EventHandler(this.scan_Click);
            // 
            // toolIPConfiguration
            // 
            this.toolIPConfiguration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolIPConfiguration, "toolIPConfiguration");
            this.toolIPConfiguration.Name = "toolIPConfiguration";
            this.toolIPConfiguration.Click += new System.EventHandler(this.ipConfig_Click);
            // 
            // toolDNSConfig
            // 
            this.toolDNSConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolDNSConfig, "toolDNSConfig");
            this.toolDNSConfig.Name = "toolDNSConfig";
            this.toolDNSConfig.Click += new System.EventHandler(this.toolDNSConfig_Click);
            // 
            // toolVersionInfo
            // 
            this.toolVersionInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolVersionInfo, "toolVersionInfo");
            this.toolVersionInfo.Name = "toolVersionInfo";
            this.toolVersionInfo.Click += new System.EventHandler(this.versionInfo_Click);
            // 
            // toolUpdate
            // 
            this.toolUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolUpdate, "toolUpdate");
            this.toolUpdate.Name = "toolUpdate";
            this.toolUpdate.Click += new System.EventHandler(this.update_Click);
            // 
            // toolStartFirmware
            // 
            this.toolStartFirmware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStartFirmware, "toolStartFirmware");
            this.toolStartFirmware.Name = "toolStartFirmware";
            this.toolStartFirmware.Click += new System.EventHandler(this.StartFirmware_Click);
            // 
            // toolStopFirmware
            // 
            this.toolStopFirmware.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStopFirmware, "toolStopFirmware");
            this.toolStopFirmware.Name = "toolStopFirmware";
            this.toolStopFirmware.Click += new System.EventHandler(this.StopFirmware_Click);
            // 
            // toolTimeZoneInfo
            // 
            this.toolTimeZoneInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolTimeZoneInfo, "toolTimeZoneInfo");
            this.toolTimeZoneInfo.Name = "toolTimeZoneInfo";
            this.toolTimeZoneInfo.Click += new System.EventHandler(this.timezoneInfo_Click);
            // 
            // toolApplyConfig
            // 
            this.toolApplyConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolApplyConfig, "toolApplyConfig");
            this.toolApplyConfig.Name = "toolApplyConfig";
            this.toolApplyConfig.Click += new System.EventHandler(this.ApplyConfig_Click);
            // 
            // toolDBDelete
            // 
            this.toolDBDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolDBDelete, "toolDBDelete");
            this.toolDBDelete.Name = "toolDBDelete";
            this.toolDBDelete.Click += new System.EventHandler(this.toolDBDelete_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statsStripECVersion});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            // 
            // statsStripECVersion
            // 
            resources.ApplyResources(this.statsStripECVersion, "statsStripECVersion");
            this.statsStripECVersion.Name = "statsStripECVersion";
            // 
            // conMnuStrSatecModbusMaster
            // 
            this.conMnuStrSatecModbusMaster.Name = "conMnuStrSatecModbusMaster";
            resources.ApplyResources(this.conMnuStrSatecModbusMaster, "conMnuStrSatecModbusMaster");
            this.conMnuStrSatecModbusMaster.Click += new System.EventHandler(this.AddChannel);
            // 
            // fclsConfigurator
            // 
            this.AllowDrop = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.pnlToolbar);
            this.Controls.Add(this.mnuMainMenuStrip);
            this.Controls.Add(this.statusStrip1);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.mnuMainMenuStrip;
            this.Name = "fclsConfigurator";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fclsConfigurator_FormClosing);
            this.Load += new System.EventHandler(this.fclsConfigurator_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.fclsConfigurator_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.fclsConfigurator_DragEnter);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.fclsConfigurator_DragOver);
            this.splitContainer1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.splitterTreeAndBtns.Panel1.ResumeLayout(false);
            this.splitterTreeAndBtns.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterTreeAndBtns)).EndInit();
            this.splitterTreeAndBtns.ResumeLayout(false);
            this.panDiagnostics.ResumeLayout(false);
            this.tableDiagnostics.ResumeLayout(false);
            this.panSettings.ResumeLayout(false);
            this.tableSettings.ResumeLayout(false);
            this.mnuMainMenuStrip.ResumeLayout(false);
            this.mnuMainMenuStrip.PerformLayout();
            this.menuFileTreeConfiguration.ResumeLayout(false);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.pnlToolbar.ResumeLayout(false);
            this.pnlToolbar.PerformLayout();
            this.toolStripLogout.ResumeLayout(false);
            this.toolStripLogout.PerformLayout();
            this.toolStripHelp.ResumeLayout(false);
            this.toolStripHelp.PerformLayout();
            this.toolStripDiagnostics.ResumeLayout(false);
            this.toolStripDiagnostics.PerformLayout();
            this.toolStripSettings.ResumeLayout(false);
            this.toolStripSettings.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
