/*
 * Models a master station node for the MRTU_IO protocol: it builds its grid parameters, keeps
 * dependent parameters in step when one is edited, and supplies data for auto-mapping. The
 * constructor registers the node with its parent and must fill the row/column index table before
 * InitializeParameters, which reads that table. ModifyParameter is the entry point for edits. The
 * EFLASH switch and the FWMASK bits decide which flash storage fields can be edited, and the LR
 * switch settings follow the child DI rows. loadDIList offers double-indication points as LR input
 * choices, and modifyLRPOINT marks the chosen row. The deviceID field, set once in the
 * constructor, is used to reach the device controller when XML must be written immediately.
 */
using System;
using System.Collections.Generic;
using EasyConnect;
using EasyConnect.GlobalData;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class MRTUMasterStation : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid index. InitializeParameters reads every key through
        /// the indexer, so a missing key throws.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The device part of the parent's element key; ModifyParameter uses it to get the matching
        /// device controller.
        /// </summary>
        string deviceID;

        public MRTUMasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = EasyConnect.GlobalData.ElementType.MasterStation;
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("MRTU_IO");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("MRTU_IO");
            deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);

            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            StationNo = stationNo;

            // For example, stationNo 3 gives the default name "Node_3".
            Name = "Node_" + stationNo;
            displayName = Name;

            Parent = parent;
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// The first three keys share -1. The rest get 0 through 6 in insertion order, because i++
        /// returns its value before incrementing: EFLASH gets 0 and LRSWITCHIO gets 6.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<String, int>();
            int i = 0;
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NOSLOTS", -1);
            rowColIndexTable.Add("SCTOUT", -1);
            rowColIndexTable.Add("EFLASH", i++);
            rowColIndexTable.Add("FWMASK", i++);
            rowColIndexTable.Add("FWPRDCTY", i++);
            rowColIndexTable.Add("FWPRD", i++);
            rowColIndexTable.Add("OBPRD", i++);
            rowColIndexTable.Add("LRSWITCH", i++);
            rowColIndexTable.Add("LRSWITCHIO", i++);
        }

        /// <summary>
        /// Adds ten parameters in a fixed order. xmlIndex is post-incremented before the node name
        /// is built, so each XmlNodeName number is one higher than its XmlIndex. For example,
        /// NODENO gets index 0 and P1, and LRSWITCHIO gets index 9 and P10.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int xmlIndex = 0;
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            param.Key = "NODENO";
            Parameters.Add(param.Key, param);

            param = new Parameter();
	    // NOSLOTS copies its XML text from this cell value, so both start as "4".
	    param.CellValue = "4";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Slots";
            param.XmlInnerText = param.CellValue.ToString();
            param.XmlAttributes.Add("Type", "NOSLOTS");
            param.RowColIndex = rowColIndexTable["NOSLOTS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            param.Key = "NOSLOTS";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "300";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Statistic Time Out";
            param.XmlInnerText = "300";
            param.XmlAttributes.Add("Type", "SCTOUT");
            param.RowColIndex = rowColIndexTable["SCTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            param.Key = "SCTOUT";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EFLASH";
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Persistent IO Counter Storage";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FWMASK";
            // FWMASK is a bit set: Periodic is 1, On Battery is 2 and Data Change is 4.
            // ModifyParameter tests bits 1 and 2 to decide which period fields can be edited.
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("Data Change", "4"));
            param.DisplayList.Add(new ComboBoxRange("On Battery", "2"));
            param.DisplayList.Add(new ComboBoxRange("Periodic", "1"));
            param.XmlInnerText = "1";
            // The display value is derived from the XML value "1", so only Periodic starts
            // selected.
            param.CellValue = param.GetDisplayValue(param.XmlInnerText);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flash storage Type";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FWPRDCTY";
            param.CellValue = "Days";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Minutes", "1"));
            param.DisplayList.Add(new ComboBoxRange("Hours", "2"));
            param.DisplayList.Add(new ComboBoxRange("Days", "3"));
            param.XmlInnerText = "3";
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flash write Periodicity";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FWPRD";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The TextBoxRange entry holds the allowed range, 1 to 65535, matching the header
            // text.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flash Write Period (1-65535)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "OBPRD";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            // OBPRD starts disabled because the default mask "1" has bit 2 clear. ModifyParameter
            // enables it once that bit is set.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "On Battery Flash Write Period (1-65535 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LRSWITCH";
            param.CellValue = "Default LR Status";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Default LR Status", "0"));
            param.DisplayList.Add(new ComboBoxRange("From Digital Input Card", "1")); 
            param.DisplayList.Add(new ComboBoxRange("Disable LR Switch", "2"));
            // The XML text is looked up from the display text, so "Default LR Status" yields "0".
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LR Switch";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            Parameters.Add(param.Key, param);

            // LRSWITCHIO starts with no choices; loadDIList fills them from the child DI rows on
            // display or load. Its CellValue and IsCellEnabled are not set here.
            param = new Parameter();
            param.Key = "LRSWITCHIO";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.IsHeading = false;
            param.HeaderText = "LR Switch Input";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex;
            Parameters.Add(param.Key, param);



        }

        /// <summary>
        /// Returns false when validation fails, or when switching LR to "From Digital Input Card"
        /// is rejected. Otherwise it stores newXmlValue in param and returns true; in LOAD mode the
        /// LRSWITCHIO branch can return true earlier. changedParamList collects the other
        /// parameters whose state was changed, so the caller can refresh them.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // The value is passed through GetXmlValue first, so the comparisons below work on XML
            // codes such as "0" and "1".
            newXmlValue = param.GetXmlValue(newXmlValue);
            Parameter paramFWMASK, paramFWPRDCTY, paramFWPRD, paramOBPRD;
            if (EasyConnect.Configuration.dgvCardFns.ValidateParam(param, newXmlValue))
            {
                if (param.Key == "EFLASH")
                {
                    paramFWMASK = (Parameter)Parameters["FWMASK"];
                    paramFWPRDCTY = (Parameter)Parameters["FWPRDCTY"];
                    paramFWPRD = (Parameter)Parameters["FWPRD"];
                    paramOBPRD = (Parameter)Parameters["OBPRD"];

                    // Turning persistent storage off locks all four flash fields and resets them
                    // to their constructor defaults: mask 1, Days ("3"), period 1 and on-battery
                    // period 30.
                    if (newXmlValue == "0")
                    {
                        paramFWMASK.IsCellEnabled = paramFWPRDCTY.IsCellEnabled = paramFWPRD.IsCellEnabled = paramOBPRD.IsCellEnabled  = false;
                        paramFWMASK.XmlInnerText = "1";
                        paramFWMASK.CellValue = paramFWMASK.GetDisplayValue(paramFWMASK.XmlInnerText);
                        
                        paramFWPRDCTY.CellValue = "Days";
                        paramFWPRDCTY.XmlInnerText = "3";

                        paramFWPRD.CellValue = paramFWPRD.XmlInnerText = "1";
                        paramOBPRD.CellValue = paramOBPRD.XmlInnerText = "30";
                    }
                    else if (newXmlValue == "1")
                    {
                        // Turning storage on unlocks the mask, plus only the period fields whose
                        // mask bit is set. For example, a stored mask of 3 enables all three
                        // fields and a mask of 4 enables none. Fields whose bit is clear keep
                        // their current enabled state.
                        paramFWMASK.IsCellEnabled = true; 
                        if ((System.Convert.ToInt32(paramFWMASK.XmlInnerText) & 1) == 1)
                            paramFWPRDCTY.IsCellEnabled = paramFWPRD.IsCellEnabled = true;
                        if ((System.Convert.ToInt32(paramFWMASK.XmlInnerText) & 2) == 2)
                            paramOBPRD.IsCellEnabled = true;
                    }
                    // All four dependent parameters are reported as changed, even when neither
                    // branch above matched.
                    changedParamList.Add(paramFWMASK);
                    changedParamList.Add(paramFWPRD);
                    changedParamList.Add(paramFWPRDCTY);
                    changedParamList.Add(paramOBPRD);
                }
                if (param.Key == "FWMASK")
                {
                    paramFWPRDCTY = (Parameter)Parameters["FWPRDCTY"];
                    paramFWPRD = (Parameter)Parameters["FWPRD"];
                    paramOBPRD = (Parameter)Parameters["OBPRD"];

                    // All three fields are disabled first and then re-enabled from the new mask
                    // bits, so clearing a bit locks its fields again. For example, "2" leaves only
                    // OBPRD enabled.
                    paramFWPRDCTY.IsCellEnabled = paramFWPRD.IsCellEnabled = paramOBPRD.IsCellEnabled = false;

                    if ((System.Convert.ToInt16(newXmlValue) & 1) == 1)
                    {
                        paramFWPRDCTY.IsCellEnabled = paramFWPRD.IsCellEnabled = true;
                    }
                    if ((System.Convert.ToInt32(newXmlValue) & 2) == 2)
                    {
                        paramOBPRD.IsCellEnabled = true;
                    }
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = param.GetXmlValue(newXmlValue);

                    changedParamList.Add(paramFWPRD);
                    changedParamList.Add(paramFWPRDCTY);
                    changedParamList.Add(paramOBPRD);
                }
            }
            else
                return false;
            // This is reached only after validation passes, and it runs in every mode.
            if (param.Key == "LRSWITCH")
            {
                Parameter paramLRSWITCHIO = (Parameter)Parameters["LRSWITCHIO"];
                // The value "1" selects input from a DI card, which needs a double-indication
                // point to choose.
                if (newXmlValue == "1")
                {
                    paramLRSWITCHIO.IsCellEnabled = true;
                    // Outside LOAD, an empty choice list rejects the change. The user is told, the
                    // switch goes back to its default, and false is returned before modifyLRPOINT
                    // runs.
                    if (mode != UpdateType.LOAD)
                    {
                        if (paramLRSWITCHIO.DisplayList.Count == 0)
                        {
                            MessageBox.Show("No point under DI module is configured as Double Indication.", Resource.information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            param.CellValue = "Default LR Status";
                            param.XmlInnerText = param.GetXmlValue(param.CellValue);
                            changedParamList.Add(param);
                            paramLRSWITCHIO.IsCellEnabled = false;
                            paramLRSWITCHIO.XmlInnerText = string.Empty;
                            paramLRSWITCHIO.CellValue = "";
                            return false;
                        }
                    }          
                }
                else
                {
                    // Any other value clears the selected input. Outside LOAD, both parameters are
                    // also written through the device controller straight away.
                    paramLRSWITCHIO.IsCellEnabled = false;
                    paramLRSWITCHIO.XmlInnerText = string.Empty;
                    paramLRSWITCHIO.CellValue = "";
                    if (mode != UpdateType.LOAD)
                    {
                        EasyConnect.Configuration.ConfigurationController.Instance().GetDeviceController(deviceID).UpdateXMLValue(this, param);
                        EasyConnect.Configuration.ConfigurationController.Instance().GetDeviceController(deviceID).UpdateXMLValue(this, paramLRSWITCHIO);
                    }
                }
                // Marks the DI row whose tag name equals the current LRSWITCHIO display text.
                // After the else branch that text is empty, so every row with a non-empty tag name
                // gets LRPOINT "0".
                modifyLRPOINT(paramLRSWITCHIO.CellValue);
                changedParamList.Add(paramLRSWITCHIO);             
            }

            if (param.Key == "LRSWITCHIO")
            {
                // On LOAD, the choices are rebuilt from the current DI rows and the stored XML
                // text is matched back to a tag name. For example, stored "2.5" shows the tag of
                // card 2, point 5. A match returns early, and an empty new value also returns
                // without changing the parameter; anything else falls through to the final
                // assignment.
                if (mode == UpdateType.LOAD)
                {
                    loadDIList();
                    foreach (GlobalData.ComboBoxRange combo in param.DisplayList)
                    {
                        if (combo.xmlText.Equals(param.XmlInnerText))
                        {
                            param.CellValue = combo.displayText;
                            return true;
                        }
                    }
                    if (newXmlValue == string.Empty)
                        return true;
                }
                else
                {
                    // For an interactive change, the chosen point's display text, which is its tag
                    // name, decides which DI row gets LRPOINT "1".
                    modifyLRPOINT(param.GetDisplayValue(newXmlValue));
                }
            }
            
            // Shared final step for every key that did not return early.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Groups profile rows by the CellValue of their OT parameter, or of TYPE when OT is
        /// absent. A null selectedRows means all children are used, and rows for which
        /// whetherDiaplayInAutoMapForm returns false are skipped. The first row in each group sets
        /// the AutoMapItem's basic type. For example, rows with values A, B and A give two entries,
        /// and A's entry holds two rows.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            if (selectedRows == null)
            {
                selectedRows = this.ChildList;
            }
            Dictionary<AutoMapItem, List<GenericObject>> result = new Dictionary<AutoMapItem, List<GenericObject>>();

            foreach (GenericObject item in selectedRows)
            {
                if (item.ElementType == GlobalData.ElementType.ProfileRow)
                {
                    if(((Row)item).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter paramRowOT = null;
                        if (item.Parameters.ContainsKey("OT"))
                            paramRowOT = (Parameter)item.Parameters["OT"];
                        else if (item.Parameters.ContainsKey("TYPE"))
                            paramRowOT = (Parameter)item.Parameters["TYPE"];
                        bool bProtocolExists = false;
                        // The existing groups are scanned one by one, matching on the key's
                        // ProtocolType field rather than looking up the key object.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> entry in result)
                        {
                            if (entry.Key.ProtocolType == paramRowOT.CellValue)
                            {
                                bProtocolExists = true;
                                entry.Value.Add(item);
                                break;
                            }
                        }
                        if (!bProtocolExists)
                        {
                            List<GenericObject> rows = new List<GenericObject>();
                            rows.Add(item);
                            AutoMapItem autoItem = new AutoMapItem(paramRowOT.CellValue, ((Row)item).BasicType);
                            result.Add(autoItem, rows);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Only DIGITAL_INPUT source rows can be mapped. For them the count comes from the
        /// DIGITAL_OUTPUT row type list, which has one entry, so the result is true. Every other
        /// basic type leaves the count at 0 and returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            GlobalData.BasicTypes basicType = mapFromRow.BasicType;
            int destRowNoCount = 0;
            if (basicType == GlobalData.BasicTypes.DIGITAL_INPUT)
            {
                destRowNoCount = MRTUMasterRowDataType.GetRowDataTypeList(EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT).Count;
            }
            return (destRowNoCount > 0) ? true : false;
        }
        /// <summary>
        /// Rebuilds the LR input choices before drawing, so the grid lists the current DI rows.
        /// </summary>
        public void display(DataGridView dgv)
        {
            loadDIList();
            EasyConnect.Configuration.dgvCardFns.DisplayVerticalParam(dgv, Parameters);
        }
        /// <summary>
        /// Replaces LRSWITCHIO's choices with one entry per MRTUDIRow whose OT XML text is "Double
        /// Indication" and whose PNO XML text is not "65534". Each entry shows the tag name, and
        /// its XML text is cardNo, a dot and the PNO cell value; for example, card 2, point 5 gives
        /// "2.5".
        /// </summary>
        private void loadDIList()
        {
            Parameter paramLRPointIO = (Parameter)Parameters["LRSWITCHIO"];
            if (paramLRPointIO != null)
            {
                paramLRPointIO.DisplayList.Clear();
                for (int i = 0; i < ChildList.Count; i++)
                {
                    GenericObject genObj = ChildList[i];
                    if (genObj is MRTUDIRow)
                    {
                        Parameter paramPNO = (Parameter)genObj.Parameters["PNO"];
                        Parameter paramTagName = (Parameter)genObj.Parameters["TAGNAME"];
                        Parameter paramOT = (Parameter)genObj.Parameters["OT"];
                        MRTUDIRow row = (MRTUDIRow)genObj;
                        if (paramPNO != null && paramPNO.XmlInnerText != "65534" && paramOT.XmlInnerText == "Double Indication")
                        {
                            paramLRPointIO.DisplayList.Add(new EasyConnect.GlobalData.ComboBoxRange(paramTagName.CellValue, row.cardNo + "." + paramPNO.CellValue));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Sets LRPOINT to "1" on every DI child whose tag name equals tagName and to "0" on all
        /// the others. Each change goes through the row's own ModifyParameter in MODIFY mode, and
        /// the returned changed-parameter lists are discarded.
        /// </summary>
        private void modifyLRPOINT(string tagName)
        {
            Parameter paramTagName = null;
            Parameter paramLRPOINT = null;
            for (int i = 0; i < ChildList.Count; i++)
            {
                GenericObject genObj = ChildList[i];
                if (genObj is MRTUDIRow)
                {
                     paramTagName = (Parameter)genObj.Parameters["TAGNAME"];
                     paramLRPOINT = (Parameter)genObj.Parameters["LRPOINT"];
                    List<Parameter> changedParamList;
                    if(paramTagName.CellValue.Equals(tagName))
                    {
                        genObj.ModifyParameter(paramLRPOINT, "1", out changedParamList, UpdateType.MODIFY);
                    }
                    else
                    {
                        genObj.ModifyParameter(paramLRPOINT, "0", out changedParamList, UpdateType.MODIFY);
                    }
                }
            }
        }
    }
}
