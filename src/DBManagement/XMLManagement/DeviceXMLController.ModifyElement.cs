/*
 * Rewrites parts of the device configuration in the shared XmlDocument `xmlDoc` so that they match
 * an edited in-memory object. The methods also use `configNode` and set the `stationNode` and
 * `profileNode` fields. The public `ModifyElement` overloads switch on the object's `ElementType`
 * and build an XPath from station, row and child numbers. Most cases then clear the matched
 * element and pass the object's `Parameters` to `insertParameters`; label-only nodes just get a
 * `DisplayName` attribute set. The private insert helpers add new sub-elements under a station
 * instead of replacing them, and `LoadXML` hands a whole document to `loadConverter`.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Web;
using System.Xml.Xsl;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NPOI.SS.Util;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.Protocols.Peer;


namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Adds one secure-authentication user under the station that owns `secureAuthObj`,
        /// creating the station's `Node_&lt;n&gt;SA` container on first use. For station 7 and user
        /// 2, the result is `Node_7SA/Secure_User2`. It does not check for an existing user
        /// element, so calling it twice with the same user number adds a second sibling.
        /// </summary>
        private void insertSecureAuthenticationUser(GenericObject secureAuthObj, SecureAuthUser secureUserObj)
        {
            // The parent must be a `Station`; any other parent type makes this cast throw.
            Station station1 = (Station)secureAuthObj.Parent;

            // Sets the shared `stationNode` field as well as reading it, so later code that uses
            // the field sees this station. The `//` search takes the first `Node_<n>` anywhere
            // under `configNode`.
            stationNode = configNode.SelectSingleNode("//Node_" + station1.StationNo);
            string name = "Node_" + station1.StationNo + "SA";

            // The SA container is searched only below this station, so another station's
            // `Node_<m>SA` is never reused here.
            XmlNode secAuthRoot = stationNode.SelectSingleNode(".//" + name);
            
            if (secAuthRoot == null)
            {
                secAuthRoot = xmlDoc.CreateElement(name);
                // The level argument passed to `appendChildNode` and `insertParameters` grows by
                // one per nesting step: 4 for the container, 5 for the user, 6 for its parameters.
                appendChildNode(stationNode, secAuthRoot, 4);
            }

            XmlNode secureAuthUser = xmlDoc.CreateElement("Secure_User" + secureUserObj.secureUserNo.ToString());
            appendChildNode(secAuthRoot, secureAuthUser, 5);

            insertParameters(secureAuthUser, secureUserObj.Parameters, 6);
        }

        /// <summary>
        /// Replaces the content of the station's `NPRM` element with the station's own parameters
        /// merged with those of `eventConfObj`. The `channelNode` lookup does not affect the
        /// result.
        /// </summary>
        private void insertEventConfiguration(Channel channel, Station station, GenericObject eventConfObj)
        {
            XmlNode channelNode = configNode.SelectSingleNode("//Channel-" + channel.ChannelNo);
            // This lookup searches the whole document rather than under `configNode`. If the
            // station has no `NPRM` child it returns null, and `RemoveAll` below then throws.
            XmlNode eventConfigNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "/NPRM");
            stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo);

            // `RemoveAll` drops both the children and the attributes of `NPRM`, so the element is
            // rebuilt entirely from the merged table below.
            eventConfigNode.RemoveAll();
            Hashtable oEvents = new Hashtable();
            // `Hashtable.Clone` is a shallow copy, so the `Parameter` objects are shared but
            // adding keys leaves `station.Parameters` unchanged. The empty table created on the
            // line above is discarded.
            oEvents = (Hashtable)station.Parameters.Clone();
            foreach (Parameter param in eventConfObj.Parameters.Values){
                // `Hashtable.Add` throws `ArgumentException` on a duplicate key. An event
                // parameter whose `Key` already exists among the station parameters therefore
                // aborts the method after `NPRM` has already been cleared. For example, station
                // keys {A,B} plus event key C write A, B and C.
                oEvents.Add(param.Key, param);
             }
            insertParameters(eventConfigNode, oEvents, 5);
        }

        /// <summary>
        /// Appends a new `ZPRM` element inside the station's `NPRM` and fills it from `confObj`. An
        /// existing `ZPRM` is not looked up or removed, so each call adds another one.
        /// </summary>
        private void insertZLoopParameter(Station station, zLoopParameters confObj)
        {
            // Updates the shared `stationNode` field; the element written to is `confNode`, not
            // this node.
            stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo);
            XmlNode confNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "/NPRM");
            XmlNode zLoop = xmlDoc.CreateElement("ZPRM");
            appendChildNode(confNode, zLoop, 5);
            // Empty text nodes are appended after the new element and after its parameters, at the
            // level of the enclosing element, in the same way as the other child nodes.
            appendChildNode(confNode, xmlDoc.CreateTextNode(""), 4);
            insertParameters(zLoop, confObj.Parameters, 6);
            appendChildNode(zLoop, xmlDoc.CreateTextNode(""), 5);
        }

        /// <summary>
        /// Rewrites the XML for one edited object, picking the target element by `ElementType`.
        /// Element types with no case here leave the document unchanged. Most branches cast
        /// `genObj` and its `Parent` chain to fixed types, so a mismatched hierarchy throws
        /// `InvalidCastException`.
        /// </summary>
        public void ModifyElement(GenericObject genObj)
        {
            switch (genObj.ElementType)
            {
                case ElementType.Converter:
                    Converter converter = (Converter)genObj;
                    // There is a single `GENERAL` element for the whole converter. It is cleared,
                    // given the text label `General`, and refilled with the converter-level
                    // parameters.
                    XmlNode xmlNode = xmlDoc.SelectSingleNode("//GENERAL");
                    xmlNode.RemoveAll();
                    // Setting `InnerText` after `RemoveAll` leaves exactly one text child, so the
                    // label comes before the parameter elements that `insertParameters` appends.
                    xmlNode.InnerText = "General";
                    insertParameters(xmlNode, converter.Parameters, 2);
                    break;
                case ElementType.Channel:
                    Channel channel = (Channel)genObj;
                    XmlNode ChannelNode = xmlDoc.SelectSingleNode("//Channel-" + channel.ChannelNo);
                    // More than one attribute is taken to mean `DisplayName` is already present
                    // and is overwritten. Otherwise a new `DisplayName` attribute is appended. If
                    // the count were above one without a `DisplayName`, the indexer would return
                    // null and the assignment would throw.
                    if (ChannelNode.Attributes.Count > 1)
                    {
                        ChannelNode.Attributes["DisplayName"].Value = genObj.displayName.ToString();
                    }
                    else
                    {
                        XmlAttribute attDisplayName = xmlDoc.CreateAttribute("DisplayName");
                        attDisplayName.Value = genObj.displayName.ToString();
                        ChannelNode.Attributes.Append(attDisplayName);
                    }
                    break;
                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                    Station station = (Station)genObj;
                    // This `stationNode` is a local variable declared in the switch block, so the
                    // shared field of the same name is left untouched by this branch.
                    XmlNode stationNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo);
                    // Uses the same rule as the channel case: more than one attribute is treated
                    // as meaning `DisplayName` exists.
                    if (stationNode.Attributes.Count > 1)
                    {
                        stationNode.Attributes["DisplayName"].Value = genObj.displayName.ToString();
                    }
                    else
                    {
                        XmlAttribute attDisplayName = xmlDoc.CreateAttribute("DisplayName");
                        attDisplayName.Value = genObj.displayName.ToString();
                        stationNode.Attributes.Append(attDisplayName);
                    }

                    break;
                case ElementType.Trigger:
                    Trigger trigger = (Trigger)genObj;
                    station = (Station)trigger.Parent;
                    // Triggers live in a per-station sibling container. For example, station 4 and
                    // trigger 2 give `//Node_4Trigger/Trigger2`. The element must already exist,
                    // because a null result throws on `RemoveAll`.
                    XmlNode triggerNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Trigger/Trigger" + trigger.TriggerNumber);
                    triggerNode.RemoveAll();
                    insertParameters(triggerNode, trigger.Parameters, 6);
                    break;
                case ElementType.TriggerAction:
                    TriggerAction triggerAction = (TriggerAction)genObj;
                    trigger = (Trigger)triggerAction.Parent;
                    station = (Station)trigger.Parent;
                    // The action path has three levels: station, trigger procedure, then action.
                    // For example, `Node_4TriggerProcedure/TriggerProc2/TriggerAction1`.
                    XmlNode triggerActionNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "TriggerProcedure/TriggerProc" + trigger.TriggerNumber + "/TriggerAction" + triggerAction.TriggerActionNo);
                    triggerActionNode.RemoveAll();
                    insertParameters(triggerActionNode, triggerAction.Parameters, 7);
                    break;
                case ElementType.SecureAuthenticationUser:
                    SecureAuthUser user = (SecureAuthUser)genObj;
                    // A secure user's parent is the SA object, whose own parent is the station;
                    // this matches the structure that `insertSecureAuthenticationUser` builds.
                    station = (Station)user.Parent.Parent;
                    XmlNode userNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "SA/Secure_User" + user.secureUserNo);
                    userNode.RemoveAll();
                    insertParameters(userNode, user.Parameters, 6);
                    break;
                case ElementType.RCB:
                    ReportControlBlock rcb = (ReportControlBlock)genObj;
                    station = (Station)rcb.Parent;
                    // Report control blocks are not numbered in their element names; every block
                    // is an `RCB` element under `RPRM`, identified by the text in its first child.
                    XmlNode rprmNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "/NPRM/RPRM");
                    System.Xml.XmlNodeList nodes = rprmNode.ChildNodes;
                    foreach (XmlNode node in nodes)
                    {
                        if (node.NodeType == System.Xml.XmlNodeType.Element && node.Name == "RCB")
                        {
                            // The first child's text is trimmed, its `Rcb_` prefix is removed, and
                            // the rest is parsed. For example, `Rcb_3` gives 3, which matches
                            // `RCBNumber` 3. Text that is not a number after the prefix is removed
                            // makes `Convert.ToInt32` throw `FormatException`.
                            if (System.Convert.ToInt32(node.FirstChild.Value.Trim().Replace("Rcb_", string.Empty)) == rcb.RCBNumber)
                            {
                                node.RemoveAll();
                                // The name is written back as the first child before parameters
                                // and dataset are appended, because the next lookup parses this
                                // text. The name therefore has to keep the `Rcb_<number>` form for
                                // later edits to find the block again.
                                node.InnerText = rcb.Name;
                                insertParameters(node, rcb.Parameters, 7);
                                insertDataset(node, rcb);
                                // Exits the loop after the first matching block, so at most one
                                // `RCB` is rewritten. The outer `break` then ends the switch.
                                break;
                            }
                        }
                    }
                    break;
                case ElementType.GCB:
                    GCB gcb = (GCB)genObj;
                    station = (Station)gcb.Parent;
                    XmlNode gprmNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "/NPRM/GPRM");
                    foreach (XmlNode node in gprmNode.ChildNodes)
                    {
                        if (node.NodeType == System.Xml.XmlNodeType.Element && node.Name == "GCB")
                        {
                            // GOOSE control blocks are matched by comparing the trimmed
                            // first-child text with the trimmed current `gcb.Name`. An edit that
                            // changes the name has to go through the overload that takes the old
                            // value.
                            if (node.FirstChild.Value.Trim() == gcb.Name.Trim())
                            {
                                node.RemoveAll();
                                // Restores the name as the first text child so that the comparison
                                // above still finds this block next time.
                                node.InnerText = gcb.Name;
                                insertParameters(node, gcb.Parameters, 7);
                                break;
                            }
                        }
                    }
                    break;
                case ElementType.Address:
                    Address address = (Address)genObj;
                    station = (Station)address.Parent;
                    XmlNode addrNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "/NPRM" + "/ADDR" + address.AddrNumber);
                    // Unlike most cases, a missing `ADDR<n>` element is skipped silently instead
                    // of throwing.
                    if (addrNode != null)
                    {
                        addrNode.RemoveAll();
                        insertParameters(addrNode, address.Parameters, 6);
                    }
                    break;
                case ElementType.Recipient:
                    Recipient recipient = (Recipient)genObj;
                    station = (Station)recipient.Parent;
                    XmlNode recipAddrNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Recipient/Recipient" + recipient.RecipientNo);
                    recipAddrNode.RemoveAll();
                    insertParameters(recipAddrNode, recipient.Parameters, 6);
                    break;
                case ElementType.Schedule:
                    Schedule schedule = (Schedule)genObj;
                    station = (Station)schedule.Parent;
                    XmlNode scheduleNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Schedule/Schedule" + schedule.ScheduleNumber);
                    scheduleNode.RemoveAll();
                    insertParameters(scheduleNode, schedule.Parameters, 6);
                    break;
                case ElementType.Transfer:
                    Task task = (Task)genObj;
                    schedule = (Schedule)task.Parent;
                    station = (Station)schedule.Parent;
                    // Transfers are grouped by schedule. For example, station 2, schedule 1 and
                    // task 3 give `Node_2Transfer/Schedule1/Transfer3`.
                    XmlNode taskNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Transfer/Schedule" + schedule.ScheduleNumber + "/Transfer" + task.TaskNumber);
                    taskNode.RemoveAll();
                    insertParameters(taskNode, task.Parameters, 7);
                    break;
                case ElementType.UserList:
                    FileTransferServerUserList userList = (FileTransferServerUserList)genObj;
                    station = (Station)userList.Parent;
                    XmlNode userListNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "User/User" + userList.UserListNo);
                    userListNode.RemoveAll();
                    insertParameters(userListNode, userList.Parameters, 6);
                    break;
                case ElementType.Folder:
                    FileTransferServerFolder folderList = (FileTransferServerFolder)genObj;
                    schedule = (Schedule)folderList.Parent;
                    station = (Station)schedule.Parent;
                    XmlNode folderListNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Folder/Schedule" + schedule.ScheduleNumber + "/Folder" + folderList.FolderNo);
                    folderListNode.RemoveAll();
                    insertParameters(folderListNode, folderList.Parameters, 7);
                    break;
                case ElementType.LanIterface:
                    HSBMasterInterface lanInterface = (HSBMasterInterface)genObj;
                    station = (Station)lanInterface.Parent;
                    // LAN interfaces and redundant (teaming) interfaces share the
                    // `Node_<n>Interface/Interface<k>` path. They are therefore told apart only by
                    // `InterfaceNo`, and both cases rewrite the same way.
                    XmlNode lanInterfaceNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Interface/Interface" + lanInterface.InterfaceNo);
                    lanInterfaceNode.RemoveAll();
                    insertParameters(lanInterfaceNode, lanInterface.Parameters, 6);
                    break;
                case ElementType.Teaming:
                    HSBRedundantInterface redundantInterface = (HSBRedundantInterface)genObj;
                    station = (Station)redundantInterface.Parent;
                    XmlNode redundantInterfaceNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Interface/Interface" + redundantInterface.InterfaceNo);
                    redundantInterfaceNode.RemoveAll();
                    insertParameters(redundantInterfaceNode, redundantInterface.Parameters, 6);
                    break;
                case ElementType.Association:
                    DLMSSlaveAssociation dlmsAssociation = (DLMSSlaveAssociation)genObj;
                    station = (Station)dlmsAssociation.Parent;
                    XmlNode dlmsAssociationNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Association/Association" + dlmsAssociation.AsociationNo);
                    dlmsAssociationNode.RemoveAll();
                    insertParameters(dlmsAssociationNode, dlmsAssociation.Parameters, 6);
                    break;
                case ElementType.Object:
                    DLMSSlaveObjects dlmsObject = (DLMSSlaveObjects)genObj;
                    station = (Station)dlmsObject.Parent;
                    // For DLMS objects only the `OBJPRM` child is cleared and refilled. Siblings
                    // such as `SAP_List`, which the `Sap` case writes into, are kept.
                    XmlNode dlmsObjectNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Object/Object" + dlmsObject.ObjectNo + "/OBJPRM");
                    dlmsObjectNode.RemoveAll();
                    insertParameters(dlmsObjectNode, dlmsObject.Parameters, 7);
                    break;
                case ElementType.Sap:
                    DLMSSlaveSAPList dlmsSap = (DLMSSlaveSAPList)genObj;
                    dlmsObject = (DLMSSlaveObjects)dlmsSap.Parent;
                    station = (Station)dlmsObject.Parent;
                    // A SAP entry is found through its parent object. For example, object 5 and
                    // SAP 2 under station 1 give `Node_1Object/Object5/SAP_List/SAP_2`.
                    XmlNode dlmsSapNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Object/Object" + dlmsObject.ObjectNo + "/SAP_List/SAP_" + dlmsSap.SAPNo);
                    dlmsSapNode.RemoveAll();
                    insertParameters(dlmsSapNode, dlmsSap.Parameters, 8);
                    break;
                case ElementType.LanSettings:
                    // LAN settings sit three parent levels below the converter. Their edit is
                    // saved by rewriting `GENERAL` from the converter's parameters, not from
                    // `genObj`'s own parameters.
                    Converter gen = (Converter)genObj.Parent.Parent.Parent;
                    XmlNode lanNode = xmlDoc.SelectSingleNode("//GENERAL");
                    if (lanNode != null)
                    {
                        lanNode.RemoveAll();
                        lanNode.InnerText = "General";
                        insertParameters(lanNode, gen.Parameters, 2);
                    }
                    break;
                case ElementType.SFunctions:
                    Row row = (Row)genObj.Parent;
                    Station station1 = (Station)row.Parent;
                    Channel channel1 = (Channel)station1.Parent;
                    XmlNode functNode = null;
                    // Stores the row's profile element in the shared `profileNode` field. It
                    // becomes the parent of a newly created `SPLFN` element.
                    profileNode = xmlDoc.SelectSingleNode("//Node_" + station1.StationNo + "Profile/Row" + row.RowNumber );
                    XmlNode specialFunctNode = xmlDoc.SelectSingleNode("//Node_" + station1.StationNo + "Profile/Row" + row.RowNumber + "/SPLFN");
                    // On the first special function for a row, both `SPLFN` and `FUNCT_<n>` are
                    // created and filled.
                    if (specialFunctNode == null)
                    {
                        specialFunctNode = xmlDoc.CreateElement("SPLFN");
                        appendChildNode(profileNode, specialFunctNode, 6);
                        functNode = xmlDoc.CreateElement("FUNCT_" + ((SpecialFunction)genObj).FunctionNumber);
                        appendChildNode(specialFunctNode, functNode, 7);
                        insertParameters(functNode, genObj.Parameters, 8);
                    }
                    else
                    {
                        // When `SPLFN` already exists, only an existing `FUNCT_<n>` is refilled.
                        // If that function element is absent, nothing is written for this
                        // function.
                        functNode = xmlDoc.SelectSingleNode("//Node_" + station1.StationNo + "Profile/Row" + row.RowNumber + "/SPLFN/FUNCT_" + ((SpecialFunction)genObj).FunctionNumber);
                        if (functNode != null)
                        {
                            functNode.RemoveAll();
                            insertParameters(functNode, genObj.Parameters, 7);
                        }
                    }
                    break;
                // Handles a change to a mapped row's offset. It finds the conversion entry that
                // records the mapping and, if the offset moved, calls `insertMappedRow` and then
                // removes the old entry.
                case ElementType.MappedRow:
                    Row mappedRow = (Row)genObj;
                    Row fromRow = mappedRow.MapFrom;

                    // The source is the station that holds the mapped row, and the destination is
                    // the station the row is mapped from. The destination's conversion node holds
                    // the `MAP` entries that name the source.
                    string sourceStation = getConversionStationName((Station)mappedRow.Parent);
                    string destStation = getConversionStationName((Station)fromRow.Parent);
                    string nodeType = "M";
                    string maprow = "MRow";
                    int prevOffset = mappedRow.prevOffset;
                    // The kind of the mapped-from station picks both the conversion element prefix
                    // and the row element prefix. A slave uses `S`/`SRow`, and anything else uses
                    // `M`/`MRow`.
                    if (mappedRow.MapFrom.Parent.ElementType == ElementType.SlaveStation)
                    {
                        nodeType = "S";
                        maprow = "SRow";
                    }

                    XmlNode nodeConversion = xmlDoc.SelectSingleNode("//CONVERSION/ID1");
                    Parameter offsetParam = (Parameter)mappedRow.Parameters["OFFSET"];
                    int offset = 0;
                    // With no `OFFSET` parameter the new offset counts as 0. A value that does not
                    // parse makes `Convert.ToInt32` throw.
                    if (offsetParam != null)
                        offset = System.Convert.ToInt32(offsetParam.XmlInnerText);

                    if (nodeConversion != null)
                    {
                        foreach (XmlNode convNode in nodeConversion.ChildNodes)
                        {
                            // Conversion children under `ID1` are matched by element-name prefix
                            // and a `Name` attribute equal to the destination station name.
                            // Elements without `Name` are skipped.
                            if (convNode.NodeType == System.Xml.XmlNodeType.Element && convNode.Name.StartsWith(nodeType)
                                && convNode.Attributes["Name"] != null && convNode.Attributes["Name"].Value == destStation)
                            {
                                // The stored row element name includes the previous offset. For
                                // example, MapFrom row 3 with `prevOffset` 10 under a slave
                                // station looks for `SRow13`.
                                XmlNode destNode = convNode.SelectSingleNode(".//" + maprow + (mappedRow.MapFrom.RowNumber + prevOffset));
                                if (destNode != null)
                                {
                                    foreach (XmlNode mapNode in destNode.ChildNodes)
                                    {
                                        // A `MAP` entry belongs to this mapping when either its
                                        // `SNODE` or its `MNODE` attribute names the source
                                        // station. The two null checks keep entries without those
                                        // attributes from throwing.
                                        if (mapNode.NodeType == System.Xml.XmlNodeType.Element && mapNode.Name.StartsWith("MAP")
                                            && (mapNode.Attributes["SNODE"] != null && mapNode.Attributes["SNODE"].Value == sourceStation
                                            || mapNode.Attributes["MNODE"] != null && mapNode.Attributes["MNODE"].Value == sourceStation))
                                        {
                                            // When the offset is unchanged, the existing entry is
                                            // left as it is and no rewrite happens.
                                            if (offset != prevOffset)
                                            {
                                                insertMappedRow((Station)mappedRow.Parent, mappedRow);
                                                // With more than four child nodes in the row
                                                // element, only this `MAP` entry is removed.
                                                // Otherwise the whole row element is removed from
                                                // the conversion node.
                                                if (destNode.ChildNodes.Count > 4)
                                                    destNode.RemoveChild(mapNode);
                                                else
                                                    convNode.RemoveChild(destNode);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                case ElementType.Server:
                    SNTPAddServer addServer = (SNTPAddServer)genObj;
                    // Server, client, input and output nodes are searched with `.//`, which from
                    // the document is equivalent to `//`.
                    XmlNode xmlAddServerNode = xmlDoc.SelectSingleNode(".//Node_" + addServer.StationNo);
                    // For these label-only nodes exactly one attribute is taken to mean
                    // `DisplayName` is present, unlike the `> 1` rule used for channels and
                    // stations. Any other count appends a new attribute.
                    if (xmlAddServerNode.Attributes.Count == 1)
                    {
                        xmlAddServerNode.Attributes["DisplayName"].Value = genObj.displayName.ToString();
                    }
                    else
                    {
                        XmlAttribute attDisplayName = xmlDoc.CreateAttribute("DisplayName");
                        attDisplayName.Value = genObj.displayName.ToString();
                        xmlAddServerNode.Attributes.Append(attDisplayName);
                    }
                    break;

                case ElementType.Client:
                    SNTPAddClient addClient = (SNTPAddClient)genObj;
                    XmlNode xmlAddClientNode = xmlDoc.SelectSingleNode(".//Node_" + addClient.StationNo);
                    if (xmlAddClientNode.Attributes.Count == 1)
                    {
                        xmlAddClientNode.Attributes["DisplayName"].Value = genObj.displayName.ToString();
                    }
                    else
                    {
                        XmlAttribute attDisplayName = xmlDoc.CreateAttribute("DisplayName");
                        attDisplayName.Value = genObj.displayName.ToString();
                        xmlAddClientNode.Attributes.Append(attDisplayName);
                    }

                    break;

                case ElementType.Input:
                    TransparentInput input = (TransparentInput)genObj;
                    XmlNode xmlInput = xmlDoc.SelectSingleNode(".//INPUT_" + input.StationNo);
                    if (xmlInput.Attributes.Count == 1)
                    {
                        xmlInput.Attributes["DisplayName"].Value = genObj.displayName.ToString();
                    }
                    else
                    {
                        XmlAttribute attDisplayName = xmlDoc.CreateAttribute("DisplayName");
                        attDisplayName.Value = genObj.displayName.ToString();
                        xmlInput.Attributes.Append(attDisplayName);
                    }

                    break;
                case ElementType.Output:
                    TransparentOutput output = (TransparentOutput)genObj;
                    XmlNode xmlOutput = xmlDoc.SelectSingleNode(".//OUTPUT_" + output.StationNo);
                    if (xmlOutput.Attributes.Count == 1)
                    {
                        xmlOutput.Attributes["DisplayName"].Value = genObj.displayName.ToString();
                    }
                    else
                    {
                        XmlAttribute attDisplayName = xmlDoc.CreateAttribute("DisplayName");
                        attDisplayName.Value = genObj.displayName.ToString();
                        xmlOutput.Attributes.Append(attDisplayName);
                    }
                    break;
                case ElementType.Logging:
                    // The single `LOGCONFIG` element is replaced with `genObj`'s parameters. A
                    // missing element is skipped without error.
                    XmlNode xmlLoggingNode = xmlDoc.SelectSingleNode("//LOGCONFIG");
                    if (xmlLoggingNode != null)
                    {
                        xmlLoggingNode.RemoveAll();
                        insertParameters(xmlLoggingNode, genObj.Parameters, 2);
                    }


                    break;

            }
        }

        /// <summary>
        /// Overload for edits where the GCB's name itself may have changed. The caller passes the
        /// previous name in `oldValue`, because the element is found by that name. Only `GCB`
        /// objects are handled, and only the publisher and subscriber subclasses shown below; other
        /// objects leave the document unchanged.
        /// </summary>
        public void ModifyElement(GenericObject genObj, string oldValue)
        {
            switch (genObj.ElementType)
            {
                case ElementType.GCB:
                    string oldName;
                    GCB gcb = (GCB)genObj;
                    Station station = (Station)gcb.Parent;
                    // The publisher check comes first, so a class that derives from both listed
                    // types would follow this branch.
                    if (gcb is IEC61850ClientGOOSEPublisherGCB)
                    {
                        oldName = oldValue;
                        // Publisher blocks are `PGCB` elements under `PGPRM`, and their name is
                        // stored in a descendant `PGCBName` element rather than as leading text.
                        XmlNode gprmNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "/NPRM/PGPRM");
                        foreach (XmlNode node in gprmNode.ChildNodes)
                        {
                            if (node.NodeType == System.Xml.XmlNodeType.Element && node.Name == "PGCB")
                            {
                                XmlNode nameNode = node.SelectSingleNode(".//PGCBName");
                                // A `PGCB` element with no `PGCBName` descendant makes `nameNode`
                                // null, and this comparison then throws.
                                if (nameNode.InnerText.Trim() == oldName.Trim())
                                {
                                    node.RemoveAll();
                                    // The name is not written back as text here. It has to be
                                    // among the parameters that `insertParameters` writes for the
                                    // next lookup by `PGCBName` to succeed.
                                    insertParameters(node, gcb.Parameters, 7);
                                    insertDataset(node, gcb);
                                    break;
                                }
                            }
                        }
                    }
                    else if (gcb is IEC61850ServerSubscriberGCB)
                    {
                        oldName = oldValue;
                        // Subscriber blocks use the same `GPRM`/`GCB` layout as the
                        // single-argument GCB case, but here they are matched by the text of a
                        // descendant `T1` element.
                        XmlNode gprmNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "/NPRM/GPRM");
                        foreach (XmlNode node in gprmNode.ChildNodes)
                        {
                            if (node.NodeType == System.Xml.XmlNodeType.Element && node.Name == "GCB")
                            {
                                XmlNode nameNode = node.SelectSingleNode(".//T1");
                                if (nameNode.InnerText.Trim() == oldName.Trim())
                                {
                                    node.RemoveAll();
                                    // The block's dataset is written after its parameters, as in
                                    // the publisher branch.
                                    insertParameters(node, gcb.Parameters, 7);
                                    insertDataset(node, gcb);
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Loads a whole configuration document through `loadConverter` under `parent`. It returns
        /// true whenever `loadConverter` returns, so any failure shows up only as an exception from
        /// that call.
        /// </summary>
        public bool LoadXML(GenericObject parent, XmlDocument tempXMLDoc)
        {
            loadConverter(parent, tempXMLDoc);
            return true;
        }
    }
}
