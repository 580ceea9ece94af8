/*
 * Declares the shared enums, structs and constants that the rest of the program uses for protocol
 * sections, operations, licensing, help topics, mapping logs and device data. It has no methods
 * and no mutable state. Many enums use implicit numbering, so their values depend on member order,
 * while HelpMapIds sets every value explicitly. The M14, M104 and TMW structs use unsafe pointers
 * and only unmanaged field types, so they can be reached and linked through raw pointers.
 * supportedProtocolsID packs protocol flags into two separate bit-mask groups.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using System.Windows.Forms;
using EasyConnect.SupportControls;
namespace EasyConnect.GlobalData
{
    /// <summary>
    /// Members are numbered implicitly from 0, so default(ProtocolSectionType) is Master, not NULL.
    /// NULL is the last member, with value 4.
    /// </summary>
    public enum ProtocolSectionType
    {
        Master,
        Slave,
        Peer,
        AddOn,
        NULL
    }
    /// <summary>
    /// Values follow declaration order, from IEC_104_Slave = 0 to NULL = 11. Inserting a member
    /// before the end shifts the numbers of all later members, which matters wherever these values
    /// are stored or compared as integers.
    /// </summary>
    public enum TCPList
    {
        IEC_104_Slave, IEC_104_Master, Modbus_TCP_Master, Modbus_TCP_Slave,
        IEC61850_Server, DNP_TCP_Master, DNP_TCP_Slave, IEC61850_Client, Altus_Modbus_TCP_Master, C_37118_Master, C_37118_Slave, NULL
    };
    /// <summary>
    /// DOWNLOAD is 0, so an unassigned Operation_Type field reads as DOWNLOAD rather than NONE.
    /// </summary>
    public enum Operation_Type { DOWNLOAD, UPLOAD, UPDATE_FIRMWARE, LOG_FILE_GET, LOG_STATUS_GET, LOG_STATUS_SET, DATE_TIME_SET, DATE_TIME_GET, RESTART, NONE }
    public enum ObjectType { Channel, MasterStation, SlaveStation, ProfileRow }
    public enum UpdateType { INSERT, REMOVE, LOAD, MODIFY }
    public enum LogTypes { NOT_DEFINED, DIALUP, VPN }
    /// <summary>
    /// Comparing against these constants with ordinary string equality is case-sensitive, so "yes"
    /// does not match Yes.
    /// </summary>
    internal static class YesNo
    {
        internal const string Yes = "Yes";
        internal const string No = "No";
    }
    /// <summary>
    /// NULL is 0 here, so a default Result_Type is NULL, not SUCCESS or FAILURE.
    /// </summary>
    public enum Result_Type { NULL, SUCCESS, FAILURE }
    /// <summary>
    /// NULL is the zero member, so a default value names no license kind.
    /// </summary>
    public enum InstallLicenseType { NULL, ProductLicense, UserLicense, ECCloudLicense, DeviceLicense, DCUCloudLicense }
    public enum PemStringType { Certificate, RsaPrivateKey, RsaPublicKey }
    public enum NotifyMsgType { Prgressbar, Status, MsgBox }
    /// <summary>
    /// Import = 0 and Install = 1, and DEVICE jumps to 4. Casting 2 or 3 to LicenseType still
    /// compiles and gives a value with no name. ManifestProperties.type holds this enum.
    /// </summary>
    public enum LicenseType { Import, Install, DEVICE = 4 }
    /// <summary>
    /// NULL is last, with value 6, while the default value 0 is Info.
    /// </summary>
    public enum MsgboxType { Info, Error, Warning_OK, Warning_YesNo, Question_YesNo, Question_YesNOCancel, NULL }
    /// <summary>
    /// NORMAL is 0, so a default RowType is NORMAL. The other members follow in order up to ZLOOPX
    /// = 12.
    /// </summary>
    public enum RowType { NORMAL, DIAGNOSTIC,FILEINDICATOR,DBFRPOINT,DRTRIGGER,DISTRBNCEPOINT, TRANSMITCOUNTER,FAILEDCOUNTER, SENDREQSTCNTR,FAILEDRESPONSECNTR,IOCOUNTER,ZLOOPR,ZLOOPX };
    /// <summary>
    /// Used by TMWDTIME.qualifier. A zeroed TMWDTIME therefore reports TMWDTIME_ABSOLUTE.
    /// </summary>
    public enum TMWDTIME_QUAL{TMWDTIME_ABSOLUTE,TMWDTIME_SYNC,TMWDTIME_UNSYNC}
    /// <summary>
    /// REFRESH is set to 0 and the others follow implicitly: STOP = 1, START = 2, READ_DB = 3.
    /// </summary>
    public enum SYNCDB_FUNCTION_CODES{ REFRESH = 0, STOP, START, READ_DB,}
    public enum MC_objectType
    {
        node,
        mObject,
        mProfile,
        mDependent
    }
    public enum MC_ElementType
    {
        MeterObj,
        Association
    }
    /// <summary>
    /// Numbering starts at 1, so PKG_SNMP = 1 through PKG_DIALUP = 9. The default value 0 matches
    /// no member.
    /// </summary>
    public enum resetSetType
    {
        PKG_SNMP=1,
        PKG_VPN,
        PKG_RALBETO,
        PKG_TLS,
        PKG_NAT,
        PKG_WEBHMI,
        PKG_DIALIN,
        PKG_PORTFORWARD,
        PKG_DIALUP,
    }
    /// <summary>
    /// Implicit values run from MSP = 0 to MMEND = 8. M104_PARAM.typeID stores this enum, so member
    /// order defines the stored codes.
    /// </summary>
    public enum M14_TYPEID
    {
        MSP,
        MDP,
        MST,
        MBO,
        MMENA,  /* IEC101/104 Measured value, normalized value      */
        MMENB,  /* IEC101/104 Measured value, scaled value           */
        MMENC,  /* IEC101/104 Measured value, short floating pt      */
        MIT,  /* IEC101/104 Integrated totals                      */
        MMEND,   /* IEC101/104 Measured value, normalized, no qual    */
    }
    /// <summary>
    /// SUCCESS is 0, so a zeroed status reads as success.
    /// </summary>
    public enum M14_STATUS
    {
        SUCCESS,
        COMMFAILURE,
        FAILURE,
        TIMEOUT
    }
    /// <summary>
    /// Every value is explicit, so moving members does not change any number. C# accepts duplicate
    /// enum values without complaint, so each new member needs a number not already in use. Unused
    /// numbers include 56, 78, 139, 149, 150, 154 and 201 to 206.
    /// </summary>
    public enum HelpMapIds{
    NULL=0,
    DNP3_Master_Channel=1,
    DNP3_Master_Node=2,
    DNP3_Master_Row=3,
    DNP3_Slave_Channel=4,
    DNP3_Slave_Node=5,
    DNP3_Slave_Row=6,

    Modbus_Serial_Master_Channel=7,
    Modbus_TCP_Master_Channel=8,
    Modbus_Master_Node=9,
    Modbus_Master_Row=10,
    Modbus_Serial_Slave_Channel=11,
    Modbus_TCP_Slave_Channel=12,
    Modbus_Slave_Node=13,
    Modbus_Slave_Row=14,

    IEC_101_Master_Channel=15,
    IEC_101_Master_Node=16,
    IEC_101_Master_Row=17,
    IEC_101_Slave_Channel=18,
    IEC_101_Slave_Node=19,
    IEC_101_Slave_Row=20,

    IEC_104_Master_Channel=21,
    IEC_104_Master_Node=22,
    IEC_104_Master_Row=23,
    IEC_104_Slave_Channel=24,
    IEC_104_Slave_Node=25,
    IEC_104_Slave_Row=26,

    IEC_103_Master_Channel=27,
    IEC_103_Master_Node=28,
    IEC_103_Master_Row=29,
    IEC_103_Slave_Channel=30,
    IEC_103_Slave_Node=31,
    IEC_103_Slave_Row=32,

    Selbevio_Modbus_Master_Channel=33,
    Selbevio_Modbus_Master_Node=34,
    Selbevio_Modbus_Master_Row=35,

    RALBETO_Inteface_Channel_Parameters=36,
    RALBETO_Inteface_Node_Parameters=37,
    RALBETO_Inteface_Recepients_Parameters=38,
    RALBETO_Inteface_Mapping_Parameters=39,

    FileTransfer_Client_Channel=40,
    FileTransfer_Client_Node=41,
    FileTransfer_Client_ScheduleAndTransfer=42,
    FileTransfer_Server_Channel=43,
    FileTransfer_Server_Node=44,
    FileTransfer_Server_SizeLimit=45,

    RP570Slave_Channel=46,
    RP570Slave_Node=47,
    RP570Slave_Mapping=48,

    LogicInterface_Master_Channel=49,
    LogicInterface_Master_Node=50,
    LogicInterface_Master_Row=51,
    LogicInterface_Master_Profile_Config=52,

    RTKMaster_Channel=53,
    RTKMaster_Node=54,
    RTKMaster_Profile=55,


    IEC61850Client_Channel=57,
    IEC61850Client_Node=58,
    IEC61850Client_Node_RCB=59,
    IEC61850Client_Node_GCB=60,
    IEC61850Client_Node_File_Transfer=61,
    IEC61850Client_Node_Profile=62,
    IEC61850Client_Publisher_GCB=63,
    IEC61850Client_Publisher_Mapping=64,

    IEC61850Server_Channel=65,
    IEC61850Server_Mapping=66,
    IEC61850Server_Subscriber_GCB=67,
    IEC61850Server_Subscriber_Profile=68,
    SNMPhelp=69,

    DLMSMaster_Channel=70,
    DLMSMaster_Node=71,
    DLMSMaster_Profile=72,

    DLMSSlave_Association=73,
    DLMSSlave_Channel=74,
    DLMSSlave_Mapping=75,
    DLMSSlave_Node=76,
    DLMSSlave_Object=77,

    SELMaster_Channel=79,
    SELMaster_Node=80,
    SELMaster_Profile=81,

    EXCOMMaster_Channel=82,
    EXCOMMaster_Node=83,
    EXCOMMaster_Profile=84,

    Device_Parameters=85,

    HSBMaster_Channel=86,
    HSBMaster_Node_General=87,
    HSBMaster_Node_IPSwitching=88,
    HSBMaster_Profile=89,

    IEC1107Master_Channel=90,
    IEC1107Master_Node=91,
    IEC1107Master_Profile=92,

    FRTU_DIModuleParameters=93,
    FRTUDI_PointParameters=94,
    FRTUDO_ModuleParameters=95,
    FRTUDO_PointParameters=96,
    FRTUAI_ModuleParameters=97,
    FRTUAI_PointParameters=98,
    /// <summary>
    /// Numeric order does not follow the grouping: FRTU_General_Parameters = 123 comes before
    /// FRTU_Counter_Settings = 121, and the MRTU group does the same with 124 and 122.
    /// </summary>
    FRTU_General_Parameters=123,
    FRTU_Counter_Settings=121,

    MRTU_DICard=99,
    MRTU_DOCard=100,
    MRTU_AICard=101,
    MRTU_General_Parameters=124,
    MRTU_Counter_Settings=122,

    ZigbeeSEPMaster_Channel=102,
    ZigbeeSEPMaster_Node=103,
    ZigbeeSEPMaster_Profile=104,

    EventLoggerMaster_Channel=105,
    EventLoggerMaster_Node=106,
    EventLoggerMaster_RChannel=107,

    CourierMaster_Channel=108,
    CourierMaster_Node=109,
    CourierMaster_RChannel=111,
    CourierMaster_Profile=110,

    SPAMaster_Channel=112,
    SPAMaster_Node=113,
    SPAMaster_RChannel=115,
    SPAMaster_Profile=114,
    
    /// <summary>
    /// Members here are deliberately out of numeric order: 118, 117, 120, 119, 116. Look up entries
    /// by value, not by their position in the list.
    /// </summary>
    DNP3_Slave_Advanced_Configuration = 118,
    SELMaster_RChannel=117,
    DNP3_Slave_Secure_Authentication=120,
    IEC_104_Slave_Advanced_Configuration=119,
    IEC_103_Master_RChannel = 116,

    /*Operation Reference Related Help Reference */
    IEC_101_Master_RChannel=144,
    ModbusMaster_RChannel=145,
    DNP3_Master_RChannel = 146,
    DEVICE_AdvancedParams = 148,
    DEVICE_TimeSyncParams = 147,
    Satec_Modbus_Master_Channel=125,
    Satec_Modbus_Master_Node=126,
    Satec_Modbus_Master_Profile=127,

    C37118Master_Channel=128,
    C37118Master_Node_DataSet=129,
    C37118Master_Node=130,
    C37118Master_Profile=131,

    C37118Stream_Channel=132,
    C37118Stream_Node=133,
    C37118Stream_Node_Address=134,

    Logic_Variable_Profile=135,
    System_Variable_Profile=136,
    Special_Functions=137,
    
     // SNTP help id
    SNTP_Channel=151,
    SNTP_Client=152,
    SNTP_Server=153,

    Event_and_Alarm_Configuration=138,

    ModbusMaster_TChannel = 140,
    IEC103Master_TChannel = 141,
    CourierMaster_TChannel = 142,
    SPA_Master_TChannel = 143,

    Transparent_peer_Channel=155,
    Transparent_peer_Input=156,
    Transparent_peer_Output=157,
    Configure_Cellullar_Modem=200,
    Configure_Logging = 207, Device_Logs = 208,
    }

    /// <summary>
    /// paramlist is a reference type, so copying this struct copies only the reference. Both copies
    /// then share and change the same list.
    /// </summary>
    public struct ObjectDetails
    {
        public ObjectType objType;
        public List<EasyConnect.EasyConnectObjects.Parameter> paramlist;
    }
    /// <summary>
    /// In a default UploadParams both dictionaries are null until they are assigned.
    /// </summary>
    public struct UploadParams
    {
        /// <summary>
        /// CheckedItems stores the check state of the master or slave or set
        /// </summary>
        public Dictionary<string, bool> CheckedItems;
        /// <summary>
        /// Master or Slave or set dictionary with <NodeName,parameter,OldValue,NewValue>
        /// </summary>
        public Dictionary<string, string> values;
    }
    /// <summary>
    /// Pairs a user name and ID with an identity name and ID.
    /// </summary>
    public struct UserLicenseStruct
    {
        public string userName;
        public int identityID;
        public string identityName;
        public int userID;

    }
    /// <summary>
    /// comboRange is an array and defaults to null, as do keyName, textRange when it is a class,
    /// and defaultValue. The numeric fields default to 0.
    /// </summary>
    public struct KeyDetails
    {
        public string keyName;
        public GridViewControlType controlType;
        public DataType dataType;
        public int RangeCount;
        public TextBoxRange textRange;
        public ComboBoxRange[] comboRange;
        public string defaultValue;
    }
    /// <summary>
    /// reason defaults to MappngLog.Success, so an entry that is never filled in reads as a
    /// successful copy.
    /// </summary>
    public struct MappingCopyPasteLog
    {
        public Row mapFromRow;
        public MappngLog reason;
        public GenericObject destnStnObj;
        public string srcStnObj;
    }
    public enum MappngLog
    {
        /// <summary>
        /// A zero-initialised log reads as Success; the failure reasons start at 1 and the
        /// following members continue implicitly as 3, 4 and 5.
        /// </summary>
        Success=0,
        SlavetoSlaveMapping=1,
        MapRowDoesnotExists=2,
        NodeDoenotExists,
        ChannelDoesnotExists,
        RowMismatchParam,
    }
    /// <summary>
    /// Holds only a raw pointer, so the memory it points at must stay valid and must not move for
    /// as long as data_array is used. Declaring or using this field requires an unsafe context.
    /// </summary>
    public struct M14MSP_DBLIST
    {
        public int size;
        public unsafe M104_PARAM* data_array;
    }
    /// <summary>
    /// Every field is an unmanaged type, including the nested TMWDTIME and the enum, which is what
    /// allows M14MSP_DBLIST to hold a pointer to this struct.
    /// </summary>
    public struct M104_PARAM
    {
        public uint ioa;
        public byte cot;
        public byte flags;
        public bool timeSpecified;
        public float value;
        public TMWDTIME timeStamp;
        public M14_TYPEID typeID;
    }

    /// <summary>
    /// tmw embeds the list-link and handle pointers, so instances can be chained through
    /// TMWDB_DATA.listMember.
    /// </summary>
    public struct M14MSP_DATA
    {
        public TMWDB_DATA tmw;
        public UInt64 ioa;
        public byte cot;
        public byte flags;
        public bool timeSpecified;

        private TMWDTIME timeStamp;
    }
    /// <summary>
    /// pDbHandle is an untyped pointer. Code that reads it must cast it to the correct type itself.
    /// </summary>
    public struct TMWDB_DATA
    {
        public TMWDLIST_MEMBER listMember;
        /* Internal handle for use by list that holds data */
        public unsafe void* pDbHandle;            /*Handle to the value*/
    }
    /// <summary>
    /// Referring to itself through a pointer is allowed, whereas a field of type TMWDLIST_MEMBER by
    /// value would make the struct contain itself and fail to compile.
    /// </summary>
    public struct TMWDLIST_MEMBER
    {
        public unsafe TMWDLIST_MEMBER* pNext;  /* Next item in list                */
    }
    /// <summary>
    /// All fields are plain values, so default(TMWDTIME) is all zeros. That default has month 0 and
    /// dayOfMonth 0, both outside the documented ranges of 1 to 12 and 1 to 31.
    /// </summary>
    public struct TMWDTIME
    {
        public ushort mSecsAndSecs;      /* Milliseconds                  */
        public byte minutes;              /* minutes value, 0-59           */
        public byte hour;                 /* hour of day, 0-23             */
        public byte dayOfWeek;            /* day of week, 0-6, 0 = Sunday  */
        public byte dayOfMonth;           /* day of month, 1-31            */
        public byte month;                /* month of year, 1-12           */
        public ushort year;               /* year, eg. 1992                */
        public bool dstInEffect;          /* daylight savings time in effect   */
        public bool invalid;              /* invalid indication                */
        public bool genuineTime;          /* time is generated by this device  */
        public bool tis;                  /* timezone is specified             */
        public byte energyTariff;         /* energy tariff no, 0-255           */
        public byte powerTariff;          /* power tariff no, 0-255            */
        public TMWDTIME_QUAL qualifier;   /* absolute or relative              */
    }
    /// <summary>
    /// Every string field defaults to null and the IDs default to 0.
    /// </summary>
    public struct TrustStore
    {
        public string trustStrFileName;
        public string intermedteFileName;
        public string cloudUrl;
        public string cloudSigntre;
        public string identityName;
        public int identityId;
        public string userName;
        public int userID;
        public string filetype;
         public bool paswdReqrd;
    }
    /// <summary>
    /// Every field, date included, is a string, unlike ManifestProperties.dtime, which is a
    /// DateTime.
    /// </summary>
    public struct LICManifestData
    {
        public string date;
        public string Source;
        public string LicenseType;
        public string FileType;
        public string LicenseVersion;
        public string cloudUrl;
        public string LicenseFile;
        public string IntermediateSigner;
        public string ContentSigner;
        public string TrustStore;
        public string StackName;
    }
    /// <summary>
    /// filetypes defaults to null. Each element pairs a ManifstFileType with an untyped details
    /// object, so readers must check ftype before casting details.
    /// </summary>
    public struct ManifestData
    {
        public ManifestProperties properties;
        public ManifestFileTypes[] filetypes;
    }
    public struct ManifestProperties
    {
        public DateTime dtime;
        public string createdBy;
        public LicenseType type;
        public string licenseVersn;

    }
    /// <summary>
    /// details is an object, so storing a struct in it boxes the value. Changing the unboxed copy
    /// afterwards does not update the stored one.
    /// </summary>
    public struct ManifestFileTypes
    {
        public ManifstFileType ftype;
        public object details;
    }
    public struct LicenseBundle
    {
        public string licenseFileName;
        public string filetype;
        public bool paswdReqrd;
        public string intermedteFileName;
    }
    /// <summary>
    /// The member names match the LicenseBundle and TrustStore structs declared here.
    /// </summary>
    public enum ManifstFileType
    {
        LicenseBundle,
        TrustStore,
    }
    /// <summary>
    /// Each constant within a group is a distinct power of two, so flags combine with OR and are
    /// tested with AND. For example, I104 | DNP = 4 | 16 = 20, and 20 &amp; DNP = 16, which is
    /// non-zero. IOBOARD is 2^31, beyond int.MaxValue, so it is typed uint. From SEPAM onward the
    /// values start again at 1 and overlap the first group (SEPAM equals I101), so they belong in a
    /// separate mask.
    /// </summary>
    internal static class supportedProtocolsID
    {
        internal const int I101 = 1;
        internal const int I103 = 2;
        internal const int I104 = 4;
        internal const int MBUS = 8;
        internal const int DNP = 16;
        internal const int COUR = 32;
        internal const int RP = 64;
        internal const int IEC61850P = 128;
        internal const int RTK = 256;
        internal const int SPORTP = 512;
        internal const int NMEAP = 1024;
        internal const int SPA = 2048;
        internal const int ICCP = 4096;
        internal const int TRIGRD = 8192;
        internal const int ALTUS = 16384;
        internal const int PPPM = 32768;
        internal const int CMC = 65536;
        internal const int TRANSP = 131072;
        internal const int EXCOM = 262144;
        internal const int GASANALYSER = 524288;
        internal const int CANM = 1048576;
        internal const int SNTPPEER = 2097152;
        internal const int BACNET = 4194304;
        internal const int HNZ = 8388608;
        internal const int HSB = 16777216;
        internal const int OPCDA = 33554432;
        internal const int ODBC = 67108864;
        internal const int PAYBUS = 134217728;
        internal const int C37118 =268435456; 
        internal const int EASUN =536870912;
        internal const int SEL = 1073741824;
        internal const uint IOBOARD = 2147483648;
        internal const int SEPAM = 1;
        internal const int SELBEVIO_MODBUS_MASTER = 2;
        internal const int FILETRANSFER_MASTER = 4;
        internal const int DLMS_MASTER = 8;
        internal const int LOGIC_INTERFACE_MASTER = 16;
        internal const int ZIGEE_SEP_MASTER = 32;
        internal const int IEC_1107_MASTER = 64;
        /// <summary>
        /// Numeric order is broken here: FRTU_MASTER = 1024 comes before MRTU_MASTER = 256, and
        /// 128, 512 and 2048 are unused in this second group.
        /// </summary>
        internal const int FRTU_MASTER = 1024;
        internal const int MRTU_MASTER = 256;
        internal const int EVENT_LOGGER_MASTER = 4096;
        internal const int LOGIC_MASTER = 8192;
        internal const int GLOBAL_MASTER = 16384;
        internal const int SATEC_MODBUS_MASTER = 32768;
        internal const int PROCOME_MASTER = 65536;
        internal const int WEBSERVER_MODULE = 131072;
        internal const int PRIVATE_INTERFACE = 262144;
    }
    /// <summary>
    /// Lower-case names compared by exact string, so "Bond0" would not match Bond0.
    /// </summary>
    internal static class RedundantInterfaceName
    {
        internal const string Bond0 = "bond0";
        internal const string Bond1 = "bond1";
        internal const string Prp0 = "prp0";
        internal const string Prp1 = "prp1";
        internal const string Hsr0 = "hsr0";
        internal const string Hsr1 = "hsr1";
    }
    /// <summary>
    /// In a default value, isUpdatePkgChoosen is false and updateVersionText is null.
    /// </summary>
    public struct UpdatePacakgeInfo
    {
        public bool isUpdatePkgChoosen;
        public string updateVersionText;
    }
    /// <summary>
    /// Nothing here keeps numOfCards equal to detailInfoList.Count. Both the list and cardInfo
    /// default to null.
    /// </summary>
    public struct RTU_VersionInfo
    {
        public int numOfCards;
        public List<byte[]> detailInfoList;
        public byte[] cardInfo;
    }
    /// <summary>
    /// datasetTags is a list reference, so copies of this struct share the same list.
    /// </summary>
    public struct RCBDetails
    {
        public string iedName;
        public string lDevice;
        public string lNode;
        public string rcbName;
        public int rptEnabledMax;
        public bool isBuffered;
        public string dataset;
        public List<string> datasetTags;
    }
    /// <summary>
    /// Both fields are strings that default to null.
    /// </summary>
    public struct RowStruct
    {
        public string mmsTag;
        public string gpcNo;
    }
}
