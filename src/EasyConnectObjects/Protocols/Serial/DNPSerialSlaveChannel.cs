/*
 * Builds the configuration model for one serial DNP slave channel that hangs under a parent
 * element. The constructor fixes the channel's identity and key, attaches it to its parent, and
 * then fills two tables that must stay in step. The first, RowColIndexTable, gives each parameter
 * key a grid position, with -1 for entries that get no row. The second, Parameters, holds one
 * Parameter per key, with a display value, an XML value, a value list or range, and an XML node
 * slot. ModifyParameter writes an edited XML value back and enables or disables the RS485/RS422
 * mode setting when the channel type changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Channel for the "DNP_Serial_Slave" protocol; all of its settings are defined in
    /// InitializeParameters and edited through ModifyParameter.
    /// </summary>
    class DNPSerialSlaveChannel : Channel
    {
        #region Constructors
        /// <summary>
        /// Order matters here: ChannelNo is set before InitializeParameters, which copies it into
        /// the CHNO parameter. RowColIndexTable is built before that because every parameter looks
        /// up its row by key.
        /// </summary>
        public DNPSerialSlaveChannel(GenericObject parent, int channelNo)
            : base()
        {
            // ProtocolType and ProtocolName both come from the global protocol list under the same
            // lookup string, so the key and the display name describe the same protocol.
            ProtocolType = GlobalData.ProtocolList.getProtocol("DNP_Serial_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DNP_Serial_Slave");
            // The element key is made from this element's type, the protocol type and the device
            // ID taken from the parent's key, so each channel's key is tied to its device.
            string pid = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, pid);

            ChannelNo = channelNo;

            // For example, channel 2 gets the name "Channel-2 " followed by the protocol name, and
            // displayName is set to the same text.
            Name = "Channel-" + channelNo.ToString() + " " + ProtocolName;
            displayName = Name;

            this.Parent = parent;
            // The channel is added to the parent's ChildList before its parameters exist, so the
            // PORT default computed later is requested for a channel that is already attached.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();

        }
        #endregion
        #region Initializing Elements
        /// <summary>
        /// Maps each parameter key to its grid row, numbered in the order of the Add calls. It is
        /// recreated on every call, so calling it again resets the layout.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // The counter post-increments, so PORT gets 0, CHTYPE gets 1, and so on up to AFS at
            // 15, which gives sixteen visible rows.
            int rowColIndex = 0;
            // The row order here is independent of XmlIndex. PORT is row 0 but XML slot 8, so the
            // grid order and the XML order can be changed separately.
            RowColIndexTable.Add("PORT", rowColIndex++);
            RowColIndexTable.Add("CHTYPE", rowColIndex++);
            RowColIndexTable.Add("CHMOD", rowColIndex++);
            RowColIndexTable.Add("BAUD", rowColIndex++);
            RowColIndexTable.Add("DATABITS", rowColIndex++);
            RowColIndexTable.Add("STOPBITS", rowColIndex++);
            RowColIndexTable.Add("PARITY", rowColIndex++);
            RowColIndexTable.Add("FC", rowColIndex++);
            RowColIndexTable.Add("CTS", rowColIndex++);
            RowColIndexTable.Add("PTD", rowColIndex++);
            RowColIndexTable.Add("FTOUT", rowColIndex++);
            RowColIndexTable.Add("LCM", rowColIndex++);
            RowColIndexTable.Add("CONFTOUT", rowColIndex++);
            RowColIndexTable.Add("LLR", rowColIndex++);
            RowColIndexTable.Add("FCW", rowColIndex++);
            RowColIndexTable.Add("AFS", rowColIndex++);
            
            // A row index of -1 marks a parameter that stays in Parameters and in the XML but gets
            // no grid row. Every key used in InitializeParameters must appear in this table, or
            // the indexer lookup there throws.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("TOUT", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("DIALEN", -1);
            RowColIndexTable.Add("DIALSTART", -1);
            RowColIndexTable.Add("DIALSTOP", -1);
            RowColIndexTable.Add("OPP", -1);
        }
        /// <summary>
        /// Creates the channel's 24 parameters with their defaults. Each one sets CellValue as the
        /// text shown in the grid and XmlInnerText as the value stored in XML, and these two must
        /// describe the same choice. XmlIndex runs 0 to 23 in the order of creation, and
        /// XmlNodeName is always "P" followed by XmlIndex + 1. A new parameter must take the next
        /// free index and name and have a key in RowColIndexTable.
        /// </summary>
        public override void InitializeParameters()
        {
            // Each block reuses the param variable but assigns it a new Parameter first, so no two
            // keys share an object.
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // ChannelNo has to be set before this method runs, which the constructor ensures; the
            // value is read-only because the cell is disabled.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            // Channel State starts at 1 for both the display and the XML value, and it cannot be
            // edited in the grid.
            param.CellValue = Convert.ToString(1);
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = Convert.ToString(1);
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // TextBoxRange gives the inclusive bounds a typed value has to fall in, here 0 to
            // 65535 milliseconds.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0–65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The single-argument ComboBoxRange is used here, unlike most lists below, and the
            // default "RS232" is both the display and the XML text. ModifyParameter compares the
            // XML value against exactly "RS232".
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            param = new Parameter();
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each entry pairs a display text with an XML value. For baud rates the two are the
            // same, so the default of 9600 matches the fourth entry from the end.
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
            param.HeaderText = "Baud Rate (in bits per second)";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "BAUD";
            Parameters.Add("BAUD", param);

            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Only one choice is offered, so the data bits setting is effectively fixed at 8 while
            // still appearing as a drop-down.
            param.DisplayList.Add(new ComboBoxRange("8", "8"));
                             
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "DATABITS");
            param.RowColIndex = RowColIndexTable["DATABITS"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "DATABITS";
            Parameters.Add("DATABITS", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
                              
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "STOPBITS");
            param.RowColIndex = RowColIndexTable["STOPBITS"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "STOPBITS";
            Parameters.Add("STOPBITS", param);

            param = new Parameter();
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The default of "Even" must match one of these display names exactly for the grid to
            // show it as selected.
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
                              
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", "PARITY");
            param.RowColIndex = RowColIndexTable["PARITY"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "PARITY";
            Parameters.Add("PARITY", param);

            param = new Parameter();
            // The default port is supplied by the Converter ancestor for this channel, instead of
            // being a literal like the other defaults.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices depend on the grandparent's converter type and are only loaded when
            // the grandparent is a Converter; otherwise the drop-down has no entries.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> pair in GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                    param.DisplayList.Add(new ComboBoxRange(pair.Key, pair.Value));
            }
                
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // The XML value is derived from the default display value through the parameter's own
            // conversion, so the two agree even though the default is not known here.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "PORT");
            param.RowColIndex = RowColIndexTable["PORT"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "PORT";
            Parameters.Add("PORT", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Hardware", "Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software", "Software"));
            // Display "None" maps to XML "NONE", so the default below pairs CellValue "None" with
            // XmlInnerText "NONE"; other code must not compare this parameter's display and XML
            // text directly.
            param.DisplayList.Add(new ComboBoxRange("None", "NONE"));
                              

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "NONE";
            param.XmlAttributes.Add("Type", "FC");
            param.RowColIndex = RowColIndexTable["FC"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "FC";
            Parameters.Add("FC", param);

            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // CTS delay defaults to 15000 ms, well inside its 0 to 65535 range.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0–65535 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "CTS";
            Parameters.Add("CTS", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0–65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PTD");
            param.RowColIndex = RowColIndexTable["PTD"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "PTD";
            Parameters.Add("PTD", param);

            // TOUT has row -1, no header and an empty display value. It exists only to write
            // "30000" into the XML slot P13.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "TOUT");
            param.RowColIndex = RowColIndexTable["TOUT"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            param.Key = "TOUT";
            Parameters.Add("TOUT", param);

            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // 4294967295 is the largest 32-bit unsigned value, so frame timeouts can take any
            // value in that type's range.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0–4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "FTOUT");
            param.RowColIndex = RowColIndexTable["FTOUT"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            param.Key = "FTOUT";
            Parameters.Add("FTOUT", param);

            param = new Parameter();
            param.CellValue = "3000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Timeout (0–4294967295 msec)";
            param.XmlInnerText = "3000";
            param.XmlAttributes.Add("Type", "CONFTOUT");
            param.RowColIndex = RowColIndexTable["CONFTOUT"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            param.Key = "CONFTOUT";
            Parameters.Add("CONFTOUT", param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Link layer retries are limited to one byte's range; the default is 3.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Layer Retries (0–255)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "LLR");
            param.RowColIndex = RowColIndexTable["LLR"];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";
            param.Key = "LLR";
            Parameters.Add("LLR", param);

            param = new Parameter();
            param.CellValue = "Never";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Link Confirm Mode uses identical display and XML text, so the "Never" default is the
            // same in both.
            param.DisplayList.Add(new ComboBoxRange("Always", "Always"));
            param.DisplayList.Add(new ComboBoxRange("Never", "Never"));
            param.DisplayList.Add(new ComboBoxRange("Sometimes", "Sometimes"));
            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Mode";
            param.XmlInnerText = "Never";
            param.XmlAttributes.Add("Type", "LCM");
            param.RowColIndex = RowColIndexTable["LCM"];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";
            param.Key = "LCM";
            Parameters.Add("LCM", param);

            param = new Parameter();
            param.CellValue = "5000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (0–4294967295 msec)";
            param.XmlInnerText = "5000";
            param.XmlAttributes.Add("Type", "OPP");
            // Offline Poll Period has a header and a range but maps to row -1, so it keeps its
            // default of 5000 unless it is changed outside the grid.
            param.RowColIndex = RowColIndexTable["OPP"];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";
            param.Key = "OPP";
            Parameters.Add("OPP", param);

            param = new Parameter();
            // The default of "Half Duplex" applies whatever the channel type is.
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex", "Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex", "Half Duplex"));
           
            // Disabled at creation to match the RS232 default for CHTYPE. ModifyParameter turns it
            // on or off when the channel type changes.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS485/RS422 mode";
            param.XmlInnerText = "Half Duplex";
            param.XmlAttributes.Add("Type", "CHMOD");
            param.RowColIndex = RowColIndexTable["CHMOD"];
            param.XmlIndex = 18;
            param.XmlNodeName = "P19";
            param.Key = "CHMOD";
            Parameters.Add("CHMOD", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // PID is hidden, cannot be edited and shows nothing, but always writes "5" to slot
            // P20.
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = 19;
            param.XmlNodeName = "P20";
            param.Key = "PID";
            Parameters.Add("PID", param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The display text "False" and "True" is stored in XML as "0" and "1", which is why
            // the default XmlInnerText is "0".
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dialup";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIALEN");
            param.RowColIndex = RowColIndexTable["DIALEN"];
            param.XmlIndex = 20;
            param.XmlNodeName = "P21";
            param.Key = "DIALEN";
            Parameters.Add("DIALEN", param);

            param = new Parameter();
            // The dial-up start and stop file entries are hidden, disabled and empty, and they
            // write empty P22 and P23 nodes.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dialup Start File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "DIALSTART");
            param.RowColIndex = RowColIndexTable["DIALSTART"];
            param.XmlIndex = 21;
            param.XmlNodeName = "P22";
            param.Key = "DIALSTART";
            Parameters.Add("DIALSTART", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dialup Stop File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "DIALSTOP");
            param.RowColIndex = RowColIndexTable["DIALSTOP"];
            param.XmlIndex = 22;
            param.XmlNodeName = "P23";
            param.Key = "DIALSTOP";
            Parameters.Add("DIALSTOP", param);

            param = new Parameter();
            param.CellValue = "2048";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Only these two fragment sizes are offered; the default of 2048 is both the display
            // and the XML text.
            param.DisplayList.Add(new ComboBoxRange("2048"));
            param.DisplayList.Add(new ComboBoxRange("1024"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Application Fragment Size";
            param.XmlInnerText = "2048";
            param.XmlAttributes.Add("Type", "AFS");
            param.RowColIndex = RowColIndexTable["AFS"];
            param.XmlIndex = 23;
            param.XmlNodeName = "P24";
            param.Key = "AFS";
            Parameters.Add("AFS", param);

           
        }
        #endregion
        #region Core Functions
        
        /// <summary>
        /// Applies a new XML value to one parameter and reports any other parameters whose state
        /// changed as a side effect. It always returns true and always produces a list, which is
        /// empty unless the channel type was edited.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display value is derived from the incoming XML value through the parameter's own
            // mapping. For DIALEN, for example, "1" becomes display text via its list, where "1"
            // pairs with "True".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // The CHMOD value is left as it is; only whether the cell can be edited follows the
            // channel type.
            if (param.Key == "CHTYPE")
            {
                Parameter chmodParam = Parameters["CHMOD"] as Parameter;
                // An exact, case-sensitive match: "RS232" disables the mode cell, while "RS422" or
                // "RS485", like any other text, enables it.
                if (newXmlValue == "RS232")
                {
                    chmodParam.IsCellEnabled = false;                    
                }
                else
                {
                    chmodParam.IsCellEnabled = true;
                }
                // CHMOD is reported on every CHTYPE edit, even when its enabled state does not
                // change, so the caller can refresh that cell.
                changedParamList.Add(chmodParam);
            }
            return true;
        }

        #endregion

    }
}
