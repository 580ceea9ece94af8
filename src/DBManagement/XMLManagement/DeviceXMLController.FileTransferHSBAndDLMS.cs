/*
 * Maps file-transfer, HSB-interface and DLMS station children between an XmlDocument configuration
 * and the device object tree, and saves that document. Each load method finds a per-station
 * container named after the station node, for example Node_3Schedule, takes the number from the
 * end of each child element name, and passes the child's parameters to deviceCtrlr.LoadElement
 * under the right parent object. Each insert method does the reverse: it finds or creates the
 * container under Node_{StationNo} and appends one numbered element with its parameters. Container
 * nodes are cached in fields between insert calls, and several load methods clear those caches.
 * Saving first rebuilds the custom protocol GUID list and the GENERAL counts, then writes the
 * file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.GlobalData;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Loads file-transfer tags from the NPRM/FHPRM node under the station and does nothing
        /// when that node is absent. Each FHTAG child becomes an FHTAG element of stationObj,
        /// numbered by its name suffix.
        /// </summary>
        private void loadFileTransfer(XmlNode stationNode,
                                      GenericObject stationObj,
                                      string protocolType)
        {
            XmlNode fhprmNode = stationNode.SelectSingleNode(".//NPRM/FHPRM");

            if (fhprmNode != null)
            {
                int elementNo;
                Hashtable paramList;

                foreach (XmlNode fhtagNode in fhprmNode.ChildNodes)
                {
                    // Only children whose name begins with FHTAG are loaded; other children of
                    // FHPRM are skipped.
                    if (fhtagNode.Name.Substring(0, 5).CompareTo("FHTAG") == 0)
                    {
                        // The number is the rest of the name, so FHTAG12 yields element 12.
                        elementNo = Convert.ToInt32(fhtagNode.Name.Replace("FHTAG", string.Empty));
                        paramList = getParameters(fhtagNode, ElementType.FHTAG, protocolType);
                        deviceCtrlr.LoadElement(stationObj, ElementType.FHTAG, protocolType, paramList, Convert.ToUInt32(elementNo));
                    }
                }
            }
        }

        /// <summary>
        /// Writes one schedule as Schedule{ScheduleNumber} with its parameters inside the station's
        /// Node_{StationNo}Schedule container, and creates that container on first use. Its layout
        /// is what loadScheduleAndTask and loadScheduleAndFolder read back.
        /// </summary>
        private void insertSchedule(Schedule schedule)
        {
            Station parentStation = (Station)schedule.Parent;
            string stationScheduleNodeName;

            // stationScheduleNode is cached across calls. It is reused only while its parent
            // element's name equals the station's Name, so consecutive schedules of one station
            // skip the lookups. A schedule of another station, or a cleared or detached cache,
            // forces a fresh search.
            if (   this.stationScheduleNode == null
                || this.stationScheduleNode.ParentNode == null
                || this.stationScheduleNode.ParentNode.Name != parentStation.Name )
            {
                // This also resets the shared stationNode field, which the other insert methods
                // set in the same way.
                this.stationNode = this.configNode.SelectSingleNode(string.Format(@"//Node_{0}", parentStation.StationNo));

                stationScheduleNodeName = string.Format(@"Node_{0}Schedule",
                                                        parentStation.StationNo);

                this.stationScheduleNode = this.stationNode.SelectSingleNode(".//" + stationScheduleNodeName);

                if (this.stationScheduleNode == null)
                {
                    // A container is created only when the station has none, so schedules already
                    // stored in an existing container are kept.
                    this.stationScheduleNode = this.xmlDoc.CreateElement(stationScheduleNodeName);

                    // The last argument rises by one per nesting level: 4 for station containers,
                    // 5 for numbered children and 6 for their parameters.
                    appendChildNode(this.stationNode, this.stationScheduleNode, 4);
                }
            }

            // Each call appends a new node; an existing Schedule node with the same number is not
            // searched for or replaced.
            XmlNode scheduleNode = this.xmlDoc.CreateElement(string.Format(@"Schedule{0}", schedule.ScheduleNumber));

            appendChildNode(this.stationScheduleNode, scheduleNode, 5);
            insertParameters(scheduleNode, schedule.Parameters, 6);
        }

        /// <summary>
        /// Loads every schedule of a station and, for each one, the transfers stored under a
        /// separate per-station transfer container. For station node Node_3,
        /// Node_3Schedule/Schedule2 becomes schedule 2 of stationObj. Each TransferK under
        /// Node_3Transfer/Schedule2 then becomes transfer K, whose parent is that schedule object.
        /// </summary>
        private void loadScheduleAndTask(XmlNode stationNode,
                                         GenericObject stationObj,
                                         string protocolType)
        {
            // The path is built from the station node's own name, so it finds the container
            // written by insertSchedule when that name is Node_{StationNo}.
            XmlNode scheduleComNode = stationNode.SelectSingleNode(".//" + stationNode.Name + "Schedule");

            if (scheduleComNode == null)
                return;

            int scheduleNumber;
            Hashtable scheduleParamList;
            GenericObject schedule;

            XmlNode transferComNode;
            int transferNumber;
            Hashtable transferParamList;

            foreach (XmlNode scheduleNode in scheduleComNode.ChildNodes)
            {
                // Text, comment and other non-element children are skipped, as are elements with
                // other names.
                if ( scheduleNode.NodeType != XmlNodeType.Element
                    || !scheduleNode.Name.StartsWith("Schedule") )
                {
                    continue;
                }

                // The schedule number is the rest of the name, so Schedule2 gives 2.
                scheduleNumber = Convert.ToInt32(scheduleNode.Name.Replace("Schedule", string.Empty));
                scheduleParamList = getParameters(scheduleNode, ElementType.Schedule, protocolType);
                // The returned object is kept so that transfers can be attached to it below.
                schedule = this.deviceCtrlr.LoadElement(stationObj, ElementType.Schedule, protocolType, scheduleParamList, Convert.ToUInt32(scheduleNumber));

                // Transfers are matched to their schedule by number, not by position. A schedule
                // with no matching Schedule{n} node under the transfer container gets no
                // transfers.
                transferComNode = stationNode.SelectSingleNode(string.Format(@".//{0}Transfer/Schedule{1}",
                                                                             stationNode.Name,
                                                                             scheduleNumber));

                if (transferComNode != null)
                {
                    foreach (XmlNode transferNode in transferComNode.ChildNodes)
                    {
                        if (transferNode.NodeType != XmlNodeType.Element
                            || !transferNode.Name.StartsWith("Transfer"))
                        {
                            continue;
                        }

                        // For example, Transfer5 gives transfer number 5.
                        transferNumber = Convert.ToInt32(transferNode.Name.Replace("Transfer", string.Empty));
                        transferParamList = getParameters(transferNode, ElementType.Transfer, protocolType);
                        this.deviceCtrlr.LoadElement(schedule, ElementType.Transfer, protocolType, transferParamList, Convert.ToUInt32(transferNumber));
                    }
                }
            }
        }

        /// <summary>
        /// Writes one task as Transfer{TaskNumber} under
        /// Node_{StationNo}Transfer/Schedule{ScheduleNumber}. It creates the container and the
        /// schedule node when they are missing, so the layout matches what loadScheduleAndTask
        /// reads back.
        /// </summary>
        private void insertTask(Task task)
        {
            Schedule schedule = (Schedule)task.Parent;
            Station parentStation = (Station)schedule.Parent;
            string stationTaskNodeName;
            string scheduleNodeName;

            // Applies the same cached-container rule as insertSchedule, here to stationTaskNode.
            if (   this.stationTaskNode == null
                || this.stationTaskNode.ParentNode == null
                || this.stationTaskNode.ParentNode.Name != parentStation.Name )
            {
                this.stationNode = this.configNode.SelectSingleNode(string.Format(@"//Node_{0}", parentStation.StationNo));

                stationTaskNodeName = string.Format(@"Node_{0}Transfer",
                                                        parentStation.StationNo);

                this.stationTaskNode = this.stationNode.SelectSingleNode(".//" + stationTaskNodeName);

                if (this.stationTaskNode == null)
                {
                    this.stationTaskNode = this.xmlDoc.CreateElement(stationTaskNodeName);

                    appendChildNode(this.stationNode, this.stationTaskNode, 4);
                }
            }

            // scheduleNode is shared with insertFolder. When it is set, it is searched again by
            // the schedule's Name under the current transfer container; the result is null if that
            // schedule has no node there yet.
            if (this.scheduleNode != null)
            {
                this.scheduleNode = this.stationTaskNode.SelectSingleNode(".//" + schedule.Name);
            }

            // Falls back to the Schedule{ScheduleNumber} name and creates that node if it is
            // absent, so tasks of the same schedule collect in one node.
            if (   this.scheduleNode == null
                || this.scheduleNode.Name != schedule.Name)
            {
                scheduleNodeName = string.Format(@"Schedule{0}", schedule.ScheduleNumber);

                this.scheduleNode = this.stationTaskNode.SelectSingleNode(".//" + scheduleNodeName);

                if (this.scheduleNode == null)
                {
                    this.scheduleNode = this.xmlDoc.CreateElement(scheduleNodeName);

                    appendChildNode(this.stationTaskNode, this.scheduleNode, 5);
                }
            }

            
            XmlNode taskNode = this.xmlDoc.CreateElement(string.Format(@"Transfer{0}", task.TaskNumber));

            appendChildNode(this.scheduleNode, taskNode, 6);
            insertParameters(taskNode, task.Parameters, 7);
        }

        /// <summary>
        /// Writes one user list as User{UserListNo} with its parameters under Node_{StationNo}User.
        /// It uses the stationUserListNode cache the same way insertSchedule uses its container.
        /// </summary>
        private void insertUserList(FileTransferServerUserList userList)
        {
            Station parentStation = (Station)userList.Parent;
            string stationUserListNodeName;

            if (   this.stationUserListNode == null
                || this.stationUserListNode.ParentNode == null
                || this.stationUserListNode.ParentNode.Name != parentStation.Name )
            {
                this.stationNode = this.configNode.SelectSingleNode(string.Format(@"//Node_{0}", parentStation.StationNo));

                stationUserListNodeName = string.Format(@"Node_{0}User",
                                                        parentStation.StationNo);

                this.stationUserListNode = this.stationNode.SelectSingleNode(".//" + stationUserListNodeName);

                if (this.stationUserListNode == null)
                {
                    this.stationUserListNode = this.xmlDoc.CreateElement(stationUserListNodeName);

                    appendChildNode(this.stationNode, this.stationUserListNode, 4);
                }
            }

            XmlNode userListNode = this.xmlDoc.CreateElement(string.Format(@"User{0}", userList.UserListNo));

            appendChildNode(this.stationUserListNode, userListNode, 5);
            insertParameters(userListNode, userList.Parameters, 6);
        }

        /// <summary>
        /// Loads each User{n} child of the station's ...User container as a UserList element
        /// numbered n, and returns early when the container is missing.
        /// </summary>
        private void loadUserList(XmlNode stationNode,
                                  GenericObject stationObj,
                                  string protocolType)
        {
            XmlNode userList = stationNode.SelectSingleNode(".//" + stationNode.Name + "User");

            if (userList == null)
                return;

            // Clearing the cache makes the next insertUserList search the document again instead
            // of reusing a node found earlier.
            this.stationUserListNode = null;

            int userListNumber;
            Hashtable userParamList;

            foreach (XmlNode userNode in userList.ChildNodes)
            {
                if (   userNode.NodeType != XmlNodeType.Element
                    || !userNode.Name.StartsWith("User") )
                {
                    continue;
                }

                // For example, User3 gives user list number 3.
                userListNumber = Convert.ToInt32(userNode.Name.Replace("User", string.Empty));
                userParamList = getParameters(userNode, ElementType.UserList, protocolType);
                this.deviceCtrlr.LoadElement(stationObj, ElementType.UserList, protocolType, userParamList, Convert.ToUInt32(userListNumber));
            }
        }

        /// <summary>
        /// Writes one folder as Folder{FolderNo} under
        /// Node_{StationNo}Folder/Schedule{ScheduleNumber}. It mirrors insertTask but uses the
        /// folder container, and its layout is what loadScheduleAndFolder reads.
        /// </summary>
        private void insertFolder(FileTransferServerFolder folder)
        {
            Schedule schedule = (Schedule)folder.Parent;
            Station parentStation = (Station)schedule.Parent;
            string stationFolderNodeName;
            string scheduleNodeName;

            if (   this.stationFolderNode == null
                || this.stationFolderNode.ParentNode == null
                || this.stationFolderNode.ParentNode.Name != parentStation.Name )
            {
                this.stationNode = this.configNode.SelectSingleNode(string.Format(@"//Node_{0}", parentStation.StationNo));

                stationFolderNodeName = string.Format(@"Node_{0}Folder",
                                                        parentStation.StationNo);

                this.stationFolderNode = this.stationNode.SelectSingleNode(".//" + stationFolderNodeName);

                if (this.stationFolderNode == null)
                {
                    this.stationFolderNode = this.xmlDoc.CreateElement(stationFolderNodeName);

                    appendChildNode(this.stationNode, this.stationFolderNode, 4);
                }
            }

            // This uses the same scheduleNode field as insertTask, so a node left by a task insert
            // is searched again here under the folder container before it is reused.
            if (this.scheduleNode != null)
            {
                this.scheduleNode = this.stationFolderNode.SelectSingleNode(".//" + schedule.Name);
            }

            if (   this.scheduleNode == null
                || this.scheduleNode.Name != schedule.Name)
            {
                scheduleNodeName = string.Format(@"Schedule{0}", schedule.ScheduleNumber);

                this.scheduleNode = this.stationFolderNode.SelectSingleNode(".//" + scheduleNodeName);

                if (this.scheduleNode == null)
                {
                    this.scheduleNode = this.xmlDoc.CreateElement(scheduleNodeName);

                    appendChildNode(this.stationFolderNode, this.scheduleNode, 5);
                }
            }

            
            XmlNode folderNode = this.xmlDoc.CreateElement(string.Format(@"Folder{0}", folder.FolderNo));

            appendChildNode(this.scheduleNode, folderNode, 6);
            insertParameters(folderNode, folder.Parameters, 7);
        }

        /// <summary>
        /// Follows the same walk as loadScheduleAndTask, but takes child elements from
        /// ...Folder/Schedule{n} and loads them as Folder elements under each schedule. For
        /// example, Node_2Folder/Schedule1/Folder4 becomes folder 4 of schedule 1.
        /// </summary>
        private void loadScheduleAndFolder(XmlNode stationNode,
                                           GenericObject stationObj,
                                           string protocolType)
        {
            XmlNode scheduleComNode = stationNode.SelectSingleNode(".//" + stationNode.Name + "Schedule");

            if (scheduleComNode == null)
                return;

            int scheduleNumber;
            Hashtable scheduleParamList;
            GenericObject schedule;

            XmlNode folderComNode;
            int folderNumber;
            Hashtable folderParamList;

            foreach (XmlNode scheduleNode in scheduleComNode.ChildNodes)
            {
                if ( scheduleNode.NodeType != XmlNodeType.Element
                    || !scheduleNode.Name.StartsWith("Schedule") )
                {
                    continue;
                }

                // The schedule number is the rest of the name; it is also used below to find the
                // matching folder node.
                scheduleNumber = Convert.ToInt32(scheduleNode.Name.Replace("Schedule", string.Empty));
                scheduleParamList = getParameters(scheduleNode, ElementType.Schedule, protocolType);
                schedule = this.deviceCtrlr.LoadElement(stationObj, ElementType.Schedule, protocolType, scheduleParamList, Convert.ToUInt32(scheduleNumber));

                folderComNode = stationNode.SelectSingleNode(string.Format(@".//{0}Folder/Schedule{1}",
                                                                           stationNode.Name,
                                                                           scheduleNumber));

                if (folderComNode != null)
                {
                    foreach (XmlNode folderNode in folderComNode.ChildNodes)
                    {
                        if (folderNode.NodeType != XmlNodeType.Element
                            || !folderNode.Name.StartsWith("Folder"))
                        {
                            continue;
                        }

                        // For example, Folder4 gives folder number 4.
                        folderNumber = Convert.ToInt32(folderNode.Name.Replace("Folder", string.Empty));
                        folderParamList = getParameters(folderNode, ElementType.Folder, protocolType);
                        this.deviceCtrlr.LoadElement(schedule, ElementType.Folder, protocolType, folderParamList, Convert.ToUInt32(folderNumber));
                    }
                }
            }
        }

        /// <summary>
        /// Writes one LAN interface as Interface{InterfaceNo} under Node_{StationNo}Interface.
        /// insertHSBTeamingInterface writes into the same container with the same naming, so on
        /// reload loadHSBInterface tells the two kinds apart only by interface number and converter
        /// model.
        /// </summary>
        private void insertHSBInterface(HSBMasterInterface intrface)
        {
            Station parentStation = (Station)intrface.Parent;
            string parentInterfaceNodeName;

            if (   this.stationInterfaceNode == null
                || this.stationInterfaceNode.ParentNode == null
                || this.stationInterfaceNode.ParentNode.Name != parentStation.Name )
            {
                this.stationNode = this.configNode.SelectSingleNode(string.Format(@"//Node_{0}", parentStation.StationNo));

                parentInterfaceNodeName = string.Format(@"Node_{0}Interface",
                                                        parentStation.StationNo);

                this.stationInterfaceNode = this.stationNode.SelectSingleNode(".//" + parentInterfaceNodeName);

                if (this.stationInterfaceNode == null)
                {
                    this.stationInterfaceNode = this.xmlDoc.CreateElement(parentInterfaceNodeName);

                    appendChildNode(this.stationNode, this.stationInterfaceNode, 4);
                }
            }
            
            XmlNode interfaceNode = this.xmlDoc.CreateElement(string.Format(@"Interface{0}", intrface.InterfaceNo));

            appendChildNode(this.stationInterfaceNode, interfaceNode, 5);
            insertParameters(interfaceNode, intrface.Parameters, 6);
        }

        /// <summary>
        /// Teaming counterpart of insertHSBInterface; it shares the stationInterfaceNode cache and
        /// the Interface{n} naming.
        /// </summary>
        private void insertHSBTeamingInterface(HSBRedundantInterface intrface)
        {
            Station parentStation = (Station)intrface.Parent;
            string parentInterfaceNodeName;

            if (   this.stationInterfaceNode == null
                || this.stationInterfaceNode.ParentNode == null
                || this.stationInterfaceNode.ParentNode.Name != parentStation.Name )
            {
                this.stationNode = this.configNode.SelectSingleNode(string.Format(@"//Node_{0}", parentStation.StationNo));

                parentInterfaceNodeName = string.Format(@"Node_{0}Interface",
                                                        parentStation.StationNo);

                this.stationInterfaceNode = this.stationNode.SelectSingleNode(".//" + parentInterfaceNodeName);

                if (this.stationInterfaceNode == null)
                {
                    this.stationInterfaceNode = this.xmlDoc.CreateElement(parentInterfaceNodeName);

                    appendChildNode(this.stationNode, this.stationInterfaceNode, 4);
                }
            }

            XmlNode interfaceNode = this.xmlDoc.CreateElement(string.Format(@"Interface{0}", intrface.InterfaceNo));

            appendChildNode(this.stationInterfaceNode, interfaceNode, 5);
            insertParameters(interfaceNode, intrface.Parameters, 6);
        }

        /// <summary>
        /// Loads each Interface{n} child of the station's ...Interface container as either a
        /// Teaming or a LanIterface element. It then rebuilds the choices of the station's DEFGWIF
        /// parameter from the interfaces the station now has.
        /// </summary>
        private void loadHSBInterface(XmlNode stationNode,
                                      GenericObject stationObj,
                                      string protocolType)
        {
            XmlNode userList = stationNode.SelectSingleNode(".//" + stationNode.Name + "Interface");

            if (userList == null)
                return;

            // Clears the cache so that the next interface insert searches the document again.
            this.stationInterfaceNode = null;

            int intrfceNumber;
            bool isNonTeamingIntrface;
            string model;
            Hashtable paramList;

            foreach (XmlNode intrfceNode in userList.ChildNodes)
            {
                if (   intrfceNode.NodeType != XmlNodeType.Element
                    || !intrfceNode.Name.StartsWith("Interface") )
                {
                    continue;
                }

                // For example, Interface5 gives 5; this number also decides the element type
                // below.
                intrfceNumber = Convert.ToInt32(intrfceNode.Name.Replace("Interface", string.Empty));
                isNonTeamingIntrface = true;
                // The model is read from the Model parameter of the Converter ancestor for every
                // element, and is compared as text below.
                model = ((Parameter)stationObj.GetParent(ElementType.Converter).Parameters["Model"]).XmlInnerText;

                // For models 35 and 37, interface numbers 6 and above load as teaming; lower
                // numbers stay LAN.
                if (model == "35" || model == "37")
                {
                    if (intrfceNumber >= 6)
                    {
                        isNonTeamingIntrface = false;
                        paramList = getParameters(intrfceNode, ElementType.Teaming, protocolType);
                        this.deviceCtrlr.LoadElement(stationObj, ElementType.Teaming, protocolType, paramList, Convert.ToUInt32(intrfceNumber));
                    }
                }

                // For models 36 and 40 the threshold is 4, so Interface5 loads as Teaming and
                // Interface3 as LanIterface.
                if (model == "36" || model == "40")
                {
                    if (intrfceNumber >= 4)
                    {
                        isNonTeamingIntrface = false;
                        paramList = getParameters(intrfceNode, ElementType.Teaming, protocolType);
                        this.deviceCtrlr.LoadElement(stationObj, ElementType.Teaming, protocolType, paramList, Convert.ToUInt32(intrfceNumber));
                    }
                }

                // For models 41 and 48 the threshold is 2. For any other model no branch matches,
                // and every interface loads as LAN.
                if (model == "41" || model == "48")
                {
                    if (intrfceNumber >= 2)
                    {
                        isNonTeamingIntrface = false;
                        paramList = getParameters(intrfceNode, ElementType.Teaming, protocolType);
                        this.deviceCtrlr.LoadElement(stationObj, ElementType.Teaming, protocolType, paramList, Convert.ToUInt32(intrfceNumber));
                    }
                }

                // This is still true only when no model branch claimed the interface, so each
                // interface is loaded once.
                if (isNonTeamingIntrface)
                {
                    paramList = getParameters(intrfceNode, ElementType.LanIterface, protocolType);
                    this.deviceCtrlr.LoadElement(stationObj, ElementType.LanIterface, protocolType, paramList, Convert.ToUInt32(intrfceNumber));
                }
            }

            // The list is cleared first so that repeated loads do not duplicate entries, and "No
            // Change" is always the first choice.
            Parameter prmtr = (Parameter)stationObj.Parameters["DEFGWIF"];

            prmtr.DisplayList.Clear();
            prmtr.DisplayList.Add(new ComboBoxRange("No Change", "NoChange"));

            // Walks all children of the station in ChildList order, including any added before
            // this call. Each LAN or teaming child adds its IFACE cell value with ":0" appended,
            // so a value X becomes X:0.
            foreach (GenericObject elmnt in stationObj.ChildList)
            {
                if (elmnt.ElementType == ElementType.LanIterface)
                {
                    HSBMasterInterface intrfce = (HSBMasterInterface)elmnt;
                    prmtr.DisplayList.Add(new ComboBoxRange(((Parameter)intrfce.Parameters["IFACE"]).CellValue + ":0"));
                }
                else if (elmnt.ElementType == ElementType.Teaming)
                {
                    HSBRedundantInterface intrfce = (HSBRedundantInterface)elmnt;
                    prmtr.DisplayList.Add(new ComboBoxRange(((Parameter)intrfce.Parameters["IFACE"]).CellValue + ":0"));
                }
            }
        }

        /// <summary>
        /// Removes parent from its own parent when none of its child nodes has a name starting with
        /// searchString, and returns true in that case. Otherwise it leaves parent in place and
        /// returns false. A parent with no children at all is removed, so it must itself have a
        /// parent node.
        /// </summary>
        private bool deleteNodeIfNoChildsExist(XmlNode parent,
                                               string searchString)
        {
            bool isElementExist = false;

            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node.Name.StartsWith(searchString))
                {
                    isElementExist = true;
                    break;
                }
            }

            if ( ! isElementExist )
            {
                parent.ParentNode.RemoveChild(parent);
            }
            
            return ! isElementExist;
        }

        /// <summary>
        /// Writes chnlCount, maxRowNo and totlaNo as text into ChCount, MAXROW and NPOINTS under
        /// the first GENERAL node. A missing node among those three is skipped rather than created,
        /// and nothing happens when GENERAL is absent.
        /// </summary>
        private void changeGENERALParams(XmlDocument xmlDoc, int chnlCount, int totlaNo, int maxRowNo)
        {
            XmlNode generalNode = xmlDoc.SelectSingleNode("//GENERAL");
            if (generalNode != null)
            {
                XmlNode chCoun = generalNode.SelectSingleNode(".//ChCount");
                if (chCoun != null)
                {
                    chCoun.InnerText = Convert.ToString(chnlCount);
                }

                XmlNode maxiRow = generalNode.SelectSingleNode(".//MAXROW");
                if (maxiRow != null)
                {
                    maxiRow.InnerText = Convert.ToString(maxRowNo);
                }
                XmlNode pointCount = generalNode.SelectSingleNode(".//NPOINTS");
                if (pointCount != null)
                {
                    pointCount.InnerText = Convert.ToString(totlaNo);
                }
            }
        }

        /// <summary>
        /// Rebuilds the CustomProtocolGUIDList node from the Channel- entries of CONFIGURATION. A
        /// channel whose Name maps through ProtocolConstants.readcustomProtocolGUID to a GUID in
        /// the custom protocol table adds a CustomProtocolGUID element. That element holds the GUID
        /// as its text and the channel name as its Name attribute.
        /// </summary>
        private void setCustomGUIDs(XmlDocument xmlDoc)
        {
            XmlNode configGuidList = xmlDoc.SelectSingleNode("//CONFIGURATION");

            // Without a CONFIGURATION node that has children, the existing GUID list is left
            // untouched.
            if (configGuidList == null || configGuidList.ChildNodes.Count < 1)
                return;

            // Also stores the table in the protocolIDTableList field, which updateCustomProtocols
            // reads later.
            protocolIDTableList = ProtocolConstants.customProtocolList;

            List<string> guidList = new List<string>();

            // With an empty table, the old GUID list is kept as it is.
            if (protocolIDTableList.Count > 0)
            {
                XmlNode guidListNode = this.xmlDoc.SelectSingleNode("//CustomProtocolGUIDList");
                if (guidListNode != null)
                {
                    // RemoveAll drops the old child entries and attributes, so entries for
                    // channels that are gone do not remain. The node then gets a text child before
                    // the new elements are appended after it.
                    guidListNode.RemoveAll();
                    guidListNode.InnerText = "CustomProtocolGUIDList";

                    foreach (XmlNode node in configGuidList.ChildNodes)
                    {
                        if ((node.NodeType == System.Xml.XmlNodeType.Element) && (node.Name.StartsWith("Channel-")))
                        {
                            string _protocolName = node.Attributes["Name"].Value.Trim();

                            string _protocolID = ProtocolConstants.readcustomProtocolGUID(_protocolName);

                            if (protocolIDTableList.ContainsKey(_protocolID))
                            {
                                XmlElement customProtocolGUID = this.xmlDoc.CreateElement("CustomProtocolGUID");
                                // Two channels that map to the same GUID each add their own entry.
                                customProtocolGUID.InnerText = _protocolID.ToString();
                                customProtocolGUID.SetAttribute("Name", _protocolName);
                                appendChildNode(guidListNode, customProtocolGUID, 1);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks that every CustomProtocolGUID listed in tempXMLDoc exists in the custom protocol
        /// table. It returns true when the document has no populated CONFIGURATION or no GUID list.
        /// It throws when any listed GUID is unknown, so it never returns false.
        /// </summary>
        private bool checkCustomGUIDList(XmlDocument tempXMLDoc)
        {
            XmlNode configGuidList = tempXMLDoc.SelectSingleNode("//CONFIGURATION");

            if (configGuidList == null || configGuidList.ChildNodes.Count < 1)
                return true;

            List<string> missingGUIDs = new List<string>();

            // Also refreshes the protocolIDTableList field that updateCustomProtocols reads.
            protocolIDTableList = ProtocolConstants.customProtocolList;

            XmlNode guidList = tempXMLDoc.SelectSingleNode("//CustomProtocolGUIDList");
            if (guidList == null)
                return true;

            foreach (XmlNode node in guidList.ChildNodes)
            {
                if ((node.NodeType == System.Xml.XmlNodeType.Element) && (node.Name.StartsWith("CustomProtocolGUID")))
                {
                    string _protocolName = node.Attributes["Name"].Value.Trim();

                    // The GUID is taken from the element's trimmed inner XML, and an empty table
                    // marks every listed protocol as missing.
                    if (protocolIDTableList.Count == 0 || !protocolIDTableList.ContainsKey(node.InnerXml.ToString().Trim()))
                    {
                        missingGUIDs.Add(_protocolName);
                    }
                }
            }

            // Missing names are collected, but only their count decides the outcome; the exception
            // text does not list them.
            if (missingGUIDs.Count > 0)
            {
                throw new Exception("Some of the custom protocols in the configuration does not exist within Easyconnect. Import the custom protocol database and try again.");
            }

            return true;
        }

        /// <summary>
        /// Replaces the Name attribute of Channel- entries in CONFIGURATION with the table's
        /// protocol name for each GUID listed in CustomProtocolGUIDList. It reads
        /// protocolIDTableList, so setCustomGUIDs or checkCustomGUIDList must assign that field
        /// first.
        /// </summary>
        private void updateCustomProtocols()
        {
            XmlNode configGuidList = xmlDoc.SelectSingleNode("//CONFIGURATION");

            if (configGuidList == null || configGuidList.ChildNodes.Count < 1)
                return;

            XmlNode guidList = xmlDoc.SelectSingleNode("//CustomProtocolGUIDList");

            foreach (XmlNode node in guidList.ChildNodes)
            {
                if ((node.NodeType == System.Xml.XmlNodeType.Element) && (node.Name.StartsWith("CustomProtocolGUID")))
                {
                    // GUIDs that are not in the table are skipped and leave channel names
                    // unchanged.
                    if (protocolIDTableList.ContainsKey(node.InnerText.Trim()))
                    {
                        CustomProcotocolDetails _customProtocolDetails = protocolIDTableList[node.InnerText.Trim()];

                        // Each matching GUID writes its protocol name onto every Channel- element,
                        // so with several matches the name from the last one processed remains.
                        foreach (XmlNode configNode in configGuidList.ChildNodes)
                        {
                            if ((configNode.NodeType == System.Xml.XmlNodeType.Element) && (configNode.Name.StartsWith("Channel-")))
                            {
                                configNode.Attributes["Name"].Value = _customProtocolDetails.protocolName;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes one DLMS association as Association{AsociationNo} under
        /// Node_{StationNo}Association, and caches the container in stationAssociationNode like the
        /// other insert methods.
        /// </summary>
        private void insertAssociation(DLMSSlaveAssociation association)
        {

            Station parentStation = (Station)association.Parent;
            string parentAssociationNodeName;

            if (   this.stationAssociationNode == null
                || this.stationAssociationNode.ParentNode == null
                || this.stationAssociationNode.ParentNode.Name != parentStation.Name )
            {
                this.stationNode = this.configNode.SelectSingleNode(string.Format(@"//Node_{0}", parentStation.StationNo));

                parentAssociationNodeName = string.Format(@"Node_{0}Association",
                                                        parentStation.StationNo);

                this.stationAssociationNode = this.stationNode.SelectSingleNode(".//" + parentAssociationNodeName);

                if (this.stationAssociationNode == null)
                {
                    this.stationAssociationNode = this.xmlDoc.CreateElement(parentAssociationNodeName);

                    appendChildNode(this.stationNode, this.stationAssociationNode, 4);
                }
            }

            XmlNode associationNode = this.xmlDoc.CreateElement(string.Format(@"Association{0}", association.AsociationNo));

            appendChildNode(this.stationAssociationNode, associationNode, 5);
            insertParameters(associationNode, association.Parameters, 6);
        }

        /// <summary>
        /// Loads each Association{n} child of the station's ...Association container as an
        /// Association element of stationObj, and returns early when the container is missing.
        /// </summary>
        private void loadAssociation(XmlNode stationNode,
                                 GenericObject stationObj,
                                 string protocolType)
        {
            XmlNode associationList = stationNode.SelectSingleNode(".//" + stationNode.Name + "Association");

            if (associationList == null)
                return;

            // Clearing the cache makes the next insertAssociation search the document again.
            this.stationAssociationNode = null;

            int associationNumber;
            Hashtable associationParamList;

            foreach (XmlNode associationNode in associationList.ChildNodes)
            {
                if ( associationNode.NodeType != XmlNodeType.Element
                    || !associationNode.Name.StartsWith("Association") )
                {
                    continue;
                }

                associationNumber = Convert.ToInt32(associationNode.Name.Replace("Association", string.Empty));

                // Before each LoadElement call, the station's noOfAssociations is set from the
                // text of its NASCN parameter; after the call, shortNameCounter rises by one.
                // loadObjects raises the same counter once per object, so the counter grows with
                // both kinds of element.
                associationParamList = getParameters(associationNode, ElementType.Association, protocolType);
                
                ((DLMSSlaveStation)stationObj).noOfAssociations = Convert.ToInt32(((Parameter)stationObj.Parameters["NASCN"]).XmlInnerText);

                this.deviceCtrlr.LoadElement(stationObj, ElementType.Association, protocolType, associationParamList, Convert.ToUInt32(associationNumber));
                

                ((DLMSSlaveStation)stationObj).shortNameCounter++;  
            }
        }

        /// <summary>
        /// Writes one DLMS object as Object{ObjectNo} under Node_{StationNo}Object, with its
        /// parameters wrapped in an OBJPRM child. loadObjects reads parameters from that OBJPRM
        /// node, and insertCaptureObjects and insertSAPObject later add their containers beside it.
        /// </summary>
        private void insertObjects(DLMSSlaveObjects objcts)
        {
            Station parentStation = (Station)objcts.Parent;
            string parentObjectNodeName;

            if (this.stationObjectNode == null
                || this.stationObjectNode.ParentNode == null
                || this.stationObjectNode.ParentNode.Name != parentStation.Name)
            {
                this.stationNode = this.configNode.SelectSingleNode(string.Format(@"//Node_{0}", parentStation.StationNo));

                parentObjectNodeName = string.Format(@"Node_{0}Object",
                                                        parentStation.StationNo);

                this.stationObjectNode = this.stationNode.SelectSingleNode(".//" + parentObjectNodeName);

                if (this.stationObjectNode == null)
                {
                    this.stationObjectNode = this.xmlDoc.CreateElement(parentObjectNodeName);

                    appendChildNode(this.stationNode, this.stationObjectNode, 4);
                }
            }

            XmlNode objectNode = this.xmlDoc.CreateElement(string.Format(@"Object{0}", objcts.ObjectNo));

            appendChildNode(this.stationObjectNode, objectNode, 5);

            // The extra OBJPRM level keeps object parameters apart from the Capture_Objects and
            // SAP_List containers under the same Object node.
            XmlNode objPrm = this.xmlDoc.CreateElement("OBJPRM");

            appendChildNode(objectNode, objPrm, 6);

            insertParameters(objPrm, objcts.Parameters, 7);
            
        }

        /// <summary>
        /// Loads each Object{n} of the station's ...Object container with parameters from its
        /// OBJPRM descendant. It then loads every C_Object{k} under Capture_Objects as a
        /// CaptureObject, and every SAP_{k} under SAP_List as a Sap, each with that object as
        /// parent. For example, Object3/SAP_List/SAP_2 becomes SAP 2 of object 3.
        /// </summary>
        private void loadObjects(XmlNode stationNode,
                                 GenericObject stationObj,
                                 string protocolType)
        {
            XmlNode objectList = stationNode.SelectSingleNode(".//" + stationNode.Name + "Object");

            if (objectList == null)
                return;

            this.stationObjectNode = null;

            int objectNumber;
            XmlNode objectParamListNode;
            Hashtable objectParamList;
            GenericObject objects;

            XmlNode capObjectComNode;
            int capobjectNumber;
            Hashtable capObjectParamList;

            XmlNode sapObjectComNode;
            int sapobjectNumber;
            Hashtable sapObjectParamList;


            foreach (XmlNode objectNode in objectList.ChildNodes)
            {
                if ( objectNode.NodeType != XmlNodeType.Element
                    || !objectNode.Name.StartsWith("Object") )
                {
                    continue;
                }

                objectNumber = Convert.ToInt32(objectNode.Name.Replace("Object", string.Empty));
                objectParamListNode = objectNode.SelectSingleNode(".//OBJPRM");
                objectParamList = getParameters(objectParamListNode, ElementType.Object, protocolType);
                objects = this.deviceCtrlr.LoadElement(stationObj, ElementType.Object, protocolType, objectParamList, Convert.ToUInt32(objectNumber));

                // The capture and SAP containers are optional; an object without them loads with
                // no children.
                capObjectComNode = objectNode.SelectSingleNode(".//Capture_Objects");
                if (capObjectComNode != null)
                {
                    foreach (XmlNode capObjectNode in capObjectComNode.ChildNodes)
                    {
                        if (capObjectNode.NodeType != XmlNodeType.Element
                            || !capObjectNode.Name.StartsWith("C_Object"))
                        {
                            continue;
                        }

                        // For example, C_Object4 gives capture object number 4.
                        capobjectNumber = Convert.ToInt32(capObjectNode.Name.Replace("C_Object", string.Empty));
                        capObjectParamList = getParameters(capObjectNode, ElementType.CaptureObject, protocolType);
                        this.deviceCtrlr.LoadElement(objects, ElementType.CaptureObject, protocolType, capObjectParamList, Convert.ToUInt32(capobjectNumber));
                    }
                }

                sapObjectComNode = objectNode.SelectSingleNode(".//SAP_List");
                if (sapObjectComNode != null)
                {
                    foreach (XmlNode sapObjectNode in sapObjectComNode.ChildNodes)
                    {
                        if (sapObjectNode.NodeType != XmlNodeType.Element
                            || !sapObjectNode.Name.StartsWith("SAP_"))
                        {
                            continue;
                        }

                        // For example, SAP_7 gives SAP number 7.
                        sapobjectNumber = Convert.ToInt32(sapObjectNode.Name.Replace("SAP_", string.Empty));
                        sapObjectParamList = getParameters(sapObjectNode, ElementType.Sap, protocolType);
                        this.deviceCtrlr.LoadElement(objects, ElementType.Sap, protocolType, sapObjectParamList, Convert.ToUInt32(sapobjectNumber));
                    }
                }

                ((DLMSSlaveStation)stationObj).shortNameCounter++;
            }
        }


        /// <summary>
        /// Appends a capture object as C_Object{CaptureObjectNo} under
        /// Object{ObjectNo}/Capture_Objects of the owning station, and creates Capture_Objects when
        /// it is absent. It searches the document on each call instead of using the cached object
        /// container. It writes nothing when the object node is not found, so insertObjects must
        /// run for the parent object first.
        /// </summary>
        private void insertCaptureObjects(DLMSSlaveCaptureObjects capObjcts)
        {
            DLMSSlaveObjects objcts = (DLMSSlaveObjects)capObjcts.Parent;
            Station parentStation = (Station)objcts.Parent;
            XmlNode stationObjectNode = this.configNode.SelectSingleNode(string.Format(@".//Node_{0}Object", parentStation.StationNo));
            XmlNode objRootNode = stationObjectNode.SelectSingleNode(string.Format(@".//Object{0}", objcts.ObjectNo));

            if (objRootNode != null)
            {
                XmlNode capObjsNode = objRootNode.SelectSingleNode(".//Capture_Objects");
                if (capObjsNode == null)
                {
                    capObjsNode = this.xmlDoc.CreateElement("Capture_Objects");
                    appendChildNode(objRootNode, capObjsNode, 6);
                }

                XmlNode capObjNode = this.xmlDoc.CreateElement(string.Format(@"C_Object{0}", capObjcts.CaptureObjectNo));
                appendChildNode(capObjsNode, capObjNode, 7);
                insertParameters(capObjNode, capObjcts.Parameters, 8);
            }
        }

        /// <summary>
        /// Works like insertCaptureObjects for SAP entries: it writes SAP_{SAPNo} under
        /// Object{ObjectNo}/SAP_List and creates SAP_List on first use.
        /// </summary>
        private void insertSAPObject(DLMSSlaveSAPList sapObj)
        {
            
            DLMSSlaveObjects objcts = (DLMSSlaveObjects)sapObj.Parent;
            Station parentStation = (Station)objcts.Parent;
            XmlNode stationObjectNode = this.configNode.SelectSingleNode(string.Format(@".//Node_{0}Object", parentStation.StationNo));
            XmlNode objRootNode = stationObjectNode.SelectSingleNode(string.Format(@".//Object{0}", objcts.ObjectNo));

            if (objRootNode != null)
            {
                XmlNode sapsNode = objRootNode.SelectSingleNode(".//SAP_List");
                if (sapsNode == null)
                {
                    sapsNode = this.xmlDoc.CreateElement("SAP_List");
                    appendChildNode(objRootNode, sapsNode, 6);
                }

                XmlNode sapNode = this.xmlDoc.CreateElement(string.Format(@"SAP_{0}", sapObj.SAPNo));
                appendChildNode(sapsNode, sapNode, 7);
                insertParameters(sapNode, sapObj.Parameters, 8);
            }
        }

        /// <summary>
        /// Saves to TmpXmlFile through the overload below.
        /// </summary>
        public bool SaveXmlDoc(int chnlCount, int totalNo, int maxRowNo)
        {
            string fileName = TmpXmlFile;

            return this.SaveXmlDoc(fileName, chnlCount, totalNo, maxRowNo);
        }

        /// <summary>
        /// Creates the target directory when needed, refreshes the custom protocol GUID list and
        /// the GENERAL counts in the document, then writes it to fileName. Both updates come before
        /// Save so that the file carries them. The method returns true whenever it completes, and
        /// failures surface as exceptions.
        /// </summary>
        public bool SaveXmlDoc(string fileName, int chnlCount, int totalNo, int maxRowNo)
        {
            if ( ! Directory.Exists(Path.GetDirectoryName(fileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            }

            this.setCustomGUIDs(this.xmlDoc);

            this.changeGENERALParams(this.xmlDoc, chnlCount, totalNo, maxRowNo);
            this.xmlDoc.Save(fileName);

            return true;
        }
    }
}
