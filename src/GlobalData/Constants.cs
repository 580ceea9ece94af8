#region Using Directives

using EasyConnect.EasyConnectObjects;
using System;
using System.Collections;
using System.Collections.Generic;

#endregion

// Declares all the constant values required for the process
namespace EasyConnect.GlobalData
{
    /// <summary>
    /// Class contains List of Constant values as per requirements
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// Holds the application Name
        /// </summary>
        public const string APPLICATION_NAME = "EasyConnect";

        /// <summary>
        /// Holds the Company Name
        /// </summary>
        public const string COMPANY_NAME = "Obmelin";

        /// <summary>
        /// Holds the Data Type NullData Value
        /// </summary>
        public const byte DTYPE_NULLDATA = 0;

        /// <summary>
        /// Holds the Data Type Integer_1 value
        /// </summary>       
        public const byte DTYPE_INT_1 = 1;

        /// <summary>
        /// Holds the Data Type Integer_2 Value
        /// </summary>        
        public const byte DTYPE_INT_2 = 2;

        /// <summary>
        /// Holds the Data Type Integer_4 Value
        /// </summary>       
        public const byte DTYPE_INT_4 = 4;

        /// <summary>
        /// Holds the Date Type Floating Point
        /// </summary>       
        public const byte DTYPE_FLOAT = 3;
      
        /// <summary>
        /// Holds the Data Type String
        /// </summary>     
        public const byte DTYPE_STRING = 5;
                
        /// <summary>
        /// Holds the Data Type Octet String
        /// </summary>     
        public const byte DTYPE_OCT_STRING = 6;

        /// <summary>
        /// Holds the Data Type Octet String 2 byte
        /// </summary>     
        public const byte DTYPE_OCT_STRING_2BYTES = 7;

        /// <summary>
        /// Holds the Data Type Timestamp
        /// </summary>     
        public const byte DTYPE_NTP = 8;

        /// <summary>
        /// Holds the Application Version
        /// </summary>
        public const string APPLICATION_VERSION = "EasyConnect_V5.1.0";

        /// <summary>
        /// Holds the Build Date
        /// </summary>
        public const string BuildDate = "04/07/2016";
        
        /// <summary>
        /// Holds the Connection String
        /// </summary>        
        public const string CON_STRING = "@Veldario@";
        

        #region FRTU Module

        /// <summary>
        /// Holds the RTU_DI Value
        /// </summary>        
        public const string RTU_DI = "Double Indication";

        /// <summary>
        /// Holds the RTU_SI Value
        /// </summary>        
        public const string RTU_SI = "Single Indication";

        /// <summary>
        /// Holds the RTU_DC Value
        /// </summary>        
        public const string RTU_DC = "Double Command";

        /// <summary>
        /// Holds the RTU_SC Value
        /// </summary>        
        public const string RTU_SC = "Single Command";

        /// <summary>
        /// Holds the DI_MODULE Value
        /// </summary>        
        public const string DI_MODULE = "DI Module";

        /// <summary>
        /// Holds the DO_MODULE Value
        /// </summary>        
        public const string DO_MODULE = "DO Module";

        /// <summary>
        /// Holds the AI_MODULE Value
        /// </summary>        
        public const string AI_MODULE = "AI Module";

        /// <summary>
        /// Holds the Add_MODULE Value
        /// </summary>        
        public const string Add_MODULE = "Add Module";

        /// <summary>
        /// Holds the FRTU_SELECT Value
        /// </summary>        
        public const string FRTU_SELECT = "Select";

        /// <summary>
        /// Holds the AddOnDI Value
        /// </summary>        
        public const string AddOnDI = "Add On DI-";

        /// <summary>
        /// Holds the OnBoardDI Value
        /// </summary>        
        public const string OnBoardDI = "On Board DI-";

        /// <summary>
        /// Holds the FRTU Value
        /// </summary>        
        public const string FRTU = "FRTU";

        /// <summary>
        /// Holds the MRTU Value
        /// </summary>        
        public const string MRTU = "MRTU";

        /// <summary>
        /// Holds the RTU_CPU Value
        /// </summary>        
        public const string RTU_CPU = "CPU";

        /// <summary>
        /// Holds the heading general value
        /// </summary>
        public const string HeadingGeneral = "General Settings";

        /// <summary>
        /// Holds the heading feedback value
        /// </summary>
        public const string HeadingFeedback = "Feedback Settings";

        /// <summary>
        /// Holds the heading command value
        /// </summary>
        public const string HeadingCommand = "Command Settings";

        /// <summary>
        /// Holds the heading logic value
        /// </summary>
        public const string HeadingLogic = "Logic Settings";

        /// <summary>
        /// Holds Counter Settings heading value
        /// </summary>
        public const string HeadingCounter = "Counter Settings";

        /// <summary>
        /// Holds the IO Counter string value
        /// </summary>
        public const string IOCounterString = ":IO Counter";
        #endregion

        #region Style

        #region Root

        /// <summary>
        /// Holds the TREE_ROOTNODE_TEXT Value
        /// </summary>        
        public const string TREE_ROOTNODE_TEXT = "Configuration";

        /// <summary>
        /// Configuration->Devices .Holds the "Devices" string to show as node heading
        /// </summary>
        public const string DEVICES = "Devices";

        /// <summary>
        /// Configuration Network Design..Holds the "Network Design" string to show as node heading
        /// </summary>
        public const string NETWORK_DESIGN = "NetworkDesign";
        #endregion

        #region Device

        /// <summary>
        /// Holds the "Profile" string to show as node heading
        /// </summary>
        public const string PROFILE_TEXT = "Profile";

        /// <summary>
        /// Holds the "Card" string to show as node heading
        /// </summary>
        public const string CARD_TEXT = "CARD";

