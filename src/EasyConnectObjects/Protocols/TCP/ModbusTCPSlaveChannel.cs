/*
 * Builds and maintains the configuration of one Modbus TCP slave channel. The constructor derives
 * the channel's key from the parent's device ID and adds the channel to the parent's child list.
 * It then fills a grid position table and a keyed set of parameters, each holding a display value
 * (CellValue) and an XML value (XmlInnerText). InitRowColIndexTable must run before
 * InitializeParameters, because every parameter reads its RowColIndex from that table by key.
 * ModifyParameter stores a new XML value and, for the multiple-connection and encryption settings,
 * adjusts dependent parameters on this channel and its child stations.
 */
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// Channel whose parameter set and dependency rules are fixed for the Modbus TCP slave
    /// protocol; only the parameters created in InitializeParameters exist on it.
    /// </summary>
    class ModbusTCPSlaveChannel : Channel
    {
        #region Constructor
        /// <summary>
        /// The parent must already have an Elementkey and a ChildList. Constructing a channel has
        /// the side effect of registering it with the parent, so building two channels adds two
        /// children.
        /// </summary>
        public ModbusTCPSlaveChannel(GenericObject parent, int channelNo)
        {
            // ProtocolType is set first because CreateKey reads it.
            ProtocolType = GlobalData.ProtocolList.getProtocol("Modbus_TCP_Slave");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("Modbus_TCP_Slave");
            // The new key combines the element type, the protocol type and the device ID taken
            // from the parent's key, so channels under the same device share that device part.
            string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = GlobalData.KeyGenerator.CreateKey(base.ElementType, ProtocolType, deviceID);
            ChannelNo = channelNo;
            // For channelNo 3 the name is "Channel-3 " followed by the protocol name.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // The channel joins the parent's ChildList before its parameters exist, so anything
            // walking that list during construction would see an empty parameter set.
            parent.ChildList.Add(this);
            // The index table has to be filled before InitializeParameters, which looks up each
            // parameter's key in it.
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #region Method Private

        /// <summary>
        /// Maps each parameter key to a grid position. The order of the Add calls numbers the first
        /// eight rows: CHTYPE 0, IP 1, PN 2, SELTOUT 3, IDLTOUT 4, ACCTMULCONNS 5, NOOFCON 6,
        /// ENENCPT 7. Every key used in InitializeParameters must be listed here, or its lookup
        /// throws KeyNotFoundException. A repeated key makes Dictionary.Add throw.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("IP", index++);
            RowColIndexTable.Add("PN", index++);
            RowColIndexTable.Add("SELTOUT", index++);
            RowColIndexTable.Add("IDLTOUT", index++);
            RowColIndexTable.Add("ACCTMULCONNS", index++);
            RowColIndexTable.Add("NOOFCON", index++);
            RowColIndexTable.Add("ENENCPT", index++);
            // CIPHERSUITE sits with the numbered keys but gets -1 rather than the next index, so
            // index stops at 8 and it takes no grid position.
            RowColIndexTable.Add("CIPHERSUITE", -1);

            // These keys also get -1 instead of a position, yet each still has a parameter created
            // for it.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("HTOUT", -1);
            RowColIndexTable.Add("CTout", -1);
            RowColIndexTable.Add("FCW", -1);
            RowColIndexTable.Add("NETDELAY", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("RETRIES", -1);
            RowColIndexTable.Add("PASSWORD", -1);

        }

        /// <summary>
        /// Creates the eighteen parameters in a fixed order. xmlIndex and xmlNodeNameIndex both
        /// advance once per parameter, so the order of the blocks sets the XML position and node
        /// name. CHNO is index 0 and "P1"; PASSWORD, the eighteenth, is index 17 and "P18". This
        /// order differs from the grid order in RowColIndexTable, so moving a block renumbers the
        /// XML nodes of every later parameter.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int xmlIndex = 0, xmlNodeNameIndex = 1;

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The XML value carries the channel number while the cell text stays empty.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "CHNO";
            Parameters.Add("CHNO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "CHSTATE";
            Parameters.Add("CHSTATE", param);

            param = new Parameter();
            param.CellValue = "TCP/IP";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "TCP/IP";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "CHTYPE";
            Parameters.Add("CHTYPE", param);

            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Header timeout is limited to 0–100000 but is not editable, so its default of 1000 is
            // what gets written.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 100000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Header Timeout";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", "HTOUT");
            param.RowColIndex = RowColIndexTable["HTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "HTOUT";
            Parameters.Add("HTOUT", param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Retries is editable within 0–255.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "RETRIES";
            Parameters.Add("RETRIES", param);

            param = new Parameter();
            param.CellValue = "0.0.0.0";
            // IP uses the address control rather than a text box, so it gets no numeric range
            // entry.
            param.DisplayControl = GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "IP Address of remote";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = RowColIndexTable["IP"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "IP";
            Parameters.Add("IP", param);

            param = new Parameter();
            param.CellValue = "502";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Port number is limited to the TCP port range 0–65535, with default 502.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = "502";
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = RowColIndexTable["PN"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "PN";
            Parameters.Add("PN", param);

            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Connect timeout and first char wait both accept 0–100 and keep default XML values of
            // "2" and "1".
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Connect Timeout";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "CTout");
            param.RowColIndex = RowColIndexTable["CTout"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "CTout";
            Parameters.Add("CTout", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Network delay accepts 0–10000 msec.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 10000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Network Delay (msec)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "NETDELAY");
            param.RowColIndex = RowColIndexTable["NETDELAY"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "NETDELAY";
            Parameters.Add("NETDELAY", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // PID shows an empty cell but writes "4" to XML; the cell is disabled, so that value
            // cannot be edited through the grid.
            param.XmlInnerText = "4";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "PID";
            Parameters.Add("PID", param);

            // Each combo entry pairs display text with the XML value ModifyParameter compares
            // against: "0" Disable, "1" Dynamic, "2" Static.
            param = new Parameter();
            param.CellValue = "Disable";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Dynamic", "1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Static", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Multiple Connection Type";
            param.XmlInnerText = "0"; ;
            param.XmlAttributes.Add("Type", "ACCTMULCONNS");
            param.RowColIndex = RowColIndexTable["ACCTMULCONNS"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "ACCTMULCONNS";
            Parameters.Add("ACCTMULCONNS", param);

            // Number of connections starts disabled with range 1–64. ModifyParameter enables it
            // only when the multiple-connection type is set to "2".
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 64));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Connections";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NOOFCON");
            param.RowColIndex = RowColIndexTable["NOOFCON"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "NOOFCON";
            Parameters.Add("NOOFCON", param);

            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Select timeout and idle timeout have a lower bound of 1, unlike the other timeouts,
            // which allow 0.
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 10000));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = RowColIndexTable["SELTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "SELTOUT";
            Parameters.Add("SELTOUT", param);

            param = new Parameter();
            param.CellValue = "20";
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 600));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Idle Timeout (1 – 600 sec)";
            param.XmlInnerText = "20";
            param.XmlAttributes.Add("Type", "IDLTOUT");
            param.RowColIndex = RowColIndexTable["IDLTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "IDLTOUT";
            Parameters.Add("IDLTOUT", param);

            // Encryption is stored as "0" or "1". Changing it makes ModifyParameter return
            // CIPHERSUITE so the caller can refresh that row.
            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Encryption";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENENCPT");
            param.RowColIndex = RowColIndexTable["ENENCPT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "ENENCPT";
            Parameters.Add("ENENCPT", param);

            // Cipher suite starts disabled and defaults to entry "0". ModifyParameter only reports
            // it as changed and does not set its enabled flag itself.
            param = new Parameter();
            param.CellValue = "Default Encryption";
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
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
            param.RowColIndex = RowColIndexTable["CIPHERSUITE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "CIPHERSUITE";
            Parameters.Add("CIPHERSUITE", param);

            // Password starts empty in both the cell and XML and is not editable through the grid.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "PASSWORD");
            param.RowColIndex = RowColIndexTable["PASSWORD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + (xmlNodeNameIndex++);
            param.Key = "PASSWORD";
            Parameters.Add("PASSWORD", param);
        }

        #endregion

        #region Method Public
        /// <summary>
        /// Writes newXmlValue into param and collects the other parameters of this channel whose
        /// state may have changed. The list holds NOOFCON after an ACCTMULCONNS change, CIPHERSUITE
        /// after an ENENCPT change, and is empty for any other key. The result is true on every
        /// path, and mode is not read.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display text comes from the new XML value, so callers pass the XML form (e.g.
            // "2"), not the combo text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            Parameter noOfCon, event_param, eba, emba, equipment;
            List<Parameter> retParamList;
            // For the multiple-connection type, each child station of this protocol has its event
            // settings adjusted, and NOOFCON is enabled or disabled to match.
            if (param.Key == "ACCTMULCONNS")
            {
                // NOOFCON is fetched once before the loop because it is updated and returned
                // whether or not any station children exist.
                noOfCon = (Parameter)Parameters["NOOFCON"];
                foreach (GenericObject obj in ChildList)
                {
                    // Only children that have the same protocol type and are Station instances are
                    // touched; other children are skipped.
                    if (obj.ProtocolType == GlobalData.ProtocolList.getProtocol("Modbus_TCP_Slave"))
                    {
                        if (obj is Station)
                        {
                            // Each such station is expected to have the EVENT, EBA, EMBA and EQS
                            // parameters.
                            event_param = (Parameter)obj.Parameters["EVENT"];
                            eba = (Parameter)obj.Parameters["EBA"];
                            emba = (Parameter)obj.Parameters["EMBA"];
                            equipment = (Parameter)obj.Parameters["EQS"];
                            retParamList = new List<Parameter>();
                            // Any value other than "0" ("1" Dynamic or "2" Static) locks and
                            // resets the station's event settings: event becomes Disable/"0", EBA
                            // and EMBA become "0" with empty cells, and EQS becomes empty.
                            if (newXmlValue != "0")
                            {
                                event_param.IsCellEnabled = false;
                                eba.IsCellEnabled = false;
                                emba.IsCellEnabled = false;
                                equipment.IsCellEnabled = false;
                                event_param.CellValue = "Disable"; event_param.XmlInnerText = "0";
                                eba.CellValue = string.Empty; eba.XmlInnerText = "0";
                                emba.CellValue = string.Empty; emba.XmlInnerText = "0";
                                equipment.CellValue = string.Empty; equipment.XmlInnerText = string.Empty;
                                // Only the event parameter goes through the configuration
                                // controller; the other three are changed in place. retParamList
                                // from that call is not merged into changedParamList.
                                EasyConnect.Configuration.ConfigurationController.Instance().ModifyParameter(obj.Elementkey, event_param, event_param.XmlInnerText, out retParamList, GlobalData.UpdateType.MODIFY);
                            }
                            else
                            {
                                // Back to "0" (Disable), the event parameter becomes editable
                                // again, and the other three follow the current event value.
                                // Because an earlier non-zero setting reset the event to "0", they
                                // remain disabled until the event is set to "1".
                                event_param.IsCellEnabled = true;
                                equipment.IsCellEnabled = (event_param.XmlInnerText == "1") ? true : false;
                                emba.IsCellEnabled = (event_param.XmlInnerText == "1") ? true : false;
                                eba.IsCellEnabled = (event_param.XmlInnerText == "1") ? true : false;
                            }
                        }
                    }
                }
                // NOOFCON is editable only for the Static type ("2"), whether or not the channel
                // has stations yet.
                if (newXmlValue == "2")
                {
                    noOfCon.IsCellEnabled = true;
                }
                else
                {
                    noOfCon.IsCellEnabled = false;
                }
                // NOOFCON is reported on every ACCTMULCONNS change so the caller refreshes its
                // enabled state.
                changedParamList.Add(noOfCon);
            }
            // Encryption changes only flag CIPHERSUITE for refresh; neither its value nor its
            // enabled state is changed here.
            if (param.Key == "ENENCPT")
            {
                Parameter cipherSuite = (Parameter)Parameters["CIPHERSUITE"];
                changedParamList.Add(cipherSuite);
            }
            // No path returns false, so callers cannot use the result to detect a rejected value.
            return true;
        }
        #endregion
    }
}
