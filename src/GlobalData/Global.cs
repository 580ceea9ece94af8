/*
 * Defines value-type bundles that carry arguments for a download run, a user notification, a UI
 * callback and a DCCP version check, along with the XML element and attribute names used in
 * configuration and export files. XmlConstants also turns model identifiers into ConverterList
 * values and resolves protocol names through ProtocolList, first by key and then by XML value.
 * XMLHandler builds the XmlNamespaceManager that prefixed XPath queries need, and may rewrite and
 * reload the caller's document so its root declares a default namespace. The structs hold no logic
 * beyond their constructors.
 */
using System;
using System.Collections.Generic;
using EasyConnect.Communication;
using AxHost = System.Windows.Forms.AxHost;
using System.Windows.Forms;
using System.Xml;

namespace EasyConnect.GlobalData
{
        /// <summary>
        /// Groups everything a download run reads and writes into one value. Because it is a
        /// struct, assigning or passing it copies the fields, but the dictionaries, the list and
        /// the package info remain references shared with every copy.
        /// </summary>
        public struct DownloadParams
        {
            /// <summary>
            /// Keyed by item name; the bool value records whether that item is checked.
            /// </summary>
            public Dictionary<string, bool> checkedItems;
            public Dictionary<string, string> settings;
            /// <summary>
            /// Name-to-value pairs for custom protocols, kept apart from the general settings
            /// dictionary.
            /// </summary>
            public Dictionary<string, string> customProtcolList;
            public UpdatePacakgeInfo updatePackageInfo;
            /// <summary>
            /// Log entries collected during the run; the list is shared by reference, so entries
            /// added through one copy of the struct appear in all copies.
            /// </summary>
            public List<HSBDownloadLog> downloadLogList;
            /// <summary>
            /// The constructor starts this at false. Since the struct is a value, setting it on a
            /// copy does not change the original.
            /// </summary>
            public bool isDownloadContinue;
            /// <summary>
            /// Also starts at false; the code here never sets it to true.
            /// </summary>
            public bool isCIPVerified;

            /// <summary>
            /// Stores the four collections and the package info exactly as given, with no copying
            /// or null checks, then clears both flags.
            /// </summary>
            public DownloadParams(Dictionary<string, bool> ChkdItems, Dictionary<string, string> settngs,
                Dictionary<string, string> custmProtclList, UpdatePacakgeInfo packageInfo, List<HSBDownloadLog> loglist)
            {
                checkedItems = ChkdItems;
                settings = settngs;
                customProtcolList = custmProtclList;
                updatePackageInfo = packageInfo;
                downloadLogList = loglist;
                // Both flags are set because a struct constructor must assign every field before
                // it returns.
                isDownloadContinue = false;
                isCIPVerified = false;
            }
        }
        /// <summary>
        /// One value serves two kinds of notification, and the type field says which fields matter.
        /// For a message box, msgType and msg are meaningful; for other kinds, prgValue and msg
        /// are.
        /// </summary>
        public struct NotifyMsgParams
        {
            public NotifyMsgType type;
            /// <summary>
            /// Holds MsgboxType.NULL whenever the value was built with the NotifyMsgType
            /// constructor.
            /// </summary>
            public MsgboxType msgType;
            /// <summary>
            /// Holds 0 for message-box notifications; otherwise it is the number supplied by the
            /// caller.
            /// </summary>
            public int prgValue;
            public string msg;
          

            /// <summary>
            /// Message-box constructor: it fixes type to NotifyMsgType.MsgBox and zeroes prgValue,
            /// so a consumer can branch on type alone.
            /// </summary>
            public NotifyMsgParams(MsgboxType msgtype, string msgVal)
            {
                type = NotifyMsgType.MsgBox;
                msgType = msgtype;
                prgValue = 0;
                msg = msgVal;
            }

            /// <summary>
            /// General constructor, for example (some NotifyMsgType, 40, "Copying"). It leaves
            /// msgType at NULL so the value cannot be mistaken for a message box unless msgtype is
            /// MsgBox itself.
            /// </summary>
            public NotifyMsgParams(NotifyMsgType msgtype, int val, string msgVal)
            {
                type = msgtype;
                prgValue = val;
                msg = msgVal;
                // msgType is the only field not taken from an argument, and the struct constructor
                // still has to assign it.
                msgType = MsgboxType.NULL;
            }
        }
      
