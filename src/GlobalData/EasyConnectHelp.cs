/*
 * Maps an element of the configuration tree to a help topic and opens the .chm help file beside
 * the program at that topic. A caller picks a HelpMapIds value with GetHelpMapId, or with
 * GetHelpMapIdforCellularModem for the modem gateway, and passes it to ShowHelp. ShowHelp sends
 * the value's integer to Windows Forms Help as a topic id. GetHelpMapId tests in a fixed order:
 * device-wide element types first, then three protocol keys that cover whole trees, then the
 * element types of each protocol. Anything unmatched yields HelpMapIds.NULL, and no state is kept
 * between calls.
 */
using System.IO;
using System.Windows.Forms;

namespace EasyConnect.GlobalData
{
    /// <summary>
    /// Context help: finds the topic of an element of the configuration tree (HelpMapIds) and opens
    /// the help file at it.
    /// </summary>
    public static class EasyConnectHelp
    {
        /// <summary>
        /// The help file, beside the program.
        /// </summary>
        public static string HelpFilePath
        {
            // Application.StartupPath is the executable's folder, so the file is found whatever
            // the current directory is; the path is rebuilt on each read and is not checked for
            // existence here.
            get { return Path.Combine(Application.StartupPath, "EasyConnect.chm"); }
        }

        /// <summary>
        /// Opens the help file at its contents.
        /// </summary>
        public static void ShowHelp()
        {
            // No parent control and no navigator are passed, so the help file opens at its default
            // page.
            Help.ShowHelp(null, HelpFilePath);
        }

        /// <summary>
        /// Opens the help file at the topic of helpMapId.
        /// </summary>
        public static void ShowHelp(HelpMapIds helpMapId)
        {
            // The enum member's integer value is the topic id, so each HelpMapIds number must
            // match the topic number mapped inside the help file; renumbering or reordering the
            // enum sends users to the wrong page. For example, a member with value 5 is sent as
            // the string "5".
            Help.ShowHelp(null, HelpFilePath, HelpNavigator.TopicId, ((int)helpMapId).ToString());
        }

        /// <summary>
        /// The topic of an element of the cellular modem gateway (SYNC1811).
        /// </summary>
        public static HelpMapIds GetHelpMapIdforCellularModem(ElementType elementType)
        {
            // Only logging has its own page; every other element type of the modem gateway falls
            // through to the modem topic.
            if (elementType == ElementType.Logging)
                return HelpMapIds.Configure_Logging;
            return HelpMapIds.Configure_Cellullar_Modem;
        }

