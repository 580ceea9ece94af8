/*
 * Sits between the configurator's tree view and the per-device configuration logic, and is reached
 * as a singleton. It keeps two maps: one holds objects that belong to no device, such as the
 * configuration root, the Devices and NetworkDesign nodes, special functions and VPN designs, and
 * the other holds one DeviceController per device ID. Many methods take the device ID from an
 * element key with KeyGenerator.GetDeviceID and hand the work to the matching controller.
 * Structural changes are copied into the tree through fclsConfigurator, and many are written to
 * the change log as text built from getTreePath. A configuration must be created or opened before
 * the tree-building methods run, Reset clears it, and import calls paste the channel or station
 * that the last export captured.
 */
using System;
using System.Data.SQLite;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.IO;
using System.IO.Ports;
using System.Security.Cryptography;
using Microsoft.Win32;

using EasyConnect.GlobalData;
using EasyConnect.Communication;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.PortForwarding;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.LanSettings;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.FireWallSettings;
using EasyConnect.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration;

using EasyConnect.Communication.RALBETOModule;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.EventsAndAlarms;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.TLSObjects;

using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Configuration.DeviceMgmt.ConverterConfiguration;
using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
using EasyConnect.Configuration.VPNConfiguration;

using EasyConnect.DBManagement;
using EasyConnect.DBManagement.LogManagament;
using EasyConnect.DBManagement.DBConversions;
using EasyConnect.DBManagement.SettingsDBMgmt;
using EasyConnect.DBManagement.ProtocolDBManagement;

using EasyConnect.GeneralForms;
using EasyConnect.Configuration.ProtocolConfiguration;
using EasyConnect.UserInterface.Configuration.EventsAlarmsConfiguration;

namespace EasyConnect.Configuration
{
    /// <summary>
    /// This Class contains the easy connect configuration.
    /// It forwards the required operations to the appropriate device controller class.
    /// </summary>
    public class ConfigurationController
    {
        /// <summary>
        /// Objects that this class creates itself through objCtrlr, keyed by element key: the
        /// configuration root, the Devices and NetworkDesign nodes, special functions objects and
        /// VPN designs. GetObject and IsChildExists fall back to this map when a key's device ID
        /// has no registered controller. Entries go in with Dictionary.Add, which throws on a key
        /// that is already present, so the map has to be emptied (Reset does this) before a new set
        /// of top-level objects is added.
        /// </summary>
        private Dictionary<string, GenericObject> htObjects;
        /// <summary>
        /// One controller per device ID, owning that device's objects and files. Methods that index
        /// it directly, as htDevCtrlr[devID], throw KeyNotFoundException for an ID that was never
        /// registered. Methods guarded by ContainsKey return null, false or an empty value instead,
        /// or do nothing. Entries are added when a device is created, opened or imported. They are
        /// removed when the device is deleted, when the SYNC2100 dialog is cancelled, when an
        /// import fails, and by Reset.
        /// </summary>
        private Dictionary<string, DeviceController> htDevCtrlr;

        /// <summary>
        /// Root configuration object, set by NewConfiguration and OpenConfiguration and cleared by
        /// Reset. The add-device methods and the VPN design methods walk its ChildList, so they
        /// need a configuration to be open.
        /// </summary>
        private GenericObject configObj;

        /// <summary>
        /// The tree view form. Tree nodes are inserted, selected, refreshed and removed through it.
        /// It is taken from fclsConfigurator.Instance() in Instance().
        /// </summary>
        fclsConfigurator configurator;
        /// <summary>
        /// Creates the objects that belong to no device (configuration, Devices, NetworkDesign,
        /// special functions, VPN design); this class then registers them in htObjects.
        /// </summary>
        ObjectController objCtrlr;
        /// <summary>
        /// Project file and working folder. It hands out new device IDs, lists each device's config
        /// file when a project is opened, and drops devices, channels, HMI pages and HMI entries
        /// when they are deleted.
        /// </summary>
        public ProjectFileController projFileCtrlr;
        /// <summary>
        /// Communication actions, update and log forms, and the PDC diagnostics form are delegated
        /// to this controller.
        /// </summary>
        CommnSettingsController commnSettingsCtrlr;
        LogController logCtllr;
        /// <summary>
        /// Source of the custom protocol list that getCustomProtocolList turns into a name-to-GUID
        /// map.
        /// </summary>
        ProtocolDBController customDBCtrlr;

        /// <summary>
        /// The single instance, created on the first call to Instance().
        /// </summary>
        private static ConfigurationController instance;

        /// <summary>
        /// Set by ExportChannelFile, and passed as the source object by ImportChannelFile and
        /// ImportAllChild. Each export replaces the previous value. An import made before any
        /// export passes null.
        /// </summary>
        private GenericObject channel;
        /// <summary>
        /// Set by ExportNodeData and also overwritten by AddVariableChilds; ImportNodeData passes
        /// it as the source station.
        /// </summary>
        private GenericObject station;


        /// <summary>
        /// Builds the singleton on the first call and wires its collaborators from their own
        /// singletons, because the private constructor only builds the maps and the RALBETO engine.
        /// The instance field is assigned before Application.Run starts the configurator form's
        /// message loop. Calls made from inside the running form therefore get the same object back
        /// at once. The first call itself does not return until that loop ends; it then returns the
        /// instance.
        /// </summary>
        public static ConfigurationController Instance()
        {
            if (instance == null)
            {
                instance = new ConfigurationController();
                instance.logCtllr = LogController.Instance();
                instance.configurator = fclsConfigurator.Instance();
                instance.objCtrlr = ObjectController.Instance();
                instance.projFileCtrlr = ProjectFileController.Instance();
                instance.commnSettingsCtrlr = CommnSettingsController.Instance();
                instance.customDBCtrlr = ProtocolDBController.Instance();
                Application.Run(fclsConfigurator.Instance());
            }
            return instance;
        }


        /// <summary>
        /// Serial engine for RALBETO. It stays null when the configured port name is empty. It
        /// holds a COM1 engine after a settings read error.
        /// </summary>
        public RALBETOHelper RALBETOEngine = null;

