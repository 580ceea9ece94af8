/*
 * Declares the state of a single main configurator window built on a KryptonForm. A static
 * accessor creates the one instance lazily and then attaches the shared ConfigurationController to
 * it. Each later caller receives that same form object. The instance fields fall into three
 * groups: helpers made when the form is built (toolbar manager, feature dictionary, wrapper
 * object), references left null until assigned (controller, file path, MRU manager, copy buffer),
 * and a long list of WinForms menu, toolbar, link-label and panel controls. The file ends with
 * user32 imports that can find a top-level window, test its state and bring it to the front.
 */
using System;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.Communication;
using EasyConnect.Configuration.SupportControls;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using EasyConnect.Configuration.SupportControls.FloatingToolbar;
using ComponentFactory.Krypton.Toolkit;

using System.Runtime.InteropServices;
using EasyConnect.AppWrapper;
using EasyConnect.UserManagement.Entity;
using log4net;


namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : KryptonForm
    {
        /// <summary>
        /// Field initializers run before any constructor body, so every form object gets its own
        /// ToolBarManager before any control setup code can use it.
        /// </summary>
        ToolBarManager toolBarManager = new ToolBarManager();
        /// <summary>
        /// No field initializer sets this. Instance assigns it only after the constructor has
        /// returned, so code that runs during construction sees null here.
        /// </summary>
        private ConfigurationController configCtlr;
        /// <summary>
        /// Holds a file path. It has no initializer, so it stays null until a value is stored; any
        /// code that reads it must allow for null.
        /// </summary>
        string configurationFile;

        //mru manager
        private MRUManager mruManager;

        //Global App Feature data
        private Dictionary<string, FeatureClass> userFeatureList = new Dictionary<string, FeatureClass>();
        /// <summary>
        /// Created once for each form object during field initialization, just like toolBarManager.
        /// </summary>
        ECWrapper appWrapperObj = new ECWrapper();


        /// <summary>
        /// Lazy single-instance accessor. On the first call, instance is null, so a form is built
        /// and the controller attached. Every later call skips that branch and returns the same
        /// object, so the form and its controls are shared by all callers. The null check has no
        /// lock, so this accessor alone does not rule out two forms if two threads call it for the
        /// first time together.
        /// </summary>
        public static fclsConfigurator Instance()
        {
            // Only a null reference starts creation. The static field is never reset within this
            // method, so after the first call this test is false.
            if (instance == null)
            {
                // Building the form runs all instance field initializers, such as the
                // ToolBarManager, the feature dictionary and the ECWrapper. This happens before
                // the controller is attached.
                instance = new fclsConfigurator();
                // The controller comes from its own static accessor, so this form uses the same
                // controller object as any other code that calls
                // ConfigurationController.Instance().
                instance.configCtlr = ConfigurationController.Instance();
            }

            // Returns the cached form whether it was just built or made on an earlier call.
            return instance;
        }

        /// <summary>
        /// Static, so one reference is shared by the whole type. Instance reads and writes it. It
        /// is declared after Instance, but static field initialization does not depend on where the
        /// member is placed.
        /// </summary>
        private static fclsConfigurator instance = null;

        
        /// <summary>
        /// Main menu strip. It, and every control field below, is declared without an initializer,
        /// so each stays null until it is assigned.
        /// </summary>
        private MenuStrip mnuMainMenuStrip;
        /// <summary>
        /// A SplitContainer holds two panels split by a movable bar. Anything placed in it must go
        /// in Panel1 or Panel2, not in the container itself.
        /// </summary>
        private SplitContainer splitContainer1;
        private ToolStripMenuItem mnuFileMenu; 
        private ToolStripMenuItem mnuFileNew;
        private ToolStripMenuItem mnuFileOpen;
        private ToolStripMenuItem mnuFileSave;
        private ToolStripMenuItem mnuExit;
        private ImageList imgList;

        /// <summary>
        /// The fully qualified type name is the same ToolStripMenuItem type used by the other menu
        /// fields; the using directive for System.Windows.Forms already makes the short name
        /// available.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mnuConfiguration;

        /// <summary>
        /// A ContextMenuStrip appears only when it is attached to a control's ContextMenuStrip
        /// property or shown directly with Show.
        /// </summary>
        private ContextMenuStrip menuFileTreeConfiguration;
        private ToolStripMenuItem conMnuStrAddConverter ;
        private ToolStripMenuItem conMnuStrAddChannel;
        private ToolStripMenuItem conMnuStrAddStation;
        private ToolStripMenuItem conMnuStrAddPoints;
        private ToolStripMenuItem conMnuStrModifyConverter;
        private ToolStripMenuItem conMnuStrDelete;
        private ToolStripMenuItem conMnuStrAddTChannel;
        private ToolStripMenuItem conMnuStrAddRChannel;
        private ToolStripMenuItem conMnuStrExportProfile;
        private ToolStripMenuItem conMnuStrMaster;
        private ToolStripMenuItem conMnuStrMasterTCP;
        private ToolStripMenuItem conMnuStrMasterSerial;
        private ToolStripMenuItem conMnuStrSlave;
        private ToolStripMenuItem conMnuStrSlaveTCP;
        private ToolStripMenuItem conMnuStrPeer;
        private ToolStripMenuItem conMnuStrSlaveSerial;
        private ToolStripMenuItem conMnuStrSPAMaster;
        private ToolStripMenuItem conMnuStrModbusRTUMaster;
        private ToolStripMenuItem conMnuStrDNPSerialMaster;
        private ToolStripMenuItem conMnuStrIEC101Master;
        private ToolStripMenuItem conMnuStrIEC103Master;
        private ToolStripMenuItem conMnuStrModbusTCPMaster;
        private ToolStripMenuItem conMnuStrDNPTCPMaster;
        private ToolStripMenuItem conMnuStrModbusRTUSlave;
        private ToolStripMenuItem conMnuStrIEC101Slave;
        private ToolStripMenuItem conMnuStrIEC103Slave;
        private ToolStripMenuItem conMnuStrModbusTCPSlave;
        private ToolStripMenuItem conMnuStrDNPTCPSlave;
        private ToolStripMenuItem conMnuStrIEC104Slave;
        private ToolStripMenuItem conMnuStrIEC61850Client;
        private ToolStripMenuItem conMnuStrIEC61850Server;
        private ToolStripMenuItem conMnuStrTransparent;
        private ToolStripMenuItem conMnuStrAnalogInput;
        private ToolStripMenuItem conMnuStrAnalogOutput;
        private ToolStripMenuItem conMnuStrBitString;
        private ToolStripMenuItem conMnuStrBitStringOutput;
        private ToolStripMenuItem conMnuStrCounters;
        private ToolStripMenuItem conMnuStrDigitalInput;
        private ToolStripMenuItem conMnuStrDigitalOutput;
        private ToolStripMenuItem conMnuStrDirectory;
        private ToolStripMenuItem conMnuStrParameter;
        private ToolStripMenuItem conMnuStrReference;
        private ToolStripMenuItem conMnuStrString;
        private ToolStripMenuItem conMnuStrIEC104Master;
        private ToolStripMenuItem conMnuStrDiagnosticPoint;
        /// <summary>
        /// TreeView holding nodes. Its field name begins with a capital letter, unlike the other
        /// control fields, so searches must use the exact casing.
        /// </summary>
        private TreeView MainTree;
        private ToolStrip toolStripMain;
        private ToolStripButton toolFileNew;
        private ToolStripButton toolFileOpen;
        private ToolStripButton toolFileSave;
        /// <summary>
        /// Panel. Its padding and docking decide where child tool strips such as toolStripMain and
        /// toolStripHelp appear when they are docked inside it.
        /// </summary>
        private Panel pnlToolbar;        
        private ToolStrip toolStripHelp;
        private ToolStripButton toolHelp;
        private ToolStripButton toolAbout;
        
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem productUserGuideToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuViewToolbars;
        private ToolStripMenuItem mnuSettings;
        private ToolStripMenuItem mnuDiagnostics;
       
        private ToolStripMenuItem mnuUpdate;
        private ToolStripMenuItem mnuDownload;
        private ToolStripMenuItem mnuUpload;
        private ToolStripMenuItem mnuRestart;
        private ToolStripMenuItem mnuScan;
        private ToolStripMenuItem mnuVersionInfo;
        private ToolStripMenuItem mnuStartFirmware;
        private ToolStripMenuItem mnuTimeZoneInfo;
        private ToolStripMenuItem mnuTrafficMonitor;
       
        private ToolStrip toolStripSettings;
        private ToolStripButton toolIPConfiguration;
        private ToolStripButton toolScan;
        private ToolStripButton toolUpdate;
        private ToolStripButton toolDownload;
        private ToolStripButton toolUpload;
        private ToolStripButton toolRestart;
        private ToolStripButton toolVersionInfo;
        private ToolStripButton toolStartFirmware;
        private ToolStripButton toolTimeZoneInfo;
       
        private ToolStrip toolStripDiagnostics;
        
        private ToolStripButton toolStrPDCDiagnostics;
        private ToolStripButton toolTrafficMonitor;

        private ToolStripMenuItem mnuIPConfiguration;
        private ToolStripMenuItem mnuPDCDiagnostics;
        
        private ToolStripMenuItem conMnuStrDNPSerialSlave;
        /// <summary>
        /// A second SplitContainer, separate from splitContainer1. Each has its own Panel1 and
        /// Panel2, so controls must be added to the right one.
        /// </summary>
        private SplitContainer splitterTreeAndBtns;
        private TableLayoutPanel tableSettings;
        private Panel panSettings;
        private LinkLabel linkTimeZoneInfo;
        private LinkLabel linkStartFirmware;
        private LinkLabel linkVersionInfo;
        private LinkLabel linkScan;
        private LinkLabel linkRestart;
        private LinkLabel linkUpload;
        private LinkLabel linkDownload;
        private LinkLabel linkUpdate;
        private LinkLabel linkIpConfig;
        private Button btnSettings;
        private Panel panBtnsRight;
        private Panel panBtnsLeft;
        private Panel panBtnsBtm;
        private Panel panBtnsTop;
        private Panel panDiagnostics;
        private TableLayoutPanel tableDiagnostics;
        private LinkLabel linkPDCDiagnostics;        
        private LinkLabel linkTrafficMonitor;
        private Button btnDiagnostics;
        private Panel panBtnsCentre;
        /// <summary>
        /// Declared with the other File menu item fields. Its Click handler, if one is attached,
        /// decides whether configurationFile is reused or replaced.
        /// </summary>
        private ToolStripMenuItem mnuFileSaveAs;

        private Panel panTreeRight;
        private Panel panTreeBtm;
        private Panel panTreeLeft;
        private Panel panTreeTop;
        private ToolStripMenuItem conMnuGOOSEPublisher;
        private ToolStripMenuItem conMnuGOOSESubscriber;
        private ToolStripMenuItem conMnuStrAddInput;
        private ToolStripMenuItem conMnuStrAddOutput;
        private ToolStripMenuItem conMnuStrImportProfile;
        private ToolStripMenuItem conMnuStrRetrieve;
        private ToolStripMenuItem conMnuStrICDManager;
        private ToolStripMenuItem conMnuStrImportICDFile;

        /// <summary>
        /// Menu item whose drop-down items can be rebuilt at run time. This needs mruManager to be
        /// non-null before it is filled.
        /// </summary>
        private ToolStripMenuItem mnuRecentFiles;
        private ToolStripMenuItem conMnuStrMasterTCPUDP;
        private ToolStripMenuItem conMnuStrC37118Master;
        private ToolStripMenuItem conMnuStrSlaveTCPUDP;
        private ToolStripMenuItem conMnuStrC37118Stream;
        /// <summary>
        /// StatusStrip. The label field below only shows if it is added to this strip's Items
        /// collection.
        /// </summary>
        private StatusStrip statusStrip1;
        /// <summary>
        /// Status label whose Text property is what the strip shows. Setting it from a thread other
        /// than the UI thread needs Invoke.
        /// </summary>
        private ToolStripStatusLabel statsStripECVersion;
        private LinkLabel linkStopFirmware;
        private LinkLabel linkUpdateLicense;
        private ToolStripButton toolStopFirmware;
        private ToolStripMenuItem mnuStopFirmware;

        private ToolStripMenuItem conMnuStrSNTP;
        private ToolStripMenuItem conMnuAddServer;
        private ToolStripMenuItem conMnuAddClient;
        private ToolStripMenuItem conMnuStrHSBMaster;

        private ToolStripMenuItem conMnuStrSELMaster;
        private ToolStripMenuItem conMnuStrICCPPeer;
        private ToolStripMenuItem conMnuStrGenerateNodes;
        private ToolStripMenuItem conMnuStrICCPConfigUtility;
        private ToolStripMenuItem conMnuStrImportICCPCONFile;
        private ToolStripMenuItem conMnuStrImportOSICONFile;
        private LinkLabel linkUpdatePPPFiles;
        private ToolStripMenuItem conMnuStrRetrieveSELFile;
        private ToolStripMenuItem conMnuStrCourierMaster;
        private ToolStripMenuItem conMnuStrNMEA0183Slave;
        private ToolStripMenuItem conMnuStrIOBoardMaster;
        private ToolStripMenuItem conMnuStrSEPAMModbusMaster;
        private ToolStripButton toolCipLog;
        private ToolStripMenuItem mnuCIPLog;
        private ToolStripMenuItem conMnuStrImportDeviceConfigFile;
        private ToolStripMenuItem conMnuStrExportDevConfigFile;
        private ToolStripMenuItem conMnuStrSelbevioModbusMaster;
        private ToolStripMenuItem conMnuStrRALBETOSlave;
        private ToolStripMenuItem conMnuStrNew;
        private ToolStripMenuItem conMnuStrOpen;
        private ToolStripMenuItem conMnuStrSave;
        private ToolStripMenuItem conMnuStrUploadDeviceConfigFile;
        private ToolStripMenuItem conMnuStrScanDevices;
        private ToolStripMenuItem conMnuStrDownload;
        private ToolStripMenuItem conMnuStrUpdateDevice;
        private ToolStripMenuItem conMnuStrEditLanSettings;
        private ToolStripMenuItem conMnuStrConfigureLanSettings;
        private ToolStripMenuItem conMnuStrExportICCPConfigFile;
        private ToolStripMenuItem conMnuStrExportICCPOSIFile;
        private ToolStripMenuItem conMnuStrExportICDFile;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuOptions;
        private ToolStripMenuItem conMnuStrAddDialup;
        private ToolStripMenuItem conMnuStrFileTransfer;
        private ToolStripMenuItem conMnuStrFileTransferClient;
        private ToolStripMenuItem conMnuStrFileTransferServer;
        private ToolStripMenuItem conMnuStrAddVPN;
        private ToolStripMenuItem conMnuStrEdit;
        private ToolStripMenuItem conMnuStrExportECCert;
        private ToolStripMenuItem conMnuStrDLMSMaster;
        private ToolStripMenuItem conMnuStrLogicInterfaceMaster;
        private ToolStripMenuItem conMnuStrRP570Slave;
        private ToolStripButton toolGenLog;
        private ToolStripMenuItem mnuGenLogs;
        private ToolStripMenuItem conMnuStrRP570Master;
        private ToolStripMenuItem conMnuStrEXCOMMaster;
        private ToolStripMenuItem conMnuStrImportSELFile;
        private ToolStripMenuItem conMnuStrAddSYNC;
        private ToolStripMenuItem conMnuStrAddKSGL;
        private ToolStripMenuItem conMnuStrKPG16;
        private ToolStripMenuItem conMnuStrKSGLS2R1OEM;
        private ToolStripMenuItem conMnuStrKSGLS1R1OEM;
        private ToolStripMenuItem conMnuStrKSGLS;
        private ToolStripMenuItem conMnuStrKSGLP;
        private ToolStripMenuItem conMnuStrKSGLM;
        private ToolStripMenuItem ConMnuStrModifySYNC;
        private ToolStripMenuItem ConMnuStrModifyKSGL;
        private ToolStripMenuItem ConMnuStrModifyKPG16;
        private ToolStripMenuItem ConMnuStrModifyKSGLS2R1OEM;
        private ToolStripMenuItem ConMnuStrModifyKSGLS1R1OEM;
        private ToolStripMenuItem ConMnuStrModifyKSGLS;
        private ToolStripMenuItem ConMnuStrModifyKSGLP;
        private ToolStripMenuItem ConMnuStrModifyKSGLM;
        private ToolStripMenuItem conMnuStrRTKMaster;
        private ToolStripMenuItem conMnuStrExportSELFile;
        private ToolStripMenuItem conMnuStrAddSNMP;
        private ToolStripMenuItem conMnuStrDLMSSlave;
        private ToolStripMenuItem conMnuStrAutoMap;
        private ToolStripMenuItem conMnuStrImportSCDFile;
        private ToolStripMenuItem conMnuStrImportCIDFile;
        private ToolStripMenuItem conMnuStrImportIIDFile;
        private ToolStripMenuItem conMnuStrExportExcel;
        private ToolStripMenuItem conMnuStrImportExcel;

        /// <summary>
        /// Holds a node name as a string. It starts as null, so a paste-style action must check for
        /// null before using it.
        /// </summary>
        private string copyNodeName;
        /// <summary>
        /// BackgroundWorker runs DoWork on a thread-pool thread and raises ProgressChanged and
        /// RunWorkerCompleted on the thread that called RunWorkerAsync when that thread has a
        /// synchronization context. Code in DoWork must not touch the controls directly.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private ToolStripButton toolSyncDBMonitor;
        private ToolStripMenuItem conMnuStrCopy;
        private ToolStripMenuItem conMnuStrPaste;

        private ToolStripMenuItem mnuDBMonitor;


        private ToolStripMenuItem conMnuStrSNMPTCPSlave;
        private ToolStripMenuItem conMnuStrModifyTLSSettings;
        private ToolStripMenuItem conMnuStrExportTLSCertificate;
        private ToolStripMenuItem conMnuStrSYNC2000Series;
        private ToolStripMenuItem conMnuStrSYNC3000Series;
        private ToolStripMenuItem conMnuStrSYNC1000Series;
        private ToolStripMenuItem conMnuStrSYNC1000;
        private ToolStripMenuItem ConMnuStrModifySYNC2000Series;
        private ToolStripMenuItem ConMnuStrModifySYNC3000Series;
        private ToolStripMenuItem ConMnuStrModifySYNC1000;
        private ToolStripMenuItem ConMnuStrModifySYNC1000Series;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S16R2;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S16F2;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S8R2;
        private ToolStripMenuItem conMnuStrSYNC2100S6R1;
        private ToolStripMenuItem conMnuStrSYNC3000S8R2;
        private ToolStripMenuItem conMnuStrSYNC3000S16R2;
        private ToolStripMenuItem conMnuStrSYNC3000S16F2;
        /// <summary>
        /// System.String is the same type as string, so this field behaves just like copyNodeName
        /// and starts as null.
        /// </summary>
        private System.String channelName;
        private ToolStripMenuItem conMnuStrSlaveMapping;
        private ToolStripMenuItem conMnuStrAddProfile;
        private ToolStripMenuItem conMnuStrLocateScripts;
        private ToolStripMenuItem ConMnuStrModifySYNC2000S6R1 ;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S8R3 ;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S16R4 ;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S12R6 ;
        private ToolStripMenuItem ConMnuStrModifySYNC4000 ;
        private ToolStripMenuItem ConMnuStrModifySYNC4000CCG ;
        private ToolStripMenuItem ConMnuStrModifySYNCOEM;
        private ToolStripMenuItem ConMnuStrModifySYNCS1R1OEM;
        private ToolStripMenuItem ConMnuStrModifySYNCS2R1OEM;
        private ToolStripMenuItem ConMnuStrModifySYNCS4R1OEM;
        private ToolStripMenuItem conMnuStrSYNC4000;
        private ToolStripMenuItem conMnuStrSYNC4000CCG;
        private ToolStripMenuItem conMnuStrIEC1107Master;
        private ToolStrip toolStripLogout;
        private ToolStripButton toolStripBtnLogout;
        private ToolStripMenuItem conMnuStrZigbeeSEPMaster;
        private ToolStripMenuItem conMnuStrSendRalbeto;
        private ToolStripMenuItem conMnuStrAddRALBETOSettings;
        private ToolStripMenuItem mnuRALBETOPortSettings;
        private ToolStripButton toolApplyConfig;
        private ToolStripMenuItem mnuApplyConfig;
        private ToolStripMenuItem conMnuStrChangeRALBETOAdmin;
        private ToolStripMenuItem conMnuStrSYNC1700;
        private ToolStripMenuItem conMnuStrSYNC1711;
        private ToolStripMenuItem ConMnuStrModifySYNC1700;
        private ToolStripMenuItem ConMnuStrModifySYNC1711;
        private ToolStripMenuItem conMnuStrAddDialin;
        private ToolStripMenuItem conMnuStrLocateDialInScripts;
        private ToolStripMenuItem conMnuStrSYNC3000;
        private ToolStripMenuItem ConMnuStrModifySYNC3000;
        private ToolStripMenuItem conMnuStrAddNAT;
        private ToolStripMenuItem conMnuStrEventLoggerMaster;
        private ToolStripMenuItem conMnuStrSaveRevision;
        private ToolStripMenuItem conMnuStrLoadRevision;
        private ToolStripButton toolDBDelete;
        private ToolStripMenuItem conMnuStrExportVPNCerts;
        private ToolStripMenuItem toolAuditrail;
        private ToolStripMenuItem conMnuStrExportVariableList;
        private ToolStripMenuItem conMnuStrAddVariables;

        private ToolStripMenuItem conMnuStrSatecModbusMaster;
        private ToolStripMenuItem mnuDBDelete;
        private ToolStripMenuItem conMnuRename;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S12R4F1;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S12R2F2;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S12R2;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S12R4;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S12R6PDC;
        private ToolStripMenuItem ConMnuStrModifySYNC3000S12R6M2MGateway;
        private ToolStripMenuItem ConMnuStrModifySYNC4021M2MGateway;
        private ToolStripMenuItem ConMnuStrModifySYNC2000S2R1;
        private ToolStripMenuItem ConMnuStrModifySYNC2000S6F1;
        private ToolStripMenuItem conMnuStrSYNC3000S12R6M2MGateway;
        private ToolStripMenuItem conMnuStrAddWebServer;
        private ToolStripMenuItem conMnuStrAddDiagram;
        private ToolStripMenuItem conMnuStrSetPrefernce;
        private ToolStripMenuItem conMnuEventAndAlarms;
        private ToolStripMenuItem conMnuStrSYNC4000KPDCX;
        /// <summary>
        /// Public, unlike most control fields. Code outside the class can reach it through
        /// Instance(), so renaming or removing it affects those callers.
        /// </summary>
        public ToolStripMenuItem conMnuStrSYNC4000PDC;
        private ToolStripMenuItem ConMnuStrModifySYNC4000PDC;
        private ToolStripMenuItem tooleventStateConfig;
        private ToolStripMenuItem ConMnuStrModifySYNC2000S4R2;
        private ToolStripMenuItem mnuGatewayLog;
        private ToolStripButton toolGatewayLog;
        private ToolStripMenuItem conMnuStrImportVPNCerts;
        private ToolStripMenuItem conMnuStrExportCIDFile;
        private ToolStripMenuItem conMnuStrExportIIDFile;
        private ToolStripMenuItem conMnuStrEventTemplate;
        private ToolStripMenuItem conMnuStrSYNCtestServer;
        private ToolStripMenuItem conMnuStrSYNC261;
        private ToolStripMenuItem ConMnuStrModifySYNCS4R2OEM;
        private ToolStripMenuItem toolAPIConf;
        /// <summary>
        /// Also public, so code outside the class can reach it through the shared instance just
        /// like conMnuStrSYNC4000PDC.
        /// </summary>
        public ToolStripMenuItem conMnuStrSYNC4000Cloud;
        private ToolStripMenuItem ConMnuStrModifySYNC4000Cloud;
        private ToolStripButton toolDNSConfig;
        private ToolStripMenuItem conMnuStrSlaveCustom;
        private ToolStripMenuItem conMnuStrPeerCustom;
        private ToolStripMenuItem conMnuStrMasterCustom;
        private ToolStripMenuItem conMnuStr1800LogSettings;
        private ToolStripMenuItem conMnuStrAddDataProfile;
        private ToolStripMenuItem conMnuStrGenerateFile;
        private ToolStripMenuItem conMnuStrCopyAll;
        private ToolStripMenuItem mnuRoutingConfiguration;
        private ToolStripMenuItem conMnuStrImportDevLicnse;
        private ToolStripMenuItem mnuEthPacketCapture;
        private ToolStripMenuItem toolPreferences;
        private ToolStripMenuItem toolsetLanguage;
        private ToolStripMenuItem toolGNUPath;
        private ToolStripMenuItem toolCloudSettings;
        private ToolStripMenuItem toolAddCloudLicense;
        private ToolStripMenuItem toolConfSettings;
        private ToolStripMenuItem toolchangePassword;
        private ToolStripMenuItem conMnuStrSYNC943;
        private ToolStripMenuItem conMnuStrSYNC940;
        private ToolStripMenuItem conMnuStrSYNC941;
        private ToolStripMenuItem conMnuStrSYNC1800;
        private ToolStripMenuItem conMnuStrSYNC1811;
        private ToolStripMenuItem conMnuStrSYNC2000S2R1;
        private ToolStripMenuItem conMnuStrSYNC2000S6F1;
        private ToolStripMenuItem conMnuStrSYNC3000S12R2;
        private ToolStripMenuItem conMnuStrSYNC3000S12R4;
        private ToolStripMenuItem conMnuStrSYNC3000S12R6PDC;
        private ToolStripMenuItem conMnuStrSYNC4021M2MGateway;
        private ToolStripMenuItem conMnuStrSYNC3000S12R4F1;
        private ToolStripMenuItem conMnuStrSYNC3000S12R2F2;
        private ToolStripMenuItem conMnuStrSYNC3000S12R6;
        private ToolStripMenuItem mnuResetSettings;
        private ToolStripMenuItem conMnuStrAddLogging;
        private ToolStripMenuItem toolUserManagement;
        private ToolStripMenuItem toolManageUsers;
        private ToolStripMenuItem mnuSysPdcLog;
        private ToolStripMenuItem conMnuStrDataConcentrator;
        private ToolStripButton toolStripButtonDevLog;
        /// <summary>
        /// Has no initializer, so it starts at ElementType's default value and keeps that value
        /// until something assigns it.
        /// </summary>
        private ElementType selectedFirstType;

        /// <summary>
        /// P/Invoke into user32. Returns true if the window was brought to the foreground. Windows
        /// may refuse the request depending on which process currently has the foreground.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Asks the thread that owns the window to apply a show state given by nCmdShow and returns
        /// without waiting. The bool result reports whether the window was visible before the call,
        /// not whether the call worked.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        /// <summary>
        /// No access modifier, so it is private by default like the other imports. It returns true
        /// when the window is minimized, which lets a caller choose to restore it before bringing
        /// it forward.
        /// </summary>
        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);
        /// <summary>
        /// Returns true when the window's visible style bit is set. A window can report visible
        /// even when other windows cover it.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hWnd);
        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);
    }
}
