/*
 * Moves data between the configuration tool's forms, its controller objects and the XML
 * configuration files. getConfigFile decides which XML and database files a later step reads. The
 * check methods find the IEC 61850 server and ICCP side files named in that XML, and they rename
 * the IED in both the SCL file and the configuration file when asked. loadConfigToTree applies an
 * uploaded configuration: it imports the configuration or merges it into a device, copies protocol
 * and HMI files into the project folders, and refreshes the device parameters. Most members are
 * static and call ConfigurationController.Instance() or ProjectFileController.Instance() each
 * time, while several instance methods use the references the constructor caches or the SYNC1811
 * flag that getConvList sets.
 */
using EasyConnect.DBManagement;
using EasyConnect.DBManagement.DBConversions;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using System;
using System.Collections.Generic;
using System.Collections;
using System.IO;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.Communication.DCCP;
using EasyConnect.Configuration;
using System.Net.Sockets;
using System.Xml;
using System.Windows.Forms;
using EasyConnect.DBManagement.XMLManagement;
using EasyConnect.GlobalData;
using System.Text;
using System.Runtime.InteropServices;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.DBManagement.ProtocolDBManagement;

namespace EasyConnect.AppWrapper
{
    /// <summary>
    /// Each instance keeps only the controller objects returned by the three Instance() calls in
    /// its constructor, the last list built by getConvList and the SYNC1811 flag; the static
    /// members ignore all of these.
    /// </summary>
    public class UIController
    {
        /// <summary>
        /// Marks a selectedFile that means "use the project's own configuration" rather than a
        /// chosen file; checkCanUseDB and getConfigFile compare against it by exact string
        /// equality, so callers must pass this very text, angle brackets included.
        /// </summary>
        private const string FROM_PROJECT_FILE = "<From the configuration>";
        /// <summary>
        /// Used by the instance methods getConvList, selectTreeItem, RefreshSelectedTreeNode,
        /// isHMISupportAvail and isHMIAppRunning; static methods fetch
        /// ConfigurationController.Instance() themselves instead of reading this field.
        /// </summary>
        private ConfigurationController configCtrlr;
        private ProjectFileController projFileCtrlr;
        /// <summary>
        /// Read only by getCustomDBProtocolList.
        /// </summary>
        private ProtocolDBController customDBCtrlr;
        /// <summary>
        /// Replaced with a new dictionary on every getConvList call and returned directly, so a
        /// caller still holding the previous dictionary keeps the old contents.
        /// </summary>
        private Dictionary<string, string> convList;
        /// <summary>
        /// Reflects only the element key passed to the most recent getConvList call; it is reset to
        /// false at the start of each call.
        /// </summary>
        private bool containsSYNC1811;
        /// <summary>
        /// Meaningful only after getConvList has run; the setter lets a caller override the flag
        /// until the next getConvList call clears it again.
        /// </summary>
        public bool getContainsSYNC1811
        {
            get { return containsSYNC1811; }
            set { containsSYNC1811 = value; }
        }
        /// <summary>
        /// Resolves the three controllers once; the instance methods use these references without
        /// null checks.
        /// </summary>
        public UIController()
        {
            configCtrlr = ConfigurationController.Instance();
            customDBCtrlr = ProtocolDBController.Instance();
            projFileCtrlr = ProjectFileController.Instance();
        }

        /// <summary>
        /// Maps device display names to element keys, keeping the first key when names repeat.
        /// SYNC1811 is set only when the device with key eleKey is of that model.
        /// </summary>
        public Dictionary<string, string> getConvList(string eleKey)
        {
            // The flag is cleared together with the new dictionary, so a true left over from an
            // earlier key cannot carry into this call.
            convList = new Dictionary<string, string>();
            containsSYNC1811 = false;

            Parameter tempParameter;
            foreach (Converter conv in configCtrlr.GetAllDevices())
            {
                // The display name is the CellValue of the converter's Name parameter, and the
                // cast expects every device to carry one. For example, two devices both named
                // Substation, with keys K1 and then K2, give the single entry Substation→K1.
                tempParameter = (Parameter)conv.Parameters["Name"];
                if (!convList.ContainsKey(tempParameter.CellValue))
                {
                    convList.Add(tempParameter.CellValue, conv.Elementkey);
                }
                // Checked for every device, not just the ones added to the dictionary, so the flag
                // still becomes true when the matching device's name repeats an earlier one; an
                // empty eleKey never sets it.
                if (conv.converterType == ConverterList.SYNC1811 && eleKey !=string.Empty && eleKey==conv.Elementkey)
                {
                    containsSYNC1811 = true;
                }
            }
            return convList;
        }

        /// <summary>
        /// Walks the ConverterList names in declaration order, skips NULL and passes each name
        /// through modelVariantMap.getLatestConvName, so the list holds that method's results;
        /// nothing here removes duplicates if two names give the same result.
        /// </summary>
        public List<string> getDeviceModelList()
        {
            List<string> list = new List<string>();

            foreach (string s in Enum.GetNames(typeof(ConverterList)))
            {
                if (s != Convert.ToString(ConverterList.NULL))
                {
                    list.Add(modelVariantMap.getLatestConvName(s));
                }
            }
            return list;
        }

        /// <summary>
        /// Lists the keys of ApplicationData.variantDict in the dictionary's enumeration order, and
        /// the Contains guard adds each key once.
        /// </summary>
        public List<string> getLatestDeviceModelList()
        {
            List<string> list = new List<string>();

            foreach(KeyValuePair<string,List<string>> kvp in ApplicationData.variantDict)
            {
                if(!list.Contains(kvp.Key))
                {
                    list.Add(kvp.Key);
                }
            }
            return list;
        }

        /// <summary>
        /// protocolName is the key given to GlobalData.ProtocolList.getProtocol, such as
        /// IEC61850_Server or ICCP_Peer in the methods below, and not the value that method
        /// returns; the folder is then resolved for that device.
        /// </summary>
        public static string getProtocolFileFolder(string devID, string protocolName)
        {
            return ProjectFileController.Instance().GetProtocolFileFolder(devID, GlobalData.ProtocolList.getProtocol(protocolName));
        }

        /// <summary>
        /// Static pass-through, so forms can resolve device folders without creating a
        /// UIController.
        /// </summary>
        public static string getDownloadFolder(string devID)
        {
            return ProjectFileController.Instance().getDownloadFolder(devID);
        }
        public static string getDeviceFolder(string devID)
        {
            return ProjectFileController.Instance().getDeviceFolder(devID);
        }
        public Dictionary<string, Hashtable> getCustomDBProtocolList()
        {
            return customDBCtrlr.getProtocolList(string.Empty);
        }

