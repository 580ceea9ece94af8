/*
 * Builds the SPA Master T-Channel element. The constructor places it in the element tree under a
 * parent, fills a row-position table and then creates thirteen settings in the parameter
 * collection. Each setting carries a display value, an XML value, a grid row and an XML node name
 * from P1 to P13. InitRowColIndexTable must run before InitializeParameters, because every
 * parameter reads its RowColIndex from that table. Later edits come in through ModifyParameter,
 * which stores the new value, switches which related cells can be edited and returns those cells
 * in changedParamList.
 */
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SPAMasterTChannel : TChannel
    {
        /// <summary>
        /// construction initializing the SPA MasterTChannel element
        /// </summary>
        /// <param name="parent">object to location the element in tree</param>
        /// <param name="tChannelNo">T-Channel number</param>
        public SPAMasterTChannel(GenericObject parent, int tChannelNo)
        {
            // Protocol type is set before the key is built, because CreateKey below takes it as
            // one of its inputs.
            ProtocolType = ProtocolList.getProtocol("SPA_Master");
            ProtocolName = ProtocolList.getProtocolName("SPA_Master");
            // The device part of the parent's key is reused to build this element's key, together
            // with its element type and protocol type.
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);
            TChannelNo = tChannelNo;
            Name = "TChannel";
            Parent = parent;
            // Constructing the object is enough to add it to the tree, so each construction adds
            // one more child to the parent's ChildList.
            parent.ChildList.Add(this);
            // Name is assigned just above, so a parent with display name "Device1" gives the label
            // "Device1 TChannel".
            DisplayNameInSerialPortSettings = this.Parent.displayName + " " + this.Name;
            // The table must exist first, because each parameter block in InitializeParameters
            // looks up its row in rowColIndexTable.
            InitRowColIndexTable();
            InitializeParameters();
        }

        #region functions

        /// <summary>
        /// update the parameter list to add the SPA Master Tchannel parameters
        /// </summary>
        public override void InitializeParameters()
        {
            // Each block below builds one Parameter. CellValue is the text shown in the grid and
            // XmlInnerText is the value written out, and they start with matching defaults.
            // XmlIndex and XmlNodeName follow the block order, and RowColIndex comes from the
            // table.
            Parameter param;

            //Channel type rs 232/ 422/tcpip
            param = new Parameter();
            param.Key = "CHTYPE";
            // The RS232 default means the serial settings start editable while IP, PortNo and
            // SELECTTOUT start disabled. ModifyParameter sets this same state for any channel type
            // other than TCP/IP.
            param.CellValue = "RS232";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.DisplayList.Add(new ComboBoxRange("TCP/IP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            // This lookup throws KeyNotFoundException when the key is missing from
            // rowColIndexTable, so any new parameter also needs an entry in InitRowColIndexTable.
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            //baud
            param = new Parameter();
            param.Key = "BAUD";
            param.CellValue = "9600";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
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
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            //DBS
            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "7";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("7"));
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "7";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

            //SBS
            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);

            //parity
            param = new Parameter();
            param.Key = "Parity";
            param.CellValue = "Even";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);

            //port
            param = new Parameter();
            param.Key = "Port";
            // The default port comes from the nearest Converter ancestor found by GetParent, and
            // the cast assumes such an ancestor exists.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // The choice list is filled only when the element three levels up is a Converter;
            // otherwise the combobox has no entries.
            if (Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                var list = EasyConnect.GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)(Parent.Parent.Parent)).converterType);
                foreach (var l in list)
                {
                    param.DisplayList.Add(new ComboBoxRange(l.Key, l.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other blocks, the XML value here is derived from the chosen display value
            // through the parameter's own mapping rather than written as a literal.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);

            //flow control
            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            Parameters.Add(param.Key, param);

            //response timeout
            param = new Parameter();
            param.Key = "TOUT";
            param.CellValue = "5000";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // The header text repeats this range, so the two must be changed together.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Response Timeout (0 - 2147483648 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            Parameters.Add(param.Key, param);

            //T-PRIORITY
            param = new Parameter();
            param.Key = "T-PRIORITY";
            // Shown as "Normal" but stored as "0". ModifyParameter compares against the stored
            // form, "0" or "1".
            param.CellValue = "Normal";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Normal", "0"));
            param.DisplayList.Add(new ComboBoxRange("High", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T-Channel Priority";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            Parameters.Add(param.Key, param);

            //WaitTout
            param = new Parameter();
            param.Key = "WAITTOUT";
            param.CellValue = "20";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(5, 100));
            // Starts disabled because priority starts at Normal ("0"). ModifyParameter enables it
            // only when priority becomes "1".
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Input Wait Time (5 - 100 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            Parameters.Add(param.Key, param);

            //IP Address
            param = new Parameter();
            param.Key = "IP";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.IPADDRESS;
            // IP, PortNo and SELECTTOUT start disabled to match the RS232 default. ModifyParameter
            // enables them only when the channel type is TCP/IP.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            Parameters.Add(param.Key, param);

            //port number
            param = new Parameter();
            param.Key = "PortNo";
            param.CellValue = "0";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            Parameters.Add(param.Key, param);

            //select tout
            param = new Parameter();
            param.Key = "SELECTTOUT";
            param.CellValue = "5";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 1000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout(1-1000 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// initialize the row and col index with Parameter key value
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Each key maps to its position, CHTYPE 0 through SELECTTOUT 12. This order sets the
            // grid row and matches XmlIndex and node name; for example, Port is the sixth entry,
            // so it gets RowColIndex 5, XmlIndex 5 and node P6.
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("CHTYPE", index++);
            rowColIndexTable.Add("BAUD", index++);
            rowColIndexTable.Add("DB", index++);
            rowColIndexTable.Add("SB", index++);
            rowColIndexTable.Add("Parity", index++);
            rowColIndexTable.Add("Port", index++);
            rowColIndexTable.Add("FC", index++);
            rowColIndexTable.Add("TOUT", index++);
            rowColIndexTable.Add("T-PRIORITY", index++);
            rowColIndexTable.Add("WAITTOUT", index++);
            rowColIndexTable.Add("IP", index++);
            rowColIndexTable.Add("PortNo", index++);
            rowColIndexTable.Add("SELECTTOUT", index++);
        }

        /// <summary>
        /// update the parameter and parameter display control and xml content on modiflying the parameter
        /// </summary>
        /// <param name="param">modified parameter</param>
        /// <param name="newXmlValue">xml value for modified parameter</param>
        /// <param name="changedParamList">updated parameter list</param>
        /// <param name="mode">add or remove mode</param>
        /// <returns>true on success</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is created before any branch, so callers always get a list back. It stays
            // empty when the edited key has no dependents.
            changedParamList = new List<Parameter>();
            // The display text is derived from the incoming XML value so the two forms stay in
            // step. For example, for T-PRIORITY the value "1" pairs with "High" in its display
            // list.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "CHTYPE")
            {
                Parameter paramBaud = (Parameter)Parameters["BAUD"];
                Parameter paramDb = (Parameter)Parameters["DB"];
                Parameter paramSB = (Parameter)Parameters["SB"];
                Parameter paramParity = (Parameter)Parameters["Parity"];
                Parameter paramPort = (Parameter)Parameters["Port"];
                Parameter paramFC = (Parameter)Parameters["FC"];
                Parameter paramTout = (Parameter)Parameters["TOUT"];
                Parameter paramIP = (Parameter)Parameters["IP"];
                Parameter paramPortNo = (Parameter)Parameters["PortNo"];
                Parameter paramSelectTout = (Parameter)Parameters["SELECTTOUT"];

                // Only the exact text "TCP/IP" takes the network branch; RS232, RS485 or any other
                // value takes the serial branch.
                if (param.XmlInnerText == "TCP/IP")
                {
                    paramTout.IsCellEnabled = paramFC.IsCellEnabled = paramPort.IsCellEnabled = paramParity.IsCellEnabled = paramDb.IsCellEnabled = paramSB.IsCellEnabled = paramBaud.IsCellEnabled = false;
                    paramIP.IsCellEnabled = paramPortNo.IsCellEnabled = true;
                    paramSelectTout.IsCellEnabled = true;
                }
                else
                {
                    paramTout.IsCellEnabled = paramFC.IsCellEnabled = paramPort.IsCellEnabled = paramParity.IsCellEnabled = paramDb.IsCellEnabled = paramSB.IsCellEnabled = paramBaud.IsCellEnabled = true;
                    paramIP.IsCellEnabled = paramPortNo.IsCellEnabled = false;
                    paramSelectTout.IsCellEnabled = false;
                }
                // The edited parameter itself is not added here. Only the ten dependents whose
                // enabled state was set above are returned.
                changedParamList.Add(paramBaud);
                changedParamList.Add(paramDb);
                changedParamList.Add(paramSB);
                changedParamList.Add(paramParity);
                changedParamList.Add(paramPort);
                changedParamList.Add(paramFC);
                changedParamList.Add(paramTout);
                changedParamList.Add(paramIP);
                changedParamList.Add(paramPortNo);
                changedParamList.Add(paramSelectTout);
            }
            if (param.Key == "T-PRIORITY")
            {
                Parameter paramWaitTout = (Parameter)Parameters["WAITTOUT"];
                // The values "1" and "0" come from the T-PRIORITY display list. Any other value
                // leaves WAITTOUT's enabled state unchanged, yet it is still added to the changed
                // list below.
                if (param.XmlInnerText == "1")
                {
                    paramWaitTout.IsCellEnabled = true;
                }
                else if (param.XmlInnerText == "0")
                {
                    paramWaitTout.IsCellEnabled = false;
                }
                changedParamList.Add(paramWaitTout);
            }
            // Returns true on every path; this method rejects no input.
            return true;
        }
        #endregion functions
    }
}
