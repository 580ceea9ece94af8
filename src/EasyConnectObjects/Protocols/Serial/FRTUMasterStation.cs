/*
 * Models an FRTU master station (node) in the configuration tree. It holds the node's settings as
 * parameters, keeps dependent settings enabled or disabled as related ones change, and ties the LR
 * switch setting to double-indication DI rows among its children. The constructor keys the station
 * to the parent's device, builds the index table and then the parameters. ModifyParameter handles
 * both edits and loads. loadDIList rebuilds the LR input choices from child DIRow objects, and
 * modifyLRPOINT writes each DIRow's LRPOINT flag. The class also groups child rows for
 * auto-mapping and decides which source rows can map here.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.Configuration;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class FRTUMasterStation: Station
    {
        /// <summary>
        /// Maps each parameter key to its grid row/column index. It is filled by
        /// InitRowColIndexTable and read while the parameters are built.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Device ID taken from the parent's key. ModifyParameter uses it again to reach the device
        /// controller that writes XML updates.
        /// </summary>
        private string deviceID;


        /// <summary>
        /// Creates a new master station under the given parent.
        /// </summary>
        /// <param name="parent">The parent node </param>
        /// <param name="stationNo">The station number</param>
        public FRTUMasterStation(GenericObject parent, UInt32 stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("FRTU_IO");
            ProtocolName = ProtocolList.getProtocolName("FRTU_IO");

            deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            StationNo = stationNo; Name = "Node_" + stationNo; displayName = Name;

            // Parent must be set before InitializeParameters, because the NOSLOTS default walks up
            // Parent.Parent.Parent.
            Parent = parent; parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }
        void InitRowColIndexTable()
        {
            // NODENO, NOSLOTS and SCTOUT get -1. The other seven keys get consecutive indexes
            // through the post-increment of i, so EFLASH is 0 and LRSWITCHIO is 6. Reordering
            // these Add calls shifts every later index.
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NOSLOTS", -1);
            rowColIndexTable.Add("SCTOUT", -1);
            rowColIndexTable.Add("EFLASH", i++);
            rowColIndexTable.Add("FWMASK", i++); //MASK
            rowColIndexTable.Add("FWPRDCTY", i++);
            rowColIndexTable.Add("FWPRD", i++);
            rowColIndexTable.Add("OBPRD", i++);
            rowColIndexTable.Add("LRSWITCH", i++);
            rowColIndexTable.Add("LRSWITCHIO", i++);


        }
        /// <summary>
        /// Initializes the parameters.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // count is post-incremented into XmlIndex and then used in the node name, so each
            // parameter gets XmlIndex n and node name P(n+1). For example, NODENO is 0 and "P1",
            // and LRSWITCHIO is 9 and "P10".
            int count = 0;
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            param = new Parameter();
            // The cast requires the great-grandparent to be a Converter; any other type there
            // throws InvalidCastException. SYNC2111M2 converters get 5 slots and all others get 7.
            if(((EasyConnect.EasyConnectObjects.Converters.Converter)Parent.Parent.Parent).converterType == EasyConnect.GlobalData.ConverterList.SYNC2111M2)
            {
                param.CellValue = "5";
            }
            else
            {
                param.CellValue = "7";
            }
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Slots";
            // The slot count is copied into the XML text so the displayed and stored values match.
            param.XmlInnerText = param.CellValue.ToString();
            param.XmlAttributes.Add("Type", "NOSLOTS");
            param.RowColIndex = rowColIndexTable["NOSLOTS"];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            param.Key = "NOSLOTS";
            Parameters.Add("NOSLOTS", param);

            param = new Parameter();
            param.CellValue = "300";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Statistic Time Out";
            param.XmlInnerText = "300";
            param.XmlAttributes.Add("Type", "SCTOUT");
            param.RowColIndex = rowColIndexTable["SCTOUT"];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            param.Key = "SCTOUT";
            Parameters.Add("SCTOUT", param);

            param = new Parameter();
            param.Key = "EFLASH";
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each combo entry pairs display text with an XML value, so "Enable" is stored as "1".
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Persistent IO Counter Storage";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FWMASK";
            // The mask combines the checked entries' values: Periodic is 1, On Battery is 2 and
            // Data Change is 4. The default "1" selects only Periodic, which matches FWPRDCTY and
            // FWPRD starting enabled while OBPRD starts disabled.
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new ComboBoxRange("Data Change", "4"));
            param.DisplayList.Add(new ComboBoxRange("On Battery", "2"));
            param.DisplayList.Add(new ComboBoxRange("Periodic", "1"));
            param.XmlInnerText = "1";
            // Here the display text is derived from the XML value through the check-list entries,
            // rather than set as a literal.
            param.CellValue = param.GetDisplayValue(param.XmlInnerText);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flash storage Type";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex =rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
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
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FWPRD";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flash Write Period (1-65535)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "OBPRD";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "On Battery Flash Write Period (1-65535 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LRSWITCH";
            param.CellValue = "Default LR Status";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Default LR Status", "0"));
            param.DisplayList.Add(new ComboBoxRange("From Digital Input Card", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable LR Switch", "2"));
            // The XML text is taken from the combo list for the default display text, giving "0".
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LR Switch";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // LRSWITCHIO starts with no choices and no cell value. loadDIList later fills its
            // choices from child DI rows.
            param.Key = "LRSWITCHIO";
           
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.IsHeading = false;
            param.HeaderText = "LR Switch Input";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = count++;
            param.XmlNodeName = "P" + count;
            Parameters.Add(param.Key, param);

           
        }
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The incoming value is first passed through GetXmlValue, then validated. If
            // validation fails, the method returns false before any parameter changes.
            // changedParamList collects the dependent parameters the caller needs to refresh.
            changedParamList = new List<Parameter>();
            newXmlValue = param.GetXmlValue(newXmlValue);
            if (EasyConnect.Configuration.dgvCardFns.ValidateParam(param, newXmlValue))
            {
                // Setting EFLASH to "0" disables the four flash settings and restores their
                // defaults: mask 1, Days (3), period 1 and battery period 30. Setting it to "1"
                // re-enables FWMASK and enables the others according to FWMASK's current mask
                // bits.
                if (param.Key == "EFLASH")
                {
                    Parameter FWMASK = (Parameter)Parameters["FWMASK"];
                    Parameter FWPRDCTY = (Parameter)Parameters["FWPRDCTY"];
                    Parameter FWPRD = (Parameter)Parameters["FWPRD"];
                    Parameter OBPRD = (Parameter)Parameters["OBPRD"];
                    if (newXmlValue == "0")
                    {
                        FWMASK.IsCellEnabled = FWPRDCTY.IsCellEnabled = FWPRD.IsCellEnabled = OBPRD.IsCellEnabled = false;
                        FWMASK.XmlInnerText = "1";
                        FWMASK.CellValue = FWMASK.GetDisplayValue(FWMASK.XmlInnerText);
                        FWPRDCTY.CellValue = "Days";
                        FWPRDCTY.XmlInnerText = "3";
                        FWPRD.CellValue = FWPRD.XmlInnerText = "1";
                        OBPRD.CellValue = OBPRD.XmlInnerText = "30";
                    }
                    else if (newXmlValue == "1")
                    {
                        FWMASK.IsCellEnabled = true;
                        // Example: with FWMASK at "3", bit 1 enables FWPRDCTY and FWPRD, and bit 2
                        // enables OBPRD.
                        if ((Convert.ToInt32(FWMASK.XmlInnerText) & 1) == 1)
                            FWPRDCTY.IsCellEnabled = FWPRD.IsCellEnabled = true;
                        if ((Convert.ToInt32(FWMASK.XmlInnerText) & 2) == 2)
                            OBPRD.IsCellEnabled = true;
                    }
                    changedParamList.Add(FWMASK); changedParamList.Add(FWPRD); changedParamList.Add(FWPRDCTY); changedParamList.Add(OBPRD);
                }
                if (param.Key == "FWMASK")
                {
                    Parameter FWPRDCTY = (Parameter)Parameters["FWPRDCTY"];
                    Parameter FWPRD = (Parameter)Parameters["FWPRD"];
                    Parameter OBPRD = (Parameter)Parameters["OBPRD"];
                    // All three are disabled first and then re-enabled bit by bit, so clearing a
                    // bit disables its settings. For example, mask "5" (Periodic plus Data Change)
                    // enables FWPRDCTY and FWPRD but leaves OBPRD disabled.
                    FWPRDCTY.IsCellEnabled = FWPRD.IsCellEnabled = OBPRD.IsCellEnabled = false;
                    if ((Convert.ToInt16(newXmlValue) & 1) == 1)
                        FWPRDCTY.IsCellEnabled = FWPRD.IsCellEnabled = true;

                    if ((Convert.ToInt32(newXmlValue) & 2) == 2)
                    {
                        OBPRD.IsCellEnabled = true;
                    }
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText =  param.GetXmlValue(newXmlValue);
                    changedParamList.Add(FWPRD); changedParamList.Add(FWPRDCTY); changedParamList.Add(OBPRD);
                }
            }
            else
            {
                return false;
            }
            // Value "1" (From Digital Input Card) enables LRSWITCHIO. Outside LOAD, if the choice
            // list last built by loadDIList is empty, the method shows a message, reverts LRSWITCH
            // to Default LR Status, clears the input and returns false. Any other value clears
            // LRSWITCHIO and, outside LOAD, sends both parameters to the device controller.
            if (param.Key == "LRSWITCH")
            {
                Parameter param1 = (Parameter)Parameters["LRSWITCHIO"];
                if (newXmlValue == "1")
                {
                    param1.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                    {
                        if (param1.DisplayList.Count == 0)
                        {
                            MessageBox.Show("No point under DI module is configured as Double Indication.", Resource.information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            param.CellValue = "Default LR Status"; param.XmlInnerText = param.GetXmlValue(param.CellValue);
                            changedParamList.Add(param);
                            param1.IsCellEnabled = false;
                            param1.XmlInnerText = string.Empty;
                            param1.CellValue = "";
                            return false;
                        }
                    }
                }
                else
                {
                    param1.IsCellEnabled = false;
                    param1.XmlInnerText = string.Empty;
                    param1.CellValue = "";

                    if (mode != UpdateType.LOAD)
                    {
                        ConfigurationController.Instance().GetDeviceController(deviceID).UpdateXMLValue(this, param);
                        ConfigurationController.Instance().GetDeviceController(deviceID).UpdateXMLValue(this, param1);
                    }
                }
                // This runs for every accepted LRSWITCH value. With an empty tag name, each DIRow
                // with a non-empty TAGNAME cell gets LRPOINT "0", which clears any earlier LR
                // point.
                modifyLRPOINT("");
                changedParamList.Add(param1);

            }
            if (param.Key == "LRSWITCHIO")
            {
                // During LOAD, the choices are rebuilt. If the already stored XML text matches an
                // entry, only the display text is set and the method returns early. An empty new
                // value also returns without writing anything.
                if (mode == UpdateType.LOAD)
                {
                    loadDIList();
                    foreach (ComboBoxRange cr in param.DisplayList)
                    {
                        if (cr.xmlText.Equals(param.XmlInnerText))
                        {
                            param.CellValue = cr.displayText;
                            return true;
                        }
                    }
                    if (newXmlValue == string.Empty)
                        return true;
                }
                else
                {
                    // Outside LOAD, the chosen entry's display text (a tag name) goes to
                    // modifyLRPOINT. That DIRow gets LRPOINT "1" and every other DIRow gets "0".
                    modifyLRPOINT(param.GetDisplayValue(newXmlValue));
                }
            }
            // Common path for every key that did not return earlier: it stores both the display
            // and XML forms of the new value. For FWMASK, this repeats the assignments made in its
            // branch.
            param.CellValue = param.GetDisplayValue(newXmlValue); param.XmlInnerText = newXmlValue;
            return true;
        }
        /// <summary>
        /// Displays the specified DataGridView
        /// </summary>
        /// <param name="dgv">The specified DataGridView.</param>
        public void display(DataGridView dgv)
        {
            // The LR input choices are rebuilt before display so the combo box matches the current
            // DI rows.
            loadDIList();
            dgvCardFns.DisplayVerticalParam(dgv, Parameters);
        }
        
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            // A null selection means all child objects are considered.
            if (selectedRows == null)
            {
                selectedRows = ChildList;
            }
            // Groups the profile rows that pass whetherDiaplayInAutoMapForm by their TYPE cell
            // value. A group's key is found by scanning the existing keys' ProtocolType, and the
            // first row of a type fixes the group's basic type. For example, rows typed Single
            // Indication, Single Indication and Analog Input give two groups, the first holding
            // two rows.
            Dictionary<AutoMapItem, List<GenericObject>> listOfSourcProsToShow = new Dictionary<AutoMapItem, List<GenericObject>>();
            List<GenericObject> listOfRows;
            foreach (GenericObject r in selectedRows)
            {
                if (r.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)r).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter type = (Parameter)r.Parameters["TYPE"];

                        bool item_exists = false;
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> kvItem in listOfSourcProsToShow)
                        {
                          


                            if (kvItem.Key.ProtocolType == type.CellValue)
                            {
                              
                                item_exists = true;
                                kvItem.Value.Add(r);
                                break;
                            }
                        }


                        if (!item_exists)
                        {
                            listOfRows = new List<GenericObject>();
                            listOfRows.Add(r);


                            AutoMapItem automapitem = new AutoMapItem(type.CellValue, ((Row)r).BasicType);

                            listOfSourcProsToShow.Add(automapitem, listOfRows);
                        }
                    }
                }
            }
            return listOfSourcProsToShow;
        }
        public override bool CanMap(Row mapFromRow)
        {
            
            // Only DIGITAL_INPUT source rows can map here, because the count comes from the
            // DIGITAL_OUTPUT list, which has one entry. Any other basic type leaves count at 0 and
            // returns false.
            BasicTypes basicType = mapFromRow.BasicType;
            int count = 0;
              
                if (basicType == BasicTypes.DIGITAL_INPUT)
                {
                    count = FRTUMasterRowDataType.GetRowDataTypeList(EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT).Count;
                }
                return count>0?true:false;
            
        }
        void loadDIList()
        {
            Parameter paramLRSWITCHIO = (Parameter)Parameters["LRSWITCHIO"];
            if (paramLRSWITCHIO != null)
            {
                // The list is cleared first so that repeated calls from display and
                // ModifyParameter do not duplicate entries.
                paramLRSWITCHIO.DisplayList.Clear();
                for (int i = 0; i < ChildList.Count; i++)
                {
                    GenericObject gObj = ChildList[i];
                    if (gObj is DIRow)
                    {
                        Parameter paramPNO = (Parameter)gObj.Parameters["PNO"];
                        Parameter paramTAGNAME = (Parameter)gObj.Parameters["TAGNAME"];
                        Parameter paramTYPE = (Parameter)gObj.Parameters["TYPE"];
                        DIRow r = (DIRow)gObj;
                        // Only Double Indication rows qualify, and rows whose PNO XML text is
                        // 65534 or 65535 are skipped. Each entry shows the tag name and stores the
                        // card number, a dot and the point number cell, so card 2 point 5 gives
                        // "2.5".
                        if (paramPNO != null && paramPNO.XmlInnerText != "65534" && paramPNO.XmlInnerText != "65535" && paramTYPE.XmlInnerText == "Double Indication")
                        {
                            paramLRSWITCHIO.DisplayList.Add(new ComboBoxRange(paramTAGNAME.CellValue, r.cardNo + "." + paramPNO.CellValue));
                        }
                    }
                }
            }
        }
        /// <summary>
        /// To modify the point based on selection.
        /// </summary>
        void modifyLRPOINT(string tagName)
        {
            Parameter paramTAGNAME = null;
            Parameter paramLRPOINT = null;
            // Each DIRow's LRPOINT is set through that row's own ModifyParameter in MODIFY mode:
            // "1" when its TAGNAME cell equals tagName, otherwise "0". If several rows share the
            // tag name, each of them gets "1". The returned change lists are discarded.
            for (int i = 0; i < ChildList.Count; i++)
            {
                GenericObject gObj = ChildList[i];
                if (gObj is DIRow)
                {
                    paramTAGNAME = (Parameter)gObj.Parameters["TAGNAME"];
                    paramLRPOINT = (Parameter)gObj.Parameters["LRPOINT"];
                    List<Parameter> listModifedParas;
                    if (paramTAGNAME.CellValue.Equals(tagName))
                    {
                        gObj.ModifyParameter(paramLRPOINT, "1", out listModifedParas, UpdateType.MODIFY);
                    }
                    else
                    {
                        gObj.ModifyParameter(paramLRPOINT, "0", out listModifedParas, UpdateType.MODIFY);
                    }
                }
            }
        }
    }
}
