/*
 * Keeps the in-memory device configuration XML (the xmlDoc field) in step with edits to the object
 * tree. It removes meter-object, data-profile and association nodes, and writes a changed
 * parameter value into the element that belongs to the edited object. ModifyParameter switches on
 * the object's ElementType and builds an XPath from numbers held by the object or its parents,
 * such as channel, station, schedule or row. In most cases a missing child makes it clear the
 * whole section and rebuild it from the object's Parameters through insertParameters. Profile-row
 * edits reuse the selectedStationNode and selectedRowNode fields as a cache across calls.
 * ExportProfile writes a standalone Profile document whose root attributes ImportProfile checks
 * before loading rows, and ImportChannels loads a whole configuration file.
 */
using System;
using System.Collections;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using System.Xml;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;
using EasyConnect.GeneralForms;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;
namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Deletes the XML element of a meter object from its channel's DataProfile section. It
        /// first finds the owning channel, then the group element, and removes the first
        /// MeterObject there whose OBIS child text equals the object's OBIS; if no element matches,
        /// the document is left unchanged.
        /// </summary>
        public void removeMeterObject(MeterObject mtrObj)
        {
            Channel chnl = null;
            // A meter object sits either two levels under its Channel or, when nested inside a
            // profile meter object, three levels under it, so the cast target depends on which
            // ancestor is the Channel.
            if (mtrObj.Parent.Parent.ElementType == ElementType.Channel)
                chnl = (Channel)mtrObj.Parent.Parent;
            else
                chnl = (Channel)mtrObj.Parent.Parent.Parent;
            XmlNode chnlNode = xmlDoc.SelectSingleNode("//Channel-" + chnl.ChannelNo);
            XmlNode dataPro = chnlNode.SelectSingleNode(".//DataProfile");
            XmlNode parentNode;
            // These four names are top-level groups under DataProfile; any other parentText means
            // the object is a child of a profile meter object, handled in the else branch.
            if (mtrObj.parentText == "Instant" || mtrObj.parentText == "Settings" || mtrObj.parentText == "Controls" || mtrObj.parentText == "Profile")
            {
                parentNode = dataPro.SelectSingleNode(".//" + mtrObj.parentText);
                // The predicate [OBIS='...'] matches a MeterObject element whose OBIS child has
                // exactly that text, and SelectSingleNode returns only the first such descendant
                // in document order.
                XmlNode rmMtrObj = parentNode.SelectSingleNode(".//MeterObject[OBIS='" + mtrObj.OBIS + "']");
                if (rmMtrObj != null)
                    rmMtrObj.ParentNode.RemoveChild(rmMtrObj);
            }
            else
            {
                // For nested objects the parent meter object is located under Profile by its own
                // OBIS, and the child is then searched for only inside that parent, so equal OBIS
                // values under different parents do not collide.
                XmlNode profileNode = dataPro.SelectSingleNode(".//Profile");
                parentNode = profileNode.SelectSingleNode(".//MeterObject[OBIS='" + ((MeterObject)mtrObj.Parent).OBIS + "']");
                XmlNode rmMtrObj = parentNode.SelectSingleNode(".//MeterObject[OBIS='" + mtrObj.OBIS + "']");
                if (rmMtrObj != null)
                    rmMtrObj.ParentNode.RemoveChild(rmMtrObj);
            }
        }



        /// <summary>
        /// Removes the channel's entire DataProfile element, with every group and meter object
        /// inside it, in one call; if the channel has none, nothing happens.
        /// </summary>
        public void removeDataProfile(DataProfile datObj)
        {
            Channel chnl = (Channel)datObj.GetParent(ElementType.Channel);
            XmlNode chnlNode = xmlDoc.SelectSingleNode("//Channel-" + chnl.ChannelNo);
            XmlNode dataPro = chnlNode.SelectSingleNode(".//DataProfile");
            if (dataPro != null)
                dataPro.ParentNode.RemoveChild(dataPro);
        }



        /// <summary>
        /// Removes one association element from the channel, named by joining "Association" and the
        /// number, so AssociatnNo 2 gives Association2; only the first match is removed.
        /// </summary>
        public void removeMC_Association(MC_Association genObj)
        {
            Channel chnl = (Channel)genObj.GetParent(ElementType.Channel);
            XmlNode chnlNode = xmlDoc.SelectSingleNode("//Channel-" + chnl.ChannelNo);
            XmlNode associationNode = chnlNode.SelectSingleNode(".//Association" + genObj.AssociatnNo);
            if (associationNode != null)
                associationNode.ParentNode.RemoveChild(associationNode);
        }



        /// <summary>
        /// Writes one edited parameter into the XML element for genObj. Each case locates a
        /// section, then the child named by param.XmlNodeName, and overwrites its text. It returns
        /// true on every path, including unhandled element types and cases where no node was found,
        /// so the result does not say whether anything changed.
        /// </summary>
        public bool ModifyParameter(GenericObject genObj, Parameter param)
        {
            switch (genObj.ElementType)
            {
                case ElementType.TestServer:
                case ElementType.Converter:
                    Converter tmpCnv = (Converter)genObj;
                    // Converter and TestServer objects share the single GENERAL section at
                    // document level, not one section per object.
                    XmlNode generalNode = xmlDoc.SelectSingleNode("//GENERAL");
                    XmlNode genNode = generalNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (genNode != null)
                    {
                        genNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        // RemoveAll clears both child nodes and attributes, then the section's
                        // text label is put back before all of the converter's parameters are
                        // appended again, so one missing child rebuilds the whole section.
                        generalNode.RemoveAll();
                        generalNode.InnerText = "General";
                        insertParameters(generalNode, tmpCnv.Parameters, 2);
                    }
                    break;

                case ElementType.Channel:
                    Channel tmpChl = (Channel)genObj;
                    // Channel parameters live in the PRM child of the element named after the
                    // channel number, for example Channel-3/PRM for channel 3.
                    XmlNode channelNode = xmlDoc.SelectSingleNode("//Channel-" + tmpChl.ChannelNo + "/PRM");
                    XmlNode chlNode = channelNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (chlNode != null)
                    {
                        chlNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        channelNode.RemoveAll();
                        insertParameters(channelNode, tmpChl.Parameters, 4);
                    }
                    break;

                case ElementType.RChannel:
                    RChannel tmpRChl = (RChannel)genObj;
                    // A redundant channel has no number of its own; its parent Channel's number
                    // selects the element, and its parameters live in REDPRM beside the channel's
                    // PRM.
                    Channel rtmpChl = (Channel)tmpRChl.Parent;
                    XmlNode rchannelNode = xmlDoc.SelectSingleNode("//Channel-" + rtmpChl.ChannelNo + "/REDPRM");
                    XmlNode rchlNode = rchannelNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (rchlNode != null)
                    {
                        rchlNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        rchannelNode.RemoveAll();
                        insertParameters(rchannelNode, tmpRChl.Parameters, 4);
                    }
                    break;

                case ElementType.TChannel:
                    TChannel tmpTChl = (TChannel)genObj;
                    // A TChannel is handled like an RChannel, except that its parameters live in
                    // TRANSPRM.
                    Channel ttmpChl = (Channel)tmpTChl.Parent;
                    XmlNode tchannelNode = xmlDoc.SelectSingleNode("//Channel-" + ttmpChl.ChannelNo + "/TRANSPRM");
                    XmlNode tchlNode = tchannelNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (tchlNode != null)
                    {
                        tchlNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        tchannelNode.RemoveAll();
                        insertParameters(tchannelNode, tmpTChl.Parameters, 4);
                    }
                    break;

                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                case ElementType.Server:
                case ElementType.Client:
                    Station tmpStn = (Station)genObj;
                    // All four station kinds store their parameters in the NPRM child of
                    // Node_<StationNo>, so one path serves them all.
                    XmlNode masterNode = xmlDoc.SelectSingleNode("//Node_" + tmpStn.StationNo + "/NPRM");
                    XmlNode mstNode = masterNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (mstNode != null)
                    {
                        mstNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        masterNode.RemoveAll();
                        insertParameters(masterNode, tmpStn.Parameters, 5);
                    }
                    break;

                case ElementType.Input:
                    Station tmpIpStn = (Station)genObj;
                    // Input and output stations use the INPUT_ and OUTPUT_ elements rather than
                    // Node_; the rebuild below sets the element's text label back to the same name
                    // before reinserting parameters.
                    XmlNode ipNode = xmlDoc.SelectSingleNode("//INPUT_" + tmpIpStn.StationNo);
                    XmlNode iNode = ipNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (iNode != null)
                    {
                        iNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        ipNode.RemoveAll();
                        ipNode.InnerText = "INPUT_" + tmpIpStn.StationNo;
                        insertParameters(ipNode, tmpIpStn.Parameters, 4);
                    }
                    break;

                case ElementType.Output:
                    Station tmpOpStn = (Station)genObj;
                    XmlNode opNode = xmlDoc.SelectSingleNode("//OUTPUT_" + tmpOpStn.StationNo);
                    XmlNode oNode = opNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (oNode != null)
                    {
                        oNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        opNode.RemoveAll();
                        opNode.InnerText = "OUTPUT_" + tmpOpStn.StationNo;
                        insertParameters(opNode, tmpOpStn.Parameters, 4);
                    }
                    break;

                case ElementType.ProfileRow:
                    Row profileRow = (Row)genObj;
                    Station masterStation = (Station)genObj.Parent;
                    // selectedStationNode is cached across calls, so consecutive edits on one
                    // station skip the lookup; moving to another station also clears
                    // selectedRowNode, so a row cached from the previous station is never reused.
                    if (selectedStationNode == null || selectedStationNode.Name != "Node_" + masterStation.StationNo)
                    {
                        selectedStationNode = xmlDoc.SelectSingleNode("//Node_" + masterStation.StationNo);
                        selectedRowNode = null;
                    }
                    XmlNode rowNode = null;
                    if (selectedRowNode == null || selectedRowNode.Name != ("Row" + profileRow.RowNumber))
                    {
                        // The path starts with //, so it is resolved from the document root, not
                        // from selectedStationNode. For station 4, row 7 it matches
                        // Node_4Profile/Row7.
                        rowNode = selectedStationNode.SelectSingleNode("//Node_" + masterStation.StationNo + "Profile/Row" + profileRow.RowNumber);
                        selectedRowNode = rowNode;
                    }
                    else
                        rowNode = selectedRowNode;

                    XmlNode proRowNode = null;
                    // When the row element is not found, neither the update nor the rebuild runs
                    // and the edit leaves the document unchanged.
                    if (rowNode != null)
                        proRowNode = rowNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (proRowNode != null)
                    {
                        proRowNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        if (rowNode != null)
                        {
                            rowNode.RemoveAll();
                            // Profile rows are relabelled with the plain text "Row", whereas
                            // mapped rows below get "Row" followed by their number.
                            rowNode.InnerText = "Row";
                            insertParameters(rowNode, profileRow.Parameters, 6);
                        }
                    }
                    break;

                case ElementType.MappedRow:
                    Row mappedRow = (Row)genObj;
                    Row mapFrom = mappedRow.MapFrom;
                    // A mapped row is stored in the CONVERSION/ID1 section: under the source
                    // station's element, in the source row element, inside a MAP element that
                    // names the destination station, as a Row element numbered by the mapped row.
                    string stationName = getConversionStationName((Station)mappedRow.Parent);
                    string refstnName = getConversionStationName((Station)mapFrom.Parent);
                    string mapType = "M", mapRowType = "MRow";
                    int mapPrevOffset = mappedRow.prevOffset;
                    // The source station's kind chooses the element prefixes: a slave source uses
                    // S and SRow, and any other source keeps M and MRow.
                    if (mappedRow.MapFrom.Parent.ElementType == ElementType.SlaveStation)
                    {
                        mapType = "S";
                        mapRowType = "SRow";
                    }
                    XmlNode convID1 = xmlDoc.SelectSingleNode("//CONVERSION/ID1");
                    Parameter offsetParam = (Parameter)mappedRow.Parameters["OFFSET"];
                    int rowOffset = 0;
                    // Convert.ToInt32 throws FormatException when the OFFSET text is not a whole
                    // number, so such a parameter stops the whole edit.
                    if (offsetParam != null)
                        rowOffset = Convert.ToInt32(offsetParam.XmlInnerText);
                    if (convID1 != null)
                    {
                        foreach (XmlNode convStationNode in convID1.ChildNodes)
                        {
                            if (convStationNode.NodeType == XmlNodeType.Element
                                && convStationNode.Name.StartsWith(mapType)
                                && convStationNode.Attributes["Name"] != null
                                && convStationNode.Attributes["Name"].Value == refstnName)
                            {
                                // The source row element is numbered with prevOffset added. For
                                // MapFrom.RowNumber 5 and prevOffset 2 under a slave source, the
                                // lookup is SRow7.
                                XmlNode rownode = convStationNode.SelectSingleNode(".//" + mapRowType + (mappedRow.MapFrom.RowNumber + mapPrevOffset));
                                if (rownode != null)
                                {
                                    foreach (XmlNode mapnode in rownode.ChildNodes)
                                    {
                                        // A MAP element is chosen when either its SNODE or its
                                        // MNODE attribute equals the destination station name, so
                                        // the same test serves both mapping directions.
                                        if (mapnode.NodeType == XmlNodeType.Element
                                            && mapnode.Name.StartsWith("MAP")
                                            && ((mapnode.Attributes["SNODE"] != null && mapnode.Attributes["SNODE"].Value == stationName)
                                            ||
                                            (mapnode.Attributes["MNODE"] != null && mapnode.Attributes["MNODE"].Value == stationName)))
                                        {
                                            XmlNode rowdatanode = mapnode.SelectSingleNode(".//Row" + mappedRow.RowNumber);
                                            if (rowdatanode != null)
                                            {
                                                XmlNode roParamNode = rowdatanode.SelectSingleNode(".//" + param.XmlNodeName);
                                                if (roParamNode != null)
                                                {
                                                    roParamNode.InnerText = param.XmlInnerText;
                                                }
                                                else
                                                {
                                                    rowdatanode.RemoveAll();
                                                    rowdatanode.InnerText = "Row" + mappedRow.RowNumber;
                                                    insertParameters(rowdatanode, mappedRow.Parameters, 7);
                                                }
                                                // This break leaves only the loop over MAP elements;
                                                // the outer loop keeps scanning the other station
                                                // elements under ID1.
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;

                case ElementType.Tunnel:
                    Tunnel tunnel = (Tunnel)genObj;
                    // The Tunnel section is edited only if it exists; unlike the channel and
                    // station cases, a missing section is skipped rather than queried further.
                    XmlNode tunNode = xmlDoc.SelectSingleNode("//Tunnel");
                    if (tunNode != null)
                    {
                        XmlNode ttNode = tunNode.SelectSingleNode(".//" + param.XmlNodeName);
                        if (ttNode != null)
                        {
                            ttNode.InnerText = param.XmlInnerText;
                        }
                        else
                        {
                            tunNode.RemoveAll();
                            insertParameters(tunNode, tunnel.Parameters, 2);
                            // After the rebuild, appendChildNode adds an empty text node with the
                            // value 1; the SerialPortS1, Registration and CellularDialUp cases
                            // below end their rebuilds the same way.
                            appendChildNode(tunNode, xmlDoc.CreateTextNode(""), 1);
                        }
                    }
                    break;
                case ElementType.SerialPortS1:
                    SerialPortS1 serialPortS1 = (SerialPortS1)genObj;
                    // SerialPortS1 follows the same guarded update-or-rebuild pattern as Tunnel,
                    // using its own top-level element.
                    XmlNode spS1Node = xmlDoc.SelectSingleNode("//SerialPortS1");
                    if (spS1Node != null)
                    {
                        XmlNode spNode = spS1Node.SelectSingleNode(".//" + param.XmlNodeName);
                        if (spNode != null)
                        {
                            spNode.InnerText = param.XmlInnerText;
                        }
                        else
                        {
                            spS1Node.RemoveAll();
                            insertParameters(spS1Node, serialPortS1.Parameters, 2);
                            appendChildNode(spS1Node, xmlDoc.CreateTextNode(""), 1);
                        }
                    }
                    break;

                case ElementType.Registration:
                    Registration regstn = (Registration)genObj;
                    // Registration settings form a single top-level element, with the same guarded
                    // update-or-rebuild pattern as Tunnel.
                    XmlNode regNode = xmlDoc.SelectSingleNode("//Registration");
                    if (regNode != null)
                    {
                        XmlNode rnNode = regNode.SelectSingleNode(".//" + param.XmlNodeName);
                        if (rnNode != null)
                        {
                            rnNode.InnerText = param.XmlInnerText;
                        }
                        else
                        {
                            regNode.RemoveAll();
                            insertParameters(regNode, regstn.Parameters, 2);
                            appendChildNode(regNode, xmlDoc.CreateTextNode(""), 1);
                        }
                    }
                    break;

                case ElementType.CellularDialUp:
                    CellularDialUp cellularDialUp = (CellularDialUp)genObj;
                    // The element name is spelled CellularDialup; XPath name matching is
                    // case-sensitive, so this exact spelling must match the file.
                    XmlNode cellNode = xmlDoc.SelectSingleNode("//CellularDialup");
                    if (cellNode != null)
                    {
                        XmlNode cdNode = cellNode.SelectSingleNode(".//" + param.XmlNodeName);
                        if (cdNode != null)
                        {
                            cdNode.InnerText = param.XmlInnerText;
                        }
                        else
                        {
                            cellNode.RemoveAll();
                            insertParameters(cellNode, cellularDialUp.Parameters, 2);
                            appendChildNode(cellNode, xmlDoc.CreateTextNode(""), 1);
                        }
                    }
                    break;

                case ElementType.Transfer:
                    Task transferTask = (Task)genObj;
                    Schedule taskSchedule = (Schedule)transferTask.Parent;
                    Station taskStation = (Station)taskSchedule.Parent;
                    // A transfer task is found through its schedule and station. Station 3,
                    // schedule 2, task 1 gives //Node_3Transfer/Schedule2/Transfer1, so all three
                    // numbers must be current when this runs.
                    XmlNode transferNode = xmlDoc.SelectSingleNode("//Node_" + taskStation.StationNo + "Transfer/Schedule" + taskSchedule.ScheduleNumber + "/Transfer" + transferTask.TaskNumber);
                    XmlNode trnsNode = transferNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (trnsNode != null)
                    {
                        trnsNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        transferNode.RemoveAll();
                        insertParameters(transferNode, transferTask.Parameters, 7);
                    }
                    break;


                case ElementType.EVENTCONFIGRTN:
                    // Event configuration values are stored in the owning station's NPRM, and a
                    // rebuild reinserts the station's parameters, not those of the event object.
                    Station eventStation = (Station)genObj.Parent;
                    XmlNode eventNode = xmlDoc.SelectSingleNode("//Node_" + eventStation.StationNo + "/NPRM");
                    XmlNode evnNode = eventNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (evnNode != null)
                    {
                        evnNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        eventNode.RemoveAll();
                        insertParameters(eventNode, eventStation.Parameters, 5);
                    }
                    break;

                case ElementType.SecureAuthentication:
                    Station sAStation = (Station)genObj.Parent;
                    // Secure authentication values sit two levels under the station:
                    // Node_<n>/Node_<n>SA/SAPRM, rebuilt from the parent station's parameters.
                    XmlNode sANode = xmlDoc.SelectSingleNode("//Node_" + sAStation.StationNo + "/Node_" + sAStation.StationNo + "SA/SAPRM");
                    XmlNode sNode = sANode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (sNode != null)
                    {
                        sNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        sANode.RemoveAll();
                        insertParameters(sANode, sAStation.Parameters, 6);
                    }
                    break;
                case ElementType.DIGITALPOINT:
                    Station stDPoints = (Station)genObj.Parent;
                    // This assigns the shared stationNode field, as the ANALOGPOINT and ZLOOP
                    // cases do, so its value after the call is the station touched last.
                    stationNode = configNode.SelectSingleNode("//Node_" + stDPoints.StationNo);
                    XmlNode dNode = stationNode.SelectSingleNode(".//DPRM");
                    // Digital points are found by the point's tagName, not by param.XmlNodeName,
                    // and only an existing node is updated; nothing is rebuilt.
                    XmlNode dpNode = dNode.SelectSingleNode(".//" + ((IEC103DigitalPoints)genObj).tagName);
                    if (dpNode != null)
                    {
                        dpNode.InnerText = param.XmlInnerText;
                    }
                    break;
                case ElementType.ANALOGPOINT:
                    Station stAPoints = (Station)genObj.Parent;
                    stationNode = configNode.SelectSingleNode("//Node_" + stAPoints.StationNo);
                    XmlNode aNode = stationNode.SelectSingleNode(".//APRM");
                    XmlNode apNode = aNode.SelectSingleNode(".//" + ((IEC103AnalogPoints)genObj).tagName);
                    if (apNode != null)
                    {
                        apNode.InnerText = param.XmlInnerText;
                        // Analog points also copy the Unit attribute from the parameter, which
                        // requires the matched element to carry a Unit attribute.
                        apNode.Attributes["Unit"].Value = param.XmlAttributes["Unit"];
                    }
                    break;
                case ElementType.ZLOOP:
                    Station stZLoop = (Station)genObj.Parent;
                    stationNode = configNode.SelectSingleNode("//Node_" + stZLoop.StationNo);
                    // Z-loop edits go to the parent station's NPRM and only update an existing
                    // node.
                    XmlNode zNode = stationNode.SelectSingleNode(".//NPRM");
                    XmlNode zpNode = zNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (zpNode != null)
                    {
                        zpNode.InnerText = param.XmlInnerText;
                    }
                    break;
                // Meter objects, associations and device settings are handed to helpers that look
                // up the node by param.Key and never rebuild.
                case ElementType.MC_Association:
                    modifyMC_Association((MC_Association)genObj, param);
                    break;

                case ElementType.MeterObj:
                    modifyMeterObject((MeterObject)genObj, param);
                    break;

                case ElementType.RFSettings:
                case ElementType.SerialPort:
                    modifySettingsObjects(genObj, param);
                    break;

                case ElementType.Logging:
                    // Logging edits only update an existing LOGCONFIG child; a missing one is
                    // ignored.
                    XmlNode logConfigNode = xmlDoc.SelectSingleNode("//LOGCONFIG");
                    XmlNode lnNode = logConfigNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (lnNode != null)
                    {
                        lnNode.InnerText = param.XmlInnerText;
                    }
                    break;

                case ElementType.TimeSync:
                    XmlNode tsNode = xmlDoc.SelectSingleNode("//TIMESYNCCONFIG");
                    XmlNode gNode = tsNode.SelectSingleNode(".//" + param.XmlNodeName);
                    if (gNode != null)
                    {
                        gNode.InnerText = param.XmlInnerText;
                    }
                    else
                    {
                        tsNode.RemoveAll();
                        // Time sync is the only rebuild here that reads genObj.Parameters
                        // directly, without casting to a concrete type first.
                        insertParameters(tsNode, genObj.Parameters, 3);
                    }
                    break;
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Overwrites one value inside a meter object's element, locating it the same way
        /// removeMeterObject does: the channel ancestor, then DataProfile, then either a named
        /// group or the parent profile meter object, matched by OBIS.
        /// </summary>
        public void modifyMeterObject(MeterObject mtrObj, Parameter param)
        {
            Channel chnl = null;
            if (mtrObj.Parent.Parent.ElementType == ElementType.Channel)
                chnl = (Channel)mtrObj.Parent.Parent;
            else
                chnl = (Channel)mtrObj.Parent.Parent.Parent;

            XmlNode mtrObjNode = null;
            XmlNode chnlNode = xmlDoc.SelectSingleNode("//Channel-" + chnl.ChannelNo);
            XmlNode dataPro = chnlNode.SelectSingleNode(".//DataProfile");
            if (mtrObj.parentText == "Instant" || mtrObj.parentText == "Settings" || mtrObj.parentText == "Controls" || mtrObj.parentText == "Profile")
            {
                XmlNode parentNode = dataPro.SelectSingleNode(".//" + mtrObj.parentText);
                mtrObjNode = parentNode.SelectSingleNode(".//MeterObject[OBIS='" + mtrObj.OBIS + "']");
            }
            else
            {
                XmlNode profileNode = dataPro.SelectSingleNode(".//Profile");
                XmlNode parentNode = profileNode.SelectSingleNode(".//MeterObject[OBIS='" + ((MeterObject)mtrObj.Parent).OBIS + "']");
                mtrObjNode = parentNode.SelectSingleNode(".//MeterObject[OBIS='" + mtrObj.OBIS + "']");
            }
            if (mtrObjNode != null)
            {
                // The child element is named by param.Key, not param.XmlNodeName as in
                // ModifyParameter; when it is absent, nothing is written and nothing is rebuilt.
                XmlNode nameNode = mtrObjNode.SelectSingleNode(".//" + param.Key);
                if (nameNode != null)
                {
                    nameNode.InnerText = param.XmlInnerText;
                }
            }
        }

        /// <summary>
        /// Updates a value under DeviceSettings, in RFSettings or SerialPort depending on the
        /// element type; any other type leaves settingsTypeNode null, so the call does nothing.
        /// </summary>
        public void modifySettingsObjects(GenericObject genObj, Parameter param)
        {
            XmlNode settingsNode = xmlDoc.SelectSingleNode("//DeviceSettings");
            XmlNode settingsTypeNode = null;
            switch (genObj.ElementType)
            {
                case ElementType.RFSettings:
                    settingsTypeNode = settingsNode.SelectSingleNode(".//RFSettings");
                    break;
                case ElementType.SerialPort:
                    settingsTypeNode = settingsNode.SelectSingleNode(".//SerialPort");
                    break;
            }
            if (settingsTypeNode != null)
            {
                XmlNode nameNode = settingsTypeNode.SelectSingleNode(".//" + param.Key);
                if (nameNode != null)
                {
                    nameNode.InnerText = param.XmlInnerText;
                }
            }
        }

        /// <summary>
        /// Updates one child of the channel's Association&lt;n&gt; element, named by param.Key. The
        /// query is sent to configNode, but because the path starts with // it is resolved from the
        /// document root.
        /// </summary>
        private void modifyMC_Association(MC_Association assocObj, Parameter param)
        {
            Channel chnl = (Channel)assocObj.GetParent(ElementType.Channel);
            XmlNode chnlNode = configNode.SelectSingleNode("//Channel-" + chnl.ChannelNo);
            XmlNode associationNode = chnlNode.SelectSingleNode(".//Association" + assocObj.AssociatnNo);
            if (associationNode != null)
            {
                XmlNode nameNode = associationNode.SelectSingleNode(".//" + param.Key);
                if (nameNode != null)
                {
                    nameNode.InnerText = param.XmlInnerText;
                }
            }
        }


        /// <summary>
        /// Writes a station's profile to a new XML file whose root Profile element carries
        /// Protocol, PNAME and Version attributes and holds a copy of the station's profile
        /// content.
        /// </summary>
        public void ExportProfile(Station station, String fileName)
        {
            XmlDocument proDoc = new XmlDocument();
            XmlNode pNode = xmlDoc.SelectSingleNode("//Node_" + station.StationNo + "Profile");
            XmlNode versionNode = xmlDoc.SelectSingleNode("//GENERAL//Version");
            XmlElement proElem = proDoc.CreateElement("Profile");
            proDoc.AppendChild(proElem);
            proElem.SetAttribute("Protocol", station.ProtocolName);
            proElem.SetAttribute("PNAME", pNode.Attributes["PNAME"].Value);
            proElem.SetAttribute("Version", versionNode.InnerText);
            // InnerXml copies only the markup inside Node_<n>Profile; of the source element's
            // attributes, only PNAME is carried over, set just above.
            proElem.InnerXml = pNode.InnerXml;
            proDoc.Save(fileName);
        }

        /// <summary>
        /// Loads a profile file written by ExportProfile into the given station. The file is
        /// rejected with an exception when it has no Profile element, no Protocol attribute, or a
        /// Protocol different from the station's protocol name; the checks run in that order.
        /// </summary>
        public void ImportProfile(Station station, String fileName)
        {
            // This local xmlDoc hides the field of the same name, so every later use in this
            // method, including checkforChannelDiagRows, works on the imported file and not on the
            // loaded configuration.
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs referenced
            // by the file; PreserveWhitespace keeps whitespace text nodes as they appear in the
            // file.
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.Load(fileName);
            XmlNode proNode = xmlDoc.SelectSingleNode("//Profile");
            if (proNode == null)
            {
                throw new Exception(Resource.youcanimportonlythecompatibleversionofexportedprofiles);
            }
            if (proNode.Attributes["Protocol"] == null)
            {
                throw new Exception("Protocol " + Resource.isnotpresentintheimportingfile);
            }
            if (proNode.Attributes["Protocol"].Value != station.ProtocolName)
            {
                throw new Exception(Resource.youcanimportonlytheprofilesof + " " + station.ProtocolName + " " + Resource.fortheselectednode);
            }

            // Both flags are set and a Profile element is requested from deviceCtrlr before
            // ImportProfileRows runs, so the row import sees them in place.
            isVersionCompatibleForRowUniqueness=false;
            
                deviceCtrlr.LoadElement(station, EasyConnect.GlobalData.ElementType.Profile, null, null, 0);
            isPasteOperation = true;
            ImportProfileRows(proNode, station, station.ProtocolType);
            GenericObject proConfigObj = station.GetParent(ElementType.ProtocolConfiguration);
            // Diagnostic-row checks run against the imported document, starting from the station's
            // ProtocolConfiguration ancestor.
            checkforChannelDiagRows(proConfigObj, xmlDoc);
        }

        /// <summary>
        /// Loads a full device configuration file into proConfigObj: device parameters first, then
        /// globals when present, then channels, then conversion, updating the progress bar between
        /// stages.
        /// </summary>
        public void ImportChannels(GenericObject proConfigObj, String devConfigFile)
        {
            XmlDocument xmlDoc = new XmlDocument();
            EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingdeviceconfiguration, 80);
            // As in ImportProfile, external resources are not resolved and whitespace is preserved
            // while loading.
            xmlDoc.XmlResolver = null;
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.Load(devConfigFile);
            EasyConnect.GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingdeviceconfiguration, 100);
            updateDeviceParameters(proConfigObj, xmlDoc);
            // The row number and row offset tables are cleared before any channel is loaded, so
            // entries from an earlier load do not carry into this one.
            loadingRowNumberTable.Clear();
            loadingRowOffsetTable.Clear();
            GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingthechannels, 5);
            // Globals are created only when the file contains them; the special-function and
            // events/alarms elements are then created under the new globals object.
            if (isGlobalsPresent(xmlDoc))
            {
                GenericObject globals = deviceCtrlr.LoadElement(proConfigObj, ElementType.Globals, null, new Hashtable(), 0);
                loadGlobals(globals, xmlDoc);
                GenericObject spfun = deviceCtrlr.LoadElement(globals, ElementType.SpecialFunction, null, new Hashtable(), 0);
                GenericObject eventsAlarms = deviceCtrlr.LoadElement(globals, ElementType.EventsAndAlarms, null, new Hashtable(), 0);
            }

            // Conversion is loaded last, after every channel has been loaded.
            loadChannels(proConfigObj, xmlDoc);
            GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingtheconversion, 5);
            loadConversion(xmlDoc);
        }
    }
}