        /// <summary>
        /// Pairs a target form type with an untyped argument array. The receiver has to know the
        /// order and types of args for each FormType.
        /// </summary>
        public struct UICallbackParams
        {
            public FormType formType;
            /// <summary>
            /// Stored by reference: later changes to the caller's array are visible through this
            /// struct.
            /// </summary>
            public object[] args;

            /// <summary>
            /// Copies the form type and the array reference; a null array is stored unchanged.
            /// </summary>
            public UICallbackParams(FormType type, object[] arguments)
            {
                formType = type;
                args = arguments;
            }
        }

        /// <summary>
        /// Bundles what a DCCP version check needs: the form that asked, the device model, the
        /// controller, the connection settings and the version string.
        /// </summary>
        public struct DCCPVersionChkParams
        {
            public FormType formType;
            public ConverterList devModel;
            public CommnSettingsController commnSettingsController;
            public EasyConnect.Communication.DCCP.ConnectionSettings consett;
            /// <summary>
            /// Kept as a plain string; nothing here parses or validates it.
            /// </summary>
            public string dccpVersion;
            /// <summary>
            /// Assigns each argument to its matching field without checks or copies.
            /// </summary>
            public DCCPVersionChkParams(FormType type, ConverterList model, CommnSettingsController controller,
                                            EasyConnect.Communication.DCCP.ConnectionSettings settings, string verion)
            {
                formType = type;
                devModel = model;
                commnSettingsController = controller;
                consett = settings;
                dccpVersion = verion;
            }
        }
        
        /// <summary>
        /// Central list of XML node, attribute and text names used when reading and writing
        /// configuration, export, license and conversion documents, plus two lookup helpers.
        /// Several constants share a value, for example PROFILE, PROFILE_TEXT and DAT_PROFILE are
        /// all "Profile", so changing one does not change the others.
        /// </summary>
        public class XmlConstants
        {
            public const string CONVERTER_NODENAME = "Converter";
            public const string CONFIG_NODENAME = "CONFIGURATION";
            public const string CONFIG_TEXT = "Configuration";
            public const string CONVERSION_NODENAME = "CONVERSION";
            public const string CONVERSION_TEXT = "Conversion";
            public const string GENERAL_NODENAME = "GENERAL";
            public const string GENERAL_TEXT = "General";
            public const string NAME_ATTRIBUTE = "Name";
            public const string TYPE_ATTRIBUTE = "Type";
            public const string TYPE2_ATTRIBUTE = "Type2";
            public const string FType_ATTRIBUTE = "FType";
            public const string INum_ATTRIBUTE = "INum";
            public const string UNIT_ATTRIBUTE = "Unit";
            public const string NormState_ATTRIBUTE = "NormState";
            public const string OBIS_ATTRIBUTE = "OBIS";
            /// <summary>
            /// Ends in a separator instead of forming a complete node name, as do STATION_NODE,
            /// INPUT_NODE, OUTPUT_NODE, SERVER_NODE, CLIENT_NODE and FUNCTION.
            /// </summary>
            public const string CHANNEL_NODE = "Channel-";
            public const string STATION_NODE = "Node_";
            public const string PROFILE = "Profile";
            public const string PROFILE_TEXT = "Profile";
            public const string CARD = "Card";
            public const string CARD_TEXT = "Card";
            public const string PNAME_ATTRIBUTE = "PNAME";
            public const string ROW_NODE = "Row";
            public const string ROW_TEXT = "Row";
            public const string RPRM = "RPRM";
            public const string RCB = "RCB";
            public const string RCB_TEXT = "Rcb_";
            public const string NODE_P = "P";
            public const string NODE_E = "E";
            public const string GPRM = "GPRM";
            public const string GCB = "GCB";
            public const string GCB_TEXT = "Gcb_";
            public const string PGPRM = "PGPRM";
            public const string PGCB = "PGCB";
            public const string DATASET = "DataSet";
            public const string DATELMS = "DATELMS";
            public const string FHPRM_NODE = "FHPRM";
            public const string FHTAG_TEXT = "FHTAG";
            public const string INPUT_NODE = "INPUT_";
            public const string OUTPUT_NODE = "OUTPUT_";
            public const string CHANNEL_PARAM_NODE = "PRM";
            public const string STATION_PARAM_NODE = "NPRM";
            public const string STATION_CARD_NODE = "CPRM";
            public const string RCHANNEL_PARAM_NODE = "REDPRM";
            public const string RCHANNEL_NODE = "RChannel";
            public const string TCHANNEL_PARAM_NODE = "TRANSPRM";
            public const string TCHANNEL_NODE = "TChannel";
            public const string MODEL_NODENAME = "Model";
            public const string CHANNEL_COUNT_NODENAME = "ChCount";
            public const string CONVERTER_MAXROW = "MAXROW";
            public const string CONVERTER_NPOINTS = "NPOINTS";
            public const string CONVERTER_CONFID = "CONFID";
            public const string CONVERTER_CONTIMEOUT = "CONTIMEOUT";
            public const string CONVERTER_MAXFILESIZE = "MAXFSS";
            public const string CONVERTER_LOCALFILEDIR = "LFDIR";
            public const string CONVERTER_INTNLLOGDIR = "INTNLLOGDIR";
            public const string CONVERTER_ENINTNLOG = "ENINTNLOG";
            public const string PROTOCOL_ATTRIBUTE = "Protocol";
            public const string VERSION_ATTRIBUTE = "Version";
            /// <summary>
            /// A single line-feed character, not the platform newline.
            /// </summary>
            public const string NEWLINE_CHARACTER = "\n";
            /// <summary>
            /// Same as string.Empty; given a name so comparisons read the same as the other
            /// constants.
            /// </summary>
            public const string EMPTY_STRING = "";
            public const string SERVER_NODE = "Server_Node_";
            public const string CLIENT_NODE = "Client_Node_";
            public const string DPRM = "DPRM";
            public const string APRM = "APRM";
            public const string LOGIC_VARIABLES_LIST = "LogicVariableList";
            public const string Logic_Value_Variable = "V";
            public const string Logic_Quality_Variable = "Q";
            public const string Logic_Time_Variable = "T";
            public const string LV = "LV";
            public const string SPECIALFUNCTION = "SPLFN";
            public const string FUNCTION = "FUNCT_";
            public const string DISPLAY_TEXT = "DisplayName";
            public const string PAGECONFG = "pageconfig";
            public const string IMG_NODE = "image";
            public const string NODE_HMISettings = "WEBHMISettings";
            public const string NODE_WebHMIEnable = "WEBHMIEnable";
            public const string XML_POPUPCONFIG = "POPUPCONFIG";
            public const string TUNNEL = "Tunnel";


