/*
 * Holds the program's shared static lookup tables for protocols, grid cell editors and custom
 * protocol definitions, plus small value structs passed between other classes. ProtocolConstants
 * maps numeric control IDs to grid editor types, lists the reserved parameter tags each object
 * type starts with, and caches custom protocols read through ProtocolDBController. ProtocolList
 * keeps parallel dictionaries keyed by an internal protocol name: the name itself, a display name,
 * a ChannelType and a ProtocolSectionType. Both classes keep all state in static fields, so their
 * fill methods must run before any lookup, and several fills use Add and will throw if run twice.
 */
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.ProtocolDBManagement;
using EasyConnect.EasyConnectObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace EasyConnect.GlobalData
{
    /// <summary>
    /// Static registry for grid control types, default parameter rows and the custom protocol
    /// cache. initializeClass rebuilds the built-in tables, and fillCustomProtocolList rebuilds the
    /// cache from the database.
    /// </summary>
    public class ProtocolConstants
    {
        /// <summary>
        /// Numeric control ID to editor type, filled by fillCtrltype with IDs 1 to 16. getControlID
        /// reads it in reverse and getCtrlType reads it forward.
        /// </summary>
        public static Dictionary<int, GridViewControlType> CtrlType = new Dictionary<int, GridViewControlType>();
        public static Dictionary<string, GridViewControlType> colCtrlType = new Dictionary<string, GridViewControlType>();
        /// <summary>
        /// Per object type, the XML tags every object of that type starts with.
        /// fillDefaultSetParams also copies these into reservedParamKeys.
        /// </summary>
        public static Dictionary<ObjectType, List<string>> defaultSetParamsTag = new Dictionary<ObjectType, List<string>>();
        /// <summary>
        /// Editor used for each column of the parameter definition grid, keyed by the column header
        /// constants declared below.
        /// </summary>
        public static Dictionary<string, GridViewControlType> defaultSetParamsCtrl = new Dictionary<string, GridViewControlType>();
        /// <summary>
        /// Union of all tags in defaultSetParamsTag with no duplicates. It is only appended to and
        /// never cleared by the code here.
        /// </summary>
        public static List<string> reservedParamKeys = new List<string>();
        /// <summary>
        /// Table names used by the protocol database layer.
        /// </summary>
        public const string protocolIDTableName = "ProtocolList";
        public const string paramTableName = "ObjectParams";
        public const string paramDefaultTable = "ParamsDefaults";
        public const string paramAttribTable = "ParamAttribs";
        public const string cmbRangeTableName = "ComboBoxRange";
        public const string txtRangeTableName = "TextBoxRange";
        public const string controlTable = "ControlTable";
        public const string ObjectTable = "ObjectTable";
        public const string firmwareTable = "FirmwareTable";


        /// <summary>
        /// Column header texts for the parameter definition grid. ParamEnabled's text differs from
        /// its constant name, so match on the constant rather than on the visible header.
        /// </summary>
        public const string Name = "Name";
        public const string XMLTagName = "XML Tag Name";
        public const string XMLAttributes = "XML Attributes";
        public const string DisplayControl = "Display Control";
        public const string XMLOrder = "XML Order";
        public const string ValueRange = "Value Range";
        public const string DisplayOrder = "Display Order";
        public const string ParamEnabled = "Cell Editable";
        private ProtocolDBController customdbController;

        /// <summary>
        /// Custom protocol name to object type to template parameter list. It stays null until
        /// fillCustomProtocolList runs.
        /// </summary>
        public static Dictionary<string, Dictionary<ObjectType, List<Parameter>>> customProtocolParamList;
        /// <summary>
        /// Custom protocol details keyed by GUID rather than by name, unlike the other two caches.
        /// </summary>
        public static Dictionary<string, CustomProcotocolDetails> customProtocolList;
        /// <summary>
        /// Firmware entries per custom protocol name, loaded once per distinct name in
        /// fillCustomProtocolList.
        /// </summary>
        public static Dictionary<string, List<FirmwareDetails>> customFirmwareList;
        /// <summary>
        /// Each fill method below assigns a new dictionary, so calling this again replaces those
        /// tables. reservedParamKeys is kept and only grows, with its duplicate check preventing
        /// repeats.
        /// </summary>
        public static void initializeClass()
        {
            fillCtrltype();
            fillColCtrlType();
            fillDefaultSetParamCntrls();
            fillDefaultSetParams();
        }
        /// <summary>
        /// The numbers are the IDs under which control types are stored, so changing or reusing one
        /// changes how existing IDs are read back through getCtrlType.
        /// </summary>
        public static void fillCtrltype()
        {
            CtrlType = new Dictionary<int, GridViewControlType>();
            CtrlType.Add(1, GridViewControlType.TEXTBOX);
            CtrlType.Add(2, GridViewControlType.COMBOBOX);
            CtrlType.Add(3, GridViewControlType.FILEOPEN);
            CtrlType.Add(4, GridViewControlType.CHECKEDCOMBOBOX);
            CtrlType.Add(5, GridViewControlType.BINARYCHKDCMB);
            CtrlType.Add(6, GridViewControlType.IPADDRESS);
            CtrlType.Add(7, GridViewControlType.PASSWORD);
            CtrlType.Add(8, GridViewControlType.FLOATTEXTBOX);
            CtrlType.Add(9, GridViewControlType.PHONENUMBER);
            CtrlType.Add(10, GridViewControlType.DATETIMEPICKER);
            CtrlType.Add(11, GridViewControlType.IPADDRESSV6);
            CtrlType.Add(12, GridViewControlType.MACADDRESS);
            CtrlType.Add(13, GridViewControlType.MACADDR);
            CtrlType.Add(14, GridViewControlType.BUTTON);
            CtrlType.Add(15, GridViewControlType.LOGICNAME);
            CtrlType.Add(16, GridViewControlType.DATALIST);
        }

        /// <summary>
        /// XMLOrder and DisplayOrder get no entry here, so a lookup of those headers in this
        /// dictionary finds nothing.
        /// </summary>
        public static void fillDefaultSetParamCntrls()
        {
            defaultSetParamsCtrl = new Dictionary<string, GridViewControlType>();
            defaultSetParamsCtrl.Add(Name, GridViewControlType.TEXTBOX);
            defaultSetParamsCtrl.Add(XMLTagName, GridViewControlType.TEXTBOX);
            defaultSetParamsCtrl.Add(XMLAttributes, GridViewControlType.LINKLABEL);
            defaultSetParamsCtrl.Add(DisplayControl, GridViewControlType.COMBOBOX);
            defaultSetParamsCtrl.Add(ValueRange, GridViewControlType.LINKLABEL);
            defaultSetParamsCtrl.Add(ParamEnabled, GridViewControlType.COMBOBOX);
        }
        /// <summary>
        /// Channel contributes 18 tags, Master and Slave stations share the same two, and
        /// ProfileRow adds four. reservedParamKeys therefore ends with 24 distinct keys after the
        /// first run.
        /// </summary>
        public static void fillDefaultSetParams()
        {
            defaultSetParamsTag = new Dictionary<ObjectType, List<string>>();
            defaultSetParamsTag.Add(ObjectType.Channel, new List<string>() { "CHNO", "CHSTATE", "PROTTYPE", "CHTYPE", "CHMOD", "PORT",
                                                        "IP", "PN", "PID", "BAUD", "DB", "SB", "PARITY", "FC", "CTS", "PTD", "SELTOUT", "FIRM"});
            defaultSetParamsTag.Add(ObjectType.MasterStation, new List<string>() { "NODENO", "NSTATE" });
            defaultSetParamsTag.Add(ObjectType.SlaveStation, new List<string>() { "NODENO", "NSTATE" });
            defaultSetParamsTag.Add(ObjectType.ProfileRow, new List<string>() { "GPC", "NPOINTS", "START", "OFFSET" });

            // Flattens every tag list into reservedParamKeys. The Contains check keeps NODENO and
            // NSTATE from being added once for Master and again for Slave.
            foreach (KeyValuePair<ObjectType, List<string>> objKey in defaultSetParamsTag)
            {
                foreach (string key in objKey.Value)
                {
                    if (!reservedParamKeys.Contains(key))
                        reservedParamKeys.Add(key);
                }
            }
        }

        public static void fillColCtrlType()
        {
        }
        /// <summary>
        /// Reverse lookup by linear scan of CtrlType. It returns 0 for a type with no entry, for
        /// example LINKLABEL, and 0 is not a valid key for getCtrlType.
        /// </summary>
        public static int getControlID(GridViewControlType gridCtlr)
        {
            int key = 0;
            foreach (KeyValuePair<int, GridViewControlType> pair in CtrlType)
            {
                if (pair.Value == gridCtlr)
                {
                    key = pair.Key;
                    break;
                }
            }
            return key;
        }
        /// <summary>
        /// Throws KeyNotFoundException for any ID outside 1 to 16, including the 0 that
        /// getControlID returns for unmapped types.
        /// </summary>
        public static GridViewControlType getCtrlType(int val)
        {
            return CtrlType[val];
        }

        /// <summary>
        /// Builds a 40-character lowercase hex string. It takes the SHA-1 of the ASCII bytes of the
        /// current local time text joined with the first MAC address. SHA-1 gives 20 bytes and each
        /// is formatted as two hex digits.
        /// </summary>
        public static string GetGUID()
        {
            string guid = string.Empty;
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            // The default DateTime text has no fraction of a second. Two calls in the same second
            // on the same machine therefore hash the same input and return the same string.
            string myStringToHash = DateTime.Now.ToString();
            string macAddress = GetMACAddress();
            Byte[] myStringBytes = sha1.ComputeHash(Encoding.ASCII.GetBytes(myStringToHash + macAddress));
            foreach (Byte b in myStringBytes) guid += String.Format("{0,2:x2}", b);
            return guid;
        }

        /// <summary>
        /// Returns the physical address of the first adapter, in enumeration order, whose address
        /// text is not empty. It returns an empty string when there are no adapters or none has an
        /// address.
        /// </summary>
        public static string GetMACAddress()
        {
            NetworkInterface[] nice = NetworkInterface.GetAllNetworkInterfaces();
            string address = string.Empty;
            foreach (NetworkInterface adapter in nice)
            {
                // Once address is non-empty, this test is false for every later adapter. An
                // adapter with an empty physical address, such as a loopback, is skipped, and the
                // next adapter is tried.
                if (address == string.Empty)// only return MAC Address from first card
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    // PhysicalAddress.ToString() gives hex digits with no separators.
                    address = adapter.GetPhysicalAddress().ToString();
                }
            }
            return address;
        }

        /// <summary>
        /// A new list is built on every call, so callers may change the returned list without
        /// affecting later calls.
        /// </summary>
        public static List<string> getCustmProtocolSupportedDevices()
        {
            List<string> customProtocolSupportedDevices = new List<string>() {   "SYNC241", "SYNC261", "SYNC2101M1", "SYNC2101M2", "SYNC2101M6", "SYNC2101M7",
                                                            "SYNC2111M2", "SYNC2111M3", "SYNC2000S2R1", "SYNC2000S6R1", "SYNC2000S6F1",
                                                            "SYNC3000S12R2","SYNC3000S12R2F2", "SYNC3000S12R6", "SYNC3000S12R4",
                                                            "SYNC3000S12R6PDC","SYNC4000CCG","SYNC4000PDC","SYNC4021M2MGateway"};

            return customProtocolSupportedDevices;
        }


        /// <summary>
        /// Rebuilds all three custom caches from the database. The dictionaries are replaced before
        /// the query, so if the query throws, the caches are left empty rather than holding old
        /// data.
        /// </summary>
        public static void fillCustomProtocolList()
        {
            customProtocolParamList = new Dictionary<string, Dictionary<ObjectType, List<Parameter>>>();             
            customProtocolList = new Dictionary<string, CustomProcotocolDetails>();                  
            customFirmwareList = new Dictionary<string, List<FirmwareDetails>>();                   
            Dictionary<string, CustomProcotocolDetails> customProject = ProtocolDBController.Instance().getCustomProtocolDetails(string.Empty);
            // When the database returns no protocols, the three caches stay empty but are no
            // longer null.
            if (customProject.Count > 0)
            {
                foreach (KeyValuePair<string, CustomProcotocolDetails> protocol in customProject)
                {
                    // For each protocol, the first ObjectDetails seen for an object type supplies
                    // that type's parameter list. Later entries of the same type are ignored.
                    Dictionary<ObjectType, List<Parameter>> defaultScalandParams = new Dictionary<ObjectType, List<Parameter>>();
                    foreach (ObjectDetails objDtls in protocol.Value.ObjDetails)
                    {
                        if (!defaultScalandParams.ContainsKey(objDtls.objType))
                        {
                            // The stored value is the paramlist object from the ObjectDetails
                            // entry itself. getCustomProtocolParamList copies from it, so callers
                            // do not edit this template.
                            defaultScalandParams.Add(objDtls.objType, objDtls.paramlist);
                        }
                    }
                    // If two protocols share a name, only the first one's parameters and firmware
                    // are kept. Both can still appear in customProtocolList when their GUIDs
                    // differ.
                    if (!customProtocolParamList.ContainsKey(protocol.Value.protocolName))
                    {
                        customProtocolParamList.Add(protocol.Value.protocolName, defaultScalandParams);
                    }
                    if (!customProtocolList.ContainsKey(protocol.Value.GUID))
                    {
                        customProtocolList.Add(protocol.Value.GUID, protocol.Value);
                    }
                    if (!customFirmwareList.ContainsKey(protocol.Value.protocolName))
                    {
                        // Firmware is fetched by protocolID but stored under the protocol name.
                        List<FirmwareDetails> firmware = ProtocolDBController.Instance().getFirmwareDetails(protocol.Value.protocolID);
                        customFirmwareList.Add(protocol.Value.protocolName, firmware);
                    }
                }
            }
        }
        /// <summary>
        /// Returns a new list with each Parameter passed through the copy constructor, so callers
        /// can edit the result without touching the cached template. It returns null when the
        /// protocol lacks that object type. It throws KeyNotFoundException for an unknown protocol
        /// name, and NullReferenceException if fillCustomProtocolList has never run.
        /// </summary>
        public static List<Parameter> getCustomProtocolParamList(string protcolName, ObjectType objType)
        {
            Dictionary<ObjectType, List<Parameter>> paramList = customProtocolParamList[protcolName];
            if (paramList.ContainsKey(objType))
            {
                List<Parameter> parameters = new List<Parameter>();
                foreach (Parameter param in paramList[objType])
                {
                    Parameter temp = new Parameter(param);
                    parameters.Add(temp);
                }
                return parameters;
            }
            
           
            return null; 
        }
        /// <summary>
        /// Unlike getCustomProtocolParamList, this returns the cached list object itself, so
        /// changes to it change the cache. It returns null for an unknown name.
        /// </summary>
        public static List<FirmwareDetails> getCustomFirmwareList(string protcolName)
        {
            if (customFirmwareList.ContainsKey(protcolName))
                return customFirmwareList[protcolName];
            return null;
        }
        /// <summary>
        /// Reads the GUID from the database on every call instead of from customProtocolList.
        /// </summary>
        public static string readcustomProtocolGUID(string protcolName)
        {
            return ProtocolDBController.Instance().getGUID(protcolName);
        }
    }
    /// <summary>
    /// Static registry of built-in and added protocols. All four dictionaries are keyed by internal
    /// protocol name, such as "DNP_Serial_Slave", and fillProtocolList loads the built-in set.
    /// </summary>
    public class ProtocolList
    {
        public const string IEC61850_CLIENT = "IEC61850_Client";
        /// <summary>
        /// Internal name mapped to itself. It serves as the set of known protocols that
        /// fillProtocolList walks to derive the two type tables.
        /// </summary>
        public static Dictionary<string, string> protocolList = new Dictionary<string, string>();
        public static Dictionary<string, string> protocolName = new Dictionary<string, string>();
        public static Dictionary<string, ChannelType> protocolType = new Dictionary<string, ChannelType>();
        public static Dictionary<string, ProtocolSectionType> displayType = new Dictionary<string, ProtocolSectionType>();
        /// <summary>
        /// Removes the name from three tables but leaves displayType alone. A later addProtocolType
        /// for the same name therefore takes its update branch. Removing a missing name does
        /// nothing.
        /// </summary>
        public static void deleteProtocol(string name)
        {
            protocolList.Remove(name);
            protocolType.Remove(name);
            protocolName.Remove(name);
        }
        /// <summary>
        /// getProtocol, getProtocolName and getProtocolType index directly and throw
        /// KeyNotFoundException for unknown names.
        /// </summary>
        public static string getProtocol(string name)
        {
            return protocolList[name];
        }
        /// <summary>
        /// Does nothing for a name already present. It does not add a display name or type, so
        /// those need addProtocolName and addProtocolType.
        /// </summary>
        public static void addProtocol(string name)
        {
            if (!protocolList.ContainsKey(name))
            {
                protocolList.Add(name, name);
            }
        }
        public static string getProtocolName(string name)
        {
            return protocolName[name];
        }
        /// <summary>
        /// Inserts or overwrites, so the last display name given wins.
        /// </summary>
        public static void addProtocolName(string name, string dispName)
        {
            if (!protocolName.ContainsKey(name))
            {
                protocolName.Add(name, dispName);
            }
            else
            {
                protocolName[name] = dispName;
            }
        }
        public static ChannelType getProtocolType(string name)
        {
            return protocolType[name];
        }

        /// <summary>
        /// Sets the channel type and derives the display section straight from it: Master goes to
        /// Master, Slave to Slave, Peer to Peer. This can differ from GetdisplayPanelType, which
        /// maps IEC61850_Client to Master. For Application or NULL no case matches, so a new name
        /// gets no displayType entry and an existing one keeps its old section.
        /// </summary>
        public static void addProtocolType(string name, ChannelType type)
        {
            if (!protocolType.ContainsKey(name))
            {
                protocolType.Add(name, type);
            }
            else
            {
                protocolType[name] = type;
            }

            if (!displayType.ContainsKey(name))
            {
                switch (type)
                {
                    case ChannelType.Master:
                        displayType.Add(name, ProtocolSectionType.Master);
                        break;
                    case ChannelType.Slave:
                        displayType.Add(name, ProtocolSectionType.Slave);
                        break;
                    case ChannelType.Peer:
                        displayType.Add(name, ProtocolSectionType.Peer);
                        break;
                }
            }
            else
            {
                switch (type)
                {
                    case ChannelType.Master:
                        displayType[name] = ProtocolSectionType.Master;
                        break;
                    case ChannelType.Slave:
                        displayType[name] = ProtocolSectionType.Slave;
                        break;
                    case ChannelType.Peer:
                        displayType[name] = ProtocolSectionType.Peer;
                        break;
                }
            }
        }

        /// <summary>
        /// Uses Add throughout, so a second call throws ArgumentException on the first duplicate
        /// key. It must run once, before any get method.
        /// </summary>
        public static void fillProtocolList()
        {

            // Each name added here other than "NULL" must also appear in GetChannelType's switch.
            // Otherwise that call throws and this method stops after protocolType is partly
            // filled.
            protocolList.Add("IEC_101_Master", "IEC_101_Master");
            protocolList.Add("IEC_101_Slave", "IEC_101_Slave");
            protocolList.Add("IEC_103_Master", "IEC_103_Master");
            protocolList.Add("IEC_103_Slave", "IEC_103_Slave");
            protocolList.Add("IEC_104_Slave", "IEC_104_Slave");
            protocolList.Add("IEC_104_Master", "IEC_104_Master");
            protocolList.Add("IEC_1107_Master", "IEC_1107_Master");
            protocolList.Add("Modbus_RTU_Master", "Modbus_RTU_Master");
            protocolList.Add("Modbus_RTU_Slave", "Modbus_RTU_Slave");
            protocolList.Add("Modbus_TCP_Master", "Modbus_TCP_Master");
            protocolList.Add("Modbus_TCP_Slave", "Modbus_TCP_Slave");
            protocolList.Add("SPA_Master", "SPA_Master");
            protocolList.Add("DNP_Serial_Slave", "DNP_Serial_Slave");
            protocolList.Add("Courier_Master", "Courier_Master");
            protocolList.Add("DNP_Serial_Master", "DNP_Serial_Master");
            protocolList.Add("IEC61850_Server", "IEC61850_Server");
            protocolList.Add("RP570_Master", "RP570_Master");
            protocolList.Add("DNP_TCP_Master", "DNP_TCP_Master");
            protocolList.Add("DNP_TCP_Slave", "DNP_TCP_Slave");
            protocolList.Add("NMEA0183_Slave", "NMEA0183_Slave");
            protocolList.Add("RTK_Master", "RTK_Master");
            protocolList.Add("SPORT_Master", "SPORT_Master");
            protocolList.Add("IEC61850_Client", "IEC61850_Client");
            protocolList.Add("ICCP_Peer", "ICCP_Peer");
            protocolList.Add("EXCOM_Master", "EXCOM_Master");
            protocolList.Add("Transparent_Peer", "Transparent_Peer");
            protocolList.Add("SNTP_Peer", "SNTP_Peer");
            protocolList.Add("HSB_Master", "HSB_Master");
            protocolList.Add("C_37118_Master", "C_37118_Master");
            protocolList.Add("C_37118_Slave", "C_37118_Slave");
            protocolList.Add("SEL_Master", "SEL_Master");
            protocolList.Add("IOBoard_Master", "IOBoard_Master");
            protocolList.Add("SEPAM_Modbus_Master", "SEPAM_Modbus_Master");
            protocolList.Add("Selbevio_Modbus_Master", "Selbevio_Modbus_Master");
            protocolList.Add("RALBETO_Slave", "RALBETO_Slave");
            protocolList.Add("FileTransfer_Master", "FileTransfer_Master");
            protocolList.Add("FileTransfer_Slave", "FileTransfer_Slave");
            protocolList.Add("DLMSMaster", "DLMSMaster");
            protocolList.Add("LogicInterface_Master", "LogicInterface_Master");
            protocolList.Add("RP570_Slave", "RP570_Slave");
            protocolList.Add("DLMSSlave", "DLMSSlave");
            protocolList.Add("SNMPSlave", "SNMPSlave");
            protocolList.Add("Zigbee_SEP_Master", "Zigbee_SEP_Master");
            protocolList.Add("FRTU_IO", "FRTU_IO");
            protocolList.Add("MRTU_IO", "MRTU_IO");
            protocolList.Add("LogicEngineMaster", "LogicEngineMaster");
            protocolList.Add("GlobalMaster", "GlobalMaster");
            protocolList.Add("Satec_Modbus_Master", "Satec_Modbus_Master");
            protocolList.Add("PROCOME_Master", "PROCOME_Master");
            protocolList.Add("Event_Logger_Master", "Event_Logger_Master");
            protocolList.Add("DLMS_API", "DLMS_API");
            protocolList.Add("DLMS_TUNNEL", "DLMS_TUNNEL");
            protocolList.Add("NULL", "NULL");

            protocolName.Add("IEC_101_Master", "IEC 101 Master");
            protocolName.Add("IEC_101_Slave", "IEC 101 Slave");
            protocolName.Add("IEC_103_Master", "IEC 103 Master");
            protocolName.Add("IEC_103_Slave", "IEC 103 Slave");
            protocolName.Add("IEC_104_Slave", "IEC 104 Slave");
            protocolName.Add("IEC_104_Master", "IEC 104 Master");
            protocolName.Add("IEC_1107_Master", "IEC 1107 Master");
            protocolName.Add("Modbus_RTU_Master", "Modbus RTU Master");
            protocolName.Add("Modbus_RTU_Slave", "Modbus RTU Slave");
            protocolName.Add("Modbus_TCP_Master", "Modbus TCP Master");
            protocolName.Add("Modbus_TCP_Slave", "Modbus TCP Slave");
            protocolName.Add("SPA_Master", "SPA Master");
            protocolName.Add("DNP_Serial_Slave", "DNP3.0 Serial Slave");
            protocolName.Add("Courier_Master", "Courier Master");
            protocolName.Add("DNP_Serial_Master", "DNP3.0 Serial Master");
            protocolName.Add("IEC61850_Server", "IEC61850 Peer Server");
            protocolName.Add("RP570_Master", "RP570 Master");
            protocolName.Add("DNP_TCP_Master", "DNP TCP Master");
            protocolName.Add("DNP_TCP_Slave", "DNP TCP Slave");
            protocolName.Add("NMEA0183_Slave", "NMEA0183 Slave");
            protocolName.Add("RTK_Master", "RTK Master");
            protocolName.Add("SPORT_Master", "SPORT Master");
            protocolName.Add("IEC61850_Client", "IEC61850 Peer Client");
            protocolName.Add("ICCP_Peer", "ICCP Peer");
            protocolName.Add("EXCOM_Master", "EXCOM Master");
            protocolName.Add("Transparent_Peer", "Transparent Peer");
            protocolName.Add("SNTP_Peer", "SNTP/NTP Peer");
            protocolName.Add("HSB_Master", "HSB Master");
            protocolName.Add("C_37118_Master", "C37118 Master");
            protocolName.Add("C_37118_Slave", "C37118Stream");
            protocolName.Add("SEL_Master", "SEL Master");
            protocolName.Add("IOBoard_Master", "IOBoard Master");
            protocolName.Add("SEPAM_Modbus_Master", "SEPAM Modbus Master");
            protocolName.Add("Selbevio_Modbus_Master", "SELBEVIO Modbus Master");
            protocolName.Add("RALBETO_Slave", "RALBETO Interface Slave");
            protocolName.Add("FileTransfer_Master", "File Transfer Master");
            protocolName.Add("FileTransfer_Slave", "File Transfer Slave");
            protocolName.Add("DLMSMaster", "DLMS Master");
            protocolName.Add("LogicInterface_Master", "Logic Interface Master");
            protocolName.Add("RP570_Slave", "RP570 Slave");
            protocolName.Add("DLMSSlave", "DLMS Slave");
            protocolName.Add("SNMPSlave", "SNMP Slave");
            // "SNMP" gets a display name but has no protocolList entry, so it receives no channel
            // or display type.
            protocolName.Add("SNMP", "SNMP");
            protocolName.Add("Zigbee_SEP_Master", "Zigbee SEP Master");
            protocolName.Add("FRTU_IO", "FRTU Master");
            protocolName.Add("MRTU_IO", "MRTU Master");
            protocolName.Add("LogicEngineMaster", "Logic Engine Master");
            protocolName.Add("GlobalMaster", "Globals Master");
            protocolName.Add("Satec_Modbus_Master", "Satec Modbus Master");
            protocolName.Add("PROCOME_Master", "PROCOME Master");
            protocolName.Add("Event_Logger_Master", "Event Logger Master");
            protocolName.Add("DLMS_API", "DLMS API");
            protocolName.Add("DLMS_TUNNEL", "DLMS TUNNEL");
            protocolName.Add("NULL", "NULL");

            // "NULL" is skipped because GetChannelType throws for it. Every other key must be
            // recognised there.
            foreach (KeyValuePair<string, string> keyvalue in protocolList)
            {
                KeyValuePair<string, string> key = keyvalue;
                if (key.Key != ("NULL"))
                    protocolType.Add(key.Key, GetChannelType(key.Key));
            }

            // GetdisplayPanelType never throws. Names it does not list, such as GlobalMaster,
            // FRTU_IO, IOBoard_Master or DLMS_API, are stored with ProtocolSectionType.NULL.
            foreach (KeyValuePair<string, string> keyvalue in protocolList)
            {
                KeyValuePair<string, string> key = keyvalue;
                if (key.Key != ("NULL"))
                    displayType.Add(key.Key, GetdisplayPanelType(key.Key));
            }
        }

        /// <summary>
        /// Classifies an internal protocol name as Master, Slave, Peer or Application. Any unlisted
        /// name, including "NULL", throws an exception whose message is built from two Resource
        /// strings around the name.
        /// </summary>
        public static ChannelType GetChannelType(string protocolType)
        {
            ChannelType returnVal = ChannelType.NULL;
            switch (protocolType)
            {
                case "C_37118_Master":
                case "Courier_Master":
                case "DNP_Serial_Master":
                case "DNP_TCP_Master":
                case "EXCOM_Master":
                case "HSB_Master":
                case "IEC_101_Master":
                case "IEC_103_Master":
                case "IEC_104_Master":
                case "IEC_1107_Master":
                case "Modbus_RTU_Master":
                case "Modbus_TCP_Master":
                case "RP570_Master":
                case "RTK_Master":
                case "SPA_Master":
                case "SPORT_Master":
                case "SEL_Master":
                case "IOBoard_Master":
                case "SEPAM_Modbus_Master":
                case "Selbevio_Modbus_Master":
                case "FileTransfer_Master":
                case "DLMSMaster":
                case "LogicInterface_Master":
                case "Zigbee_SEP_Master":
                case "FRTU_IO":
                case "MRTU_IO":
                case "Event_Logger_Master":
                case "LogicEngineMaster":
                case "GlobalMaster":
                case "Satec_Modbus_Master":
                case "PROCOME_Master":
                    returnVal = ChannelType.Master;
                    break;
                case "C_37118_Slave":
                case "DNP_Serial_Slave":
                case "DNP_TCP_Slave":
                case "IEC_101_Slave":
                case "IEC_103_Slave":
                case "IEC_104_Slave":
                case "Modbus_RTU_Slave":
                case "Modbus_TCP_Slave":
                case "NMEA0183_Slave":
                case "RALBETO_Slave":
                case "FileTransfer_Slave":
                case "RP570_Slave":
                case "DLMSSlave":
                case "SNMPSlave":
                    returnVal = ChannelType.Slave;
                    break;
                case "ICCP_Peer":
                case "IEC61850_Client":
                case "IEC61850_Server":
                case "SNTP_Peer":
                case "Transparent_Peer":
                    returnVal = ChannelType.Peer;
                    break;
                case "DLMS_API":
                case "DLMS_TUNNEL":
                    returnVal = ChannelType.Application;
                    break;
                default:
                    // This assignment is never returned because the next statement throws.
                    returnVal = ChannelType.NULL;
                    throw new Exception(Resource.theprotocoltype + " " + protocolType + " " + Resource.isnotdefinedinthegetchanneltypefunction);
            }
            return returnVal;
        }

        /// <summary>
        /// Chooses which section of the display a protocol belongs to. It does not always match
        /// GetChannelType: IEC61850_Client and IEC61850_Server are Peer channels but are shown
        /// under Master and Slave. HSB_Master, SNTP_Peer and similar are grouped as AddOn.
        /// </summary>
        public static ProtocolSectionType GetdisplayPanelType(string protocolType)
        {
            ProtocolSectionType returnVal = ProtocolSectionType.NULL;
            switch (protocolType)
            {
                case "DNP_Serial_Master":
                case "DNP_TCP_Master":
                case "IEC_101_Master":
                case "IEC_103_Master":
                case "IEC_104_Master":
                case "Modbus_RTU_Master":
                case "Modbus_TCP_Master":
                case "DLMSMaster":
                case "C_37118_Master":
                case "Event_Logger_Master":
                case "IEC_1107_Master":
                case "Zigbee_SEP_Master":
                case "IEC61850_Client":
                case "PROCOME_Master":
                case "SPA_Master":
                case "RP570_Master":
                case "Courier_Master":
                case "Selbevio_Modbus_Master":
                case "SEPAM_Modbus_Master":
                case "SPORT_Master":
                case "SEL_Master":
                case "RTK_Master":
                case "EXCOM_Master":
                    returnVal = ProtocolSectionType.Master;
                    break;
                case "DNP_Serial_Slave":
                case "DNP_TCP_Slave":
                case "DLMSSlave":
                case "IEC_101_Slave":
                case "IEC_103_Slave":
                case "IEC_104_Slave":
                case "Modbus_RTU_Slave":
                case "Modbus_TCP_Slave":
                case "C_37118_Slave":
                case "IEC61850_Server":
                case "RP570_Slave":
                    returnVal = ProtocolSectionType.Slave;
                    break;
                case "ICCP_Peer":
                    returnVal = ProtocolSectionType.Peer;
                    break;
                // Protocols listed here are AddOn whatever their channel type: FileTransfer_Master
                // is a Master channel and NMEA0183_Slave is a Slave channel.
                case "HSB_Master":
                case "LogicInterface_Master":
                case "FileTransfer_Master":
                case "FileTransfer_Slave":
                case "SNTP_Peer":
                case "NMEA0183_Slave":
                case "RALBETO_Slave":
                case "SNMPSlave":
                case "Transparent_Peer":
                    returnVal = ProtocolSectionType.AddOn;
                    break;
                default:
                    returnVal = ProtocolSectionType.NULL;
                    break;
            }
            return returnVal;
        }

        /// <summary>
        /// Despite its name, this searches display names and returns the internal key. For example,
        /// "DNP3.0 Serial Slave" gives "DNP_Serial_Slave". It returns an empty string for null or
        /// for a value not found.
        /// </summary>
        public static string getDisplayNameFromXmlVal(string xmlValue)
        {
            string retVal = string.Empty;
            if (xmlValue != null)
            {
                // ContainsValue scans all values once, and the loop scans again to find the key.
                // If two keys share a display name, the first in enumeration order is returned.
                if (protocolName.ContainsValue(xmlValue))
                {
                    foreach (KeyValuePair<string, string> pair in protocolName)
                    {
                        if (xmlValue.Equals(pair.Value))
                        {
                            retVal = pair.Key;
                            break;
                        }
                    }
                }
            }
            return retVal;
        }
    }
    /// <summary>
    /// One node of a tree view: shown text, lookup key and element type.
    /// </summary>
    public struct TreeItem
    {
        public string text;
        public string key;
        public ElementType elementType;

        public TreeItem(string text, string key, ElementType elementType)
        {
            this.text = text;
            this.key = key;
            this.elementType = elementType;
        }
    }
    /// <summary>
    /// A combo box choice pairing the text shown to the user with the text written to XML.
    /// </summary>
    public struct ComboBoxRange
    {
        public string displayText;
        public string xmlText;

        /// <summary>
        /// The single-argument form uses the same text for display and XML.
        /// </summary>
        public ComboBoxRange(string text)
        {
            this.displayText = text;
            this.xmlText = text;
        }
        public ComboBoxRange(string displayText, string xmlText)
        {
            this.displayText = displayText;
            this.xmlText = xmlText;
        }
    }
    /// <summary>
    /// Inclusive-looking numeric bounds for a text box value. The struct itself enforces no order
    /// between min and max.
    /// </summary>
    public struct TextBoxRange
    {
        public double minRange;
        public double maxRange;
        public TextBoxRange(double minRange, double maxRange)
        {
            this.minRange = minRange;
            this.maxRange = maxRange;
        }
    }
    /// <summary>
    /// The constructor always sets minRange to 1. A default-initialised StringRange has both bounds
    /// at 0 instead.
    /// </summary>
    public struct StringRange
    {
        public double minRange;
        public double maxRange;
        public StringRange(double maxRange)
        {
            this.minRange = 1;
            this.maxRange = maxRange;
        }
    }
    /// <summary>
    /// Minimum and maximum length for text box input, stored as doubles.
    /// </summary>
    public struct TextBoxLength
    {
        public double minLen;
        public double maxLen;
        public TextBoxLength(double minLen, double maxLen)
        {
            this.minLen = minLen;
            this.maxLen = maxLen;
        }
    }
    /// <summary>
    /// Field values for a certificate request, set together through the constructor.
    /// </summary>
    public struct ParamCertificateGeneration
    {
        public string commonName;
        public string countryCode;
        public string state;
        public string city;
        public string organization;
        public string emailId;
        public ParamCertificateGeneration(string commonName, string countryCode, string state, string city, string organization, string emailId)
        {
            this.commonName = commonName;
            this.countryCode = countryCode;
            this.state = state;
            this.city = city;
            this.organization = organization;
            this.emailId = emailId;
        }
    }
   
    /// <summary>
    /// Records a parameter on an object together with its value before a change, and whether the
    /// value changed.
    /// </summary>
    public struct ParamDependency
    {
        public GenericObject genObj;
        public Parameter param;
        public string oldValue;
        public bool IsValueChanged;
        public ParamDependency(GenericObject genObj, Parameter param, string oldValue, bool valueChanged)
        {
            this.genObj = genObj;
            this.param = param;
            this.oldValue = oldValue;
            this.IsValueChanged = valueChanged;
        }
    }
    /// <summary>
    /// Pairs a protocol type name with a basic data type for automatic mapping.
    /// </summary>
    public struct AutoMapItem
    {
        public string ProtocolType;
        public BasicTypes BasicType;

        public AutoMapItem(string protocolType, BasicTypes basicType)
        {
            this.ProtocolType = protocolType;
            this.BasicType = basicType;
        }
    }
    /// <summary>
    /// Holds references to its ArrayList and SortedList, so copies of this struct share and modify
    /// the same collections.
    /// </summary>
    public struct AutoMapDestItem
    {
        public ArrayList DestnTypes;
        /// <summary>
        /// Index into DestnTypes of the type to select by default.
        /// </summary>
        public int DefTypeIndex;
        public SortedList UsedAddress;
        public TextBoxRange Range;

        public AutoMapDestItem(ArrayList types, int index, SortedList address, TextBoxRange range)
        {
            DestnTypes = types;
            DefTypeIndex = index;
            UsedAddress = address;
            Range = range;
        }
    }
    /// <summary>
    /// Same sharing applies: the three address lists and UsedAddress are references, not copies.
    /// </summary>
    public struct AutoMap61850DestItem
    {
        public ArrayList DestnTypes;
        public SortedList UsedAddress;
        public ArrayList Address1;
        public ArrayList Address2;
        public ArrayList Address3;
        public int DefTypeIndex;

        public AutoMap61850DestItem(ArrayList types, int index, ArrayList address1, ArrayList address2, ArrayList address3, SortedList usedAddress)
        {
            DestnTypes = types;
            DefTypeIndex = index;
            Address1 = address1;
            Address2 = address2;
            Address3 = address3;
            UsedAddress = usedAddress;
        }
    }
    /// <summary>
    /// Four text fields of one ICCP tag row, kept under their existing names.
    /// </summary>
    public struct ICCPTagStruct
    {
        public string POINTTYPE;
        public string ICCPTYPE;
        public string ICCPTAG;
        public string Gpc;
        public ICCPTagStruct(string POINTTYPE, string ICCPTYPE, string ICCPTAG, string Gpc)
        {
            this.POINTTYPE = POINTTYPE;
            this.ICCPTYPE = ICCPTYPE;
            this.ICCPTAG = ICCPTAG;
            this.Gpc = Gpc;

        }
    }
    /// <summary>
    /// One spreadsheet row number with the errors found on it. The SortedList is shared, not
    /// copied.
    /// </summary>
    public struct ExcelErrStruct
    {
        public long rowNo;
        public SortedList errColection;
        public ExcelErrStruct(long no, SortedList errColl)
        {
            this.rowNo = no;
            this.errColection = errColl;
        }
    }
    /// <summary>
    /// The constructor always sets dataoffset to "0"; any other offset must be assigned afterwards.
    /// </summary>
    public struct GlobalRowStruct
    {
        public string name;
        public string dlen;
        public string scanIntrvl;
        public string index;
        public string dataoffset;
        public BasicTypes basicType;

        public GlobalRowStruct(string name, string dlen, string scanIntrv, string index, BasicTypes basicType)
        {
            this.name = name;
            this.dlen = dlen;
            this.scanIntrvl = scanIntrv;
            this.index = index;
            this.basicType = basicType;
            dataoffset = "0";
        }
    }
    /// <summary>
    /// One log message from an HSB download, with an integer message type.
    /// </summary>
    public struct HSBDownloadLog
    {
        public int msgType;
        public string message;
        public HSBDownloadLog(int type, string msg)
        {
            msgType = type;
            message = msg;
        }
    }
    /// <summary>
    /// Settings dictionary and zip file path for a licence install, passed together as one value.
    /// </summary>
    public struct installLicenseParams
    {
        public Dictionary<string, string> settings;
        public string zipFilePath;
        public installLicenseParams(Dictionary<string, string> settngs, string path)
        {
            settings = settngs;
            zipFilePath = path;
        }
    }
    /// <summary>
    /// Wraps a settings dictionary; the dictionary is held by reference and shared with the caller.
    /// </summary>
    public struct LogParams
    {
        public Dictionary<string, string> settings;
        public LogParams(Dictionary<string, string> settngs)
        {
            settings = settngs;
        }
    }
}
