/*
 * Reads parameter child elements of the device configuration XML into Hashtables of Parameter
 * objects, and removes deleted stations, rows and mappings from the CONVERSION section of the same
 * document. The readers key each Parameter either by element name or by its "Type" attribute,
 * depending on the element type being loaded. removeFromConversion finds the ID1 node once, caches
 * it in the shared ID field, recurses from a channel into its stations, and after each removal
 * calls removeXmlNodeIfNoChild so emptied containers are pruned upward until ID1. When no station
 * elements remain under ID1, CONVERSION is emptied and both cached ID fields are reset. The rest
 * creates the XmlDocument, whose change events clear the saved flag, and appends recipient and
 * file-transfer nodes through appendChildNode and insertParameters.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;

using EasyConnect.GlobalData;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GeneralForms;

namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        /// <summary>
        /// Builds a table of time-sync parameters from the element children of node, keyed by
        /// element name. Only the Converter element type collects anything; for every other type
        /// the returned table is empty. Hashtable.Add throws if a key is already present, so two
        /// children with the same whitelisted name cannot both be loaded.
        /// </summary>
        public Hashtable getTimeSyncIRIGBParameters(XmlNode node, ElementType elementType)
        {
            Hashtable prmElements = new Hashtable();
            Parameter parameter;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    parameter = new Parameter();
                    parameter.XmlNodeName = childNode.Name;
                    // Surrounding whitespace is trimmed here, unlike the null-character trim that
                    // getParameters applies for one protocol.
                    parameter.XmlInnerText = childNode.InnerText.Trim();

                    switch (elementType)
                    {
                        case ElementType.Converter:
                            {
                                // Only element names in this fixed list are kept; any other child
                                // element is read into a Parameter that is then discarded.
                                if (childNode.Name == "IRIG B Parameters"
                                   || childNode.Name == "IRIGTIMESYNC"
                                    || childNode.Name == "IRIGSTD"
                                    || childNode.Name == "IRIGFORMAT"
                                    || childNode.Name == "IRIGUPDATEINT"
                                    || childNode.Name == "IRIGTIMELOCAL"
                                    || childNode.Name == "TIMESYNC"
                                   || childNode.Name == "MODEOFOPER"
                                    || childNode.Name == "PTPINTERVAL"
                                    || childNode.Name == "PTPINTERFACE"
                                    || childNode.Name == "PTPTAIOFFSET"
                                   || childNode.Name == "IRIGBHeading"
                                  || childNode.Name == "IEEE1588Heading"
                                   || childNode.Name == "preset"
                                    || childNode.Name == "ip_mode"
                                    || childNode.Name == "unicast_address"
                                    || childNode.Name == "delay_mechanism"
                                    || childNode.Name == "domain"
                                    || childNode.Name == "slave_only"
                                    || childNode.Name == "inbound_latency"
                                    || childNode.Name == "outbound_latency"
                                    || childNode.Name == "always_respect_utc_offset"
                                    || childNode.Name == "log_announce_interval"
                                    || childNode.Name == "log_sync_interval"
                                    || childNode.Name == "log_delayreq_interval_initial"
                                    || childNode.Name == "log_delayreq_interval"
                                    || childNode.Name == "log_peer_delayreq_interval"
                                    || childNode.Name == "foreignrecord_capacity"
                                    || childNode.Name == "ptp_allan_variance"
                                    || childNode.Name == "ptp_clock_accuracy"
                                    || childNode.Name == "utc_offset_valid"
                                    || childNode.Name == "time_traceable"
                                    || childNode.Name == "frequency_traceable"
                                    || childNode.Name == "ptp_timescale"
                                    || childNode.Name == "ptp_timesource"
                                    || childNode.Name == "vlag_tagvalue"
                                    || childNode.Name == "max_offset"
                                    || childNode.Name == "max_syn_wait_time"
                                    || childNode.Name == "time_valid_interval"
                                    || childNode.Name == "transport"
                                    || childNode.Name == "utc_offset"
                                    )                                    
                                {
                                    parameter.Key = childNode.Name;
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        // Element types other than Converter add nothing.
                        default:
                            {
                            }
                            break;
                    }
                }
            }
            return prmElements;
        }

        /// <summary>
        /// Reads the node itself, not its children, into a one-entry table keyed by the node name.
        /// The node must carry an FType attribute, because its Value is read with no null check.
        /// </summary>
        private Hashtable getDigitalPointParameters(XmlNode node)
        {
            Hashtable prmElements = new Hashtable();
            if (node.NodeType == XmlNodeType.Element)
            {
                Parameter parameter = new Parameter();
                parameter.XmlInnerText = node.InnerText.Trim();
                parameter.XmlNodeName = node.Name;
                parameter.XmlAttributes["FType"] = node.Attributes["FType"].Value;
                // NormState is optional and defaults to "0" when the attribute is absent.
                if(node.Attributes["NormState"] != null)
                    parameter.XmlAttributes["NormState"] = node.Attributes["NormState"].Value;
                else
                    parameter.XmlAttributes["NormState"] = "0";
                parameter.Key = node.Name;
                prmElements.Add(parameter.Key, parameter);
            }
            return prmElements;
        }

        /// <summary>
        /// Same one-entry shape as the digital reader, but it copies the Unit attribute, which must
        /// be present because its Value is read directly.
        /// </summary>
        private Hashtable getAnalogPointParameters(XmlNode node)
        {
            Hashtable prmElements = new Hashtable();
            if (node.NodeType == XmlNodeType.Element)
            {
                Parameter parameter = new Parameter();
                parameter.XmlInnerText = node.InnerText.Trim();
                parameter.XmlAttributes.Add("Unit", node.Attributes["Unit"].Value);
                parameter.XmlNodeName = node.Name;
                parameter.Key = node.Name;
                prmElements.Add(parameter.Key, parameter);
            }
            return prmElements;
        }

        /// <summary>
        /// General parameter reader for most configuration elements: each element child except
        /// SPLFN becomes one Parameter. The key is either the child's element name or the trimmed
        /// value of its Type attribute, chosen by elementType. For example, &lt;P1
        /// Type="BAUD"&gt;9600&lt;/P1&gt; is stored under "BAUD" for a Channel but under "P1" for a
        /// Converter. Under Type-keyed types, children without a Type attribute are skipped, and
        /// element types not listed in the switch yield an empty table.
        /// </summary>
        private Hashtable getParameters(XmlNode node, ElementType elementType, string protocolType)
        {
            Hashtable prmElements = new Hashtable();
            Parameter parameter;
            foreach (XmlNode childNode in node.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element && childNode.Name != "SPLFN")
                {
                    parameter = new Parameter();
                    parameter.XmlNodeName = childNode.Name;
                    // For the C_37118_Master protocol only null characters are trimmed, so leading
                    // or trailing spaces stay in the value; every other protocol trims whitespace.
                    if (protocolType == ProtocolList.getProtocol("C_37118_Master"))
                    {
                        parameter.XmlInnerText = childNode.InnerText.Trim('\0');
                    }
                    else
                        parameter.XmlInnerText = childNode.InnerText.Trim();

                    switch (elementType)
                    {
                        case ElementType.Converter:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.LanIterface:
                            {
                                // Children without a Type attribute are left out of the table for
                                // this element type.
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.Channel:
                        case ElementType.MasterStation:
                        case ElementType.SlaveStation:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.ProfileRow:
                        case ElementType.MappedRow:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.Trigger:
                        case ElementType.TriggerAction:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        // RCB and GCB need a Type attribute for the child to be kept, yet they key
                        // the entry by element name rather than by the attribute value.
                        case ElementType.RCB:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Name;
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.GCB:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Name;
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.RChannel:
                        case ElementType.TChannel:
                        case ElementType.Input:
                        case ElementType.Output:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.Address:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.NodeData:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.Server:
                        case ElementType.Client:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.Recipient:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.FHTAG:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.Schedule:
                        case ElementType.Transfer:
                        case ElementType.UserList:
                        case ElementType.Folder:
                        case ElementType.Association:
                        case ElementType.Object:
                        case ElementType.CaptureObject:
                        case ElementType.Sap:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.Card:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.Dataset:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.Teaming:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.SecureAuthentication:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.SecureAuthenticationUser:
                            {
                                if (childNode.Attributes["Type"] != null)
                                {
                                    parameter.Key = childNode.Attributes["Type"].Value.Trim();
                                    prmElements.Add(parameter.Key, parameter);
                                }
                            }
                            break;
                        case ElementType.SFunctions:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.MeterObj:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        case ElementType.MC_Association:
                            {
                                parameter.Key = childNode.Name;
                                prmElements.Add(parameter.Key, parameter);
                            }
                            break;
                        // Unlisted element types fall through here and contribute no entries.
                        default:
                            {
                            }
                            break;
                    }
                }
            }
            return prmElements;
        }

        /// <summary>
        /// Builds the name under which a station appears in the Name, MNODE and SNODE attributes of
        /// the CONVERSION section, so it must match whatever wrote those attributes. The station's
        /// Parent must be a Channel because of the cast. For channel 2, protocol name "P" and
        /// station 5 the default is "Channel-2 P_Node_5"; IEC61850_Client and ICCP_Peer give
        /// "Channel-2 P_Master_Node_5" or "Channel-2 P_Slave_Node_5".
        /// </summary>
        private string getConversionStationName(Station station)
        {
            string stationName = "Channel-" + ((Channel)station.Parent).ChannelNo + " " + station.ProtocolName + "_Node_" + station.StationNo;
            if (station.ProtocolType == ProtocolList.getProtocol("IEC61850_Client"))
            {
                string stationType = station.ElementType == ElementType.MasterStation ? "Master" : "Slave";
                stationName = "Channel-" + ((Channel)station.Parent).ChannelNo + " " + station.ProtocolName + "_" + stationType + "_Node_" + station.StationNo;
            }
            // IEC61850_Server separates the protocol name from Master/Slave with a space, giving
            // "Channel-2 P Slave_Node_5", unlike the underscore used for the other two protocols.
            if (station.ProtocolType == ProtocolList.getProtocol("IEC61850_Server"))
            {
                string stationType = station.ElementType == ElementType.MasterStation ? "Master" : "Slave";
                stationName = "Channel-" + ((Channel)station.Parent).ChannelNo + " " + station.ProtocolName + " " + stationType + "_Node_" + station.StationNo;
            }
            if (station.ProtocolType == ProtocolList.getProtocol("ICCP_Peer"))
            {
                string stationType = station.ElementType == ElementType.MasterStation ? "Master" : "Slave";
                stationName = "Channel-" + ((Channel)station.Parent).ChannelNo + " " + station.ProtocolName + "_" + stationType + "_Node_" + station.StationNo;
            }
            return stationName;
        }

        /// <summary>
        /// Removes every CONVERSION entry that refers to genObj. A Channel recurses into its
        /// children, a station removes its own entries and the mappings that point at it, a
        /// ProfileRow removes its row elements, and a MappedRow removes one Row element inside a
        /// MAP. elementKey's first '$'-separated part tells which kind of object started the
        /// delete, and that decides which station cleanups run.
        /// </summary>
        private void removeFromConversion(GenericObject genObj, string elementKey)
        {
            XmlNode IDNode = null;
			// The ID field caches the ID1 node between calls; if the document has no ID1 there is
			// nothing to remove and the method returns at once.
			if (ID == null)
			{
				IDNode = xmlDoc.SelectSingleNode("//CONVERSION/ID1");
				ID = IDNode;
			    if (IDNode == null)
			        return;
			}
			else
			{
				IDNode = ID;
			}

            switch (genObj.ElementType)
            {
                case ElementType.Channel:
                    {
                        Channel channel = (Channel)genObj;
                        int counter = 1;
                        foreach (GenericObject childObj in channel.ChildList)
                        {
                            // Progress is counter * 100 / (count + 1); with 3 children this
                            // reports 25, 50 and 75, so it never reaches 100 here.
                            GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + childObj.ProtocolName + " " + childObj.Name + "....", counter * 100 / (channel.ChildList.Count + 1));
                            counter++;
                            removeFromConversion(childObj, elementKey);
                        }
                    }
                    break;
                case ElementType.MasterStation:
                case ElementType.SlaveStation:
                    {
                        // remove the station from the conversion
                        Station station = (Station)genObj;
                        // The computed name is the only link between the in-memory station and its
                        // XML entries, so a mismatch in getConversionStationName leaves entries
                        // behind.
                        string stationName = getConversionStationName(station);

                        // get the key and element key type
                        string[] keys = elementKey.Split(new char[] { '$' });

                        // The station's own M/S entries are removed only when the delete started
                        // from a Channel, a Master or Slave station, or a Profile.
                        if (keys[0] == ElementType.Channel.ToString() || keys[0] == ElementType.MasterStation.ToString() || keys[0] == ElementType.SlaveStation.ToString() || keys[0] == ElementType.Profile.ToString())
                        {
                            //match the station name from the configuration
                            int counter = 1;
                            // Selects every Name attribute at any depth under ID1; a match removes
                            // the attribute's owner element, not just the attribute.
                            XmlNodeList stationLst = IDNode.SelectNodes(".//@Name");
                            foreach (XmlNode attrNameNode in stationLst)
                            {
                                // Blocks the calling thread 5 ms for each attribute visited, so
                                // this loop's run time grows with the number of Name attributes.
                                System.Threading.Thread.Sleep(5);
                                //remove the from list if matched
                                if (attrNameNode.Value == stationName)
                                {
                                    XmlAttribute attribute = (XmlAttribute)attrNameNode;
                                    XmlNode stationNode = attribute.OwnerElement;
                                    XmlNode parentNode = stationNode.ParentNode;
                                    // With PreserveWhitespace on, the indentation before an
                                    // element is its own text node; removing it with the element
                                    // keeps the file layout tidy. The code expects every matched
                                    // element to have a preceding sibling.
                                    if (stationNode.PreviousSibling.NodeType == XmlNodeType.Text)
                                    {
                                        parentNode.RemoveChild(stationNode.PreviousSibling);
                                    }
                                    parentNode.RemoveChild(stationNode);
                                    // Removing the station may leave its container empty, so empty
                                    // ancestors are pruned up to, but not including, ID1.
                                    removeXmlNodeIfNoChild(parentNode);
                                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + stationName + "....", counter * 100 / (stationLst.Count + 1));
                                }
                                counter++;
                            }
                        }

                        // remove table from the MRow and SRow 
                        if (keys[0] == ElementType.Channel.ToString() || keys[0] == ElementType.MasterStation.ToString() || keys[0] == ElementType.SlaveStation.ToString() || keys[0] == ElementType.Mapping.ToString())
                        {
                            XmlNodeList fromTablelist = null;
                            // Master stations are referenced through MNODE attributes and slave
                            // stations through SNODE attributes.
                            if (station.ElementType == ElementType.MasterStation)
                                fromTablelist = IDNode.SelectNodes(".//@MNODE");
                            else
                                fromTablelist = IDNode.SelectNodes(".//@SNODE");

                            int counter = 1;
                            foreach (XmlNode attrNameNode in fromTablelist)
                            {
                                System.Threading.Thread.Sleep(5);
                                if (attrNameNode.Value == stationName)
                                {
                                    XmlAttribute attribute = (XmlAttribute)attrNameNode;
                                    XmlNode stationNode = attribute.OwnerElement;
                                    XmlNode parentNode = stationNode.ParentNode;
                                    if (stationNode.PreviousSibling.NodeType == XmlNodeType.Text)
                                    {
                                        parentNode.RemoveChild(stationNode.PreviousSibling);
                                    }
                                    parentNode.RemoveChild(stationNode);
                                    removeXmlNodeIfNoChild(parentNode);
                                    GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + stationName + "....", counter * 100 / (fromTablelist.Count + 1));
                                }
                                counter++;
                            }

                            counter = 1;
                            // For each mapped row of this station, the station's number is dropped
                            // from the source row's in-memory offset table, so the XML and the
                            // model stay in step.
                            foreach (GenericObject childObj in station.ChildList)
                            {
                                if (childObj.ElementType == ElementType.MappedRow)
                                {
                                    // The counter is bumped before the progress update, so the
                                    // first reported value is 2 * 100 / (n + 1).
                                    counter++;
                                    Row mappedRow = (Row)childObj;
                                    Row mappingRow = mappedRow.MapFrom;
                                    if (mappingRow.offsetValTable.ContainsKey(Convert.ToInt32(station.StationNo)))
                                    {
                                        mappingRow.offsetValTable.Remove(Convert.ToInt32(station.StationNo));
                                        GeneralForms.fclsPrgBar.UpdateProgress(Resource.deletingmapping + " " + childObj.Name + "....", counter * 100 / (station.ChildList.Count + 1));
                                    }
                                }
                            }
                        }
                        //clean the ID if empty
                        int numOfStation = 0;
                        // Counts the station entries left directly under ID1: elements whose name
                        // starts with M or S and that carry a Name attribute.
                        foreach (XmlNode childNode in IDNode.ChildNodes)
                        {
                            if (childNode.NodeType == XmlNodeType.Element && (childNode.Name.StartsWith("M") || childNode.Name.StartsWith("S")) && childNode.Attributes["Name"] != null)
                            {
                                numOfStation++;
                            }
                        }
                        // With no stations left, RemoveAll clears CONVERSION's children and
                        // attributes, a placeholder text "Conversion" is written, and both cached
                        // ID fields are reset so the next call looks ID1 up again.
                        if (numOfStation == 0)
                        {
                            XmlNode node = xmlDoc.SelectSingleNode("//CONVERSION");
                            if (node != null)
                            {
                                node.RemoveAll();
                                if (node.InnerText == string.Empty)
                                {
                                    node.InnerText = "Conversion";
                                }
                                idNode = null;
                                ID = null;
                            }
                        }
                    }
                    break;
                // Removes the XML row elements of one profile row. For each mapped station, every
                // offset recorded for it yields an element named prefix + (RowNumber + offset);
                // with RowNumber 10 and offsets 0 and 1 the MRow10 and MRow11 elements go.
                case ElementType.ProfileRow://this is MRow or SRow
                    {
                        Row row = (Row)genObj;
                        string stationName = getConversionStationName((Station)row.Parent);

                        string rowPrefix = "MRow";
                        if (row.Parent.ElementType == ElementType.SlaveStation)
                        {
                            rowPrefix = "SRow";
                        }

                        // remove the offset items
                        int counter = 1;
                        for (int i = 0; i < row.MappedRows.Count; i++)
                        {
                            // Each mapped row's station number is used as the key into
                            // offsetValTable, so that table must hold an entry for every mapped
                            // station.
                            int stationNo = Convert.ToInt16(((Station)row.MappedRows[i].Parent).StationNo);
                            for (int j = 0; j < row.offsetValTable[stationNo].Count; j++)
                            {
                                int offsetValue = row.offsetValTable[stationNo][j];
                                XmlNodeList elements = IDNode.SelectNodes(".//" + rowPrefix + (row.RowNumber + offsetValue));
                                foreach (XmlNode childNode in elements)
                                {
                                    // Only row elements whose direct parent is named after this
                                    // row's station are removed; same-named rows of other stations
                                    // stay.
                                    if (childNode.ParentNode != null && childNode.ParentNode.Attributes["Name"] != null
                                        && childNode.ParentNode.Attributes["Name"].Value == stationName)
                                    {
                                        XmlNode parentNode = childNode.ParentNode;
                                        if (childNode.PreviousSibling.NodeType == XmlNodeType.Text)
                                        {
                                            parentNode.RemoveChild(childNode.PreviousSibling);
                                        }
                                        parentNode.RemoveChild(childNode);
                                        removeXmlNodeIfNoChild(parentNode);
                                        GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + childNode.Name + "....", counter * 100 / (elements.Count + 1));
                                    }
                                    counter++;
                                }
                            }
                        }
                    }
                    break;
                // Removes one mapping from the XML. It finds the source station's M or S element
                // by name, then its row element at source RowNumber plus OFFSET, then MAP children
                // whose SNODE or MNODE names this station, and deletes the Row<RowNumber> element
                // inside each.
                case ElementType.MappedRow://this is the MAP at MRow or SRow
                    {
                        Row mappedRow = (Row)genObj;
                        Row mappingRow = mappedRow.MapFrom;
                        string currentStationName = getConversionStationName((Station)mappedRow.Parent);
                        string mappingStationName = getConversionStationName((Station)mappingRow.Parent);

                        int offsetValue = 0;
                        // OFFSET is read before removeOffsetList runs because both the XML row
                        // name and the in-memory offset list depend on it; without OFFSET the row
                        // is looked up with offset 0.
                        if (mappedRow.Parameters.Contains("OFFSET"))
                        {
                            offsetValue = Convert.ToInt32(((Parameter)mappedRow.Parameters["OFFSET"]).XmlInnerText);
                            removeOffsetList(mappedRow, ElementType.MappedRow);
                        }

                        // The prefix follows the source station's type: a slave source is found
                        // under an element starting with S and SRow rows, otherwise M and MRow.
                        string nodePrefix = "M", rowPrefix = "MRow";
                        if (mappedRow.MapFrom.Parent.ElementType == ElementType.SlaveStation)
                        {
                            nodePrefix = "S";
                            rowPrefix = "SRow";
                        }
                        foreach (XmlNode childNode in IDNode.ChildNodes)
                        {
                            if (childNode.NodeType == XmlNodeType.Element && childNode.Name.StartsWith(nodePrefix) && childNode.Attributes["Name"] != null && childNode.Attributes["Name"].Value == mappingStationName)
                            {
                                XmlNode node = childNode.SelectSingleNode(".//" + rowPrefix + (mappingRow.RowNumber + offsetValue));
                                if (node != null)
                                {
                                    int counter = 1;

                                    foreach (XmlNode rowChildNode in node.ChildNodes)
                                    {
                                        if (rowChildNode.NodeType == XmlNodeType.Element && (rowChildNode.Name.StartsWith("MAP")) && ((rowChildNode.Attributes["SNODE"] != null && rowChildNode.Attributes["SNODE"].Value == currentStationName) || (rowChildNode.Attributes["MNODE"] != null && rowChildNode.Attributes["MNODE"].Value == currentStationName)))
                                        {
                                            // The target is named Row plus the mapped row's own
                                            // number, e.g. Row7 for row 7, found at any depth
                                            // inside the MAP element.
                                            XmlNode currrentRow = rowChildNode.SelectSingleNode(".//Row" + mappedRow.RowNumber);

                                            if (currrentRow != null)
                                            {
                                                //remove the main node except MRow and SRow
                                                if (currrentRow.PreviousSibling.NodeType == XmlNodeType.Text)
                                                {
                                                    rowChildNode.RemoveChild(currrentRow.PreviousSibling);
                                                }
                                                rowChildNode.RemoveChild(currrentRow);
                                                removeXmlNodeIfNoChild(rowChildNode);
                                                // Removing the Row may leave the MAP element empty,
                                                // in which case it is pruned along with any emptied
                                                // ancestors below ID1.
                                                GeneralForms.fclsPrgBar.UpdateProgress(Resource.deleting + " " + rowChildNode.Name + "....", counter * 100 / (node.ChildNodes.Count + 1));

                                            }
                                        }
                                        counter++;
                                    }
                                }
                            }
                        }
                        //clean the ID MRow or SRow if empty
                        int numOfStation = 0;
                        // Same station count and CONVERSION reset as in the station branch,
                        // because removing the last mapping can empty every station entry.
                        foreach (XmlNode childNode in IDNode.ChildNodes)
                        {
                            if (childNode.NodeType == XmlNodeType.Element && (childNode.Name.StartsWith("M") || childNode.Name.StartsWith("S")) && childNode.Attributes["Name"] != null)
                            {
                                numOfStation++;
                            }
                        }
                        if (numOfStation == 0)
                        {
                            XmlNode node = xmlDoc.SelectSingleNode("//CONVERSION");
                            if (node != null)
                            {
                                node.RemoveAll();
                                if (node.InnerText == string.Empty)
                                {
                                    node.InnerText = "Conversion";
                                }
                                idNode = null;
                                ID = null;
                            }
                        }
                    }
                    break;
            }
        }
       
        /// <summary>
        /// Removes one mapping's offsets from the source row's offset list for the mapped station.
        /// Only MappedRow is handled; any other element type does nothing.
        /// </summary>
        private void removeOffsetList(Row mappedRow, ElementType elemntType)
        {
            switch (elemntType)
            {
                case ElementType.MappedRow:
                    {
                        // OFFSET must be present; callers check for it before calling.
                        int rowNumber = Convert.ToInt32(((Parameter)mappedRow.Parameters["OFFSET"]).XmlInnerText);
                        int numOfPoints;
                        if (mappedRow.Parameters.Contains("NPOINTS"))
                        {
                            numOfPoints = Convert.ToInt32(((Parameter)mappedRow.Parameters["NPOINTS"]).XmlInnerText);
                        }
                        else
                        {
                            // A mapping without NPOINTS covers a single point.
                            numOfPoints = 1;
                        }
                        // The station number comes from the parent's NODENO parameter, which must
                        // exist and be numeric.
                        int stationNo = Convert.ToInt32(((Parameter)mappedRow.Parent.Parameters["NODENO"]).XmlInnerText);

                        if (mappedRow.MapFrom.offsetValTable.ContainsKey(stationNo))
                        {
                            // Removes the values OFFSET through OFFSET + NPOINTS - 1; with OFFSET
                            // 4 and NPOINTS 3 it removes 4, 5 and 6.
                            for (int i = rowNumber; i < rowNumber + numOfPoints; i++)
                            {
                                mappedRow.MapFrom.offsetValTable[stationNo].Remove(i);
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Remove the xmlNode which has no child node
        /// </summary>
        private void removeXmlNodeIfNoChild(XmlNode xmlNode)
        {
            // Stops at ID1, so pruning never removes the conversion ID container itself.
            if (xmlNode == null || xmlNode.Name == "ID1")
                return;

            //should not remove top level records
            XmlNode parentNode = xmlNode.ParentNode;
            if (parentNode == null)
                return;

            //remove only if no sub-elements
            foreach (XmlNode subChildNode in xmlNode.ChildNodes)
            {
                // Any element child keeps the node; text-only children, such as leftover
                // indentation, do not.
                if (subChildNode.NodeType == XmlNodeType.Element)
                {
                    return;
                }
            }


            // Expects the node to have a preceding sibling; the indentation text before it is
            // removed with it.
            if (xmlNode.PreviousSibling.NodeType == XmlNodeType.Text)
            {
                parentNode.RemoveChild(xmlNode.PreviousSibling);
            }
            // Recurses upward so a chain of containers emptied by one removal is cleared in a
            // single call.
            parentNode.RemoveChild(xmlNode);

            //remove the parent node if no node
            removeXmlNodeIfNoChild(parentNode);
        }

        /// <summary>
        /// Removes the first element named Node_&lt;StationNo&gt;Dataset, e.g. Node_3Dataset for
        /// station 3. The leading // makes the search run over the whole document, not only below
        /// configNode; if none exists nothing changes.
        /// </summary>
        private void removeExistingDataSetFrmXML(Station station, GenericObject dataSet)
        {
            //Node_Dataset
            XmlNode node = configNode.SelectSingleNode("//Node_" + station.StationNo + "Dataset");
            if (node != null)
            {
                node.ParentNode.RemoveChild(node);
            }
        }

        /// <summary>
        /// Replaces the shared xmlDoc. PreserveWhitespace keeps the indentation text nodes that the
        /// removal methods delete next to each element. The handlers mark the configuration unsaved
        /// on any insert, change or removal.
        /// </summary>
        private void CreateNewXmlDoc()
        {
            xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.NodeChanged += new XmlNodeChangedEventHandler(xmlDoc_NodeChanged);
            xmlDoc.NodeInserted += new XmlNodeChangedEventHandler(xmlDoc_NodeInserted);
            xmlDoc.NodeRemoved += new XmlNodeChangedEventHandler(xmlDoc_NodeRemoved);

        }

        /// <summary>
        /// Any node removal marks the configuration as not saved.
        /// </summary>
        private void xmlDoc_NodeRemoved(object sender, XmlNodeChangedEventArgs e)
        {
            ApplicationData.IsConfigSaved = false;
        }

        /// <summary>
        /// Any node insertion marks the configuration as not saved.
        /// </summary>
        private void xmlDoc_NodeInserted(object sender, XmlNodeChangedEventArgs e)
        {
            ApplicationData.IsConfigSaved = false;
        }

        /// <summary>
        /// Any node value change marks the configuration as not saved.
        /// </summary>
        private void xmlDoc_NodeChanged(object sender, XmlNodeChangedEventArgs e)
        {
            ApplicationData.IsConfigSaved = false;
        }

        /// <summary>
        /// Appends a Recipient&lt;RecipientNo&gt; element under the station's
        /// Node_&lt;StationNo&gt;Recipient container and fills it with the recipient's parameters.
        /// The container is cached in stationRecipientNode, so consecutive recipients of one
        /// station reuse it without a new search. The numbers passed to appendChildNode and
        /// insertParameters go up by one per nesting level: 4, 5, 6.
        /// </summary>
        private void insertRecipient(Recipient recipient)
        {
            Station station = (Station)recipient.Parent;

            // The cache is refreshed when it is empty, detached from the tree, or its parent's
            // name differs from the station's Name; the lookup also sets the shared stationNode
            // field.
            if (stationRecipientNode == null || stationRecipientNode.ParentNode == null || stationRecipientNode.ParentNode.Name != station.Name)
            {
                stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo);

                string stationRecName = "Node_" + station.StationNo + "Recipient";
                stationRecipientNode = stationNode.SelectSingleNode(".//" + stationRecName);
                // The container is created only the first time a recipient is written for this
                // station.
                if (stationRecipientNode == null)
                {
                    stationRecipientNode = xmlDoc.CreateElement(stationRecName);
                    appendChildNode(stationNode, stationRecipientNode, 4);
                }
            }

            XmlNode node = xmlDoc.CreateElement("Recipient" + recipient.RecipientNo);
            appendChildNode(stationRecipientNode, node, 5);
            insertParameters(node, recipient.Parameters, 6);
        }

        /// <summary>
        /// Loads every Recipient&lt;N&gt; child of the station's &lt;StationNodeName&gt;Recipient
        /// container into the model through deviceCtrlr.LoadElement. A station without that
        /// container loads no recipients.
        /// </summary>
        private void loadRecipients(XmlNode stationNode, GenericObject stationObj, string protocolType)
        {
            XmlNode recipientNode = stationNode.SelectSingleNode(".//" + stationNode.Name + "Recipient");
            if (recipientNode == null)
                return;
            
            // Clears the cache so a later insertRecipient looks the container up again instead of
            // reusing a node from before the load.
            stationRecipientNode = null;
            foreach (XmlNode aNode in recipientNode.ChildNodes)
            {
                if (aNode.NodeType != XmlNodeType.Element || !aNode.Name.StartsWith("Recipient"))
                    continue;

                // The recipient number is the element-name suffix; "Recipient12" gives 12, and a
                // non-numeric suffix makes Convert.ToInt32 throw.
                int recipientnumber = Convert.ToInt32(aNode.Name.Replace("Recipient", string.Empty));

                // Recipient parameters are keyed by each child's Type attribute, so children
                // without one are not loaded.
                Hashtable parameters = getParameters(aNode, ElementType.Recipient, protocolType);

                deviceCtrlr.LoadElement(stationObj, ElementType.Recipient, protocolType, parameters, Convert.ToUInt32(recipientnumber));
            }
        }

        /// <summary>
        /// Appends a FHTAG&lt;fhTagNumber&gt; element under the station's NPRM/FHPRM and writes the
        /// file-transfer parameters into it. Node_&lt;StationNo&gt;/NPRM must already exist, since
        /// the result is used with no null check.
        /// </summary>
        private void insertFileTransfer(IEC61850ClientFileTransfer fileTransfer)
        {
            Station station = (Station)fileTransfer.Parent;
            XmlNode stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo + "/NPRM");
            XmlNode fhtagNode = stationNode.SelectSingleNode("FHPRM");
            // FHPRM is created on first use, then shared by every later file transfer of that
            // station.
            if (fhtagNode == null)
            {
                fhtagNode = xmlDoc.CreateElement("FHPRM");
                appendChildNode(stationNode, fhtagNode, 5);
            }
            XmlNode node = xmlDoc.CreateElement("FHTAG" + fileTransfer.fhTagNumber);
            appendChildNode(fhtagNode, node, 6);
            insertParameters(node, fileTransfer.Parameters, 7);
        }
    }
}