        /// <summary>
        /// Holds the "Mapping" string to show as node heading
        /// </summary>
        public const string MAPPING_TEXT = "Mapping";

        /// <summary>
        /// Device->Communication .Holds the Protocol Configuration string to show as node heading
        /// </summary>
        public const string PROTOCOL_CONFIGURATION = "Protocol Configuration";
        #endregion

        #region RTU Node

        /// <summary>
        /// Device (GPC)->RTU->Settings .Holds the Settings string to show as node heading
        /// </summary>
        public const string SETTINGS = "Settings";

        /// <summary>
        /// Device (GPC)->RTU->Diagnostics .Holds the Diagnostics string to show as node heading
        /// </summary>
        public const string DIAGNOSTICS = "Diagnostics";

        /// <summary>
        /// Device (GPC)->RTU->Device Settings .Holds the Device Settings string to show as node heading
        /// </summary>
        public const string RTU_CONFIGURATION = "Device Settings";

        /// <summary>
        /// Device (GPC)->RTU->Variables .Holds the "Variables" string to show as node heading
        /// </summary>
        public const string VARIABLES = "Tag List";

        /// <summary>
        /// Device (GPC)->RTU->Special Functions .Holds the Special Functions string to show as node heading
        /// </summary>
        public const string SPECIALFUNCTION = "Special Functions";

        /// <summary>
        /// Device (GPC)->RTU->Events and Alarms .Holds the Events And Alarms string to show as node heading
        /// </summary>
        public const string EVENTSANDALARMS = "Events And Alarms";
        #endregion

        #region Channel

        /// <summary>
        /// Device (GPC)-> Communication->Channel Name .Holds the Global Master Channel name
        /// </summary>
        public const string GLOBALMASTER_CHANNEL_NAME = "Diagnostics";

        /// <summary>
        /// Device (GPC)-> Communication->Channel Name .Holds the All Profile Tags as constant
        /// </summary>
        public const string PROTOCOL_TAGS = "All";

        /// <summary>
        /// Device (GPC)-> Communication->Channel Name .Holds the Device Settings
        /// </summary>
        public const string DEV_SETTINGS = "Device Settings";

        /// <summary>
        /// Device (GPC)-> Communication->Channel Name .Holds the Application Settings
        /// </summary>
        public const string APP_SETTINGS = "Application Settings";

        /// <summary>
        /// Device (GPC)-> Communication->Channel Name .Holds the Com keyword to start communication channel
        /// </summary>
        public const string COM = "Com";
        #endregion

        #endregion


        #region Serial Ports
        /// <summary>
        /// Serial Ports of GPC 
        /// </summary>
        public const int MAX_SERIALCOMPORTS = 512;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLM
        /// </summary>
        public const int KSGLM_MAXSERIALPORT  = 4;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS4R2
        /// </summary>
        public const int KSGLS4R2_MAXSERIALPORT = 4;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS
        /// </summary>
        public const int KSGLS_MAXSERIALPORT = 2;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS8R2
        /// </summary>
        public const int KSGLS8R2_MAXSERIALPORT = 8;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS16R2
        /// </summary>
        public const int KSGLS16R2_MAXSERIALPORT = 16;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS16R4
        /// </summary>
        public const int KSGLS16R4_MAXSERIALPORT = 16;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS1R1OEM
        /// </summary>
        public const int KSGLS1R1OEM_MAXSERIALPORT = 1;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGL PDCR1X1 version
        /// </summary>
        public const int PDC_MAXSERIALPORT = 0;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS6R1
        /// </summary>
        public const int KSGLS6R1_MAXSERIALPORT = 6;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLP
        /// </summary>
        public const int KSGLP_MAXSERIALPORT = 4;

        /// <summary>
        /// Holds the allowed serial ports as constants for KPG16
        /// </summary>
        public const int KPG16_MAXSERIALPORT = 16;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS2R1OEM
        /// </summary>
        public const int KSGLS2R1OEM_MAXSERIALPORT = 2;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS4R1OEM
        /// </summary>
        public const int KSGLS4R1OEM_MAXSERIALPORT = 4;

        /// <summary>
        /// Holds the allowed serial ports as constants for KSGLS16F2
        /// </summary>
        public const int KSGLS16F2_MAXSERIALPORT = 16;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC1000S2R1
        /// </summary>
        public const int SYNC1000S2R1_MAXSERIALPORT = 2;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC2000S4R2
        /// </summary>
        public const int SYNC2000S4R2_MAXSERIALPORT = 4;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC2000S2R1OEM
        /// </summary>
        public const int SYNC2000S2R1OEM_MAXSERIALPORT = 2;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC2000S4R1OEM
        /// </summary>
        public const int SYNC2000S4R1OEM_MAXSERIALPORT = 4;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC2000S4R2OEM
        /// </summary>
        public const int SYNC2000S4R2OEM_MAXSERIALPORT = 4;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC2000S1R1OEM
        /// </summary>
        public const int SYNC2000S1R1OEM_MAXSERIALPORT = 1;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC2000S6R1
        /// </summary>
        public const int SYNC2000S6R1_MAXSERIALPORT = 6;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S16F2
        /// </summary>
        public const int SYNC3000S16F2_MAXSERIALPORT = 16;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S16R2
        /// </summary>
        public const int SYNC3000S16R2_MAXSERIALPORT = 16;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S16R4
        /// </summary>
        public const int SYNC3000S16R4_MAXSERIALPORT = 16;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC2000S6F1
        /// </summary>
        public const int SYNC2000S6F1_MAXSERIALPORT = 6;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC2000S2R1
        /// </summary>
        public const int SYNC2000S2R1_MAXSERIALPORT = 6;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S12R4
        /// </summary>
        public const int SYNC3000S12R4_MAXSERIALPORT = 12;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S12R2
        /// </summary>
        public const int SYNC3000S12R2_MAXSERIALPORT = 12;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S12R2F2
        /// </summary>
        public const int SYNC3000S12R2F2_MAXSERIALPORT = 12;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S12R4F1
        /// </summary>
        public const int SYNC3000S12R4F1_MAXSERIALPORT = 12;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S12R6PDC
        /// </summary>
        public const int SYNC3000S12R6PDC_MAXSERIALPORT = 12;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S12R6M2MGateway
        /// </summary>
        public const int SYNC3000S12R6M2MGateway_MAXSERIALPORT = 12;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S8R2
        /// </summary>
        public const int SYNC3000S8R2_MAXSERIALPORT = 8;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S8R3
        /// </summary>
        public const int SYNC3000S8R3_MAXSERIALPORT = 8;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC4000KPDCX
        /// </summary>
         public const int SYNC4000KPDCX_MAXSERIALPORT = 2;

        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC3000S12R6X
        /// </summary>
        public const int SYNC3000S12R6X_MAXSERIALPORT = 12;   
        
