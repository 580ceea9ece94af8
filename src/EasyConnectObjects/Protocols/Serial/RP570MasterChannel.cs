/*
 * Builds the configuration model for an RP570 master serial channel. The constructor registers the
 * channel under its parent device, then fills a keyed set of Parameter objects that feed a grid
 * editor and an ordered XML node list. InitRowColIndexTable has to run before
 * InitializeParameters, because every parameter looks up its grid position in that table by key.
 * Each parameter holds a display value (CellValue), a stored value (XmlInnerText) and a fixed XML
 * slot, XmlIndex 0 to 14 with nodes P1 to P15. Later edits go through ModifyParameter, which
 * stores the new value and, when the channel type changes, updates the Communication Mode row and
 * hands it back to the caller.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class RP570MasterChannel : Channel
    {
        #region Constructor
        /// <summary>
        /// The order of steps matters. ProtocolType is set before CreateKey, which takes it as
        /// input. The row table is built before the parameters that read it. The key reuses the
        /// device ID taken from the parent's key, and with channelNo 2 the name becomes "Channel-2
        /// " followed by the protocol name. Because the channel adds itself to parent.ChildList,
        /// each construction adds one more child to the parent.
        /// </summary>
        public RP570MasterChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("RP570_Master");
            this.ProtocolName = ProtocolList.getProtocolName("RP570_Master");
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, this.ProtocolType, deviceId);
            this.ChannelNo = channelNo;
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Maps each parameter key to its grid position. The Add order sets the values: CHTYPE gets
        /// 0 and RETRIES gets 10, so moving a line here moves that row. CHNO, CHSTATE, PTD and PID
        /// get -1 instead of a position. Adding the same key twice throws ArgumentException. A key
        /// missing from this table makes its RowColIndexTable lookup in InitializeParameters throw
        /// KeyNotFoundException.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("CM", index++);
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("Parity", index++);
            RowColIndexTable.Add("Port", index++);
            RowColIndexTable.Add("FC", index++);
            RowColIndexTable.Add("CTS", index++);
            RowColIndexTable.Add("HTOUT", index++);
            RowColIndexTable.Add("RETRIES", index++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PTD", -1);
            RowColIndexTable.Add("PID", -1);
        }

        #endregion

        #region Methods implemented by Abstract classes or Interfaces

        public override void InitializeParameters()
        {
            #region Channel Number
            // The channel number row is disabled and shows empty text, while the stored value is
            // ChannelNo as text, for example "2".
            Parameter par = new Parameter();
            par.CellValue = string.Empty;
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Channel Number";
            par.XmlInnerText = ChannelNo.ToString();
            par.XmlAttributes.Add("Type", "CHNO");
            par.RowColIndex = RowColIndexTable["CHNO"];
            // XmlIndex and XmlNodeName advance together through this method, from 0/P1 to 14/P15,
            // and do not follow the RowColIndex order. A new parameter therefore needs a free XML
            // slot, a node name and an entry in the row table.
            par.XmlIndex = 0;
            par.XmlNodeName = "P1";
            par.Key = "CHNO";
            Parameters.Add("CHNO", par);
            #endregion
            #region Channel State
            par = new Parameter();
            // Channel state is fixed at "1" for both display and stored value, and the cell cannot
            // be edited.
            par.CellValue = "1";
           
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Channel State";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", "CHSTATE");
            par.RowColIndex = RowColIndexTable["CHSTATE"];
            par.XmlIndex = 1;
            par.XmlNodeName = "P2";
            par.Key = "CHSTATE";
            Parameters.Add("CHSTATE", par);
            #endregion
            #region Channel Type
            par = new Parameter();
            // The channel type defaults to RS232. This default is why Communication Mode starts
            // disabled below.
            par.CellValue = "RS232";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("RS232"));
            par.DisplayList.Add(new ComboBoxRange("RS422"));
            par.DisplayList.Add(new ComboBoxRange("RS485"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Channel Type";
            par.XmlInnerText = "RS232";
            par.XmlAttributes.Add("Type", "CHTYPE");
            par.RowColIndex = RowColIndexTable["CHTYPE"];
            par.XmlIndex = 2;
            par.XmlNodeName = "P3";
            par.Key = "CHTYPE";
            Parameters.Add("CHTYPE", par);
            #endregion

            #region Communication Mode
            par = new Parameter();
            par.CellValue = "Full Duplex";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            par.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            // Communication Mode starts disabled to match the RS232 default, which is the same
            // state ModifyParameter sets whenever CHTYPE becomes RS232. Choosing RS422 or RS485
            // enables it.
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Communication Mode";
            // The stored value is copied from the display text, so both start as "Full Duplex".
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", "CM");
            par.RowColIndex = RowColIndexTable["CM"];
            par.XmlIndex = 3;
            par.XmlNodeName = "P4";
            par.Key = "CM";
            Parameters.Add("CM", par);
            #endregion

            #region Baud Rate
            par = new Parameter();
            par.CellValue = "9600";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // The baud rate list has eight rates from 200 to 19200. Each rate is passed to
            // ComboBoxRange as both of its arguments. The default is 9600.
            par.DisplayList.Add(new ComboBoxRange("200", "200"));
            par.DisplayList.Add(new ComboBoxRange("300", "300"));
            par.DisplayList.Add(new ComboBoxRange("600", "600"));
            par.DisplayList.Add(new ComboBoxRange("1200", "1200"));
            par.DisplayList.Add(new ComboBoxRange("2400", "2400"));
            par.DisplayList.Add(new ComboBoxRange("4800", "4800"));
            par.DisplayList.Add(new ComboBoxRange("9600", "9600"));
            par.DisplayList.Add(new ComboBoxRange("19200", "19200"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Baud Rate";
            par.XmlInnerText = "9600";
            par.XmlAttributes.Add("Type", "BAUD");
            par.RowColIndex = RowColIndexTable["BAUD"];
            par.XmlIndex = 4;
            par.XmlNodeName = "P5";
            par.Key = "BAUD";
            Parameters.Add("BAUD", par);
            #endregion

            #region Data Bits
            par = new Parameter();
            par.CellValue = "8";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("7"));
            par.DisplayList.Add(new ComboBoxRange("8"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Data Bits";
            par.XmlInnerText = "8";
            par.XmlAttributes.Add("Type", "DB");
            par.RowColIndex = RowColIndexTable["DB"];
            par.XmlIndex = 5;
            par.XmlNodeName = "P6";
            par.Key = "DB";
            Parameters.Add("DB", par);
            #endregion

            #region Stop Bits
            par = new Parameter();
            par.CellValue = "1";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("1"));
            par.DisplayList.Add(new ComboBoxRange("2"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Stop Bits";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", "SB");
            par.RowColIndex = RowColIndexTable["SB"];
            par.XmlIndex = 6;
            par.XmlNodeName = "P7";
            par.Key = "SB";
            Parameters.Add("SB", par);
            #endregion

            #region Parity
            par = new Parameter();
            par.CellValue = "Even";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("Even"));
            par.DisplayList.Add(new ComboBoxRange("Odd"));
            par.DisplayList.Add(new ComboBoxRange("None"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Parity";
            par.XmlInnerText = "Even";
            par.XmlAttributes.Add("Type", "Parity");
            par.RowColIndex = RowColIndexTable["Parity"];
            par.XmlIndex = 7;
            par.XmlNodeName = "P8";
            par.Key = "Parity";
            Parameters.Add("Parity", par);
            #endregion

            #region COM Port
            par = new Parameter();
            // The default port comes from the nearest ancestor found by
            // GetParent(ElementType.Converter). The cast requires that ancestor to be a Converter.
            par.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // The choice list is filled only when the grandparent is a Converter, and its entries
            // come from that converter's type. In any other case the port cell still gets a
            // default value but its list stays empty.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                // Each entry keeps its key and value as separate strings, unlike the single-string
                // entries of the other combo boxes.
                foreach (KeyValuePair<string, string> rangeInfo in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                    par.DisplayList.Add(new ComboBoxRange(rangeInfo.Key, rangeInfo.Value));
            }
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Port";
            // Here the stored value is not a literal copy of the display text: GetXmlValue derives
            // it from the default CellValue set above.
            par.XmlInnerText = par.GetXmlValue(par.CellValue);
            par.XmlAttributes.Add("Type", "Port");
            par.RowColIndex = RowColIndexTable["Port"];
            par.XmlIndex = 8;
            par.XmlNodeName = "P9";
            par.Key = "Port";
            Parameters.Add("Port", par);
            #endregion

            #region Flow Control
            par = new Parameter();
            par.CellValue = "None";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("Hardware"));
            par.DisplayList.Add(new ComboBoxRange("Software"));
            par.DisplayList.Add(new ComboBoxRange("None"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Flow Control";
            par.XmlInnerText = "None";
            par.XmlAttributes.Add("Type", "FC");
            par.RowColIndex = RowColIndexTable["FC"];
            par.XmlIndex = 9;
            par.XmlNodeName = "P10";
            par.Key = "FC";
            Parameters.Add("FC", par);
            #endregion

            #region CTS Delay
            par = new Parameter();
            par.CellValue = "30";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // The range is 0 to 100, matching the header text, and the default is 30.
            par.DisplayList.Add(new TextBoxRange(0, 100));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "CTS Delay (0 - 100 msec)";
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", "CTS");
            par.RowColIndex = RowColIndexTable["CTS"];
            par.XmlIndex = 10;
            par.XmlNodeName = "P11";
            par.Key = "CTS";
            Parameters.Add("CTS", par);
            #endregion

            #region Post Transmission Delay
            par = new Parameter();
            // Post Transmission Delay has no header, no display value and row -1, yet it still
            // stores "0" in XML slot P12.
            par.CellValue = string.Empty;
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = string.Empty;
            par.XmlInnerText = "0";
            par.XmlAttributes.Add("Type", "PTD");
            par.RowColIndex = RowColIndexTable["PTD"];
            par.XmlIndex = 11;
            par.XmlNodeName = "P12";
            par.Key = "PTD";
            Parameters.Add("PTD", par);
            #endregion

            #region Header Timeout
            par = new Parameter();
            par.CellValue = "1000";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // The range is 0 to 10000, as the header states, and the default is 1000.
            par.DisplayList.Add(new TextBoxRange(0, 10000));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Header Timeout (0 - 10000 msec)";
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", "HTOUT");
            par.RowColIndex = RowColIndexTable["HTOUT"];
            par.XmlIndex = 12;
            par.XmlNodeName = "P13";
            par.Key = "HTOUT";
            Parameters.Add("HTOUT", par);
            #endregion

            #region Retries
            par = new Parameter();
            par.CellValue = "2";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // The loop bound is inclusive (i <= 5), so the list has six choices, "0" through "5".
            // The default is "2".
            for (int i = 0; i <= 5; i++)
            {
                par.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Retries";
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", "RETRIES");
            par.RowColIndex = RowColIndexTable["RETRIES"];
            par.XmlIndex = 13;
            par.XmlNodeName = "P14";
            par.Key = "RETRIES";
            Parameters.Add("RETRIES", par);
            #endregion

            #region PID
            par = new Parameter();
            par.CellValue = "";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "PID";
            // PID is disabled, shows an empty cell and always stores "7" in node P15.
            par.XmlInnerText = "7";
            par.XmlAttributes.Add("Type", "PID");
            par.RowColIndex = RowColIndexTable["PID"];
            par.XmlIndex = 14;
            par.XmlNodeName = "P15";
            par.Key = "PID";
            Parameters.Add("PID", par);
            #endregion
        }

        /// <summary>
        /// Applies one edit. The raw value goes to XmlInnerText, and GetDisplayValue turns it into
        /// CellValue. Only a CHTYPE edit has a side effect, on the CM parameter. For every other
        /// key, changedParamList comes back empty and no other parameter changes. The method
        /// returns true on every path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            switch (param.Key)
            {
                case "CHTYPE":
                    Parameter par = (Parameter)Parameters["CM"];
                    // Example: switching to RS232 during an edit disables CM and resets both its
                    // display and stored values to "Full Duplex". When mode is LOAD, the value
                    // read for CM is kept and only the enabled flag changes. Switching to RS422 or
                    // RS485 enables CM and keeps whatever value it has.
                    if (newXmlValue == "RS232")
                    {
                        par.IsCellEnabled = false;

                        // The line above has just disabled the cell, so only the mode decides
                        // whether the reset happens.
                        if (mode != GlobalData.UpdateType.LOAD && !par.IsCellEnabled)
                            par.CellValue = par.XmlInnerText = "Full Duplex";
                    }

                    else
                        par.IsCellEnabled = true;

                    // CM is added in both branches, so the caller always receives the one other
                    // parameter that a CHTYPE edit touches.
                    changedParamList.Add(par);
                    break;

            }

            return true;
        }
        #endregion
    }
}
