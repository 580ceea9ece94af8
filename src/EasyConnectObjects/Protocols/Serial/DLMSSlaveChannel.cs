/*
 * Builds the editable parameter set for one channel of the "DLMSSlave" protocol and keeps the
 * enabled state of its grid cells consistent when key settings change. The constructor registers
 * the channel with its parent, fills RowColIndexTable, and then calls InitializeParameters, which
 * looks up every parameter's grid row in that table, so the table must exist first. Each Parameter
 * carries two values: a display value (CellValue) and a stored XML value (XmlInnerText).
 * ModifyParameter writes a new XML value and, for the communication profile, channel type and
 * event notification keys, switches IsCellEnabled on the dependent parameters. It returns those
 * dependents so the caller can refresh them.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class DLMSSlaveChannel : Channel
    {
        /// <summary>
        /// This one constant serves as the row-table key, the parameter key and the header text of
        /// the heading row, so a single edit keeps all three in step.
        /// </summary>
        private const String EventNotificationParameters = "Event Notification Parameters";  
                
        /// <summary>
        /// The order of steps matters here. ProtocolType must be set before CreateKey uses it.
        /// Parent must be assigned before InitializeParameters, which reaches the Converter
        /// ancestor through it. InitRowColIndexTable must run before InitializeParameters, because
        /// any key missing from the table makes the indexer throw KeyNotFoundException.
        /// </summary>
        public DLMSSlaveChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("DLMSSlave");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("DLMSSlave");

            // The channel key is built from the parent's device ID, this element type and the
            // protocol type.
            String parentKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);

            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentKey);

            this.ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name.
            this.Name = "Channel-" + channelNo + " " + this.ProtocolName;
            this.displayName = this.Name;
            this.Parent = parent;
           
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Rows are numbered from 0 in insertion order: CPROF is 0, CHTYPE 1, CM 2, Port 3, BAUD 4,
        /// and so on up to HDEBUF at 16. Inserting a key in the middle shifts every row after it.
        /// Dictionary.Add throws on a duplicate key, so each key may appear only once.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            int rowColIndex = 0;

            // Grid row order differs from XmlIndex order. CPROF is row 0 but XmlIndex 2, and CHNO
            // and CHSTATE come first in the XML even though they have no row here.
            this.RowColIndexTable.Add("CPROF", rowColIndex++);
            this.RowColIndexTable.Add("CHTYPE", rowColIndex++);
            this.RowColIndexTable.Add("CM", rowColIndex++);
            this.RowColIndexTable.Add("Port", rowColIndex++);

            this.RowColIndexTable.Add("BAUD", rowColIndex++);
            this.RowColIndexTable.Add("DB", rowColIndex++);
            this.RowColIndexTable.Add("SB", rowColIndex++);
            this.RowColIndexTable.Add("Parity", rowColIndex++);
            this.RowColIndexTable.Add("FC", rowColIndex++);
            this.RowColIndexTable.Add("CTS", rowColIndex++);

            this.RowColIndexTable.Add("IPADDR", rowColIndex++);
            this.RowColIndexTable.Add("TCPPORT", rowColIndex++);
            // The heading row takes row 12. It sits between the TCP settings and the event
            // notification settings it introduces.
            this.RowColIndexTable.Add(EventNotificationParameters, rowColIndex++);
            this.RowColIndexTable.Add("EVENTNT", rowColIndex++);
            this.RowColIndexTable.Add("CLIPADDR", rowColIndex++);
            this.RowColIndexTable.Add("PORTNUM", rowColIndex++);
            this.RowColIndexTable.Add("HDEBUF", rowColIndex++);

            // These three keys get -1 instead of a position in the numbered sequence.
            this.RowColIndexTable.Add("CHNO", -1);
            this.RowColIndexTable.Add("CHSTATE", -1);
            this.RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Creates one Parameter per key. Each has a display value, an XML value, a "Type"
        /// attribute equal to its key (except the heading), an XmlIndex and a node name of "P"
        /// followed by XmlIndex + 1. The initial enabled flags match the state ModifyParameter
        /// would produce for the defaults: HDLC profile, RS232 channel type and event notification
        /// enabled.
        /// </summary>
        public override void InitializeParameters()
        {
            // A new Parameter object is created for each entry, so reusing the variable does not
            // overwrite entries that were already added.
            Parameter param = new Parameter();

            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The XML value comes from ChannelNo while the display value stays empty. The cell is
            // read-only.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CHNO";
            this.Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", param);

            // The combobox maps display text to XML codes: "HDLC" to "1" and "TCP" to "2".
            // ModifyParameter tests for these codes. The default XML "1" matches the display
            // default "HDLC".
            param = new Parameter();
            param.CellValue = "HDLC";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("HDLC", "1"));
            param.DisplayList.Add(new ComboBoxRange("TCP", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Communication Profile";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CPROF");
            param.RowColIndex = RowColIndexTable["CPROF"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "CPROF";
            this.Parameters.Add("CPROF", param);

            // These options are built with a single argument, and XmlInnerText copies CellValue,
            // so the stored value is the display text itself. ModifyParameter compares it against
            // the literal "RS232".
            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);

            param = new Parameter();
            // CM starts disabled because the default channel type is RS232. ModifyParameter
            // applies the same rule and enables CM only for other channel types.
            param.CellValue = "Half duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS232 / RS485 Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable["CM"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "CM";
            this.Parameters.Add("CM", param);

            param = new Parameter();
            // The default port comes from the nearest Converter ancestor. The cast requires the
            // element GetParent finds to be a Converter.
            param.CellValue = ((Converter)this.GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port options are filled only when the grandparent is itself a Converter.
            // Otherwise the list stays empty, although the default value is still taken through
            // GetParent above.
            if (this.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> item in GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)this.Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(item.Key, item.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // The XML value is derived from the display default through GetXmlValue, which looks
            // it up using this parameter's display list.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "Port");
            param.RowColIndex = RowColIndexTable["Port"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "Port";
            this.Parameters.Add("Port", param);

            param = new Parameter();
            // The default of 9600 is one of the listed options, so the combobox opens on a valid
            // entry.
            param.CellValue = "9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("300"));
            param.DisplayList.Add(new ComboBoxRange("600"));
            param.DisplayList.Add(new ComboBoxRange("1200"));
            param.DisplayList.Add(new ComboBoxRange("2400"));
            param.DisplayList.Add(new ComboBoxRange("4800"));
            param.DisplayList.Add(new ComboBoxRange("9600"));
            param.DisplayList.Add(new ComboBoxRange("19200"));
            param.DisplayList.Add(new ComboBoxRange("38400"));
            param.DisplayList.Add(new ComboBoxRange("57600"));
            param.DisplayList.Add(new ComboBoxRange("115200"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in Bits per Second)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "BAUD";
            this.Parameters.Add("BAUD", param);

            param = new Parameter();
            // Data bits and stop bits each offer one fixed choice, so their values never change
            // through the combobox.
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable["DB"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "DB";
            this.Parameters.Add("DB", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable["SB"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "SB";
            this.Parameters.Add("SB", param);

            param = new Parameter();
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "Parity");
            param.RowColIndex = RowColIndexTable["Parity"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "Parity";
            this.Parameters.Add("Parity", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "FC");
            param.RowColIndex = RowColIndexTable["FC"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "FC";
            this.Parameters.Add("FC", param);

            param = new Parameter();
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range matches the one in the header text. The default of 30 lies inside
            // it.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "CTS";
            this.Parameters.Add("CTS", param);

            param = new Parameter();
            // IP Address starts disabled and ModifyParameter does not change its enabled state.
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "IPADDR");
            param.RowColIndex = RowColIndexTable["IPADDR"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            param.Key = "IPADDR";
            this.Parameters.Add("IPADDR", param);

            param = new Parameter();
            // TCP Port starts disabled because the default profile is HDLC. A profile change to a
            // code other than "1" enables it.
            param.CellValue = "4059";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "TCP Port (1 - 65535)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "TCPPORT");
            param.RowColIndex = RowColIndexTable["TCPPORT"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            param.Key = "TCPPORT";
            this.Parameters.Add("TCPPORT", param);

            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // The stored value is fixed while the display value stays empty, and the cell is not
            // editable.
            param.XmlInnerText = "37";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            param.Key = "PID";
            this.Parameters.Add("PID", param);

            // "Enable" maps to "1" and "Disable" to "0". The default XML "1" matches the display
            // default "Enable".
            param = new Parameter();
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable","1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Notification";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "EVENTNT");
            param.RowColIndex = RowColIndexTable["EVENTNT"];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";
            param.Key = "EVENTNT";
            this.Parameters.Add("EVENTNT", param);

            param = new Parameter();
            // Client IP Address and Port Number start disabled. They become editable only when
            // event notification is "1" and the profile is not HDLC.
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Client IP Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CLIPADDR");
            param.RowColIndex = RowColIndexTable["CLIPADDR"];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";
            param.Key = "CLIPADDR";
            this.Parameters.Add("CLIPADDR", param);

            param = new Parameter();
            param.CellValue = "56789";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number (1 - 65535)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "PORTNUM");
            param.RowColIndex = RowColIndexTable["PORTNUM"];
            param.XmlIndex = 18;
            param.XmlNodeName = "P19";
            param.Key = "PORTNUM";
            this.Parameters.Add("PORTNUM", param);

            // HDEBUF starts enabled because event notification defaults to enabled. It is disabled
            // whenever EVENTNT is set to anything other than "1".
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 30));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Historic Event Data  Buffer(0-30 days)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "HDEBUF");
            param.RowColIndex = RowColIndexTable["HDEBUF"];
            param.XmlIndex = 19;
            param.XmlNodeName = "P20";
            param.Key = "HDEBUF";
            this.Parameters.Add("HDEBUF", param);

            // The heading row has IsHeading set, no Type attribute, no XML node name and an
            // XmlIndex of -1, so it carries only the label.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = EventNotificationParameters;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = RowColIndexTable[EventNotificationParameters];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = EventNotificationParameters;
            this.Parameters.Add(EventNotificationParameters, param);
        }

        /// <summary>
        /// Expects newXmlValue in XML form and derives the display text from it. changedParamList
        /// is always created fresh and stays empty for keys other than the three handled below. The
        /// result is true on every path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // Setting Cell display Value
            param.CellValue = param.GetDisplayValue(newXmlValue);
            // The stored value is updated before the switch. This matters because later calls read
            // other parameters' XmlInnerText, for example CPROF when EVENTNT changes and EVENTNT
            // when CPROF changes.
            param.XmlInnerText = newXmlValue;

            switch (param.Key)
            {
                case "CPROF":
                    // The indexer result is cast to Parameter, so each of these keys must have
                    // been added by InitializeParameters.
                    Parameter chPParam = (Parameter)this.Parameters["CHTYPE"];
                    Parameter cmParam = (Parameter)this.Parameters["CM"];
                    Parameter pParam = (Parameter)this.Parameters["Port"];
                    Parameter bdParam = (Parameter)this.Parameters["BAUD"];
                    Parameter dbParam = (Parameter)this.Parameters["DB"];
                    Parameter sbParam = (Parameter)this.Parameters["SB"];
                    Parameter parityParam = (Parameter)this.Parameters["Parity"];
                    Parameter fcParam = (Parameter)this.Parameters["FC"];
                    Parameter ctsParam = (Parameter)this.Parameters["CTS"];
                    Parameter tcpPortParam = (Parameter)this.Parameters["TCPPORT"];
                    Parameter clipaddrParam = (Parameter)this.Parameters["CLIPADDR"];
                    Parameter portNumParam = (Parameter)this.Parameters["PORTNUM"];
                    Parameter eventNTParam = (Parameter)this.Parameters["EVENTNT"];

                    // Every dependent cell is first disabled and then selectively re-enabled, so
                    // no cell keeps an enabled state left over from the previous profile. EVENTNT
                    // and HDEBUF are not touched.
                    chPParam.IsCellEnabled = cmParam.IsCellEnabled = pParam.IsCellEnabled = bdParam.IsCellEnabled = dbParam.IsCellEnabled = sbParam.IsCellEnabled = parityParam.IsCellEnabled = fcParam.IsCellEnabled = ctsParam.IsCellEnabled = portNumParam.IsCellEnabled = clipaddrParam.IsCellEnabled = tcpPortParam.IsCellEnabled = false;

                    // Every profile change resets the port to the converter's default and discards
                    // whatever port was chosen before.
                    pParam.CellValue = ((Converter)this.GetParent(ElementType.Converter)).GetDefaultComPort(this);
                    pParam.XmlInnerText = pParam.GetXmlValue(pParam.CellValue);

                    // "1" is the HDLC code. For example, switching to HDLC with channel type
                    // "RS485" enables CM, while "RS232" leaves it disabled, matching the CHTYPE
                    // case below.
                    if (newXmlValue == "1")
                    {
                        chPParam.IsCellEnabled = pParam.IsCellEnabled = bdParam.IsCellEnabled = dbParam.IsCellEnabled = sbParam.IsCellEnabled = parityParam.IsCellEnabled = fcParam.IsCellEnabled = ctsParam.IsCellEnabled = true;
                        cmParam.IsCellEnabled = (chPParam.XmlInnerText == "RS232" ? false : true);
                    }
                    else
                    {
                        // Any code other than "1", such as "2" for TCP, enables TCP Port. Client
                        // IP and Port Number are enabled only when event notification is currently
                        // "1"; with "0" they stay disabled.
                        tcpPortParam.IsCellEnabled = true;
                        if (eventNTParam.XmlInnerText == "1")
                            clipaddrParam.IsCellEnabled = portNumParam.IsCellEnabled = true;
                    }

                    // All twelve parameters whose flags were reset are reported whether or not
                    // their state actually changed. eventNTParam is only read, so it is not
                    // included.
                    changedParamList.Add(chPParam);
                    changedParamList.Add(cmParam);
                    changedParamList.Add(pParam);
                    changedParamList.Add(bdParam);
                    changedParamList.Add(dbParam);
                    changedParamList.Add(sbParam);
                    changedParamList.Add(parityParam);
                    changedParamList.Add(fcParam);
                    changedParamList.Add(ctsParam);
                    changedParamList.Add(tcpPortParam);
                    changedParamList.Add(clipaddrParam);
                    changedParamList.Add(portNumParam);

                    break;
                case "CHTYPE":
                    cmParam = (Parameter)this.Parameters["CM"];
                    // CM is enabled for every channel type except "RS232", and the profile is not
                    // consulted.
                    cmParam.IsCellEnabled = (newXmlValue == "RS232" ? false : true);
                    changedParamList.Add(cmParam);
                    break;
                case "EVENTNT":
                    clipaddrParam = (Parameter)this.Parameters["CLIPADDR"];
                    portNumParam = (Parameter)this.Parameters["PORTNUM"];
                    Parameter cprofParam = (Parameter)this.Parameters["CPROF"];
                    Parameter hebufParam = (Parameter)this.Parameters["HDEBUF"];
                    // The three dependents are reset first. For example, "1" with profile "2"
                    // enables all three, "1" with profile "1" enables only HDEBUF, and "0" leaves
                    // all three disabled.
                    portNumParam.IsCellEnabled = clipaddrParam.IsCellEnabled = hebufParam.IsCellEnabled = false;
                    if (newXmlValue == "1" && cprofParam.XmlInnerText == "2")
                        portNumParam.IsCellEnabled = clipaddrParam.IsCellEnabled = true;
                    if (newXmlValue == "1")
                        hebufParam.IsCellEnabled = true;

                    changedParamList.Add(clipaddrParam);
                    changedParamList.Add(portNumParam);
                    changedParamList.Add(hebufParam);
                    break;
            }

            // Always true, so callers cannot use the return value to tell whether anything
            // changed. changedParamList is the only indication of that.
            return true;
        }
    }
}