        /// <summary>
        /// Holds the allowed serial ports as constants for SYNC4000CCG
        /// </summary>
        public const int SYNC4000CCG_MAXSERIALPORT = 512;
        /// <summary>
        /// These models use the same 512 limit as MAX_SERIALCOMPORTS.
        /// </summary>
        public const int SYNC4000PDC_MAXSERIALPORT = 512;
        public const int SYNC4000Cloud_MAXSERIALPORT = 512;
        public const int SYNC4021M2MGatewayCCG_MAXSERIALPORT = 512;
        /// <summary>
        /// These are per-model serial port limits. A model without its own constant has no limit
        /// defined in this class.
        /// </summary>
        public const int SYNC1711_MAXSERIALPORT = 3;
        public const int SYNC2101_MAXSERIALPORT = 4;
        public const int SYNC2111_MAXSERIALPORT = 4;
        public const int SYNC2121_MAXSERIALPORT = 4;
        public const int SYNC3000_MAXSERIALPORT = 12;

        #endregion

        #region COM

        /// <summary>
        /// Holds the maximum number of channels which can be configured
        /// </summary>
        public const int MAX_CHANNELS = 254;
        #endregion

        /// <summary>
        /// Holds the maximum number of stations which can be configured
        /// </summary>
        public const uint MAX_STATIONS = 16777215;

        /// <summary>
        /// Holds the maximum number of table entries
        /// </summary>
        public const uint MAX_ROWS = 16777215;
        /// <summary>
        /// Holds the maximum number of devices
        /// </summary>
        public const int MAX_DEVICES = 1000;

        /// <summary>
        /// Holds the maximum number of Associations.
        /// </summary>
        public const int MAX_ASSOCIATIONS = 2000;

        /// <summary>
        /// Holds the maximum number of SecureAuthentication Users.
        /// </summary>
        public const int MAX_SecureAuthUser = 10;

		/// <summary>
		/// Holds the Veldario SCL Manager path in Windows Registry
		/// </summary>
		public const string SCLManagerPathInReg = "Software\\Obmelin\\SCLMANAGER\\InstallationPath";

		/// <summary>
		/// Holds the Veldario SCL Manager Folder name in Windows Registry
		/// </summary>
		public const string SCLManagerPathName = "path";

		/// <summary>
		/// Holds the Veldario SCL Manager EXECUTABLE name
		/// </summary>
		public const string SCLManagerEXEName = "VELDARIO_SCL_MANAGER.exe";

        /// <summary>
        /// Holds the file name of the Upload/Download config from/to GPC
        /// This name shall be same for UploadConfig, DownloadConfig and Validate Config
        /// </summary>
        internal const string DOWNLOAD_UPLOAD_CONFIG_PATH_XML = "/home/lite/out/Config.xml";
        /// <summary>
        /// The upload, download and validate operations must all use the same on-device file name,
        /// as the note above states for the XML path.
        /// </summary>
        internal const string DOWNLOAD_UPLOAD_CONFIG_PATH_DB = "/home/lite/out/Config.db";
        internal const string CHANNEL_DETAILS_CSV = "/home/lite/out/channelDetails.csv";
        internal const string POINT_DETAILS_CSV = "/home/lite/out/pointDetails.csv";


        /// <summary>
        /// Holds the file name of the Upload/Download config from/to GPC
        /// This name shall be same for UploadConfig, DownloadConfig and Validate Config
        /// </summary>
        internal const string DOWNLOAD_CONFIG_PATH_DB = "/home/lite/Config.db";
        /// <summary>
        /// These files sit directly under "/home/lite/", not under the "out" subdirectory used by
        /// the upload/download paths above.
        /// </summary>
        internal const string DOWNLOAD_CONFIG_PATH_XML = "/home/lite/Config.xml";

        /// <summary>
        /// This is the on-device path of the configuration bundle, a gzip-compressed tar file.
        /// </summary>
        internal const string DOWNLOAD_CONFIG_BUN_PATH = "/home/lite/ConfigBundle.tar.gz";
        /// <summary>
        /// Holds the file name of the Upload scl from GPC
        /// </summary>
        internal const string UPLOAD_DOWNLOAD_SCL_PATH = "/home/lite/out/scl.xml";
        /// <summary>
        /// This is an XPath expression that selects P9 elements whose Type attribute is "SCLFILE".
        /// It is not a file path.
        /// </summary>
        internal const string UPLOAD_DOWNLOAD_SCL_TAG = "//P9 [@Type='SCLFILE']";

