/*
 * Builds the configuration model for one NMEA0183 slave serial channel. The constructor derives a
 * key and a name, attaches the channel to its parent's child list, fills a row lookup table and
 * then creates fourteen parameters. Each parameter carries a grid display value, an XML value, a
 * grid row taken from the lookup table and an XML slot, where XmlIndex n is written as node
 * P(n+1). Grid row order and XML order differ, so the two are stored separately. Edits come back
 * through ModifyParameter, which rewrites only the edited parameter.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A serial channel whose parameters cover line settings, delays and fixed identifiers; editing
    /// one never changes another.
    /// </summary>
    class NMEA0183SlaveChannel : Channel
    {
        /// <summary>
        /// The order of steps matters: the key needs ProtocolType set first, and
        /// InitializeParameters reads RowColIndexTable, so the table must be built before it runs.
        /// </summary>
        public NMEA0183SlaveChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("NMEA0183_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("NMEA0183_Slave");
            // The new key reuses the device ID taken from the parent's key, so the channel key
            // carries the same device ID as its parent's key.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
            this.ChannelNo = channelNo;
            // For channel 2 the name is "Channel-2 " followed by the protocol name, and the
            // display name starts out as the same text.
            this.Name = "Channel-" + channelNo + " " + this.ProtocolName;
            this.displayName = this.Name;
            this.Parent = parent;
            // The constructor adds the channel to the parent's child list itself, so constructing
            // the channel is enough to attach it.
            parent.ChildList.Add(this);
            this.InitRowColIndexTable();
            InitializeParameters();
            return;
        }

        /// <summary>
        /// Maps each parameter key to its grid row. Ten keys get consecutive rows, from CHTYPE at 0
        /// to PTD at 9. CHNO, CHSTATE, HTOUT and PID get -1 instead of a row, and these four are
        /// also the only parameters created with IsCellEnabled false.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            // row++ hands out the current value and then advances, so inserting or reordering a
            // line here shifts the row of every key after it.
            int row = 0;
            this.RowColIndexTable.Add("CHTYPE", row++);
            this.RowColIndexTable.Add("CM", row++);
            this.RowColIndexTable.Add("BAUD", row++);
            this.RowColIndexTable.Add("DB", row++);
            this.RowColIndexTable.Add("SB", row++);
            this.RowColIndexTable.Add("Parity", row++);
            this.RowColIndexTable.Add("PORT", row++);
            this.RowColIndexTable.Add("FC", row++);

            this.RowColIndexTable.Add("CTS", row++);
            this.RowColIndexTable.Add("PTD", row++);
            this.RowColIndexTable.Add("CHNO", -1);
            this.RowColIndexTable.Add("CHSTATE", -1);

            this.RowColIndexTable.Add("HTOUT", -1);
            this.RowColIndexTable.Add("PID", -1);
            return;
        }

        /// <summary>
        /// Creates the parameters in XML order, XmlIndex 0 to 13 with node names P1 to P14. Each
        /// RowColIndexTable[link.Key] lookup throws KeyNotFoundException if the key was not added
        /// in InitRowColIndexTable, so a new parameter needs an entry in both places.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter link;

            link = new Parameter();
            link.Key = "CHNO";
            link.CellValue = String.Empty;
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.IsCellEnabled = false;
            link.IsHeading = false;
            link.HeaderText = String.Empty;
            // CHNO's XML value is the channel number as text, for example "3" for channel 3, while
            // its cell value stays empty.
            link.XmlInnerText = this.ChannelNo.ToString();
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 0;
            link.XmlNodeName = "P1";
            this.Parameters.Add(link.Key, link);

            link = new Parameter();
            link.Key = "CHSTATE";
            link.CellValue = string.Empty;
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.IsCellEnabled = false;
            link.IsHeading = false;
            link.HeaderText = string.Empty;
            link.XmlInnerText = "1";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 1;
            link.XmlNodeName = "P2";
            this.Parameters.Add(link.Key, link);

            // CHTYPE sits in XML slot 2 (node P3) but in grid row 0, which shows how the two
            // orders differ.
            link = new Parameter();
            link.Key = "CHTYPE";
            link.CellValue = "RS232";
            link.DisplayControl = GridViewControlType.COMBOBOX;
            link.DisplayList.Add(new ComboBoxRange("RS232"));
            link.DisplayList.Add(new ComboBoxRange("RS422"));
            link.DisplayList.Add(new ComboBoxRange("RS485"));
            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Channel Type";
            link.XmlInnerText = "RS232";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 2;
            link.XmlNodeName = "P3";
            this.Parameters.Add(link.Key, link);

            link = new Parameter();
            link.Key = "CM";
            link.CellValue = "Full Duplex";
            link.DisplayControl = GridViewControlType.COMBOBOX;
            link.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            link.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Communication Mode";
            link.XmlInnerText = "Full Duplex";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 3;
            link.XmlNodeName = "P4";
            this.Parameters.Add(link.Key, link);

            // BAUD offers eight fixed rates from 200 to 19200 and defaults to 4800 in both the
            // cell value and the XML value.
            link = new Parameter();
            link.Key = "BAUD";
            link.CellValue = "4800";
            link.DisplayControl = GridViewControlType.COMBOBOX;
            link.DisplayList.Add(new ComboBoxRange("200"));
            link.DisplayList.Add(new ComboBoxRange("300"));
            link.DisplayList.Add(new ComboBoxRange("600"));
            link.DisplayList.Add(new ComboBoxRange("1200"));
            link.DisplayList.Add(new ComboBoxRange("2400"));
            link.DisplayList.Add(new ComboBoxRange("4800"));
            link.DisplayList.Add(new ComboBoxRange("9600"));
            link.DisplayList.Add(new ComboBoxRange("19200"));
            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Baud";
            link.XmlInnerText = "4800";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 4;
            link.XmlNodeName = "P5";
            this.Parameters.Add(link.Key, link);

            // DB and SB use the two-argument ComboBoxRange and pass the same text twice, while the
            // other fixed combo boxes use the one-argument form.
            link = new Parameter();
            link.Key = "DB";
            link.CellValue = "8";
            link.DisplayControl = GridViewControlType.COMBOBOX;
            link.DisplayList.Add(new ComboBoxRange("7", "7"));
            link.DisplayList.Add(new ComboBoxRange("8", "8"));
            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Data Bits";
            link.XmlInnerText = "8";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 5;
            link.XmlNodeName = "P6";
            this.Parameters.Add(link.Key, link);

            link = new Parameter();
            link.Key = "SB";
            link.CellValue = "1";
            link.DisplayControl = GridViewControlType.COMBOBOX;
            link.DisplayList.Add(new ComboBoxRange("1", "1"));
            link.DisplayList.Add(new ComboBoxRange("2", "2"));
            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Stop Bits";
            link.XmlInnerText = "1";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 6;
            link.XmlNodeName = "P7";
            this.Parameters.Add(link.Key, link);

            link = new Parameter();
            link.Key = "Parity";
            link.CellValue = "None";
            link.DisplayControl = GridViewControlType.COMBOBOX;
            link.DisplayList.Add(new ComboBoxRange("Even"));
            link.DisplayList.Add(new ComboBoxRange("Odd"));
            link.DisplayList.Add(new ComboBoxRange("None"));
            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Parity";
            link.XmlInnerText = "None";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 7;
            link.XmlNodeName = "P8";
            this.Parameters.Add(link.Key, link);

            // PORT is the only parameter whose values come from outside this class: the default
            // comes from the Converter ancestor, and the choices come from the grandparent's
            // converter type.
            link = new Parameter();
            link.Key = "PORT";
            // GetParent is asked for the ancestor of type Converter, and the result is cast to
            // Converter to get the default COM port for this channel.
            link.CellValue = ((Converters.Converter)this.GetParent(ElementType.Converter)).GetDefaultComPort(this);
            link.DisplayControl = GridViewControlType.COMBOBOX;
            // The port choices are filled only when the grandparent is itself a Converter;
            // otherwise the combo box has no entries but still holds the default cell value.
            if (this.Parent.Parent.ElementType == ElementType.Converter)
            {
                // Each key/value pair in the port display list becomes one combo entry, built from
                // the key and then the value. The loop walks a copied list, not the returned
                // collection.
                foreach (KeyValuePair<string, string> comPortDisplay in new List<KeyValuePair<string, string>>(GenericFunctions.GetComPortDisplayList(((Converters.Converter)this.Parent.Parent).converterType)))
                {
                    link.DisplayList.Add(new ComboBoxRange(comPortDisplay.Key, comPortDisplay.Value));
                }
            }
            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Port";
            // Unlike the other parameters, the XML value is not a literal. GetXmlValue converts it
            // from the default cell value, so the XML side follows whichever default port was
            // chosen.
            link.XmlInnerText = link.GetXmlValue(link.CellValue);
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 8;
            link.XmlNodeName = "P9";
            this.Parameters.Add(link.Key, link);

            link = new Parameter();
            link.Key = "FC";
            link.CellValue = "None";
            link.DisplayControl = GridViewControlType.COMBOBOX;
            link.DisplayList.Add(new ComboBoxRange("None"));
            link.DisplayList.Add(new ComboBoxRange("Xon/Xoff"));
            link.DisplayList.Add(new ComboBoxRange("RTS"));
            link.DisplayList.Add(new ComboBoxRange("Xon/XRTS"));

            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Flow Control";
            link.XmlInnerText = "None";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 9;
            link.XmlNodeName = "P10";
            this.Parameters.Add(link.Key, link);

            // CTS and PTD are text boxes limited to 0–65535 by TextBoxRange, with defaults of 30
            // and 0.
            link = new Parameter();
            link.Key = "CTS";
            link.CellValue = "30";
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.DisplayList.Add(new TextBoxRange(0, 65535));

            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "CTS Delay (0 – 65535 msec)";
            link.XmlInnerText = "30";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 10;
            link.XmlNodeName = "P11";
            this.Parameters.Add(link.Key, link);

            link = new Parameter();
            link.Key = "PTD";
            link.CellValue = "0";
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.DisplayList.Add(new TextBoxRange(0, 65535));

            link.IsCellEnabled = true;
            link.IsHeading = false;
            link.HeaderText = "Post Transmission Delay (0 – 65535 msec)";
            link.XmlInnerText = "0";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 11;
            link.XmlNodeName = "P12";
            this.Parameters.Add(link.Key, link);

            // HTOUT accepts up to 4294967295, the largest 32-bit unsigned value, but it is created
            // disabled and has no grid row.
            link = new Parameter();
            link.Key = "HTOUT";
            link.CellValue = "1000";
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.DisplayList.Add(new TextBoxRange(0, 4294967295));
            link.IsCellEnabled = false;
            link.IsHeading = false;
            link.HeaderText = "Header TimeOut (0 - 4294967295 msec)";
            link.XmlInnerText = "1000";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 12;
            link.XmlNodeName = "P13";
            this.Parameters.Add(link.Key, link);

            // PID has an empty cell value and an empty header but writes "10" to XML, so only the
            // XML side carries its value.
            link = new Parameter();
            link.Key = "PID";
            link.CellValue = string.Empty;
            link.DisplayControl = GridViewControlType.TEXTBOX;
            link.IsCellEnabled = false;
            link.IsHeading = false;
            link.HeaderText = string.Empty;
            link.XmlInnerText = "10";
            link.XmlAttributes["Type"] = link.Key;
            link.RowColIndex = this.RowColIndexTable[link.Key];
            link.XmlIndex = 13;
            link.XmlNodeName = "P14";
            this.Parameters.Add(link.Key, link);
        }

        /// <summary>
        /// Applies an edited XML value to one parameter. GetDisplayValue rebuilds the cell value
        /// from it, and the XML value is stored as given. The mode argument is not read and no
        /// range check happens here. The changed list is always empty because no other parameter
        /// depends on this one, and the result is always true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue,
            out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }
    }
}
