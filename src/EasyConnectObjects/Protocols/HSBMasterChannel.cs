/*
 * Defines a channel that attaches itself to a parent object and holds a fixed set of 25 keyed
 * settings. Each setting carries a grid display value, a stored XML value, an editor kind, an
 * optional range or choice list, a grid position and an XML slot. The constructor builds the
 * grid-position table before the settings, because every setting looks up its position in that
 * table. Later edits go through ModifyParameter. Outside load mode it rejects equal values in the
 * port, IP and integrated-IP pairs, then stores the new value. When the physical link changes, it
 * switches which dependent settings are editable and returns them to the caller.
 */
using EasyConnect.EasyConnectObjects.Converters;
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace EasyConnect.EasyConnectObjects.Protocols
{
    /// <summary>
    /// Channel whose settings layout is fixed when it is constructed. The initial enabled flags
    /// match those ModifyParameter sets for the TCP physical link, which is the PHY default.
    /// </summary>
    public class HSBMasterChannel : Channel
    {
        /// <summary>
        /// Requires parent to have a non-null Parent of its own, because InitializeParameters reads
        /// Parent.Parent when it sets up PORT and RPORT. Constructing a channel also attaches it to
        /// parent.ChildList, so each new instance is added as a child.
        /// </summary>
        public HSBMasterChannel(GenericObject parent, int channelNo)
        {
            // Type and name both come from the shared protocol list under the fixed key
            // HSB_Master, and the name is reused in Name below.
            this.ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("HSB_Master");
            this.ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("HSB_Master");
            // The element key is built from the owning device's ID, taken from the parent's key,
            // so the channel's key is tied to that device.
            string ParentDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, ParentDeviceID);
            this.ChannelNo = channelNo;
            // Example: channelNo 2 gives "Channel-2 " followed by ProtocolName. displayName starts
            // out equal to Name.
            this.Name = "Channel-" + this.ChannelNo + " " + ProtocolName;
            this.displayName = this.Name;
            // Parent must be assigned before InitializeParameters runs, because the port setup
            // reads Parent.Parent.
            this.Parent = parent;
            this.Parent.ChildList.Add(this);
            // Order matters: each setting built in InitializeParameters reads
            // RowColIndexTable[key], which would throw KeyNotFoundException if the table did not
            // exist yet.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Maps each setting key to its grid position. Keys are numbered 0 to 21 in the order they
        /// are added, and this order is not the XML order used in InitializeParameters: SELTOUT is
        /// position 15 but XmlIndex 21.
        /// </summary>
        private void InitRowColIndexTable()
        {
            // A fresh dictionary is created on each call. Add throws on a repeated key, so each
            // key may appear only once here.
            RowColIndexTable = new Dictionary<string, int>();
            // i is post-incremented, so PHY gets 0, CHTYPE 1, and so on up to ENVPN at 21.
            int i = 0;
            RowColIndexTable.Add("PHY", i++);
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("CHMODE", i++);
            RowColIndexTable.Add("PORT", i++);
            RowColIndexTable.Add("RPORT", i++);
            RowColIndexTable.Add("BAUD", i++);
            RowColIndexTable.Add("PARITY", i++);
            RowColIndexTable.Add("DATABITS", i++);
            RowColIndexTable.Add("STOPBITS", i++);
            RowColIndexTable.Add("FC", i++);
            RowColIndexTable.Add("IP", i++);
            RowColIndexTable.Add("RIP", i++);
            RowColIndexTable.Add("MAINIP", i++);
            RowColIndexTable.Add("STANDBYIP", i++);
            RowColIndexTable.Add("PN", i++);
            RowColIndexTable.Add("SELTOUT", i++);
            RowColIndexTable.Add("RETRY", i++);
            RowColIndexTable.Add("RTO", i++);
            RowColIndexTable.Add("OPP", i++);
            RowColIndexTable.Add("CHTIMEO", i++);
            RowColIndexTable.Add("DRSYNCEN", i++);
            RowColIndexTable.Add("ENVPN", i++);           
            // CHNO, PID and CHSTATE share -1 instead of a sequential position. Every key read in
            // InitializeParameters must have an entry here, including these three.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("PID", -1);         
            RowColIndexTable.Add("CHSTATE", -1);
        }

        /// <summary>
        /// Builds the settings in XML order: XmlIndex runs 0 to 24 and XmlNodeName is "P" followed
        /// by XmlIndex + 1. CellValue is the text shown in the grid and XmlInnerText is the stored
        /// value. Two-string ComboBoxRange entries pair a shown text with a stored value, as with
        /// TCP-IP shown and TCP stored. TextBoxRange entries give inclusive numeric bounds for
        /// text-box input.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter p;

            // CHNO
            p = new Parameter();
            p.Key = "CHNO";
            // CHNO comes from the constructor argument and is disabled, so the channel number
            // cannot be edited in the grid.
            p.CellValue = this.ChannelNo.ToString();
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Channel Number";
            p.XmlInnerText = ChannelNo.ToString();
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 0;
            p.XmlNodeName = "P1";
            Parameters.Add(p.Key, p);
            
            // CHSTATE
            p = new Parameter();
            p.Key = "CHSTATE";
            // Shown as Enable and stored as 1, matching the Enable/1 pair in the choice list
            // below.
            p.CellValue = "Enable";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            p.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Channel State";
            p.XmlInnerText = "1";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 1;
            p.XmlNodeName = "P2";
            Parameters.Add(p.Key, p);

            // PHY
            p = new Parameter();
            p.Key = "PHY";
            // PHY defaults to TCP-IP shown and TCP stored. The starting enabled flags of the
            // fifteen dependent settings below equal what ModifyParameter assigns for TCP.
            p.CellValue = "TCP-IP";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // ModifyParameter compares the stored PHY value with Serial, TCP, Dual, Dual Ethernet
            // and Dual Serial. Any change to these entries has to keep those exact stored strings
            // or the matching layout branch will not run.
            p.DisplayList.Add(new ComboBoxRange("Serial"));
            p.DisplayList.Add(new ComboBoxRange("TCP-IP", "TCP"));
            p.DisplayList.Add(new ComboBoxRange("Dual"));
            p.DisplayList.Add(new ComboBoxRange("Dual Ethernet"));
            p.DisplayList.Add(new ComboBoxRange("Dual Serial"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Physical Link";
            p.XmlInnerText = "TCP";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 2;
            p.XmlNodeName = "P3";
            Parameters.Add(p.Key, p);

            // CHTYPE
            p = new Parameter();
            p.Key = "CHTYPE";
            p.CellValue = "RS232";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("RS232"));
            p.DisplayList.Add(new ComboBoxRange("RS485"));
            p.DisplayList.Add(new ComboBoxRange("RS422"));
            // Serial settings start disabled because the default link is TCP. ModifyParameter
            // enables them for Serial, Dual and Dual Serial.
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Serial Type";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 3;
            p.XmlNodeName = "P4";
            Parameters.Add(p.Key, p);

            // CHMODE
            p = new Parameter();
            p.Key = "CHMODE";
            p.CellValue = "Full Duplex";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("Full Duplex"));
            p.DisplayList.Add(new ComboBoxRange("Half Duplex"));
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Serial Mode";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 4;
            p.XmlNodeName = "P5";
            Parameters.Add(p.Key, p);

            // PORT
            p = new Parameter();
            p.Key = "PORT";
            // Default shown name is Com1. The stored value is derived from it further down through
            // GetXmlValue.
            p.CellValue = ComPorts.Com1.ToString();
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // The port choice list is filled only when the grandparent is a Converter, using that
            // converter's type; under any other grandparent the list stays empty.
            if (Parent.Parent.ElementType == ElementType.Converter)
            {

                foreach (KeyValuePair<string, string> pair in GenericFunctions.GetComPortDisplayList((Parent.Parent as Converter).converterType))
                {
                    p.DisplayList.Add(new ComboBoxRange(pair.Key, pair.Value));
                }
            }
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Com port name";
            // Runs after the choice list is filled, so the stored value is derived from the list
            // that applies to this converter.
            p.XmlInnerText = p.GetXmlValue(p.CellValue);
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 5;
            p.XmlNodeName = "P6";
            Parameters.Add(p.Key, p);

            // RPORT
            p = new Parameter();
            p.Key = "RPORT";
            // The redundant port defaults to Com2 rather than PORT's Com1 and uses the same
            // converter-based choice list.
            p.CellValue = ComPorts.Com2.ToString();
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            if(Parent.Parent.ElementType==ElementType.Converter)
            {
                foreach (KeyValuePair<string, string> pair in GenericFunctions.GetComPortDisplayList((Parent.Parent as Converter).converterType))
                {
                    p.DisplayList.Add(new ComboBoxRange(pair.Key, pair.Value));
                }
            }
            // RPORT is enabled only under the Dual Serial link in ModifyParameter, so it stays
            // disabled here.
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Redundant Com port name";
            p.XmlInnerText = p.GetXmlValue(p.CellValue);
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 6;
            p.XmlNodeName = "P7";
            Parameters.Add(p.Key, p);

            // BAUD
            p = new Parameter();
            p.Key = "BAUD";
            p.CellValue = "9600";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Accepts 150 to 19200; the default 9600 falls inside that range.
            p.DisplayList.Add(new TextBoxRange(150, 19200));
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Baud rate";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 7;
            p.XmlNodeName = "P8";
            Parameters.Add(p.Key, p);

            // PARITY
            p = new Parameter();
            p.Key = "PARITY";
            p.CellValue = "Even";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("Even"));
            p.DisplayList.Add(new ComboBoxRange("Odd"));
            p.DisplayList.Add(new ComboBoxRange("None"));
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Parity";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 8;
            p.XmlNodeName = "P9";
            Parameters.Add(p.Key, p);

            // DATABITS
            p = new Parameter();
            p.Key = "DATABITS";
            p.CellValue = "8";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("7"));
            p.DisplayList.Add(new ComboBoxRange("8"));
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Data bits";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 9;
            p.XmlNodeName = "P10";
            Parameters.Add(p.Key, p);

            // STOPBITS
            p = new Parameter();
            p.Key = "STOPBITS";
            p.CellValue = "1";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("1"));
            p.DisplayList.Add(new ComboBoxRange("2"));
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Stop bits";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 10;
            p.XmlNodeName = "P11";
            Parameters.Add(p.Key, p);

            // FC
            p = new Parameter();
            p.Key = "FC";
            p.CellValue = "None";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            p.DisplayList.Add(new ComboBoxRange("Software"));
            p.DisplayList.Add(new ComboBoxRange("Hardware"));
            p.DisplayList.Add(new ComboBoxRange("None"));
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Flow control";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 11;
            p.XmlNodeName = "P12";
            Parameters.Add(p.Key, p);

            // IP
            p = new Parameter();
            p.Key = "IP";
            p.CellValue = "0.0.0.0";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.IPADDRESS;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "IP Address";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 12;
            p.XmlNodeName = "P13";
            Parameters.Add(p.Key, p);

            // RIP
            p = new Parameter();
            p.Key = "RIP";
            p.CellValue = "1.1.1.1";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.IPADDRESS;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "Redundant IP Address";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 13;
            p.XmlNodeName = "P14";
            Parameters.Add(p.Key, p);

            // MAINIP
            p = new Parameter();
            p.Key = "MAINIP";
            p.CellValue = "0.0.0.0";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.IPADDRESS;
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Integrated IP Address – Main";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 14;
            p.XmlNodeName = "P15";
            Parameters.Add(p.Key, p);

            // STANDBY IP
            p = new Parameter();
            p.Key = "STANDBYIP";
            p.CellValue = "0.0.0.0";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.IPADDRESS;
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Integrated IP Address – Standby";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 15;
            p.XmlNodeName = "P16";
            Parameters.Add(p.Key, p);

            // PN
            p = new Parameter();
            p.Key = "PN";
            p.CellValue = "3000";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Port number range is 0 to 65535 with a default of 3000. ModifyParameter enables it
            // under TCP, Dual and Dual Ethernet.
            p.DisplayList.Add(new TextBoxRange(0, 65535));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Port number";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 16;
            p.XmlNodeName = "P17";
            Parameters.Add(p.Key, p);

            // RETRY
            p = new Parameter();
            p.Key = "RETRY";
            p.CellValue = "2";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // Adds the choices "1" through "10" as text, both bounds included; the default "2" is
            // one of them.
            for (int j = 1; j <= 10; j++)
                p.DisplayList.Add(new ComboBoxRange(Convert.ToString(j)));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Channel Retry";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 17;
            p.XmlNodeName = "P18";
            Parameters.Add(p.Key, p);

            // RTO
            p = new Parameter();
            p.Key = "RTO";
            p.CellValue = "1000";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Range 500 to 5000 with a default of 1000, the same bounds the header text states.
            p.DisplayList.Add(new TextBoxRange(500, 5000));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Response time out (500 - 5000 msec)";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 18;
            p.XmlNodeName = "P19";
            Parameters.Add(p.Key, p);

            // OPP
            p = new Parameter();
            p.Key = "OPP";
            p.CellValue = "10";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Range 0 to 60 with a default of 10, as the header text states.
            p.DisplayList.Add(new TextBoxRange(0, 60));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Offline Poll Period (0 - 60 sec)";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 19;
            p.XmlNodeName = "P20";
            Parameters.Add(p.Key, p);

            // PID
            p = new Parameter();
            p.Key = "PID";
            // PID is fixed at 24, disabled and has no range entry, so the grid cannot change it.
            p.CellValue = "24";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = "PID)";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 20;
            p.XmlNodeName = "P21";
            Parameters.Add(p.Key, p);

            //SELTOUT
            p = new Parameter();
            // This block assigns Key last and uses literal key strings. The outcome is the same as
            // the other blocks, but the string SELTOUT appears four times and all four must match.
            p.CellValue = "5";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Range 1 to 10000 with a default of 5, stored the same way.
            p.DisplayList.Add(new TextBoxRange(1, 10000));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Select Timeout (1 – 10000 msec)";
            p.XmlInnerText = "5";
            p.XmlAttributes.Add("Type", "SELTOUT");
            p.RowColIndex = RowColIndexTable["SELTOUT"];
            p.XmlIndex = 21;
            p.XmlNodeName = "P22";
            p.Key = "SELTOUT";
            this.Parameters.Add("SELTOUT", p);

            //CHTIMEO
            p = new Parameter();
            p.CellValue = "10";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // Range 10 to 600 with a default of 10. ModifyParameter never changes this setting's
            // enabled flag, so it stays enabled whatever the link.
            p.DisplayList.Add(new TextBoxRange(10, 600));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Channel Establishment Timeout (10 – 600 sec)";
            p.XmlInnerText = "10";
            p.XmlAttributes.Add("Type", "CHTIMEO");
            p.RowColIndex = RowColIndexTable["CHTIMEO"];
            p.XmlIndex = 22;
            p.XmlNodeName = "P23";
            p.Key = "CHTIMEO";
            this.Parameters.Add("CHTIMEO", p);

            // DRSYNCEN
            p = new Parameter();
            p.Key = "DRSYNCEN";
            p.CellValue = "Enable";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // Disable is listed first here, unlike CHSTATE, but the default is still Enable,
            // stored as 1.
            p.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            p.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Disturbance Record Synchronization";
            p.XmlInnerText = "1";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 23;
            p.XmlNodeName = "P24";
            Parameters.Add(p.Key, p);

            // ENVPN
            p = new Parameter();
            p.Key = "ENVPN";
            p.CellValue = "No";
            p.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // Defaults to No, stored as 0.
            p.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            p.DisplayList.Add(new ComboBoxRange("No", "0"));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Enable VPN Support";
            p.XmlInnerText = "0";
            p.XmlAttributes.Add("Type", p.Key);
            p.RowColIndex = RowColIndexTable[p.Key];
            p.XmlIndex = 24;
            p.XmlNodeName = "P25";
            Parameters.Add(p.Key, p);

        }


        /// <summary>
        /// Applies one edit whose new value is given in stored form. It throws when PORT and RPORT
        /// would clash. It returns false without storing when an IP or integrated-IP pair would
        /// clash. Otherwise it returns true after storing. When PHY is edited, changedParamList
        /// carries the settings whose enabled flags were reassigned.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Assigned before any check so the out list is set on every path, including the early
            // returns. It stays empty unless PHY is edited.
            changedParamList = new List<Parameter>();

            // In LOAD mode all pair checks are skipped, so values read back are accepted even when
            // a pair matches. Each check is an exact string comparison with the partner's stored
            // XmlInnerText and runs only when the partner cell is enabled. Example: RPORT is
            // enabled only under Dual Serial, so in any other mode PORT may equal RPORT.
            if (mode!=UpdateType.LOAD && param.Key == "PORT")
            {
                Parameter p2 = (Parameter)this.Parameters["RPORT"];
                if (((Parameter)p2).XmlInnerText == newXmlValue && p2.IsCellEnabled == true)
                {
                    // The port clash is reported by throwing instead of returning false, so
                    // callers must catch it. param is still unchanged at this point.
                    throw new Exception (param.HeaderText+" "+Resource.and+" "+p2.HeaderText+" "+Resource.cannotbethesame);
                }
            }
            // Mirror of the PORT check. The message still names PORT's header first.
            if (mode!=UpdateType.LOAD && param.Key == "RPORT")
            {
                Parameter p1 = (Parameter)this.Parameters["PORT"];
                if (((Parameter)p1).XmlInnerText == newXmlValue && p1.IsCellEnabled == true)
                {
                    throw new Exception(p1.HeaderText + " " + Resource.and + " " + param.HeaderText + " " + Resource.cannotbethesame);
                }
            }
            // IP clashes are shown in a message box and the method returns false before storing,
            // leaving param as it was. RIP is enabled only under Dual Ethernet, so this check can
            // only fire there.
            if (mode!=UpdateType.LOAD && param.Key == "IP")
            {
                Parameter p1 = (Parameter)this.Parameters["RIP"];
                if (((Parameter)p1).XmlInnerText == newXmlValue && p1.IsCellEnabled == true)
                {
                    MessageBox.Show(param.HeaderText + " " + Resource.and + " " + p1.HeaderText + " " + Resource.cannotbethesame, param.HeaderText,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            // IP is enabled under Dual and Dual Ethernet, so editing RIP is compared with IP only
            // in those modes.
            if (mode!=UpdateType.LOAD && param.Key == "RIP")
            {
                Parameter p1 = (Parameter)this.Parameters["IP"];
                if (((Parameter)p1).XmlInnerText == newXmlValue && p1.IsCellEnabled == true)
                {
                    MessageBox.Show(p1.HeaderText + " " + Resource.and + " " + param.HeaderText + " " + Resource.cannotbethesame, param.HeaderText,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            // MAINIP and STANDBYIP are both enabled only under TCP, so this pair is checked only
            // in that mode.
            if (mode!=UpdateType.LOAD && param.Key == "MAINIP")
            {
                Parameter p1 = (Parameter)this.Parameters["STANDBYIP"];
                if (((Parameter)p1).XmlInnerText == newXmlValue && p1.IsCellEnabled == true)
                {
                    MessageBox.Show(p1.HeaderText + " " + Resource.and + " " + param.HeaderText + " " + Resource.cannotbethesame, param.HeaderText,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }
            if (mode != UpdateType.LOAD && param.Key == "STANDBYIP")
            {
                Parameter p1 = (Parameter)this.Parameters["MAINIP"];
                if (((Parameter)p1).XmlInnerText == newXmlValue && p1.IsCellEnabled == true)
                {
                    MessageBox.Show(p1.HeaderText + " " + Resource.and + " " + param.HeaderText + " " + Resource.cannotbethesame, param.HeaderText,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            // Values are stored only after every check passes. CellValue is derived from the
            // stored value through GetDisplayValue, so the shown and stored forms stay paired.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // The PHY layout switch also runs in LOAD mode, so reloading a stored PHY value
            // restores the matching enabled flags.
            if (param.Key == "PHY")
            {
                // These lookups use the cast indexer and expect every key to exist, which
                // InitializeParameters guarantees for this instance.
                Parameter chtype = (Parameter)this.Parameters["CHTYPE"];
                Parameter chmode = (Parameter)this.Parameters["CHMODE"];
                Parameter port = (Parameter)this.Parameters["PORT"];
                Parameter rport = (Parameter)this.Parameters["RPORT"];
                Parameter baud = (Parameter)this.Parameters["BAUD"];
                Parameter parity = (Parameter)this.Parameters["PARITY"];
                Parameter databits = (Parameter)this.Parameters["DATABITS"];
                Parameter stopbits = (Parameter)this.Parameters["STOPBITS"];
                Parameter fc = (Parameter)this.Parameters["FC"];
                Parameter ip = (Parameter)this.Parameters["IP"];
                Parameter mainip = (Parameter)this.Parameters["MAINIP"];
                Parameter stdby = (Parameter)this.Parameters["STANDBYIP"];
                Parameter rip = (Parameter)this.Parameters["RIP"];
                Parameter pn = (Parameter)this.Parameters["PN"];
                Parameter seltout = (Parameter)this.Parameters["SELTOUT"];
                Parameter chtime = (Parameter)this.Parameters["CHTIMEO"];
                // The five branches are exact matches on the stored value. A value that matches
                // none leaves every flag as it was, but the list below is still filled.
                if (newXmlValue == "Serial")
                {
                    // Serial: serial line settings and PORT on; RPORT and every IP, port number
                    // and select timeout setting off.
                    chtype.IsCellEnabled = true;
                    chmode.IsCellEnabled = true;
                    port.IsCellEnabled = true;
                    rport.IsCellEnabled = false;
                    baud.IsCellEnabled = true;
                    parity.IsCellEnabled = true;
                    databits.IsCellEnabled = true;
                    stopbits.IsCellEnabled = true;
                    fc.IsCellEnabled = true;
                    ip.IsCellEnabled = false;
                    mainip.IsCellEnabled = false;
                    stdby.IsCellEnabled = false;
                    rip.IsCellEnabled = false;
                    pn.IsCellEnabled = false;
                    seltout.IsCellEnabled = false; 
                }
                if (newXmlValue == "TCP")
                {


                    // TCP: only MAINIP, STANDBYIP, PN and SELTOUT are enabled, matching the
                    // initial flags set in InitializeParameters.
                    chtype.IsCellEnabled = false;
                    chmode.IsCellEnabled = false;
                    port.IsCellEnabled = false;
                    rport.IsCellEnabled = false;
                    baud.IsCellEnabled = false;
                    parity.IsCellEnabled = false;
                    databits.IsCellEnabled = false;
                    stopbits.IsCellEnabled = false;
                    fc.IsCellEnabled = false;
                    ip.IsCellEnabled = false;
                    mainip.IsCellEnabled = true;
                    stdby.IsCellEnabled = true;
                    rip.IsCellEnabled = false;
                    pn.IsCellEnabled = true;
                    seltout.IsCellEnabled = true;
                }
                if (newXmlValue == "Dual")
                {
                    // Dual: serial settings plus IP, PN and SELTOUT enabled; RPORT, RIP, MAINIP
                    // and STANDBYIP off.
                    chtype.IsCellEnabled = true;
                    chmode.IsCellEnabled = true;
                    port.IsCellEnabled = true;
                    rport.IsCellEnabled = false;
                    baud.IsCellEnabled = true;
                    parity.IsCellEnabled = true;
                    databits.IsCellEnabled = true;
                    stopbits.IsCellEnabled = true;
                    fc.IsCellEnabled = true;
                    ip.IsCellEnabled = true;
                    mainip.IsCellEnabled = false;
                    stdby.IsCellEnabled = false;
                    rip.IsCellEnabled = false;
                    pn.IsCellEnabled = true;
                    seltout.IsCellEnabled = true;
                }
                if (newXmlValue == "Dual Ethernet")
                {
                    // Dual Ethernet: IP and RIP enabled with PN and SELTOUT, and all serial
                    // settings off. This is the only mode where RIP is enabled.
                    chtype.IsCellEnabled = false;
                    chmode.IsCellEnabled = false;
                    port.IsCellEnabled = false;
                    rport.IsCellEnabled = false;
                    baud.IsCellEnabled = false;
                    parity.IsCellEnabled = false;
                    databits.IsCellEnabled = false;
                    stopbits.IsCellEnabled = false;
                    fc.IsCellEnabled = false;
                    ip.IsCellEnabled = true;
                    mainip.IsCellEnabled = false;
                    stdby.IsCellEnabled = false;
                    rip.IsCellEnabled = true;
                    pn.IsCellEnabled = true;
                    seltout.IsCellEnabled = true;
                }
                if (newXmlValue == "Dual Serial")
                {
                    // Dual Serial: PORT, RPORT and all serial settings enabled, network settings
                    // off. This is the only mode where both ports are enabled, so the PORT/RPORT
                    // check fires only here.
                    chtype.IsCellEnabled = true;
                    chmode.IsCellEnabled = true;
                    port.IsCellEnabled = true;
                    rport.IsCellEnabled = true;
                    baud.IsCellEnabled = true;
                    parity.IsCellEnabled = true;
                    databits.IsCellEnabled = true;
                    stopbits.IsCellEnabled = true;
                    fc.IsCellEnabled = true;
                    ip.IsCellEnabled = false;
                    mainip.IsCellEnabled = false;
                    stdby.IsCellEnabled = false;
                    rip.IsCellEnabled = false;
                    pn.IsCellEnabled = false;
                    seltout.IsCellEnabled = false;
                }
                // The same fifteen settings are reported for every PHY value so the caller can
                // refresh their cells. Settings not in this list keep their flags whatever the
                // link.
                changedParamList.Add(chtype);
                changedParamList.Add(chmode);
                changedParamList.Add(port);
                changedParamList.Add(rport);
                changedParamList.Add(baud);
                changedParamList.Add(parity);
                changedParamList.Add(databits);
                changedParamList.Add(stopbits);
                changedParamList.Add(fc);
                changedParamList.Add(ip);
                changedParamList.Add(mainip);
                changedParamList.Add(stdby);
                changedParamList.Add(rip);
                changedParamList.Add(pn);
                changedParamList.Add(seltout);
            }
            // Reached for every accepted edit, including PHY values that match no layout branch.
            return true;
        }

    }
}
