/*
 * Builds the configuration object for one serial channel that runs the SPORT master protocol,
 * attaches it under a parent device, and fills a keyed set of parameters, each holding a grid
 * display value and an XML value. The constructor sets identity fields first, then builds the
 * row/column index table, then creates the parameters, because every parameter looks up its grid
 * position in that table. ModifyParameter applies one edit by storing both forms of the new value.
 * When Channel Type changes, it also switches whether Communication Mode is editable and hands
 * that parameter back so the caller can refresh it.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class SPORTMasterChannel : Channel
    {
        /// <summary>
        /// The parent must be non-null and must already carry an Elementkey, because the device ID
        /// and this channel's own key are derived from it. The parent's grandparent is also read
        /// later, while the parameters are being built.
        /// </summary>
        public SPORTMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("SPORT_Master");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("SPORT_Master");
            // ProtocolType must already be set at this point, since CreateKey combines
            // ElementType, ProtocolType and the parent's device ID into this channel's key.
            string key = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, key);
            ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name, and the
            // same text becomes the display name.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;

            Parent = parent;
            // Registers this channel with its parent. Each construction appends another entry, and
            // nothing here checks for an existing channel with the same number.
            parent.ChildList.Add(this);

            /*Create the selected protocol, parameter table*/
            InitRowColIndexTable();
            // Must run after InitRowColIndexTable, since every parameter indexes RowColIndexTable
            // by key and an absent key would throw KeyNotFoundException.
            InitializeParameters();
        }

        /// <summary>
        /// Gives the fifteen counted keys grid positions 0 to 14 in insertion order, so PORT is 0,
        /// BAUD is 4 and FTOUT is 14. This order differs from the XML order set in
        /// InitializeParameters, where PORT has XmlIndex 5. Reordering these lines moves rows
        /// without changing XML order.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int rowColIndex = 0;

            // The postfix increment stores the current value and then advances it, so the first
            // key gets 0.
            RowColIndexTable.Add("PORT", rowColIndex++);
            RowColIndexTable.Add("CHMODE", rowColIndex++);
            RowColIndexTable.Add("CHTYPE", rowColIndex++);
            RowColIndexTable.Add("CM", rowColIndex++);
            RowColIndexTable.Add("BAUD", rowColIndex++);
            RowColIndexTable.Add("DB", rowColIndex++);
            RowColIndexTable.Add("SB", rowColIndex++);
            RowColIndexTable.Add("PARITY", rowColIndex++);
            RowColIndexTable.Add("FC", rowColIndex++);
            RowColIndexTable.Add("CTS", rowColIndex++);
            RowColIndexTable.Add("RETRY", rowColIndex++);
            RowColIndexTable.Add("TOUT", rowColIndex++);
            RowColIndexTable.Add("FCW", rowColIndex++);
            RowColIndexTable.Add("PTD", rowColIndex++);
            RowColIndexTable.Add("FTOUT", rowColIndex++);
            // These three keys share -1 instead of a counted position, and the counter is not
            // advanced for them.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Creates eighteen parameters, each stored in Parameters under the same string as its Key.
        /// XmlIndex runs 0 to 17 and XmlNodeName runs P1 to P18, both following creation order.
        /// Each parameter's CellValue and XmlInnerText start equal except for CHNO, PORT and PID.
        /// </summary>
        public override void InitializeParameters()
        {
            //01
            Parameter p1 = new Parameter();
            p1.CellValue = string.Empty;
            p1.DisplayControl = GridViewControlType.TEXTBOX;
            p1.IsCellEnabled = false;
            p1.IsHeading = false;
            p1.HeaderText = "Channel Number";
            // The channel number goes only into the XML text, and the grid cell stays empty.
            p1.XmlInnerText = ChannelNo.ToString();
            p1.XmlAttributes.Add("Type", "CHNO");
            p1.RowColIndex = RowColIndexTable["CHNO"];
            p1.XmlIndex = 0;
            p1.XmlNodeName = "P1";
            p1.Key = "CHNO";
            Parameters.Add("CHNO", p1);

            //02
            Parameter p2 = new Parameter();
            p2.CellValue = "1";
            p2.DisplayControl = GridViewControlType.TEXTBOX;
            p2.IsCellEnabled = false;
            p2.IsHeading = false;
            p2.HeaderText = "Channel State";
            p2.XmlInnerText = "1";
            p2.XmlAttributes.Add("Type", "CHSTATE");
            p2.RowColIndex = RowColIndexTable["CHSTATE"];
            p2.XmlIndex = 1;
            p2.XmlNodeName = "P2";
            p2.Key = "CHSTATE";
            Parameters.Add("CHSTATE", p2);

            //03
            Parameter p3 = new Parameter();
            p3.CellValue = "Unbalanced";
            p3.DisplayControl = GridViewControlType.COMBOBOX;
            p3.DisplayList.Add(new ComboBoxRange("Unbalanced"));
            // Channel Mode offers a single option and cannot be edited, so it always stays
            // "Unbalanced".
            p3.IsCellEnabled = false;
            p3.IsHeading = false;
            p3.HeaderText = "Channel Mode";
            p3.XmlInnerText = p3.CellValue;
            p3.XmlAttributes.Add("Type", "CHMODE");
            p3.RowColIndex = RowColIndexTable["CHMODE"];
            p3.XmlIndex = 2;
            p3.XmlNodeName = "P3";
            p3.Key = "CHMODE";
            Parameters.Add("CHMODE", p3);

            //04
            Parameter p4 = new Parameter();
            p4.CellValue = "RS232";
            p4.DisplayControl = GridViewControlType.COMBOBOX;
            p4.DisplayList.Add(new ComboBoxRange("RS232"));
            p4.DisplayList.Add(new ComboBoxRange("RS485"));
            // This is the only parameter whose edits ModifyParameter treats specially: each change
            // re-decides whether Communication Mode is editable.
            p4.IsCellEnabled = true;
            p4.IsHeading = false;
            p4.HeaderText = "Channel Type";
            p4.XmlInnerText = p4.CellValue;
            p4.XmlAttributes.Add("Type", "CHTYPE");
            p4.RowColIndex = RowColIndexTable["CHTYPE"];
            p4.XmlIndex = 3;
            p4.XmlNodeName = "P4";
            p4.Key = "CHTYPE";
            Parameters.Add("CHTYPE", p4);

            //05
            Parameter p5 = new Parameter();
            p5.CellValue = "Full duplex";
            p5.DisplayControl = GridViewControlType.COMBOBOX;
            p5.DisplayList.Add(new ComboBoxRange("Full duplex"));
            p5.DisplayList.Add(new ComboBoxRange("Half duplex"));
            // Starts disabled to match the default Channel Type of RS232, the same rule
            // ModifyParameter applies after an edit.
            p5.IsCellEnabled = false;
            p5.IsHeading = false;
            p5.HeaderText = "Communication Mode";
            p5.XmlInnerText = p5.CellValue;
            p5.XmlAttributes.Add("Type", "CM");
            p5.RowColIndex = RowColIndexTable["CM"];
            p5.XmlIndex = 4;
            p5.XmlNodeName = "P5";
            p5.Key = "CM";
            Parameters.Add("CM", p5);

            //06
            Parameter p6 = new Parameter();
            // The default port comes from the nearest Converter ancestor. The direct cast throws
            // InvalidCastException if GetParent returns another type, and a null result fails when
            // GetDefaultComPort is called.
            p6.CellValue = ((Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            p6.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices are filled only when the grandparent itself is a Converter.
            // Otherwise the combo box keeps the default value but lists no options.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> pair in GenericFunctions.GetComPortDisplayList(((Converters.Converter)Parent.Parent).converterType))
                {
                    // Each pair supplies both arguments of ComboBoxRange, so a port can show one
                    // string and store another.
                    p6.DisplayList.Add(new ComboBoxRange(pair.Key, pair.Value));
                }
            }
            p6.IsCellEnabled = true;
            p6.IsHeading = false;
            p6.HeaderText = "Port";
            // Unlike the other parameters, the XML text is converted from the display value
            // through GetXmlValue, so the two forms of the port may differ.
            p6.XmlInnerText = p6.GetXmlValue(p6.CellValue);
            p6.XmlAttributes.Add("Type", "PORT");
            p6.RowColIndex = RowColIndexTable["PORT"];
            p6.XmlIndex = 5;
            p6.XmlNodeName = "P6";
            p6.Key = "PORT";
            Parameters.Add("PORT", p6);

            //07
            Parameter p7 = new Parameter();
            p7.CellValue = "9600";
            p7.DisplayControl = GridViewControlType.COMBOBOX;
            p7.DisplayList.Add(new ComboBoxRange("200"));
            p7.DisplayList.Add(new ComboBoxRange("300"));
            p7.DisplayList.Add(new ComboBoxRange("600"));
            p7.DisplayList.Add(new ComboBoxRange("1200"));
            p7.DisplayList.Add(new ComboBoxRange("2400"));
            p7.DisplayList.Add(new ComboBoxRange("4800"));
            p7.DisplayList.Add(new ComboBoxRange("9600"));
            p7.DisplayList.Add(new ComboBoxRange("19200"));
            p7.IsCellEnabled = true;
            p7.IsHeading = false;
            p7.HeaderText = "Baud Rate (in bits per second)";
            // The XML text repeats the default cell value literally, so changing the default baud
            // rate means editing both lines.
            p7.XmlInnerText = "9600";
            p7.XmlAttributes.Add("Type", "BAUD");
            p7.RowColIndex = RowColIndexTable["BAUD"];
            p7.XmlIndex = 6;
            p7.XmlNodeName = "P7";
            p7.Key = "BAUD";
            Parameters.Add("BAUD", p7);

            //08
            Parameter p8 = new Parameter();
            p8.CellValue = "Even";
            p8.DisplayControl = GridViewControlType.COMBOBOX;
            p8.DisplayList.Add(new ComboBoxRange("Even"));
            p8.DisplayList.Add(new ComboBoxRange("Odd"));
            p8.DisplayList.Add(new ComboBoxRange("None"));
            p8.IsCellEnabled = true;
            p8.IsHeading = false;
            p8.HeaderText = "Parity";
            p8.XmlInnerText = "Even";
            p8.XmlAttributes.Add("Type", "PARITY");
            p8.RowColIndex = RowColIndexTable["PARITY"];
            p8.XmlIndex = 7;
            p8.XmlNodeName = "P8";
            p8.Key = "PARITY";
            Parameters.Add("PARITY", p8);

            //09
            Parameter p9 = new Parameter();
            p9.CellValue = "8";
            p9.DisplayControl = GridViewControlType.COMBOBOX;
            p9.DisplayList.Add(new ComboBoxRange("7"));
            p9.DisplayList.Add(new ComboBoxRange("8"));
            p9.IsCellEnabled = true;
            p9.IsHeading = false;
            p9.HeaderText = "Data Bits";
            p9.XmlInnerText = "8";
            p9.XmlAttributes.Add("Type", "DB");
            p9.RowColIndex = RowColIndexTable["DB"];
            p9.XmlIndex = 8;
            p9.XmlNodeName = "P9";
            p9.Key = "DB";
            Parameters.Add("DB", p9);

            //10
            Parameter p10 = new Parameter();
            p10.CellValue = "1";
            p10.DisplayControl = GridViewControlType.COMBOBOX;
            // Stop bits use the two-argument form with equal strings, so the shown and stored
            // values are the same.
            p10.DisplayList.Add(new ComboBoxRange("1","1"));
            p10.DisplayList.Add(new ComboBoxRange("2","2"));
            p10.IsCellEnabled = true;
            p10.IsHeading = false;
            p10.HeaderText = "Stop Bits";
            p10.XmlInnerText = "1";
            p10.XmlAttributes.Add("Type", "SB");
            p10.RowColIndex = RowColIndexTable["SB"];
            p10.XmlIndex = 9;
            p10.XmlNodeName = "P10";
            p10.Key = "SB";
            Parameters.Add("SB", p10);

            //11
            Parameter p11 = new Parameter();
            p11.CellValue = "None";
            p11.DisplayControl = GridViewControlType.COMBOBOX;
            p11.DisplayList.Add(new ComboBoxRange("None"));
            p11.DisplayList.Add(new ComboBoxRange("Hardware"));
            p11.DisplayList.Add(new ComboBoxRange("Software"));
            p11.IsCellEnabled = true;
            p11.IsHeading = false;
            p11.HeaderText = "Flow Control";
            p11.XmlInnerText = "None";
            p11.XmlAttributes.Add("Type", "FC");
            p11.RowColIndex = RowColIndexTable["FC"];
            p11.XmlIndex = 10;
            p11.XmlNodeName = "P11";
            p11.Key = "FC";
            Parameters.Add("FC", p11);

            //12
            Parameter p12 = new Parameter();
            p12.CellValue = "30";
            p12.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 4294967295 is 2^32 − 1, the largest unsigned 32-bit value. The same
            // bound is used for Time out and Post Transmission Delay.
            p12.DisplayList.Add(new TextBoxRange(0d, 4294967295d));
            p12.IsCellEnabled = true;
            p12.IsHeading = false;
            p12.HeaderText = "CTS Delay (0–4294967295 msec)";
            p12.XmlInnerText = "30";
            p12.XmlAttributes.Add("Type", "CTS");
            p12.RowColIndex = RowColIndexTable["CTS"];
            p12.XmlIndex = 11;
            p12.XmlNodeName = "P12";
            p12.Key = "CTS";
            Parameters.Add("CTS", p12);

            //13
            Parameter p13 = new Parameter();
            p13.CellValue = "3";
            p13.DisplayControl = GridViewControlType.TEXTBOX;
            // Retries are limited to 0 through 5, and the default of 3 lies inside that range.
            p13.DisplayList.Add(new TextBoxRange(0d, 5d));
            p13.IsCellEnabled = true;
            p13.IsHeading = false;
            p13.HeaderText = "Retries (0-5)";
            p13.XmlInnerText = "3";
            p13.XmlAttributes.Add("Type", "RETRY");
            p13.RowColIndex = RowColIndexTable["RETRY"];
            p13.XmlIndex = 12;
            p13.XmlNodeName = "P13";
            p13.Key = "RETRY";
            Parameters.Add("RETRY", p13);

            //14
            Parameter p14 = new Parameter();
            p14.CellValue = "1000";
            p14.DisplayControl = GridViewControlType.TEXTBOX;
            p14.DisplayList.Add(new TextBoxRange(0d, 4294967295d));
            p14.IsCellEnabled = true;
            p14.IsHeading = false;
            p14.HeaderText = "Time out (0-4294967295 msec)";
            p14.XmlInnerText = "1000";
            p14.XmlAttributes.Add("Type", "TOUT");
            p14.RowColIndex = RowColIndexTable["TOUT"];
            p14.XmlIndex = 13;
            p14.XmlNodeName = "P14";
            p14.Key = "TOUT";
            Parameters.Add("TOUT", p14);

            //15
            Parameter p15 = new Parameter();
            p15.CellValue = "1";
            p15.DisplayControl = GridViewControlType.TEXTBOX;
            p15.DisplayList.Add(new TextBoxRange(0d, 100d));
            p15.IsCellEnabled = true;
            p15.IsHeading = false;
            p15.HeaderText = "First Char Wait (0-100)";
            p15.XmlInnerText = "1";
            p15.XmlAttributes.Add("Type", "FCW");
            p15.RowColIndex = RowColIndexTable["FCW"];
            p15.XmlIndex = 14;
            p15.XmlNodeName = "P15";
            p15.Key = "FCW";
            Parameters.Add("FCW", p15);

            //16
            Parameter p16 = new Parameter();
            p16.CellValue = "30";
            p16.DisplayControl = GridViewControlType.TEXTBOX;
            p16.DisplayList.Add(new TextBoxRange(0d, 4294967295d));
            p16.IsCellEnabled = true;
            p16.IsHeading = false;
            p16.HeaderText = "Post Transmission Delay (0–4294967295 msec)";
            p16.XmlInnerText = "30";
            p16.XmlAttributes.Add("Type", "PTD");
            p16.RowColIndex = RowColIndexTable["PTD"];
            p16.XmlIndex = 15;
            p16.XmlNodeName = "P16";
            p16.Key = "PTD";
            Parameters.Add("PTD", p16);

            //17
            Parameter p17 = new Parameter();
            p17.CellValue = "2000";
            p17.DisplayControl = GridViewControlType.TEXTBOX;
            // Frame Time Out has a much narrower range than the other delays, 0 to 50000, with a
            // default of 2000.
            p17.DisplayList.Add(new TextBoxRange(0d, 50000d));
            p17.IsCellEnabled = true;
            p17.IsHeading = false;
            p17.HeaderText = "Frame Time Out (0-50000 msec)";
            p17.XmlInnerText = "2000";
            p17.XmlAttributes.Add("Type", "FTOUT");
            p17.RowColIndex = RowColIndexTable["FTOUT"];
            p17.XmlIndex = 16;
            p17.XmlNodeName = "P17";
            p17.Key = "FTOUT";
            Parameters.Add("FTOUT", p17);

            //18
            Parameter p18 = new Parameter();
            p18.CellValue = string.Empty;
            p18.DisplayControl = GridViewControlType.TEXTBOX;
            p18.IsCellEnabled = false;
            p18.IsHeading = false;
            p18.HeaderText = "PID";
            // PID has a fixed XML value but an empty, non-editable grid cell, and it has no row
            // position (-1).
            p18.XmlInnerText = "11";
            p18.XmlAttributes.Add("Type", "PID");
            p18.RowColIndex = RowColIndexTable["PID"];
            p18.XmlIndex = 17;
            p18.XmlNodeName = "P18";
            p18.Key = "PID";
            Parameters.Add("PID", p18);
        }

        /// <summary>
        /// Always returns true and always sets changedParamList to a new list, which is empty
        /// unless Channel Type was edited. The edited parameter itself is never added to that list.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display value is derived from the XML value, so callers pass the stored form,
            // for example the port's XML string, and the parameter maps it back to what the grid
            // shows.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            //If Channel Type is RS232 then grey out Communication Mode
            if (param.Key == "CHTYPE")
            {
                // The cast and indexer assume the "CM" key exists, which InitializeParameters
                // guarantees for any channel built by the constructor.
                Parameter param2 = (Parameter) Parameters["CM"];
                // The comparison is exact and case-sensitive. "RS485", or any other string,
                // enables Communication Mode. For example, choosing RS485 enables CM, and
                // switching back to RS232 disables it again.
                if (newXmlValue == "RS232")
                {
                    param2.IsCellEnabled = false;
                }
                else
                {
                    param2.IsCellEnabled = true;
                }
                // CM is reported whichever way it was switched, so the caller can redraw its cell
                // even when its enabled state did not actually change.
                changedParamList.Add(param2);
            }
            return true;
        }
    }
}
