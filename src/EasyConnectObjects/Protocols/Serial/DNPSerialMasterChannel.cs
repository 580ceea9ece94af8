/*
 * Builds the editable configuration of one DNP serial master channel and attaches it under its
 * parent element. The constructor resolves the protocol type and name and derives the element key
 * from the parent's device ID. It then fills a key-to-grid-row table and creates the channel's
 * parameters with their defaults. Each parameter carries two values: CellValue is the text shown
 * in the grid, and XmlInnerText is the value written to XML. Parameters are numbered P1, P2 and so
 * on in the order they are created. ModifyParameter later writes edited values back into a
 * parameter; a change of channel type also switches whether the RS485/RS422 mode cell can be
 * edited.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Holds a channel's serial settings as Parameter entries keyed by short codes such as BAUD or
    /// PARITY. The same code is used as the Parameters key, the RowColIndexTable key and the XML
    /// "Type" attribute.
    /// </summary>
    class DNPSerialMasterChannel : Channel
    {
        /// <summary>
        /// InitializeParameters casts parent.Parent to Converter for the port list. A grandparent
        /// that is not a Converter makes that explicit cast throw InvalidCastException, and a null
        /// grandparent leads to a NullReferenceException when converterType is read.
        /// </summary>
        public DNPSerialMasterChannel(GenericObject parent, int channelNo)
        {
            // Both lookups use the same protocol string, so the type and the name always describe
            // the same protocol entry.
            ProtocolType = GlobalData.ProtocolList.getProtocol("DNP_Serial_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("DNP_Serial_Master");

            // The key is built from ElementType, the ProtocolType resolved above and the parent's
            // device ID, so ProtocolType must be assigned before CreateKey is called.
            string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);

            ChannelNo = channelNo;
            // For channelNo 3 the name is "Channel-3 " followed by the protocol name; displayName
            // starts out equal to it.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            Parent = parent;
            // The channel joins the parent's ChildList before its parameters exist. Anything that
            // walks the parent's children during construction will see an empty Parameters set.
            parent.ChildList.Add(this);
            displayName = Name;

            // This order is required: every parameter looks up its RowColIndex by key, and a key
            // missing from the table throws KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // A new dictionary replaces any earlier table. Dictionary.Add throws ArgumentException
            // if the same key is added twice, so each key appears exactly once.
            RowColIndexTable = new Dictionary<string, int>();

            // Postfix increment gives grid positions in the order the keys are listed: TYPE 0,
            // PORT 1, CHTYPE 2, up to HSBSOC 17, which makes 18 positioned rows. This row order is
            // independent of the XML order set in InitializeParameters.
            int index = 0;
            RowColIndexTable.Add("TYPE", index++);
            RowColIndexTable.Add("PORT", index++);
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("CHMODE", index++);
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DATABITS", index++);
            RowColIndexTable.Add("STOPBITS", index++);
            RowColIndexTable.Add("PARITY", index++);
            RowColIndexTable.Add("FC", index++);
            RowColIndexTable.Add("CTS", index++);
            RowColIndexTable.Add("PTD", index++);
            RowColIndexTable.Add("FT", index++);
            RowColIndexTable.Add("TOut", index++);
            RowColIndexTable.Add("LCM", index++);
            RowColIndexTable.Add("CT", index++);
            RowColIndexTable.Add("RETRIES", index++);
            RowColIndexTable.Add("FCW", index++);
            RowColIndexTable.Add("HSBSOC", index++);
            // The seven keys from here on get -1 instead of a grid position. They still need
            // entries because InitializeParameters reads RowColIndexTable for every parameter it
            // creates.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("OPP", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("DIALEN", -1);
            RowColIndexTable.Add("DIALSTART", -1);
            RowColIndexTable.Add("DIALSTOP", -1);
        }

        /// <summary>
        /// Creates 25 parameters in a fixed sequence. XmlIndex runs 0 to 24 and XmlNodeName runs P1
        /// to P25 in creation order, so moving a block changes the index and node name of every
        /// parameter after it.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            // index starts at 0 and count at 1, so each node name equals "P" plus XmlIndex + 1.
            // For example, FCW is the fourth parameter created, giving XmlIndex 3 and node P4.
            int index = 0;
            int count = 1;
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The channel number is written only to XML; the grid cell stays empty and cannot be
            // edited.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            param = new Parameter();
            param.Key = "TYPE";
            param.CellValue = "SERIAL";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The only choice shows "SERIAL" and carries the XML value "2", which matches
            // XmlInnerText below. The disabled cell keeps this value fixed.
            param.DisplayList.Add(new ComboBoxRange("SERIAL", "2"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Configuration Type";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The text box accepts 0 to 65535, the same range given in the header text.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0–65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // These entries are created with a single argument, unlike the display/XML pairs
            // elsewhere. The XML default is the same text as the display, "RS232". ModifyParameter
            // compares against this exact string.
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            param = new Parameter();
            // Nine rates from 200 to 38400 are offered, each with identical display and XML text,
            // and 9600 is the default for both.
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
            param.HeaderText = "Baud Rate (in bits per second)";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "BAUD";
            Parameters.Add("BAUD", param);

            param = new Parameter();
            // Data bits and stop bits each offer a single choice, so the combobox is enabled but
            // cannot take any other value.
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "DATABITS");
            param.RowColIndex = RowColIndexTable["DATABITS"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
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
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "STOPBITS";
            Parameters.Add("STOPBITS", param);

            param = new Parameter();
            // The default parity is Even in both the cell and the XML value, chosen from None,
            // Even and Odd.
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", "PARITY");
            param.RowColIndex = RowColIndexTable["PARITY"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "PARITY";
            Parameters.Add("PARITY", param);

            param = new Parameter();
            // The default port comes from the converter found through GetParent, while the choice
            // list below is read from Parent.Parent's converterType. Both routes must reach a
            // Converter.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            foreach (KeyValuePair<string, string> pair in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
            {
                param.DisplayList.Add(new ComboBoxRange(pair.Key, pair.Value));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // The XML value is derived rather than hard-coded because the default port depends on
            // the converter. The display list must already be populated when this line runs.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "PORT");
            param.RowColIndex = RowColIndexTable["PORT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "PORT";
            Parameters.Add("PORT", param);

            param = new Parameter();
            // The default flow control is None, chosen from Hardware, Software and None. Display
            // and XML text are identical.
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
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "FC";
            Parameters.Add("FC", param);

            param = new Parameter();
            // The CTS delay defaults to 15000 ms, within the 0 to 65535 range checked by the text
            // box.
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0–65535 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "CTS";
            Parameters.Add("CTS", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The post transmission delay defaults to 0 and has the same 16-bit range as the other
            // delay fields.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0–65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PTD");
            param.RowColIndex = RowColIndexTable["PTD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "PTD";
            Parameters.Add("PTD", param);

            param = new Parameter();
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // uint.MaxValue is 4294967295, the upper bound quoted in the header. The three timeout
            // fields that follow share this upper bound.
            param.DisplayList.Add(new TextBoxRange(0, uint.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Response Timeout (0 - 4294967295 msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "TOut");
            param.RowColIndex = RowColIndexTable["TOut"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "TOut";
            Parameters.Add("TOut", param);

            param = new Parameter();
            // The frame timeout default of 15000 ms is written identically to the cell and the
            // XML.
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, uint.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0–4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "FT");
            param.RowColIndex = RowColIndexTable["FT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "FT";
            Parameters.Add("FT", param);

            param = new Parameter();
            // The link confirm timeout defaults to 3000 ms.
            param.CellValue = "3000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, uint.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Timeout (0–4294967295 msec)";
            param.XmlInnerText = "3000";
            param.XmlAttributes.Add("Type", "CT");
            param.RowColIndex = RowColIndexTable["CT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "CT";
            Parameters.Add("CT", param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Retries are limited to 0 to 255 and default to 3.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Layer Retries (0-255)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "RETRIES";
            Parameters.Add("RETRIES", param);

            param = new Parameter();
            // The link confirm mode offers Always or Never and defaults to Never.
            param.CellValue = "Never";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Always", "Always"));
            param.DisplayList.Add(new ComboBoxRange("Never", "Never"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Mode";
            param.XmlInnerText = "Never";
            param.XmlAttributes.Add("Type", "LCM");
            param.RowColIndex = RowColIndexTable["LCM"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "LCM";
            Parameters.Add("LCM", param);

            param = new Parameter();
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The offline poll period is entered in seconds, not milliseconds, and defaults to 60.
            // The upper bound 4294966 matches the header text.
            param.DisplayList.Add(new TextBoxRange(0, 4294966));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (0–4294966 sec)";
            param.XmlInnerText = "60";
            param.XmlAttributes.Add("Type", "OPP");
            param.RowColIndex = RowColIndexTable["OPP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "OPP";
            Parameters.Add("OPP", param);

            param = new Parameter();
            // The cell starts disabled because the default channel type is RS232. ModifyParameter
            // re-enables it when any other channel type is chosen.
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex", "Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex", "Half Duplex"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS485/RS422 mode";
            param.XmlInnerText = "Half Duplex";
            param.XmlAttributes.Add("Type", "CHMODE");
            param.RowColIndex = RowColIndexTable["CHMODE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "CHMODE";
            Parameters.Add("CHMODE", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // The XML always carries "5", while the grid cell is empty and disabled.
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "PID";
            Parameters.Add("PID", param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The displayed False and True map to the XML values "0" and "1". The defaults "False"
            // and "0" correspond to each other.
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dialup";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIALEN");
            param.RowColIndex = RowColIndexTable["DIALEN"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "DIALEN";
            Parameters.Add("DIALEN", param);

            param = new Parameter();
            // The dialup start and stop file entries start empty in both the cell and the XML, and
            // their cells are disabled.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dialup Start File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "DIALSTART");
            param.RowColIndex = RowColIndexTable["DIALSTART"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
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
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "DIALSTOP";
            Parameters.Add("DIALSTOP", param);

            param = new Parameter();
            param.CellValue = "All nodes failure";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The three failure conditions map to XML codes 0, 1 and 2. The default "All nodes
            // failure" matches XmlInnerText "0".
            param.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "HSBSOC");
            param.RowColIndex = RowColIndexTable["HSBSOC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + count++;
            param.Key = "HSBSOC";
            Parameters.Add("HSBSOC", param);
        }


        /// <summary>
        /// Modifies the parameter.
        /// </summary>
        /// <param name="param">The param.</param>
        /// <param name="newXmlValue">The new XML value.</param>
        /// <param name="changedParamList">The changed parameter list.</param>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // The out list is created first so that it is always assigned on return. The edited
            // parameter itself is never added to it; it holds only other parameters that this edit
            // affected.
            changedParamList = new List<Parameter>();
            // The grid text is derived from the new XML value through the parameter's
            // GetDisplayValue. XmlInnerText stores newXmlValue as given, so the two values are
            // updated together.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Only a channel type edit has a side effect. Edits to any other key update just the
            // parameter passed in.
            if (param.Key == "CHTYPE")
            {
                Parameter temp = (Parameter)Parameters["CHMODE"];
                // The comparison is exact and case-sensitive. "RS232" disables the mode cell,
                // while "RS422", "RS485" or any other string enables it. CHMODE's value is left as
                // it was; only its editability changes.
                if (newXmlValue == "RS232")
                {
                    temp.IsCellEnabled = false;
                }
                else
                {
                    temp.IsCellEnabled = true;
                }
                // CHMODE is reported on every channel type edit, even when its enabled state did
                // not change, so the caller can refresh that cell.
                changedParamList.Add(temp);
            }
            // The method returns true on every path, including for keys it does not treat
            // specially.
            return true;
        }
    }
}
