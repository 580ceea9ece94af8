/*
 * Builds and maintains the editable settings of one IEC 103 master channel that sits under a
 * parent object in a configuration tree. The constructor gives the channel its protocol identity
 * and element key and adds it to the parent's children. It then fills RowColIndexTable and uses
 * that table while InitializeParameters creates every Parameter, so that order must be kept.
 * ModifyParameter later applies one edited XML value, validating the station name first. When the
 * channel type changes, it switches which serial-line or IP settings are editable and returns the
 * affected parameters so the caller can refresh them.
 */
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using log4net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Holds one channel's parameter set, keyed by short codes such as "BAUD" or "CHTYPE", each
    /// with a grid cell value, an XML value and an editability flag.
    /// </summary>
    class IEC103MasterChannel : Channel
    {
        /// <summary>
        /// Creates the channel under parent with the given number. The order of the steps matters,
        /// as the comments below explain.
        /// </summary>
        public IEC103MasterChannel(GenericObject parent, int channelNo)
            : base()
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_103_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_103_Master");
            // The key combines this object's ElementType, the protocol type and the device ID
            // taken from the parent's key. The channel's identity therefore depends on which
            // device it is created under.
            string parentKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, parentKey);
            ChannelNo = channelNo;
            // For channelNo 2 this gives "Channel-2 " followed by the protocol name. The same text
            // is used as the display name.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            // Parent has to be set before InitializeParameters runs, because the PORT parameter
            // walks up to the Converter ancestor through Parent.Parent and GetParent.
            Parent = parent;
            // The channel is registered with the parent before its tables are built. If the
            // initialisation below throws, the parent's ChildList already holds this channel.
            parent.ChildList.Add((GenericObject)this);
            // RowColIndexTable must exist before InitializeParameters, because every parameter
            // reads its RowColIndex from it. A key missing from the table makes that lookup throw
            // KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid position. Twenty-four keys get consecutive indexes
        /// from 0 (STANAME) to 23 (HSBSOC). Eight keys get -1 instead of a position.
        /// </summary>
        private void InitRowColIndexTable()
        {
            // A new dictionary replaces any previous table. Adding the same key twice would throw
            // ArgumentException, so each key appears once.
            RowColIndexTable = new Dictionary<string, int>();
            // i is post-incremented, so the order of the Add calls below is exactly the row order.
            // Inserting a key shifts every later index by one.
            int i = 0;
            RowColIndexTable.Add("STANAME", i++);
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("PORT", i++);
            RowColIndexTable.Add("CM", i++);
            RowColIndexTable.Add("BAUD", i++);
            RowColIndexTable.Add("DB", i++);
            RowColIndexTable.Add("SB", i++);
            RowColIndexTable.Add("PARITY", i++);
            RowColIndexTable.Add("FC", i++);
            RowColIndexTable.Add("CTS", i++);
            RowColIndexTable.Add("IP", i++);
            RowColIndexTable.Add("PN", i++);
            RowColIndexTable.Add("SELTOUT", i++);
            RowColIndexTable.Add("PTS", i++);
            RowColIndexTable.Add("LAS", i++);
            RowColIndexTable.Add("FCW", i++);
            RowColIndexTable.Add("TOUT", i++);
            RowColIndexTable.Add("FT", i++);
            RowColIndexTable.Add("CT", i++);
            RowColIndexTable.Add("LCM", i++);
            RowColIndexTable.Add("RT", i++);
            RowColIndexTable.Add("SCA", i++);
            RowColIndexTable.Add("SCR", i++);
            RowColIndexTable.Add("HSBSOC", i++);
            // Keys from here on share -1 and take no sequential slot. They still have to be
            // listed, because InitializeParameters looks every key up.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("DIALEN", -1);
            RowColIndexTable.Add("DIALSTART", -1);
            RowColIndexTable.Add("DIALSTOP", -1);
            RowColIndexTable.Add("CHMODE", -1);
            RowColIndexTable.Add("TFP", -1);
        }

        /// <summary>
        /// Creates the 32 channel parameters with their defaults, controls, allowed ranges and XML
        /// metadata. Each block follows the same pattern and ends by adding the parameter under its
        /// Key.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // xmlIndexCnt and count advance once per parameter in creation order, not in grid
            // order. CHNO is XmlIndex 0 with node "P1", and STANAME, created last, is XmlIndex 31
            // with node "P32" even though its grid row is 0. Moving or inserting a block renumbers
            // every later XML node.
            int xmlIndexCnt = 0;
            int count = 1;

            param = new Parameter();
            param.Key = "CHNO";
            // The grid shows nothing for the channel number, while the XML value is taken from
            // ChannelNo. The cell is read-only.
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            param.XmlInnerText = this.ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            // The channel state is fixed: "1" in both the cell and the XML, and not editable.
            param = new Parameter();
            param.Key = "CHSTATE";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHMODE";
            // Only one mode is offered and the cell is disabled, so the value stays "Unbalanced".
            param.CellValue = "Unbalanced";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Unbalanced", "Unbalanced"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Mode";
            param.XmlInnerText = "Unbalanced";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FCW";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // TextBoxRange bounds the allowed numbers. Here it is 0 to 65535, matching the range
            // in the header text.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0–65535 msec)";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            // RS232 is the default type. The enabled flags set below for IP, PN, SELTOUT and CM
            // match what ModifyParameter sets when RS232 is chosen. Changing this default means
            // adjusting those flags too.
            param.CellValue = "RS232";
            param.Key = "CHTYPE";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS232"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS422"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("RS485"));
            // SERIALOVERIP is the value that ModifyParameter treats as IP transport. It enables
            // IP, PN and SELTOUT and disables the serial-line settings.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("SERIALOVERIP"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "RS232";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IP";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.CellValue = param.XmlInnerText = "0.0.0.0";
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address of Remote";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PN";
            param.CellValue = "25000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The port number range starts at 1, not 0. Like IP, the field is only enabled for
            // SERIALOVERIP.
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = "25000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The allowed range is 1 to 10000 with a default of 5. This field is also enabled only
            // for SERIALOVERIP.
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 - 10000msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.CellValue = "9600";
            param.Key = "BAUD";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Each entry pairs the text shown in the grid with the XML value. For baud rates the
            // two are identical.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("200", "200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("300", "300"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("600", "600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1200", "1200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2400", "2400"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("4800", "4800"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("9600", "9600"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("19200", "19200"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("38400", "38400"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Baud Rate";
            param.XmlInnerText = "9600";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DB";
            param.CellValue = "8";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Only 8 data bits are offered, so the enabled combobox has a single choice. Stop bits
            // below are likewise limited to 1.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("8", "8"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Bits";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SB";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Stop Bits";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PARITY";
            param.CellValue = "Even";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Even", "Even"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Odd", "Odd"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Parity";
            param.XmlInnerText = "Even";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PORT";
            // The default port comes from the nearest Converter ancestor, and the result is cast
            // to Converter. The channel must therefore be created somewhere under a converter for
            // this call to succeed.
            param.CellValue = ((Converter)GetParent(GlobalData.ElementType.Converter)).GetDefaultComPort(this);
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // The port choices are filled only when the grandparent itself is a Converter, using
            // that converter's type. Otherwise the combobox list stays empty while the default
            // cell value is still set.
            if (Parent.Parent.ElementType == GlobalData.ElementType.Converter)
            {
                // Each pair from the port list becomes a choice, with its key as the display text
                // and its value as the XML value.
                foreach (KeyValuePair<string, string> port in GlobalData.GenericFunctions.GetComPortDisplayList(((Converter)Parent.Parent).converterType))
                {
                    param.DisplayList.Add(new GlobalData.ComboBoxRange(port.Key, port.Value));
                }
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port";
            // Unlike most blocks, the XML value is derived from the display value through the
            // parameter's own mapping rather than written as a literal.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FC";
            param.CellValue = "None";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Hardware", "Hardware"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Software", "Software"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("None", "None"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Flow Control";
            param.XmlInnerText = "None";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CTS";
            param.CellValue = "30";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "CTS Delay (0–65535 msec)";
            param.XmlInnerText = "30";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PTS";
            param.CellValue = "0";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Post Transmission Delay (0–65535 msec)";
            param.XmlInnerText = "0";
            // The attribute is written with the literal "PTS", which equals the Key here. Renaming
            // the key would not change this attribute.
            param.XmlAttributes.Add("Type", "PTS");
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TOUT";
            param.CellValue = "30000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // uint.MaxValue is 4294967295, the upper bound shown in the header. The same range is
            // used for FT and CT.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, uint.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (0–4294967295 msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FT";
            param.CellValue = "15000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, uint.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0–4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CT";
            param.CellValue = "2000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, uint.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Confirm Timeout (0–4294967295 msec)";
            param.XmlInnerText = "2000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RT";
            param.CellValue = "3";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Retries are limited to 0 to 10, with a default of 3.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LCM";
            param.CellValue = "Always";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Always", "Always"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Never", "Never"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Mode";
            param.XmlInnerText = "Always";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LAS";
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // The link address size is 1 or 2, offered as a combobox so that no other value can be
            // chosen.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Address Size";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCA";
            param.CellValue = "False";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Display and XML differ for these boolean choices: "False" is stored as "0" and
            // "True" as "1". That is why the default cell is "False" while XmlInnerText is "0".
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Single Char Acknowledgement";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCR";
            param.CellValue = "False";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Single Char Response";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TFP";
            param.CellValue = "0";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // This period is measured in seconds and limited to 0 to 50000, unlike the millisecond
            // timers above.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 50000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Test Frame Period (sec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PID";
            // The cell is left empty while the XML value defaults to "1". The two are not kept
            // equal here.
            param.CellValue = "";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            // Dialup uses the same "False"/"0" and "True"/"1" pairing as SCA and SCR.
            param = new Parameter();
            param.Key = "DIALEN";
            param.CellValue = "False";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dialup";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            // The start and stop file cells are disabled. ModifyParameter in this class never
            // changes their enabled state, not even when DIALEN changes.
            param = new Parameter();
            param.Key = "DIALSTART";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dialup Start File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIALSTOP";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Dialup Stop File";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CM";
            param.CellValue = "Full Duplex";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Full Duplex", "Full Duplex"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Half Duplex", "Half Duplex"));
            // CM starts disabled because the default type is RS232. ModifyParameter enables it
            // only for RS422 and RS485.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "RS 485/ RS 422 mode";
            param.XmlInnerText = "Full Duplex";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "HSBSOC";
            param.CellValue = "All nodes failure";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // The failure condition is stored as "0", "1" or "2" according to the chosen text. The
            // default "All nodes failure" matches the XML value "0".
            param.DisplayList.Add(new GlobalData.ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Ignore the failure", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STANAME";
            param.CellValue = "Northbay";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Name";
            // The XML value copies the default cell value, so both start equal. The default is not
            // passed through validateStnName, which runs only in ModifyParameter.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndexCnt++;
            param.XmlNodeName = "P" + count++;
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Applies newXmlValue to param and reports, through changedParamList, any other parameters
        /// whose editability changed as a result. It returns false only when a station name fails
        /// validation, and true otherwise.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The list is always created, so callers get an empty list rather than null when
            // nothing else changed, including on the false return.
            changedParamList = new List<Parameter>();

            if (param.Key == "STANAME")
            {
                bool checkIfNameExists = true;
                // In LOAD mode the validation below is skipped entirely, so stored station names
                // are accepted without any check.
                if (mode == UpdateType.LOAD)
                    checkIfNameExists = false;
                if (mode != UpdateType.LOAD)
                {
                    // A rejected name returns before either value is assigned. The parameter keeps
                    // its previous CellValue and XmlInnerText.
                    if (!validateStnName(newXmlValue, checkIfNameExists))
                        return false;
                }
            }
            // The display value is derived from the XML value through the parameter's mapping.
            // Both are set for every key before the channel type handling below.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // A channel type change only flips IsCellEnabled on related parameters. Their cell and
            // XML values are left as they were.
            if (param.Key == "CHTYPE")
            {
                // These lookups use the indexer on Parameters. Every key must have been created in
                // InitializeParameters, or the lookup fails.
                Parameter CMPortParam = (Parameter)Parameters["CM"];
                Parameter IPPortParam = (Parameter)Parameters["IP"];
                Parameter IPTCPParam = (Parameter)Parameters["PN"];
                Parameter IPSelectTimoutParam = (Parameter)Parameters["SELTOUT"];
                Parameter PORTParam = (Parameter)Parameters["PORT"];
                Parameter BAUDParam = (Parameter)Parameters["BAUD"];
                Parameter DBParam = (Parameter)Parameters["DB"];
                Parameter SBParam = (Parameter)Parameters["SB"];
                Parameter PARITYParam = (Parameter)Parameters["PARITY"];
                Parameter FCParam = (Parameter)Parameters["FC"];
                Parameter CTSParam = (Parameter)Parameters["CTS"];
                // This entry is the same "CM" parameter as CMPortParam. It is the one whose flag
                // is set and reported.
                Parameter poolLeaderPMode = (Parameter)Parameters["CM"];

                // CM is first enabled for any type except RS232. This must come before the
                // SERIALOVERIP block, which overrides it.
                if (newXmlValue == "RS232")
                {
                    poolLeaderPMode.IsCellEnabled = false;
                }
                else
                {
                    poolLeaderPMode.IsCellEnabled = true;
                }

                if (newXmlValue == "SERIALOVERIP")
                {
                    IPPortParam.IsCellEnabled = true;
                    IPTCPParam.IsCellEnabled = true;
                    IPSelectTimoutParam.IsCellEnabled = true;
                    PORTParam.IsCellEnabled = false;
                    BAUDParam.IsCellEnabled = false;
                    DBParam.IsCellEnabled = false;
                    SBParam.IsCellEnabled = false;
                    PARITYParam.IsCellEnabled = false;
                    FCParam.IsCellEnabled = false;
                    CTSParam.IsCellEnabled = false;
                    poolLeaderPMode.IsCellEnabled = false;
                }
                else
                {
                    // In the non-IP branch CM is left at the value chosen above, so RS422 and
                    // RS485 keep it enabled.
                    IPPortParam.IsCellEnabled = false;
                    IPTCPParam.IsCellEnabled = false;
                    IPSelectTimoutParam.IsCellEnabled = false;
                    PORTParam.IsCellEnabled = true;
                    BAUDParam.IsCellEnabled = true;
                    DBParam.IsCellEnabled = true;
                    SBParam.IsCellEnabled = true;
                    PARITYParam.IsCellEnabled = true;
                    FCParam.IsCellEnabled = true;
                    CTSParam.IsCellEnabled = true;
                }

                // All eleven dependent parameters are reported whether or not their flag actually
                // changed. CHTYPE itself is not in the list.
                changedParamList.Add(IPPortParam);
                changedParamList.Add(IPTCPParam);
                changedParamList.Add(IPSelectTimoutParam);
                changedParamList.Add(PORTParam);
                changedParamList.Add(BAUDParam);
                changedParamList.Add(DBParam);
                changedParamList.Add(SBParam);
                changedParamList.Add(PARITYParam);
                changedParamList.Add(FCParam);
                changedParamList.Add(CTSParam);
                changedParamList.Add(poolLeaderPMode);
            }
            return true;
        }
    }
}
