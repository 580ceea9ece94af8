/*
 * Configures a PROCOME master channel object. On construction it registers itself with its parent
 * and builds a table mapping parameter keys to grid rows. It then fills the inherited Parameters
 * collection with twenty-three default parameters, each carrying its display text, grid row, XML
 * node name and XML index. The grid table must exist before the parameters are built, because
 * every parameter reads its row from it. ModifyParameter stores an edited value; a channel type
 * change switches which serial or network fields can be edited, and a link address size change
 * rewrites the link address range of each master station child.
 */
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Serial master channel whose defaults are laid down in the constructor, and whose edits are
    /// applied through ModifyParameter so that dependent parameters stay consistent.
    /// </summary>
    class ProcomeMasterChannel : Channel
    {
        /// <summary>
        /// Constructor which takes only its parent as argument and the Process Name and Channel no.
        /// It also sets the parameters with their default value
        /// </summary>
        /// <param name="parent">Parent of this channel</param>
        /// <param name="channelNo">Channel number</param>
        public ProcomeMasterChannel(GenericObject parent, int channelNo)
        {
            // Both the protocol type and its name are looked up with the same "PROCOME_Master"
            // entry, so the key built below and the display name always agree on the protocol.
            ProtocolType = ProtocolList.getProtocol("PROCOME_Master");
            ProtocolName = ProtocolList.getProtocolName("PROCOME_Master");
            // The element key combines this element type, the protocol type and the device ID
            // taken from the parent's own key, so the channel is keyed under the device of
            // whatever parent it was created with.
            String deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            ChannelNo = channelNo;
            // The display name embeds the channel number; for example, channel 2 gives "Channel-2
            // " followed by the protocol name.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // The channel adds itself to the parent's child list here, so callers must not add it
            // a second time.
            parent.ChildList.Add(this);

            // Parameter table for gridview and Xml indexing
            InitRowColIndexTable();

            // Initializing parameter fields with Default values as per Procome protocol document
            InitializeParameters();
        }
        /// <summary>
        /// Must run before InitializeParameters: each parameter there reads
        /// RowColIndexTable[param.Key], and a key missing from this table makes that lookup throw.
        /// </summary>
        private void InitRowColIndexTable()
        {
            // A fresh table is built on each call, so any row numbers set earlier are discarded.
            RowColIndexTable = new Dictionary<string, int>();

            // The counter gives consecutive grid rows in the order of the Add calls: CHTYPE is row
            // 0, SELTOUT row 12 and RETRIES row 19. Reordering these lines moves the rows in the
            // grid.
            int i = 0;
            //GridView Params
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("CHMODE", i++);
            RowColIndexTable.Add("PORT", i++);
            RowColIndexTable.Add("BAUD", i++);
            RowColIndexTable.Add("DATABITS", i++);
            RowColIndexTable.Add("STOPBITS", i++);
            RowColIndexTable.Add("PARITY", i++);
            RowColIndexTable.Add("FC", i++);
            RowColIndexTable.Add("CTS", i++);
            RowColIndexTable.Add("PTS", i++);
            RowColIndexTable.Add("IP", i++);
            RowColIndexTable.Add("PN", i++);
            RowColIndexTable.Add("SELTOUT", i++);

            // The protocol-specific rows continue the same count, so LAS lands on row 13 directly
            // after SELTOUT.
            RowColIndexTable.Add("LAS", i++);
            RowColIndexTable.Add("FCW", i++);
            RowColIndexTable.Add("TOUT", i++);
            RowColIndexTable.Add("FT", i++);
            RowColIndexTable.Add("CT", i++);
            RowColIndexTable.Add("LCM", i++);
            RowColIndexTable.Add("RETRIES", i++);


            // Parameters Not in Gridview
            RowColIndexTable.Add("CHNO", -1);
            // A row of -1 marks a parameter that goes to the XML output but has no grid row; CHNO,
            // CHSTATE and PID are the three such keys.
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }
        /// <summary>
        /// Creates the parameter table and intializes the parameters to their default value
        /// </summary>
        public override void InitializeParameters()
        {
            // One variable is reused for every block; each block must start with new Parameter(),
            // or it would overwrite the object already stored under the previous key.
            Parameter param;

            // The XML index starts at 0 and the node-name counter starts at 1, and each block
            // advances both once. The node name is therefore always "P" plus one more than the XML
            // index: CHNO gets 0 and "P1", and RETRIES gets 22 and "P23".
            int i = 0; // XML Index
            int j = 1; // "P" XML Index
            
            // Channel Parameters
            //--------------------------------------

            // Channel Number (Read Only)
            param = new Parameter();
            // XML order follows the order of these blocks, not the grid order, so the three
            // read-only fields come first in the XML even though they have no grid row.
            param.Key = "CHNO";
            // The grid cell stays empty while the XML text takes the channel number; channel 3,
            // for example, writes "3".
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = this.ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            // This lookup throws if the key was not put in RowColIndexTable.
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Channel State (Read only)
            param = new Parameter();
            param.Key = "CHSTATE";
            // Channel state starts as "1" in both the cell and the XML, and the cell is never
            // editable.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Channel Protocol ID (Read Only)
            param = new Parameter();
            param.Key = "PID";
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // The protocol ID written to the XML is a fixed literal and is not derived from
            // ProtocolType.
            param.XmlInnerText = "51";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Channel Type
            param = new Parameter();
            // Channel type defaults to RS232, which is why channel mode, IP, port number and
            // select timeout below start disabled.
            param.CellValue = "RS232";
            param.Key = "CHTYPE";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232", "RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485", "RS485"));
            // Each combo entry pairs the text shown with the value written to the XML.
            // ModifyParameter compares the XML value, so it tests for "SERIALOVERIP" and not for
            // "Serial Over IP".
            param.DisplayList.Add(new ComboBoxRange("Serial Over IP", "SERIALOVERIP"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Channel Mode
            param = new Parameter();
            param.Key = "CHMODE";
            param.CellValue = "Full Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half Duplex", "Half Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex", "Full Duplex"));
            // Channel mode starts locked at Full Duplex to match the RS232 default;
            // ModifyParameter unlocks it only for a channel type outside RS232 and SERIALOVERIP.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Mode";
            param.XmlInnerText = "Full Duplex";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Port
            param = new Parameter();
            param.Key = "PORT";
            // The default port comes from the converter ancestor found through GetParent and is
            // passed this channel.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port list is filled only when the grandparent is a converter; otherwise the
            // combo has no entries, although the default value above is still set.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<String, String> x in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                    param.DisplayList.Add(new ComboBoxRange(x.Key, x.Value));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the literal XML defaults elsewhere, this value is converted from the cell
            // value with GetXmlValue, since the default port is only known at run time.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // BAUD RATE
            param = new Parameter();
            // The default of 9600 is one of the listed rates, so the combo can show it.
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
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // DATABITS
            param = new Parameter();
            param.Key = "DATABITS";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;            
            // Eight data bits is the only choice offered.
            param.DisplayList.Add(new ComboBoxRange("8", "8"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // STOPBITS
            param = new Parameter();
            param.Key = "STOPBITS";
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
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // PARITY
            param = new Parameter();
            param.Key = "PARITY";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // FLOW CONTROL
            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Hardware", "Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software", "Software"));
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // CTS Delay
            param = new Parameter();
            param.Key = "CTS";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // For text boxes the display list holds the allowed numeric range, here 0 to 65535.
            // The header text repeats that range by hand, so changing one means changing the
            // other.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0–65535 msec)";
            param.XmlInnerText = "30";
            // The type attribute is written as the literal "CTS", which equals the key.
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Post Transmission Delay
            param = new Parameter();
            param.Key = "PTS";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0–65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PTS");
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // IP Address of remote
            param = new Parameter();
            param.Key = "IP";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.CellValue = param.XmlInnerText = "0.0.0.0";
            // IP, port number and select timeout start disabled because the default channel type
            // is RS232; ModifyParameter enables them only for SERIALOVERIP.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address of Remote";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Port Number
            param = new Parameter();
            param.Key = "PN";
            // The default TCP port number, 2400, lies inside the 1 to 65535 range below.
            param.CellValue = "2400";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = "2400";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Select Timeout
            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Select timeout accepts 1 to 10000, so unlike the delays above it cannot be zero.
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 - 10000msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);



            // Protocol Specific Parameters
            //--------------------------------

            // Link Address Size
            param = new Parameter();
            param.Key = "LAS";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Link address size offers only "1" and "2". ModifyParameter passes the chosen value
            // on to the master stations' link address ranges.
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Address Size";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // First Char Wait
            param = new Parameter();
            param.Key = "FCW";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0 – 65535 msec)";
            // The XML default is copied from the cell value, so both start at "1".
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Offline Poll Timeout
            param = new Parameter();
            param.Key = "TOUT";
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound is UInt32.MaxValue, which is the 4294967295 shown in the header
            // text.
            param.DisplayList.Add(new TextBoxRange(0, UInt32.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (0–4294967295 msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Frame Timeout
            param = new Parameter();
            param.Key = "FT";
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, UInt32.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0–4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Confirm Timeout
            param = new Parameter();
            param.Key = "CT";
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, UInt32.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Confirm Timeout (0–4294967295 msec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);


            // Link Confirm Mode
            param = new Parameter();
            param.Key = "LCM";
            // The default is "Always"; the only other choice is "Never".
            param.CellValue = "Always";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Always", "Always"));
            param.DisplayList.Add(new ComboBoxRange("Never", "Never"));            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Mode";
            param.XmlInnerText = "Always";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

            // Retries
            param = new Parameter();
            param.Key = "RETRIES";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Retries are limited to 0 to 10, with 3 as the default.
            param.DisplayList.Add(new TextBoxRange(0, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = i++;
            param.XmlNodeName = "P" + j++;
            Parameters.Add(param.Key, param);

        }

        /// <summary>
        /// Modifies the parameter object
        /// </summary>
        /// <param name="param">Parameter to update</param>
        /// <param name="newXmlValue">New xn value to set</param>
        /// <param name="changedParamList">List of parameters changed by updating the given parameter</param>
        /// <param name="mode">Type of update called for.</param>
        /// <returns>Success - true, failure - false</returns>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list starts empty on each call and is filled only by the CHTYPE branch, so any
            // other key returns an empty list.
            changedParamList = new List<Parameter>(); // changedParamList holds a list of parameters modified by this call. (eg. adjust start address of parameter based on change in size )
            // The cell value is derived from the new XML value with the parameter's own
            // GetDisplayValue, and the raw value is kept as the XML text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            
            // A channel type change only switches the enabled state of dependent fields. It leaves
            // their values as they were, apart from the channel mode forced below.
            if (param.Key == "CHTYPE")
            {
                // Entries are read by key and cast to Parameter. All twelve keys exist once
                // InitializeParameters has run.
                Parameter chMode = (Parameter)Parameters["CHMODE"];
                Parameter port = (Parameter)Parameters["PORT"];
                Parameter baud = (Parameter)Parameters["BAUD"];
                Parameter dataBits = (Parameter)Parameters["DATABITS"];
                Parameter stopBits = (Parameter)Parameters["STOPBITS"];
                Parameter parity = (Parameter)Parameters["PARITY"];
                Parameter fc = (Parameter)Parameters["FC"];
                Parameter cts = (Parameter)Parameters["CTS"];
                Parameter pts = (Parameter)Parameters["PTS"];
                Parameter ip = (Parameter)Parameters["IP"];
                Parameter portNo = (Parameter)Parameters["PN"];
                Parameter selTimeOut = (Parameter)Parameters["SELTOUT"];

                // RS232 forces and locks Full Duplex, and SERIALOVERIP locks the mode but keeps
                // its current value. Any other value, such as RS485, forces Half Duplex and
                // unlocks it.
                if (newXmlValue == "SERIALOVERIP" || newXmlValue == "RS232")
                {
                    chMode.IsCellEnabled = false;
                    if (newXmlValue == "RS232")
                    {
                        chMode.CellValue = "Full Duplex";
                        chMode.XmlInnerText = "Full Duplex";
                    }
                }
                else
                {
                    chMode.CellValue = "Half Duplex";
                    chMode.XmlInnerText = "Half Duplex";
                    chMode.IsCellEnabled = true;
                }
                // Serial over IP enables only the network fields (IP, port number, select timeout)
                // and disables the eight serial fields. Any other type does the reverse.
                if (newXmlValue == "SERIALOVERIP")
                {
                    ip.IsCellEnabled = true;
                    portNo.IsCellEnabled = true;
                    selTimeOut.IsCellEnabled = true;

                    port.IsCellEnabled = false;
                    baud.IsCellEnabled = false;
                    dataBits.IsCellEnabled = false;
                    stopBits.IsCellEnabled = false;
                    parity.IsCellEnabled = false;
                    fc.IsCellEnabled = false;
                    cts.IsCellEnabled = false;
                    pts.IsCellEnabled = false;
                }
                else
                {
                    ip.IsCellEnabled = false;
                    portNo.IsCellEnabled = false;
                    selTimeOut.IsCellEnabled = false;

                    port.IsCellEnabled = true;
                    baud.IsCellEnabled = true;
                    dataBits.IsCellEnabled = true;
                    stopBits.IsCellEnabled = true;
                    parity.IsCellEnabled = true;
                    fc.IsCellEnabled = true;
                    cts.IsCellEnabled = true;
                    pts.IsCellEnabled = true;
                }

                // All twelve dependent parameters are returned whether their state changed or not,
                // so the caller can refresh each one. The edited parameter itself is not in the
                // list.
                changedParamList.Add(chMode);
                changedParamList.Add(ip);
                changedParamList.Add(portNo);
                changedParamList.Add(selTimeOut);
                changedParamList.Add(port);
                changedParamList.Add(baud);
                changedParamList.Add(dataBits);
                changedParamList.Add(stopBits);
                changedParamList.Add(parity);
                changedParamList.Add(fc);
                changedParamList.Add(cts);
                changedParamList.Add(pts);
            }
            // A change in link address size goes on to the stations; a null value is skipped,
            // after it has already been stored on the parameter above.
            if (param.Key == "LAS")
            {
                if (newXmlValue != null)
                {
                    changeStationLinkAddrRange(newXmlValue);
                }
            }
            // Every path returns true; nothing in this method reports failure.
            return true;
        }
        /// <summary>
        /// This function is called when LAS parameter changed
        /// It loops through all Master stations and changes the 
        /// DisplayList value of Link Address accordingly
        /// </summary>
        /// <param name="selValue">new LAS parameter value</param>
        private void changeStationLinkAddrRange(String selValue)
        {
            // Only direct children are visited; stations nested deeper are not reached.
            foreach (GenericObject rscObj in ChildList)
            {
                // Children that are not master stations are passed over.
                if (rscObj.ElementType == ElementType.MasterStation)
                {
                    foreach (Parameter rscParam in rscObj.Parameters.Values)
                    {
                        // Each station's parameters are scanned for the "LA" key, and only that
                        // parameter's range is replaced.
                        if (rscParam.Key == "LA")
                        {
                            // The old range is cleared so that each LA parameter holds exactly one
                            // range afterwards.
                            rscParam.DisplayList.Clear();
                            // Only "1" selects the narrow range. Any other value, including "2",
                            // selects 0 to 65535.
                            if (selValue == "1")
                            {
                                // With a size of 1 the range is 0 to 255. A stored address above
                                // that is reset to "1" in both XML and cell; for example, address
                                // 300 becomes 1.
                                rscParam.DisplayList.Add(new TextBoxRange(0, 255));                                
                                //Resetting value of the station if range exceeds 255
                                if (Convert.ToInt32(rscParam.XmlInnerText) > 255)
                                {
                                    rscParam.XmlInnerText = "1";
                                    rscParam.CellValue = "1";
                                }
                            }
                            else
                            {
                                // Widening to 0 to 65535 leaves every current address unchanged,
                                // since all of them already fit.
                                rscParam.DisplayList.Add(new TextBoxRange(0, 65535));
                            }
                        }
                    }
                }
            }
        }
    }
}
