/*
 * Defines the station object for a Zigbee SEP master node. It attaches itself to a parent object,
 * builds a fixed set of configuration parameters, validates user edits to them, rejects rows that
 * duplicate an existing attribute, and supplies one default row. The constructor must run
 * InitRowColIndexTable before InitializeParameters, because every parameter looks up its grid
 * column in rowColIndexTable by key. Edits arrive through ModifyParameter, which checks hex
 * formats and then writes both the displayed cell text and the stored XML text. IsRowOverlapped
 * reports a conflict by throwing rather than by returning true.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;
using System.Xml;
using System;
using System.Text.RegularExpressions;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Parameters, ChildList, StationNo and the overridden methods come from Station or its
    /// ancestors; each instance becomes a child of the object passed to its constructor.
    /// </summary>
    class ZigbeeSEPMasterStation:Station
    {
        /// <summary>
        /// Maps each parameter key to its grid column; it is filled once by InitRowColIndexTable
        /// and read while InitializeParameters assigns RowColIndex.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Constructing a station also attaches it, because it appends itself to parent.ChildList.
        /// A null parent throws at the first dereference, before anything is added.
        /// </summary>
        public ZigbeeSEPMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;            
            ProtocolType = ProtocolList.getProtocol("Zigbee_SEP_Master");
            ProtocolName = ProtocolList.getProtocolName("Zigbee_SEP_Master");
            // The element key is built from the parent's device id together with this station's
            // element and protocol types.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            StationNo = stationNo;
            // Example: stationNo 3 gives Name and displayName "Node_3", and the same number
            // becomes the XML text of the NODENO parameter.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            Parent.ChildList.Add(this);
            // Order matters: InitializeParameters indexes rowColIndexTable for every key, so the
            // table must exist before it runs.
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Assigns grid columns 0 to 6 in the order listed, so NSTATE is column 0 and METTYPE is
        /// column 6, and reordering these Add calls moves the columns. NODENO, DIAGPTEVNT and
        /// STATCHNGEVNT all get -1 instead of a position in that sequence. Every key used in
        /// InitializeParameters must appear here, or the lookup there throws KeyNotFoundException.
        /// </summary>
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int rowColIndex = 0;
            rowColIndexTable.Add("NSTATE", rowColIndex++);
            rowColIndexTable.Add("EXTPID", rowColIndex++);
            rowColIndexTable.Add("LK", rowColIndex++);
            rowColIndexTable.Add("MACID", rowColIndex++);
            rowColIndexTable.Add("NTID", rowColIndex++);
            rowColIndexTable.Add("MTYPE", rowColIndex++);
            rowColIndexTable.Add("METTYPE", rowColIndex++);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("DIAGPTEVNT", -1);
            rowColIndexTable.Add("STATCHNGEVNT", -1);
        }        
        /// <summary>
        /// Builds ten parameters in an XML order that differs from the grid column order: NODENO,
        /// NSTATE, EXTPID, LK, NTID, MACID, MTYPE, METTYPE, DIAGPTEVNT, STATCHNGEVNT. For example,
        /// MACID is grid column 3 but XmlIndex 5.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // Running counter for XmlIndex. Because of the post-increment, each XmlNodeName is one
            // above its XmlIndex.
            int xmlIndex = 0;

            param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "";
            // The node number is held only in the XML text; the cell stays empty and disabled, so
            // it cannot be edited in the grid.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            // Trace: xmlIndex 0 is stored as XmlIndex 0 and then becomes 1, so this node is named
            // "P1". The last parameter ends at XmlIndex 9 with the name "P10".
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P"+(xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NSTATE";
            // For combo boxes, CellValue holds the display text and XmlInnerText holds the mapped
            // value from DisplayList. "Active" pairs with "1", so the two defaults must be changed
            // together.
            param.CellValue = "Active";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Active", "1"));
            param.DisplayList.Add(new ComboBoxRange("Inactive", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EXTPID";
            // The default is eight space-separated hex bytes, the same shape ModifyParameter
            // enforces for EXTPID and MACID. For text boxes the XML text is a copy of the cell
            // text.
            param.CellValue = "00 50 C2 70 00 00 00 00";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Extended PANID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LK";
            // Sixteen hex bytes, matching the sixteen-group pattern that ModifyParameter checks
            // for LK.
            param.CellValue = "00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Key";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NTID";
            // Four hex digits with no spaces, the only form ModifyParameter accepts for NTID.
            param.CellValue = "FFFF";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Network Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MACID";
            // Eight bytes like EXTPID, and checked against the same pattern.
            param.CellValue = "3C 00 00 00 00 00 00 00";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IEEE Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MTYPE";
            // The display text "Little Endian" is stored as "0"; keep CellValue and XmlInnerText
            // on the same DisplayList pair.
            param.CellValue = "Little Endian";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Little Endian", "0"));
            param.DisplayList.Add(new ComboBoxRange("Big Endian", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Byte Order";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "METTYPE";
            // "Single Phase" pairs with "0" in DisplayList, and that is the XML default below.
            param.CellValue = "Single Phase";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Single Phase", "0"));
            param.DisplayList.Add(new ComboBoxRange("Three Phase", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIAGPTEVNT";
            // A disabled text cell with empty display text; its XML value is set to "0" here.
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STATCHNGEVNT";
            // Set up the same way as DIAGPTEVNT. As the last parameter it gets XmlIndex 9 and node
            // name "P10".
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event on Quality Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlIndex).ToString();
            Parameters.Add(param.Key, param);
        }        
        /// <summary>
        /// Validates only EXTPID, MACID, LK and NTID; any other key, including the combo-box keys,
        /// is stored without a check. On a failed check it shows a message box and returns false,
        /// leaving the parameter unchanged. On success it updates both the cell text and the XML
        /// text and returns true. changedParamList is always returned empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            string regEx;
            if (param.Key == "EXTPID" || param.Key == "MACID")
            {
                // Anchored pattern of exactly eight two-digit hex groups separated by single
                // spaces, in either letter case. Example: "00 50 c2 70 00 00 00 00" passes and is
                // stored as typed. "0050C27000000000", seven groups, or a double space all fail.
                regEx = @"^[0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2}$";
                if (!Regex.IsMatch(newXmlValue, regEx))
                {
                    MessageBox.Show(Resource.enteravalid + " " + param.HeaderText + " " +Resource.value, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (param.Key == "LK")
            {
                // Same shape as the pattern above, but with sixteen groups. A 16-byte value
                // without spaces, or one with only 15 groups, fails.
                regEx = @"^[0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2} [0-9A-Fa-f]{2}$";
                if (!Regex.IsMatch(newXmlValue, regEx))
                {
                    MessageBox.Show(Resource.enteravalid + " " + param.HeaderText + " " + Resource.value, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            if (param.Key == "NTID")
            {
                // Exactly four hex digits: "FFFF" and "1a2b" pass, while "FFF", "0xFF" and "12 34"
                // fail.
                regEx = @"^[0-9A-Fa-f]{4}$";
                if (!Regex.IsMatch(newXmlValue, regEx))
                {
                    // Uses different resource text from the byte-string checks, wording the error
                    // as a range rather than a generic invalid value.
                    MessageBox.Show(Resource.enter +" " + param.HeaderText + " " + Resource.valuebetween0000toffff, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // Reached only after validation passes. CellValue is derived from the new XML value
            // through the parameter's GetDisplayValue rather than copied, and then XmlInnerText
            // takes the raw value, so both change together on an accepted edit.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;            
            return true;
        }        
        /// <summary>
        /// Compares the given row with every other Row child of this station. Two rows conflict
        /// only when their ATST XML texts are equal and name one of the twelve listed sets, and
        /// their ATR XML texts are equal and name one of the listed attributes. Values outside
        /// those lists never conflict. A conflict is reported by throwing, so this method never
        /// returns true, and callers must catch the exception to detect a conflict.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {            
            overlapWith = null;
            foreach (GenericObject child in ChildList)
            {
                // Skips children that are not rows and skips the row being checked, so a row
                // already in ChildList does not match itself.
                if (!(child is Row) || child == row)
                    continue;

                // Each clause requires both rows to hold the same listed set name, matched exactly
                // and case-sensitively. Example: "Maximum Demand" on both rows moves on to the
                // attribute test, but "Maximum Demand" against "Meter Status" does not.
                if ((((Parameter)child.Parameters["ATST"]).XmlInnerText == "Meter Information" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Meter Information")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Cumulative Active Energy" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Cumulative Active Energy")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Maximum Demand" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Maximum Demand")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Billing History" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Billing History")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Tamper Informations" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Tamper Informations")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Time Zone wise Active Energy" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Time Zone wise Active Energy")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Time Zone wise Maximum Demand" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Time Zone wise Maximum Demand")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Reading Information Set" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Reading Information Set")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Meter Status" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Meter Status")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Formatting" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Formatting")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Load Profile" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Load Profile")
                        || (((Parameter)child.Parameters["ATST"]).XmlInnerText == "Power On/Off" && ((Parameter)row.Parameters["ATST"]).XmlInnerText == "Power On/Off"))
                {
                    // The same test on ATR, made regardless of which set matched. Example: "Tamper
                    // 3" on both rows conflicts, while "Tamper 3" against "Tamper 13" does not. A
                    // name missing from this list is allowed even when both rows hold it.
                    if ((((Parameter)child.Parameters["ATR"]).XmlInnerText == "Serial Number" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Serial Number")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Make Code" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Make Code")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Meter Time" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Meter Time")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Meter Information Update" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Meter Information Update")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Maximum Demand Of Current Month" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Maximum Demand Of Current Month")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Maximum Demand Of Current Month Timestamp" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Maximum Demand Of Current Month Timestamp")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 1" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 1")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 2" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 2")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 3" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 3")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 4" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 4")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 5" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 5")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 6" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 6")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 7" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 7")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 8" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 8")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 9" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 9")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 10" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 10")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 11" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 11")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 12" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 12")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 13" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 13")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 14" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 14")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Tamper 15" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Tamper 15")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Cumulative Active Energy Of Current Month" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Cumulative Active Energy Of Current Month")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Billing History" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Billing History")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ1 Active Energy" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ1 Active Energy")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ2 Active Energy" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ2 Active Energy")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ3 Active Energy" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ3 Active Energy")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ4 Active Energy" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ4 Active Energy")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ1 Maximum Demand" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ1 Maximum Demand")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ2 Maximum Demand" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ2 Maximum Demand")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ3 Maximum Demand" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ3 Maximum Demand")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ4 Maximum Demand" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ4 Maximum Demand")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ1 Maximum Demand Timestamp" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ1 Maximum Demand Timestamp")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ2 Maximum Demand Timestamp" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ2 Maximum Demand Timestamp")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ3 Maximum Demand Timestamp" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ3 Maximum Demand Timestamp")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ4 Maximum Demand" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ4 Maximum Demand")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "TZ4 Maximum Demand Timestamp" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "TZ4 Maximum Demand Timestamp")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Current Summation Delivered" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Current Summation Delivered")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Status" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Status")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Unit of Measure" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Unit of Measure")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Summation Formatting" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Summation Formatting")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Metering Device Type" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Metering Device Type")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Load Profile" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Load Profile")
                        || (((Parameter)child.Parameters["ATR"]).XmlInnerText == "Power On/Off" && ((Parameter)row.Parameters["ATR"]).XmlInnerText == "Power On/Off"))
                    {
                        // overlapWith is set before the throw and names the first conflicting
                        // child in ChildList order.
                        overlapWith = (Row)child;
                        // The message depends on which row is a profile row: a profile row
                        // clashing with a mapping row, a mapping row clashing with a profile row,
                        // or two rows of the same kind.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedattributeisalreadyconfiguredinthemapping);
                        }
                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedattributeisalreadyconfiguredintheprofile);
                        }
                        else
                        {
                            throw new Exception(Resource.theselectedattributeisalreadyconfigured);
                        }
                    }
                }
            }
            // Reached only when no other row conflicts.
            return false;            
        }
        /// <summary>
        /// Supplies exactly one default ZigbeeSEPMasterRow. The row is saved under this station
        /// with the number returned by GetNextRowNo(true) before the list is returned.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> rows = new List<Row>();
            Row row = new ZigbeeSEPMasterRow((Station)this, true, true);            
            row.Save(this, GetNextRowNo(true), false);
            rows.Add(row);
            return rows;
        }
    }
}
