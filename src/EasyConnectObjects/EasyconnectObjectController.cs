/*
 * Builds the nodes of a configuration tree made of GenericObject elements: a root configuration,
 * its device and network-design branches, per-device settings folders, and typed objects such as
 * interfaces, VPN entries, protocol channels and meter objects. Most plain folder nodes are made
 * here by giving each a fixed name, an element type and a KeyGenerator key that carries the device
 * ID read from the parent's key, then linking child and parent both ways. Protocol and converter
 * objects are handed to the ProtocolController and ConverterController singletons cached at
 * construction. Parameter holds one configurable value with its XML and grid-display data and
 * converts values between those two forms.
 */
using System;
using EasyConnect;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using System.Collections;
using System.Collections.Generic;

using ICSharpCode.SharpZipLib.Zip;

using EasyConnectEngine = EasyConnect.EasyConnectObjects;
using AppSettings = EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.Configuration.DeviceMgmt;

namespace EasyConnect.EasyConnectObjects {
    /// <summary>
    /// Purpose: This class is responsible for objects (Configuration) Creation
    /// </summary>
    
    #region Public Members

    public class ObjectController
    {
        #region Private Variables

        /// <summary>
        /// Converter creation is delegated to this shared ConverterController, fetched once in the
        /// constructor.
        /// </summary>
        private ConverterController converterCtrlr;
        /// <summary>
        /// Most calls in the Protocols region, and several in the Version 4.1 and 4.2 regions, are
        /// forwarded to this ProtocolController unchanged and return its result.
        /// </summary>
        private ProtocolController protocolCtrlr;
        #endregion

        #region Singleton implementation
        /// <summary>
        /// this object
        /// </summary>
        private static ObjectController instance;

        /// <summary>
        /// Singleton instance
        /// </summary>
        public static ObjectController Instance()
        {
            // Created lazily on the first call and reused afterwards, so the converter and
            // protocol controllers it holds are also shared by every caller.
            if (instance == null)
                instance = new ObjectController();

            return instance;
        }

        /// <summary>
        /// Private constructor
        /// </summary>
        private ObjectController()
        {
            // Both controllers come from their own Instance methods, so every ObjectController
            // call reaches the same converter and protocol controller objects.
            converterCtrlr = ConverterController.Instance();
            protocolCtrlr = ProtocolController.Instance();
        }
        #endregion

        #region Solution Objects

        /// <summary>
        /// Root of the tree. It gets no parent, and its key is built from the element type alone
        /// with no device ID, unlike the per-device nodes below. CreateDevices and
        /// CreateNetworkDesign attach their branches to the object returned here.
        /// </summary>
        public GenericObject CreateConfiguration()
        {
            GenericObject configObj = new GenericObject();

            configObj.Name = Resource.configuration;
            configObj.Elementkey = KeyGenerator.CreateKey(ElementType.Configuration);
            configObj.ElementType = ElementType.Configuration;

            return configObj;
        }

        /// <summary>
        /// Each call adds a new Devices child to configObj, and nothing checks for one already
        /// there, so calling twice leaves two Devices branches.
        /// </summary>
        public GenericObject CreateDevices(GenericObject configObj)
        {
            GenericObject devicesObj = new GenericObject();

            devicesObj.Name = Resource.devices;
            devicesObj.Elementkey = KeyGenerator.CreateKey(ElementType.Devices);
            devicesObj.ElementType = ElementType.Devices;

            // Parent and ChildList are set together so the node can be reached from either
            // direction; setting only one would leave the tree half linked.
            devicesObj.Parent = configObj;
            configObj.ChildList.Add(devicesObj);

            return devicesObj;
        }

        /// <summary>
        /// Same pattern as CreateDevices, applied to the network design branch, and again without a
        /// duplicate check.
        /// </summary>
        public GenericObject CreateNetworkDesign(GenericObject configObj)
        {
            GenericObject networkObj = new GenericObject();

            networkObj.Name = Resource.networkdesign;
            networkObj.Elementkey = KeyGenerator.CreateKey(ElementType.NetworkDesign);
            networkObj.ElementType = ElementType.NetworkDesign;

            networkObj.Parent = configObj;
            configObj.ChildList.Add(networkObj);

            return networkObj;
        }
        #endregion

        #region Converter
        /// <summary>
        /// The ConverterController takes its arguments in a different order: parent, converter
        /// type, then device ID.
        /// </summary>
        public Converter CreateConverter(string deviceID, GenericObject parent, ConverterList converterType)
        {
            Converter convObj = converterCtrlr.CreateConverter(parent, converterType, deviceID);
           

            return convObj;
        }
        /// <summary>
        /// Builds the test server object directly rather than through ConverterController, so no
        /// converter type selection is involved.
        /// </summary>
        public Converter CreateTestServer(string deviceID, GenericObject parent)
        {
            Converter convObj = null;
            convObj = new testserver(parent, deviceID);
            return convObj;
        }
        #endregion

