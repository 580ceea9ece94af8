/*
 * Models the T channel of a Modbus RTU master as thirteen keyed settings: channel type, serial
 * line settings, priority, wait time and a TCP/IP endpoint. Each setting carries a display value,
 * a stored XML value, a grid position and an XML node. The constructor keys the channel from its
 * parent's device ID, attaches it to the parent, builds the key-to-row table and then the
 * parameters, in that order. The order matters because every parameter looks up its row in that
 * table, and the Port parameter walks up through Parent. ModifyParameter stores an edited value,
 * switches dependent cells on or off and returns them so the caller can refresh them.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using GlobalData;
    using System.Windows.Forms;
    using EasyConnect;
    using EasyConnect.EasyConnectObjects.Converters;
    class ModbusRTUMasterTChannel : TChannel
    {
        /// <summary>
        /// Parent must be assigned before InitializeParameters runs, because the Port parameter
        /// climbs through Parent to reach its Converter, and InitRowColIndexTable must run first as
        /// well.
        /// </summary>
        public ModbusRTUMasterTChannel(GenericObject parent, int tChannelNo)
        {
            ProtocolType = ProtocolList.getProtocol("Modbus_RTU_Master");
            ProtocolName = ProtocolList.getProtocolName("Modbus_RTU_Master");
            // The new key reuses the device ID held in the parent's key, so the channel is tied to
            // the same device as its parent.
            string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceID);

            this.TChannelNo = tChannelNo;
            this.Name = "TChannel";
            this.displayName = Name;

            this.Parent = parent;
            // Attaching here means the channel is in the parent's ChildList as soon as it is
            // constructed, whereas the trigger in this namespace attaches only when saved.
            parent.ChildList.Add(this);
            // Example: a parent displayed as "Device1" gives "Device1 TChannel".
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;
            // This must come before InitializeParameters, since each parameter reads
            // rowColIndexTable[key] and the Dictionary indexer throws KeyNotFoundException for a
            // key not yet added.
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Assigns consecutive positions 0 to 12 in insertion order, so CHTYPE gets 0 and SELTOUT
        /// gets 12; Dictionary.Add throws if a key is listed twice. Reordering these lines changes
        /// each parameter's RowColIndex but not its XmlIndex, which is set separately.
        /// </summary>
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("CHTYPE", i++);
            rowColIndexTable.Add("CM", i++);
            rowColIndexTable.Add("BAUD", i++);
            rowColIndexTable.Add("DB", i++);
            rowColIndexTable.Add("SB", i++);
            rowColIndexTable.Add("Parity", i++);
            rowColIndexTable.Add("Port", i++);
            rowColIndexTable.Add("FC", i++);
            rowColIndexTable.Add("T-PRIORITY", i++);
            rowColIndexTable.Add("WAITTOUT", i++);
            rowColIndexTable.Add("IP", i++);
            rowColIndexTable.Add("PN", i++);
            rowColIndexTable.Add("SELTOUT", i++);
        }

        /// <summary>
        /// Every parameter is built the same way: a default display value, a control type and its
        /// choices, matching default XML text, a Type attribute equal to the key, and a grid index
        /// from rowColIndexTable. Each also gets a fixed XmlIndex whose node name is P followed by
        /// XmlIndex + 1, so XmlIndex 0 is P1 and XmlIndex 12 is P13. The defaults describe an RS232
        /// channel, so the TCP/IP cells IP, PN and SELTOUT start disabled.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS232"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS485"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS422"));
            // Choosing "TCP/IP" stores SERIALOVERIP rather than its display text, and SERIALOVERIP
            // is the value ModifyParameter tests for.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("TCP/IP", "SERIALOVERIP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CM";
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Full Duplex"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RS 422/ RS 485 Mode";
            param.XmlInnerText = "Half Duplex";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);
            


            param = new Parameter();
            param.Key = "BAUD";
            param.CellValue = @"9600";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each baud entry displays and stores the same string, from 600 up to 38400, and the
            // default 9600 is among them.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("600", "600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1200", "1200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2400", "2400"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4800", "4800"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("9600", "9600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("19200", "19200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("38400", "38400"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = @"9600";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("7"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Parity";
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Port";
            // GetParent climbs to the enclosing Converter, which chooses the default COM port for
            // this channel.
            Converter converter = (Converter)GetParent(ElementType.Converter);
            param.CellValue = (converter.GetDefaultComPort(this));
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Port choices are filled only when the third ancestor is itself a Converter;
            // otherwise the combo box has no entries. Each pair from GetComPortDisplayList gives
            // the shown text and the stored value.
            if (this.Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> kvp in GlobalData.GenericFunctions.GetComPortDisplayList((this.Parent.Parent.Parent as Converter).converterType))
                {
                    param.DisplayList.Add(new GlobalData.ComboBoxRange(kvp.Key, kvp.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // The stored value is obtained from the chosen default display value instead of a
            // literal, so it follows whatever port the converter picked.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Software"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Hardware"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "T-PRIORITY";
            param.CellValue = @"Normal";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Normal is stored as 0 and High as 1. ModifyParameter enables WAITTOUT only when the
            // stored value is 1.
            param.DisplayList.Add(new GlobalData.ComboBoxRange(@"Normal", @"0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange(@"High", @"1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T Channel Priority";
            param.XmlInnerText = @"0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "WAITTOUT";
            param.CellValue = @"20";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range is 5 to 100 seconds, with a default of 20. The cell starts
            // disabled because the default priority is Normal.
            param.DisplayList.Add(new GlobalData.TextBoxRange(5, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Input Wait Time (Sec)";
            param.XmlInnerText = "20";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            Parameters.Add(param.Key, param);


            param = new Parameter();
            // In this block Key is set last, so the literal "IP" is used directly for the
            // attribute, the row lookup and the table key. ModifyParameter finds this parameter by
            // that same literal.
            param.CellValue = @"0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = @"IP Address ";
            param.XmlInnerText = @"0.0.0.0";
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = rowColIndexTable["IP"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "IP";
            Parameters.Add("IP", param);

            param = new Parameter();
            param.Key = "PN";
            param.CellValue = @"0";
            // Unlike WAITTOUT and SELTOUT, the port number gets no range entry in its DisplayList.
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = @"0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range is 1 to 1000 ms with a default of 5. The cell is enabled only when the
            // channel type is TCP/IP.
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 1000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout(1-1000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Stores the new value in both forms: display text through GetDisplayValue, and the XML
        /// text as given. Only for CHTYPE and T-PRIORITY does it then set IsCellEnabled on
        /// dependent parameters, adding each one to changedParamList so the caller can refresh
        /// those cells. Edits to any other key return an empty list, and the method always returns
        /// true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            Parameter param2;
            if (param.Key == "CHTYPE")
            {
                param2 = (Parameter)Parameters["CM"];
                if (newXmlValue == "RS422" || newXmlValue == "RS485")
                {
                    param2.IsCellEnabled = true;
                }
                else
                {
                    param2.IsCellEnabled = false;
                }
                changedParamList.Add(param2);
            }
            // Priority alone decides WAITTOUT: stored value 1 (High) enables it, and 0 (Normal)
            // disables it.
            if (param.Key == "T-PRIORITY")
            {
                param2 = (Parameter)Parameters["WAITTOUT"];
                if (newXmlValue == "1")
                {
                    param2.IsCellEnabled = true;
                }
                else
                {
                    param2.IsCellEnabled = false;
                }
                changedParamList.Add(param2);
            }
            // IP, PN and SELTOUT are enabled only for SERIALOVERIP, which is what picking TCP/IP
            // stores. For RS232, RS485 or RS422 they are disabled.
            if (param.Key == "CHTYPE")
            {
                param2 = (Parameter)Parameters["IP"];
                if (newXmlValue == "SERIALOVERIP")
                {
                    param2.IsCellEnabled = true;
                }
                else
                {
                    param2.IsCellEnabled = false;
                }
                changedParamList.Add(param2);
            }
            if (param.Key == "CHTYPE")
            {
                param2 = (Parameter)Parameters["PN"];
                if (newXmlValue == "SERIALOVERIP")
                {
                    param2.IsCellEnabled = true;
                }
                else
                {
                    param2.IsCellEnabled = false;
                }
                changedParamList.Add(param2);
            }
            if (param.Key == "CHTYPE")
            {
                param2 = (Parameter)Parameters["SELTOUT"];
                if (newXmlValue == "SERIALOVERIP")
                {
                    param2.IsCellEnabled = true;
                }
                else
                {
                    param2.IsCellEnabled = false;
                }
                changedParamList.Add(param2);
            }
            // This block runs after the earlier CHTYPE blocks, so its CM state is the one that
            // remains. For TCP/IP it disables CM, BAUD, DB, SB, Parity, Port and FC; for any
            // serial type it enables all seven. Example: choosing RS232 ends with those seven
            // enabled and IP, PN and SELTOUT disabled.
            if (param.Key == "CHTYPE")
            {
                
                Parameter cmParam = (Parameter)Parameters["CM"];
                Parameter baudParam = (Parameter)Parameters["BAUD"];
                Parameter dbParam = (Parameter)Parameters["DB"];
                Parameter sbParam = (Parameter)Parameters["SB"];
                Parameter parityParam = (Parameter)Parameters["Parity"];
                Parameter portParam = (Parameter)Parameters["Port"];
                Parameter fcParam = (Parameter)Parameters["FC"];

                if (newXmlValue == "SERIALOVERIP")
                {
                    cmParam.IsCellEnabled = false;
                    baudParam.IsCellEnabled = false;
                    dbParam.IsCellEnabled = false;
                    sbParam.IsCellEnabled = false;
                    parityParam.IsCellEnabled = false;
                    portParam.IsCellEnabled = false;
                    fcParam.IsCellEnabled = false;
                }
                else
                {
                    cmParam.IsCellEnabled = true;
                    baudParam.IsCellEnabled = true;
                    dbParam.IsCellEnabled = true;
                    sbParam.IsCellEnabled = true;
                    parityParam.IsCellEnabled = true;
                    portParam.IsCellEnabled = true;
                    fcParam.IsCellEnabled = true;
                }
                changedParamList.Add(cmParam);
                changedParamList.Add(baudParam);
                changedParamList.Add(dbParam);
                changedParamList.Add(sbParam);
                changedParamList.Add(parityParam);
                changedParamList.Add(portParam);
                changedParamList.Add(fcParam);
            }

            return true;
        }

    }
}
