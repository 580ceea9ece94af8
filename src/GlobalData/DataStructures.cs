/*
 * Declares the shared vocabulary of the GlobalData namespace: enums naming communication and
 * function kinds, forms, device buttons, data and file types, protocols, COM ports, configuration
 * elements, channel kinds, converter models and grid cell editors, plus plain structs and static
 * classes of string constants. Nothing here has behaviour; the types only fix names, numeric
 * values and texts. Those values matter wherever an enum is cast to or from an integer, or a
 * constant is compared or stored. The paired Key and Val classes at the end give the same event
 * operations, types and severities once as numeric-string codes and once as display text.
 */
using EasyConnect.EasyConnectObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.GlobalData
{
    /// <summary>
    /// Enum for CommType
    /// </summary>
    public enum CommType
    {
        /// <summary>
        /// Implicit values run 0 to 3, so default(CommType) is DCCP, not NULL. NULL is an ordinary
        /// member with value 3 and is unrelated to a null reference.
        /// </summary>
        DCCP,
        COAP,
        REST,
        NULL
    }

    /// <summary>
    /// Enum for CoapFuncType
    /// </summary>
    public enum Coap_Func_Type
    {
        /// <summary>
        /// Numbering starts at 1, so an unassigned field of this type holds 0, which matches no
        /// member. It does not equal NONE (12).
        /// </summary>
        DISCOVER = 1,
        GET = 2,
        POST = 3,
        PUT = 4,
        OBSERVE = 5,
        PING = 6,
        UPDATE = 7,
        /// <summary>
        /// These numbers differ from Func_Type's for the same names: DOWNLOAD is 8 here but 5
        /// there, and OBSERVE is 5 here but 7 there. Casting one enum to the other by value
        /// therefore changes the meaning.
        /// </summary>
        DOWNLOAD = 8,
        UPLOAD = 9,
        GETPARAM = 10,
        SETPARAM = 11,
        NONE = 12
    }

    /// <summary>
    /// Enum for CloudFuncType
    /// </summary>
    public enum CloudFuncType
    {
        /// <summary>
        /// Implicit values 0 to 2, so an unassigned value reads as DOWNLOAD rather than NONE.
        /// </summary>
        DOWNLOAD,
        UPLOAD,
        NONE
    }

    /// <summary>
    /// Separate from FormType further down despite the similar name. The two share no member names,
    /// and their implicit values (both starting at 0) do not correspond.
    /// </summary>
    public enum FormTypes
    {
        updateConfigurator,
        downloadConf,
        uploadConf,
        rfInterfaceForm,
        restartDev
    }

    /// <summary>
    /// Values run on implicitly from the last explicit one. The first six members are 0 to 5, then
    /// 8 and 9, then 11 to 13. From 15 the run continues to 43 (VELDARIO_ROUTING_SET_CONFIG), and 44
    /// is skipped. Inserting a member inside a run renumbers every later implicit member.
    /// </summary>
    public enum ButtonID
    {
        /// <summary>
        /// VELDARIO_CONNECT is 0, so default(ButtonID) and any unassigned ButtonID field read as
        /// this member.
        /// </summary>
        VELDARIO_CONNECT,
        VELDARIO_UPLOAD,
        VELDARIO_DOWNLOAD,
        VELDARIO_UPDATE,
        VELDARIO_IPCONFIG,
        VELDARIO_DEVICESTATISTICS,
        /// <summary>
        /// Explicit 8 leaves 6 and 7 unused. VELDARIO_RESTART becomes 9.
        /// </summary>
        PACKET_DIAGNOSTICS = 8,
        VELDARIO_RESTART,
        /// <summary>
        /// Unused values such as 10 or 14 still cast to ButtonID without error but equal no member.
        /// Enum.IsDefined is the way to reject them.
        /// </summary>
        VELDARIO_VERSIONINFO = 11,
        VELDARIO_STARTFIRMWARE,
        VELDARIO_STOPFIRMWARE,
        VELDARIO_TIMEZONE_GET = 15,
        VELDARIO_TIMEZONE_SET,
        VELDARIO_UPDATE_LICENSE,
        VELDARIO_GET_CIPLOG,
        VELDARIO_DEVICE_DATA,
        VELDARIO_START_GEN_LOG,
        VELDARIO_GET_GEN_LOG,
        VELDARIO_AUTHENTICATION,
        VELDARIO_USER_MANAGEMENT,
        VELDARIO_DATE_TIME_GET,
        VELDARIO_DATE_TIME_SET,
        VELDARIO_GET_CUSTOMIZATION,
        VELDARIO_CHECK_GUID,
        VELDARIO_GET_LAN_SETTINGS,
        VELDARIO_CLEAR_FOLDERS,
        VELDARIO_APPLY_CONFIG,
        VELDARIO_DEVICE_APPLICATION_INFO,
        VELDARIO_RTU_VERSION,
        VELDARIO_UPDATE_ADVANCED_FILE_INFO,
        VELDARIO_DEVICE_INFORMATION,
        VELDARIO_DB_DELETE,
        VELDARIO_GET_TEAMING,
        VELDARIO_SET_TEAMING,
        VELDARIO_DB_DELETE_CHECK,
        VELDARIO_CLEAR_HMI_FILES,
        VELDARIO_GET_INTERNALLOG_PATH,
        VELDARIO_RTUCARD_VERSIONINFO,
        VELDARIO_ROUTING_GET_CONFIG,
        VELDARIO_ROUTING_SET_CONFIG,
        /// <summary>
        /// Pinned at 45, so the members after it count on from here: VELDARIO_GET_PUBLICKEY_REQST is
        /// 46 and VELDARIO_ROUTING_CONFIG ends the list at 62.
        /// </summary>
        VELDARIO_GET_DEVSERIALNO = 45,
        VELDARIO_GET_PUBLICKEY_REQST,
        VELDARIO_INSTALL_DEVLICENSE,
        VELDARIO_INSTALL_DEVCLOUDLIC,
        VELDARIO_ETH_PACKET_CAPTURE,
        VELDARIO_RESET_SETTINGS,
        VELDARIO_LOG_DELETE,
        VELDARIO_UPDATE_PPP_FILES,
        VELDARIO_DIAGNOSTICS,
        /// <summary>
        /// Traced from the pin at 45, VELDARIO_SCAN is 54 and VELDARIO_DOWNLOADALL is 56. Inserting
        /// a member anywhere after VELDARIO_GET_DEVSERIALNO moves these.
        /// </summary>
        VELDARIO_SCAN,
        VELDARIO_SYNCDB_MONITOR,
        VELDARIO_DOWNLOADALL,
        VELDARIO_FRTU_UPDATE,
        VELDARIO_MRTU_UPDATE,
        VELDARIO_GATEWAY_LOG,
        VELDARIO_PDC_DIAGNOSTICS,
        VELDARIO_DNS_CONFIG,
        VELDARIO_ROUTING_CONFIG
    }

    /// <summary>
    /// INTEGER and STRING take 0 and 1 implicitly, and the two TYPE_ members are pinned at 5 and 6.
    /// Values 2 to 4 belong to no member.
    /// </summary>
    public enum DataType
    {
        INTEGER,
        STRING,
        // Value codes of the device's settings file (see TYPE).
        TYPE_STRING_ENUM = 5,
        TYPE_IPADDRESS = 6
    }

    /// <summary>
    /// Implicit values from ICDFile at 0 to IIDFile at 6. Reordering members changes every stored
    /// or cast value.
    /// </summary>
    public enum FileType
    {
        ICDFile,
        ICCPConfigFile,
        OSIConfigFile,
        SELFile,
        SCDFile,
        CIDFile,
        IIDFile
    }

    /// <summary>
    /// Structure to hold Cloud Data
    /// </summary>
    public struct ECCloudDataStruct
    {
        public string version;
        public string cloudIdentity;
        public int cloudIdentyID;
        public string userName;
        public int userID;
        public bool isDefault;
        public byte[] licensebytes;
        public string cloudUrl;
        public System.Security.Cryptography.X509Certificates.X509Certificate2 cert;
    }

    /// <summary>
    /// Every member has an explicit value, so members can be reordered or added without renumbering
    /// the rest. IEC101 (0) is the default.
    /// </summary>
    public enum GPCProtocolsEnum
    {
        IEC101 = 0,
        IEC103 = 1,
        IEC104 = 2,
        SPA = 3,
        MODBUS = 4,
        DNP3 = 5,
        COURIER = 6,
        RP570 = 7,
        IEC61850 = 8,
        RTK = 9,
        NMEA = 10,
        SPORT = 11,
        TRIGUARD = 12,
        ICCP = 13,
        ALTUS = 14,
        PPP = 15,
        CMC = 16,
        SNTP = 17,
        EXCOM = 18,
        BACNET = 19,
        CANOPEN = 20,
        TRANSP = 21,
        HNZ = 22,
        GASANALYSER = 23,
        HSBMODULE = 24,
        OPC = 25,
        ODBC = 26,
        PAYBUS = 27,
        C37118 = 28,
        ESN = 29,
        SEL = 30,
        OPCS = 31,
        IOBMODULE = 32,
        SEPAMMODBUS = 33,
        MAUELLMODBUS = 34,
        SMSINTERFACE = 35,
        FILETRANSFER = 36,
        DLMS = 37,
        LOGICINTERFACE = 38,
        SNMPMODULE = 39,
        MLGMASTER = 40,
        M1107 = 41,
        /// <summary>
        /// Values skip 42, 44 and 46. Casting one of those numbers yields a GPCProtocolsEnum that
        /// matches no member.
        /// </summary>
        MRTU = 43,
        FRTUIO = 45,
        EVENTLOGGER = 47,
        GENINTERFACE = 48,
        GLOBALS = 49,
        WEBHMI = 50,
        PROCOME = 51
    }

    /// <summary>
    /// Enum for FUNCType
    /// </summary>
    public enum FUNCType
    {
        Download,
        Upload,
        InstallLicnse,
        NULL
    }

    /// <summary>
    /// Enum for DOWNType
    /// </summary>
    public enum DOWN_Type
    {
        WAN = 1,
        SERIAL = 2,
        RALBETO = 3
    }

    /// <summary>
    /// Runs 1 to 14 with NONE last. The date, time and log members sit between PING and NONE, so
    /// adding a member before NONE shifts NONE only if it is inserted implicitly.
    /// </summary>
    public enum Func_Type
    {
        DISCOVER = 1,
        GET = 2,
        POST = 3,
        PUT = 4,
        DOWNLOAD = 5,
        UPLOAD = 6,
        OBSERVE = 7,
        PING = 8,
        UPDATE_CRC = 9,
        LOG_STATUS_GET = 10,
        LOG_STATUS_SET = 11,
        DATE_TIME_SET = 12,
        DATE_TIME_GET = 13,
        NONE = 14
    }

    /// <summary>
    /// Enum for Form Types
    /// </summary>
    public enum FormType
    {
        Authenticate,
        UpgradeDCCP,
        UpdateDCCP,
        HSBDownloadStatus,
        HSBAuthenticate,
        UpdateIEDName
    }

    /// <summary>
    /// file is a byte array reference, so copies of this struct share the same firmware bytes.
    /// </summary>
    public struct FirmwareDetails
    {
        public string version;
        public string devName;
        public byte[] file;
        public string fileName;
    }

    /// <summary>
    /// In a default instance both lists are null and type is ChannelType 0, which is Master (and
    /// equally GlobalData). Copies of the struct share the same List objects, so adding to
    /// ObjDetails or firmDetails through one copy shows in every copy.
    /// </summary>
    public struct CustomProcotocolDetails
    {
        public string protocolName;
        public int protocolID;
        public int gpcID;
        public ChannelType type;
        public string GUID;
        public List<ObjectDetails> ObjDetails;
        public List<FirmwareDetails> firmDetails;
    }

    #region Comm Structures

    /// <summary>
    /// Structure for COMM
    /// </summary>
    public struct CommParams
    {
        public FUNCType funcType;
        public object[] paramlist;
    }
    #endregion Comm Structures

    /// <summary>
    /// Enum for FileLogData
    /// </summary>
    public enum FileLogData
    {
        /// <summary>
        /// EVENT through FILE_EVENT follow USR_MGMT as 2 to 5. A FileLogStruct left unassigned has
        /// type 0, which is none of these.
        /// </summary>
        USR_MGMT = 1,
        EVENT,
        FIRMWARE_EVENT,
        DATA_MODIFIED,
        FILE_EVENT
    }

    /// <summary>
    /// Structure for FileLog
    /// </summary>
    public struct FileLogStruct
    {
        public string path;
        public FileLogData type;
        public Parameter param;
        public string description;
        public string ip;
        public string filename;
        public string newXmlVal;
        public string oldXmlVal;
    }

    /// <summary>
    /// Enum for ComPorts
    /// </summary>
    public enum ComPorts
    {
        Com1,
        Com2,
        Com3,
        Com4,
        Com5,
        Com6,
        Com7,
        Com8,
        Com9,
        Com10,
        Com11,
        Com12,
        Com13,
        Com14,
        Com15,
        Com16,
        Com17,
        Com18,
        Com19,
        Com20,
        Com21,
        Com22,
        Com23,
        Com24,
        Com25,
        Com26,
        Com27,
        Com28,
        Com29,
        Com30,
        Com31,
        Com32,
        Com33,
        Com34,
        Com35,
        Com36,
        Com37,
        Com38,
        Com39,
        Com40,
        Com41,
        Com42,
        Com43,
        Com44,
        Com45,
        Com46,
        Com47,
        Com48,
        Com49,
        Com50,
        Com51,
        Com52,
        Com53,
        Com54,
        Com55,
        Com56,
        Com57,
        Com58,
        Com59,
        Com60,
        Com61,
        Com62,
        Com63,
        Com64,
        Com65,
        Com66,
        Com67,
        Com68,
        Com69,
        Com70,
        Com71,
        Com72,
        Com73,
        Com74,
        Com75,
        Com76,
        Com77,
        Com78,
        Com79,
        Com80,
        Com81,
        Com82,
        Com83,
        Com84,
        Com85,
        Com86,
        Com87,
        Com88,
        Com89,
        Com90,
        Com91,
        Com92,
        Com93,
        Com94,
        Com95,
        Com96,
        Com97,
        Com98,
        Com99,
        Com100,
        Com101,
        Com102,
        Com103,
        Com104,
        Com105,
        Com106,
        Com107,
        Com108,
        Com109,
        Com110,
        Com111,
        Com112,
        Com113,
        Com114,
        Com115,
        Com116,
        Com117,
        Com118,
        Com119,
        Com120,
        Com121,
        Com122,
        Com123,
        Com124,
        Com125,
        Com126,
        Com127,
        Com128,
        Com129,
        Com130,
        Com131,
        Com132,
        Com133,
        Com134,
        Com135,
        Com136,
        Com137,
        Com138,
        Com139,
        Com140,
        Com141,
        Com142,
        Com143,
        Com144,
        Com145,
        Com146,
        Com147,
        Com148,
        Com149,
        Com150,
        Com151,
        Com152,
        Com153,
        Com154,
        Com155,
        Com156,
        Com157,
        Com158,
        Com159,
        Com160,
        Com161,
        Com162,
        Com163,
        Com164,
        Com165,
        Com166,
        Com167,
        Com168,
        Com169,
        Com170,
        Com171,
        Com172,
        Com173,
        Com174,
        Com175,
        Com176,
        Com177,
        Com178,
        Com179,
        Com180,
        Com181,
        Com182,
        Com183,
        Com184,
        Com185,
        Com186,
        Com187,
        Com188,
        Com189,
        Com190,
        Com191,
        Com192,
        Com193,
        Com194,
        Com195,
        Com196,
        Com197,
        Com198,
        Com199,
        Com200,
        Com201,
        Com202,
        Com203,
        Com204,
        Com205,
        Com206,
        Com207,
        Com208,
        Com209,
        Com210,
        Com211,
        Com212,
        Com213,
        Com214,
        Com215,
        Com216,
        Com217,
        Com218,
        Com219,
        Com220,
        Com221,
        Com222,
        Com223,
        Com224,
        Com225,
        Com226,
        Com227,
        Com228,
        Com229,
        Com230,
        Com231,
        Com232,
        Com233,
        Com234,
        Com235,
        Com236,
        Com237,
        Com238,
        Com239,
        Com240,
        Com241,
        Com242,
        Com243,
        Com244,
        Com245,
        Com246,
        Com247,
        Com248,
        Com249,
        Com250,
        Com251,
        Com252,
        Com253,
        Com254,
        Com255,
        Com256,
        Com257,
        Com258,
        Com259,
        Com260,
        Com261,
        Com262,
        Com263,
        Com264,
        Com265,
        Com266,
        Com267,
        Com268,
        Com269,
        Com270,
        Com271,
        Com272,
        Com273,
        Com274,
        Com275,
        Com276,
        Com277,
        Com278,
        Com279,
        Com280,
        Com281,
        Com282,
        Com283,
        Com284,
        Com285,
        Com286,
        Com287,
        Com288,
        Com289,
        Com290,
        Com291,
        Com292,
        Com293,
        Com294,
        Com295,
        Com296,
        Com297,
        Com298,
        Com299,
        Com300,
        Com301,
        Com302,
        Com303,
        Com304,
        Com305,
        Com306,
        Com307,
        Com308,
        Com309,
        Com310,
        Com311,
        Com312,
        Com313,
        Com314,
        Com315,
        Com316,
        Com317,
        Com318,
        Com319,
        Com320,
        Com321,
        Com322,
        Com323,
        Com324,
        Com325,
        Com326,
        Com327,
        Com328,
        Com329,
        Com330,
        Com331,
        Com332,
        Com333,
        Com334,
        Com335,
        Com336,
        Com337,
        Com338,
        Com339,
        Com340,
        Com341,
        Com342,
        Com343,
        Com344,
        Com345,
        Com346,
        Com347,
        Com348,
        Com349,
        Com350,
        Com351,
        Com352,
        Com353,
        Com354,
        Com355,
        Com356,
        Com357,
        Com358,
        Com359,
        Com360,
        Com361,
        Com362,
        Com363,
        Com364,
        Com365,
        Com366,
        Com367,
        Com368,
        Com369,
        Com370,
        Com371,
        Com372,
        Com373,
        Com374,
        Com375,
        Com376,
        Com377,
        Com378,
        Com379,
        Com380,
        Com381,
        Com382,
        Com383,
        Com384,
        Com385,
        Com386,
        Com387,
        Com388,
        Com389,
        Com390,
        Com391,
        Com392,
        Com393,
        Com394,
        Com395,
        Com396,
        Com397,
        Com398,
        Com399,
        Com400,
        Com401,
        Com402,
        Com403,
        Com404,
        Com405,
        Com406,
        Com407,
        Com408,
        Com409,
        Com410,
        Com411,
        Com412,
        Com413,
        Com414,
        Com415,
        Com416,
        Com417,
        Com418,
        Com419,
        Com420,
        Com421,
        Com422,
        Com423,
        Com424,
        Com425,
        Com426,
        Com427,
        Com428,
        Com429,
        Com430,
        Com431,
        Com432,
        Com433,
        Com434,
        Com435,
        Com436,
        Com437,
        Com438,
        Com439,
        Com440,
        Com441,
        Com442,
        Com443,
        Com444,
        Com445,
        Com446,
        Com447,
        Com448,
        Com449,
        Com450,
        Com451,
        Com452,
        Com453,
        Com454,
        Com455,
        Com456,
        Com457,
        Com458,
        Com459,
        Com460,
        Com461,
        Com462,
        Com463,
        Com464,
        Com465,
        Com466,
        Com467,
        Com468,
        Com469,
        Com470,
        Com471,
        Com472,
        Com473,
        Com474,
        Com475,
        Com476,
        Com477,
        Com478,
        Com479,
        Com480,
        Com481,
        Com482,
        Com483,
        Com484,
        Com485,
        Com486,
        Com487,
        Com488,
        Com489,
        Com490,
        Com491,
        Com492,
        Com493,
        Com494,
        Com495,
        Com496,
        Com497,
        Com498,
        Com499,
        Com500,
        Com501,
        Com502,
        Com503,
        Com504,
        Com505,
        Com506,
        Com507,
        Com508,
        Com509,
        Com510,
        Com511,
        /// <summary>
        /// Last member, value 511, so the enum covers 512 names in all.
        /// </summary>
        Com512
    }

    /// <summary>
    /// Enum for Element Type
    /// </summary>
    public enum ElementType
    {
        Configuration,
        Devices,
        NetworkDesign,
        VPNDesign,
        HMIDesign,
        TestServer,
        Converter,
        ProtocolConfiguration,
        Settings,
        LanSettings,
        LanIterface,
        SerialPortSettings,
        Dialup,
        VPNServer,
        VPNClient,
        SNMP,
        SNMPUser,
        RALBETOSettings,
        FireWall,
        NATTable,
        NAT,
        PORTFORWARDTABLE,
        PORTFORWARD,
        Diagnostics,
        DialinOption,
        HMI,
        HMIPage,
        Channel,
        MasterStation,
        SlaveStation,
        Profile,
        Mapping,
        ProfileRow,
        MappedRow,
        Trigger,
        TriggerAction,
        RCB,
        GCB,
        PublisherGCB,
        RChannel,
        TChannel,
        Input,
        Output,
        Address,
        NodeData,
        Server,
        Client,
        Recipient,
        FHTAG,
        Schedule,
        Transfer,
        UserList,
        Folder,
        Association,
        Object,
        CaptureObject,
        Sap,
        Certificate,
        HSBInterface,
        FRTUConfiguration,
        MRTUConfiguration,
        DEVSettings,
        APPSettings,
        Card,
        FRTUDIModuleParameters,
        FRTUDOModuleParameters,
        FRTUAIModuleParameters,
        FRTUDIPointParameters,
        FRTUDOPointParameters,
        FRTUAIPointParameters,
        FRTUGeneralParameters,
        FRTUCounterSettings,
        MasterDataSet,
        Dataset,
        PMU,
        Analog,
        Phasor,
        Digital,
        EventCollection,
        Event,
        PDCEvent,
        EventsAndAlarms,
        EventsAndAlarmSettings,
        EventsAndAlarmDB,
        EventsAndAlarmsRow,
        MRTUDICARD,
        MRTUDOCARD,
        MRTUAICARD,
        MRTUGeneralParameter,
        MRTUCounterSettings,
        Network,
        Teaming,
        EVENTCONFIGRTN,
        SecureAuthentication,
        SecureAuthenticationUser,
        DIGITALPOINT,
        ANALOGPOINT,
        UserManagement,
        RoleManagement,
        UserNode,
        RoleNode,
        Globals,
        LogicVariableList,
        SpecialFunction,
        SFunctions,
        HSRInterface,
        PRPInterface,
        DeviceAdvancedParams,
        DeviceTimeSyncParams,
        ZLOOP,
        RFInterface,
        RFSettings,
        Tunnel,
        Registration,
        SerialPortS1,
        SerialPort,
        CellularDialUp,
        AT,
        ConnectionManagement,
        MeterObj,
        MeterAPI,
        MC_Association,
        DataProfile,
        RoutingObject,
        Logging,
        TimeSync,
        DeviceLicense,
        /// <summary>
        /// NULL is 127 and None is 128; they are two distinct ordinary members. Adding any member
        /// above them moves both values.
        /// </summary>
        NULL,
        None
    }

    /// <summary>
    /// Enum for ChannelType
    /// </summary>
    public enum ChannelType
    {
        /// <summary>
        /// Master is 0, Slave 1, Peer 2, Application 3 and NULL 4. Because GlobalData below also
        /// takes 0, a switch cannot list case labels for both Master and GlobalData. ToString on 0
        /// is not guaranteed to return a particular one of the two names.
        /// </summary>
        Master,
        Slave,
        Peer,
        Application,
        NULL,
        /// <summary>
        /// The master channels whose rows carry the logic-engine columns (Row.addLogicParameters);
        /// the protocol list files them under Master.
        /// </summary>
        GlobalData = Master
    }

    /// <summary>
    /// Implicit values from SYNC2100S6R1 at 0, so TestServer is 50 and NULL is 51. A model inserted
    /// before them shifts both.
    /// </summary>
    public enum ConverterList
    {
        SYNC2100S6R1,
        SYNC3000S8R2,
        SYNC3000S16R2,
        SYNC3000S16F2,
        SYNC3000S12R6X,
        KSGL_M,
        KSGL_P,
        KSGL_S,
        KSGLS1R1OEM,
        KSGLS2R1OEM,
        KPG16,
        SYNC211,
        SYNC221,
        SYNC241,
        SYNC261,
        SYNC1000,
        SYNC1711,
        SYNC1811,
        SYNC1911,
        SYNC2000S2R1,
        SYNC2000S4R2,
        SYNC2000S6F1,
        SYNC2000S6R1,
        SYNC2101,
        SYNC2111,
        SYNC2121,
        SYNC2101M1,
        SYNC2101M2,
        SYNC2101M6,
        SYNC2101M7,
        SYNC2111M2,
        SYNC2111M3,
        SYNC3000S8R3,
        SYNC3000S12R2,
        SYNC3000S12R4,
        SYNC3000S12R6,
        SYNC3000S12R6PDC,
        SYNC3000S12R6M2MGateway,
        SYNC3000S16R4,
        SYNC3000S12R4F1,
        SYNC3000S12R2F2,
        SYNC4000CCG,
        SYNC4000KPDCX,
        SYNC4021M2MGateway,
        SYNC4000PDC,
        SYNC4000Cloud,
        SYNC941,
        SYNC943,
        SYNC2260,
        LITE_G,
        TestServer,
        NULL
    }

    /// <summary>
    /// Enum for Grid View Control Type
    /// </summary>
    public enum GridViewControlType
    {
        TEXTBOX,
        COMBOBOX,
        FILEOPEN,
        CHECKEDCOMBOBOX,
        BINARYCHKDCMB,
        IPADDRESS,
        PASSWORD,
        FLOATTEXTBOX,
        PHONENUMBER,
        DATETIMEPICKER,
        IPADDRESSV6,
        MACADDRESS,
        MACADDR,
        BUTTON,
        LOGICNAME,
        DATALIST,
        LINKLABEL,
        IMAGE,
        TIME_HH_MM,
        NONE,
        INTTEXTBOX
    }

    /// <summary>
    /// Static class for Ethernet LAN interface names
    /// </summary>
    internal static class EthernetLAN
    {
        internal const string Eth0 = "eth0";
        internal const string Eth1 = "eth1";
        internal const string Eth2 = "eth2";
        internal const string Eth3 = "eth3";
        internal const string Eth4 = "eth4";
        internal const string Eth5 = "eth5";
        internal const string Ixp0 = "ixp0";
        internal const string Ixp1 = "ixp1";
        internal const string Hsr0 = "hsr0";
    }

    /// <summary>
    /// Static class for Gateway Status
    /// </summary>
    internal static class GateWayStatus
    {
        internal const string Hot = "Primary";
        internal const string Stand_By = "Secondary";
        internal const string None = "None";
    }

    /// <summary>
    /// Basic Structure for Holding Point details between Gateway and ECApp
    /// </summary>
    public struct DBPoint
    {
        public long gatewayPointID;
        public string tagName;
        public BasicTypes basicType;
        public string value;
        public string quality;
        public string timeStamp;
        public string nodeAliasName;
        public Hashtable Parameters;
    }

    /// <summary>
    /// Static class used for Delimiters
    /// </summary>
    internal static class Delimiters
    {
        internal const string DotLimiter = ".";
        internal const string DashLimiter = "-";
    }

    /// <summary>
    /// Structure to hold GOOSE Control Block details
    /// </summary>
    public struct GCBDetails
    {
        public string iedName;
        public string apName;
        public string lDevice;
        public string lNode;
        public string gcbName;
        public string gcbXmlName;
        public string appID;
        public string type;
        public string confRev;
        public string datSet;
        public string macAddress;
        public List<string> datasetTags;
    }

    /// <summary>
    /// Static class for Event Operation in Key Format
    /// </summary>
    internal static class EventOperation_Key
    {
        internal const string LESS_THAN = "0";
        internal const string GREATER_THAN = "1";
        internal const string ROC_LESS_THAN = "2";
        internal const string ROC_GREATER_THAN = "3";
        internal const string COMB_ROC_LESS_THAN = "4";
        internal const string COM_ROC_GREATER_THAN = "5";
    }

    /// <summary>
    /// Static class for Event Operation in String Format
    /// </summary>
    internal static class EventOperation_Val
    {
        internal const string LESS_THAN = "x <";
        internal const string GREATER_THAN = "x >";
        internal const string ROC_LESS_THAN = "dx/dt <";
        internal const string ROC_GREATER_THAN = "dx/dt >";
        internal const string COMB_ROC_LESS_THAN = "x +(delay * dx/dt) <";
        internal const string COM_ROC_GREATER_THAN = "x +(delay * dx/dt) >";
    }

    /// <summary>
    /// Static class for Event Type in String Format
    /// </summary>
    internal static class EventType_Val
    {
        internal const string VOLTAGE_MAGNITUDE = "Voltage Magnitude";
        internal const string VOLTAGE_ANGLE = "Voltage Angle";
        internal const string FREQUENCY = "Frequency";
    }

    /// <summary>
    /// Static class for Event Type in Key Format
    /// </summary>
    internal static class EventType_Key
    {
        internal const string VOLTAGE_MAGNITUDE = "0";
        internal const string VOLTAGE_ANGLE = "1";
        internal const string FREQUENCY = "2";
    }

    /// <summary>
    /// Static class for Event Severity in Key Format
    /// </summary>
    internal static class EventSeverity_Key
    {
        internal const string LOW = "0";
        internal const string MEDIUM = "1";
        internal const string HIGH = "2";
        internal const string CRITICAL = "3";
    }

    /// <summary>
    /// Static class for Event Severity in String Format
    /// </summary>
    internal static class EventSeverity_Val
    {
        internal const string LOW = "Low";
        internal const string MEDIUM = "Medium";
        internal const string HIGH = "High";
        internal const string CRITICAL = "Critical";
    }
}
