/*
 * Builds a Modbus TCP master node under a parent object and answers the editor's questions about
 * it and its mapping rows. The constructor links the node to its parent, fills a
 * key-to-grid-column table, and then creates 28 Parameter objects keyed by short codes.
 * InitRowColIndexTable must run before InitializeParameters, because every parameter looks up its
 * RowColIndex in that table. ModifyParameter applies one edit and returns the dependent parameters
 * whose state it changed. The two IsRowOverlapped overloads turn each row into an inclusive
 * address range, throwing on a range violation or a collision. One checks a row against the node's
 * existing child rows; the other checks a batch keyed by worksheet row. The remaining overrides
 * add default rows, group profile rows for auto-mapping, give combo lists for spreadsheet columns,
 * and copy spreadsheet values onto matching mapped rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols.TCP;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// A Station for the Modbus TCP master protocol. Its Parameters hold node-level settings, and
    /// its ChildList holds the Row objects that the overlap checks and the poll-period update walk
    /// through.
    /// </summary>
    class ModbusTCPMasterStation : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid column. Visible keys get consecutive columns
        /// starting at 0, and keys with no column hold -1. The table is filled once in the
        /// constructor and read only while InitializeParameters builds the parameters.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Parent is assigned and the node is added to parent.ChildList before InitializeParameters
        /// runs. That order matters because InitializeParameters reads Parent.Parameters["TYPE"]
        /// through isTCPSelected, and it casts Parent.Parent.Parent to Converter for the meter
        /// serial number. The cast throws if the grandparent's parent is not a Converter.
        /// </summary>
        public ModbusTCPMasterStation(GenericObject parent, uint stationNo)
        {
            this.ElementType = GlobalData.ElementType.MasterStation;
            // The protocol type and the display name both come from the global protocol list,
            // looked up under the same protocol string.
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("Modbus_TCP_Master");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("Modbus_TCP_Master");
            // The new element key combines this node's element type, the protocol type and the
            // device id taken from the parent's key, so it depends on the parent's key format.
            String deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, ProtocolType, deviceId);
            this.StationNo = stationNo;
            // For station number 3 this gives the name "Node_3". The Device Name parameter built
            // later uses "Node3", with no underscore, so the two values differ.
            Name = "Node_" + stationNo;
            // displayName starts equal to Name and is the text placed in the overlap error
            // messages further down.
            displayName = this.Name;
            this.Parent = parent;
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// The column counter advances only for visible keys, so the grid order follows the order
        /// of the Add calls. Tracing it gives DIVID 0, IP 1, PN 2, SELTOUT 3, HTOUT 4, RETRIES 5,
        /// OPP 6 and ENENCPT 7. It continues with NADDRESS 8, TIMESYNC 9, SOSETADD 10, TIMEINTERVAL
        /// 11, STATCHNGEVNT 12, DIVSYNC 13, DRPD 14, DIVTYPE 15, MTRLOCCODE 16, MTRLOCDESC 17 and
        /// MTRSLNO 18. Dictionary.Add throws on a repeated key, so each key may appear only once.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int column = 0;
            rowColIndexTable.Add("DIVID", column++);
            rowColIndexTable.Add("IP", column++);
            rowColIndexTable.Add("PN", column++);
            rowColIndexTable.Add("SELTOUT", column++);
            rowColIndexTable.Add("HTOUT", column++);
            rowColIndexTable.Add("RETRIES", column++);
            rowColIndexTable.Add("OPP", column++);
            rowColIndexTable.Add("ENENCPT", column++);
            // CIPHERSUITE is stored as -1 without advancing the counter, so NADDRESS gets column 8
            // rather than 9. Inserting or moving a visible key anywhere in this list shifts the
            // column of every visible key after it.
            rowColIndexTable.Add("CIPHERSUITE", -1);
            rowColIndexTable.Add("NADDRESS", column++);
            rowColIndexTable.Add("TIMESYNC", column++);
            rowColIndexTable.Add("SOSETADD", column++);
            rowColIndexTable.Add("TIMEINTERVAL", column++);
            rowColIndexTable.Add("STATCHNGEVNT", column++);
            rowColIndexTable.Add("DIVSYNC", column++);
            rowColIndexTable.Add("DRPD", column++);
            rowColIndexTable.Add("DIVTYPE", column++);
            rowColIndexTable.Add("MTRLOCCODE", column++);
            rowColIndexTable.Add("MTRLOCDESC", column++);
            rowColIndexTable.Add("MTRSLNO", column++);
            // Every key from here down has no grid column. Each still needs an entry, because
            // InitializeParameters indexes the table for every parameter it creates, and a missing
            // key throws KeyNotFoundException.
            rowColIndexTable.Add("CTout", -1);
            rowColIndexTable.Add("FCW", -1);
            rowColIndexTable.Add("NETDELAY", -1);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("FUNCTYPE", -1);
            rowColIndexTable.Add("CLOCKSYNCOFFSET", -1);
            rowColIndexTable.Add("MANUALOFFSET", -1);
            rowColIndexTable.Add("PASSWORD", -1);

        }
        /// <summary>
        /// Parameters are created in this fixed order. XmlIndex runs from 0 to 27 and XmlNodeName
        /// from "P1" to "P28", so the XML order differs from the grid column order. For example,
        /// DIVID is created last, with XmlIndex 27 and node name "P28", yet it sits in grid column
        /// 0. Each parameter keeps its display text in CellValue and its stored value in
        /// XmlInnerText; for combo boxes, ComboBoxRange pairs the two.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int index = 0;
            // nodeIndex is always one ahead of index, so every parameter's node name is "P"
            // followed by its XmlIndex plus one.
            int nodeIndex = 1;//used for xml node names

            // The parent's TYPE value is read once, here at construction. Header Timeout, Retries,
            // IP address, Port Number, Offline Poll Period, Select Timeout and Enable Encryption
            // take their initial enabled state from it. Changing the parent's TYPE later does not
            // revisit these flags inside this class.
            bool isEditable = isTCPSelected();
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Node Number");
            // The node number is stored only in the XML text; the cell shows an empty string and
            // cannot be edited.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "NODENO";
            this.Parameters.Add("NODENO", param);
            nodeIndex++;


            //----Node State
            param = new Parameter();
            // Node State is fixed at "1" in both cell and XML. It is disabled and has no grid
            // column.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Node State");
            param.XmlInnerText = ("1");
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "NSTATE";
            this.Parameters.Add("NSTATE", param);
            nodeIndex++;

            //----Header Timeout
            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound is 4294967295, the largest unsigned 32-bit value, written as a
            // double. The default of 1000 msec lies inside that range.
            param.DisplayList.Add(new TextBoxRange(0, (double)4.294967295E+9));
            param.IsCellEnabled = isEditable;
            param.IsHeading = false;
            param.HeaderText = ("Header Timeout (0 - 4294967295 msec)");
            param.XmlInnerText = ("1000");
            param.XmlAttributes.Add("Type", "HTOUT");
            param.RowColIndex = rowColIndexTable["HTOUT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "HTOUT";
            this.Parameters.Add("HTOUT", param);
            nodeIndex++;


            //----Retries
            param = new Parameter();
            // Retries defaults to 3, within the allowed range of 0 to 255.
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = isEditable;
            param.IsHeading = false;
            param.HeaderText = ("Retries");
            param.XmlInnerText = ("3");
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = rowColIndexTable["RETRIES"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "RETRIES";
            this.Parameters.Add("RETRIES", param);
            nodeIndex++;

            //----IP Address of remote 
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = isEditable;
            param.IsHeading = false;
            param.HeaderText = ("IP Address of remote");
            param.XmlInnerText = ("0.0.0.0");
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = rowColIndexTable["IP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "IP";
            this.Parameters.Add("IP", param);
            nodeIndex++;


            //----Port Number
            param = new Parameter();
            // 502 is the registered Modbus TCP port. Input is limited to the 16-bit port range 0
            // to 65535.
            param.CellValue = "502";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = isEditable;
            param.IsHeading = false;
            param.HeaderText = ("Port Number");
            param.XmlInnerText = ("502");
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = rowColIndexTable["PN"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "PN";
            this.Parameters.Add("PN", param);
            nodeIndex++;


            //----Connect Timeout
            param = new Parameter();
            // Connect Timeout, First Char Wait and Network Delay are disabled and have no grid
            // column. They still get XML node names, so they are written with their defaults.
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Connect Timeout");
            param.XmlInnerText = ("2");
            param.XmlAttributes.Add("Type", "CTout");
            param.RowColIndex = rowColIndexTable["CTout"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "CTout";
            this.Parameters.Add("CTout", param);
            nodeIndex++;

            //-----First Char Wait
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("First Char Wait");
            param.XmlInnerText = ("1");
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = rowColIndexTable["FCW"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "FCW";
            this.Parameters.Add("FCW", param);

            // The blank line before this increment is only layout; First Char Wait still takes
            // node name "P8".
            nodeIndex++;

            //----Network Delay
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Network Delay (msec)");
            param.XmlInnerText = ("2");
            param.XmlAttributes.Add("Type", "NETDELAY");
            param.RowColIndex = rowColIndexTable["NETDELAY"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "NETDELAY";
            this.Parameters.Add("NETDELAY", param);
            nodeIndex++;

            //----Offline Poll Period
            param = new Parameter();
            // The default poll period of 10 seconds lies within the range 1 to 4294967.
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 4294967));
            param.IsCellEnabled = isEditable;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (1 - 4294967 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "OPP");
            param.RowColIndex = rowColIndexTable["OPP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "OPP";
            this.Parameters.Add("OPP", param);
            nodeIndex++;

            //----Select Timeout
            param = new Parameter();
            // The default of 5 msec lies within the stated range of 1 to 10000.
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = isEditable;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = rowColIndexTable["SELTOUT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "SELTOUT";
            this.Parameters.Add("SELTOUT", param);
            nodeIndex++;

            //----Enable Encryption
            param = new Parameter();
            // The cell shows "False" while the XML holds "0". ModifyParameter converts an XML
            // value back to its display text through GetDisplayValue, using these ComboBoxRange
            // pairs.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = isEditable;
            param.IsHeading = false;
            param.HeaderText = ("Enable Encryption");
            param.XmlInnerText = ("0");
            param.XmlAttributes.Add("Type", "ENENCPT");
            param.RowColIndex = rowColIndexTable["ENENCPT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "ENENCPT";
            this.Parameters.Add("ENENCPT", param);
            nodeIndex++;

            //--- CipherSuites           
            param = new Parameter();
            // Five cipher-suite choices map to XML values "0" to "4", and "0" is the default. The
            // parameter is disabled and has no grid column. ModifyParameter lists it among the
            // changed parameters whenever ENENCPT is edited, but nothing in this class sets its
            // IsCellEnabled to true.
            param.CellValue = "Default Encryption";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Default Encryption", "0"));
            param.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_3DES_EDE_CBC_SHA", "1"));
            param.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_RC4_128_SHA", "2"));
            param.DisplayList.Add(new ComboBoxRange("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", "3"));
            param.DisplayList.Add(new ComboBoxRange("TLS_DH_ANON_WITH_AES_256_CBC_SHA", "4"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Cipher Suite");
            param.XmlInnerText = ("0");
            param.XmlAttributes.Add("Type", "CIPHERSUITE");
            param.RowColIndex = rowColIndexTable["CIPHERSUITE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "CIPHERSUITE";
            this.Parameters.Add("CIPHERSUITE", param);
            nodeIndex++;

            //--- Password           
            param = new Parameter();
            // Password starts empty, is disabled, and has no grid column.
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Password");
            param.XmlInnerText = (String.Empty);
            param.XmlAttributes.Add("Type", "PASSWORD");
            param.RowColIndex = rowColIndexTable["PASSWORD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "PASSWORD";
            this.Parameters.Add("PASSWORD", param);
            nodeIndex++;

            //----Node address 
            param = new Parameter();
            // Node Address is always enabled, whatever the parent's TYPE is. It defaults to 1
            // within the range 1 to 254.
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 254));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = ("Node Address (1-254)");
            param.XmlInnerText = ("1");
            param.XmlAttributes.Add("Type", "NADDRESS");
            param.RowColIndex = rowColIndexTable["NADDRESS"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "NADDRESS";
            this.Parameters.Add("NADDRESS", param);
            nodeIndex++;

            //----Enable Time Synchronization
            param = new Parameter();
            // Time synchronization starts off, with XML "0". SOSETADD, TIMEINTERVAL and DIVSYNC
            // are therefore created disabled to match. ModifyParameter re-enables them when this
            // value changes. The True option is listed before False, so the list order does not
            // follow the XML values.
            param.CellValue = ("False");
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = ("Enable Time Synchronization");
            param.XmlInnerText = ("0");
            param.XmlAttributes.Add("Type", "TIMESYNC");
            param.RowColIndex = rowColIndexTable["TIMESYNC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "TIMESYNC";
            this.Parameters.Add("TIMESYNC", param);
            nodeIndex++;

            //----Word Address
            param = new Parameter();
            // Starting Offset Address begins disabled. Its enabled state is driven by both
            // TIMESYNC and DIVSYNC in ModifyParameter. Input is limited to 0 to 65525.
            param.CellValue = ("0");
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65525));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Starting Offset Address (0 - 65525)");
            param.XmlInnerText = ("0");
            param.XmlAttributes.Add("Type", "SOSETADD");
            param.RowColIndex = rowColIndexTable["SOSETADD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "SOSETADD";
            this.Parameters.Add("SOSETADD", param);
            nodeIndex++;


            //----Time Interval
            param = new Parameter();
            // The interval defaults to 60 seconds and begins disabled. ModifyParameter enables it
            // only while TIMESYNC holds "1".
            param.CellValue = ("60");
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 4294967));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Time Synchronization Interval (1 – 4294967 sec)");
            param.XmlInnerText = ("60");
            param.XmlAttributes.Add("Type", "TIMEINTERVAL");
            param.RowColIndex = rowColIndexTable["TIMEINTERVAL"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "TIMEINTERVAL";
            this.Parameters.Add("TIMEINTERVAL", param);
            nodeIndex++;


            //----Clock / Sync Offset
            param = new Parameter();
            // The three offset modes map to XML values "0" to "2". This parameter has no grid
            // column, but it is enabled.
            param.CellValue = ("Disable Offset");
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable Offset", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable Manual", "1"));
            param.DisplayList.Add(new ComboBoxRange("Enable Automatic", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = ("Propagation Delay");
            param.XmlInnerText = ("0");
            param.XmlAttributes.Add("Type", "CLOCKSYNCOFFSET");
            param.RowColIndex = rowColIndexTable["CLOCKSYNCOFFSET"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "CLOCKSYNCOFFSET";
            this.Parameters.Add("CLOCKSYNCOFFSET", param);
            nodeIndex++;

            //----Manual Offset
            param = new Parameter();
            // Manual Offset is disabled and has no grid column. Nothing in this class changes its
            // enabled state, including an edit of CLOCKSYNCOFFSET.
            param.CellValue = ("0");
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Manual Offset");
            param.XmlInnerText = ("0");
            param.XmlAttributes.Add("Type", "MANUALOFFSET");
            param.RowColIndex = rowColIndexTable["MANUALOFFSET"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "MANUALOFFSET";
            this.Parameters.Add("MANUALOFFSET", param);
            nodeIndex++;

            //----Event on Quality Change
            param = new Parameter();
            // The two event options map to XML "0" and "1", with "0" as the default.
            param.CellValue = ("External triggered only");
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
            param.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = ("Event on Quality Change");
            param.XmlInnerText = ("0");
            param.XmlAttributes.Add("Type", "STATCHNGEVNT");
            param.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "STATCHNGEVNT";
            this.Parameters.Add("STATCHNGEVNT", param);
            nodeIndex++;

            //----Device Specific Time Sync			
            param = new Parameter();
            // Device Specific Time Sync begins disabled. ModifyParameter enables it when TIMESYNC
            // is set to any value other than "0", and an edit to this parameter toggles SOSETADD.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = ("Device Specific Time Sync");
            param.XmlInnerText = ("0");
            param.XmlAttributes.Add("Type", "DIVSYNC");
            param.RowColIndex = rowColIndexTable["DIVSYNC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "DIVSYNC";
            this.Parameters.Add("DIVSYNC", param);
            nodeIndex++;

            //----Disturbance Poll Period			
            param = new Parameter();
            // The disturbance poll period is entered in seconds. ModifyParameter multiplies it by
            // 1000 and writes the result into the poll period of a "Disturbance Record" profile
            // row. For example, a value of 5 becomes "5000".
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;

            param.IsHeading = false;
            param.HeaderText = ("Disturbance Poll Period (sec)");
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DRPD");
            param.RowColIndex = rowColIndexTable["DRPD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "DRPD";
            this.Parameters.Add("DRPD", param);
            nodeIndex++;

            //----Device Type			
            param = new Parameter();
            // Device Type has two choices, with XML values "0" and "1"; "0" (None) is the default.
            param.CellValue = "None";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("None", "0"));
            param.DisplayList.Add(new ComboBoxRange("GE F650", "1"));

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Type";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIVTYPE");
            param.RowColIndex = rowColIndexTable["DIVTYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "DIVTYPE";
            this.Parameters.Add("DIVTYPE", param);
            nodeIndex++;

            //------Meter Location Code
            param = new Parameter();
            param.CellValue = ("");
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = ("Meter Location Code");
            // The XML text is copied from the just-set empty cell value, so both start empty.
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MTRLOCCODE");
            param.RowColIndex = rowColIndexTable["MTRLOCCODE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "MTRLOCCODE";
            this.Parameters.Add("MTRLOCCODE", param);
            nodeIndex++;

            //------Meter Location Description
            param = new Parameter();
            param.CellValue = ("");
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = ("Meter Location Description");
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MTRLOCDESC");
            param.RowColIndex = rowColIndexTable["MTRLOCDESC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "MTRLOCDESC";
            this.Parameters.Add("MTRLOCDESC", param);
            nodeIndex++;

            //------Meter Serial Number
            param = new Parameter();
            // Each new node takes the next meter serial number from the Converter three parent
            // levels up, so building a node advances that sequence. The value is then copied
            // unchanged into the XML text.
            param.CellValue = ((Converter)Parent.Parent.Parent).getNextMeterSlNo();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = ("Meter serial number");
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "MTRSLNO");
            param.RowColIndex = rowColIndexTable["MTRSLNO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "MTRSLNO";
            this.Parameters.Add("MTRSLNO", param);
            nodeIndex++;

            // The device name is built last, so it gets XmlIndex 27 and node name "P28" while it
            // sits in grid column 0. For station number 3, both the cell and the XML hold "Node3".
            param = new Parameter();
            param.Key = "DIVID";
            param.CellValue = "Node" + StationNo;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device Name";
            param.XmlInnerText = "Node" + StationNo;
            param.XmlAttributes.Add("Type", "DIVID");
            param.RowColIndex = rowColIndexTable["DIVID"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + nodeIndex;
            param.Key = "DIVID";
            this.Parameters.Add("DIVID", param);
            nodeIndex++;
        }
        #region Methods - public
        /// <summary>
        /// A DIVID edit is validated outside LOAD mode. When validation fails, the method returns
        /// false before anything is stored. In LOAD mode the check is skipped entirely, so a loaded
        /// device name is kept as given. Every other key is stored without validation.
        /// changedParamList starts empty and collects the dependent parameters that the editor must
        /// refresh. The method returns true for every path that reaches the store.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            bool requireValidate;
            if ((param.Key == "DIVID"))
            {
                requireValidate = true;
                // requireValidate is cleared for LOAD, but the call below runs only outside LOAD
                // mode. When validateDivId is called, it therefore always receives true.
                if (mode == UpdateType.LOAD)
                {
                    requireValidate = false;
                }
                if ((mode != UpdateType.LOAD))
                {
                    if (!validateDivId(newXmlValue, requireValidate))
                    {
                        return false;
                    }
                }
            }

            // The display text is derived from the new XML value. For example, ENENCPT set to "1"
            // shows "True", matching the ComboBoxRange pairs.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            //Handling Timesync Parameters
            if (param.Key == "TIMESYNC")
            {
                Parameter timesyncPeriodParameter = (Parameter)Parameters["SOSETADD"];
                Parameter timeIntervalParameter = (Parameter)Parameters["TIMEINTERVAL"];

                // Both parameters are enabled only for the exact value "1"; any other value
                // disables both. Both are always reported as changed, even when their enabled
                // state stays the same.
                timesyncPeriodParameter.IsCellEnabled = timeIntervalParameter.IsCellEnabled = (newXmlValue == "1");
                changedParamList.Add(timesyncPeriodParameter);
                changedParamList.Add(timeIntervalParameter);
            }            
            //Handling Encryption Parameter
            if (param.Key == "ENENCPT")
            {
                // An encryption change only reports the cipher-suite parameter as changed. Its
                // value and enabled state are left as they are.
                Parameter CipherParameter = (Parameter)Parameters["CIPHERSUITE"];
                changedParamList.Add(CipherParameter);
            }
            //Handling Device Specific Time Sync
            if (param.Key == "TIMESYNC")
            {
                Parameter dsyncParameter = (Parameter)Parameters["DIVSYNC"];
                // This second TIMESYNC block tests for "0" rather than "1". A value other than "0"
                // or "1" would therefore enable DIVSYNC while the first block disables SOSETADD
                // and TIMEINTERVAL.
                if (newXmlValue == "0")
                {
                    dsyncParameter.IsCellEnabled = false;
                }
                else
                {
                    dsyncParameter.IsCellEnabled = true;
                }

                changedParamList.Add(dsyncParameter);
            }


            //Handling Device Specific Time Sync
            if (param.Key == "DIVSYNC")
            {
                // DIVSYNC set to "1" disables SOSETADD, and any other value enables it, whatever
                // TIMESYNC holds. The last edit therefore decides the state. For example, TIMESYNC
                // "1" enables SOSETADD, and a later DIVSYNC "1" disables it again.
                Parameter timeSyncParam = (Parameter)Parameters["SOSETADD"];
                if (newXmlValue == "1")
                {
                    timeSyncParam.IsCellEnabled = false;
                }
                else
                {
                    timeSyncParam.IsCellEnabled = true;
                }

                changedParamList.Add(timeSyncParam);
            }
            // when station dpd got modified ,corresponding disturbance rows' poll period needs to be changed.
            if (param.Key == "DRPD")
            {
                // Only profile rows are examined, and the first one whose OT display text is
                // "Disturbance Record" is updated. The break stops after that row, so a second
                // such row keeps its old period. Each profile row must carry "OT" and "PC"
                // parameters. Convert.ToInt32 throws FormatException if the stored period text is
                // not numeric.
                foreach (GenericObject child in this.ChildList)
                {
                    if (child.ElementType == ElementType.ProfileRow)
                    {
                        Parameter oType = (Parameter)child.Parameters["OT"];
                        Parameter pollPeriod = (Parameter)child.Parameters["PC"];
                        if (oType.CellValue.Equals("Disturbance Record"))
                        {
                            // The cell value was set from GetDisplayValue a few steps earlier. For
                            // this text box both texts end up holding the seconds value times
                            // 1000; for example, 12 gives "12000".
                            pollPeriod.CellValue = Convert.ToString(Convert.ToInt32(param.CellValue) * 1000);
                            pollPeriod.XmlInnerText = Convert.ToString(Convert.ToInt32(param.XmlInnerText) * 1000);
                            changedParamList.Add(pollPeriod);
                            break;
                        }
                    }

                }
            }
            return true;
        }

        /// <summary>
        /// Creates two rows in a fixed order: a diagnostic row first, then a disturbance-point row.
        /// Each is constructed, saved with a number from GetNextRowNo(true), and collected. The
        /// caller receives them in creation order.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            List<Row> rows = new List<Row>();
            Row row = null;
            RowType rowType = RowType.NORMAL;
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                {
                    rowType = RowType.DIAGNOSTIC;
                }
                else if (i == 1)
                {
                    rowType = RowType.DISTRBNCEPOINT;
                }
                // Default rows pass true for both trailing constructor flags. The Z-loop rows
                // below pass false for the first one.
                row = new ModbusTCPMasterRow(this, rowType, true,true);
                row.Save(this, GetNextRowNo(true), false);
                rows.Add(row);
            }
            return rows;
        }
        /// <summary>
        /// Creates an R row and then an X row for the Z-loop. For each, the steps run in this
        /// order: Save with the next row number, then master-specific parameters, then logic
        /// parameters for this node, then the point alias name.
        /// </summary>
        public override List<Row> addDefaultZloopRows()
        {
            RowType rowType = RowType.NORMAL;
            List<Row> rows = new List<Row>();
            for (int i = 0; i < 2; i++)
            {
                if (i == 0)
                    rowType = RowType.ZLOOPR;
                else if (i == 1)
                    rowType = RowType.ZLOOPX;

                Row row = new ModbusTCPMasterRow(this, rowType,false,true);
                row.Save(this, GetNextRowNo(true), false);
                row.addMasterSpecificParameters();
                row.addLogicParameters(this, true);
                row.savePointAliasName();
                rows.Add(row);
            }
            return rows;
        }
        /// <summary>
        /// Throws rather than returning true: on an overlap it sets overlapWith and throws with a
        /// message, so a normal return is always false with overlapWith null. The first phase sizes
        /// the row in register units and rejects it if it passes the Start parameter's upper bound.
        /// The second phase compares it only with sibling rows of the same kind. For register
        /// functions, both rows are first converted to bit positions so that bit-packed rows can
        /// share a register.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            // The number of bits per register, used to turn a 1-based register address into a bit
            // position. For example, register 3 becomes bit (3 - 1) * 16 = 32.
            int incrhdr = 16;
            Parameter startParam = (Parameter)row.Parameters["Start"];
            // The first display-list entry of Start must be a TextBoxRange. Its maxRange is the
            // highest address allowed, and the first phase checks against it.
            TextBoxRange temp_address_range = ((TextBoxRange)startParam.DisplayList[0]);
            long startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
            // This default end, start plus point count minus one, is replaced by one of the
            // branches below before it is used.
            long endAddress_int = ((startAddress_int + Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText)) - 1);
            long startAddress_ext = -1;
            long endAddress_ext = -1;
            // GetMultiplyFactor gives the registers taken per point. For example, a "Float" format
            // gives 2, "Double" gives 4, and any Single Indications row gives 1.
            int intMultiplicationFactor = GetMultiplyFactor(((Parameter)row.Parameters["OT"]).XmlInnerText, ((Parameter)row.Parameters["Format"]).XmlInnerText);

            if ((((Parameter)row.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI") ||
                (((Parameter)row.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands"))
            {
                // Bit-packed formats need ceil((NPOINTS + STRTBIT - 1) / 16) registers. With
                // NPOINTS 20 and STRTBIT 1, the numerator is 20, so count is 1 and remainder is 4;
                // two registers give, for start 10 and a factor of 1, an end of 11. With NPOINTS
                // 16 and STRTBIT 1, the remainder is 0, so a single register ends at 10.
                int count = (Convert.ToInt32(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText) - 1) / 16;
                int remainder = (Convert.ToInt32(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText) - 1) % 16;
                if (remainder == 0)
                {
                    endAddress_int = startAddress_int + count * intMultiplicationFactor - 1;
                }
                else
                    endAddress_int = startAddress_int + ((count + 1) * intMultiplicationFactor) - 1;
            }
            else if (((Parameter)row.Parameters["OT"]).XmlInnerText == "String")
            {
                if (((Parameter)row.Parameters["OT"]).XmlInnerText == "String")
                {
                    // Strings pack two characters per register, rounding up. Five characters need
                    // 3 registers, so a start of 100 ends at 102.
                    intMultiplicationFactor = 1;
                    int noChars = Convert.ToInt32(((Parameter)row.Parameters["NCHARS"]).XmlInnerText);
                    int numberOfRegisters = 0;
                    if (noChars % 2 == 0)
                        numberOfRegisters = noChars / 2;
                    else
                        numberOfRegisters = (noChars / 2) + 1;
                    endAddress_int = startAddress_int + (numberOfRegisters * intMultiplicationFactor) - 1;
                }
            }
            else
                endAddress_int = (startAddress_int + ( Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor ) -1);

            // Only the upper bound is tested here. The exception text joins the resource phrases
            // with the computed range and the allowed range.
            if ((endAddress_int) > temp_address_range.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + startAddress_int + " - " + endAddress_int + " " + Resource.exceedstherangeofaddress + " " + temp_address_range.minRange + " - " + temp_address_range.maxRange);
            }
            foreach (GenericObject modbusrow in this.ChildList)
            {
                // Non-Row children and the row being checked (compared by reference) are skipped.
                // This lets the check be rerun for a row that is already in ChildList.
                if (!(modbusrow is Row) || (modbusrow == row))
                    continue;
                // Both flags must be set before any comparison is made. A sibling that matches on
                // object type but not on function type is therefore never compared.
                bool hasExtended = false;
                bool hasIncrext = false;

                // && binds tighter than ||, so this matches when both rows are Single Indications
                // or both are Single Commands. The row's range is reset here to one address per
                // point, because the first phase may have widened it.
                if ((((Parameter)modbusrow.Parameters["OT"]).XmlInnerText == "Single Indications") && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Indications") ||
                    (((Parameter)modbusrow.Parameters["OT"]).XmlInnerText == "Single Commands") && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Single Commands"))
                {
                    startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                    endAddress_int = startAddress_int + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1);
                    hasIncrext = true;

                    // A sibling range is built only when both rows use the same one of these four
                    // coil or discrete-input functions. Otherwise hasExtended stays false and the
                    // sibling is ignored.
                    if (((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Read Coil Status") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Coil Status")) ||
                        ((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs")) ||
                        ((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Force Single Coil") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Coil")) ||
                        ((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Force Multiple Coils") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Coils")))
                    {

                        intMultiplicationFactor = 1;
                        startAddress_ext = Convert.ToInt64(((Parameter)modbusrow.Parameters["Start"]).XmlInnerText);
                        endAddress_ext = startAddress_ext + (Convert.ToInt64(((Parameter)modbusrow.Parameters["NPOINTS"]).XmlInnerText) * (intMultiplicationFactor) - 1);
                        hasExtended = true;
                    }
                }
                if ((((Parameter)modbusrow.Parameters["OT"]).XmlInnerText == "Double Indications") && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Indications") ||
                    (((Parameter)modbusrow.Parameters["OT"]).XmlInnerText == "Double Commands") && (((Parameter)row.Parameters["OT"]).XmlInnerText == "Double Commands"))
                {
                    // Double points take two addresses each. For example, start 5 with 3 points
                    // covers 5 to 10, and the sibling's range uses the same factor.
                    intMultiplicationFactor = 2;
                    startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                    endAddress_int = startAddress_int + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * (intMultiplicationFactor) - 1);
                    hasIncrext = true;

                    if (((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Read Coil Status") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Coil Status")) ||
                        ((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs")) ||
                        ((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Force Single Coil") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Coil")) ||
                        ((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Force Multiple Coils") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Coils")))
                    {

                        startAddress_ext = Convert.ToInt64(((Parameter)modbusrow.Parameters["Start"]).XmlInnerText);
                        endAddress_ext = startAddress_ext + (Convert.ToInt64(((Parameter)modbusrow.Parameters["NPOINTS"]).XmlInnerText) * (intMultiplicationFactor) - 1);
                        hasExtended = true;
                    }
                }
                // Register functions are compared in bit units. The row's range is computed first,
                // from its own Format, then the sibling's from its Format. A Float at register 3
                // with 2 points covers bits (3 - 1) * 16 = 32 up to 32 + 2 * 2 * 16 - 1 = 95,
                // which is registers 3 to 6.
                if ((((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Read Holding Register") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                    (((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Read Input Register") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Read Input Register") ||
                    (((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Force Single Register") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Single Register") ||
                    (((Parameter)modbusrow.Parameters["FT"]).XmlInnerText == "Force Multiple Registers") && (((Parameter)row.Parameters["FT"]).XmlInnerText == "Force Multiple Registers"))
                {

                    if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Double")
                    {
                        intMultiplicationFactor = 4;
                        startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                        startAddress_int = ((startAddress_int - 1) * incrhdr);
                        endAddress_int = (startAddress_int + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                        hasIncrext = true;
                    }
                    else if ((((Parameter)row.Parameters["Format"]).XmlInnerText == "Float") ||
                         (((Parameter)row.Parameters["Format"]).XmlInnerText == "Float2-Registers(lsw-msw)") ||
                         (((Parameter)row.Parameters["Format"]).XmlInnerText == "Signed 32 bit(msw-lsw)") ||
                         (((Parameter)row.Parameters["Format"]).XmlInnerText == "Signed 32 bit(lsw-msw)") ||
                         (((Parameter)row.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)") ||
                         (((Parameter)row.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(lsw-msw)") ||
                         (((Parameter)row.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(msw-lsw)"))
                    {
                        intMultiplicationFactor = 2;
                        startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                        startAddress_int = ((startAddress_int - 1) * incrhdr);
                        endAddress_int = (startAddress_int + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                        hasIncrext = true;
                    }
                    else if ((((Parameter)row.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI") ||
                        (((Parameter)row.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands"))
                    {
                        // STRTBIT is 1-based here. Register 3, STRTBIT 5 and 4 points start at bit
                        // 32 + 5 - 1 = 36 and end at bit 39.
                        Int64 noOfPoints = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);
                        Int64 startBit = Convert.ToInt64(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText);
                        startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                        startAddress_int = ((startAddress_int - 1) * incrhdr) + startBit - 1;
                        endAddress_int = (startAddress_int + noOfPoints - 1);
                        hasIncrext = true;
                    }
                    else if (((Parameter)row.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to DI")
                    {
                        // Each DI point takes two bits, and STRTBIT is added without subtracting
                        // one. Register 3, STRTBIT 2 and 3 points start at bit 34 and end at bit
                        // 34 + 6 - 1 = 39.
                        intMultiplicationFactor = 2;
                        Int64 noOfPoints = Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor;
                        Int64 startBit = Convert.ToInt64(((Parameter)row.Parameters["STRTBIT"]).XmlInnerText);
                        startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                        startAddress_int = ((startAddress_int - 1) * incrhdr) + startBit;
                        endAddress_int = (startAddress_int + noOfPoints - 1);
                        hasIncrext = true;
                    }
                    else if (((Parameter)row.Parameters["OT"]).XmlInnerText == "String")
                    {
                        // A string at register 3 with 5 characters takes 3 registers, covering
                        // bits 32 to 32 + 3 * 16 - 1 = 79.
                        intMultiplicationFactor = 1;
                        startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                        startAddress_int = (startAddress_int - 1) * incrhdr;
                        int noChars = Convert.ToInt32(((Parameter)row.Parameters["NCHARS"]).XmlInnerText);
                        int numberOfRegisters = 0;
                        if (noChars % 2 == 0)
                            numberOfRegisters = noChars / 2;
                        else
                            numberOfRegisters = (noChars / 2) + 1;
                        endAddress_int = startAddress_int + (numberOfRegisters * intMultiplicationFactor * incrhdr) - 1;
                        hasIncrext = true;
                    }
                    else
                    {
                        // Any other format takes one full register per point. Register 3 with 2
                        // points covers bits 32 to 63.
                        intMultiplicationFactor = 1;
                        startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                        startAddress_int = (startAddress_int - 1) * incrhdr;
                        endAddress_int = (startAddress_int + (Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                        hasIncrext = true;
                    }
                    // The sibling's range is computed with the same rules as the row's, branch for
                    // branch, so both sides are in the same units before the comparison.
                    if (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Double")
                    {
                        intMultiplicationFactor = 4;
                        startAddress_ext = Convert.ToInt64(((Parameter)modbusrow.Parameters["Start"]).XmlInnerText);
                        startAddress_ext = ((startAddress_ext - 1) * (incrhdr));
                        endAddress_ext = (startAddress_ext + (Convert.ToInt64(((Parameter)modbusrow.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                        hasExtended = true;
                    }
                    else if ((((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Float") ||
                        (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Float2-Registers(lsw-msw)") ||
                        (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Signed 32 bit(msw-lsw)") ||
                        (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Signed 32 bit(lsw-msw)") ||
                        (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)") ||
                        (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(lsw-msw)") ||
                        (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(msw-lsw)"))
                    {
                        intMultiplicationFactor = 2;
                        startAddress_ext = Convert.ToInt64(((Parameter)modbusrow.Parameters["Start"]).XmlInnerText);
                        startAddress_ext = ((startAddress_ext - 1) * (incrhdr));
                        endAddress_ext = (startAddress_ext + (Convert.ToInt64(((Parameter)modbusrow.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                        hasExtended = true;
                    }
                    else if ((((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI") ||
                        (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands"))
                    {
                        Int64 noOfPoints = Convert.ToInt64(((Parameter)modbusrow.Parameters["NPOINTS"]).XmlInnerText);
                        Int64 startBit = Convert.ToInt64(((Parameter)modbusrow.Parameters["STRTBIT"]).XmlInnerText);
                        startAddress_ext = Convert.ToInt64(((Parameter)modbusrow.Parameters["Start"]).XmlInnerText);
                        startAddress_ext = ((startAddress_ext - 1) * incrhdr) + startBit - 1;
                        endAddress_ext = (startAddress_ext + noOfPoints - 1);
                        hasExtended = true;
                    }
                    else if (((Parameter)modbusrow.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to DI")
                    {
                        intMultiplicationFactor = 2;
                        Int64 noOfPoints = Convert.ToInt64(((Parameter)modbusrow.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor;
                        Int64 startBit = Convert.ToInt64(((Parameter)modbusrow.Parameters["STRTBIT"]).XmlInnerText);
                        startAddress_ext = Convert.ToInt64(((Parameter)modbusrow.Parameters["Start"]).XmlInnerText);
                        startAddress_ext = ((startAddress_ext - 1) * incrhdr) + startBit;
                        endAddress_ext = (startAddress_ext + noOfPoints - 1);
                        hasExtended = true;
                    }
                    else if (((Parameter)modbusrow.Parameters["OT"]).XmlInnerText == "String")
                    {
                        intMultiplicationFactor = 1;
                        startAddress_ext = Convert.ToInt64(((Parameter)modbusrow.Parameters["Start"]).XmlInnerText);
                        startAddress_ext = (startAddress_ext - 1) * (incrhdr);
                        int noChars = Convert.ToInt32(((Parameter)modbusrow.Parameters["NCHARS"]).XmlInnerText);
                        int numberOfRegisters = 0;
                        if (noChars % 2 == 0)
                            numberOfRegisters = noChars / 2;
                        else
                            numberOfRegisters = (noChars / 2) + 1;
                        endAddress_ext = startAddress_ext + (numberOfRegisters * intMultiplicationFactor * incrhdr) - 1;
                        hasExtended = true;
                    }
                    else
                    {
                        intMultiplicationFactor = 1;
                        startAddress_ext = Convert.ToInt64(((Parameter)modbusrow.Parameters["Start"]).XmlInnerText);
                        startAddress_ext = (startAddress_ext - 1) * (incrhdr);
                        endAddress_ext = (startAddress_ext + (Convert.ToInt64(((Parameter)modbusrow.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                        hasExtended = true;
                    }
                }
                // The ranges are inclusive. The four tests cover either range starting or ending
                // inside the other. For example, bits 32 to 95 and 80 to 100 collide, because 80
                // falls within 32 to 95.
                if (hasExtended && hasIncrext)
                {
                    if ((startAddress_int >= startAddress_ext && startAddress_int <= endAddress_ext) ||
                         (endAddress_int >= startAddress_ext && endAddress_int <= endAddress_ext) ||
                        (startAddress_ext >= startAddress_int && startAddress_ext <= endAddress_int) ||
                         (endAddress_ext >= startAddress_int && endAddress_ext <= endAddress_int))
                    {
                        // overlapWith is set just before the throw. The message depends on which
                        // side is a profile row: a profile row hitting a mapping row, a mapping
                        // row hitting a profile row, or two of the same kind.
                        overlapWith = ((Row)modbusrow);
                        if ((row.IsProfileRow) && (!overlapWith.IsProfileRow))
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + ProtocolName + " " + displayName + " Mapping.");
                        }
                        else if ((!row.IsProfileRow) && (overlapWith.IsProfileRow))
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " Profile " + modbusrow.Name + " of " + displayName + " " + ProtocolName + ".");

                        }
                        else
                        {
                            throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                        }
                    }

                }

            }
            return false;
        }
        /// <summary>
        /// The Single object types are tested first, so they return 1 even when the Format is
        /// "Double". Double object types and the listed 32-bit or float formats return 2, "Double"
        /// returns 4, and anything else returns 1. For example, Single Commands with Format
        /// "Double" returns 1.
        /// </summary>
        private int GetMultiplyFactor(string oTType, string format)
        {
            int intMultiplicationFactor = 1;
            if ((oTType == "Single Indications") || (oTType == "Single Commands"))
            {
                intMultiplicationFactor = 1;
            }
            else if ((oTType == "Double Indications") || (oTType == "Double Commands") ||
                    (format == "Float") || (format == "Float2-Registers(lsw-msw)") ||
                    (format == "Signed 32 bit(lsw-msw)") || (format == "Signed 32 bit(msw-lsw)") ||
                    (format == "Unsigned 32 bit(lsw-msw)") || (format == "Unsigned 32 bit(msw-lsw)") ||
                    (format == "Unsigned 32 bit (msw-lsw)"))
            {
                intMultiplicationFactor = 2;
            }
            else if ((format == "Double"))
            {
                intMultiplicationFactor = 4;
            }
            return intMultiplicationFactor;
        }
        /// <summary>
        /// A source row can be mapped when this protocol offers at least one row data type of the
        /// matching output kind. Digital inputs are checked against the digital output types, and
        /// analog inputs against the analog output types. Any other basic type leaves count at 0
        /// and returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes basicType = mapFromRow.BasicType;
            int count = 0;


            if (basicType == BasicTypes.DIGITAL_INPUT)
            {
                count = ModbusTCPMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (basicType == BasicTypes.ANALOG_INPUT)
            {
                count = ModbusTCPMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }

            return (count > 0);
        }
        #endregion


        #region Methods - private
        /// <summary>
        /// Returns true only when the parent's TYPE parameter holds the XML value "1". The result
        /// decides the initial enabled state of several node parameters.
        /// </summary>
        private bool isTCPSelected()
        {
            if (((Parameter)this.Parent.Parameters["TYPE"]).XmlInnerText == "1")
            {
                return true;
            }
            return false;
        }


        #endregion
        /// <summary>
        /// Groups the profile rows that should appear on the auto-map form for destStation, keyed
        /// by their OT display text. A null selection falls back to every child of this node. Rows
        /// of any other element type are ignored.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> protocolTypesDictionary = new Dictionary<AutoMapItem, List<GenericObject>>();
            if (selectedRows == null)
                selectedRows = ChildList;
            foreach (GenericObject obj in selectedRows)
            {
                if (obj.ElementType == ElementType.ProfileRow)
                {
                    if (((Row)obj).whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter OType = (Parameter)obj.Parameters["OT"];
                        bool contain = false;
                        // The lookup compares ProtocolType with the OT text by linear search
                        // instead of using the dictionary key. The first row of each OT value
                        // fixes the group's BasicType, and later rows with the same OT join that
                        // group.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> kvp in protocolTypesDictionary)
                        {
                            if (kvp.Key.ProtocolType == OType.CellValue)
                            {
                                contain = true;
                                kvp.Value.Add(obj);
                                break;
                            }
                        }
                        if (!contain)
                        {
                            List<GenericObject> rows = new List<GenericObject>();
                            rows.Add(obj);
                            AutoMapItem autoMapItem = new AutoMapItem(OType.CellValue, ((Row)obj).BasicType);
                            protocolTypesDictionary.Add(autoMapItem, rows);
                        }
                    }
                }
            }
            return protocolTypesDictionary;
        }

        /// <summary>
        /// Builds combo lists keyed by spreadsheet column number. Columns 0, 1 and 2 come from the
        /// row data-type helper; column 8 gets a fixed list of scale factors from 100 down to
        /// 0.0001; column 13 gets the three command modes.
        /// </summary>
        public override Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            Dictionary<int, ArrayList> excelcomboTable = new Dictionary<int, ArrayList>();
            ArrayList temparrlist = new ArrayList();

            excelcomboTable.Add(0, ModbusTCPMasterRowDataType.GetRowDataTypeList());
            excelcomboTable.Add(1, ModbusTCPMasterRowDataType.GetExcelFunctionTypeList());
            excelcomboTable.Add(2, ModbusTCPMasterRowDataType.GetExcelFormatTypeList());
            temparrlist.Add(new ComboBoxRange("100"));
            temparrlist.Add(new ComboBoxRange("1"));
            temparrlist.Add(new ComboBoxRange("0.1"));
            temparrlist.Add(new ComboBoxRange("0.01"));
            temparrlist.Add(new ComboBoxRange("0.001"));
            temparrlist.Add(new ComboBoxRange("0.0001"));
            excelcomboTable.Add(8, temparrlist);

            temparrlist = new ArrayList();
            temparrlist.Add(new ComboBoxRange("False", "0"));
            temparrlist.Add(new ComboBoxRange("True", "1"));
            // Columns 9, 11 and 12 receive the same ArrayList instance. Changing the list for one
            // of them changes it for all three, which is why a fresh list is created before column
            // 13 is filled.
            excelcomboTable.Add(9, temparrlist);
            excelcomboTable.Add(11, temparrlist);

            excelcomboTable.Add(12, temparrlist);
            temparrlist = new ArrayList();
            temparrlist.Add(new ComboBoxRange("Latch", "0"));
            temparrlist.Add(new ComboBoxRange("Pulse", "1"));
            temparrlist.Add(new ComboBoxRange("Copy from Slave", "2"));
            excelcomboTable.Add(13, temparrlist);
            return excelcomboTable;
        }
        /// <summary>
        /// Checks a batch of rows keyed by worksheet row number. Each row is first sized and
        /// range-checked, then compared with the rows already processed, so every pair is compared
        /// once, in enumeration order. It throws on the first problem and otherwise returns false.
        /// The first-phase sizing here has no string branch, so a string row is sized by NPOINTS
        /// times its factor.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            Dictionary<int, Row> listCompleted = new Dictionary<int, Row>();
            foreach (KeyValuePair<int, Row> kvp in listObject)
            {
                int incrhdr = 16;
                Parameter startParam = (Parameter)kvp.Value.Parameters["Start"];
                TextBoxRange temp_address_range = ((TextBoxRange)startParam.DisplayList[0]);
                long startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                long endAddress_int = (startAddress_int + Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) - 1);
                long startAddress_ext = -1;
                long endAddress_ext = -1;
                int intMultiplicationFactor = GetMultiplyFactor(((Parameter)kvp.Value.Parameters["OT"]).XmlInnerText, ((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText);
                if ((((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI") ||
                    (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands"))
                {
                    int count = (Convert.ToInt32(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)kvp.Value.Parameters["STRTBIT"]).XmlInnerText) - 1) / 16;
                    int remainder = (Convert.ToInt32(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) + Convert.ToInt32(((Parameter)kvp.Value.Parameters["STRTBIT"]).XmlInnerText) - 1) % 16;
                    if (remainder == 0)
                    {
                        endAddress_int = startAddress_int + count * intMultiplicationFactor - 1;
                    }
                    else
                        endAddress_int = startAddress_int + ((count + 1) * intMultiplicationFactor) - 1;
                }
                else
                    endAddress_int = (startAddress_int + Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor - 1);
                if ((endAddress_int) > temp_address_range.maxRange)
                {
                    // A range error names only the worksheet key of the row being checked. For
                    // example, a row keyed 7 produces an error for Row 7.
                    throw new Exception(Resource.errorin + " Row " + kvp.Key + " : " + Resource.illegaladdress);
                }
                foreach (KeyValuePair<int, Row> rowNew in listCompleted)
                {
                    // Null entries are skipped, as is the same Row object listed under a second
                    // key, so such a row is never reported as overlapping itself.
                    if (rowNew.Value == null || rowNew.Value == kvp.Value)
                        continue;
                    bool hasExtended = false;
                    bool hasIncrext = false;

                    if ((((Parameter)rowNew.Value.Parameters["OT"]).XmlInnerText == "Single Indications") && (((Parameter)kvp.Value.Parameters["OT"]).XmlInnerText == "Single Indications") ||
                        (((Parameter)rowNew.Value.Parameters["OT"]).XmlInnerText == "Single Commands") && (((Parameter)kvp.Value.Parameters["OT"]).XmlInnerText == "Single Commands"))
                    {
                        startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                        endAddress_int = startAddress_int + (Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) - 1);
                        hasIncrext = true;

                        if (((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status")) ||
                            ((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs")) ||
                            ((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Force Single Coil") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Force Single Coil")) ||
                            ((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Coils") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Coils")))
                        {

                            intMultiplicationFactor = 1;
                            startAddress_ext = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["Start"]).XmlInnerText);
                            endAddress_ext = startAddress_ext + (Convert.ToInt64(((Parameter)rowNew.Value.Parameters["NPOINTS"]).XmlInnerText) * (intMultiplicationFactor) - 1);
                            hasExtended = true;
                        }
                    }
                    if ((((Parameter)rowNew.Value.Parameters["OT"]).XmlInnerText == "Double Indications") && (((Parameter)kvp.Value.Parameters["OT"]).XmlInnerText == "Double Indications") ||
                        (((Parameter)rowNew.Value.Parameters["OT"]).XmlInnerText == "Double Commands") && (((Parameter)kvp.Value.Parameters["OT"]).XmlInnerText == "Double Commands"))
                    {
                        intMultiplicationFactor = 2;
                        startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                        endAddress_int = startAddress_int + (Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) * (intMultiplicationFactor) - 1);
                        hasIncrext = true;

                        if (((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Read Coil Status")) ||
                            ((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Read Discrete Inputs")) ||
                            ((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Force Single Coil") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Force Single Coil")) ||
                            ((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Coils") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Coils")))
                        {

                            startAddress_ext = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["Start"]).XmlInnerText);
                            endAddress_ext = startAddress_ext + (Convert.ToInt64(((Parameter)rowNew.Value.Parameters["NPOINTS"]).XmlInnerText) * (intMultiplicationFactor) - 1);
                            hasExtended = true;
                        }
                    }
                    if ((((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Read Holding Register") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Read Holding Register") ||
                        (((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Read Input Register") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Read Input Register") ||
                        (((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Force Single Register") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Force Single Register") ||
                        (((Parameter)rowNew.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Registers") && (((Parameter)kvp.Value.Parameters["FT"]).XmlInnerText == "Force Multiple Registers"))
                    {

                        if (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Double")
                        {
                            intMultiplicationFactor = 4;
                            startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                            startAddress_int = ((startAddress_int - 1) * incrhdr);
                            endAddress_int = (startAddress_int + (Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                            hasIncrext = true;
                        }
                        else if ((((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Float") ||
                         (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Float2-Registers(lsw-msw)") ||
                         (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit(msw-lsw)") ||
                         (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit(lsw-msw)") ||
                         (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)") ||
                         (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(lsw-msw)") ||
                         (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(msw-lsw)"))
                        {
                            intMultiplicationFactor = 2;
                            startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                            startAddress_int = ((startAddress_int - 1) * incrhdr);
                            endAddress_int = (startAddress_int + (Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                            hasIncrext = true;
                        }
                        else if ((((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI") ||
                            (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands"))
                        {
                            Int64 noOfPoints = Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText);
                            Int64 startBit = Convert.ToInt64(((Parameter)kvp.Value.Parameters["STRTBIT"]).XmlInnerText);
                            startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                            startAddress_int = ((startAddress_int - 1) * incrhdr) + startBit - 1;
                            endAddress_int = (startAddress_int + noOfPoints - 1);
                            hasIncrext = true;
                        }
                        else if (((Parameter)kvp.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to DI")
                        {
                            intMultiplicationFactor = 2;
                            Int64 noOfPoints = Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor;
                            Int64 startBit = Convert.ToInt64(((Parameter)kvp.Value.Parameters["STRTBIT"]).XmlInnerText);
                            startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                            startAddress_int = ((startAddress_int - 1) * incrhdr) + startBit;
                            endAddress_int = (startAddress_int + noOfPoints - 1);
                            hasIncrext = true;
                        }
                        else if (((Parameter)kvp.Value.Parameters["OT"]).XmlInnerText == "String")
                        {
                            intMultiplicationFactor = 1;
                            startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                            startAddress_int = (startAddress_int - 1) * incrhdr;
                            int noChars = Convert.ToInt32(((Parameter)kvp.Value.Parameters["NCHARS"]).XmlInnerText);
                            int numberOfRegisters = 0;
                            if (noChars % 2 == 0)
                                numberOfRegisters = noChars / 2;
                            else
                                numberOfRegisters = (noChars / 2) + 1;
                            endAddress_int = startAddress_int + (numberOfRegisters * intMultiplicationFactor * incrhdr) - 1;
                            hasIncrext = true;
                        }
                        else
                        {
                            intMultiplicationFactor = 1;
                            startAddress_int = Convert.ToInt64(startParam.XmlInnerText);
                            startAddress_int = (startAddress_int - 1) * incrhdr;
                            endAddress_int = (startAddress_int + (Convert.ToInt64(((Parameter)kvp.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                            hasIncrext = true;
                        }
                        if (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Double")
                        {
                            intMultiplicationFactor = 4;
                            startAddress_ext = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["Start"]).XmlInnerText);
                            startAddress_ext = ((startAddress_ext - 1) * (incrhdr));
                            endAddress_ext = (startAddress_ext + (Convert.ToInt64(((Parameter)rowNew.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                            hasExtended = true;
                        }
                        else if ((((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Float") ||
                            (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Float2-Registers(lsw-msw)") ||
                            (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit(msw-lsw)") ||
                            (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Signed 32 bit(lsw-msw)") ||
                            (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit (msw-lsw)") ||
                            (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(lsw-msw)") ||
                            (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Unsigned 32 bit(msw-lsw)"))
                        {
                            intMultiplicationFactor = 2;
                            startAddress_ext = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["Start"]).XmlInnerText);
                            startAddress_ext = ((startAddress_ext - 1) * (incrhdr));
                            endAddress_ext = (startAddress_ext + (Convert.ToInt64(((Parameter)rowNew.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                            hasExtended = true;
                        }
                        else if ((((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to SI") ||
                            (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Register mapped to 16 Single Commands"))
                        {
                            Int64 noOfPoints = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["NPOINTS"]).XmlInnerText);
                            Int64 startBit = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["STRTBIT"]).XmlInnerText);
                            startAddress_ext = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["Start"]).XmlInnerText);
                            startAddress_ext = ((startAddress_ext - 1) * incrhdr) + startBit - 1;
                            endAddress_ext = (startAddress_ext + noOfPoints - 1);
                            hasExtended = true;
                        }
                        else if (((Parameter)rowNew.Value.Parameters["Format"]).XmlInnerText == "Single Register to be Mapped to DI")
                        {
                            intMultiplicationFactor = 2;
                            Int64 noOfPoints = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor;
                            Int64 startBit = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["STRTBIT"]).XmlInnerText);
                            startAddress_ext = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["Start"]).XmlInnerText);
                            startAddress_ext = ((startAddress_ext - 1) * incrhdr) + startBit;
                            endAddress_ext = (startAddress_ext + noOfPoints - 1);
                            hasExtended = true;
                        }
                        else if (((Parameter)rowNew.Value.Parameters["OT"]).XmlInnerText == "String")
                        {
                            intMultiplicationFactor = 1;
                            startAddress_ext = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["Start"]).XmlInnerText);
                            startAddress_ext = (startAddress_ext - 1) * (incrhdr);
                            int noChars = Convert.ToInt32(((Parameter)rowNew.Value.Parameters["NCHARS"]).XmlInnerText);
                            int numberOfRegisters = 0;
                            if (noChars % 2 == 0)
                                numberOfRegisters = noChars / 2;
                            else
                                numberOfRegisters = (noChars / 2) + 1;
                            endAddress_ext = startAddress_ext + (numberOfRegisters * intMultiplicationFactor * incrhdr) - 1;
                            hasExtended = true;
                        }
                        else
                        {
                            intMultiplicationFactor = 1;
                            startAddress_ext = Convert.ToInt64(((Parameter)rowNew.Value.Parameters["Start"]).XmlInnerText);
                            startAddress_ext = (startAddress_ext - 1) * (incrhdr);
                            endAddress_ext = (startAddress_ext + (Convert.ToInt64(((Parameter)rowNew.Value.Parameters["NPOINTS"]).XmlInnerText) * intMultiplicationFactor * incrhdr) - 1);
                            hasExtended = true;
                        }
                    }
                    if (hasExtended && hasIncrext)
                    {
                        if ((startAddress_int >= startAddress_ext && startAddress_int <= endAddress_ext) ||
                             (endAddress_int >= startAddress_ext && endAddress_int <= endAddress_ext) ||
                            (startAddress_ext >= startAddress_int && startAddress_ext <= endAddress_int) ||
                             (endAddress_ext >= startAddress_int && endAddress_ext <= endAddress_int))
                        {
                            // The message lists the current key first and then the earlier key.
                            // For example, a clash between row 5 and row 2, when row 5 is checked,
                            // reports "5,2".
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + kvp.Key + "," + rowNew.Key);
                        }
                    }
                }
                // A row is added only after it has passed all its comparisons. Each later row is
                // therefore compared against it, and the row is never compared with itself.
                listCompleted.Add(kvp.Key, kvp.Value);
            }
            return false;
        }
        /// <summary>
        /// excelRowsToUpdate is the same list object as excelRows, so removals change the caller's
        /// list in place. Each mapped row is matched against the first spreadsheet row that shares
        /// its OT, FT, Format, Start, NPOINTS and start bit. The returned list holds every mapped
        /// row that received values.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList addedRows = new ArrayList();
            excelRowsToUpdate = excelRows;
            long mappedStart, mappedNPonits, mappedStartBit, excelStart, excelNPoints, excelStartBit;
            foreach (Row mappedrow in mappedRows)
            {
                // Start and NPOINTS must be numeric, because Convert.ToInt64 throws
                // FormatException otherwise.
                mappedStart = Convert.ToInt64(((Parameter)mappedrow.Parameters["Start"]).XmlInnerText);
                mappedNPonits = Convert.ToInt64(((Parameter)mappedrow.Parameters["NPOINTS"]).XmlInnerText);
                mappedStartBit = 0;
                // long.TryParse sets the value to 0 when the start bit cannot be parsed. A row
                // with an empty start bit therefore matches another row with start bit 0.
                long.TryParse(((Parameter)mappedrow.Parameters["STRTBIT"]).XmlInnerText, out mappedStartBit);
                foreach (Row excelrow in excelRows)
                {
                    if ((((Parameter)excelrow.Parameters["OT"]).XmlInnerText == ((Parameter)mappedrow.Parameters["OT"]).XmlInnerText) && (((Parameter)excelrow.Parameters["FT"]).XmlInnerText == ((Parameter)mappedrow.Parameters["FT"]).XmlInnerText)
                        && (((Parameter)excelrow.Parameters["Format"]).XmlInnerText == ((Parameter)mappedrow.Parameters["Format"]).XmlInnerText))
                    {
                        excelStart = Convert.ToInt64(((Parameter)excelrow.Parameters["Start"]).XmlInnerText);
                        excelNPoints = Convert.ToInt64(((Parameter)excelrow.Parameters["NPOINTS"]).XmlInnerText);
                        excelStartBit = 0;
                        long.TryParse(((Parameter)excelrow.Parameters["STRTBIT"]).XmlInnerText, out excelStartBit);
                        // PC, SCALE, DBAND, COMMPULSETIME and Comments copy the spreadsheet XML
                        // text into both the XML and the cell. MODE, EVENT, SELREQ and COMMTYPE
                        // copy only the XML text, then rebuild the cell text through the mapped
                        // row's own GetDisplayValue, so combo values show their display names.
                        if ((mappedStart == excelStart) && (mappedNPonits == excelNPoints) && (mappedStartBit == excelStartBit))
                        {
                            ((Parameter)mappedrow.Parameters["PC"]).XmlInnerText = ((Parameter)mappedrow.Parameters["PC"]).CellValue = ((Parameter)excelrow.Parameters["PC"]).XmlInnerText;
                            ((Parameter)mappedrow.Parameters["SCALE"]).XmlInnerText = ((Parameter)mappedrow.Parameters["SCALE"]).CellValue = ((Parameter)excelrow.Parameters["SCALE"]).XmlInnerText;
                            ((Parameter)mappedrow.Parameters["MODE"]).XmlInnerText = ((Parameter)excelrow.Parameters["MODE"]).XmlInnerText;
                            ((Parameter)mappedrow.Parameters["MODE"]).CellValue = ((Parameter)mappedrow.Parameters["MODE"]).GetDisplayValue(((Parameter)mappedrow.Parameters["MODE"]).XmlInnerText);
                            ((Parameter)mappedrow.Parameters["DBAND"]).XmlInnerText = ((Parameter)mappedrow.Parameters["DBAND"]).CellValue = ((Parameter)excelrow.Parameters["DBAND"]).XmlInnerText;
                            ((Parameter)mappedrow.Parameters["EVENT"]).XmlInnerText = ((Parameter)excelrow.Parameters["EVENT"]).XmlInnerText;
                            ((Parameter)mappedrow.Parameters["EVENT"]).CellValue = ((Parameter)mappedrow.Parameters["EVENT"]).GetDisplayValue(((Parameter)mappedrow.Parameters["EVENT"]).XmlInnerText);
                            ((Parameter)mappedrow.Parameters["SELREQ"]).XmlInnerText = ((Parameter)excelrow.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)mappedrow.Parameters["SELREQ"]).CellValue = ((Parameter)mappedrow.Parameters["SELREQ"]).GetDisplayValue(((Parameter)mappedrow.Parameters["SELREQ"]).XmlInnerText);
                            ((Parameter)mappedrow.Parameters["COMMTYPE"]).XmlInnerText = ((Parameter)excelrow.Parameters["COMMTYPE"]).XmlInnerText;
                            ((Parameter)mappedrow.Parameters["COMMTYPE"]).CellValue = ((Parameter)mappedrow.Parameters["COMMTYPE"]).GetDisplayValue(((Parameter)mappedrow.Parameters["COMMTYPE"]).XmlInnerText);
                            ((Parameter)mappedrow.Parameters["COMMPULSETIME"]).XmlInnerText = ((Parameter)mappedrow.Parameters["COMMPULSETIME"]).CellValue = ((Parameter)excelrow.Parameters["COMMPULSETIME"]).XmlInnerText;
                            ((Parameter)mappedrow.Parameters["Comments"]).XmlInnerText = ((Parameter)mappedrow.Parameters["Comments"]).CellValue = ((Parameter)excelrow.Parameters["Comments"]).XmlInnerText;                            
                            addedRows.Add(mappedrow);
                            // Removing from the list currently being enumerated would invalidate
                            // the inner loop's enumerator. The break that follows ends that loop
                            // at once, so the enumeration never resumes. It also stops a mapped
                            // row from taking values from two spreadsheet rows.
                            excelRowsToUpdate.Remove(excelrow);
                            break;
                        }
                    }
                }
            }
            return addedRows;
        }        
        /// <summary>
        /// Always returns false for this station type.
        /// </summary>
        public override bool IsLineholdableStation()
        {
            return false;
        }


    }
}
