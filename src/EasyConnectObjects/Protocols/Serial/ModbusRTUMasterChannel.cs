/*
 * Builds the configuration model for one Modbus RTU master serial channel under a parent element
 * and lets it be edited safely afterwards. The constructor names the channel, registers it with
 * its parent, fills RowColIndexTable, and then builds every Parameter in a fixed order that
 * decides each parameter's XML position and "P<n>" node name. RowColIndexTable must exist before
 * InitializeParameters runs, because every parameter looks up its grid position there.
 * ModifyParameter then validates and applies single edits. It reports dependent parameters whose
 * lists, values or enabled state it changed, so the caller can refresh them.
 */
using System;
using System.Collections.Generic;
using EasyConnect;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A serial channel whose parameters come with defaults and value lists for display text and
    /// XML values. Some parameters depend on each other: transmission mode limits data and stop
    /// bits, and channel type controls the RS 422/485 mode cell.
    /// </summary>
    class ModbusRTUMasterChannel : Channel
    {
        /// <summary>
        /// Construction order matters: the element key, name and parent link are set first, then
        /// the grid index table, then the parameters that read both ChannelNo and that table.
        /// </summary>
        public ModbusRTUMasterChannel(GenericObject parent, int channelNo)
        {
            // Both lookups use the same protocol id string, so ProtocolType and ProtocolName
            // always describe the same protocol entry.
            ProtocolType = GlobalData.ProtocolList.getProtocol("Modbus_RTU_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("Modbus_RTU_Master");
            // The key is built from the parent's device id, the element type and the protocol
            // type, so parent.Elementkey must already be set when the channel is created.
            String parentId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentId);
            this.ChannelNo = channelNo;
            // With channelNo 3 the name is "Channel-3 " followed by ProtocolName; displayName
            // starts out as the same text.
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = this.Name;
            this.Parent = parent;
            // The channel adds itself to the parent's ChildList, so callers must not add it a
            // second time.
            parent.ChildList.Add(this);

            // Must run before InitializeParameters, which indexes RowColIndexTable by key and
            // would throw KeyNotFoundException for any key not added here.
            InitRowColIndexTable();

            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid position. Dictionary.Add throws on a repeated key,
        /// so every key appears exactly once.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            // Positions follow the Add order: TYPE gets 0, STANAME 1, TRNMODE 2, on through HSBSOC
            // at 14. Inserting a key in the middle shifts every later position by one.
            int indx = 0;
            RowColIndexTable.Add("TYPE", indx++);
            RowColIndexTable.Add("STANAME", indx++);
            RowColIndexTable.Add("TRNMODE", indx++);
            RowColIndexTable.Add("PORT", indx++);
            RowColIndexTable.Add("CHTYPE", indx++);
            RowColIndexTable.Add("CM", indx++);
            RowColIndexTable.Add("BAUD", indx++);
            RowColIndexTable.Add("DB", indx++);
            RowColIndexTable.Add("SB", indx++);
            RowColIndexTable.Add("Parity", indx++);
            RowColIndexTable.Add("FC", indx++);
            RowColIndexTable.Add("CTS", indx++);
            RowColIndexTable.Add("HTOUT", indx++);
            RowColIndexTable.Add("RETRIES", indx++);
            RowColIndexTable.Add("HSBSOC", indx++);
            // These nine keys get -1 instead of a grid position, unlike the fifteen numbered keys
            // above.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PTD", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("CSO", -1);
            RowColIndexTable.Add("DIALEN", -1);
            RowColIndexTable.Add("DIALSTART", -1);
            RowColIndexTable.Add("DIALSTOP", -1);
            RowColIndexTable.Add("DIALINT", -1);
        }

        /// <summary>
        /// Builds 24 parameters. Each one carries a display value (CellValue), an XML value
        /// (XmlInnerText), a "Type" attribute equal to its key, and its grid position from
        /// RowColIndexTable. The order of the blocks below, not the grid order, sets XmlIndex and
        /// XmlNodeName.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            // Both counters rise together, so XmlNodeName is always "P" followed by XmlIndex + 1.
            // For example, CHNO is index 0 and "P1", TYPE is index 2 and "P3", and STANAME, added
            // last, is index 23 and "P24". Moving a block renumbers every later node.
            int xmlIndex = 0;
            int xmlNodeIndex = 1;

            //Channel Number
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The XML value comes from ChannelNo, which the constructor sets before calling this
            // method; the grid cell stays empty and read-only.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");

            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            // Channel state starts as "1" in both the cell and the XML, and is not editable.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");

            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            param = new Parameter();
            param.Key = "TYPE";
            param.CellValue = "SERIAL";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Only one entry exists: the display text "SERIAL" paired with the XML value "2",
            // matching XmlInnerText below. The cell is disabled, so the type cannot change.
            param.DisplayList.Add(new ComboBoxRange("SERIAL", "2"));

            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Configuration Type";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            // RTU is the default mode. This matches the initial Data Bits list of only "8" and
            // Stop Bits list of only "1", the set ModifyParameter restores for RTU.
            param.CellValue = "RTU";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("ASCII"));
            param.DisplayList.Add(new ComboBoxRange("RTU"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Transmission Mode";
            param.XmlInnerText = "RTU";
            param.XmlAttributes.Add("Type", "TRNMODE");
            param.RowColIndex = RowColIndexTable["TRNMODE"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "TRNMODE";
            Parameters.Add("TRNMODE", param);

            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            param = new Parameter();
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));

            // Disabled because the default channel type is RS232; ModifyParameter enables this
            // cell when CHTYPE becomes RS422 or RS485.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS 422/ RS 485 mode";
            param.XmlInnerText = "Half Duplex";
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable["CM"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "CM";
            Parameters.Add("CM", param);

            param = new Parameter();
            // The default 9600 is one of the nine listed rates, each using the same text for
            // display and XML.
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("200", "200"));
            param.DisplayList.Add(new ComboBoxRange("300", "300"));
            param.DisplayList.Add(new ComboBoxRange("600", "600"));
            param.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            param.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            param.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            param.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            param.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            param.DisplayList.Add(new ComboBoxRange("38400", "38400"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in Bits per Second)";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "BAUD";
            Parameters.Add("BAUD", param);

            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Starts with only "8". ModifyParameter rebuilds this list whenever the transmission
            // mode is set, adding "7" for ASCII.
            param.DisplayList.Add(new ComboBoxRange("8", "8"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable["DB"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "DB";
            Parameters.Add("DB", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Starts with only "1"; an ASCII transmission mode adds "2" through ModifyParameter.
            param.DisplayList.Add(new ComboBoxRange("1", "1"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable["SB"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "SB";
            Parameters.Add("SB", param);

            param = new Parameter();
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new ComboBoxRange("None", "None"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", "Parity");
            param.RowColIndex = RowColIndexTable["Parity"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "Parity";
            Parameters.Add("Parity", param);

            param = new Parameter();
            // The default port is taken from the converter that GetParent returns for this
            // channel, passing the channel itself to GetDefaultComPort.
            param.CellValue = ((Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices are filled only when the grandparent is a converter; otherwise the
            // display list stays empty.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                // Each pair's Key becomes the display text and its Value the XML value of one
                // combo entry, based on the converter's type.
                foreach (KeyValuePair<string, string> comlist in GenericFunctions.GetComPortDisplayList(((Converters.Converter)Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(comlist.Key, comlist.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Computed after the display list is filled, by passing the chosen display value
            // through GetXmlValue, unlike the other parameters whose XML defaults are literals.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "PORT");
            param.RowColIndex = RowColIndexTable["PORT"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "PORT";
            Parameters.Add("PORT", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Hardware", "Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software", "Software"));
            param.DisplayList.Add(new ComboBoxRange("None", "None"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", "FC");
            param.RowColIndex = RowColIndexTable["FC"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "FC";
            Parameters.Add("FC", param);

            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Limits the value to 0 through 65535 (milliseconds per the header), with 15000 as the
            // default.
            param.DisplayList.Add(new TextBoxRange(0, 65535));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 65535 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "CTS";
            Parameters.Add("CTS", param);

            // Has no header text and an empty cell; only the XML value "0" is written.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PTD");
            param.RowColIndex = RowColIndexTable["PTD"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "PTD";
            Parameters.Add("PTD", param);

            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper limit 4294967295 is the largest unsigned 32-bit value; the default is
            // 1000.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Header Timeout (0 - 4294967295 msec)";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", "HTOUT");
            param.RowColIndex = RowColIndexTable["HTOUT"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "HTOUT";
            Parameters.Add("HTOUT", param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Retries are limited to 0 through 255, the range of one byte; the default is 3.
            param.DisplayList.Add(new TextBoxRange(0, 255));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "RETRIES";
            Parameters.Add("RETRIES", param);

            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;

            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // The cell is empty and disabled while the XML carries the fixed value "4".
            param.XmlInnerText = "4";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "PID";
            Parameters.Add("PID", param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The display text maps to XML values "False" to "0" and "True" to "1"; the default
            // XML "0" matches "False".
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DialUp";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIALEN");
            param.RowColIndex = RowColIndexTable["DIALEN"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "DIALEN";
            Parameters.Add("DIALEN", param);

            // This and the next two dial-up parameters start disabled, with empty cell and XML
            // values.
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DailUp Start File Name";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "DIALSTART");
            param.RowColIndex = RowColIndexTable["DIALSTART"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "DIALSTART";
            Parameters.Add("DIALSTART", param);

            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Time Synchronization";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "DIALSTOP");
            param.RowColIndex = RowColIndexTable["DIALSTOP"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "DIALSTOP";
            Parameters.Add("DIALSTOP", param);

            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "DialUp Interval";
            param.XmlInnerText = String.Empty;
            param.XmlAttributes.Add("Type", "DIALINT");
            param.RowColIndex = RowColIndexTable["DIALINT"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "DIALINT";
            Parameters.Add("DIALINT", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;

            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // Like PTD, it has no header text and writes XML "0", but this cell is disabled.
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CSO");
            param.RowColIndex = RowColIndexTable["CSO"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "CSO";
            Parameters.Add("CSO", param);

            param = new Parameter();
            param.CellValue = "All nodes failure";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The display text maps to XML codes 0, 1 and 2; the default "All nodes failure"
            // matches XML "0".
            param.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "HSBSOC");
            param.RowColIndex = RowColIndexTable["HSBSOC"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "HSBSOC";
            Parameters.Add("HSBSOC", param);

            param = new Parameter();
            // Added last, so it becomes node "P24", even though its grid position is 1.
            // ModifyParameter validates later edits to it.
            param.CellValue = "DefaultStation";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Name";
            param.XmlInnerText = "DefaultStation";
            param.XmlAttributes.Add("Type", "STANAME");
            param.RowColIndex = RowColIndexTable["STANAME"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlNodeIndex++;
            param.Key = "STANAME";
            Parameters.Add("STANAME", param);

            return;
        }

        /// <summary>
        /// Applies one edit given as an XML value and returns false only when a station name fails
        /// validation. On success it updates both the cell and XML forms, then adjusts dependent
        /// parameters and lists them in changedParamList for the caller to refresh.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // Assigned first so the out list exists on every return path; it stays empty on a
            // rejected edit and for keys with no dependents.
            changedParamList = new List<Parameter>();

            if (param.Key == "STANAME")
            {
                bool chkDuplicates = true;
                // During LOAD the station name is not validated at all, so loaded names are
                // accepted as stored. Because validation runs only outside LOAD, chkDuplicates is
                // always true whenever validateStnName is called.
                if (mode == UpdateType.LOAD)
                    chkDuplicates = false;
                if (mode != UpdateType.LOAD)
                {
                    // A rejected name returns before CellValue or XmlInnerText is touched, so the
                    // parameter keeps its old value.
                    if (!validateStnName(newXmlValue, chkDuplicates)) return false;
                }
            }

            // The display value is derived from the XML value through GetDisplayValue. For
            // example, DIALEN given "1" would show "True" by its list.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // Changing transmission mode rebuilds the Data Bits and Stop Bits choices from
            // scratch, so earlier entries never pile up.
            if (param.Key == "TRNMODE")
            {
                Parameter paramDataBits = (Parameter)Parameters["DB"];
			    Parameter paramStopBits = (Parameter)Parameters["SB"];
			    paramDataBits.DisplayList.Clear();
			    paramStopBits.DisplayList.Clear();
			    // "1" is always the first stop-bit choice in either mode.
			    paramStopBits.DisplayList.Add(new ComboBoxRange("1"));
			    // Any mode other than "RTU" (the list offers only ASCII) adds "7" data bits and
			    // "2" stop bits. ASCII ends with Data Bits [7, 8] and Stop Bits [1, 2], while RTU
			    // ends with [8] and [1].
			    if (newXmlValue != "RTU")
			    {
			        paramDataBits.DisplayList.Add(new ComboBoxRange("7"));
			        paramStopBits.DisplayList.Add(new ComboBoxRange("2"));
			    }
			    else
			    {
			        // Outside LOAD, switching to RTU forces Data Bits to 8 and Stop Bits to 1 in
			        // both cell and XML, so a value only valid for ASCII cannot remain. During
			        // LOAD the stored values are kept as read.
			        if (mode != UpdateType.LOAD)
			        {
                        paramDataBits.XmlInnerText = paramDataBits.CellValue = "8";
			            paramStopBits.XmlInnerText = paramStopBits.CellValue = "1";
			        }
			    }
			    // "8" is appended after the optional "7" so the data-bit choices stay in ascending
			    // order.
			    paramDataBits.DisplayList.Add(new ComboBoxRange("8"));
			    // Both dependent parameters are reported for every TRNMODE edit, whether or not
			    // their values changed.
			    changedParamList.Add(paramDataBits);
			    changedParamList.Add(paramStopBits);
            }
			 if (param.Key == "CHTYPE")
			 {
			     Parameter paramCm = (Parameter)Parameters["CM"];
			     // Only RS232 disables the RS 422/RS 485 mode cell; RS422 and RS485 enable it. The
			     // CM value itself is left unchanged either way.
			     if (newXmlValue == "RS232")
			     {
			         paramCm.IsCellEnabled = false;
			     }
			     else
			     {
			         paramCm.IsCellEnabled = true;
			     }
			     changedParamList.Add(paramCm);
			 }
            // Reached for every key that passes validation, including keys with no dependent
            // handling.
            return true;
        }

    }
}