            /// <summary>
            /// These names are compared as exact, case-sensitive strings wherever XML is matched.
            /// </summary>
            public const string REGISTRATION = "Registration";
            public const string SERIALPORTS1 = "SerialPortS1";
            public const string CELLULARDIALUP = "CellularDialup";
            public const string CONNECTEDAP = "ConnectedAP";
            public const string CUSTOM_GUID_LIST = "CustomProtocolGUIDList";
            public const string CUSTOM_GUID = "CustomProtocolGUID";
            public const string ZLOOP_PARAMETERS = "Z-Loop Parameters";
            public const string ZPRM = "ZPRM";
            public const string LOGCONFIG = "LOGCONFIG";
            public const string TIME_SYNC_CONFIG = "TIMESYNCCONFIG";

            // Export files
            public const string DATA_PROFILE = "DataProfile";
            /// <summary>
            /// Names used as elements in exported data files.
            /// </summary>
            public const string MTR_OBJ = "MeterObject";
            public const string DATA_INSTANT = "Instant";
            public const string DATA_SETTINGS = "Settings";
            public const string DATA_CONTROL = "Controls";
            public const string DAT_PROFILE = "Profile";
            public const string DEV_SETTINGS = "DeviceSettings";
            public const string RF_SETTINGS = "RFSettings";
            public const string SERIAL_PORT = "SerialPort";
            public const string DATE = "Date";