        /// <summary>
        /// The topic of an element: the device-wide elements have one topic whatever the
        /// protocol; the others one topic each for their protocol (its ProtocolList key). NULL
        /// where there is none.
        /// </summary>
        public static HelpMapIds GetHelpMapId(string protocolType, ElementType elementType)
        {
            // Device-wide elements are matched before the protocol is looked at, so protocolType
            // is ignored for them and may even be null; for example, GetHelpMapId("DNP_TCP_Slave",
            // ElementType.Logging) returns Configure_Logging.
            switch (elementType)
            {
                case ElementType.DeviceAdvancedParams: return HelpMapIds.DEVICE_AdvancedParams;
                case ElementType.DeviceTimeSyncParams: return HelpMapIds.DEVICE_TimeSyncParams;
                // A converter element opens the general device-parameters page.
                case ElementType.Converter: return HelpMapIds.Device_Parameters;
                // The FRTU module and point parameters of each card type (DI, DO, AI) are separate
                // pages.
                case ElementType.FRTUDIModuleParameters: return HelpMapIds.FRTU_DIModuleParameters;
                case ElementType.FRTUDIPointParameters: return HelpMapIds.FRTUDI_PointParameters;
                case ElementType.FRTUDOModuleParameters: return HelpMapIds.FRTUDO_ModuleParameters;
                case ElementType.FRTUDOPointParameters: return HelpMapIds.FRTUDO_PointParameters;
                case ElementType.FRTUAIModuleParameters: return HelpMapIds.FRTUAI_ModuleParameters;
                case ElementType.FRTUAIPointParameters: return HelpMapIds.FRTUAI_PointParameters;
                case ElementType.FRTUGeneralParameters: return HelpMapIds.FRTU_General_Parameters;
                case ElementType.FRTUCounterSettings: return HelpMapIds.FRTU_Counter_Settings;
                // The MRTU has one page per card type and no separate point pages.
                case ElementType.MRTUDICARD: return HelpMapIds.MRTU_DICard;
                case ElementType.MRTUDOCARD: return HelpMapIds.MRTU_DOCard;
                case ElementType.MRTUAICARD: return HelpMapIds.MRTU_AICard;
                case ElementType.MRTUGeneralParameter: return HelpMapIds.MRTU_General_Parameters;
                case ElementType.MRTUCounterSettings: return HelpMapIds.MRTU_Counter_Settings;
                // Both special-function element types open the same page.
                case ElementType.SpecialFunction: return HelpMapIds.Special_Functions;
                case ElementType.SFunctions: return HelpMapIds.Special_Functions;
                // All four event-and-alarm element types, from the group down to a single row,
                // share one page.
                case ElementType.EventsAndAlarms: return HelpMapIds.Event_and_Alarm_Configuration;
                case ElementType.EventsAndAlarmSettings: return HelpMapIds.Event_and_Alarm_Configuration;
                case ElementType.EventsAndAlarmDB: return HelpMapIds.Event_and_Alarm_Configuration;
                case ElementType.EventsAndAlarmsRow: return HelpMapIds.Event_and_Alarm_Configuration;
                // SNMP and its users share a page, which the SNMPSlave protocol key below also
                // opens for any other element type.
                case ElementType.SNMP: return HelpMapIds.SNMPhelp;
                case ElementType.SNMPUser: return HelpMapIds.SNMPhelp;
                case ElementType.Logging: return HelpMapIds.Configure_Logging;
            }
            // Logic rows of the logic engine and the global (system) variables.
            if (protocolType == "LogicEngineMaster")
                return HelpMapIds.Logic_Variable_Profile;
            // These whole-tree keys are tested before the per-protocol switch, so every element
            // under them opens one page whatever its type; for example, a Channel under
            // GlobalMaster opens System_Variable_Profile.
            if (protocolType == "GlobalMaster")
                return HelpMapIds.System_Variable_Profile;
            // This catches SNMPSlave elements that the device-wide switch did not match, such as a
            // Channel.
            if (protocolType == "SNMPSlave")
                return HelpMapIds.SNMPhelp;
            // Protocol keys are compared exactly, including case, and a null or unknown key
            // matches no case and reaches the NULL return. Each inner switch leaves by break when
            // that protocol has no page for the element type; for example,
            // GetHelpMapId("Modbus_RTU_Slave", ElementType.RChannel) returns NULL.
            switch (protocolType)
            {
                // The serial and TCP DNP3 masters map to the same four pages, so a change here
                // must also be made in the DNP_TCP_Master case.
                case "DNP_Serial_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.DNP3_Master_Channel;
                        // Masters name their node MasterStation and their rows ProfileRow; the
                        // slave cases use SlaveStation and MappedRow instead.
                        case ElementType.MasterStation: return HelpMapIds.DNP3_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.DNP3_Master_Row;
                        case ElementType.RChannel: return HelpMapIds.DNP3_Master_RChannel;
                    }
                    break;
                case "DNP_TCP_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.DNP3_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.DNP3_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.DNP3_Master_Row;
                        case ElementType.RChannel: return HelpMapIds.DNP3_Master_RChannel;
                    }
                    break;
                // The serial and TCP DNP3 slaves share pages. Both Secure Authentication element
                // types open one page, and EVENTCONFIGRTN opens the advanced configuration page.
                case "DNP_Serial_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.DNP3_Slave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.DNP3_Slave_Node;
                        case ElementType.MappedRow: return HelpMapIds.DNP3_Slave_Row;
                        case ElementType.SecureAuthentication: return HelpMapIds.DNP3_Slave_Secure_Authentication;
                        case ElementType.SecureAuthenticationUser: return HelpMapIds.DNP3_Slave_Secure_Authentication;
                        case ElementType.EVENTCONFIGRTN: return HelpMapIds.DNP3_Slave_Advanced_Configuration;
                    }
                    break;
                // This case must stay identical to DNP_Serial_Slave above.
                case "DNP_TCP_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.DNP3_Slave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.DNP3_Slave_Node;
                        case ElementType.MappedRow: return HelpMapIds.DNP3_Slave_Row;
                        case ElementType.SecureAuthentication: return HelpMapIds.DNP3_Slave_Secure_Authentication;
                        case ElementType.SecureAuthenticationUser: return HelpMapIds.DNP3_Slave_Secure_Authentication;
                        case ElementType.EVENTCONFIGRTN: return HelpMapIds.DNP3_Slave_Advanced_Configuration;
                    }
                    break;
                // The two Modbus masters differ only in the channel page, serial or TCP; the node,
                // row, RChannel and TChannel pages are shared.
                case "Modbus_RTU_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.Modbus_Serial_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.Modbus_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.Modbus_Master_Row;
                        case ElementType.RChannel: return HelpMapIds.ModbusMaster_RChannel;
                        case ElementType.TChannel: return HelpMapIds.ModbusMaster_TChannel;
                    }
                    break;
                case "Modbus_TCP_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.Modbus_TCP_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.Modbus_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.Modbus_Master_Row;
                        case ElementType.RChannel: return HelpMapIds.ModbusMaster_RChannel;
                        case ElementType.TChannel: return HelpMapIds.ModbusMaster_TChannel;
                    }
                    break;
                // The Modbus slaves likewise differ only in their channel page.
                case "Modbus_RTU_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.Modbus_Serial_Slave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.Modbus_Slave_Node;
                        case ElementType.MappedRow: return HelpMapIds.Modbus_Slave_Row;
                    }
                    break;
                case "Modbus_TCP_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.Modbus_TCP_Slave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.Modbus_Slave_Node;
                        case ElementType.MappedRow: return HelpMapIds.Modbus_Slave_Row;
                    }
                    break;
                // The IEC 101 master has an RChannel page, but the IEC 104 master below has none,
                // so an RChannel there returns NULL.
                case "IEC_101_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC_101_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.IEC_101_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.IEC_101_Master_Row;
                        case ElementType.RChannel: return HelpMapIds.IEC_101_Master_RChannel;
                    }
                    break;
                case "IEC_101_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC_101_Slave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.IEC_101_Slave_Node;
                        case ElementType.MappedRow: return HelpMapIds.IEC_101_Slave_Row;
                    }
                    break;
                case "IEC_104_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC_104_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.IEC_104_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.IEC_104_Master_Row;
                    }
                    break;
                // Of the IEC slaves, only the 104 slave maps EVENTCONFIGRTN.
                case "IEC_104_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC_104_Slave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.IEC_104_Slave_Node;
                        case ElementType.MappedRow: return HelpMapIds.IEC_104_Slave_Row;
                        case ElementType.EVENTCONFIGRTN: return HelpMapIds.IEC_104_Slave_Advanced_Configuration;
                    }
                    break;
                // The IEC 103 master is the only IEC master with a TChannel page.
                case "IEC_103_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC_103_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.IEC_103_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.IEC_103_Master_Row;
                        case ElementType.RChannel: return HelpMapIds.IEC_103_Master_RChannel;
                        case ElementType.TChannel: return HelpMapIds.IEC103Master_TChannel;
                    }
                    break;
                case "IEC_103_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC_103_Slave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.IEC_103_Slave_Node;
                        case ElementType.MappedRow: return HelpMapIds.IEC_103_Slave_Row;
                    }
                    break;
                // This master has channel, node and row pages only.
                case "Selbevio_Modbus_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.Selbevio_Modbus_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.Selbevio_Modbus_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.Selbevio_Modbus_Master_Row;
                    }
                    break;
                // Recipient is mapped only under this protocol.
                case "RALBETO_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.RALBETO_Inteface_Channel_Parameters;
                        case ElementType.SlaveStation: return HelpMapIds.RALBETO_Inteface_Node_Parameters;
                        case ElementType.Recipient: return HelpMapIds.RALBETO_Inteface_Recepients_Parameters;
                        case ElementType.MappedRow: return HelpMapIds.RALBETO_Inteface_Mapping_Parameters;
                    }
                    break;
                // The file-transfer client's Schedule, Transfer and Folder elements share one
                // page.
                case "FileTransfer_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.FileTransfer_Client_Channel;
                        case ElementType.MasterStation: return HelpMapIds.FileTransfer_Client_Node;
                        case ElementType.Schedule: return HelpMapIds.FileTransfer_Client_ScheduleAndTransfer;
                        case ElementType.Transfer: return HelpMapIds.FileTransfer_Client_ScheduleAndTransfer;
                        case ElementType.Folder: return HelpMapIds.FileTransfer_Client_ScheduleAndTransfer;
                    }
                    break;
                // The file-transfer server has only channel and node pages; its other element
                // types return NULL.
                case "FileTransfer_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.FileTransfer_Server_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.FileTransfer_Server_Node;
                    }
                    break;
                case "RP570_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.RP570Slave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.RP570Slave_Node;
                        case ElementType.MappedRow: return HelpMapIds.RP570Slave_Mapping;
                    }
                    break;
                // Only this protocol maps the Profile element type as well as ProfileRow.
                case "LogicInterface_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.LogicInterface_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.LogicInterface_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.LogicInterface_Master_Row;
                        case ElementType.Profile: return HelpMapIds.LogicInterface_Master_Profile_Config;
                    }
                    break;
                case "RTK_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.RTKMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.RTKMaster_Node;
                        case ElementType.ProfileRow: return HelpMapIds.RTKMaster_Profile;
                    }
                    break;
                // The client tree mixes master elements (node, RCB, GCB, FHTAG and profile rows)
                // with publisher elements; PublisherGCB and MappedRow open the publisher pages.
                case "IEC61850_Client":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC61850Client_Channel;
                        case ElementType.MasterStation: return HelpMapIds.IEC61850Client_Node;
                        case ElementType.RCB: return HelpMapIds.IEC61850Client_Node_RCB;
                        case ElementType.GCB: return HelpMapIds.IEC61850Client_Node_GCB;
                        case ElementType.FHTAG: return HelpMapIds.IEC61850Client_Node_File_Transfer;
                        case ElementType.ProfileRow: return HelpMapIds.IEC61850Client_Node_Profile;
                        case ElementType.PublisherGCB: return HelpMapIds.IEC61850Client_Publisher_GCB;
                        case ElementType.MappedRow: return HelpMapIds.IEC61850Client_Publisher_Mapping;
                    }
                    break;
                // On the server, GCB and PublisherGCB both open the subscriber GCB page, and
                // ProfileRow opens the subscriber profile page. There is no node page here, so
                // MasterStation and SlaveStation return NULL.
                case "IEC61850_Server":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC61850Server_Channel;
                        case ElementType.MappedRow: return HelpMapIds.IEC61850Server_Mapping;
                        case ElementType.GCB: return HelpMapIds.IEC61850Server_Subscriber_GCB;
                        case ElementType.PublisherGCB: return HelpMapIds.IEC61850Server_Subscriber_GCB;
                        case ElementType.ProfileRow: return HelpMapIds.IEC61850Server_Subscriber_Profile;
                    }
                    break;
                case "DLMSMaster":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.DLMSMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.DLMSMaster_Node;
                        case ElementType.ProfileRow: return HelpMapIds.DLMSMaster_Profile;
                    }
                    break;
                // The DLMS slave adds Association and Object pages to the usual channel, node and
                // mapping pages.
                case "DLMSSlave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.DLMSSlave_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.DLMSSlave_Node;
                        case ElementType.MappedRow: return HelpMapIds.DLMSSlave_Mapping;
                        case ElementType.Association: return HelpMapIds.DLMSSlave_Association;
                        case ElementType.Object: return HelpMapIds.DLMSSlave_Object;
                    }
                    break;
                case "SEL_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.SELMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.SELMaster_Node;
                        case ElementType.ProfileRow: return HelpMapIds.SELMaster_Profile;
                        case ElementType.RChannel: return HelpMapIds.SELMaster_RChannel;
                    }
                    break;
                case "EXCOM_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.EXCOMMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.EXCOMMaster_Node;
                        case ElementType.ProfileRow: return HelpMapIds.EXCOMMaster_Profile;
                    }
                    break;
                // MasterStation opens the general node page, and HSBInterface opens the
                // IP-switching page of the same node.
                case "HSB_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.HSBMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.HSBMaster_Node_General;
                        case ElementType.HSBInterface: return HelpMapIds.HSBMaster_Node_IPSwitching;
                        case ElementType.ProfileRow: return HelpMapIds.HSBMaster_Profile;
                    }
                    break;
                case "IEC_1107_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.IEC1107Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.IEC1107Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.IEC1107Master_Profile;
                    }
                    break;
                case "Zigbee_SEP_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.ZigbeeSEPMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.ZigbeeSEPMaster_Node;
                        case ElementType.ProfileRow: return HelpMapIds.ZigbeeSEPMaster_Profile;
                    }
                    break;
                // The event logger master has an RChannel page but no ProfileRow page, so its rows
                // return NULL.
                case "Event_Logger_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.EventLoggerMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.EventLoggerMaster_Node;
                        case ElementType.RChannel: return HelpMapIds.EventLoggerMaster_RChannel;
                    }
                    break;
                // The Courier and SPA masters below map the same five element types, including
                // RChannel and TChannel.
                case "Courier_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.CourierMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.CourierMaster_Node;
                        case ElementType.RChannel: return HelpMapIds.CourierMaster_RChannel;
                        case ElementType.ProfileRow: return HelpMapIds.CourierMaster_Profile;
                        case ElementType.TChannel: return HelpMapIds.CourierMaster_TChannel;
                    }
                    break;
                case "SPA_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.SPAMaster_Channel;
                        case ElementType.MasterStation: return HelpMapIds.SPAMaster_Node;
                        case ElementType.RChannel: return HelpMapIds.SPAMaster_RChannel;
                        case ElementType.ProfileRow: return HelpMapIds.SPAMaster_Profile;
                        case ElementType.TChannel: return HelpMapIds.SPA_Master_TChannel;
                    }
                    break;
                case "Satec_Modbus_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.Satec_Modbus_Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.Satec_Modbus_Master_Node;
                        case ElementType.ProfileRow: return HelpMapIds.Satec_Modbus_Master_Profile;
                    }
                    break;
                // MasterDataSet is mapped only under this master.
                case "C_37118_Master":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.C37118Master_Channel;
                        case ElementType.MasterStation: return HelpMapIds.C37118Master_Node;
                        case ElementType.MasterDataSet: return HelpMapIds.C37118Master_Node_DataSet;
                        case ElementType.ProfileRow: return HelpMapIds.C37118Master_Profile;
                    }
                    break;
                // Address elements of this slave open the node address page.
                case "C_37118_Slave":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.C37118Stream_Channel;
                        case ElementType.SlaveStation: return HelpMapIds.C37118Stream_Node;
                        case ElementType.Address: return HelpMapIds.C37118Stream_Node_Address;
                    }
                    break;
                // The SNTP and transparent peers are neither master nor slave; their elements are
                // Client and Server, or Input and Output.
                case "SNTP_Peer":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.SNTP_Channel;
                        case ElementType.Client: return HelpMapIds.SNTP_Client;
                        case ElementType.Server: return HelpMapIds.SNTP_Server;
                    }
                    break;
                case "Transparent_Peer":
                    switch (elementType)
                    {
                        case ElementType.Channel: return HelpMapIds.Transparent_peer_Channel;
                        case ElementType.Input: return HelpMapIds.Transparent_peer_Input;
                        case ElementType.Output: return HelpMapIds.Transparent_peer_Output;
                    }
                    break;
            }
            // Reached when the protocol key is unknown or null, or when the protocol has no page
            // for elementType. The caller then gets HelpMapIds.NULL rather than an exception.
            return HelpMapIds.NULL;
        }
    }
}
