/*
 * Builds the settings of one RALBETO slave serial channel and keeps dependent settings consistent
 * when one of them is edited. The constructor derives the channel's key from its parent device,
 * links the channel into the parent's ChildList, and then builds the row lookup table and the
 * eighteen parameters, in that order. Several defaults rely on the parent chain being set first:
 * the port reads its default and its choices from the converter above. ModifyParameter stores each
 * edit and then cascades: a Channel Type change adjusts Communication Mode, and an emptied
 * restart-condition set is stored as 0.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Settings of an RALBETO slave channel. Each setting is a Parameter keyed by a short code, placed
    /// in the grid by RowColIndexTable and written to XML as node P1..P18 in XmlIndex order.
    /// </summary>
    class RALBETOSlaveChannel : Channel
    {
        public RALBETOSlaveChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("RALBETO_Slave");
            ProtocolName = ProtocolList.getProtocolName("RALBETO_Slave");
            // The device ID is taken from the parent's key, so the parent must already have an
            // Elementkey when a channel is constructed.
            string parentDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentDeviceID);

            ChannelNo = channelNo;
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;

            // The channel is attached to its parent here rather than in a Save step. This must
            // happen before InitializeParameters, because PORT reads Parent.Parent and the
            // converter ancestor.
            Parent = parent;
            parent.ChildList.Add(this);

            // The lookup table must exist before InitializeParameters, which reads
            // RowColIndexTable for every key.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // Rows 0..14 follow the order of the Add calls, so grid order differs from XML order:
            // for example, PORT is row 0 but is written as node P9 with XmlIndex 8.
            RowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            RowColIndexTable.Add("PORT", i++);
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("CHMOD", i++);
            RowColIndexTable.Add("BAUD", i++);
            RowColIndexTable.Add("DB", i++);
            RowColIndexTable.Add("SB", i++);
            RowColIndexTable.Add("PARITY", i++);
            RowColIndexTable.Add("FC", i++);
            RowColIndexTable.Add("CTS", i++);
            RowColIndexTable.Add("PTD", i++);
            RowColIndexTable.Add("MRTOUT", i++);
            RowColIndexTable.Add("MFRETRY", i++);
            RowColIndexTable.Add("MORP", i++);
            RowColIndexTable.Add("ENRSTRTCON", i++);
            RowColIndexTable.Add("MPST", i++);
            // These three keys get -1 instead of a row number, while each still has an XmlIndex
            // and a node P1, P2 or P18.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            param.Key = "CHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // The stored value is the channel number taken at construction, and the cell is
            // disabled. The CellValue stays empty.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHSTATE";
            // The display text "True" maps to stored "1", and "False" to "0". The defaults here,
            // "True" and "1", must match one pair of that list.
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Enable";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHTYPE";
            // Channel types are given with one argument, so the displayed text is stored as the
            // XML value. ModifyParameter compares that stored text with "RS232".
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHMOD";
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            // This starts disabled because the default channel type is RS232. It is the same state
            // ModifyParameter sets when RS232 is chosen, where the mode is fixed at Half Duplex.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Communication Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "BAUD";
            // The default, 115200, is the last of the eleven listed rates, which run from 200 up.
            param.CellValue = "115200";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("200"));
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
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("7"));
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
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
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORT";
            // The default port comes from the nearest Converter ancestor, which is given this
            // channel so it can pick a port for it.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The list of port choices is filled only when the grandparent is itself a Converter.
            // Otherwise the combo stays empty, even though the default above still came from a
            // converter further up the chain.
            if (Parent.Parent.ElementType==ElementType.Converter)
            {
                foreach(KeyValuePair<string, string> item in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(item.Key, item.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other combos, the XML value is converted from the display value through
            // GetXmlValue, so it depends on the key/value pairs added just above.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CTS";
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // TextBoxRange attaches the allowed range 0..65535 ms to the cell. ModifyParameter in
            // this class does not check it.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PTD";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0 - 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MRTOUT";
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 4294967295 is the largest 32-bit unsigned value, so the timeout
            // spans the full unsigned 32-bit range in milliseconds.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Modem Response Timeout (0 - 4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MFRETRY";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Modem Failure Retries (1 - 10)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MORP";
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound is given in seconds, unlike the millisecond ranges above.
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Modem Offline Retry Period (0 - 4294967 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ENRSTRTCON";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            // Each option carries a distinct bit value (1, 2, 4), so any combination can be told
            // apart from one number. For example, No Network together with Modem Error gives 1 + 4
            // = 5.
            param.DisplayList.Add(new ComboBoxRange("No Network", "1"));
            param.DisplayList.Add(new ComboBoxRange("SIM Not inserted", "2"));
            param.DisplayList.Add(new ComboBoxRange("Modem Error", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Restart Conditions";
            // An empty selection is stored as "0", the value with no bits set. ModifyParameter
            // keeps this rule when an edit clears every option.
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MPST";
            // The validity choices are stored as their display text, for example "1 day", and not
            // as a number of hours or seconds.
            param.CellValue = "1 day";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1 hour"));
            param.DisplayList.Add(new ComboBoxRange("6 hours"));
            param.DisplayList.Add(new ComboBoxRange("12 hours"));
            param.DisplayList.Add(new ComboBoxRange("1 day"));
            param.DisplayList.Add(new ComboBoxRange("3 days"));
            param.DisplayList.Add(new ComboBoxRange("1 week"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "RALBETO Validity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // This is a fixed stored value with a disabled cell and no header, so the user never
            // edits it.
            param.XmlInnerText = "35";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";
            Parameters.Add(param.Key, param);
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The edited parameter is always updated first. The cascades below then override or
            // extend that update.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "CHTYPE")
            {
                Parameter paramCHMOD = (Parameter)Parameters["CHMOD"];
                // RS232 forces Communication Mode to Half Duplex in both the cell and the XML, and
                // locks it. RS485 and RS422 only unlock it and keep whatever mode was there.
                if (newXmlValue == "RS232")
                {
                    paramCHMOD.XmlInnerText = paramCHMOD.CellValue = "Half Duplex";
                    paramCHMOD.IsCellEnabled = false;
                }
                else
                {
                    paramCHMOD.IsCellEnabled = true;
                }
                // CHMOD is reported as changed in both branches, so the caller can refresh its
                // cell, whether its value or only its enabled state changed.
                changedParamList.Add(paramCHMOD);
            }
            if (param.Key == "ENRSTRTCON")
            {
                // This runs after the raw value was stored, so clearing every restart condition
                // stores "0" rather than an empty string. The CellValue keeps whatever
                // GetDisplayValue returned for the empty input.
                if (string.IsNullOrEmpty(newXmlValue))
                {
                    param.XmlInnerText = "0";
                }
            }
            return true;
        }
    }    
}
