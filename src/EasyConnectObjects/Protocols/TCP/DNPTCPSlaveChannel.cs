/*
 * Builds one numbered TCP channel of a DNP TCP slave device as twenty grid Parameters, each with a
 * display value, an XML node and a grid row. The constructor attaches the channel to its parent
 * and sets ChannelNo before InitializeParameters, because the CHNO parameter takes its XML text
 * from it. It also fills RowColIndexTable first, since every parameter looks up its key there.
 * Twelve keys get grid rows 0 to 11 and the other eight get -1. ModifyParameter stores the new XML
 * value and its display text, and when encryption is toggled it also returns the cipher suite
 * parameter in the changed list.
 */
using System;
using System.Collections.Generic;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    class DNPTCPSlaveChannel : Channel
    {
        public DNPTCPSlaveChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("DNP_TCP_Slave");
            ProtocolName = ProtocolList.getProtocolName("DNP_TCP_Slave");
            string referenceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            // ElementType is not assigned in this constructor, so the key uses the value the
            // Channel base leaves in it.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, referenceKey);
            ChannelNo = channelNo;
            // For example, channel 2 is named "Channel-2 " followed by the protocol name, and
            // displayName starts as the same text.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;
            // Each construction adds another child to the parent's list.
            parent.ChildList.Add(this);
            // Order matters: InitializeParameters indexes RowColIndexTable for every key, and its
            // CHNO block reads ChannelNo, which is set above.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // Replaces the inherited RowColIndexTable with a fresh dictionary. Add throws on a
            // repeated key, so each key appears only once.
            RowColIndexTable = new Dictionary<string, int>();
            int cnt = 0;
            // cnt follows the order listed here, not the order InitializeParameters adds the
            // parameters: CHTYPE is row 0, FTOUT row 1, and so on up to ENENCPT at row 11.
            RowColIndexTable.Add("CHTYPE", cnt++);
            RowColIndexTable.Add("FTOUT", cnt++);
            RowColIndexTable.Add("LCM", cnt++);
            RowColIndexTable.Add("CONFTOUT", cnt++);
            RowColIndexTable.Add("LLR", cnt++);
            RowColIndexTable.Add("FCW", cnt++);
            RowColIndexTable.Add("OPP", cnt++);
            RowColIndexTable.Add("IP", cnt++);
            RowColIndexTable.Add("PN", cnt++);
            RowColIndexTable.Add("SELTOUT", cnt++);
            RowColIndexTable.Add("AFS", cnt++);
            RowColIndexTable.Add("ENENCPT", cnt++);
            // The remaining eight keys all share -1 and do not advance cnt, so the numbered rows
            // stay contiguous from 0 to 11. Every key that InitializeParameters uses must be
            // present here, or the lookup throws KeyNotFoundException.
            RowColIndexTable.Add("CIPHERSUITE", -1);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("HTOUT", -1);
            RowColIndexTable.Add("CTOUT", -1);
            RowColIndexTable.Add("NETDELAY", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("PASSWORD", -1);
        }
        public override void InitializeParameters()
        {
            Parameter parameter;
            // XmlIndex and the node name advance together in the order the parameters are added
            // below. CHNO gets XmlIndex 0 and node P1, CHSTATE gets 1 and P2, and so on up to AFS
            // with 19 and P20. Moving or inserting a block renumbers every later node.
            int rowColIndex = 0;
            int xmlIndex = 1;
            parameter = new Parameter();
            // The cell text stays empty while the XML text holds the channel number, which is why
            // ChannelNo must be set before this method runs.
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel Number";
            parameter.XmlInnerText = ChannelNo.ToString();
            parameter.XmlAttributes.Add("Type", "CHNO");
            parameter.RowColIndex = RowColIndexTable["CHNO"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "CHNO";
            Parameters.Add("CHNO", parameter);

            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel State";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "CHSTATE");
            parameter.RowColIndex = RowColIndexTable["CHSTATE"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "CHSTATE";
            Parameters.Add("CHSTATE", parameter);

            parameter = new Parameter();
            parameter.CellValue = "TCP";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Channel Type";
            parameter.XmlInnerText = "TCP";
            parameter.XmlAttributes.Add("Type", "CHTYPE");
            parameter.RowColIndex = RowColIndexTable["CHTYPE"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "CHTYPE";
            Parameters.Add("CHTYPE", parameter);

            parameter = new Parameter();
            // No header text, an empty cell and row -1; only the XML text 1000 carries a value.
            parameter.CellValue = "";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "";
            parameter.XmlInnerText = "1000";
            parameter.XmlAttributes.Add("Type", "HTOUT");
            parameter.RowColIndex = RowColIndexTable["HTOUT"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "HTOUT";
            Parameters.Add("HTOUT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "3";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range 0–255 matches the bounds shown in the header text.
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Link Layer Retries (0–255)";
            parameter.XmlInnerText = "3";
            parameter.XmlAttributes.Add("Type", "LLR");
            parameter.RowColIndex = RowColIndexTable["LLR"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "LLR";
            Parameters.Add("LLR", parameter);

            parameter = new Parameter();
            parameter.CellValue = "0.0.0.0";
            parameter.DisplayControl = GridViewControlType.IPADDRESS;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "IP Address of remote";
            parameter.XmlInnerText = "0.0.0.0";
            parameter.XmlAttributes.Add("Type", "IP");
            parameter.RowColIndex = RowColIndexTable["IP"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "IP";
            Parameters.Add("IP", parameter);

            parameter = new Parameter();
            parameter.CellValue = "20000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The allowed range is 1024–65535, which the header also shows, and the default 20000
            // lies inside it.
            parameter.DisplayList.Add(new TextBoxRange(1024, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Port Number (1024-65535)";
            parameter.XmlInnerText = "20000";
            parameter.XmlAttributes.Add("Type", "PN");
            parameter.RowColIndex = RowColIndexTable["PN"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "PN";
            Parameters.Add("PN", parameter);

            parameter = new Parameter();
            parameter.CellValue = "2";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            // Starts disabled with XML value 2 and row -1, unlike the enabled timing fields around
            // it.
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Connect Timeout (msec)";
            parameter.XmlInnerText = "2";
            parameter.XmlAttributes.Add("Type", "CTOUT");
            parameter.RowColIndex = RowColIndexTable["CTOUT"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "CTOUT";
            Parameters.Add("CTOUT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "0";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "First Char Wait (0 – 65535 msec)";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "FCW");
            parameter.RowColIndex = RowColIndexTable["FCW"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "FCW";
            Parameters.Add("FCW", parameter);

            parameter = new Parameter();
            // Another entry with no header text and row -1, whose only value is the XML text 2.
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "";
            parameter.XmlInnerText = "2";
            parameter.XmlAttributes.Add("Type", "NETDELAY");
            parameter.RowColIndex = RowColIndexTable["NETDELAY"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "NETDELAY";
            Parameters.Add("NETDELAY", parameter);

            parameter = new Parameter();
            // Display text and XML value are the same words here, so the XML text is Always, Never
            // or Sometimes rather than a number.
            parameter.CellValue = "Never";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Always", "Always"));
            parameter.DisplayList.Add(new ComboBoxRange("Never", "Never"));
            parameter.DisplayList.Add(new ComboBoxRange("Sometimes", "Sometimes"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Link Confirm Mode"; 
            parameter.XmlInnerText = "Never";
            parameter.XmlAttributes.Add("Type", "LCM");
            parameter.RowColIndex = RowColIndexTable["LCM"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "LCM";
            Parameters.Add("LCM", parameter);

            parameter = new Parameter();
            parameter.CellValue = "15000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 4294967295 is 2^32 − 1, the largest unsigned 32-bit value. FTOUT,
            // CONFTOUT and OPP all use this range.
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Frame Timeout (0–4294967295 msec)";
            parameter.XmlInnerText = "15000";
            parameter.XmlAttributes.Add("Type", "FTOUT");
            parameter.RowColIndex = RowColIndexTable["FTOUT"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "FTOUT";
            Parameters.Add("FTOUT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "3000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Link Confirm Timeout (0–4294967295 msec)";
            parameter.XmlInnerText = "3000";
            parameter.XmlAttributes.Add("Type", "CONFTOUT");
            parameter.RowColIndex = RowColIndexTable["CONFTOUT"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "CONFTOUT";
            Parameters.Add("CONFTOUT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "5000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Offline Poll Period (0–4294967295 msec)";
            parameter.XmlInnerText = "5000";
            parameter.XmlAttributes.Add("Type", "OPP");
            parameter.RowColIndex = RowColIndexTable["OPP"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "OPP";
            Parameters.Add("OPP", parameter);

            parameter = new Parameter();
            parameter.CellValue = "";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText =
             "PID";
            // Disabled, with row -1 and an empty cell; only the XML text 5 is set.
            parameter.XmlInnerText = "5";
            parameter.XmlAttributes.Add("Type", "PID");
            parameter.RowColIndex = RowColIndexTable["PID"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "PID";
            Parameters.Add("PID", parameter);

            parameter = new Parameter();
            parameter.CellValue = "5";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The range 1–10000 excludes zero, unlike the other timeouts here, and the default of
            // 5 lies inside it.
            parameter.DisplayList.Add(new TextBoxRange(1, 10000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Select Timeout (1 – 10000 msec)";
            parameter.XmlInnerText = "5";
            parameter.XmlAttributes.Add("Type", "SELTOUT");
            parameter.RowColIndex = RowColIndexTable["SELTOUT"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "SELTOUT";
            Parameters.Add("SELTOUT", parameter);

            parameter = new Parameter();
            // False and True map to XML values 0 and 1. ModifyParameter watches this key.
            parameter.CellValue = "False";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("False", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("True", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Enable Encryption";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "ENENCPT");
            parameter.RowColIndex = RowColIndexTable["ENENCPT"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "ENENCPT";
            Parameters.Add("ENENCPT", parameter);

            parameter = new Parameter();
            parameter.CellValue = "Default Encryption";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Default Encryption", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_3DES_EDE_CBC_SHA", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_RC4_128_SHA", "2"));
            parameter.DisplayList.Add(new ComboBoxRange("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", "3"));
            parameter.DisplayList.Add(new ComboBoxRange("TLS_DH_ANON_WITH_AES_256_CBC_SHA", "4"));
            // Starts disabled. Its five entries map to XML values 0 through 4, with 0 as the
            // default.
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Cipher Suite";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "CIPHERSUITE");
            parameter.RowColIndex = RowColIndexTable["CIPHERSUITE"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "CIPHERSUITE";
            Parameters.Add("CIPHERSUITE", parameter);

            parameter = new Parameter();
            // Empty in both the cell and the XML, disabled, with row -1.
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Password";
            parameter.XmlInnerText =string.Empty;
            parameter.XmlAttributes.Add("Type", "PASSWORD");
            parameter.RowColIndex = RowColIndexTable["PASSWORD"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "PASSWORD";
            Parameters.Add("PASSWORD", parameter);

            parameter = new Parameter();
            parameter.CellValue = "2048";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // Uses the one-argument ComboBoxRange form, unlike the other combo boxes here, which
            // give display text and XML value separately. The cell and the XML both start as 2048.
            parameter.DisplayList.Add(new ComboBoxRange("2048"));
            parameter.DisplayList.Add(new ComboBoxRange("1024"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Application Fragment Size";
            parameter.XmlInnerText = "2048";
            parameter.XmlAttributes.Add("Type", "AFS");
            parameter.RowColIndex = RowColIndexTable["AFS"];
            parameter.XmlIndex = rowColIndex++;
            parameter.XmlNodeName = "P" + xmlIndex++;
            parameter.Key = "AFS";
            Parameters.Add("AFS", parameter);
           
        }

        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // Stays empty unless the edited key is ENENCPT.
            changedParamList = new List<Parameter>();
            
            // The edited parameter is updated for every key, before the ENENCPT check, and no
            // value is range-checked in this method.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "ENENCPT")
            {
                // CIPHERSUITE is only added to the returned list; this method does not change its
                // value or its enabled state.
                Parameter SecParam = (Parameter)Parameters["CIPHERSUITE"];
                changedParamList.Add(SecParam);
            }

            // Always true; nothing here rejects a value.
            return true;
        }
    }
}
