/*
 * Keeps the configuration tree of one device as a registry of element keys to objects, and answers
 * the questions the configuration screens ask about it. New elements are built by the shared
 * ObjectController and then registered here. Some are also written into the device XML through
 * DeviceXMLController. The count and capability checks walk the registered objects' child lists.
 * The converter set by AddConverter, or by AddElement for a test server, is what later capability
 * checks and several element types read, so one of those must run first. Reset empties the
 * registry, and the constructor preloads a lookup table from a CSV file beside the executable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using log4net;
using log4net.Config;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects;
using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.DBManagement.ExcelManagement;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration;
using System.Globalization;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration;
using EasyConnect.EasyConnectObjects.TLSObjects;
using EasyConnect.Configuration.ProtocolConfiguration;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.Configuration;

namespace EasyConnect.Configuration.DeviceMgmt
{
    /// <summary>
    /// Controller class serving the module, hence is a controller of a single device
    /// </summary>
    public partial class DeviceController
    {
        #region PROTOCOL_CONFIGURATION_VARIABLES  
        private ArrayList list = new ArrayList();

        public Dictionary<string, Row> addedDORow  = new Dictionary<string, Row>();

        public Dictionary<string, string> confDIPoints = new Dictionary<string, string>();
        public List<string> addedDIPoints = new List<string>();
        

        public Dictionary<Station, fclsDatasetTab> datasetTabObjCollection = new Dictionary<Station, fclsDatasetTab>();
        public Dictionary<Station, tabNodeData> outputStreamTabObjCollection = new Dictionary<Station, tabNodeData>();
        public Dictionary<Station, fclsAdditionalDigiPoints> iec103DigitalPointTab = new Dictionary<Station, fclsAdditionalDigiPoints>();
        public Dictionary<Station, fclsAdditionalAnalogPoints> iec103AnalogPointTab = new Dictionary<Station, fclsAdditionalAnalogPoints>();
        public Dictionary<string, Row> addedCounterRows  = new Dictionary<string, Row>();
        public Dictionary<string, SpecialFunction> addedSpFunctions = new Dictionary<string, SpecialFunction>();
        
        /// <summary>
        /// Filled by getCSVFILE: the key is the first column of each CSV line, and the list holds
        /// that line's second and third columns in that order.
        /// </summary>
        public Dictionary<string, List<string>> micomDIGIPOINTS = new Dictionary<string, List<string>>();
        private List<string> chnList = new List<string>();
        private List<string> stnList = new List<string>();

        public List<GenericObject> Mapped61850Rows = new List<GenericObject>(); //this list is used to keep track of the 61850 points that have been mapped to from the Goose Publisher or Pub only protocol. 

        #endregion
        
        bool isPasteOperation = false;
        
        #region REGISTER_CONFIGURATION_VARIABLES
        #endregion

        /// <summary>
        /// device key
        /// </summary>
        private string devID;
        
        /// <summary>
        /// Reference to all the objects in the device
        /// </summary>
        private Dictionary<string, GenericObject> htObjects;
        
        /// <summary>
        /// Reference to the object of converter list
        /// </summary>
        private Converter converterObj;

        /// <summary>
        /// Reference to the object controller
        /// </summary>
        private ObjectController objCtrlr;
        
        /// <summary>
        /// Reference to the XML controller
        /// </summary>
        private DeviceXMLController devXmlCtrlr;

        /// <summary>
        /// To store channel serialOverIP info 
        /// </summary>
        private bool isTCPChannel = false;

        /// <summary>
        /// Reference to configuration controller
        /// </summary>
        private ConfigurationController configCtrlr;

        /// <summary>
        /// Reference to the configuration screen
        /// </summary>
        private fclsConfigurator configurator;

        /// <summary>
        /// This and the three sub-controllers below are created in the constructor, each given this
        /// controller, so they all share its registry and converter.
        /// </summary>
        private ConverterConfigCtrlr converterConfigCtrlr;

        private ProtocolConfigCtrlr protocolConfigCtrlr;

        private SettingsConfigCtrlr settConfigCtrlr;

        private DeviceExcelController devExcelCtrlr;

        private Certificate certificate;

        /// <summary>
        /// culture info object
        /// </summary>
        private CultureInfo oldCI;

        public bool isComAvailable; //Variable used to check availability of com port in fclsdataprofiles

        #region PROPERTIES

        /// <summary>
        /// Gets the device ID
        /// </summary>
        public string DevID
        {
            get { return devID; }
        }

        /// <summary>
        /// Holds the converter object
        /// </summary>
        public Converter ConverterObj
        {
            get { return converterObj; }
        }

        public List<MC_Association> associationList; 

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructor
        /// </summary>
        public DeviceController(string devID)
        {
            // The ObjectController, ConfigurationController and configurator come from their
            // Instance methods, while the XML, converter, protocol, settings and certificate
            // helpers are built new for each device. The Excel controller stays null until
            // something else sets it, and converterObj is not set here.
            htObjects = new Dictionary<string, GenericObject>();
            objCtrlr = ObjectController.Instance();
            devXmlCtrlr = new DBManagement.XMLManagement.DeviceXMLController(this);
            configCtrlr = ConfigurationController.Instance();
            configurator = fclsConfigurator.Instance();
            converterConfigCtrlr = new ConverterConfigCtrlr(this);
            protocolConfigCtrlr = new ProtocolConfigCtrlr(this);
            settConfigCtrlr = new SettingsConfigCtrlr(this);
            certificate = new Certificate(this);
            devExcelCtrlr = null;
            // The CSV is read on every construction, so each device controller holds its own copy
            // of the table. The read does not depend on devID, which is assigned only afterwards.
            getCSVFILE();
            this.devID = devID;
        }

        #endregion 
        
        /// <summary>
        /// Clears the object registry and resets the XML, protocol and certificate helpers; only
        /// the certificate reset is told the update mode. converterObj and the collections in the
        /// protocol region are left as they are.
        /// </summary>
        public void Reset(UpdateType mode)
        {
            htObjects.Clear();
            devXmlCtrlr.Reset();
            protocolConfigCtrlr.Reset();
            certificate.Reset(mode);
        }

        #region CHECK_FUNCTIONS

        /// <summary>
        /// Reads the CSV file from the application's startup folder line by line, splitting each
        /// line on commas with no quoting. Every line needs at least three fields. A shorter line,
        /// a repeated first column (Dictionary.Add throws) or a missing file falls into the catch,
        /// which shows an error box. Entries read before the failure stay in the table.
        /// </summary>
        public void getCSVFILE()
        {
            try
            {
                string strFilePath = Application.StartupPath;
                strFilePath += @"\MiCOM.csv";
                
                StreamReader streamReader = new StreamReader(File.OpenRead(strFilePath));
                while (!streamReader.EndOfStream)
                {
                    string line = streamReader.ReadLine();
                    string[] str_csv = line.Split(',');
                    List<string> colVal = new List<string>();

                    colVal.Add(str_csv[1]);
                    colVal.Add(str_csv[2]);

                    micomDIGIPOINTS.Add(str_csv[0], colVal);
                }

                streamReader.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("The Default CSV file has been modified. EasyConnect has encountered an issue with opening the CSV file.", "CSV Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Channels, stations, inputs, outputs, servers, clients and secure authentication users
        /// are checked by the current converter for the given protocol, so converterObj must
        /// already be set. Address, NodeData and any other type are always allowed.
        /// </summary>
        public bool CanAddChildElement(string protocolType, ElementType childElementType)
        {
            switch (childElementType)
            {
                case ElementType.Channel:
                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                case ElementType.RChannel:
                case ElementType.TChannel:
                case ElementType.Input:
                case ElementType.Output:
                case ElementType.Server:
                case ElementType.Client:
                case ElementType.SecureAuthenticationUser:
                    return converterObj.CanAddChildElement(protocolType, childElementType);
                case ElementType.Address:
                case ElementType.NodeData:
                default:
                    return true;
            }
        }

        /// <summary>
        /// Only RChannel, TChannel and Output have limits looked up by protocol; every other
        /// element type gets -1.
        /// </summary>
        public int GetNoOfSupportedChildCount(string protocolType, ElementType childElementType)
        {
            switch(childElementType)
            {
                case ElementType.RChannel:
                    return GenericFunctions.GetRChannelMaxCount(protocolType);
                case ElementType.TChannel:
                    return GenericFunctions.GetTChannelMaxCount(protocolType);
                case ElementType.Output:
                    return GenericFunctions.GetOutputTransparentChannelMaxCount(protocolType);
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Counts only the direct children of the parent that have the given element type, not
        /// deeper descendants. The parent key must be registered, or the dictionary lookup throws
        /// KeyNotFoundException.
        /// </summary>
        public int GetNoOfChildElements(string parentKey, ElementType childElementType)
        {
            int count = 0;
            GenericObject parentObj = htObjects[parentKey];
            foreach(GenericObject obj in parentObj.ChildList)
            {
                if (obj.ElementType == childElementType)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Gets the count of the same channels configured
        /// </summary>
        /// <param name="parentKey"></param>
        /// <param name="protocolType"></param>
        /// <returns></returns>
        public int GetNoOfSameChannelsConfigured(string parentKey, string protocolType)
        {
            // Counts direct children of the parent that are channels of exactly the given protocol
            // type; other element types with the same protocol are ignored.
            int count = 0;
            GenericObject parentObj = htObjects[parentKey];
            foreach (GenericObject obj in parentObj.ChildList)
            {
                if (obj.ProtocolType == protocolType && obj.ElementType == ElementType.Channel)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Gets the count of the same nodes configured
        /// </summary>
        /// <param name="parentKey"></param>
        /// <param name="protocolType"></param>
        /// <returns></returns>
        public int GetNoOfSameNodesConfigured(string parentKey, string protocolType)
        {
            int count = 0;
            GenericObject parentObj = htObjects[parentKey];
            // Stays null unless the parent has a ProtocolConfiguration child; the loop below keeps
            // the first one found.
            GenericObject configObj = null;

            for( int i = 0; i < parentObj.ChildList.Count; i++ )
            {
                GenericObject tempObj = (GenericObject)parentObj.ChildList[i];
                if (tempObj.ElementType == ElementType.ProtocolConfiguration)
                {
                    configObj = tempObj;
                    break;
                }
            }
                

            // Stations are counted only for a converter parent that is not one of these three SYNC
            // models; any other parent returns 0. For example, two channels of the protocol
            // holding one and two stations give 3.
            if (parentObj.ElementType == ElementType.Converter 
                && ((Converter)parentObj).converterType != ConverterList.SYNC1811
                && ((Converter)parentObj).converterType != ConverterList.SYNC941
                && ((Converter)parentObj).converterType != ConverterList.SYNC943)
            {
                // Walks channels under the protocol configuration and then their children, so
                // stations are found two levels below that node, not directly under the converter.
                for (int j = 0; j < configObj.ChildList.Count; j++)
                {
                    GenericObject obj = (GenericObject)configObj.ChildList[j];
                    if (obj.ProtocolType == protocolType && obj.ElementType == ElementType.Channel)
                    {
                        for (int k = 0; k < obj.ChildList.Count; k++)
                        {
                            GenericObject chnObj = (GenericObject)obj.ChildList[k];

                            if (chnObj.ProtocolType == protocolType && chnObj.ElementType == ElementType.MasterStation || chnObj.ElementType == ElementType.SlaveStation)
                                count++;
                        }
                    }
                }
            }
            return count;
        }

        public int GetNoOfIEC61850Configured(string parentKey)
        {
            int count = 0;
            GenericObject parentObj = htObjects[parentKey];

            // Any direct child whose protocol type is the IEC 61850 server or client counts,
            // whatever its element type, so both kinds add to one total.
            foreach (GenericObject obj in parentObj.ChildList)
            {
                if (obj.ProtocolType == ProtocolList.getProtocol("IEC61850_Server") || obj.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
                    count++;
            }
            return count;
        }

        /// <summary>
        /// Returns the answer for the first direct child that has this key and is a channel. It is
        /// true only when that channel's CHTYPE parameter text is exactly SERIALOVERIP, and false
        /// when no such channel exists.
        /// </summary>
        public bool isChannelSerialIP(string parentKey, string elemntkey)
        {
            GenericObject parentObj = htObjects[parentKey];

            foreach (GenericObject obj in parentObj.ChildList)
            {
                if (obj.Elementkey == elemntkey && obj.ElementType == ElementType.Channel)
                {
                    Parameter prmSerialOverIP;

                    prmSerialOverIP = (Parameter)obj.Parameters["CHTYPE"];
                    if (prmSerialOverIP.XmlInnerText == "SERIALOVERIP")
                        return true;
                    else
                        return false;
                }
            }
            return false;
        }
        #endregion 

        /// <summary>
        /// Handles the addition of a converter
        /// </summary>
        /// <param name="type">Represents the converter type</param>
        /// <returns>The created converter object</returns>
        public GenericObject AddConverter(GenericObject parent, ConverterList type)
        {
            // The converter is written under the parent in the device XML, registered by its key
            // and kept as the current converter. Later capability checks and the configuration,
            // settings and diagnostics elements in AddElement all read that converter. A key
            // already in the registry makes Add throw.
            GenericObject genObj = objCtrlr.CreateConverter(devID, parent, type);
            
            devXmlCtrlr.InsertToXML(parent, genObj);
            htObjects.Add(genObj.Elementkey, genObj);
            converterObj = (Converter)genObj;

            return genObj;
        }

        /// <summary>
        /// Common method to be used for adding an element
        /// </summary>
        /// <param name="parentKey"></param>
        /// <param name="elementType"></param>
        /// <returns></returns>
        public GenericObject AddElement(string parentKey, ElementType elementType)
        {
            // Element types without a case here return null and change nothing.
            GenericObject genObj = null;

            switch (elementType)
            {
                case ElementType.TestServer:
                    // A test server's parent is looked up in the configuration controller's
                    // registry, not this device's, and the new object then becomes the current
                    // converter just as AddConverter's result does.
                    genObj = objCtrlr.CreateTestServer(devID, configCtrlr.GetHtObjects()[parentKey]);
                    devXmlCtrlr.InsertToXML(genObj.Parent, genObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    converterObj = (Converter)genObj;
                    break;

                case ElementType.ProtocolConfiguration:
                    // These configuration elements are built from the current converter, not from
                    // parentKey, and are only registered in memory, not written to the XML.
                    genObj = objCtrlr.CreateProtocolConfiguration(converterObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.FRTUConfiguration:
                    genObj = objCtrlr.CreateFRTUConfiguration(converterObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;
                case ElementType.MRTUConfiguration:
                    genObj = objCtrlr.CreateMRTUConfiguration(converterObj);
                    // A port forwarding database manager is constructed for this device before the
                    // MRTU configuration is registered.
                    portForwardingDBMgmt pf  = new portForwardingDBMgmt(this);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.Settings:
                    genObj = objCtrlr.CreateSettings(converterObj);
                    // If the key is already registered, the new object is returned but not
                    // registered; most other cases call Add directly and throw on a repeated key.
                    if (!htObjects.ContainsKey(genObj.Elementkey))
                        htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.Diagnostics:
                    genObj = objCtrlr.CreateDiagnostics(converterObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.LanSettings:
                    // Registers the LAN settings object first, then creates and registers one LAN
                    // interface child under it for each gateway interface name.
                    genObj = objCtrlr.CreateLanSettings(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    {
                        /*
                         *  Integration of ethernet ports in SYNC3000
                         * */
                        //add LAN interfaces
                        if (converterObj.converterType != ConverterList.SYNC3000S12R2F2 && converterObj.converterType != ConverterList.SYNC3000S12R4F1)
                        {
                            // Other converter models ask for their interface names with no port
                            // selection. The loop stops at the first entry that is a single space,
                            // so names after it are skipped; for example, names A, B and a space
                            // give two interfaces.
                            string[] interfaces = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType),null);
                            for(int sIndex=0;sIndex<interfaces.Length;sIndex++)
                            {
                                string name = interfaces[sIndex];
                                if (name == " ")
                                {
                                    break;
                                }
                                else
                                {
                                    GenericObject obj = objCtrlr.CreateLanInterface(genObj, name);
                                    htObjects.Add(obj.Elementkey, obj);
                                }
                            }     
                        }
                        else
                        {
                            // For these two SYNC3000 models, the converter's Eport parameter is
                            // passed so the interface names depend on which external port is
                            // selected.
                            Parameter selExtEPort = (Parameter)converterObj.Parameters["Eport"];
                            string[] interfaces = GatewayNames.GetGatewayInterfaces(Convert.ToString(converterObj.converterType), selExtEPort);
                            for (int sIndex = 0; sIndex < interfaces.Length; sIndex++)
                            {
                                string name = interfaces[sIndex];
                                if (name == " ")
                                {
                                    break;
                                }
                                else
                                {
                                    GenericObject obj = objCtrlr.CreateLanInterface(genObj, name);
                                    htObjects.Add(obj.Elementkey, obj);
                                }
                            }  
                        }
                    }
                    break;
                
                case ElementType.SerialPortSettings:
                    genObj = objCtrlr.CreateSerialPortSettings(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.Dialup:
                    genObj = objCtrlr.CreateDailup(htObjects[parentKey], 1,this);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.VPNServer:
                    genObj = objCtrlr.CreateVPNServer(htObjects[parentKey], 1);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;
                                                                            
                case ElementType.VPNClient:
                    genObj = objCtrlr.CreateVPNClient(htObjects[parentKey], 1);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;
                    
                case ElementType.SNMP:
                    genObj = objCtrlr.CreateSNMP(htObjects[parentKey], 1);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;
                case ElementType.RALBETOSettings:
                    genObj = objCtrlr.CreateRALBETOSettings(htObjects[parentKey], 1);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;
                case ElementType.DialinOption:
                    genObj = objCtrlr.CreateDialInSettings(htObjects[parentKey], 1,this);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.FireWall:
                    genObj = objCtrlr.CreateFireWallSettings(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.NAT:
                    genObj = objCtrlr.CreateNAT(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;
                // add NAT record
                case ElementType.NATTable:
                    genObj = objCtrlr.CreateNATTable(htObjects[parentKey]);
                    // The NAT record is saved through the firewall settings store before it is
                    // registered.
                    FireWallSettDBMgmnt.saveNATDetails(genObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.Network:
                    genObj = objCtrlr.CreateNetwork(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.Globals:
                    genObj = objCtrlr.CreateGlobals(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.SpecialFunction:

                    genObj = objCtrlr.CreateSpecialFunctions(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.HMI:
                    genObj = objCtrlr.CreateWebServer(htObjects[parentKey],1,this);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.EventsAndAlarms:
                    // The events and alarms form is obtained only after the new object is
                    // registered, and it is given that object's key along with the device ID and
                    // configuration controller.
                    genObj = objCtrlr.CreateEventAndAlarmConfiguration(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    fclsEventsAndAlarms.Instance(devID, configCtrlr, genObj.Elementkey, false);
                    break;

                case ElementType.RFInterface:
                    genObj = objCtrlr.CreateRFInterface(htObjects[parentKey],this);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                // The SYNC1811's sections go into the device file as they are added, as loaded
                // ones do: opening the project reads them.
                case ElementType.Tunnel:
                    // Like the three cases after it, the object is written under the parent in the
                    // device XML only when its key is new, so a repeated call neither re-registers
                    // nor re-inserts it.
                    genObj = objCtrlr.CreateTunnel(htObjects[parentKey]);
                    if (!htObjects.ContainsKey(genObj.Elementkey))
                    {
                        htObjects.Add(genObj.Elementkey, genObj);
                        devXmlCtrlr.InsertToXML(htObjects[parentKey], genObj);
                    }
                    break;
                case ElementType.Registration:
                    genObj = objCtrlr.CreateRegistration(htObjects[parentKey]);
                    if (!htObjects.ContainsKey(genObj.Elementkey))
                    {
                        htObjects.Add(genObj.Elementkey, genObj);
                        devXmlCtrlr.InsertToXML(htObjects[parentKey], genObj);
                    }
                    break;
                        
                case ElementType.SerialPortS1:
                    genObj = objCtrlr.CreateSerialPorts1(htObjects[parentKey]);
                    if (!htObjects.ContainsKey(genObj.Elementkey))
                    {
                        htObjects.Add(genObj.Elementkey, genObj);
                        devXmlCtrlr.InsertToXML(htObjects[parentKey], genObj);
                    }
                    break;

                case ElementType.CellularDialUp:
                    genObj = objCtrlr.CreateCellularDialup(htObjects[parentKey]);
                    if (!htObjects.ContainsKey(genObj.Elementkey))
                    {
                        htObjects.Add(genObj.Elementkey, genObj);
                        devXmlCtrlr.InsertToXML(htObjects[parentKey], genObj);
                    }
                    break;
                case ElementType.DEVSettings:
                    // These two settings objects are registered only when their key is new and,
                    // unlike the four cases above, are not written to the XML.
                    genObj = objCtrlr.CreateDEVSettings(htObjects[parentKey]);
                    if (!htObjects.ContainsKey(genObj.Elementkey))
                        htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.APPSettings:
                    genObj = objCtrlr.CreateAPPSettings(htObjects[parentKey]);
                    if (!htObjects.ContainsKey(genObj.Elementkey))
                        htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.RFSettings:
                    genObj = objCtrlr.CreateRFSettings(htObjects[parentKey],this);
                    // Written into the XML under the parent's own parent rather than the parent
                    // itself; SerialPort, Logging and TimeSync below do the same. Insertion runs
                    // before registration, so a repeated key still reaches the XML before Add
                    // throws.
                    devXmlCtrlr.InsertToXML(htObjects[parentKey].Parent, genObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.SerialPort:
                    // Both the serial port and the RF settings objects receive this controller at
                    // creation time.
                    genObj = objCtrlr.CreateSerialPort(htObjects[parentKey], this);
                    devXmlCtrlr.InsertToXML(htObjects[parentKey].Parent, genObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.DataProfile:
                    // Only registered in memory; nothing is written to the XML for a data profile
                    // here.
                    genObj = objCtrlr.CreateDataProfile(htObjects[parentKey], this);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.PORTFORWARDTABLE:
                    // The table object is registered before the database manager is constructed
                    // with it.
                    genObj = objCtrlr.CreatePFWDTable(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    portForwardingDBMgmt PF_DBMgmt = new portForwardingDBMgmt(this,genObj); //Add Record to DB;
                    break;

                case ElementType.PORTFORWARD:
                    // A single port forward entry is only registered in memory, with no database
                    // or XML step here.
                    genObj = objCtrlr.CreatePortForward(htObjects[parentKey]);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.Logging:
                    genObj = objCtrlr.CreateLoggingObject(htObjects[parentKey]);
                    devXmlCtrlr.InsertToXML(htObjects[parentKey].Parent, genObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

                case ElementType.TimeSync:
                    genObj = objCtrlr.CreateTimeSyncObject(htObjects[parentKey]);
                    devXmlCtrlr.InsertToXML(htObjects[parentKey].Parent, genObj);
                    htObjects.Add(genObj.Elementkey, genObj);
                    break;

            }

            return genObj;
        }

    }
}