            /// <summary>
            /// Element names for manifest and license documents. LIC_TYPE has the same value as
            /// TYPE_ATTRIBUTE.
            /// </summary>
            public const string MANIFEST = "Manifest";
            public const string PROPERTIES = "Properties";
            public const string LIC_TYPE = "Type";
            public const string SOURCE = "Source";
            public const string SOURCEDETAILS = "SourceDetails";
            public const string LIC_VER = "LicenseVersion";
            public const string STACK_NAME = "StackName";
            public const string STACK_URL = "StackUrl";
            public const string FORMAT_VER = "FormatVersion";
            public const string ENTRIES = "Entries";
            public const string FILE = "File";
            public const string LICENSE = "License";
            public const string USERLICENSE = "UserLicense";
            public const string PASSWD_REQD = "PasswordRequired";
            public const string INTR_SIGNER = "IntermediateSigner";
            public const string TRUST_STORE = "TrustStore";
            public const string CLOUD_URL = "CloudStackURL";
            public const string CLOUD_SIGN = "CloudURLSignature";
            public const string IDENTITY_NAME = "IdentityName";
            public const string IDENTITY_ID = "IdentityId";

            // Conversion Table
            public const string CONVERSION_ID_NODE = "ID1";
            /// <summary>
            /// Conversion-table names: ID, M and S for the two sides of a mapping, with SNODE and
            /// MNODE as the attributes that tie a MapRow to each side.
            /// </summary>
            public const string CONVERSION_ID_TEXT = "ID";
            public const string CONVERSION_M_NODE = "M";
            public const string CONVERSION_S_NODE = "S";
            public const string CONVERSION_M_TEXT = "MUNIT";
            public const string CONVERSION_S_TEXT = "SUNIT";
            public const string CONVERSION_MROW_NODE = "MRow";
            public const string CONVERSION_SROW_NODE = "SRow";
            public const string CONVERSION_MAP_NODE = "MAP";
            public const string CONVERSION_MAP_TEXT = "MapRow";
            public const string CONVERSION_SNODE_ATTRIBUTE = "SNODE";
            public const string CONVERSION_MNODE_ATTRIBUTE = "MNODE";

            /// <summary>
            /// Note that TASK maps to the text "Transfer", not "Task".
            /// </summary>
            public const string TRIGGER = "Trigger";
            public const string TRIGGER_PROCEDURE = "TriggerProcedure";
            public const string TRIGGER_PROC = "TriggerProc";
            public const string TRIGGER_ACTION = "TriggerAction";
            public const string SCHEDULE = "Schedule";
            public const string TASK = "Transfer";
            public const string USER = "User";
            public const string FOLDER = "Folder";
            public const string HSB_INTERFACE = "Interface";
            public const string ADDR = "ADDR";
            public const string DATA_NODE = "Data";
            public const string DATA_TEXT = "Data";

            public const string SNPRM = "SNPRM";
            public const string RECIPIENT = "Recipient";
           
            public const string ASSOCIATION = "Association";
            public const string OBJECT = "Object";
            public const string OBJPRM = "OBJPRM";
            public const string CAPTURE_OBJECTS = "Capture_Objects";
            public const string C_OBJECT = "C_Object";
           
          

            /// <summary>
            /// Protocol display names include spaces and punctuation, so they must match exactly;
            /// GetProtocolType resolves other spellings through ProtocolList.
            /// </summary>
            public const string SAP_List = "SAP_List";
            public const string SAP_NODE = "SAP_";
            public const string IEC_101_MASTER = "IEC 101 Master";
            public const string IEC_103_MASTER = "IEC 103 Master";
            public const string IEC_104_MASTER = "IEC 104 Master";
            public const string DNP_SERIAL_MASTER = "DNP3.0 Serial Master";
            public const string DNP_TCP_MASTER = "DNP TCP Master";
            public const string MODBUS_RTU_MASTER = "Modbus RTU Master";
            public const string MODBUS_TCP_MASTER = "Modbus TCP Master";
            public const string SPA_MASTER = "SPA Master";
            public const string HSB_MASTER = "HSB Master";
            public const string SEL_MASTER = "SEL Master";
            public const string COURIER_MASTER = "Courier Master";
            public const string IOBOARD_MASTER = "IOBoard Master";
            public const string SEPAM_MODBUS_MASTER = "SEPAM Modbus Master";
            public const string SELBEVIO_MODBUS_MASTER = "SELBEVIO Modbus Master";
            public const string FileTransfer_Master = "File Transfer Master";
            public const string DLMS_Master = "DLMS Master";
            public const string LOGICINTERFACE_MASTER = "Logic Interface Master";
            public const string RP570_Master = "RP570 Master";
            public const string RTK_Master = "RTK Master";
            public const string SPORT_Master = "SPORT Master";
            public const string DLMS_Slave = "DLMS Slave";
            public const string EXCOM_MASTER = "EXCOM Master";
            public const string IEC_1107_MASTER = "IEC 1107 Master";
            public const string ZIGBEE_SEP_MASTER = "Zigbee SEP Master";
            public const string FRTU_MASTER = "FRTU Master";
            public const string MRTU_MASTER = "MRTU Master";
            public const string EVENT_LOGGER_MASTER = "Event Logger Master";
            public const string LOGICENGINEMASTER = "Logic Engine Master";
            public const string LOGICENGINEGLOBALS = "LogicEngineGlobals";
            public const string GLOBALMASTER = "Globals Master";
            
