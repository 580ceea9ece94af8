/*
 * Defines the client node of an SNTP/NTP peer configuration: the node attaches itself to a parent
 * object and gets a fixed set of grid parameters for its server address, timing, validation,
 * polling and redundant servers. The constructor first builds rowColIndexTable, then
 * InitializeParameters uses it to place each parameter, then enableDiscableCells enables and
 * resets cells according to the parent's PTYPE value. Later edits go through ModifyParameter. It
 * writes the new value, updates any dependent cells (ENRED, NOREDSRV and STRTMVALDTN drive others)
 * and returns those cells in changedParamList.
 */
using System.Collections.Generic;
using System;
using EasyConnect.GlobalData;

using System.Windows.Forms;
  
namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    class SNTPAddClient : Station
    {
        /// <summary>
        /// Maps each parameter key to its grid row/column position, from 0 (IP) to 14 (REDIP4);
        /// NODENO and NSTATE get -1 instead of a position.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The parent must already hold a PTYPE parameter, because the last step of construction
        /// reads it.
        /// </summary>
        public SNTPAddClient(GenericObject parent, uint stationNo)
        {
            this.ElementType = GlobalData.ElementType.Client;
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("SNTP_Peer");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("SNTP_Peer");

            // The new element key is built from this node's element and protocol types plus the
            // device ID taken from the parent's key.
            string jniDevice = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, jniDevice);
            this.StationNo = stationNo;
            this.Name = "Client_Node_" + stationNo;
            this.displayName = this.Name;

            // Parent is set here because enableDiscableCells reads Parent.Parameters at the end of
            // the constructor.
            this.Parent = parent;
            parent.ChildList.Add(this);

            // This must run before InitializeParameters, because every parameter looks up its
            // RowColIndex in this table and an absent key throws KeyNotFoundException.
            InitRowColIndexTable();
            InitializeParameters();
            // Runs after all parameters exist, so the parent's protocol type can enable or disable
            // them and overwrite their defaults.
            enableDiscableCells(((Parameter)Parent.Parameters[PeerConsts.PTYPE]).XmlInnerText);
            
        }

        /// <summary>
        /// Insertion order fixes the positions: each i++ hands out the next index, so adding a key
        /// in the middle shifts every later one.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            //Order
            int i = 0;

            this.rowColIndexTable.Add("IP", i++);
            this.rowColIndexTable.Add("TIMSYNINT", i++);
            this.rowColIndexTable.Add("EALMVAL", i++);
            this.rowColIndexTable.Add("STRTMVALDTN", i++);
            this.rowColIndexTable.Add("MAXSTRTM", i++);
            this.rowColIndexTable.Add("RESPTOUT", i++);
            this.rowColIndexTable.Add("RETRIES", i++);
            this.rowColIndexTable.Add("MINPOLL", i++);
            this.rowColIndexTable.Add("MAXPOLL", i++);
            this.rowColIndexTable.Add("ENRED", i++);
            this.rowColIndexTable.Add("NOREDSRV", i++);
            this.rowColIndexTable.Add("REDIP1", i++);
            this.rowColIndexTable.Add("REDIP2", i++);
            this.rowColIndexTable.Add("REDIP3", i++);
            this.rowColIndexTable.Add("REDIP4", i++);
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);
        }

        /// <summary>
        /// Adds 17 parameters in a fixed order. RowColIndex gives the grid layout and
        /// XmlIndex/XmlNodeName give the XML order, and the two orders differ: NODENO and NSTATE
        /// come first in XML (P1, P2) but have no grid position. Keys set from PeerConsts must
        /// equal the literal strings in rowColIndexTable, or the lookup throws.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // The counter is incremented before the node name is built, so XmlIndex is zero-based
            // and the name is one-based: NODENO gets XmlIndex 0 and "P1", and REDIP4 ends at
            // XmlIndex 16 and "P17".
            int xmlIndex = 0;
            #region Station number
            param = new Parameter();
            param.Key = "NODENO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number is stored only as XML text; the visible cell stays empty and
            // disabled.
            param.XmlInnerText = this.StationNo.ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.XmlAttributes.Add("Type2", "Master");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();

            this.Parameters.Add(param.Key, param);
            #endregion

            #region State
            param = new Parameter();
            param.Key = "NSTATE";
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region Server IP Address
            param = new Parameter();
            param.Key = "IP";
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Server IP Address";

            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Time Synchronization Interval
            param = new Parameter();
            param.Key = PeerConsts.TIMSYNINT;
            param.CellValue = "60";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The TextBoxRange bounds the entry to 1-65535 seconds; the default of 60 is the same
            // value enableDiscableCells restores in NTP mode.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Time Synchronization Interval (sec)";
            param.XmlInnerText = "60";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region Enable Alarm Validation
            param = new Parameter();
            param.Key = PeerConsts.EALMVAL;
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The combo pairs display text with the XML value, so "False" on screen stores "0" in
            // the XML.
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Alarm Validation";
            // Writes "0", which matches the displayed "False" through the combo mapping.
            param.XmlInnerText = ((uint)0).ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region STRTMVALDTN
            param = new Parameter();
            param.Key = PeerConsts.STRTMVALDTN;
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Here "False" is listed before "True"; each entry still maps "False" to "0", as the
            // other combos do.
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Stratum validation";
            param.XmlInnerText = ((uint)0).ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Maximum Allowed Stratum
            param = new Parameter();
            param.Key = PeerConsts.MAXSTRTM;
            param.CellValue = "3";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 15));
            // Starts disabled: only a non-"0" STRTMVALDTN (in ModifyParameter) or a non-NTP PTYPE
            // (in enableDiscableCells) enables it.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Maximum Allowed Stratum";
            param.XmlInnerText = "3";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region Response timeout(100-65535 msec)
            param = new Parameter();
            param.Key = PeerConsts.RESPTOUT;
            param.CellValue = "2000";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(100, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Response timeout (100 - 65535 msec)";
            param.XmlInnerText = ((uint)2000).ToString();
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region Retries(0-255)
            param = new Parameter();
            param.Key = PeerConsts.RETRIES;
            param.CellValue = System.Convert.ToString(2);
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Retries (0 - 255)";
            param.XmlInnerText = System.Convert.ToString(2);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region MINPOLL
            param = new Parameter();
            param.Key = PeerConsts.MINPOLL;
            param.CellValue = System.Convert.ToString(6);
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Minpoll is limited to 4-6, while Maxpoll below allows 4-17.
            param.DisplayList.Add(new TextBoxRange(4, 6));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Minpoll";
            param.XmlInnerText = System.Convert.ToString(6);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region MAXPOLL 10
            param = new Parameter();
            param.Key = PeerConsts.MAXPOLL;
            param.CellValue = System.Convert.ToString(10);
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(4, 17));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Maxpoll";
            param.XmlInnerText = System.Convert.ToString(10);
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region ENRED
            param = new Parameter();
            param.Key = PeerConsts.ENRED;
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Redundancy";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();

            this.Parameters.Add(param.Key, param);
            #endregion

            #region NOREDSRV
            param = new Parameter();
            param.Key = PeerConsts.NOREDSRV;
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0", "0"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.DisplayList.Add(new ComboBoxRange("3", "3"));
            param.DisplayList.Add(new ComboBoxRange("4", "4"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No. of Redundant Servers";
            // The XML default matches the displayed "0"; enableDiscableCells and the
            // ENRED handler later overwrite both with "0".
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();
            this.Parameters.Add(param.Key, param);
            #endregion

            #region REDIP1
            param = new Parameter();
            param.Key = PeerConsts.REDIP1;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            // All four redundant IP cells start disabled; the NOREDSRV handler in ModifyParameter
            // enables the first N of them.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Redundant Server 1 IP Address";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();

            this.Parameters.Add(param.Key, param);
            #endregion

            #region REDIP2
            param = new Parameter();
            param.Key = PeerConsts.REDIP2;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Redundant Server 2 IP Address";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();

            this.Parameters.Add(param.Key, param);
            #endregion

            #region REDIP3
            param = new Parameter();
            param.Key = PeerConsts.REDIP3;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Redundant Server 3 IP Address";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();

            this.Parameters.Add(param.Key, param);
            #endregion

            #region REDIP4
            param = new Parameter();
            param.Key = PeerConsts.REDIP4;
            param.CellValue = "0.0.0.0";
            param.DisplayControl = GridViewControlType.IPADDRESS;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Redundant Server 4 IP Address";
            param.XmlInnerText = "0.0.0.0";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = "P" + xmlIndex.ToString();

            this.Parameters.Add(param.Key, param);
            #endregion

        }

        /// <summary>
        /// Looks for another child Row whose "OD" XML value equals this row's. It never returns
        /// true: a match throws an Exception, with a message chosen by which of the two rows is a
        /// profile row. For example, a profile row that clashes with a non-profile row gets the
        /// "already configured in the mapping" message.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter indexToFind = (Parameter)row.Parameters["OD"];

            foreach (GenericObject obj in this.ChildList)
            {
                // The obj != row check keeps the row from matching itself when it is already in
                // ChildList.
                if (obj is Row && obj != row &&
                ((Parameter)obj.Parameters["OD"]).XmlInnerText == ((Parameter)row.Parameters["OD"]).XmlInnerText)
                {
                    overlapWith = (Row)obj;
                    if (row.IsProfileRow && !overlapWith.IsProfileRow)
                    {
                        throw new Exception(indexToFind.CellValue + " " + Resource.isalreadyconfiguredinthemapping);
                    }
                    else if (!row.IsProfileRow && overlapWith.IsProfileRow)
                    {
                        throw new Exception(indexToFind.CellValue + " " + Resource.isalreadyconfiguredintheprofile);
                    }
                    else
                    {
                        throw new Exception(indexToFind.CellValue + " " + Resource.isalreadyconfigured);
                    }
                }
            }

            // Reached only when no other Row shares the "OD" value; in that case overlapWith stays
            // null.
            return false;
        }

        /// <summary>
        /// Writes the new value to the cell text and the XML, then changes dependent parameters for
        /// ENRED, NOREDSRV and STRTMVALDTN and adds each one it touches to changedParamList. Every
        /// path returns true; a key with no special case just gets an empty list.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // The display text is worked out from the new XML value through the parameter's own
            // mapping, so a combo value of "1" can show as "True".
            param.CellValue = param.GetDisplayValue(newXmlValue);

            // The restart notice is shown only for interactive edits, not for loads.
            if (mode == UpdateType.MODIFY)
            {
                if (param.XmlInnerText != newXmlValue)
                {
                    // The old value is compared here, before the XML is overwritten below; moving
                    // the overwrite earlier would hide every change. The notice appears only when
                    // the parent's PTYPE is NTP.
                    if (((Parameter)this.Parent.Parameters[GlobalData.PeerConsts.PTYPE]).XmlInnerText == GlobalData.PeerConsts.NTP)
                        MessageBox.Show(Resource.restartisrequiredtoupdatethechanges, param.HeaderText, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            param.XmlInnerText = newXmlValue;

            // Turning redundancy on or off always resets the server count to 0, so the user has to
            // pick a count again before any redundant IP cell is enabled.
            if (param.Key == GlobalData.PeerConsts.ENRED)
            {
                Parameter paramRedundancyCount = (Parameter)this.Parameters[GlobalData.PeerConsts.NOREDSRV];//NO OF REDUNDANT SERVERS

                Parameter paramRedundantServer1IP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP1];//REDIP1
                Parameter paramRedundantServer2IP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP2];//REDIP2
                Parameter paramRedundantServer3IP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP3];//REDIP3
                Parameter paramRedundantServer4IP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP4];//REDIP4

                // Redundancy off: the count and all four IPs are cleared and locked.
                if (newXmlValue == "0")
                {
                    paramRedundancyCount.XmlInnerText = paramRedundancyCount.CellValue = ((uint)0).ToString();
                    paramRedundantServer1IP.XmlInnerText = paramRedundantServer1IP.CellValue = "0.0.0.0";
                    paramRedundantServer2IP.XmlInnerText = paramRedundantServer2IP.CellValue = "0.0.0.0";
                    paramRedundantServer3IP.XmlInnerText = paramRedundantServer3IP.CellValue = "0.0.0.0";
                    paramRedundantServer4IP.XmlInnerText = paramRedundantServer4IP.CellValue = "0.0.0.0";

                    paramRedundancyCount.IsCellEnabled = false;
                    paramRedundantServer1IP.IsCellEnabled = false;
                    paramRedundantServer2IP.IsCellEnabled = false;
                    paramRedundantServer3IP.IsCellEnabled = false;
                    paramRedundantServer4IP.IsCellEnabled = false;
                }
                else
                {
                    paramRedundancyCount.XmlInnerText = paramRedundancyCount.CellValue = ((uint)0).ToString();
                    // When a saved configuration is loaded, the stored redundant IPs are kept
                    // instead of cleared; only the count cell is enabled.
                    if (mode != UpdateType.LOAD)
                    {
                        paramRedundantServer1IP.XmlInnerText = paramRedundantServer1IP.CellValue = "0.0.0.0";
                        paramRedundantServer2IP.XmlInnerText = paramRedundantServer2IP.CellValue = "0.0.0.0";
                        paramRedundantServer3IP.XmlInnerText = paramRedundantServer3IP.CellValue = "0.0.0.0";
                        paramRedundantServer4IP.XmlInnerText = paramRedundantServer4IP.CellValue = "0.0.0.0";
                    }
                    paramRedundancyCount.IsCellEnabled = true;
                    paramRedundantServer1IP.IsCellEnabled = false;
                    paramRedundantServer2IP.IsCellEnabled = false;
                    paramRedundantServer3IP.IsCellEnabled = false;
                    paramRedundantServer4IP.IsCellEnabled = false;
                }

                // All five dependent cells are reported so the grid can refresh their values and
                // enabled state.
                changedParamList.Add(paramRedundancyCount);
                changedParamList.Add(paramRedundantServer1IP);
                changedParamList.Add(paramRedundantServer2IP);
                changedParamList.Add(paramRedundantServer3IP);
                changedParamList.Add(paramRedundantServer4IP);
            }
            // The count must parse as an integer for Convert.ToInt32; the combo limits it to
            // "0"-"4", which match REDIP1-REDIP4.
            if (param.Key == GlobalData.PeerConsts.NOREDSRV)
            {
                Parameter paramRedundantSeverIP;
                if (newXmlValue != "0")//NO OF REDUNDANTSERVERS
                {
                    // All four IP cells are disabled first, then the first N are enabled again.
                    // With "2", REDIP1 and REDIP2 end up enabled and REDIP3 and REDIP4 disabled,
                    // and the list holds six entries because the first two are added twice.
                    for (int i = 1; i <= 4; i++)
                    {
                        // The key is built as PeerConsts.REDIP followed by the digit, so it has to
                        // match the REDIP1-REDIP4 keys added in InitializeParameters.
                        paramRedundantSeverIP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP + i];
                        paramRedundantSeverIP.IsCellEnabled = false;
                        changedParamList.Add(paramRedundantSeverIP);
                    }
                    // A non-zero count leaves the IP values unchanged, including in cells that are
                    // now disabled.
                    for (int i = 1; i <= Convert.ToInt32(newXmlValue); i++)
                    {
                        paramRedundantSeverIP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP + i];
                        paramRedundantSeverIP.IsCellEnabled = true;
                        changedParamList.Add(paramRedundantSeverIP);
                    }
                }
                else
                {
                    // A count of 0 clears all four IPs, except during a load, and disables them.
                    for (int i = 1; i <= 4; i++)
                    {
                        paramRedundantSeverIP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP + i];
                        if (mode != UpdateType.LOAD)
                        {
                            paramRedundantSeverIP.XmlInnerText = paramRedundantSeverIP.CellValue = "0.0.0.0";
                        }
                        paramRedundantSeverIP.IsCellEnabled = false;
                        changedParamList.Add(paramRedundantSeverIP);
                    }
                }
            }
            // Switching stratum validation either way resets the maximum stratum to 3; only the
            // enabled state differs. A load keeps the saved maximum.
            if (param.Key == GlobalData.PeerConsts.STRTMVALDTN)
            {
                Parameter param2 = (Parameter)this.Parameters[GlobalData.PeerConsts.MAXSTRTM];
                param2.IsCellEnabled = newXmlValue != "0";
                if (mode != UpdateType.LOAD)
                {
                    param2.XmlInnerText = param2.CellValue = "3";
                }
                changedParamList.Add(param2);
            }
            return true;
        }

        /// <summary>
        /// Takes the parent's PTYPE XML value. NTP enables the redundancy count and the poll
        /// limits, and locks the SNTP timing and validation cells back at their defaults. Any other
        /// value does the reverse and clears all redundancy settings. The defaults written here
        /// match those in InitializeParameters.
        /// </summary>
        public void enableDiscableCells(string newXmlValue)
        {
            Parameter paramRedundancyCount = (Parameter)this.Parameters[GlobalData.PeerConsts.NOREDSRV];//NO of redundant servers         
            Parameter paramRedundantServer1IP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP1];//REDIP1
            Parameter paramRedundantServer2IP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP2];//REDIP2
            Parameter paramRedundantServer3IP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP3];//REDIP3
            Parameter paramRedundantServer4IP = (Parameter)this.Parameters[GlobalData.PeerConsts.REDIP4];//REDIP4

            Parameter paramTimSynIntv = (Parameter)this.Parameters[GlobalData.PeerConsts.TIMSYNINT];//Time sync
            Parameter paramAlarmValidation = (Parameter)this.Parameters[GlobalData.PeerConsts.EALMVAL];
            Parameter paramStartumValidation = (Parameter)this.Parameters[GlobalData.PeerConsts.STRTMVALDTN];
            Parameter paramMaxAllowedStratum = (Parameter)this.Parameters[GlobalData.PeerConsts.MAXSTRTM];//MAXSTRTM
            Parameter paramResponTimeout = (Parameter)this.Parameters[GlobalData.PeerConsts.RESPTOUT];
            Parameter paramRetries = (Parameter)this.Parameters[GlobalData.PeerConsts.RETRIES];
            Parameter paramMinpoll = (Parameter)this.Parameters[GlobalData.PeerConsts.MINPOLL];
            Parameter paramMaxpoll = (Parameter)this.Parameters[GlobalData.PeerConsts.MAXPOLL];

            // The NTP branch leaves the redundant IP cells as they are; they are enabled only
            // later, through the NOREDSRV handler.
            if (newXmlValue == GlobalData.PeerConsts.NTP)
            {
                paramRedundancyCount.IsCellEnabled = paramMinpoll.IsCellEnabled = paramMaxpoll.IsCellEnabled = true;
                paramTimSynIntv.IsCellEnabled = paramAlarmValidation.IsCellEnabled = paramStartumValidation.IsCellEnabled = paramMaxAllowedStratum.IsCellEnabled = paramResponTimeout.IsCellEnabled = paramRetries.IsCellEnabled = false;

                paramTimSynIntv.XmlInnerText = paramTimSynIntv.CellValue = "60";
                // The combo cells store "0" and take their display text from GetDisplayValue, so
                // the shown text follows the combo's own mapping.
                paramAlarmValidation.XmlInnerText = "0"; paramAlarmValidation.CellValue = paramAlarmValidation.GetDisplayValue("0");
                paramStartumValidation.XmlInnerText = "0"; paramStartumValidation.CellValue = paramStartumValidation.GetDisplayValue("0");
                paramMaxAllowedStratum.XmlInnerText = paramMaxAllowedStratum.CellValue = "3";
                paramResponTimeout.XmlInnerText = paramResponTimeout.CellValue = "2000";
                paramRetries.XmlInnerText = paramRetries.CellValue = "2";
            }
            else//SNTP
            {
                // The non-NTP branch enables the SNTP fields and locks the poll and redundancy
                // cells.
                paramTimSynIntv.IsCellEnabled = paramAlarmValidation.IsCellEnabled = paramStartumValidation.IsCellEnabled = paramMaxAllowedStratum.IsCellEnabled = paramResponTimeout.IsCellEnabled = paramRetries.IsCellEnabled = true;
                paramMinpoll.IsCellEnabled = paramMaxpoll.IsCellEnabled = false;

                paramRedundancyCount.IsCellEnabled = paramRedundantServer1IP.IsCellEnabled = paramRedundantServer2IP.IsCellEnabled = paramRedundantServer3IP.IsCellEnabled = paramRedundantServer4IP.IsCellEnabled = false;
                paramRedundantServer1IP.XmlInnerText = paramRedundantServer1IP.CellValue = "0.0.0.0";
                paramRedundantServer2IP.XmlInnerText = paramRedundantServer2IP.CellValue = "0.0.0.0";
                paramRedundantServer3IP.XmlInnerText = paramRedundantServer3IP.CellValue = "0.0.0.0";
                paramRedundantServer4IP.XmlInnerText = paramRedundantServer4IP.CellValue = "0.0.0.0";
                paramRedundancyCount.XmlInnerText = paramRedundancyCount.CellValue = "0";

                // The poll limits go back to their defaults of 6 and 10 while their cells are
                // locked.
                paramMinpoll.XmlInnerText = paramMinpoll.CellValue = "6";
                paramMaxpoll.XmlInnerText = paramMaxpoll.CellValue = "10";
            }     
        }
    }
}