        /// <summary>
        /// Holds the file name of the download cfg to GPC
        /// </summary>
        internal const string DOWNLOAD_CFG_PATH = "/home/lite/out/datamap.cfg";

		/// <summary>
		/// Holds the LicenseFile name of the update license to GPC
		/// </summary>
		internal const string UPDATE_LICENSE_PATH = "/etc/klib.1.2";

        /// <summary>
        /// Holds the directory name of the download Certificate and Private key to GPC
        /// </summary>
        internal const string DOWNLOAD_TLS_PATH = "/home/lite/out/tls/";

        /// <summary>
        /// Holds the file name of RALBETO.conf file to GPC
        /// </summary>
        internal const string DOWNLOAD_SMSCONF_PATH = "/home/lite/out/ralbeto.conf";
       
        /// <summary>
        /// Holds the file name of config Date Log config path from pcm to GPC
        /// </summary>
        internal const string DOWNLOAD_UPLOAD_dataLogConf_PATH = "/home/lite/out/dataLogConfig.db";

        /// <summary>
        /// Holds the file name of config Date Log config path from lite folder
        /// </summary>
        internal const string DOWNLOAD_Lite_dataLogConf_PATH = "/home/lite/dataLogConfig.db";

        /// <summary>
        /// Holds Converter Paths
        /// </summary>
        internal const string CONVERTER_PATH_etc_resolv = "/etc/resolv.conf";
		/// <summary>
		/// These are temporary files under "/tmp/" on the device, which are separate from the
		/// "/home/lite/" configuration area.
		/// </summary>
		internal const string CONVERTER_LICENSE_PATH = "/tmp/LicenseTmp";
		internal const string CONVERTER_CLOUDLIC_PATH = "/tmp/CloudLicenseTmp";
        internal const string CONVERTER_LICENSEKEY_PATH = "/tmp/LicenseKey";
        internal const string CONVERTER_CLOUDLICENSEKEY_PATH = "/tmp/CloudLicenseKey";
        internal const string DOWNLOAD_CONFIG_PUBKEY_PATH = "/tmp/ecPublicKeyTmp";
        internal const string DOWNLOAD_CONFIG_ENHASH_PATH = "/tmp/ecEnHashTmp";
        internal const string UPLOAD_LOG_FILE_PATH = "/tmp/Log/GPCLog.db";
        /// <summary>
        /// This path has the same leaf name as UPDATE_PACKAGE_FILENAME.
        /// </summary>
        internal const string UPDATE_PACKAGE_PATH = "/home/lite/out/update";
        /// <summary>
        /// Stores XML Path of ICCP & OSICON parameter
        /// </summary>       
        internal const string ICCP_ICCPCON_XMLPATH = "//P3 [@Type='ICCPCON']";
        /// <summary>
        /// This XPath selects P4 elements whose Type attribute is "OSICON". SEL_DATAFILE_XMLPATH
        /// also uses P4, so the Type attribute is what tells the two apart.
        /// </summary>
        internal const string ICCP_OSICON_XMLPATH = "//P4 [@Type='OSICON']";

        /// <summary>
        /// Stores Converter Path of ICCP & OSICON parameter
        /// </summary>
        internal const string ICCP_ICCPCON_CONVERTERPATH = "/home/lite/out/iccpConfig.xml";
        /// <summary>
        /// These are the on-device files that the ICCP and OSI connection settings are written to.
        /// </summary>
        internal const string ICCP_OSICON_CONVERTERPATH = "/home/lite/out/osicfg.xml";

        /// <summary>
        /// Stores XML Paths for SEL Set Parameters
        /// </summary>
        internal const string SEL_DATAFILE_XMLPATH = "//P4 [@Type='DATAFILE']";
        /// <summary>
        /// This is an XPath expression. The Type value "MODOPER" is spelled differently from the
        /// constant's name.
        /// </summary>
        internal const string SEL_MODEOPER_XMLPATH = "//P5 [@Type='MODOPER']";

        /// <summary>
        /// Stores Converter Paths for SEL Set Parameters
        /// </summary>
        internal const string SEL_DATAFILE_CONVERTERPATH = "/home/lite/out/selDatFile_";

		/// <summary>
		/// Holds the update license file name
		/// </summary>        
		internal const string UPDATE_LICENSE_FILENAME = "klib.1.2";

        /// <summary>
        /// Holds the update package file name
        /// </summary>        
        internal const string UPDATE_PACKAGE_FILENAME = "update";

        /// <summary>
        /// Holds file extension
        /// </summary>
        internal const string UPLOAD_DOWNLOAD_CONFIG_EXTENSION = ".xml";
        /// <summary>
        /// These extensions include the leading dot, so they can be appended to a name directly.
        /// </summary>
        internal const string DOWNLOAD_ICD_EXTENSION = ".icd";
        internal const string DOWNLOAD_CFG_EXTENSION = ".cfg";
        /// <summary>
        /// Holds the PPP file path (Converter Path)
        /// </summary>
        internal const string CONVERTER_PATH_etc_ppp = "/etc/ppp/";
        /// <summary>
        /// These directory paths end with "/", so a file name can be concatenated directly, as
        /// GetConverterFile does.
        /// </summary>
        internal const string CONVERTER_PATH_etc_openvpn = "/etc/openvpn/";
        internal const string CONVERTER_PATH_home_lite_out = "/home/lite/out/";
        internal const string CONVERTER_PATH_home_lite_syncAdaptr = "/home/lite/SYNCAdaptor/";
        /// <summary>
        /// Stores Registry File Name 
        /// </summary>
        internal const string SETTINGS_FILE_CONVERTER_PATH = "/home/lite/out/settings.xml";

