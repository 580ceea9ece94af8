/*
 * Defines the default settings of a Courier master transport channel and keeps their editable
 * state consistent as the user changes them. The constructor attaches the channel under its
 * parent, then builds a row index table that InitializeParameters uses to place each of the twelve
 * parameters, so the table must exist first. Each parameter carries a display value, an XML value,
 * an XML node name and an allowed-value list. ModifyParameter stores a new XML value and converts
 * it to display form. When the channel type or priority changes, it toggles which dependent cells
 * are editable and returns them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// The constructor adds each instance to its parent's ChildList. Each instance fills the
    /// inherited Parameters collection with the entries built below.
    /// </summary>
    class CourierMasterTChannel : TChannel
    {
        /// <summary>
        /// Parent must be assigned before InitializeParameters runs, because the Port default walks
        /// up from this.Parent to reach a converter. The element key combines the device ID taken
        /// from the parent's key with this element type and the Courier master protocol type.
        /// </summary>
        public CourierMasterTChannel(GenericObject parent, int tChannelNo)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("Courier_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("Courier_Master");

            string deviceKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceKey);

            this.TChannelNo = tChannelNo;
            this.Name = "TChannel";
            this.displayName = Name;

            this.Parent = parent;

            parent.ChildList.Add(this);

            // Joins the parent's display name and the fixed name, so a parent shown as "Device1"
            // gives "Device1 TChannel".
            this.DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;
            this.InitRowColIndexTable();

            this.InitializeParameters();
        }

        /// <summary>
        /// Gives each parameter key its grid row position, counting from 0 in listed order: CHTYPE
        /// 0, BAUD 1, through SELTOUT 11. The keys must match the Key values set in
        /// InitializeParameters exactly, since a missing key makes the dictionary indexer throw
        /// KeyNotFoundException there.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int idx = 0;
            this.rowColIndexTable.Add("CHTYPE", idx++);
            this.rowColIndexTable.Add("BAUD", idx++);
            this.rowColIndexTable.Add("DB", idx++);
            this.rowColIndexTable.Add("SB", idx++);
            this.rowColIndexTable.Add("Parity", idx++);
            this.rowColIndexTable.Add("Port", idx++);
            this.rowColIndexTable.Add("FC", idx++);
            this.rowColIndexTable.Add("T-PRIORITY", idx++);
            this.rowColIndexTable.Add("WAITTOUT", idx++);
            this.rowColIndexTable.Add("IP", idx++);
            this.rowColIndexTable.Add("PN", idx++);
            this.rowColIndexTable.Add("SELTOUT", idx++);
        }

        /// <summary>
        /// Creates the twelve parameters in a fixed order. xmlIndex is post-incremented before the
        /// node name is built, so each XmlNodeName is one higher than its XmlIndex. CHTYPE gets
        /// index 0 and node P1, BAUD gets 1 and P2, and so on through SELTOUT with 11 and P12.
        /// Moving a block renumbers every later node.
        /// </summary>
        public override void InitializeParameters() 
        {
            int xmlIndex = 0;
            Parameter tParam;

            #region T Channel Default Parameters

            tParam = new Parameter();
            tParam.Key = "CHTYPE";
            tParam.CellValue = "RS232";
            tParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // In ModifyParameter only TCP/IP changes the editable cells; the three serial types
            // all leave the serial settings enabled.
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("RS232"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("RS485"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("RS422"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("TCP/IP"));
            tParam.IsCellEnabled = true;
            tParam.IsHeading = false;
            tParam.HeaderText = "Channel Type";
            tParam.XmlInnerText = "RS232";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "BAUD";
            tParam.CellValue = "9600";
            tParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("200"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("300"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("600"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("1200"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("2400"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("4800"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("9600"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("19200"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("38400"));
            tParam.IsCellEnabled = true;
            tParam.IsHeading = false;
            tParam.HeaderText = "Baud Rate";
            tParam.XmlInnerText = "9600";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "DB";
            tParam.CellValue = "8";
            tParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("7"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("8"));
            tParam.IsCellEnabled = true;
            tParam.IsHeading = false;
            tParam.HeaderText = "Data Bits";
            tParam.XmlInnerText = "8";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "SB";
            tParam.CellValue = "1";
            tParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("2"));
            tParam.IsCellEnabled = true;
            tParam.IsHeading = false;
            tParam.HeaderText = "Stop Bits";
            tParam.XmlInnerText = "1";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "Parity";
            tParam.CellValue = "Even";
            tParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // A two-argument range gives a display text and an XML value. Both are the same here,
            // so Parity's CellValue and XmlInnerText stay equal.
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("Even", "Even"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("Odd", "Odd"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("None", "None"));
            tParam.IsCellEnabled = true;
            tParam.IsHeading = false;
            tParam.HeaderText = "Parity";
            tParam.XmlInnerText = "Even";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "Port";
            tParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;

            // Port choices are filled only when the element three levels up is a converter, using
            // each pair returned for that converter's type as display text and XML value.
            // Otherwise the combo box has no items.
            if (this.Parent.Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> aPair in GlobalData.GenericFunctions.GetComPortDisplayList(((Converters.Converter)this.Parent.Parent.Parent).converterType))
                    tParam.DisplayList.Add(new GlobalData.ComboBoxRange(aPair.Key, aPair.Value));
            }
            // The default port is requested from the converter ancestor found by GetParent,
            // passing this channel.
            tParam.CellValue = ((Converters.Converter)this.GetParent(GlobalData.ElementType.Converter)).GetDefaultComPort(this);

            tParam.IsCellEnabled = true;
            tParam.IsHeading = false;
            tParam.HeaderText = "Port";
            // Unlike the literal XML text of the other parameters, this one is derived from the
            // display value, because a port's display text and XML value can differ.
            tParam.XmlInnerText = tParam.GetXmlValue(tParam.CellValue);
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "FC";
            tParam.CellValue = "None";
            tParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("None"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("Hardware"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("Software"));
            tParam.IsCellEnabled = true;
            tParam.IsHeading = false;
            tParam.HeaderText = "Flow Control";
            tParam.XmlInnerText = "None";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "T-PRIORITY";
            tParam.CellValue = "Normal";
            tParam.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Normal and High map to XML values 0 and 1, so XmlInnerText starts at "0" to match
            // CellValue Normal. ModifyParameter tests the display text, not the XML value.
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("Normal", "0"));
            tParam.DisplayList.Add(new GlobalData.ComboBoxRange("High", "1"));
            tParam.IsCellEnabled = true;
            tParam.IsHeading = false;
            tParam.HeaderText = "T Channel Priority";
            tParam.XmlInnerText = "0";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "WAITTOUT";
            // Starts disabled because the default priority is Normal; ModifyParameter enables it
            // only while T-PRIORITY is High. The default 20 lies inside the 5 to 100 range.
            tParam.XmlInnerText = tParam.CellValue = "20";
            tParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            tParam.DisplayList.Add(new GlobalData.TextBoxRange(5, 100));
            tParam.IsCellEnabled = false;
            tParam.IsHeading = false;
            tParam.HeaderText = "Input Wait Time (sec)";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "IP";
            // IP, PN and SELTOUT start disabled because the default channel type is RS232.
            // ModifyParameter enables them only for TCP/IP.
            tParam.XmlInnerText = tParam.CellValue = "0.0.0.0";
            tParam.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            tParam.IsCellEnabled = false;
            tParam.IsHeading = false;
            tParam.HeaderText = "IP Address";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "PN";
            tParam.XmlInnerText = tParam.CellValue = "0";
            tParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The range 0 to 65535 spans all 16-bit TCP port numbers, and the default 0 sits at
            // its lower end.
            tParam.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            tParam.IsCellEnabled = false;
            tParam.IsHeading = false;
            tParam.HeaderText = "Port Number";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            tParam = new Parameter();
            tParam.Key = "SELTOUT";
            tParam.XmlInnerText = tParam.CellValue = "5";
            tParam.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            tParam.DisplayList.Add(new GlobalData.TextBoxRange(1, 1000));
            tParam.IsCellEnabled = false;
            tParam.IsHeading = false;
            tParam.HeaderText = "Select Timeout (1 - 1000 msec)";
            tParam.XmlAttributes.Add("Type", tParam.Key);
            tParam.RowColIndex = this.rowColIndexTable[tParam.Key];
            tParam.XmlIndex = xmlIndex++;
            tParam.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(tParam.Key, tParam);

            #endregion
        }

        /// <summary>
        /// Writes the new XML value onto the passed parameter and derives its display value, then
        /// updates dependent cells. changedParamList is always created new and stays empty for keys
        /// other than CHTYPE and T-PRIORITY. It never contains param itself, and the method always
        /// returns true. Example: XML "1" for T-PRIORITY becomes CellValue "High" and enables
        /// WAITTOUT.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, 
            GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            Parameter tParam;
            // For TCP/IP, the six serial cells are disabled and IP, PN and SELTOUT are enabled;
            // any other channel type gets the reverse. All nine are added to changedParamList in
            // either branch.
            if (param.Key == "CHTYPE")
            {
                Parameter BAUD = (Parameter)Parameters["BAUD"];
                Parameter DB = (Parameter)Parameters["DB"];
                Parameter SB = (Parameter)Parameters["SB"];
                Parameter Parity = (Parameter)Parameters["Parity"];
                Parameter Port = (Parameter)Parameters["Port"];
                Parameter FC = (Parameter)Parameters["FC"];
                Parameter IP = (Parameter)Parameters["IP"];
                Parameter PN = (Parameter)Parameters["PN"];
                Parameter SELTOUT = (Parameter)Parameters["SELTOUT"];

                if (param.CellValue == "TCP/IP")
                {
                    BAUD.IsCellEnabled = DB.IsCellEnabled = SB.IsCellEnabled = Parity.IsCellEnabled = Port.IsCellEnabled
                        = FC.IsCellEnabled = false;
                    IP.IsCellEnabled = PN.IsCellEnabled = SELTOUT.IsCellEnabled = true;
                }
                else
                {
                    BAUD.IsCellEnabled = DB.IsCellEnabled = SB.IsCellEnabled = Parity.IsCellEnabled = Port.IsCellEnabled 
                        = FC.IsCellEnabled = true;
                    IP.IsCellEnabled = PN.IsCellEnabled = SELTOUT.IsCellEnabled = false;
                }

                changedParamList.Add(BAUD);
                changedParamList.Add(DB);
                changedParamList.Add(SB);
                changedParamList.Add(Parity);
                changedParamList.Add(Port);
                changedParamList.Add(FC);
                changedParamList.Add(IP);
                changedParamList.Add(PN);
                changedParamList.Add(SELTOUT);
            }

            // WAITTOUT is editable only for High. It is added to changedParamList whether or not
            // its state actually changed.
            if (param.Key == "T-PRIORITY")
            {
                tParam = (Parameter)Parameters["WAITTOUT"];
                if (param.CellValue == "High")
                {
                    tParam.IsCellEnabled = true;
                    
                }
                else
                {
                    tParam.IsCellEnabled = false;
                    
                }

                changedParamList.Add(tParam);
                
            }

            return true;
        }
    }
}
