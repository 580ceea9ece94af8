/*
 * Sets up the configurator window after it is built. The private constructor creates the designer
 * controls, fetches the ECWrapper and MRUManager instances and the toolbar manager, then runs
 * Initialize. Initialize writes the user name into the status strip and loads the built-in and
 * custom protocol lists. It then hides or disables menu and toolbar entries by mode and user
 * feature rights, docks the toolbars, and stores converter or protocol values in menu item Tags
 * for the click handlers to read. Custom protocols and the converter series and model lists become
 * context menu items at run time, wired to the shared AddChannel, AddConverter and ModifyConverter
 * handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Configuration;

using Excel = Microsoft.Office.Interop.Excel;

using System.Drawing.Imaging;
using ComponentFactory.Krypton.Toolkit;
using System.Security.Cryptography.X509Certificates;
using EasyConnect.GlobalData;
using EasyConnect.AppWrapper;
using EasyConnect.UserManagement.Entity;
using EasyConnect.Configuration.SupportControls.FloatingToolbar;

namespace EasyConnect.Configuration
{
    public partial class fclsConfigurator : KryptonForm
    {
        #region Variables
        bool hasCollapsed = false;
        string cloudFileID = string.Empty;
        string confBundleID = string.Empty;
        bool canDel = false;
        /// <summary>
        /// Starts as an empty node rather than null, so code reading it before any selection gets a
        /// node object.
        /// </summary>
        TreeNode selectedType = new TreeNode();
        bool copyPressed = false;
        bool copyAllPressed = false;
        String filePath = string.Empty;
        String protocolfilePath = string.Empty;
        String eventAlarmFolderPath = string.Empty;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constuctor

        /// <summary>
        /// Private, so the form can only be created from inside the class.
        /// </summary>
        private fclsConfigurator()
        {
            // Must run first: the toolbar manager below is bound to pnlToolbar, and Initialize
            // touches many designer controls, all of which InitializeComponent creates.
            InitializeComponent();
            appWrapperObj = ECWrapper.Instance();
            // Created before Initialize because initializeToolBar, called from there, docks every
            // tool strip through this manager.
            toolBarManager = new ToolBarManager(pnlToolbar, this);
            mruManager = MRUManager.Instance();
            // Runs last so that all controls and managers it depends on already exist.
            Initialize(); 
        }
        #endregion

     
        #region Private Methods
        /// <summary>
        /// Docks five tool strips along the top edge in a fixed order and lets each holder use only
        /// its top border.
        /// </summary>
        private void initializeToolBar()
        {
            try
            {
                // The same holder variable is reused for each strip; only the returned holder's
                // AllowedBorders is set, once per strip.
                ToolBarDockHolder th = toolBarManager.AddControl(toolStripMain, DockStyle.Top);
                th.AllowedBorders = AllowedBorders.Top;

                th = toolBarManager.AddControl(toolStripSettings, System.Windows.Forms.DockStyle.Top);
                th.AllowedBorders = AllowedBorders.Top;

                th = toolBarManager.AddControl(toolStripDiagnostics, System.Windows.Forms.DockStyle.Top);
                th.AllowedBorders = AllowedBorders.Top;

                th = toolBarManager.AddControl(toolStripHelp, System.Windows.Forms.DockStyle.Top);
                th.AllowedBorders = AllowedBorders.Top;

                th = toolBarManager.AddControl(toolStripLogout, System.Windows.Forms.DockStyle.Top);
                th.AllowedBorders = AllowedBorders.Top;
            }
            catch (Exception err)
            {
                // An exception from any AddControl call skips the strips after it, so a failure on
                // the first strip leaves all five undocked, and the user sees only the message
                // text.
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Order matters here. The custom protocol dictionary must be filled before
        /// LoadCustomProtocolList reads it, and the protocol lists must be loaded before
        /// InitializeButtonTags looks protocols up by name.
        /// </summary>
        private void Initialize()
        {

            // With no logged-in user name, the status text falls back to the user name from the
            // current license.
            if (string.IsNullOrEmpty(ApplicationData.loggedInUser))
                statsStripECVersion.Text = "EasyConnect_V5.1.0   [Logged in As : " + ApplicationData.currentUserLicense.userName + "]";
            else
                statsStripECVersion.Text = "EasyConnect_V5.1.0   [Logged in As : " + ApplicationData.loggedInUser + "]";
     

            ProtocolList.fillProtocolList();
            ProtocolConstants.fillCustomProtocolList();
            LoadCustomProtocolList();
            customization();
            initializeToolBar();
            InitializeButtonTags();
            fillConMenuConverter();
            fillConMenuModifyConverter();
        }

        /// <summary>
        /// Registers each custom protocol twice: as an item in the matching Master, Slave or Peer
        /// custom submenu, and in ProtocolList under its own name as both key and display name,
        /// together with its channel type.
        /// </summary>
        private void LoadCustomProtocolList()
        {
            try
            {
                Dictionary<string, CustomProcotocolDetails> protocolList = ProtocolConstants.customProtocolList;


                // An empty dictionary adds nothing and leaves the custom submenus in their
                // designer state.
                if (protocolList.Count > 0)
                {
                    foreach (KeyValuePair<string, CustomProcotocolDetails> protocol in protocolList)
                    {
                        CustomProcotocolDetails _protocol = protocol.Value;
                        String protocol_name = _protocol.protocolName.ToString();
                        
                        // The stored type text must match a ChannelType member name or its number;
                        // otherwise Enum.Parse throws.
                        ChannelType type = (ChannelType)Enum.Parse(typeof(ChannelType), _protocol.type.ToString());
                        // The menu item is added before the ProtocolList calls, so a throw in
                        // those calls still leaves that protocol in the menu.
                        addContextMenuCustomProtocols(type, protocol_name);
                        ProtocolList.addProtocol(protocol_name);
                        ProtocolList.addProtocolName(protocol_name, protocol_name);
                        ProtocolList.addProtocolType(protocol_name, type);
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// The new item carries the protocol name as its Tag and shares the AddChannel handler with
        /// the built-in protocol items, whose Tags hold ProtocolList.getProtocol results. A type
        /// other than Master, Slave or Peer creates the item but adds it to no menu.
        /// </summary>
        private void addContextMenuCustomProtocols(ChannelType type, string protocolName)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.Name = "toolStrip" + protocolName;
            item.Tag = protocolName;
            item.Text = protocolName;
            item.Click += AddChannel;
            if (type == ChannelType.Master)
            {
                // The custom submenu is shown only once it has at least one entry; it becomes
                // visible with its first item.
                conMnuStrMasterCustom.Visible = true;
                conMnuStrMasterCustom.DropDownItems.Add(item);
            }
            if (type == ChannelType.Slave)
            {
                conMnuStrSlaveCustom.Visible = true;
                conMnuStrSlaveCustom.DropDownItems.Add(item);
            }
            if (type == ChannelType.Peer)
            {
                conMnuStrPeerCustom.Visible = true;
                conMnuStrPeerCustom.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Stores a converter or protocol value in each fixed menu item's Tag so click handlers can
        /// read it from the sender. The protocol lookups depend on ProtocolList having been filled
        /// earlier in Initialize.
        /// </summary>
        private void InitializeButtonTags()
        {
            ConMnuStrModifyKSGLS.Tag = ConverterList.KSGL_S;
            ConMnuStrModifyKSGLM.Tag = ConverterList.KSGL_M;
            ConMnuStrModifyKSGLS1R1OEM.Tag = ConverterList.KSGLS1R1OEM;
            ConMnuStrModifyKSGLS2R1OEM.Tag = ConverterList.KSGLS2R1OEM;
            ConMnuStrModifyKSGLP.Tag = ConverterList.KSGL_P;
            ConMnuStrModifyKPG16.Tag = ConverterList.KPG16;
            ConMnuStrModifySYNC3000S16F2.Tag = ConverterList.SYNC3000S16F2;
            ConMnuStrModifySYNC3000S16R2.Tag = ConverterList.SYNC3000S16R2;
            ConMnuStrModifySYNC3000S8R2.Tag = ConverterList.SYNC3000S8R2;
            ConMnuStrModifySYNC1000.Tag = ConverterList.SYNC1000;
            ConMnuStrModifySYNC1711.Tag = ConverterList.SYNC1711;
            ConMnuStrModifySYNCS1R1OEM.Tag = ConverterList.SYNC211;
            ConMnuStrModifySYNCS2R1OEM.Tag = ConverterList.SYNC221;
            ConMnuStrModifySYNCS4R1OEM.Tag = ConverterList.SYNC241;
            ConMnuStrModifySYNCS4R2OEM.Tag = ConverterList.SYNC261;
            ConMnuStrModifySYNC2000S6R1.Tag = ConverterList.SYNC2000S6R1;
            ConMnuStrModifySYNC2000S2R1.Tag = ConverterList.SYNC2000S2R1;
            ConMnuStrModifySYNC2000S6F1.Tag = ConverterList.SYNC2000S6F1;
            ConMnuStrModifySYNC4000CCG.Tag = ConverterList.SYNC4000CCG;
            ConMnuStrModifySYNC4000PDC.Tag = ConverterList.SYNC4000PDC;
            ConMnuStrModifySYNC4000Cloud.Tag = ConverterList.SYNC4000Cloud;
            ConMnuStrModifySYNC4021M2MGateway.Tag = ConverterList.SYNC4021M2MGateway;
            ConMnuStrModifySYNC2000S4R2.Tag = ConverterList.SYNC2000S4R2;
            ConMnuStrModifySYNC3000S8R3.Tag = ConverterList.SYNC3000S8R3;
            ConMnuStrModifySYNC3000S16R4.Tag = ConverterList.SYNC3000S16R4;
            ConMnuStrModifySYNC3000S12R6.Tag = ConverterList.SYNC3000S12R6X;
            ConMnuStrModifySYNC3000.Tag = ConverterList.SYNC3000S12R6;
            ConMnuStrModifySYNC3000S12R4F1.Tag = ConverterList.SYNC3000S12R4F1;
            ConMnuStrModifySYNC3000S12R2F2.Tag = ConverterList.SYNC3000S12R2F2;
            ConMnuStrModifySYNC3000S12R4.Tag = ConverterList.SYNC3000S12R4;
            ConMnuStrModifySYNC3000S12R2.Tag = ConverterList.SYNC3000S12R2;
            ConMnuStrModifySYNC3000S12R6PDC.Tag = ConverterList.SYNC3000S12R6PDC;
            ConMnuStrModifySYNC3000S12R6M2MGateway.Tag = ConverterList.SYNC3000S12R6M2MGateway;
            // Protocols are looked up by key strings, so each key here must match one registered
            // by ProtocolList.fillProtocolList.
            conMnuStrIEC101Master.Tag = ProtocolList.getProtocol("IEC_101_Master");
            conMnuStrDNPSerialSlave.Tag = ProtocolList.getProtocol("DNP_Serial_Slave");
            conMnuStrDNPSerialMaster.Tag = ProtocolList.getProtocol("DNP_Serial_Master");
            conMnuStrIEC104Master.Tag = ProtocolList.getProtocol("IEC_104_Master");
            conMnuStrIEC103Master.Tag = ProtocolList.getProtocol("IEC_103_Master");
            conMnuStrIEC103Slave.Tag = ProtocolList.getProtocol("IEC_103_Slave");
            conMnuStrIEC101Slave.Tag = ProtocolList.getProtocol("IEC_101_Slave");
            conMnuStrIEC104Slave.Tag = ProtocolList.getProtocol("IEC_104_Slave");
            conMnuStrSPAMaster.Tag = ProtocolList.getProtocol("SPA_Master");
            conMnuStrModbusRTUMaster.Tag = ProtocolList.getProtocol("Modbus_RTU_Master");
            conMnuStrModbusTCPMaster.Tag = ProtocolList.getProtocol("Modbus_TCP_Master");
            conMnuStrModbusRTUSlave.Tag = ProtocolList.getProtocol("Modbus_RTU_Slave");
            conMnuStrModbusTCPSlave.Tag = ProtocolList.getProtocol("Modbus_TCP_Slave");
            conMnuStrTransparent.Tag = ProtocolList.getProtocol("Transparent_Peer");
            conMnuStrDNPTCPMaster.Tag = ProtocolList.getProtocol("DNP_TCP_Master");
            conMnuStrDNPTCPSlave.Tag = ProtocolList.getProtocol("DNP_TCP_Slave");
            conMnuStrIEC61850Client.Tag = ProtocolList.getProtocol("IEC61850_Client");
            conMnuStrIEC61850Server.Tag = ProtocolList.getProtocol("IEC61850_Server");
            conMnuStrC37118Master.Tag = ProtocolList.getProtocol("C_37118_Master");
            conMnuStrC37118Stream.Tag = ProtocolList.getProtocol("C_37118_Slave");
            conMnuStrSNTP.Tag = ProtocolList.getProtocol("SNTP_Peer");
            conMnuStrHSBMaster.Tag = ProtocolList.getProtocol("HSB_Master");
            conMnuStrSELMaster.Tag = ProtocolList.getProtocol("SEL_Master");
            conMnuStrICCPPeer.Tag = ProtocolList.getProtocol("ICCP_Peer");
            conMnuStrCourierMaster.Tag = ProtocolList.getProtocol("Courier_Master");
            conMnuStrNMEA0183Slave.Tag = ProtocolList.getProtocol("NMEA0183_Slave");
            conMnuStrIOBoardMaster.Tag = ProtocolList.getProtocol("IOBoard_Master");
            conMnuStrSEPAMModbusMaster.Tag = ProtocolList.getProtocol("SEPAM_Modbus_Master");
            conMnuStrSelbevioModbusMaster.Tag = ProtocolList.getProtocol("Selbevio_Modbus_Master");
            conMnuStrRALBETOSlave.Tag = ProtocolList.getProtocol("RALBETO_Slave");
            conMnuStrFileTransferClient.Tag = ProtocolList.getProtocol("FileTransfer_Master");
            conMnuStrFileTransferServer.Tag = ProtocolList.getProtocol("FileTransfer_Slave");
            conMnuStrDLMSMaster.Tag = ProtocolList.getProtocol("DLMSMaster");
            conMnuStrLogicInterfaceMaster.Tag = ProtocolList.getProtocol("LogicInterface_Master");
            conMnuStrRP570Slave.Tag = ProtocolList.getProtocol("RP570_Slave");
            conMnuStrRP570Master.Tag = ProtocolList.getProtocol("RP570_Master");
            conMnuStrRTKMaster.Tag = ProtocolList.getProtocol("RTK_Master");
            conMnuStrEXCOMMaster.Tag = ProtocolList.getProtocol("EXCOM_Master");
            conMnuStrDLMSSlave.Tag = ProtocolList.getProtocol("DLMSSlave");
            conMnuStrSNMPTCPSlave.Tag = ProtocolList.getProtocol("SNMPSlave");
            conMnuStrIEC1107Master.Tag = ProtocolList.getProtocol("IEC_1107_Master");
            conMnuStrZigbeeSEPMaster.Tag = ProtocolList.getProtocol("Zigbee_SEP_Master");
            conMnuStrEventLoggerMaster.Tag = ProtocolList.getProtocol("Event_Logger_Master");
            conMnuStrSatecModbusMaster.Tag = ProtocolList.getProtocol("Satec_Modbus_Master");

        }

        /// <summary>
        /// Shows or hides features by mode. Advanced mode hides user management and shows
        /// configuration settings only when the license has a user name. User mode always hides the
        /// license, settings, password and reset entries, then applies the current user's feature
        /// rights.
        /// </summary>
        private void customization()
        {
            #region Advanced Mode
            if (ApplicationData.isAdvancedMode)
            {
                toolUserManagement.Visible = false;
                if (ApplicationData.currentUserLicense.userName != null)
                {
                    toolConfSettings.Visible = true;
                }
            }
            #endregion

            #region User mode
            else
            {
                toolAddCloudLicense.Visible = false;
                toolConfSettings.Visible = false;
                toolchangePassword.Visible = false;
                mnuResetSettings.Visible = false;


                // With no current user, only the four hides above apply and every rights-based
                // entry keeps its designer state.
                if (ApplicationData.currentUser != null)
                {
                    // User management stays available only to the user whose UserID is 1.
                    if (ApplicationData.currentUser.UserID != 1)
                    {
                        toolUserManagement.Visible = false;
                    }

                    toolConfSettings.Visible = false;
                    // The feature collection is kept in a field; each check below reads one
                    // feature's FeatureEnable flag.
                    userFeatureList = ApplicationData.currentUser.UserRole.featureStatusCollection;

                    // In each block below, a disabled feature hides its menu entry but only
                    // disables the matching toolbar button, so the button stays visible and greyed
                    // out.
                    if (!userFeatureList[EcConnectFeatureList.APPLICATION_LOGS_ACCESS].FeatureEnable)
                    {
                        mnuGenLogs.Visible = false;
                        toolGenLog.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.APPLY_CONFIG_ACCESS].FeatureEnable)
                    {
                        mnuApplyConfig.Visible = false;
                        toolApplyConfig.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.DOWNLOAD_ACCESS].FeatureEnable)
                    {
                        mnuDownload.Visible = false;
                        toolDownload.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.GATEWAY_ACCESS_LOGS_ACCESS].FeatureEnable)
                    {
                        mnuCIPLog.Visible = false;
                        toolCipLog.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.IP_CONFIG_ACCESS].FeatureEnable)
                    {
                        mnuIPConfiguration.Visible = false;
                        toolIPConfiguration.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.OPEN_CONFIG_ACCESS].FeatureEnable)
                    {
                        // Without open rights the recent-files menu is hidden too, so a
                        // configuration cannot be reopened that way.
                        mnuFileOpen.Visible = false;
                        toolFileOpen.Enabled = false;
                        mnuRecentFiles.Visible = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.PDC_DIAG_ACCESS].FeatureEnable)
                    {
                        // PDC diagnostics has a third entry point, a link, which is hidden along
                        // with the menu item.
                        mnuPDCDiagnostics.Visible = false;
                        linkPDCDiagnostics.Visible = false;
                        toolStrPDCDiagnostics.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.RESTART_ACCESS].FeatureEnable)
                    {
                        mnuRestart.Visible = false;
                        toolRestart.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.SCAN_ACCESS].FeatureEnable)
                    {
                        mnuScan.Visible = false;
                        toolScan.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.START_ACCESS].FeatureEnable)
                    {
                        mnuStartFirmware.Visible = false;
                        toolStartFirmware.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.STOP_ACCESS].FeatureEnable)
                    {
                        mnuStopFirmware.Visible = false;
                        toolStopFirmware.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.SYNC_DB_MONITOR_ACCESS].FeatureEnable)
                    {
                        mnuDBMonitor.Visible = false;
                        toolSyncDBMonitor.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.TIME_SETTINGS_ACCESS].FeatureEnable)
                    {
                        mnuTimeZoneInfo.Visible = false;
                        toolTimeZoneInfo.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.TRAFFIC_MONITOR_ACCESS].FeatureEnable)
                    {
                        mnuTrafficMonitor.Visible = false;
                        toolTrafficMonitor.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.UPDATE_ACCESS].FeatureEnable)
                    {
                        mnuUpdate.Visible = false;
                        toolUpdate.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.UPLOAD_ACCESS].FeatureEnable)
                    {
                        mnuUpload.Visible = false;
                        toolUpload.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.VERSION_INFO_ACCESS].FeatureEnable)
                    {
                        mnuVersionInfo.Visible = false;
                        toolVersionInfo.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.CONFIG_EDIT_ACCESS].FeatureEnable)
                    {
                        // Edit rights cover both Save and Save As in the menu, while one toolbar
                        // save button is disabled.
                        mnuFileSave.Visible = false;
                        mnuFileSaveAs.Visible = false;
                        toolFileSave.Enabled = false;
                    }

                    if (!userFeatureList[EcConnectFeatureList.DB_DELTE_ACCESS].FeatureEnable)
                    {
                        toolDBDelete.Enabled = false;
                        mnuDBDelete.Visible = false;
                    }
                    

                }
           }
            #endregion

            
        }
        /// <summary>
        /// Rebuilds the Add Converter context menu as two groups, SYNC then Others, each with one
        /// submenu per series and one item per model under it. Clearing first keeps repeated calls
        /// from duplicating entries.
        /// </summary>
        public void fillConMenuConverter()
        {
            conMnuStrAddConverter.DropDown.Items.Clear();
            ToolStripMenuItem toolSYNC = new ToolStripMenuItem();
            toolSYNC.Text = "SYNC";
            toolSYNC.Tag = "SYNC";
            // Each series name is used both as the submenu text and as its Tag, and it is passed
            // to fillModelList to get that series' models.
            foreach (string type in ApplicationData.syncSeries)
            {
                string toolType = type;
                ToolStripMenuItem tool = new ToolStripMenuItem();
                tool.Text = toolType;
                tool.Tag = toolType;
                foreach (string model in ApplicationData.fillModelList(toolType))
                {
                    string toolModel = model;
                    ToolStripMenuItem toolConvMenu = new ToolStripMenuItem();
                    toolConvMenu.Text = toolModel;
                    // The Tag holds the text before the colon minus one more character. For "AB12
                    // : desc", IndexOf(":") is 5, so Substring(0, 4) gives "AB12". A model with no
                    // colon, or with a colon at index 0, gives a negative length, and Substring
                    // throws.
                    toolConvMenu.Tag = toolModel.ToString().Substring(0, toolModel.ToString().IndexOf(":") - 1);
                    // Every model item shares the AddConverter handler, which tells models apart
                    // by this Tag.
                    toolConvMenu.Click += AddConverter;
                    tool.DropDownItems.Add(toolConvMenu);
                }
                toolSYNC.DropDownItems.Add(tool);
            }
            // Because the list was just cleared, inserting at index 0 and then index 1 puts SYNC
            // first and Others second.
            conMnuStrAddConverter.DropDown.Items.Insert(0, toolSYNC);

            // The same variable is reused to build the Others group; the SYNC group already sits
            // in the menu.
            toolSYNC = new ToolStripMenuItem();
            toolSYNC.Text = "Others";
            toolSYNC.Tag = "Others";
            foreach (string type in ApplicationData.otherSeries)
            {
                string toolType = type;
                ToolStripMenuItem tool = new ToolStripMenuItem();
                tool.Text = toolType;
                tool.Tag = toolType;
                foreach (string model in ApplicationData.fillModelList(toolType))
                {
                    string toolModel = model;

                    ToolStripMenuItem toolConvMenu = new ToolStripMenuItem();
                    toolConvMenu.Text = toolModel;
                    toolConvMenu.Tag = toolModel.ToString().Substring(0, toolModel.ToString().IndexOf(":") - 1);
                    toolConvMenu.Click += AddConverter;
                    tool.DropDownItems.Add(toolConvMenu);
                }
                toolSYNC.DropDownItems.Add(tool);
            }
            conMnuStrAddConverter.DropDown.Items.Insert(1, toolSYNC);


        }

        /// <summary>
        /// Builds the Modify Converter menu in the same shape as the Add Converter menu, with the
        /// same series, models and Tags, but every model item calls ModifyConverter. Changes to one
        /// builder usually need the same change in the other to keep the two menus matched.
        /// </summary>
        public void fillConMenuModifyConverter()
        {
            conMnuStrModifyConverter.DropDown.Items.Clear();
            ToolStripMenuItem toolSYNC = new ToolStripMenuItem();
            toolSYNC.Text = "SYNC";
            toolSYNC.Tag = "SYNC";
            foreach (string type in ApplicationData.syncSeries)
            {
                string toolType = type;
                ToolStripMenuItem tool = new ToolStripMenuItem();
                tool.Text = toolType;
                tool.Tag = toolType;
                foreach (string model in ApplicationData.fillModelList(toolType))
                {
                    string toolModel = model;
                    ToolStripMenuItem toolConvMenu = new ToolStripMenuItem();
                    toolConvMenu.Text = toolModel;
                    // Same Tag rule as the Add menu: the text up to one character before the
                    // colon. Model strings without a colon throw here too.
                    toolConvMenu.Tag = toolModel.ToString().Substring(0, toolModel.ToString().IndexOf(":") - 1);
                    toolConvMenu.Click += ModifyConverter;
                    tool.DropDownItems.Add(toolConvMenu);
                }
                toolSYNC.DropDownItems.Add(tool);
            }
            conMnuStrModifyConverter.DropDown.Items.Insert(0, toolSYNC);

            // The Others group is built from ApplicationData.otherSeries and inserted at index 1,
            // after the SYNC group.
            toolSYNC = new ToolStripMenuItem();
            toolSYNC.Text = "Others";
            toolSYNC.Tag = "Others";
            foreach (string type in ApplicationData.otherSeries)
            {
                string toolType = type;
                ToolStripMenuItem tool = new ToolStripMenuItem();
                tool.Text = toolType;
                tool.Tag = toolType;
                foreach (string model in ApplicationData.fillModelList(toolType))
                {
                    string toolModel = model;

                    ToolStripMenuItem toolConvMenu = new ToolStripMenuItem();
                    toolConvMenu.Text = toolModel;
                    // Tags here match those in fillConMenuConverter, so both handlers receive the
                    // same model identifier for a given menu entry.
                    toolConvMenu.Tag = toolModel.ToString().Substring(0, toolModel.ToString().IndexOf(":") - 1);
                    toolConvMenu.Click += ModifyConverter;
                    tool.DropDownItems.Add(toolConvMenu);
                }
                toolSYNC.DropDownItems.Add(tool);
            }
            conMnuStrModifyConverter.DropDown.Items.Insert(1, toolSYNC);


        }
        #endregion
    }
}