        /// <summary>
        /// The constructor reads the RALBETO serial port from user settings, and builds the RALBETO engine
        /// only when a port name is set.
        /// </summary>
        private ConfigurationController()
        {
            htObjects = new Dictionary<string, GenericObject>();
            htDevCtrlr = new Dictionary<string, DeviceController>();

            configObj = null;
            try
            {
                int acktimout = Properties.Settings.Default.AckRcvTimeOut;

                // RALBETO Settings
                String portName = Properties.Settings.Default.RALBETOPortAvailablePorts;
                String portBaud = Properties.Settings.Default.RALBETOPortBaudRate;
                String portDataBits = Properties.Settings.Default.RALBETOPortDB;
                String portParity = Properties.Settings.Default.RALBETOPortParity;

                String portStopBits = Properties.Settings.Default.RALBETOPortSB;
                // Only "Even" and "Odd" change the parity. "None", an empty value or any other
                // text leaves Parity.None.
                Parity parity=Parity.None;
                if (portParity == "Even")
                {
                    parity = Parity.Even;
                }
                else if (portParity == "Odd")
                {
                    parity = Parity.Odd;
                }
                else if (portParity == "None")
                {
                    parity = Parity.None;
                }
                // The stop-bits text is parsed as an int and cast to StopBits, so "1" gives
                // StopBits.One and "2" gives StopBits.Two. Data bits are passed as an int, for
                // example "8" gives 8, and the baud rate stays text.
                if (!String.IsNullOrEmpty(portName))
                {
                    RALBETOEngine = new RALBETOHelper(portName, portBaud, parity, (StopBits)Convert.ToInt32(portStopBits), Convert.ToInt32(portDataBits));
                }
            }
            catch (ConfigurationException xecp)
            {
                // The settings error names its file either on the exception itself or on an inner
                // ConfigurationException. If that file exists it is deleted, the user is shown the
                // recovery message, and the process ends with exit code 0. Any exception raised
                // during this recovery is swallowed, so the reload and the fallback engine below
                // still run when nothing could be deleted.
                try
                {
                    string filename = xecp.Filename;
                    if (string.IsNullOrEmpty(filename))
                    {
                        ConfigurationException inner = xecp.InnerException as ConfigurationException;
                        if (inner != null && !string.IsNullOrEmpty(inner.Filename))
                            filename = inner.Filename;
                    }
                    if (File.Exists(filename))
                    {
                        File.Delete(filename);
                        MessageBox.Show(Resource.easyconnecthasrecoveredfromafatalerror, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Application.Exit();
                        Environment.Exit(0);
                    }
                }
                catch (Exception) { }

                // If no file could be deleted, settings are reloaded and RALBETO falls back to COM1 at
                // 115200 baud, 8 data bits, no parity and one stop bit.
                Properties.Settings.Default.Reload();
                RALBETOEngine = new RALBETOHelper("COM1", "115200", Parity.None, StopBits.One, 8);
            }
        }

        /// <summary>
        /// Starts an empty configuration. The project file controller is prepared for a new project
        /// first. The configuration root is then inserted as the top tree node, under the empty
        /// parent key, with the Devices and NetworkDesign nodes as its children. All three are
        /// registered in htObjects with Add, which throws on a key that is already there, so any
        /// earlier configuration must have been cleared by Reset.
        /// </summary>
        public void NewConfiguration()
        {
            projFileCtrlr.NewConfiguration();

            // Create Configuration
            configObj = objCtrlr.CreateConfiguration();
            htObjects.Add(configObj.Elementkey, configObj);
            TreeItem configTreeItem = new TreeItem(configObj.Name, configObj.Elementkey, configObj.ElementType);
            configurator.InsertTreeItem(string.Empty, configTreeItem);

            // Create Devices
            GenericObject deviceObj = objCtrlr.CreateDevices(configObj);
            htObjects.Add(deviceObj.Elementkey, deviceObj);
            configTreeItem = new TreeItem(deviceObj.Name, deviceObj.Elementkey, deviceObj.ElementType);
            configurator.InsertTreeItem(configObj.Elementkey, configTreeItem);

            // Create Network Design
            GenericObject netDesignObj = objCtrlr.CreateNetworkDesign(configObj);
            htObjects.Add(netDesignObj.Elementkey, netDesignObj);
            configTreeItem = new TreeItem(netDesignObj.Name, netDesignObj.Elementkey, netDesignObj.ElementType);
            configurator.InsertTreeItem(configObj.Elementkey, configTreeItem);
        }

        /// <summary>
        /// Opens a saved project in a fixed order. It builds the same three top nodes as
        /// NewConfiguration, then has projFileCtrlr extract the project. For each device config
        /// file that projFileCtrlr lists, it registers a DeviceController, loads the device XML
        /// under the Devices object and loads the device's separate settings files. VPN designs are
        /// loaded last, after all device controllers are registered. The progress values are fixed
        /// per step rather than summed over devices, so with several devices the bar goes back to
        /// 80 for each one.
        /// </summary>
        public void OpenConfiguration(string configFile)
        {
            fclsPrgBar.UpdateProgress(Resource.initializingconfiguration, 20);
            if (fclsFRTU.listFRTU.Count > 0)
            {
                fclsFRTU.listFRTU.Clear();
            }
            else if (fclsMRTU.listMRTU.Count > 0)
            {
                fclsMRTU.listMRTU.Clear();
            }
            else if (fclsEventsAndAlarms.listEventsAndAlarmsConf.Count > 0)
            {
                fclsEventsAndAlarms.listEventsAndAlarmsConf.Clear();
            }
            if (tabPortForwarding.listTabPFs.Count > 0)
            {
                tabPortForwarding.listTabPFs.Clear();
            }
            // Create Configuration
            configObj = objCtrlr.CreateConfiguration();
            htObjects.Add(configObj.Elementkey, configObj);
            TreeItem configTreeItem = new TreeItem(configObj.Name, configObj.Elementkey, configObj.ElementType);
            configurator.InsertTreeItem(string.Empty, configTreeItem);

            fclsPrgBar.UpdateProgress(Resource.initializingconfiguration, 40);
            // Create Devices
            GenericObject deviceObj = objCtrlr.CreateDevices(configObj);
            htObjects.Add(deviceObj.Elementkey, deviceObj);
            configTreeItem = new TreeItem(deviceObj.Name, deviceObj.Elementkey, deviceObj.ElementType);
            configurator.InsertTreeItem(configObj.Elementkey, configTreeItem);

            fclsPrgBar.UpdateProgress(Resource.initializingconfiguration, 60);
            // Create Network Design
            GenericObject netDesignObj = objCtrlr.CreateNetworkDesign(configObj);
            htObjects.Add(netDesignObj.Elementkey, netDesignObj);
            configTreeItem = new TreeItem(netDesignObj.Name, netDesignObj.Elementkey, netDesignObj.ElementType);
            configurator.InsertTreeItem(configObj.Elementkey, configTreeItem);

            fclsPrgBar.UpdateProgress(Resource.extractingconfiguration, 80);
            projFileCtrlr.OpenConfiguration(configFile);
            fclsPrgBar.UpdateProgress(Resource.extractingconfiguration, 100);

            foreach (KeyValuePair<string, string> pair in projFileCtrlr.GetAllDeviceConfigFiles())
            {
                string devID = pair.Key;
                string devConfigFile = pair.Value;

                // Load Configuration
                XmlDocument xDoc = new XmlDocument();
                // A missing or malformed device file makes XmlDocument.Load throw. That leaves
                // this method with the devices read before it already registered and shown in the
                // tree.
                xDoc.Load(devConfigFile);

                DeviceController devCtrlr = new DeviceController(devID);
                htDevCtrlr.Add(devID, devCtrlr);
                // LoadConfiguration attaches the device's converter under the Devices object
                // passed in. The event and alarm configuration is then loaded with the upload flag
                // false, before the settings files.
                devCtrlr.LoadConfiguration(deviceObj, xDoc);
                devCtrlr.LoadEventAndAlarmConfiguration(false);

                fclsPrgBar.UpdateProgress(Resource.loadinglansettings, 80);
                devCtrlr.LoadLanSettingsFile();

                fclsPrgBar.UpdateProgress(Resource.loadingdialupsettings, 90);
                devCtrlr.LoadDialupSettingsFile();

                fclsPrgBar.UpdateProgress(Resource.loadingdialinsettings, 90);
                devCtrlr.LoadDialInSettingsFile();

                fclsPrgBar.UpdateProgress(Resource.loadingsnmpsettings, 95);
                devCtrlr.LoadSNMPSettingsFile();

                fclsPrgBar.UpdateProgress(Resource.loadingtlscertificates, 95);
                devCtrlr.LoadTLSFiles();

                fclsPrgBar.UpdateProgress(Resource.loadingsmssettings, 95);
                devCtrlr.LoadRALBETOSettingsFile();

                fclsPrgBar.UpdateProgress(Resource.loadingnatrules, 95);
                devCtrlr.LoadFireWallSettingsFile();

                fclsPrgBar.UpdateProgress(Resource.loadingwebserversettings, 95);
                devCtrlr.LoadWebServerSettingsFile();

                // The models that get a port forwarding table when added load it here.
                ConverterList model = devCtrlr.ConverterObj.converterType;
                if (model == ConverterList.SYNC1911 || model == ConverterList.SYNC2101 || model == ConverterList.SYNC2101M1 ||
                    model == ConverterList.SYNC2101M2 || model == ConverterList.SYNC2101M6 || model == ConverterList.SYNC2101M7)
                    devCtrlr.LoadPortForwardTable();
            }
            fclsPrgBar.UpdateProgress(Resource.loadingvpnconfiguration, 60);
            VPNSettingsDBMgmt.LoadVPN();
            fclsPrgBar.UpdateProgress(Resource.loadingvpnconfiguration, 100);
        }

        /// <summary>
        /// Empties everything a configuration holds. That covers htObjects, the static lists of
        /// open FRTU, MRTU, events, port forwarding, LAN and NAT forms, the online flags, configObj
        /// and the project file state. Each device controller is reset with UpdateType.REMOVE while
        /// it is still in htDevCtrlr, and only then is the map cleared.
        /// </summary>
        public void Reset()
        {
            htObjects.Clear();
            fclsFRTU.listFRTU.Clear();
            fclsFRTU.isFRTUOnline = false;
            fclsMRTU.listMRTU.Clear();
            fclsEventsAndAlarms.listEventsAndAlarmsConf.Clear();
            tabPortForwarding.listTabPFs.Clear();
            fclsMRTU.isMRTUOnline = false;
            configObj = null;
            projFileCtrlr.Reset();

            tabLanSettings.listTabLan.Clear(); // Remove all Lan setting connected instance forms 

            tabNATRules.listTabNAT.Clear(); //Remove all NAT forms;
            fclsEventsAndAlarms.listEventsAndAlarmsConf.Clear();
            foreach (DeviceController devCtrlr in htDevCtrlr.Values)
            {
                devCtrlr.Reset(UpdateType.REMOVE);
            }
            htDevCtrlr.Clear();
        }

        /// <summary>
        /// A configuration can hold at most 1000 registered devices. At 1000 the user is told the
        /// limit and false is returned. Test servers count toward the limit because they are
        /// registered in htDevCtrlr like converters.
        /// </summary>
        public bool CanAddDevice()
        {
            if (htDevCtrlr.Count >= 1000)
            {
                MessageBox.Show(Resource.youcanconfigureonly + " " + 1000 + " " + Resource.devices, Resource.devices, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            return true;
        }

        /// <summary>
        /// For channel, station, input, output, server and client children, the controller of the
        /// device encoded in elemKey decides, so that device must be registered. Any other child
        /// type is allowed here without a check.
        /// </summary>
        public bool CanAddChildElement(string elemKey, string protocolType, ElementType childElementType)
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
                    string devID = KeyGenerator.GetDeviceID(elemKey);
                    DeviceController devCtrlr = htDevCtrlr[devID];
                    return devCtrlr.CanAddChildElement(protocolType, childElementType);
                
            }
            return true;
        }

        /// <summary>
        /// Converts the model to its name and back with Enum.Parse, which gives the same enum
        /// value. The data concentrator is then allowed only for the models in the first case
        /// group. The second group and any model not listed return false. The key's device must be
        /// registered, because the map is indexed directly.
        /// </summary>
        public bool CanAddIEC61850DataConcentrator(string selectedNode)
        {
            string devID = KeyGenerator.GetDeviceID(selectedNode);
            DeviceController devCtrlr = htDevCtrlr[devID];
            switch ((ConverterList)Enum.Parse(typeof(ConverterList), Convert.ToString(devCtrlr.ConverterObj.converterType)))
            {
                case ConverterList.SYNC3000S8R2:
                case ConverterList.SYNC3000S16R2:
                case ConverterList.SYNC3000S16F2:
                case ConverterList.SYNC3000S12R6X:
                case ConverterList.SYNC2000S2R1:
                case ConverterList.SYNC2000S4R2:
                case ConverterList.SYNC2000S6F1:
                case ConverterList.SYNC2000S6R1:
                case ConverterList.SYNC3000S8R3:
                case ConverterList.SYNC3000S12R2:
                case ConverterList.SYNC3000S12R4:
                case ConverterList.SYNC3000S12R6:
                case ConverterList.SYNC3000S12R6PDC:
                case ConverterList.SYNC3000S12R6M2MGateway:
                case ConverterList.SYNC3000S16R4:
                case ConverterList.SYNC3000S12R4F1:
                case ConverterList.SYNC3000S12R2F2:
                case ConverterList.SYNC4000CCG:
                case ConverterList.SYNC4000KPDCX:
                case ConverterList.SYNC4021M2MGateway:
                case ConverterList.SYNC4000PDC:
                    return true;
                case ConverterList.SYNC2101:
                case ConverterList.SYNC2111:
                case ConverterList.SYNC2121:
                case ConverterList.SYNC2101M1:
                case ConverterList.SYNC2101M2:
                case ConverterList.SYNC2101M6:
                case ConverterList.SYNC2101M7:
                case ConverterList.SYNC2111M2:
                case ConverterList.SYNC2111M3:
                default:
                    return false;
            }
        }

        /// <summary>
        /// Shows the data concentrator dialog modally; this method makes no tree or object changes
        /// itself.
        /// </summary>
        public void addIEC61850DataConcentrator(string elemntkey)
        {
            Form IEC61850DataConcntrator = new User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator.fclsIEC61850DataConcentrator();
            IEC61850DataConcntrator.ShowDialog();

        }

        /// <summary>
        /// Returns the per-protocol maximum from GenericFunctions for RChannel, TChannel and Output
        /// children, and -1 for any other child type.
        /// </summary>
        public int GetNoOfSupportedChildCount(string protocolType, ElementType childElementType)
        {
            switch (childElementType)
            {
                case ElementType.RChannel:
                    return GenericFunctions.GetRChannelMaxCount(protocolType);
                case ElementType.TChannel:
                    return GenericFunctions.GetTChannelMaxCount(protocolType);
                case ElementType.Output:
                    return GenericFunctions.GetOutputTransparentChannelMaxCount(protocolType);
            }
            return -1;
        }

        /// <summary>
        /// Counts children of the given type under parentKey through the device's controller; the
        /// device encoded in parentKey must be registered.
        /// </summary>
        public int GetNoOfChildElements(string parentKey, ElementType childElementType)
        {
            string devID = KeyGenerator.GetDeviceID(parentKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetNoOfChildElements(parentKey, childElementType);
        }

        /// <summary>
        /// Delegates to the device controller to count channels of the given protocol already
        /// configured under parentKey.
        /// </summary>
        public int GetNoOfSameChannelsConfigured(string parentKey, string protocolType)
        {
            string devID = KeyGenerator.GetDeviceID(parentKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetNoOfSameChannelsConfigured(parentKey, protocolType);
        }

        public int GetNoOfSameNodesConfigured(string parentKey, string protocolType)
        {
            string devID = KeyGenerator.GetDeviceID(parentKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetNoOfSameNodesConfigured(parentKey, protocolType);
        }

        public int GetNoOfIEC61850Configured(string parentKey)
        {
            string devID = KeyGenerator.GetDeviceID(parentKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetNoOfIEC61850Configured(parentKey);
        }

        /// <summary>
        /// Adds a test server as a new device. A device ID comes from the project file controller,
        /// a new controller is registered, and the TestServer element is added under the Devices
        /// node, inserted into the tree and selected. The device ID is returned. An empty string is
        /// returned, and no ID is requested, when the configuration has no Devices child.
        /// </summary>
        public string AddTestServer(string type)
        {
            GenericObject configElem = null;
            foreach (GenericObject elem in configObj.ChildList)
            {
                if (elem.ElementType == ElementType.Devices)
                {
                    configElem = elem;
                    break;
                }
            }
            if (configElem != null)
            {
                string devID = projFileCtrlr.GetNewDeviceID();
                DeviceController devCtrlr = new DeviceController(devID);
                htDevCtrlr.Add(devID, devCtrlr);

                TreeItem selectitem = new TreeItem();
                selectitem.key = "";
             
                    GenericObject deviceObj = devCtrlr.AddElement(configElem.Elementkey, ElementType.TestServer);
                    TreeItem converterTreeItem = new TreeItem(deviceObj.Name, deviceObj.Elementkey, deviceObj.ElementType);
                    TreeNode selectedConvNode = configurator.InsertTreeItem(deviceObj.Parent.Elementkey, converterTreeItem);
                    configurator.SelectTreeItem(converterTreeItem.key,true);
                    return devID;
           }
            return "";
        }

        /// <summary>
        /// Adds a device of the given model and builds its tree, choosing one of three layouts.
        /// SYNC1811 asks for its variant first. SYNC941 and SYNC943 get device and application
        /// settings nodes. Every other model gets a ProtocolConfiguration node with the Globals
        /// subtree, plus an RTU configuration subtree, a Settings subtree or both, depending on the
        /// model. Returns the new device ID, or an empty string when there is no Devices node or
        /// the SYNC2100 dialog is cancelled.
        /// </summary>
        public string AddConverter(ConverterList type)
        {
            // selectitem starts with an empty key. For RTU models it is replaced by the RTU
            // configuration node, which is selected at the end for the models in the final list.
            TreeItem selectitem = new TreeItem();
            GenericObject configElem = null;
            
            foreach (GenericObject elem in configObj.ChildList)
            {
                if (elem.ElementType == ElementType.Devices)
                {
                    configElem = elem;
                    break;
                }
            }
            if (configElem != null)
            {
                string devID = projFileCtrlr.GetNewDeviceID();
                DeviceController devCtrlr = new DeviceController(devID);
                // The device controller is registered before any dialog is shown. If the SYNC2100
                // dialog is cancelled below, the controller is removed before the method returns.
                htDevCtrlr.Add(devID, devCtrlr);

                selectitem.key = "";
                
                SYNC2100 sync2100 = null;
                // The SYNC2100 board selection dialog only runs for SYNC2100S6R1. Its result is
                // read further down for that same type, and for any other type sync2100 stays
                // null.
                if (type == ConverterList.SYNC2100S6R1)
                {
                    sync2100 = new SYNC2100();
                    if (sync2100.ShowDialog() != DialogResult.OK)
                    {
                        htDevCtrlr.Remove(devID);
                        return string.Empty;
                    }
                }

                GenericObject converterObj = null;
                TreeItem converterTreeItem;
                TreeNode selectedConvNode = null;
                fclsSYNC1811Selector sync1811Selector = null;
                // The SYNC1811 converter object is created before the variant selector opens, and
                // tree nodes are inserted only when the selector returns OK. Variant devType 2
                // also gets cellular dial-up, registration and tunnel nodes taken from the
                // converter's prebuilt treeItemList. A Settings node with serial port S1 under it
                // follows.
                if (type == ConverterList.SYNC1811)
                {
                    converterObj = devCtrlr.AddConverter(configElem, type);

                    sync1811Selector = new fclsSYNC1811Selector(converterObj, devCtrlr.DevID);
                    if (sync1811Selector.ShowDialog() == DialogResult.OK)
                    {
                        converterTreeItem = new TreeItem(converterObj.Name, converterObj.Elementkey, converterObj.ElementType);
                        selectedConvNode = configurator.InsertTreeItem(converterObj.Parent.Elementkey, converterTreeItem);
                        if (((SYNC1811)converterObj).devType == 2)
                        {
                            TreeNode h1 = configurator.InsertTreeItem(converterTreeItem.key, ((SYNC1811)converterObj).treeItemList[ElementType.CellularDialUp]);
                            TreeNode h2 = configurator.InsertTreeItem(converterTreeItem.key, ((SYNC1811)converterObj).treeItemList[ElementType.Registration]);
                            TreeNode h3 = configurator.InsertTreeItem(converterTreeItem.key, ((SYNC1811)converterObj).treeItemList[ElementType.Tunnel]);
                        }
                        TreeItem fset = AddConverterChilds(converterTreeItem.key, ElementType.Settings);
                        TreeNode fsn = configurator.InsertTreeItem(converterTreeItem.key, fset);

                        TreeNode tn5 = configurator.InsertTreeItem(fset.key, ((SYNC1811)converterObj).treeItemList[ElementType.SerialPortS1]);
                    }
                }
                else if (type == ConverterList.SYNC941 || type == ConverterList.SYNC943)
                {
                    converterObj = devCtrlr.AddConverter(configElem, type);
                    converterTreeItem = new TreeItem(converterObj.Name, converterObj.Elementkey, converterObj.ElementType);
                    selectedConvNode = configurator.InsertTreeItem(converterObj.Parent.Elementkey, converterTreeItem);

                    TreeItem deviceset = AddConverterChilds(converterTreeItem.key, ElementType.DEVSettings);
                    TreeNode device = configurator.InsertTreeItem(converterTreeItem.key, deviceset);


                    TreeItem tn1 = AddConverterChilds(deviceset.key, ElementType.RFSettings);
                    TreeNode tn6 = configurator.InsertTreeItem(deviceset.key, tn1);

                    TreeItem tn4 = AddConverterChilds(deviceset.key, ElementType.SerialPort);
                    TreeNode tn5 = configurator.InsertTreeItem(deviceset.key, tn4);


                    TreeItem tn2 = AddConverterChilds(converterTreeItem.key, ElementType.APPSettings);
                    TreeNode tn7 = configurator.InsertTreeItem(converterTreeItem.key, tn2);

                    configurator.SelectTreeItem(tn2.key, true);

                     
                }
                else
                {
                    // 1st add to converter to parent then add data accoding to the device type
                    converterObj = devCtrlr.AddConverter(configElem, type);
                    converterTreeItem = new TreeItem(converterObj.Name, converterObj.Elementkey, converterObj.ElementType);
                    selectedConvNode = configurator.InsertTreeItem(converterObj.Parent.Elementkey, converterTreeItem);
                    // RTU models. SYNC2111, SYNC2111M2, SYNC2111M3 and SYNC2121 get an
                    // FRTUConfiguration node; the SYNC2101 variants and SYNC1911 get an
                    // MRTUConfiguration node. Under that node go Network, serial port settings,
                    // logging, and time sync when GenericFunctions.SupportTimeSynchronization
                    // allows it for the model.
                    if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911
                        || type == ConverterList.SYNC2111 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3 || type == ConverterList.SYNC2121)
                    {
                        if (type == ConverterList.SYNC2111 || type == ConverterList.SYNC2121 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3)
                        {
                            selectitem = AddConverterChilds(converterTreeItem.key, ElementType.FRTUConfiguration);
                            TreeNode mrtuConfig = configurator.InsertTreeItem(converterTreeItem.key, selectitem);
                        }
                        else if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911)
                        {
                            selectitem = AddConverterChilds(converterTreeItem.key, ElementType.MRTUConfiguration);
                            TreeNode mrtuConfig = configurator.InsertTreeItem(converterTreeItem.key, selectitem);
                        }
                        /////Added as a child of Network
                        TreeItem network = AddConverterChilds(selectitem.key, ElementType.Network);
                        TreeNode ntwk = configurator.InsertTreeItem(selectitem.key, network);
                        if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911)
                        {
                            TreeItem porfwd = AddConverterChilds(network.key, ElementType.PORTFORWARDTABLE);
                            TreeNode portInterface = configurator.InsertTreeItem(network.key, porfwd);
                        }
                        TreeItem lanSetting = AddConverterChilds(network.key, ElementType.LanSettings);
                        TreeNode ifndLan = configurator.InsertTreeItem(network.key, lanSetting);
                        if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911)
                        {
                            TreeItem rfIF = AddConverterChilds(network.key, ElementType.RFInterface);
                            TreeNode rfInterface = configurator.InsertTreeItem(network.key, rfIF);
                        }
                        TreeItem sport = AddConverterChilds(selectitem.key, ElementType.SerialPortSettings);
                        TreeNode serPort = configurator.InsertTreeItem(selectitem.key, sport);

                        TreeItem logg = AddConverterChilds(selectitem.key, ElementType.Logging);
                        TreeNode log = configurator.InsertTreeItem(selectitem.key, logg);

                        if (GenericFunctions.SupportTimeSynchronization(type))
                        {
                            TreeItem timeSync = AddConverterChilds(selectitem.key, ElementType.TimeSync);
                            TreeNode timesync = configurator.InsertTreeItem(selectitem.key, timeSync);
                        }
                    }

                    // The log splits the converter's tree path on '.'. The last segment is what
                    // was added, and the rest without its joining dot is where. For
                    // "CONFIGURATION.Converter-A" the description reads added Converter-A to
                    // CONFIGURATION. getTreePath always puts "CONFIGURATION." in front of a
                    // converter path, so at least one dot exists.
                    FileLogStruct updateLog = new FileLogStruct();
                    updateLog.path = getTreePath(converterObj.Elementkey);
                    string[] space = updateLog.path.Split('.');
                    updateLog.description = Resource.added + " " + space[space.Length - 1] + " " + Resource.to + " " + updateLog.path.Substring(0, (updateLog.path.Length - space[space.Length - 1].Length - 1));
                    updateLog.type = GlobalData.FileLogData.EVENT;
                    LogController logCntrlr = LogController.Instance();
                    logCntrlr.writeLog(updateLog); // Writing log to File

                    // Every model reaching this branch gets a ProtocolConfiguration node.
                    // AddVariableChilds fills it with Globals, an events node, the logic engine
                    // and global channels, and special functions.
                    TreeItem protocol = AddConverterChilds(converterObj.Elementkey, ElementType.ProtocolConfiguration);
                    TreeNode protocolns = configurator.InsertTreeItem(converterObj.Elementkey, protocol);

                    AddVariableChilds(protocol.key);
                    // RTU models also get their built-in IO channel under ProtocolConfiguration,
                    // with a master station and profile under it. The FRTU models use the FRTU_IO
                    // protocol and the MRTU models use MRTU_IO. The Globals child searched for
                    // here is the one AddVariableChilds created just above, so this block runs
                    // once. Only the channel gets a tree node.
                    if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911
                        || type == ConverterList.SYNC2111 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3 || type == ConverterList.SYNC2121)
                    {
                        foreach (GenericObject confElem in converterObj.ChildList)
                        {
                            if (confElem.ElementType == ElementType.ProtocolConfiguration)
                            {
                                foreach (GenericObject globalElem in confElem.ChildList)
                                {
                                    if (globalElem.ElementType == ElementType.Globals)
                                    {
                                        GenericObject channel = null;
                                        GenericObject station = null;
                                        GenericObject profile = null;
                                        if (type == ConverterList.SYNC2111 || type == ConverterList.SYNC2121 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3)
                                        {
                                            channel = devCtrlr.AddElement(confElem.Elementkey, ElementType.Channel, ProtocolList.getProtocol("FRTU_IO"));

                                        }
                                        else if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911)
                                        {
                                            channel = devCtrlr.AddElement(confElem.Elementkey, ElementType.Channel, ProtocolList.getProtocol("MRTU_IO"));
                                        }
                                        TreeItem mrtuChannel = new TreeItem(channel.Name, channel.Elementkey, channel.ElementType);
                                        fclsConfigurator.Instance().InsertTreeItem(confElem.Elementkey, mrtuChannel);

                                        if (type == ConverterList.SYNC2111 || type == ConverterList.SYNC2121 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3)
                                        {
                                            station = devCtrlr.AddElement(channel.Elementkey, ElementType.MasterStation, ProtocolList.getProtocol("FRTU_IO"));

                                        }
                                        else if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911)
                                        {
                                            station = devCtrlr.AddElement(channel.Elementkey, ElementType.MasterStation, ProtocolList.getProtocol("MRTU_IO"));
                                        }
                                        mrtuChannel = new TreeItem(station.Name, station.Elementkey, station.ElementType);

                                        if (type == ConverterList.SYNC2111 || type == ConverterList.SYNC2121 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3)
                                        {
                                            profile = devCtrlr.AddElement(station.Elementkey, ElementType.Profile, ProtocolList.getProtocol("FRTU_IO"));

                                        }
                                        else if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911)
                                        {
                                            profile = devCtrlr.AddElement(station.Elementkey, ElementType.Profile, ProtocolList.getProtocol("MRTU_IO"));
                                        }
                                        mrtuChannel = new TreeItem(profile.Name, profile.Elementkey, profile.ElementType);
                                        // The channel was added to this same child list, so the
                                        // walk stops here instead of going on over a changed list.
                                        break;
                                    }   // Globals
                                }   // ConfigurationElements

                            }
                        }   // ConverterObject
                    }
                    // Models outside this list get the generic layout: Settings, with Network and
                    // LAN settings under it, serial port settings, logging, and time sync when the
                    // model supports it.
                    if (!(type == ConverterList.SYNC2111 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3
                        || type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911))
                    {
                        TreeItem fset = AddConverterChilds(converterTreeItem.key,ElementType.Settings);
                        TreeNode fsn = configurator.InsertTreeItem(converterTreeItem.key, fset);

                        TreeItem lanset = AddConverterChilds(fset.key, ElementType.Network);
                        TreeNode ls = configurator.InsertTreeItem(fset.key, lanset);

                        TreeItem land = AddConverterChilds(lanset.key, ElementType.LanSettings);
                        TreeNode tn = configurator.InsertTreeItem(lanset.key, land);

                        TreeItem sport = AddConverterChilds(fset.key, ElementType.SerialPortSettings);
                        TreeNode serPort = configurator.InsertTreeItem(fset.key, sport);

                        TreeItem logg = AddConverterChilds(fset.key, ElementType.Logging);
                        TreeNode log = configurator.InsertTreeItem(fset.key, logg);

                        if (GenericFunctions.SupportTimeSynchronization(type))
                        {
                            TreeItem timeSync = AddConverterChilds(fset.key, ElementType.TimeSync);
                            TreeNode timesync = configurator.InsertTreeItem(fset.key, timeSync);
                        }

                    }
                    // This block runs only when the type is SYNC2100S6R1 and a SYNC2100 dialog
                    // result exists, which the code above sets for that type.
                    if (type == ConverterList.SYNC2100S6R1 && sync2100 != null)
                    {
                        foreach (GenericObject confElem in converterObj.ChildList)
                        {

                            if (confElem.ElementType == ElementType.ProtocolConfiguration)
                            {

                                // With the IO board selected, an IOBoard_Master channel, master
                                // station and profile are added, then two profile rows of 16 and 8
                                // points. Each row is created unsaved. The chained assignment sets
                                // its NPOINTS CellValue, XmlInnerText and parvalue to the same
                                // text. ModifyDependencyParameter then updates the dependent
                                // parameters, and only after that is the row saved under the
                                // station.
                                if (sync2100.isIOboardSelected)
                                {
                                    //Channel
                                    GenericObject channel = devCtrlr.AddElement(confElem.Elementkey, ElementType.Channel, ProtocolList.getProtocol("IOBoard_Master"));
                                    TreeItem ioChannel = new TreeItem(channel.Name, channel.Elementkey, channel.ElementType);
                                    fclsConfigurator.Instance().InsertTreeItem(confElem.Elementkey, ioChannel);

                                    //MasterStation
                                    GenericObject station = devCtrlr.AddElement(channel.Elementkey, ElementType.MasterStation, ProtocolList.getProtocol("IOBoard_Master"));
                                    ioChannel = new TreeItem(station.Name, station.Elementkey, station.ElementType);
                                    fclsConfigurator.Instance().InsertTreeItem(channel.Elementkey, ioChannel);

                                    //Profile
                                    GenericObject profile = devCtrlr.AddElement(station.Elementkey, ElementType.Profile, ProtocolList.getProtocol("IOBoard_Master"));
                                    ioChannel = new TreeItem(profile.Name, profile.Elementkey, profile.ElementType);
                                    fclsConfigurator.Instance().InsertTreeItem(station.Elementkey, ioChannel);

                                    //16 POINTS
                                    GenericObject profilerowobj = devCtrlr.CreateNewProfileRow(station.Elementkey, false);
                                    string parvalue;
                                    ((Parameter)profilerowobj.Parameters["NPOINTS"]).CellValue = ((Parameter)profilerowobj.Parameters["NPOINTS"]).XmlInnerText = parvalue = "16";
                                    profilerowobj.ModifyDependencyParameter(profilerowobj);
                                    devCtrlr.SaveProfileRow(station.Elementkey, profilerowobj, false);

                                    //8 POINTS
                                    profilerowobj = devCtrlr.CreateNewProfileRow(station.Elementkey, false);
                                    ((Parameter)profilerowobj.Parameters["NPOINTS"]).CellValue = ((Parameter)profilerowobj.Parameters["NPOINTS"]).XmlInnerText = parvalue = "8";
                                    profilerowobj.ModifyDependencyParameter(profilerowobj);
                                    devCtrlr.SaveProfileRow(station.Elementkey, profilerowobj, false);
                                }
                                // Either IEC 101 board adds one shared IEC_101_Master channel set
                                // to Com2, RS485 and 19200. Each value is written to both the
                                // display and XML text and then pushed into the device XML with
                                // UpdateXMLValue. CM is only enabled for editing; its value is not
                                // changed.
                                if (sync2100.is101Board1Selected || sync2100.is101Board2Selected)
                                {
                                    //Channel
                                    GenericObject channel = devCtrlr.AddElement(confElem.Elementkey, ElementType.Channel, ProtocolList.getProtocol("IEC_101_Master"));
                                    TreeItem serialChannel = new TreeItem(channel.Name, channel.Elementkey, channel.ElementType);
                                    fclsConfigurator.Instance().InsertTreeItem(confElem.Elementkey, serialChannel);
                                    string parvalue;
                                    ((Parameter)channel.Parameters["PORT"]).CellValue = ((Parameter)channel.Parameters["PORT"]).XmlInnerText = parvalue = "Com2";
                                    devCtrlr.UpdateXMLValue(channel, (Parameter)channel.Parameters["PORT"]);

                                    ((Parameter)channel.Parameters["CHTYPE"]).CellValue = ((Parameter)channel.Parameters["CHTYPE"]).XmlInnerText = parvalue = "RS485";

                                    devCtrlr.UpdateXMLValue(channel, (Parameter)channel.Parameters["CHTYPE"]);

                                    ((Parameter)channel.Parameters["CM"]).IsCellEnabled = true;

                                    ((Parameter)channel.Parameters["BAUD"]).CellValue = ((Parameter)channel.Parameters["BAUD"]).XmlInnerText = parvalue = "19200";
                                    devCtrlr.UpdateXMLValue(channel, (Parameter)channel.Parameters["BAUD"]);
                                    // Board 1 adds a master station with LA and ASDUADDR 100, and
                                    // board 2 one with 101, both on the shared channel. Each
                                    // station gets a profile and rows of 16, 12 and 4 points,
                                    // built the same way as the IO board rows.
                                    if (sync2100.is101Board1Selected)
                                    {
                                        //MasterStation
                                        GenericObject station = devCtrlr.AddElement(channel.Elementkey, ElementType.MasterStation, ProtocolList.getProtocol("IEC_101_Master"));
                                        serialChannel = new TreeItem(station.Name, station.Elementkey, station.ElementType);
                                        fclsConfigurator.Instance().InsertTreeItem(channel.Elementkey, serialChannel);
                                        ((Parameter)station.Parameters["LA"]).CellValue = ((Parameter)station.Parameters["LA"]).XmlInnerText = parvalue = "100";
                                        devCtrlr.UpdateXMLValue(station, (Parameter)station.Parameters["LA"]);

                                        ((Parameter)station.Parameters["ASDUADDR"]).CellValue = ((Parameter)station.Parameters["ASDUADDR"]).XmlInnerText = parvalue = "100";
                                        devCtrlr.UpdateXMLValue(station, (Parameter)station.Parameters["ASDUADDR"]);

                                        //Device related changes in the converter
                                        GenericObject profile = devCtrlr.AddElement(station.Elementkey, ElementType.Profile, ProtocolList.getProtocol("IEC_101_Master"));
                                        serialChannel = new TreeItem(profile.Name, profile.Elementkey, profile.ElementType);
                                        fclsConfigurator.Instance().InsertTreeItem(station.Elementkey, serialChannel);

                                        //16 POINTS
                                        GenericObject profilerowobj = devCtrlr.CreateNewProfileRow(station.Elementkey, false);

                                        ((Parameter)profilerowobj.Parameters["NPOINTS"]).CellValue = ((Parameter)profilerowobj.Parameters["NPOINTS"]).XmlInnerText = parvalue = "16";
                                        profilerowobj.ModifyDependencyParameter(profilerowobj);
                                        devCtrlr.SaveProfileRow(station.Elementkey, profilerowobj, false);

                                        //12 POINTS
                                        profilerowobj = devCtrlr.CreateNewProfileRow(station.Elementkey, false);
                                        ((Parameter)profilerowobj.Parameters["NPOINTS"]).CellValue = ((Parameter)profilerowobj.Parameters["NPOINTS"]).XmlInnerText = parvalue = "12";
                                        profilerowobj.ModifyDependencyParameter(profilerowobj);
                                        devCtrlr.SaveProfileRow(station.Elementkey, profilerowobj, false);

                                        //4 POINTS
                                        profilerowobj = devCtrlr.CreateNewProfileRow(station.Elementkey, false);
                                        ((Parameter)profilerowobj.Parameters["NPOINTS"]).CellValue = ((Parameter)profilerowobj.Parameters["NPOINTS"]).XmlInnerText = parvalue = "4";
                                        profilerowobj.ModifyDependencyParameter(profilerowobj);
                                        devCtrlr.SaveProfileRow(station.Elementkey, profilerowobj, false);
                                    }
                                    if (sync2100.is101Board2Selected)
                                    {
                                        //MasterStation
                                        GenericObject station = devCtrlr.AddElement(channel.Elementkey, ElementType.MasterStation, ProtocolList.getProtocol("IEC_101_Master"));
                                        serialChannel = new TreeItem(station.Name, station.Elementkey, station.ElementType);
                                        fclsConfigurator.Instance().InsertTreeItem(channel.Elementkey, serialChannel);
                                        ((Parameter)station.Parameters["LA"]).CellValue = ((Parameter)station.Parameters["LA"]).XmlInnerText = parvalue = "101";
                                        devCtrlr.UpdateXMLValue(station, (Parameter)station.Parameters["LA"]);

                                        ((Parameter)station.Parameters["ASDUADDR"]).CellValue = ((Parameter)station.Parameters["ASDUADDR"]).XmlInnerText = parvalue = "101";
                                        devCtrlr.UpdateXMLValue(station, (Parameter)station.Parameters["ASDUADDR"]);

                                        //Device related changes in the converter
                                        GenericObject profile = devCtrlr.AddElement(station.Elementkey, ElementType.Profile, ProtocolList.getProtocol("IEC_101_Master"));
                                        serialChannel = new TreeItem(profile.Name, profile.Elementkey, profile.ElementType);
                                        fclsConfigurator.Instance().InsertTreeItem(station.Elementkey, serialChannel);

                                        //16 POINTS
                                        GenericObject profilerowobj = devCtrlr.CreateNewProfileRow(station.Elementkey, false);

                                        ((Parameter)profilerowobj.Parameters["NPOINTS"]).CellValue = ((Parameter)profilerowobj.Parameters["NPOINTS"]).XmlInnerText = parvalue = "16";
                                        profilerowobj.ModifyDependencyParameter(profilerowobj);
                                        devCtrlr.SaveProfileRow(station.Elementkey, profilerowobj, false);

                                        //12 POINTS
                                        profilerowobj = devCtrlr.CreateNewProfileRow(station.Elementkey, false);
                                        ((Parameter)profilerowobj.Parameters["NPOINTS"]).CellValue = ((Parameter)profilerowobj.Parameters["NPOINTS"]).XmlInnerText = parvalue = "12";
                                        profilerowobj.ModifyDependencyParameter(profilerowobj);
                                        devCtrlr.SaveProfileRow(station.Elementkey, profilerowobj, false);

                                        //4 POINTS
                                        profilerowobj = devCtrlr.CreateNewProfileRow(station.Elementkey, false);
                                        ((Parameter)profilerowobj.Parameters["NPOINTS"]).CellValue = ((Parameter)profilerowobj.Parameters["NPOINTS"]).XmlInnerText = parvalue = "4";
                                        profilerowobj.ModifyDependencyParameter(profilerowobj);
                                        devCtrlr.SaveProfileRow(station.Elementkey, profilerowobj, false);
                                    }

                                }
                                // Only the first ProtocolConfiguration child is set up; the walk
                                // stops after it.
                                break;

                            }
                        }
                    }
                    // The listed RTU models end with their RTU configuration node selected. Every
                    // other model ends with the converter node selected.
                    if (type == ConverterList.SYNC2111 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3
                        || type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911)
                    {
                        configurator.SelectTreeItem(selectitem.key, true);
                    }
                    else
                    {
                        configurator.SelectTreeItem(converterTreeItem.key, true);
                    }

                }
                return devID;

            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Rebuilds the tree node and child objects of an existing SYNC1811 converter; the device
        /// in its key must be registered. LoadElement creates each child from a parameter table.
        /// For variant devType 2, the cellular dial-up, registration and tunnel objects reuse the
        /// parameters of the converter's own objects of those types. Settings starts from an empty
        /// Hashtable, and serial port S1 goes under the new Settings object.
        /// </summary>
        public void Add1811Device(Converter converterObj)
        {
            string devID = KeyGenerator.GetDeviceID(converterObj.Elementkey);
            DeviceController devCtrlr =GetDeviceController(devID);
            TreeItem converterTreeItem = new TreeItem(converterObj.Name, converterObj.Elementkey, converterObj.ElementType);
            TreeNode selectedConvNode = configurator.InsertTreeItem(converterObj.Parent.Elementkey, converterTreeItem);
            if (((SYNC1811)converterObj).devType == 2)
            {
                GenericObject cellularDialUpObj = devCtrlr.LoadElement(converterObj, ElementType.CellularDialUp, null, converterObj.GetObjFromElementType(ElementType.CellularDialUp).Parameters, 0);
                GenericObject registrationObj = devCtrlr.LoadElement(converterObj, ElementType.Registration, null, converterObj.GetObjFromElementType(ElementType.Registration).Parameters, 0);
                GenericObject tunnelObj = devCtrlr.LoadElement(converterObj, ElementType.Tunnel, null, converterObj.GetObjFromElementType(ElementType.Tunnel).Parameters, 0);
            }
            GenericObject settingsObj = devCtrlr.LoadElement(converterObj, ElementType.Settings, null, new Hashtable(), 0);

            GenericObject serialPortObj = devCtrlr.LoadElement(settingsObj, ElementType.SerialPortS1, null, converterObj.GetObjFromElementType(ElementType.SerialPortS1).Parameters, 0);

        }

