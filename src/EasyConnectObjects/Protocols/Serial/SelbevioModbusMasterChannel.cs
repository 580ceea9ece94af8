/*
 * Defines a serial channel for a Modbus master protocol that sits under a converter, exposing its
 * port and line settings as grid parameters. The constructor links the channel into its parent's
 * ChildList, fills the inherited RowColIndexTable, then creates the parameters, each of which
 * reads its grid column from that table. Data bits, stop bits and flow control are fixed and
 * read-only. Port, channel type, baud rate, parity, header timeout and retries are editable. RS
 * 485 mode is unlocked by ModifyParameter only while the channel type is RS485.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SelbevioModbusMasterChannel : Channel
    {
        
        public SelbevioModbusMasterChannel(GenericObject parent, int channelNo)
        {            
            ProtocolType = GlobalData.ProtocolList.getProtocol("Selbevio_Modbus_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("Selbevio_Modbus_Master");
            string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines the element type, this protocol and the device ID taken from the
            // parent's key.
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            ChannelNo = channelNo;
            // For example channelNo 2 gives "Channel-2 " followed by the protocol name.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            parent.ChildList.Add(this);            
            // The column table must exist before InitializeParameters, which indexes it for every
            // key.
            InitRowColIndexTable();
            InitializeParameters();
        }
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            // Visible settings take columns 0 to 9 in the order added, so PORT is column 0 and
            // RETRIES column 9. The -1 entries keep CHNO, CHSTATE and PID resolvable without
            // giving them a column. Inserting a key shifts every later column.
            int inx = 0;            
            RowColIndexTable.Add("PORT", inx++);
            RowColIndexTable.Add("CHTYPE", inx++);
            RowColIndexTable.Add("CM", inx++);
            RowColIndexTable.Add("BAUD", inx++);
            RowColIndexTable.Add("DB", inx++);
            RowColIndexTable.Add("SB", inx++);
            RowColIndexTable.Add("Parity", inx++);
            RowColIndexTable.Add("FC", inx++);
            RowColIndexTable.Add("HTOUT", inx++);
            RowColIndexTable.Add("RETRIES", inx++);            
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }
        /// <summary>
        /// Creates the parameters for the Channel and adds in the Parameters Dictionary.
        /// </summary>
        public override void InitializeParameters()
        {
            // Each parameter takes XmlIndex = inx, then node name P(inx+1) through the
            // pre-increment, so CHNO is 0 and P1, and PID, the thirteenth, is 12 and P13. Export
            // order follows the order of the blocks here, not the column order: PORT is created
            // ninth and exported as P9, though it is column 0.
            int inx = 0;
            Parameter param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // The channel number is exported from ChannelNo but is neither shown nor editable.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);            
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
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            // Export text is copied from the display text, RS232 by default; ModifyParameter
            // compares the display value with RS485.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);
            param = new Parameter();
            param.Key = "CM";
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            // Disabled at creation; ModifyParameter enables it when CHTYPE is switched to RS485.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS 485 mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BAUD";
            // Eight fixed rates from 300 to 38400 are offered, with 9600 as the default, and the
            // export text equals the chosen display text.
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
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; param.Key = param.Key; Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8"));
            // Data bits, stop bits and flow control each offer a single value (8, 1, None) and are
            // read-only, so the grid cannot change them.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);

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
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Parity";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.DisplayList.Add(new ComboBoxRange("Even"));
            // Parity is one of the three listed values, None by default, with the export text
            // copied from the display text.
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORT";
            // The default port comes from the Converter ancestor found by GetParent. The cast
            // means the channel must sit under a Converter for construction to succeed.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Port choices are listed only when the grandparent itself is a Converter. Otherwise
            // the list stays empty, although the default port was still taken from a Converter
            // ancestor.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> kp in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(kp.Key, kp.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Export text is derived from the display text with GetXmlValue, after the port list
            // has been filled.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param); 

            param = new Parameter();
            param.Key = "HTOUT";
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 4294967295 is the largest unsigned 32-bit value; the default timeout
            // is 1000.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Header Timeout (0 – 4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RETRIES";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Retries are limited to 0 through 255, with a default of 3.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries (0 - 255)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);
        
            param = new Parameter();
            param.Key = "PID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // PID is a fixed export value with no column, no display text and no editing.
            param.XmlInnerText = "34";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = inx; param.XmlNodeName = "P" + ++inx; Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Copies the value into the display and export text. Changing CHTYPE enables or disables the
        /// RS 485 mode cell, which is then returned in changedParamList.
        /// </summary>
        public override bool ModifyParameter(EasyConnect.EasyConnectObjects.Parameter param, string newXmlValue, out List<EasyConnect.EasyConnectObjects.Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            // The display text comes from GetDisplayValue and the export text is stored unchanged.
            // Only a CHTYPE change adds anything to changedParamList, and the result is always
            // true.
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "CHTYPE")
            {
                Parameter cm = (Parameter)Parameters["CM"];
                // The test uses the converted display text, so RS485 enables the mode cell and any
                // other value, including RS232, disables it. Enabling keeps whatever mode is
                // already stored.
                cm.IsCellEnabled = param.CellValue == "RS485";
                // RS232 holds the mode at half duplex, as it was before RS485 was chosen.
                if (!cm.IsCellEnabled)
                    cm.CellValue = cm.XmlInnerText = "Half Duplex";
                // CM is reported whichever way it switched, so the caller receives its new enabled
                // state and value.
                changedParamList.Add(cm);
            }
            return true;
        }     
    }
}