        #region ConfigurationSettings
        /// <summary>
        /// Template for the per-device folder nodes that follow. The device ID is taken from the
        /// parent's key and fed into the new key, so nodes under one device carry the same ID in
        /// their keys.
        /// </summary>
        public GenericObject CreateProtocolConfiguration(GenericObject parent)
        {
            GenericObject obj = new GenericObject();
            obj.Name = "Protocol Configuration";

            // Reading the device ID from the parent, rather than taking it as an argument, ties
            // the child to whichever device branch it is added under.
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            obj.Elementkey = KeyGenerator.CreateKey(ElementType.ProtocolConfiguration, devID);
            obj.ElementType = ElementType.ProtocolConfiguration;

            obj.Parent = parent;
            parent.ChildList.Add(obj);

            return obj;
        }

        /// <summary>
        /// The FRTU, MRTU, Settings and DEVSettings folders all use the same display name, so only
        /// ElementType and the key tell them apart.
        /// </summary>
        public GenericObject CreateFRTUConfiguration(GenericObject parent)
        {
            GenericObject obj = new GenericObject();
            obj.Name = "Device Settings";

            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            obj.Elementkey = KeyGenerator.CreateKey(ElementType.FRTUConfiguration, devID);
            obj.ElementType = ElementType.FRTUConfiguration;

            obj.Parent = parent;
            parent.ChildList.Add(obj);

            return obj;
        }

        public GenericObject CreateMRTUConfiguration(GenericObject parent)
        {
            GenericObject obj = new GenericObject();
            obj.Name = "Device Settings";

            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            obj.Elementkey = KeyGenerator.CreateKey(ElementType.MRTUConfiguration, devID);
            obj.ElementType = ElementType.MRTUConfiguration;

            obj.Parent = parent;
            parent.ChildList.Add(obj);

            return obj;
        }


        /// <summary>
        /// Generic settings folder. It has the same name and linking as the FRTU and MRTU variants
        /// and differs only in ElementType.
        /// </summary>
        public GenericObject CreateSettings(GenericObject parent)
        {
            GenericObject obj = new GenericObject();
            obj.Name = "Device Settings";

            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            obj.Elementkey = KeyGenerator.CreateKey(ElementType.Settings, devID);
            obj.ElementType = ElementType.Settings;

            obj.Parent = parent;
            parent.ChildList.Add(obj);

            return obj;
        }

        /// <summary>
        /// Folder shown as Interfaces. The LanInterface objects themselves are built separately by
        /// CreateLanInterface.
        /// </summary>
        public GenericObject CreateLanSettings(GenericObject parent)
        {
            GenericObject settingsObj = new GenericObject();
            settingsObj.Name = "Interfaces";

            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            settingsObj.Elementkey = KeyGenerator.CreateKey(ElementType.LanSettings, devID);
            settingsObj.ElementType = ElementType.LanSettings;

            settingsObj.Parent = parent;
            parent.ChildList.Add(settingsObj);

            return settingsObj;
        }

        /// <summary>
        /// Folder for NAT policies; there is no duplicate check, so each call appends another
        /// folder.
        /// </summary>
        public GenericObject CreateNATTable(GenericObject parent)
        {
            GenericObject settingsObj = new GenericObject();
            settingsObj.Name = "NAT Policies";

            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            settingsObj.Elementkey = KeyGenerator.CreateKey(ElementType.NATTable, devID);
            settingsObj.ElementType = ElementType.NATTable;

            settingsObj.Parent = parent;
            parent.ChildList.Add(settingsObj);

            return settingsObj;
        
        }

        /// <summary>
        /// All setup of the new node, including any link to the parent, happens in the LanInterface
        /// constructor; this method only forwards the arguments.
        /// </summary>
        public GenericObject CreateLanInterface(GenericObject parent, string interfaceName)
        {
            GenericObject lanCfgObj = new LanInterface(parent, interfaceName);

            return lanCfgObj;
        }

        /// <summary>
        /// The dial-up number and DeviceController are passed straight to the Dialup constructor.
        /// </summary>
        public GenericObject CreateDailup(GenericObject parent, int dialupNumber, DeviceController devCtlr)
        {
            GenericObject dialupObj = new Dialup(parent, dialupNumber, devCtlr);
            return dialupObj;
        }

        public GenericObject CreateVPNDesign(GenericObject parent, int vpnNo)
        {
            GenericObject TomObj = new VPNDesign(parent, vpnNo);
            return TomObj;
        }
        public GenericObject CreateVPNServer(GenericObject parent, int vpnNo)
        {
            GenericObject FrtuObj = new VPNServer(parent, vpnNo);
            return FrtuObj;
        }
        public GenericObject CreateVPNClient(GenericObject parent, int vpnNo)
        {
            GenericObject vpnObj = new VPNClient(parent, vpnNo);
            return vpnObj;
        }
        /// <summary>
        /// Counterpart of CreateVPNClient for restoring a client: the loaded parameter table goes
        /// to the three-argument VPNClient constructor instead of building a fresh one.
        /// </summary>
        public GenericObject LoadVPNClient(GenericObject parent, int vpnNo, Hashtable loadedParams)
        {
            GenericObject vpnObj = new VPNClient(parent, vpnNo, loadedParams);
            return vpnObj;
        }


        public GenericObject CreateSNMP(GenericObject parent, int snmpNo)
        {
            GenericObject snmpObj = new SNMPObject(parent, snmpNo);
            return snmpObj;
        }