        // Used for querying configuration files
        public void AddConverter(ConverterList type, string devId, DeviceController devClr, Converter convObj)
        {
            // Used while querying configuration files, with a device ID, controller and converter
            // that already exist. Only SYNC2111, SYNC2111M2, SYNC2111M3 and SYNC2121 get an
            // FRTUConfiguration node here. For other models selectitem keeps its empty key, and
            // that empty key is what gets selected. Nothing happens when the configuration has no
            // Devices child.
            GenericObject configElem = null;
            foreach (GenericObject elem in configObj.ChildList)
            {
                if (elem.ElementType == ElementType.Devices)
                {
                    configElem = elem;
                    break;
                }
            }
            if (configElem != null)
            {
                string devID = devId;
                DeviceController devCtrlr = devClr;
                TreeItem selectitem = new TreeItem();
                selectitem.key = "";

                // Sync101 Specific
                if (type == ConverterList.SYNC2101 || type == ConverterList.SYNC2101M1
                        || type == ConverterList.SYNC2101M2 || type == ConverterList.SYNC2101M6 || type == ConverterList.SYNC2101M7 || type == ConverterList.SYNC1911
                        || type == ConverterList.SYNC2111 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3 || type == ConverterList.SYNC2121)
                {
                    if (type == ConverterList.SYNC2111 || type == ConverterList.SYNC2121 || type == ConverterList.SYNC2111M2 || type == ConverterList.SYNC2111M3)
                    {
                        selectitem = AddConverterChilds(convObj.Elementkey, ElementType.FRTUConfiguration);
                        TreeNode mrtuConfig = configurator.InsertTreeItem(convObj.Elementkey, selectitem);
                    }
                }
                configurator.SelectTreeItem(selectitem.key, true);
            }
        }

