/*
 * Maps protocol type strings to the concrete configuration objects of a device tree: channels,
 * stations, profile rows, mapped rows, and protocol-specific parts such as triggers, control
 * blocks, schedules and DLMS objects. Callers share one controller obtained through Instance().
 * Each Create or GetNew method switches on an exact protocol type string, either passed in or read
 * from a station or parent, and calls the matching constructor. Unknown types are handled
 * differently per method: some fall back to custom-protocol classes, some throw an exception whose
 * message ends with the type, and the rest return null. Only CreateProfile and CreateMapping link
 * the new node into the parent's child list themselves; the other methods just hand the parent to
 * the constructor.
 */
using System.Windows.Forms;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.Protocols.TCP;
using EasyConnect.EasyConnectObjects.Protocols.TCP.DNPTCPSlave;
using EasyConnect.EasyConnectObjects.Protocols.TCP.IEC104Slave;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;

namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Stateless factory apart from its single instance. Every method is a switch from a protocol
    /// type string to constructors, so adding a protocol usually means adding a case to each
    /// relevant method below. The same string spellings must be used in all of them, for example
    /// "DNP_TCP_Slave" or "C_37118_Master".
    /// </summary>
    public class ProtocolController
    {
        /// <summary>
        /// Holds the one shared controller. It stays null until the first call to Instance()
        /// creates it, and is never reset afterwards.
        /// </summary>
        private static ProtocolController instance = null;

        /// <summary>
        /// Creates the controller on the first call and returns that same object on every later
        /// call, so all callers work with one instance.
        /// </summary>
        public static ProtocolController Instance()
        {
            if (instance == null)
            {
                instance = new ProtocolController();
            }
            return instance;
        }

        /// <summary>
        /// Private so that Instance() is the only way to obtain a controller.
        /// </summary>
        private ProtocolController()
        {

        }


        /// <summary>
        /// Builds the channel object for a protocol type under parent, numbered channelNo. Every
        /// listed type maps to one dedicated channel class. Unlisted types get a
        /// CustomProtocolChannel, so a channel object is always returned.
        /// </summary>
        public Channel CreateChannnel(GenericObject parent, string protocolType, int channelNo)
        {
            Channel protocolChannel = null;

            // C# compares switch strings ordinally and case-sensitively. For example,
            // "modbus_rtu_master" does not match the Modbus case and produces a
            // CustomProtocolChannel carrying that text. A null type matches no case and also goes
            // to the default branch.
            switch (protocolType)
            {
                case "IEC_101_Master":
                    protocolChannel = new IEC101MasterChannel(parent, channelNo);
                    break;

                case "DNP_Serial_Slave":
                    protocolChannel = new DNPSerialSlaveChannel(parent, channelNo);
                    break;
                case "DNP_Serial_Master":
                    protocolChannel = new DNPSerialMasterChannel(parent, channelNo);
                    break;

                case "IEC_104_Master":
                    protocolChannel = new IEC104MasterChannel(parent, channelNo);
                    break;

                case "IEC_1107_Master":
                    protocolChannel = new IEC1107MasterChannel(parent, channelNo);
                    break;
                case "IEC_103_Master":
                    protocolChannel = new IEC103MasterChannel(parent, channelNo);
                    break;
                case "IEC_103_Slave":
                    protocolChannel = new IEC103SlaveChannel(parent, channelNo);
                    break;
                case "IEC_101_Slave":
                    protocolChannel = new IEC101SlaveChannel(parent, channelNo);
                    break;
                case "IEC_104_Slave":
                    protocolChannel = new IEC104SlaveChannel(parent, channelNo);
                    break;
                case "SPA_Master":
                    protocolChannel = new SPAMasterChannel(parent, channelNo);
                    break;
                case "Modbus_RTU_Master":
                    protocolChannel = new ModbusRTUMasterChannel(parent, channelNo);
                    break;
                case "Modbus_RTU_Slave":
                    protocolChannel = new ModbusRTUSlaveChannel(parent, channelNo);
                    break;
                case "Transparent_Peer":
                    protocolChannel = new TransparentChannel(parent, channelNo);
                    break;
                case "Modbus_TCP_Master":
                    protocolChannel = new ModbusTCPMasterChannel(parent, channelNo);
                    break;
                case "Modbus_TCP_Slave":
                    protocolChannel = new ModbusTCPSlaveChannel(parent, channelNo);
                    break;
                case "DNP_TCP_Master":
                    protocolChannel = new DNPTCPMasterChannel(parent, channelNo);
                    break;
                case "DNP_TCP_Slave":
                    protocolChannel = new DNPTCPSlaveChannel(parent, channelNo);
                    break;
                case "IEC61850_Server":
                    protocolChannel = new IEC61850ServerChannel(parent, channelNo);
                    break;
                case "IEC61850_Client":
                    protocolChannel = new IEC61850ClientChannel(parent, channelNo);
                    break;
                case "C_37118_Master":
                    protocolChannel = new C37118MasterChannel(parent, channelNo);
                    break;
                case "C_37118_Slave":
                    // The slave type of this protocol builds a stream channel. CreateStation and
                    // CreateAddress use the same "C_37118_Slave" string for their stream objects.
                    protocolChannel = new C37118StreamChannel(parent, channelNo);
                    break;
                case "SNTP_Peer":
                    protocolChannel = new SNTPChannel(parent, channelNo);
                    break;
                case "HSB_Master":
                    protocolChannel = new HSBMasterChannel(parent, channelNo);
                    break;
                case "SEL_Master":
                    protocolChannel = new SELMasterChannel(parent, channelNo);
                    break;
                case "ICCP_Peer":
                    protocolChannel = new ICCPPeerChannel(parent, channelNo);
                    break;
                case "Courier_Master":
                    protocolChannel = new CourierChannel(parent, channelNo);
                    break;
                case "NMEA0183_Slave":
                    protocolChannel = new NMEA0183SlaveChannel(parent, channelNo);
                    break;
                case "IOBoard_Master":
                    protocolChannel = new IOBoardMasterChannel(parent, channelNo);
                    break;
                case "SEPAM_Modbus_Master":
                    protocolChannel = new SEPAMModbusMasterChannel(parent, channelNo);
                    break;
                case "Selbevio_Modbus_Master":
                    protocolChannel = new SelbevioModbusMasterChannel(parent, channelNo);
                    break;
                case "RALBETO_Slave":
                    protocolChannel = new RALBETOSlaveChannel(parent, channelNo);
                    break;
                case "FileTransfer_Master":
                    // The Master/Slave suffix of the file transfer types selects the client or
                    // server side. CreateStation and CreateSchedule use the same pairing.
                    protocolChannel = new FileTransferClientChannel(parent, channelNo);
                    break;
                case "FileTransfer_Slave":
                    protocolChannel = new FileTransferServerChannel(parent, channelNo);
                    break;
                case "DLMSMaster":
                    protocolChannel = new DLMSMasterChannel(parent, channelNo);
                    break;
                case "LogicInterface_Master":
                    protocolChannel = new LogicInterfaceMasterChannel(parent, channelNo);
                    break;
                case "RP570_Slave":
                    protocolChannel = new RP570SlaveChannel(parent, channelNo);
                    break;
                case "RP570_Master":
                    protocolChannel = new RP570MasterChannel(parent, channelNo);
                    break;
                case "RTK_Master":
                    protocolChannel = new RTKMasterChannel(parent, channelNo);
                    break;
                case "SPORT_Master":
                    protocolChannel = new SPORTMasterChannel(parent, channelNo);
                    break;
                case "DLMSSlave":
                    protocolChannel = new DLMSSlaveChannel(parent, channelNo);
                    break;
                case "SNMPSlave":
                    protocolChannel = new SNMPSlaveChannel(parent, channelNo);
                    break;
                case "EXCOM_Master":
                    protocolChannel = new EXCOMMasterChannel(parent, channelNo);
                    break;
                case "Zigbee_SEP_Master":
                    protocolChannel = new ZigbeeSEPMasterChannel(parent, channelNo);
                    break;
                case "FRTU_IO":
                    protocolChannel = new FRTUMasterChannel(parent, channelNo);
                    break;
                case "Event_Logger_Master":
                    protocolChannel = new EventLoggerMasterChannel(parent, channelNo);
                    break;
                case "MRTU_IO":
                    protocolChannel = new MRTUMasterChannel(parent, channelNo);
                    break;
                case "LogicEngineMaster":
                    protocolChannel = new LogicEngineMasterChannel(parent, channelNo);
                    break;
                case "GlobalMaster":
                    protocolChannel = new GlobalMasterChannel(parent, channelNo);
                    break;
                case "Satec_Modbus_Master":
                    protocolChannel = new SatecModbusMasterChannel(parent, channelNo);
                    break;
                case "PROCOME_Master":
                    protocolChannel = new ProcomeMasterChannel(parent, channelNo);
                    break;
                // "DLMS_API" and "DLMS_TUNNEL" have their own channel classes here, but
                // CreateStation has no case for them. Stations of these types are built by its
                // default branch as CustomProtocolNode.
                case "DLMS_API":
                    protocolChannel = new DLMSApi(parent, channelNo);
                    break;
                case "DLMS_TUNNEL":
                    protocolChannel = new DLMSTunnel(parent, channelNo);
                    break;
                default:
                    // The custom channel receives protocolType itself, so the type name survives
                    // for types this switch does not know. Because every branch assigns a new
                    // object, this method never returns null.
                    protocolChannel = new CustomProtocolChannel(parent, channelNo, protocolType);
                    break;
            }

            return protocolChannel;
        }

        /// <summary>
        /// Builds the station for a protocol type under parent, numbered stationNo. elementType
        /// picks between variants for protocols that have more than one kind of station. devCtlr is
        /// passed only to the IEC_103_Master and C_37118_Master stations. The result is null only
        /// in the peer cases where elementType matches none of the listed kinds.
        /// </summary>
        public Station CreateStation(DeviceController devCtlr, ElementType elementType, GenericObject parent, string protocolType, uint stationNo)
        {
            Station protocolStation = null;

            switch (protocolType)
            {
                case "IEC_101_Master":
                    protocolStation = new IEC101MasterStation(parent, stationNo);
                    break;
                case "DNP_Serial_Slave":
                    protocolStation = new DNPSerialSlaveStation(parent, stationNo);
                    break;
                case "DNP_Serial_Master":
                    protocolStation = new DNPSerialMasterStation(parent, stationNo);
                    break;

                case "IEC_104_Master":
                    protocolStation = new IEC104MasterStation(parent, stationNo);
                    break;
                case "IEC_1107_Master":
                    protocolStation = new IEC1107MasterStation(parent, stationNo);
                    break;
                case "IEC_103_Master":
                    // Only this constructor and the C_37118_Master one receive the device
                    // controller; every other station is built from parent and number alone.
                    protocolStation = new IEC103MasterStation(devCtlr, parent, stationNo);
                    break;
                case "IEC_103_Slave":
                    protocolStation = new IEC103SlaveStation(parent, stationNo);
                    break;
                case "IEC_101_Slave":
                    protocolStation = new IEC101SlaveStation(parent, stationNo);
                    break;
                case "IEC_104_Slave":
                    protocolStation = new IEC104SlaveStation(parent, stationNo);
                    break;
                case "SPA_Master":
                    protocolStation = new SPAMasterStation(parent, stationNo);
                    break;
                case "Modbus_RTU_Master":
                    protocolStation = new ModbusRTUMasterStation(parent, stationNo);
                    break;
                case "Modbus_RTU_Slave":
                    protocolStation = new ModbusRTUSlaveStation(parent, stationNo);
                    break;
                case "Transparent_Peer":
                    // The transparent peer builds an input or an output object. For any other
                    // elementType neither branch runs, and null is returned.
                    if (elementType == ElementType.Input)
                    {
                        protocolStation = new TransparentInput(parent, stationNo);
                    }
                    else if (elementType == ElementType.Output)
                    {
                        protocolStation = new TransparentOutput(parent, stationNo);
                    }

                    break;
                case "Modbus_TCP_Master":
                    protocolStation = new ModbusTCPMasterStation(parent, stationNo);
                    break;
                case "Modbus_TCP_Slave":
                    protocolStation = new ModbusTCPSlaveStation(parent, stationNo);
                    break;
                case "DNP_TCP_Master":
                    protocolStation = new DNPTCPMasterStation(parent, stationNo);
                    break;
                case "DNP_TCP_Slave":
                    protocolStation = new DNPTCPSlaveStation(parent, stationNo);
                    break;
                case "IEC61850_Server":
                    // A SlaveStation element builds the server station itself. Every other element
                    // type, not only MasterStation, builds a subscriber station.
                    if (elementType == ElementType.SlaveStation)
                    {
                        protocolStation = new IEC61850ServerStation(parent, stationNo);
                    }
                    else
                    {
                        protocolStation = new IEC61850ServerSubscriberStation(parent, stationNo);
                    }
                    break;
                case "IEC61850_Client":
                    // Mirrors the server case with the roles reversed. MasterStation builds the
                    // client station, and any other element type builds a GOOSE publisher station.
                    if (elementType == ElementType.MasterStation)
                    {
                        protocolStation = new IEC61850ClientStation(parent, stationNo);
                    }
                    else
                    {
                        protocolStation = new IEC61850ClientGOOSEPublisherStation(parent, stationNo);
                    }

                    break;
                case "C_37118_Master":
                    protocolStation = new C37118MasterStation(devCtlr, parent, stationNo);
                    break;
                case "C_37118_Slave":
                    protocolStation = new C37118StreamStation(parent, stationNo);
                    break;
                case "SNTP_Peer":
                    // Chosen by elementType Server or Client. Any other value leaves
                    // protocolStation null.
                    if (elementType == ElementType.Server)
                    {
                        protocolStation = new SNTPAddServer(parent, stationNo);
                    }
                    else if (elementType == ElementType.Client)
                    {
                        protocolStation = new SNTPAddClient(parent, stationNo);
                    }

                    break;
                case "HSB_Master":
                    protocolStation = new HSBMasterStation(parent, stationNo);
                    break;
                case "SEL_Master":
                    protocolStation = new SELMasterStation(parent, stationNo);
                    break;
                case "ICCP_Peer":
                    // MasterStation maps to the client side and SlaveStation to the server side.
                    // Other element types return null.
                    if (elementType == ElementType.MasterStation)
                    {
                        protocolStation = new ICCPPeerClientStation(parent, stationNo);
                    }
                    else if (elementType == ElementType.SlaveStation)
                    {
                        protocolStation = new ICCPPeerServerStation(parent, stationNo);
                    }
                    break;
                case "Courier_Master":
                    protocolStation = new CourierStation(parent, stationNo);
                    break;
                case "NMEA0183_Slave":
                    protocolStation = new NMEA0183SlaveStation(parent, stationNo);
                    break;
                case "IOBoard_Master":
                    protocolStation = new IOBoardMasterStation(parent, stationNo);
                    break;
                case "SEPAM_Modbus_Master":
                    protocolStation = new SEPAMModbusMasterStation(parent, stationNo);
                    break;
                case "Selbevio_Modbus_Master":
                    protocolStation = new SelbevioModbusMasterStation(parent, stationNo);
                    break;
                case "RALBETO_Slave":
                    protocolStation = new RALBETOSlaveStation(parent, stationNo);
                    break;
                case "FileTransfer_Master":
                    protocolStation = new FileTransferClientStation(parent, stationNo);
                    break;
                case "FileTransfer_Slave":
                    protocolStation = new FileTransferServerStation(parent, stationNo);
                    break;
                case "DLMSMaster":
                    protocolStation = new DLMSMasterStation(parent, stationNo);
                    break;
                case "LogicInterface_Master":
                    protocolStation = new LogicInterfaceMasterStation(parent, stationNo);
                    break;
                case "RP570_Slave":
                    protocolStation = new RP570SlaveStation(parent, stationNo);
                    break;
                case "RP570_Master":
                    protocolStation = new RP570MasterStation(parent, stationNo);
                    break;
                case "RTK_Master":
                    protocolStation = new RTKMasterStation(parent, stationNo);
                    break;
                case "SPORT_Master":
                    protocolStation = new SPORTMasterStation(parent, stationNo);
                    break;
                case "DLMSSlave":
                    protocolStation = new DLMSSlaveStation(parent, stationNo);
                    break;
                case "SNMPSlave":
                    protocolStation = new SNMPSlaveStation(parent, stationNo);
                    break;
                case "EXCOM_Master":
                    protocolStation = new EXCOMMasterStation(parent, stationNo);
                    break;
                case "Event_Logger_Master":
                    protocolStation = new EventLoggerMasterStation(parent, stationNo);
                    break;
                case "Zigbee_SEP_Master":
                    protocolStation = new ZigbeeSEPMasterStation(parent, stationNo);
                    break;
                case "FRTU_IO":
                    protocolStation = new FRTUMasterStation(parent, stationNo);
                    break;
                case "MRTU_IO":
                    protocolStation = new MRTUMasterStation(parent, stationNo);
                    break;
                case "LogicEngineMaster":
                    protocolStation = new LogicEngineMasterStation(parent, stationNo);
                    break;
                case "GlobalMaster":
                    protocolStation = new GlobalMasterStation(parent, stationNo);
                    break;
                case "Satec_Modbus_Master":
                    protocolStation = new SatecModbusMasterStation(parent, stationNo);
                    break;
                case "PROCOME_Master":
                    protocolStation = new ProcomeMasterStation(parent, stationNo);
                    break;
                default:
                    // Unknown types become a CustomProtocolNode that keeps both the type string
                    // and elementType, so a custom protocol can still tell its kinds of node
                    // apart.
                    protocolStation = new CustomProtocolNode(parent, stationNo, protocolType, elementType);
                    break;
            }

            return protocolStation;
        }

        /// <summary>
        /// Creates a node named "Profile" under parent. It is keyed by protocol type and by the
        /// device ID taken from the parent's key, and it is attached to the parent in both
        /// directions. Each call appends another child, so calling twice adds two profile nodes.
        /// </summary>
        public GenericObject CreateProfile(GenericObject parent, string protocoltype)

        {
            GenericObject profile = new GenericObject();
            // parent.Elementkey is read unconditionally, so parent must not be null. The device ID
            // derived from it becomes part of the new key.
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            profile.Elementkey = KeyGenerator.CreateKey(ElementType.Profile, protocoltype, devID);
            profile.ElementType = ElementType.Profile;
            profile.Name = "Profile";
            profile.Parent = parent;

            // Setting Parent alone would leave the node invisible to code that walks the parent's
            // children. Adding it here makes the link two-way before the node is returned.
            parent.ChildList.Add(profile);

            return profile;
        }
        /// <summary>
        /// Same steps as CreateProfile, but the node gets the Mapping element type, the name
        /// "Mapping", and a key built with ElementType.Mapping.
        /// </summary>
        public GenericObject CreateMapping(GenericObject parent, string protocoltype)

        {
            GenericObject mapping = new GenericObject();
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            mapping.Elementkey = KeyGenerator.CreateKey(ElementType.Mapping, protocoltype, devID);
            mapping.ElementType = ElementType.Mapping;
            mapping.Name = "Mapping";
            mapping.Parent = parent;

            parent.ChildList.Add(mapping);

            return mapping;
        }

        /// <summary>
        /// Builds an empty profile row for a station, picking the row class from the station's own
        /// ProtocolType. After construction, master-specific parameters are added to the row, and
        /// logic parameters are added for every type except LogicEngineMaster. isDiagPoint, rowType
        /// and isLoad are forwarded only to constructors that take them.
        /// </summary>
        public Row GetNewProfileRow(Station parentStation, bool isDiagPoint, RowType rowType, bool isLoad)
        {
            Row row = null;

            // The type comes from the station rather than from a separate argument, so a row
            // always matches the station it was requested for.
            switch (parentStation.ProtocolType)
            {
                case "IEC_101_Master":
                    row = new IEC101MasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "IEC_103_Master":
                    row = new IEC103MasterRow(parentStation, isDiagPoint, rowType, isLoad);
                    break;
                case "DNP_Serial_Master":
                    row = new DNPSerialMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "IEC_104_Master":
                    row = new IEC104MasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "IEC_1107_Master":
                    row = new IEC1107MasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "DNP_TCP_Master":
                    row = new DNPTCPMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "SPA_Master":
                    row = new SPAMasterRow(parentStation, isDiagPoint, rowType, isLoad);
                    break;
                case "Modbus_RTU_Master":
                    // The Modbus and SEL row constructors take rowType before isDiagPoint, unlike
                    // the IEC 103, SPA, Courier and PROCOME rows. Keep that order when editing
                    // these calls.
                    row = new ModbusRTUMasterRow(parentStation, rowType, isDiagPoint, isLoad);
                    break;
                case "Modbus_TCP_Master":
                    row = new ModbusTCPMasterRow(parentStation, rowType, isDiagPoint, isLoad);
                    break;
                case "IEC61850_Client":
                    // Only a client MasterStation gets a row here. A publisher station leaves row
                    // unassigned.
                    if (parentStation.ElementType == ElementType.MasterStation)
                    {
                        row = new IEC61850ClientRow(parentStation, isDiagPoint, rowType, isLoad);
                    }
                    break;
                case "IEC61850_Server":
                    // The master side of the server protocol gets a subscriber row carrying
                    // isDiagPoint. The slave side gets an IEC61850ServerRow built with no
                    // arguments.
                    if (parentStation.ElementType == ElementType.MasterStation)
                    {
                        row = new IEC61850ServerSubscriberRow(parentStation, isDiagPoint);
                    }
                    else if (parentStation.ElementType == ElementType.SlaveStation)
                    {
                        row = new IEC61850ServerRow();
                    }

                    break;
                case "SNTP_Peer":
                    // The SNTP variant is recognised by the station's displayName containing
                    // "Client", using an ordinal, case-sensitive test, rather than by its element
                    // type.
                    if (parentStation.displayName.Contains("Client"))
                    {
                        row = new SNTPClientRow(parentStation, rowType);
                    }                    
                    break;
                case "C_37118_Master":
                    // The C37118 and event logger rows take only isDiagPoint and never see the
                    // station.
                    row = new C37118MasterRow(isDiagPoint);
                    break;
                case "HSB_Master":
                    row = new HSBMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "SEL_Master":
                    row = new SELMasterRow(parentStation, rowType, isDiagPoint, isLoad);
                    break;
                case "ICCP_Peer":
                    if (parentStation.ElementType == ElementType.MasterStation)
                    {
                        row = new ICCPPeerClientRow(parentStation, isDiagPoint, isLoad);
                    }
                    else if (parentStation.ElementType == ElementType.SlaveStation)
                    {
                        row = new ICCPPeerServerRow();
                    }
                    break;
                case "Courier_Master":
                    row = new CourierMasterRow(parentStation, isDiagPoint, rowType, isLoad);
                    break;
                case "IOBoard_Master":
                    row = new IOBoardMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "SEPAM_Modbus_Master":
                    row = new SEPAMModbusMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "Selbevio_Modbus_Master":
                    row = new SelbevioModbusMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "DLMSMaster":
                    // The cast requires parentStation to really be a DLMSMasterStation, which is
                    // what CreateStation builds for "DLMSMaster". The station's application
                    // context value is passed to the row, together with a literal 0 in the fourth
                    // position.
                    row = new DLMSMasterRow(parentStation, isDiagPoint, ((DLMSMasterStation)parentStation).GetApplicationContextValue(), 0, isLoad);
                    break;
                case "LogicInterface_Master":
                    row = new LogicInterfaceMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "RP570_Master":
                    row = new RP570MasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "RTK_Master":
                    row = new RTKMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "SPORT_Master":
                    row = new SPORTMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "EXCOM_Master":
                    row = new EXCOMMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "Zigbee_SEP_Master":
                    row = new ZigbeeSEPMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "IEC_101_Slave":
                    // The slave rows take only the station. The diagnostic, row type and load
                    // flags are not passed to them.
                    row = new IEC101SlaveRow(parentStation);
                    break;
                case "IEC_103_Slave":
                    row = new IEC103SlaveRow(parentStation);
                    break;
                case "DNP_Serial_Slave":
                    row = new DNPSerialSlaveRow(parentStation);
                    break;
                case "Modbus_RTU_Slave":
                    row = new ModbusRTUSlaveRow(parentStation);
                    break;
                case "RP570_Slave":
                    row = new RP570SlaveRow(parentStation);
                    break;
                case "DNP_TCP_Slave":
                    row = new DNPTCPSlaveRow(parentStation);
                    break;
                case "IEC_104_Slave":
                    row = new IEC104SlaveRow(parentStation);
                    break;
                case "Modbus_TCP_Slave":
                    row = new ModbusTCPSlaveRow(parentStation);
                    break;
                case "Event_Logger_Master":
                    row = new EventLoggerMasterRow(isDiagPoint);
                    break;
                case "LogicEngineMaster":
                    // The logic engine row is always built as RowType.NORMAL, whatever rowType the
                    // caller passed.
                    row = new LogicEngineMasterRow(parentStation, RowType.NORMAL);
                    break;
                case "GlobalMaster":
                    row = new GlobalMasterRow(parentStation, isLoad);
                    break;
                case "Satec_Modbus_Master":
                    row = new SatecModbusMasterRow(parentStation, isDiagPoint, isLoad);
                    break;
                case "PROCOME_Master":
                    row = new ProcomeMasterRow(parentStation, isDiagPoint, rowType, isLoad);
                    break;
                default:
                    // Unknown types get a CustomProtocolRow built from the station and both flags.
                    row = new CustomProtocolRow(parentStation, isDiagPoint, isLoad);
                    break;
            }            
            // Runs for every row, whichever branch built it, so it needs a row object from the
            // switch.
            row.addMasterSpecificParameters();
            // The logic engine row is the only one that skips the logic parameters; every other
            // row gets them with the station and isLoad.
            if (parentStation.ProtocolType != "LogicEngineMaster")
            {
                row.addLogicParameters(parentStation, isLoad);
            }
            return row;
        }

        /// <summary>
        /// Builds a row in parentStation that mirrors mapFromRow, numbered mRowNum. The signal
        /// direction is first adjusted to the pairing of master and slave stations, then the row
        /// class is picked from the target station's ProtocolType. Types without a case throw,
        /// unless the station's parent marks them as custom.
        /// </summary>
        public Row GetNewMappedRow(Station parentStation, Row mapFromRow, int mRowNum)
        {
            Row row = null;

            // mapFromRow.Parent is read unconditionally below, so the source row must already
            // belong to a station.
            BasicTypes profileType = mapFromRow.BasicType;
            // Mapping from a master station into another master station turns inputs into outputs.
            // For example, an ANALOG_INPUT read by one master becomes an ANALOG_OUTPUT on the
            // target master.
            if (mapFromRow.Parent.ElementType == ElementType.MasterStation 
                && parentStation.ElementType == ElementType.MasterStation)
            {
                if (profileType == BasicTypes.ANALOG_INPUT)
                {
                    profileType = BasicTypes.ANALOG_OUTPUT;
                }
                if (profileType == BasicTypes.DIGITAL_INPUT)
                {
                    profileType = BasicTypes.DIGITAL_OUTPUT;
                }
            }
            // Slave to slave is the reverse: a DIGITAL_OUTPUT source becomes a DIGITAL_INPUT. Both
            // tests read the same source element type, so at most one of the two blocks changes
            // profileType. Master-to-slave and slave-to-master mappings, and other basic types,
            // pass through unchanged.
            if (mapFromRow.Parent.ElementType == ElementType.SlaveStation
                && parentStation.ElementType == ElementType.SlaveStation)
            {
                if (profileType == BasicTypes.ANALOG_OUTPUT)
                {
                    profileType = BasicTypes.ANALOG_INPUT;
                }
                if (profileType == BasicTypes.DIGITAL_OUTPUT)
                {
                    profileType = BasicTypes.DIGITAL_INPUT;
                }
            }
            // Types with no case here, such as "SEL_Master" or "GlobalMaster", reach the default
            // branch and throw unless the PID test passes.
            switch (parentStation.ProtocolType)
            {
                case "IEC_101_Master":
                    row = new IEC101MasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "IEC_101_Slave":
                    row = new IEC101SlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "IEC_103_Master":
                    row = new IEC103MasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "IEC_103_Slave":
                    row = new IEC103SlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "IEC_104_Master":
                    row = new IEC104MasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "IEC_104_Slave":
                    row = new IEC104SlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "DNP_Serial_Master":
                    row = new DNPSerialMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "DNP_Serial_Slave":
                    row = new DNPSerialSlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "DNP_TCP_Master":
                    row = new DNPTCPMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "DNP_TCP_Slave":
                    row = new DNPTCPSlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "SPA_Master":
                    row = new SPAMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "Modbus_RTU_Master":
                    row = new ModbusRTUMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "Modbus_RTU_Slave":
                    row = new ModbusRTUSlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "Modbus_TCP_Master":
                    row = new ModbusTCPMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "Modbus_TCP_Slave":
                    row = new ModbusTCPSlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "IEC61850_Client":
                    // Two independent tests, not an if/else. MasterStation builds a client row,
                    // SlaveStation builds a publisher row, and any other element type returns
                    // null.
                    if (parentStation.ElementType == ElementType.MasterStation)
                    {
                        row = new IEC61850ClientRow(parentStation, profileType, mapFromRow, mRowNum);
                    }
                    if (parentStation.ElementType == ElementType.SlaveStation)
                    {
                        row = new IEC61850ClientPublisherRow(parentStation, profileType, mapFromRow, mRowNum);
                    }
                    break;
                case "IEC61850_Server":
                    if (parentStation.ElementType == ElementType.MasterStation)
                    {
                        // The subscriber row takes only the adjusted type; the source row and
                        // number are not passed to it.
                        row = new IEC61850ServerSubscriberRow(parentStation, profileType);
                    }

                    if (parentStation.ElementType == ElementType.SlaveStation)
                    {
                        row = new IEC61850ServerRow(parentStation, profileType, mapFromRow, mRowNum);
                    }
                    break;
                case "C_37118_Master":
                    row = new C37118MasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "HSB_Master":
                    // The HSB, LogicInterface, EXCOM and Zigbee rows are built from profileType
                    // alone.
                    row = new HSBMasterRow(profileType);
                    break;
                case "ICCP_Peer":
                    if (parentStation.ElementType == ElementType.MasterStation)
                    {
                        row = new ICCPPeerClientRow(parentStation, profileType, mapFromRow, mRowNum);
                    }
                    else if (parentStation.ElementType == ElementType.SlaveStation)
                    {
                        row = new ICCPPeerServerRow(parentStation, profileType, mapFromRow, mRowNum);
                    }
                    break;
                case "Courier_Master":
                    row = new CourierMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "IOBoard_Master":
                    row = new IOBoardMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "SEPAM_Modbus_Master":
                    row = new SEPAMModbusMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "Selbevio_Modbus_Master":
                    row = new SelbevioModbusMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "RALBETO_Slave":
                    row = new RALBETOSlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "DLMSMaster":
                    // Same cast as in GetNewProfileRow: the target must be a DLMSMasterStation,
                    // and its application context value is passed along with the source row.
                    row = new DLMSMasterRow(parentStation, profileType, ((DLMSMasterStation)parentStation).GetApplicationContextValue(), mapFromRow, mRowNum);
                    break;
                case "LogicInterface_Master":
                    row = new LogicInterfaceMasterRow(profileType);
                    break;
                case "RP570_Master":
                    row = new RP570MasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "RP570_Slave":
                    row = new RP570SlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "RTK_Master":
                    row = new RTKMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "SPORT_Master":
                    row = new SPORTMasterRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "EXCOM_Master":
                    row = new EXCOMMasterRow( profileType);
                    break;
                case "DLMSSlave":
                    row = new DLMSSlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "SNMPSlave":
                    row = new SNMPSlaveRow(parentStation, profileType, mapFromRow, mRowNum);
                    break;
                case "Zigbee_SEP_Master":
                    row = new ZigbeeSEPMasterRow(profileType);
                    break;
                default:
                    // The test short-circuits. A station with no parent, or whose parent has no
                    // "PID" parameter, goes straight to the exception. Otherwise the parameter's
                    // XmlInnerText must equal the literal "53" exactly for a custom row to be
                    // built.
                    if (parentStation.Parent != null && parentStation.Parent.Parameters.ContainsKey("PID")
                        && ((Parameter)(parentStation.Parent.Parameters["PID"])).XmlInnerText == "53")
                    {
                        row = new CustomProtocolRow(parentStation, profileType, mapFromRow, mRowNum);
                    }
                    else
                    {
                        // The message is the localized resource text, a space, and the target
                        // protocol type, so callers can report which type cannot be mapped.
                        throw new System.Exception(Resource.nomappingisdefinedfor + " " + parentStation.ProtocolType);
                    }
                    break;
            }
            return row;
        }

        /// <summary>
        /// Builds a numbered trigger for the SPA and Modbus RTU/TCP masters. Any other type throws,
        /// and the message names that type.
        /// </summary>
        public Trigger CreateTrigger(string protocolType, int triggerNo)
        {
            Trigger trigger = null;

            switch (protocolType)
            {
                case "SPA_Master":
                    trigger = new SPAMasterTrigger(triggerNo);
                    break;
                case "Modbus_RTU_Master":
                    trigger = new ModbusRTUMasterTrigger(triggerNo);
                    break;
                case "Modbus_TCP_Master":
                    trigger = new ModbusTCPMasterTrigger(triggerNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreatetriggerfor + " " + protocolType);
            }

            return trigger;
        }

        /// <summary>
        /// Counterpart of CreateTrigger with the same three supported types and the same
        /// throw-on-unknown rule, building trigger actions instead.
        /// </summary>
        public TriggerAction CreateTriggerAction(string protocolType, int triggerActionNo)
        {
            TriggerAction triggerAction = null;

            switch (protocolType)
            {
                case "SPA_Master":
                    triggerAction = new SPAMasterTriggerAction(triggerActionNo);
                    break;
                case "Modbus_RTU_Master":
                    triggerAction = new ModbusRTUMasterTriggerAction(triggerActionNo);
                    break;
                case "Modbus_TCP_Master":
                    triggerAction = new ModbusTCPMasterTriggerAction(triggerActionNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreatetriggeractionfor + " " + protocolType);
            }

            return triggerAction;
        }

        /// <summary>
        /// Only the IEC 61850 client has report control blocks. Any other type returns null without
        /// an exception.
        /// </summary>
        public ReportControlBlock CreateRCB(string protocolType, int rcbNumber)
        {
            ReportControlBlock repCtrlBlock = null;

            switch (protocolType)
            {
                case "IEC61850_Client":
                    repCtrlBlock = new IEC61850ClientRCB(rcbNumber);
                    break;
            }

            return repCtrlBlock;
        }

        /// <summary>
        /// Picks a GOOSE control block class from the station's protocol type and element type. A
        /// client master gets a client GCB, a client of any other element type gets a publisher
        /// GCB, and a server master gets a subscriber GCB. Every other combination returns null.
        /// </summary>
        public GCB CreateGCB(Station station, int gcbNumber)
        {
            GCB goosectrlBlock = null;
            // Opening a project loads publisher and subscriber blocks, whose number the file
            // does not hold, with number 0: they take the station's next one.
            if (gcbNumber == 0)
                gcbNumber = station.GetNextGCBNumber();

            // The number is resolved before this switch, so the station is asked for its next
            // number even when no block is built.
            switch (station.ProtocolType)
            {
                case "IEC61850_Client":
                    if (station.ElementType == ElementType.MasterStation)
                    {
                        goosectrlBlock = new IEC61850ClientGCB(gcbNumber);
                    }
                    else
                    {
                        goosectrlBlock = new IEC61850ClientGOOSEPublisherGCB(gcbNumber);
                    }                    
                    break;
                case "IEC61850_Server":
                    if (station.ElementType == ElementType.MasterStation)
                    {
                        goosectrlBlock = new IEC61850ServerSubscriberGCB(gcbNumber);
                    }
                    break;
            }

            return goosectrlBlock;
        }

        /// <summary>
        /// Builds the R channel for the listed types. Unlisted types return null, so callers must
        /// check the result.
        /// </summary>
        public RChannel CreateR_Channnel(GenericObject parent, string protocolType, int rChannelNo)
        {
            RChannel protocolChannel = null;

            switch (protocolType)
            {
                case "Modbus_RTU_Master":
                    protocolChannel = new ModbusRTUMasterRChannel(parent, rChannelNo);
                    break;
                case "Modbus_RTU_Slave":
                    protocolChannel = new ModbusRTUSlaveRChannel(parent, rChannelNo);
                    break;
                case "DNP_Serial_Master":
                    protocolChannel = new DNPSerialMasterRChannel(parent, rChannelNo);
                    break;
                case "DNP_Serial_Slave":
                    protocolChannel = new DNPSerialSlaveRChannel(parent, rChannelNo);
                    break;
                case "IEC_104_Slave":
                    protocolChannel = new IEC104SlaveRChannel(parent, rChannelNo);
                    break;
                case "IEC_101_Master":
                    protocolChannel = new IEC101MasterRChannel(parent, rChannelNo);
                    break;
                case "Courier_Master":
                    protocolChannel = new CourierMasterRChannel(parent, rChannelNo);
                    break;
                case "SPA_Master":
                    protocolChannel = new SPAMasterRChannel(parent, rChannelNo);
                    break;
                case "SEL_Master":
                    protocolChannel = new SELMasterRChannel(parent, rChannelNo);
                    break;
                case "IEC_103_Master":
                    protocolChannel = new IEC103MasterRChannel(parent, rChannelNo);
                    break;
                case "Event_Logger_Master":
                    protocolChannel = new EventLoggerMasterRChannel(parent, rChannelNo);
                    break;
                case "PROCOME_Master":
                    protocolChannel = new ProcomeMasterRChannel(parent, rChannelNo);
                    break;
            }
            return protocolChannel;
        }

        /// <summary>
        /// Same shape as CreateR_Channnel for T channels, with a shorter list of types. Unlisted
        /// types return null.
        /// </summary>
        public TChannel CreateT_Channnel(GenericObject parent, string protocolType, int tChannelNo)
        {
            TChannel protocolChannel = null;

            switch (protocolType)
            {
                case "Modbus_RTU_Master":
                    protocolChannel = new ModbusRTUMasterTChannel(parent, tChannelNo);
                    break;
                case "SPA_Master":
                    protocolChannel = new SPAMasterTChannel(parent, tChannelNo);
                    break;
                case "Courier_Master":
                    protocolChannel = new CourierMasterTChannel(parent, tChannelNo);
                    break;
                case "SEPAM_Modbus_Master":
                    protocolChannel = new SEPAMModbusMasterTChannel(parent, tChannelNo);
                    break;
                case "IEC_103_Master":
                    protocolChannel = new IEC103MasterTChannel(parent, tChannelNo);
                    break;
            }
            return protocolChannel;
        }

        /// <summary>
        /// Reads the type from the station. Only a C37118 stream station gets an address object;
        /// all others return null.
        /// </summary>
        public Address CreateAddress(Station parent)
        {
            Address protocolAddress = null;

            switch (parent.ProtocolType)
            {

                case "C_37118_Slave":
                    protocolAddress = new C37118StreamAddress(parent);
                    break;
            }

            return protocolAddress;
        }

        /// <summary>
        /// Like CreateAddress, only "C_37118_Slave" parents produce a node data object; others
        /// return null.
        /// </summary>
        public GenericObject CreateNodeData(GenericObject parent)
        {
            C37118StreamNodeData c37118Node = null;

            switch (parent.ProtocolType)
            {

                case "C_37118_Slave":
                    c37118Node = new C37118StreamNodeData(parent);
                    break;
            }

            return c37118Node;
        }

        /// <summary>
        /// Only RALBETO_Slave has recipients, and any other type throws.
        /// </summary>
        public Recipient CreateRecipient(string protocolType, int recipientNo)
        {
            Recipient recipient = null;

            switch (protocolType)
            {
                case "RALBETO_Slave":
                    recipient = new RALBETOSlaveRecipient(recipientNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreaterecipientfor + " " + protocolType);
            }

            return recipient;
        }

        /// <summary>
        /// Builds a numbered file transfer entry for the IEC 61850 client only. Any other type
        /// throws, and the message names the type.
        /// </summary>
        public IEC61850ClientFileTransfer CreateFileTransfer(string protocolType, int fhTagNo)
        {
            IEC61850ClientFileTransfer fhTag = null;

            switch (protocolType)
            {
                case "IEC61850_Client":
                    fhTag = new IEC61850ClientFileTransfer(fhTagNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreatefiletransferfor + " " + protocolType);
            }

            return fhTag;
        }

        /// <summary>
        /// Client and server schedules follow the Master/Slave suffix of the file transfer types.
        /// Every other type throws.
        /// </summary>
        public Schedule CreateSchedule(string protocolType, int scheduleNo)
        {
            Schedule schedule = null;

            switch (protocolType)
            {
                case "FileTransfer_Master":
                    schedule = new FileTransferClientSchedule(scheduleNo);
                    break;
                case "FileTransfer_Slave":
                    schedule = new FileTransferServerSchedule(scheduleNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreateschedulefor + " " + protocolType);
            }

            return schedule;
        }

        /// <summary>
        /// Tasks exist only on the file transfer client and are the only object here built with a
        /// parent. Other types throw.
        /// </summary>
        public FileTransferClientTask CreateTask(GenericObject parent, string protocolType, int taskNo)
        {
            FileTransferClientTask task = null;

            switch (protocolType)
            {
                case "FileTransfer_Master":
                    task = new FileTransferClientTask(parent, taskNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreatetransferfor + " " + protocolType);
            }

            return task;
        }

        /// <summary>
        /// User lists belong to the file transfer server only. Any other type throws with the type
        /// appended to the resource message.
        /// </summary>
        public FileTransferServerUserList CreateUserList(string protocolType, int uListNo)
        {
            FileTransferServerUserList userList = null;

            switch (protocolType)
            {
                case "FileTransfer_Slave":
                    userList = new FileTransferServerUserList(uListNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreatetaskfor + " " + protocolType);
            }

            return userList;
        }

        /// <summary>
        /// Folders belong to the file transfer server only. Any other type throws.
        /// </summary>
        public FileTransferServerFolder CreateFolder(string protocolType, int folderNo)
        {
            FileTransferServerFolder folder = null;

            switch (protocolType)
            {
                case "FileTransfer_Slave":
                    folder = new FileTransferServerFolder(folderNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreatefolderfor + " " + protocolType);
            }

            return folder;
        }

        /// <summary>
        /// Each association receives both its own number and the total number of associations. Only
        /// "DLMSSlave" is accepted; other types throw.
        /// </summary>
        public DLMSSlaveAssociation CreateAssociation(string protocolType, int associationNo, int noOfAssociations)
        {
            DLMSSlaveAssociation association = null;

            switch (protocolType)
            {
                case "DLMSSlave":
                    association = new DLMSSlaveAssociation(associationNo, noOfAssociations);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreateassociationfor + " " + protocolType);
            }

            return association;
        }

        /// <summary>
        /// Like CreateAssociation, but the station is also forwarded along with the object number
        /// and association count. Non-DLMS slave types throw.
        /// </summary>
        public DLMSSlaveObjects CreateObjects(Station station, string protocolType, int objectNo, int noOfAssociations)
        {
            DLMSSlaveObjects dlmsObjects = null;

            switch (protocolType)
            {
                case "DLMSSlave":
                    dlmsObjects = new DLMSSlaveObjects(station, objectNo, noOfAssociations);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreateobjectfor + " " + protocolType);
            }

            return dlmsObjects;
        }

        /// <summary>
        /// Builds a numbered capture object for the DLMS slave. Any other type throws.
        /// </summary>
        public DLMSSlaveCaptureObjects CreateCaptureObject(string protocolType, int CObjectNo)
        {
            DLMSSlaveCaptureObjects CObject = null;

            switch (protocolType)
            {
                case "DLMSSlave":
                    CObject = new DLMSSlaveCaptureObjects(CObjectNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreatecaptureobjectfor + " " + protocolType);
            }

            return CObject;
        }

        /// <summary>
        /// Builds a numbered SAP list entry for the DLMS slave. Any other type throws.
        /// </summary>
        public DLMSSlaveSAPList CreateSAPObject(string protocolType, int sapNo)
        {
            DLMSSlaveSAPList sapAssignment = null;

            switch (protocolType)
            {
                case "DLMSSlave":
                    sapAssignment = new DLMSSlaveSAPList(sapNo);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreatesapobjectfor + " " + protocolType);
            }

            return sapAssignment;
        }

        /// <summary>
        /// Builds the advanced configuration node for the two DNP slaves and the IEC 104 slave. Any
        /// other type throws.
        /// </summary>
        public GenericObject CreateAdvancedConfiguration(string protocolType, GenericObject parent)

        {
            // Left unassigned on purpose. Every case assigns it and the default throws, so the
            // compiler's definite-assignment check is satisfied and null is never returned.
            GenericObject advConfig;
            switch (protocolType)
            {
                case "DNP_TCP_Slave":
                    advConfig = new DNPTCPSlaveAdvancedConfiguration(parent);
                    break;
                case "DNP_Serial_Slave":
                    advConfig = new DNPSerialSlaveAdvancedConfiguration(parent);
                    break;
                case "IEC_104_Slave":
                    advConfig = new IEC104SlaveAdvancedConfiguration(parent);
                    break;
                default:
                    throw new System.Exception(Resource.cannotcreateadvancedconfigurationfor + " " + protocolType);
            }
            return advConfig;
        }

        /// <summary>
        /// Builds a numbered secure authentication user for the TCP or serial DNP slave. Other
        /// types return null instead of throwing.
        /// </summary>
        public GenericObject CreateDNPSecureUser(string protocolType, GenericObject parent, int userNum)

        {
            GenericObject user = null;
            switch (protocolType)
            {
                case "DNP_TCP_Slave":
                    user = new DNPTCPSlaveSAUser(parent, userNum);
                    break;
                case "DNP_Serial_Slave":
                    user = new DNPSerialSlaveSAUser(parent, userNum);
                    break;
            }
            return user;
        }

        /// <summary>
        /// Builds an IEC103DigitalPoints node under parent numbered digiNum, whatever protocolType
        /// holds.
        /// </summary>
        public GenericObject CreateDigitalPoint(string protocolType, GenericObject parent, int digiNum)
        {
            GenericObject digiPt = new IEC103DigitalPoints(parent, digiNum);
            return digiPt;
        }

        /// <summary>
        /// Builds an IEC103AnalogPoints node under parent numbered anlgNum, with unitVal passed
        /// through to the point.
        /// </summary>
        public GenericObject CreateAnalogPoint(string protocolType, GenericObject parent, int anlgNum, string unitVal)
        {
            GenericObject anlgPt = new IEC103AnalogPoints(parent, anlgNum, unitVal);
            return anlgPt;
        }

        /// <summary>
        /// Builds the secure authentication node for either DNP slave. Any other type returns null.
        /// </summary>
        public GenericObject CreateDNPSecureAuthentication(string protocolType, GenericObject parent)

        {
            GenericObject sAuth = null;
            switch (protocolType)
            {
                case "DNP_TCP_Slave":
                    sAuth = new DNPTCPSlaveSA(parent);
                    break;
                case "DNP_Serial_Slave":
                    sAuth = new DNPSerialSlaveSA(parent);
                    break;
            }
            return sAuth;
        }

        /// <summary>
        /// Visible only inside this assembly. Only a C37118 master parent gets a data set
        /// collection; other parents return null.
        /// </summary>
        internal GenericObject CreateDataSet(GenericObject parent)
        {
            C37118MasterDataSetCollection cfg1Dataset = null;
            switch (parent.ProtocolType)
            {
                case "C_37118_Master":
                    cfg1Dataset = new C37118MasterDataSetCollection(parent);
                    break;
            }

            return cfg1Dataset;
        }

        /// <summary>
        /// Wraps the device ID in a SpecialFunction object and returns it; this method involves no
        /// protocol type.
        /// </summary>
        public GenericObject CreateSpecialFunctionsRow(string devID)
        {
            SpecialFunction specialFuncs = new SpecialFunction(devID);
            return specialFuncs;
        }
    }
}
