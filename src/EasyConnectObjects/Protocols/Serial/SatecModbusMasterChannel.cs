/*
 * Builds the parameter set of a Modbus master serial channel and keeps dependent parameters
 * consistent when one is edited. The constructor attaches the channel to its parent, then fills a
 * key-to-grid-column table, then creates each Parameter. Each parameter looks up its column in
 * that table, so the table must exist first. Each parameter carries a display value (CellValue)
 * and a stored value (XmlInnerText). ModifyParameter updates both, and for the channel type and
 * flow control keys it resets and enables or disables the dependent parameters and hands them back
 * so the caller can refresh them.
 */
using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;


namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SatecModbusMasterChannel : Channel
    {
        #region Constructors
        /// <summary>
        /// The order of steps matters here. Parent is assigned and the channel is added to the
        /// parent's ChildList before InitializeParameters runs, because the PORT default is read
        /// from the Converter reached through GetParent. InitRowColIndexTable must also run first,
        /// because every parameter looks up its column in that table.
        /// </summary>
        public SatecModbusMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("Satec_Modbus_Master");
            ProtocolName = ProtocolList.getProtocolName("Satec_Modbus_Master");

            // The element key is built from the parent's device ID together with this element's
            // type and protocol.
            string parentKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentKey);

            this.ChannelNo = channelNo;
            // Example: channelNo 2 gives "Channel-2 " followed by the protocol name, and the
            // display name starts out identical.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);

            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion Constructors

        #region Initialize Methods

        /// <summary>
        /// Maps each parameter key to its grid column, numbered from 0 in the order added, so
        /// STANAME is column 0 and RETRIES is column 12.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int colIndex = 0;
            RowColIndexTable.Add("STANAME", colIndex++);
            RowColIndexTable.Add("CHTYPE", colIndex++);
            RowColIndexTable.Add("CM", colIndex++);
            RowColIndexTable.Add("PORT", colIndex++);
            RowColIndexTable.Add("BAUD", colIndex++);
            RowColIndexTable.Add("DB", colIndex++);
            RowColIndexTable.Add("SB", colIndex++);
            RowColIndexTable.Add("PARITY", colIndex++);
            RowColIndexTable.Add("FC", colIndex++);
            RowColIndexTable.Add("CTS", colIndex++);
            RowColIndexTable.Add("PTD", colIndex++);
            RowColIndexTable.Add("HTOUT", colIndex++);
            RowColIndexTable.Add("RETRIES", colIndex++);

            // A column of -1 keeps CHNO, CHSTATE and PID out of the grid, while they still receive
            // a stored value and an XML node.
            RowColIndexTable.Add("CHNO", -1); 
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Creates the parameters in a fixed order that sets their XML position. Each one takes
        /// XmlIndex from colIndex before the increment and its node name from the value after it,
        /// so node names are one-based.
        /// </summary>
        public override void InitializeParameters()
        {
            int colIndex = 0;
            Parameter param = null;

            param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // The stored value is the channel number passed to the constructor. CellValue stays
            // empty and the column is -1, so nothing of it appears in the grid.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            // Example: CHNO gets XmlIndex 0 and node name "P1", and CHSTATE then gets 1 and "P2".
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHSTATE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";  
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "50";
            param.XmlAttributes.Add("Type", param.Key);
            
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            // XML order and grid order differ. STANAME is grid column 0, but because it is created
            // fourth it gets XmlIndex 3 and node "P4".
            param = new Parameter();
            param.Key = "STANAME";
            param.CellValue = "Obmelin";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Name";
            param.XmlInnerText = "Obmelin";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            // Starts disabled because the default channel type is RS232. ModifyParameter enables
            // it only when CHTYPE becomes RS485.
            param = new Parameter();
            param.Key = "CM";
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS 485 mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);


            param = new Parameter();
            param.Key = "PORT";
            // The default comes from the nearest Converter ancestor through a direct cast, so the
            // channel is expected to sit below a Converter when it is constructed.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;

            // Port choices are listed only when the grandparent itself is a Converter, and
            // otherwise the combo box gets no entries. Each entry is built from the key and value
            // of one item in the converter type's port list.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> kvp in
                    GenericFunctions.GetComPortDisplayList((Parent.Parent as Converter).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(kvp.Key, kvp.Value));
                }
            }

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other parameters, the stored value is obtained from the display value
            // through GetXmlValue instead of being copied from CellValue.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BAUD";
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
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (bits/sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8"));
            // Data bits and stop bits each offer a single choice and stay disabled, which fixes
            // them at 8 and 1.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PARITY";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.DisplayList.Add(new ComboBoxRange("Even"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            // This parameter governs CTS and PTD. With the default "None" both stay disabled and
            // hold 30 and 0 until ModifyParameter sees "Hardware".
            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CTS";
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The text-box range limits entries to 0 through 65535 msec, the same range PTD uses.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 - 65535 msec)";
            param.XmlInnerText = "30";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PTD";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0 - 65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "HTOUT";
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Header timeout accepts 0 up to uint.MaxValue (4294967295), and the header text
            // embeds that same bound.
            param.DisplayList.Add(new TextBoxRange(0, uint.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Header Timeout (0 – "+uint.MaxValue + " msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RETRIES";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries (0 - 255)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = colIndex++;
            param.XmlNodeName = "P" + colIndex;
            Parameters.Add(param.Key, param);
            
        }
        #endregion Initialize Methods

        /// <summary>
        /// Applies an edit: the stored value becomes newXmlValue and the display value is derived
        /// from it, then dependent parameters are adjusted. changedParamList holds only those
        /// dependents, not the edited parameter itself, and the method returns true for every input
        /// that does not throw.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            
            Parameter cmParam = null;
            if (param.Key == "CHTYPE")
            {
                cmParam = Parameters["CM"] as Parameter;
                // The comparison uses the display value produced by GetDisplayValue above, not the
                // raw newXmlValue.
                if (param.CellValue == "RS485")
                {
                    cmParam.IsCellEnabled = true;
                }
                else
                {
                    // Leaving RS485 resets the mode to Half Duplex in both display and stored
                    // form. For example, switching from RS485 with Full Duplex to RS232 stores
                    // Half Duplex and locks the cell.
                    cmParam.XmlInnerText=cmParam.CellValue = "Half Duplex";
                    cmParam.IsCellEnabled = false;
                }
                changedParamList.Add(cmParam);
            }
            if (param.Key == "FC")
            {
                Parameter ctsDelayParam = Parameters["CTS"] as Parameter;
                Parameter ptdParam = Parameters["PTD"] as Parameter;

                // Only hardware flow control lets the user edit the CTS delay and the
                // post-transmission delay.
                if (param.CellValue == "Hardware")
                {
                    ptdParam.IsCellEnabled = ctsDelayParam.IsCellEnabled = true;
                }
                else
                {
                    // Any other choice restores the defaults 30 and 0, so values typed while
                    // Hardware was selected are discarded.
                    ctsDelayParam.XmlInnerText = ctsDelayParam.CellValue = "30";
                    ptdParam.XmlInnerText = ptdParam.CellValue = "0";
                    ptdParam.IsCellEnabled = ctsDelayParam.IsCellEnabled = false;
                }
                // Both delays are reported whether they were enabled or reset, so the caller
                // refreshes them in either case.
                changedParamList.Add(ctsDelayParam);
                changedParamList.Add(ptdParam);
            }
            return true;
        }
    }
}