        /// <summary>
        /// Builds the Globals subtree under a ProtocolConfiguration key. It adds Globals itself,
        /// whose tree node is returned, an events and alarms node, and a LogicEngineMaster channel
        /// and a GlobalMaster channel, each with one master station and one profile. The special
        /// functions object comes last. Stations and profiles are created in the model but get no
        /// tree node here. Special functions come from objCtrlr and are registered in htObjects
        /// rather than in the device controller.
        /// </summary>
        public TreeNode AddVariableChilds(string parentKey)
        {
            string devID = KeyGenerator.GetDeviceID(parentKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            TreeNode selectNode = null;

            if (devID != null)
            {
                GenericObject splFcElem = devCtrlr.AddElement(parentKey, ElementType.Globals);
                TreeItem splFcTreeItem = new TreeItem(splFcElem.Name, splFcElem.Elementkey, splFcElem.ElementType);
                selectNode = fclsConfigurator.Instance().InsertTreeItem(parentKey, splFcTreeItem);

                GenericObject eventsElem = devCtrlr.AddElement(splFcElem.Elementkey, ElementType.EventsAndAlarms);
                splFcTreeItem = new TreeItem(eventsElem.Name, eventsElem.Elementkey, eventsElem.ElementType);
                configurator.InsertTreeItem(splFcElem.Elementkey, splFcTreeItem);

                GenericObject channelElem = devCtrlr.AddElement(splFcElem.Elementkey, ElementType.Channel, ProtocolList.getProtocol("LogicEngineMaster"));
                splFcTreeItem = new TreeItem(channelElem.Name, channelElem.Elementkey, channelElem.ElementType);
                fclsConfigurator.Instance().InsertTreeItem(splFcElem.Elementkey, splFcTreeItem); // Channel
                // This writes the class field station, the same one ExportNodeData fills for
                // ImportNodeData. Adding Globals between a node export and its import therefore
                // changes the source station the import receives.
                station = devCtrlr.AddElement(channelElem.Elementkey, ElementType.MasterStation, ProtocolList.getProtocol("LogicEngineMaster"));
                splFcTreeItem = new TreeItem(station.Name, station.Elementkey, station.ElementType);
                GenericObject profileElem = devCtrlr.AddElement(station.Elementkey, ElementType.Profile, ProtocolList.getProtocol("LogicEngineMaster"));
                splFcTreeItem = new TreeItem(profileElem.Name, profileElem.Elementkey, profileElem.ElementType);


                GenericObject channelElem2 = devCtrlr.AddElement(splFcElem.Elementkey, ElementType.Channel, ProtocolList.getProtocol("GlobalMaster"));
                splFcTreeItem = new TreeItem(channelElem2.Name, channelElem2.Elementkey, channelElem2.ElementType);
                fclsConfigurator.Instance().InsertTreeItem(splFcElem.Elementkey, splFcTreeItem); // Channel
                station = devCtrlr.AddElement(channelElem2.Elementkey, ElementType.MasterStation, ProtocolList.getProtocol("GlobalMaster"));
                splFcTreeItem = new TreeItem(station.Name, station.Elementkey, station.ElementType);
                profileElem = devCtrlr.AddElement(station.Elementkey, ElementType.Profile, ProtocolList.getProtocol("GlobalMaster"));
                splFcTreeItem = new TreeItem(profileElem.Name, profileElem.Elementkey, profileElem.ElementType);

                GenericObject specialFunctionsElem = objCtrlr.CreateSpecialFunctions(splFcElem);
                htObjects.Add(specialFunctionsElem.Elementkey, specialFunctionsElem);
                splFcTreeItem = new TreeItem(specialFunctionsElem.Name, specialFunctionsElem.Elementkey, specialFunctionsElem.ElementType);
                configurator.InsertTreeItem(splFcElem.Elementkey, splFcTreeItem);
            }
            return selectNode;
        }

        /// <summary>
        /// Adds one child of the given type under parentKey through its device controller. It
        /// returns a tree item for the child but does not insert it; the caller inserts it. A
        /// NATTable child sets its parent's ENABLEIPFWD to "1" with UpdateType.INSERT. An HMI child
        /// writes the web server settings file at once. Only the network features listed in the
        /// switch get a change-log entry.
        /// </summary>
        public TreeItem AddConverterChilds(string parentKey, ElementType elementType)
        {
            string devID = KeyGenerator.GetDeviceID(parentKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            GenericObject frtuConfigElem = devCtrlr.AddElement(parentKey, elementType);

            if (frtuConfigElem.ElementType == ElementType.NATTable)
            {
                Parameter param = (Parameter)frtuConfigElem.Parent.Parameters["ENABLEIPFWD"];
                List<Parameter> changedParamList = new List<Parameter>();
                frtuConfigElem.Parent.ModifyParameter(param, "1", out changedParamList, UpdateType.INSERT);
            }
            TreeItem configTreeItem = new TreeItem(frtuConfigElem.Name, frtuConfigElem.Elementkey, frtuConfigElem.ElementType);
            if (frtuConfigElem.ElementType == ElementType.HMI)
            {
                devCtrlr.SaveWebServerSettingsFile();
            }
            switch (elementType)
            {
                // RALBETO settings fall through into the shared change-log block, like the other
                // network features listed here.
                case ElementType.RALBETOSettings:

                case ElementType.SNMP:
                case ElementType.Dialup:
                case ElementType.DialinOption:
                case ElementType.FireWall:
                case ElementType.NATTable:

                    // The description reads added, then the last path segment, then to, then the
                    // rest of the path. With path "CONFIGURATION.Converter-A.P.SNMP", SNMP is
                    // logged as added to "CONFIGURATION.Converter-A.P".
                    FileLogStruct updateLog = new FileLogStruct();
                    updateLog.path = getTreePath(frtuConfigElem.Elementkey);
                    string[] space = updateLog.path.Split('.');
                    updateLog.description = Resource.added + " " + space[space.Length - 1] + " " + Resource.to + " " + updateLog.path.Substring(0, (updateLog.path.Length - space[space.Length - 1].Length - 1));
                    updateLog.type = GlobalData.FileLogData.EVENT;
                    LogController logCntrlr = LogController.Instance();
                    logCntrlr.writeLog(updateLog); // Writing log to File

                    break;
            }
            return configTreeItem;
        }

        /// <summary>
        /// Like the two-argument overload, but a type string goes to AddElement, and every addition
        /// is logged except profile rows and mapped rows. There is no ENABLEIPFWD or web server
        /// handling here.
        /// </summary>
        public TreeItem AddConverterChilds(string parentKey, ElementType elementType, string type)
        {
            string devID = KeyGenerator.GetDeviceID(parentKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            GenericObject frtuConfigElem = devCtrlr.AddElement(parentKey, elementType, type);

            TreeItem configTreeItem = new TreeItem(frtuConfigElem.Name, frtuConfigElem.Elementkey, frtuConfigElem.ElementType);

            if (elementType != ElementType.ProfileRow && elementType != ElementType.MappedRow)
            {
                FileLogStruct updateLog = new FileLogStruct();
                updateLog.path = getTreePath(frtuConfigElem.Elementkey);
                string[] space = updateLog.path.Split('.');
                // For serial DNP channels the last two path segments are named together as the
                // added item. With path "A.B.C" the description is added "B.C" to "A". The kept
                // length is 5 - (1 + 1) - 2 = 1, where the 2 accounts for the two dots removed.
                if (elementType == ElementType.Channel && (type == ProtocolList.getProtocol("DNP_Serial_Slave") || type == ProtocolList.getProtocol("DNP_Serial_Master")))
                {
                    updateLog.description = Resource.added + " " + space[space.Length - 2] + "." + space[space.Length - 1] + " " + Resource.to + " " + updateLog.path.Substring(0, (updateLog.path.Length - (space[space.Length - 1] + space[space.Length - 2]).Length - 2));
                }
                else
                {
                    updateLog.description = Resource.added + " " + space[space.Length - 1] + " " + Resource.to + " " + updateLog.path.Substring(0, (updateLog.path.Length - space[space.Length - 1].Length - 1));
                }
                updateLog.type = GlobalData.FileLogData.EVENT;
                LogController logCntrlr = LogController.Instance();
                logCntrlr.writeLog(updateLog); // Writing log to File
            }
            return configTreeItem;
        }

        /// <summary>
        /// Whether the converter may change to the given model is decided by the device's
        /// controller; the device must be registered.
        /// </summary>
        public bool CanModifyConverter(string converterKey, ConverterList modifyTo)
        {
            string devID = KeyGenerator.GetDeviceID(converterKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.CanModifyConverter(modifyTo);
        }

        /// <summary>
        /// The tree path is read before the device controller replaces the converter, so the log
        /// names the old converter. The new model is the text after the first ':' in the new name.
        /// A name without a colon is used whole, since IndexOf gives -1 and Substring then starts
        /// at 0. The returned tree item for the new converter is not inserted here.
        /// </summary>
        public TreeItem ModifyConverter(string converterKey, ConverterList convertTo)
        {
            string devID = KeyGenerator.GetDeviceID(converterKey);
            string modifyFrom = getTreePath(converterKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            GenericObject newConverter = devCtrlr.ModifyConverter(converterKey, convertTo);
            TreeItem node = new TreeItem(newConverter.Name, newConverter.Elementkey, newConverter.ElementType);

            FileLogStruct updateLog = new FileLogStruct();
            updateLog.description = Resource.modified + " " + modifyFrom + " " + Resource.to + " " + newConverter.Name.Substring(newConverter.Name.IndexOf(':') + 1);
            updateLog.type = GlobalData.FileLogData.EVENT;
            LogController logCntrlr = LogController.Instance();
            logCntrlr.writeLog(updateLog); // Writing log to File

            return node;
        }

        // ======= File Operation ======= //

        public void SaveConfiguration(string configFile)
        {
            // Saves each device, then the project file. Progress per device is pcount * 100 /
            // count in integer arithmetic, so three devices report 33, 66 and 100; an empty map
            // skips the loop and its division. Controllers without a converter object are skipped
            // but still advance the count. Test servers save with zero channels, points and access
            // levels and no settings files.
            int count = htDevCtrlr.Count;
            int pcount = 1;
            foreach (DeviceController devCtrlr in htDevCtrlr.Values)
            {
                int progress = pcount++ * 100 / count;
                fclsPrgBar.UpdateProgress(Resource.savingconfiguration + " " + Path.GetFileName(configFile), progress);
                if (devCtrlr.ConverterObj != null)
                {
                    if (devCtrlr.ConverterObj.ElementType != ElementType.TestServer)
                    {
                        int noOfAccessLevels;
                        // A real device first saves its main configuration with the highest
                        // channel number and the point and access-level counts. Its LAN, dial-up,
                        // dial-in, SNMP, RALBETO and web server files and its event configuration
                        // follow.
                        int noPoints = devCtrlr.ConverterObj.GetNoOfPointsConfigured(out noOfAccessLevels);

                        devCtrlr.SaveConfiguration(GetHighestChannelNumber(devCtrlr.DevID), noPoints, noOfAccessLevels);
                        
                        fclsPrgBar.UpdateProgress(Resource.savinglansettings + " " + Path.GetFileName(configFile), progress);
                        devCtrlr.SaveLanSettingsFile();

                        fclsPrgBar.UpdateProgress(Resource.savingdialupsettings + " " + Path.GetFileName(configFile), progress);
                        devCtrlr.SaveDialupSettingsFile();

                        fclsPrgBar.UpdateProgress(Resource.savingdialinsettings + " " + Path.GetFileName(configFile), progress);
                        devCtrlr.SaveDialinSettingsFile(); // Dial In Settings

                        fclsPrgBar.UpdateProgress(Resource.savingsnmpsettings + " " + Path.GetFileName(configFile), progress);
                        devCtrlr.SaveSNMPSettingsFile();

                        fclsPrgBar.UpdateProgress(Resource.savingsmssettings + " " + Path.GetFileName(configFile), progress);
                        devCtrlr.SaveRALBETOSettings();

                        fclsPrgBar.UpdateProgress(Resource.savingwebserversettings + " " + Path.GetFileName(configFile), progress);
                        devCtrlr.SaveWebServerSettingsFile();
                                
                        devCtrlr.SaveEventAndAlarmConfiguration();
                    }
                    else
                    {
                        devCtrlr.SaveConfiguration(0, 0, 0);
                    }
                }

            }

            fclsPrgBar.UpdateProgress(Resource.savingconfiguration + " " + Path.GetFileName(configFile), 95);
            projFileCtrlr.SaveConfiguration(configFile);
            fclsPrgBar.UpdateProgress(Resource.savingconfiguration + " " + Path.GetFileName(configFile), 100);
        }

        /// <summary>
        /// Produces the device's config file with the same highest channel number and point counts
        /// that SaveConfiguration uses. The device must be registered and must have a converter
        /// object.
        /// </summary>
        public string GetDeviceConfigFile(string devID)
        {
           DeviceController devCtrlr = htDevCtrlr[devID];
           int noOfAccessLevels;
           int noPoints = devCtrlr.ConverterObj.GetNoOfPointsConfigured(out noOfAccessLevels);
            return devCtrlr.GetDeviceConfigFile(GetHighestChannelNumber(devID), noPoints, noOfAccessLevels);
        }


        /// <summary>
        /// Returns the files for the given dial-up element through the device controller; devID
        /// must be registered.
        /// </summary>
        public List<string> GetDialupFiles(string devID, string dialupKey)    // All files in modem folder will be retured
        {
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetDialupFiles(dialupKey);
        }

        public List<string> GetDialinFiles(string devID, string dialupKey, string folderName)    // All files in modem folder will be retured
        {
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetDialinFiles(dialupKey, folderName);
        }

        public List<string> GetSNMPFiles(string devID, string snmpKey)    // All files in modem folder will be retured
        {
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetSNMPFiles(snmpKey);
        }

        /// <summary>
        /// Picks the form for a selected tree node. The first switch finds the device controller
        /// only for the FRTU, MRTU and special function types, which the second switch needs. The
        /// root, Devices, VPN design and events nodes are handled here. Any other type goes to the
        /// owning device controller when its device is registered; otherwise null is returned.
        /// NetworkDesign always gives null.
        /// </summary>
        public Form GetSelectedForm(ElementType elementType, string elementKey)
        {
            Form form = null;
            string devID = string.Empty;
            DeviceController devCtrlr = null;
            switch (elementType)
            {
                case ElementType.FRTUConfiguration:
                case ElementType.MRTUConfiguration:
                case ElementType.SpecialFunction:
                    devID = KeyGenerator.GetDeviceID(elementKey);
                    devCtrlr = htDevCtrlr[devID];
                    break;
            }
            switch (elementType)
            {
                case ElementType.Configuration:
                    fclsConfigDefaultForm.Instance().ResetRecentFiles(MRUManager.Instance().GetMRUList());
                    form = fclsConfigDefaultForm.Instance();
                    break;
                case ElementType.Devices:
                    form = new fclsModels();
                    break;
                case ElementType.NetworkDesign:
                    break;
                case ElementType.VPNDesign:
                    form = EasyConnect.Configuration.VPNConfiguration.tabVPNDevices.Instance();
                    ((EasyConnect.Configuration.VPNConfiguration.tabVPNDevices)form).DisplayVPNDevices();
                    break;
                // Only SYNC2111M2 and SYNC2111M3 get an FRTU form, with 4 and 7 passed as its last
                // argument. Other FRTU models return null.
                case ElementType.FRTUConfiguration:
                    if (devCtrlr.ConverterObj.converterType == ConverterList.SYNC2111M2)
                    {
                        form = fclsFRTU.Instance(devID, null, devCtrlr, null,4);
                    }
                    else if(devCtrlr.ConverterObj.converterType == ConverterList.SYNC2111M3)
                    {
                        form = fclsFRTU.Instance(devID, null, devCtrlr, null,7);
                    }
                    break;
                case ElementType.MRTUConfiguration:
                    // The MRTU form is shown for SYNC2101M1, M2, M6, M7 and SYNC1911; plain
                    // SYNC2101 returns null.
                    if (devCtrlr.ConverterObj.converterType == ConverterList.SYNC2101M1
                        || devCtrlr.ConverterObj.converterType == ConverterList.SYNC2101M2
                        || devCtrlr.ConverterObj.converterType == ConverterList.SYNC2101M6
                        || devCtrlr.ConverterObj.converterType == ConverterList.SYNC2101M7
                        || devCtrlr.ConverterObj.converterType == ConverterList.SYNC1911)
                    {
                        form = fclsMRTU.Instance(devID, devCtrlr, null);
                    }
                    break;
                case ElementType.SpecialFunction:
                    form = fclsSpecialFunctionPanel.Instance(devCtrlr);
                    break;
                case ElementType.EventsAndAlarms:
                    string ekey = KeyGenerator.GetDeviceID(elementKey);
                    form = fclsEventsAndAlarms.Instance(ekey,this,elementKey,false);
                    break;
                default:
                    string eleKey = KeyGenerator.GetDeviceID(elementKey);
                    if (!string.IsNullOrEmpty(eleKey) && htDevCtrlr.ContainsKey(eleKey))
                    {
                        devCtrlr = htDevCtrlr[eleKey];
                        form = devCtrlr.GetSelectedForm(elementType, elementKey);
                    }
                    break;
            }
            return form;
        }

        /// <summary>
        /// Refuses the delete and tells the user in two cases: when the key's element is a
        /// converter or test server that the VPN design uses, or when an HMI builder process
        /// launched for that device is still running. Otherwise the device controller decides. Keys
        /// whose device ID is " ", empty or unregistered are always deletable from here.
        /// </summary>
        public bool CanDelete(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (devID != " ")
            {
                if (!string.IsNullOrEmpty(devID) && htDevCtrlr.ContainsKey(devID))
                {

                    DeviceController devCtrlr = htDevCtrlr[devID];
                    ElementType eleType = KeyGenerator.GetElementType(elementKey);

                    // VPN OP
                    if ((eleType == ElementType.Converter || eleType == ElementType.TestServer) && IsConfiguredInVpn(devID))
                    {
                        MessageBox.Show(Resource.thedevice + " '" + devCtrlr.ConverterObj.Name + "' " + Resource.isconfiguredinthevpn, Resource.existsinthevpn, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // Check Running HMI
                    if (isHMIAppRunning(devID))
                    {
                        MessageBox.Show(Resource.closethesynchmibuilderapplicationlaunchedfromtheselecteddevice, "SYNCHMI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    return devCtrlr.CanDelete(elementKey);
                }
            }
            return true;
        }

        /// <summary>
        /// Removes an element together with the caches and project entries that refer to it, and
        /// logs the removal for the types in the final switch. Keys without a registered device are
        /// handled only when they name the VPN design, which is then removed from the network
        /// design as a whole.
        /// </summary>
        public void DeleteElement(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            // The HMI page is looked up before deletion, while GetObject can still find it, and
            // its project entry is removed by the page's name.
            if (KeyGenerator.GetElementType(elementKey) == ElementType.HMIPage)
            {
                GenericObject obj = GetObject(elementKey);
                projFileCtrlr.RemoveHMIPage(devID, obj.Name);
            }
            // Keys containing "Converter" mean the whole device goes. If the device's FRTU view is
            // online, the delete is refused by throwing. An online MRTU view is disconnected
            // first. In either case the device's cached forms are dropped.
            if (elementKey.Contains("Converter"))
            {
                if (fclsFRTU.listFRTU.ContainsKey(devID))
                {
                    if (fclsFRTU.onlineDevice != null)
                    {
                        if (fclsFRTU.onlineDevice == GetConverterObj(devID))
                        {
                            throw new Exception(Resource.pleasedisconnectthefrtuonlineviewinthedevice);
                        }
                    }
                    fclsFRTU.listFRTU.Remove(devID);
                }
                else if (fclsMRTU.listMRTU.ContainsKey(devID))
                {
                    if (fclsMRTU.onlineDevice != null)
                    {
                        if (fclsMRTU.onlineDevice == GetConverterObj(devID))
                        {
                            fclsMRTU.disconnectWhenDeleted();
                        }
                    }
                    fclsMRTU.listMRTU.Remove(devID);
                }

                if (fclsEventsAndAlarms.listEventsAndAlarmsConf.ContainsKey(devID))
                {
                    fclsEventsAndAlarms.listEventsAndAlarmsConf.Remove(devID);
                }

                if (tabPortForwarding.listTabPFs.ContainsKey(devID))
                {
                    tabPortForwarding.listTabPFs.Remove(devID);
                }

            }
            if (KeyGenerator.GetElementType(elementKey) == ElementType.EventsAndAlarms)
            {
                if (fclsEventsAndAlarms.listEventsAndAlarmsConf.ContainsKey(devID))
                {
                    fclsEventsAndAlarms.listEventsAndAlarmsConf.Remove(devID);
                }
            }
            if (!string.IsNullOrEmpty(devID) && htDevCtrlr.ContainsKey(devID))
            {
                FileLogStruct updateLog = new FileLogStruct();
                // The tree path is taken before devCtrlr.DeleteElement, because getTreePath looks
                // the object up by key and would no longer find it once it is removed.
                updateLog.path = getTreePath(elementKey);
                DeviceController devCtrlr = htDevCtrlr[devID];
                devCtrlr.DeleteElement(elementKey);
                ElementType eletype = KeyGenerator.GetElementType(elementKey);
                // Removing a converter or test server also removes the device from the project
                // file and from the LAN, NAT and events form caches, resets its controller with
                // UpdateType.MODIFY and unregisters it. Later lookups by this device ID then miss.
                if (eletype == ElementType.Converter || eletype == ElementType.TestServer)
                {
                    projFileCtrlr.RemoveDevice(devID);
                    tabLanSettings.listTabLan.Remove(devID);
                    tabNATRules.listTabNAT.Remove(devID);
                    fclsEventsAndAlarms.listEventsAndAlarmsConf.Remove(devID);
                    devCtrlr.Reset(UpdateType.MODIFY);
                    htDevCtrlr.Remove(devID);
                }
                else if (eletype == ElementType.Channel)
                {
                    string protocol = KeyGenerator.GetProtocol(elementKey);
                    projFileCtrlr.RemoveChannel(devID, protocol.ToString());
                }
                else if (eletype == ElementType.FireWall || eletype == ElementType.NATTable)
                {
                    tabNATRules.listTabNAT.Remove(devID);
                }
                else if (eletype == ElementType.Globals)
                {
                    devCtrlr.RemoveAllSpecialFunctions();
                }
                else if (eletype == ElementType.HMI)
                {
                    projFileCtrlr.RemoveHMI(devID);
                }
                switch (eletype)
                {
                    case ElementType.Converter:
                    case ElementType.Channel:
                    case ElementType.TChannel:
                    case ElementType.RChannel:
                    case ElementType.Client:
                    case ElementType.Server:
                    case ElementType.Input:
                    case ElementType.Output:
                    case ElementType.MasterStation:
                    case ElementType.SlaveStation:
                    case ElementType.Profile:
                    case ElementType.Mapping:
                    case ElementType.Dialup:
                    case ElementType.SNMP:
                    case ElementType.RALBETOSettings:
                    case ElementType.DialinOption:
                    case ElementType.FireWall:
                    case ElementType.NATTable:

                        // The description uses the same segment split as when the element was
                        // added. Serial DNP channels name their last two segments, and other types
                        // their last one.
                        string[] space = updateLog.path.Split('.');
                        if (eletype == ElementType.Channel && (elementKey.Contains("DNP_Serial_Master") || elementKey.Contains("DNP_Serial_Slave")))
                        {
                            updateLog.description = Resource.deleted + " " + space[space.Length - 2] + "." + space[space.Length - 1] + " " + Resource.from + " " + updateLog.path.Substring(0, (updateLog.path.Length - (space[space.Length - 1] + space[space.Length - 2]).Length - 2));
                        }
                        else
                        {
                            updateLog.description = Resource.deleted + " " + space[space.Length - 1] + " " + Resource.from + " " + updateLog.path.Substring(0, (updateLog.path.Length - space[space.Length - 1].Length - 1));
                        }
                        updateLog.type = GlobalData.FileLogData.EVENT;
                        LogController logCntrlr = LogController.Instance();
                        logCntrlr.writeLog(updateLog); // Writing log to File

                        break;
                }
            }
            else
            {
                // VPN OP
                if (KeyGenerator.GetElementType(elementKey) == ElementType.VPNDesign)
                {
                    // Removes the VPN server and clients from their devices and the design from
                    // the network design, then logs one fixed message.
                    DeleteVPNDesign();

                    FileLogStruct updateLog = new FileLogStruct();
                    updateLog.description = Resource.deletedvpnfromconfigurationnetworkdesign;
                    updateLog.type = GlobalData.FileLogData.EVENT;
                    LogController logCntrlr = LogController.Instance();
                    logCntrlr.writeLog(updateLog); // Writing log to File
                }
            }
        }

        /// <summary>
        /// When the device controller rejects the new COM port, the element is selected again and
        /// its tree node refreshed before false is returned.
        /// </summary>
        public bool ValidateComPort(string objKey, string newComPort)
        {
            string devID = KeyGenerator.GetDeviceID(objKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            if (devCtrlr.ValidateComPort(objKey, newComPort))
            {
                return true;
            }
            else
            {
                configurator.SelectTreeItem(objKey,true);
                configurator.RefreshSelectedTreeNode();
                return false;
            }
        }

        /// <summary>
        /// Counts RChannel-type children through the device controller; the key's device must be
        /// registered.
        /// </summary>
        public int GetRchannelCount(string elementKey, ElementType childElementType)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID]; ;
            return devCtrlr.getRChannelCount(elementKey, childElementType);
        }

        public void FillParameterDisplayList(string elementKey, Parameter param)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.FillParameterDisplayList(elementKey, param);
        }

        /// <summary>
        /// Applies a parameter change through the device controller, then runs follow-up steps
        /// keyed on the parameter. Turning ENWEBSERVR on makes sure the Globals subtree exists and
        /// adds default system rows to the first GlobalMaster channel's first station. Changing
        /// Eport rebuilds the HSB interfaces on the master stations of HSB_Master channels.
        /// Changing EVTDB reselects and refreshes the element's node. The Eport and EVTDB steps run
        /// whether or not modified is true.
        /// </summary>
        public bool ModifyParameter(string elementKey, Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType updateType)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            bool modified = devCtrlr.ModifyParameter(elementKey, param, newXmlValue, out changedParamList, updateType);
            if (modified && param.Key == "ENWEBSERVR" && newXmlValue == "1")
            {
                GenericObject protoconfig = null;
                Converter converter = GetConverterObj(devID);
                foreach (GenericObject confElem in converter.ChildList)
                {
                    GenericObject genObj = confElem;
                    if (genObj.ElementType == ElementType.ProtocolConfiguration)
                    {
                        protoconfig = genObj;
                        break;
                    }
                }
                if (protoconfig != null)
                {
                    // Globals is added only when missing, and its new node is selected by the
                    // TreeNode's Name. The GlobalMaster channel list is read afterwards, so a
                    // channel created just now is included. Its first child must be a master
                    // station before system rows are added.
                    if (!protoconfig.IsChildExists(ElementType.Globals))
                    {
                        TreeNode selectNode = AddVariableChilds(protoconfig.Elementkey);
                        configurator.SelectTreeItem(selectNode.Name, true);
                        configurator.RefreshSelectedTreeNode();
                    }
                    List<GenericObject> chnnodelist = getChannelAndNodeList(devID, ProtocolList.getProtocol("GlobalMaster"));
                    if (chnnodelist[0].ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
                    {
                        if (chnnodelist[0].ChildList[0].ElementType == ElementType.MasterStation)
                        {
                            devCtrlr.AddDefaultSystemRows(chnnodelist[0].ChildList[0]);
                        }
                    }
                }
            }
            if (param.Key == "Eport")
            {
                Converter converter = GetConverterObj(devID);
                foreach (GenericObject confElem in converter.ChildList)
                {
                    if (confElem.ElementType == ElementType.ProtocolConfiguration)
                    {
                        foreach (GenericObject HSBChannel in confElem.ChildList)
                        {
                            GenericObject genObj = HSBChannel;
                            if (genObj.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                            {
                                foreach (GenericObject HSBStn in genObj.ChildList)
                                {
                                    if (HSBStn.ElementType == ElementType.MasterStation)
                                    {
                                        devCtrlr.CreateHSBInterfaces(HSBStn);
                                    }
                                }


                            }
                        }
                    }
                }

            }
            if (param.Key == "EVTDB")
            {
                configurator.SelectTreeItem(elementKey, true);
                configurator.RefreshSelectedTreeNode();
            }
            return modified;
        }

        /// <summary>
        /// Delegates interdependent parameter changes to the device controller and returns the
        /// changed dependencies through changedParamList.
        /// </summary>
        public bool ModifyInterdependencyParameters(string elementKey, Parameter param, out List<ParamDependency> changedParamList, UpdateType updateType)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.ModifyInterdependencyParameters(elementKey, param, out changedParamList, updateType);
        }

        /// <summary>
        /// Device elements are checked by their controller and objects that belong to no device by
        /// their own child list. Anything else reports false.
        /// </summary>
        public bool IsChildExists(string elementKey, ElementType elementType)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!string.IsNullOrEmpty(devID) && htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                return devCtrlr.IsChildExists(elementKey, elementType);
            }
            else if (htObjects.ContainsKey(elementKey))
            {
                GenericObject genObj = htObjects[elementKey];
                return genObj.IsChildExists(elementType);
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when the key has no registered device; otherwise the next station number comes
        /// from the device controller.
        /// </summary>
        public uint GetNextStationNumber(string elementKey)
        {
            uint result = 0;
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!string.IsNullOrEmpty(devID) && htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                result = devCtrlr.GetNextStationNumber();
            }
            return result;
        }

        // DCW Operations
        public void ShowAddRowForm(string stationKey)
        {
            // Opens the row-adding form for the station through its device controller; the
            // station's device must be registered.
            string devID = KeyGenerator.GetDeviceID(stationKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ShowAddRowForm(stationKey);

        }

        public void ShowAutoMapForm(string stationKey)
        {
            string devID = KeyGenerator.GetDeviceID(stationKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ShowAutoMapForm(stationKey);
        }

        public void ExportToExcel(string profileKey)
        {
            string devID = KeyGenerator.GetDeviceID(profileKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            // Exports with an empty second argument; the target is chosen inside the device
            // controller.
            devCtrlr.ExportToExcel(profileKey, "");
        }

        public void ImportExcel(string profileKey, string srcFile)
        {
            string devID = KeyGenerator.GetDeviceID(profileKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ImportExcel(profileKey, srcFile);
        }
        public void SelectSlaveNode(string stationKey, string stn)
        {
            string devID = KeyGenerator.GetDeviceID(stationKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.SelectSlaveNode(stationKey, stn);
        }

        public Station check_slaveIsPresent(string stationKey, Row row)
        {
            string devID = KeyGenerator.GetDeviceID(stationKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.check_slaveIsPresent(stationKey, row);
        }

        public Row createNewMappedRow(string clntStnkey, string clientRowkey, string serverStationKey)
        {
            string devID = KeyGenerator.GetDeviceID(clntStnkey);
            DeviceController devCtrlr = htDevCtrlr[devID];

            return devCtrlr.createNewMappedRow_DCW(clntStnkey, clientRowkey, serverStationKey);
        }

        public bool checkRowoverlapped(string stationKey, string slvStnKey, Row row, out Row overlapWith)
        {
            string devID = KeyGenerator.GetDeviceID(stationKey);
            DeviceController devCtrlr = htDevCtrlr[devID];

            return devCtrlr.checkrowOverlapped(stationKey, slvStnKey, row, out overlapWith);

        }

        public ProtocolConfigCtrlr getProtocolConfigurationCntrlr(string stationKey)
        {
            string devID = KeyGenerator.GetDeviceID(stationKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.getProtocolConfigurationCntrlr();
        }

        public void ExportProfile(string profileKey, string fileName)
        {
            string devID = KeyGenerator.GetDeviceID(profileKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ExportProfile(profileKey, fileName);
        }

        public void ImportProfile(string stationKey, string fileName)
        {
            string devID = KeyGenerator.GetDeviceID(stationKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ImportProfile(stationKey, fileName);
        }

        /// <summary>
        /// Besides exporting, this stores the channel object in the shared channel field.
        /// ImportChannelFile and ImportAllChild later pass that object as the source, so an export
        /// must come before either import.
        /// </summary>
        public void ExportChannelFile(string elementKey, string devXmlFile)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            channel = devCtrlr.GetObject(elementKey);
            devCtrlr.ExportChannelFile(elementKey, devXmlFile);

        }

        public void ImportChannelFile(string elementKey, XmlDocument tempXMLDoc, string protocolFile)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            // The source channel is the one captured by the last ExportChannelFile; it is null if
            // none ran.
            devCtrlr.ImportChannelFile(elementKey, tempXMLDoc, channel, protocolFile);
        }
        public void ImportAllChild(string elementKey, XmlDocument tempXMLDoc, string protocolFile)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ImportAllChild(elementKey, tempXMLDoc, channel, protocolFile);
        }

        public void ExportNodeData(string elementKey, string devXmlFile)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            // Stores the station object in the shared station field for the next ImportNodeData.
            station = devCtrlr.GetObject(elementKey);
            devCtrlr.ExportNodeData(elementKey, devXmlFile);
        }

        public void ImportNodeData(string elementKey, XmlDocument tempXMLDoc, string protocolFile)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID]; ;
            // The target node comes from elementKey. The source is the station last stored by
            // ExportNodeData or AddVariableChilds.
            GenericObject node = devCtrlr.GetObject(elementKey);
            devCtrlr.ImportNodeData(node, tempXMLDoc, station, protocolFile);
        }

        public bool getComAvailable(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            bool Value = devCtrlr.getComAvailable();
            return Value;
        }

        /// <summary>
        /// Always sets the device's COM-available flag to true; this method cannot clear it.
        /// </summary>
        public void setComAvailable(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.setComAvailable(true);
        }

        public void RetrieveProfile(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.RetrieveProfile(elementKey);
        }

        public void OpenICDManager(string elementKey)
        {

            // Reads the install folder from the value "path" under a current-user registry key and
            // starts the executable in that folder. A missing key or an empty value throws an
            // Exception carrying the resource message. The element key is not read.
            RegistryKey instPath = Registry.CurrentUser.OpenSubKey("Software\\Obmelin\\SCLMANAGER\\InstallationPath", false);
            if (instPath != null)
            {
                string installpath = Convert.ToString(instPath.GetValue("path", string.Empty));
                if (!string.IsNullOrEmpty(installpath))
                {
                    System.Diagnostics.Process.Start(installpath + "\\VELDARIO_SCL_MANAGER.exe");
                }
                else
                {
                    throw new Exception(Resource.failedtoconnectwithicdmanager);
                }
            }
            else
            {
                throw new Exception(Resource.failedtoconnectwithicdmanager);
            }

        }

        public void OpenICCPConfigUtility(string elementKey)
        {
        }

        public void ImportFile(string elementKey, FileType fileType)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ImportFile(elementKey, fileType);
        }

        public void ImportFiles(string elementKey, List<FileType> fileTypeList)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ImportFiles(elementKey, fileTypeList);
        }
        public void ExportFile(string elementKey, FileType fileType)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ExportFile(elementKey, fileType);
        }

        public void ShowPDCDiagnosticsForm()
        {
            commnSettingsCtrlr.ShowPDCDiagnosticsForm();
        }

        public string GetSCDfileLocation(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetSCDfileLocation(elementKey);
        }

        public void Importscdfile_DC(string elementKey, FileType fileType, string scdName)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID]; ;
            devCtrlr.ImportscdFile_DC(elementKey, fileType, scdName);
        }



        public void Select_Ied(string elementKey, string iedname, Hashtable param)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID]; ;
            devCtrlr.Select_ied(elementKey, iedname, param);
        }

        /// <summary>
        /// The IP and DNS configuration buttons are handled here for any element, and the download
        /// button only when the element is the VPN design; these cases return true. Every other
        /// button goes to the communication settings controller, whose result is returned.
        /// </summary>
        internal bool Communicate(string elementKey, ButtonID buttonID)
        {
            if (buttonID == ButtonID.VELDARIO_IPCONFIG)
            {
                ShowIpConfigForm(elementKey, buttonID);
                return true;
            }
            else if (buttonID == ButtonID.VELDARIO_DNS_CONFIG) // DNS CONFIG 
            {
                ShowDNSConfigForm(elementKey, buttonID);
                return true;
            }
            else if (buttonID == ButtonID.VELDARIO_DOWNLOAD && KeyGenerator.GetElementType(elementKey) == ElementType.VPNDesign) // VPN
            {
                ShowDownloadVPNDesignForm();
                return true;
            }
            else
            {
                return commnSettingsCtrlr.Communicate(elementKey, buttonID);
            }
        }

        internal void ShowIpConfigForm(string elementKey, ButtonID buttonID)
        {
            // Returns at once when the communication controller reports a traffic monitor. Models
            // outside the listed group, and keys without a device ID, edit LAN settings in
            // fclsLanSettings directly. The listed models first ask for an address with
            // getLanSettings; on OK the device controller's LAN edit form opens with that address.
            if (commnSettingsCtrlr.CheckForTrafficMonitor()) return;
            string devID = KeyGenerator.GetDeviceID(elementKey);

            if (!string.IsNullOrEmpty(devID))
            {
                DeviceController devCtrlr = GetDeviceController(devID);
                Converter converter = GetConverterObj(devID);
                if (converter.converterType != ConverterList.SYNC4000CCG
                    && converter.converterType != ConverterList.SYNC4000PDC
                    && converter.converterType != ConverterList.SYNC4000Cloud
                    && converter.converterType != ConverterList.SYNC4021M2MGateway
                    && converter.converterType != ConverterList.SYNC3000S12R6
                    && converter.converterType != ConverterList.SYNC3000S12R4F1
                    && converter.converterType != ConverterList.SYNC3000S12R2F2
                    && converter.converterType != ConverterList.SYNC3000S12R4
                    && converter.converterType != ConverterList.SYNC3000S12R2
                    && converter.converterType != ConverterList.SYNC3000S12R6PDC
                    && converter.converterType != ConverterList.SYNC3000S12R6M2MGateway
                    && converter.converterType != ConverterList.SYNC261)
                {
                    fclsLanSettings frmSettings = new fclsLanSettings(elementKey, buttonID);
                    if (frmSettings.ShowDialog() == DialogResult.OK)
                    {
                    }
                }
                else
                {
                    getLanSettings getIPAddrs = new getLanSettings(elementKey, devCtrlr);
                    if (getIPAddrs.ShowDialog() == DialogResult.OK)
                    {
                        GenericObject lanSetObj = converter.GetLanSettingsObj();
                        devCtrlr.ShowEditLanSettForm(converter.converterType, getIPAddrs.ipConnectAddr);
                    }

                }
            }
            else
            {
                fclsLanSettings frmSettings = new fclsLanSettings(elementKey, buttonID);
                if (frmSettings.ShowDialog() == DialogResult.OK)
                {

                }
            }
        }
        internal void ShowDNSConfigForm(string elementKey, ButtonID buttonID)
        {
            // Uses two dialogs in sequence. fclsgetDNSConfig collects the IPv4 and IPv6 lists, the
            // model and the connect address, and only on OK does the DNS settings form open with
            // them. With a device key the first dialog gets the converter's key and the
            // controller; otherwise it gets only the raw element key.
            if (commnSettingsCtrlr.CheckForTrafficMonitor()) return;
            string devID = KeyGenerator.GetDeviceID(elementKey);

            if (!string.IsNullOrEmpty(devID))
            {
                DeviceController devCtrlr = GetDeviceController(devID);
                Converter converter = GetConverterObj(devID);
                fclsgetDNSConfig getIPAddrs = new fclsgetDNSConfig(converter.Elementkey, devCtrlr);
                if (getIPAddrs.ShowDialog() == DialogResult.OK)
                {
                    UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration.fclsDNSSettings frmSettings = new UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration.fclsDNSSettings(getIPAddrs.ipv4List, getIPAddrs.ipv6List, getIPAddrs.devModel, getIPAddrs.ipConnectVal);
                    if (frmSettings.ShowDialog() == DialogResult.OK)
                    {

                    }
                }
            }
            else
            {
                fclsgetDNSConfig getIPAddrs = new fclsgetDNSConfig(elementKey);
                if (getIPAddrs.ShowDialog() == DialogResult.OK)
                {
                    UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration.fclsDNSSettings frmSettings = new UserInterface.Configuration.DeviceMgmt.SettingsConfiguration.DNSConfiguration.fclsDNSSettings(getIPAddrs.ipv4List, getIPAddrs.ipv6List, getIPAddrs.devModel, getIPAddrs.ipConnectVal);
                    if (frmSettings.ShowDialog() == DialogResult.OK)
                    {

                    }
                }
            }
        }

        internal void ShowEditLanSettForm(string devID)
        {
            // Opens the device's LAN edit form with no preselected address; unregistered IDs do
            // nothing.
            if (htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                devCtrlr.ShowEditLanSettForm(devCtrlr.ConverterObj.converterType, null);
            }
        }

        internal void ShowUpdateDevForm(string elementKey, bool showOnlyTheSelDev)  // communication setting
        {
            // The update form opens only for keys of a registered device; other keys do nothing.
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!string.IsNullOrEmpty((devID)) && htDevCtrlr.ContainsKey(devID))
            {
                commnSettingsCtrlr.ShowUpdateDevForm(elementKey, showOnlyTheSelDev);
            }
        }

        internal void ShowDownloadVPNDesignForm()
        {
            // Does nothing when the configuration has no VPN design.
            VPNDesign vpnDesObj = GetVPNDesignObj();
            if (vpnDesObj != null)
            {
                fclsDownloadVPNDesign frm = new fclsDownloadVPNDesign(vpnDesObj);
                frm.ShowDialog();
            }
        }
        internal void ShowGenLogForm(string elementKey)
        {
            commnSettingsCtrlr.ShowGenLogForm(elementKey);
        }
        internal void ShowDownloadAll(string elementKey)
        {

        }

        /// <summary>
        /// Returns null, not an empty list, when the device is not registered.
        /// </summary>
        internal List<string> GetAllChannelNames(string devID)
        {
            if (htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                return devCtrlr.GetAllChannelNames();
            }
            else
                return null;
        }

        /// <summary>
        /// Returns the largest channel number among the device's channel names, or 0 when there are
        /// none; the device must be registered. A name containing "IO Signals", "Diagnostics" or
        /// "Logic" counts as channel 1. Otherwise, the first space-separated word has its leading
        /// characters from the set C, h, a, n, e, l, - trimmed, and the rest is parsed. So
        /// "Channel-12 X" gives 12, because TrimStart strips characters, not the prefix string.
        /// </summary>
        internal int GetHighestChannelNumber(string devID)
        {
            int chanelnum = 0;
            int tem = 0;

            List<string> ChannelNames = new List<string>();
            // Added for Logic Engine Business Object Challen number Entry

            ChannelNames = GetAllChannelNames(devID);
            foreach (string chan in ChannelNames)
            {
                string[] slipchn = chan.Split(' ');

                if (chan.Contains("IO Signals"))
                {
                    chanelnum = 1;
                }
                else if (chan.Contains("Diagnostics"))
                {
                    chanelnum = 1;
                }
                else if (chan.Contains("Logic"))
                {
                    chanelnum = 1;
                }
                else
                {
                    chanelnum = Convert.ToInt32(slipchn[0].TrimStart("Channel-".ToCharArray()));
                }
                if (chanelnum > tem)
                    tem = chanelnum;
            }
            return tem;
        }

        /// <summary>
        /// Reads the ICD file as UTF-8 XML, collects its MMS tags with IEDMMSTags, and writes them
        /// one per line to a .cfg file with the same base name in the same folder, so
        /// "D:\x\ied.icd" gives "D:\x\ied.cfg". File.CreateText overwrites an existing file. The
        /// '#' header lines carry the source path and the time as dd-MM-yyyy and hh:mm:ss, a
        /// 12-hour clock with no AM/PM marker.
        /// </summary>
        public void CreateIEDMMSTagFile(string srcIcdFile)
        {
            XmlDocument icdDoc = new XmlDocument();
            StreamReader tempSR = new StreamReader(srcIcdFile, Encoding.UTF8);
            icdDoc.Load(tempSR);
            tempSR.Close();
            IEDMMSTags iedMMSTags = new IEDMMSTags(icdDoc, "$", "        ");
            StringCollection mmsTags = iedMMSTags.GetAllMMSTags();


            string outputFilepath = Path.GetDirectoryName(srcIcdFile) + @"\" + Path.GetFileNameWithoutExtension(srcIcdFile) + ".cfg";
            StreamWriter sw = File.CreateText(outputFilepath);
            sw.WriteLine("#" + srcIcdFile);
            sw.WriteLine("#####################################################################################");
            sw.WriteLine("#                                                                                   #");
            sw.WriteLine("#                                DATAMAP.CFG                                        #");
            sw.WriteLine("#                       EASYCONNECT CONFIGURATION TOOL                              #");
            sw.WriteLine("#                             (www.obmelin.com)                                   #");
            sw.WriteLine("#                                                                                   #");
            sw.WriteLine("#\t         DATAMAP GENERATION <=> " + DateTime.Now.ToString("dd-MM-yyyy") + " ** " + DateTime.Now.ToString("hh:mm:ss") + "                      #");
            sw.WriteLine("#                                                                                   #");
            sw.WriteLine("#####################################################################################");

            foreach (string tag in mmsTags)
            {
                sw.WriteLine(tag);
            }
            sw.Close();
        }

        /// <summary>
        /// ICCP peer nodes for the channel are generated by its device controller; the device must
        /// be registered.
        /// </summary>
        public void GenerateICCPPeerNodes(string channelKey)
        {
            string devID = KeyGenerator.GetDeviceID(channelKey);
            DeviceController devCtrlr = htDevCtrlr[devID]; ;
            devCtrlr.GenerateICCPPeerNodes(channelKey);
        }

        /// <summary>
        /// Creates a new device from an XML config under the htObjects element for elementKey,
        /// registering a fresh device ID and controller first. For copy-paste, protocol files are
        /// copied from the source device's folder to the new one's. If copying or loading throws,
        /// the partial converter is removed from its parent and the tree, the controller is
        /// unregistered, the device is dropped from the project, and the exception is rethrown.
        /// </summary>
        public TreeItem ImportDeviceConfigFile(string elementKey, XmlDocument tempXMLDoc, bool isCopyPaste, string protocolFile)
        {
            GenericObject deviceObj = htObjects[elementKey];
            string devID = projFileCtrlr.GetNewDeviceID();
            DeviceController devCtrlr = new DeviceController(devID);
            htDevCtrlr.Add(devID, devCtrlr);
            try
            {
                if (isCopyPaste)
                {
                    if (!string.IsNullOrEmpty(protocolFile))
                    {
                        // The source path is cut just before "Device#" and the new device ID is
                        // appended. "W\Device#2\P" becomes "W\" followed by the new ID.
                        string destProtocolFile = protocolFile.Remove(protocolFile.IndexOf("Device#"));
                        destProtocolFile = destProtocolFile.Insert(destProtocolFile.Length, devID);
                        if (!Directory.Exists(destProtocolFile + "\\ProtocolConfiguration\\Protocols\\")) Directory.CreateDirectory(destProtocolFile + "\\ProtocolConfiguration\\Protocols\\");
                        string[] protocols = Directory.GetDirectories(protocolFile);

                        foreach (string protocol in protocols)
                        {
                            string[] protofiles = Directory.GetFiles(protocol);
                            foreach (string fileName in protofiles)
                            {
                                // Each file's folder is taken relative to the first "\Protocols".
                                // For "S\Protocols\P1\a.xml" protofolder is "\Protocols\P1", so
                                // the copy lands in the destination's
                                // ProtocolConfiguration\Protocols\P1, replacing any file of the
                                // same name.
                                string protofolder = fileName.Substring(fileName.IndexOf(@"\Protocols"));
                                protofolder = protofolder.Remove(protofolder.LastIndexOf(@"\"));
                                if (!Directory.Exists(destProtocolFile + @"\ProtocolConfiguration" + protofolder))
                                {
                                    Directory.CreateDirectory(destProtocolFile + @"\ProtocolConfiguration" + protofolder);
                                }
                                File.Copy(fileName, destProtocolFile + @"\ProtocolConfiguration" + protofolder + @"\" + Path.GetFileName(fileName), true);
                            }
                        }
                    }
                }
               
                devCtrlr.LoadConfiguration(deviceObj, tempXMLDoc);
            }
            catch (Exception ex)
            {
                if (devCtrlr.ConverterObj != null)
                {
                    GenericObject converterParent = devCtrlr.ConverterObj.Parent;
                    converterParent.ChildList.Remove((GenericObject)devCtrlr.ConverterObj);
                    configurator.RemoveTreeItem(devCtrlr.ConverterObj.Elementkey);
                }
                htDevCtrlr.Remove(devID);
                projFileCtrlr.RemoveDevice(devID);
                throw ex;
            }
            GenericObject converterObj = devCtrlr.ConverterObj;
            TreeItem selectitem = new TreeItem(converterObj.Name, converterObj.Elementkey, converterObj.ElementType);
            return selectitem;
        }

        /// <summary>
        /// Unzips each archive entry into the system temp folder under its bare file name, dropping
        /// any folder part, and returns the written paths in archive order. The result has two
        /// slots, matching the .db and .xml pair that ExportCDLFile packs, and slots left unfilled
        /// stay null. Entries with the same file name overwrite each other. Data is copied in
        /// 2048-byte chunks until Read returns 0.
        /// </summary>
        public string[] ImportCDLFile(string elementKey, string filepath)
        {
            string[] extractedFiles = new string[2];
            FileStream fs = File.OpenRead(filepath);
            ICSharpCode.SharpZipLib.Zip.ZipInputStream zipInpStream = new ICSharpCode.SharpZipLib.Zip.ZipInputStream(fs);

            bool b = true;
            int i = 0;
            string tempFolder = Path.GetDirectoryName(filepath);
            string tempDir = Path.GetTempPath();
            while (b)
            {
                ICSharpCode.SharpZipLib.Zip.ZipEntry theEntry = zipInpStream.GetNextEntry();
                b = (theEntry != null);
                if (b)
                {
                    string scdFilepath = tempDir + Path.GetFileName(theEntry.Name);
                    extractedFiles[i] = scdFilepath;
                    i++;
                    FileStream streamWriter1 = File.Create(scdFilepath);
                    int size1 = 2048;
                    byte[] data1 = new byte[2048];
                    while (true)
                    {
                        size1 = zipInpStream.Read(data1, 0, data1.Length);
                        if (size1 > 0)
                        {
                            streamWriter1.Write(data1, 0, size1);
                        }
                        else
                        {
                            break;
                        }
                    }
                    streamWriter1.Close();
                }
            }
            return extractedFiles;
        }

        /// <summary>
        /// Takes in an events-and-alarms SQLite database only when the HASHKEY in its DeviceInfo
        /// table matches the device's configuration. If the table is empty the expected hash stays
        /// "". On upload, the reference is the SHA-1 of the Config.xml next to the database.
        /// Without that file nothing is imported.
        /// </summary>
        public void ImportEventAndAlarmConfiguration(string elementKey, string filepath, bool isUpload, bool isPasteOperation)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devController = GetDeviceController(devID);

            string connectionString = "Data Source=" + filepath + ";Version=3;";
            SQLiteConnection con = GenericFunctions.createConnection(connectionString);
            string sqlCmd = "select HASHKEY from DeviceInfo";
            string hashvalue = "";
            DataTable dt = GenericFunctions.getDBValues(con, sqlCmd);
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                hashvalue = row.ItemArray[0].ToString();
            }

            if (isUpload)
            {
                string hashvalue1 = "";
                string xmlFilepath = Path.GetDirectoryName(filepath) + @"\Config.xml";
                var sha1 = new SHA1CryptoServiceProvider();
                if (File.Exists(xmlFilepath))
                {
                    // The hash is written as lowercase hex, two digits per byte, so byte 0x0A
                    // becomes "0a" and a SHA-1 gives 40 characters, which never equals an empty
                    // HASHKEY.
                    byte[] sha1hash1 = sha1.ComputeHash(File.ReadAllBytes(xmlFilepath));
                    foreach (byte b in sha1hash1)
                        hashvalue1 += string.Format("{0,2:x2}", b);

                    if (hashvalue1.CompareTo(hashvalue) == 0)
                    {
                        string eventAndAlarmDBFolder = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID);
                        // The file is copied only when the device's folder has no dataLogConfig.db
                        // yet; either way the configuration is then reloaded from that folder.
                        if (!File.Exists(eventAndAlarmDBFolder + "dataLogConfig.db"))
                        {
                            Directory.CreateDirectory(eventAndAlarmDBFolder);
                            File.Copy(filepath, eventAndAlarmDBFolder + @"\dataLogConfig.db");
                        }
                        devController.LoadEventAndAlarmConfiguration(isUpload);
                    }
                }
            }
            else
            {
                // A paste writes the RefXml export and reloads, without copying the given file or
                // checking its hash.
                if (isPasteOperation)
                {
                    ExportDeviceConfigFile(devController.ConverterObj.Elementkey, "RefXml");
                    string eventAndAlarmDBFolder = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID);
                    devController.LoadEventAndAlarmConfiguration(false);
                }
                else
                {
                    // A normal import writes the RefXml export first, then compares the device
                    // controller's hash value with the database's HASHKEY. If they differ, nothing
                    // is copied or reloaded.
                    ExportDeviceConfigFile(devController.ConverterObj.Elementkey, "RefXml");
                    if (devController.GetHashValue().CompareTo(hashvalue) == 0)
                    {
                        string eventAndAlarmDBFolder = ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID);
                        if (!File.Exists(eventAndAlarmDBFolder + "dataLogConfig.db"))
                        {
                            Directory.CreateDirectory(eventAndAlarmDBFolder);
                            File.Copy(filepath, eventAndAlarmDBFolder + @"\dataLogConfig.db");
                        }
                        devController.LoadEventAndAlarmConfiguration(false);
                    }

                }


            }


        }

        public void RemoveAllChannels(string devID)
        {
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.RemoveAllChannels();
        }

        public void UpdateProtocolConfiguration(string devID, string devConfigFile)
        {
            DeviceController devCtrlr = htDevCtrlr[devID];

            // Clears the paste flag on the device's XML controller before applying the protocol
            // configuration file.
            devCtrlr.getDeviceXMLCtrlr().setPasteOperation(false);


            devCtrlr.UpdateProtocolConfiguration(devConfigFile);
        }

        public void UpdateSettings(string devID)
        {
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.UpdateSettings();
        }

        public void ExportDeviceConfigFile(string elementKey, string devXmlFile)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (devID != string.Empty)
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                int noOfAccessLevels=-1;
                int noPoints = devCtrlr.ConverterObj.GetNoOfPointsConfigured(out noOfAccessLevels);
                // A bare name with no directory separator is placed in the device's XML folder,
                // and any old file there is removed first.
                if (!devXmlFile.Contains("\\") && !devXmlFile.Contains(Path.DirectorySeparatorChar.ToString()))
                {
                    devXmlFile = devCtrlr.getXmlFilePath(devXmlFile);
                   if (File.Exists(devXmlFile))
                    {
                        File.Delete(devXmlFile);
                    }
                }
                devCtrlr.ExportDeviceConfigFile(elementKey, devXmlFile, GetHighestChannelNumber(devID), noPoints, noOfAccessLevels);
            }
        }

        /// <summary>
        /// Packs the device's configuration into a zip archive at cdlFile. The RefXml export and
        /// the saved events database are copied into a temporary folder named after cdlFile without
        /// its extension. For "C:\out\site.cdl" that is folder "C:\out\site" holding site.db and
        /// site.xml. The two files are zipped into site.cdl and the folder is deleted.
        /// ImportCDLFile reads this pair back.
        /// </summary>
        public void ExportCDLFile(string elementKey, string cdlFile)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (devID != string.Empty)
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                int noOfAccessLevels;
                int noPoints = devCtrlr.ConverterObj.GetNoOfPointsConfigured(out noOfAccessLevels);
                string eventandAlarmDBPath = projFileCtrlr.GetEventAndAlarmDBFolder(devID) + EventAndAlarmDB.DBFileName;
                string devXmlPath = "RefXml";
                if (!devXmlPath.Contains("\\"))
                {
                    devXmlPath = devCtrlr.getXmlFilePath(devXmlPath);
                    if (File.Exists(devXmlPath))
                    {
                        File.Delete(devXmlPath);
                    }
                }
                devCtrlr.ExportDeviceConfigFile(elementKey, devXmlPath, GetHighestChannelNumber(devID), noPoints, noOfAccessLevels);
                devCtrlr.SaveEventAndAlarmConfiguration();
                string cdlFileName = Path.GetDirectoryName(cdlFile) + "\\" + Path.GetFileNameWithoutExtension(cdlFile);
                Directory.CreateDirectory(cdlFileName);
                File.Copy(eventandAlarmDBPath, cdlFileName + @"\" + Path.GetFileNameWithoutExtension(cdlFile) + ".db");
                File.Copy(devXmlPath, cdlFileName + @"\" + Path.GetFileNameWithoutExtension(cdlFile) + @".xml");

                ICSharpCode.SharpZipLib.Zip.ZipFile zip = ICSharpCode.SharpZipLib.Zip.ZipFile.Create(cdlFile);
                zip.BeginUpdate();
                foreach (string tempFile in Directory.GetFiles(cdlFileName))
                {
                    zip.Add(tempFile);
                }
                zip.CommitUpdate();
                zip.Close();
                Directory.Delete(cdlFileName, true);
            }
        }

        /// <summary>
        /// Keys are the part of each converter name before the first ':' and values are the model
        /// enum names. "Dev1 : SYNC2101" gives the key "Dev1 " with its trailing space. The map is
        /// empty when no device is registered.
        /// </summary>
        public Dictionary<string, string> GetAllDeviceNamesAndModels()
        {
            Dictionary<string, string> _DeviceList = new Dictionary<string, string>();
            if (htDevCtrlr.Count > 0)
            {
                List<DeviceController> devCtrlr = new List<DeviceController>(htDevCtrlr.Values);
                foreach (DeviceController device in devCtrlr)
                {
                     _DeviceList.Add(device.ConverterObj.Name.Substring(0, device.ConverterObj.Name.IndexOf(":")), device.ConverterObj.converterType.ToString());
                }
            }
            return _DeviceList;
        }

        public string GetSelectedDeviceName(string deviceID)
        {
            // Returns the same name prefix for one device, or an empty string when the map is
            // empty or the ID empty; any other ID must be registered.
            if (htDevCtrlr.Count > 0 && !string.IsNullOrEmpty(deviceID))
                return htDevCtrlr[deviceID].ConverterObj.Name.Substring(0, htDevCtrlr[deviceID].ConverterObj.Name.IndexOf(":"));
            else
                return string.Empty;
        }

        public ConverterList GetDeviceModel(string devID)
        {
            if (htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                return devCtrlr.ConverterObj.converterType;
            }
            else
                return ConverterList.NULL;
        }

        /// <summary>
        /// This function used for IEC61850 data concentrator. 
        /// Its Returns alldevices
        /// </summary>
        /// <returns></returns>
        public List<GenericObject> GetAllDevices()
        {
            // Leaves out test servers and controllers without a converter; GetAllVPNDevices keeps
            // test servers.
            List<GenericObject> eClist = new List<GenericObject>();
            foreach (DeviceController devctrlr in htDevCtrlr.Values)
            {
                if (devctrlr.ConverterObj != null && devctrlr.ConverterObj.ElementType != ElementType.TestServer)
                {
                    eClist.Add(devctrlr.ConverterObj);
                }
            }
            return eClist;
        }
        public List<GenericObject> GetAllVPNDevices()
        {
            List<GenericObject> eClist = new List<GenericObject>();
            foreach (DeviceController devctrlr in htDevCtrlr.Values)
            {
                if (devctrlr.ConverterObj != null)
                {
                    eClist.Add(devctrlr.ConverterObj);
                }
            }
            return eClist;
        }

        public Converter GetConverterObj(string devID)
        {
            if (htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                return devCtrlr.ConverterObj;
            }
            else
                return null;
        }

        // Used for Querying Configuration File
        public GenericObject getConverterObjectFromKey(string elementKey)
        {
            // Creates a SYNC1811 converter under the htObjects element for elementKey, for
            // querying configuration files. A new device ID and controller are registered first.
            // If AddConverter throws, the exception is swallowed and null is returned.
            GenericObject devObj = htObjects[elementKey];
            string devID = projFileCtrlr.GetNewDeviceID();
            DeviceController devCtrlr = new DeviceController(devID);
            htDevCtrlr.Add(devID, devCtrlr);
            GenericObject converterObj = null;
            try
            {
                converterObj = devCtrlr.AddConverter(htObjects[elementKey], ConverterList.SYNC1811);
            }
            catch (Exception e)
            {
            }
            return converterObj;
        }

        /// <summary>
        /// Device objects are found through their controller, and objects that belong to no device
        /// through htObjects. Returns null when neither has the key.
        /// </summary>
        public GenericObject GetObject(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!string.IsNullOrEmpty(devID) && htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                return devCtrlr.GetObject(elementKey);
            }
            else if (htObjects.ContainsKey(elementKey))
                return htObjects[elementKey];
            return null;
        }

        /// <summary>
        /// Returns the device's XML path for the fixed name "Copy", or an empty string when the key
        /// has no registered device.
        /// </summary>
        public string getXmlFilePath(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            string mem = string.Empty;
            if (!string.IsNullOrEmpty(devID) && htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                mem = devCtrlr.getXmlFilePath("Copy");
                
            }
            return mem;
        }

        public DeviceController GetDeviceController(string devID)
        {
            if (htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                return devCtrlr;
            }
            else
                return null;
        }

        public fclsConfigurator GetConfigurator()
        {
            return configurator;
        }

        /// <summary>
        /// Returns the live map rather than a copy, so callers' changes reach this controller
        /// directly; gethtDeviceCtrlr does the same for devices.
        /// </summary>
        public Dictionary<string, GenericObject> GetHtObjects()
        {
            return htObjects;
        }

        // ======= VPN Empty Objects ======= //
        public void AddVPN()
        {
            // The VPN dialog needs the network design's ca.crt, ca.key and dh1024.pem. If the
            // folder or any of those files is missing, the certificate dialog comes first, and the
            // VPN dialog opens only when it returns OK.
            string vpnFolderPath = VPNSettingsDBMgmt.DIR_NeteorkDesign_VPNs();

            string ca_cert = vpnFolderPath + @"\ca.crt";
            string ca_key = vpnFolderPath + @"\ca.key";
            string dh_pem = vpnFolderPath + @"\dh1024.pem";

            if (!Directory.Exists(vpnFolderPath) ||
            !File.Exists(ca_cert) ||
            !File.Exists(ca_key) ||
            !File.Exists(dh_pem))
            {
                fclsConfigVPNCertificates frmCnfVPNCert = new fclsConfigVPNCertificates();
                if (frmCnfVPNCert.ShowDialog() == DialogResult.OK)
                    new fclsConfigVPN().ShowDialog();
            }
            else
            {
                new fclsConfigVPN().ShowDialog();
            }
        }

        // ======= VPN Objects ======= //

        public VPNDesign GetVPNDesignObj()
        {
            // Returns the first VPN design found under a NetworkDesign child of the root, or null;
            // a configuration must be open.
            foreach (GenericObject vObj in configObj.ChildList)
            {
                if (vObj.ElementType == ElementType.NetworkDesign)
                {
                    foreach (GenericObject tObj in vObj.ChildList)
                    {
                        if (tObj.ElementType == ElementType.VPNDesign)
                        {
                            return (VPNDesign)tObj;
                        }
                    }
                }
            }
            return null;
        }

        public void EditVPNDesign()
        {
            VPNDesign vpnDesObj = GetVPNDesignObj();
            if (vpnDesObj != null)
            {
                fclsConfigVPN frm = new fclsConfigVPN(vpnDesObj);
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Creates VPN design vpnNo under the NetworkDesign node, registers it in htObjects and the
        /// tree, attaches a VPN server and clients to the listed devices, and saves it with
        /// VPNSettingsDBMgmt. With load set, objects are rebuilt from stored parameters by
        /// LoadElement. Otherwise new objects are added and the given parameters merged in. Test
        /// servers hold VPN objects directly; other devices hold them under their settings object.
        /// Device IDs without a controller are skipped.
        /// </summary>
        public VPNDesign CreateVPNDesign(uint vpnNo, string vpnServerDevID, Hashtable vpnServerParameters, Dictionary<string, Hashtable> vpnClientDevIDs, bool load)
        {
            VPNDesign vpnDesObj = null;

            GenericObject vpnObj = null;

            foreach (GenericObject vObj in configObj.ChildList)
            {
                if (vObj.ElementType == ElementType.NetworkDesign)
                {
                    vpnObj = vObj;
                    break;
                }
            }
            vpnDesObj = (VPNDesign)objCtrlr.CreateVPNDesign(vpnObj, Convert.ToInt32(vpnNo));
            htObjects.Add(vpnDesObj.Elementkey, vpnDesObj);

            TreeItem vpnDesignItem = new TreeItem(vpnDesObj.Name, vpnDesObj.Elementkey, vpnDesObj.ElementType);
            configurator.InsertTreeItem(vpnObj.Elementkey, vpnDesignItem);

            if (htDevCtrlr.ContainsKey(vpnServerDevID))
            {
                DeviceController devCtrlr = htDevCtrlr[vpnServerDevID];
                Converter converter = devCtrlr.ConverterObj;
                GenericObject predefSettings = converter.GetSettingsObj();
                if (load)
                {
                    VPNServer vpnServerObj = null;
                    if (converter.ElementType == ElementType.TestServer)
                    {
                        vpnServerObj = (VPNServer)devCtrlr.LoadElement(converter, ElementType.VPNServer, null, vpnServerParameters, vpnNo);
                    }
                    else
                    {
                        vpnServerObj = (VPNServer)devCtrlr.LoadElement(predefSettings, ElementType.VPNServer, null, vpnServerParameters, vpnNo);
                    }
                    vpnDesObj.VpnServerObj = vpnServerObj;
                }
                else
                {
                    VPNServer vpnServerObj = null;
                    if (converter.ElementType == ElementType.TestServer)
                    {
                        vpnServerObj = (VPNServer)devCtrlr.AddElement(converter.Elementkey, ElementType.VPNServer);
                    }
                    else
                    {
                        vpnServerObj = (VPNServer)devCtrlr.AddElement(predefSettings.Elementkey, ElementType.VPNServer);
                    }


                    List<Parameter> changedParamList = null;   // This will be verified for further operations Returns all the parameters that are changed Consider whether to view or not
                    // Each given parameter either updates a differing value through
                    // ModifyParameter or is copied in when the new object lacks its key; matching
                    // values are left alone. After the loop, the object's Parameters becomes the
                    // caller's Hashtable itself, so the caller and the VPN server share one table.
                    foreach (object value in vpnServerParameters.Values)
                    {
                        Parameter p = (Parameter)value;
                        changedParamList = new List<Parameter>();
                        if (vpnServerObj.Parameters.ContainsKey(p.Key))
                        {
                            if (p.XmlInnerText != ((Parameter)vpnServerObj.Parameters[p.Key]).XmlInnerText)
                            {
                                vpnServerObj.ModifyParameter(((Parameter)vpnServerObj.Parameters[p.Key]), p.XmlInnerText, out changedParamList, UpdateType.MODIFY); // Modify the Xml value to cope up with the new value
                            }
                        }
                        else
                        {
                            Parameter tp = new Parameter(p);
                            vpnServerObj.Parameters.Add(tp.Key, tp);
                        }
                    }
                    vpnServerObj.Parameters = vpnServerParameters;
                    vpnDesObj.VpnServerObj = vpnServerObj;
                    // AddElement makes no tree item (LoadElement does): the server's node is
                    // inserted here, under its parent, as for the clients below.
                    configurator.InsertTreeItem(vpnServerObj.Parent.Elementkey, new TreeItem(vpnServerObj.Name, vpnServerObj.Elementkey, vpnServerObj.ElementType));
                }
            }


            foreach (string key in vpnClientDevIDs.Keys)
            {
                if (htDevCtrlr.ContainsKey(key))
                {
                    DeviceController devCtrlr = htDevCtrlr[key];
                    Converter converter = devCtrlr.ConverterObj;
                    GenericObject predefSettings = converter.GetSettingsObj();
                    VPNClient vpnClientObj = null;
                    if (load)
                    {
                        if (converter.ElementType != ElementType.TestServer)
                        {
                            vpnClientObj = (VPNClient)devCtrlr.LoadElement(predefSettings, ElementType.VPNClient, null, vpnClientDevIDs[key], vpnNo);
                        }
                        else
                        {
                            vpnClientObj = (VPNClient)devCtrlr.LoadElement(converter, ElementType.VPNClient, null, vpnClientDevIDs[key], vpnNo);
                        }
                        vpnDesObj.VpnClientList.Add(vpnClientObj);
                        // The design's server IP list is filled from the first client that
                        // supplies ServerIP parameters. For cnt 1 to 6 the key "ServerIP" + cnt is
                        // looked up, and each value found is appended in order, so a client with
                        // ServerIP1 and ServerIP3 gives two entries. Once the list is non-empty,
                        // later clients are not read.
                        if (vpnDesObj.serverIPList.Count == 0)
                        {
                            int cnt = 1;
                            while (cnt <= 6)
                            {
                                foreach (object value in vpnClientObj.Parameters.Values)
                                {
                                    Parameter p = (Parameter)value;

                                    if (p.Key == ("ServerIP" + cnt))
                                    {
                                        vpnDesObj.serverIPList.Add(p.XmlInnerText);

                                        break;
                                    }
                                }
                                cnt++;
                            }
                        }
                    }
                    else
                    {
                        if (converter.ElementType != ElementType.TestServer)
                        {
                            vpnClientObj = (VPNClient)devCtrlr.AddElement(predefSettings.Elementkey, ElementType.VPNClient);
                        }
                        else
                        {
                            vpnClientObj = (VPNClient)devCtrlr.AddElement(converter.Elementkey, ElementType.VPNClient);
                        }

                        vpnDesObj.VpnClientList.Add(vpnClientObj);
                        configurator.InsertTreeItem(vpnClientObj.Parent.Elementkey, new TreeItem(vpnClientObj.Name, vpnClientObj.Elementkey, vpnClientObj.ElementType));

                        List<Parameter> changedParamList = null;   // This will be verified for further operations Returns all the parameters that are changed Consider whether to view or not
                        foreach (object value in vpnClientDevIDs[key].Values)
                        {
                            Parameter p = (Parameter)value;
                            changedParamList = new List<Parameter>();
                            if (vpnClientObj.Parameters.ContainsKey(p.Key))
                            {
                                if (p.XmlInnerText != ((Parameter)vpnClientObj.Parameters[p.Key]).XmlInnerText)
                                {
                                    vpnClientObj.ModifyParameter(((Parameter)vpnClientObj.Parameters[p.Key]), p.XmlInnerText, out changedParamList, UpdateType.MODIFY); // Modify the Xml value to cope up with the new value
                                }
                            }
                            else
                            {
                                Parameter tp = new Parameter(p);
                                vpnClientObj.Parameters.Add(tp.Key, tp);
                            }
                        }
                        // Here the IPs come from the caller's table for this client. A key the new
                        // client already has also gets its value overwritten before the IP is
                        // appended.
                        if (vpnDesObj.serverIPList.Count == 0)
                        {
                            int cnt = 1;
                            while (cnt <= 6)
                            {
                                foreach (object value in vpnClientDevIDs[key].Values)
                                {
                                    Parameter p = (Parameter)value;

                                    if (p.Key == ("ServerIP" + cnt))
                                    {
                                        if (vpnClientObj.Parameters.ContainsKey(p.Key))
                                        {
                                            ((Parameter)vpnClientObj.Parameters[("ServerIP" + cnt)]).XmlInnerText = p.XmlInnerText;
                                            vpnDesObj.serverIPList.Add(p.XmlInnerText);
                                        }
                                        else
                                        {
                                            Parameter tp = new Parameter(p);
                                            vpnClientObj.Parameters.Add(tp.Key, tp);
                                        }
                                    }
                                }
                                cnt++;
                            }
                        }
                    }
                }
            }
            VPNSettingsDBMgmt.SaveVPNDesign(vpnDesObj);
            return vpnDesObj;
        }

        /// <summary>
        /// Removes the server and every client through DeleteElement and takes their tree nodes
        /// away. The design is then deleted from the VPN database, htObjects and its parent's child
        /// list. Nothing happens when there is no VPN design.
        /// </summary>
        public void DeleteVPNDesign()
        {
            VPNDesign vpnDesObj = GetVPNDesignObj();
            if (vpnDesObj != null)
            {
                VPNServer vpnSer = vpnDesObj.VpnServerObj;
                if (vpnSer != null)
                {
                    DeleteElement(vpnSer.Elementkey);
                    configurator.RemoveTreeItem(vpnSer.Elementkey);
                }
                foreach (VPNClient vpnClient in vpnDesObj.VpnClientList)
                {
                    DeleteElement(vpnClient.Elementkey);
                    configurator.RemoveTreeItem(vpnClient.Elementkey);
                }
                VPNSettingsDBMgmt.DeleteVpnDesign(vpnDesObj);
                htObjects.Remove(vpnDesObj.Elementkey);
                (vpnDesObj.Parent).ChildList.Remove(vpnDesObj);
            }
        }

        /// <summary>
        /// Replaces the server and clients of an existing design. The old ones are deleted from
        /// their devices and the tree, and the lists are reset. New ones are loaded with
        /// LoadElement from the given parameter tables under the design's VPNNumber, on the
        /// settings object or directly on a test server. The design is saved at the end.
        /// </summary>
        public void ModifyVPNDesign(VPNDesign vpnDes, string vpnServerDevID, Hashtable vpnServerParameters, Dictionary<string, Hashtable> vpnClientDevIDs)
        {
            if (vpnDes.VpnServerObj != null)
            {
                DeleteElement(vpnDes.VpnServerObj.Elementkey);
                configurator.RemoveTreeItem(vpnDes.VpnServerObj.Elementkey);
            }
            foreach (VPNClient vpnClient in vpnDes.VpnClientList)
            {
                DeleteElement(vpnClient.Elementkey);
                configurator.RemoveTreeItem(vpnClient.Elementkey);
            }
            vpnDes.VpnServerObj = null;
            vpnDes.VpnClientList = new List<VPNClient>();
            if (htDevCtrlr.ContainsKey(vpnServerDevID))
            {
                DeviceController devCtrlr = htDevCtrlr[vpnServerDevID];
                Converter converter = devCtrlr.ConverterObj;
                if (converter.ElementType != ElementType.TestServer)
                {
                    GenericObject settingsObj = converter.GetSettingsObj();
                    VPNServer vpnSer = (VPNServer)devCtrlr.LoadElement(settingsObj, ElementType.VPNServer, null, vpnServerParameters, Convert.ToUInt32(vpnDes.VPNNumber));
                    vpnDes.VpnServerObj = vpnSer;
                }
                else
                {
                    VPNServer vpnSer = (VPNServer)devCtrlr.LoadElement(converter, ElementType.VPNServer, null, vpnServerParameters, Convert.ToUInt32(vpnDes.VPNNumber));
                    vpnDes.VpnServerObj = vpnSer;
                }
            }
            foreach (string key in vpnClientDevIDs.Keys)
            {
                if (htDevCtrlr.ContainsKey(key))
                {
                    DeviceController devCtrlr = htDevCtrlr[key];
                    Converter converter = devCtrlr.ConverterObj;
                    if (converter.ElementType != ElementType.TestServer)
                    {
                        GenericObject settingsObj = converter.GetSettingsObj();
                        VPNClient vpnClient = (VPNClient)devCtrlr.LoadElement(settingsObj, ElementType.VPNClient, null, vpnClientDevIDs[key], Convert.ToUInt32(vpnDes.VPNNumber));
                        vpnDes.VpnClientList.Add(vpnClient);
                    }
                    else
                    {
                        VPNClient vpnClient = (VPNClient)devCtrlr.LoadElement(htDevCtrlr[key].ConverterObj, ElementType.VPNClient, null, vpnClientDevIDs[key], Convert.ToUInt32(vpnDes.VPNNumber));
                        vpnDes.VpnClientList.Add(vpnClient);
                    }
                }
            }
            VPNSettingsDBMgmt.SaveVPNDesign(vpnDes);
        }

        /// <summary>
        /// True when the device hosts the design's VPN server or any of its clients, compared by
        /// the device ID in each object's key; false with no design.
        /// </summary>
        public bool IsConfiguredInVpn(string devID)
        {
            VPNDesign vpnDesObj = GetVPNDesignObj();
            if (vpnDesObj == null) return false;
            else if (vpnDesObj.VpnServerObj != null && KeyGenerator.GetDeviceID(vpnDesObj.VpnServerObj.Elementkey) == devID)
            {
                return true;
            }
            else
            {
                foreach (VPNClient vpnCli in vpnDesObj.VpnClientList)
                {
                    if (KeyGenerator.GetDeviceID(vpnCli.Elementkey) == devID)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public void ExportECCertFiles(string saveToDir)
        {
            VPNSettingsDBMgmt.ExportECCertFiles(saveToDir);
        }

        public void ExportVPNCertificates(string saveToDir, string elementKey)
        {
            Converter converterObj = GetConverterObj(KeyGenerator.GetDeviceID(elementKey));
            VPNSettingsDBMgmt.ExportVPNCertificates(saveToDir, elementKey, converterObj);
        }

        public void ImportVPNCertificates(string elementKey)
        {
            Converter converterObj = GetConverterObj(KeyGenerator.GetDeviceID(elementKey));
            fclsVPNImportCerts frmVPNImportCerts = new fclsVPNImportCerts(converterObj);
            if (frmVPNImportCerts.ShowDialog() == DialogResult.OK)
            {
            }
        }


        /// <summary>
        /// Shows the certificate form for a channel or station, listing which of its four
        /// certificate files exist. Files are looked for in DIR_TLS_Cert for the device, in the
        /// subfolder named by the device IP and then Sync. Errors while listing the folder are
        /// ignored and leave the slots unset.
        /// </summary>
        public void ModifyTLS(ElementType elemntType, GenericObject genObj)
        {
            string SecurityApp = null;
            string devIP = null;
            string cerlocation = Application.StartupPath + @"\openssl";


            string certificateNewDir = cerlocation + @"\Certificates";
            string certDir = null;
            if (elemntType == ElementType.Channel)
            {
                string devID = KeyGenerator.GetDeviceID(genObj.Elementkey);
                Channel chanS = (Channel)genObj;
                devIP = chanS.Parent.Parent.Name;
                // The device IP is the part of the converter's name before " :", so a name "A : B"
                // gives "A". For a channel the converter is two parents up.
                devIP = devIP.Substring(0, devIP.IndexOf(" :"));
                SecurityApp = Certificate.DIR_TLS_Cert(devID);
                certDir = (SecurityApp + "\\" + devIP + "\\Sync");
                // A channel's file stem is its CHNO plus ".0". CHNO "3" looks for ca_3.0.crt,
                // pvtkey_3.0.key, dh1024_3.0.pem and certificate_3.0.crt.
                string filereName = ((Parameter)chanS.Parameters["CHNO"]).XmlInnerText + ".0";
                string[] foundFile = new string[4];
                int i = 0;
                if (Directory.Exists(certDir + @"\"))
                {
                    try
                    {
                        if (Directory.GetFiles(certDir + @"\").Length > 0)
                        {

                            foreach (string sfile in Directory.GetFiles(certDir + @"\"))
                            {
                                string fileNames = Path.GetFileName(sfile);

                                // At most four names can match, one per pattern, since names in a
                                // folder are unique, so the four slots are enough. Matches fill
                                // the slots in directory order, not by pattern.
                                if (fileNames == "ca_" + filereName + ".crt" || fileNames == "pvtkey_" + filereName + ".key" || fileNames == "dh1024_" + filereName + ".pem" || fileNames == "certificate_" + filereName + ".crt")
                                {
                                    foundFile[i] = fileNames;
                                    i++;
                                }

                            }
                        }

                    }
                    catch (Exception Ex) { }
                }
                // Slots that found nothing show "(Not Loaded)" in the certificates form.
                for (i = 0; i < foundFile.Length; i++)
                {
                    if (foundFile[i] == null) foundFile[i] = "(Not Loaded)";
                }

                Form certificates = new UserInterface.Configuration.ParamAndTabForm.fclsCertificates(chanS.Parameters, chanS.ProtocolName, chanS.ChannelNo.ToString(), "0", foundFile, chanS, GetDeviceController(devID));

                if (certificates.ShowDialog() == DialogResult.OK)
                {
                }
            }

            if (elemntType == ElementType.MasterStation || elemntType == ElementType.SlaveStation)
            {
                // For a station the device IP is the name three parents up. The stem is the parent
                // channel's CHNO, a dot and the station number: CHNO 3 and station 2 give
                // ca_3.2.crt.
                string devID = KeyGenerator.GetDeviceID(genObj.Parent.Elementkey);
                Station stnS = (Station)genObj;
                devIP = stnS.Parent.Parent.Parent.Name;
                devIP = devIP.Substring(0, devIP.IndexOf(" :"));

                SecurityApp = Certificate.DIR_TLS_Cert(devID);

                certDir = SecurityApp + "\\" + devIP + "\\Sync";

                string filereName = ((Parameter)stnS.Parent.Parameters["CHNO"]).XmlInnerText + "." + stnS.StationNo;
                string chno = ((Parameter)stnS.Parent.Parameters["CHNO"]).XmlInnerText;

                string[] foundFile = new string[4];
                int i = 0;
                if (Directory.Exists(certDir + @"\"))
                {
                    try
                    {
                        if (Directory.GetFiles(certDir + @"\").Length > 0)
                        {

                            foreach (string sfile in Directory.GetFiles(certDir + @"\"))
                            {
                                string fileNames = Path.GetFileName(sfile);

                                if (fileNames == "ca_" + filereName + ".crt" || fileNames == "pvtkey_" + filereName + ".key" || fileNames == "dh1024_" + filereName + ".pem" || fileNames == "certificate_" + filereName + ".crt")
                                {
                                    foundFile[i] = fileNames;
                                    i++;
                                }

                            }
                        }

                    }
                    catch (Exception Ex) { }
                }
                for (i = 0; i < foundFile.Length; i++)
                {
                    if (foundFile[i] == null) foundFile[i] = "(Not Loaded)";
                }

                Form certificates = new UserInterface.Configuration.ParamAndTabForm.fclsCertificates(stnS.Parameters, stnS.ProtocolName, chno, stnS.StationNo.ToString(), foundFile, stnS, GetDeviceController(devID));

                if (certificates.ShowDialog() == DialogResult.OK)
                {
                }
            }




        }


        /// <summary>
        /// Tells whether encryption is on for the element, using the channel's TYPE. For a station,
        /// TYPE "1" returns the station's ENENCPT, while TYPE "3", other values or a missing TYPE
        /// return false. For a channel, TYPE "1" returns false, TYPE "3" returns the channel's
        /// ENENCPT, other values return false, and a channel without TYPE returns its ENENCPT.
        /// ENENCPT is read from CellValue with Convert.ToBoolean, so it must be "True" or "False".
        /// </summary>
        public bool isModifyTLS(Channel channel, Station statn, ElementType elementType)
        {
            string SecurityApp = null;
            string cerlocation = Application.StartupPath + @"\openssl";
            string certificateNewDir = cerlocation + @"\Certificates";
            string certDir = null;
            string et = null;
            string devIP = null, devID = null;

            if (elementType == ElementType.SlaveStation || elementType == ElementType.MasterStation)
            {
                Station stnS = (Station)statn;
                devID = KeyGenerator.GetDeviceID(statn.Parent.Elementkey);
                devIP = stnS.Parent.Parent.Parent.Name;
                devIP = devIP.Substring(0, devIP.IndexOf(" :"));

                SecurityApp = Certificate.DIR_TLS_Cert(devID);

                certDir = (SecurityApp + "\\" + devIP + "\\Sync");
                if (!statn.Parent.Parameters.Contains("TYPE")) return false;
                Parameter par = (Parameter)stnS.Parent.Parameters["TYPE"];
                if (par.XmlInnerText == "1")
                {
                    bool val = Convert.ToBoolean(((Parameter)statn.Parameters["ENENCPT"]).CellValue);

                    return val;
                }
                else if (par.XmlInnerText == "3")
                {
                    return false;
                }
            }

            if (elementType == ElementType.Channel)
            {
                Channel chanS = (Channel)channel;
                devID = KeyGenerator.GetDeviceID(channel.Elementkey);
                devIP = chanS.Parent.Parent.Name;
                devIP = devIP.Substring(0, devIP.IndexOf(" :"));
                SecurityApp = Certificate.DIR_TLS_Cert(devID);

                certDir = (SecurityApp + "\\" + devIP + "\\Sync");
                if (channel.Parameters.Contains("TYPE"))
                {
                    Parameter par = (Parameter)channel.Parameters["TYPE"];
                    if (par.XmlInnerText == "1")
                    {
                        return false;
                    }
                    else if (par.XmlInnerText == "3")
                    {

                        bool val = Convert.ToBoolean(((Parameter)channel.Parameters["ENENCPT"]).CellValue);
                        return val;
                    }
                }
                else
                {
                    return Convert.ToBoolean(((Parameter)channel.Parameters["ENENCPT"]).CellValue);
                }
            }
            return false;
        }

        /// <summary>
        /// True as soon as any channel of the device, or any master or slave station under one, has
        /// ENENCPT CellValue "True"; false for an empty device ID.
        /// </summary>
        public bool getEncryptionChannels(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (!string.IsNullOrEmpty(devID))
            {
                DeviceController devCtrlr = GetDeviceController(devID);
                foreach (Channel chanS in devCtrlr.GetAllChannels())
                {
                    if (chanS.Parameters.Contains("ENENCPT"))
                    {
                        if (((Parameter)chanS.Parameters["ENENCPT"]).CellValue == "True")
                        {
                            return true;
                        }
                    }
                    foreach (GenericObject obj in chanS.ChildList)
                    {
                        if (obj.ElementType == ElementType.SlaveStation || obj.ElementType == ElementType.MasterStation)
                        {
                            Station stnS = (Station)obj;
                            if (stnS.Parameters.Contains("ENENCPT"))
                            {
                                if (((Parameter)stnS.Parameters["ENENCPT"]).CellValue == "True")
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Exports the certificate files of the encrypted channels and stations under genObj, whose
        /// parent's name supplies the device IP. A channel with TYPE "3" and ENENCPT "1" adds the
        /// stem channel number plus ".0". Stations add channel number, dot, station number when the
        /// channel's TYPE is "1" and the station's ENENCPT is "1".
        /// </summary>
        public void ExportTLSCertificates(ElementType elemntType, GenericObject genObj)
        {
            List<string> stnNames = new List<string>();
            foreach (GenericObject obj in genObj.ChildList)
            {

                if (obj is Channel)
                {
                    if (obj.Parameters.ContainsKey("TYPE"))
                    {
                        Parameter par = (Parameter)obj.Parameters["TYPE"];
                        if (par.Key == "TYPE" && par.XmlInnerText == "3")
                        {
                            Parameter parb = (Parameter)obj.Parameters["ENENCPT"];
                            if (parb.XmlInnerText == "1")
                            {
                                string fileSeq = ((Channel)obj).ChannelNo + ".0";
                                stnNames.Add(fileSeq);
                            }
                        }
                        foreach (Station stnS in obj.ChildList)
                        {
                            Parameter pari = (Parameter)stnS.Parameters["TYPE"];
                            if (par.Key == "TYPE" && par.XmlInnerText == "1")
                            {

                                Parameter parb = (Parameter)stnS.Parameters["ENENCPT"];
                                string chnno = ((Parameter)stnS.Parent.Parameters["CHNO"]).XmlInnerText;
                                if (parb.XmlInnerText == "1")
                                {
                                    string fileSeq = chnno + "." + stnS.StationNo;
                                    stnNames.Add(fileSeq);
                                }
                            }



                        }
                    }
                }
            }
            string devIP = genObj.Parent.Name;
            devIP = devIP.Substring(0, devIP.IndexOf(" :"));
            string devID = KeyGenerator.GetDeviceID(genObj.Elementkey);
            Certificate certObj = new Certificate();
            FolderBrowserDialog sfd = new FolderBrowserDialog();
            // Cancelling the folder dialog exports nothing. If the chosen folder already holds a
            // file whose name contains a stem, or the fixed CA certificate name, the user is asked
            // once. Yes exports everything; No returns without exporting.
            if (sfd.ShowDialog() != DialogResult.OK) return;
            bool overwrite = false;
            foreach (string arg in stnNames)
            {
                string argument = arg;
                if (overwrite) break;
                string securityApp = Certificate.DIR_TLS_Cert(devID);
                string filePath = securityApp + devIP + "\\" + "External" + "\\";
                if (Directory.Exists(filePath))
                {
                    foreach (string args in Directory.GetFiles(sfd.SelectedPath))
                    {
                        if (args.Contains(argument) ||
                            args.Contains("ObmelinCA.crt"))
                        {
                            if (MessageBox.Show(Resource.doyouwanttooverwritetheexistingfilesinthefolder, Resource.overwrite, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                overwrite = true;
                                break;
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                }
            }


            foreach (string argument in stnNames)
            {

                certObj.ExportCertFiles(sfd.SelectedPath, argument, devID, devIP);
            }
        }

        /// <summary>
        /// False when the device has no LAN interfaces or is one of the listed models, which handle
        /// LAN settings through the address dialog path; true otherwise.
        /// </summary>
        public bool isLanInterfacesExists(string devID)
        {
            Converter converter = GetConverterObj(devID);
            GenericObject lanSetObj = converter.GetLanSettingsObj();

            if (lanSetObj.ChildList.Count == 0 
                ||converter.converterType==ConverterList.SYNC4000CCG
                 ||converter.converterType==ConverterList.SYNC4000Cloud
                 ||converter.converterType==ConverterList.SYNC4000PDC
                 ||converter.converterType==ConverterList.SYNC4021M2MGateway
                 ||converter.converterType==ConverterList.SYNC3000S12R6
                 ||converter.converterType==ConverterList.SYNC3000S12R4F1
                 ||converter.converterType==ConverterList.SYNC3000S12R2F2
                 ||converter.converterType==ConverterList.SYNC3000S12R4
                 ||converter.converterType==ConverterList.SYNC3000S12R2
                 ||converter.converterType==ConverterList.SYNC3000S12R6PDC
                 ||converter.converterType==ConverterList.SYNC3000S12R6M2MGateway
                  ||converter.converterType==ConverterList.SYNC261
                )
                return false;
            else
                return true;
        }

        internal void LocateDialScript(string devID)
        {
            if (htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                devCtrlr.LocateDialScript(devCtrlr.ConverterObj.converterType, null);
            }
        }

        internal void LocateDialInScript(string devID)
        {
            if (htDevCtrlr.ContainsKey(devID))
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                devCtrlr.LocateDialInScript(devCtrlr.ConverterObj.converterType, null);
            }
        }

        public bool isChannelSerialIP(string parentKey,string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(parentKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.isChannelSerialIP(parentKey, elementKey);
        }

        public void writeToLogFile(FileLogStruct logData)
        {
            logCtllr.writeLog(logData);
        }

        public void writeToOutputLogFile()
        {
        }

        public void writeToDBLog()
        {
            logCtllr.writeDBLog();
        }

        /// <summary>
        /// Builds the dotted path used in change-log text. It starts with "CONFIGURATION." and
        /// names the converter as "Converter-" plus its name, walking a fixed number of Parent
        /// links for each element type. A channel gives "CONFIGURATION.Converter-C.Ch", a station
        /// adds ".St", and a profile adds ".Profile" after that. Unknown keys and types not listed
        /// give an empty string.
        /// </summary>
        public string getTreePath(string eleKey)
        {
            GenericObject genObj = GetObject(eleKey);
            string treepath = "";
            if (genObj != null)
            {
                ElementType elementType = genObj.ElementType;
                switch (genObj.ElementType)
                {
                    case ElementType.Converter:
                    case ElementType.TestServer:
                        treepath = "Converter-" + ((Converter)genObj).Name;
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.Channel:
                        treepath = ((Channel)genObj).Name;
                        if (genObj.Parent != null)
                        {
                            string parPath = "Converter-" + ((Converter)genObj.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.RChannel:
                        treepath = ((RChannel)genObj).Name;
                        if (genObj.Parent != null)
                        {
                            string parPath = ((Channel)genObj.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent != null)
                        {
                            string parPath = "Converter-" + ((Converter)genObj.Parent.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.TChannel:
                        treepath = ((TChannel)genObj).Name;
                        if (genObj.Parent != null)
                        {
                            string parPath = ((Channel)genObj.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent != null)
                        {
                            string parPath = "Converter-" + ((Converter)genObj.Parent.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.MasterStation:
                    case ElementType.SlaveStation:
                    case ElementType.Input:
                    case ElementType.Output:
                    case ElementType.Server:
                    case ElementType.Client:
                        treepath = ((Station)genObj).Name;
                        if (genObj.Parent != null)
                        {
                            string parPath = ((Channel)genObj.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent != null)
                        {
                            string parPath = "Converter-" + ((Converter)genObj.Parent.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.Profile:
                        treepath = "Profile";
                        if (genObj.Parent != null)
                        {
                            string parPath = ((Station)genObj.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent != null)
                        {
                            string parPath = ((Channel)genObj.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent.Parent != null)
                        {
                            string parPath = "Converter-" + ((Converter)genObj.Parent.Parent.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.ProfileRow:
                        treepath = "Profile.ProfileRow";
                        if (genObj.Parent != null)
                        {
                            string parPath = ((Station)genObj.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent != null)
                        {
                            string parPath = ((Channel)genObj.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent.Parent != null)
                        {
                            // Profile rows of the logic engine and global channels sit one level
                            // deeper, under Globals. For them the Globals name is included and the
                            // converter is five parents up instead of four.
                            if (genObj.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster") ||
                                genObj.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
                            {
                                string parPath = genObj.Parent.Parent.Parent.Name + ".";
                                treepath = treepath.Insert(0, parPath);
                                parPath = "Converter-" + ((Converter)genObj.Parent.Parent.Parent.Parent.Parent).Name + ".";
                                treepath = treepath.Insert(0, parPath);
                            }
                            else
                            {
                                string parPath = "Converter-" + ((Converter)genObj.Parent.Parent.Parent.Parent).Name + ".";
                                treepath = treepath.Insert(0, parPath);
                            }
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.Mapping:
                        treepath = "Mapping";
                        if (genObj.Parent != null)
                        {
                            string parPath = ((Station)genObj.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent != null)
                        {
                            string parPath = ((Channel)genObj.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent.Parent != null)
                        {
                            string parPath = "Converter-" + ((Converter)genObj.Parent.Parent.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.MappedRow:
                        treepath = "Mapping.MappedRow";
                        if (genObj.Parent != null)
                        {
                            string parPath = ((Station)genObj.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent != null)
                        {
                            string parPath = ((Channel)genObj.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        if (genObj.Parent.Parent.Parent != null)
                        {
                            string parPath = "Converter-" + ((Converter)genObj.Parent.Parent.Parent.Parent).Name + ".";
                            treepath = treepath.Insert(0, parPath);
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.Dialup:
                    case ElementType.SNMP:
                    case ElementType.RALBETOSettings:
                    case ElementType.FireWall:
                    case ElementType.DialinOption:
                        treepath = genObj.Name;
                        if (genObj.Parent != null)
                        {
                            string parPath = genObj.Parent.Name + ".";
                            treepath = treepath.Insert(0, parPath);
                            if (genObj.Parent.Parent != null)
                            {
                                string parPath1 = "Converter-" + ((Converter)genObj.Parent.Parent).Name + ".";
                                treepath = treepath.Insert(0, parPath1);
                            }
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    // NAT tables name two ancestors before the converter, which is three parents
                    // up; HMI pages below follow the same pattern.
                    case ElementType.NATTable:
                        treepath = genObj.Name;
                        if (genObj.Parent != null)
                        {
                            string parPath = genObj.Parent.Name + ".";
                            treepath = treepath.Insert(0, parPath);
                            if (genObj.Parent.Parent != null)
                            {
                                string parPath1 = genObj.Parent.Parent.Name + ".";
                                treepath = treepath.Insert(0, parPath1);
                            }
                            if (genObj.Parent.Parent.Parent != null)
                            {
                                string parPath2 = "Converter-" + ((Converter)genObj.Parent.Parent.Parent).Name + ".";
                                treepath = treepath.Insert(0, parPath2);
                            }
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;
                    case ElementType.HMIPage:
                        treepath = genObj.Name;
                        if (genObj.Parent != null)
                        {
                            string parPath = genObj.Parent.Name + ".";
                            treepath = treepath.Insert(0, parPath);
                            if (genObj.Parent.Parent != null)
                            {
                                string parPath1 = genObj.Parent.Parent.Name + ".";
                                treepath = treepath.Insert(0, parPath1);
                            }
                            if (genObj.Parent.Parent.Parent != null)
                            {
                                string parPath2 = "Converter-" + ((Converter)genObj.Parent.Parent.Parent).Name + ".";
                                treepath = treepath.Insert(0, parPath2);
                            }
                        }
                        treepath = treepath.Insert(0, "CONFIGURATION.");
                        break;


                }
            }
            return treepath;

        }

        /// <summary>
        /// Returns each channel of the given protocol that has at least one child, once each, in
        /// the device controller's channel order. The children are cast to Station while being
        /// counted. An empty device ID gives an empty list.
        /// </summary>
        public List<GenericObject> getChannelAndNodeList(string devID, string protocolType)
        {
            List<GenericObject> chnnodelist = new List<GenericObject>();
            if (!string.IsNullOrEmpty(devID))
            {
                DeviceController devCtrlr = GetDeviceController(devID);
                foreach (Channel chanS in devCtrlr.GetAllChannels())
                {
                    if (chanS.ProtocolType == protocolType)
                    {
                        foreach (Station stnS in chanS.ChildList)
                        {

                            if (!chnnodelist.Contains(chanS))
                            {
                                chnnodelist.Add(chanS);
                            }

                        }
                    }
                }
            }
            return chnnodelist;
        }

        public Dictionary<string, string> GetAllDevicesAndLanVPNIPs(string type)
        {
            Dictionary<string, string> _DeviceList = new Dictionary<string, string>();
            if (htDevCtrlr.Count > 0)
            {
                List<DeviceController> devCtrlr = new List<DeviceController>(htDevCtrlr.Values);
                foreach (DeviceController device in devCtrlr)
                {

                    if (device.ConverterObj.converterType == ConverterList.SYNC941 || device.ConverterObj.converterType == ConverterList.SYNC943 || device.ConverterObj.converterType == ConverterList.SYNC1811)
                    {
                        continue;
                    }
                    GenericObject netObj = null;
                    GenericObject lanObj = null;
                    GenericObject vpnObj = null;
                    Converter cnvObj = device.ConverterObj;
                    Parameter nameParam = (Parameter)cnvObj.Parameters["Name"];

                    // Note: Name and model combination 'll generate unique key ( code currently contains uses just name)
                    foreach (GenericObject genObj in cnvObj.ChildList)
                    {
                        if ((genObj).ElementType == ElementType.Settings
                            || (genObj).ElementType == ElementType.MRTUConfiguration
                            || (genObj).ElementType == ElementType.FRTUConfiguration
                            )
                        {
                            netObj = genObj;
                            break;
                        }
                    }

                    if (cnvObj.ElementType != ElementType.TestServer)
                    {
                        switch (type)
                        {
                            case "Use LAN IP":
                                foreach (GenericObject genObj in netObj.ChildList)
                                {
                                    if ((genObj).ElementType == ElementType.Network)
                                    {
                                        foreach (GenericObject lanObj1 in genObj.ChildList)
                                        {
                                            if (lanObj1.ElementType == ElementType.LanSettings)
                                            {
                                                lanObj = lanObj1;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                                // A single adapter gives its own Ip. With several adapters, the
                                // first adapter whose Default is "1" gives its Ip. If instead it
                                // finds an adapter whose Default holds other text, that text is
                                // taken as an adapter name, and the adapter with that Name
                                // supplies the Ip. For example, Default "LAN2" picks the adapter
                                // named LAN2. Adapters with an empty Default are passed over.
                                foreach (GenericObject adaptObj in lanObj.ChildList)
                                {
                                    if (lanObj.ChildList.Count > 1)
                                    {
                                        Parameter defaultStatus = (Parameter)adaptObj.Parameters["Default"];
                                        if (defaultStatus.XmlInnerText == "1")
                                        {
                                            Parameter defip = (Parameter)adaptObj.Parameters["Ip"];
                                            _DeviceList.Add(nameParam.XmlInnerText, defip.XmlInnerText);
                                            break;
                                        }
                                        if (!string.IsNullOrEmpty(defaultStatus.XmlInnerText))
                                        {
                                            string defAdap = defaultStatus.XmlInnerText;
                                            foreach (GenericObject child in lanObj.ChildList)
                                            {
                                                if (((Parameter)child.Parameters["Name"]).XmlInnerText == defAdap)
                                                {
                                                    Parameter defip = (Parameter)child.Parameters["Ip"];
                                                    _DeviceList.Add(nameParam.XmlInnerText, defip.XmlInnerText);
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        Parameter defip = (Parameter)adaptObj.Parameters["Ip"];
                                        _DeviceList.Add(nameParam.XmlInnerText, defip.XmlInnerText);
                                        break;
                                    }
                                }
                                break;
                            case "Use VPN IP":
                                foreach (GenericObject genObj in netObj.ChildList)
                                {
                                    if (genObj.ElementType == ElementType.VPNServer || genObj.ElementType == ElementType.VPNClient)
                                    {
                                        vpnObj = genObj;
                                        break;
                                    }
                                }
                                if (vpnObj != null)
                                {
                                    Parameter vpnip = (Parameter)vpnObj.Parameters["VPNIP"];
                                    _DeviceList.Add(nameParam.XmlInnerText, vpnip.XmlInnerText);
                                }
                                else
                                {
                                    _DeviceList.Add(nameParam.XmlInnerText, "0.0.0.0");
                                }
                                break;
                        }
                    }
                }
            }
            return _DeviceList;
        }

      

        public string getTreeViewSelectedNodeName()
        {
            return configurator.getSelectedNodeName();
        }

        /// <summary>
        /// Exports the device XML to a temporary file named after devdbFile without its last three
        /// characters ("site.db" gives "site"). XmlToDBConverter turns it into the database at
        /// devdbFile, and the temporary XML is then deleted.
        /// </summary>
        public void ExportDB(string elementKey, string devdbFile)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            if (devID != string.Empty)
            {

                DeviceController devCtrlr = htDevCtrlr[devID];
                int noOfAccessLevels;
                int noPoints = devCtrlr.ConverterObj.GetNoOfPointsConfigured(out noOfAccessLevels);
                string tmpXmlPath = devCtrlr.getXmlFilePath(Path.GetFileName(devdbFile).Substring(0, Path.GetFileName(devdbFile).Length - 3));
                devCtrlr.ExportDeviceConfigFile(elementKey, tmpXmlPath, GetHighestChannelNumber(devID), noPoints, noOfAccessLevels);

                XmlToDBConverter xmlToDBConverter = new XmlToDBConverter(devID);
                xmlToDBConverter.initializeBasics(devdbFile, tmpXmlPath);

                File.Delete(tmpXmlPath);
            }
        }

        public Dictionary<string, DeviceController> gethtDeviceCtrlr()
        {
            return htDevCtrlr;
        }

        /// <summary>
        /// Searches the sibling rows for the IO counter row that refers to parentRow by element
        /// key; null when there is none.
        /// </summary>
        public GenericObject getCounterRow(Row parentRow)
        {
            GenericObject counterRow = null;
            foreach (GenericObject profileRow in parentRow.Parent.ChildList)
            {
                if (profileRow.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)profileRow).rowType == RowType.IOCOUNTER)
                    {
                        if (((IOCounter)profileRow).row.Elementkey == parentRow.Elementkey)
                        {
                            counterRow = profileRow;
                            break;
                        }
                    }

                }
            }
            return counterRow;
        }

        public void ExportLogicVariableList(string elementKey)
        {
            string devID = KeyGenerator.GetDeviceID(elementKey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.ExportLogicVariableList(elementKey);
        }

        /// <summary>
		/// Changes the tree view node and the generic obj name to the given value
		/// </summary>
		/// <param name="genObj"></param>
        public void RenameNode(GenericObject genObj)
        {
            // Only keys carrying a device ID are renamed, by that device's controller; the ID must
            // be registered, and an empty ID does nothing.
            string devID = KeyGenerator.GetDeviceID(genObj.Elementkey);
            if (devID != string.Empty)
            {
                DeviceController devCtrlr = htDevCtrlr[devID];
                devCtrlr.RenameNode(genObj);
            }
        }

        #region "HMI Implementation"

        public string getProjectFolderPath()
        {
            return projFileCtrlr.WorkingFolder;
        }

        /// <summary>
        /// Creates or opens HMIProcess.db in the working folder's HMIDesign subfolder and makes
        /// sure the ProcessDB table exists. Each call returns a new connection to it.
        /// </summary>
        public SQLiteConnection initializeHMIProcessDB()
        {
            string path = projFileCtrlr.WorkingFolder + "\\" + ElementType.HMIDesign.ToString() + "\\" + "HMIProcess.db";
            GenericFunctions.createDB(path);
            string connectionString = "Data Source=" + path + ";Version=3;";
            SQLiteConnection con = GenericFunctions.createConnection(connectionString);
            createHMIDBTables("ProcessDB", con);
            return con;


        }
        /// <summary>
        /// Only "ProcessDB" adds a CREATE TABLE IF NOT EXISTS statement; other names run just the
        /// empty transaction. Any error is swallowed.
        /// </summary>
        public void createHMIDBTables(string tableName, SQLiteConnection connctn)
        {
            try
            {
                List<String> cmds = new List<string>();
                cmds.Add("begin transaction");
                switch (tableName)
                {
                    case "ProcessDB":
                        cmds.Add("CREATE TABLE IF NOT EXISTS " + "ProcessDB" + " (DeviceID VARCHAR(100),PageID VARCHAR(100),ProcessID VARCHAR(100))");
                        break;
                }
                cmds.Add("end transaction");
                List<SQLiteCommand> SQLiteCmdLst = new List<SQLiteCommand>(); // else we cannot run it
                GenericFunctions.insertValuesAtOnce(connctn, cmds, SQLiteCmdLst);
            }
            catch (System.Exception e)
            {
            }
        }
        /// <summary>
        /// Records which process opened which HMI page for a device. Each value goes through
        /// EscapeSqlText so a quote stays inside its string literal. Unknown table names do
        /// nothing, and errors are swallowed.
        /// </summary>
        public void insertHMIDBRow(string tableName, SQLiteConnection connctn, string deviceId, string processId, string pageName)
        {
            try
            {
                List<String> cmds = new List<string>();
                switch (tableName)
                {
                    case "ProcessDB":
                        cmds.Add("begin transaction");
                        cmds.Add("insert or replace into " + tableName + " (DeviceID,PageID,ProcessID) values ('" + EscapeSqlText(deviceId) + "','" + EscapeSqlText(pageName) + "','" + EscapeSqlText(processId) + "')");
                        cmds.Add("end transaction");
                        List<SQLiteCommand> SQLiteCmdLst = new List<SQLiteCommand>();
                        GenericFunctions.insertValuesAtOnce(connctn, cmds, SQLiteCmdLst);
                        cmds.Clear();
                        break;

                }
            }
            catch (System.Exception e)
            {
            }
        }

        /// <summary>
        /// Doubles each single quote, so a'b becomes a''b; null stays null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// True when any process ID recorded for the device still refers to a process that has not
        /// exited. A lookup that throws with "not running" in its message deletes that row as
        /// stale; other exceptions leave it. Any failure of the whole check, including opening the
        /// database, returns false.
        /// </summary>
        public bool isHMIAppRunning(string devID)
        {
            try
            {
                SQLiteConnection con = initializeHMIProcessDB();
                string sql = "select ProcessID from ProcessDB where DeviceID='" + EscapeSqlText(devID) + "'";
                DataTable dt = GenericFunctions.getDBValues(con, sql);
                if (dt.Rows.Count > 0)
                {

                    foreach (DataRow row in dt.Rows)
                    {

                        try
                        {
                            if (!Process.GetProcessById(Convert.ToInt32(row.ItemArray[0].ToString())).HasExited)
                            {
                                return true;
                            }
                        }
                        catch (Exception ecp) //process not exists
                        {
                            if (ecp.Message.Contains("not running"))
                            {
                                List<String> cmds = new List<string>();
                                sql = "delete from ProcessDB where ProcessID=" + row.ItemArray[0].ToString();
                                cmds.Add("begin transaction");
                                cmds.Add("" + sql + "");
                                cmds.Add("end transaction");
                                List<SQLiteCommand> SQLiteCmdLst = new List<SQLiteCommand>();
                                GenericFunctions.insertValuesAtOnce(con, cmds, SQLiteCmdLst);
                            }
                        }
                    }

                }
            }
            catch (Exception e)
            { }

            return false;
        }

        #endregion

        #region "Web HMI methods"

        public List<string> GetWebHMIFiles(string devID, Webserver HMIObj)
        {
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetWebHMIFiles(HMIObj);
        }
        public List<string> GetValidHMIFiles(string devID, Webserver HMIObj)
        {
            DeviceController devCtrlr = htDevCtrlr[devID];
            return devCtrlr.GetValidHMIFiles(HMIObj);
        }
        #endregion


        /// <summary>
        /// To Load IEC61850 Eventstate model XML to DB
        /// </summary>
        public void load61850XMLtoDB()
        {
            // Fills the DB61850EventStates table of EventStates.db in the startup folder. Each
            // child of IEC61850EventStateModel in 61850EventModel.xml supplies NAME, FC, VALUE and
            // TYPE, with "" for a missing element, and a row is inserted only when no matching one
            // exists. The states are then copied on with get61850EventStates. Every error,
            // including a missing root element, is swallowed.
            try
            {
                string xmlfile = System.Windows.Forms.Application.StartupPath + "\\61850EventModel.xml";
                string dbfile = System.Windows.Forms.Application.StartupPath + "\\EventStates.db";
                GenericFunctions.createDB(dbfile);
                string connectionString = "Data source=" + dbfile + ";Version=3;";
                SQLiteConnection sqlConn;

                sqlConn = new SQLiteConnection(connectionString);
                EventAlarmConstants.createDBTables("EventStates", sqlConn);
                EventAlarmConstants.createDBTables("ConfiguredStates", sqlConn);
                EventAlarmConstants.createDBTables("DB61850EventStates", sqlConn);

                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(xmlfile);
                XmlNode root = xdoc.SelectSingleNode("//IEC61850EventStateModel");
                foreach (XmlNode node in root.ChildNodes)
                {
                    object[] temparr = new object[4];
                    XmlNode xn = node.SelectSingleNode(".//NAME");
                    if (xn != null) temparr[0] = xn.InnerText; else temparr[0] = "";
                    xn = node.SelectSingleNode(".//FC");
                    if (xn != null) temparr[1] = xn.InnerText; else temparr[1] = "";
                    xn= node.SelectSingleNode(".//VALUE");
                    if (xn != null) temparr[2] = xn.InnerText; else temparr[2] = "";
                    xn = node.SelectSingleNode(".//TYPE");
                    if (xn != null) temparr[3] = xn.InnerText; else temparr[3] = "";

                    if(EventAlarmConstants.isEventExists("DB61850EventStates", sqlConn, temparr)==0)
                    EventAlarmConstants.insertEvents("DB61850EventStates", sqlConn, temparr);
                }
                get61850EventStates();
            }
            catch (Exception ex)
            { }
        }

        /// <summary>
        /// To get all states from IEC61850EventStates to all EventStates
        /// </summary>
        public void get61850EventStates()
        {
            // Copies each EventState from DB61850EventStates into the EventStates and
            // ConfiguredStates tables, skipping values that either table already holds.
            string dbfile = System.Windows.Forms.Application.StartupPath + "\\EventStates.db";
            string connectionString = "Data source=" + dbfile + ";Version=3;";
            SQLiteConnection sqlConn = new SQLiteConnection(connectionString);
            string sql = "select EventState from DB61850EventStates";
            DataTable dt=GenericFunctions.getDBValues(sqlConn, sql);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    object[] temparr=new object[1];
                    temparr[0]=row.ItemArray[0];
                    if (EventAlarmConstants.isEventExists("EventStates", sqlConn, temparr) == 0)
                    EventAlarmConstants.insertEvents("EventStates", sqlConn, temparr);
                    if (EventAlarmConstants.isEventExists("ConfiguredStates", sqlConn, temparr) == 0)
                    EventAlarmConstants.insertEvents("ConfiguredStates", sqlConn, temparr);
                }
            }
            
        }

        /// <summary>
        /// Writes channelN.xml files into a freshly emptied CustomProtocols temp folder, one for
        /// each Channel-N element of CONFIGURATION whose trimmed Name attribute is in
        /// validProtcols. The folder is wiped even when the method then returns an empty string for
        /// a missing or childless CONFIGURATION. Otherwise the folder path is returned.
        /// </summary>
        public static string customProtocolFiles(List<string> validProtcols, string configFile)
        {
            string outfolder = System.IO.Path.GetTempPath()+"CustomProtocols\\";
            if (System.IO.Directory.Exists(outfolder)) System.IO.Directory.Delete(outfolder,true);
            System.IO.Directory.CreateDirectory(outfolder);
            XmlDocument xdoc = new XmlDocument();
            xdoc.Load(configFile);

            XmlNode config = xdoc.SelectSingleNode("//CONFIGURATION");
            if (config == null) return string.Empty;
            if (config.ChildNodes.Count < 1) return string.Empty;
            XmlNode conversion = xdoc.SelectSingleNode("//CONVERSION");

            foreach (XmlNode node in config.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Channel-"))
                {
                    string protoGUID = node.Attributes["Name"].Value.Trim();
                    if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Channel-") 
                        && validProtcols.Contains(protoGUID) )
                       {
                        int channelno=Convert.ToInt32(node.Name.Replace("Channel-", string.Empty)); 
                        string chfile=outfolder+"channel" + channelno + ".xml";
                        XmlDocument xdoc_cnfg=new XmlDocument();
                        XmlNode node_cnfg = xdoc_cnfg.ImportNode(node, true);
                        xdoc_cnfg.AppendChild(node_cnfg);
                        if (conversion != null)
                        {
                            // The XPath starts with "//", so it searches the whole document, not
                            // only CONVERSION; the StartsWith check keeps only elements named
                            // MAP....
                            XmlNodeList mapNodes = conversion.SelectNodes("//*[contains(name(),'MAP')]");
                            foreach (XmlNode mapnode in mapNodes)
                            {
                                if (mapnode.NodeType == XmlNodeType.Element && mapnode.Name.StartsWith("MAP"))
                                {
                                    XmlAttribute attrb = null;
                                    if (mapnode.Attributes["SNODE"] != null)
                                    {
                                        attrb = mapnode.Attributes["SNODE"];
                                    }
                                    else if (mapnode.Attributes["MNODE"] != null)
                                    {
                                        attrb = mapnode.Attributes["MNODE"];
                                    }

                                    // The trailing space keeps Channel-1 from matching Channel-10.
                                    // For SNODE "Channel-3 G_St1" with name G, nodeApp becomes
                                    // "St1", and the map's parent element is copied under
                                    // St1Profile. St1Profile is created first under St1 when
                                    // missing, after a newline and four tabs.
                                    if (attrb != null && attrb.Value.StartsWith("Channel-" + channelno + " "))
                                    {
                                        string nodeApp = attrb.Value.Replace("Channel-" + channelno.ToString(), string.Empty);
                                        nodeApp = nodeApp.Replace(protoGUID + "_", string.Empty).Trim();
                                        XmlNode nodeExist = xdoc_cnfg.SelectSingleNode(".//" + nodeApp + "Profile");
                                        if (nodeExist == null)
                                        {
                                            XmlNode currentNode = xdoc_cnfg.SelectSingleNode("//" + nodeApp);
                                            XmlElement n = xdoc_cnfg.CreateElement(nodeApp + "Profile");
                                            string tempvalue = "\n";
                                            for (int i = 0; i < 4; i++)
                                            {
                                                tempvalue += "\t";
                                            }
                                            XmlText tempNode = xdoc_cnfg.CreateTextNode(tempvalue);
                                            currentNode.AppendChild(tempNode);
                                            currentNode.AppendChild(n);
                                            n.SetAttribute("PNAME", "Profile");
                                            n.InnerText = "Profile";
                                        }
                                        nodeExist = xdoc_cnfg.SelectSingleNode(".//" + nodeApp + "Profile");
                                        if (nodeExist != null)
                                        {
                                            XmlNode childmap = xdoc_cnfg.ImportNode(mapnode.ParentNode, true);
                                            nodeExist.AppendChild(childmap);
                                        }
                                    }
                                }
                            }
                        }
                        xdoc_cnfg.Save(chfile);
                    }
                }
            }
            return outfolder;
        }

        /// <summary>
        /// Counts the CustomProtocolGUID elements whose text differs from the GUID known for the
        /// protocol named in their Name attribute, and appends the matching names to
        /// validProtocols. Every name in the file must be a key of customProtcolList, since the
        /// indexer throws KeyNotFoundException otherwise. An empty devID returns 0 without reading
        /// the file.
        /// </summary>
        public static int getInvalidCustomProtocolCount(string configFile, string devID, ref List<string> validProtocols, Dictionary<string, string> customProtcolList)
        {
            List<string> invalidGUIDs = new List<string>();
            if (!string.IsNullOrEmpty(devID))
            {
                XmlDocument xdoc = new XmlDocument();
                xdoc.Load(configFile);
                XmlNodeList nodes = xdoc.SelectNodes("//CustomProtocolGUID");
                foreach (XmlNode node in nodes)
                {
                    if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("CustomProtocolGUID"))
                    {
                        string protoGUID = node.Attributes["Name"].Value.Trim();
                        if (customProtcolList[protoGUID] != node.InnerText.ToString())
                        {
                            invalidGUIDs.Add(protoGUID);
                        }
                        else
                        {
                            validProtocols.Add(protoGUID);
                        }
                    }
                }
            }
            return invalidGUIDs.Count;
        }

        public Dictionary<string, string> getCustomProtocolList()
        {
            // Maps each custom protocol's ProtocolName to its GUID; Add throws if two protocols
            // share a name.
            Dictionary<string, Hashtable> result = customDBCtrlr.getProtocolList(string.Empty);

            Dictionary<string, string> customProtocolList = new Dictionary<string, string>();
            foreach (KeyValuePair<string, Hashtable> keyValue in result)
            {
                customProtocolList.Add(keyValue.Value["ProtocolName"].ToString(), keyValue.Value["GUID"].ToString());
            }
            return customProtocolList;
        }

        /// <summary>
        /// Returns the first temp path EC1, EC2 and so on that does not exist yet, so EC3 comes
        /// back when EC1 and EC2 exist. The directory is not created.
        /// </summary>
        public string GetTempDir()
        {
            string prefix = "EC";
            int q = 1;
            string path = System.IO.Path.GetTempPath() + prefix + (q++);
            while (System.IO.Directory.Exists(path)) path = System.IO.Path.GetTempPath() + prefix + (q++);
            return path;
        }

        public void generate941files(GenericObject genObj, string path)
        {
            string devID = KeyGenerator.GetDeviceID(genObj.Elementkey);
            DeviceController devCtrlr = htDevCtrlr[devID];
            devCtrlr.generate941files(genObj,path);
        }
    }
}
