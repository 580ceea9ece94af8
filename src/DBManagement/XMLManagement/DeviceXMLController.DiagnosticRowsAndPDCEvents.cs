/*
 * Keeps the device's XML configuration document in step with in-memory configuration objects:
 * diagnostic profile rows, IEC 103 points, logic variables, HMI map checks and C37.118 PDC events.
 * checkforChannelDiagRows walks channels, then master stations, then profile rows, and has
 * deviceCtrlr create and save any diagnostic rows a station lacks. setRowtype classifies a row
 * from its protocol parameter values. The methods share the fields xmlDoc, configNode,
 * converterNode and stationNode; the insert methods overwrite stationNode as a side effect. The
 * PDC event methods all work on an element named "Node_<StationNo>Events", which
 * insertPDCEventsOnLoad creates and the update and remove methods later locate under
 * converterNode.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.DBManagement;
using EasyConnect.Configuration;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Protocols;
using EasyConnect.EasyConnectObjects.Protocols.C37118Master.Objects;
using EasyConnect.EasyConnectObjects.Converters;
namespace EasyConnect.DBManagement.XMLManagement
{

    public partial class DeviceXMLController
    {
        /// <summary>
        /// Adds missing diagnostic profile rows to every master station of a channel using one of
        /// the seven protocols below. A station gets rows only if it already has at least one
        /// profile row, so an empty station is left untouched. Each missing row type is created and
        /// saved on its own, so a station that already has some of the types gets only the others.
        /// </summary>
        public void checkforChannelDiagRows(GenericObject proConfigObj, XmlDocument tempXMLDoc)
        {

            foreach (GenericObject getChannel1 in proConfigObj.ChildList)
            {
                // Only Channel objects pass this filter; any other child of the configuration
                // object, or a channel with another protocol, is skipped entirely.
                if (getChannel1 is Channel && (getChannel1.ProtocolType == ProtocolList.getProtocol("Courier_Master") || getChannel1.ProtocolType == ProtocolList.getProtocol("SPA_Master") || getChannel1.ProtocolType == ProtocolList.getProtocol("SEL_Master") || getChannel1.ProtocolType == ProtocolList.getProtocol("IEC61850_Client") || getChannel1.ProtocolType == ProtocolList.getProtocol("IEC_103_Master") || getChannel1.ProtocolType == ProtocolList.getProtocol("Modbus_RTU_Master") || getChannel1.ProtocolType == ProtocolList.getProtocol("Modbus_TCP_Master")))
                {

                    foreach (GenericObject getStation1 in getChannel1.ChildList)
                    {
                        if (getStation1.ElementType == ElementType.MasterStation)
                        {
                            // Holds only the special row types the station already has. NORMAL and
                            // DBFRPOINT rows are left out, so they never stop a diagnostic row
                            // from being created.
                            List<RowType> rows = new List<RowType>();
                            int count = 0;

                            foreach (GenericObject getRow1 in getStation1.ChildList)
                            {
                                if (getRow1 is Row && getRow1.ElementType == ElementType.ProfileRow)
                                {
                                    RowType roType = ((Row)getRow1).rowType;
                                    if (roType != RowType.DBFRPOINT && roType != RowType.NORMAL)
                                    {
                                        rows.Add(((Row)getRow1).rowType);
                                    }
                                    // The counter includes NORMAL and DBFRPOINT rows as well, so a
                                    // station whose profile rows are all ordinary still qualifies
                                    // for diagnostic rows.
                                    count++;
                                }

                            }
                            // Example: a Courier station with two NORMAL rows and one DIAGNOSTIC
                            // row gives count 3 and rows = [DIAGNOSTIC]. No DIAGNOSTIC row is
                            // created, but DRTRIGGER, DISTRBNCEPOINT, TRANSMITCOUNTER and
                            // FAILEDCOUNTER are each created and saved.
                            if (count > 0)
                            {
                                Row diagRow = null;
                                if (!rows.Contains(RowType.DIAGNOSTIC))
                                {
                                    // The row is saved as a new row (modify = false). saveDiagRow
                                    // ignores a null result, so a failed creation simply adds
                                    // nothing.
                                    diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.DIAGNOSTIC);
                                    saveDiagRow(getStation1.Elementkey, diagRow, false);
                                }
                                // Modbus RTU and TCP channels never get a DRTRIGGER row; every
                                // other filtered protocol gets one when it is missing.
                                if (!rows.Contains(RowType.DRTRIGGER) && (getChannel1.ProtocolType != ProtocolList.getProtocol("Modbus_RTU_Master") && getChannel1.ProtocolType != ProtocolList.getProtocol("Modbus_TCP_Master")))
                                {
                                    diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.DRTRIGGER);
                                    saveDiagRow(getStation1.Elementkey, diagRow, false);
                                }
                                // The switch compares the station's own ProtocolType with literal
                                // names, whereas the channel filter above goes through
                                // ProtocolList.getProtocol. A station whose type string matches no
                                // case gets only the DIAGNOSTIC and DRTRIGGER rows.
                                switch (getStation1.ProtocolType)
                                {
                                    case "Courier_Master":
                                        if (!rows.Contains(RowType.DISTRBNCEPOINT))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.DISTRBNCEPOINT);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        if (!rows.Contains(RowType.TRANSMITCOUNTER))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.TRANSMITCOUNTER);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        if (!rows.Contains(RowType.FAILEDCOUNTER))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.FAILEDCOUNTER);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        break;
                                    case "SEL_Master":
                                        if (!rows.Contains(RowType.FILEINDICATOR))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.FILEINDICATOR);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        if (!rows.Contains(RowType.SENDREQSTCNTR))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.SENDREQSTCNTR);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        if (!rows.Contains(RowType.FAILEDRESPONSECNTR))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.FAILEDRESPONSECNTR);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        break;
                                    // SPA and IEC 61850 stations get the same two counter rows as
                                    // SEL, but no FILEINDICATOR row.
                                    case "SPA_Master":
                                        if (!rows.Contains(RowType.SENDREQSTCNTR))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.SENDREQSTCNTR);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        if (!rows.Contains(RowType.FAILEDRESPONSECNTR))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.FAILEDRESPONSECNTR);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        break;
                                    case "IEC61850_Client":
                                        if (!rows.Contains(RowType.SENDREQSTCNTR))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.SENDREQSTCNTR);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        if (!rows.Contains(RowType.FAILEDRESPONSECNTR))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.FAILEDRESPONSECNTR);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        break;
                                    case "IEC_103_Master":
                                        if (!rows.Contains(RowType.TRANSMITCOUNTER))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.TRANSMITCOUNTER);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        if (!rows.Contains(RowType.FAILEDCOUNTER))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.FAILEDCOUNTER);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        break;
                                    // Both Modbus variants add only a DISTRBNCEPOINT row beyond
                                    // DIAGNOSTIC, because DRTRIGGER was excluded for them above.
                                    case "Modbus_TCP_Master":
                                        if (!rows.Contains(RowType.DISTRBNCEPOINT))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.DISTRBNCEPOINT);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        break;
                                    case "Modbus_RTU_Master":
                                        if (!rows.Contains(RowType.DISTRBNCEPOINT))
                                        {
                                            diagRow = deviceCtrlr.CreateNewDiagProfileRow(getStation1.Elementkey, true, RowType.DISTRBNCEPOINT);
                                            saveDiagRow(getStation1.Elementkey, diagRow, false);
                                        }
                                        break;
                                }

                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Saves the row through deviceCtrlr only when it is non-null. The modify flag is passed
        /// through unchanged, and checkforChannelDiagRows always passes false.
        /// </summary>
        public void saveDiagRow(string elementKey, Row diagRow, bool modify)
        {
            if (diagRow != null)
            {
                deviceCtrlr.SaveProfileRow(elementKey, diagRow, modify);
            }
        }



        /// <summary>
        /// Classifies a profile row from its parameter table, starting at NORMAL. Only the block
        /// whose protocol matches can change the result. Within a block, a later if can overwrite
        /// what an earlier one set, so the last matching test wins.
        /// </summary>
        public RowType setRowtype(Hashtable parameters, string protocolType)
        {
            RowType rowtype = RowType.NORMAL;
            if (protocolType == ProtocolList.getProtocol("Courier_Master"))
            {
                // Courier uses a DIAG flag of "1", or COL and ROW both at 65535, for DIAGNOSTIC,
                // and COL 65533 for DRTRIGGER. These keys are checked with ContainsKey first.
                if (parameters.ContainsKey("DIAG") && ((Parameter)parameters["DIAG"]).XmlInnerText == "1")
                    rowtype = RowType.DIAGNOSTIC;
                else if (parameters.ContainsKey("COL") && ((Parameter)parameters["COL"]).XmlInnerText == "65535" && parameters.ContainsKey("ROW") && ((Parameter)parameters["ROW"]).XmlInnerText == "65535")
                {
                    rowtype = RowType.DIAGNOSTIC;
                }
                else if (parameters.ContainsKey("COL") && ((Parameter)parameters["COL"]).XmlInnerText == "65533")
                    rowtype = RowType.DRTRIGGER;

                // This second chain runs after the first and can override it. Example: COL 65533
                // with ROW 65524 is first set to DRTRIGGER and then ends as ZLOOPR. OT and ROW are
                // read here without a ContainsKey check; a missing key gives null from the
                // Hashtable, and the member access then throws.
                if (((Parameter)parameters["OT"]).XmlInnerText == "Disturbance Record" && ((Parameter)parameters["UM"]).XmlInnerText == "Update by Polling"
                    && ((Parameter)parameters["COL"]).XmlInnerText == "0" && ((Parameter)parameters["INDEX"]).XmlInnerText == "0" && ((Parameter)parameters["ROW"]).XmlInnerText == "1" && ((Parameter)parameters["SIZE"]).XmlInnerText == "1")
                    rowtype = RowType.DISTRBNCEPOINT;
                else if (((Parameter)parameters["ROW"]).XmlInnerText == "65535" && ((Parameter)parameters["COL"]).XmlInnerText == "65531")
                    rowtype = RowType.TRANSMITCOUNTER;
                else if (((Parameter)parameters["ROW"]).XmlInnerText == "65535" && ((Parameter)parameters["COL"]).XmlInnerText == "65530")
                    rowtype = RowType.FAILEDCOUNTER;
                else if (((Parameter)parameters["ROW"]).XmlInnerText == "65524")
                    rowtype = RowType.ZLOOPR;
                else if (((Parameter)parameters["ROW"]).XmlInnerText == "65525")
                    rowtype = RowType.ZLOOPX;
            }
            // SEL rows are recognised by the text of their ADDRESS parameter alone. A row without
            // ADDRESS stays NORMAL.
            if (protocolType == ProtocolList.getProtocol("SEL_Master"))
            {
                if (parameters.ContainsKey("ADDRESS") && ((Parameter)parameters["ADDRESS"]).XmlInnerText == "Diagnostic")
                    rowtype = RowType.DIAGNOSTIC;
                else if (parameters.ContainsKey("ADDRESS") && ((Parameter)parameters["ADDRESS"]).XmlInnerText == "FileIndicator")
                    rowtype = RowType.FILEINDICATOR;
                else if (parameters.ContainsKey("ADDRESS") && ((Parameter)parameters["ADDRESS"]).XmlInnerText == "FileUploadTrigger")
                    rowtype = RowType.DRTRIGGER;
                else if (parameters.ContainsKey("ADDRESS") && ((Parameter)parameters["ADDRESS"]).XmlInnerText == "SentRequestCounter")
                    rowtype = RowType.SENDREQSTCNTR;
                else if (parameters.ContainsKey("ADDRESS") && ((Parameter)parameters["ADDRESS"]).XmlInnerText == "FailedResponseCounter")
                    rowtype = RowType.FAILEDRESPONSECNTR;
            }
            // IEC 103 rows are told apart by their Start value only. No ZLOOP types are assigned
            // for this protocol.
            if (protocolType == ProtocolList.getProtocol("IEC_103_Master"))
            {
                if (parameters.ContainsKey("Start") && ((Parameter)parameters["Start"]).XmlInnerText == "65535")
                    rowtype = RowType.DIAGNOSTIC;
                else if (parameters.ContainsKey("Start") && ((Parameter)parameters["Start"]).XmlInnerText == "65533")
                    rowtype = RowType.DRTRIGGER;
                else if (parameters.ContainsKey("Start") && ((Parameter)parameters["Start"]).XmlInnerText == "65531")
                    rowtype = RowType.TRANSMITCOUNTER;
                else if (parameters.ContainsKey("Start") && ((Parameter)parameters["Start"]).XmlInnerText == "65530")
                    rowtype = RowType.FAILEDCOUNTER;
            }
            // For SPA, DIAGNOSTIC and DRTRIGGER need all four of FC, LC, FD and LD at 65535 or
            // 65533. The counters need FC 65535 with FD 65531 or 65530. FC is always read, so it
            // must be present.
            if (protocolType == ProtocolList.getProtocol("SPA_Master"))
            {


                if (((Parameter)parameters["FC"]).XmlInnerText == "65535" && ((Parameter)parameters["LC"]).XmlInnerText == "65535" && ((Parameter)parameters["FD"]).XmlInnerText == "65535" && ((Parameter)parameters["LD"]).XmlInnerText == "65535")
                    rowtype = RowType.DIAGNOSTIC;
                else if (((Parameter)parameters["FC"]).XmlInnerText == "65533" && ((Parameter)parameters["LC"]).XmlInnerText == "65533" && ((Parameter)parameters["FD"]).XmlInnerText == "65533" && ((Parameter)parameters["LD"]).XmlInnerText == "65533")
                    rowtype = RowType.DRTRIGGER;
                else if (((Parameter)parameters["FC"]).XmlInnerText == "65535" && ((Parameter)parameters["FD"]).XmlInnerText == "65531")
                    rowtype = RowType.SENDREQSTCNTR;
                else if (((Parameter)parameters["FC"]).XmlInnerText == "65535" && ((Parameter)parameters["FD"]).XmlInnerText == "65530")
                    rowtype = RowType.FAILEDRESPONSECNTR;
                else if (((Parameter)parameters["FC"]).XmlInnerText == "65524")
                    rowtype = RowType.ZLOOPR;
                else if (((Parameter)parameters["FC"]).XmlInnerText == "65525")
                    rowtype = RowType.ZLOOPX;

            }
            // IEC 61850 rows are classified by the text of DATA, one type per fixed phrase. A row
            // without DATA stays NORMAL.
            if (protocolType == ProtocolList.getProtocol("IEC61850_Client"))
            {
                if (parameters.ContainsKey("DATA") && ((Parameter)parameters["DATA"]).XmlInnerText == "Status Request")
                    rowtype = RowType.DIAGNOSTIC;
                else if (parameters.ContainsKey("DATA") && ((Parameter)parameters["DATA"]).XmlInnerText == "File Upload Trigger")
                    rowtype = RowType.DRTRIGGER;
                else if (parameters.ContainsKey("DATA") && ((Parameter)parameters["DATA"]).XmlInnerText == "Sent Request Counter")
                    rowtype = RowType.SENDREQSTCNTR;
                else if (parameters.ContainsKey("DATA") && ((Parameter)parameters["DATA"]).XmlInnerText == "Failed Response Counter")
                    rowtype = RowType.FAILEDRESPONSECNTR;
                else if (parameters.ContainsKey("DATA") && ((Parameter)parameters["DATA"]).XmlInnerText == "ZLOOP R")
                    rowtype = RowType.ZLOOPR;
                else if (parameters.ContainsKey("DATA") && ((Parameter)parameters["DATA"]).XmlInnerText == "ZLOOP X")
                    rowtype = RowType.ZLOOPX;

            }
            // The Modbus tests are separate ifs rather than an else chain, so a later match
            // overwrites an earlier one.
            if (protocolType == ProtocolList.getProtocol("Modbus_RTU_Master") || protocolType == ProtocolList.getProtocol("Modbus_TCP_Master"))
            {
                if (parameters.ContainsKey("Start") && ((Parameter)parameters["Start"]).XmlInnerText == "65535")
                    rowtype = RowType.DIAGNOSTIC;

                // DBFRPOINT applies to RTU only; a TCP row with Start 65534 stays NORMAL unless a
                // later test changes it.
                if (protocolType == ProtocolList.getProtocol("Modbus_RTU_Master") && parameters.ContainsKey("Start") && ((Parameter)parameters["Start"]).XmlInnerText == "65534")
                    rowtype = RowType.DBFRPOINT;

                if (parameters.ContainsKey("OT") && ((Parameter)parameters["OT"]).XmlInnerText == "Directory")
                    rowtype = RowType.DISTRBNCEPOINT;
                // Start is read without a ContainsKey check. A Start of 65524 or 65525 wins even
                // over an OT of "Directory" set just above.
                if (((Parameter)parameters["Start"]).XmlInnerText == "65524")
                    rowtype = RowType.ZLOOPR;
                else if (((Parameter)parameters["Start"]).XmlInnerText == "65525")
                    rowtype = RowType.ZLOOPX;


            }
            return rowtype;

        }

        /// <summary>
        /// Appends a digital point's parameters to the DPRM element under the station's NPRM node,
        /// creating DPRM on first use. Later calls add to the same DPRM. The station node and its
        /// NPRM child must already exist.
        /// </summary>
        private void insertIEC103DigitalPoint(Station station, GenericObject digitalPoint)
        {
            // The leading "//" searches the whole document for the station node, not only below
            // configNode. The result also replaces the shared stationNode field.
            stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo);
            XmlNode protcolNode = stationNode.SelectSingleNode(".//NPRM");
            XmlNode digitalnode = protcolNode.SelectSingleNode(".//DPRM");
            if (digitalnode == null)
            {
                digitalnode = xmlDoc.CreateElement("DPRM");
                appendChildNode(protcolNode, digitalnode, 4);
            }
            // The parameters go one level deeper (5) than the DPRM element itself (4).
            insertParameters(digitalnode, digitalPoint.Parameters, 5);
        }

        /// <summary>
        /// Does the same as the digital variant, but for the APRM element that holds analog points.
        /// </summary>
        private void insertIEC103AnalogPoint(Station station, GenericObject AnalogPoint)
        {
            stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo);
            XmlNode protcolNode = stationNode.SelectSingleNode(".//NPRM");
            XmlNode AnalogNode = protcolNode.SelectSingleNode(".//APRM");
            if (AnalogNode == null)
            {
                AnalogNode = xmlDoc.CreateElement("APRM");
                appendChildNode(protcolNode, AnalogNode, 4);
            }
            insertParameters(AnalogNode, AnalogPoint.Parameters, 5);
        }
        /// <summary>
        /// Rebuilds the logic variable list for every converter type except the three SYNC types,
        /// which leave the XML unchanged.
        /// </summary>
        public void updateLogicVariableList(Converter conv)
        {
            if (conv.converterType != ConverterList.SYNC1811 && conv.converterType != ConverterList.SYNC941 && conv.converterType != ConverterList.SYNC943)
            {
                LogicVariableList lvList = new LogicVariableList(conv);
                insertLogicVariables(conv, lvList);
            }
        }
        
        /// <summary>
        /// Replaces the contents of the single LogicVariableList element with the list's
        /// parameters. The element must already exist in xmlDoc. The result is always true.
        /// </summary>
        private bool insertLogicVariables(Converter conv, LogicVariableList logic)
        {
            XmlNode lvNode = xmlDoc.SelectSingleNode("//LogicVariableList");
            // RemoveAll clears both the child elements and the attributes, so nothing from an
            // earlier list remains before the new parameters are added.
            lvNode.RemoveAll();
            lvNode.InnerText = "LogicVariableList";
            insertParameters(lvNode, logic.Parameters, 2);
            return true;
        }

        /// <summary>
        /// Returns the document instance this controller edits, so changes made by the caller are
        /// seen here too.
        /// </summary>
        public XmlDocument getXMLDoc()
        {
            return xmlDoc;
        }
        /// <summary>
        /// Reports whether the configuration holds a logic engine or global master channel. The
        /// scan stops at the first Channel- element that is either NULL or one of those two
        /// protocols.
        /// </summary>
        private bool isGlobalsPresent(XmlDocument chkXMLDoc)
        {
            bool isPresent = false;
            XmlNode configNode = chkXMLDoc.SelectSingleNode("//CONFIGURATION");
            if (configNode != null && configNode.ChildNodes.Count > 0)
            {
                // Order matters. With Channel-1 Modbus, Channel-2 NULL and Channel-3 GlobalMaster,
                // the scan stops at Channel-2 and returns false.
                foreach (XmlNode childConfig in configNode.ChildNodes)
                {
                    if (childConfig.NodeType == XmlNodeType.Element && childConfig.Name.StartsWith("Channel-"))
                    {
                        int channelNo = Convert.ToInt32(childConfig.Name.Replace("Channel-", string.Empty));
                        // Every Channel- element reached before the scan stops needs a Name
                        // attribute, and its protocol type is looked up from that name.
                        String prot = childConfig.Attributes["Name"].Value.Trim();
                        String protocolType = XmlConstants.GetProtocolType(prot);
                        if (protocolType == ProtocolList.getProtocol("NULL"))
                        {
                            isPresent = false;
                            break;
                        }
                        else if (protocolType == ProtocolList.getProtocol("LogicEngineMaster") || protocolType == ProtocolList.getProtocol("GlobalMaster"))
                        {
                            isPresent = true;
                            break;
                        }
                    }
                }
                return isPresent;
            }
            return false;
        }
        /// <summary>
        /// Stores the paste flag in the shared isPasteOperation field.
        /// </summary>
        public void setPasteOperation(bool value)
        {
            isPasteOperation = value;
        }
        /// <summary>
        /// Checks that every four-part "@@@" text entry in the HMI map file refers to a NAME in
        /// this device document whose profile's DisplayName equals the entry's second part. One
        /// unmatched entry makes the result false; a file with no four-part entries passes.
        /// </summary>
        public bool isValidHMIMapFile(string mapFilepath)
        {
            XmlDocument hmiDbFileDoc = new XmlDocument();
            // With no resolver set, no external DTDs or entities are fetched while the map file
            // loads; a file that is not well-formed throws here.
            hmiDbFileDoc.XmlResolver = null;
            hmiDbFileDoc.Load(mapFilepath);
            // Collects the NAME elements from the device document (xmlDoc), not from the map file,
            // so the map is checked against the current configuration.
            XmlNodeList relationalOperatorList = (XmlNodeList)xmlDoc.SelectNodes(".//NAME");
            using (XmlReader reader = XmlReader.Create(mapFilepath))
            {
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Text)
                    {
                        string[] seperator = { "@@@" };
                        string[] strVAlues = reader.Value.Split(seperator, StringSplitOptions.None);
                        // Text nodes that do not split into exactly four parts are ignored.
                        // Example: "a@@@St1@@@b@@@Temp" needs a NAME whose colon-separated
                        // segments include "Temp", inside a profile named "St1".
                        if (strVAlues.Length == 4)
                        {
                            bool matchFound = false;
                            foreach (XmlNode NAMENode in relationalOperatorList)
                            {
                                string[] nameStringArray = NAMENode.InnerText.Split(':');
                                List<string> lst = new List<string>(nameStringArray);
                                if (lst.Contains(strVAlues[3]))
                                {
                                    // The row number comes from the parent element's name, so a
                                    // parent named "Row12" gives 12. The profile element is three
                                    // levels above NAME.
                                    int rowNumber = Convert.ToInt32(NAMENode.ParentNode.Name.Replace("Row", string.Empty));
                                    XmlNode profileNode = NAMENode.ParentNode.ParentNode.ParentNode;
                                    string stationDayName = string.Empty;
                                    if (profileNode.Attributes["DisplayName"] != null)
                                    {
                                        stationDayName = profileNode.Attributes["DisplayName"].Value;
                                    }
                                    if (!string.IsNullOrEmpty(stationDayName))
                                    {
                                        // The lookup runs before the name comparison, so the
                                        // station named by the profile must exist in deviceCtrlr.
                                        Row protRow = deviceCtrlr.getProfileRow(deviceCtrlr.GetStation(stationDayName), rowNumber);
                                        string channelDayName = protRow.Parent.Parent.displayName;
                                        if (strVAlues[1] == stationDayName)
                                        {
                                            matchFound = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!matchFound) return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Writes a C37.118 master station's events into a "Node_&lt;StationNo&gt;Events" element,
        /// creating it under the station node if absent. The station must be a C37118MasterStation,
        /// or the cast throws.
        /// </summary>
        public void insertPDCEventsOnLoad(Station station)
        {
            XmlNode destNode = null;
            stationNode = configNode.SelectSingleNode("//Node_" + station.StationNo);
            // The leading "//" makes this search the whole document, not only below stationNode.
            destNode = stationNode.SelectSingleNode("//Node_" + station.StationNo + "Events");
            if (destNode == null)
            {
                destNode = xmlDoc.CreateElement("Node_" + station.StationNo + "Events");
                appendChildNode(stationNode, destNode, 4);
                // The empty text node is added only when the element is new; a reused element
                // keeps its existing children.
                appendChildNode(destNode, xmlDoc.CreateTextNode(""), 4);
            }
            // Existing Event elements are not checked, so each call appends a fresh
            // "Event<EventID>" element for every event in the collection.
            foreach (PDCEvents PDCEvent in ((C37118MasterStation)station).EventCollection)
            {
                XmlElement PDCEventXml = xmlDoc.CreateElement("Event" + PDCEvent.EventID);
                appendChildNode(destNode, PDCEventXml, 5);
                insertParameters(PDCEventXml,PDCEvent.Parameters,6);
                appendChildNode(PDCEventXml, xmlDoc.CreateTextNode(""), 5);
            }
        }
        /// <summary>
        /// Copies each field of the event into the matching child of its "Event&lt;EventID&gt;"
        /// element, found below converterNode. Nothing changes if the parent or the event element
        /// is missing or has no children.
        /// </summary>
        public void updatePDCEvents(PDCEvents eventToModify)
        {
            C37118MasterStation station = (C37118MasterStation)eventToModify.Parent;
            string PDCEventParent = "Node_" + station.StationNo + "Events";
            // The parent element is searched from converterNode, which is set elsewhere and must
            // already point at the branch holding the station.
            XmlNode ParentNode = converterNode.SelectSingleNode(".//" + PDCEventParent);
            if (ParentNode != null)
            {
                // The name test is exact, so "Event5" does not match "Event50".
                XmlNode EventNode = ParentNode.SelectSingleNode(".//Event" + eventToModify.EventID);
                if (EventNode != null && EventNode.ChildNodes.Count > 0)
                {
                    // All thirteen child elements must exist; any one that is missing gives null,
                    // and the assignment below then throws.
                    XmlNode type = EventNode.SelectSingleNode(".//TYPE");
                    XmlNode condition = EventNode.SelectSingleNode(".//COND");
                    XmlNode descAttr = EventNode.SelectSingleNode(".//DESC");
                    XmlNode threshold = EventNode.SelectSingleNode(".//THRSHLD");
                    XmlNode severity = EventNode.SelectSingleNode(".//SVRTY");
                    XmlNode delay = EventNode.SelectSingleNode(".//DELAY");
                    XmlNode PMU = EventNode.SelectSingleNode(".//STN");
                    XmlNode PMUMeasurment = EventNode.SelectSingleNode(".//CHNM");
                    XmlNode NodeId = EventNode.SelectSingleNode(".//NODEID");
                    XmlNode refPMU = EventNode.SelectSingleNode(".//REFSTN");
                    XmlNode refPMUMeasurement = EventNode.SelectSingleNode(".//REFCHNM");
                    XmlNode refPMUNodeId = EventNode.SelectSingleNode(".//REFNODEID");
                    XmlNode isEnabled = EventNode.SelectSingleNode(".//ENABLED");
                    type.InnerText = eventToModify.EventType;
                    condition.InnerText = eventToModify.Operation;
                    descAttr.InnerText = eventToModify.Desc;
                    threshold.InnerText = eventToModify.Threshold;
                    severity.InnerText = eventToModify.Severity;
                    delay.InnerText = eventToModify.Delay;
                    PMU.InnerText = eventToModify.PMU;
                    PMUMeasurment.InnerText = eventToModify.PMUMeasurement;
                    NodeId.InnerText = eventToModify.PMUNodeID;
                    refPMU.InnerText = eventToModify.RefPMU;
                    refPMUMeasurement.InnerText = eventToModify.RefPMUMeasurement;
                    refPMUNodeId.InnerText = eventToModify.RefPMUNodeID;
                    isEnabled.InnerText = Convert.ToString(eventToModify.IsEnabled);
                }
            }
        }

        /// <summary>
        /// Deletes one event's element from its station's events element. An event element with no
        /// children is left in place.
        /// </summary>
        public void removePDCEvents(PDCEvents eventToDelete)
        {
            C37118MasterStation station = (C37118MasterStation)eventToDelete.Parent;
            string PDCEventParent = "Node_" + station.StationNo+"Events";
            XmlNode ParentNode = converterNode.SelectSingleNode(".//" + PDCEventParent);
            if (ParentNode != null)
            {
                XmlNode EventNode = ParentNode.SelectSingleNode(".//Event" + eventToDelete.EventID);
                if (EventNode != null && EventNode.ChildNodes.Count > 0)
                {
                    //Destroying the event node in XML
                    EventNode.ParentNode.RemoveChild(EventNode);
                }
            }

        }
        /// <summary>
        /// Clears every event of the station but keeps the events element itself. A later
        /// insertPDCEventsOnLoad therefore finds and reuses that element instead of creating a new
        /// one.
        /// </summary>
        public void removePDCEvents(C37118MasterStation station)
        {
            string PDCEventParent = "Node_" + station.StationNo + "Events";
            XmlNode ParentNode = converterNode.SelectSingleNode(".//" + PDCEventParent);
            if (ParentNode != null)
            {
                // RemoveAll also strips any attributes of the events element, along with its
                // children.
                ParentNode.RemoveAll();
            }
            
        }
    }
}
