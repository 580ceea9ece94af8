/*
 * Builds and maintains the configuration of one RChannel under an "IEC_104_Slave" protocol
 * channel. The constructor links the object to its parent. It then fills rowColIndexTable with
 * grid row positions, and after that creates 26 keyed Parameter objects, each with a display
 * value, an XML default, an XML node name and a row position. InitRowColIndexTable must run before
 * InitializeParameters, because every parameter reads its row position from that table by key. The
 * RCHNLCOUNT parameter sets how many of the ten REDIPADDR address parameters can be edited, both
 * when they are created and later in ModifyParameter. ModifyParameter reports those ten back to
 * the caller through changedParamList.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP.IEC104Slave {
    /// <summary>
    /// RChannel subtype for the IEC 104 slave protocol. The Parameters collection,
    /// rowColIndexTable, RChannelNo, Parent and the naming fields it fills are inherited from
    /// RChannel.
    /// </summary>
    internal class IEC104SlaveRChannel : RChannel {
        /// <summary>
        /// The order of the steps matters. ProtocolType must be set before the key is created, and
        /// Parent and RChannelNo must be set before InitializeParameters reads them. The row table
        /// must exist before any parameter is built.
        /// </summary>
        public IEC104SlaveRChannel(GenericObject parent, int rChannelNo) {
            // Both the protocol type and its name are looked up under the same string. If that
            // string is changed, it must still match an entry in ProtocolList.
            ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_104_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_104_Slave");

            // The device ID is taken from the parent's element key. The key built on the next line
            // then carries the same device ID as the parent.
            var parentDeviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);

            // ElementType comes from the base class, and ProtocolType was assigned just above.
            // Moving this line above those assignments would build the key from unset values.
            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, parentDeviceID);

            // InitializeParameters later copies this number into the RCHNO parameter's XML text,
            // so it must be assigned first.
            RChannelNo = rChannelNo;

            // Name is fixed, so every instance of this class gets the same name and display name.
            // Only the combined serial-port display name further down includes the parent's name.
            Name = "RChannel";

            displayName = Name;

            // Parent must be set before InitializeParameters runs. The CHNO parameter casts Parent
            // to Channel to read its channel number, and the next lines use Parent's list and
            // display name.
            Parent = parent;

            // Adds this object to the parent's child list. This happens inside the constructor, so
            // creating the object is enough to attach it.
            parent.ChildList.Add(this);

            // Joins the parent's display name, a space and this object's Name. For a parent
            // displayed as "Ch1", the result would be "Ch1 RChannel".
            DisplayNameInSerialPortSettings = Parent.displayName + " " + Name;

            //Create Dictionary for Row index corresponding to XmlIndex
            InitRowColIndexTable();

            //Create Initial Parameter Set 
            InitializeParameters();
        }

        /// <summary>
        /// Maps each parameter key to its grid row position. Each call replaces the dictionary with
        /// a new one. Every key used in InitializeParameters must be present, or the lookup there
        /// throws KeyNotFoundException.
        /// </summary>
        private void InitRowColIndexTable() {
            rowColIndexTable = new Dictionary<string, int>();

            // The post-increment gives the first key 0 and raises the counter for the next. CHTYPE
            // gets 0, IP gets 1, PN gets 2, and so on in the order the keys are added.
            int RowColIndex = 0;
            // The row order differs from the XML order. FCW is row 3 but XmlIndex 6, and TOut is
            // row 4 but XmlIndex 7. Rows follow this list and not the XmlIndex values.
            rowColIndexTable.Add("CHTYPE", RowColIndex++);
            rowColIndexTable.Add("IP", RowColIndex++);
            rowColIndexTable.Add("PN", RowColIndex++);
            rowColIndexTable.Add("FCW", RowColIndex++);
            rowColIndexTable.Add("TOut", RowColIndex++);
            rowColIndexTable.Add("T1", RowColIndex++);
            rowColIndexTable.Add("T2", RowColIndex++);
            rowColIndexTable.Add("T3", RowColIndex++);
            rowColIndexTable.Add("W", RowColIndex++);
            rowColIndexTable.Add("K", RowColIndex++);

            // Continues the same counter. RCHNLCOUNT gets 10, and REDIPADDR2 through REDIPADDR11
            // get 11 through 20, so 21 keys have sequential rows 0 to 20.
            rowColIndexTable.Add("RCHNLCOUNT", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR2", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR3", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR4", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR5", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR6", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR7", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR8", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR9", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR10", RowColIndex++);
            rowColIndexTable.Add("REDIPADDR11", RowColIndex++);

            // These five keys get -1 instead of a position in the 0 to 20 sequence. They must
            // still be added, because InitializeParameters looks up every key, including these.
            // Dictionary.Add throws if a key is added twice.
            rowColIndexTable.Add("CHNO", -1);
            rowColIndexTable.Add("CHSTATE", -1);
            rowColIndexTable.Add("PID", -1);
            rowColIndexTable.Add("RCHNO", -1);
            rowColIndexTable.Add("CTout", -1);
        }

        /// <summary>
        /// Creates the 26 parameters in XmlIndex order from 0 to 25. Each node name is "P" followed
        /// by XmlIndex plus one, so XmlIndex 0 is P1 and XmlIndex 25 is P26. The Key, the
        /// dictionary key and the "Type" attribute use the same string for every parameter.
        /// CellValue holds the value shown in the grid and XmlInnerText holds the value written to
        /// XML.
        /// </summary>
        public override void InitializeParameters() {
            // One local variable is reused. Each block starts with a new Parameter, so the entries
            // added earlier are not changed by later assignments.
            Parameter param;

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // Casts Parent to Channel and copies its current ChannelNo as text. If the parent is
            // not a Channel, this throws InvalidCastException. The value is copied once here and
            // is not updated if the parent's number changes later.
            param.XmlInnerText = ((Channel)Parent).ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = rowColIndexTable["CHNO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = rowColIndexTable["CHSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            // Channel type offers the single choice "TCP/IP" and is disabled. Its display value
            // and XML value are always the same string.
            param = new Parameter();
            param.CellValue = "TCP/IP";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("TCP/IP"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "TCP/IP";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = rowColIndexTable["CHTYPE"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            // The first address uses the IPADDRESS control and is always editable. The ten
            // REDIPADDR entries below use the same control, but their enabled state depends on
            // RCHNLCOUNT.
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP1)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = rowColIndexTable["IP"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "IP";
            Parameters.Add("IP", param);

            // The port defaults to 2404, and the attached TextBoxRange bounds it to 1024 through
            // 65535. The default lies within that range.
            param = new Parameter();
            param.CellValue = "2404";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1024, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number (1024 - 65535)";
            param.XmlInnerText = "2404";
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = rowColIndexTable["PN"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "PN";
            Parameters.Add("PN", param);

            // CTout has a range, a header and XmlIndex 5, which places it between PN and FCW in
            // the XML. Its row position is still -1 from rowColIndexTable.
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Connect Timeout (1 – 100 msec)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "CTout");
            param.RowColIndex = rowColIndexTable["CTout"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "CTout";
            Parameters.Add("CTout", param);

            // First char wait defaults to 0, which is the lower end of its 0 to 100 range.
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0 – 100 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = rowColIndexTable["FCW"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            // The incremental timeout, T1, T2 and T3 all share the range 0 to 4294967295. Their
            // defaults are 30000, 15000, 10000 and 20000, and each default is set identically as
            // display text and XML text.
            param = new Parameter();
            param.CellValue = "30000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Incremental Timeout (0 - 4294967295 msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "TOut");
            param.RowColIndex = rowColIndexTable["TOut"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "TOut";
            Parameters.Add("TOut", param);

            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T1 Time (0 – 4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "T1");
            param.RowColIndex = rowColIndexTable["T1"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "T1";
            Parameters.Add("T1", param);

            param = new Parameter();
            param.CellValue = "10000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T2 Time (0 –  4294967295 msec)";
            param.XmlInnerText = "10000";
            param.XmlAttributes.Add("Type", "T2");
            param.RowColIndex = rowColIndexTable["T2"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "T2";
            Parameters.Add("T2", param);

            param = new Parameter();
            param.CellValue = "20000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T3 Time (0 – 4294967295 msec)";
            param.XmlInnerText = "20000";
            param.XmlAttributes.Add("Type", "T3");
            param.RowColIndex = rowColIndexTable["T3"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "T3";
            Parameters.Add("T3", param);

            // W defaults to 8 and K to 12. Both are bounded to 0 through 65535 and use their keys
            // as header text.
            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "W";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "W");
            param.RowColIndex = rowColIndexTable["W"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "W";
            Parameters.Add("W", param);

            param = new Parameter();
            param.CellValue = "12";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "K";
            param.XmlInnerText = "12";
            param.XmlAttributes.Add("Type", "K");
            param.RowColIndex = rowColIndexTable["K"];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            param.Key = "K";
            Parameters.Add("K", param);

            // RCHNLCOUNT must be added before the REDIPADDR blocks, because they read it back from
            // Parameters. Its range is 0 to 10 and its default is "0".
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 10));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of redundant Channels";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "RCHNLCOUNT");
            param.RowColIndex = rowColIndexTable["RCHNLCOUNT"];
            param.XmlIndex = 13;
            param.XmlNodeName = "P14";
            param.Key = "RCHNLCOUNT";
            Parameters.Add("RCHNLCOUNT", param);

            // Each REDIPADDR block sets IsCellEnabled from the RCHNLCOUNT XML text. The rule is
            // that REDIPADDRn is enabled only when the count is greater than n minus 2.
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP2)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR2");
            // The count parameter is fetched once and reused by all ten address blocks. Its
            // default text is "0", so every redundant address starts disabled when the object is
            // built.
            Parameter paramRCHNLCOUNT = (Parameter)Parameters["RCHNLCOUNT"];
            // Convert.ToInt16 parses the count text, and the address is enabled when the count is
            // at least 1. For the default "0", the comparison 0 > 0 is false, so the cell is
            // disabled.
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 0) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.RowColIndex = rowColIndexTable["REDIPADDR2"];
            param.XmlIndex = 14;
            param.XmlNodeName = "P15";
            param.Key = "REDIPADDR2";
            Parameters.Add("REDIPADDR2", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            // REDIPADDR3 needs a count of at least 2. For example, a count of 2 enables REDIPADDR2
            // and REDIPADDR3 and leaves the rest disabled.
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 1) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP3)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR3");
            param.RowColIndex = rowColIndexTable["REDIPADDR3"];
            param.XmlIndex = 15;
            param.XmlNodeName = "P16";
            param.Key = "REDIPADDR3";
            Parameters.Add("REDIPADDR3", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 2) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP4)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR4");
            param.RowColIndex = rowColIndexTable["REDIPADDR4"];
            param.XmlIndex = 16;
            param.XmlNodeName = "P17";
            param.Key = "REDIPADDR4";
            Parameters.Add("REDIPADDR4", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 3) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP5)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR5");
            param.RowColIndex = rowColIndexTable["REDIPADDR5"];
            param.XmlIndex = 17;
            param.XmlNodeName = "P18";
            param.Key = "REDIPADDR5";
            Parameters.Add("REDIPADDR5", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 4) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP6)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR6");
            param.RowColIndex = rowColIndexTable["REDIPADDR6"];
            param.XmlIndex = 18;
            param.XmlNodeName = "P19";
            param.Key = "REDIPADDR6";
            Parameters.Add("REDIPADDR6", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 5) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP7)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR7");
            param.RowColIndex = rowColIndexTable["REDIPADDR7"];
            param.XmlIndex = 19;
            param.XmlNodeName = "P20";
            param.Key = "REDIPADDR7";
            Parameters.Add("REDIPADDR7", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 6) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP8)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR8");
            param.RowColIndex = rowColIndexTable["REDIPADDR8"];
            param.XmlIndex = 20;
            param.XmlNodeName = "P21";
            param.Key = "REDIPADDR8";
            Parameters.Add("REDIPADDR8", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 7) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP9)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR9");
            param.RowColIndex = rowColIndexTable["REDIPADDR9"];
            param.XmlIndex = 21;
            param.XmlNodeName = "P22";
            param.Key = "REDIPADDR9";
            Parameters.Add("REDIPADDR9", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 8) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP10)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR10");
            param.RowColIndex = rowColIndexTable["REDIPADDR10"];
            param.XmlIndex = 22;
            param.XmlNodeName = "P23";
            param.Key = "REDIPADDR10";
            Parameters.Add("REDIPADDR10", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            // REDIPADDR11 is the last address and needs a count of 10, the top of the RCHNLCOUNT
            // range. At that count all ten redundant addresses are enabled.
            if (Convert.ToInt16(paramRCHNLCOUNT.XmlInnerText) > 9) {
                param.IsCellEnabled = true;
            }
            else {
                param.IsCellEnabled = false;
            }
            param.IsHeading = false;
            param.HeaderText = "IP Address or Host(Redundant IP11)";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "REDIPADDR11");
            param.RowColIndex = rowColIndexTable["REDIPADDR11"];
            param.XmlIndex = 23;
            param.XmlNodeName = "P24";
            param.Key = "REDIPADDR11";
            Parameters.Add("REDIPADDR11", param);

            // PID shows an empty cell but writes "2" as its XML text. It is disabled and has row
            // position -1.
            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = rowColIndexTable["PID"];
            param.XmlIndex = 24;
            param.XmlNodeName = "P25";
            param.Key = "PID";
            Parameters.Add("PID", param);

            // The last parameter has XmlIndex 25 and node name P26. Its header is empty, and its
            // XML text is the RChannelNo passed to the constructor.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // RChannelNo was assigned in the constructor before this method was called, so the
            // number written here is the constructor argument.
            param.XmlInnerText = RChannelNo.ToString();
            param.XmlAttributes.Add("Type", "RCHNO");
            param.RowColIndex = rowColIndexTable["RCHNO"];
            param.XmlIndex = 25;
            param.XmlNodeName = "P26";
            param.Key = "RCHNO";
            Parameters.Add("RCHNO", param);
        }


        /// <summary>
        /// Applies a new XML value to the given parameter, updating both its display value and its
        /// XML text. For RCHNLCOUNT it also recomputes which redundant addresses are enabled and
        /// returns them in changedParamList. For any other key, the list comes back empty.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue,
            out List<Parameter> changedParamList, GlobalData.UpdateType mode) {

            // A new list is created on every call. The out parameter is therefore always assigned
            // and never carries entries over from an earlier call.
            changedParamList = new List<Parameter>();
            // The display value is computed from the new XML value by the parameter's own
            // GetDisplayValue. Both fields are written before the count is parsed. If the parsing
            // below throws, the parameter has already been updated.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // The key comparison is exact and case-sensitive. Only the RCHNLCOUNT parameter
            // triggers the cascade, and edits to any other key only change that one parameter.
            if (param.Key == "RCHNLCOUNT") {               
                var paramREDIPADDR2 = (Parameter)Parameters["REDIPADDR2"];
                var paramREDIPADDR3 = (Parameter)Parameters["REDIPADDR3"];
                var paramREDIPADDR4 = (Parameter)Parameters["REDIPADDR4"];
                var paramREDIPADDR5 = (Parameter)Parameters["REDIPADDR5"];
                var paramREDIPADDR6 = (Parameter)Parameters["REDIPADDR6"];
                var paramREDIPADDR7 = (Parameter)Parameters["REDIPADDR7"];
                var paramREDIPADDR8 = (Parameter)Parameters["REDIPADDR8"];
                var paramREDIPADDR9 = (Parameter)Parameters["REDIPADDR9"];
                var paramREDIPADDR10 = (Parameter)Parameters["REDIPADDR10"];
                var paramREDIPADDR11 = (Parameter)Parameters["REDIPADDR11"];
                // Each branch tests the parsed count from the highest threshold down. A count of n
                // enables REDIPADDR2 through REDIPADDR(n+1) and disables the rest. For example, a
                // count of 3 fails the tests above 9 down to above 3 and matches "> 2", which
                // enables REDIPADDR2, 3 and 4 and disables 5 through 11. A count above 9 enables
                // all ten. Text that is not a number makes Convert.ToInt16 throw FormatException,
                // and a value outside the Int16 range makes it throw OverflowException.
                if (Convert.ToInt16(param.XmlInnerText) > 9) {
                    paramREDIPADDR11.IsCellEnabled = true;
                    paramREDIPADDR10.IsCellEnabled = true;
                    paramREDIPADDR9.IsCellEnabled = true;
                    paramREDIPADDR8.IsCellEnabled = true;
                    paramREDIPADDR7.IsCellEnabled = true;
                    paramREDIPADDR6.IsCellEnabled = true;
                    paramREDIPADDR5.IsCellEnabled = true;
                    paramREDIPADDR4.IsCellEnabled = true;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 8) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = true;
                    paramREDIPADDR9.IsCellEnabled = true;
                    paramREDIPADDR8.IsCellEnabled = true;
                    paramREDIPADDR7.IsCellEnabled = true;
                    paramREDIPADDR6.IsCellEnabled = true;
                    paramREDIPADDR5.IsCellEnabled = true;
                    paramREDIPADDR4.IsCellEnabled = true;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 7) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = true;
                    paramREDIPADDR8.IsCellEnabled = true;
                    paramREDIPADDR7.IsCellEnabled = true;
                    paramREDIPADDR6.IsCellEnabled = true;
                    paramREDIPADDR5.IsCellEnabled = true;
                    paramREDIPADDR4.IsCellEnabled = true;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 6) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = false;
                    paramREDIPADDR8.IsCellEnabled = true;
                    paramREDIPADDR7.IsCellEnabled = true;
                    paramREDIPADDR6.IsCellEnabled = true;
                    paramREDIPADDR5.IsCellEnabled = true;
                    paramREDIPADDR4.IsCellEnabled = true;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 5) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = false;
                    paramREDIPADDR8.IsCellEnabled = false;
                    paramREDIPADDR7.IsCellEnabled = true;
                    paramREDIPADDR6.IsCellEnabled = true;
                    paramREDIPADDR5.IsCellEnabled = true;
                    paramREDIPADDR4.IsCellEnabled = true;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 4) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = false;
                    paramREDIPADDR8.IsCellEnabled = false;
                    paramREDIPADDR7.IsCellEnabled = false;
                    paramREDIPADDR6.IsCellEnabled = true;
                    paramREDIPADDR5.IsCellEnabled = true;
                    paramREDIPADDR4.IsCellEnabled = true;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 3) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = false;
                    paramREDIPADDR8.IsCellEnabled = false;
                    paramREDIPADDR7.IsCellEnabled = false;
                    paramREDIPADDR6.IsCellEnabled = false;
                    paramREDIPADDR5.IsCellEnabled = true;
                    paramREDIPADDR4.IsCellEnabled = true;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 2) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = false;
                    paramREDIPADDR8.IsCellEnabled = false;
                    paramREDIPADDR7.IsCellEnabled = false;
                    paramREDIPADDR6.IsCellEnabled = false;
                    paramREDIPADDR5.IsCellEnabled = false;
                    paramREDIPADDR4.IsCellEnabled = true;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 1) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = false;
                    paramREDIPADDR8.IsCellEnabled = false;
                    paramREDIPADDR7.IsCellEnabled = false;
                    paramREDIPADDR6.IsCellEnabled = false;
                    paramREDIPADDR5.IsCellEnabled = false;
                    paramREDIPADDR4.IsCellEnabled = false;
                    paramREDIPADDR3.IsCellEnabled = true;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else if (Convert.ToInt16(param.XmlInnerText) > 0) {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = false;
                    paramREDIPADDR8.IsCellEnabled = false;
                    paramREDIPADDR7.IsCellEnabled = false;
                    paramREDIPADDR6.IsCellEnabled = false;
                    paramREDIPADDR5.IsCellEnabled = false;
                    paramREDIPADDR4.IsCellEnabled = false;
                    paramREDIPADDR3.IsCellEnabled = false;
                    paramREDIPADDR2.IsCellEnabled = true;
                }
                else {
                    paramREDIPADDR11.IsCellEnabled = false;
                    paramREDIPADDR10.IsCellEnabled = false;
                    paramREDIPADDR9.IsCellEnabled = false;
                    paramREDIPADDR8.IsCellEnabled = false;
                    paramREDIPADDR7.IsCellEnabled = false;
                    paramREDIPADDR6.IsCellEnabled = false;
                    paramREDIPADDR5.IsCellEnabled = false;
                    paramREDIPADDR4.IsCellEnabled = false;
                    paramREDIPADDR3.IsCellEnabled = false;
                    paramREDIPADDR2.IsCellEnabled = false;
                }

                // All ten address parameters are reported, in order from REDIPADDR2 to
                // REDIPADDR11, whether or not their enabled state actually changed. The edited
                // count parameter itself is not included in the list.
                changedParamList.Add(paramREDIPADDR2);
                changedParamList.Add(paramREDIPADDR3);
                changedParamList.Add(paramREDIPADDR4);
                changedParamList.Add(paramREDIPADDR5);
                changedParamList.Add(paramREDIPADDR6);
                changedParamList.Add(paramREDIPADDR7);
                changedParamList.Add(paramREDIPADDR8);
                changedParamList.Add(paramREDIPADDR9);
                changedParamList.Add(paramREDIPADDR10);
                changedParamList.Add(paramREDIPADDR11);
            }
            // Every path through the method returns true.
            return true;
        }
    }

}