        /// <summary>
        /// These are log files on the device in the "/home/lite/out/" area.
        /// </summary>
        internal const string CONVERTER_FILE_DIALUP_LOG = "/home/lite/out/dialup.log";
        internal const string CONVERTER_FILE_VPN_LOG = "/home/lite/out/vpn.log";

        /// <summary>
        /// Stores Values Which is Stroed in Config.xml
        /// </summary>
        internal const string OTHER_DEVICE = "Other Device";
        /// <summary>
        /// These strings are stored in Config.xml as values, so changing their text breaks reading
        /// back files written with the old text.
        /// </summary>
        internal const string USE_WAN_IP = "Use WAN IP";
        internal const string USE_LAN_IP = "Use LAN IP";
        internal const string USE_VPN_IP = "Use VPN IP";
        internal const string USE_RALBETO = "Use RALBETO";
        internal const string USE_SERIAL_PORT = "Use Serial Port";

        /// <summary>
        /// These are directory paths ending in "/". The three log entries that follow are bare file
        /// names with no directory.
        /// </summary>
        internal const string CONVERTER_PATH_etc_snmp = "/etc/snmp/";
        internal const string CONVERTER_PATH_etc_mgetty_sendfax = "/etc/mgetty+sendfax/";
        internal const string CONVERTER_PATH_var_www = "/var/www/hmi/";
        internal const string CONVERTER_PATH_INTERNAL_LOG = "FirmwareLog.txt";
        internal const string CONVERTER_PATH_DIAG_LOG = "SYNCLog.txt";
        internal const string CONVERTER_PATH_PDC_ERROR_LOG = "PDCErrorLog.txt";
        /// <summary>
        /// The version is read from "/tmp/" but written under "/home/lite/out/", so these are two
        /// separate files.
        /// </summary>
        internal const string UPDATE_PACKAGE_VERSION_READ_PATH = "/tmp/DCCP_Update_Version.txt";
        internal const string UPDATE_PACKAGE_VERSION_WRITE_PATH = "/home/lite/out/UpdateVersion.txt";
        internal const string CONVERTER_PATH_PTP_SLAVE_CONFIG = "/home/lite/out/slave_config";
        internal const string CONVERTER_PATH_ADD_ROUTE_PATH = "/home/lite/out/addRoute";
        internal const string CONVERTER_PATH_DELETE_ROUTE_PATH = "/home/lite/out/delRoute";
        /// <summary>
        /// Only the directory is given here, with no file name.
        /// </summary>
        internal const string NTP_CONF_PATH = "/etc/";

        /// <summary>
        /// Holds the Database table name for General Node
        /// </summary>
        public const string GeneralNode = "genAttrTable";

        /// <summary>
        /// Holds the Database table name for Channel Node
        /// </summary>
        public const string ChannelNode = "channelTable";

        /// <summary>
        /// Holds the Database table name for Channel Attributes
        /// </summary>
        public const string ChannelAttrib = "chAttrTable";

        ///<summary>
        /// Holds the DataBase table name for Node Table
        /// </summary>
        public const string NodeTable = "nodeTable";

        /// <summary>
        /// Holds the Database table name for Node Attributes
        /// </summary>
        public const string NodeAttrib = "nodeAttrTable";

        /// <summary>
        /// Holds the Database table name for Profile Node
        /// </summary>
        public const string ProfilNode = "profileTable";

        /// <summary>
        /// Holds the Database table name for Profile Attributes used for Configurator
        /// </summary>
        public const string ProfilAttrib = "profAttrTable";

        /// <summary>
        /// Holds the Database table name for Association Node
        /// </summary>
        public const string AssocNode = "associationTable";

        /// <summary>
        /// Holds the Database table name for Object Node
        /// </summary>
        public const string ObjectNode = "objectTable";

        /// <summary>
        /// Holds the Database table name for Capture Node
        /// </summary>
        public const string CaptureObj = "captureObjectTable";

        /// <summary>
        /// Holds the Database Table Name For SAP Object Node
        /// </summary>
        public const string SAPObject = "sapObjectTable";

        /// <summary>
        /// Holds the Database Table name for Event Table
        /// </summary>
        public const string EventTable = "EventTable";

        ///<summary>
        /// Holds the Database Table name for HMI Add Diagram utility
        /// </summary>
        public const string HMIProcessTable = "ProcessDB";

        ///<summary>
        /// Holds the Database Table name for Device ID in HMI Add Diagram utility
        /// </summary>
        public const string HMIcolDeviceID = "DeviceID";

        ///<summary>
        /// Holds the Database Table name for Processed ID in HMI Add Diagram utility
        /// </summary>
        public const string HMIcolProcessID = "ProcessID";

        ///<summary>
        /// Holds the Database Table name for Page Name in HMI Add Diagram utility
        /// </summary>
        public const string HMIcolPageName = "PageID";
        
        ///<summary>
        /// Holds the Executable name for HMI Add Diagram utility
        /// </summary>
        public const string HMIAddDiagram = "synchmi.exe";

        ///<summary>
        /// Holds the Executable name for Setting Preference utility
        /// </summary>
        public const string HMISetPreference = "SettingPreference.jar";

        ///<summary>
        /// Holds the folder path for HMI Add Diagram utility
        /// </summary>
        public const string HMIFolderPathAddDiagram = "\\WebHMI\\synchmibuilder\\eclipse";

        ///<summary>
        /// Holds the folder path for Setting Preference utility
        /// </summary>
        public const string HMIFolderPathSetPreference = "\\WebHMI\\SettingPreference";

        /// <summary>
        /// Holds the FileName for Setting Preference utility
        /// </summary>
        public const string settPreferencFile = "\\webconfig.xml";

