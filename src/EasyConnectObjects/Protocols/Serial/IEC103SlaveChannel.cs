/*
 * Builds the configuration model of one serial IEC 103 slave channel, in which each setting is a
 * Parameter holding both a grid display value and an XML value. The constructor fixes the
 * channel's identity, attaches it to its parent, and then fills RowColIndexTable before
 * InitializeParameters. That order matters because each parameter block looks its row position up
 * in that table. ModifyParameter applies an edited XML value and keeps the enabled state of the RS
 * 485/422 mode setting in step with the channel type.
 */
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Every key used in Parameters must also be present in RowColIndexTable, because the indexer
    /// lookups in InitializeParameters throw for a missing key.
    /// </summary>
    internal class IEC103SlaveChannel : Channel
    {
        #region Constructor

        public IEC103SlaveChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("IEC_103_Slave");
            ProtocolName = ProtocolList.getProtocolName("IEC_103_Slave");
            // The channel's key is built from the device ID taken from the parent's key, so
            // channels of one device share that device part and differ only by element and
            // protocol type.
            string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceKey);
            this.ChannelNo = channelNo;
            // For channelNo 2 the name becomes "Channel-2 " followed by the protocol's display
            // name, and the same text is used as the display name.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // Constructing a channel registers it in the parent's ChildList, so creating a second
            // channel object for the same slot adds a second child.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// The first 18 keys receive consecutive positions from 0 (PORT) to 17 (SCR) in the order
        /// written. Reordering these lines changes each parameter's RowColIndex. The last nine keys
        /// all get -1 rather than a position. Dictionary.Add throws on a repeated key, so each key
        /// may appear only once.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            RowColIndexTable.Add("PORT", index++);
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("CM", index++);
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("PARITY", index++);
            RowColIndexTable.Add("FC", index++);
            RowColIndexTable.Add("CTS", index++);
            RowColIndexTable.Add("PTS", index++);
            RowColIndexTable.Add("LAS", index++);
            RowColIndexTable.Add("FCW", index++);
            RowColIndexTable.Add("FT", index++);
            RowColIndexTable.Add("CT", index++);
            RowColIndexTable.Add("LCM", index++);
            RowColIndexTable.Add("RT", index++);
            RowColIndexTable.Add("SCA", index++);
            RowColIndexTable.Add("SCR", index++);

            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("DIALEN", -1);
            RowColIndexTable.Add("DIALSTART", -1);
            RowColIndexTable.Add("DIALSTOP", -1);
            RowColIndexTable.Add("CHTMODE", -1);
            RowColIndexTable.Add("TFP", -1);
            RowColIndexTable.Add("TOUT", -1);
        }

        /// <summary>
        /// Adds 27 parameters in a fixed sequence. XmlIndex runs from 0 to 26 and XmlNodeName is
        /// always "P" followed by XmlIndex plus one. This XML order is independent of the
        /// RowColIndex order; for example, PORT is XmlIndex 9 but RowColIndex 0.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The channel number goes only into the XML text, while the non-editable cell stays
            // empty.
            param.XmlInnerText = this.ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            // Channel state is fixed at "1" in both forms and cannot be edited.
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
            Parameters.Add("CHSTATE", param);

            param = new Parameter();
            param.CellValue = "Unbalanced";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Display text and value are equal for both modes, so the default "Unbalanced" is
            // stored unchanged in the XML.
            param.DisplayList.Add(new ComboBoxRange("Unbalanced", "Unbalanced"));
            param.DisplayList.Add(new ComboBoxRange("Balanced", "Balanced"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Mode";
            param.XmlInnerText = "Unbalanced";
            param.XmlAttributes.Add("Type", "CHTMODE");
            param.RowColIndex = RowColIndexTable["CHTMODE"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "CHTMODE";
            Parameters.Add("CHTMODE", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The TextBoxRange bounds the entry from 0 to 65535 milliseconds, matching the header
            // text. CTS and post-transmission delay use the same range.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0-65535 msec)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            param = new Parameter();
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            param = new Parameter();
            // The default of 9600 must be one of the listed rates so that the combo box can show
            // it.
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
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "BAUD";
            Parameters.Add("BAUD", param);

            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The list offers only one data bit setting, so 8 is effectively fixed although the
            // cell is enabled. Stop bits at 1 work the same way.
            param.DisplayList.Add(new ComboBoxRange("8", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable["DB"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "DB";
            Parameters.Add("DB", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable["SB"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "SB";
            Parameters.Add("SB", param);

            param = new Parameter();
            // Parity defaults to Even; the display and XML values are identical for all three
            // choices.
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", "PARITY");
            param.RowColIndex = RowColIndexTable["PARITY"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "PARITY";
            Parameters.Add("PARITY", param);

            param = new Parameter();
            // The default port comes from the nearest Converter ancestor, and the cast assumes one
            // exists. The list of choices is filled only when the grandparent itself is a
            // Converter; otherwise the combo box has no entries.
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> entry in GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new ComboBoxRange(entry.Key, entry.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike the other settings, the port's XML text is not hard-coded. It is derived from
            // the default cell value through GetXmlValue, after the display list has been filled.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "PORT");
            param.RowColIndex = RowColIndexTable["PORT"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "PORT";
            Parameters.Add("PORT", param);

            param = new Parameter();
            // Flow control defaults to None, with Hardware and Software as the alternatives.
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
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "FC";
            Parameters.Add("FC", param);

            param = new Parameter();
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0-65535 msec)";
            param.XmlInnerText = "30";
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "CTS";
            Parameters.Add("CTS", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0-65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PTS");
            param.RowColIndex = RowColIndexTable["PTS"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            param.Key = "PTS";
            Parameters.Add("PTS", param);

            param = new Parameter();
            // TOUT, FT and CT accept 0 to 4294967295, the largest unsigned 32-bit value, with
            // defaults of 30000, 15000 and 2000 milliseconds.
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (0-4294967295  msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "TOUT");
            param.RowColIndex = RowColIndexTable["TOUT"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            param.Key = "TOUT";
            Parameters.Add("TOUT", param);

            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0 – 4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "FT");
            param.RowColIndex = RowColIndexTable["FT"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            param.Key = "FT";
            Parameters.Add("FT", param);

            param = new Parameter();
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Confirm Timeout  (0 – 4294967295 msec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", "CT");
            param.RowColIndex = RowColIndexTable["CT"];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";
            param.Key = "CT";
            Parameters.Add("CT", param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The retry count is limited to 0 through 10 and defaults to 3.
            param.DisplayList.Add(new TextBoxRange(0, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "RT");
            param.RowColIndex = RowColIndexTable["RT"];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";
            param.Key = "RT";
            Parameters.Add("RT", param);

            param = new Parameter();
            param.CellValue = "Always";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Link confirm mode offers only Always and Never, and starts at Always.
            param.DisplayList.Add(new ComboBoxRange("Always", "Always"));
            param.DisplayList.Add(new ComboBoxRange("Never", "Never"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Mode";
            param.XmlInnerText = "Always";
            param.XmlAttributes.Add("Type", "LCM");
            param.RowColIndex = RowColIndexTable["LCM"];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";
            param.Key = "LCM";
            Parameters.Add("LCM", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The link address size can be 1 or 2, and the default is 1.
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Address Size";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "LAS");
            param.RowColIndex = RowColIndexTable["LAS"];
            param.XmlIndex = 18;
            param.XmlNodeName = "P19";
            param.Key = "LAS";
            Parameters.Add("LAS", param);

            param = new Parameter();
            // The cell holds the display text "False" while the XML holds "0", matching the
            // ComboBoxRange pair ("False", "0"). The single-character response setting follows the
            // same pattern.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Single Char Acknowledgement";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SCA");
            param.RowColIndex = RowColIndexTable["SCA"];
            param.XmlIndex = 19;
            param.XmlNodeName = "P20";
            param.Key = "SCA";
            Parameters.Add("SCA", param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Single Char Response";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SCR");
            param.RowColIndex = RowColIndexTable["SCR"];
            param.XmlIndex = 20;
            param.XmlNodeName = "P21";
            param.Key = "SCR";
            Parameters.Add("SCR", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The test frame period is in seconds rather than milliseconds, ranges from 0 to
            // 50000, and defaults to 0.
            param.DisplayList.Add(new TextBoxRange(0, 50000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Test Frame Period (sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TFP");
            param.RowColIndex = RowColIndexTable["TFP"];
            param.XmlIndex = 21;
            param.XmlNodeName = "P22";
            param.Key = "TFP";
            Parameters.Add("TFP", param);

            param = new Parameter();
            // PID shows an empty, non-editable cell but writes "1" to the XML.
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = 22;
            param.XmlNodeName = "P23";
            param.Key = "PID";
            Parameters.Add("PID", param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Unlike the single-character settings, this list puts False before True; the default
            // is likewise display "False" with XML "0".
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dialup";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIALEN");
            param.RowColIndex = RowColIndexTable["DIALEN"];
            param.XmlIndex = 23;
            param.XmlNodeName = "P24";
            param.Key = "DIALEN";
            Parameters.Add("DIALEN", param);

            param = new Parameter();
            // Both dial-up file entries start empty in the cell and in the XML and cannot be
            // edited here.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dialup Start File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "DIALSTART");
            param.RowColIndex = RowColIndexTable["DIALSTART"];
            param.XmlIndex = 24;
            param.XmlNodeName = "P25";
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
            param.XmlIndex = 25;
            param.XmlNodeName = "P26";
            param.Key = "DIALSTOP";
            Parameters.Add("DIALSTOP", param);

            param = new Parameter();
            param.CellValue = "Full Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex", "Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex", "Half Duplex"));
            // The mode cell starts disabled, matching the RS232 default channel type.
            // ModifyParameter enables it when the channel type changes to another value.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS 485/ RS 422 mode";
            param.XmlInnerText = "Full Duplex";
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable["CM"];
            param.XmlIndex = 26;
            param.XmlNodeName = "P27";
            param.Key = "CM";
            Parameters.Add("CM", param);


        }

        /// <summary>
        /// Stores newXmlValue as the XML text and its display form as the cell value, then returns
        /// true. The list it hands back holds only dependent parameters whose state changed; the
        /// edited parameter itself is not included.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // For example, a channel type value of "RS485" enables CM, and "RS232" disables it
            // again. In both cases CM is reported back so that the caller can refresh that cell.
            if (param.Key == "CHTYPE")
            {
                // The cast relies on InitializeParameters having added CM; the test compares
                // against the XML value "RS232", not the display text.
                Parameter pm = ((Parameter)Parameters["CM"]);
                if (newXmlValue == "RS232")
                {
                    pm.IsCellEnabled = false;
                }
                else
                {
                    pm.IsCellEnabled = true;
                }
                changedParamList.Add(pm);
            }
            return true;
        }

        #endregion Constructor
    }
}