            public const string SATEC_MODBUS_MASTER = "Satec Modbus Master";
            public const string PROCOME_MASTER = "PROCOME Master";
            public const string DLMS_API = "DLMS API";
            public const string DLMS_TUNNEL = "DLMS TUNNEL";

            /// <summary>
            /// Slave and peer display names; C37118_SLAVE is "C37118Stream", not "C37118 Slave".
            /// </summary>
            public const string DNP_SERIAL_SLAVE = "DNP3.0 Serial Slave";
            public const string DNP_TCP_SLAVE = "DNP TCP Slave";
            public const string IEC_103_SLAVE = "IEC 103 Slave";
            public const string IEC_101_SLAVE = "IEC 101 Slave";
            public const string IEC_104_SLAVE = "IEC 104 Slave";
            public const string MODBUS_RTU_SLAVE = "Modbus RTU Slave";
            public const string MODBUS_TCP_SLAVE = "Modbus TCP Slave";
            public const string NMEA0183_SLAVE = "NMEA0183 Slave";
            public const string RALBETO_SLAVE = "RALBETO Interface Slave";
            public const string FileTransfer_Slave = "File Transfer Slave";
            public const string RP570_Slave = "RP570 Slave";
            public const string SNMP_Slave = "SNMP Slave";
            public const string TRANSPARENT_PEER = "Transparent Peer";
            public const string IEC61850_SERVER = "IEC61850 Peer Server";
            public const string IEC61850_CLIENT = "IEC61850 Peer Client";
            public const string SNTP_PEER = "SNTP/NTP Peer";
            public const string ICCP_PEER = "ICCP Peer";
            public const string C37118_MASTER = "C37118 Master";
            public const string C37118_SLAVE = "C37118Stream";
            public const string ADVANCED_CONFIGURATION = "Advanced_Configuration";
            public const string SECURE_AUTHENTICATION = "Secure_Authentication";
            public const string SECURE_USER = "Secure_User";
            public const string SA = "SA";
            public const string SA_PARAM_NODE = "SAPRM";

            /// <summary>
            /// Names used in PMU, phasor and event configuration. Station_Attr and PMUStn_Tag share
            /// the value "STN".
            /// </summary>
            public const string Dataset_Tag = "Dataset";
            public const string DatasetSuper_Tag = "DatasetSuper";
            public const string PMU_Tag = "PMU";
            public const string Station_Attr = "STN";
            public const string PDC_General_Tag = "PDCGENERAL";
            public const string ID_Code_Tag = "IDCODE";
            public const string DataFormat_Tag = "DF";
            public const string Phasor_Element = "PHCHANNELS";
            public const string Phasor_Tag = "PCH";
            public const string Analog_Element = "ANLGCHANNELS";
            public const string Analog_Tag = "ACH";
            public const string Digital_Element = "DIGCHANNELS";
            public const string Digital_Tag = "DCH";
            public const string Mask_Attr = "MASK";
            public const string Scale_Tag = "SCALE";
            public const string PHunit_Tag = "PHUNIT";
            public const string ANunit_Tag = "ANUNIT";
            public const string GlobalPMUID_Tag = "GPMUID";
            public const string Latitude_Tag = "PMULAT";
            public const string Longitude_Tag = "PMULON";
            public const string Elevation_Tag = "PMUELEV";
            public const string SerClass_Tag = "SVCCLS";
            public const string WinLength_Tag = "WINLEN";
            public const string GrpDelay_Tag = "GRPDLY";
            public const string PhasorSeq_Tag = "PSEQ";
            public const string AngleAdjust_Tag = "ANGADJ";
            public const string Events_Tag = "Events";
            public const string Event_Tag = "Event";