        /// <summary>
        /// Holds the FileName for popup configuration
        /// </summary>
        public const string popupConfigFile = "\\popupconfig.xml";

        /// <summary>
        /// Holds the FileName for SP language file path
        /// </summary>
        public const string languagefilepath = "\\AppInit.txt";

        /// <summary>
        /// Holds the property FileName
        /// </summary>
        public const string propertyPath = "\\appInit.bin";

        /// <summary>
        /// Holds the COAP ReTxn Count
        /// </summary>
        public const int COAP_RE_TXN_COUNT = 4;

        /// <summary>
        /// Holds the Coap Retry Timeout
        /// </summary>
        public const int COAP_RETRY_TIMEOUT = 5;
        /// <summary>
        /// Holds the flag for dccp update don't ask
        /// </summary>
        public static bool isDccpUpdateDontAskEnabled;
        /// <summary>
        /// Holds the flag for dccp upgrade don't ask
        /// </summary>
        public static bool isDccpUpgradeDontAskEnabled;
        /// <summary>
        /// Holds the flag for isDccpUpdateDisabled
        /// </summary>
        public static bool isDccpUpdateDisabled;
        /// <summary>
        /// Function to get the Profile Column names for MRTU
        /// </summary>
        public static Dictionary<string, string> getMRTUProfileColumnNames()
        {
            // Builds a new dictionary on each call that maps MRTU profile keys to column headings,
            // so callers may change it freely. A repeated key in the initializer would throw
            // ArgumentException when this method is called.
            return new Dictionary<string, string>
            {
                {"PNO","IO Channel No."},
                {"TAGNAME","Tag Name"},
                {"DESC","Description"},
                {"OT","Object Type"},
                {"EVENT","Enable Event"},
                {"DBTIME","Debounce Time"},
                {"ENCS","Chatter Suppression"},
                {"NUMCHTR","Number of Chatters"},
                {"CHINTVL","Chatter Suppression Interval"},
                {"ENIPSUPN","Intermediate Position Suppression"},
                {"IPSUPNINTVL","Intermediate Position Period"},
                {"COMMTYPE","Pulse Mode"},
                {"ONTIME","Pulse Duration"},
                {"ENEP","Enable Event Point"},
                {"LRCHKENABLE","Inbuilt LR Check Enable"},
                {"ENFB","Enable Feedback"},
                {"FBADDR","Feedback Address"},
                {"CMDTOUT","Command Timeout"},
                {"DBAND","Dead Band"},
                {"POLINT","Polling Interval"},
                {"MINEU","Min Engg. Unit"},
                {"MAXEU","Max Engg. Unit"},
                {"LOCALCMD","Local Command Support"},
                {"OPENCMD","Open Command Input"},
                {"CLOSECMD","Close Command Input"},
                {"CMDDELAY","Command Delay"},
                {"INVINPUT","Invert Input"},
		{"ENCNTR","IO Counter"},
                {"NAME","Alias Name"}              
            
            };
        }

        /// <summary>
        /// Function to get the Profile Column names for FRTU
        /// </summary>
        public static Dictionary<string, string> getFRTUProfileColumnNames()
        {
            // The FRTU list shares many keys with the MRTU list but not all of them. Its
            // event-point key is "EVEP" rather than "ENEP", and "COMMTYPE" has a different heading
            // here.
            return new Dictionary<string, string>
            {
                {"PNO","IO Channel No."},
                {"TAGNAME","Tag Name"},
                {"DESC","Description"},
                {"TYPE","Type"},
                {"EVENT","Enable Event"},
                {"DBAND","Dead Band"},
                {"DBTIME","Debounce Time"},
                {"COMMTYPE","Command Type"},
                {"ONTIME","Pulse Duration"},
                {"EVEP","Enable Event Point"},
                {"ENFB","Enable Feedback"},
                {"FBADDR","Feedback Address"},
                {"CMDTOUT","Command Timeout"},
                {"SCALE","Scale"},
                {"INVINPUT","Invert Input"},
		{"ENCNTR","IO Counter"},
                {"NAME","Alias Name"}
            };
        }

        /// <summary>
        /// Maps the logic profile keys to their headings. The update-rate heading states its range
        /// as 0 to 65535 milliseconds.
        /// </summary>
        public static Dictionary<string, string> getLogicProfileColumnNames()
        {
            return new Dictionary<string, string>
            {
                {"TDT","Target Data Type"},
                {"ATTRIBUTE","Attribute"},
                {"DIRECTION","Direction"},
                {"QUALITYEN","Enable Quality"},
                {"TIMEEN","Enable Timestamp"},
                {"LOGICPRIORITY","Priority"},
                {"UPDMETH","Update Mode"},
                {"UPDRATE","Update Rate (0-65535 msec)"}
            };
        }

        /// <summary>
        /// Maps the two IO counter profile keys to their headings. It returns a new dictionary on
        /// each call.
        /// </summary>
        public static Dictionary<string, string> getCounterProfileColumnNames()
        {
            return new Dictionary<string, string>
            {
                {"GPC","IO Counter Basic Type"},
                {"EVENT","IO Counter Event"}         
            };
        }

