/*
 * Builds a Courier_Master channel object under a parent node and gives it twenty-six Parameter
 * entries. Each entry has a display value, a stored XML value, an enabled flag, a grid row and an
 * XML node name. The constructor fixes identity and tree position first, then fills the row table,
 * then creates the parameters, because parameter creation reads both the row table and the parent
 * chain. ModifyParameter handles edits: it checks the station name, writes the new value and
 * switches which dependent fields are editable. It returns those dependents so the caller can
 * refresh them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Parameters are keyed by the same string that is written as the XML Type attribute, and
    /// RowColIndexTable maps each of those keys to a grid row.
    /// </summary>
    class CourierChannel : Channel
    {
        /// <summary>
        /// Order matters here. ProtocolType must be set before CreateKey uses it, and ChannelNo
        /// before InitializeParameters copies it into CHNO. The channel must also be linked to
        /// parent and added to its ChildList before InitializeParameters, whose Port default walks
        /// up to the converter above. For channelNo 3 the name becomes "Channel-3 " followed by the
        /// protocol name.
        /// </summary>
        public CourierChannel(GenericObject parent, int channelNo)
        {
            // Create ProtocolType and key
            ProtocolType = GlobalData.ProtocolList.getProtocol("Courier_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("Courier_Master");

            // The key combines the device id taken from the parent's key with this element type
            // and protocol, so the parent's key must already be set.
            string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);

            ChannelNo = channelNo;
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;

            Parent = parent;
            parent.ChildList.Add(this);

            // The row table must exist before InitializeParameters, since every parameter looks up
            // its row there and a Dictionary indexer throws KeyNotFoundException for a missing
            // key.
            InitRowColIndexTable();

            // Initialize all the Channel Parameters
            InitializeParameters();
        }

        /// <summary>
        /// Assigns consecutive grid rows in display order: STANAME gets row 0, CHTYPE 1, Port 2 and
        /// so on up to HSBSOC at 22. This order is independent of the order in which the parameters
        /// are created. A new dictionary is made on each call, so the Add calls do not meet
        /// duplicate keys from an earlier fill.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            int row = 0;

            RowColIndexTable.Add("STANAME", row++);
            RowColIndexTable.Add("CHTYPE", row++);
            RowColIndexTable.Add("Port", row++);
            RowColIndexTable.Add("CM", row++);
            RowColIndexTable.Add("BAUD", row++);
            RowColIndexTable.Add("DB", row++);
            RowColIndexTable.Add("SB", row++);
            RowColIndexTable.Add("Parity", row++);
            RowColIndexTable.Add("FC", row++);
            RowColIndexTable.Add("CTS", row++);
            RowColIndexTable.Add("IP", row++);
            RowColIndexTable.Add("PN", row++);
            RowColIndexTable.Add("SELTOUT", row++);
            RowColIndexTable.Add("PD", row++);
            RowColIndexTable.Add("HTOUT", row++);
            RowColIndexTable.Add("RETRIES", row++);
            RowColIndexTable.Add("TTYPE", row++);
            RowColIndexTable.Add("TS", row++);
            RowColIndexTable.Add("TINT", row++);
            RowColIndexTable.Add("PTD", row++);
            RowColIndexTable.Add("SP", row++);
            RowColIndexTable.Add("EP", row++);
            RowColIndexTable.Add("HSBSOC", row++);
            // CHNO, CHSTATE and PID get row -1: they still get parameters and XML nodes but have
            // no grid row.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Creates each parameter in a fixed order, and rowIndex and nodeOrder both advance once
        /// per parameter. XmlIndex is therefore always nodeOrder minus one, and node names run P1
        /// to P26 in creation order. For example, BAUD is the seventh created, so it gets XmlIndex
        /// 6 and node P7, while its grid row is 4. Reordering the blocks changes XML names and
        /// indexes but not grid rows.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter par;

            // Row index of each parameter to be displayed in VariableView
            int rowIndex = 0;

            // Order of Element in tree, not in ChannelParams
            int nodeOrder = 1;

            // As CHNO is not visible in grid view
            par = new Parameter();
            // CHNO shows an empty cell; the channel number is kept only in the XML text, so
            // ChannelNo must already be set when this runs.
            par.CellValue = string.Empty;
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Channel Number";
            par.XmlInnerText = ChannelNo.ToString();
            par.XmlAttributes.Add("Type", "CHNO");
            par.RowColIndex = RowColIndexTable["CHNO"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "CHNO";
            Parameters.Add("CHNO", par);

            // As CHSTATE is not visible in grid view
            par = new Parameter();
            // CHSTATE defaults to "1" in both display and XML text, and its cell cannot be edited.
            par.CellValue = "1";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Channel State";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", "CHSTATE");
            par.RowColIndex = RowColIndexTable["CHSTATE"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "CHSTATE";
            Parameters.Add("CHSTATE", par);

            // CHTYPE starts at RS232, and the enabled flags set further down match what
            // ModifyParameter applies for RS232: CM, IP, PN and SELTOUT disabled, the serial
            // settings enabled. If this default changes, those flags must change with it, or the
            // grid stays mismatched until CHTYPE is edited.
            par = new Parameter();
            par.CellValue = "RS232";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("RS232"));
            par.DisplayList.Add(new ComboBoxRange("RS422"));
            par.DisplayList.Add(new ComboBoxRange("RS485"));
            par.DisplayList.Add(new ComboBoxRange("SERIALOVERIP"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Channel Type";
            par.XmlInnerText = "RS232";
            par.XmlAttributes.Add("Type", "CHTYPE");
            par.RowColIndex = RowColIndexTable["CHTYPE"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "CHTYPE";
            Parameters.Add("CHTYPE", par);

            par = new Parameter();
            par.Key = "IP";
            par.DisplayControl = GridViewControlType.IPADDRESS;
            // One statement gives display and XML text the same default.
            par.CellValue = par.XmlInnerText = "0.0.0.0";
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "IP Address of Remote";
            par.XmlAttributes.Add("Type", par.Key);
            par.RowColIndex = RowColIndexTable[par.Key];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            Parameters.Add(par.Key, par);

            par = new Parameter();
            par.Key = "PN";
            par.CellValue = "25000";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // PN carries a TextBoxRange of 1 to 65535, but it stays disabled until CHTYPE becomes
            // SERIALOVERIP.
            par.DisplayList.Add(new TextBoxRange(1, 65535));
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Port Number";
            par.XmlInnerText = "25000";
            par.XmlAttributes.Add("Type", par.Key);
            par.RowColIndex = RowColIndexTable[par.Key];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            Parameters.Add(par.Key, par);

            par = new Parameter();
            par.Key = "SELTOUT";
            par.CellValue = "5";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.DisplayList.Add(new TextBoxRange(1, 10000));
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Select Timeout (1 - 10000msec)";
            par.XmlInnerText = "5";
            par.XmlAttributes.Add("Type", par.Key);
            par.RowColIndex = RowColIndexTable[par.Key];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            Parameters.Add(par.Key, par);


            // Each baud option uses the same text for display and stored value, so CellValue and
            // XmlInnerText stay identical for BAUD, and likewise for DB, SB, Parity and FC.
            par = new Parameter();
            par.CellValue = "9600";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("200", "200"));
            par.DisplayList.Add(new ComboBoxRange("300", "300"));
            par.DisplayList.Add(new ComboBoxRange("600", "600"));
            par.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            par.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            par.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            par.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            par.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            par.DisplayList.Add(new ComboBoxRange("38400", "38400"));            
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Baud Rate (in bits per second)";
            par.XmlInnerText = "9600";
            par.XmlAttributes.Add("Type", "BAUD");
            par.RowColIndex = RowColIndexTable["BAUD"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "BAUD";
            Parameters.Add("BAUD", par);

            par = new Parameter();
            par.CellValue = "8";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("7", "7"));
            par.DisplayList.Add(new ComboBoxRange("8", "8"));           
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Data Bits";
            par.XmlInnerText = "8";
            par.XmlAttributes.Add("Type", "DB");
            par.RowColIndex = RowColIndexTable["DB"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "DB";
            Parameters.Add("DB", par);

            par = new Parameter();
            par.CellValue = "1";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("1", "1"));
            par.DisplayList.Add(new ComboBoxRange("2", "2"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Stop Bits";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", "SB");
            par.RowColIndex = RowColIndexTable["SB"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "SB";
            Parameters.Add("SB", par);

            par = new Parameter();
            par.CellValue = "Even";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            par.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            par.DisplayList.Add(new ComboBoxRange("None", "None"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Parity";
            par.XmlInnerText = "Even";
            par.XmlAttributes.Add("Type", "Parity");
            par.RowColIndex = RowColIndexTable["Parity"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "Parity";
            Parameters.Add("Parity", par);

            par = new Parameter();
            // The default port comes from the converter found above this channel, which is why the
            // channel must already be in the tree.
            par.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // Port choices are added only when the grandparent is a Converter. Each entry's Key
            // becomes the shown text and its Value the stored text, as with the other two-argument
            // ComboBoxRange uses such as TS ("True", "1").
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (var comDevice in GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                {
                    par.DisplayList.Add(new ComboBoxRange(comDevice.Key, comDevice.Value));
                }
            }
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Port";
            // The display list is filled before GetXmlValue is asked for the stored form of the
            // default display value.
            par.XmlInnerText = par.GetXmlValue(par.CellValue);
            par.XmlAttributes.Add("Type", "Port");
            par.RowColIndex = RowColIndexTable["Port"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "Port";
            Parameters.Add("Port", par);

            par = new Parameter();
            par.CellValue = "None";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("None", "None"));
            par.DisplayList.Add(new ComboBoxRange("Hardware", "Hardware"));
            par.DisplayList.Add(new ComboBoxRange("Software", "Software"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Flow Control";
            par.XmlInnerText = "None";
            par.XmlAttributes.Add("Type", "FC");
            par.RowColIndex = RowColIndexTable["FC"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "FC";
            Parameters.Add("FC", par);

            par = new Parameter();
            par.CellValue = "30";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // PD, CTS, HTOUT, PTD and EP all carry the full uint range, 0 to 4294967295, which
            // matches their header texts.
            par.DisplayList.Add(new TextBoxRange(Convert.ToDouble(uint.MinValue), UInt32.MaxValue));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Poll Delay (0–4294967295 msec)";
            par.XmlInnerText = "30";
            par.XmlAttributes.Add("Type", "PD");
            par.RowColIndex = RowColIndexTable["PD"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "PD";
            Parameters.Add("PD", par);

            par = new Parameter();
            par.CellValue = "30";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.DisplayList.Add(new TextBoxRange(Convert.ToDouble(uint.MinValue), UInt32.MaxValue));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "CTS Delay (0–4294967295 msec)";
            par.XmlInnerText = "30";
            par.XmlAttributes.Add("Type", "CTS");
            par.RowColIndex = RowColIndexTable["CTS"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "CTS";
            Parameters.Add("CTS", par);

            par = new Parameter();
            par.CellValue = "1000";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.DisplayList.Add(new TextBoxRange(Convert.ToDouble(uint.MinValue), UInt32.MaxValue));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Header time out(0-4294967295 msec)";
            par.XmlInnerText = "1000";
            par.XmlAttributes.Add("Type", "HTOUT");
            par.RowColIndex = RowColIndexTable["HTOUT"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "HTOUT";
            Parameters.Add("HTOUT", par);

            par = new Parameter();
            par.CellValue = "3";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // RETRIES is bounded to 0 through 9, as its header says, with a default of 3.
            par.DisplayList.Add(new TextBoxRange(Convert.ToDouble(0), 9));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Retries (0-9)";
            par.XmlInnerText = "3";
            par.XmlAttributes.Add("Type", "RETRIES");
            par.RowColIndex = RowColIndexTable["RETRIES"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "RETRIES";
            Parameters.Add("RETRIES", par);

            par = new Parameter();
            // TS shows True or False but stores 1 or 0, so CellValue "True" pairs with
            // XmlInnerText "1". ModifyParameter tests only the stored form.
            par.CellValue = "True";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("True", "1"));
            par.DisplayList.Add(new ComboBoxRange("False", "0"));           
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Enable Time Synchronization";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", "TS");
            par.RowColIndex = RowColIndexTable["TS"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "TS";
            Parameters.Add("TS", par);

            par = new Parameter();
            par.CellValue = "1";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // TINT and SP are capped at 4294967, as their header texts state, rather than at the
            // full uint range.
            par.DisplayList.Add(new TextBoxRange(Convert.ToDouble(uint.MinValue), 4294967));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Time Synchronization Interval (0–4294967 sec)";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", "TINT");
            par.RowColIndex = RowColIndexTable["TINT"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "TINT";
            Parameters.Add("TINT", par);


            par = new Parameter();
            par.CellValue = "30";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.DisplayList.Add(new TextBoxRange(Convert.ToDouble(uint.MinValue), UInt32.MaxValue));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Post transmission Delay (0–4294967295 msec)";
            par.XmlInnerText = "30";
            par.XmlAttributes.Add("Type", "PTD");
            par.RowColIndex = RowColIndexTable["PTD"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "PTD";
            Parameters.Add("PTD", par);

            par = new Parameter();
            par.CellValue = "1";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.DisplayList.Add(new TextBoxRange(Convert.ToDouble(uint.MinValue), 4294967));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Suspended Poll delay(0–4294967 sec)";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", "SP");
            par.RowColIndex = RowColIndexTable["SP"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "SP";
            Parameters.Add("SP", par);

            par = new Parameter();
            par.CellValue = "10";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.DisplayList.Add(new TextBoxRange(Convert.ToDouble(uint.MinValue), UInt32.MaxValue));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Event Poll Delay (0–4294967295 msec)";
            par.XmlInnerText = "10";
            par.XmlAttributes.Add("Type", "EP");
            par.RowColIndex = RowColIndexTable["EP"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "EP";
            Parameters.Add("EP", par);

            // PID shows an empty cell but writes 6 as its XML text, and it cannot be edited.
            par = new Parameter();
            par.CellValue = string.Empty;
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "PID";
            par.XmlInnerText = "6";
            par.XmlAttributes.Add("Type", "PID");
            par.RowColIndex = RowColIndexTable["PID"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "PID";
            Parameters.Add("PID", par);
            
            par = new Parameter();
            par.CellValue = "Half duplex";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("Full duplex", "Full duplex"));
            par.DisplayList.Add(new ComboBoxRange("Half duplex", "Half duplex"));
            // CM starts disabled to match the RS232 default of CHTYPE; ModifyParameter enables it
            // only for RS422 and RS485.
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Channel Mode";
            par.XmlInnerText = "Half duplex"; ;
            par.XmlAttributes.Add("Type", "CM");
            par.RowColIndex = RowColIndexTable["CM"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "CM";
            Parameters.Add("CM", par);

            par = new Parameter();
            // TTYPE shows Global or Individual and stores 0 or 1. With Global as the default, TS
            // and TINT start enabled, which is the state ModifyParameter would give them.
            par.CellValue = "Global";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("Global", "0"));
            par.DisplayList.Add(new ComboBoxRange("Individual", "1"));            
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Time Synch Type";
            par.XmlInnerText = "0"; ;
            par.XmlAttributes.Add("Type", "TTYPE");
            par.RowColIndex = RowColIndexTable["TTYPE"];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            par.Key = "TTYPE";
            Parameters.Add("TTYPE", par);

            par = new Parameter();
            par.Key = "STANAME";
            par.CellValue = "Obmelin";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Station Name";
            // XmlInnerText copies CellValue, so the station name has the same display and stored
            // form.
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", par.Key);
            par.RowColIndex = RowColIndexTable[par.Key];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            Parameters.Add(par.Key, par);

            par = new Parameter();
            par.Key = "HSBSOC";
            par.CellValue = "All nodes failure";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // The three failure conditions are stored as 0, 1 and 2, and the default stores 0.
            par.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            par.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            par.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Channel Failure Condition";
            par.XmlInnerText = "0";
            par.XmlAttributes.Add("Type", par.Key);
            par.RowColIndex = RowColIndexTable[par.Key];
            par.XmlIndex = rowIndex++;
            par.XmlNodeName = "P" + nodeOrder++;
            Parameters.Add(par.Key, par);
        }
        
        /// <summary>
        /// Applies an edited value and returns true. If the station name fails its check, it
        /// returns false with nothing changed. changedParamList is never null and holds only the
        /// dependent parameters whose enabled flag was set, never param itself. It is empty for
        /// keys other than CHTYPE, TTYPE and TS.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "STANAME")
            {
                bool allowMandatory = true;
                // In LOAD mode the station name is accepted without calling validateStnName. In
                // every other mode a failed check returns false before CellValue or XmlInnerText
                // are touched.
                if (mode == UpdateType.LOAD)
                    allowMandatory = false;

                if (mode != UpdateType.LOAD && !validateStnName(Convert.ToString(newXmlValue), allowMandatory))
                    return false;
            }

            // newXmlValue must be the stored form: XmlInnerText takes it unchanged and CellValue
            // gets the display form from GetDisplayValue. For TS, for example, a caller passes "1"
            // rather than "True".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Change the Editable and xmlvalue for the dependent parameters for the parameter that is changed
            if (param.Key == "CHTYPE")
            {
                Parameter param1 = (Parameter)Parameters["CM"];
                if (newXmlValue == "RS232" || newXmlValue == "SERIALOVERIP")
                    param1.IsCellEnabled = false;
                else
                    param1.IsCellEnabled = true;

                changedParamList.Add(param1);

                Parameter param2 = (Parameter)Parameters["IP"];
                Parameter param3 = (Parameter)Parameters["PN"];
                Parameter param4 = (Parameter)Parameters["SELTOUT"];
                Parameter param5 = (Parameter)Parameters["BAUD"];
                Parameter param6 = (Parameter)Parameters["DB"];
                Parameter param7 = (Parameter)Parameters["SB"];
                Parameter param8 = (Parameter)Parameters["Parity"];
                Parameter param9 = (Parameter)Parameters["FC"];
                Parameter param10 = (Parameter)Parameters["CTS"];
                Parameter param11 = (Parameter)Parameters["Port"];
                
                // SERIALOVERIP enables the network fields IP, PN and SELTOUT and disables BAUD,
                // DB, SB, Parity, FC, CTS and Port; any other type does the reverse. Only
                // editability changes here, not the values.
                if (newXmlValue == "SERIALOVERIP")
                {
                    param2.IsCellEnabled = true;
                    param3.IsCellEnabled = true;
                    param4.IsCellEnabled = true;
                    param5.IsCellEnabled = false;
                    param6.IsCellEnabled = false;
                    param7.IsCellEnabled = false;
                    param8.IsCellEnabled = false;
                    param9.IsCellEnabled = false;
                    param10.IsCellEnabled = false;
                    param11.IsCellEnabled = false;
                }
                else
                {
                    param2.IsCellEnabled = false;
                    param3.IsCellEnabled = false;
                    param4.IsCellEnabled = false;
                    param5.IsCellEnabled = true;
                    param6.IsCellEnabled = true;
                    param7.IsCellEnabled = true;
                    param8.IsCellEnabled = true;
                    param9.IsCellEnabled = true;
                    param10.IsCellEnabled = true;
                    param11.IsCellEnabled = true;
                }

                // All ten network and serial fields are reported whichever branch ran, after CM,
                // so a CHTYPE edit returns eleven entries.
                changedParamList.Add(param2);
                changedParamList.Add(param3);
                changedParamList.Add(param4);
                changedParamList.Add(param5);
                changedParamList.Add(param6);
                changedParamList.Add(param7);
                changedParamList.Add(param8);
                changedParamList.Add(param9);
                changedParamList.Add(param10);
                changedParamList.Add(param11);
            }

            // Individual ("1") disables both TS and TINT. Otherwise TS is enabled and TINT follows
            // the stored TS value: with TS at "0", choosing Global enables TS but leaves TINT
            // disabled.
            if (param.Key == "TTYPE")
            {
                Parameter param1 = (Parameter)Parameters["TS"];
                Parameter param2 = (Parameter)Parameters["TINT"];
                if (newXmlValue == "1")
                {
                    param1.IsCellEnabled = false;
                    param2.IsCellEnabled = false;
                }
                else
                {
                    param1.IsCellEnabled = true;
                    param2.IsCellEnabled = param1.XmlInnerText == "1";
                }
                changedParamList.Add(param1);
                changedParamList.Add(param2);
            }

            // TS "0" disables TINT and any other value enables it; this branch does not look at
            // TTYPE.
            if (param.Key == "TS")
            {
                Parameter param1 = (Parameter)Parameters["TINT"];
                if (newXmlValue == "0")
                {
                    param1.IsCellEnabled = false;
                }
                else
                {
                    param1.IsCellEnabled = true;
                }
                changedParamList.Add(param1);
            }

            // Reached for every key once the station-name check passes, including keys with no
            // dependents.
            return true;
        }
    }
}
