/*
 * Defines a Modbus TCP master channel that attaches itself to a parent device and holds its
 * settings as nineteen keyed parameters, each with a grid display value and an XML value. On
 * construction the channel joins the parent's child list, builds a map from parameter codes to
 * grid columns, and then creates the parameters with their defaults. The column map decides which
 * codes show as grid columns (consecutive indexes) and which stay hidden (-1). ModifyParameter is
 * the edit path: it validates station names except while loading, stores the new value, and on a
 * configuration-type change moves editability of the addressing and timing fields between the
 * channel and its child master stations. It returns the affected parameters so the caller can
 * refresh them.
 */
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// The same short codes (such as "TYPE" or "PN") key both RowColIndexTable and Parameters, so a
    /// code added to one must be added to the other.
    /// </summary>
    internal class ModbusTCPMasterChannel : Channel
    {
        /// <summary>
        /// The order of steps matters: the key and number are set first, the column map is built
        /// next, and the parameters are created last because they read both.
        /// </summary>
        public ModbusTCPMasterChannel(GenericObject parent, int channelNo)
        {
            ProtocolType = ProtocolList.getProtocol("Modbus_TCP_Master");
            ProtocolName = ProtocolList.getProtocolName("Modbus_TCP_Master");

            // The channel key is built from the parent device's ID, so it stays tied to the device
            // it was created under.
            string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType,
                                                ProtocolType,
                                                deviceKey);
            // ChannelNo must be set before InitializeParameters runs, because the CHNO parameter
            // copies its XML text from it.
            ChannelNo = channelNo;
            // For example, channelNo 2 gives "Channel-2 " followed by the protocol name that was
            // looked up above.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;
            Parent = parent;

            //we add chids to device object as we get a reference to parent device
            parent.ChildList.Add(this);
            // The column map has to exist before InitializeParameters, because each parameter
            // reads its column with the dictionary indexer, which throws KeyNotFoundException for
            // a missing code.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Only visible columns advance the counter i, so they get consecutive indexes 0 to 10 in
        /// the order listed. Hidden codes get -1. Dictionary.Add throws if the same code is added
        /// twice.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.RowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            RowColIndexTable.Add("STANAME", i++);
            RowColIndexTable.Add("TYPE", i++);
            RowColIndexTable.Add("CHTYPE", i++);
            RowColIndexTable.Add("IP", i++);
            RowColIndexTable.Add("PN", i++);
            RowColIndexTable.Add("SELTOUT", i++);
            RowColIndexTable.Add("HTOUT", i++);
            RowColIndexTable.Add("RETRIES", i++);
            RowColIndexTable.Add("OPP", i++);
            RowColIndexTable.Add("ENENCPT", i++);
            // CIPHERSUITE uses -1 without incrementing i, so HSBSOC takes index 10, right after
            // ENENCPT at 9.
            RowColIndexTable.Add("CIPHERSUITE", -1);
            RowColIndexTable.Add("HSBSOC", i++);
            // These codes exist as parameters but have no grid column.
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("CTout", -1);
            RowColIndexTable.Add("FCW", -1);
            RowColIndexTable.Add("NETDELAY", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("PASSWORD", -1);
        }

        /// <summary>
        /// Creation order fixes the XML layout: xmlIndex and position advance together. CHNO gets
        /// XmlIndex 0 and node "P1", and STANAME, created last, gets 18 and "P19". This order is
        /// separate from the grid column order, so moving a block renumbers the XML nodes of every
        /// parameter after it.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int xmlIndex = 0;
            int position = 1;

            // Channel Number
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The grid cell stays empty, while the XML carries the actual channel number.
            param.XmlInnerText = this.ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "CHNO";
            this.Parameters.Add("CHNO", param);

            // CHSTATE
            param = new Parameter();
            // The channel state is fixed at "1" and is not editable.
            param.CellValue = "1";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", param);

            // TYPE
            param = new Parameter();
            // Key is set first here because the attribute and the column lookup below read it.
            param.Key = "TYPE";
            param.CellValue = "TCP";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            // Each combobox entry pairs display text with the XML value written out.
            // ModifyParameter compares against the XML values "1" and "3".
            param.DisplayList.Add(new ComboBoxRange("TCP", "1"));
            param.DisplayList.Add(new ComboBoxRange("TCPMULTIDROP", "3"));
            // Only TYPE, HSBSOC and STANAME start editable. The default TYPE of "1" (TCP) matches
            // the TCP branch of ModifyParameter, which also leaves the dependent fields disabled.
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configuration Type";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            this.Parameters.Add(param.Key, param);

            // CHTYPE
            param = new Parameter();
            param.CellValue = "TCP";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "TCP";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);

            // HTOUT
            param = new Parameter();
            param.CellValue = "1000";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // The allowed range spans the full unsigned 32-bit range, so the limit does not fit in
            // an int.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Header Timeout (0 - 4294967295 msec)";
            param.XmlInnerText = "1000";
            param.XmlAttributes.Add("Type", "HTOUT");
            param.RowColIndex = RowColIndexTable["HTOUT"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "HTOUT";
            this.Parameters.Add("HTOUT", param);

            // RETRIES
            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // The allowed range matches a single byte.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Retries";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = RowColIndexTable["RETRIES"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "RETRIES";
            this.Parameters.Add("RETRIES", param);

            // IP Address
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address of remote";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = RowColIndexTable["IP"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "IP";
            this.Parameters.Add("IP", param);

            // Port
            param = new Parameter();
            // 502 is the standard Modbus TCP port.
            param.CellValue = "502";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = "502";
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = RowColIndexTable["PN"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "PN";
            this.Parameters.Add("PN", param);

       
            // "Station CTOUT" mapped to "Connect Timeout"
            param = new Parameter();
            // CTout, FCW, NETDELAY and PID have hidden columns and are never re-enabled by
            // ModifyParameter. They only carry fixed defaults into the XML.
            param.CellValue = "2";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Connect Timeout";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "CTout");
            param.RowColIndex = RowColIndexTable["CTout"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "CTout";
            this.Parameters.Add("CTout", param);

            // "First Char Wait" mapped to "First Char Wait"
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "FCW";
            this.Parameters.Add("FCW", param);

            // "interFrameDelay" mapped to "Network Delay"
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Network Delay (msec)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "NETDELAY");
            param.RowColIndex = RowColIndexTable["NETDELAY"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "NETDELAY";
            this.Parameters.Add("NETDELAY", param);

            // Protocol Id
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            // The cell shows nothing, while the XML output still carries 4.
            param.XmlInnerText = "4";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "PID";
            this.Parameters.Add("PID", param);

            // "offlinePollPeriod" mapped to "Offline Poll Period"
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            // The upper bound matches the header text: 1 to 4294967 seconds.
            param.DisplayList.Add(new TextBoxRange(1, 4294967)); 
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (1 - 4294967 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "OPP");
            param.RowColIndex = RowColIndexTable["OPP"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "OPP";
            this.Parameters.Add("OPP", param);

            // "Select Timeout" mapped to "Select Timeout"
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = RowColIndexTable["SELTOUT"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "SELTOUT";
            this.Parameters.Add("SELTOUT", param);

            //Enable Encryption
            param = new Parameter();
            // The display text "False" maps to the XML value "0". ModifyParameter tests the XML
            // text against "1", not the display text.
            param.CellValue = "False";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Encryption";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENENCPT");
            param.RowColIndex = RowColIndexTable["ENENCPT"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "ENENCPT";
            this.Parameters.Add("ENENCPT", param);

            //cipher suite parameter
            param = new Parameter();
            // This parameter has no grid column (-1), yet ModifyParameter still toggles its
            // IsCellEnabled and reports it as changed.
            param.CellValue = "Default Encryption";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Default Encryption","0"));
            param.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_3DES_EDE_CBC_SHA", "1"));
            param.DisplayList.Add(new ComboBoxRange("TLS_RSA_WITH_RC4_128_SHA", "2"));
            param.DisplayList.Add(new ComboBoxRange("TLS_DHE_RSA_WITH_3DES_EDE_CBC_SHA", "3"));
            param.DisplayList.Add(new ComboBoxRange("TLS_DH_ANON_WITH_AES_256_CBC_SHA", "4"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Cipher Suite";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "CIPHERSUITE");
            param.RowColIndex = RowColIndexTable["CIPHERSUITE"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "CIPHERSUITE";
            this.Parameters.Add("CIPHERSUITE", param);

            // Password
            param = new Parameter();
            // Both the display value and the XML value start empty, and the column is hidden.
            param.CellValue = string.Empty;
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "PASSWORD");
            param.RowColIndex = RowColIndexTable["PASSWORD"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "PASSWORD";
            this.Parameters.Add("PASSWORD", param);

            // "hotStandbySoc" mapped to "Hot-standby singleOfflineCondition"
            param = new Parameter();
            // This field starts editable and keeps that state whatever the configuration type,
            // because ModifyParameter never touches it.
            param.CellValue = "All nodes failure";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "HSBSOC");
            param.RowColIndex = RowColIndexTable["HSBSOC"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "HSBSOC";
            this.Parameters.Add("HSBSOC", param);

            //Slave Station
            // Station Name
            param = new Parameter();
            // STANAME is created last, so it gets the last XML node, but it sits in grid column 0.
            // Edits to it go through validateStnName in ModifyParameter.
            param.CellValue = "Obmelin";
            param.DisplayControl = EasyConnect.GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Station Name";
            param.XmlInnerText = "Obmelin";
            param.XmlAttributes.Add("Type", "STANAME");
            param.RowColIndex = RowColIndexTable["STANAME"];

            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + position++;
            param.Key = "STANAME";
            this.Parameters.Add("STANAME", param);
        }

        /// <summary>
        /// Returns false only when a station-name edit fails validation, and in that case the
        /// parameter is left unchanged. Otherwise it stores the value and lists any other
        /// parameters whose editability the caller must redraw.
        /// </summary>
        public override bool ModifyParameter(Parameter param,
                                             string newXmlValue,
                                             out List<Parameter> changedParamList,
                                             UpdateType mode)
        {
            // A fresh list is always returned, and it stays empty for keys other than TYPE and
            // ENENCPT.
            changedParamList = new List<Parameter>();

            if (param.Key == "STANAME")
            {
                bool updateParam = true;

                // While loading, the name is written without validation, so values read from saved
                // data are accepted as they are. When validation does run, updateParam is always
                // true.
                if (mode == UpdateType.LOAD)
                    updateParam = false;
                if (mode != UpdateType.LOAD)
                    if (!validateStnName(newXmlValue, updateParam))
                        return false;
            }

            // The value is stored only after the name check above has passed. The display text is
            // derived from the XML value, for example "3" to "TCPMULTIDROP" for TYPE.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // The dependent parameters are read with casts from Parameters, so all eight codes
            // must have been created by InitializeParameters.
            if (param.Key == "TYPE")
            {
                Parameter prmHtout = (Parameter)Parameters["HTOUT"];
                Parameter prmRetries = (Parameter)Parameters["RETRIES"];
                Parameter prmIP = (Parameter)Parameters["IP"];
                Parameter prmPort = (Parameter)Parameters["PN"];
                Parameter prmOpp = (Parameter)Parameters["OPP"];
                Parameter prmSeltout = (Parameter)Parameters["SELTOUT"];
                Parameter prmEnCommFlt = (Parameter)Parameters["ENENCPT"];
                Parameter prmCipherSuite = (Parameter)Parameters["CIPHERSUITE"];

                // For plain TCP ("1"), the channel-level fields are locked and the same fields on
                // child master stations are unlocked. Any other value, such as "3", does the
                // opposite.
                if (newXmlValue == "1") //TCP
                {
                    prmPort.IsCellEnabled =
                    prmIP.IsCellEnabled =
                    prmRetries.IsCellEnabled =
                    prmHtout.IsCellEnabled = false;

                    prmOpp.IsCellEnabled =
                    prmSeltout.IsCellEnabled =false;

                    prmEnCommFlt.IsCellEnabled =
                    prmCipherSuite.IsCellEnabled = false;
                    changeStationParameterValues(true);
                }
                else
                {
                    prmPort.IsCellEnabled =
                    prmIP.IsCellEnabled =
                    prmRetries.IsCellEnabled =
                    prmHtout.IsCellEnabled = true;

                    prmOpp.IsCellEnabled =
                    prmSeltout.IsCellEnabled =
                    prmEnCommFlt.IsCellEnabled = true;
                    // The cipher suite opens only when encryption is on. For example, with ENENCPT
                    // at XML "0" it stays disabled even in multidrop mode.
                    prmCipherSuite.IsCellEnabled = prmEnCommFlt.XmlInnerText == "1";
                    changeStationParameterValues(false);
                }

                // The same eight parameters are reported in both branches. Station parameters
                // changed by changeStationParameterValues are not added to this list.
                changedParamList.Add(prmHtout);
                changedParamList.Add(prmRetries);
                changedParamList.Add(prmIP);
                changedParamList.Add(prmPort);
                changedParamList.Add(prmOpp);
                changedParamList.Add(prmSeltout);
                changedParamList.Add(prmEnCommFlt);
                changedParamList.Add(prmCipherSuite);
            }

            // An encryption change only reports the cipher suite in the changed list. Its
            // IsCellEnabled is recomputed only in the TYPE branch above.
            if (param.Key == "ENENCPT")
            {
                Parameter prmCiphereSuite = (Parameter)Parameters["CIPHERSUITE"];
                changedParamList.Add(prmCiphereSuite);
            }

            // Every key other than a rejected station name ends here with success.
            return true;
        }

        /// <summary>
        /// Sets the editable flag on the matching timing and addressing parameters of each child
        /// master station. The flag has the value passed in, so a true argument unlocks them on the
        /// stations.
        /// </summary>
        private void changeStationParameterValues(bool isDiaplay)
        {
            foreach (GenericObject slave in ChildList)
            {
                // Only children of type MasterStation are touched. Other child types keep their
                // flags.
                if (slave.ElementType == ElementType.MasterStation)
                {
                    foreach (Parameter ptemp in slave.Parameters.Values)
                    {
                        // A station without one of these codes is simply not matched. DNPSWAIT is
                        // listed even though the channel defines no such code, and CIPHERSUITE is
                        // not listed, so the station cipher suite keeps its flag.
                        if (ptemp.Key == "HTOUT" || ptemp.Key == "RETRIES" || ptemp.Key == "SELTOUT" || ptemp.Key == "IP" 
                            || ptemp.Key == "PN" || ptemp.Key == "OPP" ||ptemp.Key=="ENENCPT"|| ptemp.Key == "DNPSWAIT")
                           {
                               ptemp.IsCellEnabled = isDiaplay;
                           }
                    }
                }
            }
        }

    }
}