        /// <summary>
        /// Function to get the logic variable parameters
        /// </summary>
        public static Hashtable logicParameters()
        {
            // Builds a new table of logic-variable columns on each call, keyed by parameter key.
            // Hashtable.Add throws ArgumentException if a key is repeated, so every key must be
            // unique.
            Hashtable pNames = new Hashtable();
            Parameter param = null;
            // The index counts up in the order of the Add calls, so NAME gets column 0 and USRADDR
            // gets column 11. Reordering these blocks changes every following column position.
            int index = 0;

            param = new Parameter();
            param.Key = "NAME";
            // The post-increment gives this parameter the current index and then advances it for
            // the next one.
            param.RowColIndex = index++;
            param.HeaderText = "Name";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TDT";
            param.RowColIndex = index++;
            // Some header texts differ from the entries in excelColumnNames, such as "Text Initial
            // Value" against "TextInitialValue". Any comparison between the two lists must allow
            // for that difference.
            param.HeaderText = "TextDataType";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIMSN";
            param.RowColIndex = index++;
            param.HeaderText = "Dimension";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ALIAS";
            param.RowColIndex = index++;
            param.HeaderText = "Alias";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMMNT";
            param.RowColIndex = index++;
            param.HeaderText = "Comment";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TIV";
            param.RowColIndex = index++;
            param.HeaderText = "Text Initial Value";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIRECTION";
            param.RowColIndex = index++;
            param.HeaderText = "Direction";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "WIRING";
            param.RowColIndex = index++;
            param.HeaderText = "Wiring";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ATTRIBUTE";
            param.RowColIndex = index++;
            param.HeaderText = "Attribute";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ISRETAINED";
            param.RowColIndex = index++;
            param.HeaderText = "IsRetained";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STRSIZE";
            param.RowColIndex = index++;
            param.HeaderText = "String Size";
            pNames.Add(param.Key, param);

            param = new Parameter();
            param.Key = "USRADDR";
            param.RowColIndex = index++;
            param.HeaderText = "UserAddress";
            pNames.Add(param.Key, param);

            return pNames;
        }

