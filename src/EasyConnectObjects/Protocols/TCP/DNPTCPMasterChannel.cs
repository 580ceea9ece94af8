/*
 * Builds the parameter set of a DNP TCP master channel and keeps the enabled state of its cells in
 * step when the configuration type or encryption switch changes. The constructor names and keys
 * the channel and adds it to its parent's children. It then fills RowColIndexTable before
 * InitializeParameters, because every parameter reads its column index from that table.
 * InitializeParameters gives the parameters their XML order, P1 to P21 with XmlIndex 0 to 20, by
 * the order of its blocks. ModifyParameter stores a new value and, for TYPE and ENENCPT, switches
 * which link settings can be edited on the channel and on its master stations.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// A DNP TCP master channel. With TYPE TCP ("1") each node keeps its own link settings; with
    /// TCPMULTIDROP ("3") the nodes share the link settings of this channel, and the nodes' own
    /// link settings are locked (DNPTCPMasterStation reads TYPE from its parent).
    /// </summary>
    class DNPTCPMasterChannel : Channel
    {
        public DNPTCPMasterChannel(GenericObject parent, int channelNo)
        {
            // The protocol key and the protocol name both come from ProtocolList for the same
            // entry name.
            ProtocolType = ProtocolList.getProtocol("DNP_TCP_Master");
            ProtocolName = ProtocolList.getProtocolName("DNP_TCP_Master");
            // The element key reuses the device ID taken from the parent's key, so the channel is
            // keyed under the same device.
            string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            ChannelNo = channelNo;
            // For example, channel 2 is named "Channel-2 " followed by the protocol name, and
            // displayName starts out the same.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // The channel is already in parent.ChildList before its parameters are built.
            parent.ChildList.Add(this);
            // This must come before InitializeParameters, which looks up each key in
            // RowColIndexTable. ChannelNo is set above for a similar reason: CHNO takes its XML
            // text from it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Keys with -1 get no column position and do not advance i, so the others are numbered in
        /// order from 0: TYPE 0, CHTYPE 1, TOUT 2, up to ENENCPT 12 and HSBSOC 13. Inserting or
        /// moving a key shifts every later number. Each key used in InitializeParameters needs an
        /// entry here, or its lookup throws KeyNotFoundException.
        /// </summary>
        private void InitRowColIndexTable()
        {
            RowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("TYPE", i++);
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("TOUT", i++);
            RowColIndexTable.Add("RETRIES", i++);
            RowColIndexTable.Add("IP", i++);
            RowColIndexTable.Add("PN", i++);
            RowColIndexTable.Add("FCW", i++);
            RowColIndexTable.Add("FT", i++);
            RowColIndexTable.Add("CT", i++);
            RowColIndexTable.Add("OPP", i++);
            RowColIndexTable.Add("LCM", i++);
            RowColIndexTable.Add("SELTOUT", i++);
            RowColIndexTable.Add("ENENCPT", i++);
            // CIPHERSUITE takes no position, so HSBSOC follows ENENCPT directly at 13.
            RowColIndexTable.Add("CIPHERSUITE", -1);
            RowColIndexTable.Add("HSBSOC", i++);
            RowColIndexTable.Add("CTout", -1);
            RowColIndexTable.Add("NETDELAY", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("PASSWORD", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param;
            // xmlIndex starts at 0 and position at 1, and both advance once per parameter, so the
            // nth block gets XmlIndex n−1 and node name Pn. For example, TYPE, the third block, is
            // XmlIndex 2 and P3. Moving a block renumbers it and every block after it.
            int xmlIndex = 0;
            int position = 1;

            param = new Parameter();
            param.Key = "CHNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // Takes ChannelNo, which the constructor sets before calling this method.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CHSTATE";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            // Only TYPE and HSBSOC start enabled. The default TCP ("1") matches the channel link
            // settings below starting disabled, the same state ModifyParameter sets when TCP is
            // chosen.
            param = new Parameter();
            param.Key = "TYPE";
            param.CellValue = "TCP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("TCP", "1"));
            param.DisplayList.Add(new ComboBoxRange("TCPMULTIDROP", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configuration Type";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            // CHTYPE is fixed to TCP and cannot be edited.
            param = new Parameter();
            param.Key = "CHTYPE";
            param.CellValue = "TCP";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "TCP";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            // The settings from TOUT to ENENCPT are the ones in linkKeys. They all start disabled,
            // and ModifyParameter enables them on the channel for TCPMULTIDROP.
            param = new Parameter();
            param.Key = "TOUT";
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Each TextBoxRange gives the text box its minimum and maximum, here 0 to 100000.
            param.DisplayList.Add(new TextBoxRange(0, 100000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Response Timeout (msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "RETRIES";
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Link Layer Retries (0-255)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "IP";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address of Remote";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PN";
            param.CellValue = "20000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1024, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number (1024-65535)";
            param.XmlInnerText = "20000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FCW";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0–65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FT";
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0–4294967295 msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CT";
            param.CellValue = "3000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Timeout (0–4294967295 msec)";
            param.XmlInnerText = "3000";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "OPP";
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294966));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (0–4294966 sec)";
            param.XmlInnerText = "60";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "LCM";
            param.CellValue = "Never";
            // The combo entries use the same text for display and XML, so Always and Never are
            // written just as they are shown.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Always", "Always"));
            param.DisplayList.Add(new ComboBoxRange("Never", "Never"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Mode";
            param.XmlInnerText = "Never";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELTOUT";
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            // Its XML value "1" is what ModifyParameter checks before enabling CIPHERSUITE.
            param = new Parameter();
            param.Key = "ENENCPT";
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Encryption";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            // Starts disabled and becomes editable only through ModifyParameter, under the
            // conditions set there.
            param = new Parameter();
            param.Key = "CIPHERSUITE";
            param.CellValue = "Default Encryption";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Default Encryption", "0"));
            param.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_3DES_EDE_CBC_SHA", "1"));
            param.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_RC4_128_SHA", "2"));
            param.DisplayList.Add(new ComboBoxRange("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", "3"));
            param.DisplayList.Add(new ComboBoxRange("TLS_DH_ANON_WITH_AES_256_CBC_SHA", "4"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Cipher Suite";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            // HSBSOC is not in linkKeys and ModifyParameter never touches it, so it stays editable
            // whatever TYPE is.
            param = new Parameter();
            param.Key = "HSBSOC";
            param.CellValue = "All nodes failure";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            // CTout is a key of its own, separate from CT above, because the keys of
            // RowColIndexTable are compared with case.
            param = new Parameter();
            param.Key = "CTout";
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Connect Timeout (msec)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            // NETDELAY and PID both have an empty CellValue while their XmlInnerText holds a
            // value, so the shown cell and the XML text differ for them.
            param = new Parameter();
            param.Key = "NETDELAY";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Network Delay (msec)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PID";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PASSWORD";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Link settings that sit on the channel for TCPMULTIDROP and on each node for TCP.
        /// </summary>
        private static readonly string[] linkKeys = { "TOUT", "RETRIES", "IP", "PN", "FCW", "FT", "CT", "OPP", "LCM", "SELTOUT", "ENENCPT" };

        /// <summary>
        /// Every change first stores the new XML value and its display text on param; only TYPE and
        /// ENENCPT also change other parameters. changedParamList holds the channel parameters
        /// whose enabled state was set, so the caller receives them. The station parameters are
        /// changed in place and are not listed. The method returns true in every case.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "TYPE")
            {
                // Any value other than "1" is treated as TCPMULTIDROP here. For example, "3"
                // enables the eleven link settings on the channel and disables them on each master
                // station, and "1" does the reverse.
                bool isTCP = newXmlValue == "1";
                foreach (string key in linkKeys)
                {
                    Parameter linkParam = (Parameter)Parameters[key];
                    linkParam.IsCellEnabled = !isTCP;
                    changedParamList.Add(linkParam);
                }
                Parameter cipherSuite = (Parameter)Parameters["CIPHERSUITE"];
                // The cipher suite needs both a shared link and encryption switched on. It reads
                // the stored XML text of ENENCPT, so it follows the value set earlier.
                cipherSuite.IsCellEnabled = !isTCP && ((Parameter)Parameters["ENENCPT"]).XmlInnerText == "1";
                changedParamList.Add(cipherSuite);

                // The nodes' own link settings are editable only while each node has its own link.
                foreach (GenericObject station in ChildList)
                {
                    // Only master stations are changed and other children are skipped. A station
                    // lacking one of the keys still has its other link settings set.
                    if (station.ElementType != ElementType.MasterStation)
                        continue;
                    foreach (string key in linkKeys)
                    {
                        if (station.Parameters.ContainsKey(key))
                            ((Parameter)station.Parameters[key]).IsCellEnabled = isTCP;
                    }
                }
            }

            // Switching encryption sets the cipher suite from the new value alone, without looking
            // at TYPE: "1" enables it and anything else disables it.
            if (param.Key == "ENENCPT")
            {
                Parameter cipherSuite = (Parameter)Parameters["CIPHERSUITE"];
                cipherSuite.IsCellEnabled = (newXmlValue == "1");
                changedParamList.Add(cipherSuite);
            }

            return true;
        }
    }
}
