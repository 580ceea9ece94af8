/*
 * Reads device-configuration XML into in-memory station objects through deviceCtrlr. It loads
 * profile rows with their special functions, triggers and trigger actions, report and GOOSE
 * control blocks, addresses and node data, then the row mappings (conversions) between stations.
 * ImportProfileRows fills two shared tables. loadingRowOffsetTable maps an imported row number to
 * the row numbers its points span. When isVersionCompatibleForRowUniqueness is false,
 * loadingRowNumberTable maps "stationNo$oldRow" to a newly allocated row number. logicExp and
 * loadConversion read these tables, so they see only rows whose stations were imported before
 * them.
 */
#region NameSpace Header

using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using EasyConnect.EasyConnectObjects.Protocols.Serial;
using System.Collections.Generic;
using EasyConnect.Configuration.DeviceMgmt;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.EasyConnectObjects.Protocols;

#endregion

#region DeviceXMLController Class
namespace EasyConnect.DBManagement.XMLManagement
{
    public partial class DeviceXMLController
    {
        #region private helper methods
        /// <summary>
        /// Called to Import the Profile Row Data 
        /// </summary>
        /// <param name="profileNode">profileNode</param>
        /// <param name="stationObj">stationObj</param>
        /// <param name="protocolType">protocolType</param>
        private void ImportProfileRows(XmlNode profileNode, GenericObject stationObj, string protocolType)
        {
            // Only element children named "Row<n>" are rows; the text after "Row" must parse as an
            // integer, or Convert.ToInt32 throws.
            foreach (XmlNode profileRowNode in profileNode.ChildNodes)
            {
                if (profileRowNode.NodeType == XmlNodeType.Element && profileRowNode.Name.StartsWith("Row"))
                {
                    // Both flags start at their plain values and are raised by the
                    // protocol-specific checks below before the row is loaded.
                    bool isDiagnostics = false;
                    GlobalData.RowType rowType = GlobalData.RowType.NORMAL;
                    Hashtable profileRowParams = getParameters(profileRowNode, GlobalData.ElementType.ProfileRow, protocolType);

                    //Fetching the row no
                    int rowNo = Convert.ToInt32(profileRowNode.Name.Replace("Row", string.Empty));

                    // offset is the number of extra points after the first. NPOINTS "5" gives
                    // offset 4, so imported row 10 spans rows 10 to 14.
                    int offset = 0;
                    if (profileRowParams.Contains("NPOINTS"))
                    {
                        //parameter values
                        //offset = 0 hence 1 point
                        //offset = 4 hence 5 points
                        offset = Convert.ToInt32(((Parameter)profileRowParams["NPOINTS"]).XmlInnerText) - 1;
                    }
                    else
                    {
                        //If point is not present, take it as 0.
                        offset = 0;
                    }
                    // The table is keyed by the imported row number alone, not by station. The
                    // first station that imports a given number fixes its span, and later rows
                    // with the same number leave it unchanged.
                    if (!loadingRowOffsetTable.ContainsKey(rowNo))
                    {
                        List<int> rowOffsetList = new List<int>();
                        //for scaled values
                        for (int i = 0; i <= offset; i++)
                        {
                            // Worked case: rowNo 10, offset 2 gives the list [10, 11, 12].
                            // loadConversion later finds the starting row of a point through this
                            // list.
                            rowOffsetList.Add(i + rowNo);
                        }
                        loadingRowOffsetTable.Add(rowNo, rowOffsetList);
                    }

                    // In the older, non-unique numbering each imported row is renumbered. The
                    // mapping is recorded so that logic expressions and conversions that refer to
                    // the old number can be redirected.
                    if (!isVersionCompatibleForRowUniqueness)
                    {

                        //Calculating the No of Points
                        long actualNoOfPoints = 1;
                        // A missing NPOINTS counts as one point, matching the offset 0 used above.
                        if (profileRowParams.ContainsKey("NPOINTS")) actualNoOfPoints = Convert.ToInt64(((Parameter)profileRowParams["NPOINTS"]).XmlInnerText);
                        // The parent Converter hands out the next free profile row number for a
                        // row of this many points, so numbering is shared across the converter's
                        // stations.
                        int newRowNo = ((Converter)stationObj.GetParent(GlobalData.ElementType.Converter)).GetNextProfileRowNo(actualNoOfPoints, false, null);

                        // Key format is station number, "$", old row number; station 3, row 10
                        // gives "3$10". logicExp and loadConversion build the same form.
                        string key = ((Station)stationObj).StationNo + "$" + rowNo;
                        // Removing first lets a repeated key overwrite the earlier mapping,
                        // because Add throws on a duplicate key.
                        if (loadingRowNumberTable.ContainsKey(key)) loadingRowNumberTable.Remove(key);
                        loadingRowNumberTable.Add(key, newRowNo);

                        // From here on the row is created under its new number. The offset table
                        // above still holds the imported number.
                        rowNo = newRowNo;
                    }


                    // DIAG equal to "1" marks a diagnostic row for any protocol; the checks below
                    // add protocol-specific cases.
                    if (profileRowParams.ContainsKey("DIAG") && ((Parameter)profileRowParams["DIAG"]).XmlInnerText == "1")
                        isDiagnostics = true;

                    if (protocolType == GlobalData.ProtocolList.getProtocol("IEC61850_Client") && profileRowParams.ContainsKey("DATA") && ((Parameter)profileRowParams["DATA"]).XmlInnerText == "Status Request")
                        isDiagnostics = true;

                    // For SEL_Master rows, ADDRESS is read without a ContainsKey check, so every
                    // such row must carry that parameter.
                    if (protocolType == GlobalData.ProtocolList.getProtocol("SEL_Master") && (((Parameter)profileRowParams["ADDRESS"]).XmlInnerText == "Diagnostic" || ((Parameter)profileRowParams["ADDRESS"]).XmlInnerText == "FileIndicator"))
                        isDiagnostics = true;

                    // ICCP_Peer rows count as diagnostic only when both conditions hold: ICCPTYPE
                    // is "State" and TAG1 is "SERVER_STATUS".
                    if (protocolType == GlobalData.ProtocolList.getProtocol("ICCP_Peer") && profileRowParams.ContainsKey("ICCPTYPE") && ((Parameter)profileRowParams["ICCPTYPE"]).XmlInnerText == "State" && profileRowParams.ContainsKey("TAG1") && ((Parameter)profileRowParams["TAG1"]).XmlInnerText == "SERVER_STATUS")
                        isDiagnostics = true;


                    // Only these seven protocols derive a row type from the parameters; all others
                    // keep NORMAL.
                    if (protocolType == GlobalData.ProtocolList.getProtocol("Courier_Master") || protocolType == GlobalData.ProtocolList.getProtocol("SEL_Master") || protocolType == GlobalData.ProtocolList.getProtocol("SPA_Master") || protocolType == GlobalData.ProtocolList.getProtocol("IEC_103_Master") || protocolType == GlobalData.ProtocolList.getProtocol("IEC61850_Client") || protocolType == GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master") || protocolType == GlobalData.ProtocolList.getProtocol("Modbus_RTU_Master"))
                        rowType = setRowtype(profileRowParams, protocolType);
                    // Logic expressions refer to other rows by number, so they are rewritten only
                    // when rows were renumbered. Rows they refer to must already be in
                    // loadingRowNumberTable.
                    if (protocolType == GlobalData.ProtocolList.getProtocol("LogicInterface_Master"))
                    {
                        if (!isVersionCompatibleForRowUniqueness)
                        {
                            // LOGXEXP is read directly, so each LogicInterface_Master row must
                            // have it.
                            string logXExp = ((Parameter)profileRowParams["LOGXEXP"]).XmlInnerText;
                            ((Parameter)profileRowParams["LOGXEXP"]).XmlInnerText = logicExp(logXExp);
                        }
                    }

                    // The Zigbee attribute is converted through GetCompatibleAttribute regardless
                    // of the numbering format.
                    if (protocolType == GlobalData.ProtocolList.getProtocol("Zigbee_SEP_Master"))
                    {
                        string ATR = ((Parameter)profileRowParams["ATR"]).XmlInnerText;
                        ((Parameter)profileRowParams["ATR"]).XmlInnerText = ZigbeeSEPMasterRowDataType.GetCompatibleAttribute(ATR);
                    }


                    // The row is created with the final row number. It is flagged modified so that
                    // it counts as changed after the import.
                    Row profileRow = deviceCtrlr.LoadProfileRow((Station)stationObj, profileRowParams, protocolType, rowNo, isDiagnostics, rowType, isPasteOperation);
                    profileRow.isModified = true;

                    //need to update G,L variable if it contains wrong/right text

                    if (stationObj.ElementType == GlobalData.ElementType.MasterStation && (Parameter)profileRowParams["NAME"] != null)
                    {
                        // The imported NAME is kept aside because LoadProfileRow may generate a
                        // different name. Segments of the imported name are then merged back into
                        // it.
                        string oldName = ((Parameter)profileRowParams["NAME"]).XmlInnerText;
                        // nameList receives the logic variable names the converter reports for
                        // this row. Imported segments that match one of them are not copied back.
                        List<string> nameList = new List<string>();
                        ((Converter)stationObj.GetParent(GlobalData.ElementType.Converter)).getLogicVariableNameList(profileRow, ref nameList);

                        // Segment-wise merge example: imported "Pump:Start", generated "GV1:R5".
                        // If "Start" is in nameList, the result is "Pump:R5".
                        string[] oldNameSplit = oldName.Split(':');
                        string[] newNameSplit = ((Parameter)profileRow.Parameters["NAME"]).XmlInnerText.Split(':');

                        // Assumes the generated name has at least as many ':' segments as the
                        // imported one. A shorter new name makes newNameSplit[i] go out of range.
                        // An empty imported name keeps the generated one.
                        for (int i = 0; i < oldNameSplit.Length; i++)
                        {
                            if (oldNameSplit[i] != string.Empty && !nameList.Contains(oldNameSplit[i]))
                            {
                                newNameSplit[i] = oldNameSplit[i];
                            }
                        }

                        // The merged segments are rejoined with ":" in their original order.
                        string modifiedName = String.Join(":", newNameSplit);

                        List<Parameter> updateRequiredParameters = new List<Parameter>();
                        // The name goes through ModifyParameter rather than a direct assignment,
                        // so the controller applies its usual modify handling.
                        deviceCtrlr.ModifyParameter(profileRow.Elementkey, ((Parameter)profileRow.Parameters["NAME"]), modifiedName, out updateRequiredParameters, GlobalData.UpdateType.MODIFY);
                    }

                    // Special functions sit two levels below the row: SPLFN* groups contain
                    // FUNCT_<n> elements. Each one is attached to the row just created.
                    foreach (XmlNode scaledNode in profileRowNode.ChildNodes)
                    {
                        if (scaledNode.NodeType == XmlNodeType.Element && scaledNode.Name.StartsWith("SPLFN"))
                        {
                            foreach (XmlNode splFunctNode in scaledNode.ChildNodes)
                            {
                                if (splFunctNode.NodeType == XmlNodeType.Element && splFunctNode.Name.StartsWith("FUNCT_"))
                                {
                                    Hashtable splFunctParams = getParameters(splFunctNode, GlobalData.ElementType.SFunctions, protocolType);
                                    // The function number is the integer after "FUNCT_", for
                                    // example FUNCT_3 gives 3.
                                    int splFunctNo = Convert.ToInt32(splFunctNode.Name.Replace("FUNCT_", string.Empty));
                                    deviceCtrlr.LoadSpecialFunction(profileRow, splFunctParams, protocolType, splFunctNo);
                                }
                            }
                        }
                    }
                }
            }
            // LogicEngineMaster and GlobalMaster stations are one level deeper in the tree, so the
            // Converter is four parents up instead of three. The logic variable list is refreshed
            // once, after all rows are loaded.
            if (stationObj.ProtocolType == GlobalData.ProtocolList.getProtocol("LogicEngineMaster") || stationObj.ProtocolType == GlobalData.ProtocolList.getProtocol("GlobalMaster"))
            {
                updateLogicVariableList((Converter)stationObj.Parent.Parent.Parent.Parent);
            }
            else updateLogicVariableList((Converter)stationObj.Parent.Parent.Parent);
        }

        /// <summary>
        /// Collects every substring that lies between an occurrence of Char and the next endChar.
        /// For "N3R10O+N4R2O" with 'N','R' it returns ["3","4"], and with 'R','O' it returns
        /// ["10","2"].
        /// </summary>
        private ArrayList indexOfAll(string logicExp, int type, char Char, char endChar)
        {

            ArrayList indexOfAll = new ArrayList(); ;
            int start = logicExp.IndexOf(Char);
            // end is searched from the start of the remaining text, so each Char must come before
            // its endChar with no earlier endChar.
            int end = logicExp.IndexOf(endChar);

            while (start != -1)
            {
                indexOfAll.Add(logicExp.Substring(start + 1, end - start - 1));
                // Cutting the text after the end marker moves the search on to the next pair.
                logicExp = logicExp.Substring(end + 1);
                start = logicExp.IndexOf(Char);
                end = logicExp.IndexOf(endChar);

            }
            return indexOfAll;
        }
        /// <summary>
        /// Replaces the row numbers in a logic expression with the renumbered rows
        /// </summary>
        /// <param name="logicdata">logic expression</param>
        /// <returns>logic expression with the new row numbers</returns>
        private string logicExp(string logicdata)
        {
            // Tags of the form N<station>R<row>O in the expression have their row numbers replaced
            // with the new numbers from loadingRowNumberTable. All other text is kept.
            string logicExpression = "";
            string logicLeftstring = "", logicRightstring = "";
            // rowNos and stationNo are paired by index: the k-th station tag belongs to the k-th
            // row tag.
            ArrayList rowNos = indexOfAll(logicdata, 1, 'R', 'O');
            ArrayList stationNo = indexOfAll(logicdata, 1, 'N', 'R');
            ArrayList rowNoValue = new ArrayList();

            for (int k = 0; k < stationNo.Count; k++)
            {
                // The key uses the same "station$row" form that ImportProfileRows stores, for
                // example "3$10".
                string key = stationNo[k].ToString() + "$" + rowNos[k].ToString();
                if (loadingRowNumberTable.ContainsKey(key))
                {
                    rowNoValue.Add(Convert.ToInt32(loadingRowNumberTable[key]));
                }

            }
            // The text up to and including the first 'R' is kept and the first new row number is
            // appended. The old digits are dropped because the remainder restarts at the next 'O'.
            logicExpression = logicdata.Substring(0, logicdata.IndexOf('R') + 1) + rowNoValue[0].ToString();
            logicRightstring = logicdata.Substring(logicdata.IndexOf('O'));

            int i = 1;
            // Trace with table {"3$10":25,"4$2":7}: "N3R10O+N4R2O" becomes "N3R25" + "O+N4R" + "7"
            // + "O", which is "N3R25O+N4R7O".
            while (logicRightstring.IndexOf('R') != -1)
            {
                logicLeftstring = logicRightstring.Substring(0, logicRightstring.IndexOf('R') + 1);
                // The leading 'O' is dropped first so that the next IndexOf('O') finds the 'O'
                // after the following row number, not the current one.
                logicRightstring = logicRightstring.Substring(1, logicRightstring.Length - 1);
                logicRightstring = logicRightstring.Substring(logicRightstring.IndexOf('O'));
                logicExpression = logicExpression + logicLeftstring + rowNoValue[i].ToString();
                i++;
            }
            // Whatever follows the last row tag is appended unchanged.
            logicExpression = logicExpression + logicRightstring;
            return logicExpression;
        }
        /// <summary>
        /// Called to Load the Conversion 
        /// </summary>
        /// <param name="tempXMLDoc">tempXMLDoc which hold the conversion details</param>
        private void loadConversion(XmlDocument tempXMLDoc)
        {
            // Mapping data sits under the first ID1 element anywhere in the document. Without it,
            // or with no children, nothing is loaded.
            XmlNode stationListNode = tempXMLDoc.SelectSingleNode("//ID1");

            if (stationListNode != null && stationListNode.ChildNodes.Count > 0)
            {
                int totalStations = 0;
                int processedStations = 0;
                foreach (XmlNode stationNode in stationListNode.ChildNodes)
                {
                    if (stationNode.NodeType == XmlNodeType.Element && (stationNode.Name.StartsWith("M") || stationNode.Name.StartsWith("S")))
                    {
                        totalStations++;
                    }
                }
                foreach (XmlNode stationNode in stationListNode.ChildNodes)
                {
                    string nodeType = string.Empty;
                    if (stationNode.NodeType == XmlNodeType.Element)
                    {
                        if (stationNode.Name.StartsWith("M")) nodeType = "M";
                        else if (stationNode.Name.StartsWith("S")) nodeType = "S";
                        else continue;
                        // The target station is identified by the number after the last "Node_" in
                        // its Name attribute; "…Node_12" gives node 12.
                        string stationNodeAttrVal = stationNode.Attributes["Name"].Value;
                        string nodeKey = stationNodeAttrVal.Substring(stationNodeAttrVal.LastIndexOf("Node_"));
                        uint nodeId = Convert.ToUInt32(nodeKey.Replace("Node_", string.Empty));
                        Station station = deviceCtrlr.GetStation(nodeId);

                        // Post-increment makes the first station report 0 %. With 4 stations the
                        // bar shows 0, 25, 50 and 75, then 100 after the loop.
                        GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingconversion + stationNode.Name + "\n" + stationNodeAttrVal, (processedStations++) * 100 / totalStations);

                        foreach (XmlNode rowNode in stationNode.ChildNodes)
                        {
                            string rowKey = string.Empty;
                            if (rowNode.NodeType == XmlNodeType.Element)
                            {
                                if (rowNode.Name.StartsWith("MRow")) rowKey = "MRow";
                                else if (rowNode.Name.StartsWith("SRow")) rowKey = "SRow";
                                else continue;
                                // Master rows are named MRow<n> and slave rows SRow<n>; the prefix
                                // is stripped to get the row number.
                                int rowNo = Convert.ToInt32(rowNode.Name.Replace(rowKey, string.Empty));

                                // In the older numbering the mapping refers to the imported row
                                // number, which is redirected to the number assigned during
                                // profile import.
                                if (!isVersionCompatibleForRowUniqueness)
                                {
                                    string key = nodeId + "$" + rowNo;
                                    if (loadingRowNumberTable.ContainsKey(key))
                                    {
                                        rowNo = Convert.ToInt32(loadingRowNumberTable[key]);
                                    }
                                }

                                // Finds the first row of the multi-point row that contains rowNo.
                                // If no list contains it, startingRowNo stays -1; if several do,
                                // the last match wins.
                                int startingRowNo = -1;
                                foreach (KeyValuePair<long, List<int>> item in loadingRowOffsetTable)
                                {
                                    if (item.Value.Contains(rowNo))
                                    {
                                        startingRowNo = Convert.ToInt32(item.Key);
                                    }
                                }

                                Row rowOfStation = null;

                                // Renumbered imports look up the remapped row directly. Otherwise
                                // the row is found through its starting row, so a mapping to any
                                // point of a multi-point row resolves to that row.
                                if (!isVersionCompatibleForRowUniqueness)
                                {
                                    rowOfStation = station.GetRow(rowNo);
                                }
                                else
                                {
                                    rowOfStation = station.GetRow(startingRowNo);
                                }


                                foreach (XmlNode mapNode in rowNode.ChildNodes)
                                {
                                    if (mapNode.NodeType != XmlNodeType.Element || !mapNode.Name.StartsWith("MAP"))
                                        continue;
                                    string nextNode = string.Empty;
                                    // The destination station is given by MNODE, or by SNODE when
                                    // MNODE is absent; its number is parsed like the source's.
                                    if (mapNode.Attributes["MNODE"] != null)
                                        nextNode = mapNode.Attributes["MNODE"].Value;
                                    else
                                        nextNode = mapNode.Attributes["SNODE"].Value;

                                    string nextNodeKey = nextNode.Substring(nextNode.LastIndexOf("Node_"));
                                    uint nextNodeId = Convert.ToUInt32(nextNodeKey.Replace("Node_", string.Empty));

                                    Station station2 = deviceCtrlr.GetStation(nextNodeId);
                                    if (station2 != null)
                                    {
                                        // A Mapping container is created on the destination
                                        // station the first time it receives a mapping.
                                        if (!station2.IsChildExists(GlobalData.ElementType.Mapping))
                                        {
                                            deviceCtrlr.LoadElement(station2, GlobalData.ElementType.Mapping, null, null, 0);
                                        }
                                        // srcRowNo tracks which source point each mapped row
                                        // reads. It starts at the mapped source row and advances
                                        // by the previous mapped row's point count.
                                        int mapRowNo = 0, nPoints = 0, srcRowNo = rowNo;
                                        Hashtable mappedRowProps = null;
                                        foreach (XmlNode mappedRowNode in mapNode.ChildNodes)
                                        {
                                            if (mappedRowNode.NodeType != XmlNodeType.Element || !mappedRowNode.Name.StartsWith("Row"))
                                                continue;

                                            // Example: source row 10 with mapped rows of NPOINTS 3
                                            // and then 2 gives source points 10 and 13.
                                            srcRowNo = srcRowNo + nPoints;
                                            mapRowNo = Convert.ToInt32(mappedRowNode.Name.Replace("Row", string.Empty));
                                            mappedRowProps = getParameters(mappedRowNode, GlobalData.ElementType.MappedRow);
                                            if (mappedRowProps.Contains("NPOINTS"))
                                            {
                                                nPoints = Convert.ToInt32(((Parameter)mappedRowProps["NPOINTS"]).XmlInnerText);
                                            }
                                            else
                                            {
                                                // A mapped row without NPOINTS takes one point, so
                                                // the next mapped row starts one further.
                                                nPoints = 1;
                                            }
                                            // The mapped row is attached to the destination
                                            // station and linked to the source row's element key
                                            // and the computed source point.
                                            deviceCtrlr.LoadMappedRow(station2, rowOfStation.Elementkey, mappedRowProps, mapRowNo, srcRowNo);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                GeneralForms.fclsPrgBar.UpdateProgress(Resource.loadingconversion, 100);
            }
        }

        private void loadTriggerAndTriggerActions(XmlNode stationNode, GenericObject stationObj, string protocolType)
        {
            // Triggers are read from a descendant named after the station element plus "Trigger";
            // station element "M1" gives "M1Trigger".
            XmlNode triggerListNode = stationNode.SelectSingleNode(".//" + stationNode.Name + "Trigger");
            if (triggerListNode != null)
            {
                foreach (XmlNode triggerNode in triggerListNode.ChildNodes)
                {
                    if (triggerNode.NodeType != XmlNodeType.Element || !triggerNode.Name.StartsWith("Trigger"))
                        continue;
                    // The trigger number is the integer after "Trigger" and is also used to find
                    // this trigger's procedure node below.
                    int triggerNo = Convert.ToInt32(triggerNode.Name.Replace("Trigger", string.Empty));
                    Hashtable triggerProps = getParameters(triggerNode, GlobalData.ElementType.Trigger, protocolType);
                    GenericObject triggerObj = deviceCtrlr.LoadElement(stationObj, GlobalData.ElementType.Trigger, protocolType, triggerProps, Convert.ToUInt32(triggerNo));

                    // Actions for trigger n are under <Station>TriggerProcedure/TriggerProc<n>,
                    // and they become children of the trigger object just loaded.
                    XmlNode tpNode = stationNode.SelectSingleNode(".//" + stationNode.Name + "TriggerProcedure/TriggerProc" + triggerNo);
                    if (tpNode != null)
                    {
                        foreach (XmlNode taNode in tpNode.ChildNodes)
                        {
                            if (taNode.NodeType != XmlNodeType.Element || !taNode.Name.StartsWith("TriggerAction"))
                                continue;
                            int actionNo = Convert.ToInt32(taNode.Name.Replace("TriggerAction", string.Empty));
                            Hashtable actionProps = getParameters(taNode, GlobalData.ElementType.TriggerAction, protocolType);
                            deviceCtrlr.LoadElement(triggerObj, GlobalData.ElementType.TriggerAction, protocolType, actionProps, Convert.ToUInt32(actionNo));
                        }
                    }
                }
            }
        }
        //load report control blocks
        private void loadRCB(XmlNode stationNode, GenericObject stationObj, string protocolType)
        {
            // Report control blocks are the RCB children of NPRM/RPRM under the station node.
            XmlNode rcbListNode = stationNode.SelectSingleNode(".//NPRM/RPRM");
            if (rcbListNode != null)
            {
                foreach (XmlNode rcbNode in rcbListNode.ChildNodes)
                {
                    if (rcbNode.Name == "RCB")
                    {
                        // The RCB number comes from the first child's text of the form "Rcb_<n>",
                        // so that text must come first in the element.
                        int rcbNo = Convert.ToInt32(rcbNode.FirstChild.Value.Trim().Replace("Rcb_", string.Empty));
                        Hashtable rcbProps = getParameters(rcbNode, GlobalData.ElementType.RCB, protocolType);
                        ReportControlBlock rptCtrlBlock = (ReportControlBlock)deviceCtrlr.LoadElement(stationObj, GlobalData.ElementType.RCB, protocolType, rcbProps, Convert.ToUInt32(rcbNo));
                        XmlNode datasetNode = rcbNode.SelectSingleNode(".//DataSet");

                        if (datasetNode != null)
                        {
                            // The dataset name and its FCDA tags are taken only when the DataSet
                            // carries a Name attribute, and only then is ModifyElement called to
                            // apply them.
                            if (datasetNode.Attributes["Name"] != null)
                            {
                                rptCtrlBlock.DatasetNeme = Convert.ToString(datasetNode.Attributes["Name"].Value);

                                foreach (XmlNode pnode in datasetNode.ChildNodes)
                                {
                                    if (pnode.NodeType == XmlNodeType.Element && pnode.Name == "P")
                                    {
                                        // Each P element under the dataset adds one FCDA tag, in
                                        // document order, with surrounding whitespace removed.
                                        rptCtrlBlock.FcdaTags.Add(pnode.InnerText.Trim());
                                    }
                                }
                                ModifyElement(rptCtrlBlock);
                            }
                        }
                    }
                }
            }
        }
        //load GOOSE control blocks
        private void loadGCB(XmlNode stationNode, GenericObject stationObj, string protocolType)
        {
            // IEC61850 client slave stations use PGPRM/PGCB with DATELMS/P dataset entries.
            // IEC61850 server master stations use GPRM/GCB with DataSet/E entries. All other cases
            // load only numbered GCB parameters.
            if (protocolType == GlobalData.ProtocolList.getProtocol("IEC61850_Client") && stationObj.ElementType == GlobalData.ElementType.SlaveStation)
            {
                XmlNode gcbListNode = stationNode.SelectSingleNode(".//NPRM/PGPRM");
                if (gcbListNode != null)
                {
                    foreach (XmlNode gcbNode in gcbListNode.ChildNodes)
                    {
                        if (gcbNode.Name == "PGCB")
                        {
                            // Client-side GOOSE blocks are all loaded with number 0; they are
                            // distinguished by the PGCBName read after loading.
                            int GcbNo = 0;
                            Hashtable gcbProps = getParameters(gcbNode, GlobalData.ElementType.GCB, protocolType);

                            GCB gooseCtrlBlock = (GCB)deviceCtrlr.LoadElement(stationObj, GlobalData.ElementType.GCB, protocolType, gcbProps, Convert.ToUInt32(GcbNo));

                            XmlNode datasetNode = gcbNode.SelectSingleNode(".//DATELMS");
                            if (datasetNode != null)
                            {
                                foreach (XmlNode pnode in datasetNode.ChildNodes)
                                {
                                    if (pnode.NodeType == XmlNodeType.Element && pnode.Name == "P")
                                    {
                                        gooseCtrlBlock.DatasetTags.Add(pnode.InnerText.Trim());
                                    }
                                }
                                // The block name comes from the loaded parameters and is passed to
                                // ModifyElement together with the collected dataset tags.
                                string name = ((Parameter)gooseCtrlBlock.Parameters["PGCBName"]).XmlInnerText.Trim();
                                ModifyElement(gooseCtrlBlock, name);
                            }
                        }
                    }
                }
            }
            else if (protocolType == GlobalData.ProtocolList.getProtocol("IEC61850_Server") && stationObj.ElementType == GlobalData.ElementType.MasterStation)
            {
                XmlNode gcbListNode = stationNode.SelectSingleNode(".//NPRM/GPRM");
                if (gcbListNode != null)
                {
                    foreach (XmlNode gcbNode in gcbListNode.ChildNodes)
                    {
                        if (gcbNode.Name == "GCB")
                        {
                            int GcbNo = 0;
                            // For the server case the parameters are built directly from child
                            // elements that have a Type attribute, keyed by that Type.
                            Hashtable gcbProps = new Hashtable();
                            foreach (XmlNode param in gcbNode.ChildNodes)
                            {

                                if (param.NodeType == XmlNodeType.Element && param.Attributes["Type"] != null)
                                {
                                    Parameter prmt = new Parameter();

                                    prmt.XmlNodeName = param.Name;
                                    prmt.XmlInnerText = param.InnerText;

                                    prmt.Key = param.Attributes["Type"].Value;

                                    // Hashtable.Add throws if two children of one GCB share the
                                    // same Type value.
                                    gcbProps.Add(prmt.Key, prmt);
                                }
                            }

                            GCB gooseCtrlBlock = (GCB)deviceCtrlr.LoadElement(stationObj, GlobalData.ElementType.GCB, protocolType, gcbProps, Convert.ToUInt32(GcbNo));

                            XmlNode datasetNode = gcbNode.SelectSingleNode(".//DataSet");
                            if (datasetNode != null)
                            {
                                foreach (XmlNode pnode in datasetNode.ChildNodes)
                                {
                                    if (pnode.NodeType == XmlNodeType.Element && pnode.Name == "E")
                                    {
                                        gooseCtrlBlock.DatasetTags.Add(pnode.InnerText.Trim());
                                    }
                                }
                                // The name is taken from GCB_NAME, so the GCB element must contain
                                // a child with that Type.
                                string name = ((Parameter)gooseCtrlBlock.Parameters["GCB_NAME"]).XmlInnerText.Trim();

                                ModifyElement(gooseCtrlBlock, name);
                            }

                        }
                    }
                }
            }
            else
            {
                XmlNode gcbListNode = stationNode.SelectSingleNode(".//NPRM/GPRM");
                if (gcbListNode != null)
                {
                    foreach (XmlNode gcbNode in gcbListNode.ChildNodes)
                    {
                        if (gcbNode.Name == "GCB")
                        {
                            // In other protocols the GCB number comes from the first child's text
                            // "Gcb_<n>", and no dataset is read.
                            int GcbNo = Convert.ToInt32(gcbNode.FirstChild.Value.Trim().Replace("Gcb_", string.Empty));
                            Hashtable gcbProps = getParameters(gcbNode, GlobalData.ElementType.GCB, protocolType);

                            deviceCtrlr.LoadElement(stationObj, GlobalData.ElementType.GCB, protocolType, gcbProps, Convert.ToUInt32(GcbNo));
                        }
                    }
                }
            }
        }
        //load addresses
        private void loadAddress(XmlNode stationNode, GenericObject stationObj, string protocolType)
        {
            // Addresses are the ADDR<n> children of the first NPRM descendant of the station node.
            XmlNode addressListNode = stationNode.SelectSingleNode(".//NPRM");
            if (addressListNode != null)
            {
                foreach (XmlNode addressNode in addressListNode.ChildNodes)
                {
                    if (addressNode.NodeType == XmlNodeType.Element && addressNode.Name.StartsWith("ADDR"))
                    {
                        // The address number is the integer after "ADDR" and becomes the element
                        // number passed to LoadElement.
                        int addressNo = Convert.ToInt32(addressNode.Name.Replace("ADDR", string.Empty));
                        Hashtable addressProps = getParameters(addressNode, GlobalData.ElementType.Address, protocolType);
                        deviceCtrlr.LoadElement(stationObj, GlobalData.ElementType.Address, protocolType, addressProps, Convert.ToUInt32(addressNo));
                    }
                }
            }
        }
        //load node datas
        private void loadNodeDatas(XmlNode stationNode, GenericObject stationObj, string protocolType)
        {
            // Each direct child whose name starts with "Data" contributes one node-data element,
            // taken from its first SNPRM descendant.
            foreach (XmlNode datasetNode in stationNode.ChildNodes)
            {
                if (datasetNode.NodeType == XmlNodeType.Element && datasetNode.Name.StartsWith("Data"))
                {
                    XmlNode nodeDataNode = datasetNode.SelectSingleNode(".//SNPRM");
                    Hashtable nodeDataProps = getParameters(nodeDataNode, GlobalData.ElementType.NodeData, protocolType);
                    // Every node-data element is loaded with number 0.
                    deviceCtrlr.LoadElement(stationObj, GlobalData.ElementType.NodeData, protocolType, nodeDataProps, 0);
                }
            }
        }
        #endregion
    }
}
#endregion
