/*
 * Builds a data-concentrator configuration from an SCD file. The constructor loads the SCD and
 * keeps the selected IEDs with only their listed logical nodes. It creates an IEC 61850 client
 * channel with one station and a set of profile rows per IED. It then derives a server ICD by
 * copying the SCD and merging every kept LDevice into a single IED renamed from the server
 * details. A server channel imports that ICD, each client station is linked to the server station,
 * and autoMap tries to map each client row that has a domain onto a slave station. State passes
 * through fields: xmlDoc holds the pruned SCD in memory, while the ICD on disk is reloaded into
 * temp_xml and saved by each editing step, so the constructor's call order matters.
 */
namespace EasyConnect.User_Interface.Configuration.DeviceMgmt.ProtocolConfiguration.IEC61850DataConcentrator
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using EasyConnect.Configuration;
    using EasyConnect.Configuration.DeviceMgmt;
    using EasyConnect.Configuration.DeviceMgmt.ProtocolConfiguration;
    using EasyConnect.EasyConnectObjects;
    using EasyConnect.EasyConnectObjects.Protocols;
    using EasyConnect.EasyConnectObjects.Protocols.Peer;
    using EasyConnect.GeneralForms;
    using EasyConnect.GlobalData;
    using EasyConnect.UserInterface;
    using System.IO;
    using System.Collections.Specialized;
    using System.Windows.Forms;

    class IEC61850DataConcentrator
    {
        #region VARIABLE DECLARATION

        public const string DAI_NODENAME = "DAI";
        /// <summary>
        /// Name prefix of a DAI's value child; checkEmptyNodesAndAttributes marks a DAI as empty
        /// when a child whose name starts with it has empty text.
        /// </summary>
        public const string VALUE_NODENAME = "Val";
        /// <summary>
        /// Compared with element names, not lnClass values: an LDevice child with this name is its
        /// LN0 element, and a child name starting with it tells checkEmptyNodesAndAttributes that
        /// the LDevice has one.
        /// </summary>
        public const string LLN0_CLASSNAME = "LN0";
       
        private bool client = false;
         /// <summary>
         /// One MMS tag chosen for a profile row: the full tag, its GPC number and basic type, and
         /// the tag's third '/'-separated part, which becomes the DATA value; TagName is set empty
         /// wherever this struct is filled here.
         /// </summary>
         struct RowStruct
        {
            public string mmsTag;
            public string gpcNo;
            public BasicTypes basicType;
            public string MMSTag_value;
            public string TagName;
        }
        
        /// <summary>
        /// Keyed by IED name. Each value is cast to IEDNode for its selection flag; its "PG"
        /// parameter lists the logical nodes to keep, and its parameters go to Select_Ied. Every
        /// IED named in the SCD must be a key, or the indexer in Load_AllIEDS throws.
        /// </summary>
        private Dictionary<string, GenericObject> Ieddeatils;
        private List<string> IedNames;
        /// <summary>
        /// Tree key of the station that receives profile rows. addpoint reads it before inserting
        /// the profile, so it names the station, and Create_ProfilePoint creates every row through
        /// the station added last.
        /// </summary>
        private string Nodekey = string.Empty;
        /// <summary>
        /// Parameter keys of a client profile row as filled by modifyallParameters;
        /// Modifymappingparameters keeps its own copies because a server row uses different keys.
        /// </summary>
        private string paramDATA = "DATA";
        private string paramQUALITY = "QUALITY";
        private string paramTIME = "TIME";
        private string paramDOMAIN = "DOMAIN";
        private string paramComments = "Comments";
        private string paramGPC = "GPC";
        private string paramOFFSET = "OFFSET";
        private string paramNAME = "NAME";
        private ProtocolConfigCtrlr protocolConfigCtrlr;
        private List<GenericObject> IED_details;
        /// <summary>
        /// Identity and address of the server IED: the IEDNAME, ACCESSPT, IPADDRESS, TSEL, PSEL and
        /// SSEL parameters are read from it by their CellValue.
        /// </summary>
        private GenericObject ServerDetails;
        private fclsConfigurator configurator;
        private DeviceController devctrlr;
        private ConfigurationController configCtrl;
        /// <summary>
        /// Selected IED elements of xmlDoc, keyed by name, after Load_AllIEDS pruned their logical
        /// nodes. SaveICD copies from them, so they keep their original LDevice inst values, which
        /// Modifymappingparameters matches domains against.
        /// </summary>
        private Dictionary<string, XmlNode> IEDList;
        private Row MappedRow;
        private Row row;
        private string scdFile;
        private string SrvrElementkey = string.Empty;
        /// <summary>
        /// The SCD loaded once by Load_AllIEDS and pruned in memory by it and by
        /// checkEmptyNodesAndAttributes; the logical nodes handed to iedMMSTags and the LDevices
        /// copied into the ICD come from this pruned tree.
        /// </summary>
        private XmlDocument xmlDoc;
        private XmlNamespaceManager xmlNSMgr;
        private IEDMMSTags iedMMSTags;
        /// <summary>
        /// Tags of the logical node being processed, keyed by full tag; Get_mmstags clears and
        /// refills it for each LN, and Create_IEDProfileRows creates one row per entry.
        /// </summary>
        private Dictionary<string, RowStruct> MMSdetails;
        /// <summary>
        /// Every tag of the current LN, including those Get_mmstags skips; modifyallParameters
        /// searches it for the sibling quality and time tags of each row.
        /// </summary>
        private StringCollection dataTagColln;
        /// <summary>
        /// LNodeType ids read by loadAvailableLNs from the edition files beside the executable. An
        /// LN whose lnClass is in neither list counts as private and is removed. If neither file
        /// exists, both lists stay empty and every LN with an lnClass is treated as private.
        /// </summary>
        private List<string> edition1LNodes = new List<string>();
        private List<string> edition2LNodes = new List<string>();
        /// <summary>
        /// Every DataSet in xmlDoc, taken at the start of checkEmptyNodesAndAttributes and read by
        /// checkDataSet within the same call.
        /// </summary>
        private XmlNodeList availDataSetList = null;
        /// <summary>
        /// LNodeType elements of a separate, freshly loaded copy of the SCD; nodes returned from it
        /// are not in xmlDoc, so deletion has to find the matching LNodeType by id.
        /// </summary>
        private XmlNodeList availLNodeTypeList = null;
        /// <summary>
        /// Working copy of the server ICD. Create_ICDfile creates it; each later ICD step loads
        /// ICDfile into it, edits it and saves it back. These steps therefore work only after the
        /// first client station is created, and their effects pass from one to the next through the
        /// file.
        /// </summary>
        private XmlDocument temp_xml;
        /// <summary>
        /// SCD location reported for the first client station. While it is empty, create_station
        /// fetches it and calls Create_ICDfile, so both happen once per run.
        /// </summary>
        private string ICDFilelocation = string.Empty;
        /// <summary>
        /// Path of the server ICD copy, set once by Create_ICDfile and imported into the server
        /// channel by CreateServer.
        /// </summary>
        private string ICDfile;
        /// <summary>
        /// Configuration objects of the client stations in creation order; SelectSlaveNode and
        /// autoMap walk this list.
        /// </summary>
        private List<GenericObject> ClientnodeNames = new List<GenericObject>();
        /// <summary>
        /// Only the keys are read: RemoveUnwantedLDNodes keeps an LDevice whose inst occurs inside
        /// any key, and RemoveLNODES keeps an LN whose built name equals a key.
        /// </summary>
        private Dictionary<string, XmlNode> ldeviceNodes;
        private Dictionary<string, XmlNode> lnNodes;
        private string ClientElmKey;
        private string ServerElmKey;
        private XmlDocument mapXMLDoc = new XmlDocument();
        /// <summary>
        /// Name of the server station, formed from the parent display name, "_" and the station
        /// display name; set by SaveClientNames and passed to SelectSlaveNode for every client
        /// station.
        /// </summary>
        private string serverNodename;
        #endregion
        


        #region CONSTRUCTOR

        /// <summary>
        /// The whole build runs here, and the order of calls matters. Load_AllIEDS and
        /// loadAvailableLNs come first because station creation reads IEDList and the edition
        /// lists. createclient precedes every ICD step because the first client station sets
        /// ICDfile and temp_xml. The server channel is created only after the ICD is complete
        /// because it imports that file. autoMap runs last because it needs both the client rows
        /// and the server station.
        /// </summary>
        public IEC61850DataConcentrator(Dictionary<string, GenericObject> ieddetails, GenericObject serverdetails, List<string> iednames, string scdfile)
        {
            Console.WriteLine(" ProgramStarted " + DateTime.Now.ToString());
            Ieddeatils = ieddetails;
            ServerDetails = serverdetails;
            IedNames = iednames;
            scdFile = scdfile;
            Load_AllIEDS(iednames);
            loadAvailableLNs();
            configurator = fclsConfigurator.Instance();

            configCtrl = ConfigurationController.Instance();
            fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
            fclsPrgBar.UpdateProgress("Creating Client Channel(This may take a few seconds)", 30);
            Console.WriteLine(" Client " + DateTime.Now.ToString());
            createclient();
            Console.WriteLine(" Client Completed " + DateTime.Now.ToString());
            fclsPrgBar.UpdateProgress("Creating Client Channel(This may take a few seconds)", 45);
            // Trims and readdresses the ICD's communication section before the IED section is
            // rebuilt.
            setCommunivationParameter();          
            // RemoveUnwantedIED leaves one IED with an empty Server element, which SaveICD then
            // fills with the LDevices of every kept IED; running them the other way round would
            // clear the merged LDevices.
            RemoveUnwantedIED();
            SaveICD();
            RemoveUnwantedDatatypeTemplate();
            fclsPrgBar.UpdateProgress("Creating Server Channel(This may take a few seconds)", 60);
            CreateServer();
            SelectSlaveNode();
            Console.WriteLine(" map " + DateTime.Now.ToString());
            // The server station's profile has no rows; it is removed once the client stations are
            // linked to the server station.
            DeleteserverProfile();
            fclsPrgBar.CloseProgressBarForm();
            fclsPrgBar.ShowProgressBarForm(ProgressBarStyle.Continuous);
            autoMap();
            Console.WriteLine(" mapcomplete " + DateTime.Now.ToString());
            fclsPrgBar.UpdateProgress("Mapping Complete(This may take a few seconds)", 100);
            fclsPrgBar.CloseProgressBarForm();
        }

      
        #endregion

        #region Private Methods
        /// <summary>
        /// Adds the client channel under the selected node and one station per kept IED. Any
        /// exception is swallowed, so the constructor goes on with whatever was created.
        /// </summary>
        private void createclient()
        {
            try
            {
                client = true;
                string nodeName = configurator.getSelectedNodeName();
                TreeItem client_TreeItem = configCtrl.AddConverterChilds(nodeName, ElementType.Channel, ProtocolList.getProtocol("IEC61850_Client"));
                configurator.InsertTreeItem(nodeName, client_TreeItem);
                // create_station works on the selected tree node, so the channel must be selected
                // before each station is added.
                configurator.SelectTreeItem(client_TreeItem.key, true);
                ClientElmKey = client_TreeItem.key;
                string deviceElementTreeKey = KeyGenerator.GetDeviceID(configurator.getSelectedNodeName());
                // Set before the loop because Create_IEDProfileRows, reached through
                // create_station, takes the protocol controller from it.
                devctrlr = configCtrl.GetDeviceController(deviceElementTreeKey);
                foreach (KeyValuePair<string, XmlNode> IED in IEDList)
                {
                    create_station(IED.Key);
                    // create_station leaves the new profile selected; selecting the channel again
                    // makes the next station a sibling of the last.
                    configurator.SelectTreeItem(client_TreeItem.key, true);
                }

                // Restores the original selection so CreateServer adds the server channel beside
                // the client channel.
                configurator.SelectTreeItem(nodeName, true);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds a station under the selected channel, names it, registers it and adds its profile.
        /// For a client station it also imports the SCD, creates the ICD copy on the first call,
        /// selects the IED and builds the profile rows. Exceptions are shown in a message box and
        /// not rethrown.
        /// </summary>
        private void create_station(string name)
        {
            try
            {
                TreeNode selectedNode = configurator.getSelectedTreenode();
                string protocol = KeyGenerator.GetProtocol(selectedNode.Name);
                // The station type follows the channel type: a master channel gets a master
                // station and a slave channel a slave station. A peer channel decides by protocol,
                // with client giving master and server giving slave. Any other case passes NULL to
                // CanAddChildElement.
                ElementType elementType = ElementType.NULL;
                ChannelType chnlType = GenericFunctions.GetChannelType(protocol);
                if (chnlType == ChannelType.Master) elementType = ElementType.MasterStation;
                if (chnlType == ChannelType.Slave) elementType = ElementType.SlaveStation;
                if (chnlType == ChannelType.Peer)
                {
                    if (protocol.ToString() == ProtocolList.getProtocol("IEC61850_Client")) elementType = ElementType.MasterStation;
                    if (protocol.ToString() == ProtocolList.getProtocol("IEC61850_Server")) elementType = ElementType.SlaveStation;
                }

                if (configCtrl.CanAddChildElement(selectedNode.Name, protocol.ToString(), elementType))
                {
                    TreeItem childElement = configCtrl.AddConverterChilds(selectedNode.Name, elementType, protocol.ToString());
                    if (configurator.InsertTreeItem(selectedNode.Name, childElement) != null)
                    {
                        configurator.SelectTreeItem(childElement.key, true);
                        // The server station is created with a null name and keeps its generated
                        // name.
                        if(!string.IsNullOrEmpty(name))
                        {
                            Rename(configurator.getSelectedTreenode(), name);
                        }
                        // Uses the selection made above, so it registers the new station and not
                        // the channel.
                        SaveClientNames(configurator.getSelectedTreenode(), protocol);
                        if (protocol.ToString() == ProtocolList.getProtocol("IEC61850_Client"))
                        {
                            configCtrl.Importscdfile_DC(configurator.getSelectedNodeName(), FileType.SCDFile, scdFile);

                            // Only the first client station finds this empty, so the ICD is copied
                            // once, from the SCD location stored for that station.
                            if (string.IsNullOrEmpty(ICDFilelocation))
                            {
                                ICDFilelocation = configCtrl.GetSCDfileLocation(configurator.getSelectedNodeName());

                                Create_ICDfile();
                            }
                            // name must be a key of Ieddeatils. It is one here, because
                            // createclient passes the keys of IEDList, which Load_AllIEDS filled
                            // from Ieddeatils.
                            configCtrl.Select_Ied(configurator.getSelectedNodeName(), name, Ieddeatils[name].Parameters);
                        }
                        // Runs for both kinds of station; with a null name only an empty profile
                        // is made.
                        addpoint(name);

                    }
                }
            }
            catch (Exception exe)
            {
                MessageBox.Show(exe.Message, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Records a client station's configuration object for later linking and mapping, or builds
        /// serverNodename for a server station.
        /// </summary>
        private void SaveClientNames(TreeNode selectedNode, string protocol)
        {
            if (protocol.ToString() == ProtocolList.getProtocol("IEC61850_Client"))
            {
                GenericObject GetClient = configCtrl.GetObject(selectedNode.Name);
                ClientnodeNames.Add(GetClient);
            }
            if(protocol.ToString()== ProtocolList.getProtocol("IEC61850_Server"))
            {
                GenericObject Getserverobject = configCtrl.GetObject(selectedNode.Name);
                // For example, a station shown as "Stn1" under a channel shown as "Srv" gives
                // "Srv_Stn1".
                serverNodename = Getserverobject.Parent.displayName + "_" + Getserverobject.displayName;
            }
        }

        /// <summary>
        /// Renames the selected element through fclsRename unless the HMI application for its
        /// device is running, in which case only an information message is shown. A null node shows
        /// an error message instead.
        /// </summary>
        private void Rename(TreeNode selectedNode, string name)
        {
            if (selectedNode != null)
            {
                string deviceElementTreeKey = KeyGenerator.GetDeviceID(selectedNode.Name);
                if (configCtrl.isHMIAppRunning(deviceElementTreeKey))
                {
                    MessageBox.Show(Resource.closesynchmibuilderapplication, "SYNCHMI", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                }
                else
                {
                    GenericObject selectedObj = configCtrl.GetObject(selectedNode.Name);
                    // Only these element types are passed to fclsRename; any other type is left as
                    // it is, with no message.
                    if (selectedObj.ElementType == ElementType.Channel || selectedObj.ElementType == ElementType.MasterStation || selectedObj.ElementType == ElementType.SlaveStation || selectedObj.ElementType == ElementType.Input || selectedObj.ElementType == ElementType.Output || selectedObj.ElementType == ElementType.Server || selectedObj.ElementType == ElementType.Client)
                    {
                        fclsRename rename = new fclsRename(configCtrl, selectedNode, name);
                    }
                }
                
            }
            else
            {
                MessageBox.Show(Resource.notreenodeselected + " " + Resource.editingofrootnodesisnotallowed, Resource.invalidselection);
            }
        }

        /// <summary>
        /// Adds a profile to the selected station and, for a station with a name, which here means
        /// a client station, fills it with rows.
        /// </summary>
        private void addpoint(string name)
        {
            // Read before the profile is inserted and selected, so Nodekey is the station's key,
            // and the rows are created through it.
            Nodekey = configurator.getSelectedNodeName();
            TreeNode selectedNode = configurator.getSelectedTreenode();
            string protocol = KeyGenerator.GetProtocol(selectedNode.Name);

            TreeItem profile = configCtrl.AddConverterChilds(selectedNode.Name, ElementType.Profile, protocol);
            if (configurator.InsertTreeItem(selectedNode.Name, profile) != null)
            {
                configurator.SelectTreeItem(profile.key, true);
            }
            // For a server station the profile key is kept so that DeleteserverProfile can remove
            // it later.
            if (profile.elementType == ElementType.Profile && protocol == ProtocolList.getProtocol("IEC61850_Server"))
            {
                SrvrElementkey = profile.key;
            }
            if (!string.IsNullOrEmpty(name))
                Create_IEDProfileRows(name);


        }

        /// <summary>
        /// Adds the server channel beside the client channel, then a station under it through
        /// create_station with no name. That call also sets serverNodename and SrvrElementkey.
        /// </summary>
        private void CreateServer()
        {
            client = false;
            string nodeName = configurator.getSelectedNodeName();
            TreeItem Server_TreeItem = configCtrl.AddConverterChilds(nodeName, ElementType.Channel, ProtocolList.getProtocol("IEC61850_Server"));
            configurator.InsertTreeItem(nodeName, Server_TreeItem);
            configurator.SelectTreeItem(Server_TreeItem.key, true);
            ServerElmKey = Server_TreeItem.key ;
            create_station(null);
            // The channel key is passed explicitly because create_station left the new profile
            // selected. The file imported here is the ICD built by the earlier ICD steps.
            configCtrl.Importscdfile_DC(Server_TreeItem.key, FileType.SCDFile, ICDfile);
            // Selects the IED named by IEDNAME, the name that changeiedname gave the merged IED.
            configCtrl.Select_Ied(Server_TreeItem.key, ((Parameter)ServerDetails.Parameters["IEDNAME"]).CellValue, ServerDetails.Parameters);
        }

        /// <summary>
        /// Builds the client profile rows for one IED in two passes over its LDevices. The first
        /// pass cleans the SCD tree; the second reads each logical node's MMS tags and creates one
        /// row per tag. MMSdetails is shared with Get_mmstags and refilled for every LN.
        /// </summary>
        private void Create_IEDProfileRows(string name)
        {
            protocolConfigCtrlr = devctrlr.getProtocolConfigCtrlr();
            fclsPrgBar.UpdateProgress("Processing IED : " + name, 5);
            MMSdetails = new Dictionary<string, RowStruct>();
            XmlNodeList lDeviceNodes = IEDList[name].SelectNodes(".//default:LDevice", xmlNSMgr);
            XmlNode lDeviceNode = null;
            // Cleanup for every LDevice finishes before the second pass reads any tag. Each call
            // reloads the LNodeType list from the SCD on disk.
            foreach (XmlNode lDevice in lDeviceNodes)
            {
                lDeviceNode = lDevice;
                loadAllLNodeType();
                checkEmptyNodesAndAttributes(lDeviceNode);
            }
            int ldCount = 1;
            foreach (XmlNode lDevice in lDeviceNodes)
            {
                lDeviceNode = (XmlNode)lDevice;
                // Progress per LDevice; with 3 LDevices, for example, the values are 33, 66 and
                // 100.
                fclsPrgBar.UpdateProgress("Processing LogicalDevice : " + lDeviceNode.Attributes["inst"].Value, ldCount * 100 / lDeviceNodes.Count);
                int cntLn = 1;
                foreach (XmlNode lNode in lDeviceNode.ChildNodes)
                {
                    // Skips comments and other non-element children; every element child must
                    // carry an lnClass attribute, because the progress text reads it.
                    if (lNode.NodeType == XmlNodeType.Element && lNode.NodeType != XmlNodeType.Comment)
                    {
                        fclsPrgBar.UpdateProgress("Processing : IED : " + name + "-LD " + lDeviceNode.Attributes["inst"].Value + "-LN " + lNode.Attributes["lnClass"].Value, cntLn * 100 / lDeviceNode.ChildNodes.Count);

                        Get_mmstags(lNode);
                        cntLn++;


                        int i = 1;
                        // MMSdetails holds only this LN's tags, so rows are created one logical
                        // node at a time.
                        foreach (KeyValuePair<string, RowStruct> tag in MMSdetails)
                        {
                            fclsPrgBar.UpdateProgress("Creating Rows for " + name + " " + tag.Value.MMSTag_value, i * 100 / MMSdetails.Count());
                            Create_ProfilePoint(tag.Value);
                            i++;
                        }

                    }

                }
                ldCount++;

            }

        }

        /// <summary>
        /// Loads the SCD into xmlDoc and keeps in IEDList each IED that is both marked selected and
        /// named in iedNames, after removing its unlisted logical nodes and any LDevice left empty.
        /// </summary>
        private void Load_AllIEDS(List<string> iedNames)
        {
            IEDList = new Dictionary<string, XmlNode>();
            xmlDoc = new XmlDocument();
            xmlDoc = new XmlDocument();
            string xmlFile = scdFile;
            if (string.IsNullOrEmpty(xmlFile) || string.IsNullOrEmpty(Path.GetFileName(xmlFile)))
            {
            }
            StreamReader stmReader = new StreamReader(xmlFile, Encoding.UTF8);
            xmlDoc.Load(stmReader);
            stmReader.Close();

            xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref xmlDoc);
            // Built on the same document, with "$" and "/" as the separators of the tags it
            // returns.
            iedMMSTags = new IEDMMSTags(xmlDoc, "$", "/");
            XmlNamespaceManager xmlNSMgr1 = XMLHandler.GetNameSpaceMgr(ref xmlDoc);
            XmlNodeList xmlInstances = xmlDoc.SelectNodes("//default:IED", xmlNSMgr1);

            XmlNode xmlnlDeviceNode = null;
            string iedname = string.Empty;
            List<XmlNode> nodesToDelete = new List<XmlNode>();
            foreach (XmlNode xmlInstanceNode in xmlInstances)
            {
                iedname = xmlInstanceNode.Attributes["name"].Value;
                // The indexer throws KeyNotFoundException for any IED of the SCD that is not a key
                // in Ieddeatils.
                if (((IEDNode)(object)Ieddeatils[iedname]).IsSelcted)
                {
                    if (iedNames.Contains(iedname))
                    {
                        nodesToDelete.Clear();
                        // Comma-separated names of the logical nodes to keep. They are matched
                        // exactly, so a space after a comma stops the next name from matching.
                        string ldeviceNames = ((Parameter)Ieddeatils[iedname].Parameters["PG"]).CellValue.ToString();
                        string[] ldevicenames = ldeviceNames.Split(',');
                        XmlNodeList xmlDevices = xmlInstanceNode.SelectNodes(".//default:LDevice", xmlNSMgr);
                        foreach (XmlNode xmlDeviceNode in xmlDevices)
                        {
                            // Walks the children from the end, so removing one does not shift
                            // those still to be visited.
                            for (int k = xmlDeviceNode.ChildNodes.Count - 1; k > -1; k--)
                            {
                                xmlnlDeviceNode = (XmlNode)xmlDeviceNode.ChildNodes[k];
                                string nodename = string.Empty;
                                // Names are built from the LDevice inst and "_", followed for LN0
                                // by its lnClass, e.g. "LD0_LLN0". For an LN, the prefix, lnClass
                                // and inst follow instead, so prefix "Q0", class "XCBR" and inst
                                // "1" give "LD0_Q0XCBR1". Children of any other kind are never
                                // removed here.
                                if (xmlnlDeviceNode.Name == LLN0_CLASSNAME || xmlnlDeviceNode.Name == "LN")
                                {
                                    if (xmlnlDeviceNode.Name == LLN0_CLASSNAME)
                                    {
                                        nodename = xmlDeviceNode.Attributes["inst"].Value + "_" + xmlnlDeviceNode.Attributes["lnClass"].Value;
                                    }
                                    else
                                    {
                                        string nodename2 = string.Empty;
                                        if (xmlnlDeviceNode.Attributes["prefix"] != null)
                                        {
                                            nodename2 = xmlnlDeviceNode.Attributes["prefix"].Value;
                                        }
                                        nodename = xmlDeviceNode.Attributes["inst"].Value + "_" + nodename2 + xmlnlDeviceNode.Attributes["lnClass"].Value + xmlnlDeviceNode.Attributes["inst"].Value;
                                    }
                                    if (!ldevicenames.Contains(nodename))
                                        xmlDeviceNode.RemoveChild(xmlnlDeviceNode);
                                }

                            }
                            // An LDevice with no children left is queued and removed after the
                            // loop.
                            if (xmlDeviceNode.ChildNodes.Count == 0)
                                nodesToDelete.Add(xmlDeviceNode);


                        }

                        foreach (XmlNode nodeToDelete in nodesToDelete)
                        {
                            // Removal is from the first Server under the IED's first AccessPoint,
                            // so the LDevice must be a child of that Server.
                            xmlInstanceNode.SelectSingleNode(".//default:AccessPoint", xmlNSMgr).SelectSingleNode(".//default:Server", xmlNSMgr).RemoveChild(nodeToDelete);
                        }
                        IEDList.Add(iedname, xmlInstanceNode);

                    }
                }

            }
        }

        /// <summary>
        /// Fills MMSdetails with the tags of one logical node that split on '/' into exactly four
        /// parts and have a GPC number other than "-1"; all other tags stay only in dataTagColln.
        /// </summary>
        private void Get_mmstags(XmlNode LNN)
        {

            MMSdetails.Clear();

            dataTagColln = iedMMSTags.GetAllMMSTags(LNN);
            string GPCnum = "-1";
            BasicTypes B_Type = BasicTypes.NULL;
            foreach (string datatag in dataTagColln)
            {
                string[] tagdetails = datatag.Split('/');
                if (tagdetails.Length == 4)
                {
                    B_Type = BasicTypes.NULL;
                    GPCnum = IEC61850ClientRowDataType.GetGpcNumber(datatag);

                    B_Type = IEC61850ClientRowDataType.GetBasicType(GPCnum);

                    if (GPCnum != "-1")
                    {
                        RowStruct structdata = new RowStruct();
                        structdata.mmsTag = datatag;
                        structdata.gpcNo = GPCnum;
                        structdata.basicType = B_Type;
                        structdata.MMSTag_value = tagdetails[2];
                        structdata.TagName = string.Empty;
                        // Keyed by the full tag, so a tag repeated in the collection makes Add
                        // throw.
                        MMSdetails.Add(datatag, structdata);
                    }
                }
            }

        }

        /// <summary>
        /// Creates one profile row for the station in Nodekey, fills it from the tag and saves it,
        /// unless it overlaps an existing row; an overlapping row is dropped without notice.
        /// </summary>
        private void Create_ProfilePoint(RowStruct mmstag)
        {

                row = protocolConfigCtrlr.CreateNewProfileRow(Nodekey, false);
                if (row is IEC61850ClientRow)
                {
                    modifyallParameters(row, mmstag);
                    modifyLogicParameter(row, mmstag, false);
                    // Logic-profile parameters whose RowColIndex runs from 4 upward are renumbered
                    // from 0 in index order. For example, indexes 4, 6 and 7 become 0, 1 and 2: rc
                    // 0 finds 4, rc 2 finds 6 and rc 3 finds 7. With distinct indexes a new index
                    // is at most rc, so it cannot be matched again later. Parameters outside 4 to
                    // Count+4 keep their index.
                    System.Collections.Hashtable mapColln = new System.Collections.Hashtable();
                    foreach (Parameter param in row.Parameters.Values)
                    {
                        if (Constants.getLogicProfileColumnNames().ContainsKey(param.Key))
                        {
                            mapColln.Add(param.Key, param);
                        }
                    }
                    int colStrt = 4;
                    int count = 0;
                    for (int rc = 0; rc <= mapColln.Count; rc++)
                    {
                        foreach (Parameter tempParam in mapColln.Values)
                        {
                            if (tempParam.RowColIndex == rc + colStrt)
                            {
                                tempParam.RowColIndex = count++;
                            }
                        }
                    }
                }
                Row overlappedRow;
                // A row that is not an IEC61850ClientRow reaches this point unfilled and is saved
                // the same way.
                if (!protocolConfigCtrlr.IsRowOverlapped(Nodekey, row, out overlappedRow))
                {
                    protocolConfigCtrlr.Save61850ProfileRow(Nodekey, row, false);
                }

            

        }

        /// <summary>
        /// Fills a client row from one tag. DATA is the tag's third part, QUALITY and TIME are
        /// derived, DOMAIN joins the first two parts, GPC comes from the tag and DBAND is "0";
        /// Comments, COMMTYPE and NAME are cleared.
        /// </summary>
        private void modifyallParameters(Row row, RowStruct mmstag)
        {
            RowStruct struc = (RowStruct)mmstag;
            string mmsTag = struc.mmsTag;
            string[] dataQualTime = mmsTag.Split('/');
            List<Parameter> changedParamColln = new List<Parameter>();
            changedParamColln.Clear();
            string datavalue = dataQualTime[2];
            row.ModifyParameter((Parameter)row.Parameters[paramDATA], datavalue, out changedParamColln, UpdateType.MODIFY);
            string[] data_strings = dataQualTime[2].Split('$');
            string qualityvalue = string.Empty;
            string timevalue = string.Empty;
            // For a control tag the quality and time values are derived from the data. For
            // example, "CSWI1$CO$Pos$Oper$ctlVal" gives QUALITY "CSWI1$CO$Pos$SBO". TIME starts as
            // "CSWI1$CO$Pos$ctlModel", and its "$CO$" is then replaced by "$CF$", giving
            // "CSWI1$CF$Pos$ctlModel".
            if (datavalue.Contains("$Oper$"))
            {
                qualityvalue = datavalue.Substring(0, datavalue.IndexOf("$Oper$")) + "$SBO";
                timevalue = datavalue.Substring(0, datavalue.IndexOf("$Oper$")) + "$ctlModel";
                string r = data_strings[1];
                timevalue = timevalue.Replace("$" + r + "$", "$CF$");
            }


            else
            {
                bool qbool = false;
                bool tbool = false;
                // Otherwise the first tags of the LN ending in "$q" and "$t" whose path, without
                // that final letter, starts this tag are used. For a tag beginning
                // "IED1/LD0/MMXU1$MX$TotW$mag$f", the tag "IED1/LD0/MMXU1$MX$TotW$q" shortens to
                // "IED1/LD0/MMXU1$MX$TotW$", which matches, so QUALITY is "MMXU1$MX$TotW$q". With
                // no match the value stays empty; the loop stops once both are found.
                foreach (string tag in dataTagColln)
                {

                    string[] split = tag.Split('/');
                    if (!qbool)
                        if (split.Length > 2 && split[2].EndsWith("$q"))
                        {
                            string sript = split[0] + "/" + split[1] + "/" + split[2].Substring(0, split[2].Length - 1);
                            if (struc.mmsTag.StartsWith(sript))
                            {
                                qualityvalue = split[2];
                                qbool = true;
                            }
                        }
                    if (!tbool)
                        if (split.Length > 2 && split[2].EndsWith("$t"))
                        {
                            string sript = split[0] + "/" + split[1] + "/" + split[2].Substring(0, split[2].Length - 1);
                            if (struc.mmsTag.StartsWith(sript))
                            {
                                timevalue = tag.Split('/')[2];
                                tbool = true;
                            }
                        }
                    if (qbool && tbool)
                        break;

                }
            }
            changedParamColln.Clear();
            row.ModifyParameter((Parameter)row.Parameters[paramQUALITY], qualityvalue, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            row.ModifyParameter((Parameter)row.Parameters[paramTIME], timevalue, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            // DOMAIN is the first two parts joined with no separator, the form that
            // Modifymappingparameters later looks up.
            row.ModifyParameter((Parameter)row.Parameters[paramDOMAIN], dataQualTime[0] + dataQualTime[1], out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            string docmentatoin = string.Empty;
            row.ModifyParameter((Parameter)row.Parameters[paramComments], docmentatoin, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            row.ModifyParameter((Parameter)row.Parameters[paramGPC], struc.gpcNo, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            row.ModifyParameter((Parameter)row.Parameters["DBAND"], "0", out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            row.ModifyParameter((Parameter)row.Parameters["COMMTYPE"], string.Empty, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            row.ModifyParameter((Parameter)row.Parameters[paramNAME], string.Empty, out changedParamColln, UpdateType.MODIFY);
        }

        /// <summary>
        /// For a client row, turns logic off, sets TDT from the GPC number and requests the logic
        /// parameter values for the tag's basic type.
        /// </summary>
        private void modifyLogicParameter(Row row, RowStruct mmstag, bool islogicEnabled)
        {
            string templateType = ((Parameter)row.Parameters["TDT"]).XmlInnerText;
            RowStruct struc = (RowStruct)mmstag;
            List<Parameter> changedParamColln = new List<Parameter>();
            if (row is IEC61850ClientRow)
            {
                row.ModifyParameter((Parameter)row.Parameters["LOGICEN"], "0", out changedParamColln, UpdateType.MODIFY);
                bool isColnModified = false;
                // GPC "1" or "9" gives "BOOL"; every other number gives "DINT".
                if (struc.gpcNo == "1" || struc.gpcNo == "9")
                    row.ModifyParameter((Parameter)row.Parameters["TDT"], "BOOL", out changedParamColln, UpdateType.MODIFY);
                else
                    row.ModifyParameter((Parameter)row.Parameters["TDT"], "DINT", out changedParamColln, UpdateType.MODIFY);

                changedParamColln.AddRange(row.getLogicParameterValues(struc.basicType, row, UpdateType.MODIFY));
            }
        }

        /// <summary>
        /// Links each client station to the server station by serverNodename, so it must run after
        /// CreateServer.
        /// </summary>
        private void SelectSlaveNode()
        { 
            foreach (var item in ClientnodeNames)
            {
                configCtrl.SelectSlaveNode(item.Elementkey, serverNodename);
            }
        }



        /// <summary>
        /// On its first call, sets ICDfile to SERVER_ICD_LOCATION\SYNC_DC.icd beside the SCD
        /// location, creates temp_xml and copies the SCD there, creating the folder if needed. For
        /// example, "D\site.scd" gives "D\SERVER_ICD_LOCATION\SYNC_DC.icd". When the source file is
        /// missing the copy is skipped. Once ICDfile is set, later calls do nothing.
        /// </summary>
        private void Create_ICDfile()
        {

            if (string.IsNullOrEmpty(ICDfile))
            {
                ICDfile = Path.GetDirectoryName(ICDFilelocation) + "\\SERVER_ICD_LOCATION\\SYNC_DC.icd";
                temp_xml = new XmlDocument();
                if (!string.IsNullOrEmpty(ICDFilelocation) && !string.IsNullOrEmpty(ICDfile)
                   && File.Exists(ICDFilelocation) && ICDFilelocation != ICDfile)
                {
                    if (!Directory.Exists(Path.GetDirectoryName(ICDfile)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(ICDfile));
                    }
                    // Overwrites any existing file, so each run starts from a fresh copy.
                    File.Copy(ICDFilelocation, ICDfile, true);
                }
            }
        }

        /// <summary>
        /// Removes from the ICD every LDevice of the named IED whose inst does not occur inside any
        /// key of ldeviceNodes, then saves the file.
        /// </summary>
        public void RemoveUnwantedLDNodes(string iedname)
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            string ied = "//default:IED [@name='" + iedname + "']";
            XmlNode Iednode = temp_xml.SelectSingleNode(ied, xmlNSMgr);
            XmlNodeList ldevices = Iednode.SelectNodes(".//default:LDevice", xmlNSMgr);
            for (int i = ldevices.Count - 1; i > -1; i--)
            {
                bool isLDdeviceWanted = false;
                XmlNode ldevice = ldevices[i];
                foreach (var ldwanted in ldeviceNodes)
                {
                    // This is a substring test: the key "IED1LD0" keeps an LDevice with inst "LD0"
                    // and also one with inst "LD".
                    if (ldwanted.Key.Contains(ldevice.Attributes["inst"].Value))
                    {
                        isLDdeviceWanted = true;
                        break;
                    }
                }
                if (!isLDdeviceWanted)
                    ldevice.ParentNode.RemoveChild(ldevice);
            }
            temp_xml.Save(ICDfile);

        }

        /// <summary>
        /// Removes, from one LDevice of the named IED in the ICD, the LN0 and LN elements whose
        /// built name is not a key of lnNodes, then saves the file.
        /// </summary>
        private void RemoveLNODES(string LDname, string IEDname)
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            string ied = "//default:IED [@name='" + IEDname + "']";
            XmlNode Iednode = temp_xml.SelectSingleNode(ied, xmlNSMgr);
            // LDname is the IED name followed by the inst, so "IED1LD0" with IED "IED1" gives
            // "LD0"; LDname must be at least as long as IEDname.
            string ldinst = LDname.Substring(IEDname.Length);
            XmlNode ldevice = Iednode.SelectSingleNode(".//default:LDevice [@inst= '" + ldinst + "']", xmlNSMgr);
            XmlNodeList lns = ldevice.ChildNodes;
            for (int i = lns.Count - 1; i > -1; i--)
            {
                bool isLNWanted = false;
                XmlNode ln = lns[i];
                string nodename = string.Empty;
                // LN0 is named by its lnClass alone, e.g. "LLN0", and an LN by its prefix, lnClass
                // and inst, e.g. "Q0XCBR1". Other children get an empty name and are kept only if
                // lnNodes has an empty key.
                if (ln.Name == LLN0_CLASSNAME)
                {
                    nodename = ln.Attributes["lnClass"].Value;
                }
                if (ln.Name == "LN")
                {
                    string prefix = string.Empty;
                    if (ln.Attributes["prefix"] != null)
                    {
                        prefix = ln.Attributes["prefix"].Value;
                    }
                    nodename = prefix + ln.Attributes["lnClass"].Value + ln.Attributes["inst"].Value;
                }
                foreach (var lnwanted in lnNodes)
                {
                    if (lnwanted.Key.Equals(nodename))
                    {
                        isLNWanted = true;
                        break;
                    }
                }
                if (!isLNWanted)
                    ln.ParentNode.RemoveChild(ln);
            }
            temp_xml.Save(ICDfile);
        }

        /// <summary>
        /// Removes from the ICD every IED whose name is not the key of a selected entry in
        /// Ieddeatils, then saves the file.
        /// </summary>
        private void RemoveIEDs()
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);

            string iedname = string.Empty;
            XmlNodeList xmlInstances = temp_xml.SelectNodes("//default:IED", xmlNSMgr);
            for (int j = xmlInstances.Count - 1; j > -1; j--)
            {
                bool isIedwanted = false;
                XmlNode xmlInstanceNode = xmlInstances[j];
                iedname = xmlInstanceNode.Attributes["name"].Value;
                foreach (var ied in Ieddeatils)
                {
                    if (((IEDNode)(object)ied.Value).IsSelcted)
                    {
                        if (ied.Key.Equals(xmlInstanceNode.Attributes["name"].Value))
                        {
                            isIedwanted = true;
                            break;
                        }
                    }
                }
                if (!isIedwanted)
                    xmlInstanceNode.ParentNode.RemoveChild(xmlInstanceNode);
            }
            temp_xml.Save(ICDfile);
        }

        /// <summary>
        /// Removes every ConnectedAP of the ICD except the first in document order, then lets
        /// changePM rewrite that one for the server.
        /// </summary>
        private void setCommunivationParameter()
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            XmlNodeList connectedapnodes = temp_xml.SelectNodes("//default:ConnectedAP",xmlNSMgr);
            // The loop stops at index 1, so index 0 survives; with 3 ConnectedAPs, indexes 2 and 1
            // are removed.
            for (int i =connectedapnodes.Count-1; i>0; i--)
            {
                XmlNode connectedapnode = connectedapnodes[i];
                connectedapnode.ParentNode.RemoveChild(connectedapnode);
            }
            temp_xml.Save(ICDfile);
            changePM();

        }
        /// <summary>
        /// Points the remaining ConnectedAP at the server. iedName becomes IEDNAME, apName becomes
        /// ACCESSPT when that is not empty, and the Address entries are set from the server
        /// parameters. Attributes the element lacks are not added.
        /// </summary>
        private void changePM()
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            XmlNode connectedapnode = temp_xml.SelectSingleNode("//default:ConnectedAP",xmlNSMgr);
            XmlAttribute iedNameAttribute = connectedapnode.Attributes["iedName"];
            if (iedNameAttribute != null)
            {
                      
                    iedNameAttribute.Value = ((Parameter)ServerDetails.Parameters["IEDNAME"]).CellValue;
               
            }
            if (connectedapnode.Attributes["apName"] != null)
            {
                if (!string.IsNullOrEmpty(((Parameter)ServerDetails.Parameters["ACCESSPT"]).CellValue))
                {

                    // Uses the same ACCESSPT value that changeiedname gives the AccessPoint, so
                    // apName still names it.
                    connectedapnode.Attributes["apName"].Value = ((Parameter)ServerDetails.Parameters["ACCESSPT"]).CellValue;

                }

            }
            // The path starts with "//", so this is the first Address in the whole document, not
            // necessarily one under connectedapnode.
            XmlNode node = connectedapnode.SelectSingleNode("//default:Address", xmlNSMgr);
            foreach (XmlNode valueproperties in node.ChildNodes)
            {
                // Each P child is matched on its type attribute; IP and the three OSI selectors
                // are replaced, and other types are kept.
                if (valueproperties.Attributes["type"].Value == "IP")
                {
                    valueproperties.InnerText = ((Parameter)ServerDetails.Parameters["IPADDRESS"]).CellValue;
                }
                if (valueproperties.Attributes["type"].Value == "OSI-TSEL")
                {
                    valueproperties.InnerText = ((Parameter)ServerDetails.Parameters["TSEL"]).CellValue;
                }
                if (valueproperties.Attributes["type"].Value == "OSI-PSEL")
                {
                    valueproperties.InnerText = ((Parameter)ServerDetails.Parameters["PSEL"]).CellValue;
                }
                if (valueproperties.Attributes["type"].Value == "OSI-SSEL")
                {
                    valueproperties.InnerText = ((Parameter)ServerDetails.Parameters["SSEL"]).CellValue;
                }
            }

            temp_xml.Save(ICDfile);
        }



        /// <summary>
        /// For each selected IED, prefixes the inst of its LDevices in the ICD with the IED name
        /// and "_DC_". The ldInst of FCDAs in the first DataSet below each LN0 or LN is rewritten
        /// the same way.
        /// </summary>
        private void changeLDname()
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            foreach (var ied in Ieddeatils)
            {
                string checkIed = "//default:IED [@name='" + ied.Key + "']";
            if (((IEDNode)(object)ied.Value).IsSelcted)
                {
                    XmlNode ldsInst = temp_xml.SelectSingleNode(checkIed, xmlNSMgr);
                    XmlNodeList ldevices = ldsInst.SelectNodes(".//default:LDevice", xmlNSMgr);
                    for (int i = ldevices.Count - 1; i > -1; i--)
                    {
                        XmlNode ldevice = ldevices[i];
                        foreach (XmlNode childnode in ldevice.ChildNodes)
                        {
                            if (childnode.Name == LLN0_CLASSNAME || childnode.Name =="LN")
                            {
                                // This test uses "//" and so checks the whole document, while the
                                // next line takes the first DataSet below childnode itself.
                                if (childnode.SelectSingleNode("//default:DataSet", xmlNSMgr) != null)
                                {
                                    foreach (XmlNode childs in childnode.SelectSingleNode(".//default:DataSet", xmlNSMgr).ChildNodes)
                                    {
                                        if (childs.Name == "FCDA")
                                        {
                                            // Built from the enclosing LDevice's inst rather than
                                            // the FCDA's own ldInst, and before that inst is
                                            // renamed. For example, IED "IED1" and inst "LD0" give
                                            // "IED1_DC_LD0".
                                            if (childs.Attributes["ldInst"] != null)
                                                childs.Attributes["ldInst"].Value = ied.Key + "_DC_" + ldevice.Attributes["inst"].Value;
                                        }
                                    }
                                }
                            }
                        }
                        if (ldevice.Attributes["inst"] != null)
                            ldevice.Attributes["inst"].Value = ied.Key + "_DC_" + ldevice.Attributes["inst"].Value;
                    }
                    
                }
                
            }
            temp_xml.Save(ICDfile);
        }

        /// <summary>
        /// Keeps only the first IED of the ICD, empties its Server element and calls changeiedname
        /// to rename it, leaving a shell that SaveICD fills.
        /// </summary>
        private void RemoveUnwantedIED()
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            XmlNodeList xmlInstances = temp_xml.SelectNodes("//default:IED",xmlNSMgr);
            XmlNode xmlInstanceNode = xmlInstances[0];
            // A "//" path, so this is the first Server in the document.
            XmlNode serverinIED = xmlInstanceNode.SelectSingleNode("//default:Server", xmlNSMgr);
            for (int j = xmlInstances.Count - 1; j > 0; j--)
            {

                XmlNode iedremove = xmlInstances[j];
                iedremove.ParentNode.RemoveChild(iedremove);
            }
            // RemoveAll on an element drops its attributes and children, leaving an empty Server
            // element for SaveICD to refill.
            serverinIED.RemoveAll();
            temp_xml.Save(ICDfile);
            changeiedname();
        }
        /// <summary>
        /// Renames the first IED to IEDNAME and, if ACCESSPT is set, the first AccessPoint in the
        /// document to ACCESSPT, matching the values changePM writes into the ConnectedAP.
        /// </summary>
        private void changeiedname()
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            XmlNode iedname = temp_xml.SelectSingleNode("//default:IED",xmlNSMgr);
            iedname.Attributes["name"].Value = ((Parameter)ServerDetails.Parameters["IEDNAME"]).CellValue;
            if (!string.IsNullOrEmpty(((Parameter)ServerDetails.Parameters["ACCESSPT"]).CellValue))
            {
                XmlNode accessPointNode = iedname.SelectSingleNode("//default:AccessPoint", xmlNSMgr);
                accessPointNode.Attributes["name"].Value = ((Parameter)ServerDetails.Parameters["ACCESSPT"]).CellValue;
            }
        
            temp_xml.Save(ICDfile);
        }

        /// <summary>
        /// For each client station, selects its first profile and maps its rows through TryMapping.
        /// Progress is k*100/count, so 2 stations give 50 and then 100.
        /// </summary>
        private void autoMap()
        {
            int k = 1;
            foreach (var GetClient in ClientnodeNames)
            {
                fclsPrgBar.UpdateProgress("Creating Mapping for " + GetClient.displayName, (k) * 100 / ClientnodeNames.Count);
                Station obj = (Station)((object)configCtrl.GetObject(GetClient.Elementkey));
                List<GenericObject> stnrows = obj.ChildList;
                // Only the first Profile child is selected; rows are taken from the station's
                // whole child list either way.
                foreach (GenericObject itemInChilds in stnrows)
                {
                    if (itemInChilds.ElementType == ElementType.Profile)
                    {
                        configurator.SelectTreeItem(itemInChilds.Elementkey, true);
                        break;
                    }
                }
                TryMapping(stnrows, obj);
                k++;
            }


        }

        /// <summary>
        /// For each profile row with a non-empty DOMAIN, finds the slave station, creates a mapped
        /// row for it and fills it with Modifymappingparameters. The row is saved unless the
        /// controller reports too many points. The counter i advances only for such rows, while the
        /// progress divides by the whole child count.
        /// </summary>
        private void TryMapping(List<GenericObject> stnrows, Station stn)
        {
            int i = 1;
            foreach (GenericObject rowobj in stnrows)
            {
                if (rowobj.ElementType == ElementType.ProfileRow)
                {
                    if (!string.IsNullOrEmpty(((Parameter)rowobj.Parameters["DOMAIN"]).CellValue))
                    {

                        fclsPrgBar.UpdateProgress("Creating Mapping for row " + ((Row)(object)rowobj).RowNumber + " in " + stn.displayName, (i) * 100 / stn.ChildList.Count);
                        Station SlaveStnobj = configCtrl.check_slaveIsPresent(stn.Elementkey, (Row)(object)rowobj);
                        MappedRow = configCtrl.createNewMappedRow(stn.Elementkey, rowobj.Elementkey, SlaveStnobj.Elementkey);
                        Modifymappingparameters(MappedRow, rowobj);
                        Row overlappedRow;
                        if (!configCtrl.checkRowoverlapped(stn.Elementkey, SlaveStnobj.Elementkey, MappedRow, out overlappedRow))
                        {

                        }
                        ProtocolConfigCtrlr prtocolcnfg = configCtrl.getProtocolConfigurationCntrlr(stn.Elementkey);
                        // Both the save and the isAutomapEnabled call depend on this check.
                        if (!prtocolcnfg.IsNoOfPointsExceedsInMapping(SlaveStnobj.Elementkey, MappedRow, rowobj.Elementkey))
                        {
                            if (isnoofMappedrowsExeed((Row)(object)rowobj))
                            {
                                prtocolcnfg.SaveMappedRow_61850DCW(SlaveStnobj.Elementkey, MappedRow, rowobj.Elementkey, false);

                                prtocolcnfg.isAutomapEnabled(MappedRow, (Row)(object)rowobj, SlaveStnobj);

                            }
                        }
                        i++;
                    }
                }

            }
        }

        private bool isnoofMappedrowsExeed( Row mappedrow)
        {
            if (mappedrow.MappedRows.Count > 254)
            {
                return true;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Copies a client profile row into a mapped row. The target keys depend on the row type: a
        /// server row uses TAG1 to TAG4 and DESC, any other row the client keys. DATA, Comments and
        /// GPC are copied, QUALITY and TIME are copied or derived, DOMAIN is rewritten for the
        /// merged IED and OFFSET is set to "0".
        /// </summary>
        private void Modifymappingparameters(Row row, GenericObject proflpoint)
        {
            string dataParam = "DATA";
            string qualityParam = "QUALITY";
            string timeParam = "TIME";
            string domainParam = "DOMAIN";
            string commentsParam = "Comments";
            string gpcParam = "GPC";
            string offsetParam = "OFFSET";
            if (row is IEC61850ServerRow)
            {
                dataParam = "TAG1";
                qualityParam = "TAG2";
                timeParam = "TAG3";
                domainParam = "TAG4";
                commentsParam = "DESC";
                gpcParam = "GPC";
                offsetParam = "OFFSET";
            }
            List<Parameter> changedParamColln = new List<Parameter>();
            changedParamColln.Clear();
            string datavalue = ((Parameter)proflpoint.Parameters["DATA"]).CellValue;
            row.ModifyParameter((Parameter)row.Parameters[dataParam], datavalue, out changedParamColln, UpdateType.MODIFY);

            string[] data_strings = datavalue.Split('$');
            string qualityvalue = string.Empty;
            string timevalue = string.Empty;
            // A control point is derived rather than copied. A client row follows the same rules
            // as modifyallParameters. For a server row, "CSWI1$CO$Pos$Oper$ctlVal" gives QUALITY
            // "CSWI1$CO$Pos$SBOw$ctlVal" and leaves TIME empty. Any other row type gets both
            // values empty.
            if (datavalue.Contains("$Oper$"))
            {
                if (row is IEC61850ClientRow)
                {
                    qualityvalue = datavalue.Substring(0, datavalue.IndexOf("$Oper$")) + "$SBO";
                    timevalue = datavalue.Substring(0, datavalue.IndexOf("$Oper$")) + "$ctlModel";
                    string r = data_strings[1];
                    timevalue = timevalue.Replace("$" + r + "$", "$CF$");
                }
                else if (row is IEC61850ServerRow)
                {
                    qualityvalue = datavalue.Replace("$Oper$", "$SBOw$");
                }
            }
            else
            {
                qualityvalue = ((Parameter)proflpoint.Parameters["QUALITY"]).CellValue;
                timevalue = ((Parameter)proflpoint.Parameters["TIME"]).CellValue;
            }

            changedParamColln.Clear();
            row.ModifyParameter((Parameter)row.Parameters[qualityParam], qualityvalue, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            row.ModifyParameter((Parameter)row.Parameters[timeParam], timevalue, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            string domainvalue = ((Parameter)proflpoint.Parameters["DOMAIN"]).CellValue;
            // The domain is rewritten to match the LDevice inst renamed by SaveICD. For example,
            // server IED "DC1" and domain "IED1LD0" give "DC1IED1_DC_LD0". The IED name must start
            // the domain and the rest be an LDevice inst of that IED, so "IED10LD0" is not IED1's.
            foreach (string iedname in IedNames)
            {
                if (domainvalue.StartsWith(iedname) && IEDList[iedname].SelectSingleNode(".//default:LDevice[@inst='" + domainvalue.Substring(iedname.Length) + "']", xmlNSMgr) != null)
                {
                    string ldname = domainvalue.Substring(iedname.Length);
                    domainvalue = ((Parameter)ServerDetails.Parameters["IEDNAME"]).CellValue + iedname + "_DC_" + ldname;
                    break;
                }
            }
            row.ModifyParameter((Parameter)row.Parameters[domainParam], domainvalue, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            string comments = ((Parameter)proflpoint.Parameters["Comments"]).CellValue;
            row.ModifyParameter((Parameter)row.Parameters[commentsParam], comments, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            string gpc = ((Parameter)proflpoint.Parameters["GPC"]).CellValue;
            row.ModifyParameter((Parameter)row.Parameters[gpcParam], gpc, out changedParamColln, UpdateType.MODIFY);
            changedParamColln.Clear();
            string offset = "0";
            row.ModifyParameter((Parameter)row.Parameters[offsetParam], offset, out changedParamColln, UpdateType.MODIFY);
        }
    

        /// <summary>
        /// Merges the LDevices of every kept IED into the single IED left by RemoveUnwantedIED.
        /// Each LDevice is copied from xmlDoc, and its inst is prefixed with the source IED name
        /// and "_DC_". The ldInst of FCDAs in DataSets under its LN0 and LN elements gets the same
        /// prefix, and the copy is appended to the Server element.
        /// </summary>
        private void SaveICD()
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();

            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            XmlNode ied = temp_xml.SelectSingleNode("//default:IED",xmlNSMgr);
            // A "//" path, so this is the first Server in the document, the one RemoveUnwantedIED
            // emptied.
            XmlNode serverinIED = ied.SelectSingleNode("//default:Server",xmlNSMgr);
            foreach (KeyValuePair<string, XmlNode> item in IEDList)
            {
                // Uses the field namespace manager, since these nodes belong to xmlDoc; the local
                // manager of the same name serves temp_xml.
                XmlNodeList ldsInst = item.Value.SelectNodes(".//default:LDevice", this.xmlNSMgr);    //Logical Devices of selected IED
                foreach (XmlNode ths in ldsInst)
                {
                    // ImportNode makes a deep copy owned by temp_xml, so the renaming below leaves
                    // xmlDoc and IEDList with their original inst values.
                    XmlNode tempNode = serverinIED.OwnerDocument.ImportNode(ths, true);

                    XmlNodeList tempChildNodes = tempNode.ChildNodes;
                    for (int i = 0; i <= tempChildNodes.Count - 1; i++)
                    {
                        XmlNode tempChildNode = tempChildNodes[i];
                        if (tempChildNode.Name == LLN0_CLASSNAME || tempChildNode.Name == "LN")
                        {
                            XmlNodeList tempinnerChildNodes = tempChildNode.ChildNodes;
                            for (int j = 0; j <= tempinnerChildNodes.Count - 1; j++)
                            {
                                XmlNode tempinnerChildNode = tempinnerChildNodes[j];
                                if (tempinnerChildNode.Name == "DataSet")
                                {
                                  
                                    XmlNode dataSetNode = null;
                                    dataSetNode = tempinnerChildNode;
                                    if (dataSetNode != null)
                                    {
                                        if (dataSetNode.ChildNodes.Count > 0)
                                        {
                                            XmlNodeList dsChildNodes = dataSetNode.ChildNodes;
                                            for (int k = dsChildNodes.Count - 1; k > -1; k--)
                                            {
                                                XmlNode dsChildNode = dsChildNodes[k];
                                                if (dsChildNode.Name == "FCDA")
                                                {
                                                    // For example, source IED "IED1" and FCDA ldInst
                                                    // "LD0" give "IED1_DC_LD0", the same form as the
                                                    // renamed LDevice inst.
                                                    if (dsChildNode.Attributes["ldInst"] != null)
                                                        dsChildNode.Attributes["ldInst"].Value = item.Key + "_DC_" + dsChildNode.Attributes["ldInst"].Value;
                                                }
                                            }
                                        }                                     
                                    }

                                   

                                }

                            }
                        }
                    }
                    if (tempNode.Attributes["inst"] != null)
                        tempNode.Attributes["inst"].Value = item.Key + "_DC_" + tempNode.Attributes["inst"].Value;
                    serverinIED.AppendChild(tempNode);
                }

            }
            temp_xml.Save(ICDfile);
        }

        /// <summary>
        /// Removes the server station's profile, first from the configuration and then from the
        /// tree; nothing happens if no server profile was recorded.
        /// </summary>
        private void DeleteserverProfile()
        {
            if (!string.IsNullOrEmpty(SrvrElementkey))
            {
                configurator.SelectTreeItem(SrvrElementkey, true);
                TreeNode selectedNode = configurator.getSelectedTreenode();
                configCtrl.DeleteElement(selectedNode.Name);
                selectedNode.Remove();
           }
        }

        #endregion

        

        /// <summary>
        /// Finds parts of the SCD that the profile rows cannot use and removes them: private
        /// logical nodes with their FCDAs and any LNodeTypes left unused, an LDevice without LN0,
        /// DAIs with no value, ReportControls without a dataset or report id, GSEControls without a
        /// dataset, and FCDAs with fc "GS". An FCDA that is the only member of its DataSet takes
        /// the DataSet, and every control naming it, with it. Exceptions are rethrown.
        /// </summary>
        private void checkEmptyNodesAndAttributes(XmlNode LDevice)
        {
            try
            {
                List<XmlNode> emptyDA = new List<XmlNode>();
                List<XmlNode> emptyDatasetReportControl = new List<XmlNode>();
                List<XmlNode> emptyReportIDReportControl = new List<XmlNode>();
                List<XmlNode> emptyDatasetGooseControl = new List<XmlNode>();
                List<XmlNode> privateLNs = new List<XmlNode>();
                List<XmlNode> GS_FCDAs = new List<XmlNode>();
                List<XmlNode> privateLNodes = new List<XmlNode>();
                List<XmlNode> LNodeTypeTemplatesToDelete = new List<XmlNode>();
                // Like every "//" path below, this searches the whole SCD, so on each call the
                // DataSets, DAIs and controls of all IEDs are checked, not only this LDevice's.
                availDataSetList = LDevice.SelectNodes("//default:DataSet", xmlNSMgr);
                List<XmlNode> originalLNList = new List<XmlNode>();
                XmlNode temp;
                bool containsLN0=false;

                string temptype = string.Empty;
                containsLN0 = false;
                foreach (XmlNode childnode in LDevice.ChildNodes)
                {
                    temp = (XmlNode)childnode;
                    if (temp.NodeType == XmlNodeType.Element && temp.NodeType != XmlNodeType.Comment)
                    {
                        // Any child whose name starts with "LN0" marks the LDevice as having one;
                        // an LDevice without such a child is removed further down.
                        if (temp.Name.StartsWith(LLN0_CLASSNAME))
                            containsLN0 = true;
                        // A child without an lnClass, or with an empty one, is treated as private;
                        // this includes element children that are not logical nodes.
                        if (temp.Attributes["lnClass"] == null || temp.Attributes["lnClass"].InnerText == string.Empty)
                        {
                            privateLNs.Add(temp);
                        }
                        else
                        {
                            temptype = temp.Attributes["lnClass"].InnerText;

                            // Logical nodes kept here go into originalLNList, which later decides
                            // whether an LNodeType is still in use; only this LDevice's nodes are
                            // in it.
                            if (!edition1LNodes.Contains(temptype)
                                && !edition2LNodes.Contains(temptype))
                            {
                                privateLNs.Add(temp);
                                Console.WriteLine(" " + temptype + " ");
                            }
                            else
                            {
                                originalLNList.Add(temp);
                            }
                        }
                    }
                }
                if (!containsLN0) // No LN0 in the LDevice
                    privateLNodes.Add(LDevice);

                XmlNodeList daes = LDevice.SelectNodes("//default:DAI", xmlNSMgr);
                foreach (XmlNode dae in daes)
                {
                    // A DAI with no children, or with a Val child whose text is empty, is queued
                    // once.
                    if (dae.ChildNodes.Count == 0)
                        emptyDA.Add(dae);
                    else
                    {
                        foreach (XmlNode childs in dae.ChildNodes)
                        {
                            if (childs.Name.StartsWith(VALUE_NODENAME))
                            {
                                if (string.IsNullOrEmpty(childs.InnerText) && !emptyDA.Contains(dae))
                                {
                                    emptyDA.Add(dae);
                                }
                            }
                        }
                    }
                }

                daes = LDevice.SelectNodes("//default:ReportControl", xmlNSMgr);
                foreach (XmlNode dae in daes)
                {
                    if (dae.Attributes["datSet"] == null || dae.Attributes["datSet"].InnerText == string.Empty)
                    {
                        emptyDatasetReportControl.Add(dae);
                    }
                    // Queued for a missing report id only if it is not already queued for a
                    // missing dataset, so no control is listed twice.
                    if (dae.Attributes["rptID"] == null || dae.Attributes["rptID"].InnerText == string.Empty)
                    {
                        if (!emptyDatasetReportControl.Contains(dae) && !emptyReportIDReportControl.Contains(dae))
                            emptyReportIDReportControl.Add(dae);
                    }

                }

                // GSEControls are checked only for a missing or empty datSet.
                daes = LDevice.SelectNodes("//default:GSEControl", xmlNSMgr);
                foreach (XmlNode dae in daes)
                {
                    if (dae.Attributes["datSet"] == null || dae.Attributes["datSet"].InnerText == string.Empty)
                    {
                        emptyDatasetGooseControl.Add(dae);
                    }
                }

                // FCDAs with fc "GS" in any DataSet are queued for removal.
                if (availDataSetList != null && availDataSetList.Count > 0)
                {
                    foreach (XmlNode dataSetNode in availDataSetList)
                    {
                        foreach (XmlNode fcdaNode in dataSetNode.ChildNodes)
                        {
                            if (fcdaNode.Attributes["fc"] != null && fcdaNode.Attributes["fc"].InnerText != string.Empty)
                            {
                                if (fcdaNode.Attributes["fc"].InnerText.Equals("GS"))
                                {
                                    GS_FCDAs.Add(fcdaNode);
                                }
                            }
                        }
                    }
                }

                // The message text is only tested for being non-empty, so the removals below run
                // whenever at least one of the lists has entries.
                string message = string.Empty;
                if (privateLNs.Count > 0)
                {
                    message += "Private LN Nodes , \n";
                }

                if (privateLNodes.Count > 0)
                {
                    message += "LDevice with no LLN0 Tag ,\n";
                }

                if (GS_FCDAs.Count > 0)
                {
                    message += "FCDA Nodes with 'GS' value for attribute 'fc' , \n";
                }

                if (emptyDA.Count > 0)
                {
                    message += "DAI nodes with empty Val tag ,\n";
                }

                if (emptyDatasetReportControl.Count > 0)
                {
                    message += "Report Control nodes with empty Dataset tag ,\n";
                }
                if (emptyReportIDReportControl.Count > 0)
                {
                    message += "Report Control nodes with empty Report ID tag ,\n";
                }
                if (emptyDatasetGooseControl.Count > 0)
                {
                    message += "Goose Control nodes with empty Dataset tag ,\n";
                }

                if (message != string.Empty)
                {
                    message = message.Remove(message.Length - 2);
                    bool isIgnored = false;


                    string LN_InstValue = string.Empty;
                    foreach (XmlNode lNode in privateLNs)
                    {
                        XmlNode parentNode = lNode.ParentNode;
                        parentNode.RemoveChild(lNode);
                        // If the parent has no inst, LN_InstValue keeps the value from the
                        // previous private LN.
                        if (parentNode.Attributes["inst"] != null && parentNode.Attributes["inst"].InnerText != string.Empty)
                            LN_InstValue = parentNode.Attributes["inst"].InnerText;
                        List<XmlNode> deletedata = checkDataSet(lNode, LN_InstValue);
                        foreach (XmlNode data in deletedata)
                        {
                            XmlNode data1 = data.ParentNode;
                            string DataName = data1.Attributes["name"].InnerText;
                            // When this FCDA is the DataSet's only member, every ReportControl and
                            // GSEControl naming the DataSet is removed, and then the DataSet
                            // itself; otherwise only the FCDA goes.
                            if (data1.ChildNodes.Count == 1)
                            {
                                temp = data1.ParentNode;
                                XmlNodeList ReportControlNodes = LDevice.SelectNodes("//default:ReportControl", xmlNSMgr);
                                XmlNodeList GooseControlNodes = LDevice.SelectNodes("//default:GSEControl", xmlNSMgr);
                                foreach (XmlNode remove in ReportControlNodes)
                                {
                                    parentNode = (XmlNode)remove;
                                    if (parentNode.Attributes["datSet"] != null && parentNode.Attributes["datSet"].InnerText == DataName)
                                    {
                                        parentNode = parentNode.ParentNode;
                                        if (parentNode != null)
                                            parentNode.RemoveChild(remove);
                                    }
                                }
                                foreach (XmlNode remove in GooseControlNodes)
                                {
                                    parentNode = (XmlNode)remove;
                                    if (parentNode.Attributes["datSet"] != null && parentNode.Attributes["datSet"].InnerText == DataName)
                                    {
                                        parentNode = parentNode.ParentNode;
                                        if (parentNode != null)
                                            parentNode.RemoveChild(remove);
                                    }
                                }
                                temp.RemoveChild(data1);

                            }
                            else
                                data1.RemoveChild(data);
                            // An FCDA removed here is not removed again as a GS FCDA.
                            GS_FCDAs.Remove(data);
                        }

                        // The private LN's LNodeType is queued when no kept LN of this LDevice
                        // uses the same lnType. getLNodeTypeTemplate returns a node from the
                        // separate LNodeType copy, so the queue holds those nodes and matching by
                        // id happens at the end.
                        if (lNode.Attributes["lnType"] != null && lNode.Attributes["lnType"].InnerText != string.Empty)
                        {
                            string lnTypevalue = lNode.Attributes["lnType"].InnerText;
                            XmlNode template = getLNodeTypeTemplate(lnTypevalue);
                            if (template != null)
                            {
                                bool isUsedBylNodes = false;
                                foreach (XmlNode lnde in originalLNList)
                                {
                                    if (lnde.Attributes["lnType"] != null && lnde.Attributes["lnType"].InnerText != string.Empty)
                                    {
                                        if (lnde.Attributes["lnType"].InnerText.Equals(lnTypevalue))
                                        {
                                            isUsedBylNodes = true;
                                            break;
                                        }
                                    }
                                }
                                if (!isUsedBylNodes && !LNodeTypeTemplatesToDelete.Contains(template))
                                    LNodeTypeTemplatesToDelete.Add(template);
                            }
                        }

                    }
                    // LDevices without LN0 are removed only after their private LNs have been
                    // handled.
                    foreach (XmlNode lDevice in privateLNodes)
                    {
                        XmlNode parentNode = lDevice.ParentNode;
                        parentNode.RemoveChild(lDevice);
                    }

                    foreach (XmlNode dai in emptyDA)
                    {
                        XmlNode parentNode = dai.ParentNode;
                        parentNode.RemoveChild(dai);
                    }

                    // A report control may already have been detached with its DataSet above, so a
                    // null parent is skipped.
                    foreach (XmlNode nullrepContrl in emptyDatasetReportControl)
                    {
                        XmlNode r = (XmlNode)nullrepContrl;
                        XmlNode parentNode = r.ParentNode;
                        if (parentNode != null)
                            parentNode.RemoveChild(r);
                    }
                    foreach (XmlNode nullrepContrl in emptyReportIDReportControl)
                    {
                        XmlNode r = (XmlNode)nullrepContrl;
                        XmlNode parentNode = (XmlNode)r.ParentNode;
                        if (parentNode != null)
                        {
                            parentNode.RemoveChild(r);
                        }

                    }

                    foreach (XmlNode nullGseContrl in emptyDatasetGooseControl)
                    {
                        XmlNode r = (XmlNode)nullGseContrl;
                        XmlNode parentNode = r.ParentNode;
                        parentNode.RemoveChild(r);
                    }




                    // Same pattern as for private LNs: a last member takes its DataSet and the
                    // controls naming it with it; otherwise only the FCDA is removed.
                    foreach (XmlNode gs in GS_FCDAs)
                    {
                        XmlNode parentNode = gs.ParentNode; // DataSet Node
                        if (parentNode.ChildNodes.Count == 1)
                        {
                            temp = parentNode.ParentNode;
                            string DataName = parentNode.Attributes["name"].InnerText;
                            XmlNodeList ReportControlNodes = LDevice.SelectNodes("//default:ReportControl", xmlNSMgr);
                            XmlNodeList GooseControlNodes = LDevice.SelectNodes("//default:GSEControl", xmlNSMgr);
                            foreach (XmlNode remove in ReportControlNodes)
                            {
                                XmlNode r = (XmlNode)remove;
                                if (r.Attributes["datSet"] != null && r.Attributes["datSet"].InnerText == DataName)
                                {
                                    XmlNode r1 = r.ParentNode;
                                    if (r1 != null)
                                        r1.RemoveChild(remove);
                                }
                            }
                            foreach (XmlNode remove in GooseControlNodes)
                            {
                                XmlNode r = (XmlNode)remove;
                                if (r.Attributes["datSet"] != null && r.Attributes["datSet"].InnerText == DataName)
                                {
                                    XmlNode r1 = r.ParentNode;
                                    if (r1 != null)
                                        r1.RemoveChild(r);
                                }
                            }


                            temp.RemoveChild(parentNode);
                        }
                        else
                            parentNode.RemoveChild(gs);
                    }

                    // Matches each queued template to an LNodeType of xmlDoc by id, since the
                    // queued nodes belong to a different document, and removes the first match.
                    XmlNodeList lNodeTypeTemplates = LDevice.SelectNodes("//default:LNodeType",xmlNSMgr);

                    foreach (XmlNode deltemp in LNodeTypeTemplatesToDelete)
                    {
                        string delid = deltemp.Attributes["id"].InnerText;
                        foreach (XmlNode lNodeTypeTemplate in lNodeTypeTemplates)
                        {
                            string id = lNodeTypeTemplate.Attributes["id"].InnerText;
                            if (delid.Equals(id))
                            {
                                XmlNode parentNode1 = lNodeTypeTemplate.ParentNode;
                                parentNode1.RemoveChild(lNodeTypeTemplate);
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception exe){throw exe;}
        }
        
        /// <summary>
        /// Returns the FCDAs that point at the given LN in the given LDevice. The LN needs lnClass
        /// and inst attributes; a missing prefix counts as empty. Without lnClass or inst the
        /// exception is caught and the list comes back empty.
        /// </summary>
        private List<XmlNode> checkDataSet(XmlNode lNode, string LDeviceInst)
        {
            List<XmlNode> fcdaToDelete = new List<XmlNode>();
            try
            {

                string lnClass = lNode.Attributes["lnClass"].InnerXml;
                string inst = lNode.Attributes["inst"].InnerXml;
                string prefix = lNode.Attributes["prefix"] != null ? lNode.Attributes["prefix"].InnerXml : string.Empty;
                string ldInst = string.Empty;
                string lnClassAttr = string.Empty;
                string prefixAttr = string.Empty;
                string lnInstAttr = string.Empty;

                if (availDataSetList != null && availDataSetList.Count > 0)
                {
                    foreach (XmlNode dataSetNode in availDataSetList)
                    {
                        foreach (XmlNode fcdaNode in dataSetNode.ChildNodes)
                        {
                            // An FCDA without ldInst, lnClass or lnInst keeps the value read from
                            // the FCDA before it; one without a prefix has an empty prefix.
                            if (fcdaNode.Attributes["ldInst"] != null && fcdaNode.Attributes["ldInst"].InnerText != string.Empty)
                                ldInst = fcdaNode.Attributes["ldInst"].InnerText;
                            if (fcdaNode.Attributes["lnClass"] != null && fcdaNode.Attributes["lnClass"].InnerText != string.Empty)
                                lnClassAttr = fcdaNode.Attributes["lnClass"].InnerText;
                            prefixAttr = fcdaNode.Attributes["prefix"] != null ? fcdaNode.Attributes["prefix"].InnerText : string.Empty;
                            if (fcdaNode.Attributes["lnInst"] != null && fcdaNode.Attributes["lnInst"].InnerText != string.Empty)
                                lnInstAttr = fcdaNode.Attributes["lnInst"].InnerText;

                            // All four values must match. For example, an LN with no prefix,
                            // lnClass "XCBR" and inst "1" under LDevice "LD0" matches an FCDA with
                            // ldInst "LD0", lnClass "XCBR", lnInst "1" and no prefix.
                            if (ldInst.Equals(LDeviceInst) && lnClassAttr.Equals(lnClass) && prefixAttr.Equals(prefix) && lnInstAttr.Equals(inst))
                            {
                                fcdaToDelete.Add(fcdaNode);
                            }
                        }
                    }
                }
            }
            catch (Exception) { }

            return fcdaToDelete;
        }

        /// <summary>
        /// Reads the ids of every LNodeType in the two edition files next to the executable into
        /// the edition lists. A missing file is skipped, and any exception is swallowed, leaving
        /// the lists with whatever was added before it.
        /// </summary>
        private void loadAvailableLNs()
        {
            try
            {
                string edition1xmlfile = Application.StartupPath + "\\61850Details Edition 1.xml";
                string edition2xmlfile = Application.StartupPath + "\\61850Details Edition 2.xml";

                if (File.Exists(edition1xmlfile))
                {
                    XmlDocument temp_xmlDoc = new XmlDocument();
                    StreamReader stmReader = new StreamReader(edition1xmlfile, Encoding.UTF8);
                    temp_xmlDoc.Load(stmReader);
                    stmReader.Close();

                    XmlNamespaceManager tempNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xmlDoc);
                    XmlNodeList lNodetype = temp_xmlDoc.SelectNodes("//default:LNodeType", tempNSMgr);
                    foreach (XmlNode lnode in lNodetype)
                    {
                        if (lnode.Attributes["id"] != null || lnode.Attributes["id"].InnerText != string.Empty)
                        {
                            edition1LNodes.Add(lnode.Attributes["id"].InnerText);
                        }
                    }
                }

                if (File.Exists(edition2xmlfile))
                {
                    XmlDocument temp_xmlDoc = new XmlDocument();
                    StreamReader stmReader = new StreamReader(edition2xmlfile, Encoding.UTF8);
                    temp_xmlDoc.Load(stmReader);
                    stmReader.Close();
                    XmlNamespaceManager tempNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xmlDoc);
                    XmlNodeList lNodetype = temp_xmlDoc.SelectNodes("//default:LNodeType", tempNSMgr);
                    foreach (XmlNode lnode in lNodetype)
                    {
                        if (lnode.Attributes["id"] != null || lnode.Attributes["id"].InnerText != string.Empty)
                        {
                            edition2LNodes.Add(lnode.Attributes["id"].InnerText);
                        }
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Replaces availDataSetList with the DataSets of a fresh load of scdFile; if the file is
        /// missing or loading fails, the previous list stays.
        /// </summary>
        private void loadAllDataSets()
        {
            try
            {
                string extraxmlfile = scdFile;
                if (File.Exists(extraxmlfile))
                {
                    XmlDocument extraxmlDoc = new XmlDocument();
                    StreamReader stmReader = new StreamReader(extraxmlfile, Encoding.UTF8);
                    extraxmlDoc.Load(stmReader);
                    stmReader.Close();
                    XmlNamespaceManager extraxmlNSMgr = XMLHandler.GetNameSpaceMgr(ref extraxmlDoc);
                    availDataSetList = extraxmlDoc.SelectNodes("//default:DataSet", extraxmlNSMgr);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Reloads scdFile from disk into a new document and keeps its LNodeType elements, so edits
        /// made to xmlDoc are not reflected. If the file is missing or loading fails, the previous
        /// list stays.
        /// </summary>
        private void loadAllLNodeType()
        {
            try
            {
                string extraxmlfile = scdFile;
                if (File.Exists(extraxmlfile))
                {
                    XmlDocument extraxmlDoc = new XmlDocument();
                    StreamReader stmReader = new StreamReader(extraxmlfile, Encoding.UTF8);
                    extraxmlDoc.Load(stmReader);
                    stmReader.Close();
                    XmlNamespaceManager extraxmlNSMgr = XMLHandler.GetNameSpaceMgr(ref extraxmlDoc);
                    availLNodeTypeList = extraxmlDoc.SelectNodes("//default:LNodeType", extraxmlNSMgr);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the first LNodeType whose non-empty id equals lnType, or null when none matches
        /// or no list was loaded.
        /// </summary>
        private XmlNode getLNodeTypeTemplate(string lnType)
        {
            if (availLNodeTypeList != null && availLNodeTypeList.Count > 0)
            {
                foreach (XmlNode lNodeTypeNode in availLNodeTypeList)
                {
                    if (lNodeTypeNode.Attributes["id"] != null && lNodeTypeNode.Attributes["id"].InnerText != string.Empty && lNodeTypeNode.Attributes["id"].InnerText.Equals(lnType))
                    {
                        return lNodeTypeNode;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Cleans DOType definitions in the ICD: DA children with bType "UNKNOWN" are removed and
        /// those with "INT64" become "INT32"; the file is then saved.
        /// </summary>
        private void RemoveUnwantedDatatypeTemplate()
        {
            StreamReader stmReader = new StreamReader(ICDfile, Encoding.UTF8);
            temp_xml.Load(stmReader);
            stmReader.Close();
            XmlNode temp;
            //Xml Name space manager
            XmlNamespaceManager xmlNSMgr = XMLHandler.GetNameSpaceMgr(ref temp_xml);
            XmlNode xmlInstanceNode = temp_xml.SelectSingleNode("//default:DataTypeTemplates", xmlNSMgr);
            // A "//" path, so DOTypes anywhere in the document are found, not only those under
            // DataTypeTemplates.
            XmlNodeList doType = xmlInstanceNode.SelectNodes("//default:DOType",xmlNSMgr);
            for (int i = 0; i <= doType.Count-1; i++)
            {
                XmlNode remove = doType[i];
                XmlNodeList da = remove.ChildNodes;
                // Walks the DA children from the end, so a removal does not skip the next one;
                // every DA must carry a bType attribute.
                for(int f=da.Count-1;f>-1;f--)
                {
                    temp = da[f];
                    if(temp.Name=="DA" && temp.Attributes["bType"].Value =="UNKNOWN")
                    {
                        remove.RemoveChild(temp);

                    }
                    else if (temp.Name == "DA" && temp.Attributes["bType"].Value == "INT64")
                    {
                        temp.Attributes["bType"].Value = "INT32";
                    }
                }

            }
            temp_xml.Save(ICDfile);

        }
    }
}