            /// <summary>
            /// Event rule fields: tag, type, condition, threshold, delay, description, the measured
            /// and reference stations and channels, severity and flags.
            /// </summary>
            public const string TagName_Tag = "TAG";
            public const string Type_Tag = "TYPE";
            public const string Operation_Tag = "COND";
            public const string Threshold_Tag = "THRSHLD";
            public const string Delay_Tag = "DELAY";
            public const string Desc_Tag = "DESC";
            public const string PMUStn_Tag = "STN";
            public const string PMUMesure_Tag = "CHNM";
            public const string RefPMUStn_Tag = "REFSTN";
            public const string RefPMUMeasure_Tag = "REFCHNM";
            public const string PMUNodeID_Tag = "NODEID";
            public const string RefPMUNodeID_Tag = "REFNODEID";
            public const string Severity_Tag = "SVRTY";
            public const string Enable_Tag = "ENABLED";
            public const string Selected_Tag = "SELECTED";

            /// <summary>
            /// EventTemplate is upper case, while Template_Tag is mixed case.
            /// </summary>
            public const string EventTemplate = "EVENT_TEMPLATE";
            public const string Template_Tag = "Template";

            /// <summary>
            /// Maps a model identifier to a ConverterList value. It accepts a short model code, a
            /// numeric ID string, or a full product name, with the aliases accepted varying per
            /// model; for example "KSGL_M", "KSGLS4R1" and "5" all give ConverterList.KSGL_M.
            /// Matching is exact and case-sensitive, so "ksgl_m" gives ConverterList.NULL.
            /// </summary>
            public static ConverterList GetConverterType(string modelName)
            {
                // Start from NULL so an unknown name needs no extra handling; the default branch
                // sets the same value again.
                ConverterList type = ConverterList.NULL;
                // A switch on a null string matches no case label and goes to default, so null
                // gives ConverterList.NULL instead of throwing.
                switch (modelName)
                {
                    case "KSGL_S":
                    case "KSGLS2R1":
                    // Numeric IDs are compared as strings: "4" matches, but "04" or " 4" fall
                    // through to default.
                    case "4":
                    case "Veldario Substation Gateway Lite/S":
                        type = ConverterList.KSGL_S;
                        break;
                    case "KSGL_M":
                    case "KSGLS4R1":
                    case "5":
                    case "Veldario Substation Gateway Lite/M":
                        type = ConverterList.KSGL_M;
                        break;
                    // The SYNC2000 aliases here use a hyphen; the SYNC3000 names just below use a
                    // space, and both forms must match exactly.
                    case "SYNC2000-S4R2":
                    case "8":
                    case "Veldario Substation Gateway Lite/P2":
                        type = ConverterList.SYNC2000S4R2;
                        break;
                    case "SYNC2000-S6R1":
                    case "KSGL_S6R1":
                    case "10":
                        type = ConverterList.SYNC2000S6R1;
                        break;
                    case "SYNC3000 S8R2":
                    case "2":
                    case "Veldario Protocol Gateway Lite/8":
                        type = ConverterList.SYNC3000S8R2;
                        break;
                    case "SYNC3000 S16R2":
                    case "7":
                    case "Veldario Protocol Gateway Lite 16R2":
                        type = ConverterList.SYNC3000S16R2;
                        break;
                    case "SYNC3000 S16R4":
                    case "9":
                    case "Veldario Protocol Gateway Lite 16R4":
                        type = ConverterList.SYNC3000S16R4;
                        break;
                    case "KSGLS1R1OEM":
                    case "13":
                        type = ConverterList.KSGLS1R1OEM;
                        break;
                    case "KSGLS2R1OEM":
                    case "14":
                        type = ConverterList.KSGLS2R1OEM;
                        break;
                    case "SYNC241":
                    case "15":
                        type = ConverterList.SYNC241;
                        break;
                    case "KSGL_P":
                    case "Veldario Substation Gateway Lite/P":
                    case "3":
                        type = ConverterList.KSGL_P;
                        break;
                    case "KPG16":
                    case "6":
                        type = ConverterList.KPG16;
                        break;
                    case "SYNC3000 S16F2":
                    case "12":
                        type = ConverterList.SYNC3000S16F2;
                        break;
                    case "SYNC4000 KPDCx":
                    case "11":
                        type = ConverterList.SYNC4000KPDCX;
                        break;
                    // From here several models are known only by numeric ID. For example, "16"
                    // resolves to SYNC1000, but the text "SYNC1000" returns NULL.
                    case "16":
                        type = ConverterList.SYNC1000;
                        break;
                    case "17":
                        type = ConverterList.SYNC221;
                        break;
                    case "18":
                        type = ConverterList.SYNC3000S12R6X;
                        break;
                    case "19":
                        type = ConverterList.SYNC2100S6R1;
                        break;
                    case "20":
                        type = ConverterList.SYNC3000S8R3;
                        break;
                    case "22":
                        type = ConverterList.SYNC4000CCG;
                        break;
                    case "23":
                        type = ConverterList.SYNC211;
                        break;
                    case "30":
                        type = ConverterList.SYNC2111M2;
                        break;
                    case "31":
                        type = ConverterList.SYNC2111M3;
                        break;
                    case "33":
                        type = ConverterList.SYNC2101M2;
                        break;
                    case "SYNC1711-LT Metering Data Concentrator":
                    case "34":
                        type = ConverterList.SYNC1711;
                        break;
                    case "35":
                        type = ConverterList.SYNC3000S12R6;
                        break;
                    case "36":
                        type = ConverterList.SYNC3000S12R4F1;
                        break;
                    case "37":
                        type = ConverterList.SYNC3000S12R2F2;
                            break;
                    case "38":
                    case "SYNC2000-S2R1":
                        type = ConverterList.SYNC2000S2R1;
                        break;
                    case "39":
                    case "SYNC2000-S6F1":
                        type = ConverterList.SYNC2000S6F1;
                        break;
                    case "40":
                    case "SYNC3000-S12R4":
                        type = ConverterList.SYNC3000S12R4;
                        break;
                    case "41":
                    case "SYNC3000-S12R2":
                        type = ConverterList.SYNC3000S12R2;
                        break;
                    case "42":
                    case "SYNC3000-S12R6-PDC":
                        type = ConverterList.SYNC3000S12R6PDC;
                        break;
                    case "43":
                    case "SYNC3000-S12R6-M2MGateway":
                        type = ConverterList.SYNC3000S12R6M2MGateway;
                        break;
                    case "44":
                    case "SYNC4021-M2MGateway":
                        type = ConverterList.SYNC4021M2MGateway;
                        break;
                    case "45":
                    case "SYNC4000-PDC":
                        type = ConverterList.SYNC4000PDC;
                        break;
                    case "46":
                    case "SYNC1811-Cellular Modem":
                        type = ConverterList.SYNC1811;
                        break;
                    case "48":
                    case "SYNC261":
                        type = ConverterList.SYNC261;
                        break;
                    case "49":
                    case "SYNC4000-Cloud":
                        type = ConverterList.SYNC4000Cloud;
                        break;
                    case "50":
                    case "SYNC1911-Field Area Router":
                        type = ConverterList.SYNC1911;
                        break;
                    case "52":
                        type = ConverterList.SYNC2101M1;
                        break;
                    case "53":
                        type = ConverterList.SYNC2101M6;
                        break;
                    case "54":
                        type = ConverterList.SYNC2101M7;
                        break;
                    case "55":
                    case "SYNC941":
                        type = ConverterList.SYNC941;
                        break;
                    case "56":
                    case "SYNC943":
                        type = ConverterList.SYNC943;
                        break;
                    // Covers any identifier not listed, including gaps in the numeric sequence
                    // such as "1", "21", "47" or "51".
                    default:
                        type = ConverterList.NULL;
                        break;
                }
                return type;
            }

