/*
 * Builds one station, with its child elements, from a saved device XML element named "Node_<n>"
 * and attaches it under a channel object. loadStation picks the station number and display name,
 * resolves the element type and reads the NPRM parameters before deviceCtrlr.LoadElement creates
 * the station. It then applies ZPRM loop values, loads IEC 103 points or profile rows through
 * loadProfileRows, and dispatches on protocolType to per-protocol loaders. On a paste
 * (isPasteOperation) the station is renumbered and the source station's mappings are carried over.
 * Paste handling relies on class state shared across calls: nameList, addedRowlist,
 * loadingRowOffsetTable and loadingRowNumberTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using EasyConnect.EasyConnectObjects.Protocols;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Child nodes of any other kind or name are skipped without error. The method creates at
        /// most one station per call.
        /// </summary>
        private void loadStation(XmlNode stationNode, GenericObject channelObj, String protocolType)
        {

            if (stationNode.NodeType == XmlNodeType.Element && stationNode.Name.StartsWith("Node_"))
            {
                uint stationNo;
                // Keeps the number from the XML name, e.g. "Node_7" gives 7. A paste later uses it
                // to find the source station and its "Node_7Profile" node. A non-numeric suffix
                // makes Convert.ToUInt32 throw.
                uint oldStationNo = Convert.ToUInt32(stationNode.Name.Replace("Node_", string.Empty));
                string dispName = "";

                if (!isPasteOperation)
                {
                    stationNo = Convert.ToUInt32(stationNode.Name.Replace("Node_", string.Empty));
                }
                else
                {
                    // A paste takes the controller's next station number, so the copy does not
                    // reuse the source's number.
                    stationNo = deviceCtrlr.GetNextStationNumber(); 
                }

                // Default name built from the final number; later code compares dispName with this
                // exact form to detect a custom name.
                dispName = "Node_" + stationNo;

                // Outside a paste, a node with attributes uses its trimmed DisplayName and skips
                // every protocol default below. A paste ignores the saved name.
                if (stationNode.Attributes.Count >= 1 && !isPasteOperation)
                {
                    dispName = stationNode.Attributes["DisplayName"].Value.Trim();
                }
                else if (channelObj.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
                {
                    // For an IEC 61850 client, the Type2 attribute of the P1 element under NPRM
                    // decides the name. "Slave" gives "Publisher Node_<n>"; any other value keeps
                    // "Node_<n>".
                    XmlNode nprmNode = stationNode.SelectSingleNode(".//NPRM");
                    XmlNode p1Node = nprmNode.SelectSingleNode(".//P1");
                    string nodeType = p1Node.Attributes["Type2"].Value.Trim();

                    if (nodeType == "Slave")
                    {
                        dispName = "Publisher Node_" + stationNo;
                    }
                }
                else if (channelObj.ProtocolType == ProtocolList.getProtocol("IEC61850_Server"))
                {
                    // Mirror of the client case: "Master" gives "Subscriber Node_<n>".
                    XmlNode nprmNode = stationNode.SelectSingleNode(".//NPRM");
                    XmlNode p1Node = nprmNode.SelectSingleNode(".//P1");
                    string nodeType = p1Node.Attributes["Type2"].Value.Trim();

                    if (nodeType == "Master")
                    {
                        dispName = "Subscriber Node_" + stationNo;
                    }
                }
                else if (channelObj.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
                {
                    // ICCP peers always get a role prefix: "Slave" gives "Server_Node_<n>", and
                    // every other value gives "Client_Node_<n>".
                    XmlNode nprmNode = stationNode.SelectSingleNode(".//NPRM");
                    XmlNode p1Node = nprmNode.SelectSingleNode(".//P1");
                    string nodeType = p1Node.Attributes["Type2"].Value.Trim();

                    if (nodeType == "Slave")
                    {
                        dispName = "Server_Node_" + stationNo;
                    }
                    else
                        dispName = "Client_Node_" + stationNo;
                }
                else if (channelObj.ProtocolType == ProtocolList.getProtocol("SNTP_Peer"))
                {
                    // Same Slave/other naming as ICCP, applied to SNTP peers.
                    XmlNode nprmNode = stationNode.SelectSingleNode(".//NPRM");
                    XmlNode p1Node = nprmNode.SelectSingleNode(".//P1");
                    string nodeType = p1Node.Attributes["Type2"].Value.Trim();

                    if (nodeType == "Slave")
                    {
                        dispName = "Server_Node_" + stationNo;
                    }
                    else
                        dispName = "Client_Node_" + stationNo;
                }
                else if (channelObj.ProtocolType == ProtocolList.getProtocol("FRTU_IO") || channelObj.ProtocolType == ProtocolList.getProtocol("MRTU_IO"))
                {
                    // FRTU/MRTU IO also renames the channel and the channel's parent to "IO
                    // Signals", not just the station.
                    channelObj.Parent.displayName = channelObj.displayName = dispName = "IO Signals";
                }

                // NPRM is selected again because the earlier lookups exist only inside the
                // protocol branches; this one feeds element-type detection and parameter reading.
                XmlNode nprmNode2 = stationNode.SelectSingleNode(".//NPRM");
                ElementType newElementType = ElementType.NULL;
                // Master and Slave channels map directly. Peer channels read the role from NPRM.
                // Any other channel type leaves ElementType.NULL.
                switch (GlobalData.GenericFunctions.GetChannelType(protocolType))
                {
                    case ChannelType.Master:
                        newElementType = ElementType.MasterStation;
                        break;
                    case ChannelType.Slave:
                        newElementType = ElementType.SlaveStation;
                        break;
                    case ChannelType.Peer:
                        string cStationType = string.Empty;
                        // The first element child of NPRM that has a Type2 attribute decides the
                        // role; later children are not examined.
                        foreach (XmlNode node in nprmNode2.ChildNodes)
                        {
                            if (node.NodeType == XmlNodeType.Element && node.Attributes["Type2"] != null)
                            {
                                cStationType = node.Attributes["Type2"].Value;
                                break;
                            }
                        }

                        // StartsWith accepts values such as "Master…" as well as "Master". An
                        // empty or other value throws with the localized message naming the
                        // protocol.
                        if (cStationType.StartsWith("Master"))
                            newElementType = ElementType.MasterStation;
                        else if (cStationType.StartsWith("Slave"))
                            newElementType = ElementType.SlaveStation;
                        else
                            throw new Exception(Resource.thetype2attributefor + " " + protocolType + " " + Resource.shouldbemasterorslave);

                        // SNTP peers override the result only on an exact match: "Master" becomes
                        // Client and "Slave" becomes Server.
                        if (cStationType == "Master" && protocolType == EasyConnect.GlobalData.ProtocolList.getProtocol("SNTP_Peer"))
                            newElementType = ElementType.Client;
                        else if (cStationType == "Slave" && protocolType == EasyConnect.GlobalData.ProtocolList.getProtocol("SNTP_Peer"))
                            newElementType = ElementType.Server;

                        break;
                }

                // Reads the NPRM values for the resolved element type, so peer stations get the
                // master or slave parameter set.
                Hashtable nprmParams = getParameters(nprmNode2, newElementType, protocolType);
                Hashtable flashParams = new Hashtable();

                // The channel's display name is swapped to the station's name only while
                // LoadElement runs and restored right after the station exists.
                string defaultStationDisplayName = channelObj.displayName;
                channelObj.displayName = dispName;
                // When FLASWRITE is present, the six event/flash keys move out of the station's
                // parameters into flashParams. They never reach the station, and
                // loadAdvancedConfiguration receives them for IEC 104 and DNP slaves.
                if (nprmParams.Contains("FLASWRITE"))
                {
                    flashParams.Add("FLASWRITE", (Parameter)nprmParams["FLASWRITE"]);
                    flashParams.Add("FLASHINT", (Parameter)nprmParams["FLASHINT"]);
                    flashParams.Add("FLASHPERIOD", (Parameter)nprmParams["FLASHPERIOD"]);
                    flashParams.Add("MAXEVENTS", (Parameter)nprmParams["MAXEVENTS"]);
                    flashParams.Add("REMVCONFIRM", (Parameter)nprmParams["REMVCONFIRM"]);
                    flashParams.Add("OBPRD", (Parameter)nprmParams["OBPRD"]);
                    nprmParams.Remove("FLASWRITE");
                    nprmParams.Remove("FLASHINT");
                    nprmParams.Remove("FLASHPERIOD");
                    nprmParams.Remove("MAXEVENTS");
                    nprmParams.Remove("REMVCONFIRM");
                    nprmParams.Remove("OBPRD");
                }

                // On a paste, DIVID is rewritten from the new number, e.g. station 12 gives
                // "Node12".
                if (isPasteOperation)
                {
                    if (nprmParams.ContainsKey("DIVID"))
                    {
                        ((Parameter)nprmParams["DIVID"]).XmlInnerText = "Node" + stationNo.ToString();
                    }
                }

                // ZPRM is optional and searched under NPRM; without it zloopParams stays empty and
                // the loop step below is skipped.
                XmlNode zprmNode = nprmNode2.SelectSingleNode(".//ZPRM");
                Hashtable zloopParams = new Hashtable();
                if (zprmNode != null)
                {
                    zloopParams = getParameters(zprmNode, ElementType.ZLOOP);
                }

                // Creates the station under the channel with the final number and the NPRM
                // parameters (flash keys removed).
                GenericObject stationObj = deviceCtrlr.LoadElement(channelObj, newElementType, protocolType, nprmParams, stationNo);
                stationObj.isModified = true;
                stationObj.displayName = dispName;

                channelObj.displayName = defaultStationDisplayName;

                // Runs only for a custom or role-prefixed name, e.g. "Publisher Node_3". MTRSLNO,
                // if present, takes the converter's next meter serial number, and ModifyElement is
                // applied to the new station.
                if (dispName != "Node_" + stationNo)
                {
                    if (nprmParams.ContainsKey("MTRSLNO"))
                    {
                        ((Parameter)nprmParams["MTRSLNO"]).XmlInnerText = ((Converter)(channelObj.Parent.Parent)).getNextMeterSlNo();
                    }
                    ModifyElement((GenericObject)(Station)stationObj);
                }
                // A zLoopParameters object is built from the station and saved first. Each of its
                // parameters is matched by Key against the XML values, and only differing values
                // go through ModifyParameter with UpdateType.LOAD.
                if (zloopParams.Count > 0)
                {
                    zLoopParameters zLoop = new zLoopParameters(stationObj, deviceCtrlr);
                    deviceCtrlr.SaveElement(stationObj, zLoop, false);
                    foreach (Parameter oldzloopParameter in zLoop.Parameters.Values)
                    {
                        foreach (Parameter newzloopParameter in zloopParams.Values)
                        {
                            if (oldzloopParameter.Key == newzloopParameter.Key)
                            {
                                if (oldzloopParameter.XmlInnerText != newzloopParameter.XmlInnerText)
                                {
                                    List<Parameter> updatedParameters = new List<Parameter>();
                                    deviceCtrlr.ModifyParameter(zLoop.Elementkey, oldzloopParameter, newzloopParameter.XmlInnerText, out updatedParameters, UpdateType.LOAD);
                                }
                                // Stops at the first XML parameter with the same key; later
                                // duplicates of that key are ignored.
                                break;
                            }
                        }
                    }
                }

                // IEC 103 masters load points straight from NPRM. DIGI children of DPRM become
                // digital points and ANLG children of APRM become analog points.
                if (stationObj.ProtocolType == ProtocolList.getProtocol("IEC_103_Master"))
                {
                    XmlNode stationConfig = stationNode.SelectSingleNode(".//NPRM");
                    XmlNode digitalPointConfig = stationConfig.SelectSingleNode(".//DPRM");
                    if (digitalPointConfig != null)
                    {
                        // Numbers are assigned 1, 2, 3… in document order, counting only matching
                        // children, so numbers in the element names are not used.
                        int dPNo = 1;
                        foreach (XmlNode node in digitalPointConfig)
                        {
                            if (node.Name.StartsWith("DIGI"))
                            {
                                Hashtable parameters = getDigitalPointParameters(node);
                                deviceCtrlr.LoadElement(stationObj, ElementType.DIGITALPOINT, protocolType, parameters, (uint)dPNo);
                                dPNo++;
                            }

                        }
                    }
                    XmlNode analogPointConfig = stationConfig.SelectSingleNode(".//APRM");
                    if (analogPointConfig != null)
                    {
                        int aPNo = 1;
                        foreach (XmlNode node in analogPointConfig)
                        {
                            if (node.Name.StartsWith("ANLG"))
                            {
                                Hashtable parameters = getAnalogPointParameters(node);
                                deviceCtrlr.LoadElement(stationObj, ElementType.ANALOGPOINT, protocolType, parameters, (uint)aPNo);
                                aPNo++;
                            }
                        }
                    }
                }

                //load Profile
                bool loadConfigRows = true;

                // Pasting a C37.118 master clears FILENAME in both its XML text and cell value.
                // loadConfigRows false then skips the profile, dataset and PDC events, so the copy
                // starts without configuration rows.
                if (stationObj.ProtocolType == EasyConnect.GlobalData.ProtocolList.getProtocol("C_37118_Master"))
                {
                    if (isPasteOperation)
                    {
                        Parameter configFileNameParaToLoad = ((Parameter)stationObj.Parameters["FILENAME"]);
                        configFileNameParaToLoad.XmlInnerText = string.Empty;
                        configFileNameParaToLoad.CellValue = string.Empty;
                        loadConfigRows = false;
                    }
                }

                // A profile is loaded for master and slave stations, and for clients only when
                // ProtocolName is "SNTP/NTP Peer".
                if (stationObj.ElementType == EasyConnect.GlobalData.ElementType.MasterStation
                    || stationObj.ElementType == EasyConnect.GlobalData.ElementType.SlaveStation
                    || (stationObj.ElementType == EasyConnect.GlobalData.ElementType.Client && stationObj.ProtocolName == "SNTP/NTP Peer"))
                {
                    // The profile node in the source XML carries the original number, so a paste
                    // switches stationNo back to oldStationNo for the lookup, e.g.
                    // "Node_3Profile".
                    if (isPasteOperation) stationNo = oldStationNo;
                    if (loadConfigRows)
                    {
                        XmlNode profileXmlNode = stationNode.SelectSingleNode(".//Node_" + stationNo + "Profile");
                        if (profileXmlNode != null)
                        {
                            // The Profile container is created even for FRTU/MRTU IO, but its rows
                            // are not loaded for those protocols.
                            deviceCtrlr.LoadElement(stationObj, ElementType.Profile, null, null, 0);

                            if (protocolType != EasyConnect.GlobalData.ProtocolList.getProtocol("FRTU_IO") && protocolType != EasyConnect.GlobalData.ProtocolList.getProtocol("MRTU_IO"))
                            {
                                loadProfileRows(profileXmlNode, stationObj, protocolType);
                            }
                        }
                    }
                }
                //load specific elements
                switch (protocolType)
                {
                    // Dispatch compares protocolType with literal strings, not getProtocol
                    // results. Protocols not listed load no extra elements.
                    case "SPA_Master":
                    case "Modbus_RTU_Master":
                    case "Modbus_TCP_Master":
                        {
                            loadTriggerAndTriggerActions(stationNode, stationObj, protocolType);
                            break;
                        }
                    case "IEC61850_Client":
                    case "IEC61850_Server":
                        {
                            loadRCB(stationNode, stationObj, protocolType);
                            loadGCB(stationNode, stationObj, protocolType);
                            loadFileTransfer(stationNode, stationObj, protocolType);
                            break;
                        }
                    case "C_37118_Master":
                        {
                            if (loadConfigRows)
                            {
                                // Dataset and PDC events are read only when config rows are
                                // loaded, which excludes pasted C37.118 masters.
                                loadOpenPDCDataset(stationNo, stationNode, stationObj, protocolType);
                                loadPDCEvents(stationNo, stationNode, stationObj, protocolType);
                            }
                            break;
                        }
                    case "C_37118_Slave":
                        {
                            loadAddress(stationNode, stationObj, protocolType);
                            loadNodeDatas(stationNode, stationObj, protocolType);
                            break;
                        }
                    case "RALBETO_Slave":
                        {
                            loadRecipients(stationNode, stationObj, protocolType);
                            break;
                        }
                    case "FileTransfer_Master":
                        {
                            loadScheduleAndTask(stationNode, stationObj, protocolType);
                            break;
                        }
                    case "FileTransfer_Slave":
                        {
                            loadUserList(stationNode, stationObj, protocolType);
                            loadScheduleAndFolder(stationNode, stationObj, protocolType);
                            break;
                        }
                    case "HSB_Master":
                        {
                            // A fresh load reads the HSB interface from XML; a paste calls
                            // ModifyHSBNode on the controller instead.
                            if (!isPasteOperation)
                            {
                                loadHSBInterface(stationNode, stationObj, protocolType);
                            }
                            else
                            {
                                deviceCtrlr.ModifyHSBNode();
                            }
                            break;
                        }
                    case "DLMSSlave":
                        {
                            loadAssociation(stationNode, stationObj, protocolType);
                            loadObjects(stationNode, stationObj, protocolType);
                            break;
                        }
                    case "IEC_104_Slave":
                        {
                            // Receives the flash/event parameters split off from NPRM, which may
                            // be an empty table.
                            loadAdvancedConfiguration(stationObj, protocolType, flashParams);
                            break;
                        }
                    case "DNP_TCP_Slave":
                    case "DNP_Serial_Slave":
                        {
                            loadAdvancedConfiguration(stationObj, protocolType, flashParams);
                            loadSecureAuthentication(stationNode, stationObj, protocolType);
                            break;
                        }
                }

                // On a paste of a master or slave station, the source station is looked up by its
                // old number. parentDevCtr is used when set, otherwise this controller, and
                // importMapping copies its mappings onto the new station.
                Station selectedStation = null;
                if ((stationObj.ElementType == ElementType.MasterStation || stationObj.ElementType == ElementType.SlaveStation) && isPasteOperation)
                {
                    if (parentDevCtr != null) selectedStation = parentDevCtr.GetStation(oldStationNo);
                    else selectedStation = deviceCtrlr.GetStation(oldStationNo);
                    importMapping(selectedStation, (Station)stationObj);
                }

                // Pasting a Modbus RTU master with DIALDIAG "1" deletes diagnostic rows in the new
                // station whose FT (Channel or Device Diagnostic Point) matches the FT of a row in
                // the source station. The loop walks backwards, so deletions do not shift the
                // indexes still to visit.
                if (isPasteOperation && protocolType == "Modbus_RTU_Master" && ((Parameter)stationObj.Parameters["DIALDIAG"]) != null && ((Parameter)stationObj.Parameters["DIALDIAG"]).XmlInnerText == "1")
                {
                    foreach (GenericObject obj in selectedStation.ChildList)
                    {
                        if (obj is Row)
                        {
                            //deleting all diagnsotic point
                            for (int index = stationObj.ChildList.Count - 1; index > 0; index--)
                            {
                                Row row = (Row)(stationObj.ChildList[index]);
                                if (((Parameter)row.Parameters["FT"]).XmlInnerText == "Channel Diagnostic Point" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Device Diagnostic Point")
                                {
                                    if (((Parameter)row.Parameters["FT"]).XmlInnerText == ((Parameter)obj.Parameters["FT"]).XmlInnerText)
                                    {
                                        deviceCtrlr.DeleteElement(row.Elementkey);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies twelve named parameters into a new table. A key absent from the input becomes a
        /// null value, not an error.
        /// </summary>
        private Hashtable getZLoopParams(Hashtable parameters)
        {
            return new Hashtable
            {
                { "ZLOOP", (Parameter)parameters["ZLOOP"] },
                { "CHIA",  (Parameter)parameters["CHIA"]  },
                { "CHIB",  (Parameter)parameters["CHIB"]  },
                { "CHIC",  (Parameter)parameters["CHIC"]  },
                { "CHI0",  (Parameter)parameters["CHI0"]  },
                { "INVLCT",(Parameter)parameters["INVLCT"]   },
                { "INVNCT",(Parameter)parameters["INVNCT"]   },
                { "CHUA",  (Parameter)parameters["CHUA"]  },
                { "CHUB",  (Parameter)parameters["CHUB"]  },
                { "CHUC",  (Parameter)parameters["CHUC"]  },
                { "COMPR", (Parameter)parameters["COMPR"] },
                { "COMPI", (Parameter)parameters["COMPI"] },
            };
        }

        /// <summary>
        /// Looks for a descendant named after the station plus "SA", e.g. "Node_4SA"; without one
        /// nothing is loaded. SAPRM creates a single SecureAuthentication child with number 0, and
        /// each "Secure_User&lt;k&gt;" child becomes a user under it.
        /// </summary>
        private void loadSecureAuthentication(XmlNode stationNode, GenericObject stationObj, String protocolType)
        {
            XmlNode saNode = stationNode.SelectSingleNode(".//" + stationNode.Name + "SA");
            if (saNode == null) return;
            XmlNode saprmNode = saNode.SelectSingleNode(".//SAPRM");
            Hashtable saParameters = getParameters(saprmNode, ElementType.SecureAuthentication, protocolType);
            GenericObject secureAuthenticationObj = deviceCtrlr.LoadElement(stationObj, ElementType.SecureAuthentication, protocolType, saParameters, 0);
            foreach (XmlNode userNode in saNode.ChildNodes)
            {
                if (userNode.NodeType != XmlNodeType.Element || !userNode.Name.StartsWith("Secure_User")) continue;
                // The user number comes from the element name, e.g. "Secure_User2" gives 2.
                int userNo = Convert.ToInt32(userNode.Name.Replace("Secure_User", string.Empty));
                Hashtable sauserParameters = getParameters(userNode, ElementType.SecureAuthenticationUser, protocolType);
                deviceCtrlr.LoadElement(secureAuthenticationObj, ElementType.SecureAuthenticationUser, protocolType, sauserParameters, Convert.ToUInt32(userNo));

            }
        }

        /// <summary>
        /// Creates the EVENTCONFIGRTN child from the given parameters and sets which cells are
        /// editable from the station's EVTDB value. Without EVTDB, nothing is enabled or disabled.
        /// </summary>
        private void loadAdvancedConfiguration(GenericObject stationObj, String protocolType, Hashtable parameters)
        {
            ElementType eventConfigRtnType = ElementType.EVENTCONFIGRTN;
            GenericObject eventConfigRtnObj = deviceCtrlr.LoadElement(stationObj, eventConfigRtnType, protocolType, parameters, 0);
            if (stationObj.Parameters.Contains("EVTDB"))
            {
                Parameter eventConfigEnable = (Parameter)stationObj.Parameters["EVTDB"];
                if (eventConfigRtnObj != null)
                {
                    // When EVTDB is "1", all cells are enabled, then FLASHINT, FLASHPERIOD and
                    // OBPRD are disabled and re-enabled by FLASWRITE bits. Bit 0 enables the first
                    // two and bit 1 enables OBPRD, e.g. "3" enables all three, "2" only OBPRD and
                    // "0" none.
                    if (eventConfigEnable.XmlInnerText == "1")
                    {
                        foreach (var item in eventConfigRtnObj.Parameters.Values)
                        {
                            Parameter param = (Parameter)item;
                            param.IsCellEnabled = true;
                        }

                        Parameter eventFlsHrs = (Parameter)eventConfigRtnObj.Parameters["FLASHINT"];
                        Parameter eventFlsPwd = (Parameter)eventConfigRtnObj.Parameters["FLASHPERIOD"];
                        Parameter eventOBPwr = (Parameter)eventConfigRtnObj.Parameters["OBPRD"];
                        Parameter eventFlasWrite = (Parameter)eventConfigRtnObj.Parameters["FLASWRITE"];
                        eventOBPwr.IsCellEnabled = eventFlsPwd.IsCellEnabled = eventFlsHrs.IsCellEnabled = false;
                        // An empty FLASWRITE is written back as "0" so the numeric conversions
                        // below do not fail.
                        if (String.IsNullOrEmpty(eventFlasWrite.XmlInnerText))
                        {
                            eventFlasWrite.XmlInnerText = "0";
                        }

                        if ((Convert.ToInt16(eventFlasWrite.XmlInnerText) & 0x01) == 0x01)
                        {
                            eventFlsHrs.IsCellEnabled = eventFlsPwd.IsCellEnabled = true;
                        }
                        if ((Convert.ToInt32(eventFlasWrite.XmlInnerText) & 0x02) == 0x02)
                        {
                            eventOBPwr.IsCellEnabled = true;
                        }
                    }
                    else
                    {
                        // Any EVTDB value other than "1" disables every event configuration cell.
                        foreach (var item in eventConfigRtnObj.Parameters.Values)
                        {
                            Parameter param = (Parameter)item;
                            param.IsCellEnabled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads each "Row&lt;n&gt;" element of a profile as a profile row. Each row goes through
        /// offset tracking, optional renumbering, diagnostic and row-type detection and
        /// per-protocol value rewrites, then creation, paste remapping and special functions.
        /// Finally the converter's logic variable list is updated.
        /// </summary>
        private void loadProfileRows(XmlNode profileNode, GenericObject stationObj, String protocolType)
        {
            List<Station> stationList = deviceCtrlr.GetAllStations();
            // On a paste, the converter first fills nameList and addedRowlist from all current
            // stations; the per-row remapping below checks against them.
            if (isPasteOperation) ((Converter)(stationObj.GetParent(ElementType.Converter))).getLogicVariableNameList((Station)stationObj, ref nameList, stationList, ref addedRowlist);
            Hashtable parameters = null;
            foreach (XmlNode node in profileNode.ChildNodes)
            {
                if (node.NodeType == XmlNodeType.Element && node.Name.StartsWith("Row"))
                {
                    bool isDiagnosis = false;
                    RowType rowType = RowType.NORMAL;

                    parameters = getParameters(node, ElementType.ProfileRow, protocolType);
                    int rowNo = Convert.ToInt32(node.Name.Replace("Row", string.Empty));
                    int numberOfPoints = 0;
                    if (parameters.Contains("NPOINTS"))
                    {
                        // NPOINTS minus one gives the last offset, so the list covers rowNo to
                        // rowNo+NPOINTS−1, e.g. Row10 with NPOINTS 3 gives [10, 11, 12]. Without
                        // NPOINTS the list is [rowNo]. The first entry for a row number is kept.
                        numberOfPoints = Convert.ToInt32(((Parameter)parameters["NPOINTS"]).XmlInnerText) - 1;
                    }
                    else
                    {
                        numberOfPoints = 0;
                    }
                    if (!loadingRowOffsetTable.ContainsKey(rowNo))
                    {
                        List<int> rowOffset = new List<int>();
                        for (int i = 0; i <= numberOfPoints; i++)
                        {
                            rowOffset.Add(i + rowNo);
                        }
                        loadingRowOffsetTable.Add(rowNo, rowOffset);
                    }

                    // When rows are not version-compatible for uniqueness, the row takes the
                    // converter's next profile row number for its point count. The old number is
                    // recorded as "stationNo$rowNo", e.g. "5$10" mapped to whatever the converter
                    // returns, and an existing entry for that key is replaced.
                    if (!isVersionCompatibleForRowUniqueness)
                    {
                        Int64 numPoints = 1;
                        if (parameters.ContainsKey("NPOINTS")) numPoints = Convert.ToInt64(((Parameter)parameters["NPOINTS"]).XmlInnerText);
                        int nextRowNo = ((Converter)(stationObj.GetParent(ElementType.Converter))).GetNextProfileRowNo(numPoints, false, null);
                        string key = ((Station)stationObj).StationNo + "$" + rowNo;
                        if (loadingRowNumberTable.ContainsKey(key)) loadingRowNumberTable.Remove(key);
                        loadingRowNumberTable.Add(key, nextRowNo);
                        rowNo = nextRowNo;
                    }

                    // A row counts as diagnostic if DIAG is "1" or it matches one of the
                    // protocol-specific markers below.
                    if (parameters.ContainsKey("DIAG") && ((Parameter)parameters["DIAG"]).XmlInnerText == "1") isDiagnosis = true;

                    if (protocolType == ProtocolList.getProtocol("IEC61850_Client") && parameters.ContainsKey("DATA") && ((Parameter)parameters["DATA"]).XmlInnerText == "Status Request")
                        isDiagnosis = true;

                    // For SEL masters ADDRESS is read without a ContainsKey check, so every SEL
                    // row is expected to carry it.
                    if (protocolType == ProtocolList.getProtocol("SEL_Master") && (((Parameter)parameters["ADDRESS"]).XmlInnerText == "Diagnostic" || ((Parameter)parameters["ADDRESS"]).XmlInnerText == "FileIndicator"))
                        isDiagnosis = true;

                    if (protocolType == ProtocolList.getProtocol("ICCP_Peer") && parameters.ContainsKey("ICCPTYPE") && ((Parameter)parameters["ICCPTYPE"]).XmlInnerText == "State" && parameters.ContainsKey("TAG1") && ((Parameter)parameters["TAG1"]).XmlInnerText == "SERVER_STATUS")
                        isDiagnosis = true;

                    // Only the listed protocols derive a row type from the parameters; all others
                    // keep RowType.NORMAL.
                    if (protocolType == ProtocolList.getProtocol("Courier_Master") || protocolType == ProtocolList.getProtocol("SEL_Master") ||
                        protocolType == ProtocolList.getProtocol("SPA_Master") || protocolType == ProtocolList.getProtocol("IEC_103_Master") ||
                        protocolType == ProtocolList.getProtocol("IEC61850_Client") || protocolType == ProtocolList.getProtocol("Modbus_TCP_Master") ||
                        protocolType == ProtocolList.getProtocol("Modbus_RTU_Master"))
                        rowType = setRowtype(parameters, protocolType);

                    if (protocolType == ProtocolList.getProtocol("LogicInterface_Master"))
                    {
                        if (!isVersionCompatibleForRowUniqueness)
                        {
                            // Under the same version condition as the renumbering above, the logic
                            // expression is rewritten by logicExp before the row is created.
                            string oldLogicExp = ((Parameter)parameters["LOGXEXP"]).XmlInnerText;
                            ((Parameter)parameters["LOGXEXP"]).XmlInnerText = logicExp(oldLogicExp);
                        }
                    }

                    if (protocolType == ProtocolList.getProtocol("Zigbee_SEP_Master"))
                    {
                        // Zigbee SEP rows have ATR converted to its compatible attribute form
                        // before loading.
                        string attr = ((Parameter)parameters["ATR"]).XmlInnerText;
                        ((Parameter)parameters["ATR"]).XmlInnerText = ZigbeeSEPMasterRowDataType.GetCompatibleAttribute(attr);
                    }

                    // The row is created with the possibly renumbered rowNo and the paste flag, so
                    // the controller can treat pasted rows differently.
                    Row rowObj = deviceCtrlr.LoadProfileRow((Station)stationObj, parameters, protocolType, rowNo, isDiagnosis, rowType, isPasteOperation);

                    if (isPasteOperation)
                    {
                        if (stationObj.ElementType == ElementType.MasterStation)
                        {
                            // NAME holds colon-separated logic variable names. Each old name not
                            // in the refreshed nameList is restored at the same position in the
                            // new row, the rest keep the new row's values. E.g. old "A:B",
                            // nameList holding "A", new "A1:B1" gives "A1:B".
                            if ((Parameter)parameters["NAME"] != null)
                            {
                                string oldVarName = ((Parameter)parameters["NAME"]).XmlInnerText;
                                ((Converter)(stationObj.GetParent(ElementType.Converter))).getCurrentStationLogicVariableNameList((Station)stationObj, rowObj, ref nameList, ref addedRowlist);

                                string[] oldVariableName = oldVarName.Split(':');
                                string[] rowMappedLogicPoints = ((Parameter)rowObj.Parameters["NAME"]).XmlInnerText.Split(':');

                                int VariableNameCount = oldVariableName.Length;
                                if (oldVarName != string.Empty)
                                {
                                    for (int i = 0; i < VariableNameCount; i++)
                                    {
                                        if (!nameList.Contains(oldVariableName[i]))
                                        {
                                            rowMappedLogicPoints[i] = oldVariableName[i];
                                        }
                                    }
                                }

                                string newMapping = String.Join(":", rowMappedLogicPoints);
                                List<Parameter> updatedParameters = new List<Parameter>();
                                // The rebuilt mapping is applied through ModifyParameter with
                                // UpdateType.MODIFY, not by setting the value directly.
                                deviceCtrlr.ModifyParameter(rowObj.Elementkey, (Parameter)rowObj.Parameters["NAME"], newMapping, out updatedParameters, UpdateType.MODIFY);
                            }
                        }
                    }

                    // Special functions load only if the converter's first ProtocolConfiguration
                    // child has a Globals child; later ProtocolConfiguration children are not
                    // checked. The scan repeats for every row.
                    Converter converterObject = deviceCtrlr.ConverterObj;
                    bool isSPLFunctionFound = false;
                    foreach (GenericObject genObj in converterObject.ChildList)
                    {
                        if (genObj.ElementType == ElementType.ProtocolConfiguration)
                        {
                            foreach (GenericObject childGenObj in genObj.ChildList)
                            {
                                if (childGenObj.ElementType == ElementType.Globals)
                                {
                                    isSPLFunctionFound = true;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    if (isSPLFunctionFound)
                    {
                        // Each "FUNCT_<k>" element inside an SPLFN… child of the row becomes
                        // special function k on that row, e.g. "FUNCT_3" gives 3.
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            if (childNode.NodeType == XmlNodeType.Element && childNode.Name.StartsWith("SPLFN"))
                            {
                                foreach (XmlNode xNode in childNode.ChildNodes)
                                {
                                    if (xNode.NodeType == XmlNodeType.Element && xNode.Name.StartsWith("FUNCT_"))
                                    {
                                        Hashtable splparameters = getParameters(xNode, ElementType.SFunctions, protocolType);
                                        int splFunctionno = Convert.ToInt32(xNode.Name.Replace("FUNCT_", string.Empty));
                                        deviceCtrlr.LoadSpecialFunction(rowObj, splparameters, protocolType, splFunctionno);
                                    }
                                }
                            }
                        }
                    }

                }
            }
            // LogicEngineMaster and GlobalMaster stations sit one level deeper, so the converter
            // is reached through four parents instead of three.
            if (stationObj.ProtocolType == ProtocolList.getProtocol("LogicEngineMaster") || stationObj.ProtocolType == ProtocolList.getProtocol("GlobalMaster"))
            {
                updateLogicVariableList((Converter)(stationObj.Parent.Parent.Parent.Parent));
            }
            else
                updateLogicVariableList((Converter)(stationObj.Parent.Parent.Parent));
        }
    }
}
