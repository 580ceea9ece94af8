/*
 * Defines a serial channel for the RTK master protocol that sits under a parent device in the
 * object tree. The constructor derives the protocol identity and an element key from the parent's
 * key, adds itself to the parent's child list, then fills the Parameters collection with fifteen
 * entries. Each entry carries its shown value, editor type, allowed values and XML text, node name
 * and order. ModifyParameter writes an edited XML value back into a parameter, and when the
 * channel type changes it also updates the duplex-mode entry and returns it. The index table must
 * be built before the parameters, because each parameter reads its RowColIndex from it.
 */
using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    //---added for RTK support--
    class RTKMasterChannel : Channel
    {
        #region CONSTRUCTORS
        public RTKMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol(@"RTK_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName(@"RTK_Master");
            // The device part of the key comes from the parent's key, and the channel key combines
            // the element type, the protocol type and that device ID.
            string devKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, devKey);

            this.ChannelNo = channelNo;
            // For channel 2 this gives "Channel-2 " followed by the protocol name.
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = Name;
            this.Parent = parent;
            // Each construction appends a new entry to the parent's child list, so building the
            // same channel twice leaves two children.
            parent.ChildList.Add(this);

            // ChannelNo and Parent are already set at this point, which InitializeParameters
            // needs: the CHNO entry reads ChannelNo and the Port entry reads Parent.Parent.
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion      // End of Constructors

        #region CLASS METHODS
        /// <summary>
        /// Maps each parameter key to its grid position. Because of the post-increment, CHTYPE gets
        /// 0, CM gets 1, and so on up to RETRIES at 11. CHNO, CHSTATE and PID get -1 instead of a
        /// position in that sequence. The grid order differs from the XmlIndex order set later; for
        /// example, CHTYPE is grid 0 but XML index 2.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            Int32 idx = 0;
            RowColIndexTable.Add("CHTYPE", idx++);
            RowColIndexTable.Add("CM", idx++);
            RowColIndexTable.Add("BAUD", idx++);
            RowColIndexTable.Add("DB", idx++);
            RowColIndexTable.Add("SB", idx++);
            RowColIndexTable.Add("Parity", idx++);
            RowColIndexTable.Add("Port", idx++);
            RowColIndexTable.Add("FC", idx++);
            RowColIndexTable.Add("CTS", idx++);
            RowColIndexTable.Add("PTD", idx++);
            RowColIndexTable.Add("HTOUT", idx++);
            RowColIndexTable.Add("RETRIES", idx++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Builds fifteen parameters with XmlIndex 0 to 14 and node names P1 to P15. CellValue
        /// holds the shown text and XmlInnerText holds the text written to XML. Each lookup into
        /// RowColIndexTable throws if the table lacks the key, so every key used here must also be
        /// added in InitRowColIndexTable.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The XML text is the channel number itself; for channel 3 it is "3". The cell value
            // stays empty.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            // The channel state is fixed at "1" in both the cell and the XML, and the cell cannot
            // be edited.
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
            // RS232 is the default, which matches the duplex-mode entry below starting as
            // disabled.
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
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            param = new Parameter();
            // This entry starts disabled with "Half Duplex" because the default channel type is
            // RS232. ModifyParameter enables it only when the type is changed away from RS232.
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS 422/ RS 485 mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable["CM"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "CM";
            Parameters.Add("CM", param);

            param = new Parameter();
            // The default 9600 is one of the nine listed rates from 200 to 38400.
            param.CellValue = "9600";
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

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "BAUD";
            Parameters.Add("BAUD", param);

            param = new Parameter();
            // Data bits and stop bits each offer a single choice, 8 and 1, so these combo boxes
            // cannot select any other value.
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable["DB"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "DB";
            Parameters.Add("DB", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable["SB"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "SB";
            Parameters.Add("SB", param);

            param = new Parameter();
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd"));
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", "Parity");
            param.RowColIndex = RowColIndexTable["Parity"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "Parity";
            Parameters.Add("Parity", param);

            param = new Parameter();
            // The default port is asked from the converter found by GetParent. The cast requires
            // that ancestor to be a Converter.
            param.CellValue = ((EasyConnectObjects.Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices are filled only when the grandparent is a Converter; otherwise the
            // list stays empty. Each pair supplies the two arguments of a ComboBoxRange.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> pair in GlobalData.GenericFunctions.GetComPortDisplayList(((EasyConnectObjects.Converters.Converter)Parent.Parent).converterType))
                    param.DisplayList.Add(new ComboBoxRange(pair.Key, pair.Value));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // The XML text is derived from the shown port value through GetXmlValue, so this must
            // come after the display list above has been filled.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "Port");
            param.RowColIndex = RowColIndexTable["Port"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "Port";
            Parameters.Add("Port", param);

            param = new Parameter();
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None"));
            param.DisplayList.Add(new ComboBoxRange("Hardware"));
            param.DisplayList.Add(new ComboBoxRange("Software"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", "FC");
            param.RowColIndex = RowColIndexTable["FC"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "FC";
            Parameters.Add("FC", param);

            param = new Parameter();
            param.CellValue = "30";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Both delays take whole milliseconds from 0 to 65535. The CTS delay defaults to 30
            // and the post-transmission delay defaults to 0.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 65535 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "CTS";
            Parameters.Add("CTS", param);

            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0–65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PTD");
            param.RowColIndex = RowColIndexTable["PTD"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "PTD";
            Parameters.Add("PTD", param);

            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The header timeout range reaches 4294967295, the largest unsigned 32-bit value, and
            // defaults to 1000.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Header Timeout (0 –  4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "HTOUT");
            param.RowColIndex = RowColIndexTable["HTOUT"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            param.Key = "HTOUT";
            Parameters.Add("HTOUT", param);

            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The loop stops before 6, so the choices are "0" through "5", and the default "2" is
            // among them.
            for (int i = 0; i < 6; i++)
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            param.Key = "RETRIES";
            Parameters.Add("RETRIES", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // The PID cell shows nothing, while the XML always carries the fixed text "9".
            param.XmlInnerText = "9";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            param.Key = "PID";
            Parameters.Add("PID", param);
        }

        /// <summary>
        /// Stores the new XML text and the shown value converted from it by GetDisplayValue. The
        /// out list holds only the extra parameters changed as a side effect: it is empty unless
        /// the channel type was edited, and then it holds the CM entry. The method returns true in
        /// every case.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // The shown value is converted from the new XML value rather than taken from the
            // caller, which keeps the grid text and the XML in step.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "CHTYPE")
            {
                // The "CM" key is always present because InitializeParameters adds it; the cast
                // depends on Parameters holding Parameter objects.
                Parameter p = (Parameter)Parameters["CM"];
                // Switching to RS232 locks the mode to half duplex. Switching to RS422 or RS485
                // only unlocks the cell and leaves its current value unchanged, so a value chosen
                // earlier stays in place.
                if (newXmlValue == "RS232")
                {
                    p.IsCellEnabled = false;
                    // The chained assignment sets the cell and XML text to the same string, so
                    // both read "Half Duplex" afterwards.
                    p.CellValue = p.XmlInnerText = "Half Duplex";
                }
                else
                {
                    p.IsCellEnabled = true;
                }
                // CM is reported whichever branch ran, so the caller learns of the enabled-state
                // change even when its value did not change.
                changedParamList.Add(p);
            }     
            return true;
        }
        #endregion
    }
}
