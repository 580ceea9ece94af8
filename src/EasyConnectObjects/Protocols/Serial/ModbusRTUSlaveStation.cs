/*
 * Models one Modbus RTU slave node under a parent element. The constructor registers the node in
 * its parent's child list, builds a table of grid positions, and then creates a fixed set of ten
 * station parameters that read from that table. ModifyParameter keeps the event-related parameters
 * in step with the Event setting. IsRowOverlapped and the auto-mapping helpers scan the station's
 * child rows and turn each row's Start, NPOINTS, OT, FT and FORMAT values into address spans.
 * Overlap checking reports a clash by throwing, while the auto-mapping side gathers the spans
 * already in use into a list sorted by start address.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Rows are found only through ChildList, so a row is seen by the overlap and used-address
    /// scans only once it has been added to that list.
    /// </summary>
    class ModbusRTUSlaveStation : Station
    {
        /// <summary>
        /// Maps each parameter key to the RowColIndex it gets in InitializeParameters. The editable
        /// keys get 0 to 6 in insertion order, and the three fixed keys all get -1. The table is
        /// filled once per object by InitRowColIndexTable.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Names the node "Node_" plus the station number, so station 3 becomes "Node_3". It links
        /// itself to the parent in both directions and only then creates the table and the
        /// parameters. InitRowColIndexTable has to run before InitializeParameters, because that
        /// method looks up every key in the table and would fail on a null table.
        /// </summary>
        public ModbusRTUSlaveStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("Modbus_RTU_Slave");
            ProtocolName = ProtocolList.getProtocolName("Modbus_RTU_Slave");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key is built from the element type, the protocol type and the parent's device
            // ID, so it comes from the parent rather than from the station number.
            Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType,deviceId);
            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;

            Parent = parent;
            // The node joins the parent's ChildList here, while its parameter set is still empty
            // until the last call below.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }     

        /// <summary>
        /// The counter starts at 0 and rises in Add order: NADDRESS 0, CTMOUT 1, TSYNC 2, EVENT 3,
        /// EBA 4, EMBA 5, EQS 6. Inserting a key in the middle shifts every later index by one.
        /// Dictionary.Add throws on a repeated key, so each key may appear only once.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("NADDRESS",    index++);
            rowColIndexTable.Add("CTMOUT",     index++);
            rowColIndexTable.Add("TSYNC", index++);
            rowColIndexTable.Add("EVENT",       index++);
            rowColIndexTable.Add("EBA", index++);
            rowColIndexTable.Add("EMBA", index++);
            rowColIndexTable.Add("EQS", index++);

            // NODENO, NSTATE and COMTYPE all share -1 instead of taking a position in the 0-based
            // sequence.
            rowColIndexTable.Add("NODENO",      -1);
            rowColIndexTable.Add("NSTATE",      -1);
            rowColIndexTable.Add("COMTYPE",     -1);
        }

        /// <summary>
        /// Creates ten parameters. Their XmlIndex runs 0 to 9 and their XmlNodeName runs P1 to P10
        /// in creation order, and each Key matches its "Type" XML attribute. XmlIndex order differs
        /// from RowColIndex order: NODENO and NSTATE come first in the XML but have RowColIndex -1.
        /// Each RowColIndex is looked up in rowColIndexTable, so a new parameter needs a matching
        /// table entry first, or the indexer throws KeyNotFoundException.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number comes from StationNo, which the constructor sets before calling this
            // method.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The node address accepts 1 to 254 and starts at 1 in both the cell and the XML.
            param.DisplayList.Add(new TextBoxRange(1, 254)); 
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Node Address (1 - 254)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NADDRESS");
            param.RowColIndex = rowColIndexTable["NADDRESS"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "NADDRESS";
            Parameters.Add("NADDRESS", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The timeout accepts 0 to 4294967 seconds and starts at 1.
            param.DisplayList.Add(new TextBoxRange(0, 4294967));     
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Command Timeout (0 - 4294967 sec)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CTMOUT");
            param.RowColIndex = rowColIndexTable["CTMOUT"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "CTMOUT";
            Parameters.Add("CTMOUT", param);

            // The cell and the XML hold different forms of the same choice, paired by the two
            // ComboBoxRange entries: "False"/"True" in the cell, "0"/"1" in the XML. The default
            // is "False" with XML "0".
            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Time Synchronization";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TSYNC");
            param.RowColIndex = rowColIndexTable["TSYNC"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "TSYNC";
            Parameters.Add("TSYNC", param);

            // Event starts disabled (XML "0"), which matches the three event parameters below
            // being created with their cells disabled. ModifyParameter enables those cells once
            // Event's XML becomes "1".
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));    
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EVENT");
            param.RowColIndex = rowColIndexTable["EVENT"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "EVENT";
            Parameters.Add("EVENT", param);

            // The event buffer address shows a blank cell but holds XML "0", with a range of 0 to
            // 65535. The cell stays disabled until Event is enabled.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));             
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Buffer Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EBA");
            param.RowColIndex = rowColIndexTable["EBA"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "EBA";
            Parameters.Add("EBA", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));             
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Monitoring Bit Address";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "EMBA");
            param.RowColIndex = rowColIndexTable["EMBA"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "EMBA";
            Parameters.Add("EMBA", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));              
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Event Queue Size (1 - 65535)";
            // XmlInnerText is copied from CellValue, which was set to string.Empty above, so the
            // queue size starts with an empty XML value. ModifyParameter writes "1" once Event is
            // enabled outside LOAD mode.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "EQS");
            param.RowColIndex = rowColIndexTable["EQS"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "EQS";
            Parameters.Add("EQS", param);

            // COMTYPE has no header text and a fixed XML value of "1", and it comes last at
            // XmlIndex 9.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "COMTYPE");
            param.RowColIndex = rowColIndexTable["COMTYPE"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "COMTYPE";
            Parameters.Add("COMTYPE", param);
        }

        /// <summary>
        /// For any key, stores the new XML value and its display form (from GetDisplayValue) in the
        /// parameter, and returns true in every case. Only EVENT has side effects: EBA, EMBA and
        /// EQS are enabled exactly when the new value is "1", and they are returned in
        /// changedParamList so the caller can refresh them. For any other key the list comes back
        /// empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            switch(param.Key)
            {
                case "EVENT":
                    Parameter param1 = (Parameter)Parameters["EBA"];
                    Parameter param2 = (Parameter)Parameters["EMBA"];
                    Parameter param3 = (Parameter)Parameters["EQS"];
                    // The chained assignment gives all three the same flag. Any XML value other
                    // than "1", including "0" or an empty string, disables them.
                    param3.IsCellEnabled = param2.IsCellEnabled = param1.IsCellEnabled = (newXmlValue == "1" ? true : false);
                    // Outside LOAD, toggling resets EQS: enabling sets its cell and XML to "1",
                    // and disabling clears both to empty. In LOAD mode the queue size read back is
                    // kept. EBA and EMBA keep their values here; only their enabled state changes.
                    if (mode != UpdateType.LOAD)
                        param3.CellValue = param3.XmlInnerText = param3.IsCellEnabled ? "1" : string.Empty;
                    changedParamList.Add(param1);
                    changedParamList.Add(param2);
                    changedParamList.Add(param3);
                    break;
            }
            return true;
        }

        /// <summary>
        /// Checks this row's span against the other rows in ChildList and returns false when
        /// nothing clashes. A clash is never reported by returning true. Instead the method sets
        /// overlapWith to the other row and throws, with a message chosen by which of the two is a
        /// profile row. Start and NPOINTS must hold integer text, because Convert.ToInt64 throws
        /// FormatException on anything else, including an empty string.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            // The factor 16 is used only for register rows below, where each 1-based start address
            // becomes a 0-based position scaled by 16.
            int factor = 16;
            Parameter paramStart = (Parameter)row.Parameters["Start"];
            // The allowed range is taken from the first entry of the row's Start DisplayList, so
            // that entry must be a TextBoxRange.
            TextBoxRange rangeReqd = (TextBoxRange)paramStart.DisplayList[0];
            long curStart = Convert.ToInt64(paramStart.XmlInnerText);
            long curEnd = (curStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText)) - 1;
            long currentStart = -1;
            long currentEnd = -1;

            int multFactor = GetMultiplyFactor(((Parameter) row.Parameters["OT"]).XmlInnerText, ((Parameter)row.Parameters["FORMAT"]).XmlInnerText);
            // Overwrites the end computed just above with start plus NPOINTS times width, minus
            // one. For example, Start 100, NPOINTS 10 and OT "Double Indications" give width 2 and
            // end 119. Only this end is compared with the range, so the lower bound of the range
            // is not checked.
            curEnd = curStart + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multFactor) - 1;

            if (curEnd > rangeReqd.maxRange)
                throw new Exception(Resource.theselectedrange + " " + curStart + " - " + curEnd + " " + Resource.exceedstherangeofaddress + " " + rangeReqd.minRange + " - " + rangeReqd.maxRange);

            //the current address gets check with all the remaining addresses in the device
            foreach (GenericObject child in ChildList)
            {
                // The row being tested is skipped by reference so it cannot clash with itself, and
                // any child that is not a Row is ignored.
                if (child is Row && child != row)
                {
                    //excluding discrete inputs and discrete outputs which is saved in bit combination
                    //in case discrete inputs and discrete outputs configured for status OR command then check using 7 bit(discrte input) or 8 bit(discrete output) boundaries
                    if ((((Parameter)child.Parameters["OT"]).XmlInnerText == "Single Indications" && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indications")) 
                        || (((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Indications" && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indications")))
                    {
                        //it again checks whether to use the 7 bit(discrete input) obtained using factor above, OR check whether the OT type is single or double, then use 7 bit(discrete input) or 8 bit(discrete output) respectively
                        if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications")
                            multFactor = 1;
                        else if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indications")
                            multFactor = 2;
                        // Rebuilds the row's own span with a width of 1 or 2 taken from its OT.
                        // For example, Start 10, NPOINTS 4 and "Double Indications" span 10 to 17.
                        curStart = Convert.ToInt64(paramStart.XmlInnerText);
                        curEnd = curStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multFactor - 1;
                        // The child's span is set in this block only when both rows use the same
                        // read function, either both Read Coil Status or both Read Discrete
                        // Inputs.
                        if ((((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Coil Status" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Coil Status") || (((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs")) // in the case of discrete input we segregate based on function type, read discrete inputs with read discrte inputs and vice versa
                        {
                            //it again checks whether to use the 7 bit(discrete input) obtained using factor above, OR check whether the OT type is single or double, then use 7 bit(discrete input) or 8 bit(discrete output) respectively
                            if (((Parameter)child.Parameters["OT"]).XmlInnerText == "Single Indications")
                                multFactor = 1;
                            else if (((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Indications")
                                multFactor = 2;
                            // The child's width comes from the child's own OT, so a single row and
                            // a double row are compared over their own widths.
                            currentStart = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            currentEnd = currentStart + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor) - 1;
                        }
                    }
                    
                    if ((((Parameter)child.Parameters["OT"]).XmlInnerText == "Single Commands" && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Commands"))
                    || (((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Commands" && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands" || ((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Commands")))
                    {
                        //it again checks whether to use the 7 bit(discrete input) obtained using factor above, OR check whether the OT type is single or double, then use 7 bit(discrete input) or 8 bit(discrete output) respectively
                        if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands")
                            multFactor = 1;
                        else if (((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Commands")
                            multFactor = 2;
                        curStart = Convert.ToInt64(paramStart.XmlInnerText);
                        curEnd = curStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multFactor - 1;
                        // Unlike the indications case, Force Single Coil and Force Multiple Coils
                        // are treated as one area here, so a single-coil row and a multiple-coil
                        // row can clash.
                        if ((((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Single Coil" && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Coil" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Coils")) 
                            || (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Coil" || ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Coils")))// in the case of discrete input we segregate based on function type, read discrete inputs with read discrte inputs and vice versa
                        {
                            //it again checks whether to use the 7 bit(discrete input) obtained using factor above, OR check whether the OT type is single or double, then use 7 bit(discrete input) or 8 bit(discrete output) respectively
                            if (((Parameter)child.Parameters["OT"]).XmlInnerText == "Single Commands")
                                multFactor = 1;
                            else if (((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Commands")
                                multFactor = 2;
                            currentStart = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            currentEnd = currentStart + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor) - 1;
                        }
                    }

                    // Register rows are compared only when both use exactly the same function.
                    // Both spans are rebuilt in scaled units from FORMAT: "Double" has width 4,
                    // the float and 32-bit formats have width 2, and any other format has width 1.
                    if ((((Parameter) child.Parameters["FT"]).XmlInnerText == "Read Holding Register" && ((Parameter) row.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Input Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Input Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Single Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Multiple Register" && ((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Register"))
                    {
                        //if the given row is having analog type and form type analog the factor gets 1 as the format combobox is enabled or the factor gets 2 as the format combobox is disabled
                        //Factor 2 Analog
                        if (((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Double")
                        {
                            multFactor = 4;
                            curStart = Convert.ToInt64(paramStart.XmlInnerText);
                            curStart = (curStart - 1) * factor;
                            // Example: Start 1, NPOINTS 2 and "Double" give curStart (1-1)*16 = 0
                            // and curEnd 0 + 2*4*16 - 1 = 127.
                            curEnd = curStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multFactor * factor - 1;
                        }
                        else if (((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Float" || ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Float 2-Registers(lsw-msw)" || ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Signed 32 bit(msw-lsw)" || ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "Signed 32 bit(lsw-msw)" || ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "UnSigned 32 bit(msw-lsw)" || ((Parameter)row.Parameters["FORMAT"]).XmlInnerText == "UnSigned 32 bit(lsw-msw)")
                        {
                            multFactor = 2;
                            curStart = Convert.ToInt64(paramStart.XmlInnerText);
                            curStart = (curStart - 1) * factor;
                            curEnd = curStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multFactor * factor - 1;
                        }
                        else
                        {
                            multFactor = 1;
                            curStart = Convert.ToInt64(paramStart.XmlInnerText);
                            curStart = (curStart - 1) * factor;
                            // Example: with width 1, Start 3 and NPOINTS 1 give 32 to 47.
                            curEnd = curStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * multFactor * factor - 1;
                        }

                        //if the given row (child rows) is having analog type and form type analog the factor gets 1 as the format combobox is enabled or the factor gets 2 as the format combobox is disabled
                        //Factor 3 analog
                        if (((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "Double")
                        {
                            multFactor = 4;
                            currentStart = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            currentStart = (currentStart - 1) * factor;
                            currentEnd = currentStart + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor * factor) - 1;
                        }
                        else if (((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "Float" || ((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "Float 2-Registers(lsw-msw)" || ((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "Signed 32 bit(msw-lsw)" || ((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "Signed 32 bit(lsw-msw)" || ((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "UnSigned 32 bit(msw-lsw)" || ((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "UnSigned 32 bit(lsw-msw)")
                        {
                            multFactor = 2;
                            currentStart = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            currentStart = (currentStart - 1) * factor;
                            currentEnd = currentStart + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor * factor) - 1;
                        }
                        else
                        {
                            multFactor = 1;
                            currentStart = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            currentStart = (currentStart - 1) * factor;
                            // Example: a child at 32 to 47 falls inside a row spanning 0 to 127,
                            // so those two rows clash in the test below.
                            currentEnd = currentStart + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor * factor) - 1;
                        }
                    }
                    // The four tests together are true whenever the two closed spans share at
                    // least one address, whichever span starts first. For example, 10-17 and 17-20
                    // clash on 17, while 10-17 and 18-20 do not. A span lying wholly inside the
                    // other is also caught.
                    if ((curStart >= currentStart && curStart <= currentEnd) || (curEnd >= currentStart && curEnd <= currentEnd) || (currentStart >= curStart && currentStart <= curEnd) || (currentEnd >= curStart && currentEnd <= curEnd))
                    {
                        overlapWith = (Row)child;
                        // A profile row hitting a mapped row names this protocol and station. A
                        // mapped row hitting a profile row names that profile. Two rows of the
                        // same kind get the plain message.
                        if(row.IsProfileRow && !overlapWith.IsProfileRow)
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + ProtocolName + " " + displayName + " " + Resource.mapping);
                        else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " + child.Name + " " + Resource.of + " " + displayName + " " + ProtocolName + ".");        
                        else
                            throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                    }
                }
            }
            // Reached only when no child led to a throw.
            return false;
        }

        /// <summary>
        /// Returns how many addresses one point occupies. OT is tested before FORMAT, so a
        /// single-width OT wins: "Single Commands" with format "Double" gives 1. Double
        /// Indications, Double Commands, or the float and 32-bit formats give 2. "Double" gives 4.
        /// Anything else, including empty strings, falls back to 1.
        /// </summary>
        private int GetMultiplyFactor(string oTType, string format)
        {
            int multFactor = 1;

            if (oTType == "Single Indications" || oTType == "Single Commands")
                multFactor = 1;
            else if (oTType == "Double Indications" || oTType == "Double Commands" || (format == "Float" || format == "Float 2-Registers(lsw-msw)" || format == "Signed 32 bit(lsw-msw)" || format == "Signed 32 bit(msw-lsw)" || format == "UnSigned 32 bit(lsw-msw)" || format == "UnSigned 32 bit(msw-lsw)"))
                multFactor = 2;
            else if (format == "Double")
                multFactor = 4;

            return multFactor;
        }

        #region AutoMapping Related Methods

        /// <summary>
        /// Returns true only when a non-empty row data type list is found for the source row.
        /// Master-station sources look up their own basic type. Slave-station sources count only
        /// for digital or analog outputs, which are looked up as the matching input type. Clients
        /// count only when their protocol name is "SNTP Peer". Any other parent or basic type
        /// leaves the count at 0 and returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            int topCount = 0;
            BasicTypes type = mapFromRowObj.BasicType;
            //if source type is Master Station
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                topCount = ModbusRTUSlaveRowDataType.GetRowDataTypeList(type).Count;
            }
            //else if, source Station is Slave
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                // A master-station parent also passes through the else-if below, which leaves its
                // count alone because its ElementType cannot also be Client.
                if(type == BasicTypes.DIGITAL_OUTPUT)
                    topCount = ModbusRTUSlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                else if (type == BasicTypes.ANALOG_OUTPUT)
                    topCount = ModbusRTUSlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
            }
            //else if, source station is client and its protocol is SNTP Peer
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client && mapFromRowObj.Parent.ProtocolName == "SNTP Peer")
            {
                topCount = ModbusRTUSlaveRowDataType.GetRowDataTypeList(type).Count;
            }
            return topCount > 0 ? true : false;
        }

        public override ArrayList GetDestinationAddressHeader()
        {
            // The destination address grid has exactly one column header.
            return new ArrayList() { "Start Address" };
        }

        /// <summary>
        /// Fills in the destination types for the basic type, the default index, and a range of 0
        /// to 65535. Used addresses are gathered only when there is at least one destination type.
        /// An empty protocolType means the default entry's display text is used for that lookup.
        /// Because the default index is used as a list index, it must fall within DestnTypes; for
        /// ANALOG_INPUT that means at least six entries.
        /// </summary>
        public override AutoMapDestItem GetDestinationProtocolTypes(BasicTypes basicType,string protocolType)
        {
            AutoMapDestItem autoMapDestItem = new AutoMapDestItem();
            ArrayList AddressHeader = new ArrayList();
            autoMapDestItem.DestnTypes = ModbusRTUSlaveRowDataType.GetAutoMapRowDataTypeList(basicType);
            autoMapDestItem.DefTypeIndex = getDefaultTypeIndex(basicType);
            autoMapDestItem.Range = new TextBoxRange(0, 65535);
            if (autoMapDestItem.DestnTypes.Count > 0)
            {
                if (protocolType.Equals(string.Empty))
                    autoMapDestItem.UsedAddress = getUsedAddress(((ComboBoxRange)autoMapDestItem.DestnTypes[(autoMapDestItem.DefTypeIndex)]).displayText);
                else
                    autoMapDestItem.UsedAddress = getUsedAddress(protocolType);
            }

            return autoMapDestItem;
        }

        /// <summary>
        /// Gives the default position in the destination type list: 5 for ANALOG_INPUT, and 0 for
        /// every other listed type and for any basic type the switch does not name.
        /// </summary>
        private int getDefaultTypeIndex(BasicTypes type)
        {
            int typeindex = 0;
            switch (type)
            {
                case BasicTypes.DIGITAL_INPUT:
                    typeindex = 0; //DiscreteInputs
                    break;                
                case BasicTypes.DIGITAL_OUTPUT:
                    typeindex = 0;//CoilStatus
                    break;
                case BasicTypes.ANALOG_INPUT:
                    typeindex = 5;// InputRegisters
                    break;
                case BasicTypes.ANALOG_OUTPUT:
                    typeindex = 0;//HoldingRegisters
                    break;
            }
            return typeindex;
        }

 
        /// <summary>
        /// Collects inclusive start-to-end spans of the mapped and profile rows that match the
        /// auto-map type, keyed by start address. GetAutoMapTypesList must return at least two
        /// entries: entry 0 is compared with each child's OT and entry 1 with its FT. Spans stay in
        /// raw addresses, without the 16-fold scaling IsRowOverlapped uses. SortedList.Add throws
        /// ArgumentException if two matching children share a start.
        /// </summary>
        private SortedList getUsedAddress(string type)
        {
            SortedList list = new SortedList();
            long start = -1;
            long end = -1;
            int multFactor = 1;

            // fill the used addresses with respect to the existing rows.
            ArrayList arlist = ModbusRTUSlaveRowDataType.GetAutoMapTypesList(type);
            string firstType = Convert.ToString(arlist[0]);
            string singleTypevalue = Convert.ToString(arlist[1]);
            string singleTypevalue2 = string.Empty;
            if (arlist.Count > 2)
            {
                singleTypevalue2 = Convert.ToString(arlist[2]);
            }

            foreach (GenericObject child in ChildList)
            {
                // Only mapped and profile rows count; any other child is ignored.
                if (child.ElementType == ElementType.MappedRow || child.ElementType == ElementType.ProfileRow)
                {
                    if (((((Parameter)child.Parameters["OT"]).XmlInnerText == "Single Indications" && (firstType == "Single Indications" || firstType == "Double Indications"))
                        || (((Parameter)child.Parameters["OT"]).XmlInnerText == "Single Commands" && (firstType == "Single Commands" || firstType == "Double Commands")))
                        && ((((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Coil Status" && singleTypevalue == "Read Coil Status")
                         || (((Parameter) child.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && singleTypevalue == "Read Discrete Inputs")
                         || (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Single Coil" && singleTypevalue == "Force Single Coil")
                         || (singleTypevalue == "Force Multiple Coils" || (((Parameter) child.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && singleTypevalue == "Force Multiple Coils") || singleTypevalue == "Force Single Coil"))
                        )
                    {
                        // A single-width row spans start to start+NPOINTS-1, so Start 20 with
                        // NPOINTS 8 adds 20 to 27.
                        multFactor = 1;             //refer to factor 1 
                        start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                        end = start + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor) - 1;
                        list.Add(start, end);
                    }
                    //factor 2 here as the destination is checked
                    else if (((((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Indications" && (firstType == "Double Indications" || firstType == "Single Indications"))
                        || (((Parameter)child.Parameters["OT"]).XmlInnerText == "Double Commands" && (firstType == "Double Commands" || firstType == "Single Commands")))
                        && ((((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Coil Status" && singleTypevalue == "Read Coil Status")
                         || (((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs" && singleTypevalue == "Read Discrete Inputs")
                         || ((((Parameter) child.Parameters["FT"]).XmlInnerText == "Force Single Coil" && (singleTypevalue == "Force Single Coil" || singleTypevalue == "Force Multiple Coils"))
                         || (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Multiple Coils" && (singleTypevalue == "Force Multiple Coils" || singleTypevalue == "Force Single Coil"))))
                        )
                    {
                        // A double-width row doubles NPOINTS, so Start 20 with NPOINTS 8 adds 20
                        // to 35.
                        multFactor = 2;          //referto factor 2 
                        start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                        end = start + (Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor) - 1;
                        list.Add(start, end);
                    }


                    // Register rows are checked separately from the OT branches above, and only
                    // when the child's function equals entry 1 exactly.
                    if ((((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Holding Register" && singleTypevalue == "Read Holding Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Read Input Register" && singleTypevalue == "Read Input Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Single Register" && singleTypevalue == "Force Single Register") ||
                        (((Parameter)child.Parameters["FT"]).XmlInnerText == "Force Multiple Register" && singleTypevalue == "Force Multiple Register")
                        )
                    {
                        //if the given row is having analog type and form type analog the factor gets 1 as the format combobox is enabled or the factor gets 2 as the format combobox is disabled
                        //Factor 2 Analog
                      
                        // factor two for destination addresses
                        if (((Parameter)child.Parameters["FORMAT"]).XmlInnerText == "Double")
                        {
                            multFactor = 4;
                            start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            end = start + Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor - 1;
                        }
                        else if (((Parameter)child.Parameters["FORMAT"]).CellValue == "Float" || ((Parameter)child.Parameters["FORMAT"]).CellValue == "Float (lsw-msw)" || ((Parameter)child.Parameters["FORMAT"]).CellValue == "Signed 32 bit(msw-lsw)" || ((Parameter)child.Parameters["FORMAT"]).CellValue == "Signed 32 bit(lsw-msw)" || ((Parameter)child.Parameters["FORMAT"]).CellValue == "Unsigned 32 bit(msw-lsw)" || ((Parameter)child.Parameters["FORMAT"]).CellValue == "Unsigned 32 bit(lsw-msw)")
                        {
                            multFactor = 2;
                            start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            end = start + Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor - 1;
                        }
                        else
                        {
                            multFactor = 1;
                            start = Convert.ToInt64(((Parameter)child.Parameters["Start"]).XmlInnerText);
                            end = start + Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) * multFactor - 1;
                        }
                        // The span is added after the width is chosen, so "Double" with Start 100
                        // and NPOINTS 3 adds 100 to 111.
                        list.Add(start, end);
                    }
                }
            }
            // Keys come back in ascending start order because SortedList keeps them sorted. The
            // list is empty when no child matches.
            return list;
        }
        #endregion
    }
}
