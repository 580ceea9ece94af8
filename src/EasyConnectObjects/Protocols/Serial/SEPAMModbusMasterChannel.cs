/*
 * Defines a channel object for the SEPAM Modbus master protocol that attaches itself under a
 * parent element and builds the settings shown for it in a grid. The constructor fills in the
 * identity fields and links the channel to its parent. It then builds the row-index table and only
 * afterwards the parameter set, because every parameter looks up its grid row by key. Each
 * parameter carries a display value for the grid and XML inner text, with a node name and index,
 * for serialization. ModifyParameter writes an edited value back. When the channel type changes,
 * it also switches which serial or TCP settings are editable and returns those settings to the
 * caller.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SEPAMModbusMasterChannel:Channel
    {
        /// <summary>
        /// Parent and ChildList membership are set before the two init calls because
        /// InitializeParameters reaches the converter through GetParent and Parent.Parent, so it
        /// relies on Parent already being assigned.
        /// </summary>
        public SEPAMModbusMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("SEPAM_Modbus_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("SEPAM_Modbus_Master");

            // CreateKey reads ProtocolType, so ProtocolType has to be assigned above before the
            // key is built; the device id part is derived from the parent's own key.
            string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name.
            Name = "Channel" + "-" + channelNo + " " + ProtocolName;
            this.displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);
            // The index table must exist before InitializeParameters, because each parameter reads
            // RowColIndexTable[key], and a key missing from the table throws KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid row. The fifteen editable settings get rows 0–14 in
        /// insertion order (CHTYPE 0, PORT 1 … RETRIES 14). The three keys CHNO, CHSTATE and PID
        /// get -1 instead of a row.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            int i = 0;

            // Keys are matched exactly, so "Parity" must keep its capital P here, in
            // InitializeParameters and in ModifyParameter.
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("PORT", i++);
            RowColIndexTable.Add("CM", i++);
            RowColIndexTable.Add("BAUD", i++);
            RowColIndexTable.Add("DB", i++);
            RowColIndexTable.Add("SB", i++);
            RowColIndexTable.Add("Parity", i++);
            RowColIndexTable.Add("FC", i++);

            RowColIndexTable.Add("CTS", i++);
            RowColIndexTable.Add("IP", i++);
            RowColIndexTable.Add("PN", i++);
            // SELTOUT takes row 11 here even though its parameter is created last in
            // InitializeParameters, so grid order and XML order differ for this key.
            RowColIndexTable.Add("SELTOUT", i++);
            RowColIndexTable.Add("BTSI", i++);
            RowColIndexTable.Add("HTOUT", i++);
            RowColIndexTable.Add("RETRIES", i++);

            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);

        }

        public override void InitializeParameters()
        {
            // Both counters advance once per parameter in creation order. Over the eighteen
            // parameters, XmlIndex therefore runs 0–17 and XmlNodeName runs P1–P18. For example,
            // CHNO is 0/P1, CHTYPE 2/P3 and SELTOUT 17/P18. Moving or inserting a block renumbers
            // every later node name.
            int modbusParamIndex = 0;
            int paramCount = 1;
            Parameter param;

            param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // CHNO cannot be edited and has no header; it only carries the channel number into the
            // XML, so ChannelNo must already be set, as the constructor does.
            param.XmlInnerText = this.ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHSTATE";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // CHSTATE always writes the fixed text "1" and cannot be edited here.
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);

            // The RS232 default agrees with the initial enabled flags below: the serial settings
            // start enabled and IP, PN and SELTOUT start disabled, the same split ModifyParameter
            // applies to any non-TCP type.
            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS232"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS485"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS422"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("TCP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "PORT";
            // The default port comes from whichever Converter GetParent finds, but the choice list
            // is filled only when the grandparent itself is a Converter; otherwise the combo box
            // keeps an empty list.
            param.CellValue = ((Converter)GetParent(GlobalData.ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> obj
                    in GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                {
                    // Port entries carry separate key and value strings, so the text shown and the
                    // text written to XML can differ.
                    param.DisplayList.Add(new GlobalData.ComboBoxRange(obj.Key, obj.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other combo boxes, which copy CellValue, the port's XML text comes from
            // GetXmlValue, called only after DisplayList has been filled.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "CM";
            param.CellValue = "Half Duplex";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Full Duplex"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RS 422/ RS 485 mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "BAUD";
            param.CellValue = "9600";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("300"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2400"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4800"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("9600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("19200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("38400"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (bit/sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Data bits and stop bits each offer a single choice, so their combo boxes effectively
            // show a fixed value.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "Parity";
            param.CellValue = "Even";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Odd"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Even"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Hardware"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            // The literal "None" equals the CellValue set above; changing this default means
            // changing both.
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "CTS";
            param.CellValue = "15000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Numeric text boxes put their bounds into DisplayList as a TextBoxRange, the same
            // list combo boxes use for choices, matching the range named in the header text.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;

            param.HeaderText = "CTS Delay (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IP";
            param.CellValue = "0.0.0.0";
            // IP and PN start disabled because the default type is RS232; ModifyParameter enables
            // them only when the type becomes TCP.
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;

            param.HeaderText = "IP Address of Remote";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PN";
            param.CellValue = "502";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;

            param.HeaderText = "Port Number (0 – 65535)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BTSI";
            param.CellValue = "50";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Broadcast Time Synchronization Interval (0 – 4294967 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "HTOUT";
            param.CellValue = "1000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // 4294967295 exceeds int.MaxValue, so C# types this literal as uint rather than int.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Header Timeout (0 – 4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "RETRIES";
            param.CellValue = "3";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries (0 - 255)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            // PID has no grid row or header and always writes the fixed text "33". As the
            // seventeenth parameter created, it becomes node P17.
            param.Key = "PID";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "33";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            Parameters.Add(param.Key, param);


            // Key is assigned only at the end of this block, so the Type attribute and the row
            // lookup use the literal "SELTOUT" while param.Key is still unset. It starts disabled
            // because RS232 is the default type.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = RowColIndexTable["SELTOUT"];
            param.XmlIndex = modbusParamIndex++;
            param.XmlNodeName = "P" + paramCount++;
            param.Key = "SELTOUT";
            Parameters.Add("SELTOUT", param);
        }

        /// <summary>
        /// Stores the new XML value and its display form on the given parameter, whatever its key.
        /// Only a CHTYPE change has side effects. The eleven dependent settings are first all
        /// disabled, then either the TCP group or the serial group is enabled again, and all eleven
        /// are returned in changedParamList. For any other key the list comes back empty. Every
        /// path returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "CHTYPE")
            {
                Parameter port = (Parameter)Parameters["PORT"];
                Parameter radioMode = (Parameter)Parameters["CM"];
                Parameter baudrate = (Parameter)Parameters["BAUD"];
                Parameter databits = (Parameter)Parameters["DB"];
                Parameter stopbits = (Parameter)Parameters["SB"];
                Parameter parity = (Parameter)Parameters["Parity"];
                Parameter flowControl = (Parameter)Parameters["FC"];
                Parameter ctsDelay = (Parameter)Parameters["CTS"];
                Parameter remoteAddress = (Parameter)Parameters["IP"];
                Parameter remoteSocketNo = (Parameter)Parameters["PN"];
                Parameter selectTimeout = (Parameter)Parameters["SELTOUT"];

                // Disabling all eleven first means that whichever branch runs, the group not
                // chosen ends up disabled; the values of the disabled settings are left unchanged.
                port.IsCellEnabled =
                radioMode.IsCellEnabled =
                baudrate.IsCellEnabled =
                databits.IsCellEnabled =
                stopbits.IsCellEnabled =
                parity.IsCellEnabled =
                flowControl.IsCellEnabled =
                ctsDelay.IsCellEnabled =
                remoteAddress.IsCellEnabled =
                remoteSocketNo.IsCellEnabled =
                selectTimeout.IsCellEnabled = false;
                

                // An exact, case-sensitive comparison of the XML value, so only "TCP" selects the
                // network group; RS232, RS485, RS422 or any other string takes the serial branch.
                // For example, "TCP" enables IP, PN and SELTOUT and leaves the eight serial
                // settings disabled.
                if (newXmlValue == "TCP")
                {
                    remoteAddress.IsCellEnabled = remoteSocketNo.IsCellEnabled = selectTimeout.IsCellEnabled = true;
                }
                else
                {
                    port.IsCellEnabled = radioMode.IsCellEnabled = databits.IsCellEnabled = baudrate.IsCellEnabled = true;
                    stopbits.IsCellEnabled = parity.IsCellEnabled = flowControl.IsCellEnabled = ctsDelay.IsCellEnabled = true;
                }
                // BTSI, HTOUT and RETRIES are not in this list and keep their enabled state
                // whatever the channel type.
                changedParamList.Add(port); changedParamList.Add(radioMode); changedParamList.Add(baudrate);
                changedParamList.Add(databits); changedParamList.Add(stopbits); changedParamList.Add(parity);
                changedParamList.Add(flowControl); changedParamList.Add(ctsDelay); changedParamList.Add(remoteAddress);
                changedParamList.Add(remoteSocketNo); changedParamList.Add(selectTimeout);

            }
            return true;
        }
    }
}