            /// <summary>
            /// Resolves a protocol name to the form ProtocolList.getProtocol returns. If the name
            /// is not a key, or its key resolves to the same value as "NULL", it falls back to
            /// ProtocolList.getDisplayNameFromXmlVal, so either a key or an XML value can be passed
            /// in.
            /// </summary>
            public static string GetProtocolType(string protocolName)
            {
                // Seeds the result with the NULL entry, which is also the marker for "not
                // resolved" in the check below.
                string protocol = ProtocolList.getProtocol("NULL");
                // The key check comes before getProtocol, so getProtocol is only called for keys
                // known to be present.
                if (ProtocolList.protocolList.ContainsKey(protocolName))
                    protocol = ProtocolList.getProtocol(protocolName);
                // This is true both for names that are not keys and for keys that map to the NULL
                // value, so both cases take the fallback.
                if (protocol == ProtocolList.getProtocol("NULL"))
                {
                    // Whatever getDisplayNameFromXmlVal returns is passed back unchanged, with no
                    // further check against the NULL value.
                    protocol = ProtocolList.getDisplayNameFromXmlVal(protocolName);
                }
                return protocol;
            }
            
        }

        /// <summary>
        /// Prepares XmlDocument instances so that XPath with namespace prefixes can select their
        /// elements.
        /// </summary>
        public class XMLHandler
        {
            /// <summary>
            /// Returns a namespace manager over xmlDoc's name table. A root xmlns declaration is
            /// exposed under the prefix "default", and every other prefixed root attribute, except
            /// the xsi ones, is exposed under its local name. If the root has no xmlns attribute,
            /// the document is changed: it gains one, is saved to a string, reloaded into the same
            /// instance and scanned again. Because of that, the caller's xmlDoc may differ after
            /// the call.
            /// </summary>
            public static XmlNamespaceManager GetNameSpaceMgr(ref XmlDocument xmlDoc)
            {
                // The manager must be built on the document's own NameTable so that XPath on this
                // document can use it.
                var mgr = new XmlNamespaceManager(xmlDoc.NameTable);
                XmlAttributeCollection xmlAttributeCollection = xmlDoc.DocumentElement.Attributes;

                // A root with no attributes gets "default" bound to its current namespace. Add
                // stays false in this case, so the rewrite below still runs and this manager is
                // replaced by the recursive result.
                if (!(xmlAttributeCollection.Count > 0))
                {
                    mgr.AddNamespace("default", xmlDoc.DocumentElement.NamespaceURI);
                }

                string attributeName;
                bool add = false;
                // Each root attribute is examined in turn; nested elements' declarations are not
                // read.
                for (int i = 0; i < xmlAttributeCollection.Count; i++)
                {
                    attributeName = xmlAttributeCollection[i].Name;
                    // xsi attributes, and the declaration of the xsi prefix itself, are never
                    // registered.
                    if (!attributeName.StartsWith("xsi:") && !attributeName.Equals("xmlns:xsi"))
                    {
                        // The prefix is bound to a fixed URI, not to the attribute's own value, so
                        // a root with a different default namespace would still be queried under
                        // that fixed URI.
                        if (attributeName.Equals("xmlns"))
                        {
                            // Setting add stops the rewrite-and-reload step below.
                            mgr.AddNamespace("default", "http://www.iec.ch/61850/2003/SCL");
                            add = true;
                        }
                        else if (attributeName.Contains(":"))
                        {
                            // Keeps the text after the first colon as the prefix. For example
                            // "xmlns:ext" with value V registers "ext" with V. A non-declaration
                            // attribute such as "a:b" is treated the same way and registers "b"
                            // with its attribute value.
                            attributeName = attributeName.Substring(attributeName.IndexOf(':') + 1);
                            mgr.AddNamespace(attributeName, xmlAttributeCollection[i].Value);
                        }
                    }
                }

                // Reached when no plain xmlns attribute was found, including the case of a root
                // with no attributes at all.
                if (!add)
                {
                    // Adding the attribute alone does not move existing elements into that
                    // namespace. The save-and-load round trip below re-parses the text so that the
                    // elements pick up the new default namespace.
                    xmlDoc.DocumentElement.SetAttribute("xmlns", "http://www.iec.ch/61850/2003/SCL");
                    // The document is serialized to memory only; nothing is written to disk.
                    System.IO.TextWriter tw = new System.IO.StringWriter();
                    xmlDoc.Save(tw);
                    System.IO.TextReader tr = new System.IO.StringReader(tw.ToString());
                    // Clearing XmlResolver stops the reload from resolving external resources such
                    // as a DTD.
                    xmlDoc.XmlResolver = null;
                    // Loading into the same instance replaces its contents, which is why xmlDoc is
                    // passed by ref and why earlier node references held by callers no longer
                    // belong to the document.
                    xmlDoc.Load(tr);

                    // On the reloaded document the root now carries an xmlns attribute, so this
                    // call sets add and returns without rewriting again; its manager replaces the
                    // one built so far.
                    mgr = GetNameSpaceMgr(ref xmlDoc);
                }

                // The returned manager holds only the prefixes found on the root element.
                return mgr;
            }
        }
}
