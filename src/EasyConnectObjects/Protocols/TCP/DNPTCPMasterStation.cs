/*
 * Configures one master-station node registered under the "DNP_TCP_Master" protocol entry. It
 * builds the node's fixed parameter set, keeps dependent parameters' enabled flags in step as
 * values change, and checks and merges the point-mapping rows that belong to the node.
 * Construction runs in a set order: identity and parent link first, then the row/column index
 * table, then the parameters, which read both that table and the parent's TYPE value. Each
 * parameter keeps a display value (CellValue) and a stored value (XmlInnerText), and
 * ModifyParameter rewrites both. The row checks treat a row as the inclusive address range PNO to
 * PNO+NPOINTS-1 within one OT value and report conflicts by throwing exceptions, never by
 * returning true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects.Protocols.TCP;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// A Station whose constructor attaches it to a parent and fills its parameter set; the
    /// overrides below supply its parameter dependencies, default row, overlap checks, auto-map
    /// grouping and combo lists.
    /// </summary>
    class DNPTCPMasterStation : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid row/column position. Slots run from 0 to 30 in the
        /// order the entries are added. Keys given -1 take no slot and do not advance the counter.
        /// InitializeParameters looks up every parameter key here through the indexer, so a key
        /// missing from this table makes that lookup throw KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The element key is built from the parent's device ID, so the parent's Elementkey must
        /// already be set. Name and displayName both become "Node_" plus the station number; for
        /// example, station 3 gives "Node_3".
        /// </summary>
        public DNPTCPMasterStation(GenericObject parent, UInt32 stationNo)
        {
            // Element type, protocol type and protocol name are fixed here and feed the key built
            // below, so they have to be set before CreateKey runs.
            ElementType = GlobalData.ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("DNP_TCP_Master");                                                       
            ProtocolName = ProtocolList.getProtocolName("DNP_TCP_Master");                                                       

            string ParentDeviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
            // The key combines this node's element type, its protocol type and the parent device
            // ID read on the line above.
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, ParentDeviceId);
            StationNo = stationNo;

            Name = "Node_" + stationNo;

            displayName = Name;

            // Parent must be assigned before InitializeParameters runs, because isTCPSelected
            // reads the parent's TYPE parameter through this property.
            Parent = parent;

            // The node joins the parent's child list here, before its parameters are built in the
            // next two calls.
            parent.ChildList.Add(this);

            // Order matters here. The index table has to exist before InitializeParameters, which
            // reads it for every parameter it creates.
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // A fresh table is made on each call. Dictionary.Add throws ArgumentException on a
            // duplicate key, so each key may appear only once below.
            rowColIndexTable = new Dictionary<string, int>();

            // This is the running slot counter. Post-increment hands out the current value, so FT
            // gets 0, LCM gets 1, CT gets 2, and so on.
            int index = 0;

            rowColIndexTable.Add("FT", index++);
            rowColIndexTable.Add("LCM", index++);
            rowColIndexTable.Add("CT", index++);
            rowColIndexTable.Add("RETRIES", index++);
            rowColIndexTable.Add("FCW", index++);
            rowColIndexTable.Add("OPP", index++);
            rowColIndexTable.Add("IP", index++);
            rowColIndexTable.Add("PN", index++);
            rowColIndexTable.Add("SELTOUT", index++);
            rowColIndexTable.Add("TOUT", index++);

            rowColIndexTable.Add("ENENCPT", index++);
            // CIPHERSUITE takes -1 without touching the counter, so SOURCE receives 11, right
            // after ENENCPT's 10.
            rowColIndexTable.Add("CIPHERSUITE", -1);
            rowColIndexTable.Add("SOURCE", index++);
            rowColIndexTable.Add("DESTINATION", index++);
            rowColIndexTable.Add("LSP", index++);

            // The time sync slots continue from LSP's 13: CSYNC gets 14 and CSYNCDELAY gets 17.
            rowColIndexTable.Add("CSYNC", index++);
            rowColIndexTable.Add("CSYNCTYPE", index++);
            rowColIndexTable.Add("CSYNCINT", index++);
            rowColIndexTable.Add("CSYNCDELAY", index++);
            rowColIndexTable.Add("INTEN", index++);
            rowColIndexTable.Add("INTTYPE", index++);
            rowColIndexTable.Add("INTINT", index++);
            rowColIndexTable.Add("EVENTEN", index++);
            rowColIndexTable.Add("UNSOLSTART", index++);
            rowColIndexTable.Add("CLASSEN", index++);

            // The class interval slots run from 24 to 27. DEFTOUT is the last counted entry and
            // gets 30, so the counted slots span 0 to 30, 31 in all.
            rowColIndexTable.Add("CLASS0INT", index++);
            rowColIndexTable.Add("CLASS1INT", index++);
            rowColIndexTable.Add("CLASS2INT", index++);
            rowColIndexTable.Add("CLASS3INT", index++);
            rowColIndexTable.Add("DIAGPTEVNT", index++);
            rowColIndexTable.Add("STATCHNGEVNT", index++);
            rowColIndexTable.Add("DEFTOUT", index++);
            // From here on every key gets -1. These parameters are still created in
            // InitializeParameters, but they all share the -1 position instead of a numbered slot.
            rowColIndexTable.Add("NETDELAY", -1);
            rowColIndexTable.Add("CTout", -1);
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("CMDTYPE", -1);

            rowColIndexTable.Add("CMDONTIME", -1);
            rowColIndexTable.Add("CMDOFFTIME", -1);
            rowColIndexTable.Add("CMDFROMSLAVE", -1);
            rowColIndexTable.Add("CMDAUTODELAY", -1);
            rowColIndexTable.Add("PASSWORD", -1);
        }

        /// <summary>
        /// Builds the fixed parameter list in one pass. Two counters run alongside the blocks:
        /// xmlIndex gives each parameter its zero-based position, and paramNo gives its node name
        /// "P1", "P2" and so on. Both follow the order the blocks run, not RowColIndex order. With
        /// 42 blocks, NODENO is P1 at XmlIndex 0 and DEFTOUT is P42 at XmlIndex 41. Moving or
        /// inserting a block renumbers the node name and index of every later parameter.
        /// </summary>
        override public void InitializeParameters()
        {

            Parameter param;
            int xmlIndex = 0;
            int paramNo = 1;
            // Read once from the parent. The link fields below (TOUT, RETRIES, IP, PN, FCW, FT,
            // CT, OPP, LCM, SELTOUT, ENENCPT) are editable only when the parent's TYPE is stored
            // as "1".
            bool isEnabled = isTCPSelected();

            // The node number is stored from StationNo as text, so station 3 stores "3". Its cell
            // stays empty and locked.
            param = new Parameter();
            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = rowColIndexTable["NODENO"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "NODENO";
            Parameters.Add("NODENO", param);

            // Node state is fixed at "1" in both display and stored value, and the cell is locked.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = rowColIndexTable["NSTATE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "NSTATE";
            Parameters.Add("NSTATE", param);

            // Shows the common pattern. CellValue is what the grid shows, XmlInnerText is what is
            // stored, and the TextBoxRange bounds entry. This parameter becomes P3 at XmlIndex 2,
            // while its grid slot is 9.
            param = new Parameter();
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 100000));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Response Timeout (msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "TOUT");
            param.RowColIndex = rowColIndexTable["TOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "TOUT";
            Parameters.Add("TOUT", param);

            param = new Parameter();
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The retry count is bounded to 0–255 by its TextBoxRange, with a default of 3.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Link Layer Retries (0-255)";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", "RETRIES");
            param.RowColIndex = rowColIndexTable["RETRIES"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "RETRIES";
            Parameters.Add("RETRIES", param);

            // Uses the IP address control instead of a text box, so no TextBoxRange is attached.
            param = new Parameter();
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "IP Address of Remote";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", "IP");
            param.RowColIndex = rowColIndexTable["IP"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "IP";
            Parameters.Add("IP", param);

            // The port is bounded to 1024–65535 and defaults to 20000, with the same text in
            // display and stored value.
            param = new Parameter();
            param.CellValue = "20000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1024, 65535));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Port Number (1024-65535)";
            param.XmlInnerText = "20000";
            param.XmlAttributes.Add("Type", "PN");
            param.RowColIndex = rowColIndexTable["PN"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "PN";
            Parameters.Add("PN", param);

            // Locked whatever isEnabled says, and given slot -1. It still gets node name P7 and
            // XmlIndex 6 from the running counters.
            param = new Parameter();
            param.CellValue = "2";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 100));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Connect Timeout (msec)";
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "CTout");
            param.RowColIndex = rowColIndexTable["CTout"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "CTout";
            Parameters.Add("CTout", param);

            // First char wait follows the link-field pattern. Its cell is editable only when the
            // parent's TYPE is "1".
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "First Char Wait (0–65535 msec)";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "FCW");
            param.RowColIndex = rowColIndexTable["FCW"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "FCW";
            Parameters.Add("FCW", param);

            // Has no header text and no cell value, only the stored "2", and it sits at slot -1
            // like the other unnumbered keys.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "2";
            param.XmlAttributes.Add("Type", "NETDELAY");
            param.RowColIndex = rowColIndexTable["NETDELAY"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "NETDELAY";
            Parameters.Add("NETDELAY", param);

            // The frame timeout's upper bound in the TextBoxRange matches the range printed in its
            // header text.
            param = new Parameter();
            param.CellValue = "30000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Frame Timeout (0–4294967295 msec)";
            param.XmlInnerText = "30000";
            param.XmlAttributes.Add("Type", "FT");
            param.RowColIndex = rowColIndexTable["FT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "FT";
            Parameters.Add("FT", param);

            // Link confirm timeout uses the same bounds as the frame timeout, with a default of
            // 3000.
            param = new Parameter();
            param.CellValue = "3000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Timeout (0–4294967295 msec)";
            param.XmlInnerText = "3000";
            param.XmlAttributes.Add("Type", "CT");
            param.RowColIndex = rowColIndexTable["CT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "CT";
            Parameters.Add("CT", param);

            // This interval is in seconds, unlike the millisecond timeouts above, and has its own
            // smaller upper bound.
            param = new Parameter();
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294966));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Offline Poll Period (0–4294966 sec)";
            param.XmlInnerText = "60";
            param.XmlAttributes.Add("Type", "OPP");
            param.RowColIndex = rowColIndexTable["OPP"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "OPP";
            Parameters.Add("OPP", param);

            // A combo whose display text and stored value are the same word, so CellValue and
            // XmlInnerText both hold "Never".
            param = new Parameter();
            param.CellValue = "Never";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Always", "Always"));
            param.DisplayList.Add(new ComboBoxRange("Never", "Never"));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Link Confirm Mode";
            param.XmlInnerText = "Never";
            param.XmlAttributes.Add("Type", "LCM");
            param.RowColIndex = rowColIndexTable["LCM"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "LCM";
            Parameters.Add("LCM", param);

            // Select timeout has a lower bound of 1, not 0, and defaults to 5.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 10000));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Select Timeout (1 – 10000 msec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "SELTOUT");
            param.RowColIndex = rowColIndexTable["SELTOUT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "SELTOUT";
            Parameters.Add("SELTOUT", param);

            // Display "False" pairs with stored "0". ModifyParameter compares the stored value
            // against "1" to decide whether CIPHERSUITE is editable.
            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = isEnabled;
            param.IsHeading = false;
            param.HeaderText = "Enable Encryption";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "ENENCPT");
            param.RowColIndex = rowColIndexTable["ENENCPT"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "ENENCPT";
            Parameters.Add("ENENCPT", param);

            // Starts locked because ENENCPT starts at "0". The stored value is the index string of
            // the chosen entry, so the default stores "0".
            param = new Parameter();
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
            param.XmlAttributes.Add("Type", "CIPHERSUITE");
            param.RowColIndex = rowColIndexTable["CIPHERSUITE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "CIPHERSUITE";
            Parameters.Add("CIPHERSUITE", param);

            // Locked, with empty display and stored values, at slot -1.
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Password";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "PASSWORD");
            param.RowColIndex = rowColIndexTable["PASSWORD"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "PASSWORD";
            Parameters.Add("PASSWORD", param);

            // Always editable, unlike the link fields above, because isEnabled is not applied. The
            // same holds for SOURCE and LSP.
            param = new Parameter();
            param.CellValue = "4";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Destination Address";
            param.XmlInnerText = "4";
            param.XmlAttributes.Add("Type", "DESTINATION");
            param.RowColIndex = rowColIndexTable["DESTINATION"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "DESTINATION";
            Parameters.Add("DESTINATION", param);

            // Source and destination share the range 0–65534 but have different defaults, 1 and 4.
            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Source Address";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "SOURCE");
            param.RowColIndex = rowColIndexTable["SOURCE"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "SOURCE";
            Parameters.Add("SOURCE", param);

            // This interval is in seconds, with the same bound as the offline poll period.
            param = new Parameter();
            param.CellValue = "5";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294966));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Link Status Request Interval (0-4294966 sec)";
            param.XmlInnerText = "5";
            param.XmlAttributes.Add("Type", "LSP");
            param.RowColIndex = rowColIndexTable["LSP"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "LSP";
            Parameters.Add("LSP", param);

            // Master switch for the time sync group. ModifyParameter tests its stored value
            // against "1" when it enables CSYNCTYPE and CSYNCINT.
            param = new Parameter();
            param.CellValue = "True";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Time Synchronization";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "CSYNC");
            param.RowColIndex = rowColIndexTable["CSYNC"];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + paramNo++;
            param.Key = "CSYNC";
            Parameters.Add("CSYNC", param);

            #region Time Sync

            {
                // Stored "0" means End of Init and "1" means Interval. Only "1" makes CSYNCINT
                // editable.
                param = new Parameter();
                param.CellValue = "End of Init";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("End of Init", "0"));
                param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Time Synchronization Type";
                param.XmlInnerText = "0";
                param.XmlAttributes.Add("Type", "CSYNCTYPE");
                param.RowColIndex = rowColIndexTable["CSYNCTYPE"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CSYNCTYPE";
                Parameters.Add("CSYNCTYPE", param);

                // Starts locked to match the defaults: CSYNC is "1" but CSYNCTYPE is "0", which is
                // the same state ModifyParameter would compute.
                param = new Parameter();
                param.CellValue = "60";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(0, 4294966));
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Time Synchronization Interval (0-4294966 sec)";
                param.XmlInnerText = "60";
                param.XmlAttributes.Add("Type", "CSYNCINT");
                param.RowColIndex = rowColIndexTable["CSYNCINT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CSYNCINT";
                Parameters.Add("CSYNCINT", param);

                // Auto delay calculation is not part of the CSYNC cascade in ModifyParameter, so
                // it stays editable whatever CSYNC holds.
                param = new Parameter();
                param.CellValue = "False";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("False", "0"));
                param.DisplayList.Add(new ComboBoxRange("True", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Enable Auto Delay Calculation";
                param.XmlInnerText = "0";
                param.XmlAttributes.Add("Type", "CSYNCDELAY");
                param.RowColIndex = rowColIndexTable["CSYNCDELAY"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CSYNCDELAY";
                Parameters.Add("CSYNCDELAY", param);
            }

            #endregion //Time Sync

            #region Integrity Poll

            {
                // Master switch for the integrity poll group. It works like CSYNC: "1" unlocks
                // INTTYPE, and INTINT then follows INTTYPE.
                param = new Parameter();
                param.CellValue = "True";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("False", "0"));
                param.DisplayList.Add(new ComboBoxRange("True", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Enable Integrity Poll";
                param.XmlInnerText = "1";
                param.XmlAttributes.Add("Type", "INTEN");
                param.RowColIndex = rowColIndexTable["INTEN"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "INTEN";
                Parameters.Add("INTEN", param);

                // Stored "1" (Interval) is the only value that makes INTINT editable.
                param = new Parameter();
                param.CellValue = "End of Init";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("End of Init", "0"));
                param.DisplayList.Add(new ComboBoxRange("Interval", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Integrity Poll Type";
                param.XmlInnerText = "0";
                param.XmlAttributes.Add("Type", "INTTYPE");
                param.RowColIndex = rowColIndexTable["INTTYPE"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "INTTYPE";
                Parameters.Add("INTTYPE", param);

                // Starts locked because INTTYPE starts at "0", the same state ModifyParameter
                // derives from the defaults.
                param = new Parameter();
                param.CellValue = "60";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(0, 4294966));
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Integrity Poll Interval (0-4294966 sec)";
                param.XmlInnerText = "60";
                param.XmlAttributes.Add("Type", "INTINT");
                param.RowColIndex = rowColIndexTable["INTINT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "INTINT";
                Parameters.Add("INTINT", param);

                // The auto event poll flag is not tied to INTEN in ModifyParameter and stays
                // editable.
                param = new Parameter();
                param.CellValue = "True";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("False", "0"));
                param.DisplayList.Add(new ComboBoxRange("True", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Enable Auto Event Poll";
                param.XmlInnerText = "1";
                param.XmlAttributes.Add("Type", "EVENTEN");
                param.RowColIndex = rowColIndexTable["EVENTEN"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "EVENTEN";
                Parameters.Add("EVENTEN", param);
            }

            #endregion //Integrity Poll

            #region Unsol & Class 

            {
                // Defaults to stored "0". No other parameter depends on it.
                param = new Parameter();
                param.CellValue = "False";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("False", "0"));
                param.DisplayList.Add(new ComboBoxRange("True", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Enable Unsol on Start";
                param.XmlInnerText = "0";
                param.XmlAttributes.Add("Type", "UNSOLSTART");
                param.RowColIndex = rowColIndexTable["UNSOLSTART"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "UNSOLSTART";
                Parameters.Add("UNSOLSTART", param);

                // Starts at "1", so the four class interval fields below start editable.
                // ModifyParameter sets all four together from this value.
                param = new Parameter();
                param.CellValue = "True";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("False", "0"));
                param.DisplayList.Add(new ComboBoxRange("True", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Enable Class Poll";
                param.XmlInnerText = "1";
                param.XmlAttributes.Add("Type", "CLASSEN");
                param.RowColIndex = rowColIndexTable["CLASSEN"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CLASSEN";
                Parameters.Add("CLASSEN", param);

                // Class 0 defaults to 0, while classes 1 to 3 default to 1000, 2000 and 3000.
                param = new Parameter();
                param.CellValue = "0";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(0, 4294967295));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Class 0 Poll Interval (0–4294967295 msec)";
                param.XmlInnerText = "0";
                param.XmlAttributes.Add("Type", "CLASS0INT");
                param.RowColIndex = rowColIndexTable["CLASS0INT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CLASS0INT";
                Parameters.Add("CLASS0INT", param);

                param = new Parameter();
                param.CellValue = "1000";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(0, 4294967295));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Class 1 Poll Interval (0–4294967295 msec)";
                param.XmlInnerText = "1000";
                param.XmlAttributes.Add("Type", "CLASS1INT");
                param.RowColIndex = rowColIndexTable["CLASS1INT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CLASS1INT";
                Parameters.Add("CLASS1INT", param);

                param = new Parameter();
                param.CellValue = "2000";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(0, 4294967295));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Class 2 Poll Interval (0–4294967295 msec)";
                param.XmlInnerText = "2000";
                param.XmlAttributes.Add("Type", "CLASS2INT");
                param.RowColIndex = rowColIndexTable["CLASS2INT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CLASS2INT";
                Parameters.Add("CLASS2INT", param);

                param = new Parameter();
                param.CellValue = "3000";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(0, 4294967295));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Class 3 Poll Interval (0–4294967295 msec)";
                param.XmlInnerText = "3000";
                param.XmlAttributes.Add("Type", "CLASS3INT");
                param.RowColIndex = rowColIndexTable["CLASS3INT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CLASS3INT";
                Parameters.Add("CLASS3INT", param);
            }

            #endregion //Unsol & Class

            #region Diagnostic Point

            {
                // CMDTYPE, CMDONTIME, CMDOFFTIME and CMDFROMSLAVE have no header or cell value and
                // slot -1. Only their stored defaults are set.
                param = new Parameter();
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = string.Empty;
                param.XmlInnerText = "1";
                param.XmlAttributes.Add("Type", "CMDTYPE");
                param.RowColIndex = rowColIndexTable["CMDTYPE"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CMDTYPE";
                Parameters.Add("CMDTYPE", param);

                param = new Parameter();
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = string.Empty;
                param.XmlInnerText = "500";
                param.XmlAttributes.Add("Type", "CMDONTIME");
                param.RowColIndex = rowColIndexTable["CMDONTIME"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CMDONTIME";
                Parameters.Add("CMDONTIME", param);

                param = new Parameter();
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = string.Empty;
                param.XmlInnerText = "500";
                param.XmlAttributes.Add("Type", "CMDOFFTIME");
                param.RowColIndex = rowColIndexTable["CMDOFFTIME"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CMDOFFTIME";
                Parameters.Add("CMDOFFTIME", param);

                // Bounded to 500–10000, with the default sitting on the lower bound.
                param = new Parameter();
                param.CellValue = "500";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(500, 10000));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Execute Deelay (msec)";
                param.XmlInnerText = "500";
                param.XmlAttributes.Add("Type", "CMDAUTODELAY");
                param.RowColIndex = rowColIndexTable["CMDAUTODELAY"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CMDAUTODELAY";
                Parameters.Add("CMDAUTODELAY", param);

                param = new Parameter();
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = string.Empty;
                param.XmlInnerText = "0";
                param.XmlAttributes.Add("Type", "CMDFROMSLAVE");
                param.RowColIndex = rowColIndexTable["CMDFROMSLAVE"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "CMDFROMSLAVE";
                Parameters.Add("CMDFROMSLAVE", param);

                // Stored "0" pairs with display "False" and "1" with "True", as in the other
                // boolean combos.
                param = new Parameter();
                param.CellValue = "False";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("False", "0"));
                param.DisplayList.Add(new ComboBoxRange("True", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Enable Diagnostic Point Event";
                param.XmlInnerText = "0";
                param.XmlAttributes.Add("Type", "DIAGPTEVNT");
                param.RowColIndex = rowColIndexTable["DIAGPTEVNT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "DIAGPTEVNT";
                Parameters.Add("DIAGPTEVNT", param);

                // The two choices store "0" and "1", and the first choice is the default.
                param = new Parameter();
                param.CellValue = "External triggered only";
                param.DisplayControl = GridViewControlType.COMBOBOX;
                param.DisplayList.Add(new ComboBoxRange("External triggered only", "0"));
                param.DisplayList.Add(new ComboBoxRange("Generate Internal Event", "1"));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Event on Quality Change";
                param.XmlInnerText = "0";
                param.XmlAttributes.Add("Type", "STATCHNGEVNT");
                param.RowColIndex = rowColIndexTable["STATCHNGEVNT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "STATCHNGEVNT";
                Parameters.Add("STATCHNGEVNT", param);

                // This is the last block, so it becomes P42 at XmlIndex 41 and takes the highest
                // counted slot, 30.
                param = new Parameter();
                param.CellValue = "30000";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.DisplayList.Add(new TextBoxRange(0, 4294967295));
                param.IsCellEnabled = true;
                param.IsHeading = false;
                param.HeaderText = "Channel Time Out (0 – 4294967295 msec)";
                param.XmlInnerText = "30000";
                param.XmlAttributes.Add("Type", "DEFTOUT");
                param.RowColIndex = rowColIndexTable["DEFTOUT"];
                param.XmlIndex = xmlIndex++;
                param.XmlNodeName = "P" + paramNo++;
                param.Key = "DEFTOUT";
                Parameters.Add("DEFTOUT", param);
            }
            #endregion //Diagnostic Point
        }

        /// <summary>
        /// Writes the new stored value and its display text to the edited parameter, then
        /// recomputes the enabled flag of the parameters that depend on it. changedParamList
        /// receives only those dependants, not the edited parameter itself, and stays empty for
        /// keys with no dependants. The method returns true for every input.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display value is derived from the new stored value before it is saved. For a
            // combo, that is the label paired with the stored value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Turning CSYNC off locks both CSYNCTYPE and CSYNCINT. Turning it on unlocks
            // CSYNCTYPE, and unlocks CSYNCINT only if CSYNCTYPE is currently stored as "1". The
            // type's stored value survives while it is locked, so an earlier Interval choice
            // brings back its interval field.
            if (param.Key == "CSYNC")
            {
                Parameter CSYNCTYPE = (Parameter)Parameters["CSYNCTYPE"];
                Parameter CSYNCINT = (Parameter)Parameters["CSYNCINT"];
                if (newXmlValue == "1")
                {
                    CSYNCTYPE.IsCellEnabled = true;
                    CSYNCINT.IsCellEnabled = (CSYNCTYPE.XmlInnerText == "1");
                }
                else
                    CSYNCTYPE.IsCellEnabled = CSYNCINT.IsCellEnabled = false;

                changedParamList.Add(CSYNCTYPE);
                changedParamList.Add(CSYNCINT);
            }

            // The interval follows the type: "1" unlocks CSYNCINT and "0" locks it. This branch
            // does not look at CSYNC.
            if (param.Key == "CSYNCTYPE")
            {
                Parameter CSYNCINT = (Parameter)Parameters["CSYNCINT"];
                CSYNCINT.IsCellEnabled = (newXmlValue == "1");

                changedParamList.Add(CSYNCINT);
            }


            // Same logic as CSYNC, applied to INTTYPE and INTINT. Off locks both, and on unlocks
            // INTTYPE with INTINT following INTTYPE's stored value.
            if (param.Key == "INTEN")
            {
                Parameter INTTYPE = (Parameter)Parameters["INTTYPE"];
                Parameter INTINT = (Parameter)Parameters["INTINT"];
                if (newXmlValue == "1")
                {
                    INTTYPE.IsCellEnabled = true;
                    INTINT.IsCellEnabled = (INTTYPE.XmlInnerText == "1");
                }
                else
                    INTTYPE.IsCellEnabled = INTINT.IsCellEnabled = false;

                changedParamList.Add(INTTYPE);
                changedParamList.Add(INTINT);
            }

            // Same logic as CSYNCTYPE. INTINT is unlocked only when the new type is stored as "1".
            if (param.Key == "INTTYPE")
            {
                Parameter INTINT = (Parameter)Parameters["INTINT"];
                INTINT.IsCellEnabled = (newXmlValue == "1");

                changedParamList.Add(INTINT);
            }

            // The chained assignment on the next step gives all four class intervals the same
            // flag, and all four are reported back.
            if (param.Key == "CLASSEN")
            {
                Parameter Class0Int = (Parameter)Parameters["CLASS0INT"];
                Parameter Class1Int = (Parameter)Parameters["CLASS1INT"];
                Parameter Class2Int = (Parameter)Parameters["CLASS2INT"];
                Parameter Class3Int = (Parameter)Parameters["CLASS3INT"];

                Class0Int.IsCellEnabled = Class1Int.IsCellEnabled = Class2Int.IsCellEnabled = Class3Int.IsCellEnabled = (newXmlValue == "1");

                changedParamList.Add(Class0Int);
                changedParamList.Add(Class1Int);
                changedParamList.Add(Class2Int);
                changedParamList.Add(Class3Int);
            }

            // The cipher suite is editable only while encryption is stored as "1".
            if (param.Key == "ENENCPT")
            {
                Parameter cipherSuite = (Parameter)Parameters["CIPHERSUITE"];
                cipherSuite.IsCellEnabled = (newXmlValue == "1");

                changedParamList.Add(cipherSuite);
            }
            // The result does not depend on the key or the value. Callers learn what changed only
            // from changedParamList.
            return true;

        }

        /// <summary>
        /// Creates one default row for this node, saves it under the next row number from
        /// GetNextRowNo, and returns it in a one-element list.
        /// </summary>
        override public List<Row> AddDefaultRows()
        {
            List<Row> rowsToAdd = new List<Row>();
            // The row is built with this node as its owner before Save assigns it a row number.
            Row row = new DNPTCPMasterRow(this, true, true);
            row.Save(this, GetNextRowNo(true), false);
            rowsToAdd.Add(row);

            return rowsToAdd;
        }

        /// <summary>
        /// Checks one row against this node's existing rows. A row covers the inclusive range PNO
        /// to PNO+NPOINTS-1, so PNO 10 with NPOINTS 5 covers 10 to 14. Any conflict is reported by
        /// throwing, and false is the only value returned.
        /// </summary>
        override public bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter startAddress = (Parameter)row.Parameters["PNO"];
            // Convert.ToInt64 throws FormatException on text that is not a number, such as an
            // empty string.
            Int64 selectedRowStartAdd = System.Convert.ToInt64(startAddress.XmlInnerText);
            Int64 selectedRowEndAdd = selectedRowStartAdd + System.Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText) - 1;

            // The upper bound comes from the first DisplayList entry of the row's PNO parameter,
            // which must be a TextBoxRange or the cast throws. Only the end address is compared,
            // against maxRange. For example, with maxRange 100, PNO 98 and NPOINTS 5 end at 102
            // and throw.
            TextBoxRange range = (TextBoxRange)startAddress.DisplayList[0];
            if (selectedRowEndAdd > range.maxRange)
            {
                throw new Exception(Resource.theselectedrange + " " + selectedRowStartAdd + " - " + selectedRowEndAdd + Resource.exceedstherangeofaddress + " " + range.minRange + " - " + range.maxRange);
            }

            // Only Row children are considered. Non-row children in ChildList are skipped.
            foreach (GenericObject child in this.ChildList)
            {
                if (child is Row)
                {
                    // Rows are compared only when their OT stored values match, so rows of
                    // different OT values may share addresses.
                    if (((Parameter)child.Parameters["OT"]).XmlInnerText == ((Parameter)row.Parameters["OT"]).XmlInnerText)
                    {
                        // Skips the row itself when it is already a child, matched by element key.
                        // A row with an empty key is compared against every child.
                        if (!String.IsNullOrEmpty(row.Elementkey) && row.Elementkey == child.Elementkey)
                            continue;

                        Int64 newRowStartAdd = System.Convert.ToInt64(((Parameter)child.Parameters["PNO"]).XmlInnerText);
                        Int64 newRowEndAdd = newRowStartAdd + System.Convert.ToInt64(((Parameter)child.Parameters["NPOINTS"]).XmlInnerText) - 1;

                        // The four checks together detect any intersection of two inclusive
                        // ranges. For example, 10..14 against 14..20 overlaps at 14 (second
                        // check), while 10..14 against 15..20 fails all four.
                        if ((selectedRowStartAdd >= newRowStartAdd && selectedRowStartAdd <= newRowEndAdd) || (selectedRowEndAdd >= newRowStartAdd && selectedRowEndAdd <= newRowEndAdd) ||
                           (newRowStartAdd >= selectedRowStartAdd && newRowStartAdd <= selectedRowEndAdd) || (newRowEndAdd >= selectedRowStartAdd && newRowEndAdd <= selectedRowEndAdd))
                        {
                            overlapWith = (Row)child;

                            // The message depends on which side is a profile row: a profile row
                            // against a mapping row, or a mapping row against a profile row.
                            if (row.IsProfileRow && !overlapWith.IsProfileRow)
                            {
                                throw new Exception(Resource.theselectedrange + " " + selectedRowStartAdd + " - " + selectedRowEndAdd + Resource.overlapswithanalreadyconfiguredrowinthe + " " + this.ProtocolName + " " + this.displayName + " Mapping.");
                            }
                            if (!row.IsProfileRow && overlapWith.IsProfileRow)
                            {
                                throw new Exception(Resource.theselectedrange + " " + selectedRowStartAdd + " - " + selectedRowEndAdd + Resource.overlapswithanalreadyconfiguredrowinthe + " Profile " + child.Name + " " + Resource.of + " " + this.displayName + " " + this.ProtocolName + ".");
                            }

                            // Two rows of the same kind fall through to this generic message,
                            // which quotes both ranges.
                            throw new Exception(Resource.theselectedrange + " " + selectedRowStartAdd + " - " + selectedRowEndAdd + Resource.isoverlappedwithrange + " " + newRowStartAdd + " - " + newRowEndAdd);
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A row from another station can be mapped here when this protocol lists data types of the
        /// matching output kind. Digital input needs at least one DIGITAL_OUTPUT type, and analog
        /// input needs at least one ANALOG_OUTPUT type. Every other basic type leaves numRows at 0
        /// and returns false.
        /// </summary>
        public override bool CanMap(Row mapFromRow)
        {
            BasicTypes mapFromRowType = mapFromRow.BasicType;
            int numRows = 0;

            switch (mapFromRowType)
            {
                case GlobalData.BasicTypes.DIGITAL_INPUT:
                    {
                        numRows = DNPTCPMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
                        break;
                    }

                case GlobalData.BasicTypes.ANALOG_INPUT:
                    {
                        numRows = DNPTCPMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
                        break;
                    }
            }

            return (numRows > 0);
        }
        /// <summary>
        /// Returns true only when the parent's TYPE parameter is stored as "1". Any other text,
        /// including an empty string, gives false.
        /// </summary>
        private bool isTCPSelected()
        {
            if (((Parameter)Parent.Parameters["TYPE"]).XmlInnerText == "1")
            {
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Groups this node's profile rows for auto-mapping toward destStation, one AutoMapItem per
        /// distinct OT display value. Each group's basic type comes from the first row that created
        /// it. Later rows with the same OT text join that list in encounter order, whatever their
        /// own basic type.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> protocolTypes = new Dictionary<AutoMapItem, List<GenericObject>>();

            // A null selection means every child of this node is considered.
            if (selectedRows == null)
                selectedRows = this.ChildList;

            foreach (GenericObject child in selectedRows)
            {
                // Only profile rows are considered, and only those whose own
                // whetherDiaplayInAutoMapForm check passes for this destination.
                if (child.ElementType == ElementType.ProfileRow)
                {
                    Row row = (Row)child;
                    if (row.whetherDiaplayInAutoMapForm(destStation))
                    {
                        Parameter param = (Parameter)row.Parameters["OT"];
                        bool exists = false;
                        // The dictionary keys are AutoMapItem objects, so grouping by OT text
                        // needs this linear scan over the existing keys instead of a key lookup.
                        // For example, OT texts A, B, A in that order give two items: A with two
                        // rows and B with one.
                        foreach (KeyValuePair<AutoMapItem, List<GenericObject>> pair in protocolTypes)
                        {
                            if (pair.Key.ProtocolType == param.CellValue)
                            {
                                exists = true;
                                pair.Value.Add(row);
                                break;
                            }
                        }
                        if (!exists)
                        {
                            List<GenericObject> rowsFromSourceforAutoMap = new List<GenericObject>();
                            rowsFromSourceforAutoMap.Add(row);

                            // Grouping uses CellValue, the display text of OT, not its stored
                            // value.
                            AutoMapItem autoMapItem = new AutoMapItem(param.CellValue, row.BasicType);

                            protocolTypes.Add(autoMapItem, rowsFromSourceforAutoMap);
                        }
                    }
                }
            }

            return protocolTypes;
        }

        /// <summary>
        /// Returns combo choices keyed by integer column number: 0 holds the row data type list, 4
        /// False/True, 5 the comm types and 8 the values 1 to 4. Columns without a key get no combo
        /// list here.
        /// </summary>
        public override Dictionary<int, ArrayList> GetAllComboBoxValues()
        {
            Dictionary<int, ArrayList> dict = new Dictionary<int, ArrayList>();
            ArrayList list = new ArrayList();
            list.Add(new ComboBoxRange("False"));
            list.Add(new ComboBoxRange("True"));

            // Key 0 uses the full row data type list, not one filtered by basic type as in CanMap.
            dict.Add(0, DNPTCPMasterRowDataType.GetRowDataTypeList());
            dict.Add(4, list);

            // A new ArrayList is made before each group because the dictionary stores the list
            // reference. Reusing the old one would also add these entries under key 4.
            list = new ArrayList();
            list.Add(new ComboBoxRange("Pulse"));
            list.Add(new ComboBoxRange("Latch"));
            list.Add(new ComboBoxRange("Relay"));
            list.Add(new ComboBoxRange("Best Fit"));
            dict.Add(5, list); //Comm Type

            list = new ArrayList();
            list.Add(new ComboBoxRange("1"));
            list.Add(new ComboBoxRange("2"));
            list.Add(new ComboBoxRange("3"));
            list.Add(new ComboBoxRange("4"));
            dict.Add(8, list); //Operation Type

            return dict;
        }

        /// <summary>
        /// Checks a batch of rows against each other, not against the node's children. Each row is
        /// compared only with rows already visited, so every pair is tested once. The first overlap
        /// throws with the current key and then the earlier key: keys 3 and 7, covering 1..10 and
        /// 5..6 with the same OT, give "7,3". False is the only return value.
        /// </summary>
        public override bool IsRowOverlapped(Dictionary<int, Row> listObject)
        {
            Dictionary<int, Row> processedRows = new Dictionary<int, Row>();
            foreach (KeyValuePair<int, Row> pair in listObject)
            {
                // Ranges use the same inclusive PNO to PNO+NPOINTS-1 rule as the single-row check.
                Parameter startAddress = (Parameter)pair.Value.Parameters["PNO"];
                Int64 start1 = System.Convert.ToInt64(startAddress.XmlInnerText);
                Int64 end1 = start1 + System.Convert.ToInt64(((Parameter)pair.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                foreach (KeyValuePair<int, Row> pair2 in processedRows)
                {
                    // Skips an earlier entry that is null or is the same Row object as the current
                    // one, which happens when one row is listed under two keys.
                    if (pair2.Value == null || pair2.Value == pair.Value)
                        continue;

                    // Only rows with equal OT stored values can conflict.
                    if (((Parameter)pair2.Value.Parameters["OT"]).XmlInnerText == ((Parameter)pair.Value.Parameters["OT"]).XmlInnerText)
                    {
                        Int64 start2 = System.Convert.ToInt64(((Parameter)pair2.Value.Parameters["PNO"]).XmlInnerText);
                        Int64 end2 = start2 + System.Convert.ToInt64(((Parameter)pair2.Value.Parameters["NPOINTS"]).XmlInnerText) - 1;

                        if ((start1 >= start2 && start1 <= end2) ||
                            (end1 >= start2 && end1 <= end2) ||
                            (start2 >= start1 && start2 <= end1) ||
                            (end2 >= start1 && end2 <= end1))
                        {
                            // The message names the worksheet keys of both rows, current first.
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + pair.Key + "," + pair2.Key);
                        }
                    }
                }

                // The row is added only after the inner loop, so it is not compared with itself on
                // this pass. A duplicate key cannot occur because the keys come from the source
                // dictionary.
                processedRows.Add(pair.Key, pair.Value);
            }

            return false;
        }

        /// <summary>
        /// Merges values from imported sheet rows into mapped rows that describe the same points.
        /// Rows match when their OT, PNO and NPOINTS stored values are all equal. Returns the
        /// mapped rows that found a match. Matched sheet rows are removed, so excelRowsToUpdate
        /// ends up holding only the unmatched ones.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList sameRows = new ArrayList();

            // This copies the list reference, not the list, so the removals below also shrink the
            // caller's excelRows.
            excelRowsToUpdate = excelRows;

            // Every element of mappedRows is cast to Row by the foreach, so any other element type
            // throws InvalidCastException.
            foreach (Row row in mappedRows)
            {
                Int64 start1 = System.Convert.ToInt64(((Parameter)row.Parameters["PNO"]).XmlInnerText);
                // end1 holds the NPOINTS value, not an end address. Matching compares start and
                // count directly: PNO 10 with NPOINTS 5 matches only another row with PNO 10 and
                // NPOINTS 5.
                Int64 end1 = System.Convert.ToInt64(((Parameter)row.Parameters["NPOINTS"]).XmlInnerText);

                foreach (Row row2 in excelRows)
                {
                    // A differing OT stored value rules out a match before the addresses are read.
                    if (((Parameter)row2.Parameters["OT"]).XmlInnerText == ((Parameter)row.Parameters["OT"]).XmlInnerText)
                    {
                        Int64 start2 = System.Convert.ToInt64(((Parameter)row2.Parameters["PNO"]).XmlInnerText);
                        Int64 end2 = System.Convert.ToInt64(((Parameter)row2.Parameters["NPOINTS"]).XmlInnerText);

                        // On a match, DBAND, ONTIME, OFFTIME, VARIATION and DESC copy the sheet
                        // row's stored text into both the stored and the display value. SELREQ and
                        // COMMTYPE copy the stored value and rebuild the display text with
                        // GetDisplayValue.
                        if ((start1 == start2 && end1 == end2))
                        {
                            ((Parameter)row.Parameters["DBAND"]).XmlInnerText = ((Parameter)row.Parameters["DBAND"]).CellValue = ((Parameter)row2.Parameters["DBAND"]).XmlInnerText;


                            ((Parameter)row.Parameters["SELREQ"]).XmlInnerText = ((Parameter)row2.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)row.Parameters["SELREQ"]).CellValue = ((Parameter)row.Parameters["SELREQ"]).GetDisplayValue(((Parameter)row.Parameters["SELREQ"]).XmlInnerText);

                            ((Parameter)row.Parameters["COMMTYPE"]).XmlInnerText = ((Parameter)row2.Parameters["COMMTYPE"]).XmlInnerText;
                            ((Parameter)row.Parameters["COMMTYPE"]).CellValue = ((Parameter)row.Parameters["COMMTYPE"]).GetDisplayValue(((Parameter)row.Parameters["COMMTYPE"]).XmlInnerText);

                            ((Parameter)row.Parameters["ONTIME"]).XmlInnerText = ((Parameter)row.Parameters["ONTIME"]).CellValue = ((Parameter)row2.Parameters["ONTIME"]).XmlInnerText;
                            ((Parameter)row.Parameters["OFFTIME"]).XmlInnerText = ((Parameter)row.Parameters["OFFTIME"]).CellValue = ((Parameter)row2.Parameters["OFFTIME"]).XmlInnerText;
                            ((Parameter)row.Parameters["VARIATION"]).XmlInnerText = ((Parameter)row.Parameters["VARIATION"]).CellValue = ((Parameter)row2.Parameters["VARIATION"]).XmlInnerText;
                            ((Parameter)row.Parameters["DESC"]).XmlInnerText = ((Parameter)row.Parameters["DESC"]).CellValue = ((Parameter)row2.Parameters["DESC"]).XmlInnerText;
                            // The mapped row is reported once, because the break below ends its
                            // search after the first match.
                            sameRows.Add(row);
                            // Each sheet row is consumed by the first mapped row it matches, so a
                            // second mapped row with the same OT and range finds nothing left to
                            // match.
                            excelRowsToUpdate.Remove(row2);

                            // Leaving the inner loop right after Remove is required: continuing to
                            // enumerate excelRows after changing it would make List<T> throw
                            // InvalidOperationException.
                            break;
                        }
                    }
                }
            }

            // The returned list is empty when no mapped row matched. In that case
            // excelRowsToUpdate still holds every sheet row.
            return sameRows;
        }
    }
}
