/*
 * Converts a loaded XML configuration into SQL insert work for an XmlToDBConverter, walking the
 * tree from the GENERAL block through channels, their nodes (stations) and each node's profiles,
 * associations and objects, and finally the mapping rows under ID1. Each XML element level is
 * flattened into key/value pairs, where a child's Type attribute or else its element name becomes
 * the key, and is filtered by protocol-specific or fixed whitelists. Most levels build literal SQL
 * insert strings that are collected in lists and handed to the converter in batches. insertChannel
 * fills nodeIDType, which insertConversions reads, so insertChannel must run before
 * insertConversions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;
using System.Xml;
using System.Data.SQLite;
using System.IO;


namespace EasyConnect.DBManagement.DBConversions
{
    /// <summary>
    /// Holds one parsed XML document for its whole lifetime and pushes its contents into the
    /// database through the converter given at construction; node and channel type maps accumulate
    /// across calls on the same instance.
    /// </summary>
    class XmlParser
    {
        /// <summary>
        /// Receives every batch of parameters and SQL strings this parser produces; the parser
        /// itself never opens the database.
        /// </summary>
        public XmlToDBConverter xmldbConv;
        /// <summary>
        /// Loaded once in the constructor; every insert method queries this same document.
        /// </summary>
        XmlDocument tempXMLDoc = new XmlDocument();
        /// <summary>
        /// Channel number to the database channel type from Constants.getDBChannelType, filled by
        /// insertChannel; a repeated channel number throws on Add.
        /// </summary>
        public Dictionary<int, int> channelIDType = new Dictionary<int, int>();
        /// <summary>
        /// Node number to the type of the channel it sits under, filled by insertNode and read by
        /// insertConversions to label source and destination nodes; the same node number under two
        /// channels throws on Add.
        /// </summary>
        public Dictionary<int, int> nodeIDType = new Dictionary<int, int>();
        
        #region public methods

        //Constructor
        public XmlParser(string Path, XmlToDBConverter conv)
        {
            // XmlDocument.Load throws if the file is missing or is not well-formed XML, so a bad
            // path fails here rather than in a later insert call.
            tempXMLDoc.Load(Path);
            xmldbConv = conv;
        }

        //Insert GENERAL TAG
        public void insertConverter()
        {
            // Takes the first GENERAL element found anywhere in the document; if there is none,
            // getParameters is handed null and fails.
            XmlNode node = tempXMLDoc.SelectSingleNode("//GENERAL");
            // The GENERAL children become a name to trimmed-text dictionary, and the project
            // status is always recorded as the completed-old-config value.
            xmldbConv.insertGeneralNode(getParameters(node, 0), (int)GlobalData.Constants.PROJECTSTATUS.COMPLETED_OLD_CONFIG);
            
        }

        //Insert CHANNEL TAG
        public void insertChannel()
        {
            // The first CONFIGURATION element anywhere in the document is the parent whose direct
            // children are the Channel-N elements.
            XmlNode node = tempXMLDoc.SelectSingleNode("//CONFIGURATION");
          
            // List of Cid along with node type (M or S)
            Dictionary<int,List<int>> chIDs = new Dictionary<int,List<int>>();
            //Channel Id
            int chnlId;
            // Holds the channel's Name attribute; the exact text is compared later against "DLMS
            // Slave" and "DLMS Master" to choose parameter whitelists.
            string channelProtocol;
            //Node for channel in XML, for example <Channel-250 Name="Low Speed (COM - 1 1200-8-None-1 SHR)">
            XmlNode channelNode;
            // Reset to zero for each channel, so a channel with no PID parameter records port 0.
            int ipPort;
            // Only direct children are examined; Channel elements nested deeper are not seen.
            foreach (XmlNode chn in node.ChildNodes)
            {
                // Non-element children such as comments and whitespace, and elements with other
                // names, are passed over.
                if (chn.NodeType == XmlNodeType.Element && chn.Name.StartsWith("Channel-"))
                {
                    // The number after the prefix is the channel ID, e.g. "Channel-250" gives 250;
                    // a non-numeric suffix makes Convert.ToInt32 throw.
                    chnlId = Convert.ToInt32(chn.Name.Replace("Channel-", string.Empty));

                    // Channels 253 and 254 are skipped entirely: no channel row, parameters or
                    // nodes are produced for them, and their nodes never enter nodeIDType.
                    if (chnlId == 254 || chnlId == 253)
                        continue;

                    // The Name attribute must exist; a Channel element without one throws a
                    // NullReferenceException here.
                    channelProtocol = chn.Attributes["Name"].Value;
                    // The first PRM descendant holds the channel parameters; the same node is
                    // reused below for the parameter rows.
                    channelNode = chn.SelectSingleNode(".//PRM");

                    ipPort = 0;
                    // If several children carry Type="PID", the last one read wins.
                    foreach (XmlNode channelParamNode in channelNode.ChildNodes)
                    {                                        
                        if (channelParamNode.NodeType != XmlNodeType.Element)
                            continue;

                        //Get PID for both Serial and TCP channels; PID will be zero for other channels
                        if (channelParamNode.Attributes["Type"] != null)
                            if (channelParamNode.Attributes["Type"].InnerText == "PID")
                                ipPort = Convert.ToInt32(channelParamNode.InnerText.Trim());
                    }//end-foreach

                    // Keys here are raw element names with their trimmed text; duplicate element
                    // names under PRM make Dictionary.Add throw.
                    Dictionary<string, string> channelParams = getParameters(channelNode, 1);
                    // Each channel's entry is a two-item list: index 0 is the PID/port value and
                    // index 1 is the database channel type.
                    List<int> IDsList = new List<int>();
                    IDsList.Add(ipPort);
                    IDsList.Add(GlobalData.Constants.getDBChannelType(channelProtocol));
                    // A channel number appearing twice in CONFIGURATION throws here, before any of
                    // its parameters or nodes are inserted.
                    chIDs.Add(chnlId, IDsList);
                    // The same channel type is also passed to insertNode below as the node type,
                    // so every node inherits its channel's type.
                    channelIDType.Add(chnlId, GlobalData.Constants.getDBChannelType(channelProtocol));

                    //Channel Parameters
                    insertChannelParameters(chnlId, channelNode, channelProtocol);
                    //Nodes
                    insertNode(chnlId, chn, GlobalData.Constants.getDBChannelType(channelProtocol), channelProtocol);
                }
            }
            //insert channel
            xmldbConv.insertChannels(chIDs, 2);

        }

        //Insert Conversions
        public void insertConversions()
        {
            // Collects one mapTable insert per mapped Row; it is flushed only once, after every
            // ID1 entry has been processed.
            List<string> sqlStr = new List<string>();
            // Collects mapAttrTable inserts, one per remaining attribute of each mapped Row.
            List<string> sqlStrMapattr = new List<string>();
            int destProfileID, srcNodeID, srcNodeType, destNodeID, destNodeType, srcChID, destChID;
            string typ = string.Empty;
            srcNodeID = 0; srcNodeType = 0; destNodeID = 0; destNodeType = 0; srcChID = 0; destChID = 0;
            // Mapping data lives under the first ID1 element; with no ID1, or an empty one,
            // nothing is inserted and both batch calls are skipped.
            XmlNode idsNode = tempXMLDoc.SelectSingleNode("//ID1");
            // Returning early means insertMappedRows and insertMappedRowsAttributes are never
            // called with empty lists.
            if (idsNode == null || idsNode.ChildNodes.Count == 0) return;
            foreach (XmlNode node in idsNode.ChildNodes)
            {
                // Entries are classified by a leading M or S in the element name; any other
                // element is ignored.
                typ = string.Empty;
                if (node.NodeType != XmlNodeType.Element)
                    continue;
                if (node.Name.StartsWith("M")) typ = "M";
                else if (node.Name.StartsWith("S")) typ = "S";
                else continue;

                // The Name attribute carries both the source channel and node; its last "Node_"
                // segment gives the node and the text after the first hyphen gives the channel.
                string srcChDetails = node.Attributes["Name"].Value;
                // LastIndexOf("Node_") returns -1 when the text is absent, and Substring(-1) then
                // throws, so every Name must contain "Node_".
                string srcNodeDetails = srcChDetails.Substring(srcChDetails.LastIndexOf("Node_"));
                // For a name such as "Channel-250 Node_3" the hyphen is at 7 and the first space
                // at 11, so Substring(8, 4) yields "250 "; Convert.ToInt32 accepts the trailing
                // space and returns 250.
                srcChID = Convert.ToInt32(srcChDetails.Substring(srcChDetails.IndexOf("-") + 1, srcChDetails.IndexOf(" ") - srcChDetails.IndexOf("-")));
                // Everything after "Node_" must be an unsigned number; in the example above
                // "Node_3" gives 3.
                uint nID = Convert.ToUInt32(srcNodeDetails.Replace("Node_", string.Empty));                

                srcNodeID = (int)nID;
                // Throws KeyNotFoundException if the node was never registered by insertNode, for
                // example when it sits under skipped channel 253 or 254.
                srcNodeType = nodeIDType[srcNodeID];

                foreach (XmlNode parentFC in node.ChildNodes)
                {
                    // Reset for each child so the prefix to strip always matches the current
                    // element.
                    string MSRow = string.Empty;
                    if (parentFC.NodeType != XmlNodeType.Element)
                        continue;
                    // MRowN and SRowN elements are handled alike; only the prefix differs.
                    if (parentFC.Name.StartsWith("MRow")) MSRow = "MRow";
                    else if (parentFC.Name.StartsWith("SRow")) MSRow = "SRow";
                    else continue;
                    
                    // "MRow12" gives profile 12; the same ID is used as the source profile, and it
                    // becomes gpID in both mapping tables.
                    destProfileID = Convert.ToInt32(parentFC.Name.Replace(MSRow,string.Empty));
                    int srcProfileID = destProfileID;

                    foreach (XmlNode node1 in parentFC.ChildNodes)
                    {
                        // Only MAP* elements describe a destination; other children of the row
                        // element are ignored.
                        if (node1.NodeType != XmlNodeType.Element || !node1.Name.StartsWith("MAP"))
                            continue;
                
                        string dstNodeDetails = string.Empty;
                        // MNODE is preferred; if neither MNODE nor SNODE is present, the else
                        // branch throws a NullReferenceException.
                        if (node1.Attributes["MNODE"] != null) dstNodeDetails = node1.Attributes["MNODE"].Value;
                        else dstNodeDetails = node1.Attributes["SNODE"].Value;

                        // The destination node and channel are parsed the same way as the source,
                        // from the last "Node_" and the first hyphen and space.
                        string nodeDetails = dstNodeDetails.Substring(dstNodeDetails.LastIndexOf("Node_"));
                        uint nID1 = Convert.ToUInt32(nodeDetails.Replace("Node_", string.Empty));
                        destChID = Convert.ToInt32(dstNodeDetails.Substring(dstNodeDetails.IndexOf("-") + 1, dstNodeDetails.IndexOf(" ") - dstNodeDetails.IndexOf("-")));
                        
                        destNodeID = (int)nID1;
                        // As with the source, an unregistered destination node throws
                        // KeyNotFoundException.
                        destNodeType = nodeIDType[destNodeID];

                        // A fresh removal list is built per MAP element; the list is only read,
                        // never altered, by getUpdatedFinalProfileParams.
                        List<string> tagRemoval = tagsToRemove();
                        if (node1.NodeType == XmlNodeType.Element)
                        {
                            foreach (XmlNode childNode1 in node1.ChildNodes)
                            {
                                // Each RowN under a MAP element becomes one mapTable row plus its
                                // attribute rows, all sharing the current source, destination and
                                // profile IDs.
                                if (childNode1.Name.StartsWith("Row"))
                                {
                                    insertMappedRow(childNode1, srcProfileID, srcNodeID, srcNodeType, destNodeID, destNodeType, srcChID, destChID,
                                        sqlStr, sqlStrMapattr, tagRemoval);

                                }
                            }
                        }
                    }
                }
            }
            // The main mapping rows are passed to the converter before their attribute rows.
            xmldbConv.insertMappedRows(sqlStr);
            xmldbConv.insertMappedRowsAttributes(sqlStrMapattr);
            
        }
        
        #endregion

        #region private methods

        /// <summary>
        /// Builds a position-keyed list of name/value pairs from the channel's PRM children,
        /// keeping only whitelisted names for the two DLMS protocols and everything for other
        /// protocols.
        /// </summary>
        private void insertChannelParameters(int CHID, XmlNode channelParamNode, string channelProtocol)
        {
            // Key is the child's 1-based position, value is a two-item list of parameter name and
            // trimmed text.
            Dictionary<int, List<string>> chnlpara = new Dictionary<int, List<string>>();
            int count = 0;
            foreach (XmlNode channnelAttr in channelParamNode.ChildNodes)
            {
                // Incremented for every child node, element or not, so keys follow positions in
                // the full child list and may have gaps.
                count = count + 1;
               
                List<string> singleChanParam = new List<string>();
                if (channnelAttr.NodeType == XmlNodeType.Element)
                {
                    // A Type attribute, when present, names the parameter in place of the element
                    // name; channel names keep their original case.
                    if (channnelAttr.Attributes["Type"] != null)
                        singleChanParam.Add(channnelAttr.Attributes["Type"].InnerText);
                    else
                        singleChanParam.Add(channnelAttr.Name);

                    singleChanParam.Add(channnelAttr.InnerText.Trim());
                }

                // For "DLMS Slave" only these sixteen names are kept; any other name is dropped
                // and, being a DLMS protocol, also fails the final else-if.
                if (channelProtocol == "DLMS Slave" && (singleChanParam[0] == "CHNO" ||
                    singleChanParam[0] == "CPROF" ||
                    singleChanParam[0] == "CHTYPE" ||
                    singleChanParam[0] == "CM" ||
                    singleChanParam[0] == "Port" ||
                    singleChanParam[0] == "BAUD" ||
                    singleChanParam[0] == "DB" ||
                    singleChanParam[0] == "SB" ||
                    singleChanParam[0] == "Parity" ||
                    singleChanParam[0] == "IPADDR" ||
                    singleChanParam[0] == "TCPPORT" ||
                    singleChanParam[0] == "PID" ||
                    singleChanParam[0] == "EVENTNT" ||
                    singleChanParam[0] == "CLIPADDR" ||
                    singleChanParam[0] == "PORTNUM" ||
                    singleChanParam[0] == "HDEBUF"))
                {
                    chnlpara.Add(count, singleChanParam);
                }
                else if (channelProtocol == "DLMS Master" && (singleChanParam[0] == "CHNO" ||
                        singleChanParam[0] == "CHTYPE" ||
                        singleChanParam[0] == "CM" ||
                        singleChanParam[0] == "BAUD" ||
                        singleChanParam[0] == "DB" ||
                        singleChanParam[0] == "SB" ||
                        singleChanParam[0] == "Parity" ||
                        singleChanParam[0] == "Port" ||
                        singleChanParam[0] == "FC" ||
                        singleChanParam[0] == "RETRIES" ||
                        singleChanParam[0] == "COSEMBUFSIZE" ||
                        singleChanParam[0] == "LINKBUFFSIZE" ||
                        singleChanParam[0] == "IFTIMEOUT" ||
                        singleChanParam[0] == "RESPTIMEOUT" ||
                        singleChanParam[0] == "ICTTOUT" ||
                        singleChanParam[0] == "FCW" ||
                        singleChanParam[0] == "MFSS" ||
                        singleChanParam[0] == "LFDIR"))
                {
                    chnlpara.Add(count, singleChanParam);
                }                
                else if(channelProtocol != "DLMS Master" && channelProtocol != "DLMS Slave")
                {
                    chnlpara.Add(count, singleChanParam);
                }
            }
            //insert channelparam
            xmldbConv.insertChannelParams(chnlpara, 3, CHID);
        }

        /// <summary>
        /// Walks every Node_N child of one channel element, registering each node, inserting its
        /// station parameters at once, and batching its profile, association and object SQL, which
        /// are flushed together at the end for the whole channel.
        /// </summary>
        private void insertNode(int CHID, XmlNode channelNode, int nodeType, string channelProtocol)
        {
            // These six lists gather SQL for all nodes of this channel and are emptied into the
            // converter only after the loop.
            List<string> sqlStrProfile = new List<string>();
            List<string> sqlStrProfileParams = new List<string>();
            List<string> sqlStrAssocParms = new List<string>();
            List<string> sqlStrObjectParams = new List<string>();
            List<string> sqlStrCaptureObjObject = new List<string>();
            List<string> sqlStrSAPObjParams = new List<string>();
            List<int> nodeIDs = new List<int>();
            int nodeID;
           
            foreach (XmlNode Nodes in channelNode)
            {
                if (Nodes.NodeType == XmlNodeType.Element && Nodes.Name.StartsWith("Node_"))
                {
                    // "Node_7" gives node 7; a non-numeric suffix throws.
                    nodeID = Convert.ToInt32(Nodes.Name.Replace("Node_", string.Empty));
                    // Registration happens before any child is processed, so insertConversions can
                    // later resolve this node's type.
                    nodeIDType.Add(nodeID, nodeType);
                    nodeIDs.Add(nodeID);

                    #region Station

                    // The first NPRM descendant holds station parameters; station rows are written
                    // per node immediately, not batched.
                    XmlNode stationNode = Nodes.SelectSingleNode(".//NPRM");
                    insertStationParameters(nodeID, stationNode, channelProtocol);

                    #endregion

                    // Children are matched by names that contain "Node_" plus this node's number
                    // plus a section word, e.g. "Node_7Profile" for node 7.
                    foreach (XmlNode profiles in Nodes)
                    {
                        // Rebuilt for each child; every section uses the same fixed removal list
                        // from tagsToRemove.
                        List<string> tagRemoval = tagsToRemove();
                        if (profiles.Name.Contains("Node_" + nodeID.ToString() + "Profile"))
                        {
                            foreach (XmlNode nodeRows in profiles)
                            {
                                // Each RowN child of the profile section is one profile.
                                if (nodeRows.NodeType == XmlNodeType.Element && nodeRows.Name.StartsWith("Row"))
                                {
                                    #region Profile
                                    insertProfileParameters(nodeRows, nodeID, CHID, nodeType, sqlStrProfile, sqlStrProfileParams, tagRemoval, channelProtocol);
                                    #endregion
                                }
                            }
                        }
                        else if (profiles.Name.Contains("Node_" + nodeID.ToString() + "Association"))
                        {
                            foreach (XmlNode associationRows in profiles)
                            {
                                if (associationRows.NodeType == XmlNodeType.Element && associationRows.Name.StartsWith("Association"))
                                {
                                    #region Association
                                    // Each AssociationN child produces attribute rows keyed by
                                    // this node and the association number.
                                    insertAssociationParameters(associationRows, nodeID, CHID, 8, sqlStrAssocParms, tagRemoval);
                                    #endregion
                                }
                            }
                        }                        
                        else if (profiles.Name.Contains("Node_" + nodeID.ToString() + "Object"))
                        {
                            foreach (XmlNode objectChildNode in profiles)
                            {
                                if (objectChildNode.NodeType == XmlNodeType.Element && objectChildNode.Name.StartsWith("Object"))
                                {
                                    #region Object
                                    // Each ObjectN child produces object attributes plus any
                                    // capture-object and SAP entries nested inside it.
                                    insertObjectParameters(objectChildNode, nodeID, CHID, 9, sqlStrObjectParams, sqlStrCaptureObjObject,
                                        sqlStrSAPObjParams, tagRemoval);
                                    #endregion
                                }
                            }
                        }
                    }
                }
            }//Node
            //insert station
            xmldbConv.insertStation(nodeIDs, CHID, nodeType);
            //insert profile
            xmldbConv.insertProfile(sqlStrProfile);
            //insert profile parameters
            xmldbConv.insertProfileParams(sqlStrProfileParams);
            //insert association parameters
            xmldbConv.insertAssociationParams(sqlStrAssocParms);
            //insert object parameters
            xmldbConv.insertObjectParams(sqlStrObjectParams);
            //insert capture object parameters
            xmldbConv.insertCaptureObjectParams(sqlStrCaptureObjObject);
            //insert sap object parameters
            xmldbConv.insertSAPObjectParams(sqlStrSAPObjParams);
        }

        /// <summary>
        /// Station parameters follow the same position-keyed, protocol-filtered pattern as channel
        /// parameters, but with station-specific whitelists.
        /// </summary>
        private void insertStationParameters(int NID, XmlNode stationParamNode, string channelProtocol)
        {
            // Position to [name, trimmed text]; names keep their original case.
            Dictionary<int, List<string>> statPara = new Dictionary<int, List<string>>();

            int count = 0;
            foreach (XmlNode stationParameters in stationParamNode.ChildNodes)
            {
                // As for channels, counting every child node makes keys positional rather than
                // sequential over elements only.
                count = count + 1;
                List<string> singleStatPara = new List<string>();

                if (stationParameters.NodeType == XmlNodeType.Element)
                {
                    if (stationParameters.Attributes["Type"] != null)
                        singleStatPara.Add(stationParameters.Attributes["Type"].InnerText);
                    else
                        singleStatPara.Add(stationParameters.Name);

                    singleStatPara.Add(stationParameters.InnerText.Trim());                    
                }

                // DLMS Slave keeps nine names, DLMS Master keeps eighteen; the two lists overlap
                // only in ISIZETX, ISIZERX and WINDOWSIZETX.
                if ((channelProtocol == "DLMS Slave" && (
                    singleStatPara[0] == "NODENO" ||
                    singleStatPara[0] == "ISIZETX" ||
                    singleStatPara[0] == "ISIZERX" ||
                    singleStatPara[0] == "ITOUT" ||
                    singleStatPara[0] == "PHYID" ||
                    singleStatPara[0] == "WINDOWSIZETX" ||
                    singleStatPara[0] == "WINDOWSIZERX" ||
                    singleStatPara[0] == "IOTOUT" ||
                    singleStatPara[0] == "MGTRTO")) || (channelProtocol == "DLMS Master" &&
                    (singleStatPara[0] == "NEGOFLAG" ||
                    singleStatPara[0] == "ISIZETX" ||
                    singleStatPara[0] == "ISIZERX" ||
                    singleStatPara[0] == "WINDOWSIZETX" ||
                    singleStatPara[0] == "WINDOSIZERX" ||
                    singleStatPara[0] == "HDLCADDRSCHEME" ||
                    singleStatPara[0] == "PHYSID" ||
                    singleStatPara[0] == "CLIENTID" ||
                    singleStatPara[0] == "LOGICALDEVID" ||
                    singleStatPara[0] == "APPCNTXT" ||
                    singleStatPara[0] == "AUTHENTICATIONLVL" ||
                    singleStatPara[0] == "PASSWD" ||
                    singleStatPara[0] == "CMAXPDUSIZE" ||
                    singleStatPara[0] == "PLCCOMMODE" ||
                    singleStatPara[0] == "PLCMAC" ||
                    singleStatPara[0] == "PLCSERIAL" ||
                    singleStatPara[0] == "PLCSSAP" ||
                    singleStatPara[0] == "PLCDSAP"))
                    )
                {
                    statPara.Add(count, singleStatPara);
                }
                else if(channelProtocol != "DLMS Master" && channelProtocol != "DLMS Slave")
                {
                    // Protocols other than the two DLMS ones keep all station parameters.
                    statPara.Add(count, singleStatPara);
                }
            }
            //insert stationParams
            xmldbConv.insertStationParams(statPara, 5, NID);
        }//StationParams

        /// <summary>
        /// Turns one profile RowN into one profile row and a set of attribute rows, both appended
        /// to the caller's lists rather than written directly.
        /// </summary>
        private void insertProfileParameters(XmlNode profileNode, int nodeID, int chID, int nodeType,
            List<string> sqlStrProfile, List<string> sqlStrProfileParams, List<string> tagRemoval, string channelProtocol)
        {
            // "Row4" gives profile 4, which becomes gpID in both the profile row and its attribute
            // rows.
            int profileID = Convert.ToInt32(profileNode.Name.Replace("Row", string.Empty));
            // The subset allowed as attribute rows; it is later trimmed in place by
            // getUpdatedFinalProfileParams.
            Dictionary<string, string> finalProfileParams = new Dictionary<string, string>();
            // Every parameter, left untouched so getKeyValues can still read the key fields that
            // the removal list strips from the other dictionary.
            Dictionary<string, string> allProfileParams = new Dictionary<string, string>();
            

            List<string> singleProfileParam;
            foreach (XmlNode profileParam in profileNode.ChildNodes)
            {

                singleProfileParam = new List<string>();
                if (profileParam.NodeType == XmlNodeType.Element)
                {
                    // Names are uppercased here, unlike channel and station names, so lookups such
                    // as "GPC" and "KEY1" match regardless of case in the XML.
                    if (profileParam.Attributes["Type"] != null)
                        singleProfileParam.Add(profileParam.Attributes["Type"].InnerText.ToUpper());
                    else
                        singleProfileParam.Add(profileParam.Name.ToUpper());

                    singleProfileParam.Add(profileParam.InnerText.Trim());
                    // Two children yielding the same uppercased name throw ArgumentException here.
                    allProfileParams.Add(singleProfileParam[0], singleProfileParam[1]);

                    // For DLMS Master only these eleven names may become attribute rows; NPOINTS
                    // passes this filter but is then removed by tagsToRemove.
                    if (channelProtocol == "DLMS Master" && (singleProfileParam[0] == "NPOINTS" || singleProfileParam[0] == "OBIS" ||
                        singleProfileParam[0] == "BASE" || singleProfileParam[0] == "IC" || 
                        singleProfileParam[0] == "ATTRMETHID" || singleProfileParam[0] == "EVENTS" ||
                        singleProfileParam[0] == "READINTERVAL" || singleProfileParam[0] == "DAYENTRY" ||
                        singleProfileParam[0] == "PCAT" || singleProfileParam[0] == "HDBUF" || 
                        singleProfileParam[0] == "ENSELACC"))
                    {
                        finalProfileParams.Add(singleProfileParam[0], singleProfileParam[1]);
                    }else if(channelProtocol != "DLMS Master")
                    {
                        finalProfileParams.Add(singleProfileParam[0], singleProfileParam[1]);
                    }                   
                    
                }
            }
            string tableName = "";
            tableName = Constants.getDBTableName((int)GlobalData.Constants.NODE_TYPE.PROFILE_ATTRIBUTE);
            // After removing the key, description and selection tags, each remaining pair becomes
            // one insert into the profile-attribute table.
            foreach (KeyValuePair<string, string> kv in getUpdatedFinalProfileParams(finalProfileParams, tagRemoval))
            {

                // Values are embedded as quoted SQL literals, with single quotes doubled by
                // escapeSqlText.
                sqlStrProfileParams.Add("insert into " + tableName + " (gpID,attrName,attrValue) values (" + profileID + ",'" + escapeSqlText(kv.Key) + "','" + escapeSqlText(kv.Value) + "')");
            }
           

            // Ten-slot list: KEY1 to KEY4, DIAG, NCHARS, DBAND, description, GPC and SELREQ, each
            // empty when absent.
            List<string> final = getKeyValues(allProfileParams);
            tableName= Constants.getDBTableName((int)GlobalData.Constants.NODE_TYPE.PROFILE);
            // An absent or empty KEY3 is stored as "0", so key3 is never an empty string in the
            // profile row.
            if (final[2] == "")
            {
                final[2] = "0";
            }

            // typeID comes straight from GPC, so a profile row without GPC throws
            // KeyNotFoundException and a non-numeric GPC throws FormatException; slot 8 of final
            // is not used here.
            sqlStrProfile.Add("insert into " + tableName + " (gpID,nodeID,chID,nodeType,typeID,key1,key2,key3,key4,isDiag,nChars,deadBand,description,selRequired) values (" + profileID + "," + 
                nodeID + "," + chID + "," + nodeType + "," + Convert.ToInt32(allProfileParams["GPC"]) + ",'" + escapeSqlText(final[0]) + "','" +
                escapeSqlText(final[1]) + "','" + escapeSqlText(final[2]) + "','" + escapeSqlText(final[3]) + "','" + escapeSqlText(final[4]) + "','" +
                escapeSqlText(final[5]) + "','" + escapeSqlText(final[6]) + "','" + escapeSqlText(final[7]) + "','" + escapeSqlText(final[9]) + "')");

        }

        /// <summary>
        /// Turns one AssociationN element into attribute rows for the association table, keeping a
        /// fixed set of names plus any name containing PERM.
        /// </summary>
        private void insertAssociationParameters(XmlNode associationNode, int nodeID, int chID, int nodeType,
            List<string> sqlStrAssocParams, List<string> tagRemoval)
        {
            // "Association2" gives association 2, stored alongside the node ID in every attribute
            // row.
            int associationID = Convert.ToInt32(associationNode.Name.Replace("Association", string.Empty));
            Dictionary<string, string> finalAssocParams = new Dictionary<string, string>();
            Dictionary<string, string> allAssocParams = new Dictionary<string, string>();

            List<string> singleAssocParam;
            foreach (XmlNode assocParam in associationNode.ChildNodes)
            {
                singleAssocParam = new List<string>();
                if (assocParam.NodeType == XmlNodeType.Element)
                {
                    if (assocParam.Attributes["Type"] != null)
                        singleAssocParam.Add(assocParam.Attributes["Type"].InnerText.ToUpper());
                    else
                        singleAssocParam.Add(assocParam.Name.ToUpper());

                    singleAssocParam.Add(assocParam.InnerText.Trim());

                    // The whitelist is the same for every protocol; Contains("PERM") keeps every
                    // permission-style name, whatever its prefix or suffix.
                    if (singleAssocParam[0] == "OBIS" || singleAssocParam[0] == "WPCNT" || 
                        singleAssocParam[0] == "WPSVR" || singleAssocParam[0] == "ASID" || 
                        singleAssocParam[0] == "ACID" || singleAssocParam[0] == "APCON" || 
                        singleAssocParam[0] == "AUTHMECH" || singleAssocParam[0] == "PASSWD" ||
                        singleAssocParam[0] == "CFMNS" || singleAssocParam[0] == "ICLASS" ||
                        singleAssocParam[0] == "VER" || singleAssocParam[0].Contains("PERM"))
                    {
                        finalAssocParams.Add(singleAssocParam[0], singleAssocParam[1]);
                    }
                    // Every parameter is recorded, including non-whitelisted ones, so duplicate
                    // names throw here even when filtered out above.
                    allAssocParams.Add(singleAssocParam[0], singleAssocParam[1]);
                }
            }
            string tableName = "";
            tableName = Constants.getDBTableName((int)GlobalData.Constants.NODE_TYPE.ASSOCIATION);
            // None of the whitelisted names is in tagsToRemove, so removal leaves this set
            // unchanged unless tagsToRemove is extended.
            foreach (KeyValuePair<string, string> kv in getUpdatedFinalProfileParams(finalAssocParams, tagRemoval))
            {
                sqlStrAssocParams.Add("insert into " + tableName + " (nodeID,associationID,attrName,attrValue) values (" + nodeID +
                    "," + associationID + ",'" + escapeSqlText(kv.Key) + "','" + escapeSqlText(kv.Value) + "')");
            }           

        }

        /// <summary>
        /// Handles one ObjectN element in three optional parts: its OBJPRM attributes, its
        /// capture-object list and its SAP list, each of which may be absent.
        /// </summary>
        private void insertObjectParameters(XmlNode objectNode, int nodeID, int chID, int nodeType,
            List<string> sqlStrObjectParams, List<string> sqlStrCaptureObjectParams, List<string> sqlStrSAPObjectParams,
             List<string> tagRemoval)
        {
            // "Object5" gives object 5, which keys the object attribute rows and is passed down to
            // capture-object and SAP rows.
            int objectID = Convert.ToInt32(objectNode.Name.Replace("Object", string.Empty));
            Dictionary<string, string> finalObjParams = new Dictionary<string, string>();
            Dictionary<string, string> allObjParams = new Dictionary<string, string>();
            // Only the first OBJPRM descendant is read; without one, no object attribute rows are
            // produced but capture objects and SAP entries are still processed.
            XmlNode attrNode = objectNode.SelectSingleNode(".//OBJPRM");
            if (attrNode != null)
            {
                List<string> singleObjParam;
                foreach (XmlNode objParam in attrNode.ChildNodes)
                {
                    singleObjParam = new List<string>();
                    if (objParam.NodeType == XmlNodeType.Element)
                    {
                        if (objParam.Attributes["Type"] != null)
                            singleObjParam.Add(objParam.Attributes["Type"].InnerText.ToUpper());
                        else
                            singleObjParam.Add(objParam.Name.ToUpper());

                        singleObjParam.Add(objParam.InnerText.Trim());

                        // Thirteen fixed names plus any name containing PERM are kept, independent
                        // of protocol.
                        if (singleObjParam[0] == "OBIS" || singleObjParam[0] == "VER" || singleObjParam[0] == "ICLASS" ||
                                singleObjParam[0] == "DTYPE" || singleObjParam[0] == "DLEN" || singleObjParam[0] == "SCALAR" ||
                                singleObjParam[0] == "UNIT" || singleObjParam[0] == "STTYPE" || singleObjParam[0] == "STLEN" ||
                                singleObjParam[0] == "CPERIOD" || singleObjParam[0] == "SORTMETH" || singleObjParam[0] == "MAXENT" ||
                                singleObjParam[0] == "CLKBASE" || singleObjParam[0].Contains("PERM"))
                        {
                            finalObjParams.Add(singleObjParam[0], singleObjParam[1]);
                        }
                        allObjParams.Add(singleObjParam[0], singleObjParam[1]);


                    }
                }

                string tableName = "";
                tableName = Constants.getDBTableName((int)GlobalData.Constants.NODE_TYPE.MODEL_OBJECT);
                foreach (KeyValuePair<string, string> kv in getUpdatedFinalProfileParams(finalObjParams, tagRemoval))
                {
                    // One row per kept attribute, keyed by node and object number.
                    sqlStrObjectParams.Add("insert into " + tableName + " (nodeID,ObjectId,attrName,attrValue) values (" + nodeID +
                        "," + (objectID) + ",'" + escapeSqlText(kv.Key) + "','" + escapeSqlText(kv.Value) + "')");
                }
            }
            // The first Capture_Objects descendant is used; each C_Object child of it becomes
            // capture-object attribute rows.
            XmlNode capObjNode = objectNode.SelectSingleNode(".//Capture_Objects");
            if (capObjNode != null)
            {
                if (capObjNode.Name.Contains("Capture_Objects"))
                {
                    foreach (XmlNode attrChildNode in capObjNode)
                    {
                        if (attrChildNode.NodeType == XmlNodeType.Element && attrChildNode.Name.StartsWith("C_Object"))
                        {
                            #region CaptureObjects
                            insertCaptureObjectParameters(attrChildNode, nodeID, objectID, 10,
                                sqlStrCaptureObjectParams, tagRemoval);
                            #endregion
                        }
                    }
                }
            }
            // The first SAP_List descendant is used; its element children whose names start with
            // "SAP_" are SAP entries.
            XmlNode sapObjNode = objectNode.SelectSingleNode(".//SAP_List");
            if (sapObjNode != null)
            {
                if (sapObjNode.Name.Contains("SAP_List"))
                {
                    foreach (XmlNode attrChildNode in sapObjNode.ChildNodes)
                    {
                        if (attrChildNode.NodeType == XmlNodeType.Element && attrChildNode.Name.StartsWith("SAP_"))
                        {
                            #region SAPObjects
                            insertSAPObjectParameters(attrChildNode, nodeID, objectID, 11,
                                sqlStrSAPObjectParams, tagRemoval);
                            #endregion
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns one SAP_N element into attribute rows, keeping only the SAP_N and LDNAME
        /// parameters.
        /// </summary>
        private void insertSAPObjectParameters(XmlNode SAPObjectNode, int nodeID, int objectNo, int nodeType,
            List<string> sqlStrSAPObjectParams, List<string> tagRemoval)
        {
            // "SAP_3" gives SAP entry 3; the suffix must be numeric or Convert.ToInt32 throws.
            int sapObjectID = Convert.ToInt32(SAPObjectNode.Name.Replace("SAP_", string.Empty));
            Dictionary<string, string> allsapObjParams = new Dictionary<string, string>();
            Dictionary<string, string> finalsapObjParams = new Dictionary<string, string>();
           
            List<string> singleSAPObjParam;
            foreach (XmlNode sapObjectParam in SAPObjectNode.ChildNodes)
            {
                singleSAPObjParam = new List<string>();
                if (sapObjectParam.NodeType == XmlNodeType.Element)
                {
                    if (sapObjectParam.Attributes["Type"] != null)
                        singleSAPObjParam.Add(sapObjectParam.Attributes["Type"].InnerText.ToUpper());
                    else
                        singleSAPObjParam.Add(sapObjectParam.Name.ToUpper());

                    singleSAPObjParam.Add(sapObjectParam.InnerText.Trim());

                    // Only these two names are stored; everything else is collected in
                    // allsapObjParams, where a duplicate name still throws.
                    if (singleSAPObjParam[0] == "SAP_N" || singleSAPObjParam[0] == "LDNAME")
                    {
                        finalsapObjParams.Add(singleSAPObjParam[0], singleSAPObjParam[1]);
                    }
                    allsapObjParams.Add(singleSAPObjParam[0], singleSAPObjParam[1]);
                   
                }
            }
            string tableName = "";
            tableName = Constants.getDBTableName((int)GlobalData.Constants.NODE_TYPE.SAP);
            foreach (KeyValuePair<string, string> kv in getUpdatedFinalProfileParams(finalsapObjParams, tagRemoval))
            {
                // Each row carries node, parent object and SAP entry numbers so entries of
                // different objects stay apart.
                sqlStrSAPObjectParams.Add("insert into " + tableName + " (nodeID,ObjectId,sapObjectID,attrName,attrValue) values (" + nodeID +
                    "," + objectNo + "," + sapObjectID + ",'" + escapeSqlText(kv.Key) + "','" + escapeSqlText(kv.Value) + "')");
            }
        }

        /// <summary>
        /// Turns one C_ObjectN element into attribute rows, keeping only COBIS, CATTRID and ICLASS.
        /// </summary>
        private void insertCaptureObjectParameters(XmlNode captureObjectNode, int nodeID, int objectNo, int nodeType,
            List<string> sqlStrCaptureObjectParams, List<string> tagRemoval)
        {
            // "C_Object1" gives capture object 1.
            int captureObjectID = Convert.ToInt32(captureObjectNode.Name.Replace("C_Object", string.Empty));
            Dictionary<string, string> allcapObjParams = new Dictionary<string, string>();
            Dictionary<string, string> finalcapObjParams = new Dictionary<string, string>();
          
            List<string> singlecapObjParam;
            foreach (XmlNode captureObjectParam in captureObjectNode.ChildNodes)
            {
                singlecapObjParam = new List<string>();
                if (captureObjectParam.NodeType == XmlNodeType.Element)
                {
                    if (captureObjectParam.Attributes["Type"] != null)
                        singlecapObjParam.Add(captureObjectParam.Attributes["Type"].InnerText.ToUpper());
                    else
                        singlecapObjParam.Add(captureObjectParam.Name.ToUpper());

                    singlecapObjParam.Add(captureObjectParam.InnerText.Trim());

                    // Three names are kept; all other parameters are only recorded in
                    // allcapObjParams.
                    if (singlecapObjParam[0] == "COBIS" || singlecapObjParam[0] == "CATTRID" ||
                        singlecapObjParam[0] == "ICLASS")
                    {
                        finalcapObjParams.Add(singlecapObjParam[0], singlecapObjParam[1]);
                    }
                    allcapObjParams.Add(singlecapObjParam[0], singlecapObjParam[1]);
                    
                }
            }
            string tableName = "";
            tableName = Constants.getDBTableName((int)GlobalData.Constants.NODE_TYPE.CAPTURE_OBJECT);
            foreach (KeyValuePair<string, string> kv in getUpdatedFinalProfileParams(finalcapObjParams, tagRemoval))
            {
                // Each row carries node, parent object and capture-object numbers.
                sqlStrCaptureObjectParams.Add("insert into " + tableName + " (nodeID,ObjectId,captureObjectID,attrName,attrValue) values (" + nodeID + 
                    "," + objectNo + "," + captureObjectID + ",'" + escapeSqlText(kv.Key) + "','" + escapeSqlText(kv.Value) + "')");
            }
        }

        /// <summary>
        /// Flattens a node's direct element children into raw element name to trimmed inner text,
        /// without Type attributes or uppercasing; duplicate element names throw ArgumentException.
        /// </summary>
        private Dictionary<string, string> getParameters(XmlNode node, int elementType)
        {
            Dictionary<string, string> chnlPras = new Dictionary<string, string>();
            string param;
            string value;
            foreach (XmlNode childnode in node.ChildNodes)
            {
                if (childnode.NodeType == XmlNodeType.Element)
                {
                    param = childnode.Name;

                    // InnerText concatenates all descendant text, so a child with nested elements
                    // yields their joined text.
                    value = childnode.InnerText.Trim();

                    chnlPras.Add(param, value);
                }
            }

            return chnlPras;
        }

        /// <summary>
        /// Builds one mapTable row and its mapAttrTable rows from a mapping Row element, appending
        /// both to the caller's lists.
        /// </summary>
        private void insertMappedRow(XmlNode rowNode, int gpID, int srcNodeID, int srcNodeType,
            int destNodeID, int destNodeType, int srcChID, int destChID, List<string> sqlStr, List<string> sqlStrMapattr,
            List<string> tagRemoval)
        {
            // An untouched copy used for the key columns of the mapTable row.
            Dictionary<string, string> finalmapparams = new Dictionary<string, string>();
            // The copy that getUpdatedFinalProfileParams trims in place; keeping two dictionaries
            // stops the removal from erasing KEY1, GPC or DESC before getKeyValues reads them.
            Dictionary<string, string> allparams = new Dictionary<string, string>();

            List<string> singleparam;
            foreach (XmlNode childnode in rowNode.ChildNodes)
            {
                singleparam = new List<string>();
                if (childnode.NodeType == XmlNodeType.Element)
                {
                    if (childnode.Attributes["Type"] != null)
                        singleparam.Add(childnode.Attributes["Type"].InnerText.ToUpper());
                    else
                        singleparam.Add(childnode.Name.ToUpper());

                    singleparam.Add(childnode.InnerText.Trim());
                    // Both dictionaries get the same pairs; a repeated name throws on the first
                    // Add.
                    finalmapparams.Add(singleparam[0], singleparam[1]);
                    allparams.Add(singleparam[0], singleparam[1]);
                }
            }
            
            // Attribute rows carry only what survives tag removal, e.g. NCHARS and SELREQ stay
            // because they are not in tagsToRemove.
            foreach (KeyValuePair<string, string> kv in getUpdatedFinalProfileParams(allparams, tagRemoval))
            {
                sqlStrMapattr.Add("insert into mapAttrTable (gpID,destNodeID,attrName,attrValue) values (" +
                    gpID + "," + destNodeID + ",'" + escapeSqlText(kv.Key) + "','" + escapeSqlText(kv.Value) + "')");
            }

            // Reads the key fields, description, GPC and SELREQ from the unmodified copy.
            List<string> final = getKeyValues(finalmapparams);

            // As for profiles, an absent or empty KEY3 becomes "0".
            if (final[2] == "")
            {
                final[2] = "0";
            }
            // typeID is filled from slot 8 (GPC) as a quoted string, description from slot 7 and
            // selRequired from slot 9; DIAG, NCHARS and DBAND are not written to mapTable.
            sqlStr.Add("insert into mapTable (gpID,srcNodeID,srcNodeType,destNodeID,destNodeType,srcChID,destChID,key1,key2,key3,key4,typeID,description,selRequired) values (" + 
                gpID + "," + srcNodeID + "," +
                srcNodeType + "," + destNodeID + "," + destNodeType + "," + srcChID + "," + destChID + ",'" +
                escapeSqlText(final[0]) + "','" + escapeSqlText(final[1]) + "','" + escapeSqlText(final[2]) + "','" + escapeSqlText(final[3]) + "','" +
                escapeSqlText(final[8]) + "','" + escapeSqlText(final[7]) + "','" + escapeSqlText(final[9]) + "')");
            

        }

        /// <summary>
        /// Removes each listed tag from the given dictionary in place and returns that same
        /// instance, so callers' dictionaries are altered too.
        /// </summary>
        private Dictionary<string, string> getUpdatedFinalProfileParams(Dictionary<string, string> finalProfileParams,
            List<string> tagRemoval)
        {
            // ContainsKey before Remove is not required by Dictionary but keeps the intent
            // explicit; absent tags are simply skipped.
            foreach (string tag in tagRemoval)
            {
                if (finalProfileParams.ContainsKey(tag))
                {
                    finalProfileParams.Remove(tag);
                }
            }
            return finalProfileParams;
        }

        /// <summary>
        /// Maps known parameter names onto fixed slots: 0-3 KEY1-KEY4, 4 DIAG, 5 NCHARS, 6 DBAND, 7
        /// DESC or COMMENTS, 8 GPC, 9 SELREQ.
        /// </summary>
        private List<string> getKeyValues(Dictionary<string, string> profileParams)
        {
            List<string> final = new List<string>();
            // All ten slots start empty, so any missing name except the description leaves an
            // empty string.
            final.Add(""); final.Add(""); final.Add(""); final.Add(""); final.Add(""); final.Add("");
            final.Add(""); final.Add(""); final.Add(""); final.Add("");

            if (profileParams.ContainsKey("KEY1"))
            {
                final[0] = profileParams["KEY1"];
            }
            if (profileParams.ContainsKey("KEY2"))
            {
                final[1] = profileParams["KEY2"];
            }
            if (profileParams.ContainsKey("KEY3"))
            {
                final[2] = profileParams["KEY3"];
            }
            if (profileParams.ContainsKey("KEY4"))
            {
                final[3] = profileParams["KEY4"];
            }
            if (profileParams.ContainsKey("DIAG"))
            {
                final[4] = profileParams["DIAG"];
            }
            if (profileParams.ContainsKey("NCHARS"))
            {
                final[5] = profileParams["NCHARS"];
            }
            if (profileParams.ContainsKey("DBAND"))
            {
                final[6] = profileParams["DBAND"];
            }
            // DESC wins over COMMENTS when both exist; if neither is present, the indexer throws
            // KeyNotFoundException.
            if (profileParams.ContainsKey("DESC"))
            {
                final[7] = profileParams["DESC"];
            }
            else
            {
                final[7] = profileParams["COMMENTS"];
            }
            if (profileParams.ContainsKey("GPC"))
            {
                final[8] = profileParams["GPC"];
            }

            if (profileParams.ContainsKey("SELREQ"))
            {
                final[9] = profileParams["SELREQ"];
            }
            return final;
        }

        /// <summary>
        /// Returns a new list on every call, so no caller can affect another's removal list.
        /// </summary>
        private List<string> tagsToRemove()
        {

            // Eighteen uppercase names that are stored as columns or otherwise excluded from
            // attribute rows; NCHARS and SELREQ are not among them and so also appear as attribute
            // rows.
            List<string> tagsToRemove = new List<string>() { "GPC", "COMMENTS", "DESC", "KEY1", "KEY2", 
                "KEY3", "KEY4", "DIAG", "DBAND", "ACCSEL", "ROWSEL1", "ROWSEL2", 
                "COLSEL1", "COLSEL2", "TIME1", "TIME2", "WILDCARDPERIOD", "NPOINTS" };

            return tagsToRemove;
        }

        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// it's becomes it''s.
        /// </summary>
        private static string escapeSqlText(string value)
        {
            // A null value returns null, which string concatenation then turns into an empty
            // literal.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }


        #endregion
    }
}
