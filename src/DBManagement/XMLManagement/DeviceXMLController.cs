/*
 * Serializes a device's converter, channels, stations and their child objects into an in-memory
 * XmlDocument, one element per project object. insertConverter must run first, because it creates
 * the root Converter element and the CONFIGURATION node that every later lookup starts from, and
 * it clears the cached conversion nodes. Channels go under CONFIGURATION as Channel-<n> and
 * stations under their channel as Node_<n>, while profiles, rows, cards, triggers, control blocks
 * and addresses go under their station and mapped rows go under CONVERSION/ID1. Parents are found
 * with document-wide XPath, so a parent must be inserted before its children, and several XmlNode
 * fields cache the last container used so that consecutive inserts can skip the search.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.Peer;


namespace EasyConnect.DBManagement.XMLManagement
{
    /// <summary>
    /// Provides the ability to store and retrieve project details to and from an XML file.
    /// </summary>
    public partial class DeviceXMLController
    {
        private DeviceController deviceCtrlr;
        private XmlDocument xmlDoc;
        /// <summary>
        /// The CONFIGURATION element created by insertConverter; every channel, station, profile
        /// and card lookup runs its XPath from here.
        /// </summary>
        private XmlNode configNode;
        /// <summary>
        /// The ID1 element under CONVERSION, created lazily by the first insertMappedRow after
        /// insertConverter has reset it to null.
        /// </summary>
        private XmlNode idNode;
        /// <summary>
        /// Station element most recently inserted or looked up; insertTrigger and
        /// insertTriggerAction reassign it before appending their containers.
        /// </summary>
        private XmlNode stationNode;
        /// <summary>
        /// Holds either a Node_&lt;n&gt;Profile element or, after insertSFunctions, a Row element
        /// inside one; insertProfileRow checks the name before reusing it.
        /// </summary>
        private XmlNode profileNode;
        private XmlNode cardNode;
        private XmlNode stationTriggerNode;
        private XmlNode stationTriggerProcNode;
        private XmlNode triggerProcNode;
        /// <summary>
        /// Last MRow/SRow element used by insertMappedRow, kept so that consecutive mappings from
        /// the same source row skip the child scan.
        /// </summary>
        private XmlNode mRowNode;

        private XmlNode stationRecipientNode;
        private XmlNode stationScheduleNode;
        private XmlNode stationTaskNode;
        private XmlNode scheduleNode; /// Stores 'Schedule' node
        private XmlNode stationUserListNode;
        private XmlNode stationFolderNode;

        private XmlNode stationInterfaceNode;
        private XmlNode stationAssociationNode;
        private XmlNode stationObjectNode;

        public string TmpXmlFile
        {
            get
            {
                // Builds WorkingFolder\Devices\<DevID>\ProtocolConfiguration\<DevID>.xml from the
                // enum member names; for DevID 5 that ends in
                // Devices\5\ProtocolConfiguration\5.xml.
                return ProjectFileController.Instance().WorkingFolder + "\\" + Convert.ToString(ElementType.Devices) + "\\" + deviceCtrlr.DevID + "\\" + Convert.ToString(ElementType.ProtocolConfiguration) + "\\" + deviceCtrlr.DevID + ".xml";
            }
        }

        private XmlNode rowLogicVariables;
        private XmlElement converterNode;
        private Dictionary<string, CustomProcotocolDetails> protocolIDTableList;

        private bool isVersionCompatibleForRowUniqueness=true;
        private Hashtable loadingRowNumberTable = new Hashtable(); //This hashtable is used to check if there are two rows with the same row number. If there are two rows with the same row number then loding is terminated.
       
        private Boolean compactNumExists=false;
        private Dictionary<long, List<Int32>> loadingRowOffsetTable = new Dictionary<long, List<int>>(); //This table is used to check if there are two rows with the same row number having offset greater than 0, If there are two rows with the same row number as well as the same offset greater than 0 then we terminate loading and show error to user.
    
        //Special code for Multi-RTU
        public List<MappingCopyPasteLog> mappingDetailedReport = new List<MappingCopyPasteLog>();
 
        public List<string> nameList = new List<string>();//Conversion name list
        public List<GenericObject> addedRowlist = new List<GenericObject>();

        private bool copiedAllMapRows = true;

        private XmlNode ID = null;
        private XmlNode selectedRowNode = null;
        private XmlNode selectedStationNode = null;
        private bool isPasteOperation = false;
        private DeviceController parentDevCtr = null;

        public DeviceXMLController(DeviceController deviceCtrlr)
        {
            this.deviceCtrlr = deviceCtrlr;
            // Runs CreateNewXmlDoc before any insert method can be called on this controller.
            CreateNewXmlDoc();
        }

        /// <summary>
        /// For storing converter element and its details in XML file
        /// </summary>
        /// <param name="converter"></param>
        /// <returns></returns>
        private bool insertConverter(Converter converter)
        {
            // Clears the conversion and profile caches so that they cannot point at nodes left
            // over from an earlier build.
            this.ID = null;
            this.profileNode = null;
            this.idNode = null;
            this.mRowNode = null;
            
            this.converterNode = xmlDoc.CreateElement("Converter");
            // The Converter element is appended straight to the document and so becomes its root;
            // XmlDocument accepts only one document element, so a second call on the same document
            // throws InvalidOperationException.
            xmlDoc.AppendChild(this.converterNode);

            XmlElement node = xmlDoc.CreateElement("CONFIGURATION");
            node.InnerText = "Configuration";
            appendChildNode(this.converterNode, node, 1);
            // Every later insert locates its parent through this reference, so nothing else can be
            // stored before this method runs.
            this.configNode = node;

            // SYNC941 and SYNC943 converters get no LogicVariableList, CustomProtocolGUIDList or
            // CONVERSION element, and insertMappedRow depends on finding CONVERSION via
            // //CONVERSION.
            if (converter.converterType != ConverterList.SYNC941 && converter.converterType != ConverterList.SYNC943)
            {
                //Special code for Multi-RTU
                node = xmlDoc.CreateElement("LogicVariableList");
                node.InnerText = "LogicVariableList";
                appendChildNode(this.converterNode, node, 1);

                //Special code for CustomProtocol
                node = xmlDoc.CreateElement("CustomProtocolGUIDList");
                node.InnerText = "CustomProtocolGUIDList";
                appendChildNode(this.converterNode, node, 1);
                
                node = xmlDoc.CreateElement("CONVERSION");
                node.InnerText = "Conversion";
                appendChildNode(this.converterNode, node, 1);
            }

            node = xmlDoc.CreateElement("GENERAL");
            node.InnerText = "General";
            appendChildNode(this.converterNode, node, 1);
            appendChildNode(this.converterNode, xmlDoc.CreateTextNode(""), 0);
            // Converter-level parameters are written at depth 2 inside GENERAL, one level below
            // the section elements at depth 1.
            insertParameters(node, converter.Parameters, 2);

            appendChildNode(node, xmlDoc.CreateTextNode(""), 1);

            //Special code for PDC protocol
            if (converter.converterType == ConverterList.SYNC3000S12R6PDC || converter.converterType == ConverterList.SYNC3000S12R2F2 || converter.converterType == ConverterList.SYNC3000S12R6 || converter.converterType == ConverterList.SYNC4000PDC || converter.converterType == ConverterList.SYNC4000CCG || converter.converterType == ConverterList.SYNC4000Cloud)
            {
                node = xmlDoc.CreateElement("EVENT_TEMPLATE");
                appendChildNode(this.converterNode, node, 1);
                appendChildNode(this.converterNode, xmlDoc.CreateTextNode(""), 0);
                insertPDCEventTemplate(converter, node);
                appendChildNode(node, xmlDoc.CreateTextNode(""), 1);
            }

            // The result is true on every path that returns normally.
            return true;
        }
        /// <summary>
        /// For storing channel element and its details in XML file
        /// </summary>
        /// <param name="channel"></param>
        private void insertChannel(Channel channel)
        {
            // The element name carries the channel number, so channel 3 becomes Channel-3, and
            // children later locate it with //Channel-3.
            XmlElement node = xmlDoc.CreateElement("Channel-" + channel.ChannelNo);

            string protName = channel.ProtocolName;

            node.SetAttribute("Name", channel.ProtocolName);

            node.SetAttribute("DisplayName", channel.displayName);

            // ProtocolList.protocolName maps key to name, so this loop turns the display name back
            // into its key for getProtocolType; when no value matches, the ProtocolName itself is
            // used.
            foreach (KeyValuePair<string, string> kv in ProtocolList.protocolName)
            {
                if (kv.Value == protName)
                {
                    protName = kv.Key;
                    break;
                }
            }
            node.SetAttribute("Type", ProtocolList.getProtocolType(protName).ToString());

            XmlNode parNode;

            if (configNode.HasChildNodes)
            {
                // Channels 254 and 253 are placed relative to a reference node instead of in
                // arrival order: 254 relative to the current first child of CONFIGURATION, and 253
                // relative to the Channel-254 element.
                if (channel.ChannelNo == 254)
                {
                    parNode = configNode.FirstChild;
                    appendChildNode(configNode, node, 2, parNode);
                }
                else if (channel.ChannelNo == 253)
                {
                    parNode = configNode.SelectSingleNode("Channel-" + 254);
                    appendChildNode(configNode, node, 2, parNode);
                }
                else
                    appendChildNode(configNode, node, 2);
            }
            else
                appendChildNode(configNode, node, 2);

            // inserting channel parameters
            XmlNode parameterNode = xmlDoc.CreateElement("PRM");
            appendChildNode(node, parameterNode, 3);
            insertParameters(parameterNode, channel.Parameters, 4);

        }

        /// <summary>
        /// For storing Redundant channel of a channel or parent under station node in XML file. (this is for IEC101/104)
        /// </summary>
        /// <param name="?"></param>
        /// <param name="channel"></param>
        private void insertRChannel(Channel parent, RChannel rChannel)
        {
            // The //Channel-<n> search spans the whole document and returns the first match, so
            // the parent channel must have been inserted already.
            XmlNode parentNode = this.configNode.SelectSingleNode("//Channel-" + parent.ChannelNo);

            // Redundant-channel parameters go into their own REDPRM block beside PRM in the parent
            // channel element.
            XmlNode node = xmlDoc.CreateElement("REDPRM");
            appendChildNode (parentNode, node, 3);

            insertParameters(node, rChannel.Parameters, 4);
        }

        /// <summary>
        /// For storing Transparent channel of a channel or parent under station node in XML file. (this is for IEC101/104)
        /// </summary>
        /// <param name="?"></param>
        /// <param name="tChannel"></param>
        private void insertTChannel(Channel parent, TChannel tChannel)
        {
            XmlNode parentNode = this.configNode.SelectSingleNode("//Channel-" + parent.ChannelNo);

            // Transparent-channel parameters form a TRANSPRM block in the parent channel element,
            // just as the redundant ones form REDPRM.
            XmlNode node = xmlDoc.CreateElement("TRANSPRM");
            appendChildNode(parentNode, node, 3);

            insertParameters(node, tChannel.Parameters, 4);
        }

        /// <summary>
        /// for storing input element and its details in XML file (this is for FRTU_IO.).
        /// </summary>
        /// <param name="?"></param>
        /// <param name="station"></param>
        private void insertInput(Channel parent, Station station)
        {
            XmlNode parentNode = this.configNode.SelectSingleNode("//Channel-" + parent.ChannelNo);

            // For station 2 the element is INPUT_2, with the station's displayName kept as an
            // attribute.
            XmlElement node = xmlDoc.CreateElement("INPUT_" + station.StationNo);
            node.SetAttribute("DisplayName", station.displayName);
            appendChildNode(parentNode, node, 3);

			//Special code for Multi-RTU
            node.InnerText = "INPUT_" + station.StationNo;
            insertParameters(node, station.Parameters, 4);            
        }

        /// <summary>
        /// for storing output element and its details in XML file (this is for FRTU_IO).
        /// </summary>
        /// <param name="?"></param>
        /// <param name="station"></param>
        private void insertOutput(Channel parent, Station station)
        {
            XmlNode parentNode = this.configNode.SelectSingleNode("//Channel-" + parent.ChannelNo);

			// The element is named OUTPUT_<station number>, mirroring insertInput.
			XmlElement node = xmlDoc.CreateElement("OUTPUT_" + station.StationNo);
            node.SetAttribute("DisplayName", station.displayName);
            appendChildNode(parentNode, node, 3);

			//Special code for Multi-RTU
            node.InnerText = "OUTPUT_" + station.StationNo;
			insertParameters(node, station.Parameters, 4);
        }
        ///<summary>
        ///for storing station element and its details in XML file 
        ///</summary>
        ///<param name="GenObj"></param>
        /// <param name="station"></param>
        private void insertStation(Channel parent, Station station)
        {
            DeviceController device = this.deviceCtrlr;

            // These caches are scoped to one station; resetting them makes the next trigger,
            // schedule or association insert look up or create containers under this station.
            this.stationTriggerNode = null;
            this.stationTriggerProcNode = null;
            this.triggerProcNode = null;
            this.stationRecipientNode = null;
            this.stationScheduleNode = null;
            this.stationTaskNode = null;
            this.scheduleNode = null;
            this.stationUserListNode = null;
            this.stationFolderNode = null;
            this.stationAssociationNode = null;
            this.stationObjectNode = null;
            
            // A document-wide search for the first Channel-<n>, so the channel must already be
            // inserted.
            XmlNode parentNode = this.configNode.SelectSingleNode("//Channel-" + parent.ChannelNo);

            // Stations are named Node_<station number>; lookups such as //Node_2 match the first
            // element with that name in document order, whichever channel holds it.
            XmlElement node = xmlDoc.CreateElement("Node_" + station.StationNo);
            node.SetAttribute("DisplayName", station.displayName);
            appendChildNode(parentNode, node, 3);

            // Station parameters, and later RPRM, GPRM, PGPRM and ADDR blocks, live inside NPRM
            // instead of directly under the station element.
            XmlNode nprmNode = xmlDoc.CreateElement("NPRM");
            appendChildNode(node, nprmNode, 4);
            
            //We have to keep a reference to the station node in the xml document
            //so that we can start to process child elements of the station.  This is
            //due to a very poor design choice to make the structure of the dictionary
            //that holds protocol config structure based on the elements rather than the
            //elements from the project,
            this.stationNode = node;

            insertParameters(nprmNode, station.Parameters, 5);

            // Only FRTU_IO stations get an empty CPRM element, which insertCard and deleteCard
            // later fill and search.
            if (parent.ProtocolType == ProtocolList.getProtocol("FRTU_IO"))
            {
                XmlNode cprm = xmlDoc.CreateElement("CPRM");
                appendChildNode(node, cprm, 4);
            }
        }

        ///<summary>
        ///for storing profile element and its details in XML file 
        ///</summary>
        ///<param name="station"></param>
        /// <param name="profile"></param>
        private void insertProfile(Station parent, GenericObject profile)
        {
            XmlNode parentNode = this.configNode.SelectSingleNode("//Node_" + parent.StationNo);

            // For station 2 the element is Node_2Profile; insertProfileRow and insertSFunctions
            // find it by that name.
            XmlElement node = xmlDoc.CreateElement("Node_" + parent.StationNo + "Profile");
            // Cached so that the insertProfileRow calls that follow for this station skip the
            // XPath lookup.
            this.profileNode = node;
            appendChildNode(parentNode, node, 4);
            node.SetAttribute("PNAME", profile.Name);
            // The text label is set before any Row children are added, since assigning InnerText
            // later would remove them.
            node.InnerText = "Profile";
        }

        /// <summary>
        /// For storing card element and its details in XML file
        /// </summary>
        /// <param name="card"></param>
        private void insertCard(GenericObject card)
        {
            // Cards are always stored under the CPRM of the first Node_1 element, whichever
            // station the card belongs to.
            XmlNode parentNode = this.configNode.SelectSingleNode("//Node_1/CPRM");

            Parameter addrPrm = (Parameter)card.Parameters["CARDADDR"];
            // CARDADDR is parsed as an integer, so "3" gives element Card3; Convert.ToInt32 throws
            // FormatException on non-numeric text.
            Int32 cardAddr = Convert.ToInt32(addrPrm.XmlInnerText);

            // An existing Card<addr> is updated in place rather than duplicated, so one element
            // exists per card address.
            if (parentNode.HasChildNodes)
            {
                //check for the card and update existing
                foreach (XmlNode cardNode in parentNode.ChildNodes)
                {
                    if (cardNode.Name == "Card" + cardAddr)
                    {
                        this.updateXmlParameter(cardNode, card); //update the card

                        //if found then stop searching...
                        return;
                    }
                }
            }

            //insert the card
            XmlNode node = xmlDoc.CreateElement("Card" + cardAddr);
            appendChildNode(parentNode, node, 5);
            insertParameters(node, card.Parameters, 6);
        }

        private void deleteCard(GenericObject card)
        {
            // Looks in the same Node_1/CPRM container that insertCard writes to.
            XmlNode parentNode = this.configNode.SelectSingleNode("//Node_1/CPRM");

            Parameter addrPrm = (Parameter)card.Parameters["CARDADDR"];
            Int32 cardAddr = Convert.ToInt32(addrPrm.XmlInnerText);

            if (parentNode.HasChildNodes)
            {
                //check for the card and update existing
                foreach (XmlNode cardNode in parentNode.ChildNodes)
                {
                    if (cardNode.Name == "Card" + cardAddr)
                    {
                        // The method returns right after the removal, so enumeration never
                        // continues over the changed child list; when no card matches, nothing is
                        // changed.
                        parentNode.RemoveChild(cardNode); //delete the card
                        //if found then stop searching...
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// For storing profilerow element(of fixedprofile flag off station) and its details in XML file
        /// </summary>
        /// <param name="station"></param>
        /// <param name="profileRow"></param>
        private void insertProfileRow(Station parent, Row profileRow)
        {
            // The cached node is reused only when it is this station's profile element; after
            // insertSFunctions it holds a Row element, so the profile is looked up again.
            if (this.profileNode == null || this.profileNode.Name != ("Node_" + parent.StationNo + "Profile"))
            {
                this.profileNode = configNode.SelectSingleNode("//Node_" + parent.StationNo + "Profile");
            }

            // Profile rows are named by row number, so row 12 becomes Row12 under Node_<n>Profile.
            XmlElement node = xmlDoc.CreateElement("Row" + profileRow.RowNumber);
            appendChildNode(this.profileNode, node, 5);
            // The label goes in before the parameters, because setting InnerText afterwards would
            // replace them.
            node.InnerText = "Row";

            insertParameters(node, profileRow.Parameters, 6);
        }

        /// <summary>
        /// For storing SFunction element and its details in XML file
        /// </summary>
        /// <param name="genObj"></param>
        /// <param name="spFn"></param>
        private void insertSFunctions(Row genObj, GenericObject spFn)
        {
            Row profileRow = genObj;
            // The row's parent must be a Station, because its number builds the profile path.
            Station station = (Station)genObj.Parent;

            XmlNode parentSpFnNode = null;
            // Points profileNode at the row itself, for example //Node_2Profile/Row5, which is why
            // insertProfileRow re-checks the cached name.
            this.profileNode = configNode.SelectSingleNode("//Node_" + station.StationNo + "Profile/Row" + profileRow.RowNumber);
            parentSpFnNode = configNode.SelectSingleNode("//Node_" + station.StationNo + "Profile/Row" + profileRow.RowNumber + "/" + "SPLFN");
            // The SPLFN container is created once per row, and every later special function of
            // that row is appended to the same one.
            if (parentSpFnNode == null)
            {
                parentSpFnNode = xmlDoc.CreateElement("SPLFN");
                appendChildNode(this.profileNode, parentSpFnNode, 6);
            }

            // For function number 4 the element is FUNCT_4 under SPLFN.
            XmlNode node = xmlDoc.CreateElement("FUNCT_" + ((SpecialFunction)spFn).FunctionNumber);
            appendChildNode(parentSpFnNode, node, 7);

            insertParameters(node, spFn.Parameters, 8);
        }

        /// <summary>
        /// For updating the parameter values of an existing node in XML file
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <param name="genObj"></param>
        private void updateXmlParameter(XmlNode xmlNode, GenericObject genObj)
        {
            Hashtable htable = genObj.Parameters;
            // Walks the index values 0 to Count-1 and, for each, finds the parameter with that
            // XmlIndex, so updates are applied in XmlIndex order; parameters whose XmlIndex falls
            // outside that range are not written.
            for (int x = 0; x < htable.Values.Count; x++)
            {
                foreach (Parameter prm in htable.Values)
                {
                    if (prm.XmlIndex == x)
                    {
                        // The child named XmlNodeName must already exist under xmlNode; a missing
                        // one makes node null and the assignment below throws.
                        XmlElement node = (XmlElement)xmlNode.SelectSingleNode(prm.XmlNodeName);
                        node.InnerText = prm.XmlInnerText;
                        // Attributes listed for the parameter are overwritten or added, while
                        // other existing attributes stay as they are.
                        foreach (KeyValuePair<string, string> attrDet in prm.XmlAttributes)
                        {
                            node.SetAttribute(attrDet.Key, attrDet.Value);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// For storing normal datamap node(row and mapped row) and its details in XML file
        /// </summary>
        /// <param name="slaveNode"></param>
        /// <param name="mappedPt"></param>
        private void insertMappedRow(Station slaveNode, Row mappedPt)
        {
            Station masterNode = (Station)mappedPt.MapFrom.Parent;
            Channel masterChannel = (Channel)masterNode.Parent;
            Channel slaveChannel = (Channel)slaveNode.Parent;
            int _offset;
            Parameter _rowOffset;
            // A row without an OFFSET parameter uses offset 0.
            if (mappedPt.Parameters.Contains("OFFSET"))
            {
                _rowOffset = (Parameter)mappedPt.Parameters["OFFSET"];
                _offset = Convert.ToInt32(_rowOffset.XmlInnerText);
            }
            else
            {
                _offset = 0;
            }
            // The source row number includes the offset: a mapping from row 10 with OFFSET 2 is
            // stored under MRow12.
            int _sourceRowNumber = mappedPt.MapFrom.RowNumber + _offset;
            string masterNodeName = getConversionStationName(masterNode);
            string slaveNodeName = getConversionStationName(slaveNode);
            string nType = "M";
            string rType = "MRow";
            string uType = "MUNIT";

            // When the mapping source is a slave station, the element prefixes switch from
            // M/MRow/MUNIT to S/SRow/SUNIT.
            if (mappedPt.MapFrom.Parent.ElementType == ElementType.SlaveStation)
            {
                nType = "S";
                rType = "SRow";
                uType = "SUNIT";
            }

            // ID1 is created once per document under CONVERSION; insertConverter resets idNode so
            // that a new document gets its own.
            if (this.idNode == null)
            {
                XmlNode convNode = xmlDoc.SelectSingleNode("//CONVERSION");

                this.idNode = xmlDoc.CreateElement("ID1");
                appendChildNode(convNode, idNode, 2);
                idNode.InnerText = "ID";
            }

            XmlElement masterNodeConv = null;
            // Source stations are matched by their Name attribute and not by element name, so
            // every element child of ID1 is expected to carry Name.
            foreach (XmlNode conv in idNode.ChildNodes)
            {
                if (conv.NodeType == XmlNodeType.Element)
                {
                    if (conv.Attributes["Name"].Value == masterNodeName)
                    {
                        masterNodeConv = (XmlElement)conv;
                        break;
                    }
                }
            }

            // For source station 4 of a master channel the element is M4, labelled MUNIT before
            // any row children are appended.
            if (masterNodeConv == null)
            {
                masterNodeConv = xmlDoc.CreateElement(nType + masterNode.StationNo);
                appendChildNode(this.idNode, masterNodeConv, 3);
                masterNodeConv.SetAttribute("Name", masterNodeName);
                masterNodeConv.InnerText = uType;
            }

            bool exists = false;

            // Fast path: when the cached row element has the wanted name and belongs to this
            // source station, the child scan is skipped.
            if (this.mRowNode != null && this.mRowNode.Name == rType + _sourceRowNumber && this.mRowNode.ParentNode != null && this.mRowNode.ParentNode == masterNodeConv)
            {
                exists = true;
            }
            else
            {
                foreach (XmlNode rowConv in masterNodeConv.ChildNodes)
                {
                    if (rowConv.NodeType == XmlNodeType.Element)
                    {
                        if (rowConv.Name == rType + _sourceRowNumber)
                        {
                            if (rowConv.ParentNode.Attributes["Name"].Value == masterNodeName)
                            {
                                this.mRowNode = (XmlElement)rowConv;
                                exists = true;
                                break;
                            }
                        }
                    }
                }
            }

            // The target row element, for example MRow12, is created once per source station and
            // reused by later mappings of the same source row.
            if (!exists)
            {
                mRowNode = xmlDoc.CreateElement(rType + _sourceRowNumber);
                appendChildNode(masterNodeConv, this.mRowNode, 4);
            }

            XmlElement slaveNodeConv = null;

            foreach (XmlNode map in this.mRowNode.ChildNodes)
            {
                if (map.NodeType == XmlNodeType.Element)
                {
                    // A MAP element matches when either its SNODE or MNODE attribute holds the
                    // target station's conversion name.
                    if ((map.Attributes["SNODE"]!=null && map.Attributes["SNODE"].Value == slaveNodeName) || (map.Attributes["MNODE"]!=null && map.Attributes["MNODE"].Value == slaveNodeName) )
                    {
                        slaveNodeConv = (XmlElement)map;
                        break;
                    }
                }
            }

            if (slaveNodeConv == null)
            {
                slaveNodeConv = xmlDoc.CreateElement("MAP" + slaveNode.StationNo);
                appendChildNode(this.mRowNode, slaveNodeConv, 5);

                // The attribute records the target's role: MNODE for a master station and SNODE
                // otherwise.
                if (slaveNode.ElementType == ElementType.MasterStation)
                    slaveNodeConv.SetAttribute("MNODE", slaveNodeName);
                else
                    slaveNodeConv.SetAttribute("SNODE", slaveNodeName);

                slaveNodeConv.InnerText = "MapRow";
            }

            // No check is made for an existing Row with the same number, so each call appends one
            // Row<mapped row number> under the MAP element.
            XmlElement node = xmlDoc.CreateElement("Row" + mappedPt.RowNumber);
            appendChildNode(slaveNodeConv, node, 6);
            // The label is written before the parameters, since setting InnerText afterwards would
            // remove them.
            node.InnerText = node.Name;

            insertParameters(node, mappedPt.Parameters, 7);
        }

        /// <summary>
        /// For storing Trigger element and its details in XML file
        /// </summary>
        /// <param name="?"></param>
        /// <param name="trigger"></param>
        private void insertTrigger(Trigger trigger)
        {
            Station parent = (Station)trigger.Parent;

            // The cached trigger container is reused while its parent element's name equals the
            // station's Name; otherwise the station element is looked up again.
            if (this.stationTriggerNode == null || this.stationTriggerNode.ParentNode==null || this.stationTriggerNode.ParentNode.Name != parent.Name)
            {
                this.stationNode = configNode.SelectSingleNode("//Node_" + parent.StationNo);

                // For station 2 the container is Node_2Trigger, found with a descendant search or
                // created at depth 4.
                string triggerNodeName = "Node_" + parent.StationNo + "Trigger";
                //check if the node already exists
                this.stationTriggerNode = stationNode.SelectSingleNode(".//"+ triggerNodeName);
                if (this.stationTriggerNode == null)
                {
                    //if node does not exists then add..
                    this.stationTriggerNode = xmlDoc.CreateElement(triggerNodeName);
                    appendChildNode(this.stationNode, this.stationTriggerNode, 4);
                }
            }

            // Each trigger is appended as Trigger<number> without checking for an existing element
            // with that number.
            XmlElement node = xmlDoc.CreateElement("Trigger" + trigger.TriggerNumber);
            appendChildNode(this.stationTriggerNode, node, 5);
            insertParameters(node, trigger.Parameters, 6);
        }

        /// <summary>
        /// For storing TriggerAction element and its details in XML file
        /// </summary>
        /// <param name="?"></param>
        /// <param name="trigger"></param>
        private void insertTriggerAction(TriggerAction triggerAction)
        {
            Trigger trigger = (Trigger)triggerAction.Parent;
            Station parent = (Station)trigger.Parent;
            // Uses the same reuse rule as insertTrigger, applied to the Node_<n>TriggerProcedure
            // container.
            if (this.stationTriggerProcNode == null || this.stationTriggerProcNode.ParentNode==null || this.stationTriggerProcNode.ParentNode.Name != parent.Name)
            {
                this.stationNode = configNode.SelectSingleNode("//Node_" + parent.StationNo);
                
                string triggerNodeName = "Node_" + parent.StationNo + "TriggerProcedure";
                //check if the node already exists
                this.stationTriggerProcNode = stationNode.SelectSingleNode(".//" + triggerNodeName);
                if (this.stationTriggerProcNode == null)
                {
                    //if node does not exists then add..
                    this.stationTriggerProcNode = xmlDoc.CreateElement(triggerNodeName);
                    appendChildNode(this.stationNode, this.stationTriggerProcNode, 4);
                }
            }

            // When a procedure node is cached, it is replaced by a search for an element named
            // after trigger.Name inside the station container.
            if (this.triggerProcNode != null)
            {
                this.triggerProcNode = this.stationTriggerProcNode.SelectSingleNode(".//" + trigger.Name);
            }

            // If no match is found or the name differs, TriggerProc<number> is looked up and
            // created when missing, so trigger 3 gives TriggerProc3.
            if (this.triggerProcNode == null || this.triggerProcNode.Name != trigger.Name)
            {
                string triggerNodeName = "TriggerProc" + trigger.TriggerNumber;

                //check if the node already exists
                this.triggerProcNode = stationTriggerProcNode.SelectSingleNode(".//" + triggerNodeName);
                if (this.triggerProcNode == null)
                {
                    //if node does not exists then add..
                    this.triggerProcNode = xmlDoc.CreateElement(triggerNodeName);
                    appendChildNode(this.stationTriggerProcNode, this.triggerProcNode, 5);
                }
            }

            // Actions are appended in call order as TriggerAction<number> under the selected
            // procedure.
            XmlNode node = xmlDoc.CreateElement("TriggerAction" + triggerAction.TriggerActionNo);
            appendChildNode(this.triggerProcNode, node, 6);
            insertParameters(node, triggerAction.Parameters, 7);
        }

        /// <summary>
        /// For storing rcb element and its details in XML file (this is for peer protocols)
        /// </summary>
        /// <param name="rcb"></param>
        private void insertRCB(ReportControlBlock rcb)
        {
            Station station = (Station)rcb.Parent;
            XmlNode stationPrmNode = this.configNode.SelectSingleNode("//Node_" + station.StationNo + "/NPRM");

            // RPRM is created once per station inside NPRM, and every report control block of the
            // station is appended to it.
            XmlNode rprmNode = stationPrmNode.SelectSingleNode("RPRM");

            if (rprmNode == null)
            {
                rprmNode = xmlDoc.CreateElement("RPRM");
                appendChildNode(stationPrmNode, rprmNode, 5);
            }


            XmlNode node = xmlDoc.CreateElement("RCB");
            appendChildNode(rprmNode, node, 6);

            // The label Rcb_<n> is set before the parameters and dataset, which assigning
            // InnerText afterwards would remove.
            node.InnerText = "Rcb_" + rcb.RCBNumber;

            insertParameters(node, rcb.Parameters, 7);
            insertDataset(node, rcb);
        }
        /// <summary>
        /// For storing gcb element and its details in XML file (this is for peer protocols)
        /// </summary>
        /// <param name="gcb"></param>
        private void insertGCB(GCB gcb)
        {
            Station station = (Station)gcb.Parent;
            XmlNode stationPrmNode = this.configNode.SelectSingleNode("//Node_" + station.StationNo + "/NPRM");

            // GOOSE publisher blocks go to PGPRM/PGCB with a DATELMS dataset, server subscriber
            // blocks to GPRM/GCB with a DataSet, and any other GCB to GPRM/GCB with a Gcb_<n>
            // label and no dataset.
            if (gcb is IEC61850ClientGOOSEPublisherGCB)
            {
                XmlNode pgprmNode = stationPrmNode.SelectSingleNode("PGPRM");

                if (pgprmNode == null)
                {
                    pgprmNode = xmlDoc.CreateElement("PGPRM");
                    appendChildNode(stationPrmNode, pgprmNode, 5);
                }

                XmlNode node = xmlDoc.CreateElement("PGCB");
                appendChildNode(pgprmNode, node, 6);
                insertParameters(node, gcb.Parameters, 7);
                insertDataset(node, gcb);
            }
            else if (gcb is IEC61850ServerSubscriberGCB)
            {

                XmlNode gprmNode = stationPrmNode.SelectSingleNode("GPRM");
                if (gprmNode == null)
                {
                    gprmNode = xmlDoc.CreateElement("GPRM");
                    appendChildNode(stationPrmNode, gprmNode, 5);
                }

                XmlNode node = xmlDoc.CreateElement("GCB");
                appendChildNode(gprmNode, node, 6);
                insertParameters(node, gcb.Parameters, 7);
                insertDataset(node, gcb);
            }
            else
            {
                XmlNode gprmNode = stationPrmNode.SelectSingleNode("GPRM");

                if (gprmNode == null)
                {
                    gprmNode = xmlDoc.CreateElement("GPRM");
                    appendChildNode(stationPrmNode, gprmNode, 5);
                }

                XmlNode node = xmlDoc.CreateElement("GCB");
                appendChildNode(gprmNode, node, 6);

                // The label is written before the parameters, since setting InnerText later would
                // replace the parameter children.
                node.InnerText = "Gcb_" + gcb.GCBNumber;

                insertParameters(node, gcb.Parameters, 7);
            }
            
        }

        private void insertDataset(XmlNode rcbOrGcbNode, GenericObject rcbOrGcb)
        {
            if (rcbOrGcb is ReportControlBlock)
            {
                ReportControlBlock rcb = (ReportControlBlock)rcbOrGcb;
                // A DataSet element is written only when the block has FCDA tags; an empty list
                // leaves the RCB without one.
                if (rcb.FcdaTags.Count > 0)
                {
                    XmlElement datasetNode = xmlDoc.CreateElement("DataSet");
                    appendChildNode(rcbOrGcbNode, datasetNode, 7);

                    datasetNode.SetAttribute("Name", rcb.DatasetNeme);

                    // Keys are 1-based while the list is 0-based: two tags produce P elements with
                    // Type key1 and key2, holding FcdaTags[0] and FcdaTags[1].
                    for (int i = 1; i <= rcb.FcdaTags.Count; i++)
                    {
                        XmlElement pNode = xmlDoc.CreateElement("P");
                        appendChildNode(datasetNode, pNode, 8);
                        pNode.SetAttribute("Type", "key" + i);
                        pNode.InnerText = rcb.FcdaTags[i - 1];
                    }
                }
            }
            else if (rcbOrGcb is IEC61850ClientGOOSEPublisherGCB)
            {
                GCB gcb = (GCB)rcbOrGcb;
                XmlElement datasetNode = xmlDoc.CreateElement("DATELMS");
                appendChildNode(rcbOrGcbNode, datasetNode, 7);
                

                for (int i = 1; i <= gcb.DatasetTags.Count; i++)
                {
                    XmlElement pNode = xmlDoc.CreateElement("P");
                    appendChildNode(datasetNode, pNode, 8);
                    pNode.SetAttribute("Type", "key" + i);
                    pNode.InnerText = gcb.DatasetTags[i - 1];
                }
                
            }
            else if (rcbOrGcb is IEC61850ServerSubscriberGCB)
            {
                GCB gcb = (GCB)rcbOrGcb;
                XmlElement datasetNode = xmlDoc.CreateElement("DataSet");
                appendChildNode(rcbOrGcbNode, datasetNode, 7);

                for (int i = 1; i <= gcb.DatasetTags.Count; i++)
                {
                    // Subscriber dataset entries use E elements in place of P, with the same
                    // key<n> numbering.
                    XmlElement pNode = xmlDoc.CreateElement("E");
                    appendChildNode(datasetNode, pNode, 8);
                    pNode.SetAttribute("Type", "key" + i);
                    pNode.InnerText = gcb.DatasetTags[i - 1];
                }
            }
        }

        private void insertAddress(Address address)
        {
            Station station = (Station)address.Parent;
            XmlNode stationPrmNode = this.configNode.SelectSingleNode("//Node_" + station.StationNo + "/NPRM");

            // Addresses sit directly inside the station's NPRM as ADDR<number>, so address 1
            // becomes ADDR1.
            XmlNode node = xmlDoc.CreateElement("ADDR" + address.AddrNumber);
            appendChildNode(stationPrmNode, node, 5);

            insertParameters(node, address.Parameters, 6);
        }
    }
}
