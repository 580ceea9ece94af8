/*
 * Builds and edits the settings of one serial channel registered under the SPA_Master protocol,
 * and attaches that channel to a parent object. The constructor sets identity and naming fields
 * and links to the parent first. It then builds a key-to-grid-row table and creates the parameter
 * set, because the parameter setup reads ChannelNo, the parent chain and that table.
 * ModifyParameter takes one new XML value per edit or load. It switches which connection cells are
 * editable when the channel type changes, replaces a loaded DR directory that lacks the expected
 * folder name, checks station names outside loading, and then stores the value in both its XML and
 * display forms.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A Channel whose parameters cover both a local serial link and a serial-over-IP link. Each
    /// parameter carries a display value for the grid and an XML value for the saved configuration.
    /// </summary>
    class SPAMasterChannel : Channel
    {
        /// <summary>
        /// Statement order matters here. Parent and ChannelNo must be assigned before
        /// InitializeParameters runs, because the Port default walks the parent chain up to the
        /// converter, and CHNO and LFDIR are built from ChannelNo. InitRowColIndexTable must also
        /// run first, because every parameter looks up its row in that table.
        /// </summary>
        public SPAMasterChannel(GenericObject parent, int channelNo)
        {
            // Both the type and the display name are looked up from the same protocol key, so the
            // element key and the channel name stay consistent with each other.
            this.ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("SPA_Master");
            this.ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("SPA_Master");
            // The device part of the new element key is taken from the parent's key, which ties
            // this channel's key to the device it belongs to.
            string deviceID = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, this.ProtocolType, deviceID);
            this.ChannelNo = channelNo;
            // For example, channel number 2 gives "Channel-2 " followed by the protocol display
            // name. displayName starts out as the same text.
            this.Name = "Channel-" + channelNo + " " + this.ProtocolName;
            this.displayName = this.Name;
            Parent = parent;
            // The channel registers itself in the parent's child list as part of construction, so
            // building an instance is enough to attach it.
            this.Parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid row. The table holds the same 27 keys that
        /// InitializeParameters creates, and every one of those lookups indexes this table
        /// directly, so any new parameter key must be added here as well.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // RowPos advances only on the entries that use it, so rows come out as a gapless run
            // from 0 (STANAME) to 21 (HSBSOC).
            int RowPos = 0;

            RowColIndexTable.Add("STANAME", RowPos++);
            RowColIndexTable.Add("CHTYPE", RowPos++);
            RowColIndexTable.Add("Port", RowPos++);
            RowColIndexTable.Add("BAUD", RowPos++);
            RowColIndexTable.Add("DB", RowPos++);
            RowColIndexTable.Add("SB", RowPos++);
            RowColIndexTable.Add("Parity", RowPos++);
            RowColIndexTable.Add("FC", RowPos++);
            RowColIndexTable.Add("CTS", RowPos++);
            RowColIndexTable.Add("IP", RowPos++);
            RowColIndexTable.Add("PN", RowPos++);  
            RowColIndexTable.Add("SELTOUT", RowPos++);  
            RowColIndexTable.Add("PTD", RowPos++);
            RowColIndexTable.Add("PD", RowPos++);
            RowColIndexTable.Add("HTOUT", RowPos++);
            RowColIndexTable.Add("RETRIES", RowPos++);
            RowColIndexTable.Add("SP", RowPos++);
            RowColIndexTable.Add("EPPC", RowPos++);
            RowColIndexTable.Add("DPPC", RowPos++);          
            RowColIndexTable.Add("TS", RowPos++);
            RowColIndexTable.Add("DISTPOLTMODE", RowPos++); 
            // LFDIR gets -1 instead of a row number, and RowPos is not advanced. That is why
            // HSBSOC takes row 21, directly after DISTPOLTMODE at row 20.
            RowColIndexTable.Add("LFDIR", -1);           
            RowColIndexTable.Add("HSBSOC", RowPos++);           
            // CHNO, CHSTATE, PID and MFSS also get -1 and no row position; their values are set in
            // code rather than picked from a list.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("MFSS", -1);
        }

        /// <summary>
        /// Creates the 27 parameters in a fixed order, and that order sets both counters below. The
        /// XML order therefore differs from the grid order. For example, STANAME is grid row 0 but
        /// is the 26th parameter created, so it gets XmlIndex 25 and node "P26". Moving a block
        /// changes the node names of every parameter after it.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // xmlIndex starts at 0 and Parameters_Count starts at 1, so each parameter's node name
            // is always "P" plus its XmlIndex plus one. CHNO gets XmlIndex 0 and node "P1".
            int xmlIndex = 0;
            int Parameters_Count = 1;

            // The channel number goes into XML only. The cell value is left empty and the cell is
            // not editable.
            param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // The channel state is fixed at "1" for both display and XML, and the cell is locked.
            param = new Parameter();
            param.Key = "CHSTATE";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // RS232 is the default type. The value "SERIALOVERIP" is the one ModifyParameter tests
            // to switch between the serial cells and the network cells.
            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("SERIALOVERIP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // IP, PN and SELTOUT start disabled because the default channel type is RS232. This
            // matches the non-SERIALOVERIP branch of ModifyParameter.
            param = new Parameter();
            param.Key = "IP";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.CellValue = param.XmlInnerText = "0.0.0.0";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address of Remote";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PN";
            param.CellValue = "25000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = "25000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // The default of 5 lies inside the 1–10000 range given in the header.
            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 - 10000msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);


            // For these combo entries the display text and the XML value are the same string, so
            // CellValue and XmlInnerText hold identical defaults.
            param = new Parameter();
            param.CellValue = "9600";
            param.Key = "BAUD";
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
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "7";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("7", "7"));
            param.DisplayList.Add(new ComboBoxRange("8", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "7";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // The default "Even" must match the display text of one of the three entries below.
            param = new Parameter();
            param.Key = "Parity";
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // The COM port default is taken from the owning converter rather than from a literal,
            // so it depends on which converter this channel sits under.
            param = new Parameter();
            param.Key = "Port";
            param.CellValue = ((EasyConnect.EasyConnectObjects.Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port list is filled only when the grandparent is a converter, using the list for
            // that converter type. Under any other grandparent, DisplayList stays empty.
            if (this.Parent.Parent.ElementType == ElementType.Converter)
            {
                Dictionary<string, string> ComPortList = GenericFunctions.GetComPortDisplayList(((EasyConnect.EasyConnectObjects.Converters.Converter)(this.Parent.Parent)).converterType);
                foreach (KeyValuePair<string, string> ComPortValue in ComPortList)
                {
                    // Each entry pairs a display text (the key) with an XML value (the value). The
                    // two can differ, which is why the XML default below is derived rather than
                    // copied.
                    param.DisplayList.Add(new ComboBoxRange(ComPortValue.Key, ComPortValue.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // The XML form of the port is derived from the display default through the display
            // list. It is not assumed to equal the display text, unlike most parameters here.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Hardware","Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software","Software"));
            param.DisplayList.Add(new ComboBoxRange("None","None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PD";
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Poll Delay (0-255 msec)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);


            // CTS, PTD, HTOUT and SP all accept 0–65535, which is the range of an unsigned 16-bit
            // value.
            param = new Parameter();
            param.Key = "CTS";
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0-65535 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);




            param = new Parameter();
            param.Key = "PTD";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0-65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "HTOUT";
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Response Timeout (0–65535 msec)";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SP";
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Suspended Poll Period (0-65535 msec)";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // At least one retry is required (range starts at 1), unlike the data polls per cycle
            // below, which may be 0.
            param = new Parameter();
            param.Key = "RETRIES";
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Max Retries (1-255)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EPPC";
            param.CellValue = "4";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Polls Per Cycle (1-255)";
            param.XmlInnerText = "4";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DPPC";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Polls Per Cycle (0-255)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);           

            // Here the display text and the XML value differ: "True" is written as "1" and "False"
            // as "0". So the default CellValue "True" pairs with XmlInnerText "1".
            param = new Parameter();
            param.Key = "TS";
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Time Synchronization";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);
           
            // The cell shows nothing, but a fixed "3" is written to XML. The cell is locked, so
            // the value comes only from this default or from a loaded file.
            param = new Parameter();
            param.Key = "PID";
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "DISTPOLTMODE";
            param.CellValue = "Minutes";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Minutes", "Minutes"));
            param.DisplayList.Add(new ComboBoxRange("Seconds", "Seconds"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Disturbance Polling Mode";
            param.XmlInnerText = "Minutes";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);


            // The default DR directory ends with the channel number, for example Channel_4 for
            // channel 4, so each channel gets its own folder. ModifyParameter falls back to this
            // same path on load.
            param = new Parameter();
            param.Key = "LFDIR";
            param.CellValue = "/home/lite/out/SPAFileHandler/Channel_" + this.ChannelNo;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Local File Directory for DR Files";
            // The XML value is copied from the display value, so the two start out identical.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // The storage size is written to XML as "10" while the cell stays empty and locked.
            param = new Parameter();
            param.Key = "MFSS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum File Storage Size";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // The station name is the only free-text parameter the user can edit. Changes to it go
            // through validateStnName in ModifyParameter, except during load.
            param = new Parameter();
            param.Key = "STANAME";
            param.CellValue = "Obmelin";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);

            // The display texts map to XML codes "0", "1" and "2". The default "All nodes failure"
            // pairs with XmlInnerText "0".
            param = new Parameter();
            param.Key = "HSBSOC";
            param.CellValue = "All nodes failure";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + Parameters_Count++;
            Parameters.Add(param.Key, param);
        }
        /// <summary>
        /// Applies one new XML value to a parameter and reports, through changedParamList, any
        /// other parameters whose enabled state it changed. It returns false only when station-name
        /// validation fails. In that case nothing is stored and the list is empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list is created before any branch, so callers always receive a list, empty
            // when no other parameter was touched.
            changedParamList = new List<Parameter>();
            // Changing the channel type swaps which connection settings can be edited. The check
            // reads newXmlValue directly because the parameter's own value is not stored until
            // further down.
            if (param.Key == "CHTYPE")
            {
                Parameter ipAddress = (Parameter)Parameters["IP"];
                Parameter portNumber = (Parameter)Parameters["PN"];
                Parameter sellTout = (Parameter)Parameters["SELTOUT"];
                Parameter cmPort = (Parameter)Parameters["Port"];
                Parameter baudRate = (Parameter)Parameters["BAUD"];
                Parameter dataBits = (Parameter)Parameters["DB"];
                Parameter stopBits = (Parameter)Parameters["SB"];
                Parameter Parity = (Parameter)Parameters["Parity"];
                Parameter FlowControl = (Parameter)Parameters["FC"];
                Parameter CTS = (Parameter)Parameters["CTS"];
                // Only SERIALOVERIP counts as the network case. RS232, RS485 and RS422 all fall
                // into the serial branch.
                if (newXmlValue == "SERIALOVERIP")
                {
                    ipAddress.IsCellEnabled = true;
                    portNumber.IsCellEnabled = true;
                    sellTout.IsCellEnabled = true;
                    cmPort.IsCellEnabled = false;
                    baudRate.IsCellEnabled = false;
                    dataBits.IsCellEnabled = false;
                    stopBits.IsCellEnabled = false;
                    Parity.IsCellEnabled = false;
                    FlowControl.IsCellEnabled = false;
                    CTS.IsCellEnabled = false;
                }
                else
                {
                    // This branch is the mirror of the one above: serial port, baud, framing, flow
                    // control and CTS become editable, and the IP, port number and select timeout
                    // cells are locked.
                    ipAddress.IsCellEnabled = false;
                    portNumber.IsCellEnabled = false;
                    sellTout.IsCellEnabled = false;
                    cmPort.IsCellEnabled = true;
                    baudRate.IsCellEnabled = true;
                    dataBits.IsCellEnabled = true;
                    stopBits.IsCellEnabled = true;
                    Parity.IsCellEnabled = true;
                    FlowControl.IsCellEnabled = true;
                    CTS.IsCellEnabled = true;
                }
                // All ten affected parameters are reported whichever branch ran, so the caller
                // refreshes every one of them. PD, PTD, HTOUT and the other settings shared by
                // both link types are left alone.
                changedParamList.Add(ipAddress);
                changedParamList.Add(portNumber);
                changedParamList.Add(sellTout);
                changedParamList.Add(cmPort);
                changedParamList.Add(baudRate);
                changedParamList.Add(dataBits);
                changedParamList.Add(stopBits);
                changedParamList.Add(Parity);
                changedParamList.Add(FlowControl);
                changedParamList.Add(CTS);
            }
            // The directory is corrected only while loading. An edit in any other mode stores the
            // value as given.
            if (param.Key=="LFDIR")
            {
                if (mode == UpdateType.LOAD)
                {
                    // A loaded path without "SPAFileHandler" is replaced with the per-channel
                    // default. An empty string also contains no such folder name, so it is
                    // replaced too. For example, a loaded "/data/dr" on channel 1 becomes the
                    // default path ending in Channel_1.
                    if ((!newXmlValue.Contains("SPAFileHandler")) || (string.IsNullOrEmpty(newXmlValue)))
                    {
                        newXmlValue = "/home/lite/out/SPAFileHandler/Channel_" + this.ChannelNo;
                    }
                }
            }
            // Station names are checked only outside loading, so names read from a saved
            // configuration are accepted as they are.
            if (param.Key == "STANAME")
            {
                 bool checkDuplicate = true;
                 if (mode == UpdateType.LOAD)
                 {
                     checkDuplicate = false;
                 }
                if (mode != UpdateType.LOAD)
                {
                    // On failure the method returns before the value is stored, so both CellValue
                    // and XmlInnerText keep their previous contents.
                    if (!validateStnName(newXmlValue,checkDuplicate))
                    {
                        return false;
                    }
                }
              
            }
            // The display form is derived from the XML value through the parameter's own lookup.
            // For combo parameters such as TS, an XML value of "0" is expected to show as its
            // paired display text. For LFDIR, the value stored here is the corrected path when a
            // replacement happened above.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "DIALEN")
            {
                Parameter dialStart = (Parameter)Parameters["DIALSTART"];
                dialStart.IsCellEnabled = ((newXmlValue == "1") ? true : false);
                changedParamList.Add(dialStart);
                Parameter dialStop = (Parameter)Parameters["DIALSTOP"];
                dialStop.IsCellEnabled = ((newXmlValue == "1") ? true : false);
                changedParamList.Add(dialStop);
            }

            // Every path that did not fail station-name validation reaches this point, including
            // keys that need no special handling.
            return true;
        }


    }
}
