/*
 * Models a serial channel that runs the IEC_1107_Master protocol under a parent element, and
 * exposes its settings as Parameter objects keyed by a short Type code. The constructor links the
 * channel into its parent's child list. It then builds a table that maps each Type code to a grid
 * row, and after that creates the parameters, which look up their row in that table, so the table
 * must exist first. ModifyParameter is the edit path. It stores a new XML value on one parameter
 * and, when the channel type or meter type changes, adjusts related parameters and returns them so
 * the caller can refresh them.
 */
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Channel whose settings are fixed to the IEC_1107_Master protocol; the protocol type and name
    /// come from ProtocolList under that one key.
    /// </summary>
    internal class IEC1107MasterChannel : Channel
    {
        /// <summary>
        /// Sets identity first and parameters last: the element key needs ProtocolType, and the
        /// parameters need both RowColIndexTable and ChannelNo, which are assigned before
        /// InitializeParameters runs.
        /// </summary>
        public IEC1107MasterChannel(GenericObject parent, int channelNo)
            : base()
        {
            ProtocolType = ProtocolList.getProtocol("IEC_1107_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_1107_Master");
            // The channel's key reuses the device ID taken from the parent's key, so channels of
            // one device share that ID and differ by element and protocol type.
            var deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
            ChannelNo = channelNo;
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // Registers the channel as a child of its parent; the constructor itself does this, so
            // building the object is enough to attach it.
            parent.ChildList.Add(this);
            // Must run before InitializeParameters, because every parameter indexes
            // RowColIndexTable by its Type code and an absent code would throw
            // KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // Maps each Type code to the parameter's row index; a new table is built on every
            // call, and a repeated code would make Dictionary.Add throw.
            RowColIndexTable = new Dictionary<string, int>();
            var index = 0;
            // The index++ calls number the visible rows 0 to 9 in this order, e.g. CHTYPE 0,
            // METERTYPE 1, CM 2, up to MAXRETRIES 9; this row order differs from the order
            // parameters are created.
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("METERTYPE", index++);
            RowColIndexTable.Add("CM", index++);
            RowColIndexTable.Add("Port", index++);
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("Parity", index++);
            RowColIndexTable.Add("TIMEOUT", index++);
            RowColIndexTable.Add("MAXRETRIES", index++);
            // These seven codes get -1 instead of a row index, yet they still receive Parameter
            // objects and XML node names below.
            RowColIndexTable.Add("PANID", -1);
            RowColIndexTable.Add("ACKMODE", -1);
            RowColIndexTable.Add("RFRETRIES", -1);
            RowColIndexTable.Add("OUTPWR", -1);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Creates seventeen parameters in a fixed order; each sets a display value (CellValue), an
        /// XML value (XmlInnerText), a Type attribute that selects its row, and an XML position.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // Running XML position shared by all parameters below; the order of the blocks decides
            // each parameter's XmlIndex and node name.
            int pIdx = 0;

            // Channel number: its XML value is ChannelNo, while the displayed cell is left empty
            // and cannot be edited.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            // XmlIndex takes pIdx before the increment and the node name uses it after, so indexes
            // are zero-based and names one-based: CHNO gets 0 and "P1", CHSTATE 1 and "P2", and
            // PID, created last, gets 16 and "P17".
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            // Channel type defaults to RS485; ModifyParameter reacts to edits of this key by
            // toggling the four RF parameters.
            param = new Parameter();
            param.CellValue = "RS485";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            // Line mode list is filled, but the cell is created disabled.
            param = new Parameter();
            param.CellValue = "Half Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS232 / RS485 Mode";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "CM";
            Parameters.Add("CM", param);

            // The default port comes from the Converter ancestor found through GetParent, so this
            // channel needs a Converter above it.
            param = new Parameter();
            param.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Port choices are listed only when the grandparent itself is a Converter; otherwise
            // the combo box has no entries, though the default value is still set.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                var comPortList = GenericFunctions.GetComPortDisplayList(((Converters.Converter)Parent.Parent).converterType);
                foreach (var item in comPortList)
                    param.DisplayList.Add(new ComboBoxRange(item.Key, item.Value));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Com Port";
            // Unlike most parameters here, the XML value is derived from the display value through
            // GetXmlValue rather than copied from it.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "Port");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "Port";
            Parameters.Add("Port", param);

            // Baud rate offers 200 to 19200 and defaults to 4800, the same rate that meter type
            // "1" forces in ModifyParameter.
            param = new Parameter();
            param.CellValue = "4800";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("200"));
            param.DisplayList.Add(new ComboBoxRange("300"));
            param.DisplayList.Add(new ComboBoxRange("600"));
            param.DisplayList.Add(new ComboBoxRange("1200"));
            param.DisplayList.Add(new ComboBoxRange("2400"));
            param.DisplayList.Add(new ComboBoxRange("4800"));
            param.DisplayList.Add(new ComboBoxRange("9600"));
            param.DisplayList.Add(new ComboBoxRange("19200"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in Bits per Second)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "BAUD";
            Parameters.Add("BAUD", param);

            // Data bits default to 7 and parity below defaults to Even; these are the values
            // ModifyParameter restores when the meter type is set to anything other than "1".
            param = new Parameter();
            param.CellValue = "7";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("7", "7"));
            param.DisplayList.Add(new ComboBoxRange("8", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "DB";
            Parameters.Add("DB", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "SB";
            Parameters.Add("SB", param);

            param = new Parameter();
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "Parity");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "Parity";
            Parameters.Add("Parity", param);

            // TextBoxRange(0, 600) holds the bounds given in the header text, in seconds; the
            // default is 60.
            param = new Parameter();
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Response timeout (0 – 600 sec)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "TIMEOUT");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "TIMEOUT";
            Parameters.Add("TIMEOUT", param);

            // Offers retry counts 0 through 10, eleven entries, with 1 as default.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i < 11; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Max Retries";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MAXRETRIES");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "MAXRETRIES";
            Parameters.Add("MAXRETRIES", param);

            // Display and XML values differ here: "LNT METER" stores "0" and "LNT METER with ICU"
            // stores "1", so ModifyParameter receives and compares the XML form.
            param = new Parameter();
            param.CellValue = "LNT METER";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("LNT METER", "0"));
            param.DisplayList.Add(new ComboBoxRange("LNT METER with ICU", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Meter Type";
            // Set to "0" directly to match the default display entry, since copying CellValue
            // would store the display text instead.
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "METERTYPE");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "METERTYPE";
            Parameters.Add("METERTYPE", param);

            // PANID, ACKMODE, RFRETRIES and OUTPWR start disabled and are enabled only by
            // ModifyParameter when the channel type becomes "RF Module".
            param = new Parameter();
            param.CellValue = "65535";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PAN ID (0 - 65535)";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "PANID");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "PANID";
            Parameters.Add("PANID", param);

            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Acknowledgement Mode";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ACKMODE");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "ACKMODE";
            Parameters.Add("ACKMODE", param);

            // Offers 3 through 9 (seven entries), matching the range in the header.
            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 3; i < 10; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RF Retries (3 – 9)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "RFRETRIES");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "RFRETRIES";
            Parameters.Add("RFRETRIES", param);

            // Offers levels 0 through 15, sixteen entries, defaulting to 10.
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            for (int i = 0; i < 16; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = " Output Power";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "OUTPWR");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "OUTPWR";
            Parameters.Add("OUTPWR", param);

            // The XML value is fixed at "41" while the cell shows nothing and cannot be edited.
            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "41";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable[param.XmlAttributes["Type"]];
            param.XmlIndex = pIdx++;
            param.XmlNodeName = "P" + (pIdx).ToString();
            param.Key = "PID";
            Parameters.Add("PID", param);
        }

        #region Modify Parameter

        /// <summary>
        /// Applies an edit given in XML form and returns true on every path; changedParamList holds
        /// only the dependent parameters whose state it altered, not param itself.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Created before anything else, so the out list is empty, never null, for keys without
            // dependents.
            changedParamList = new List<Parameter>();
            // Both sides of param are updated: the display value is looked up from the new XML
            // value, and the XML value is stored as given.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Channel type edit: decides whether the four RF-only parameters can be edited.
            if (param.Key == "CHTYPE")
            {
                Parameter panid = (Parameter)Parameters["PANID"];
                Parameter ackmode = (Parameter)Parameters["ACKMODE"];
                Parameter rfretries = (Parameter)Parameters["RFRETRIES"];
                Parameter outpower = (Parameter)Parameters["OUTPWR"];

                // Only the exact string "RF Module" enables them; RS232, RS485 or any other value
                // disables all four.
                if (newXmlValue == "RF Module")
                {
                    panid.IsCellEnabled = true;
                    ackmode.IsCellEnabled = true;
                    rfretries.IsCellEnabled = true;
                    outpower.IsCellEnabled = true;
                }
                else
                {
                    panid.IsCellEnabled = false;
                    ackmode.IsCellEnabled = false;
                    rfretries.IsCellEnabled = false;
                    outpower.IsCellEnabled = false;
                }
                // All four are reported whichever branch ran, so the caller can refresh their
                // enabled state.
                changedParamList.Add(panid);
                changedParamList.Add(ackmode);
                changedParamList.Add(rfretries);
                changedParamList.Add(outpower);
            }
            // Meter type edit: the XML value, not the display text, selects whether the serial
            // framing is locked.
            if (param.Key == "METERTYPE")
            {
                Parameter baud = (Parameter)Parameters["BAUD"];
                Parameter db = (Parameter)Parameters["DB"];
                Parameter sb = (Parameter)Parameters["SB"];
                Parameter parity = (Parameter)Parameters["Parity"];

                // "1" is the XML value of "LNT METER with ICU"; it forces 4800 baud, 8 data bits,
                // 1 stop bit and no parity and locks those four cells.
                if (newXmlValue == "1")
                {
                    baud.CellValue = "4800";
                    baud.XmlInnerText = "4800";
                    baud.IsCellEnabled = false;
                    db.CellValue = "8";
                    db.XmlInnerText = "8";
                    db.IsCellEnabled = false;
                    sb.CellValue = "1";
                    sb.XmlInnerText = "1";
                    sb.IsCellEnabled = false;
                    parity.CellValue = "None";
                    parity.XmlInnerText = "None";
                    parity.IsCellEnabled = false;
                }
                else
                {
                    // Any other value resets data bits to 7 and parity to Even and unlocks the
                    // four cells; baud rate and stop bits keep their current values, e.g. 4800 and
                    // 1 after a switch back from type "1". Data bits end up enabled, since the
                    // later assignment wins.
                    db.CellValue = "7";
                    db.XmlInnerText = "7";

                    db.IsCellEnabled = false;
                    baud.IsCellEnabled = true;
                    db.IsCellEnabled = true;
                    sb.IsCellEnabled = true;
                    parity.CellValue = "Even";
                    parity.XmlInnerText = "Even";
                    parity.IsCellEnabled = true;
                }
                // The four serial parameters are returned in both branches because their values or
                // enabled state may have changed.
                changedParamList.Add(baud);
                changedParamList.Add(db);
                changedParamList.Add(sb);
                changedParamList.Add(parity);
            }

            // No input is rejected, so the result is true even for keys this method does not
            // handle.
            return true;
        }

        #endregion
    }
}
