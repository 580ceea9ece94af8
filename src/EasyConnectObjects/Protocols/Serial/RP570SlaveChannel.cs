/*
 * Builds the configuration model for an RP570 slave serial channel, following the same steps as
 * the master channel. Construction registers the channel with its parent, builds a table from key
 * to grid position, then creates one Parameter per setting with a display value, a stored XML
 * value and a fixed slot, XmlIndex 0 to 13 with nodes P1 to P14. Compared with the master channel,
 * the port comes first in both grid and XML order, several keys are spelled differently (PORT,
 * PARITY, CHMOD, FTOUT), and ranges and defaults differ. ModifyParameter enables or disables
 * Communication Mode according to the channel type but never changes its value.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class RP570SlaveChannel : Channel
    {
        #region Constructor
        /// <summary>
        /// As in the master channel, ProtocolType must be set before CreateKey uses it, and the row
        /// table must exist before InitializeParameters reads it. The channel adds itself to
        /// parent.ChildList, and its name follows the same pattern, for example "Channel-1 "
        /// followed by the protocol name.
        /// </summary>
        public RP570SlaveChannel(GenericObject parent, int channelNo)
        {
            this.ProtocolType = ProtocolList.getProtocol("RP570_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("RP570_Slave");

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
        /// Positions follow the Add order, from 0 for PORT to 10 for FTOUT, and CHNO, CHSTATE and
        /// PID get -1. Unlike the master channel, PTD gets a real position here, 9. Keys must match
        /// InitializeParameters exactly, including the upper-case "PORT" and "PARITY". A missing or
        /// mistyped key throws KeyNotFoundException on lookup, and a duplicate key throws
        /// ArgumentException here.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add("PORT", index++);
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("CHMOD", index++);
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("PARITY", index++);
            RowColIndexTable.Add("FC", index++);
            RowColIndexTable.Add("CTS", index++);
            RowColIndexTable.Add("PTD", index++);
            RowColIndexTable.Add("FTOUT", index++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        #endregion

        #region Methods implemented by Abstract classes or Interfaces

        public override void InitializeParameters()
        {
            #region Channel Number
            // The channel number row is disabled and shows empty text, while the stored value is
            // ChannelNo as text.
            Parameter par = new Parameter();
            par.CellValue = string.Empty;
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Channel Number";
            par.XmlInnerText = ChannelNo.ToString();
            par.XmlAttributes.Add("Type", "CHNO");
            par.RowColIndex = RowColIndexTable["CHNO"];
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

            #region COM Port
            par = new Parameter();
            // The default port comes from the nearest Converter ancestor, and the cast requires
            // that ancestor to be a Converter.
            par.CellValue = ((Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            par.DisplayControl = GridViewControlType.COMBOBOX;
            
            // The port list is filled only when the grandparent is a Converter, using that
            // converter's type. Otherwise the cell keeps its default value with an empty list.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> rangeInfo in GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                    par.DisplayList.Add(new ComboBoxRange(rangeInfo.Key, rangeInfo.Value));
            }
            
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Port";
            // The stored value comes from GetXmlValue applied to the default display value, not
            // from a copy of the display text.
            par.XmlInnerText = par.GetXmlValue(par.CellValue);
            par.XmlAttributes.Add("Type", "PORT");
            par.RowColIndex = RowColIndexTable["PORT"];
            // The port takes XML slot 2 (node P3), ahead of Channel Type at slot 3. This differs
            // from the master channel, where the port sits at slot 8.
            par.XmlIndex = 2;
            par.XmlNodeName = "P3";
            par.Key = "PORT";
            Parameters.Add("PORT", par);
            #endregion

            #region Channel Type
            par = new Parameter();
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
            par.XmlIndex = 3;
            par.XmlNodeName = "P4";
            par.Key = "CHTYPE";
            Parameters.Add("CHTYPE", par);
            #endregion
            
            #region Communication Mode (Full Duplex/ Half Duplex)
            par = new Parameter();
            // The default is Half Duplex, while the master channel defaults to Full Duplex.
            par.CellValue = "Half Duplex";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            par.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            par.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            // The row starts disabled to match the RS232 default of Channel Type. It becomes
            // editable only after CHTYPE is set to RS422 or RS485.
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "Communication Mode";
            par.XmlInnerText = "Half Duplex";
            par.XmlAttributes.Add("Type", "CHMOD");
            par.RowColIndex = RowColIndexTable["CHMOD"];
            par.XmlIndex = 4;
            par.XmlNodeName = "P5";
            par.Key = "CHMOD";
            Parameters.Add("CHMOD", par);
            #endregion
            
            #region Baud Rate
            par = new Parameter();
            par.CellValue = "9600";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // This baud list has eight rates from 300 to 38400, each given as a single string. The
            // default is 9600.
            par.DisplayList.Add(new ComboBoxRange("300"));
            par.DisplayList.Add(new ComboBoxRange("600"));
            par.DisplayList.Add(new ComboBoxRange("1200"));
            par.DisplayList.Add(new ComboBoxRange("2400"));
            par.DisplayList.Add(new ComboBoxRange("4800"));
            par.DisplayList.Add(new ComboBoxRange("9600"));
            par.DisplayList.Add(new ComboBoxRange("19200"));
            par.DisplayList.Add(new ComboBoxRange("38400"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Baud Rate";
            par.XmlInnerText = "9600";
            par.XmlAttributes.Add("Type", "BAUD");
            par.RowColIndex = RowColIndexTable["BAUD"];
            par.XmlIndex = 5;
            par.XmlNodeName = "P6";
            par.Key = "BAUD";
            Parameters.Add("BAUD", par);
            #endregion
            
            #region Data Bits
            par = new Parameter();
            par.CellValue = "8";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // The list has a single entry, "8", so the default is the only choice.
            par.DisplayList.Add(new ComboBoxRange("8"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Data Bits";
            par.XmlInnerText = "8";
            par.XmlAttributes.Add("Type", "DB");
            par.RowColIndex = RowColIndexTable["DB"];
            par.XmlIndex = 6;
            par.XmlNodeName = "P7";
            par.Key = "DB";
            Parameters.Add("DB", par);
            #endregion
            
            #region Stop Bits
            par = new Parameter();
            par.CellValue = "1";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // Stop Bits also has a single entry, "1".
            par.DisplayList.Add(new ComboBoxRange("1"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Stop Bits";
            par.XmlInnerText = "1";
            par.XmlAttributes.Add("Type", "SB");
            par.RowColIndex = RowColIndexTable["SB"];
            par.XmlIndex = 7;
            par.XmlNodeName = "P8";
            par.Key = "SB";
            Parameters.Add("SB", par);
            #endregion
           
            #region Parity
            par = new Parameter();
            par.CellValue = "None";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // The default parity is None, which is also the first entry. The master channel
            // defaults to Even instead.
            par.DisplayList.Add(new ComboBoxRange("None"));
            par.DisplayList.Add(new ComboBoxRange("Even"));
            par.DisplayList.Add(new ComboBoxRange("Odd"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Parity";
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", "PARITY");
            par.RowColIndex = RowColIndexTable["PARITY"];
            par.XmlIndex = 8;
            par.XmlNodeName = "P9";
            par.Key = "PARITY";
            Parameters.Add("PARITY", par);
            #endregion
            
            #region Flow Control
            par = new Parameter();
            par.CellValue = "None";
            par.DisplayControl = GridViewControlType.COMBOBOX;
            // The default is None, which is the first of three entries.
            par.DisplayList.Add(new ComboBoxRange("None"));
            par.DisplayList.Add(new ComboBoxRange("Hardware"));
            par.DisplayList.Add(new ComboBoxRange("Software"));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Flow Control";
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", "FC");
            par.RowColIndex = RowColIndexTable["FC"];
            par.XmlIndex = 9;
            par.XmlNodeName = "P10";
            par.Key = "FC";
            Parameters.Add("FC", par);
            #endregion
            
            #region CTS Delay
            par = new Parameter();
            par.CellValue = "15000";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // The range is 0 to 65535, and the default is 15000.
            par.DisplayList.Add(new TextBoxRange(0, 65535));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "CTS Delay(0 – 65535 msec)";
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
            par.CellValue = "0";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // Unlike the master channel, this Post Transmission Delay is shown and editable: it
            // has a header, displays "0" and accepts values from 0 to 65535.
            par.DisplayList.Add(new TextBoxRange(0, 65535));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Post Transmission Delay(0 – 65535 msec)";
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", "PTD");
            par.RowColIndex = RowColIndexTable["PTD"];
            par.XmlIndex = 11;
            par.XmlNodeName = "P12";
            par.Key = "PTD";
            Parameters.Add("PTD", par);
            #endregion
            
            #region Frame Timeout
            par = new Parameter();
            par.CellValue = "15000";
            par.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper limit, 4294967295, is the largest 32-bit unsigned value. The default is
            // 15000.
            par.DisplayList.Add(new TextBoxRange(0, 4294967295));
            par.IsCellEnabled = true;
            par.IsHeading = false;
            par.HeaderText = "Frame Timeout (0 – 4294967295 msec)";
            par.XmlInnerText = par.CellValue;
            par.XmlAttributes.Add("Type", "FTOUT");
            par.RowColIndex = RowColIndexTable["FTOUT"];
            par.XmlIndex = 12;
            par.XmlNodeName = "P13";
            par.Key = "FTOUT";
            Parameters.Add("FTOUT", par);
            #endregion
            
            #region PID
            par = new Parameter();
            par.CellValue = string.Empty;
            par.DisplayControl = GridViewControlType.TEXTBOX;
            par.IsCellEnabled = false;
            par.IsHeading = false;
            par.HeaderText = "PID";
            // PID is disabled, shows an empty cell and always stores "7" in node P14.
            par.XmlInnerText = "7";
            par.XmlAttributes.Add("Type", "PID");
            par.RowColIndex = RowColIndexTable["PID"];
            par.XmlIndex = 13;
            par.XmlNodeName = "P14";
            par.Key = "PID";
            Parameters.Add("PID", par);
            #endregion
        }

        /// <summary>
        /// Applies one edit. The raw value goes to XmlInnerText, and GetDisplayValue turns it into
        /// CellValue. Only a CHTYPE edit has a side effect, on CHMOD, and every other key returns
        /// an empty list. The mode argument is not read, so a load and a user edit are handled the
        /// same way. The method always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            switch (param.Key)
            {
                case "CHTYPE":
                    Parameter par = (Parameter)Parameters["CHMOD"];
                    // RS232 disables CHMOD, and RS422 or RS485 enable it. The value itself is
                    // never reset. For example, "Full Duplex" chosen while the cell was enabled
                    // stays stored after switching back to RS232.
                    if (newXmlValue == "RS232")
                    {
                        par.IsCellEnabled = false;
                    }
                    else
                    {
                        par.IsCellEnabled = true;
                    }
                    // CHMOD is added in both branches, so the caller always receives the parameter
                    // whose enabled state may have changed.
                    changedParamList.Add(par);
                    break;
            }

            return true;
        }

        #endregion
    }
}
