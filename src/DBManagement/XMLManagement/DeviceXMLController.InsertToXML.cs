/*
 * Builds a device configuration as an XML DOM from the program's object model, one element at a
 * time. The first InsertToXML overload reads the object's ElementType and hands it, cast to its
 * concrete type and usually with its parent, to a per-type insert helper. Each helper finds or
 * lazily creates its container element and writes the object's parameters through
 * insertParameters. The mapping overload builds a CONVERSION tree in a separate document and then
 * imports it into xmlDoc. The helpers share xmlDoc, configNode and cached node fields such as
 * stationNode and mRowNode, which Reset clears before calling CreateNewXmlDoc.
 */
using System;
using System.Xml;
using EasyConnect.EasyConnectObjects;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.SettingsObjects;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Serial;

using EasyConnect.EasyConnectObjects.Protocols.Peer;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects.MeterAPIObjects;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// To Reset the Node Values.
        /// </summary>
        public void Reset()
        {
            // The cached node fields point into the current document, so they are cleared before
            // CreateNewXmlDoc runs. mRowNode in particular is reused by the mapping overload
            // whenever its name and parent match, so a stale reference would attach new rows to a
            // node from the old tree.
            configNode = null;
            idNode = null;
            stationNode = null;
            profileNode = null;
            stationTriggerNode = null;
            stationTriggerProcNode = null;
            triggerProcNode = null;
            mRowNode = null;
            stationRecipientNode = null;
            stationScheduleNode = null;
            stationTaskNode = null;
            scheduleNode = null;
            stationFolderNode = null;
            stationAssociationNode = null;
            stationObjectNode = null;
            ID = null;
            CreateNewXmlDoc();
        }

        /// <summary>
        /// To Insert All Element types to XML
        /// </summary>
        public bool InsertToXML(GenericObject parent, GenericObject genObject)
        {
            // Each case casts parent and genObject to the types its helper expects; a wrong
            // pairing throws InvalidCastException here. Element types with no case do nothing and
            // still reach the final return true.
            switch (genObject.ElementType)
            {
                // TestServer shares the Converter path, and only these two cases call
                // CreateNewXmlDoc before inserting. The converter element has to exist first,
                // because insertRFSettings and insertSerialPort select a root element named
                // Converter.
                case GlobalData.ElementType.TestServer:
                case GlobalData.ElementType.Converter:
                    {
                        this.CreateNewXmlDoc();
                        this.insertConverter((Converter)genObject);
                        break;
                    }
                case GlobalData.ElementType.Channel:
                    {
                        this.insertChannel((Channel)genObject);
                        break;
                    }
                // For channel sub-elements and stations, parent must be the owning Channel; the
                // helpers use its ChannelNo to find where to attach the new node.
                case GlobalData.ElementType.RChannel:
                    {
                        this.insertRChannel((Channel)parent, (RChannel)genObject);
                        break;
                    }
                case GlobalData.ElementType.TChannel:
                    {
                        this.insertTChannel((Channel)parent, (TChannel)genObject);
                        break;
                    }
                case GlobalData.ElementType.Input:
                    {
                        this.insertInput((Channel)parent, (Station)genObject);
                        break;
                    }
                case GlobalData.ElementType.Output:
                    {
                        this.insertOutput((Channel)parent, (Station)genObject);
                        break;
                    }
                case GlobalData.ElementType.MasterStation:
                case GlobalData.ElementType.SlaveStation:
                    {
                        this.insertStation((Channel)parent, (Station)genObject);
                        break;
                    }
                case GlobalData.ElementType.Profile:
                    {
                        this.insertProfile((Station)parent, genObject);
                        break;
                    }
                case GlobalData.ElementType.Card:
                    {
                        this.insertCard(genObject);
                        break;
                    }
                case GlobalData.ElementType.ProfileRow:
                    {
                        this.insertProfileRow((Station)parent, (Row)genObject);
                        break;
                    }
                case GlobalData.ElementType.MappedRow:
                    {
                        this.insertMappedRow((Station)parent, (Row)genObject);
                        break;
                    }
                case GlobalData.ElementType.Trigger:
                    {
                        this.insertTrigger((Trigger)genObject);
                        break;
                    }
                case GlobalData.ElementType.TriggerAction:
                    {
                        this.insertTriggerAction((TriggerAction)genObject);
                        break;
                    }
                case GlobalData.ElementType.RCB:
                    {
                        this.insertRCB((ReportControlBlock)genObject);
                        break;
                    }
                case GlobalData.ElementType.GCB:
                    {
                        this.insertGCB((GCB)genObject);
                        break;
                    }
                case GlobalData.ElementType.Address:
                    {
                        this.insertAddress((EasyConnect.EasyConnectObjects.Protocols.Address)genObject);
                        break;
                    }
                case GlobalData.ElementType.NodeData:
                    {
                        this.insertNodeData(genObject);
                        break;
                    }
                case GlobalData.ElementType.Server:
                    {
                        this.insertServer((Channel)parent, (Station)genObject);
                        break;
                    }
                case GlobalData.ElementType.Client:
                    {
                        this.insertClient((Channel)parent, (Station)genObject);
                        break;
                    }
                case GlobalData.ElementType.Recipient:
                    {
                        this.insertRecipient((Recipient)genObject);
                        break;
                    }
                case GlobalData.ElementType.FHTAG:
                    {
                        this.insertFileTransfer((IEC61850ClientFileTransfer)genObject);
                        break;
                    }
                case GlobalData.ElementType.Schedule:
                    {
                        this.insertSchedule((Schedule)genObject);
                        break;
                    }
                case GlobalData.ElementType.Transfer:
                    {
                        this.insertTask((Task)genObject);
                        break;
                    }
                case GlobalData.ElementType.UserList:
                    {
                        this.insertUserList((FileTransferServerUserList)genObject);
                        break;
                    }
                case GlobalData.ElementType.Folder:
                    {
                        this.insertFolder((FileTransferServerFolder)genObject);
                        break;
                    }
                case GlobalData.ElementType.LanIterface:
                    {
                        this.insertHSBInterface((HSBMasterInterface)genObject);
                        break;
                    }
                case GlobalData.ElementType.Teaming:
                    {
                        this.insertHSBTeamingInterface((HSBRedundantInterface)genObject);
                        break;
                    }
                case GlobalData.ElementType.Association:
                    {
                        this.insertAssociation((DLMSSlaveAssociation)genObject);
                        break;
                    }
                case GlobalData.ElementType.Object:
                    {
                        this.insertObjects((DLMSSlaveObjects)genObject);
                        break;
                    }
                case GlobalData.ElementType.CaptureObject:
                    {
                        this.insertCaptureObjects((DLMSSlaveCaptureObjects)genObject);
                        break;
                    }
                case GlobalData.ElementType.Sap:
                    {
                        this.insertSAPObject((DLMSSlaveSAPList)genObject);
                        break;
                    }
                case GlobalData.ElementType.EVENTCONFIGRTN:
                    {
                        // Event configuration needs both the station and its channel, so the
                        // channel is taken from the grandparent (parent.Parent) and the station
                        // from parent.
                        this.insertEventConfiguration((Channel)parent.Parent, (Station)parent, genObject);
                        break;
                    }


                case GlobalData.ElementType.SecureAuthenticationUser:
                    {
                        // parent is passed uncast, so this case does not require the parent to be
                        // of any particular type.
                        this.insertSecureAuthenticationUser(parent, (SecureAuthUser)genObject);
                        break;
                    }
                case GlobalData.ElementType.SecureAuthentication:
                    {
                        this.insertSecureAuthentication((Station)parent, genObject);
                        break;
                    }
                case GlobalData.ElementType.DIGITALPOINT:
                    {
                        this.insertIEC103DigitalPoint((Station)parent, genObject);
                        break;
                    }
                case GlobalData.ElementType.ANALOGPOINT:
                    {
                        this.insertIEC103AnalogPoint((Station)parent, genObject);
                        break;
                    }

                case GlobalData.ElementType.LogicVariableList:
                    {
                        this.insertLogicVariables((Converter)parent, (LogicVariableList)genObject);
                        break;
                    }
                case GlobalData.ElementType.SFunctions:
                    {
                        this.insertSFunctions((Row)parent, (genObject));
                        break;
                    }
                //IEC101 Settings
                case GlobalData.ElementType.PDCEvent:
                    {
                        // PDC events are not appended one by one: the existing events for the
                        // station are removed first, then all events for that station are written
                        // again, so repeated calls do not duplicate them.
                        removeExistingEventsFrmXML((EasyConnect.EasyConnectObjects.Protocols.Station)parent, genObject);
                        insertPDCEventsOnLoad((EasyConnect.EasyConnectObjects.Protocols.Station)parent);
                        break;
                    }
                case GlobalData.ElementType.ZLOOP:
                    {
                        this.insertZLoopParameter((Station)parent, (zLoopParameters)genObject);
                        break;
                    }
                case GlobalData.ElementType.Logging:
                    {
                        this.insertLoggingParams((Logging)genObject);
                        break;
                    }
                case GlobalData.ElementType.TimeSync:
                    {
                        this.insertTimeSYNCParams((TimeSyncConf)genObject);
                        break;
                    }
                case GlobalData.ElementType.SerialPortS1:
                    {
                        this.insertSerialPortS1(parent, (SerialPortS1)genObject);
                        break;
                    }
                case GlobalData.ElementType.Tunnel:
                    {
                        this.insertTunnel(parent, (Tunnel)genObject);
                        break;
                    }
                case GlobalData.ElementType.Registration:
                    {
                        this.insertRegistration(parent, (Registration)genObject);
                        break;
                    }
                case GlobalData.ElementType.CellularDialUp:
                    {
                        this.insertCellularDialUp(parent, (CellularDialUp)genObject);
                        break;
                    }
                //Meter API
                case GlobalData.ElementType.MC_Association:
                    {
                        this.insertMC_Association((Channel)parent, (MC_Association)genObject);

                        break;
                    }
                //MeterAPI


                case GlobalData.ElementType.MeterObj:
                    {
                        this.insertMeterObject((Channel)parent, (MeterObject)genObject);
                        break;
                    }
                case GlobalData.ElementType.RFSettings:
                    {
                        // The RF settings and serial port cases ignore parent and walk up from the
                        // object itself with GetParent to find its Converter.
                        this.insertRFSettings((Converter)genObject.GetParent(ElementType.Converter), (RFSettings)genObject);
                        break;
                    }
                case GlobalData.ElementType.SerialPort:
                    {
                        this.insertSerialPort((Converter)genObject.GetParent(ElementType.Converter), (SerialPort941)genObject);
                        break;
                    }
                case GlobalData.ElementType.Dataset:

                    {
                        // Datasets use the same remove-then-reinsert pattern as PDC events, so the
                        // station's dataset section is rewritten rather than appended to.
                        removeExistingDataSetFrmXML((Station)parent, genObject);
                        insertPDCDataSet((Station)parent, genObject);
                        break;
                    }

                // Master datasets go through the same two calls as Dataset; only the ElementType
                // value differs.
                case GlobalData.ElementType.MasterDataSet:

                    {
                        removeExistingDataSetFrmXML((Station)parent, genObject);
                        insertPDCDataSet((Station)parent, genObject);
                        break;
                    }
            }

            // Always true when the method completes; failures such as a bad cast or a missing node
            // surface as exceptions instead.
            return true;
        }
        #region Meter API
        private void insertMC_Association(Channel channel, MC_Association assocObj)
        {
            // The channel element is named from its number, for example ChannelNo 2 gives
            // "Channel-2". An XPath starting with "//" searches the whole document, not just
            // configNode.
            XmlNode channelNode = configNode.SelectSingleNode("//" + "Channel" + "-" + channel.ChannelNo);
            XmlNode assNode = xmlDoc.CreateElement("Association" + assocObj.AssociatnNo);
            //Params
            appendChildNode(channelNode, assNode, 3);

            // The numbers passed with each append grow by one per nesting level: the association
            // is at 3 and its parameters at 4.
            this.insertParameters(assNode, assocObj.Parameters, 4);
        }

        private void insertMeterObject(Channel channel, MeterObject mtrObj)
        {
            // Meter objects live in a DataProfile element under the channel. That element is
            // created the first time an object is added to the channel and reused after that.
            XmlNode channelNode = xmlDoc.SelectSingleNode("//" + "Channel" + "-" + channel.ChannelNo);

            XmlNode dataProfileNode = channelNode.SelectSingleNode(".//DataProfile");
            if (dataProfileNode == null)
            {
                dataProfileNode = xmlDoc.CreateElement("DataProfile");
                appendChildNode(channelNode, dataProfileNode, 3);
            }

            // Objects whose parentText names one of these four categories become direct
            // MeterObject entries under a category element of that name. Any other parentText is
            // treated as a capture object that belongs to a Profile meter object.
            if (mtrObj.parentText == "Instant" || mtrObj.parentText == "Profile" || mtrObj.parentText == "Settings" || mtrObj.parentText == "Controls")
            {
                XmlNode mtrParentNode = dataProfileNode.SelectSingleNode(".//" + mtrObj.parentText);
                if (mtrParentNode == null)
                {
                    mtrParentNode = xmlDoc.CreateElement(mtrObj.parentText);
                    appendChildNode(dataProfileNode, mtrParentNode, 4);
                }

                //Object Node
                XmlElement mtrObjNode = xmlDoc.CreateElement("MeterObject");
                // The OBIS code is stored as an attribute, so a category can hold several
                // MeterObject elements that differ only by this value.
                mtrObjNode.SetAttribute("OBIS", mtrObj.OBIS);
                appendChildNode(mtrParentNode, mtrObjNode, 5);

                //Params
                this.insertParameters(mtrObjNode, mtrObj.Parameters, 6);
            }
            else //CaptureObject
            {
                // For a capture object, the object's Parent must itself be a MeterObject, and the
                // cast below relies on that. Its node is located under the Profile category
                // element.
                XmlNode mtrParentNode = dataProfileNode.SelectSingleNode(".//Profile");

                // The XPath predicate compares the OBIS value of the parent MeterObject. If
                // nothing matches, mtrObjPnode is null and the capture object is not written at
                // all.
                XmlNode mtrObjPnode = mtrParentNode.SelectSingleNode(".//MeterObject[OBIS='" + ((MeterObject)mtrObj.Parent).OBIS + "']");

                if (mtrObjPnode != null)
                {
                    // Capture objects of one meter object share a single Capture_Objects element.
                    // It is created on the first capture object and sits one level below the meter
                    // object, at depth 6.
                    XmlNode capNode = mtrObjPnode.SelectSingleNode(".//Capture_Objects");
                    if (capNode == null)
                    {
                        capNode = xmlDoc.CreateElement("Capture_Objects");
                        appendChildNode(mtrObjPnode, capNode, 6);
                    }

                    XmlElement mtrObjNode = xmlDoc.CreateElement("MeterObject");
                    mtrObjNode.SetAttribute("OBIS", mtrObj.OBIS);

                    appendChildNode(capNode, mtrObjNode, 7);

                    //Params
                    this.insertParameters(mtrObjNode, mtrObj.Parameters, 8);
                }
            }



        }


        #endregion

        #region RF/Serial Port

        private void insertRFSettings(Converter conv, RFSettings rfObj)
        {          
            // A path without "//" evaluated on the document selects only a root element named
            // Converter, so these settings are always written at the top level of the converter
            // tree.
            XmlNode converterNode = xmlDoc.SelectSingleNode("Converter");
            XmlNode deviceSettingsNode = converterNode.SelectSingleNode("DeviceSettings");

            // DeviceSettings is shared by RF and serial port settings. Whichever of the two is
            // inserted first creates it at depth 1.
            if (deviceSettingsNode == null)
            {
                deviceSettingsNode = xmlDoc.CreateElement("DeviceSettings");
                appendChildNode(converterNode, deviceSettingsNode, 1);
            }

            // Each call appends a new RFSettings element; nothing here looks for or replaces one
            // written earlier.
            XmlNode rfSettingsNode = xmlDoc.CreateElement("RFSettings");
            appendChildNode(deviceSettingsNode, rfSettingsNode, 2);
            //Params
            this.insertParameters(rfSettingsNode, rfObj.Parameters, 3);
        }
                

        private void insertSerialPort(Converter conv, SerialPort941 spObj)
        {            
            // Follows the same lookup and lazy DeviceSettings creation as insertRFSettings, but
            // writes a SerialPort element.
            XmlNode converterNode = xmlDoc.SelectSingleNode("Converter");
            XmlNode deviceSettingsNode = converterNode.SelectSingleNode("DeviceSettings");

            if (deviceSettingsNode == null)
            {
                deviceSettingsNode = xmlDoc.CreateElement("DeviceSettings");
                appendChildNode(converterNode, deviceSettingsNode, 1);
            }
            XmlNode spNode = xmlDoc.CreateElement("SerialPort");
            appendChildNode(deviceSettingsNode, spNode, 2);
            //Params
            this.insertParameters(spNode, spObj.Parameters, 3);
        }

        private void insertSerialPortS1(EasyConnect.EasyConnectObjects.GenericObject parent, SerialPortS1 genObj)
        {
            string elemName = "SerialPortS1";
            // Finds the element anywhere below configNode. Only the first call creates it,
            // directly under configNode, so later calls add their parameters to that same element.
            XmlNode elementNode = configNode.SelectSingleNode(".//" + elemName);
            if (elementNode == null)
            {
                elementNode = xmlDoc.CreateElement(elemName);
                appendChildNode(configNode, elementNode, 1);
                // A text node with empty content is appended after a newly created element,
                // together with the depth value 1 that the other appends also use.
                appendChildNode(configNode, xmlDoc.CreateTextNode(""), 1);
            }
            // Parameters from every call accumulate in the one element, since it is reused rather
            // than recreated.
            this.insertParameters(elementNode, genObj.Parameters, 2);
            // Ends the element's content with an empty text node at depth 1, below the parameters'
            // depth of 2.
            appendChildNode(elementNode, xmlDoc.CreateTextNode(""), 1);
        }
        private void insertTunnel(EasyConnect.EasyConnectObjects.GenericObject parent, Tunnel genObj)
        {
            string elemName = "Tunnel";
            XmlNode elementNode = configNode.SelectSingleNode(".//" + elemName);
            // Same find-or-create-then-append pattern as SerialPortS1, for the Tunnel element.
            if (elementNode == null)
            {
                elementNode = xmlDoc.CreateElement(elemName);
                appendChildNode(configNode, elementNode, 1);
                appendChildNode(configNode, xmlDoc.CreateTextNode(""), 1);
            }
            this.insertParameters(elementNode, genObj.Parameters, 2);
            appendChildNode(elementNode, xmlDoc.CreateTextNode(""), 1);
        }
        private void insertRegistration(EasyConnect.EasyConnectObjects.GenericObject parent, Registration genObj)
        {
            string elemName = "Registration";
            XmlNode elementNode = configNode.SelectSingleNode(".//" + elemName);
            // Same find-or-create-then-append pattern, for the Registration element.
            if (elementNode == null)
            {
                elementNode = xmlDoc.CreateElement(elemName);
                appendChildNode(configNode, elementNode, 1);
                appendChildNode(configNode, xmlDoc.CreateTextNode(""), 1);
            }
            this.insertParameters(elementNode, genObj.Parameters, 2);
            appendChildNode(elementNode, xmlDoc.CreateTextNode(""), 1);
        }
        private void insertCellularDialUp(EasyConnect.EasyConnectObjects.GenericObject parent, CellularDialUp genObj)
        {
            // The element name is spelled "CellularDialup", which differs in case from the type
            // name. XML names are case-sensitive, so the lookup and creation must keep this exact
            // spelling.
            string elemName = "CellularDialup";
            XmlNode elementNode = configNode.SelectSingleNode(".//" + elemName);
            if (elementNode == null)
            {
                elementNode = xmlDoc.CreateElement(elemName);
                appendChildNode(configNode, elementNode, 1);
                appendChildNode(configNode, xmlDoc.CreateTextNode(""), 1);
            }
            this.insertParameters(elementNode, genObj.Parameters, 2);
            appendChildNode(elementNode, xmlDoc.CreateTextNode(""), 1);
        }
        #endregion


        #region Mapping Reloaded

        /// <summary>
        /// Writes the mapping of a group of rows into station stn. The tree is built under
        /// CONVERSION in mapXMLDoc as ID1 / station / source row / MAP / target row, and then
        /// copied into xmlDoc's CONVERSION. count tells whether this is the first group merged (0)
        /// or a later one.
        /// </summary>
        public bool InsertToXML(Station stn, List<GenericObject> mappedRows, XmlDocument mapXMLDoc, int count)
        {
            var conversion = mapXMLDoc.SelectSingleNode("//CONVERSION");

            // When mapXMLDoc has no CONVERSION, a new element is created but not attached to
            // mapXMLDoc. It serves only as a holder for the children built below.
            if (conversion == null)
                conversion = mapXMLDoc.CreateElement("CONVERSION");

            // A new ID1 is created on every call and stored in the idNode field, so the station
            // lookups below only see stations added during this call.
            idNode = mapXMLDoc.CreateElement("ID1");
            appendMappedChildNode(conversion, idNode, 2, mapXMLDoc);
            idNode.InnerText = "ID";

            // The source station is taken from the first row's MapFrom. An empty list fails here
            // with ArgumentOutOfRangeException, and the same station name is used for every row in
            // the loop.
            Station slvStn = (Station)((EasyConnect.EasyConnectObjects.Protocols.Row)mappedRows[0]).MapFrom.Parent;

            Channel masterChannel = (Channel)slvStn.Parent;
            Channel slvChannel = (Channel)stn.Parent;

            XmlElement mRow;
            for (int i = 0; i < mappedRows.Count; i++)
            {
                int offSet;
                //checking for offset param
                if (mappedRows[i].Parameters.Contains("OFFSET"))
                {
                    var param = (Parameter)mappedRows[i].Parameters["OFFSET"];
                    offSet = Convert.ToInt32(param.XmlInnerText);
                }
                else
                {
                    offSet = 0;
                }
                // Example: MapFrom.RowNumber 5 with OFFSET "10" gives slvRowNo 15, so the row
                // element becomes MRow15, or SRow15 when the source is a slave station.
                int slvRowNo = ((EasyConnect.EasyConnectObjects.Protocols.Row)mappedRows[i]).MapFrom.RowNumber + offSet;

                string mName = getConversionStationName(slvStn);
                string sName = getConversionStationName(stn);
                string prefix = "M", nameOfRow = "MRow", unitTag = "MUNIT";
                // The naming scheme is chosen per row from the type of the row's source station.
                // M/MRow/MUNIT is the default, and S/SRow/SUNIT is used when the source is a
                // SlaveStation.
                if (((EasyConnect.EasyConnectObjects.Protocols.Row)mappedRows[i]).MapFrom.Parent.ElementType == GlobalData.ElementType.SlaveStation)
                {
                    prefix = "S"; nameOfRow = "SRow"; unitTag = "SUNIT";
                }

                XmlElement mNode = null;
                // The station element is matched by its Name attribute, not by its element name.
                // Every element child of idNode created in this call carries that attribute.
                foreach (XmlNode n in idNode.ChildNodes)
                {
                    if (n.NodeType == XmlNodeType.Element && n.Attributes["Name"].Value == mName)
                    {
                        mNode = (XmlElement)n;
                        break;
                    }
                }
                if (mNode == null)
                {
                    // Example: slave station number 3 gives element "S3" with Name set to the
                    // conversion name and text "SUNIT".
                    mNode = mapXMLDoc.CreateElement(prefix + slvStn.StationNo);
                    appendMappedChildNode(idNode, mNode, 3, mapXMLDoc);
                    mNode.SetAttribute("Name", mName);
                    mNode.InnerText = unitTag;
                }

                bool matchFound = false;
                // mRowNode is a field, so it survives between iterations and between calls until
                // Reset clears it.
                if (mRowNode != null && mRowNode.Name == nameOfRow + slvRowNo
                    && mRowNode.ParentNode != null && mRowNode.ParentNode == mNode) // Reuses the row node of the previous pass
                    // when it is still under the same parent, so the loop below is skipped.
                    matchFound = true;

                if (!matchFound)
                {
                    foreach (XmlNode n in mNode.ChildNodes) // Here we check whether the MRow## alts exists, if found,
                        //we check if its parent is the master Node
                        if (n.NodeType == XmlNodeType.Element &&
                            n.Name == nameOfRow + slvRowNo &&
                                n.ParentNode.Attributes["Name"].Value == mName)
                        {
                            mRowNode = (XmlElement)n; // And assign the row and break out
                            matchFound = true;
                            break;
                        }
                }

                if (!matchFound) // THe row doesnt exist, we create a new node.
                {
                    // Only reached when neither the cached node nor a scan of the station's
                    // children found a row element with this name.
                    mRowNode = mapXMLDoc.CreateElement(nameOfRow + slvRowNo);
                    appendMappedChildNode(mNode, mRowNode, 4, mapXMLDoc);
                }


                XmlElement MapRowNode = null;
                // A target-station entry matches when either its SNODE or its MNODE attribute
                // equals the target's conversion name, whichever attribute it was created with.
                foreach (XmlNode n in mRowNode.ChildNodes)
                {
                    if (n.NodeType == XmlNodeType.Element && (
                       (n.Attributes["SNODE"] != null && n.Attributes["SNODE"].Value == sName) ||
                       (n.Attributes["MNODE"] != null && n.Attributes["MNODE"].Value == sName)))
                    {
                        MapRowNode = (XmlElement)n;
                        break;
                    }
                }
                if (MapRowNode == null)
                {
                    // The attribute name records the target's role: MNODE for a master station,
                    // SNODE otherwise. For example, master station 2 gives "MAP2" with MNODE set.
                    MapRowNode = mapXMLDoc.CreateElement("MAP" + stn.StationNo);
                    appendMappedChildNode(mRowNode, MapRowNode, 5, mapXMLDoc);
                    if (stn.ElementType == GlobalData.ElementType.MasterStation)
                        MapRowNode.SetAttribute("MNODE", sName);
                    else
                        MapRowNode.SetAttribute("SNODE", sName);
                    MapRowNode.InnerText = "MapRow";
                }
                // Each mapped row adds its own Row element whose text is its own name. For
                // example, target row 7 gives "Row7" containing "Row7", so nothing is deduplicated
                // at this level.
                mRow = mapXMLDoc.CreateElement("Row" + ((EasyConnect.EasyConnectObjects.Protocols.Row)mappedRows[i]).RowNumber);
                appendMappedChildNode(MapRowNode, mRow, 6, mapXMLDoc);
                mRow.InnerText = mRow.Name;
                // Parameters are created in mapXMLDoc, because nodes must belong to the document
                // of the tree they are appended to.
                this.insertParameters(mRow, ((EasyConnect.EasyConnectObjects.Protocols.Row)mappedRows[i]).Parameters, 7, mapXMLDoc);
            }


            var fMapConversion = xmlDoc.SelectSingleNode("//CONVERSION");

            // Every child of the holder is copied, including the whitespace text nodes added for
            // indentation.
            foreach (XmlNode nd in conversion.ChildNodes)
            {
                XmlNode importNode;
                // For the first group, the whole ID1 subtree is copied into xmlDoc's CONVERSION,
                // which gives xmlDoc its single ID1.
                if (count == 0)
                {
                    // ImportNode with deep set to true copies a node into xmlDoc. Appending a node
                    // owned by mapXMLDoc directly to xmlDoc would throw ArgumentException.
                    importNode = fMapConversion.OwnerDocument.ImportNode(nd, true);
                    fMapConversion.AppendChild(importNode);
                }
                else
                {
                    // For later groups, only the station-level contents of the new ID1 are merged
                    // into the ID1 that already exists, instead of adding a second ID1.
                    XmlNode masterNode = fMapConversion.SelectSingleNode("ID1");
                    foreach (XmlNode nd2 in nd.ChildNodes)
                    {
                        // Element nodes have a null Value, so they pass this test. Only the "ID"
                        // text node is left out, which keeps the existing ID1 from repeating its
                        // label.
                        if (nd2.Value != "ID")
                        {
                            importNode = masterNode.OwnerDocument.ImportNode(nd2, true);
                            masterNode.AppendChild(importNode);
                            // Appending a node that is already a child moves it to the end, so ID1
                            // ends up as the last child of CONVERSION after each merge.
                            fMapConversion.AppendChild(masterNode);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Indentation is built by hand: a text node holding a newline plus one tab per level goes
        /// in before the child. For example, noOfTabs 3 gives "\n\t\t\t".
        /// </summary>
        private void appendMappedChildNode(XmlNode parentNode, XmlNode childNode, int noOfTabs, XmlDocument mapXMLDoc)
        {
            string Tabs = "\n";
            for (int i = 0; i < noOfTabs; i++)
                Tabs += "\t";

            // The text node is created from mapXMLDoc rather than xmlDoc, so that it belongs to
            // the same document as parentNode.
            XmlText tabNode = mapXMLDoc.CreateTextNode(Tabs);

            parentNode.AppendChild(tabNode);
            parentNode.AppendChild(childNode);
        }
        #endregion
        /// <summary>
        /// Appends secure authentication node
        /// </summary>
        /// <param name="station"></param>
        /// <param name="secureAuthObj"></param>
        private void insertSecureAuthentication(Station station, GenericObject secureAuthObj)
        {
            // This overwrites the shared stationNode field with the station's node. The "//"
            // lookup finds "Node_4" for station 4 anywhere in the document.
            stationNode = configNode.SelectSingleNode("//" + "Node_" + station.StationNo);

            string name = "Node_" + station.StationNo + "SA";

            // Secure-authentication entries sit in a per-station container such as "Node_4SA". The
            // container is created at depth 4 on first use and reused after that.
            var saprmStnNode = stationNode.SelectSingleNode(".//" + name);

            if (saprmStnNode == null)
            {
                saprmStnNode = xmlDoc.CreateElement(name);

                appendChildNode(stationNode, saprmStnNode, 4);
            }

            // Every call appends a new SAPRM element to the container, so repeated calls add
            // entries rather than replace them.
            XmlNode secureAuthNode = xmlDoc.CreateElement("SAPRM");
            appendChildNode(saprmStnNode, secureAuthNode, 5);
            this.insertParameters(secureAuthNode, secureAuthObj.Parameters, 6);
        }
    }
}