        public GenericObject CreateFireWallSettings(GenericObject parent)
        {
            GenericObject firewallObj = new FireWallSettings(parent);

            return firewallObj;
        }

        public GenericObject CreateNAT(GenericObject parent)
        {
            GenericObject natObj = new NATRules(parent);

            return natObj;
        }

        public GenericObject CreateRALBETOSettings(GenericObject parent, int number)
        {
            // The number argument is not passed on, so every call builds RALBETO settings the same way
            // whatever number is given.
            GenericObject ralbetoObj = new RALBETOSettings(parent);

            return ralbetoObj;
        }

        /// <summary>
        /// The number and controller go straight to the DialinSettings constructor.
        /// </summary>
        public GenericObject CreateDialInSettings(GenericObject parent, int number, DeviceController devCtlr)
        {
            GenericObject dialinObj = new DialinSettings(parent, number, devCtlr);

            return dialinObj;
        }

        /// <summary>
        /// Folder for serial ports. The per-device port objects from CreateSerialPorts1 and
        /// CreateSerialPort are separate object types.
        /// </summary>
        public GenericObject CreateSerialPortSettings(GenericObject parent)
        {
            GenericObject spObj = new GenericObject();
            spObj.Name = "Serial Ports";
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            spObj.Elementkey = KeyGenerator.CreateKey(ElementType.SerialPortSettings, devID);
            spObj.ElementType = ElementType.SerialPortSettings;

            spObj.Parent = parent;
            parent.ChildList.Add(spObj);

            return spObj;
        }


        /// <summary>
        /// Diagnostics folder, built like the other settings folders and with no duplicate check.
        /// </summary>
        public GenericObject CreateDiagnostics(GenericObject parent)
        {
            GenericObject diagobj = new GenericObject();
            diagobj.Name = "Diagnostics";
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            diagobj.Elementkey = KeyGenerator.CreateKey(ElementType.Diagnostics, devID);
            diagobj.ElementType = ElementType.Diagnostics;

            diagobj.Parent = parent;
            parent.ChildList.Add(diagobj);

            return diagobj;
        }

        /// <summary>
        /// Unlike the other folder builders, this one does not add a second copy: if the parent
        /// already has an EventsAndAlarms child, that child is returned and nothing new is added.
        /// </summary>
        public GenericObject CreateEventAndAlarmConfiguration(GenericObject parent)
        {
            GenericObject eventObj = parent.GetChild(ElementType.EventsAndAlarms);

            if (eventObj != null)
            {
                return eventObj;
            }

            eventObj = new GenericObject();
            // Shown as All; the key and element type, not this name, identify the node.
            eventObj.Name = "All";
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            eventObj.Elementkey = KeyGenerator.CreateKey(ElementType.EventsAndAlarms, devID);
            eventObj.ElementType = ElementType.EventsAndAlarms;

            eventObj.Parent = parent;
            parent.ChildList.Add(eventObj);

            return eventObj;
        }
        #endregion

        #region eCt
        /// <summary>
        /// Reuses the first Tunnel already under the parent, so repeated calls give one tunnel per
        /// parent. A new one is built only when none is found.
        /// </summary>
        public GenericObject CreateTunnel(GenericObject parent)
        {
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);

            GenericObject tunnelObj = null;

            // The Count check only skips the loop early; an empty list gives the same result, a
            // new Tunnel.
            if(parent.ChildList.Count >0 )
            {
                foreach (GenericObject obj in parent.ChildList)
                {                    
                    // Matching is by ElementType only, so if several Tunnel children exist, the
                    // first in list order wins.
                    if (obj.ElementType == ElementType.Tunnel)
                    {
                        tunnelObj = obj;
                        break;
                    }
                }
            }

            if(tunnelObj !=null)
            {
                return tunnelObj;
            }

            // The new Tunnel receives the parent and the device ID; no further linking is done in
            // this method.
            tunnelObj = new Tunnel(parent, devID);
            return tunnelObj;
        }

        /// <summary>
        /// Same find-or-create lookup as CreateTunnel, keyed on ElementType.Registration.
        /// </summary>
        public GenericObject CreateRegistration(GenericObject parent)
        {
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);

            GenericObject RegistrationObj = null;

            if (parent.ChildList.Count > 0)
            {
                foreach (GenericObject obj in parent.ChildList)
                {
                    if (obj.ElementType == ElementType.Registration)
                    {
                        RegistrationObj = obj;
                        break;
                    }
                }
            }

            if (RegistrationObj != null)
            {
                return RegistrationObj;
            }