        /// <summary>
        /// Decides whether every channel of the configuration uses one of DLMSMaster, DLMSSlave or
        /// Zigbee_SEP_Master. With the project sentinel it walks the in-memory converter found from
        /// eleKey's device ID; otherwise it reads the XML at configFile through getChannelNames.
        /// Global or logic-engine channels count against the check only when they hold profile
        /// rows. In the tree path a non-empty profile under Globals returns false at once. In the
        /// file path each such row adds the channel's own type to the list, and that type then
        /// fails the comparison.
        /// </summary>
        public static bool checkCanUseDB(string selectedFile, string configFile,string eleKey)
        {
            Converter conv = ConfigurationController.Instance().GetConverterObj(GlobalData.KeyGenerator.GetDeviceID(eleKey));
            int count;
            if (selectedFile == FROM_PROJECT_FILE)
            {
                //check for Config here
                foreach (GenericObject dev in conv.ChildList)
                {
                    // Only ProtocolConfiguration children of the converter are inspected; any
                    // other child type is skipped without affecting the result.
                    if (dev.ElementType == GlobalData.ElementType.ProtocolConfiguration)
                    {
                        foreach (GenericObject gObj in dev.ChildList)
                        {
                            if (gObj.ElementType == GlobalData.ElementType.Channel)
                            {
                                // A direct channel of any other protocol type returns false at
                                // once, without looking at the channels after it.
                                if (gObj.ProtocolType != GlobalData.ProtocolList.getProtocol("DLMSMaster") &&
                                   gObj.ProtocolType != GlobalData.ProtocolList.getProtocol("DLMSSlave") &&
                                    gObj.ProtocolType != GlobalData.ProtocolList.getProtocol("Zigbee_SEP_Master"))
                                {
                                    return false;
                                }
                            }
                            else if (gObj.ElementType == GlobalData.ElementType.Globals)
                            {
                                // Globals holds its own channels; for each one, only the first
                                // child's element key is counted for ProfileRow elements, so
                                // profile rows under later children are not looked at here.
                                foreach (GenericObject d in gObj.ChildList)
                                {
                                    if (d.ElementType == GlobalData.ElementType.Channel)
                                    {
                                        count = ConfigurationController.Instance().GetNoOfChildElements(d.ChildList[0].Elementkey, GlobalData.ElementType.ProfileRow);
                                        // Any profile row at all blocks the DB: a global channel
                                        // with 0 rows passes, and one with 1 or more returns
                                        // false.
                                        if (count != 0) return false;
                                    }
                                }
                            }
                        }
                    }
                }
                // Also reached when the converter has no ProtocolConfiguration child, so an empty
                // configuration counts as usable.
                return true;
            }
            else
            {
                // The list holds one entry per ordinary channel and one per profile row of a
                // global or logic-engine channel, so a file without channels returns true.
                List<string> ChannelNames = getChannelNames(configFile);
                foreach (string ChannelName in ChannelNames)
                {
                    if ((ChannelName != GlobalData.ProtocolList.getProtocol("DLMSMaster")) &&
                        (ChannelName != GlobalData.ProtocolList.getProtocol("DLMSSlave")) &&
                        (ChannelName != GlobalData.ProtocolList.getProtocol("Zigbee_SEP_Master")))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Returns protocol types rather than names: each Channel-* element's Name attribute is
        /// mapped through XmlConstants.GetProtocolType. GlobalMaster and LogicEngineMaster channels
        /// add their type once for every Row under a Profile element of a Node_* child, so a global
        /// channel with two rows adds its type twice and one with none adds nothing. An absent or
        /// empty CONFIGURATION element gives an empty list.
        /// </summary>
        private static List<string> getChannelNames(string filepath)
        {
            List<string> ChannelNames = new List<string>();
            XmlDocument doc = new XmlDocument();
            doc.Load(filepath);

            // The first CONFIGURATION element anywhere in the document is taken, and only its
            // direct children are scanned as channels.
            XmlNode node = doc.SelectSingleNode("//CONFIGURATION");
            if (node == null || node.ChildNodes.Count < 1) return ChannelNames;

            foreach (XmlNode ch in node.ChildNodes)
            {
                if (ch.NodeType == XmlNodeType.Element && ch.Name.StartsWith("Channel-"))
                {
                    string channelName = ch.Attributes["Name"].Value.Trim();
                    string channelType = XmlConstants.GetProtocolType(channelName);
                    if (channelType == GlobalData.ProtocolList.getProtocol("GlobalMaster") || channelType == GlobalData.ProtocolList.getProtocol("LogicEngineMaster"))
                    {
                        foreach (XmlNode node4 in ch.ChildNodes)
                        {
                            if (node4.NodeType == XmlNodeType.Element && node4.Name.StartsWith("Node_"))
                            {
                                foreach (XmlNode node5 in node4.ChildNodes)
                                {
                                    // Contains rather than StartsWith, so profile elements named
                                    // after their node, such as Node_1Profile, match.
                                    if (node5.NodeType == XmlNodeType.Element && node5.Name.Contains("Profile"))
                                    {
                                        foreach (XmlNode node6 in node5.ChildNodes)
                                        {
                                            if (node6.NodeType == XmlNodeType.Element && node6.Name.StartsWith("Row"))
                                            {
                                                ChannelNames.Add(channelType);

                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        ChannelNames.Add(channelType);
                    }
                }
            }
            return ChannelNames;
        }

        /// <summary>
        /// Finds the channel on the device's converter by protocolName and gives it, with the SCL
        /// path, to the device controller; checkIEC61850ServerSCLDatamapFile passes as protocolName
        /// the tag name of the element that holds the SCL file setting.
        /// </summary>
        public static void updateCIDDeviceDetails(string sclFileName, string protocolName, string devID)
        {
            Converter conv = ConfigurationController.Instance().GetConverterObj(devID);
            ConfigurationController.Instance().GetDeviceController(devID).updateCIDDeviceDetails(sclFileName, conv.GetChannel(protocolName));
        }

        /// <summary>
        /// Finds the IEC 61850 server SCL file named by the first P9 element with Type SCLFILE,
        /// renames the IED if isIEDChkd is set, and fills the two ref paths. Order matters:
        /// updateNewIEDName reads the old name from the channel's IEDNAME parameter, so it must run
        /// before updateChannelObject changes that channel. Without such a P9 element nothing is
        /// checked, the ref values stay as passed and an empty string is returned. Otherwise the
        /// return is the server channel's element key when renaming, else empty.
        /// </summary>
        public static string checkIEC61850ServerSCLDatamapFile(string configFile, string devID, ref string IEC61850Server_SCLFILE, ref string IEC61850Server_DATAMAPFILE,ref string oldiedName,string iedName,bool isIEDChkd)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(configFile);

            //IEC61850 server scl and datamap file

            string iedIDName = string.Empty;
            XmlNode iec61850server = doc.SelectSingleNode("//P9 [@Type='SCLFILE']");
            if (iec61850server != null)
            {
                string sclFileName = iec61850server.InnerText.Trim();
                if (isIEDChkd)
                {
                    updateNewIEDName(sclFileName, devID, configFile, iedName,ref oldiedName);
                    iedIDName = updateChannelObject(devID, "IEC61850_Server", iedName);
                }
                // The element two levels above P9 supplies the tag name used both in error
                // messages and as the channel lookup name for updateCIDDeviceDetails.
                XmlNode node2 = iec61850server.ParentNode.ParentNode;
                string protocolName = node2.Name;
                // The name is trimmed first, so a whitespace-only name also throws, with the
                // channel's tag name in the message.
                if (string.IsNullOrEmpty(sclFileName))
                {
                    throw new Exception(Resource.pleaseselectansclfilefor + " " + protocolName);
                }
                // The default location is next to the configuration file, and a device ID switches
                // it to that device's IEC61850_Server protocol folder; for example, config
                // C:\p\cfg.xml with SCL a.scd gives C:\p\a.scd.
                IEC61850Server_SCLFILE = System.IO.Path.GetDirectoryName(configFile) + "\\" + sclFileName;
                if (!string.IsNullOrEmpty(devID))
                    IEC61850Server_SCLFILE = ProjectFileController.Instance().GetProtocolFileFolder(devID, EasyConnect.GlobalData.ProtocolList.getProtocol("IEC61850_Server")) + "\\" + sclFileName;

                if (!File.Exists(IEC61850Server_SCLFILE))
                {
                    throw new Exception(Resource.couldntfindthesclfile + " " + sclFileName + " " + Resource.of + " " + protocolName);
                }
                // Device details and the MMS tag file are produced only after the SCL file is
                // confirmed to exist.
                updateCIDDeviceDetails(IEC61850Server_SCLFILE, protocolName, devID);
                createIEDMMSTagFile(IEC61850Server_SCLFILE);

                // The data-map file must sit beside the SCL file with the same base name and a
                // .cfg extension, e.g. C:\p\a.scd gives C:\p\a.cfg; if it is missing the method
                // throws, although the device details and tag file above were already updated.
                IEC61850Server_DATAMAPFILE = System.IO.Path.GetDirectoryName(IEC61850Server_SCLFILE) + "\\" + System.IO.Path.GetFileNameWithoutExtension(IEC61850Server_SCLFILE) + ".cfg";
                if (!File.Exists(IEC61850Server_DATAMAPFILE))
                {
                    throw new Exception(Resource.couldnotfindthecfgfile + " " + System.IO.Path.GetFileName(IEC61850Server_DATAMAPFILE) + " " +
                                        Resource.of + " " + protocolName);
                }
            }
            return iedIDName;
        }

        /// <summary>
        /// Checks the two ICCP peer side files, the first P3 with Type ICCPCON and the first P4
        /// with Type OSICON, one after the other. An absent element leaves its ref value unchanged.
        /// A present one must name an existing file, or an exception naming the channel is thrown.
        /// Paths follow the IEC 61850 rule: beside configFile by default, and in the device's
        /// ICCP_Peer protocol folder when devID is set. A failure on ICCPCON stops the method
        /// before OSICON is looked at.
        /// </summary>
        public static void checkICCPPeerFiles(string configFile, string devID, ref string ICCP_ICCPCON, ref string ICCP_OSICON)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(configFile);

            //ICCP Peer files
            XmlNode iccpServer = doc.SelectSingleNode("//P3 [@Type='ICCPCON']");
            if (iccpServer != null)
            {
                string ICCPconfigFileName = iccpServer.InnerText.Trim();
                // Tag name of the element two levels up, used only in the error messages.
                string iccpChannelName = iccpServer.ParentNode.ParentNode.Name;
                if (string.IsNullOrEmpty(ICCPconfigFileName))
                {
                    throw new Exception(Resource.iccpconfigurationfilewasnotselectedfor + " " + iccpChannelName);
                }
                ICCP_ICCPCON = System.IO.Path.GetDirectoryName(configFile) + "\\" + ICCPconfigFileName;
                if (!string.IsNullOrEmpty(devID))
                    ICCP_ICCPCON = ProjectFileController.Instance().GetProtocolFileFolder(devID, EasyConnect.GlobalData.ProtocolList.getProtocol("ICCP_Peer")) + "\\" + ICCPconfigFileName;
                if (!File.Exists(ICCP_ICCPCON))
                {
                    throw new Exception(Resource.couldntfindtheiccpconfigfile + " : " + ICCPconfigFileName + " " + Resource.of + " " + iccpChannelName);
                }
            }

            XmlNode iccpServer2 = doc.SelectSingleNode("//P4 [@Type='OSICON']");
            if (iccpServer2 != null)
            {
                string ICCPosiFileName = iccpServer2.InnerText.Trim();
                string iccpChannelName = iccpServer2.ParentNode.ParentNode.Name;
                if (string.IsNullOrEmpty(ICCPosiFileName))
                {
                    throw new Exception(Resource.osiconfigurationfilewasnotselectedfor + " " + iccpChannelName);
                }
                ICCP_OSICON = System.IO.Path.GetDirectoryName(configFile) + "\\" + ICCPosiFileName;
                if (!string.IsNullOrEmpty(devID))
                    ICCP_OSICON = ProjectFileController.Instance().GetProtocolFileFolder(devID, EasyConnect.GlobalData.ProtocolList.getProtocol("ICCP_Peer")) + "\\" + ICCPosiFileName;
                if (!File.Exists(ICCP_OSICON))
                {
                    throw new Exception(Resource.couldntfindtheiccposifile + " : " + ICCPosiFileName + " " + Resource.of + " " + iccpChannelName);
                }
            }
        }

        /// <summary>
        /// Renames the IED in two files and does nothing when devID is empty. In the SCL file in
        /// the device's IEC61850_Server folder, each IED element whose name equals the IEDNAME of
        /// the device's IEC61850_Server channel gets the new name, and the first ConnectedAP's
        /// iedName is set in every case. In configFile, the IEC61850 Peer Server channel's IEDNAME
        /// is updated, and the old name is replaced as a substring in the TAG4 key4 values of its
        /// profile rows and of the mapping rows under ID1. oldiedName ends up holding the name of
        /// the last IED element visited.
        /// </summary>
        private static void updateNewIEDName(string sclFileName, string devID, string configFile, string IedName,ref string oldiedName)
        {
            if (!string.IsNullOrEmpty(devID))
            {
                //update new ied name in scl file
                string iec61850ServerSclFilePath = ProjectFileController.Instance().GetProtocolFileFolder(devID, EasyConnect.GlobalData.ProtocolList.getProtocol("IEC61850_Server")) + "\\" + sclFileName;
                XmlDocument doc = new XmlDocument();
                // The reader is closed before doc.Save writes back to the same path, so the file
                // is not held open during the save.
                StreamReader re2 = new StreamReader(iec61850ServerSclFilePath, Encoding.UTF8);
                doc.Load(re2);
                re2.Close();

                string oldIedName = string.Empty;

                // When several channels are IEC61850_Server, the last one's IEDNAME is kept as the
                // old name; with none, oldIedName stays empty.
                List<Channel> allChannels = ConfigurationController.Instance().GetDeviceController(devID).GetAllChannels();
                {
                    foreach (Channel conv in allChannels)
                    {
                        if (conv.ProtocolType == EasyConnect.GlobalData.ProtocolList.getProtocol("IEC61850_Server"))
                        {
                            oldIedName = ((Parameter)conv.Parameters["IEDNAME"]).XmlInnerText;
                        }
                    }
                }
                
                // The SCL queries use the 'default' prefix, which has to be mapped in the manager
                // that GetNameSpaceMgr returns.
                XmlNamespaceManager nsmgr = GlobalData.XMLHandler.GetNameSpaceMgr(ref doc);

                XmlNodeList listNode = doc.SelectNodes("//default:IED", nsmgr);

                foreach (XmlNode node in listNode)
                {
                    oldiedName = node.Attributes["name"].Value;
                    if (oldiedName == oldIedName)
                        node.Attributes["name"].Value = IedName;
                }
                // Only the first ConnectedAP is changed; a document without one throws here,
                // before the SCL file is saved.
                XmlNode AccessPointNode = doc.SelectSingleNode("//default:ConnectedAP", nsmgr);
                AccessPointNode.Attributes["iedName"].Value = IedName;
                doc.Save(iec61850ServerSclFilePath);

                //update new ied name in config file
                XmlDocument doc1 = new XmlDocument();
                doc1.Load(configFile);
                XmlNode mmsServerEntityNode;
                string oldIedNameInUI = "";


                XmlNode node7 = doc1.SelectSingleNode("//CONFIGURATION");
                foreach (XmlNode ch in node7)
                {
                    if (ch.NodeType == XmlNodeType.Element && ch.Name.StartsWith("Channel-"))
                    {
                        string channelName = ch.OuterXml;
                        // The whole outer XML of the channel is searched for the phrase, so it
                        // selects the channel wherever it appears inside, in an attribute or in
                        // content.
                        if (channelName.Contains("IEC61850 Peer Server"))
                        {
                            foreach (XmlNode prm in ch.ChildNodes)
                            {
                                if (prm.NodeType == XmlNodeType.Element && prm.Name.StartsWith("PRM"))
                                {
                                    // The IEDNAME text is replaced only when it equals the old
                                    // name read from the channel object, but the value read here
                                    // feeds the TAG4 replacements that follow in document order
                                    // whether or not it matched.
                                    mmsServerEntityNode = prm.SelectSingleNode(".//P3 [@Type='IEDNAME']");

                                    oldIedNameInUI = mmsServerEntityNode.InnerText.Trim();
                                    if (oldIedNameInUI == oldIedName)
                                        mmsServerEntityNode.InnerText = IedName;

                                }
                                if (prm.NodeType == XmlNodeType.Element && prm.Name.StartsWith("Node_"))
                                {
                                    // The node number comes from the tag, e.g. Node_3 gives 3, so
                                    // that only Node_3Profile children are searched; a suffix that
                                    // is not a number makes Convert.ToUInt32 throw.
                                    uint nodeId = Convert.ToUInt32(prm.Name.Replace("Node_", string.Empty));
                                    foreach (XmlNode node in prm.ChildNodes)
                                    {
                                        if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Node_" + nodeId + "Profile"))
                                        {
                                            foreach (XmlNode node1 in node.ChildNodes)
                                            {
                                                if (node1.NodeType == XmlNodeType.Element && node1.Name.StartsWith("Row"))
                                                {
                                                    XmlNode node3 = node1.SelectSingleNode(".//TAG4 [@Type='key4']");
                                                    if (node3 != null)
                                                    {
                                                        // String.Replace changes every occurrence as a
                                                        // substring: with old name IED1 and new name IED2,
                                                        // IED1LD0/XCBR1 becomes IED2LD0/XCBR1. An empty old
                                                        // name makes Replace throw ArgumentException.
                                                        node3.InnerText = node3.InnerText.Replace(oldIedNameInUI, IedName);
                                                    }
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The mapping section under the first ID1 element is optional; when it is missing
                // or empty, only the channel edits go into the saved file.
                XmlNode TAGKEY = doc1.SelectSingleNode("//ID1");
                if (TAGKEY != null && TAGKEY.ChildNodes.Count != 0)
                {
                    foreach (XmlNode Objectnode in TAGKEY.ChildNodes)
                    {
                        if (Objectnode.NodeType == XmlNodeType.Element && (Objectnode.Name.StartsWith("M") || Objectnode.Name.StartsWith("S")))
                        {
                            foreach (XmlNode row in Objectnode.ChildNodes)
                            {
                                // Only SRow and MRow children of the M* and S* object elements
                                // count as mapping rows.
                                if (row.NodeType == XmlNodeType.Element && (row.Name.StartsWith("SRow") || row.Name.StartsWith("MRow"))) // Row
                                {
                                    foreach (XmlNode MapPrm in row.ChildNodes)
                                    {
                                        if (MapPrm.NodeType == XmlNodeType.Element && MapPrm.Name.StartsWith("MAP")) // Channel
                                        {
                                            string channelName = MapPrm.OuterXml;
                                            // Same outer-XML phrase test as for channels, applied
                                            // to each MAP element.
                                            if (channelName.Contains("IEC61850 Peer Server"))
                                            {
                                                foreach (XmlNode mapRow in MapPrm.ChildNodes)
                                                {
                                                    if (mapRow.NodeType == XmlNodeType.Element && mapRow.Name.StartsWith("Row"))
                                                    {
                                                        // Every Row under a matching MAP must contain a TAG4
                                                        // element with Type key4, because node5 is used here
                                                        // without a null check.
                                                        XmlNode node5 = mapRow.SelectSingleNode(".//TAG4 [@Type='key4']");

                                                        node5.InnerText = node5.InnerText.Replace(oldIedNameInUI, IedName);

                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The configuration file is rewritten on every call that gets this far with a
                // device ID, even when nothing matched.
                doc1.Save(configFile);
            }
        }

        /// <summary>
        /// Sets the new IED name on the first IEC61850_Server channel of the device through
        /// modifyIEDName and returns that channel's element key. The loop stops at that channel, so
        /// any later channels of the same protocol keep their name. Without such a channel nothing
        /// changes and the result is empty. The cast expects every channel of that protocol type to
        /// be an IEC61850ServerChannel.
        /// </summary>
        public static string updateChannelObject(string devID, string protocolName, string IedName)
        {
            string iedRefName=string.Empty;
            DeviceController devCtrlr = ConfigurationController.Instance().GetDeviceController(devID);
            List<Channel> channelList = devCtrlr.GetAllChannels();
            {
                foreach (Channel chObj in channelList)
                {
                    if (chObj.ProtocolType == EasyConnect.GlobalData.ProtocolList.getProtocol("IEC61850_Server"))
                    {
                        IEC61850ServerChannel iec61850ServerChannel = (IEC61850ServerChannel)chObj;
                        iec61850ServerChannel.modifyIEDName(ConfigurationController.Instance(), IedName);
                        iedRefName = iec61850ServerChannel.Elementkey;
                        break;
                    }
                }
            }
            return iedRefName;
        }

        /// <summary>
        /// Static wrapper; the argument is the full SCL path that checkIEC61850ServerSCLDatamapFile
        /// has just confirmed to exist.
        /// </summary>
        public static void createIEDMMSTagFile(string sclFileName)
        {
            ConfigurationController.Instance().CreateIEDMMSTagFile(sclFileName);
        }

        /// <summary>
        /// Settles which XML and DB files a later step reads. With a device ID, both start from
        /// that device's project configuration. A selectedFile other than the project sentinel then
        /// overrides them: a .db file (any letter case) stays the DB path and is handed, with a
        /// temp Config.xml path, to DBToXmlConverter.initializeBasics, which makes that Config.xml
        /// the XML path; any other file becomes the XML path and leaves DBconfigFile as it was.
        /// </summary>
        public static void getConfigFile(string devID, string selectedFile, ref string configFile, ref string DBconfigFile)
        {
            if (!string.IsNullOrEmpty(devID))
            {
                configFile = ConfigurationController.Instance().GetDeviceConfigFile(devID);
                // The last four characters are swapped for .db, e.g. dev1.xml gives dev1.db, which
                // assumes a four-character extension.
                DBconfigFile = configFile.Substring(0, configFile.Length - 4) + ".db";
            }
            if (selectedFile != FROM_PROJECT_FILE)
            {
                if (selectedFile.ToLower().EndsWith(".db"))
                {
                    string tempDir = Path.GetTempPath();

                    // Every .db selection uses this same temp path for its XML.
                    configFile = tempDir + "Config.xml";

                    DBToXmlConverter conv = new DBToXmlConverter();
                    conv.initializeBasics(selectedFile, configFile, tempDir);
                    DBconfigFile = selectedFile;
                }
                else
                {
                    configFile = selectedFile;
                }
            }
        }

        /// <summary>
        /// Sets the HSBT parameter of the first HSB_Master station on the device that owns
        /// elementKey, through the device controller's ModifyParameter as a MODIFY update. With an
        /// empty key, no converter or no HSB_Master station, nothing happens. After a change, the
        /// configFile entry in common.settings is refreshed for the device named by its devID
        /// entry, which need not be the device found from elementKey.
        /// </summary>
        public static void setHSBTye(string elementKey, string HSBType , EasyConnect.GlobalData.DownloadParams common)
        {
            Station HSBStation = null;
            if (!string.IsNullOrEmpty(elementKey))
            {
                string devID = GlobalData.KeyGenerator.GetDeviceID(elementKey);
                Converter conv = ConfigurationController.Instance().GetConverterObj(devID);
                if (conv != null)
                {
                    List<Station> stations = conv.GetAllStations();
                    foreach (Station station in stations)
                    {
                        if (station.ProtocolType == EasyConnect.GlobalData.ProtocolList.getProtocol("HSB_Master"))
                        {
                            HSBStation = station;
                            break;
                        }
                    }
                }
            }
            if (HSBStation != null)
            {
                Parameter hsbTypeObj = (Parameter)HSBStation.Parameters["HSBT"];
                List<Parameter> othrParams = new List<Parameter>();
                othrParams.Add(hsbTypeObj);
                ConfigurationController.Instance().GetDeviceController(GlobalData.KeyGenerator.GetDeviceID(elementKey)).ModifyParameter(HSBStation.Elementkey, hsbTypeObj, HSBType, out othrParams, GlobalData.UpdateType.MODIFY);
                // The settings must contain a devID entry; when it is non-empty, configFile in the
                // same settings is replaced with that device's configuration file path.
                if (!string.IsNullOrEmpty(common.settings["devID"]))
                {
                    common.settings["configFile"] = ConfigurationController.Instance().GetDeviceConfigFile(common.settings["devID"]);
                }
            }

        }

        public static string getEventAndAlarmDBFolder(string devID)
        {
            return ProjectFileController.Instance().GetEventAndAlarmDBFolder(devID);
        }

        public static List<string> getDialupFiles(string devID, string elementKey)
        {
            return ConfigurationController.Instance().GetDialupFiles(devID, elementKey);
        }

        public static List<string> getDialinFiles(string devID, string elementKey,string folderName)
        {
            return ConfigurationController.Instance().GetDialinFiles(devID ,elementKey,folderName);
        }

        public static List<string> getSNMPFiles(string devID, string elementKey)
        {
            return ConfigurationController.Instance().GetSNMPFiles(devID, elementKey);
        }

        /// <summary>
        /// Maps an option string to a capability check. Dialup, VPN, NAT, HMI and PORTFWD are
        /// decided by the converter model alone, while TLS asks the configuration controller about
        /// this element key. Any other string, including a different letter case such as vpn,
        /// returns false. The element must resolve to a Converter, because the cast runs before the
        /// switch.
        /// </summary>
        public static bool isDeviceFeatureSupported(string option,string elementKey)
        {
            Converter converter = (Converter)ECObjectController.getGenericObject(elementKey);
            switch (option)
            { 
                case "Dialup":
                     return GlobalData.GenericFunctions.SupportDialup(converter.converterType);
                case "VPN":
                     return GlobalData.GenericFunctions.SupportVPN(converter.converterType);
                case "NAT":
                     return GlobalData.GenericFunctions.SupportNATPolicies(converter.converterType);
                case "HMI":
                    return GlobalData.GenericFunctions.SupportHMI(converter.converterType);
                case "TLS":
                    return ConfigurationController.Instance().getEncryptionChannels(elementKey);
                case "PORTFWD":
                    return GlobalData.GenericFunctions.SupportPORTFWD(converter.converterType);
            }
            return false;
        }
                
        /// <summary>
        /// Goes through the configurator view of the cached configuration controller, passing the
        /// key and the expand flag unchanged.
        /// </summary>
        public void selectTreeItem(string eleKey , bool isExpand)
        {
            configCtrlr.GetConfigurator().SelectTreeItem(eleKey , isExpand);
        }

        public void RefreshSelectedTreeNode()
        {
            configCtrlr.GetConfigurator().RefreshSelectedTreeNode();
        }

        /// <summary>
        /// Repackages a zip as a .tar.gz: it extracts the zip into a new, randomly named temp
        /// folder and then packs that folder into a file beside the zip. Path.ChangeExtension
        /// replaces only the last extension, so C:\out\pkg.zip gives C:\out\pkg.tar.gz, which the
        /// method returns.
        /// </summary>
        public static string changeZipFolderToTar(string zipFolderpath)
        {
            string tempfolderPath = Path.GetTempPath() + Path.GetRandomFileName();
            // A leftover folder with the same random name is removed so that extraction starts
            // from an empty folder.
            if (Directory.Exists(tempfolderPath))
                Directory.Delete(tempfolderPath, true);
            Directory.CreateDirectory(tempfolderPath);
            GlobalData.GenericFunctions.ExtractZipFolder(zipFolderpath, tempfolderPath);
            string extractedFolderPath = Path.ChangeExtension(zipFolderpath, ".tar.gz");
            GlobalData.GenericFunctions.CreateTarGZ(extractedFolderPath, tempfolderPath);
            return extractedFolderPath;
        }

        /// <summary>
        /// Writes one XML file for each configuration channel whose Name is in validProtcols, into
        /// a fresh CustomProtocols folder under the temp path, and returns that folder. Each file,
        /// channelN.xml with N from the Channel-N tag, holds a copy of the channel plus the mapping
        /// rows that refer to it. For each MAP element whose SNODE, or else MNODE, starts with
        /// "Channel-N ", the MAP's parent element is copied under the matching device's Profile
        /// element in the copy. An absent or empty CONFIGURATION returns an empty string after the
        /// folder was already recreated.
        /// </summary>
        public static string customProtocolFiles(List<string> validProtcols, string configFile)
        {
            string tmpDir = Path.GetTempPath() + "CustomProtocols\\";
            // Deleting and recreating the folder on each call drops the files of earlier runs, so
            // only this configuration's channels end up in it.
            if (Directory.Exists(tmpDir)) Directory.Delete(tmpDir, true);
            Directory.CreateDirectory(tmpDir);

            XmlDocument doc = new XmlDocument();
            doc.Load(configFile);

            XmlNode node = doc.SelectSingleNode("//CONFIGURATION");
            if (node == null || node.ChildNodes.Count < 1) return string.Empty;

            // The CONVERSION element is optional; without it the channel files carry no mapping
            // rows.
            XmlNode convOptmNode = doc.SelectSingleNode("//CONVERSION");
            foreach (XmlNode ch in node.ChildNodes)
            {
                if (ch.NodeType == XmlNodeType.Element && ch.Name.StartsWith("Channel-"))
                {
                    string channelName = ch.Attributes["Name"].Value.Trim();
                    if (ch.NodeType == XmlNodeType.Element && ch.Name.StartsWith("Channel-") && validProtcols.Contains(channelName))
                    {
                        // The tag suffix is the channel number, e.g. Channel-12 gives 12 and the
                        // file channel12.xml.
                        int channelNo = Convert.ToInt32(ch.Name.Replace("Channel-", string.Empty));
                        string configFileName = tmpDir + "channel" + channelNo + ".xml";

                        XmlDocument docChannel = new XmlDocument();
                        XmlNode channelNode = docChannel.ImportNode(ch, true);
                        docChannel.AppendChild(channelNode);

                        if (convOptmNode != null)
                        {
                            // The query starts with //, so it finds MAP-named elements anywhere in
                            // the document, not only under CONVERSION; the StartsWith check below
                            // then drops names that merely contain MAP somewhere else.
                            XmlNodeList mapNodes = convOptmNode.SelectNodes("//*[contains(name(),'MAP')]");
                            foreach (XmlNode mapNode in mapNodes)
                            {
                                if (mapNode.NodeType == XmlNodeType.Element && mapNode.Name.StartsWith("MAP"))
                                {
                                    XmlAttribute channelAttribute = null;
                                    // SNODE takes precedence, and MNODE is used only when SNODE is
                                    // absent.
                                    if (mapNode.Attributes["SNODE"] != null)
                                    {
                                        channelAttribute = mapNode.Attributes["SNODE"];
                                    }
                                    else if (mapNode.Attributes["MNODE"] != null)
                                    {
                                        channelAttribute = mapNode.Attributes["MNODE"];
                                    }
                                    if (channelAttribute != null)
                                    {
                                        // The trailing space stops Channel-1 from also matching
                                        // references to Channel-10 or Channel-12.
                                        if (channelAttribute.Value.StartsWith("Channel-" + channelNo + " "))
                                        {
                                            // Worked example: channel 3 named Proto with reference
                                            // "Channel-3 Proto_Node_1" gives " Proto_Node_1", then
                                            // "Node_1" once "Proto_" is removed and the text
                                            // trimmed, so the element looked up is Node_1Profile.
                                            string devName = channelAttribute.Value.Replace("Channel-" + channelNo.ToString(), string.Empty);
                                            devName = devName.Replace(channelName + "_", string.Empty).Trim();

                                            XmlNode devNode = docChannel.SelectSingleNode(".//" + devName + "Profile");
                                            // When the copy has no Profile element for the device
                                            // yet, one is created under the first element named
                                            // after the device, after a newline and four tabs of
                                            // whitespace so the saved file keeps its indentation;
                                            // its PNAME attribute and its text are both Profile.
                                            if (devNode == null)
                                            {
                                                XmlNode node1 = docChannel.SelectSingleNode("//" + devName);

                                                XmlElement dVdySetATTELement = docChannel.CreateElement(devName + "Profile");
                                                string NextLineNodeSubText = "\n";
                                                for (int i = 0; i < 4; i++)
                                                {
                                                    NextLineNodeSubText += "\t";
                                                }
                                                XmlText node1Text = docChannel.CreateTextNode(NextLineNodeSubText);

                                                node1.AppendChild(node1Text);
                                                node1.AppendChild(dVdySetATTELement);

                                                dVdySetATTELement.SetAttribute("PNAME", "Profile");
                                                dVdySetATTELement.InnerText = "Profile";
                                            }

                                            devNode = docChannel.SelectSingleNode(".//" + devName + "Profile");
                                            if (devNode != null)
                                            {
                                                // The MAP's parent row is imported whole, so every
                                                // row referencing this channel is appended under the
                                                // device profile in document order.
                                                XmlNode nodeImp = docChannel.ImportNode(mapNode.ParentNode, true);
                                                devNode.AppendChild(nodeImp);
                                            }
                                        }

                                    }
                                }
                            }
                        }

                        // Saved once per channel, after all its mapping rows have been added.
                        docChannel.Save(configFileName);
                    }
                }
            }
            return tmpDir;
        }

        /// <summary>
        /// Compares each CustomProtocolGUID element in configFile with customProtcolList, keyed by
        /// the element's Name attribute. A GUID text equal to the listed value is valid, and its
        /// name is appended to validProtocols, which is never cleared here; any other value counts
        /// as invalid. With an empty devID the file is not read and 0 is returned. A Name missing
        /// from customProtcolList makes the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public static int getInvalidCustomProtocolCount(string configFile, string devID,ref  List<string> validProtocols,Dictionary<string,string> customProtcolList)
        {
            List<string> invalidProtocols = new List<string>();
            if (!string.IsNullOrEmpty(devID))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(configFile);

                XmlNodeList node = doc.SelectNodes("//CustomProtocolGUID");
                foreach (XmlNode ch in node)
                {
                    if (ch.NodeType == XmlNodeType.Element && ch.Name.StartsWith("CustomProtocolGUID"))
                    {
                        string guidName = ch.Attributes["Name"].Value.Trim();
                        if (customProtcolList[guidName] != ch.InnerText.ToString())
                        {
                            invalidProtocols.Add(guidName);
                        }
                        else
                        {
                            validProtocols.Add(guidName);
                        }
                    }
                }

            }
            return invalidProtocols.Count;
        }

        /// <summary>
        /// Judges HMI support from the model recorded for the device that owns elementKey, whereas
        /// isDeviceFeatureSupported with HMI uses the converter object's type; both go through
        /// SupportHMI.
        /// </summary>
        public bool isHMISupportAvail(string elementKey)
        {
            string devID = GlobalData.KeyGenerator.GetDeviceID(elementKey);
            return GlobalData.GenericFunctions.SupportHMI(configCtrlr.GetDeviceModel(devID));
        }


        /// <summary>
        /// Applies an uploaded device configuration according to the boxes in common.CheckedItems.
        /// ImportToconfiguration adds the uploaded file as a new device and stops there.
        /// AppendToDevice merges into the device given by uploadParams deviceID. Certain models
        /// have that device deleted and imported again. Otherwise the protocol side files are
        /// copied, the LAN and HMI files applied, the GENERAL values copied onto the converter and
        /// the protocol configuration updated from xmlConfigDest. SaveToDirectory only reports the
        /// saved file names. Nothing is done when xmlConfigDest does not exist.
        /// </summary>
        public static void loadConfigToTree(CommonValues common, UploadParams uploadParams, string xmlConfigDest, bool isUploadModelAvailable,
                                            List<string> dstWebConfigFiles, List<string> dstWebHMIOtherFiles, string [] dstLanSettings, List<DCCPCommnDefinitions.ReduntantIPInf> teamList)
        {
            
            string devID = string.Empty;
            string eleKey = string.Empty;
            string tempFolderPath = string.Empty;

            XmlDocument doc1 = new XmlDocument();
            if (File.Exists(xmlConfigDest))
            {
                doc1.Load(xmlConfigDest);
                XmlNode node1 = doc1.SelectSingleNode("//GENERAL");
                // The document root must be Converter; otherwise SelectSingleNode("Converter")
                // returns null and the chained call throws.
                XmlNode logConfigNode = doc1.SelectSingleNode("Converter").SelectSingleNode("LOGCONFIG");
                XmlNode timeSyncConfigNode = doc1.SelectSingleNode("Converter").SelectSingleNode("TIMESYNCCONFIG");

                string evAlmConfigPath;
                string IEC61850ServerSclFileFrom;
                string ICCPPeerConfigFileFrom;
                string ICCPPeerOsiFileFrom;
                string SELPeerConfigFileFrom;

                string mxwt = null;
                string contimeout = null;
                string evntWindowsize = null;
                string endbpd = null;
                string dbsip = null;
                string dbpn = null;
                string dbun = null;
                string dbpw = null;
                string loginstData = null;
                string loginstType = null;
                string loginstIntr = null;
                string maxFoldrSize = null;
                string compName = null;

                ConverterList modelToImport;
                // Each of these entries is read unconditionally; an empty side-file path later
                // means that file is skipped.
                string argDevIDToUpdtModel = uploadParams.values["devicetoUpdate"];
                string configFileFrom = uploadParams.values["dstConfigFile"];
                string dstDataLogConfDBFile = uploadParams.values["dstDataLogConfDBFile"];
                string webConfigFilePath = uploadParams.values["webConfigFilePath"];
                string popupConfigFilePath = uploadParams.values["popupConfigFilePath"];
                IEC61850ServerSclFileFrom = uploadParams.values["dstIEC61850Server_SCLFILE"];
                ICCPPeerConfigFileFrom = uploadParams.values["dstICCP_ICCPCON"];
                ICCPPeerOsiFileFrom = uploadParams.values["dstICCP_OSICON"];
                SELPeerConfigFileFrom = uploadParams.values["dstSELDATAFile"];
                string dstSettFile = uploadParams.values["dstSettFile"];

                tempFolderPath = uploadParams.values["tempFolder"];
                // ethCount must parse as an integer; it is passed on to uploadLanSettings
                // unchanged.
                int ethCnt = int.Parse(uploadParams.values["ethCount"]);
                Dictionary<string, string> deviceList = ECWrapper.instance.EC_getConverterList(string.Empty);
                ConverterList modelToUplaod = common.deviceModel;

                // Import mode: doc1 is reloaded from the uploaded configFileFrom, which is added
                // as a new device under the last object key containing Devices; the return at the
                // end of this block skips every later step in this method.
                if (common.CheckedItems["ImportToconfiguration"]) 
                {
                    evAlmConfigPath = null;
                    string loadConfig = null;
                    if (!isUploadModelAvailable)
                    {
                        modelToUplaod = common.deviceModel;
                    }
                    string tempEleKey = string.Empty;
                    // With several keys containing Devices, the last one in the table's
                    // enumeration order wins; with none, tempEleKey stays empty.
                    foreach (KeyValuePair<string, GenericObject> gObjs in ConfigurationController.Instance().GetHtObjects())
                    {
                        if (gObjs.Key.Contains("Devices"))
                        {
                            tempEleKey = gObjs.Key;
                        }
                    }

                    doc1.Load(configFileFrom);
                    node1 = doc1.SelectSingleNode("//GENERAL");
                    if (node1 != null)
                    {
                        XmlNode node2 = node1.SelectSingleNode(".//Model");
                        if (node2 != null)
                        {
                            modelToImport = GlobalData.XmlConstants.GetConverterType(node2.InnerText.Trim());
                        }
                    }
                    // The new device's tree key feeds the event and alarm import and, through
                    // GetDeviceID, the LAN and HMI uploads.
                    TreeItem newTree = ConfigurationController.Instance().ImportDeviceConfigFile(tempEleKey, doc1, false, loadConfig);
                    if (!string.IsNullOrEmpty(dstDataLogConfDBFile) && File.Exists(dstDataLogConfDBFile))
                        EasyConnect.Configuration.ConfigurationController.Instance().ImportEventAndAlarmConfiguration(newTree.key, dstDataLogConfDBFile, true, false);
                    if (common.CheckedItems["Lan Settings"])
                    {
                        ECObjectController.uploadLanSettings(GlobalData.KeyGenerator.GetDeviceID(newTree.key), ethCnt, dstLanSettings,teamList);
                    }
                    // HMI files are applied only when that box is ticked and the selected model
                    // supports HMI: the web server settings are rebuilt from dstSettFile before
                    // the HMI files are copied.
                    if (common.CheckedItems["HMI Files"] && GlobalData.GenericFunctions.SupportHMI(common.selectedDevice))
                    {
                        createWebserverNode(GlobalData.KeyGenerator.GetDeviceID(newTree.key), dstSettFile);
                        uploadHMIFiles(GlobalData.KeyGenerator.GetDeviceID(newTree.key), common.CheckedItems["AppendToDevice"], dstWebConfigFiles, dstWebHMIOtherFiles, webConfigFilePath, popupConfigFilePath, dstSettFile);
                    }
                    return;
                }
                Converter chkM6012 = null;
                // Append mode sets devID and eleKey here for the steps below; without this box
                // both stay empty and the parameter update further down is skipped.
                if (common.CheckedItems["AppendToDevice"])
                {
                    chkM6012 = ConfigurationController.Instance().GetConverterObj(uploadParams.values["deviceID"]);
                    devID = GlobalData.KeyGenerator.GetDeviceID(chkM6012.Elementkey);
                    eleKey = chkM6012.Elementkey;
                    // For these models the existing device is removed from both the tree and the
                    // model, and the uploaded file is imported as a new device under the fixed
                    // parent key Devices$2. The event, LAN and HMI steps of the import mode then
                    // follow, and the method returns.
                    if (modelToUplaod == ConverterList.SYNC2101M1 ||
                        modelToUplaod == ConverterList.SYNC2101M2 ||
                        modelToUplaod == ConverterList.SYNC2101M6 ||
                        modelToUplaod == ConverterList.SYNC2101M7 ||
                        modelToUplaod == ConverterList.SYNC2111M2 ||
                        modelToUplaod == ConverterList.SYNC2111M3 ||
                        modelToUplaod == ConverterList.SYNC1911)
                    {
                        evAlmConfigPath = null;
                        string loadConfig = null;
                        if (!isUploadModelAvailable)
                        {
                            modelToUplaod = common.deviceModel;
                        }

                        doc1.Load(configFileFrom);
                        node1 = doc1.SelectSingleNode("//GENERAL");
                        if (node1 != null)
                        {
                            XmlNode node2 = node1.SelectSingleNode(".//Model");
                            if (node2 != null)
                            {
                                modelToImport = GlobalData.XmlConstants.GetConverterType(node2.InnerText.Trim());
                            }
                        }
                        ConfigurationController.Instance().GetConfigurator().deleteTreeNode(chkM6012.Elementkey, false, argDevIDToUpdtModel);
                        ConfigurationController.Instance().DeleteElement(chkM6012.Elementkey);
                        TreeItem newTree = ConfigurationController.Instance().ImportDeviceConfigFile("Devices$2", doc1, false, loadConfig);
                        if (!string.IsNullOrEmpty(dstDataLogConfDBFile) && File.Exists(dstDataLogConfDBFile))
                            EasyConnect.Configuration.ConfigurationController.Instance().ImportEventAndAlarmConfiguration(GlobalData.KeyGenerator.GetDeviceID(newTree.key), dstDataLogConfDBFile, true, false);
                        if (common.CheckedItems["Lan Settings"])
                        {
                            ECObjectController.uploadLanSettings(GlobalData.KeyGenerator.GetDeviceID(newTree.key), ethCnt, dstLanSettings,teamList);
                        }
                        if (common.CheckedItems["HMI Files"] && GlobalData.GenericFunctions.SupportHMI(common.selectedDevice))
                        {
                            createWebserverNode(GlobalData.KeyGenerator.GetDeviceID(newTree.key), dstSettFile);
                            uploadHMIFiles(GlobalData.KeyGenerator.GetDeviceID(newTree.key), common.CheckedItems["AppendToDevice"], dstWebConfigFiles, dstWebHMIOtherFiles, webConfigFilePath, popupConfigFilePath, dstSettFile);
                        }
                        return;
                    }
                }
                // Each non-empty side-file path is copied into the device's folder for its
                // protocol, creating the folder if needed and overwriting a file of the same name;
                // both ICCP files go to the ICCP_Peer folder and the SEL file to the SEL_Master
                // folder.
                if (common.CheckedItems["ImportToconfiguration"] || common.CheckedItems["AppendToDevice"])
                {
                    if (!string.IsNullOrEmpty(IEC61850ServerSclFileFrom))
                    {
                        string downloadfolderpath = ProjectFileController.Instance().GetProtocolFileFolder(devID, EasyConnect.GlobalData.ProtocolList.getProtocol("IEC61850_Server"));
                        string destFilePath = downloadfolderpath + "\\" + System.IO.Path.GetFileName(IEC61850ServerSclFileFrom);
                        if (!Directory.Exists(downloadfolderpath))
                            Directory.CreateDirectory(downloadfolderpath);
                        File.Copy(IEC61850ServerSclFileFrom, destFilePath, true);
                    }
                    if (!string.IsNullOrEmpty(ICCPPeerConfigFileFrom))
                    {
                        string downloadfolderpath = ProjectFileController.Instance().GetProtocolFileFolder(devID, EasyConnect.GlobalData.ProtocolList.getProtocol("ICCP_Peer"));
                        string destFilePath = downloadfolderpath + "\\" + System.IO.Path.GetFileName(ICCPPeerConfigFileFrom);
                        if (!Directory.Exists(downloadfolderpath))
                            Directory.CreateDirectory(downloadfolderpath);
                        File.Copy(ICCPPeerConfigFileFrom, destFilePath, true);
                    }
                    if (!string.IsNullOrEmpty(ICCPPeerOsiFileFrom))
                    {
                        string downloadfolderpath = ProjectFileController.Instance().GetProtocolFileFolder(devID, EasyConnect.GlobalData.ProtocolList.getProtocol("ICCP_Peer"));
                        string destFilePath = downloadfolderpath + "\\" + System.IO.Path.GetFileName(ICCPPeerOsiFileFrom);
                        if (!Directory.Exists(downloadfolderpath))
                            Directory.CreateDirectory(downloadfolderpath);
                        File.Copy(ICCPPeerOsiFileFrom, destFilePath, true);
                    }
                    if (!string.IsNullOrEmpty(SELPeerConfigFileFrom))
                    {
                        string downloadfolderpath = ProjectFileController.Instance().GetProtocolFileFolder(devID, EasyConnect.GlobalData.ProtocolList.getProtocol("SEL_Master"));
                        string destFilePath = downloadfolderpath + "\\" + System.IO.Path.GetFileName(SELPeerConfigFileFrom);
                        if (!Directory.Exists(downloadfolderpath))
                            Directory.CreateDirectory(downloadfolderpath);
                        File.Copy(SELPeerConfigFileFrom, destFilePath, true);
                    }
                    if (common.CheckedItems["Lan Settings"])
                    {
                        ECObjectController.uploadLanSettings(devID, ethCnt, dstLanSettings,teamList);
                    }

                    if (common.CheckedItems["ImportToconfiguration"] && common.CheckedItems["HMI Files"] && GlobalData.GenericFunctions.SupportHMI(common.selectedDevice))
                    {
                        createWebserverNode(devID, dstSettFile);
                        uploadHMIFiles(devID, common.CheckedItems["AppendToDevice"], dstWebConfigFiles, dstWebHMIOtherFiles, webConfigFilePath, popupConfigFilePath, dstSettFile);
                    }

                    // HMI upload for the append path; isDeviceAppend is true here, so
                    // uploadHMIFiles rebuilds the web server settings once more itself.
                    if (common.CheckedItems["AppendToDevice"] && common.CheckedItems["HMI Files"] && GlobalData.GenericFunctions.SupportHMI(common.selectedDevice))
                    {
                        createWebserverNode(devID, dstSettFile);
                        uploadHMIFiles(devID, common.CheckedItems["AppendToDevice"], dstWebConfigFiles, dstWebHMIOtherFiles, webConfigFilePath, popupConfigFilePath, dstSettFile);
                    }
                }
                // devID is non-empty only in the append path. node1 still refers to GENERAL of
                // xmlConfigDest, because doc1 was reloaded from configFileFrom only in branches
                // that returned.
                if (!string.IsNullOrEmpty(devID) && !string.IsNullOrEmpty(xmlConfigDest))
                {
                    if (node1 != null)
                    {
                        chkM6012 = ConfigurationController.Instance().GetConverterObj(devID);
                        XmlNode node11 = node1.SelectSingleNode(".//LOGINSTDATA");
                        XmlNode node12 = node1.SelectSingleNode(".//LOGINSTTYPE");
                        XmlNode node13 = node1.SelectSingleNode(".//LOGINSTINTR");
                        XmlNode node14 = node1.SelectSingleNode(".//ELWINDOWSIZE");
                        XmlNode node15 = node1.SelectSingleNode(".//MXWT");
                        XmlNode node16 = node1.SelectSingleNode(".//CONTIMEOUT");

                        // Each GENERAL value below follows one pattern: the trimmed text of a
                        // present element goes to the parameter's XmlInnerText, and CellValue gets
                        // either the same text or, for some parameters, GetDisplayValue of it; an
                        // absent element leaves the parameter as it was.
                        if (node16 != null)
                        {
                            contimeout = node16.InnerText.Trim();
                        }
                        if (contimeout != null)
                        {
                            ((Parameter)chkM6012.Parameters["CONTIMEOUT"]).XmlInnerText = contimeout;
                            ((Parameter)chkM6012.Parameters["CONTIMEOUT"]).CellValue = contimeout;
                        }

                        if (node14 != null)
                        {
                            evntWindowsize = node14.InnerText.Trim();
                        }
                        // HandleEventLoggerWindowTag(true) runs before ELWINDOWSIZE is looked up
                        // and set.
                        if (evntWindowsize != null)
                        {
                            chkM6012.HandleEventLoggerWindowTag(true);
                            ((Parameter)chkM6012.Parameters["ELWINDOWSIZE"]).XmlInnerText = evntWindowsize;
                            ((Parameter)chkM6012.Parameters["ELWINDOWSIZE"]).CellValue = evntWindowsize;
                        }

                        if (node15 != null)
                        {
                            mxwt = node15.InnerText.Trim();
                        }
                        if (mxwt != null)
                        {
                            // Unlike CONTIMEOUT or ELWINDOWSIZE, MXWT and CMPNAME are null-checked
                            // and skipped when the converter has no such parameter.
                            Parameter updMxwtParam = (Parameter)chkM6012.Parameters["MXWT"];
                            if (updMxwtParam != null)
                            {
                                updMxwtParam.XmlInnerText = mxwt;
                                updMxwtParam.CellValue = mxwt;
                            }
                        }


                        XmlNode node232 = node1.SelectSingleNode(".//ENDBPD");
                        if (node232 != null)
                        {
                            endbpd = node232.InnerText.Trim();
                        }
                        if (endbpd != null)
                        {
                            ((Parameter)chkM6012.Parameters["ENDBPD"]).XmlInnerText = endbpd;
                            ((Parameter)chkM6012.Parameters["ENDBPD"]).CellValue = ((Parameter)chkM6012.Parameters["ENDBPD"]).GetDisplayValue(endbpd);
                            // ENDBPD "1" enables editing of the four database connection cells;
                            // other values leave their enabled state as it was, so nothing here
                            // disables them.
                            if (endbpd == "1")
                            {
                                Parameter dbsip1 = (Parameter)chkM6012.Parameters["DBSIP"];
                                Parameter dbpn1 = (Parameter)chkM6012.Parameters["DBPN"];
                                Parameter dbun1 = (Parameter)chkM6012.Parameters["DBUN"];
                                ((Parameter)chkM6012.Parameters["DBPW"]).IsCellEnabled = dbun1.IsCellEnabled = dbpn1.IsCellEnabled = dbsip1.IsCellEnabled = true;
                            }
                        }
                        XmlNode node203 = node1.SelectSingleNode(".//DBSIP");
                        if (node203 != null)
                        {
                            dbsip = node203.InnerText.Trim();
                        }
                        if (dbsip != null)
                        {
                            ((Parameter)chkM6012.Parameters["DBSIP"]).XmlInnerText = dbsip;
                            ((Parameter)chkM6012.Parameters["DBSIP"]).CellValue = ((Parameter)chkM6012.Parameters["DBSIP"]).GetDisplayValue(dbsip);
                        }

                        XmlNode node202 = node1.SelectSingleNode(".//DBPN");
                        if (node202 != null)
                        {
                            dbpn = node202.InnerText.Trim();
                        }
                        if (dbpn != null)
                        {
                            ((Parameter)chkM6012.Parameters["DBPN"]).XmlInnerText = dbpn;
                            ((Parameter)chkM6012.Parameters["DBPN"]).CellValue = ((Parameter)chkM6012.Parameters["DBPN"]).GetDisplayValue(dbpn);
                        }

                        XmlNode node2031 = node1.SelectSingleNode(".//DBUN");
                        if (node2031 != null)
                        {
                            dbun = node2031.InnerText.Trim();
                        }
                        if (dbun != null)
                        {
                            ((Parameter)chkM6012.Parameters["DBUN"]).XmlInnerText = dbun;
                            ((Parameter)chkM6012.Parameters["DBUN"]).CellValue = ((Parameter)chkM6012.Parameters["DBUN"]).GetDisplayValue(dbun);
                        }

                        XmlNode node204 = node1.SelectSingleNode(".//DBPW");
                        if (node204 != null)
                        {
                            dbpw = node204.InnerText.Trim();
                        }
                        if (dbpw != null)
                        {
                            ((Parameter)chkM6012.Parameters["DBPW"]).XmlInnerText = dbpw;
                            ((Parameter)chkM6012.Parameters["DBPW"]).CellValue = ((Parameter)chkM6012.Parameters["DBPW"]).GetDisplayValue(dbpw);
                        }
                        // For these six models the PDC event template is loaded from doc1, which
                        // at this point holds xmlConfigDest.
                        if (chkM6012.converterType == ConverterList.SYNC3000S12R6PDC || chkM6012.converterType == ConverterList.SYNC3000S12R2F2 ||
                            chkM6012.converterType == ConverterList.SYNC3000S12R6 || chkM6012.converterType == ConverterList.SYNC4000CCG ||
                            chkM6012.converterType == ConverterList.SYNC4000PDC || chkM6012.converterType == ConverterList.SYNC4000Cloud)
                        {
                            DeviceController devCtrl = ConfigurationController.Instance().GetDeviceController(devID);
                            DeviceXMLController devXMLCtrl = devCtrl.getDeviceXMLCtrlr();
                            if (devXMLCtrl != null) devXMLCtrl.loadPDCEventTemplate(chkM6012, doc1);
                        }

                        if (node11 != null)
                        {
                            loginstData = node11.InnerText.Trim();
                        }
                        if (node12 != null)
                        {
                            loginstType = node12.InnerText.Trim();
                        }
                        if (node13 != null)
                        {
                            loginstIntr = node13.InnerText.Trim();
                        }
                        if (loginstData != null)
                        {
                            ((Parameter)chkM6012.Parameters["LOGINSTDATA"]).XmlInnerText = loginstData;
                            ((Parameter)chkM6012.Parameters["LOGINSTDATA"]).CellValue = ((Parameter)chkM6012.Parameters["LOGINSTDATA"]).GetDisplayValue(loginstData);
                            // LOGINSTDATA "1" enables the type and interval cells, in the same way
                            // as the ENDBPD rule above.
                            if (loginstData == "1")
                            {
                                Parameter loginstType1 = (Parameter)chkM6012.Parameters["LOGINSTTYPE"];
                                ((Parameter)chkM6012.Parameters["LOGINSTINTR"]).IsCellEnabled = loginstType1.IsCellEnabled = true;
                            }
                        }
                        if (loginstType != null)
                        {
                            ((Parameter)chkM6012.Parameters["LOGINSTTYPE"]).XmlInnerText = loginstType;
                            ((Parameter)chkM6012.Parameters["LOGINSTTYPE"]).CellValue = ((Parameter)chkM6012.Parameters["LOGINSTTYPE"]).GetDisplayValue(loginstType);
                        }
                        if (loginstIntr != null)
                        {
                            ((Parameter)chkM6012.Parameters["LOGINSTINTR"]).XmlInnerText = loginstIntr;
                            ((Parameter)chkM6012.Parameters["LOGINSTINTR"]).CellValue = loginstIntr;
                        }

                        XmlNode node17 = node1.SelectSingleNode(".//CMPNAME");
                        if (node17 != null)
                        {
                            compName = node17.InnerText.Trim();
                        }
                        if (compName != null)
                        {
                            Parameter compNameParam = (Parameter)chkM6012.Parameters["CMPNAME"];
                            if (compNameParam != null)
                            {
                                compNameParam.XmlInnerText = compName;
                                compNameParam.CellValue = compName;
                            }
                        }
                        XmlNode node18 = node1.SelectSingleNode(".//MAXFSS");
                        if (node18 != null)
                        {
                            maxFoldrSize = node18.InnerText.Trim();
                        }
                        if (maxFoldrSize != null)
                        {
                            ((Parameter)chkM6012.Parameters["MAXFSS"]).XmlInnerText = maxFoldrSize;
                            ((Parameter)chkM6012.Parameters["MAXFSS"]).CellValue = maxFoldrSize;
                        }
                    }
                    // Runs after the GENERAL values are copied; the device's protocol
                    // configuration is then refreshed from xmlConfigDest, and the event and alarm
                    // database is imported when its file exists.
                    ConfigurationController.Instance().UpdateProtocolConfiguration(devID, xmlConfigDest);
                    if (!string.IsNullOrEmpty(dstDataLogConfDBFile) && File.Exists(dstDataLogConfDBFile))
                        EasyConnect.Configuration.ConfigurationController.Instance().ImportEventAndAlarmConfiguration(devID, dstDataLogConfDBFile, true, false);
                }

                // Lists the main configuration file and each non-empty side file by name in an
                // information box; this block writes no files itself.
                if (common.CheckedItems["SaveToDirectory"])
                {
                    string message = Resource.successfullysavedthefiles;
                    message = message + "\n\n" + (System.IO.Path.GetFileName(configFileFrom));
                    if (!string.IsNullOrEmpty(IEC61850ServerSclFileFrom))
                        message = message + "\n" + System.IO.Path.GetFileName(IEC61850ServerSclFileFrom);
                    if (!string.IsNullOrEmpty(ICCPPeerConfigFileFrom))
                        message = message + "\n" + System.IO.Path.GetFileName(ICCPPeerConfigFileFrom);
                    if (!string.IsNullOrEmpty(ICCPPeerOsiFileFrom))
                        message = message + "\n" + System.IO.Path.GetFileName(ICCPPeerOsiFileFrom);
                    if (!string.IsNullOrEmpty(SELPeerConfigFileFrom))
                        message = message + "\n" + System.IO.Path.GetFileName(SELPeerConfigFileFrom);
                    System.Windows.Forms.MessageBox.Show(message, Resource.filessaved, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            // Every path that reaches this point removes the temp folder, and any failure while
            // removing it is ignored, so it cannot replace the upload's outcome with an error.
            try
            {
                if (Directory.Exists(tempFolderPath))
                    Directory.Delete(tempFolderPath, true);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Rebuilds the device's web server settings file from the WEBHMIEnable Value in
        /// dstSettFile. The target folder is deleted with everything in it and recreated, so
        /// webServr.conf is the only file left there; it holds
        /// WebserverSettings/Webserver1/ENWEBSERVR with the Value copied as it is. Without a
        /// WEBHMISettings element, a WEBHMIEnable under it, or its Value attribute, nothing is
        /// changed.
        /// </summary>
        public static void createWebserverNode(string devID, string dstSettFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(dstSettFile);
            XmlNode node1 = doc.SelectSingleNode(".//WEBHMISettings");
            if (node1 != null)
            {
                XmlNode node2 = node1.SelectSingleNode(".//WEBHMIEnable");
                if (node2 != null)
                {
                    if (node2.Attributes["Value"] != null)
                    {
                        string value1 = node2.Attributes["Value"].Value;
                        string pathfile = ProjectFileController.Instance().GetWebSettingsFolder(devID);
                        XmlDocument wedoc = new XmlDocument();

                        XmlElement wesettings = wedoc.CreateElement("WebserverSettings");
                        wedoc.AppendChild(wesettings);
                        XmlElement webserver = wedoc.CreateElement("Webserver1");
                        wesettings.AppendChild(webserver);
                        XmlElement enweb = wedoc.CreateElement("ENWEBSERVR");
                        enweb.SetAttribute("Value", value1);
                        webserver.AppendChild(enweb);

                        if (Directory.Exists(pathfile)) Directory.Delete(pathfile, true);
                        Directory.CreateDirectory(pathfile);
                        wedoc.Save(pathfile + "\\" + "webServr.conf");
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the device's HMI content. First the existing web server settings object is
        /// removed from the tree and the model, and when appending, the settings file is rebuilt
        /// from dstSettpath. Each .kbd file with a .mimic of the same base name beside it is
        /// copied, with that .mimic and, if present, its .map, into the device's HMI folder; the
        /// web and popup config files and the other HMI files follow. The device controller then
        /// reloads the web server settings in every case.
        /// </summary>
        public static void uploadHMIFiles(string devID, bool isDeviceAppend, List<string> dstWebConfigFiles, List<string> dstWebHMIOtherFiles, string webConfigFilePath, string popupConfigFilePath, string dstSettpath)
        {
            Converter conv = ConfigurationController.Instance().GetConverterObj(devID);
            DeviceController devCtrlr = ConfigurationController.Instance().GetDeviceController(devID);
            string downloadfolderpath = string.Empty;
            GenericObject genObj = ConfigurationController.Instance().GetConverterObj(devID).GetWebServrSettingsObj();
            if (genObj != null)
            {
                ConfigurationController.Instance().GetConfigurator().deleteTreeNode(genObj.Elementkey, false, "HMI");
                ConfigurationController.Instance().DeleteElement(genObj.Elementkey);
            }
            if (isDeviceAppend)
            {
                createWebserverNode(devID, dstSettpath);
            }            
            // With one entry or none, nothing is copied and the method goes straight to the
            // reload.
            if (dstWebConfigFiles.Count>1)
            {
                {
                    foreach (string filepath in dstWebConfigFiles)
                    {
                        if (Path.GetExtension(filepath).ToLower() == ".kbd")
                        {
                            string folderpath = Path.GetDirectoryName(filepath);
                            string dfile = folderpath + "\\" + Path.GetFileNameWithoutExtension(filepath) + ".mimic";
                            string dstmapFile = folderpath + "\\" + Path.GetFileNameWithoutExtension(filepath) + ".map";

                            // A .kbd without its .mimic is skipped entirely. downloadfolderpath is
                            // set only once a pair is found, and if none is, it stays empty so the
                            // Directory.Exists checks below skip the config copies.
                            if (File.Exists(dfile))
                            {
                                downloadfolderpath = ProjectFileController.Instance().GetHMIFolder(devID);
                                if (!Directory.Exists(downloadfolderpath))
                                {
                                    Directory.CreateDirectory(downloadfolderpath);
                                }
                                File.Copy(filepath, downloadfolderpath + "\\" + Path.GetFileName(filepath), true);
                                File.Copy(dfile, downloadfolderpath + "\\" + Path.GetFileName(dfile), true);
                                
                                    if (File.Exists(dstmapFile))
                                    {
                                        File.Copy(dstmapFile, downloadfolderpath + "\\" + Path.GetFileName(dstmapFile), true);
                                    }
                            }
                        }
                    }
                    if (Directory.Exists(downloadfolderpath))
                    {
                        // webConfigFilePath is copied without an existence check, so it must exist
                        // once the HMI folder exists; the popup file below is optional.
                        File.Copy(webConfigFilePath, downloadfolderpath + "\\" + Path.GetFileName(webConfigFilePath), true);
                    }
                    if (Directory.Exists(downloadfolderpath))
                    {
                        if (File.Exists(popupConfigFilePath))
                            File.Copy(popupConfigFilePath, downloadfolderpath + "\\" + Path.GetFileName(popupConfigFilePath), true);
                    }
                    //below logic is used for the HMI Image files
                    foreach (string filepath in dstWebHMIOtherFiles)
                    {
                        string folderpath = Path.GetDirectoryName(filepath);
                        
                        // Missing files are skipped, and each existing one overwrites a file of
                        // the same name in the HMI folder.
                        if (File.Exists(filepath))
                        {
                            File.Copy(filepath, downloadfolderpath + "\\" + Path.GetFileName(filepath), true);
                        }
                    }
                }
            }

            ConfigurationController.Instance().GetDeviceController(devID).LoadWebServerSettingsFile();
        }

        /// <summary>
        /// Returns true only when the file loads and has a WEBHMISettings element with a
        /// WEBHMIEnable descendant; a missing file or malformed XML is caught and gives false, just
        /// like an absent element.
        /// </summary>
        public static bool isWebHMIExists(string filepath)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(filepath);
                XmlNode node1 = xmldoc.SelectSingleNode(".//WEBHMISettings");
                if (node1 == null)
                {
                    return false;
                }
                else
                {
                    XmlNode node2 = node1.SelectSingleNode(".//WEBHMIEnable");
                    if (node2 == null)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the element names of the direct children of the first POPUPCONFIG element, in
        /// document order, skipping text, whitespace and comment nodes. Without that element the
        /// list is empty, and a file that fails to load throws.
        /// </summary>
        public static List<string> getpopUpPagenames(String popUpConfigFile)
        {
            List<String> pagenames = new List<string>();
            XmlDocument doc = new XmlDocument();
            doc.Load(popUpConfigFile);

            XmlNode node = doc.SelectSingleNode(".//POPUPCONFIG");

            if (node != null)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    XmlNode node1 = node.ChildNodes[i];
                    if (node1.NodeType == XmlNodeType.Element)
                        pagenames.Add(node1.Name);
                }
            }
            return pagenames;
        }

        /// <summary>
        /// Same as getpopUpPagenames but for the first pageconfig element; the name match is
        /// case-sensitive, so PageConfig would not be found.
        /// </summary>
        public static List<string> getPagenames(String webConfigFilePath)
        {
            List<String> pagenames = new List<string>();
            XmlDocument doc = new XmlDocument();
            doc.Load(webConfigFilePath);

            XmlNode node = doc.SelectSingleNode(".//pageconfig");
            if (node != null)
            {
                for (int i = 0; i < node.ChildNodes.Count; i++)
                {
                    XmlNode node1 = node.ChildNodes[i];
                    if (node1.NodeType == XmlNodeType.Element)
                        pagenames.Add(node1.Name);
                }
            }
            return pagenames;
        }

        /// <summary>
        /// Collects the text of every image element anywhere in the mimic file, in document order,
        /// dropping empty ones and keeping duplicates.
        /// </summary>
        public static List<string> getImageFileNames(string mimicFilepath)
        {
            List<String> imgPath = new List<string>();
            XmlDocument doc = new XmlDocument();
            doc.Load(mimicFilepath);

            XmlNodeList nodelist = doc.SelectNodes("//image");
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node1 = nodelist.Item(i);
                if(!String.IsNullOrEmpty(node1.InnerText))
                imgPath.Add(node1.InnerText);
            }
            return imgPath;
        }

        public bool isHMIAppRunning(string devID)
        {
            return configCtrlr.isHMIAppRunning(devID);
        }

        /// <summary>
        /// Builds an ntp.conf from the first SNTP/NTP Peer channel whose PRM has a PTYPE parameter
        /// with the text NTP. The file starts with two fixed header lines, and then each child of
        /// that channel adds lines. A child whose text contains Server_Node_ adds a fixed server
        /// line and a fudge line with the stratum from its STRALVL. One containing Client_Node_
        /// adds a drift file, fixed fallback lines when no server child exists, then the primary
        /// server and four redundant ones. The file goes to the temp folder and its path is
        /// returned; with no matching channel, or a channel without children, the result is an
        /// empty string and no file is written.
        /// </summary>
        public static string getNtpConf(string configFile)
        {
            string filePath = string.Empty;
            {
                
                List<string> fileContent = new List<string>();
                bool isNtpAvailable = false;
                XmlDocument doc = new XmlDocument();
                doc.Load(configFile);
                XmlNode selChNode = null;
                XmlNode node = doc.SelectSingleNode("//CONFIGURATION");
                // An absent or empty CONFIGURATION returns the empty path without writing
                // anything.
                if (node == null || node.ChildNodes.Count < 1) return filePath;

                foreach (XmlNode ch in node.ChildNodes)
                {
                    if (ch.NodeType == XmlNodeType.Element && ch.Name.StartsWith("Channel-"))
                    {
                        string channelName = ch.Attributes["Name"].Value.Trim();
                        if (ch.NodeType == XmlNodeType.Element && ch.Name.StartsWith("Channel-"))
                        {
                            // Matched as a substring of the Name attribute; the outer loop stops
                            // at the first channel whose PTYPE is NTP.
                            if (channelName.Contains("SNTP/NTP Peer"))
                            {
                                XmlNode prmNode = ch.SelectSingleNode("PRM");

                                foreach (XmlNode node2 in prmNode.ChildNodes)
                                {

                                    if (node2.Attributes["Type"].Value == "PTYPE")
                                    {
                                        if (node2.InnerText == "NTP")
                                        {
                                            isNtpAvailable = true;
                                            selChNode = ch;
                                            break;
                                        }

                                    }
                                }
                                if (isNtpAvailable)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }

                if (selChNode != null)
                {
                    bool isServerAvl = false;
                    bool isServerWrited = false;

                    // This first pass only finds out whether any server child exists, because the
                    // client branch below needs that before it writes its fallback lines.
                    foreach (XmlNode child in selChNode.ChildNodes)
                    {
                        if (child.InnerText.Contains("Server_Node_"))
                        {
                            isServerAvl = true;
                            break;
                        }
                    }
                    
                    foreach (XmlNode child in selChNode.ChildNodes)
                    {
                        // The header is written once, on the first child of any kind, so a channel
                        // without children gives no content.
                        if (!isServerWrited)
                        {
                            fileContent.Add("# Neglect Time Shifts");
                            fileContent.Add("tinker panic 0");
                            isServerWrited = true;
                        }
                        
                        // The test is on the child's whole inner text, so a marker anywhere inside
                        // the child decides its kind; servers are tested first, so a child whose
                        // text contains both markers is handled as a server.
                        if (child.InnerText.Contains("Server_Node_"))
                        {
                          
                                fileContent.Add("#Server config");
                                fileContent.Add("server 127.127.1.0");
                                XmlNode serverNode = child.SelectSingleNode("NPRM");
                                foreach (XmlNode node2 in serverNode.ChildNodes)
                                {
                                    if (node2.Attributes != null)
                                    {
                                        if (node2.Attributes["Type"].Value == "STRALVL")
                                        {
                                            fileContent.Add("fudge 127.127.1.0 stratum " + node2.InnerText);
                                            // Only the first STRALVL parameter is used.
                                            break;
                                        }
                                    }
                                }
                                
                        }
                        else if (child.InnerText.Contains("Client_Node_"))
                        {
                            fileContent.Add("#Client config");
                            fileContent.Add("driftfile  /var/lib/ntp/ntp.drift");
                            // Without a server child, the fallback is written with the fixed
                            // stratum 10 instead of a configured one.
                            if (!isServerAvl)
                            {
                                fileContent.Add("server 127.127.1.0");
                                fileContent.Add("fudge 127.127.1.0 stratum 10");
                            }
                            string ipAdd = string.Empty;

                            string minPoll = string.Empty;
                            string maxPoll = string.Empty;

                            string redIP1 = string.Empty;
                            string redIP2 = string.Empty;
                            string redIP3 = string.Empty;
                            string redIP4 = string.Empty;

                            XmlNode clentNode = child.SelectSingleNode("NPRM");

                            foreach (XmlNode node2 in clentNode.ChildNodes)
                            {
                                if (node2.Attributes != null)
                                {
                                    switch (node2.Attributes["Type"].Value)
                                    {
                                        case "IP":
                                            ipAdd = node2.InnerText;
                                            break;
                                        case "MINPOLL":
                                            minPoll = node2.InnerText;
                                            break;
                                        case "MAXPOLL":
                                            maxPoll = node2.InnerText;
                                            break;
                                        case "REDIP1":
                                            redIP1 = node2.InnerText;
                                            break;
                                        case "REDIP2":
                                            redIP2 = node2.InnerText;
                                            break;
                                        case "REDIP3":
                                            redIP3 = node2.InnerText;
                                            break;
                                        case "REDIP4":
                                            redIP4 = node2.InnerText;
                                            break;
                                        
                                    }
                                }
                            }
                            
                            // Values are written as they are: for IP value X, MINPOLL 4 and
                            // MAXPOLL 6 the line reads "server X minpoll 4 maxpoll 6", and all
                            // four redundant lines appear even when unset, an empty REDIP2 giving
                            // just "server ".
                            fileContent.Add("server " + ipAdd + " minpoll " + minPoll + " maxpoll " + maxPoll);
                            fileContent.Add("server " + redIP1);
                            fileContent.Add("server " + redIP2);
                            fileContent.Add("server " + redIP3);
                            fileContent.Add("server " + redIP4);
                            
                        }
                    }
                }

                // Lines are joined with \n, including after the last one, and File.WriteAllText
                // replaces any earlier ntp.conf at that path.
                if (fileContent.Count > 0)
                {
                    filePath = Path.GetTempPath() + "\\ntp.conf";
                    string content1 = string.Empty;
                    foreach (string s in fileContent)
                    {
                        content1 += s + "\n";
                    }
                    File.WriteAllText(filePath, content1);
                }
            }
            return filePath;
        }
        
        public static string authUsr = string.Empty;
        public static string authPasswrd = string.Empty;
    }
}
