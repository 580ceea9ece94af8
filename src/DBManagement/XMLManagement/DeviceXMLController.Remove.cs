/*
 * Deletes the XML configuration data behind one configuration tree element, choosing what to
 * remove by the element's type. Many branches find the target by an XPath built from a station or
 * channel number joined to a fixed name. They remove the target, and in many branches the text
 * node just before it. They then drop the enclosing container once no matching children remain.
 * Channel and station removals also purge Data entries that refer to the removed stations from
 * every channel whose XML contains the C37.118 slave protocol name. Several branches call
 * removeFromConversion with the key captured at entry. Some clear cached container fields such as
 * stationInterfaceNode or stationScheduleNode, and a few hand the work to deleteCard,
 * removeMeterObject, removeDataProfile or removeMC_Association.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.GeneralForms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
using EasyConnect.EasyConnectObjects.Protocols.Serial;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Removes the XML data for genObj according to genObj.ElementType. The cast in each branch
        /// needs genObj, and its Parent chain, to be of the type that branch expects, or an
        /// InvalidCastException is thrown. Branches that do not test SelectSingleNode results for
        /// null need the element to exist in xmlDoc. RemoveChild throws when the node passed is not
        /// a direct child of the node it is called on.
        /// </summary>
        public void Remove(GenericObject genObj)
        {
            #region element key for conversion list
            // Captured before the switch so each removeFromConversion call below uses the key of
            // the element being removed; it always equals genObj.Elementkey and stays null when
            // that is null.
            string elementKey = null;
            if(genObj.Elementkey != null)
            {
                elementKey = genObj.Elementkey;
            }
            #endregion
            // Element types with no case here leave the switch without changing the document or
            // the conversion list.
            switch (genObj.ElementType)
            {
                // Removing a test server or converter rebuilds the whole document through
                // CreateNewXmlDoc instead of deleting single nodes; this branch does not touch the
                // conversion list.
                case GlobalData.ElementType.TestServer:
                case GlobalData.ElementType.Converter:
                    {
                        //deleting Configuration
                        CreateNewXmlDoc();
                    }
                    break;
                case GlobalData.ElementType.Channel:
                    {
                        // A channel is located by its number: ChannelNo 2 gives the XPath
                        // //Channel-2, which matches the first element with exactly that name
                        // anywhere in the document.
                        Channel ch = (Channel)genObj;

                        // Station numbers of the channel's station children are collected first,
                        // so the cross-reference purge below can run before the channel subtree
                        // itself is detached.
                        List<short> StationNoList = new List<short>();
                        XmlNode selectedChannelNode = xmlDoc.SelectSingleNode("//Channel-" + ch.ChannelNo);
                        foreach (XmlNode node in selectedChannelNode)
                        {
                            //collect the station numbers of the child nodes
                            if (node.Name.Contains("Node"))
                            {
                                // Station elements are named Node_ followed by the number, so
                                // skipping the first five characters leaves the digits: Node_17
                                // yields 17. Convert.ToInt16 throws when the rest is not a number
                                // in the short range, so every child whose name contains Node must
                                // follow this pattern.
                                short StationNo = Convert.ToInt16(node.Name.Substring(5));
                                StationNoList.Add(StationNo);
                            }
                        }
                        //delete data referring to these stations in C37.118 slave channels
                        foreach (XmlNode node in selectedChannelNode.ParentNode.ChildNodes)
                        {
                            if (node.Name.Contains("Channel"))
                            {
                                // Only channels whose serialized XML contains the protocol name
                                // returned for the C_37118_Slave key are scanned; this is a
                                // substring test on the whole OuterXml, not a check of one
                                // attribute.
                                if (node.OuterXml.Contains(GlobalData.ProtocolList.getProtocolName("C_37118_Slave")))
                                {
                                    foreach (XmlNode childnodes in node)
                                    {
                                        if (childnodes.Name.Contains("Node"))
                                        {
                                            // Each SNODENO value names the station that a Data
                                            // entry refers to, at the path Data/SNPRM/SNODENO
                                            // below the slave channel's station element.
                                            XmlNodeList snodenolist = childnodes.SelectNodes(".//Data/SNPRM/SNODENO");
                                            foreach (XmlNode item in snodenolist)
                                            {
                                                for (int i = 0; i < StationNoList.Count; i++)
                                                {
                                                    // The percentage follows the position in the station
                                                    // list: with 4 stations, i = 0 gives (0 + 1) * 100 /
                                                    // 4 = 25 and i = 3 gives 100. It starts over for
                                                    // every SNODENO item scanned.
                                                    fclsPrgBar.UpdateProgress(Resource.deleting + " " + StationNoList[i].ToString() + "....", (i + 1) * 100 / StationNoList.Count);
                                                    // The comparison is on text, so the SNODENO content
                                                    // must be the plain decimal number to match: 7
                                                    // matches station 7, but 07 does not.
                                                    if (item.InnerText == StationNoList[i].ToString())
                                                    {
                                                        // Two levels above SNODENO is the Data element
                                                        // (SNODENO, then SNPRM, then Data); it must be a
                                                        // direct child of childnodes, because RemoveChild
                                                        // requires that.
                                                        XmlNode datanode = item.ParentNode.ParentNode;
                                                        // The text node just before Data is removed first,
                                                        // so the deletion leaves no stray text between the
                                                        // remaining siblings; PreviousSibling must not be
                                                        // null here, so Data cannot be the first child.
                                                        if (datanode.PreviousSibling.NodeType == XmlNodeType.Text)
                                                        {
                                                            childnodes.RemoveChild(datanode.PreviousSibling);
                                                        }
                                                        childnodes.RemoveChild(datanode);
                                                        // One Data entry refers to one station, so once it
                                                        // is removed the station loop stops and the scan
                                                        // moves on to the next SNODENO item.
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // For HSB master channels the cached stationInterfaceNode field is cleared
                        // along with the channel; other protocols keep it.
                        if (genObj.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                        {
                            stationInterfaceNode = null;
                        }

                        // remove new line node
                        if (selectedChannelNode.PreviousSibling.NodeType == XmlNodeType.Text)
                        {
                            // The text sibling is removed through the parent before the channel is
                            // detached, because a detached node's PreviousSibling is null and
                            // could no longer reach it.
                            selectedChannelNode.ParentNode.RemoveChild(selectedChannelNode.PreviousSibling);
                        }
                        //remove node
                        selectedChannelNode.ParentNode.RemoveChild(selectedChannelNode);
                    // The conversion list entry is removed only after the XML nodes, using the key
                    // captured at entry.
                    removeFromConversion(genObj, elementKey);
                    }
                    break;
                case GlobalData.ElementType.RChannel:
                    {
                        RChannel ports = (RChannel)genObj;
                        Channel ch = (Channel)genObj.Parent;

                        // RChannel and TChannel objects are children of a Channel, and their
                        // parameters are the REDPRM or TRANSPRM child of that channel's element,
                        // e.g. //Channel-2/REDPRM for channel 2.
                        XmlNode selectedChannelNode = xmlDoc.SelectSingleNode("//Channel-" + ch.ChannelNo + "/REDPRM");

                        // remove new line node
                        if (selectedChannelNode.PreviousSibling.NodeType == XmlNodeType.Text)
                        {
                            selectedChannelNode.ParentNode.RemoveChild(selectedChannelNode.PreviousSibling);
                        }
                        //remove node
                        selectedChannelNode.ParentNode.RemoveChild(selectedChannelNode);
                    }
                    break;
                case GlobalData.ElementType.TChannel:
                    {
                        TChannel ports = (TChannel)genObj;
                        Channel ch = (Channel)ports.Parent;
                        // Same pattern as REDPRM, for the TRANSPRM child; neither branch touches
                        // the conversion list.
                        XmlNode selectedChannelNode = xmlDoc.SelectSingleNode("//Channel-" + ch.ChannelNo + "/TRANSPRM");

                        // remove new line node
                        if (selectedChannelNode.PreviousSibling.NodeType == XmlNodeType.Text)
                        {
                            selectedChannelNode.ParentNode.RemoveChild(selectedChannelNode.PreviousSibling);
                        }
                        //remove node
                        selectedChannelNode.ParentNode.RemoveChild(selectedChannelNode);
                    }
                    break;
                case GlobalData.ElementType.Input:
                    {
                        Station st = (Station)genObj;
                        // Input and output stations are stored as INPUT_ or OUTPUT_ elements named
                        // by station number, e.g. station 4 gives //INPUT_4; no conversion entry
                        // is removed for them.
                        XmlNode selectedStationNode = xmlDoc.SelectSingleNode("//INPUT_" + st.StationNo);

                        // remove new line node
                        if (selectedStationNode.PreviousSibling.NodeType == XmlNodeType.Text)
                        {
                            selectedStationNode.ParentNode.RemoveChild(selectedStationNode.PreviousSibling);
                        }
                        //remove node
                        selectedStationNode.ParentNode.RemoveChild(selectedStationNode);
                    }
                    break;
                case GlobalData.ElementType.Output:
                    {
                        Station st = (Station)genObj;
                        // Mirrors the input branch with the OUTPUT_ prefix.
                        XmlNode selectedStationNode = xmlDoc.SelectSingleNode("//OUTPUT_" + st.StationNo);

                        // remove new line node
                        if (selectedStationNode.PreviousSibling.NodeType == XmlNodeType.Text)
                        {
                            selectedStationNode.ParentNode.RemoveChild(selectedStationNode.PreviousSibling);
                        }
                        //remove node
                        selectedStationNode.ParentNode.RemoveChild(selectedStationNode);
                    }
                    break;
                case GlobalData.ElementType.MasterStation:
                case GlobalData.ElementType.SlaveStation:
                    {
                        Station st = (Station)genObj;
                        // Master and slave stations share the Node_ element naming, e.g. //Node_12
                        // for station 12, the same names that the channel branch parses with
                        // Substring(5).
                        XmlNode selectedStationNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo);

                        //remove data referring to this station in C37.118 slave channels
                        foreach (XmlNode node in selectedStationNode.ParentNode.ParentNode.ChildNodes)
                        {
                            if (node.Name.Contains("Channel"))
                            {
                                if (node.OuterXml.Contains(GlobalData.ProtocolList.getProtocolName("C_37118_Slave")))
                                {
                                    foreach (XmlNode childnodes in node)
                                    {
                                        if (childnodes.Name.Contains("Node"))
                                        {
                                            XmlNodeList snodenolist = childnodes.SelectNodes(".//Data/SNPRM/SNODENO");
                                            short i = 0;
                                            foreach (XmlNode item in snodenolist)
                                            {
                                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + snodenolist[i].Name + "....", (i + 1) * 100 / snodenolist.Count);
                                                // Only Data entries whose SNODENO equals this
                                                // station's number are removed, and the first match
                                                // in each station element ends that element's scan.
                                                if (item.InnerText == st.StationNo.ToString())
                                                {
                                                    XmlNode datanode = item.ParentNode.ParentNode;
                                                    if (datanode.PreviousSibling.NodeType == XmlNodeType.Text)
                                                    {
                                                        childnodes.RemoveChild(datanode.PreviousSibling);
                                                    }
                                                    childnodes.RemoveChild(datanode);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // As in the channel branch, HSB master stations also clear the cached
                        // stationInterfaceNode field.
                        if (genObj.ProtocolType == ProtocolList.getProtocol("HSB_Master"))
                        {
                            stationInterfaceNode = null; ;
                        }

                        // remove new line node
                        if (selectedStationNode.PreviousSibling.NodeType == XmlNodeType.Text)
                        {
                            // As in the channel branch, the text sibling must be removed before
                            // the station node is detached, or it could no longer be reached.
                            selectedStationNode.ParentNode.RemoveChild(selectedStationNode.PreviousSibling);
                        }

                        //remove station node
                        selectedStationNode.ParentNode.RemoveChild(selectedStationNode);

                        // The station's conversion entry goes after its XML, using the key
                        // captured at entry.
                        removeFromConversion(genObj, elementKey);
                    }
                    break;
                case GlobalData.ElementType.Profile:
                    {
                        Station st = (Station)genObj.Parent;
                        // Profiles are stored apart from the station element, named by appending
                        // Profile to the station element name with no separator: station 5 gives
                        // //Node_5Profile. genObj.Parent supplies the station.
                        XmlNode selectedStationProfileNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Profile");

                        // remove new line node
                        if (selectedStationProfileNode.PreviousSibling.NodeType == XmlNodeType.Text)
                        {
                            selectedStationProfileNode.ParentNode.RemoveChild
                                (selectedStationProfileNode.PreviousSibling);
                        }

                        //remove station profile node
                        selectedStationProfileNode.ParentNode.RemoveChild(selectedStationProfileNode);
                        // The conversion entry is removed for the parent station rather than the
                        // profile object, while the key is still the one captured from the
                        // profile.
                        removeFromConversion(genObj.Parent, elementKey);
                    }
                    break;

                case GlobalData.ElementType.Card:
                    // Card removal is handled entirely by deleteCard.
                    deleteCard(genObj);
                    break;
                case GlobalData.ElementType.Mapping:
                    // A mapping has no XML to delete in this branch; only the conversion data of
                    // its parent is removed, using the mapping's own key.
                    removeFromConversion(genObj.Parent, elementKey);
                    break;
                case GlobalData.ElementType.ProfileRow:
                    {
                        EasyConnect.EasyConnectObjects.Protocols.Row row = (EasyConnect.EasyConnectObjects.Protocols.Row)genObj;
                        Station st = (Station)genObj.Parent;
                        XmlNode selectedStationProfileNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Profile");
                        // XPath name tests are exact, so Row3 does not match Row30; the row is
                        // searched anywhere below the profile element.
                        XmlNode rowNode = selectedStationProfileNode.SelectSingleNode(".//Row" +
                            row.RowNumber);

                        // A row missing from the profile is skipped, but its conversion entry is
                        // still removed below.
                        if (rowNode != null)
                        {
                            // remove row new line node
                            if(rowNode.PreviousSibling.NodeType == XmlNodeType.Text)
                            {
                                // The text node before the row and the row itself are removed from
                                // the profile element, so both must be its direct children.
                                selectedStationProfileNode.RemoveChild(rowNode.PreviousSibling);
                            }
                            selectedStationProfileNode.RemoveChild(rowNode);
                        }
                        removeFromConversion(genObj, elementKey);
                    }
                    break;
                case GlobalData.ElementType.MappedRow:
                    {
                        // Mapped rows only have conversion data to remove; the XML is left as is.
                        removeFromConversion(genObj, elementKey);
                    }
                    break;
                case GlobalData.ElementType.Trigger:
                    {
                        Trigger tiggerObj = (Trigger)genObj;
                        Station st = (Station)tiggerObj.Parent;
                        // Triggers sit under a per-station container named like Node_5Trigger, and
                        // each trigger inside it is TriggerN for its TriggerNumber.
                        XmlNode stTrigger = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Trigger");
                        XmlNode selectedTriggerNode = stTrigger.SelectSingleNode(".//Trigger" +
                            tiggerObj.TriggerNumber);
                        stTrigger.RemoveChild(selectedTriggerNode);
                        // ChildNodes.Count also counts text and other non-element children, so the
                        // container is dropped only when nothing at all is left in it.
                        if (stTrigger.ChildNodes.Count == 0)
                        {
                            stTrigger.ParentNode.RemoveChild(stTrigger);
                        }

                        // The trigger procedure container is optional. When present, the procedure
                        // with the same trigger number is removed and an emptied container is
                        // dropped, so triggers and their procedures go together by number.
                        XmlNode stTriggerProc = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "TriggerProcedure");
                        if (stTriggerProc != null)
                        {
                            XmlNode selectedTriggerProcNode = stTriggerProc.SelectSingleNode(".//TriggerProc" +
                                tiggerObj.TriggerNumber);

                            if (selectedTriggerProcNode != null)
                            {
                                stTriggerProc.RemoveChild(selectedTriggerProcNode);
                            }
                            if (stTriggerProc.ChildNodes.Count == 0)
                            {
                                stTriggerProc.ParentNode.RemoveChild(stTriggerProc);
                            }
                        }

                    }
                    break;
                case GlobalData.ElementType.TriggerAction:
                    {
                        TriggerAction triggerAction = (TriggerAction)genObj;
                        Trigger tiggerObj = (Trigger)triggerAction.Parent;
                        Station st = (Station)tiggerObj.Parent;

                        // Unlike the trigger branch, this branch requires the procedure container
                        // and the trigger's procedure to exist.
                        XmlNode stTriggerProc = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "TriggerProcedure");
                        XmlNode selectedTriggerProcNode = stTriggerProc.SelectSingleNode(".//TriggerProc" +
                            tiggerObj.TriggerNumber);
                        XmlNode selectedTriggerActionNode = selectedTriggerProcNode.SelectSingleNode(
                            ".//TriggerAction" + triggerAction.TriggerActionNo);
                        selectedTriggerProcNode.RemoveChild(selectedTriggerActionNode);

                        // Cleanup cascades upward: an emptied TriggerProcN is removed first, so
                        // the following count on the container already reflects that removal and
                        // can drop the container in the same call.
                        if (selectedTriggerProcNode.ChildNodes.Count == 0)
                        {
                            stTriggerProc.RemoveChild(selectedTriggerProcNode);
                        }

                        if (stTriggerProc.ChildNodes.Count == 0)
                        {
                            stTriggerProc.ParentNode.RemoveChild(stTriggerProc);
                        }
                    }
                    break;
                case GlobalData.ElementType.RCB:
                    {
                        ReportControlBlock rcb = (ReportControlBlock)genObj;
                        Station st = (Station)rcb.Parent;
                        // RCBs live under the station's NPRM/RPRM element, e.g. //Node_5/NPRM/RPRM
                        // for station 5.
                        XmlNode rcbParamSet = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "/NPRM/RPRM");
                        XmlNode selectedRcb = null;
                        foreach (XmlNode item in rcbParamSet.ChildNodes)
                        {
                            // An RCB element is matched by its first child's text: Rcb_4 becomes 4
                            // after the prefix is stripped and is compared with RCBNumber. For
                            // elements named RCB, the first child must be a text node holding an
                            // integer after Rcb_, or Convert.ToInt32 throws before any match is
                            // found.
                            if (item.NodeType == XmlNodeType.Element && item.Name == "RCB" &&
                                Convert.ToInt32(item.FirstChild.Value.Replace("Rcb_", string.Empty))
                                == rcb.RCBNumber)
                            {
                                selectedRcb = item;
                                break;
                            }
                        }
                        // With no matching RCB the document is left unchanged; otherwise an RPRM
                        // left with no children at all is removed too.
                        if(selectedRcb != null)
                        {
                            rcbParamSet.RemoveChild(selectedRcb);
                            if (rcbParamSet.ChildNodes.Count == 0)
                                rcbParamSet.ParentNode.RemoveChild(rcbParamSet);
                        }
                    }
                    break;
                case GlobalData.ElementType.GCB:
                    {
                        GCB gcb = (GCB)genObj;
                        Station st = (Station)gcb.Parent;
                        XmlNode gcbParamSetPar = null;
                        XmlNode selectedGcb = null;

                        // GOOSE control blocks are matched in three ways. Client publisher blocks
                        // use the PGCBName child under PGPRM, and server subscriber blocks use the
                        // T1 child under GPRM. Any other GCB is matched by its first child's text
                        // under GPRM against gcb.Name.
                        if (gcb is IEC61850ClientGOOSEPublisherGCB)
                        {
                            gcbParamSetPar = xmlDoc.SelectSingleNode
                                ("//Node_" + st.StationNo + "/NPRM/PGPRM");
                            foreach (XmlNode item in gcbParamSetPar.ChildNodes)
                            {
                                if (item.NodeType == XmlNodeType.Element && item.Name == "PGCB")
                                {
                                    XmlNode nodeName = item.SelectSingleNode(".//PGCBName");
                                    // Both sides are trimmed, so whitespace around the stored text
                                    // does not prevent a match. The PGCBName entry in
                                    // gcb.Parameters must be a Parameter, and each PGCB element
                                    // must have a PGCBName descendant.
                                    if (nodeName.InnerText.Trim() == ((Parameter)gcb.Parameters["PGCBName"])
                                        .XmlInnerText.Trim())
                                    {
                                        selectedGcb = item;
                                        break;
                                    }
                                }
                            }
                        }
                        else if (gcb is IEC61850ServerSubscriberGCB)
                        {
                            gcbParamSetPar = xmlDoc.SelectSingleNode
                                ("//Node_" + st.StationNo + "/NPRM/GPRM");
                            foreach (XmlNode item in gcbParamSetPar.ChildNodes)
                            {
                                if (item.NodeType == XmlNodeType.Element && item.Name == "GCB")
                                {
                                    XmlNode nodeName = item.SelectSingleNode(".//T1");
                                    // For subscriber blocks the stored name is in the T1
                                    // descendant and is compared with the GCB_NAME parameter,
                                    // again trimmed on both sides.
                                    if (nodeName.InnerText.Trim() == ((Parameter)gcb.Parameters["GCB_NAME"])
                                        .XmlInnerText.Trim())
                                    {
                                        selectedGcb = item;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            gcbParamSetPar = xmlDoc.SelectSingleNode
                                ("//Node_" + st.StationNo + "/NPRM/GPRM");
                            foreach (XmlNode item in gcbParamSetPar.ChildNodes)
                            {
                                // For other GCBs the name is the value of the element's first
                                // child, which must be a text node for Value to hold it.
                                if (item.NodeType == XmlNodeType.Element && item.Name == "GCB" &&
                                        item.FirstChild.Value.Trim() == gcb.Name.Trim())
                                {
                                    selectedGcb = item;
                                    break;
                                }
                            }
                        }
                        // Removal happens only when a block matched; the parameter container is
                        // then dropped once nothing is left in it.
                        if (gcbParamSetPar != null && selectedGcb != null)
                        {
                            gcbParamSetPar.RemoveChild(selectedGcb);
                            if (gcbParamSetPar.ChildNodes.Count == 0)
                                gcbParamSetPar.ParentNode.RemoveChild(gcbParamSetPar);
                        }
                    }
                    break;
                case GlobalData.ElementType.Address:
                    {
                        Address addr = (Address)genObj;
                        Station st = (Station)addr.Parent;
                        // Address parameters are NPRM children named ADDR plus the number, e.g.
                        // //Node_5/NPRM/ADDR2; a missing one is ignored.
                        XmlNode addrparam = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "/NPRM/ADDR" + addr.AddrNumber);
                        if(addrparam != null)
                        {
                            addrparam.ParentNode.RemoveChild(addrparam);
                        }
                    }
                    break;
                case GlobalData.ElementType.NodeData:
                    {
                        EasyConnect.EasyConnectObjects.Protocols.C37118StreamNodeData NodeData =
                            (C37118StreamNodeData)genObj;
                        Station st = (Station)NodeData.Parent;
                        XmlNode selectedStationNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo);
                        // Stream node data is identified by its SNODENO parameter value, compared
                        // with the stored text without trimming.
                        XmlNodeList snodenolist = selectedStationNode.SelectNodes(".//Data/SNPRM/SNODENO");
                        foreach (XmlNode item in snodenolist)
                        {
                            if (item.InnerText == ((Parameter)NodeData.Parameters["SNODENO"]).XmlInnerText)
                            {
                                // The Data element two levels above SNODENO is removed straight
                                // from the station element, so it must be its direct child. No
                                // preceding text node is removed here, and only the first match is
                                // taken.
                                XmlNode datanode = item.ParentNode.ParentNode;
                                selectedStationNode.RemoveChild(datanode);
                                break;
                            }
                        }
                    }
                    break;
                case ElementType.Server:
                    {
                        Station server = (Station)genObj;
                        // Servers and clients remove only their Node_ element; the conversion list
                        // and any text node around it are left in place.
                        XmlNode serverNode = xmlDoc.SelectSingleNode("//Node_" + server.StationNo);
                        serverNode.ParentNode.RemoveChild(serverNode);
                     }
                    break;
                case ElementType.Client:
                    {
                        Station client = (Station)genObj;
                        XmlNode clientNode = xmlDoc.SelectSingleNode("//Node_" + client.StationNo);
                        clientNode.ParentNode.RemoveChild(clientNode);
                    }
                    break;
                case GlobalData.ElementType.Recipient:
                    {
                        Recipient recp = (Recipient)genObj;
                        Station st = (Station)recp.Parent;
                        // Recipients sit under the Node_NRecipient container as RecipientN
                        // elements, e.g. Recipient2 under Node_5Recipient.
                        XmlNode recpProf = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Recipient");
                        XmlNode selectedRecpNode = recpProf.SelectSingleNode(".//Recipient" +
                            recp.RecipientNo);
                        recpProf.RemoveChild(selectedRecpNode);

                        bool recpProfileNodeEmpty = false;
                        // The flag turns true as soon as a child whose name starts with Recipient
                        // remains. Only when none remains are the container removed and the cached
                        // stationRecipientNode field cleared, even if text nodes are still inside.
                        foreach (System.Xml.XmlNode item in recpProf.ChildNodes)
                        {
                            if (item.Name.StartsWith("Recipient"))
                            {
                                recpProfileNodeEmpty = true;
                                break;
                            }
                        }
                        if (!recpProfileNodeEmpty)
                        {
                            recpProf.ParentNode.RemoveChild(recpProf);
                            stationRecipientNode = null;
                        }
                    }
                    break;
                case GlobalData.ElementType.FHTAG:
                    {
                        IEC61850ClientFileTransfer datarecorder = (IEC61850ClientFileTransfer)genObj;
                        Station st = (Station)datarecorder.Parent;
                        XmlNode dataRecorder = null;
                        dataRecorder = xmlDoc.SelectSingleNode
                                ("//Node_" + st.StationNo + "/NPRM/FHPRM");
                        #region
                        // Each element named FHTAG plus the tag number, e.g. FHTAG3, is removed
                        // from the FHPRM element under the station's NPRM, and FHPRM is then
                        // handed to removeXmlNodeIfNoChild.
                        foreach (System.Xml.XmlNode item in dataRecorder.ChildNodes)
                        {
                            if (item.NodeType == XmlNodeType.Element && item.Name == "FHTAG" + datarecorder.fhTagNumber.ToString())
                            {
                                dataRecorder.RemoveChild(item);
                            }
                        }
                        #endregion
                        removeXmlNodeIfNoChild(dataRecorder);
                    }
                    break;
                case GlobalData.ElementType.Schedule:
                    {
                        Schedule su = (Schedule)genObj;
                        Station st = (Station)su.Parent;

                        // A schedule can appear in three per-station containers. Node_NSchedule
                        // must exist, while Node_NTransfer and Node_NFolder are optional; each
                        // holds a ScheduleM element with the same number.
                        XmlNode scheduleNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Schedule");
                        XmlNode selectedScheduleNode = scheduleNode.SelectSingleNode(".//Schedule" + 
                            su.ScheduleNumber);
                        scheduleNode.RemoveChild(selectedScheduleNode);
                        // When deleteNodeIfNoChildsExist returns true for a container, the
                        // matching cached field (stationScheduleNode, stationTaskNode or
                        // stationFolderNode) is set to null.
                        if(deleteNodeIfNoChildsExist(scheduleNode, GlobalData.ElementTypeNode.Schedule.ToString()))
                            stationScheduleNode = null;

                        // A transfer container that lacks this schedule is still passed to the
                        // emptiness check below.
                        XmlNode transferNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Transfer");
                        if(transferNode != null)
                        {
                            selectedScheduleNode = transferNode.SelectSingleNode(".//Schedule" +
                          su.ScheduleNumber);
                            if(selectedScheduleNode != null)
                            {
                                transferNode.RemoveChild(selectedScheduleNode);
                            }
                            if (deleteNodeIfNoChildsExist(transferNode, GlobalData.ElementTypeNode.Schedule.ToString()))
                                stationTaskNode = null; 
                        }

                        XmlNode folderNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Folder");
                        if (folderNode != null)
                        {
                            selectedScheduleNode = folderNode.SelectSingleNode(".//Schedule" +
                          su.ScheduleNumber);
                            if (selectedScheduleNode != null)
                            {
                                folderNode.RemoveChild(selectedScheduleNode);
                            }
                            if (deleteNodeIfNoChildsExist(folderNode, GlobalData.ElementTypeNode.Schedule.ToString()))
                                stationFolderNode = null;
                        }
                    }
                    break;
                case GlobalData.ElementType.Transfer:
                    {
                        EasyConnect.EasyConnectObjects.Protocols.Task task = (EasyConnect.EasyConnectObjects.Protocols.Task)genObj;
                        Schedule schedule = (Schedule)task.Parent;
                        Station st = (Station)schedule.Parent;

                        // Transfers are nested as Node_NTransfer/ScheduleM/TransferK. The schedule
                        // element is checked first, so its removal is already reflected when the
                        // container is checked after it.
                        XmlNode taskNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Transfer");
                        XmlNode selectedScheduleNode = taskNode.SelectSingleNode(".//Schedule" +
                            schedule.ScheduleNumber);
                        XmlNode selectedtasknode = selectedScheduleNode.SelectSingleNode(".//Transfer" +
                            task.TaskNumber);
                        selectedScheduleNode.RemoveChild(selectedtasknode);
                        // A true result for the schedule element clears stationScheduleNode, while
                        // a true result for the Transfer container clears stationTaskNode.
                        if(deleteNodeIfNoChildsExist(selectedScheduleNode, GlobalData.ElementTypeNode.Transfer.ToString()))
                        stationScheduleNode = null;
                        if(deleteNodeIfNoChildsExist(taskNode, GlobalData.ElementTypeNode.Schedule.ToString()))
                        stationTaskNode = null;
                    }
                    break;
                case GlobalData.ElementType.UserList:
                    {
                        FileTransferServerUserList su = (FileTransferServerUserList)genObj;
                        Station st = (Station)su.Parent;

                        // Users are UserK elements under Node_NUser, and the cached
                        // stationUserListNode field is cleared when the helper returns true for
                        // that container.
                        XmlNode userlstNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "User");
                        XmlNode selecteduserlstNode = userlstNode.SelectSingleNode(".//User" + 
                            su.UserListNo);
                        userlstNode.RemoveChild(selecteduserlstNode);
                        if(deleteNodeIfNoChildsExist(userlstNode, GlobalData.ElementTypeNode.User.ToString()))
                            stationUserListNode = null;
                    }
                    break;
                case GlobalData.ElementType.Folder:
                    {
                        FileTransferServerFolder folder = (FileTransferServerFolder)genObj;
                        Schedule schedule = (Schedule)folder.Parent;
                        Station st = (Station)schedule.Parent;

                        // Folders follow the same nesting as transfers,
                        // Node_NFolder/ScheduleM/FolderK, with the same order: the schedule
                        // element is checked before the container.
                        XmlNode folderNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Folder");
                        XmlNode selectedScheduleNode = folderNode.SelectSingleNode(".//Schedule" +
                            schedule.ScheduleNumber);
                        XmlNode selectedFolderNode = selectedScheduleNode.SelectSingleNode(".//Folder" +
                            folder.FolderNo);
                        selectedScheduleNode.RemoveChild(selectedFolderNode);
                        if(deleteNodeIfNoChildsExist(selectedScheduleNode, GlobalData.ElementTypeNode.Folder.ToString()))
                        stationScheduleNode = null;
                        if(deleteNodeIfNoChildsExist(folderNode, GlobalData.ElementTypeNode.Schedule.ToString()))
                        stationFolderNode = null;
                    }
                    break;
                case GlobalData.ElementType.LanIterface:
                    {
                        HSBMasterInterface iface = (HSBMasterInterface)genObj;
                        Station st = (Station)iface.Parent;

                        // LAN interfaces and teaming interfaces share the Node_NInterface
                        // container and the InterfaceK naming, so both branches remove the same
                        // way; the whole branch is skipped when the container is missing.
                        XmlNode ifaceNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Interface");
                        if(ifaceNode != null)
                        {
                            XmlNode selectedIfaceNode = ifaceNode.SelectSingleNode(".//Interface" +
                            iface.InterfaceNo);
                            // Inside the container the InterfaceK element must exist, since
                            // RemoveChild is called on the lookup result without a check.
                            ifaceNode.RemoveChild(selectedIfaceNode);

                            bool InterfaceNodeEmpty = false;
                            // The container and the cached stationInterfaceNode field are cleared
                            // only when no child name starting with Interface remains.
                            foreach (System.Xml.XmlNode item in ifaceNode.ChildNodes)
                            {
                                if (item.Name.StartsWith("Interface"))
                                {
                                    InterfaceNodeEmpty = true;
                                    break;
                                }
                            }
                            if (!InterfaceNodeEmpty)
                            {
                                ifaceNode.ParentNode.RemoveChild(ifaceNode);
                                stationInterfaceNode = null;
                            }
                        }
                    }
                    break;
                case GlobalData.ElementType.Teaming:
                    {
                        HSBRedundantInterface iface = (HSBRedundantInterface)genObj;
                        Station st = (Station)iface.Parent;

                        XmlNode ifaceNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Interface");
                        if (ifaceNode != null)
                        {
                            XmlNode selectedIfaceNode = ifaceNode.SelectSingleNode(".//Interface" +
                            iface.InterfaceNo);
                            // Identical to the LAN interface branch, using the
                            // HSBRedundantInterface object's InterfaceNo.
                            ifaceNode.RemoveChild(selectedIfaceNode);

                            bool InterfaceNodeEmpty = false;
                            foreach (System.Xml.XmlNode item in ifaceNode.ChildNodes)
                            {
                                if (item.Name.StartsWith("Interface"))
                                {
                                    InterfaceNodeEmpty = true;
                                    break;
                                }
                            }
                            if (!InterfaceNodeEmpty)
                            {
                                ifaceNode.ParentNode.RemoveChild(ifaceNode);
                                stationInterfaceNode = null;
                            }
                        }
                    }
                    break;
                case GlobalData.ElementType.Association:
                    {
                        DLMSSlaveAssociation Association = (DLMSSlaveAssociation)genObj;
                        Station st = (Station)Association.Parent;

                        // Associations follow the same container pattern: Node_NAssociation holds
                        // AssociationK, and stationAssociationNode is cleared once no Association
                        // child remains.
                        XmlNode associationNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Association");
                        XmlNode selectedAssociationNode = associationNode.SelectSingleNode(".//Association" +
                            Association.AsociationNo);
                        associationNode.RemoveChild(selectedAssociationNode);

                        bool AssociationNodeEmpty = false;
                        // This is a prefix test, so any remaining child whose name begins with
                        // Association keeps the container.
                        foreach (System.Xml.XmlNode item in associationNode.ChildNodes)
                        {
                            if (item.Name.StartsWith("Association"))
                            {
                                AssociationNodeEmpty = true;
                                break;
                            }
                        }
                        if (!AssociationNodeEmpty)
                        {
                            associationNode.ParentNode.RemoveChild(associationNode);
                            stationAssociationNode = null;
                        }
                    }
                    break;
                case GlobalData.ElementType.Object:
                    {
                        DLMSSlaveObjects objs = (DLMSSlaveObjects)genObj;
                        Station st = (Station)objs.Parent;

                        // Objects use Node_NObject and ObjectK, and an emptied container also
                        // clears stationObjectNode.
                        XmlNode objectNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Object");
                        XmlNode selectedObjectNode = objectNode.SelectSingleNode(".//Object" +
                            objs.ObjectNo);
                        objectNode.RemoveChild(selectedObjectNode);

                        bool ObjectNodeEmpty = false;
                        foreach (System.Xml.XmlNode item in objectNode.ChildNodes)
                        {
                            if (item.Name.StartsWith("Object"))
                            {
                                ObjectNodeEmpty = true;
                                break;
                            }
                        }
                        if (!ObjectNodeEmpty)
                        {
                            objectNode.ParentNode.RemoveChild(objectNode);
                            stationObjectNode = null;
                        }
                    }
                    break;
                case GlobalData.ElementType.CaptureObject:
                    {
                        DLMSSlaveCaptureObjects cobj = (DLMSSlaveCaptureObjects)genObj;
                        DLMSSlaveObjects objs = (DLMSSlaveObjects)cobj.Parent;
                        Station st = (Station)objs.Parent;

                        XmlNode objectNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Object");
                        XmlNode selectedObjectNode = objectNode.SelectSingleNode(".//Object" +
                            objs.ObjectNo);
                        // Capture objects are nested one level deeper, as
                        // Node_NObject/ObjectM/Capture_Objects/C_ObjectK. An emptied
                        // Capture_Objects element is removed from its object, but the object
                        // itself stays.
                        XmlNode captureobjs = selectedObjectNode.SelectSingleNode(".//Capture_Objects");
                        XmlNode selectedCObjectNode = captureobjs.SelectSingleNode(".//C_Object" +
                            cobj.CaptureObjectNo);
                        captureobjs.RemoveChild(selectedCObjectNode);

                        bool CObjectNodeEmpty = false;
                        foreach (System.Xml.XmlNode item in captureobjs.ChildNodes)
                        {
                            if (item.Name.StartsWith("C_Object"))
                            {
                                CObjectNodeEmpty = true;
                                break;
                            }
                        }
                        if (!CObjectNodeEmpty)
                        {
                            captureobjs.ParentNode.RemoveChild(captureobjs);
                        }
                    }
                    break;
                case GlobalData.ElementType.Sap:
                    {
                        DLMSSlaveSAPList sap = (DLMSSlaveSAPList)genObj;
                        DLMSSlaveObjects objs = (DLMSSlaveObjects)sap.Parent;
                        Station st = (Station)objs.Parent;

                        XmlNode objectNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Object");
                        XmlNode selectedObjectNode = objectNode.SelectSingleNode(".//Object" +
                            objs.ObjectNo);
                        // SAP entries follow the same nesting under SAP_List as SAP_K elements,
                        // and an emptied SAP_List is removed from its object.
                        XmlNode sapobjs = selectedObjectNode.SelectSingleNode(".//SAP_List");
                        XmlNode selectedSapNode = sapobjs.SelectSingleNode(".//SAP_" +
                            sap.SAPNo);
                        sapobjs.RemoveChild(selectedSapNode);

                        bool SapNodeEmpty = false;
                        foreach (System.Xml.XmlNode item in sapobjs.ChildNodes)
                        {
                            if (item.Name.StartsWith("SAP_"))
                            {
                                SapNodeEmpty = true;
                                break;
                            }
                        }
                        if (!SapNodeEmpty)
                        {
                            sapobjs.ParentNode.RemoveChild(sapobjs);
                        }
                    }
                    break;
                case GlobalData.ElementType.SecureAuthenticationUser:
                    {
                        SecureAuthUser SAUser = (SecureAuthUser)genObj;
                        // A secure authentication user sits two levels below its station. Its
                        // Secure_UserK element is removed from Node_NSA, and the SA container is
                        // kept even when it is empty.
                        Station st = (Station)SAUser.Parent.Parent;

                        XmlNode SANode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "SA");
                        XmlNode selectedSANode = SANode.SelectSingleNode(".//Secure_User" +
                            SAUser.secureUserNo);
                        SANode.RemoveChild(selectedSANode);
                    }
                    break;
                case GlobalData.ElementType.ANALOGPOINT:
                    {
                        IEC103AnalogPoints analogPoint = (IEC103AnalogPoints)genObj;
                        Station st = (Station)analogPoint.Parent;

                        // The path starts with //, so it is searched from the document root,
                        // whatever node SelectSingleNode is called on; the result also overwrites
                        // the shared stationNode field.
                        stationNode = configNode.SelectSingleNode("//Node_" + st.StationNo);
                        XmlNode StationNPRM = stationNode.SelectSingleNode(".//NPRM");
                        XmlNode StationAPRM = StationNPRM.SelectSingleNode(".//APRM");
                        // The point element is found by its tagName anywhere below APRM; a missing
                        // point is skipped, but APRM is still checked for emptiness.
                        XmlNode selectedPointNode = StationAPRM.SelectSingleNode(".//" + analogPoint.tagName);
                        if (selectedPointNode != null)
                        {
                            StationAPRM.RemoveChild(selectedPointNode);
                        }

                        bool AnalogPointExists = false;
                        // APRM is removed from NPRM once no child name contains ANLG; this is a
                        // substring test, so any remaining name containing ANLG keeps it.
                        foreach (System.Xml.XmlNode item in StationAPRM.ChildNodes)
                        {
                            if (item.Name.Contains("ANLG"))
                            {
                                AnalogPointExists = true;
                                break;
                            }
                        }
                        if (!AnalogPointExists)
                        {
                            StationNPRM.RemoveChild(StationAPRM);
                        }
                    }
                    break;
                case GlobalData.ElementType.DIGITALPOINT:
                    {
                        IEC103DigitalPoints digitalPoint = (IEC103DigitalPoints)genObj;
                        Station st = (Station)digitalPoint.Parent;

                        // Digital points mirror the analog branch, using DPRM and names containing
                        // DIGI.
                        stationNode = configNode.SelectSingleNode("//Node_" + st.StationNo);
                        XmlNode StationNPRM = stationNode.SelectSingleNode(".//NPRM");
                        XmlNode StationDPRM = StationNPRM.SelectSingleNode(".//DPRM");
                        XmlNode selectedPointNode = StationDPRM.SelectSingleNode(".//" + digitalPoint.tagName);
                        if (selectedPointNode != null)
                        {
                            StationDPRM.RemoveChild(selectedPointNode);
                        }

                        bool DigitalPointExists = false;
                        foreach (System.Xml.XmlNode item in StationDPRM.ChildNodes)
                        {
                            if (item.Name.Contains("DIGI"))
                            {
                                DigitalPointExists = true;
                                break;
                            }
                        }
                        if (!DigitalPointExists)
                        {
                            StationNPRM.RemoveChild(StationDPRM);
                        }
                    }
                    break;
                case GlobalData.ElementType.LogicVariableList:
                    {
                        // RemoveAll clears all children and attributes of the first
                        // LogicVariableList element in the document, but the element itself stays
                        // in place.
                        XmlNode LogicNode = xmlDoc.SelectSingleNode(".//LogicVariableList");
                        LogicNode.RemoveAll();
                    }
                    break;
                case GlobalData.ElementType.Globals:
                    {
                        // Of the globals' children, only channels whose ProtocolType is
                        // LogicEngineMaster or GlobalMaster are removed. Each loses its conversion
                        // entry under its own Elementkey rather than the key captured for genObj,
                        // and no preceding text node is removed.
                        foreach (GenericObject go in genObj.ChildList)
                        {
                            switch (go.ProtocolType)
                            {
                                case "LogicEngineMaster":
                                case "GlobalMaster":
                                    {
                                        Channel ch = (Channel)go;
                                        XmlNode selectedChannelNode = xmlDoc.SelectSingleNode(".//Channel-" + ch.ChannelNo);
                                        selectedChannelNode.ParentNode.RemoveChild(selectedChannelNode);
                                        removeFromConversion(go,go.Elementkey);
                                    }
                                    break;
                            }
                        }
                        // This break ends the Globals case after the loop; unlike the other cases,
                        // it sits inside the block.
                        break;
                    }
                case GlobalData.ElementType.SFunctions:
                    {
                        Row row = (Row)genObj.Parent;
                        Station st = (Station)row.Parent;
                        // Special functions sit under the row's SPLFN element, e.g.
                        // //Node_5Profile/Row3/SPLFN/FUNCT_2 for station 5, row 3, function 2. The
                        // genObj.Parent chain must be Row, then Station.
                        XmlNode rowSplfnNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Profile/Row" +
                            row.RowNumber + "/SPLFN");
                        XmlNode selectedSplfnNode = xmlDoc.SelectSingleNode("//Node_" + st.StationNo + "Profile/Row" +
                            row.RowNumber + "/SPLFN/FUNCT_" + ((SpecialFunction)genObj).FunctionNumber);
                        // A missing function is skipped, but SPLFN itself must exist, since its
                        // child list is read below without a check.
                        if (selectedSplfnNode != null)
                        {
                            selectedSplfnNode.ParentNode.RemoveChild(selectedSplfnNode);
                        }
                        bool SObjectNodeEmpty = false;
                        // SPLFN is removed from its row when no child name starting with FUNCT_
                        // remains.
                        foreach (System.Xml.XmlNode item in rowSplfnNode.ChildNodes)
                        {
                            if (item.Name.StartsWith("FUNCT_"))
                            {
                                SObjectNodeEmpty = true;
                                break;
                            }
                        }
                        if (!SObjectNodeEmpty)
                        {
                            rowSplfnNode.ParentNode.RemoveChild(rowSplfnNode);
                        }
                     }
                    break;
                case ElementType.MeterObj:
                    {
                        // A meter object is first taken out of deviceCtrlr by its element key, and
                        // removeMeterObject then handles the rest.
                        deviceCtrlr.removeFromHTObjects(genObj.Elementkey);
                        removeMeterObject((MeterObject)genObj);
                    }
                    break;
                case ElementType.DataProfile:
                    {
                        // Data profiles, and MC associations below, are removed entirely by their
                        // helper methods.
                        removeDataProfile((DataProfile)genObj);
                    }
                    break;
                case ElementType.MC_Association:
                    {
                        removeMC_Association((MC_Association)genObj);
                    }
                    break;
            }
        }
    }
}