            RegistrationObj = new Registration(parent, devID);
            return RegistrationObj;
        }

        /// <summary>
        /// Find-or-create lookup on ElementType.SerialPortS1, following the same pattern as
        /// CreateTunnel.
        /// </summary>
        public GenericObject CreateSerialPorts1(GenericObject parent)
        {
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);

            GenericObject SerialPortsObj = null;

            if (parent.ChildList.Count > 0)
            {
                foreach (GenericObject obj in parent.ChildList)
                {
                    if (obj.ElementType == ElementType.SerialPortS1)
                    {
                        SerialPortsObj = obj;
                        break;
                    }
                }
            }

            if (SerialPortsObj != null)
            {
                return SerialPortsObj;
            }

            SerialPortsObj = new SerialPortS1(parent, devID);
            return SerialPortsObj;
        }

        /// <summary>
        /// Find-or-create lookup. The local variable and the class differ only in letter case
        /// (CellularDialup and CellularDialUp).
        /// </summary>
        public GenericObject CreateCellularDialup(GenericObject parent)
        {
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);

            GenericObject CellularDialup = null;

            if (parent.ChildList.Count > 0)
            {
                foreach (GenericObject obj in parent.ChildList)
                {
                    if (obj.ElementType == ElementType.CellularDialUp)
                    {
                        CellularDialup = obj;
                        break;
                    }
                }
            }

            if (CellularDialup != null)
            {
                return CellularDialup;
            }

            CellularDialup = new CellularDialUp(parent, devID);
            return CellularDialup;
        }

        #endregion eCt

        #region Protocols
        /// <summary>
        /// The Protocols region methods pass their arguments to ProtocolController unchanged and
        /// return its result, so any checks on the arguments happen there.
        /// </summary>
        public EasyConnectEngine.Protocols.Channel CreateChannnel(GenericObject parent, string protocolType, int channelNo)
        {
            return protocolCtrlr.CreateChannnel(parent, protocolType, channelNo);
        }

        /// <summary>
        /// Overload for callers without a DeviceController; it forwards null in that argument's
        /// place.
        /// </summary>
        public Station CreateStation(ElementType elementType, GenericObject parent, string protocolType, uint stationNo)
        {
            return protocolCtrlr.CreateStation(null, elementType, parent, protocolType, stationNo);
        }

        public Station CreateStation(DeviceController devCtlr, ElementType elementType, GenericObject parent, string protocolType, uint stationNo)
        {
            return protocolCtrlr.CreateStation(devCtlr, elementType, parent, protocolType, stationNo);
        }

        public GenericObject CreateProfile(GenericObject parent, string protocolType)
        {
            return protocolCtrlr.CreateProfile(parent, protocolType);
        }

        public GenericObject CreateMapping(GenericObject parent, string protocolType)
        {
            return protocolCtrlr.CreateMapping(parent, protocolType);
        }

        /// <summary>
        /// isDiagPoint, rowType and isLoad pass through untouched, and their effect on the new row
        /// is decided by the controller.
        /// </summary>
        public Row GetNewProfileRow(Station parentStation, bool isDiagPoint, RowType rowType, bool isLoad)
        {
            return protocolCtrlr.GetNewProfileRow(parentStation, isDiagPoint, rowType, isLoad);
        }

        public Row GetNewMappedRow(Station parentStation, Row mapFromRow, int mapRowNum)
        {
            return protocolCtrlr.GetNewMappedRow(parentStation, mapFromRow, mapRowNum);
        }

        /// <summary>
        /// The trigger, trigger action, RCB, recipient, file transfer, schedule, user list, folder,
        /// association, capture object and SAP builders take only a protocol type and a number, so
        /// nothing here places the result in the tree.
        /// </summary>
        public EasyConnectEngine.Protocols.Trigger CreateTrigger(string protocolType, int triggerNo)
        {
            return protocolCtrlr.CreateTrigger(protocolType, triggerNo);
        }

        public EasyConnectEngine.Protocols.TriggerAction CreateTriggerAction(string protocolType, int triggerActionNo)
        {
            return protocolCtrlr.CreateTriggerAction(protocolType, triggerActionNo);
        }

        public ReportControlBlock CreateRCB(string protocolType, int rcbNumber)
        {
            return protocolCtrlr.CreateRCB(protocolType, rcbNumber);
        }

        /// <summary>
        /// Unlike the other numbered builders, a GCB is made from a station rather than from a
        /// protocol type.
        /// </summary>
        public GCB CreateGCB(Station station, int gcbNumber)
        {
            return protocolCtrlr.CreateGCB(station, gcbNumber);
        }

        public RChannel CreateR_Channnel(GenericObject parent, string protocolType, int rChannelNo)
        {
            return protocolCtrlr.CreateR_Channnel(parent, protocolType, rChannelNo);
        }

        public TChannel CreateT_Channnel(GenericObject parent, string protocolType, int tChannelNo)
        {
            return protocolCtrlr.CreateT_Channnel(parent, protocolType, tChannelNo);
        }

        public Address CreateAddress(Station parent)
        {
            return protocolCtrlr.CreateAddress(parent);
        }

        public GenericObject CreateNodeData(GenericObject parent)
        {
            return protocolCtrlr.CreateNodeData(parent);
        }

        public GenericObject CreateRecipient(string protocolType, int recipentNo)
        {
            return protocolCtrlr.CreateRecipient(protocolType, recipentNo);
        }

        public GenericObject CreateFileTransfer(string protocolType, int fhTagNo)
        {
            return protocolCtrlr.CreateFileTransfer(protocolType, fhTagNo);
        }

        public GenericObject CreateSchedule(string protocolType, int scheduleNo)
        {
            return protocolCtrlr.CreateSchedule(protocolType, scheduleNo);
        }

        public GenericObject CreateTask(GenericObject parent, string protocolType, int taskNo)
        {
            return protocolCtrlr.CreateTask(parent, protocolType, taskNo);
        }

        public GenericObject CreateUserList(string protocolType, int uListNo)
        {
            return protocolCtrlr.CreateUserList(protocolType, uListNo);
        }

        public GenericObject CreateFolder(string protocolType, int folderNo)
        {
            return protocolCtrlr.CreateFolder(protocolType, folderNo);
        }
        /// <summary>
        /// HSB master and redundant interfaces are built here directly, from the interface name and
        /// number, instead of through ProtocolController.
        /// </summary>
        public GenericObject CreateHSBInterface(GenericObject parent, string interfaceName, int intrfaceNo)
        {
            GenericObject netIPObj = new HSBMasterInterface(parent, interfaceName,intrfaceNo);

            return netIPObj;
        }

        public GenericObject CreateHSBRedundantInterface(GenericObject parent, string interfaceName,int intrfaceNo)
        {
            GenericObject netIPObj = new HSBRedundantInterface(parent, interfaceName,intrfaceNo);

            return netIPObj;
        }

        /// <summary>
        /// noOfAssociations is forwarded along with the association number; CreateObject passes the
        /// same kind of count together with a station.
        /// </summary>
        public GenericObject CreateAssociation(string protocolType, int associationNo, int noOfAssociations)
        {
            return protocolCtrlr.CreateAssociation(protocolType, associationNo, noOfAssociations);
        }

        /// <summary>
        /// Forwards to the controller's CreateObjects method, which is plural.
        /// </summary>
        public GenericObject CreateObject(Station station, string protocolType, int objectNo, int noOfAssociations)
        {
            return protocolCtrlr.CreateObjects(station, protocolType, objectNo, noOfAssociations);
        }

        public GenericObject CreateCaptureObject(string protocolType, int CObjectNo)
        {
            return protocolCtrlr.CreateCaptureObject(protocolType, CObjectNo);
        }

        //To create the SAP table
        public GenericObject CreateSAPObject(string protocolType, int sapNo)
        {
            return protocolCtrlr.CreateSAPObject(protocolType, sapNo);
        }
        #endregion

        #region Version 4.1

        public GenericObject CreateNetwork(GenericObject parent)
        {
            GenericObject networkObj = new Network(parent);

            return networkObj;
        }

        /// <summary>
        /// The Version 4.1 protocol builders take the protocol type first and the parent second,
        /// the reverse of the order used in the Protocols region.
        /// </summary>
        public GenericObject CreateAdvancedConfiguration(string protocolType, GenericObject parent)
        {
            GenericObject objP = protocolCtrlr.CreateAdvancedConfiguration(protocolType, parent);
            return objP;
        }

        public GenericObject CreateDNPSecureUser(string protocolType, GenericObject parent, int usrNum)
        {
            GenericObject objP = protocolCtrlr.CreateDNPSecureUser(protocolType, parent, usrNum);
            return objP;
        }

        /// <summary>
        /// The controller method called is CreateDigitalPoint, which is singular.
        /// </summary>
        public GenericObject CreateDigitalPoints(string protocolType, GenericObject parent, int digiNum)
        {
            GenericObject objP = protocolCtrlr.CreateDigitalPoint(protocolType, parent, digiNum);
            return objP;
        }

        public GenericObject CreateAnalogPoints(string protocolType, GenericObject parent, int anlgNum, string unitVal)
        {
            GenericObject objP = protocolCtrlr.CreateAnalogPoint(protocolType, parent, anlgNum, unitVal);
            return objP;
        }

        /// <summary>
        /// Bond interfaces are built as TeamingInterface objects.
        /// </summary>
        public GenericObject CreateBondInterface(GenericObject genObj, string interfaceName)
        {
            GenericObject teamObj = new TeamingInterface(genObj, interfaceName);

            return teamObj;
        }

        public GenericObject CreateDNPSecureAuthentication(string protocolType, GenericObject parent)
        {
            GenericObject objP = protocolCtrlr.CreateDNPSecureAuthentication(protocolType, parent);
            return objP;
        }

        /// <summary>
        /// Declared internal, unlike the other builders, so only code in the same assembly can
        /// create data sets through here.
        /// </summary>
        internal GenericObject CreateDataSet(GenericObject parent)
        {
            GenericObject dataSetObj = protocolCtrlr.CreateDataSet(parent);
            return dataSetObj;
        }

        #endregion

        #region Version 4.2

        public GenericObject CreateGlobals(GenericObject parent)
        {
            return new Globals(parent);
        }

        /// <summary>
        /// Folder for special functions. Its rows come from CreateSpecialFunctionsRow, which takes
        /// a device ID string instead of a parent.
        /// </summary>
        public GenericObject CreateSpecialFunctions(GenericObject parent)
        {
            GenericObject spObj = new GenericObject();
            spObj.Name = "Special Functions";
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            spObj.Elementkey = KeyGenerator.CreateKey(ElementType.SpecialFunction, devID);
            spObj.ElementType = ElementType.SpecialFunction;

            spObj.Parent = parent;
            parent.ChildList.Add(spObj);

            return spObj;
        }

        /// <summary>
        /// Takes a device ID rather than a parent node, so the caller must supply the ID.
        /// </summary>
        public GenericObject CreateSpecialFunctionsRow(string devID)
        {
            return protocolCtrlr.CreateSpecialFunctionsRow(devID);
        }

        public GenericObject CreateWebServer(GenericObject parent, int number, DeviceController devCtlr)
        {
            Webserver webserverObj = new Webserver(parent, number, devCtlr);

            return webserverObj;
        }



        /// <summary>
        /// The page name comes from the caller, unlike the fixed names of the other folders.
        /// </summary>
        public GenericObject CreateHMIPage(GenericObject parent, string pageName)
        {
            GenericObject homeObj = new GenericObject();
            homeObj.Name = pageName;
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            homeObj.Elementkey = KeyGenerator.CreateKey(ElementType.HMIPage, devID);
            homeObj.ElementType = ElementType.HMIPage;

            homeObj.Parent = parent;
            parent.ChildList.Add(homeObj);

            return homeObj;
        }



        /// <summary>
        /// PRP and HSR interfaces follow the bond-interface pattern: a typed object built from a
        /// parent and an interface name.
        /// </summary>
        public GenericObject CreatePRPInterface(GenericObject genObj, string interfaceName)
        {
            GenericObject prpObj = new PRPInterface(genObj, interfaceName);

            return prpObj;
        }

        public GenericObject CreateHSRInterface(GenericObject genObj, string interfaceName)
        {
            GenericObject hsrObj = new HSRInterface(genObj, interfaceName);

            return hsrObj;
        }

        public GenericObject CreateRFInterface(GenericObject parent, DeviceController devCtlr)
        {
            GenericObject rfInterfaceObj = new RFInterface(parent, devCtlr);

            return rfInterfaceObj;
        }

        /// <summary>
        /// Uses the same name as CreateSettings and the FRTU and MRTU folders; only the DEVSettings
        /// type tells it apart.
        /// </summary>
        public GenericObject CreateDEVSettings(GenericObject parent)
        {
            GenericObject devsettingsObj = new GenericObject();
            devsettingsObj.Name = "Device Settings";
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            devsettingsObj.Elementkey = KeyGenerator.CreateKey(ElementType.DEVSettings, devID);
            devsettingsObj.ElementType = ElementType.DEVSettings;

            devsettingsObj.Parent = parent;
            parent.ChildList.Add(devsettingsObj);

            return devsettingsObj;
        }

        public GenericObject CreateAPPSettings(GenericObject parent)
        {
            GenericObject appsettingsObj = new GenericObject();
            appsettingsObj.Name = "Application Settings";
            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            appsettingsObj.Elementkey = KeyGenerator.CreateKey(ElementType.APPSettings, devID);
            appsettingsObj.ElementType = ElementType.APPSettings;

            appsettingsObj.Parent = parent;
            parent.ChildList.Add(appsettingsObj);

            return appsettingsObj;
        }

        public GenericObject CreateRFSettings(GenericObject parent,DeviceController devCtlr)
        {
            GenericObject RFSettingsObj = new RFSettings(parent, devCtlr);

            return RFSettingsObj;
        }

        /// <summary>
        /// The device ID is read from the parent's key and handed to the SerialPort941 constructor.
        /// </summary>
        public GenericObject CreateSerialPort(GenericObject parent, DeviceController devCtlr)
        {
             string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
             return new SerialPort941(parent, devID);
        }

        #endregion



        //meter startwork
        public GenericObject CreateDataProfile(GenericObject parent, DeviceController devCtlr)
        {
            // CreateDataProfile and LoadDataProfile build the same DataProfile and differ only in
            // the final flag: false here and true in LoadDataProfile.
            return new MeterAPIObjects.DataProfile(parent, devCtlr, false);
        }

        public GenericObject LoadDataProfile(GenericObject parent, DeviceController devCtlr)
        {
            return new MeterAPIObjects.DataProfile(parent, devCtlr, true);
        }

        public GenericObject CreateMC_Association(GenericObject parent, DeviceController devCtlr, Hashtable loadedParams, int assocNo)
        {
            // The association is built from the loaded parameter table and the association number.
            return new MeterAPIObjects.MC_Association(parent, loadedParams, assocNo,3);
        }

        public GenericObject CreateMeterObject(GenericObject parent, Hashtable loadedParams)
        {
            // The association list comes from the ancestor that GetParent returns for
            // ElementType.Channel, cast to DLMSApi. If that ancestor is another type, the cast
            // throws InvalidCastException.
            return new MeterAPIObjects.MeterObject(parent, loadedParams ,((MeterAPIObjects.DLMSApi)parent.GetParent(ElementType.Channel)).associationList);
        }
        //meter endwork

        //Start of Port Forwarding
        public GenericObject CreatePFWDTable(GenericObject parent)
        {
            // Port forwarding table folder; the rows are built by CreatePortForward.
            GenericObject table = new GenericObject();
            table.Name = "Port Forwarding";

            string devID = KeyGenerator.GetDeviceID(parent.Elementkey);
            table.Elementkey = KeyGenerator.CreateKey(ElementType.PORTFORWARDTABLE, devID);
            table.ElementType = ElementType.PORTFORWARDTABLE;

            table.Parent = parent;
            parent.ChildList.Add(table);

            return table;
        }

        public GenericObject CreatePortForward(GenericObject parent)
        {
            GenericObject row = new PortForward(parent);
            return row;
        }
        //End of Port Forwarding

        //Start of Webserver Logging
        public GenericObject CreateLoggingObject(GenericObject parent)
        {
            return new Logging(parent);
        }
        //End of Webserver Logging

        // Start of time sync
        public GenericObject CreateTimeSyncObject(GenericObject parent)
        {
            return new TimeSyncConf(parent);
        }
        //end of time sync
    }
    #endregion



    /// <summary>
    /// One configurable value as it appears both in the device XML and in a grid cell. XmlInnerText
    /// holds the stored form and CellValue the shown form. GetXmlValue and GetDisplayValue convert
    /// between the two using DisplayList, whose items are pairs of display text and XML text.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Left null by the default constructor; the copy constructor carries it over.
        /// </summary>
        public string Key;
        public string hexVal;
        public byte dataType;
        public int paramID;
        /// <summary>
        /// The XML element name, inner text and attribute map for this value start empty, not null.
        /// </summary>
        public string XmlNodeName;
        public string XmlInnerText;
        public Dictionary<string, string> XmlAttributes;
        /// <summary>
        /// XmlIndex, paramID and RowColIndex start at -1 in the default constructor, before any
        /// index is assigned.
        /// </summary>
        public int XmlIndex;
        public int RowColIndex;
        public bool IsCellEnabled;
        public string HeaderText;
        public bool IsHeading;

        public GlobalData.GridViewControlType DisplayControl;
        /// <summary>
        /// Every item must be a ComboBoxRange, because the conversion methods cast each one and
        /// throw InvalidCastException otherwise. Order matters, since lookups stop at the first
        /// match.
        /// </summary>
        public ArrayList DisplayList;
        public string CellValue;
        public string Format;
        public GlobalData.DataType Datatype;
        /// <summary>
        /// Left null by the default constructor. setDefaultvalue copies it into CellValue and its
        /// XML form into XmlInnerText.
        /// </summary>
        public string defaultValue;
        /// <summary>
        /// Neither constructor sets this field, so a copy starts with it null.
        /// </summary>
        public string actObject;
        /// <summary>
        /// DisplayList starts empty, so the Count checks in the conversion methods work on a fresh
        /// Parameter. Datatype starts as STRING and the display control as a plain text box.
        /// </summary>
        public Parameter()
        {
            XmlNodeName = string.Empty;
            XmlInnerText = string.Empty;
            XmlAttributes = new Dictionary<string, string>();
            XmlIndex = -1;
            paramID = -1;
            RowColIndex = -1;
            IsCellEnabled = false;
            HeaderText = string.Empty;
            IsHeading = false;
            DisplayControl = GridViewControlType.TEXTBOX;
            DisplayList = new ArrayList();
            CellValue = string.Empty;
            hexVal = string.Empty;
            dataType = 5;
            Datatype = DataType.STRING;
            Format = string.Empty;
        }
        /// <summary>
        /// Copies field by field. XmlAttributes and DisplayList are reference types, so the copy
        /// shares the same dictionary and list with the source, and a change made through one is
        /// seen by the other. actObject is not copied.
        /// </summary>
        public Parameter(Parameter copyFrom)
        {
            Key = copyFrom.Key;
            XmlNodeName = copyFrom.XmlNodeName;
            XmlInnerText = copyFrom.XmlInnerText;
            XmlAttributes = copyFrom.XmlAttributes;
            XmlIndex = copyFrom.XmlIndex;
            paramID = copyFrom.paramID;
            RowColIndex = copyFrom.RowColIndex;
            IsCellEnabled = copyFrom.IsCellEnabled;
            HeaderText = copyFrom.HeaderText;
            IsHeading = copyFrom.IsHeading;
            DisplayControl = copyFrom.DisplayControl;
            DisplayList = copyFrom.DisplayList;
            CellValue = copyFrom.CellValue;
            hexVal = copyFrom.hexVal;
            defaultValue = copyFrom.defaultValue;
            dataType = copyFrom.dataType;
            Datatype = copyFrom.Datatype;
            Format = copyFrom.Format;
        }
        /// <summary>
        /// Turns a shown value into its stored XML form. If nothing matches, or the control type
        /// has no list, the input is returned unchanged. COMBOBOX and CHECKEDCOMBOBOX take the
        /// first entry whose display text matches exactly; BINARYCHKDCMB treats the input as a
        /// comma-separated selection and adds up the XML values.
        /// </summary>
        public string GetXmlValue(string displayText)
        {
            ComboBoxRange range;

            string retVal = displayText;
            if (DisplayControl == GlobalData.GridViewControlType.COMBOBOX && DisplayList.Count > 0)
            {
                foreach (Object temp in DisplayList)
                {
                    range = (ComboBoxRange)temp;

                    if (range.displayText == displayText)
                    {
                        retVal = range.xmlText;
                        break;
                    }
                }

            }
            if (DisplayControl == GlobalData.GridViewControlType.BINARYCHKDCMB && DisplayList.Count > 0 && !string.IsNullOrEmpty(displayText))
            {
                // Example: with entries A=1, B=2 and C=4, the text "A, C" is split and trimmed to
                // A and C, giving 1 + 4 = 5, returned as "5". Unknown items add nothing, and the
                // XML texts must parse as integers or Convert.ToInt32 throws.
                string[] selectedList = displayText.Split(',');
                int sum = 0;
                foreach (string selVal in selectedList)
                {
                    foreach (Object temp in DisplayList)
                    {
                        range = (ComboBoxRange)temp;
                        if (range.displayText == selVal.Trim())
                        {
                            sum += Convert.ToInt32(range.xmlText);
                            break;
                        }
                    }
                }
                // A sum of 0, from no matching item or only zero-valued items, keeps the original
                // text instead of returning "0".
                if (sum != 0)
                {
                    retVal = Convert.ToString(sum);
                }
            }
            // Whole-text match only: a CHECKEDCOMBOBOX value is not split on commas here, unlike
            // BINARYCHKDCMB.
            if (DisplayControl == GlobalData.GridViewControlType.CHECKEDCOMBOBOX && DisplayList.Count > 0)
            {
                foreach (Object temp in DisplayList)
                {
                    range = (ComboBoxRange)temp;

                    if (range.displayText == displayText)
                    {
                        retVal = range.xmlText;
                        break;
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Reverse of GetXmlValue: turns a stored XML value into the text shown in the grid. The
        /// checks run one after another on retVal, so a later step can change what an earlier one
        /// produced.
        /// </summary>
        public string GetDisplayValue(string xmlValue)
        {
            ComboBoxRange range;

            string retVal = xmlValue;
            if (DisplayControl == GlobalData.GridViewControlType.COMBOBOX && DisplayList.Count > 0)
            {
                foreach (Object temp in DisplayList)
                {
                    range = (ComboBoxRange)temp;

                    if (range.xmlText == xmlValue)
                    {
                        retVal = range.displayText;
                        break;
                    }
                }

            }

            // Password cells show one asterisk per stored character, so a 6-character value shows
            // as six asterisks, while the real text stays in the XML value.
            if (DisplayControl == GlobalData.GridViewControlType.PASSWORD)
            {
                retVal = new string('*', xmlValue.Length);

            }

            // Decodes a bit mask by listing each entry whose XML value shares a bit with the
            // stored integer. Example: stored "5" with A=1, B=2 and C=4 gives nonzero 5&1 and 5&4,
            // so ", A, C" is built and then trimmed to "A, C".
            if (DisplayControl == GlobalData.GridViewControlType.BINARYCHKDCMB && DisplayList.Count > 0 && !string.IsNullOrEmpty(xmlValue))
            {
                // Cleared first, so a value that is not an integer, or one with no matching bits,
                // shows as an empty string rather than the raw value.
                retVal = string.Empty;

                int xmlVal;
                if (int.TryParse(xmlValue, out xmlVal))
                {
                    foreach (Object temp in DisplayList)
                    {
                        range = (ComboBoxRange)temp;
                        int curVal = Convert.ToInt32(range.xmlText);

                        // Any overlapping bit counts, so an entry with value 3 is listed whenever
                        // bit 0 or bit 1 is set.
                        if ((xmlVal & curVal) > 0)
                        {
                            retVal = retVal + ", " + range.displayText;
                        }
                    }
                    if (retVal.StartsWith(", "))
                    {
                        retVal = retVal.Substring(2);
                    }
                }
            }
            // Applies to whatever retVal holds at this point, for every control type. Text from
            // the first marker onward is dropped, and if ":IO Counter" appeared anywhere in the
            // value it is put back at the end. Example: "Pt@Veldario@7:IO Counter" becomes "Pt:IO
            // Counter".
            if (retVal.Contains("@Veldario@"))
            {
                if (retVal.Contains(":IO Counter"))
                {
                    retVal = retVal.Substring(0, retVal.IndexOf("@Veldario@")) + ":IO Counter";
                }
                else
                {
                    retVal = retVal.Substring(0, retVal.IndexOf("@Veldario@"));
                }
            }
            // Runs after the marker step and compares against the original xmlValue, so a matching
            // entry here replaces whatever the earlier steps produced.
            if (DisplayControl == GlobalData.GridViewControlType.CHECKEDCOMBOBOX && DisplayList.Count > 0)
            {
                foreach (Object temp in DisplayList)
                {
                    range = (ComboBoxRange)temp;

                    if (range.xmlText == xmlValue)
                    {
                        retVal = range.displayText;
                        break;
                    }
                }

            }
            
            return retVal;
        }

        /// <summary>
        /// Resets the cell to its default: CellValue takes defaultValue as the shown text, and
        /// XmlInnerText gets that text mapped through GetXmlValue, so the two forms agree.
        /// </summary>
        public void setDefaultvalue()
        {
            CellValue = defaultValue;
            XmlInnerText = GetXmlValue(defaultValue);

        }

    }
}
