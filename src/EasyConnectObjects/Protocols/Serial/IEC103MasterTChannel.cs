/*
 * Builds the configuration rows for one IEC 103 master channel that hangs under a parent element.
 * The constructor links the channel to its parent, fills a key-to-row index table, and then
 * creates twelve parameters. Each parameter has a default display value, an XML value, a combo or
 * text range, and an enabled flag. The index table must exist before the parameters are built,
 * because each parameter reads its grid row from it. ModifyParameter writes an edited value back,
 * and only for the channel type does it toggle which serial or TCP/IP rows are editable, returning
 * every touched row through its out list.
 */
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    using System;
    using System.Collections.Generic;
    using EasyConnect.GlobalData;
    
    /// <summary>
    /// The channel holds serial rows (mode, baud, framing, port, flow control, wait time) and
    /// TCP/IP rows (address, port number, select timeout) together in Parameters. The channel type
    /// decides which group is editable, starting with the serial group because the default type is
    /// RS232.
    /// </summary>
    internal class IEC103MasterTChannel : TChannel
    {
        public IEC103MasterTChannel(GenericObject parent, int tChannelNo)
        {
            // ProtocolType must be assigned before the key is created, because CreateKey reads it
            // below.
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_103_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_103_Master");
            // The key combines ElementType, ProtocolType and the device id taken from the parent's
            // key, so the parent must already carry a valid Elementkey.
            string deviceId = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.TChannelNo = tChannelNo;
            this.Name = "TChannel";
            this.Parent = parent;
            // The channel attaches itself to the parent's ChildList as a side effect of
            // construction, so no separate registration call is needed.
            parent.ChildList.Add(this);
            // This reads Name, so Name must be set first; for example, a parent named "Device1"
            // gives "Device1 TChannel".
            this.DisplayNameInSerialPortSettings = Parent.Name + " " + Name;
            // The order matters: InitializeParameters looks up every row in rowColIndexTable, so
            // the table has to be filled first.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns consecutive grid rows in insertion order, from CHTYPE at 0 to SELTOUT at 11, so
        /// reordering these lines moves the rows. The keys are case-sensitive and must match the
        /// parameter keys exactly, and Dictionary.Add throws if a key is repeated.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            // Rows list
            int tRowIndex = 0;
            rowColIndexTable.Add("CHTYPE", tRowIndex++);
            rowColIndexTable.Add("CM", tRowIndex++);
            rowColIndexTable.Add("BAUD", tRowIndex++);
            rowColIndexTable.Add("DB", tRowIndex++);
            rowColIndexTable.Add("SB", tRowIndex++);
            rowColIndexTable.Add("Parity", tRowIndex++);
            rowColIndexTable.Add("Port", tRowIndex++);
            rowColIndexTable.Add("FC", tRowIndex++);
            rowColIndexTable.Add("WAITTOUT", tRowIndex++);
            rowColIndexTable.Add("IP", tRowIndex++);
            rowColIndexTable.Add("PN", tRowIndex++);
            rowColIndexTable.Add("SELTOUT", tRowIndex++);

        }



        /// <summary>
        /// Every block follows one pattern: a key, a default display value, a control with its
        /// allowed values, an enabled flag, a header, an XML value, a Type attribute equal to the
        /// key, a row taken from the index table, an XmlIndex from 0 to 11, and a node name from P1
        /// to P12.
        /// </summary>
        public override void InitializeParameters()
        {
            #region Channel Parameters

            Parameter P1 = new Parameter();
            P1.Key = "CHTYPE";
            P1.CellValue = "RS232";
            P1.DisplayControl = GridViewControlType.COMBOBOX;
            P1.DisplayList.Add(new ComboBoxRange("RS232"));
            P1.DisplayList.Add(new ComboBoxRange("RS485"));
            P1.DisplayList.Add(new ComboBoxRange("RS422"));
            P1.DisplayList.Add(new ComboBoxRange("TCP/IP"));
            // The enabled flags below match what ModifyParameter sets for a non-TCP/IP type:
            // serial rows are editable and the IP, PN and SELTOUT rows are not.
            P1.IsCellEnabled = true;
            P1.IsHeading = false;
            P1.HeaderText = "Channel Type";
            P1.XmlInnerText = "RS232";
            P1.XmlAttributes.Add("Type", P1.Key);
            P1.RowColIndex = rowColIndexTable[P1.Key];
            P1.XmlIndex = 0;
            P1.XmlNodeName = "P1";
            Parameters.Add(P1.Key, P1);


            Parameter P2 = new Parameter();
            P2.Key = "CM";
            P2.CellValue = "Half Duplex";
            P2.DisplayControl = GridViewControlType.COMBOBOX;
            P2.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            P2.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            // The mode row starts disabled because the default type RS232 is neither RS422 nor
            // RS485, the only two values for which ModifyParameter enables it.
            P2.IsCellEnabled = false;
            P2.IsHeading = false;
            P2.HeaderText = "RS 422/ RS 485 Mode";
            P2.XmlInnerText = "Half Duplex";
            P2.XmlAttributes.Add("Type", P2.Key);
            P2.RowColIndex = rowColIndexTable[P2.Key];
            P2.XmlIndex = 1;
            P2.XmlNodeName = "P2";
            Parameters.Add(P2.Key, P2);


            Parameter P3 = new Parameter();
            P3.Key = "BAUD";
            P3.CellValue = "9600";
            P3.DisplayControl = GridViewControlType.COMBOBOX;
            P3.DisplayList.Add(new ComboBoxRange("200", "200"));
            P3.DisplayList.Add(new ComboBoxRange("300", "300"));
            P3.DisplayList.Add(new ComboBoxRange("600", "600"));
            P3.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            P3.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            P3.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            P3.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            P3.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            P3.DisplayList.Add(new ComboBoxRange("38400", "38400"));
            P3.IsCellEnabled = true;
            P3.IsHeading = false;
            P3.HeaderText = "Baud Rate";
            P3.XmlInnerText = "9600";
            P3.XmlAttributes.Add("Type", P3.Key);
            P3.RowColIndex = rowColIndexTable[P3.Key];
            P3.XmlIndex = 2;
            P3.XmlNodeName = "P3";
            Parameters.Add(P3.Key, P3);

            Parameter P4 = new Parameter();
            P4.Key = "DB";
            P4.CellValue = "8";
            P4.DisplayControl = GridViewControlType.COMBOBOX;
            P4.DisplayList.Add(new ComboBoxRange("7"));
            P4.DisplayList.Add(new ComboBoxRange("8"));
            P4.IsCellEnabled = true;
            P4.IsHeading = false;
            P4.HeaderText = "Data Bits";
            P4.XmlInnerText = "8";
            P4.XmlAttributes.Add("Type", P4.Key);
            P4.RowColIndex = rowColIndexTable[P4.Key];
            P4.XmlIndex = 3;
            P4.XmlNodeName = "P4";
            Parameters.Add(P4.Key, P4);


            Parameter P5 = new Parameter();
            P5.Key = "SB";
            P5.CellValue = "1";
            P5.DisplayControl = GridViewControlType.COMBOBOX;
            P5.DisplayList.Add(new ComboBoxRange("1"));
            P5.DisplayList.Add(new ComboBoxRange("2"));
            P5.IsCellEnabled = true;
            P5.IsHeading = false;
            P5.HeaderText = "Stop Bits";
            P5.XmlInnerText = "1";
            P5.XmlAttributes.Add("Type", P5.Key);
            P5.RowColIndex = rowColIndexTable[P5.Key];
            P5.XmlIndex = 4;
            P5.XmlNodeName = "P5";
            Parameters.Add(P5.Key, P5);


            Parameter P6 = new Parameter();
            P6.Key = "Parity";
            P6.CellValue = "Even";
            P6.DisplayControl = GridViewControlType.COMBOBOX;
            P6.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            P6.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            P6.DisplayList.Add(new ComboBoxRange("None", "None"));
            P6.IsCellEnabled = true;
            P6.IsHeading = false;
            P6.HeaderText = "Parity";
            P6.XmlInnerText = "Even";
            P6.XmlAttributes.Add("Type", P6.Key);
            P6.RowColIndex = rowColIndexTable[P6.Key];
            P6.XmlIndex = 5;
            P6.XmlNodeName = "P6";
            Parameters.Add(P6.Key, P6);


            Parameter P7 = new Parameter();
            P7.Key = "Port";
            // Casts the Converter ancestor returned by GetParent and asks it for the default COM
            // port for this channel.
            P7.CellValue = ((EasyConnect.EasyConnectObjects.Converters.Converter)GetParent(ElementType.Converter)).
                GetDefaultComPort(this);
            P7.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices are filled only when the great-grandparent is a Converter.
            // Otherwise the display list stays empty, while the cell value above still comes from
            // GetDefaultComPort.
            if (Parent.Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> kvp in GenericFunctions.GetComPortDisplayList(
                    ((EasyConnect.EasyConnectObjects.Converters.Converter)Parent.Parent.Parent).converterType))
                {
                    P7.DisplayList.Add(new ComboBoxRange(kvp.Key, kvp.Value));
                }
            }
            P7.IsCellEnabled = true;
            P7.IsHeading = false;
            P7.HeaderText = "Port";
            // Unlike the other rows, the XML value here is derived from the display value through
            // GetXmlValue, which relies on the key/value pairs added just above rather than on a
            // literal.
            P7.XmlInnerText = P7.GetXmlValue(P7.CellValue);
            P7.XmlAttributes.Add("Type", P7.Key);
            P7.RowColIndex = rowColIndexTable[P7.Key];
            P7.XmlIndex = 6;
            P7.XmlNodeName = "P7";
            Parameters.Add(P7.Key, P7);


            Parameter P8 = new Parameter();
            P8.Key = "FC";
            P8.CellValue = "None";
            P8.DisplayControl = GridViewControlType.COMBOBOX;
            P8.DisplayList.Add(new ComboBoxRange("Software"));
            P8.DisplayList.Add(new ComboBoxRange("Hardware"));
            P8.DisplayList.Add(new ComboBoxRange("None"));
            P8.IsCellEnabled = true;
            P8.IsHeading = false;
            P8.HeaderText = "Flow Control";
            P8.XmlInnerText = "None";
            P8.XmlAttributes.Add("Type", P8.Key);
            P8.RowColIndex = rowColIndexTable[P8.Key];
            P8.XmlIndex = 7;
            P8.XmlNodeName = "P8";
            Parameters.Add(P8.Key, P8);


            Parameter P9 = new Parameter();
            P9.Key = "WAITTOUT";
            P9.CellValue = "20";
            P9.DisplayControl = GridViewControlType.TEXTBOX;
            // The default of 20 lies inside the allowed 5 to 100 text range.
            P9.DisplayList.Add(new TextBoxRange(5, 100));
            P9.IsCellEnabled = true;
            P9.IsHeading = false;
            P9.HeaderText = "Input Wait Time (Sec)";
            P9.XmlInnerText = "20";
            P9.XmlAttributes.Add("Type", P9.Key);
            P9.RowColIndex = rowColIndexTable[P9.Key];
            P9.XmlIndex = 8;
            P9.XmlNodeName = "P9";
            Parameters.Add(P9.Key, P9);

            //P10-IP Address
            Parameter P10 = new Parameter();
            // This row uses the literal "IP" for its attribute, index lookup and dictionary key,
            // with Key set last. ModifyParameter fetches Parameters["IP"], so the key must stay
            // "IP".
            P10.CellValue = "0.0.0.0";
            P10.DisplayControl = GridViewControlType.IPADDRESS;
            P10.IsCellEnabled = false;
            P10.IsHeading = false;
            P10.HeaderText = "IP Address ";
            P10.XmlInnerText = "0.0.0.0";
            P10.XmlAttributes.Add("Type", "IP");
            P10.RowColIndex = rowColIndexTable["IP"];
            P10.XmlIndex = 9;
            P10.XmlNodeName = "P10";
            P10.Key = "IP";
            Parameters.Add("IP", P10);


            Parameter P11 = new Parameter();
            P11.Key = "PN";
            P11.CellValue = "0";
            // Unlike WAITTOUT and SELTOUT, the port number gets no TextBoxRange entry.
            P11.DisplayControl = GridViewControlType.TEXTBOX;
            P11.IsCellEnabled = false;
            P11.IsHeading = false;
            P11.HeaderText = "Port Number";
            P11.XmlInnerText = "0";
            P11.XmlAttributes.Add("Type", P11.Key);
            P11.RowColIndex = rowColIndexTable[P11.Key];
            P11.XmlIndex = 10;
            P11.XmlNodeName = "P11";
            Parameters.Add(P11.Key, P11);



            Parameter P12 = new Parameter();
            P12.Key = "SELTOUT";
            P12.CellValue = "5";
            P12.DisplayControl = GridViewControlType.TEXTBOX;
            // The range of 1 to 1000 matches the units stated in the header text.
            P12.DisplayList.Add(new TextBoxRange(1, 1000));
            P12.IsCellEnabled = false;
            P12.IsHeading = false;
            P12.HeaderText = "Select Timeout(1-1000 msec)";
            P12.XmlInnerText = "5";
            P12.XmlAttributes.Add("Type", P12.Key);
            P12.RowColIndex = rowColIndexTable[P12.Key];
            P12.XmlIndex = 11;
            P12.XmlNodeName = "P12";
            Parameters.Add(P12.Key, P12);

            #endregion
        }

        /// <summary>
        /// Stores the new value in both forms and returns true. For any key other than CHTYPE,
        /// changedParamList comes back empty. The comparisons use the XML value, so they test
        /// strings such as "TCP/IP" or "RS485".
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue,
           out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // A fresh list is created on every call, so results from earlier edits never carry
            // over.
            changedParamList = new List<Parameter>();

            //Modify Param Cell Value
            param.CellValue = param.GetDisplayValue(newXmlValue);
            // The display value is derived from the XML value just above, so both forms of the
            // edited row stay in step before any dependent rows are touched.
            param.XmlInnerText = newXmlValue;

            if (param.Key == "CHTYPE")
            {
                //Modify Other Row Values if TCP/IP
                Parameter P3 = (Parameter)Parameters["BAUD"];
                Parameter P4 = (Parameter)Parameters["DB"];
                Parameter P5 = (Parameter)Parameters["SB"];
                Parameter P6 = (Parameter)Parameters["Parity"];
                Parameter P7 = (Parameter)Parameters["Port"];
                Parameter P8 = (Parameter)Parameters["FC"];
                Parameter P10 = (Parameter)Parameters["IP"];
                Parameter P11 = (Parameter)Parameters["PN"];
                Parameter P12 = (Parameter)Parameters["SELTOUT"];
                // Tracing "TCP/IP": BAUD, DB, SB, Parity, Port and FC become read-only, and IP, PN
                // and SELTOUT become editable. Any other value, such as "RS232", does the reverse.
                if (newXmlValue == "TCP/IP")
                {
                    P3.IsCellEnabled = false;
                    P4.IsCellEnabled = false;
                    P5.IsCellEnabled = false;
                    P6.IsCellEnabled = false;
                    P7.IsCellEnabled = false;
                    P8.IsCellEnabled = false;
                    P10.IsCellEnabled = true;
                    P11.IsCellEnabled = true;
                    P12.IsCellEnabled = true;

                }
                else
                {
                    P3.IsCellEnabled = true;
                    P4.IsCellEnabled = true;
                    P5.IsCellEnabled = true;
                    P6.IsCellEnabled = true;
                    P7.IsCellEnabled = true;
                    P8.IsCellEnabled = true;
                    P10.IsCellEnabled = false;
                    P11.IsCellEnabled = false;
                    P12.IsCellEnabled = false;
                }
                // All nine dependent rows are reported whether or not their flag actually changed,
                // so the grid can refresh each one.
                changedParamList.Add(P3);
                changedParamList.Add(P4);
                changedParamList.Add(P5);
                changedParamList.Add(P6);
                changedParamList.Add(P7);
                changedParamList.Add(P8);
                changedParamList.Add(P10);
                changedParamList.Add(P11);
                changedParamList.Add(P12);

            }

            // The mode row is editable only for RS422 or RS485 and disabled for RS232 and TCP/IP.
            // It is appended last, so a channel-type edit yields ten entries with CM at the end.
            if (param.Key == "CHTYPE") //For RS422
            {
                Parameter P2 = (Parameter)Parameters["CM"];
                if (newXmlValue == "RS422" || newXmlValue == "RS485")
                {
                    P2.IsCellEnabled = true;
                }
                else
                {
                    P2.IsCellEnabled = false;
                }
                changedParamList.Add(P2);
            }
            // No check is made that newXmlValue is one of the listed choices; the result is true
            // in every case.
            return true;
        }

    }
}
