/*
 * Builds and maintains the configuration model for one IEC 104 master node that sits under a
 * parent object. The node registers itself as the parent's child and creates a set of keyed
 * Parameter entries, each with a default value, a display control, a range and an XML slot. It
 * then keeps dependent cells enabled or disabled as values change. The constructor must run
 * InitRowColIndexTable before InitializeParameters, because every parameter looks up its grid
 * position there, and Parent must already be set because the TCP check reads the parent's TYPE
 * parameter. ModifyParameter is the edit path: it stores the new XML value and display text, then
 * reports which related parameters changed state. The remaining overrides work on child rows
 * matched by ASDU, ADDRESS and NPOINTS: they reject overlapping address ranges, group profile rows
 * for auto mapping, and merge imported row values into mapped rows.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// Station subtype for an IEC 104 master node; its state lives in the inherited Parameters
    /// collection plus the grid-position table below, and each instance attaches itself to its
    /// parent when constructed.
    /// </summary>
    internal class IEC104MasterStation : Station
    {
        /// <summary>
        /// Heading titles double as keys in both rowColIndexTable and Parameters, so changing one
        /// of these strings changes the visible heading and both lookup keys together.
        /// </summary>
        private const string HeadingLinkLayer = "Link Layer";
        private const string HeadingInterrogationAndTimeSynch = "Interrogation and Time Synchronization";
        private const string HeadingCommandTermination = "Command Termination";

        /// <summary>
        /// Maps each parameter key to its grid position; -1 means the key gets no position, while
        /// the others count up from 0 in the order they are added in InitRowColIndexTable, an order
        /// unrelated to the XML order set in InitializeParameters.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        private UserInterface.Configuration.ParamAndTabForm.fclsCertificates frm = null;

        /// <summary>
        /// Plain string slot that starts empty and is read and written in this class only through
        /// setXmlValue and getXmlValue.
        /// </summary>
        public string xmlValue = string.Empty;

        /// <summary>
        /// Creates the node named Node_ followed by the station number, for example Node_3 for
        /// station 3, and appends it to the parent's ChildList before any of its parameters exist.
        /// </summary>
        public IEC104MasterStation(GenericObject parent, uint stationNo)
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("IEC_104_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_104_Master");

            // The element key is composed from this node's element type, its protocol type and the
            // device id taken from the parent's key.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            StationNo = stationNo;
            Name = "Node_" + stationNo;
            displayName = Name;
            this.Parent = parent;
            parent.ChildList.Add(this);

            // Order matters: InitializeParameters indexes rowColIndexTable by key for every
            // parameter, so without this call first the very first lookup would fail on a null
            // table.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Fills the grid-position table; the counter i advances only for keys that get a visible
        /// position, so inserting a new positioned entry shifts every later index by one. For
        /// example IP is 0, PN 1, SELTOUT 2, and the Link Layer heading lands at 12 because the -1
        /// entries in between (CTout, NETDELAY, CIPHERSUITE) do not consume a number.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;

            // Keys that get -1 still need an entry, since InitializeParameters reads every
            // parameter's position from this table and Dictionary throws KeyNotFoundException for
            // a missing key.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("CSYNCMODE", -1);
            rowColIndexTable.Add("IP", i++);
            rowColIndexTable.Add("PN", i++);
            rowColIndexTable.Add("SELTOUT", i++);
            rowColIndexTable.Add("FCW", i++);
            rowColIndexTable.Add("TOut", i++);
            rowColIndexTable.Add("T1", i++);
            rowColIndexTable.Add("T2", i++);
            rowColIndexTable.Add("T3", i++);
            rowColIndexTable.Add("W", i++);
            rowColIndexTable.Add("K", i++);
            rowColIndexTable.Add("OPP", i++);
            rowColIndexTable.Add("CTout", -1);
            rowColIndexTable.Add("NETDELAY", -1);
            rowColIndexTable.Add("ENENCPT", i++);
            rowColIndexTable.Add("CIPHERSUITE", -1);
            // Headings take a position like ordinary rows, which places the Link Layer heading
            // directly above the station address, originator address and COT size.
            rowColIndexTable.Add(HeadingLinkLayer, i++);
            rowColIndexTable.Add("SADDRESS", i++);
            rowColIndexTable.Add("OADDRESS", i++);
            rowColIndexTable.Add("COT", i++);
            rowColIndexTable.Add(HeadingInterrogationAndTimeSynch, i++);
            rowColIndexTable.Add("CSYNC", i++);
            rowColIndexTable.Add("CLKSTYPE", i++);
            rowColIndexTable.Add("CSYNCINT", i++);
            rowColIndexTable.Add("GEI", i++);
            rowColIndexTable.Add("GEITYPE", i++);
            rowColIndexTable.Add("GEII", i++);
            rowColIndexTable.Add("GRII1", i++);
            rowColIndexTable.Add("SGRI1", i++);
            rowColIndexTable.Add("GRII2", i++);
            rowColIndexTable.Add("SGRI2", i++);
            rowColIndexTable.Add("GRII3", i++);
            rowColIndexTable.Add("SGRI3", i++);
            rowColIndexTable.Add("CI", i++);
            rowColIndexTable.Add("CITYPE", i++);
            rowColIndexTable.Add("CII", i++);
            rowColIndexTable.Add("CGII", i++);
            rowColIndexTable.Add("SGCI", i++);
            rowColIndexTable.Add(HeadingCommandTermination, i++);
            rowColIndexTable.Add("CSE", i++);
            rowColIndexTable.Add("CMD", i++);
            rowColIndexTable.Add("DIAGPTEVNT", i++);
            rowColIndexTable.Add("STATCHNGEVNT", i++);
            // All of these trailing keys get -1, so the positioned indices end with STATCHNGEVNT
            // at 38.
            rowColIndexTable.Add("GRI", -1);
            rowColIndexTable.Add("GRIM", -1);
            rowColIndexTable.Add("CGI", -1);
            rowColIndexTable.Add("CGIM", -1);
            rowColIndexTable.Add("CSYNCTYPE", -1);
            rowColIndexTable.Add("GEIM", -1);
            rowColIndexTable.Add("CIM", -1);
            rowColIndexTable.Add("PASSWORD", -1);
        }

        /// <summary>
        /// Creates every parameter in a fixed sequence that also fixes the XML layout. index runs
        /// 0, 1, 2 and number runs 1, 2, 3, so each XmlIndex is one less than the digit in its
        /// XmlNodeName: NODENO is index 0 and P1, CTout index 4 and P5, CITYPE index 49 and P50.
        /// Because this sequence differs from the grid order in rowColIndexTable, moving a block
        /// here renumbers the XML nodes without changing the grid.
        /// </summary>
        public override void InitializeParameters()
        {
            int index = 0;
            int number = 1;
            Parameter param;

            // Evaluated once: the connection and timing cells take their enabled state from the
            // parent's TYPE value at construction, and nothing in this class re-evaluates it
            // later.
            bool isTCP = isTCPSelected();

            // NODENO carries the station number in XML but shows an empty, disabled cell and has
            // no grid position.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            // NSTATE is fixed at "1" in both display and XML, disabled, and has no grid position.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            param = new Parameter();
            param.IsCellEnabled = isTCP;
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsHeading = false;
            param.HeaderText = "IP Address of remote";
            param.XmlAttributes.Add("Type", "IP");
            param.CellValue = param.XmlInnerText = "0.0.0.0";
            param.RowColIndex = rowColIndexTable["IP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "IP";
            Parameters.Add("IP", param);

            // The port accepts 1024–65535 and defaults to 2404, which lies inside that range.
            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1024, 65535));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlAttributes.Add("Type", "PN");
            param.CellValue = param.XmlInnerText = "2404";
            param.RowColIndex = rowColIndexTable["PN"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "PN";
            Parameters.Add("PN", param);

            // CTout is editable under TCP and written to XML as P5, but its -1 table entry gives
            // it no grid position.
            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 100));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "Connect Timeout (msec)";
            param.CellValue = param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "CTout");
            param.RowColIndex = rowColIndexTable["CTout"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CTout";
            Parameters.Add("CTout", param);

            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0 – 65535 msec)";
            param.CellValue = param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = rowColIndexTable["FCW"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            // TOut, T1, T2 and T3 share the range 0–4294967295 and differ only in their defaults:
            // 30000, 15000, 10000 and 20000.
            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "Incremental Timeout (0 – 4294967295 msec)";
            param.CellValue = param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "TOut");
            param.RowColIndex = rowColIndexTable["TOut"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "TOut";
            Parameters.Add("TOut", param);

            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "T1 Time (0 – 4294967295 msec)";
            param.CellValue = param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "T1");
            param.RowColIndex = rowColIndexTable["T1"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "T1";
            Parameters.Add("T1", param);

            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "T2 Time (0 – 4294967295 msec)";
            param.CellValue = param.XmlInnerText = "10000";
            param.XmlAttributes.Add("Type", "T2");
            param.RowColIndex = rowColIndexTable["T2"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "T2";
            Parameters.Add("T2", param);

            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 4294967295));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "T3 Time (0 – 4294967295 msec)";
            param.CellValue = param.XmlInnerText = "20000";
            param.XmlAttributes.Add("Type", "T3");
            param.RowColIndex = rowColIndexTable["T3"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "T3";
            Parameters.Add("T3", param);

            // W and K share the range 1–32, with defaults 8 and 12; like every value here they are
            // held as strings.
            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 32));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "W";
            param.CellValue = param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "W");
            param.RowColIndex = rowColIndexTable["W"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "W";
            Parameters.Add("W", param);

            param = new Parameter();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 32));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "K";
            param.CellValue = param.XmlInnerText = "12";
            param.XmlAttributes.Add("Type", "K");
            param.RowColIndex = rowColIndexTable["K"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "K";
            Parameters.Add("K", param);

            // NETDELAY has no header text, a disabled empty cell and no grid position, yet writes
            // "2" into XML node P13.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "NETDELAY");
            param.RowColIndex = rowColIndexTable["NETDELAY"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "NETDELAY";
            Parameters.Add("NETDELAY", param);

            // OPP, like SELTOUT below, assigns CellValue and XmlInnerText on separate lines; both
            // are "10", the same result as the combined assignment used above.
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 4294967));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (1 - 4294967 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "OPP");
            param.RowColIndex = rowColIndexTable["OPP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "OPP";
            Parameters.Add("OPP", param);

            // SELTOUT comes late in the XML order (P15) but third in the grid (index 2), a clear
            // case of the two orders diverging.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 10000));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = rowColIndexTable["SELTOUT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "SELTOUT";
            Parameters.Add("SELTOUT", param);

            // Each ComboBoxRange pairs display text with an XML value, so CellValue "False" goes
            // with XmlInnerText "0"; ModifyParameter keeps that pairing by deriving CellValue from
            // the XML value.
            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = isTCP;
            param.IsHeading = false;
            param.HeaderText = "Enable Encryption";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENENCPT");
            param.RowColIndex = rowColIndexTable["ENENCPT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "ENENCPT";
            Parameters.Add("ENENCPT", param);

            // Cipher suite choices map to XML values "0" through "4"; the cell starts disabled
            // with no grid position, and nothing in this class enables it.
            param = new Parameter();
            param.CellValue = "Default Encryption";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Default Encryption", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("TLS_RSA_WITH_3DES_EDE_CBC_SHA", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("TLS_RSA_WITH_RC4_128_SHA", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", "3"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("TLS_DH_ANON_WITH_AES_256_CBC_SHA", "4"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Cipher Suite";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIPHERSUITE");
            param.RowColIndex = rowColIndexTable["CIPHERSUITE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CIPHERSUITE";
            Parameters.Add("CIPHERSUITE", param);

            // PASSWORD starts empty in both display and XML, is disabled, and has no grid
            // position.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "PASSWORD");
            param.RowColIndex = rowColIndexTable["PASSWORD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "PASSWORD";
            Parameters.Add("PASSWORD", param);

            // From here on, cells are enabled regardless of isTCP; the station address defaults to
            // 1 within 0–65535.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SADDRESS");
            param.RowColIndex = rowColIndexTable["SADDRESS"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "SADDRESS";
            Parameters.Add("SADDRESS", param);

            // The originator address is bounded by 0–255 and defaults to 4.
            param = new Parameter();
            param.CellValue = "4";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Originator Address";
            param.XmlInnerText = "4";
            param.XmlAttributes.Add("Type", "OADDRESS");
            param.RowColIndex = rowColIndexTable["OADDRESS"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "OADDRESS";
            Parameters.Add("OADDRESS", param);

            // COT size offers only 1 or 2, with identical display and XML values, and defaults to
            // 2.
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "COT Size";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "COT");
            param.RowColIndex = rowColIndexTable["COT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "COT";
            Parameters.Add("COT", param);

            // CSYNC drives ModifyParameter: changing it enables or disables CLKSTYPE and, through
            // CLKSTYPE's Interval bit, CSYNCINT.
            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Clock Sync";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CSYNC");
            param.RowColIndex = rowColIndexTable["CSYNC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CSYNC";
            Parameters.Add("CSYNC", param);

            // CSYNCMODE stores the fixed text "Clock Synch" in XML, has an empty header and
            // display value, and has no grid position.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "Clock Synch";
            param.XmlAttributes.Add("Type", "CSYNCMODE");
            param.RowColIndex = rowColIndexTable["CSYNCMODE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CSYNCMODE";
            Parameters.Add("CSYNCMODE", param);

            // CSYNCTYPE is a two-choice EOI/Interval combo with no grid position; ModifyParameter
            // consults the three-choice CLKSTYPE further down instead.
            param = new Parameter();
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Sync Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CSYNCTYPE");
            param.RowColIndex = rowColIndexTable["CSYNCTYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CSYNCTYPE";
            Parameters.Add("CSYNCTYPE", param);

            // Starts disabled to match the CLKSTYPE default of "1": 1 & 0x2 is 0, so the Interval
            // bit is off. ModifyParameter enables the cell once that bit is set.
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Clock Synch Interval (0 – 71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "CSYNCINT");
            param.RowColIndex = rowColIndexTable["CSYNCINT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CSYNCINT";
            Parameters.Add("CSYNCINT", param);

            // GEI mirrors CSYNC: it gates GEITYPE, and GEITYPE's Interval bit gates GEII.
            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable General Interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "GEI");
            param.RowColIndex = rowColIndexTable["GEI"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GEI";
            Parameters.Add("GEI", param);

            // GEIM is written to XML but has no place in the grid.
            param = new Parameter();
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Mode";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "GEIM");
            param.RowColIndex = rowColIndexTable["GEIM"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GEIM";
            Parameters.Add("GEIM", param);

            // Starts disabled for the same reason as CSYNCINT: the GEITYPE default "1" lacks bit
            // 0x2.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Interval (0 – 71582 min)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "GEII");
            param.RowColIndex = rowColIndexTable["GEII"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GEII";
            Parameters.Add("GEII", param);

            // GRI and GRIM have no grid position and no rule in ModifyParameter; they only
            // contribute XML nodes P29 and P30.
            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Group Interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "GRI");
            param.RowColIndex = rowColIndexTable["GRI"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GRI";
            Parameters.Add("GRI", param);

            param = new Parameter();
            param.CellValue = "Interval";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Group Interrogation Mode";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "GRIM");
            param.RowColIndex = rowColIndexTable["GRIM"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GRIM";
            Parameters.Add("GRIM", param);

            // Each scan group interval gates its group selection: ModifyParameter disables SGRI1
            // when GRII1 becomes "0", and the default 5 leaves it enabled.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scan Group-1 Interval (0 – 71582 min)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "GRII1");
            param.RowColIndex = rowColIndexTable["GRII1"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GRII1";
            Parameters.Add("GRII1", param);

            // Checked combo offering groups "1" to "16", with "1" selected by default; the same
            // list is built for SGRI2 and SGRI3.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;

            for (int i = 1; i <= 16; i++)
            {
                param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configure Scan Group-1";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SGRI1");
            param.RowColIndex = rowColIndexTable["SGRI1"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "SGRI1";
            Parameters.Add("SGRI1", param);

            // The scan group 2 and 3 intervals default to 10 and gate SGRI2 and SGRI3 in the same
            // way.
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scan Group-2 Interval (0 – 71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "GRII2");
            param.RowColIndex = rowColIndexTable["GRII2"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GRII2";
            Parameters.Add("GRII2", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;
            for (int i = 1; i <= 16; i++)
            {
                param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configure Scan Group-2";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SGRI2");
            param.RowColIndex = rowColIndexTable["SGRI2"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "SGRI2";
            Parameters.Add("SGRI2", param);

            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scan Group-3 Interval (0 – 71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "GRII3");
            param.RowColIndex = rowColIndexTable["GRII3"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GRII3";
            Parameters.Add("GRII3", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;
            for (int i = 1; i <= 16; i++)
            {
                param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configure Scan Group-3";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SGRI3");
            param.RowColIndex = rowColIndexTable["SGRI3"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "SGRI3";
            Parameters.Add("SGRI3", param);

            // CI mirrors CSYNC and GEI: it gates CITYPE and, through CITYPE's Interval bit, CII.
            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Counter interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CI");
            param.RowColIndex = rowColIndexTable["CI"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CI";
            Parameters.Add("CI", param);

            // CIM, like GEIM, has no grid position.
            param = new Parameter();
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter Interrogation Mode";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIM");
            param.RowColIndex = rowColIndexTable["CIM"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CIM";
            Parameters.Add("CIM", param);

            // Starts disabled because the CITYPE default "1" has no 0x2 bit.
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Counter interrogation Interval (0 – 71582 min)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "CII");
            param.RowColIndex = rowColIndexTable["CII"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CII";
            Parameters.Add("CII", param);

            // CGI and CGIM, like GRI and GRIM, produce XML only and have no rule in
            // ModifyParameter.
            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Counter Group interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CGI");
            param.RowColIndex = rowColIndexTable["CGI"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CGI";
            Parameters.Add("CGI", param);

            param = new Parameter();
            param.CellValue = "Interval";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("EOI", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Interval", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter Group Interrogation Mode";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CGIM");
            param.RowColIndex = rowColIndexTable["CGIM"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CGIM";
            Parameters.Add("CGIM", param);

            // CGII gates SGCI: a value of "0" disables the scan group choice.
            param = new Parameter();
            param.CellValue = "15";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 71582));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter Group Interrogation Scan Group Interval (0 – 71582 min)";
            param.XmlInnerText = "15";
            param.XmlAttributes.Add("Type", "CGII");
            param.RowColIndex = rowColIndexTable["CGII"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CGII";
            Parameters.Add("CGII", param);

            // Only four groups, "1" to "4", are offered here, against sixteen for SGRI1 to SGRI3.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;
            for (int i = 1; i <= 4; i++)
            {
                param.DisplayList.Add(new GlobalData.ComboBoxRange(i.ToString(), i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configure Scan Groups for Counter Group Interrogation";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SGCI");
            param.RowColIndex = rowColIndexTable["SGCI"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "SGCI";
            Parameters.Add("SGCI", param);

            // CSE and CMD default to True ("1") and sit together under the Command Termination
            // heading in the grid.
            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable CSE Active Termination";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CSE");
            param.RowColIndex = rowColIndexTable["CSE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CSE";
            Parameters.Add("CSE", param);

            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable CMD Active Termination";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CMD");
            param.RowColIndex = rowColIndexTable["CMD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CMD";
            Parameters.Add("CMD", param);

            // DIAGPTEVNT lists False first, and its default pairs "False" with "0".
            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIAGPTEVNT");
            param.RowColIndex = rowColIndexTable["DIAGPTEVNT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "DIAGPTEVNT";
            Parameters.Add("DIAGPTEVNT", param);

            // Two choices with XML values "0" and "1"; the default is external triggering only.
            param = new Parameter();
            param.CellValue = "External triggered only";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("External triggered only", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Generate Internal Event", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event on Quality Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "STATCHNGEVNT");
            param.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "STATCHNGEVNT";
            Parameters.Add("STATCHNGEVNT", param);

            // The BINARYCHKDCMB values are powers of two (1, 2, 4), so a combined selection can be
            // read as a bit set, and ModifyParameter tests bit 0x2 for Interval. For example, a
            // value of 3 has that bit and enables CSYNCINT, while 5 does not.
            param = new Parameter();
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("EOI", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Interval", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Session Online", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Clock Synch Type";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CLKSTYPE");
            param.RowColIndex = rowColIndexTable["CLKSTYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CLKSTYPE";
            Parameters.Add("CLKSTYPE", param);

            // GEITYPE uses the same 1/2/4 flags, and its 0x2 bit gates GEII.
            param = new Parameter();
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("EOI", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Interval", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Session Online", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "General Interrogation Type";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "GEITYPE");
            param.RowColIndex = rowColIndexTable["GEITYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "GEITYPE";
            Parameters.Add("GEITYPE", param);

            // CITYPE also uses the flags, and its 0x2 bit gates CII.
            param = new Parameter();
            param.CellValue = "EOI";
            param.DisplayControl = GridViewControlType.BINARYCHKDCMB;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("EOI", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Interval", "2"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Session Online", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Counter interrogation Mode";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CITYPE");
            param.RowColIndex = rowColIndexTable["CITYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + number++;
            param.Key = "CITYPE";
            Parameters.Add("CITYPE", param);

            // Heading entries are display-only: XmlIndex -1, empty XmlNodeName and no Type
            // attribute. They are created after index and number stopped counting, so they shift
            // no P-number.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingLinkLayer;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingLinkLayer];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingLinkLayer;
            Parameters.Add(HeadingLinkLayer, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingInterrogationAndTimeSynch;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingInterrogationAndTimeSynch];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingInterrogationAndTimeSynch;
            Parameters.Add(HeadingInterrogationAndTimeSynch, param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = true;
            param.HeaderText = HeadingCommandTermination;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[HeadingCommandTermination];
            param.XmlIndex = -1;
            param.XmlNodeName = string.Empty;
            param.Key = HeadingCommandTermination;
            Parameters.Add(HeadingCommandTermination, param);
        }

        /// <summary>
        /// Applies an edit by storing the new XML value and its display text, then recomputes the
        /// enabled state of dependent cells and returns them in changedParamList so the caller can
        /// refresh them. The edited parameter itself is not in that list. The method returns true
        /// on every path, and a key with no rule yields an empty list.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Display text is derived from the XML value, so for a True/False combo "1" gives
            // "True" and the two stay paired.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // For the clock sync switch, the type cell simply follows the switch, while the
            // interval cell needs both the switch on and the Interval bit set in CLKSTYPE. For
            // example, CSYNC "1" with CLKSTYPE "3" enables both; CSYNC "1" with CLKSTYPE "1"
            // enables only the type; CSYNC "0" disables both, whatever CLKSTYPE holds.
            if (param.Key == "CSYNC")
            {
                Parameter p1 = (Parameter)Parameters["CLKSTYPE"];
                Parameter p2 = (Parameter)Parameters["CSYNCINT"];

                if (newXmlValue == "1")
                    p1.IsCellEnabled = true;
                else
                    p1.IsCellEnabled = false;

                // The type cell is reported even when its enabled state did not actually change.
                changedParamList.Add(p1);

                if (newXmlValue == "1")
                {
                    // A failed parse, such as an empty value, counts as the bit being off, so the
                    // interval stays disabled.
                    if (int.TryParse(p1.XmlInnerText, out int clockSynch) && (clockSynch & 0x2) > 0)
                    {
                        p2.IsCellEnabled = true;
                    }
                    else
                    {
                        p2.IsCellEnabled = false;
                    }
                    changedParamList.Add(p2);
                }
                else
                {
                    // Reached only when clock sync is switched off, so the interval cell ends up
                    // disabled.
                    if (newXmlValue == "1")
                        p2.IsCellEnabled = true;
                    else
                        p2.IsCellEnabled = false;
                    changedParamList.Add(p2);
                }
            }

            // Only CSYNCINT is recomputed, from bit 0x2 of the new value alone; CSYNC is not
            // consulted here.
            if (param.Key == "CLKSTYPE")
            {
                Parameter p = (Parameter)Parameters["CSYNCINT"];
                if (int.TryParse(newXmlValue, out int clockSynch) && (clockSynch & 0x2) > 0)
                {
                    p.IsCellEnabled = true;
                }
                else
                {
                    p.IsCellEnabled = false;
                }
                changedParamList.Add(p);
            }

            // General interrogation follows the same two-level pattern as clock sync, with GEITYPE
            // as the type cell and GEII as the interval cell.
            if (param.Key == "GEI")
            {
                Parameter p1 = (Parameter)Parameters["GEITYPE"];
                Parameter p2 = (Parameter)Parameters["GEII"];

                if (newXmlValue == "1")
                    p1.IsCellEnabled = true;
                else
                    p1.IsCellEnabled = false;

                changedParamList.Add(p1);

                if (newXmlValue == "1")
                {
                    if (int.TryParse(p1.XmlInnerText, out int geiType) && (geiType & 0x2) > 0)
                    {
                        p2.IsCellEnabled = true;
                    }
                    else
                    {
                        p2.IsCellEnabled = false;
                    }
                    changedParamList.Add(p2);
                }
                else
                {
                    // Reached only when GEI is off, which leaves GEII disabled.
                    if (newXmlValue == "1")
                        p2.IsCellEnabled = true;
                    else
                        p2.IsCellEnabled = false;
                    changedParamList.Add(p2);
                }
            }

            // GEII follows bit 0x2 of the new GEITYPE value; for example 6 (Interval plus Session
            // Online) enables it and 4 disables it.
            if (param.Key == "GEITYPE")
            {
                Parameter p2 = (Parameter)Parameters["GEII"];
                if (int.TryParse(newXmlValue, out int intGEIValue) && (intGEIValue & 0x2) > 0)
                {
                    p2.IsCellEnabled = true;
                }
                else
                {
                    p2.IsCellEnabled = false;
                }
                changedParamList.Add(p2);
            }

            // Counter interrogation repeats the pattern with CITYPE as the type cell and CII as
            // the interval cell.
            if (param.Key == "CI")
            {
                Parameter p1 = (Parameter)Parameters["CITYPE"];
                Parameter p2 = (Parameter)Parameters["CII"];

                if (newXmlValue == "1")
                    p1.IsCellEnabled = true;
                else
                    p1.IsCellEnabled = false;

                changedParamList.Add(p1);

                if (newXmlValue == "1")
                {
                    if (int.TryParse(p1.XmlInnerText, out int ciType) && (ciType & 0x2) > 0)
                    {
                        p2.IsCellEnabled = true;
                    }
                    else
                    {
                        p2.IsCellEnabled = false;
                    }
                    changedParamList.Add(p2);
                }
                else
                {
                    // Reached only when CI is off, which leaves CII disabled.
                    if (newXmlValue == "1")
                        p2.IsCellEnabled = true;
                    else
                        p2.IsCellEnabled = false;
                    changedParamList.Add(p2);
                }
            }

            // CII follows bit 0x2 of the new CITYPE value, and an unparsable value disables it.
            if (param.Key == "CITYPE")
            {
                Parameter p2 = (Parameter)Parameters["CII"];
                if (int.TryParse(newXmlValue, out int CITValue) && (CITValue & 0x2) > 0)
                {
                    p2.IsCellEnabled = true;
                }
                else
                {
                    p2.IsCellEnabled = false;
                }
                changedParamList.Add(p2);
            }

            // Interval-to-group gating compares text, so only the exact string "0" disables SGRI1;
            // any other value, such as "5", enables it.
            if (param.Key == "GRII1")
            {
                Parameter p = (Parameter)Parameters["SGRI1"];
                if (newXmlValue == "0")
                    p.IsCellEnabled = false;
                else
                    p.IsCellEnabled = true;
                changedParamList.Add(p);
            }

            if (param.Key == "GRII2")
            {
                Parameter p = (Parameter)Parameters["SGRI2"];
                if (newXmlValue == "0")
                    p.IsCellEnabled = false;
                else
                    p.IsCellEnabled = true;
                changedParamList.Add(p);
            }

            if (param.Key == "GRII3")
            {
                Parameter p = (Parameter)Parameters["SGRI3"];
                if (newXmlValue == "0")
                    p.IsCellEnabled = false;
                else
                    p.IsCellEnabled = true;
                changedParamList.Add(p);
            }

            // The same text rule applies to the counter group interval and its scan group
            // selection.
            if (param.Key == "CGII")
            {
                Parameter p = (Parameter)Parameters["SGCI"];
                if (newXmlValue == "0")
                    p.IsCellEnabled = false;
                else
                    p.IsCellEnabled = true;
                changedParamList.Add(p);
            }
            return true;
        }

        /// <summary>
        /// Produces a single default row, saved under this station with the next row number before
        /// it is returned, so the caller receives an already-saved row.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> result = new List<Row>();

            Row row = new IEC104MasterRow(this, true, true);
            row.Save(this, GetNextRowNo(true), false);

            result.Add(row);

            return result;
        }

        /// <summary>
        /// Checks one row's address range against the ADDRESS upper bound and against every other
        /// child row with the same ASDU value. It never returns true: any conflict is raised as an
        /// exception whose text depends on which side is a profile row, and false means no conflict
        /// was found. overlapWith is assigned just before the throw.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter addParam = (Parameter)row.Parameters["ADDRESS"];
            long addressStart = Convert.ToInt64(addParam.XmlInnerText);
            // The range is inclusive, start plus count minus one: ADDRESS 100 with NPOINTS 10
            // covers 100–109.
            long addressEnd = addressStart + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;
            // The first DisplayList entry of ADDRESS is taken as its TextBoxRange; only its upper
            // bound is checked here.
            TextBoxRange txtrange = (TextBoxRange)addParam.DisplayList[0];

            // Example: with a maximum of 1000, ADDRESS 995 and NPOINTS 10 ends at 1004 and is
            // rejected.
            if (addressEnd > txtrange.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + addressStart + " - " + addressEnd + " " + Resource.exceedstherangeofaddress + " " + txtrange.minRange + " - " + txtrange.maxRange);
            }

            foreach (GenericObject g in ChildList)
            {
                // The type test runs first, so non-row children are skipped before any ASDU
                // lookup; ASDU values are compared as XML text.
                if (g is Row && ((Parameter)g.Parameters["ASDU"]).XmlInnerText == ((Parameter)row.Parameters["ASDU"]).XmlInnerText)
                {
                    // Skips the row being checked when it is already a child, matched by element
                    // key; a row with an empty key is compared against every child.
                    if (!string.IsNullOrEmpty(row.Elementkey) && row.Elementkey == g.Elementkey)
                        continue;

                    long add = Convert.ToInt64(((Parameter)g.Parameters["ADDRESS"]).XmlInnerText);
                    long end = add + Convert.ToInt64(((Parameter)g.Parameters["NPOINTS"]).XmlInnerText) - 1;

                    // The four tests together catch any intersection of the two inclusive ranges,
                    // including containment. Existing 105–120 against new 100–109 matches through
                    // addressEnd 109, and existing 102–104 inside 100–109 matches through add 102.
                    if ((addressStart >= add && addressStart <= end) || (addressEnd >= add && addressEnd <= end) || (add >= addressStart && add <= addressEnd) || (end >= addressStart && end <= addressEnd))
                    {
                        overlapWith = (Row)g;

                        // A profile row colliding with an ordinary mapped row gets a message
                        // naming this station.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + addressStart + " - "
                                 + addressEnd + " " + Resource.overlapswithanalreadyconfiguredrowinthe
                                 + " " + ProtocolName + " " + displayName + " " + Resource.mapping);
                        }

                        // The reverse case, an ordinary row colliding with a profile row, names
                        // that profile row instead.
                        if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " " + addressStart + " - "
                                + addressEnd + " " + Resource.overlapswithanalreadyconfiguredrowinthe
                                + " Profile " + g.displayName + " " + Resource.of + " " + Name
                                + " " + ProtocolName + ".");
                        }

                        // Two rows of the same kind get the generic message showing both ranges.
                        throw new Exception(Resource.theselectedrange + " " + addressStart + " - "
                               + addressEnd + " " + Resource.isoverlappedwithrange + " " + add +
                               " - " + end);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Decides from the source row's basic type alone. A digital input needs at least one IEC
        /// 104 master data type for digital output, and an analog input needs one for analog
        /// output.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes type = mapFromRow.BasicType;
            // count stays 0 for any basic type other than these two inputs, so CanMap returns
            // false for them.
            int count = 0;
            if (type == BasicTypes.DIGITAL_INPUT)
                count = IEC104MasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            else if (type == BasicTypes.ANALOG_INPUT)
                count = IEC104MasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            return count > 0;
        }

        /// <summary>
        /// Reads the parent's TYPE parameter; only the exact XML text "1" counts as TCP, and any
        /// other value disables the connection cells at construction.
        /// </summary>
        private bool isTCPSelected()
        {
            if (((Parameter)Parent.Parameters["TYPE"]).XmlInnerText == "1")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Groups profile rows that pass the row's auto-map display check for destStation, using
        /// the ASDU display text as the grouping value. Other element types are ignored.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> mapTypes =
                new Dictionary<AutoMapItem, List<GenericObject>>();

            // Passing null selects every child of this station, including non-row children, which
            // the ElementType test then filters out.
            if (selectedRows == null)
                selectedRows = ChildList;

            foreach (GenericObject g in selectedRows)
            {
                if (g.ElementType == ElementType.ProfileRow)
                {

                    if (((Row)g).whetherDiaplayInAutoMapForm(destStation))
                    {
                        
                        Parameter param = (Parameter)g.Parameters["ASDU"];
                        bool alreadyAdded = false;
                        // AutoMapItem keys are matched by their ProtocolType text in a linear
                        // scan, so two rows with the same ASDU text join one list even if their
                        // basic types differ.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> kvp in mapTypes)
                        {

                            if (kvp.Key.ProtocolType == param.CellValue)
                            {
                                alreadyAdded = true;
                                kvp.Value.Add(g);
                                break;
                            }
                        }
                        if (!alreadyAdded)
                        {
                            List<GenericObject> list = new List<GenericObject>();
                            list.Add(g);
                            // A new group is created for the first row with a given ASDU text, and
                            // that row's BasicType becomes the group's type.
                            AutoMapItem aMapItem = new AutoMapItem(param.CellValue, ((Row)g).BasicType);
                            mapTypes.Add(aMapItem, list);
                        }
                    }

                }
            }
            return mapTypes;
        }      

        /// <summary>
        /// Returns the XML value of the parent's CHNO parameter when the parent is a channel; it
        /// returns null when the parent is not a channel or has no such parameter. The first CHNO
        /// match wins.
        /// </summary>
        private string getChannelNo(GenericObject parent)
        {
            if (parent.ElementType == ElementType.Channel)
            {
                foreach (Parameter param in parent.Parameters.Values)
                {
                    if (param.Key == "CHNO")
                    {
                        return param.XmlInnerText;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Stores a value in xmlValue, and getXmlValue hands it back unchanged.
        /// </summary>
        public void setXmlValue(string newXmlValue)
        {
            xmlValue = newXmlValue;
        }
        public string getXmlValue()
        {
            return xmlValue;
        }

        /// <summary>
        /// Builds a fresh lookup on each call, keyed 0 and 4. Key 0 holds the full data type list
        /// from IEC104MasterRowDataType, and key 4 holds a two-entry list pairing "False" with "0"
        /// and "True" with "1".
        /// </summary>
        public override Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            Dictionary<int, ArrayList> list = new Dictionary<int, ArrayList>();
            ArrayList certificates = new ArrayList();
            certificates.Add(new ComboBoxRange("False", "0"));
            certificates.Add(new ComboBoxRange("True", "1"));

            list.Add(0, IEC104MasterRowDataType.GetRowDataTypeList());
            list.Add(4, certificates);
            return list;
        }

        /// <summary>
        /// Validates a batch of numbered rows against each other, not against existing children.
        /// Each row is checked against the address upper bound, then compared with the rows already
        /// collected in temp, so every pair is tested once. The first problem throws, naming the
        /// row number, or both numbers for an overlap; false means the batch is consistent.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            Dictionary<int, Row> temp = new Dictionary<int, Row>();
            foreach (KeyValuePair<int, Row> kvp in listObject)
            {
                Parameter param = (Parameter)kvp.Value.Parameters["ADDRESS"];
                TextBoxRange txtrange = (TextBoxRange)param.DisplayList[0];

                long addressStart = Convert.ToInt64(param.XmlInnerText);
                long addressEnd = addressStart + Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                // Only the upper bound is checked, and exceeding it reports an illegal address for
                // that row's key in the batch, for example Row 7.
                if (addressEnd > txtrange.maxRange)
                {
                    throw new Exception(Resource.errorin + " Row " + kvp.Key + " : " + Resource.illegaladdress);
                }

                foreach (KeyValuePair<int, Row> t in temp)
                {
                    // Guards against null entries and against the same row object appearing under
                    // two keys.
                    if (t.Value == null || t.Value == kvp.Value)
                        continue;

                    if (((Parameter)t.Value.Parameters["ASDU"]).XmlInnerText == ((Parameter)kvp.Value.Parameters["ASDU"]).XmlInnerText)
                    {
                        long add = Convert.ToInt64(((Parameter)t.Value.Parameters["ADDRESS"]).XmlInnerText);
                        long end = add + Convert.ToInt64(((Parameter)t.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                        if ((addressStart >= add && addressStart <= end) ||
                            (addressEnd >= add && addressEnd <= end) ||
                            (add >= addressStart && add <= addressEnd) ||
                            (end >= addressStart && end <= addressEnd))
                        {
                            // The current row's key comes first, then the earlier row's, for
                            // example 5,2 when row 5 overlaps row 2.
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + kvp.Key + "," + t.Key);
                        }
                    }
                }
                // A row is added only after passing every check, so later rows are compared
                // against it.
                temp.Add(kvp.Key, kvp.Value);
            }
            return false;
        }

        /// <summary>
        /// Merges imported rows into already-mapped rows. A mapped row and an imported row match
        /// when ASDU, ADDRESS and NPOINTS are all equal, and DBAND, SELREQ and Comments are then
        /// copied from the imported row. Matched mapped rows are returned, and matched imported
        /// rows are removed so the caller is left with only the unmatched ones.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList returnedRows = new ArrayList();
            // This is the same list object as excelRows, not a copy, so the removals below also
            // shrink the caller's excelRows.
            excelRowsToUpdate = excelRows;

            foreach (Row trow in mappedRows)
            {
                // The mapped row's address and count are read once, then compared against each
                // imported row with the same ASDU text.
                long add = Convert.ToInt64(((Parameter)trow.Parameters["ADDRESS"]).XmlInnerText);
                long num = Convert.ToInt64(((Parameter)trow.Parameters["NPOINTS"]).XmlInnerText);
                foreach (Row row in excelRows)
                {
                    if (((Parameter)row.Parameters["ASDU"]).XmlInnerText == ((Parameter)trow.Parameters["ASDU"]).XmlInnerText)
                    {
                        long eRowAdd = Convert.ToInt64(((Parameter)row.Parameters["ADDRESS"]).XmlInnerText);
                        long eRowNum = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);

                        // A match needs an identical start and count, so overlapping but different
                        // ranges such as 100×10 against 100×20 are not merged. SELREQ's display
                        // text is rebuilt through GetDisplayValue because it is a list choice,
                        // while DBAND and Comments copy the XML text straight into the display
                        // value.
                        if (add == eRowAdd && num == eRowNum)
                        {
                            ((Parameter)trow.Parameters["DBAND"]).CellValue = ((Parameter)trow.Parameters["DBAND"]).XmlInnerText = ((Parameter)row.Parameters["DBAND"]).XmlInnerText;
                            ((Parameter)trow.Parameters["SELREQ"]).XmlInnerText = ((Parameter)row.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)trow.Parameters["SELREQ"]).CellValue = ((Parameter)trow.Parameters["SELREQ"]).GetDisplayValue(
                            ((Parameter)trow.Parameters["SELREQ"]).XmlInnerText);
                            ((Parameter)trow.Parameters["Comments"]).CellValue = ((Parameter)trow.Parameters["Comments"]).XmlInnerText = ((Parameter)row.Parameters["Comments"]).XmlInnerText;

                            returnedRows.Add(trow);
                            // Removing from the list being enumerated is followed at once by
                            // break, since continuing a List<T> enumeration after a change throws
                            // InvalidOperationException; each mapped row therefore takes at most
                            // one imported row.
                            excelRowsToUpdate.Remove(row);
                            break;
                        }
                    }
                }
            }
            return returnedRows;
        }
    }
}
