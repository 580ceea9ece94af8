/*
 * Defines the configuration object for one IEC 101 slave serial channel, made up of a fixed set of
 * named parameters that carry both a display value and a stored XML value. The constructor links
 * the channel under its parent, builds RowColIndexTable, and then calls InitializeParameters; that
 * order matters because every parameter reads its position from the table. InitializeParameters
 * fills Parameters with defaults, choice lists and sequential XML node names. ModifyParameter
 * applies an edited value and spreads its effects: a channel type change toggles the RS 485/RS 422
 * mode cell, and the Endesa Profile switch enables or resets settings on child devices and their
 * mapped rows.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Converters;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    class IEC101SlaveChannel : Channel
    {
        public IEC101SlaveChannel(GenericObject parent, int channelNo)
        {
            // ProtocolType must be set before the key is created below, because CreateKey takes it
            // as an argument; both lookups use the same protocol list entry.
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_101_Slave");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_101_Slave");

            // The new key is built from the parent's device ID, not from the parent's full element
            // key.
            string parentKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);

            // The key combines this channel's ElementType, the protocol type set above and the
            // parent's device ID, so it cannot be made until those are known.
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentKey);

            this.ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name; the
            // display name starts out equal to it.
            this.Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = this.Name;

            // Parent must be assigned before InitializeParameters runs, since the Port parameter
            // walks up through Parent and Parent.Parent to find the converter.
            this.Parent = parent;
            // The channel adds itself to the parent's child list, so creating the object is enough
            // to attach it to the tree.
            parent.ChildList.Add(this);

            // The index table has to exist first, because each parameter created in
            // InitializeParameters reads RowColIndexTable by its key, and a missing key throws
            // KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        #region Table
        /// <summary>
        /// Maps each parameter key to its RowColIndex; every key used in InitializeParameters must
        /// have an entry here.
        /// </summary>
        private void InitRowColIndexTable() {
            RowColIndexTable = new Dictionary<string, int>(); //must
            // Positions follow insertion order from 0, so ENDESA is 0, PORT 1, CHTYPE 2, CM 3, and
            // so on up to TFP at 21; moving or inserting a line shifts every key after it.
            int index = 0;
            RowColIndexTable.Add("ENDESA", index++);
            RowColIndexTable.Add("PORT", index++);
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("CM", index++);
            RowColIndexTable.Add("BAUD", index++);
            RowColIndexTable.Add("DB", index++);
            RowColIndexTable.Add("SB", index++);
            RowColIndexTable.Add("PARITY", index++);
            RowColIndexTable.Add("CHTMODE", index++);
            RowColIndexTable.Add("FC", index++);
            RowColIndexTable.Add("CTS", index++);
            RowColIndexTable.Add("PTD", index++);
            RowColIndexTable.Add("FT", index++);
            RowColIndexTable.Add("LCM", index++);
            RowColIndexTable.Add("CT", index++);
            RowColIndexTable.Add("RETRIES", index++);
			RowColIndexTable.Add("FCW", index++);
            RowColIndexTable.Add("OPP", index++);
            RowColIndexTable.Add("LAS", index++);
            RowColIndexTable.Add("SCA", index++);
            RowColIndexTable.Add("SCR", index++);
            RowColIndexTable.Add("TFP", index++);
			
            // These six keys get -1 instead of a sequential position, yet they still need entries
            // because their parameters look them up; Dictionary.Add throws if a key is added
            // twice.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
			RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("DIALEN", -1);
			RowColIndexTable.Add("DIALSTART", -1);
            RowColIndexTable.Add("DIALSTOP", -1);
        }
        #endregion
        
        #region Data
        /// <summary>
        /// Creates all 28 channel parameters. Creation order sets each one's XmlIndex (0 to 27) and
        /// node name (P1 to P28), and that order is independent of RowColIndex: PORT has
        /// RowColIndex 1 but is created eleventh, so it gets XmlIndex 10 and node P11.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int index = 0;
            // Because the node counter starts at 1 and rises together with index, the node name is
            // always "P" followed by XmlIndex + 1.
            int xmlIndexNodeName = 1;//Xml file index should start at 1

			//Channel Number
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // Only the stored value carries the channel number; the grid cell stays empty and
            // cannot be edited.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "CHNO";
            // The key used here is the one that ModifyParameter and code outside this class look
            // up, so it has to match param.Key.
            this.Parameters.Add("CHNO", param);

			//Endesa Profile
            param = new Parameter();
            // The default display text and the default XML text must describe the same choice:
            // "Disable" in the cell corresponds to "0" in the XML, as set out in the list below.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Endesa Profile";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENDESA");
            param.RowColIndex = RowColIndexTable["ENDESA"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "ENDESA";
            this.Parameters.Add("ENDESA", param);

			//Channel Status
            param = new Parameter();
            // The channel state starts as 1 in both cell and XML and cannot be edited.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", param);

            // Channel mode
            param = new Parameter();
            // Here the display and stored values are the same strings, so CellValue and
            // XmlInnerText both start as "Unbalanced".
            param.CellValue = "Unbalanced";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Unbalanced", "Unbalanced"));
            param.DisplayList.Add(new ComboBoxRange("Balanced", "Balanced"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Mode";
            param.XmlInnerText = "Unbalanced";
            param.XmlAttributes.Add("Type", "CHTMODE");
            param.RowColIndex = RowColIndexTable["CHTMODE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "CHTMODE";
            this.Parameters.Add("CHTMODE", param);

			//First Char Wait
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range 0 to 65535 matches the limits given in the header text; the default of 0
            // lies inside it.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0 – 65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "FCW";
            this.Parameters.Add("FCW", param);

			//Channel Type
            param = new Parameter();
            // RS232 is the default, which is why the CM parameter created at the end starts
            // disabled; ModifyParameter keeps the same rule when this value changes.
            param.CellValue = "RS232";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // These entries are built with a single argument, and the default XML text equals the
            // display text "RS232".
            param.DisplayList.Add(new ComboBoxRange("RS232"));
            param.DisplayList.Add(new ComboBoxRange("RS422"));
            param.DisplayList.Add(new ComboBoxRange("RS485"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);

			//Baud Rate
            param = new Parameter();
            // The default of 9600 is one of the eight listed rates from 200 to 19200.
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
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate (in bits per second)";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", "BAUD");
            param.RowColIndex = RowColIndexTable["BAUD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "BAUD";
            this.Parameters.Add("BAUD", param);

			//Data bits, 
            param = new Parameter();
            // Only one choice is offered, so data bits stay at 8 unless the list is extended.
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("8", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "DB");
            param.RowColIndex = RowColIndexTable["DB"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "DB";
            this.Parameters.Add("DB", param);

			//Stop bits
            param = new Parameter();
            // As with data bits, the list has a single entry, so stop bits stay at 1.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SB");
            param.RowColIndex = RowColIndexTable["SB"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "SB";
            this.Parameters.Add("SB", param);

			//Parity, none, even, odd
            param = new Parameter();
            // Even parity is the default; the display and XML strings are identical for all three
            // choices.
            param.CellValue = "Even";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "None"));
            param.DisplayList.Add(new ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new ComboBoxRange("Odd", "Odd"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", "PARITY");
            param.RowColIndex = RowColIndexTable["PARITY"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "PARITY";
            this.Parameters.Add("PARITY", param);
			
			//Port
            param = new Parameter();
            // The default port comes from the nearest converter ancestor; the cast to Converter
            // assumes GetParent returns one.
            param.CellValue = ((Converters.Converter)GetParent(ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The port list is filled only when the channel's grandparent is a converter, and it
            // is taken from that converter's type; in any other case the list stays empty.
            if (Parent.Parent.ElementType == ElementType.Converter)
                foreach (KeyValuePair<string, string> kvp in GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                    param.DisplayList.Add(new ComboBoxRange(kvp.Key, kvp.Value));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // The XML value is derived from the default cell value with GetXmlValue instead of
            // being written literally, because the default port varies with the converter, and
            // this call comes after the display list has been filled.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", "PORT");
            param.RowColIndex = RowColIndexTable["PORT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "PORT";
            this.Parameters.Add("PORT", param);
            
			//Flow Control, Hardware, None, Software
            param = new Parameter();
            // Of the three flow control options, None is the default.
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
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "FC";
            this.Parameters.Add("FC", param);

			//CTS Delay
            param = new Parameter();
            // The default CTS delay of 15000 msec lies within the 0 to 65535 range.
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0 – 65535 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "CTS");
            param.RowColIndex = RowColIndexTable["CTS"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "CTS";
            this.Parameters.Add("CTS", param);

			//Post Transmission Delay
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0 – 65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PTD");
            param.RowColIndex = RowColIndexTable["PTD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "PTD";
            this.Parameters.Add("PTD", param);

            //Offline poll period
            param = new Parameter();
            // The default of 10 seconds lies within the range, whose upper bound is 4294966 as
            // also shown in the header.
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294966));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (0 – 4294966 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "OPP");
            param.RowColIndex = RowColIndexTable["OPP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "OPP";
            this.Parameters.Add("OPP", param);
			
            //Frame timeout
            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound equals the largest 32-bit unsigned value; the default is 15000 msec.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0 – 4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "FT");
            param.RowColIndex = RowColIndexTable["FT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "FT";
            this.Parameters.Add("FT", param);
            
			//Link Confirm Timeout
            param = new Parameter();
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The same 32-bit unsigned upper bound is used as for frame timeout, with a default of
            // 2000 msec.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Timeout  (0 – 4294967295 msec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", "CT");
            param.RowColIndex = RowColIndexTable["CT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "CT";
            this.Parameters.Add("CT", param);
			
			//Link Layer Retries
            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Retries are limited to 0 to 255, with a default of 3.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Layer Retries (0 – 255)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "RETRIES";
            this.Parameters.Add("RETRIES", param);

			//Link Confirm Mode
            param = new Parameter();
            // The link confirm mode is either Always or Never, with Always as the default.
            param.CellValue = "Always";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Always", "Always"));
            param.DisplayList.Add(new ComboBoxRange("Never", "Never"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Mode";
            param.XmlInnerText = "Always";
            param.XmlAttributes.Add("Type", "LCM");
            param.RowColIndex = RowColIndexTable["LCM"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "LCM";
            this.Parameters.Add("LCM", param);

			//Link Address Size
            param = new Parameter();
            // The link address size may be 0, 1 or 2, with 2 as the default.
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Address Size";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "LAS");
            param.RowColIndex = RowColIndexTable["LAS"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "LAS";
            this.Parameters.Add("LAS", param);

			//Single char ack
            param = new Parameter();
            // This uses the same Enable/Disable to "1"/"0" mapping as Endesa Profile, starting
            // disabled.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Single Char Acknowledgement";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SCA");
            param.RowColIndex = RowColIndexTable["SCA"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "SCA";
            this.Parameters.Add("SCA", param);

			//Single char response
            param = new Parameter();
            // This is also an Enable/Disable switch stored as "1"/"0", starting at "0".
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Single Char Response";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "SCR");
            param.RowColIndex = RowColIndexTable["SCR"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "SCR";
            this.Parameters.Add("SCR", param);
            
			//Test frame period
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The default of 0 lies within the 0 to 4294967 second range.
            param.DisplayList.Add(new TextBoxRange(0, 4294967));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Test Frame Period (0 – 4294967 sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "TFP");
            param.RowColIndex = RowColIndexTable["TFP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "TFP";
            this.Parameters.Add("TFP", param);

			//PId
            param = new Parameter();
            // The cell starts empty and cannot be edited while the stored value is "0", so the
            // cell and XML do not show the same text here.
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "PID";
            this.Parameters.Add("PID", param);  
			
			//Dialup
            param = new Parameter();
            // The display text False/True is stored as "0"/"1"; the default is False, stored as
            // "0".
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dialup";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIALEN");
            param.RowColIndex = RowColIndexTable["DIALEN"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "DIALEN";
            this.Parameters.Add("DIALEN", param);

			//Dialup start file
            param = new Parameter();
            // The start file begins empty in both cell and XML and cannot be edited.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dialup Start File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "DIALSTART");
            param.RowColIndex = RowColIndexTable["DIALSTART"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "DIALSTART";
            this.Parameters.Add("DIALSTART", param);

			//Dialup stop file
            param = new Parameter();
            // Like the start file, the stop file begins empty and cannot be edited.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dialup Stop File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "DIALSTOP");
            param.RowColIndex = RowColIndexTable["DIALSTOP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "DIALSTOP";
            this.Parameters.Add("DIALSTOP", param);

			//RS 485/ RS 422 mode
            param = new Parameter();
            // It is created last, so it gets XmlIndex 27 and node P28, and it starts disabled to
            // match the RS232 default of CHTYPE.
            param.CellValue = "Full Duplex";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Full Duplex", "Full Duplex"));
            param.DisplayList.Add(new ComboBoxRange("Half Duplex", "Half Duplex"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS 485/ RS 422 mode";
            param.XmlInnerText = "Full Duplex";
            param.XmlAttributes.Add("Type", "CM");
            param.RowColIndex = RowColIndexTable["CM"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + xmlIndexNodeName++;
            param.Key = "CM";
            this.Parameters.Add("CM", param);
        }
		#endregion		
		
        #region ModifyParameter
        /// <summary>
        /// Stores newXmlValue on the parameter, rebuilds its display text with GetDisplayValue, and
        /// then applies follow-up changes by key. Only the CM parameter is ever reported in
        /// changedParamList; parameters changed on child devices and rows during an Endesa switch
        /// are changed directly and not listed. The method returns true on every path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {            
            // The list is always created, so callers receive an empty list rather than null when
            // nothing else changes.
            changedParamList = new List<Parameter>();
            // The display value is worked out from the new stored value, so callers pass the XML
            // form, not the text shown in the grid.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // A channel type change only alters whether CM can be edited: for example, "RS485" or
            // "RS422" enables it and "RS232" disables it. The value of CM is left unchanged.
            if (param.Key == "CHTYPE")
            {
                Parameter CM_Param = (Parameter)Parameters["CM"];
                if (newXmlValue == "RS232")
                    CM_Param.IsCellEnabled = false;
                else
                    CM_Param.IsCellEnabled = true;
                
                // CM is reported even when its enabled state did not actually change.
                changedParamList.Add(CM_Param);
            }

           
            // Switching the Endesa profile goes through every child of this channel. Each child
            // must hold all twelve keys read below, since a missing entry would fail before any
            // change is made to that child.
            if (param.Key == "ENDESA")
            {
                // With no children this branch does nothing, and the loop alone would already skip
                // an empty list.
                if (ChildList.Count != 0)
                {
                    
                    foreach (GenericObject rtu in ChildList)
                    {                              
                        //enable disable combination masdu device
                        Parameter masduParam = (Parameter)rtu.Parameters["MASDU"];
                        //enable disable cimnbs1
                        Parameter cimnbs1Param = (Parameter)rtu.Parameters["CIMNBS1"];
                        //enable disable cimnbs2
                        Parameter cimnbs2Param = (Parameter)rtu.Parameters["CIMNBS2"];
                        //enable disable cimst
                        Parameter cimstParam = (Parameter)rtu.Parameters["CIMST"];
                        //enable disable cimit
                        Parameter cimitParam = (Parameter)rtu.Parameters["CIMIT"];
                        //enable disable gilock
                        Parameter gilockParam = (Parameter)rtu.Parameters["GILOCK"];
                        //enable disable mitevt
                        Parameter mitevtParam = (Parameter)rtu.Parameters["MITEVT"];
                        //enable disable mitevtout
                        Parameter mitevtoutParam = (Parameter)rtu.Parameters["MITEVTOUT"];
                        //enable disable mitrefout
                        Parameter mitrefoutParam = (Parameter)rtu.Parameters["MITREFOUT"];
                        //enable disable intrlk61850
                        Parameter intrlk61850Param = (Parameter)rtu.Parameters["INTRLK61850"];
                        //enable disable mitrxrtudelay
                        Parameter mitrxrtudelayParam = (Parameter)rtu.Parameters["MITRXRTUDELAY"];
                        //enable disable tsyncdisable 
                        Parameter tsyncdisableParam = (Parameter)rtu.Parameters["TSYNCDISABLE"];

                        // "1" only enables the twelve child settings and keeps their current
                        // values. Any other value, such as "0", takes the else branch: it resets
                        // their values and disables them.
                        if (newXmlValue == "1")
                        {
                            tsyncdisableParam.IsCellEnabled = mitrxrtudelayParam.IsCellEnabled = intrlk61850Param.IsCellEnabled 
                                = mitrefoutParam.IsCellEnabled = mitevtoutParam.IsCellEnabled
                                = mitevtParam.IsCellEnabled = gilockParam.IsCellEnabled = cimitParam.IsCellEnabled 
                                = cimstParam.IsCellEnabled = cimnbs2Param.IsCellEnabled = cimnbs1Param.IsCellEnabled = masduParam.IsCellEnabled = true;
                        }

                        //set default params, if endesa is disabled
                        else
                        {
                            // The reset defaults are 252 for MASDU and "0" for CIMNBS1, CIMNBS2,
                            // CIMST, CIMIT and MITRXRTUDELAY, written to both cell and XML.
                            masduParam.XmlInnerText = masduParam.CellValue = "252";
                            cimnbs1Param.CellValue = cimnbs1Param.XmlInnerText = cimnbs2Param.CellValue = cimnbs2Param.XmlInnerText
                                = cimstParam.CellValue = cimstParam.XmlInnerText = cimitParam.CellValue = cimitParam.XmlInnerText
                                = mitrxrtudelayParam.CellValue = mitrxrtudelayParam.XmlInnerText = "0";
                            // GILOCK, MITEVT and INTRLK61850 all show "Disable".
                            gilockParam.CellValue = mitevtParam.CellValue = intrlk61850Param.CellValue = "Disable";

                            // All three get the stored value computed from GILOCK's own mapping,
                            // which is correct only while the three map "Disable" to the same XML
                            // value.
                            gilockParam.XmlInnerText = mitevtParam.XmlInnerText = intrlk61850Param.XmlInnerText = gilockParam.GetXmlValue(gilockParam.CellValue);

                            // MITEVTOUT resets to 5 and MITREFOUT to 1; TSYNCDISABLE keeps its
                            // value and is only disabled below.
                            mitevtoutParam.XmlInnerText = mitevtoutParam.CellValue = "5";
                            mitrefoutParam.XmlInnerText = mitrefoutParam.CellValue = "1";

                            //disable
                            tsyncdisableParam.IsCellEnabled = mitrxrtudelayParam.IsCellEnabled = intrlk61850Param.IsCellEnabled
                                = mitrefoutParam.IsCellEnabled = mitevtoutParam.IsCellEnabled
                                = mitevtParam.IsCellEnabled = gilockParam.IsCellEnabled = cimitParam.IsCellEnabled
                                = cimstParam.IsCellEnabled = cimnbs2Param.IsCellEnabled = cimnbs1Param.IsCellEnabled = masduParam.IsCellEnabled = false;
                        }     
                        
                        
                        // Only children of type MappedRow are adjusted; other children of the
                        // device are skipped.
                        foreach (GenericObject c in rtu.ChildList)
                            if (c.ElementType == ElementType.MappedRow)
                            {
                                // Each mapped row must have CMDINV, ASDU, GIMASK and CMASK, and
                                // must be an IEC101SlaveRow. Whichever branch runs, the row then
                                // refills CMASK's choice list from the ASDU stored value.
                                Parameter cmdinvParam = (Parameter)c.Parameters["CMDINV"];   
                                Parameter type61850Param = (Parameter)c.Parameters["ASDU"];                                                                
                                Parameter giidParam = (Parameter)c.Parameters["GIMASK"];
                                Parameter cmaskParam = (Parameter)c.Parameters["CMASK"];

                                // The command type is read from the ASDU cell text, so only these
                                // three exact display strings enable CMDINV.
                                if (newXmlValue == "1")
                                {
                                    //for cmdinv, only valid for single, double and regulating step cmd
                                    if (type61850Param.CellValue == "Single Commands" || type61850Param.CellValue == "Double Commands" ||
                                        type61850Param.CellValue == "Regulating Step Command")
                                    {
                                        cmdinvParam.IsCellEnabled = true;
                                        // During a load, a CMDINV value that is already stored is
                                        // kept, and "Disabled" is written only when the cell is
                                        // empty; in any other mode it is always reset to
                                        // "Disabled".
                                        if (mode != UpdateType.LOAD || cmdinvParam.CellValue == string.Empty)
                                        {
                                            cmdinvParam.CellValue = "Disabled";
                                            cmdinvParam.XmlInnerText = cmdinvParam.GetXmlValue(cmdinvParam.CellValue);
                                        }
                                    }
                                    else
                                    {
                                        // For the other ASDU types, CMDINV is cleared and locked
                                        // while GIMASK becomes editable. In the command branch
                                        // above, GIMASK's enabled state is left as it was.
                                        cmdinvParam.IsCellEnabled = false;
                                        giidParam.IsCellEnabled = true;
                                        cmdinvParam.CellValue = string.Empty;
                                        cmdinvParam.XmlInnerText = string.Empty;
                                    }
                                }
                                else
                                {
                                   //set default params, if endesa is disabled
                                    cmdinvParam.IsCellEnabled = false;
                                    // Turning Endesa off locks both cells; GIMASK is forced to
                                    // "Enabled", while CMDINV keeps its current value.
                                    giidParam.IsCellEnabled = false;

                                    giidParam.CellValue = "Enabled";
                                    // GIMASK's stored value is derived from its new cell text
                                    // through its own mapping, so cell and XML stay consistent.
                                    giidParam.XmlInnerText = giidParam.GetXmlValue(giidParam.CellValue);

                                }

                                ((IEC101SlaveRow)c).fillParameterDisplayList(cmaskParam, type61850Param.XmlInnerText);
                            }
                       
                    }
                }
            }                           
            
            // No input is rejected here, so the result is always true.
            return true;
        }
		#endregion
    }
}