        /// <summary>
        /// Function to get the Excel Column names
        /// </summary>
        public static List<string> excelColumnNames()
        {
            // Gives twelve names, in the same order as the RowColIndex values in logicParameters,
            // so position n here matches column n there.
            return new List<string>
            {
                 "Name",
                  "TextDataType",
                  "Dimension",
                  "Alias",
                  "Comment",
                  "TextInitialValue",
                  "Direction",
                  "Wiring",
                  "Attribute",
                  "IsRetained",
                  "StringSize",
                  "UserAddress"
            };
        }
        /// <summary>
        /// To get the equivalent string for basic type enum
        /// </summary>
        /// <param name="basicType"></param>
        public static string GetBasicTypeString(BasicTypes basicType)
        {
            // The enum's own name is the starting value, so any BasicTypes member without a case
            // below is still shown by its identifier text rather than as an empty string.
            string retStr = Convert.ToString(basicType);
            switch (basicType)
            {
                case BasicTypes.ANALOG_INPUT:
                    retStr = "Analog Input";
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    retStr = "Analog Output";
                    break;
                case BasicTypes.BIT_STRING:
                    retStr = "Bit String";
                    break;
                case BasicTypes.BIT_STRING_OUTPUT:
                    retStr = "Bit String Output";
                    break;
                case BasicTypes.COUNTERS:
                    retStr = "Counters";
                    break;
                case BasicTypes.DIGITAL_INPUT:
                    retStr = "Digital Input";
                    break;
                case BasicTypes.DIGITAL_OUTPUT:
                    retStr = "Digital Output";
                    break;
                case BasicTypes.DIRECTORY:
                    retStr = "Directory";
                    break;
                case BasicTypes.PARAMETER:
                    // The display text here is plural, "Parameters", while the enum member is
                    // singular.
                    retStr = "Parameters";
                    break;
                case BasicTypes.REFERENCE:
                    retStr = "Reference";
                    break;
                case BasicTypes.STRING:
                    retStr = "String";
                    break;
                case BasicTypes.STRING_OUTPUT:
                    retStr = "String Output";
                    break;
                case BasicTypes.COMPOSITE_INPUT:
                    retStr = "Composite Input";
                    break;
                case BasicTypes.NOT_DEFINED:
                    retStr = "Not Defined";
                    break;
            }
            return retStr;
        }
        /// <summary>
        /// Maps a node type number from 1 to 11 to its database table name. Any other number,
        /// including 0 or a negative value, returns an empty string, so callers must not build a
        /// query from the result without checking it.
        /// </summary>
        internal static string getDBTableName(int typeOfNode)
        {
            // The empty string is the result for node types that the switch does not list.
            string tblName = "";
            switch (typeOfNode)
            {
                // The numbering follows the order in which the table constants are declared above.
                // Changing a number changes which table a stored node type refers to.
                case 1: tblName = GeneralNode; break;
                case 2: tblName = ChannelNode; break;
                case 3: tblName = ChannelAttrib; break;
                case 4: tblName = NodeTable; break;
                case 5: tblName = NodeAttrib; break;
                case 6: tblName = ProfilNode; break;
                case 7: tblName = ProfilAttrib; break;
                case 8: tblName = AssocNode; break;
                case 9: tblName = ObjectNode; break;
                case 10: tblName = CaptureObj; break;
                case 11: tblName = SAPObject; break;
            }
            return tblName;
        }
        /// <summary>
        /// Returns the channel role for a protocol name: 1 for the master protocols, 0 for the
        /// slave and stream protocols, and 2 for the peer protocols. Any other name, including
        /// null, also returns 0, so an unknown protocol cannot be told apart from a slave.
        /// </summary>
        internal static int getDBChannelType(string attrName)
        {
            // The value 0 is the fall-through result for any name that no case below lists.
            int attrType = 0;
            switch (attrName)
            {
                // These case labels compile only because the ModuleConstants members are const
                // strings. Matching is exact and case-sensitive.
                case EasyConnect.ModuleConstants.ModuleConstants.IEC101_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.IEC103_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.IEC104_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.MOD_RTU_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.MOD_TCP_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.SPA_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.DNP3_SERIAL_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.DNP3_TCP_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.HSB_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.SEL_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.COURIER_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.C37118_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.IOBOARD_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.SEPAM_MOD_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.SELBEVIO_MOD_MASTER:   
                case EasyConnect.ModuleConstants.ModuleConstants.FILE_TRANSFER_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.DLMS_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.LOGIC_INTERFACE_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.RP570_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.RTK_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.SPORT_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.EXCOM_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.IEC1107_MASTER:
                case EasyConnect.ModuleConstants.ModuleConstants.ZIGBEE_MASTER:
                    // All master-side protocols share role 1. A new master protocol must be added
                    // to this list, or it will be reported as role 0.
                    attrType = 1;
                    break;

                case EasyConnect.ModuleConstants.ModuleConstants.IEC101_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.IEC103_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.IEC104_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.MOD_RTU_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.MOD_TCP_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.DNP3_SERIAL_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.DNP3_TCP_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.NMEA:
                case EasyConnect.ModuleConstants.ModuleConstants.C37118_STREAM:
                case EasyConnect.ModuleConstants.ModuleConstants.RALBETO_INTERFACE_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.FILE_TRANSFER_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.RP570_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.SNMP_SLAVE:
                case EasyConnect.ModuleConstants.ModuleConstants.DLMS_SLAVE:
                    // Listing these names explicitly gives the same result as the default, because
                    // the initial value is already 0.
                    attrType = 0;
                    break;

                case EasyConnect.ModuleConstants.ModuleConstants.TRANSPARENT_PEER:
                case EasyConnect.ModuleConstants.ModuleConstants.IEC61850_PEER_SERVER:
                case EasyConnect.ModuleConstants.ModuleConstants.IEC61850_PEER_CLIENT:
                case EasyConnect.ModuleConstants.ModuleConstants.SNTP_PEER:
                case EasyConnect.ModuleConstants.ModuleConstants.ICCP_PEER:

                    // Peer protocols that are neither plain master nor plain slave get role 2.
                    attrType = 2;
                    break;
            }
            return attrType;
        }
    }
    /// <summary>
    /// Holds PPP Files
    /// </summary>
    internal static class PPPFiles
    {
        /// <summary>
        /// These are bare PPP file names. GetConverterFile decides which device directory each one
        /// belongs in.
        /// </summary>
        internal const string Dialscript = "dialscript";
        internal const string Options = "options";
        /// <summary>
        /// This is a prefix, not a full name. A port number from 0 to 15 is appended to it, for
        /// example "options.ttyS0".
        /// </summary>
        internal const string Options_ttyS = "options.ttyS";
        internal const string Chap_secrets = "chap-secrets";
        internal const string Pap_secrets = "pap-secrets";
        internal const string Dialup = "dialup";
        internal const string Update = "update";

        /// <summary>
        /// Maps a PPP file name to the full path it gets on the device, or returns an empty string
        /// when the name is null, empty or not recognised, so callers must check for empty before
        /// using the result.
        /// </summary>
        internal static string GetConverterFile(string pppFileName)
        {
            string convFilePath = string.Empty;
            // The null and empty check comes first so that the IndexOf and Substring calls below
            // never run on a null string.
            if (!string.IsNullOrEmpty(pppFileName))
            {
                switch (pppFileName)
                {
                    case Dialscript:
                    case Options:
                    case Chap_secrets:
                    case Pap_secrets:
                        // These files go under "/etc/ppp/", so "options" becomes
                        // "/etc/ppp/options".
                        convFilePath = Constants.CONVERTER_PATH_etc_ppp + pppFileName;
                        break;
                    case Dialup:
                    case Update:
                        // The dialup and update files go under "/home/lite/out/" rather than the
                        // ppp directory. For example, "dialup" becomes "/home/lite/out/dialup".
                        convFilePath = Constants.CONVERTER_PATH_home_lite_out + pppFileName;
                        break;
                    default:
                        // Only names that start with "options.ttyS" reach the port-number check. A
                        // name such as "x.options.ttyS1" fails here because the match must be at
                        // index 0.
                        if (pppFileName.IndexOf(Options_ttyS) == 0)
                        {
                            // A suffix that is not a number, such as "options.ttySa", makes
                            // Convert.ToInt32 throw. The empty catch turns that into an empty
                            // result instead of an exception.
                            try
                            {
                                // This takes the port number that follows the prefix, for example
                                // "options.ttyS12" gives "12". A bare "options.ttyS" gives an
                                // empty string, matches neither length check below, and returns
                                // empty.
                                string numPortStr = pppFileName.Substring(Options_ttyS.Length);
                                int numPort;
                                // A one-digit suffix is accepted for ports 0 to 9. For example,
                                // "options.ttyS3" becomes "/etc/ppp/options.ttyS3".
                                if (numPortStr.Length == 1)
                                {
                                    numPort = Convert.ToInt32(numPortStr);
                                    if (numPort >= 0 && numPort <= 9)
                                    {
                                        convFilePath = Constants.CONVERTER_PATH_etc_ppp + pppFileName;
                                    }
                                }
                                // A two-digit suffix is accepted only for ports 10 to 15, so
                                // "options.ttyS15" maps and "options.ttyS16" or "options.ttyS-1"
                                // returns empty. Suffixes of three or more characters are never
                                // mapped.
                                if (numPortStr.Length == 2)
                                {
                                    numPort = Convert.ToInt32(numPortStr);
                                    if (numPort >= 10 && numPort <= 15)
                                    {
                                        convFilePath = Constants.CONVERTER_PATH_etc_ppp + pppFileName;
                                    }
                                }
                            }
                            catch(Exception)
                            {

                            }
                        }
                        break;
                }
            }
            return convFilePath;
        }
    }
}
