/*
 * Builds the configuration model for one IEC 104 slave TCP/IP channel and attaches it as a child
 * of the parent object given to the constructor. The constructor first fixes the protocol identity
 * and element key, then fills a table mapping parameter keys to grid column indexes, and only then
 * creates the parameters that read that table. Each parameter carries a display value for the grid
 * and an XML value for the saved file, and both are set together. ModifyParameter stores an edited
 * value and, for the encryption and Valbeza settings, returns the other channel parameters the
 * caller must redraw. The Valbeza change also rewrites the enabled state and values on the
 * channel's protocol children and their mapped rows directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// Slave channel whose parameters become XML nodes P1 to P22. Its Valbeza profile switch also
    /// drives settings on its protocols and their mapped rows.
    /// </summary>
    class IEC104SlaveChannel : Channel
    {
        /// <summary>
        /// The order of steps matters: ProtocolType must be set before CreateKey uses it, and
        /// RowColIndexTable must exist before InitializeParameters reads it by key, or the lookups
        /// fail at run time.
        /// </summary>
        public IEC104SlaveChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_104_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_104_Slave");
            // The channel key is built from the device part of the parent's key, so channels of
            // one device share that device ID within their keys.
            string parentDeviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentDeviceID);
            ChannelNo = channelNo;
            // For channelNo 3 the name becomes "Channel-3 " followed by the protocol name from
            // ProtocolList; the display name starts out equal to it.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;

            Parent = parent;
            // The channel registers itself in the parent's child list; nothing here checks whether
            // it is already there, so each constructor call adds one more entry.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns grid column positions to parameter keys. Every key that InitializeParameters
        /// looks up must be present here, since it reads the table with the indexer, and
        /// Dictionary.Add throws if a key is added twice.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();

            // The post-increment hands out positions in order: VALBEZA gets 0, CHTYPE 1, IP 2, and
            // so on up to CMDBLCK at 14, giving 15 numbered columns.
            int pColIndex = 0;
            RowColIndexTable.Add("VALBEZA", pColIndex++);
            RowColIndexTable.Add("CHTYPE", pColIndex++);
            RowColIndexTable.Add("IP", pColIndex++);
            RowColIndexTable.Add("PN", pColIndex++);
            RowColIndexTable.Add("SELTOUT", pColIndex++);
            RowColIndexTable.Add("FCW", pColIndex++);
            RowColIndexTable.Add("TOut", pColIndex++);
            RowColIndexTable.Add("T1", pColIndex++);
            RowColIndexTable.Add("T2", pColIndex++);
            RowColIndexTable.Add("T3", pColIndex++);
            RowColIndexTable.Add("W", pColIndex++);
            RowColIndexTable.Add("K", pColIndex++);
            RowColIndexTable.Add("ENENCPT", pColIndex++);
            RowColIndexTable.Add("OA", pColIndex++);
            RowColIndexTable.Add("CMDBLCK", pColIndex++);
            // These seven keys all share -1 instead of a position from the counter, so they sit
            // outside the 0 to 14 sequence above.
            RowColIndexTable.Add("CIPHERSUITE", -1);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("RCHNO", -1);
            RowColIndexTable.Add("CTout", -1);
            RowColIndexTable.Add("PASSWORD", -1);

        }

        /// <summary>
        /// Initialize the parameters for TCP/IP Channel
        /// </summary>
        public override void InitializeParameters()
        {
            // Index starts from 0 and XmlNodeName starts from P1

            Parameter param;
            // Both counters advance once per parameter, so the n-th block gets XmlIndex n-1 and
            // node name "Pn". The XML order follows the order of the blocks below, not the column
            // order: VALBEZA is node P2 with XmlIndex 1 but column 0. Inserting or moving a block
            // renames every later node.
            int xmlIndex = 0;
            int attrPosition = 1;

            //P1
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // ChannelNo is already set by the constructor before this method runs, so channel 3
            // writes "3" here.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "CHNO";
            // The same string serves as the Type attribute, the RowColIndexTable key, the
            // parameter Key and the collection key; the blocks below keep that pattern.
            Parameters.Add("CHNO", param);

            //P2
            param = new Parameter();
            // The grid shows "Disable" while the XML holds "0"; ModifyParameter depends on the
            // pairs Disable/0 and Enable/1 listed below.
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsHeading = false;
            param.HeaderText = "Valbeza profile";
            param.IsCellEnabled = true;
            param.XmlAttributes.Add("Type", "VALBEZA");
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndexTable["VALBEZA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "VALBEZA";
            Parameters.Add("VALBEZA", param);


            //P3
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State"; ;
            // The grid cell is empty and locked while the XML value is "1"; the display and XML
            // values of a parameter need not match.
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            //P4
            param = new Parameter();
            // With a single option and the cell disabled, the channel type stays TCP/IP.
            param.CellValue = "TCP/IP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("TCP/IP", "TCP/IP"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "TCP/IP";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            //P5
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address of remote";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = RowColIndexTable["IP"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "IP";
            Parameters.Add("IP", param);

            //P6
            param = new Parameter();
            param.CellValue = "2404";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The default 2404 lies inside the allowed range of 1024 to 65535.
            param.DisplayList.Add(new TextBoxRange(1024, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = "2404";
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = RowColIndexTable["PN"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "PN";
            Parameters.Add("PN", param);

            //P7
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The default of 2 lies inside the range of 1 to 100.
            param.DisplayList.Add(new TextBoxRange(1, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Connect Timeout (msec)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "CTout");
            param.RowColIndex = RowColIndexTable["CTout"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "CTout";
            Parameters.Add("CTout", param);

            //P8
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0 – 65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            //P9
            param = new Parameter();
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 4294967295 is the largest unsigned 32-bit value, so the range spans
            // the full UInt32 range; T1, T2 and T3 below use the same bound.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Incremental Timeout (0 - 4294967295 msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "TOut");
            param.RowColIndex = RowColIndexTable["TOut"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "TOut";
            Parameters.Add("TOut", param);

            //P10
            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T1 Time (0 – 4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "T1");
            param.RowColIndex = RowColIndexTable["T1"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "T1";
            Parameters.Add("T1", param);

            //P11
            param = new Parameter();
            param.CellValue = "10000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T2 Time (0 – 4294967295 msec)";
            param.XmlInnerText = "10000";
            param.XmlAttributes.Add("Type", "T2");
            param.RowColIndex = RowColIndexTable["T2"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "T2";
            Parameters.Add("T2", param);

            //P12
            param = new Parameter();
            param.CellValue = "20000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "T3 Time (0 – 4294967295 msec)";
            param.XmlInnerText = "20000";
            param.XmlAttributes.Add("Type", "T3");
            param.RowColIndex = RowColIndexTable["T3"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "T3";
            Parameters.Add("T3", param);

            //P13
            param = new Parameter();
            // W and K share the range 0 to 65535, with defaults 8 and 12.
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "W";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "W");
            param.RowColIndex = RowColIndexTable["W"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "W";
            Parameters.Add("W", param);

            //P14
            param = new Parameter();
            param.CellValue = "12";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "K";
            param.XmlInnerText = "12";
            param.XmlAttributes.Add("Type", "K");
            param.RowColIndex = RowColIndexTable["K"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "K";
            Parameters.Add("K", param);

            //P15
            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // Like channel state, the grid shows nothing here while the XML carries "2".
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "PID";
            Parameters.Add("PID", param);

            //P16
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // This parameter has no header text and no column position, so it only contributes its
            // XML value "0".
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "RCHNO");
            param.RowColIndex = RowColIndexTable["RCHNO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "RCHNO";
            Parameters.Add("RCHNO", param);

            //P17
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The default of 5 lies inside the range of 1 to 10000.
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = RowColIndexTable["SELTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "SELTOUT";
            Parameters.Add("SELTOUT", param);

            //P18
            param = new Parameter();
            // When this value changes, ModifyParameter also reports the cipher suite parameter as
            // changed, so the caller can refresh it.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Encryption";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENENCPT");
            param.RowColIndex = RowColIndexTable["ENENCPT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "ENENCPT";
            Parameters.Add("ENENCPT", param);

            //P19
            param = new Parameter();
            param.CellValue = "Default Encryption";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Default Encryption", "0"));
            param.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_3DES_EDE_CBC_SHA", "1"));
            param.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_RC4_128_SHA", "2"));
            param.DisplayList.Add(new ComboBoxRange("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", "3"));
            param.DisplayList.Add(new ComboBoxRange("TLS_DH_ANON_WITH_AES_256_CBC_SHA", "4"));
            // The cipher suite starts locked; ModifyParameter only lists it as changed and never
            // sets its IsCellEnabled.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Cipher Suite";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIPHERSUITE");
            param.RowColIndex = RowColIndexTable["CIPHERSUITE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "CIPHERSUITE";
            Parameters.Add("CIPHERSUITE", param);

            //P20
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "PASSWORD");
            param.RowColIndex = RowColIndexTable["PASSWORD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "PASSWORD";
            Parameters.Add("PASSWORD", param);

            //P21
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            // Starts locked; ModifyParameter unlocks it when the Valbeza profile is Enable and
            // sets it back to "1" and locks it when the profile is off.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Originator Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "OA");
            param.RowColIndex = RowColIndexTable["OA"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "OA";
            Parameters.Add("OA", param);

            //P22
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsHeading = false;
            param.HeaderText = "Command Block";
            // Starts locked like the originator address and follows the same Valbeza rule, falling
            // back to Disable/"0" when the profile is off.
            param.IsCellEnabled = false;
            param.XmlAttributes.Add("Type", "CMDBLCK");
            param.XmlInnerText = "0";
            param.RowColIndex = RowColIndexTable["CMDBLCK"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + attrPosition++;
            param.Key = "CMDBLCK";
            Parameters.Add("CMDBLCK", param);
        }

        /// <summary>
        /// Stores a new XML value into the given parameter and fills changedParamList with the
        /// other channel parameters whose state this call may have touched. Parameters on protocol
        /// children and mapped rows are changed in place but are not added to that list. The mode
        /// argument is only read for mapped rows, where LOAD keeps values already present. The
        /// method returns true on every path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // A fresh list is created on each call, so an edit to an unrelated key returns it
            // empty.
            changedParamList = new List<Parameter>();

            //Common code
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "ENENCPT")
            {
                // Only the cipher suite is reported; its value and enabled state are left as they
                // are.
                Parameter CIPHERSUITE = (Parameter)Parameters["CIPHERSUITE"];
                changedParamList.Add(CIPHERSUITE);
            }
            // The profile is checked through CellValue here and through XmlInnerText ("1") in the
            // row loop. Both rely on the Enable to 1 pairing in the VALBEZA DisplayList.
            if (param.Key == "VALBEZA")
            {
                Parameter ORIGINATORADD = (Parameter)Parameters["OA"];
                Parameter CMD_BLOCK = (Parameter)Parameters["CMDBLCK"];
                // When enabled, both cells merely become editable and keep their values. In any
                // other case they are locked and reset, the originator address to "1" and command
                // block to Disable with XML "0", so a profile that is off never keeps custom
                // values in them.
                if (param.CellValue == "Enable")
                {
                    CMD_BLOCK.IsCellEnabled = ORIGINATORADD.IsCellEnabled = true;
                }
                else
                {
                    CMD_BLOCK.IsCellEnabled = ORIGINATORADD.IsCellEnabled = false;
                    ORIGINATORADD.XmlInnerText = ORIGINATORADD.CellValue = "1";
                    CMD_BLOCK.CellValue = "Disable";
                    CMD_BLOCK.XmlInnerText = "0";
                }

                // Both are reported in either branch, since either branch can change their state.
                changedParamList.Add(ORIGINATORADD);
                changedParamList.Add(CMD_BLOCK);
                if (ChildList.Count != 0)
                {
                    foreach (GenericObject protocol in ChildList)
                    {
                        // Children named "RChannel" are skipped. Every other child is read for all
                        // twelve keys below with no check, so each must define them.
                        if (protocol.displayName != "RChannel")
                        {
                            Parameter INTERLOCKMS = (Parameter)protocol.Parameters["INTRLKMASTER"];
                            Parameter AGG_MSDU = (Parameter)protocol.Parameters["MASDU"];
                            Parameter GROUPLOCK = (Parameter)protocol.Parameters["GILOCK"];
                            Parameter TYPE_TIMETAGGED_TH = (Parameter)protocol.Parameters["MITEVT"];
                            Parameter INTERNAL_RDTH = (Parameter)protocol.Parameters["MITEVTOUT"];
                            Parameter INTERNAL_REFTH = (Parameter)protocol.Parameters["MITREFOUT"];
                            Parameter TYPE_TIMETAGGED_RDDLY = (Parameter)protocol.Parameters["MITRXRTUDELAY"];
                            Parameter CLOCK_TIMEAVAIL = (Parameter)protocol.Parameters["TSYNCDISABLE"];
                            Parameter CONTROLINITIALIZATION_Status = (Parameter)protocol.Parameters["CIMNBS1"];
                            Parameter CONTROLINITIALIZATION_NotStatus = (Parameter)protocol.Parameters["CIMNBS2"];
                            Parameter CICO_INITIZILATION_STATUS = (Parameter)protocol.Parameters["CIMST"];
                            Parameter TIME_TAG_ON_SPONTANEOUS_EVENTS = (Parameter)protocol.Parameters["SPTINTOT"];

                            // MITEVTOUT is in this enable list, so turning the profile on enables
                            // it again.
                            if (param.CellValue == "Enable")
                            {
                                // Turning the profile on only unlocks these twelve cells; their
                                // current values stay untouched.
                                AGG_MSDU.IsCellEnabled = INTERLOCKMS.IsCellEnabled = GROUPLOCK.IsCellEnabled = TYPE_TIMETAGGED_TH.IsCellEnabled = INTERNAL_RDTH.IsCellEnabled = INTERNAL_REFTH.IsCellEnabled = TYPE_TIMETAGGED_RDDLY.IsCellEnabled = CONTROLINITIALIZATION_Status.IsCellEnabled = CICO_INITIZILATION_STATUS.IsCellEnabled = CONTROLINITIALIZATION_NotStatus.IsCellEnabled = TIME_TAG_ON_SPONTANEOUS_EVENTS.IsCellEnabled = CLOCK_TIMEAVAIL.IsCellEnabled = true;
                            }
                            else
                            {
                                // Turning the profile off locks all twelve cells and resets
                                // values: INTRLKMASTER, MITEVT, GILOCK and SPTINTOT become Disable
                                // with XML "0"; CIMNBS1, CIMNBS2 and CIMST become "0" in both
                                // fields; MASDU becomes "252", MITEVTOUT "5", MITREFOUT "1" and
                                // MITRXRTUDELAY "0". TSYNCDISABLE is locked but keeps its value.
                                TIME_TAG_ON_SPONTANEOUS_EVENTS.IsCellEnabled = CICO_INITIZILATION_STATUS.IsCellEnabled = CONTROLINITIALIZATION_NotStatus.IsCellEnabled = CONTROLINITIALIZATION_Status.IsCellEnabled = CLOCK_TIMEAVAIL.IsCellEnabled = TYPE_TIMETAGGED_RDDLY.IsCellEnabled = INTERNAL_REFTH.IsCellEnabled = INTERNAL_RDTH.IsCellEnabled = TYPE_TIMETAGGED_TH.IsCellEnabled = GROUPLOCK.IsCellEnabled = AGG_MSDU.IsCellEnabled = INTERLOCKMS.IsCellEnabled = false;
                                INTERLOCKMS.CellValue = TYPE_TIMETAGGED_TH.CellValue = GROUPLOCK.CellValue = TIME_TAG_ON_SPONTANEOUS_EVENTS.CellValue = "Disable";
                                INTERLOCKMS.XmlInnerText = TYPE_TIMETAGGED_TH.XmlInnerText = GROUPLOCK.XmlInnerText = TIME_TAG_ON_SPONTANEOUS_EVENTS.XmlInnerText = CONTROLINITIALIZATION_Status.CellValue = CONTROLINITIALIZATION_Status.XmlInnerText = CONTROLINITIALIZATION_NotStatus.CellValue = CONTROLINITIALIZATION_NotStatus.XmlInnerText = CICO_INITIZILATION_STATUS.CellValue = CICO_INITIZILATION_STATUS.XmlInnerText = "0";
                                AGG_MSDU.CellValue = AGG_MSDU.XmlInnerText = "252";
                                INTERNAL_RDTH.CellValue = INTERNAL_RDTH.XmlInnerText = "5";
                                INTERNAL_REFTH.CellValue = INTERNAL_REFTH.XmlInnerText = "1";
                                TYPE_TIMETAGGED_RDDLY.CellValue = TYPE_TIMETAGGED_RDDLY.XmlInnerText = "0";
                            }

                            // Rows are handled per protocol child, so each mapped row under each
                            // non-RChannel child gets the same profile treatment.
                            if (protocol.ChildList.Count != 0)
                            {
                                foreach (GenericObject row in protocol.ChildList)
                                {
                                    // Only children of type MappedRow are touched; any other child
                                    // type under a protocol is passed over.
                                    if (row.ElementType == GlobalData.ElementType.MappedRow)
                                    {
                                        Parameter GIMASK = (Parameter)row.Parameters["GIMASK"];
                                        Parameter CMDINV = (Parameter)row.Parameters["CMDINV"];
                                        Parameter REFSCNCHK = (Parameter)row.Parameters["REFSCNCHK"];
                                        Parameter SCALE = (Parameter)row.Parameters["SCALE"];
                                        Parameter CMASK = (Parameter)row.Parameters["CMASK"];
                                        Parameter ASDU = (Parameter)row.Parameters["ASDU"];

                                        // This reads the XML value stored at the start of the
                                        // method, so "1" means the profile was just set to Enable.
                                        if (param.XmlInnerText == "1")
                                        {
                                            // ASDU types other than the three command types listed
                                            // have no command invert setting, so that cell is
                                            // cleared in both fields and locked.
                                            if (ASDU.CellValue != "Single Commands" && ASDU.CellValue != "Double Commands" && ASDU.CellValue != "Regulating Step Command")
                                            {
                                                CMDINV.IsCellEnabled = false;
                                                GIMASK.IsCellEnabled = true;

                                                CMDINV.CellValue = CMDINV.XmlInnerText = string.Empty;
                                            }
                                            else
                                            {
                                                // For the three command ASDU types, the command
                                                // invert cell is unlocked.
                                                CMDINV.IsCellEnabled = true;
                                                //After loading or Mode changing control should not update with default value.
                                                if (mode != UpdateType.LOAD || CMDINV.CellValue == string.Empty)
                                                {
                                                    // Example: during LOAD a row holding a non-empty
                                                    // value keeps it, and a row with an empty value gets
                                                    // "Disabled"; in any other mode the value is always
                                                    // reset to "Disabled".
                                                    CMDINV.CellValue = "Disabled";
                                                    // The XML value is taken from the display text
                                                    // through the parameter's own mapping, so both
                                                    // fields stay in step.
                                                    CMDINV.XmlInnerText = CMDINV.GetXmlValue(CMDINV.CellValue);
                                                }
                                            }
                                            // The other three cells end up enabled whatever the
                                            // ASDU type. SCALE is set to "1" except during LOAD,
                                            // so a loaded scale is kept.
                                            GIMASK.IsCellEnabled = REFSCNCHK.IsCellEnabled = SCALE.IsCellEnabled = true;
                                            if (mode != UpdateType.LOAD || SCALE.CellValue == string.Empty)
                                                SCALE.CellValue = SCALE.XmlInnerText = "1";
                                        }
                                        else
                                        {
                                            // With the profile off, all four cells are locked and
                                            // emptied in both fields whatever the ASDU type; CMASK
                                            // is not changed at this step.
                                            GIMASK.IsCellEnabled = CMDINV.IsCellEnabled = REFSCNCHK.IsCellEnabled = SCALE.IsCellEnabled = false;
                                            GIMASK.CellValue = GIMASK.XmlInnerText = REFSCNCHK.CellValue = REFSCNCHK.XmlInnerText = SCALE.CellValue = SCALE.XmlInnerText = CMDINV.CellValue = CMDINV.XmlInnerText = string.Empty;
                                        }

                                        ((IEC104SlaveRow)row).fillParameterDisplayList(CMASK, ASDU.XmlInnerText);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            // True is returned for every key, including keys that need no follow-up.
            return true;
        }
    }
}
