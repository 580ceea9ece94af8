/*
 * Models one IEC 104 master channel in a configuration tree. The constructor registers the channel
 * under its parent, builds a map from parameter keys to grid column positions, and then creates
 * the channel's parameters. Each parameter carries a display value, an XML value, an XML node name
 * and a column index. The column map must exist before the parameters are made, because each
 * parameter reads its column from it by key. When the user edits the configuration type,
 * ModifyParameter toggles which transport cells are editable on the channel, sets the opposite
 * state on the same keys of each master station child, and returns the affected channel parameters
 * to the caller.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.UserInterface.Configuration.ParamAndTabForm;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// Class implementing an IEC104 Master channel 
    /// </summary>
    class IEC104MasterChannel : Channel
    {
        /// <summary>
        /// Frm holds the certificates form
        /// </summary>
        private fclsCertificates frm = null;

        /// <summary>
        /// xmlValue stores the string value for container node list
        /// </summary>
        public string xmlValue = string.Empty;

        /// <summary>
        /// Constructor to instantiate an IEC104 Master channel
        /// </summary>
        /// <param name="parent">parent object</param>
        /// <param name="channelNo">channelNo for the Channel being created</param>
        public IEC104MasterChannel(GenericObject parent, int channelNo)
        {
            // Protocol type and name both come from the shared protocol list under the same lookup
            // string. ProtocolType is also one of the inputs to the element key built below.
            ProtocolType = GlobalData.ProtocolList.getProtocol("IEC_104_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("IEC_104_Master");
            // The device ID comes from the parent's element key, so the key created on the next
            // line is tied to the device that owns this channel.
            string deviceId = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);

            Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
            ChannelNo = channelNo;
            xmlValue = string.Empty;
            // For channel number 2 the name becomes "Channel-2 " followed by the protocol name,
            // and the display name starts as the same text.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            displayName = Name;

            Parent = parent;

            // The channel adds itself to the parent's child list here, so a caller gets it
            // registered without adding it separately.
            parent.ChildList.Add(this);

            // The order matters here. InitializeParameters reads each column index from
            // RowColIndexTable through the indexer, so the table must be built first. ChannelNo is
            // set before this point because the CHNO parameter copies it into its XML value.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Method to map each column in the DataGrid with specific parameters
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Each visible column takes the next consecutive index, so the order of these lines
            // fixes the column order in the DataGrid.
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            RowColIndexTable.Add("TYPE", index++);
            RowColIndexTable.Add("CHTYPE", index++);
            RowColIndexTable.Add("IP", index++);
            RowColIndexTable.Add("PN", index++);
            RowColIndexTable.Add("SELTOUT", index++);
            RowColIndexTable.Add("FCW", index++);
            RowColIndexTable.Add("TOut", index++);
            RowColIndexTable.Add("T1", index++);
            RowColIndexTable.Add("T2", index++);
            RowColIndexTable.Add("T3", index++);
            RowColIndexTable.Add("W", index++);
            RowColIndexTable.Add("K", index++);
            RowColIndexTable.Add("OPP", index++);
            RowColIndexTable.Add("ENENCPT", index++);
            // Entries given -1 do not advance the counter. As a result the visible keys fill
            // positions 0 to 14 without gaps: ENENCPT is 13, and HSBSOC, coming after the skipped
            // CIPHERSUITE, is 14.
            RowColIndexTable.Add("CIPHERSUITE", -1);
            RowColIndexTable.Add("HSBSOC", index++);
            // Every key read by InitializeParameters must be present in this table, including the
            // -1 ones. Otherwise the dictionary indexer throws a missing-key exception when the
            // parameters are built.
            RowColIndexTable.Add("CHNO", -1); //channelno
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("NETDELAY", -1);
            RowColIndexTable.Add("PID", -1);
            RowColIndexTable.Add("RCHNO", -1);
            RowColIndexTable.Add("CTout", -1);
            RowColIndexTable.Add("PASSWORD", -1);
        }

        /// <summary>
        /// Initialize all parameters to a specific channel
        /// </summary>
        public override void InitializeParameters()
        {
            // index assigns each parameter its XmlIndex, starting at Constants.ZERO. XmlNodeIndex
            // names the XML nodes P1, P2 and so on. Both advance once per parameter, so the XML
            // order follows the order of the blocks below, which differs from the grid column
            // order.
            int index = Constants.ZERO;
            int XmlNodeIndex = 1;
            Parameter param;

            //Constants.CHNO
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Number";
            // The stored XML value is the channel number that the constructor set just before
            // calling this method.
            param.XmlInnerText = ChannelNo.ToString();
            param.XmlAttributes.Add("Type", "CHNO");
            param.RowColIndex = RowColIndexTable["CHNO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "CHNO";
            this.Parameters.Add("CHNO", param);

            //Constants.CHSTATE
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CHSTATE");
            param.RowColIndex = RowColIndexTable["CHSTATE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "CHSTATE";
            this.Parameters.Add("CHSTATE", param);

            //Constants.TYPE
            param = new Parameter();
            param.Key = "TYPE";
            // CellValue holds the display text and XmlInnerText holds the stored code. The default
            // "TCP" is shown for the XML value "1", and "TCPMULTIDROP" pairs with "3".
            param.CellValue = "TCP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("TCP", "1"));
            param.DisplayList.Add(new ComboBoxRange("TCPMULTIDROP", "3"));
            // The configuration type cell is editable from creation. The transport cells below
            // start disabled, which matches the state ModifyParameter sets for the value "1".
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Configuration Type";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = RowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            this.Parameters.Add(param.Key, param);

            //Constants.CHTYPE
            param = new Parameter();
            param.CellValue = "TCP/IP";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("TCP/IP", "TCP/IP"));
            // Channel type offers only the single TCP/IP entry and stays disabled.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Channel Type";
            param.XmlInnerText = "TCP/IP";
            param.XmlAttributes.Add("Type", "CHTYPE");
            param.RowColIndex = RowColIndexTable["CHTYPE"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "CHTYPE";
            this.Parameters.Add("CHTYPE", param);

            //Constants.IP_ADDRESS
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IP Address of remote";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = RowColIndexTable["IP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "IP";
            this.Parameters.Add("IP", param);

            //Constants.PORT_NUMBER
            param = new Parameter();
            param.CellValue = "2404";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // TextBoxRange gives the accepted bounds: ports 1024 to 65535, with a default of 2404.
            param.DisplayList.Add(new TextBoxRange(1024, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Port Number";
            param.XmlInnerText = "2404";
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = RowColIndexTable["PN"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "PN";
            this.Parameters.Add("PN", param);

            //Constants.CTOUT
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Connect Timeout (msec)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "CTout");
            // Connect timeout has no grid column (-1), but it still takes the next XML index and
            // the node name P7, because every block advances both counters.
            param.RowColIndex = RowColIndexTable["CTout"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "CTout";
            this.Parameters.Add("CTout", param);

            //Constants.FIRST_CHAR_WAIT
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0 – 65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = RowColIndexTable["FCW"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "FCW";
            this.Parameters.Add("FCW", param);

            //Constants.TIMEOUT
            param = new Parameter();
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // 4294967295 is the largest unsigned 32-bit value, so this range admits any
            // non-negative 32-bit timeout. T1, T2 and T3 use the same bound.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Incremental Timeout (0 – 4294967295 msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "TOut");
            param.RowColIndex = RowColIndexTable["TOut"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "TOut";
            this.Parameters.Add("TOut", param);

            //Constants.T1
            param = new Parameter();
            param.CellValue = "15000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "T1 Time (0 – 4294967295 msec)";
            param.XmlInnerText = "15000";
            param.XmlAttributes.Add("Type", "T1");
            param.RowColIndex = RowColIndexTable["T1"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "T1";
            this.Parameters.Add("T1", param);

            //Constants.T2
            param = new Parameter();
            param.CellValue = "10000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "T2 Time (0 – 4294967295 msec)";
            param.XmlInnerText = "10000";
            param.XmlAttributes.Add("Type", "T2");
            param.RowColIndex = RowColIndexTable["T2"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "T2";
            this.Parameters.Add("T2", param);

            //Constants.T3
            param = new Parameter();
            param.CellValue = "20000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "T3 Time (0 – 4294967295 msec)";
            param.XmlInnerText = "20000";
            param.XmlAttributes.Add("Type", "T3");
            param.RowColIndex = RowColIndexTable["T3"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "T3";
            this.Parameters.Add("T3", param);

            //Constants.W
            param = new Parameter();
            param.CellValue = "8";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // W and K are both limited to 1 to 32, with defaults of 8 and 12.
            param.DisplayList.Add(new TextBoxRange(1, 32));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "W";
            param.XmlInnerText = "8";
            param.XmlAttributes.Add("Type", "W");
            param.RowColIndex = RowColIndexTable["W"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "W";
            this.Parameters.Add("W", param);

            //Constants.K
            param = new Parameter();
            param.CellValue = "12";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 32));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "K";
            param.XmlInnerText = "12";
            param.XmlAttributes.Add("Type", "K");
            param.RowColIndex = RowColIndexTable["K"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "K";
            this.Parameters.Add("K", param);

            //Constants.NETDELAY
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            // NETDELAY has neither a header text nor a column, yet it still writes "2" to its XML
            // node, P15.
            param.HeaderText = string.Empty;
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "NETDELAY");
            param.RowColIndex = RowColIndexTable["NETDELAY"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "NETDELAY";
            this.Parameters.Add("NETDELAY", param);

            //Constants.PID
            param = new Parameter();
            param.CellValue = "";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "PID";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "PID");
            param.RowColIndex = RowColIndexTable["PID"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "PID";
            this.Parameters.Add("PID", param);

            //Constants.RESPNODENO - not to be shown in grid
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // RCHNO writes an empty XML value by default, and nothing in this class fills it in
            // later.
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "RCHNO");
            param.RowColIndex = RowColIndexTable["RCHNO"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "RCHNO";
            this.Parameters.Add("RCHNO", param);

            //Constants.OFFLINE_POLL_PERIOD
            param = new Parameter();
            param.CellValue = "10";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound in seconds, multiplied by 1000, gives 4294967000 msec, which stays
            // just below the 4294967295 limit used by the msec timers above.
            param.DisplayList.Add(new TextBoxRange(1, 4294967));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (1 - 4294967 sec)";
            param.XmlInnerText = "10";
            param.XmlAttributes.Add("Type", "OPP");
            param.RowColIndex = RowColIndexTable["OPP"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "OPP";
            this.Parameters.Add("OPP", param);

            //Constants.SELECT_TIMEOUT
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The select timeout accepts 1 to 10000 and defaults to 5.
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = RowColIndexTable["SELTOUT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "SELTOUT";
            this.Parameters.Add("SELTOUT", param);

            //Constants.ENCRIPTION_ENABLE
            param = new Parameter();
            // Display "False" pairs with XML "0", so CellValue and XmlInnerText start out
            // consistent. ModifyParameter keeps them paired by deriving the cell text from each
            // new XML value.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Enable Encryption";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENENCPT");
            param.RowColIndex = RowColIndexTable["ENENCPT"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "ENENCPT";
            this.Parameters.Add("ENENCPT", param);

            //Constants.CIPHER_SUITE
            param = new Parameter();
            param.CellValue = "Default Encryption";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Cipher suite has no grid column. The selected code, 0 to 4, is what goes into its
            // XML node, P21.
            param.DisplayList.Add(new ComboBoxRange("Default Encryption", "0"));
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
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "CIPHERSUITE";
            this.Parameters.Add("CIPHERSUITE", param);

            //Constants.PASSWORD
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "PASSWORD");
            param.RowColIndex = RowColIndexTable["PASSWORD"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "PASSWORD";
            this.Parameters.Add("PASSWORD", param);

            //Constants.HEAD_END_SWITCHING
            param = new Parameter();
            param.CellValue = "All nodes failure";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("All nodes failure", "0"));
            param.DisplayList.Add(new ComboBoxRange("Single node failure", "1"));
            param.DisplayList.Add(new ComboBoxRange("Ignore the failure", "2"));
            // Channel failure condition is the other cell that is editable from the start, and
            // ModifyParameter never changes its enabled state.
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Channel Failure Condition";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "HSBSOC");
            param.RowColIndex = RowColIndexTable["HSBSOC"];
            param.XmlIndex = index++;
            param.XmlNodeName = "P" + XmlNodeIndex++;
            param.Key = "HSBSOC";
            // HSBSOC is the last block, so it gets node P23. Appending a new parameter after it
            // would give P24 and leave existing names intact, while inserting one earlier
            // renumbers every later node and XmlIndex.
            this.Parameters.Add("HSBSOC", param);

            
        }

        /// <summary>
        /// Method called when the user changes a parameter
        /// </summary>
        /// <param name="param">parameter being change</param>
        /// <param name="newXmlValue">newValue</param>
        /// <param name="changedParamList">list of parameters changed because of the change</param>
        /// <param name="mode">To check if parameter modidification was triggered by user</param>
        /// <returns>success</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list is created first, so callers receive an empty list rather than null for
            // keys that have no side effects.
            changedParamList = new List<Parameter>();

            // Every key passes through these two lines. The display text is derived from the new
            // XML value through GetDisplayValue, and then the XML value itself is stored, so the
            // two stay paired.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Only TYPE has side effects. Any other key just has its values stored and returns
            // true.
            switch (param.Key)
            {
                case "TYPE":
                    // Each of these lookups uses a key that InitializeParameters added, so all
                    // thirteen are present once the constructor has run.
                    Parameter iP = (Parameter)Parameters["IP"];
                    Parameter port = (Parameter)Parameters["PN"];
                    Parameter firstChar = (Parameter)Parameters["FCW"];
                    Parameter timeout = (Parameter)Parameters["TOut"];
                    Parameter t1 = (Parameter)Parameters["T1"];
                    Parameter t2 = (Parameter)Parameters["T2"];
                    Parameter t3 = (Parameter)Parameters["T3"];
                    Parameter wvalue = (Parameter)Parameters["W"];
                    Parameter kvalue = (Parameter)Parameters["K"];
                    Parameter offlinePP = (Parameter)Parameters["OPP"];
                    Parameter selecttout = (Parameter)Parameters["SELTOUT"];
                    Parameter encpt = (Parameter)Parameters["ENENCPT"];
                    Parameter cphrsuite = (Parameter)Parameters["CIPHERSUITE"];
                    // Only "1" counts as plain TCP. Any other value, such as "3" for TCPMULTIDROP,
                    // takes the multidrop branch.
                    if (newXmlValue == "1")
                    {
                        // For TCP, the twelve transport cells on the channel are locked, and
                        // passing true unlocks the same keys on each master station child.
                        timeout.IsCellEnabled = firstChar.IsCellEnabled = port.IsCellEnabled = iP.IsCellEnabled = false;
                        t1.IsCellEnabled = t2.IsCellEnabled = t3.IsCellEnabled = wvalue.IsCellEnabled = false;
                        kvalue.IsCellEnabled = offlinePP.IsCellEnabled = selecttout.IsCellEnabled = false; 
                        encpt.IsCellEnabled = false;
                        changeStationParameterValues(true);
                       
                    }
                    else  //Multidrop
                    {
                        // Multidrop reverses this: the channel's twelve transport cells open for
                        // editing and the master stations' matching cells are locked. Each of
                        // these settings is therefore editable in only one place at a time.
                        timeout.IsCellEnabled = firstChar.IsCellEnabled = port.IsCellEnabled = iP.IsCellEnabled = true;
                        t1.IsCellEnabled = t2.IsCellEnabled = t3.IsCellEnabled = wvalue.IsCellEnabled = true;
                        kvalue.IsCellEnabled = offlinePP.IsCellEnabled = selecttout.IsCellEnabled = true;
                        encpt.IsCellEnabled = true;
                        changeStationParameterValues(false);
                    }
                    // The caller receives thirteen channel parameters, including the cipher suite,
                    // whose enabled flag this branch leaves as it was. The TYPE parameter itself
                    // and the station parameters toggled above are not in the list.
                    changedParamList.Add(iP);
                    changedParamList.Add(port);
                    changedParamList.Add(firstChar);
                    changedParamList.Add(t1);
                    changedParamList.Add(t2);
                    changedParamList.Add(t3);
                    changedParamList.Add(wvalue);
                    changedParamList.Add(kvalue);
                    changedParamList.Add(offlinePP);
                    changedParamList.Add(timeout);
                    changedParamList.Add(selecttout);
                    changedParamList.Add(encpt);
                    changedParamList.Add(cphrsuite);
                    break;
            }

            // Returns true on every path; no new value is rejected here.
            return true;
        }

        /// <summary>
        /// Method to get the station number from the xml string of the station
        /// </summary>
        /// <param name="child">child whose station number need to be returned</param>
        /// <returns>station number</returns>
        private string getStationNo(GenericObject child)
        {
            // Only master and slave station children carry a station number here. Any other
            // element type returns null.
            if (child.ElementType == ElementType.MasterStation || child.ElementType == ElementType.SlaveStation)
            {
                // The parameters are scanned by their Key property instead of being looked up
                // directly, and the XML text of the first NODENO is returned. A station without
                // NODENO also yields null.
                foreach (Parameter param in child.Parameters.Values)
                {
                    if (param.Key == "NODENO")
                    {
                        return param.XmlInnerText;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// method to assign XML value  
        /// </summary>
        /// <param name="newXmlValue">value to be assigned</param>
        public void setXmlValue(string newXmlValue)
        {
            // xmlValue is also a public field, so this setter and direct writes reach the same
            // storage, and getXmlValue returns whichever was written last.
            xmlValue = newXmlValue;
        }

        /// <summary>
        /// Method to return the xmlvalue channel node
        /// </summary>
        /// <returns>XmlValue for channel node</returns>
        public string getXmlValue()
        {
            return xmlValue;
        }

        /// <summary>
        /// Sets the enabled flag of the twelve transport keys on each MasterStation child of this
        /// channel to the given value. SlaveStation children and all other keys are left untouched.
        /// These station changes are not added to the list that ModifyParameter hands back to its
        /// caller.
        /// </summary>
        private void changeStationParameterValues(bool isDiaplay)
        {
            foreach (GenericObject child in ChildList)
            {
                if (child.ElementType == ElementType.MasterStation)
                {
                    foreach (Parameter param in child.Parameters.Values)
                    {
                        // This key set matches the twelve channel cells toggled in
                        // ModifyParameter. If a key is added or removed on only one side, that
                        // setting stops being exclusive between the channel and its stations.
                        if (param.Key == "IP" || param.Key == "PN" || param.Key == "FCW"  ||
                            param.Key == "T1" || param.Key == "T2" || param.Key == "T3" || param.Key == "W"
                            || param.Key == "K" || param.Key == "TOut" || param.Key == "OPP" ||
                            param.Key == "SELTOUT" || param.Key == "ENENCPT")
                        {
                            param.IsCellEnabled = isDiaplay;
                        }
                        
                    }
                }
            }
        }
    }
}
