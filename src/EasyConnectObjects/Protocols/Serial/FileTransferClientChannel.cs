/*
 * Defines the configuration parameters of a file transfer client channel and keeps dependent
 * parameters consistent when one of them changes. The constructor builds the channel's key from
 * its parent's device ID and attaches the channel to the parent's child list. It then builds the
 * row index table before the parameters, because every parameter reads its grid row from that
 * table. ModifyParameter stores a new value and, for the protocol, secondary protocol and
 * redundancy settings, resets the linked port and enable flags. It then walks the child stations
 * and their schedules and tasks, rebuilding AUTH, AUTH2 and FTYPE choices and pushing each change
 * through ConfigurationController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.GlobalData;
using EasyConnect.Configuration;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// FileTransferClientChannel
    /// </summary>
    class FileTransferClientChannel : Channel
    {
        /// <summary>
        /// The heading text is its own key in RowColIndexTable and Parameters. InitializeParameters
        /// writes this text out literally instead of using the constant, so the two strings must
        /// stay identical or the row lookup for the heading throws KeyNotFoundException.
        /// </summary>
        private const string HeadingRedundantServerSupport = "Redundant Server Support Parameters (For Upload Only)";

        /// <summary>
        /// default constructor
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="channelNo"></param>
        public FileTransferClientChannel(GenericObject parent, int channelNo)
        {
            // ProtocolType has to be set before the element key is created, because CreateKey
            // takes it as one of its inputs.
            ProtocolType = EasyConnect.GlobalData.ProtocolList.getProtocol("FileTransfer_Master");
            ProtocolName = EasyConnect.GlobalData.ProtocolList.getProtocolName("FileTransfer_Master");

            // The parent's element key is reduced to its device ID. The channel's key is then
            // built from the element type, the protocol type and that ID, which ties the channel
            // to its device.
            string expectedParentID = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
            this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, expectedParentID);
            ChannelNo = channelNo;
            // For channel number 2 the name becomes "Channel-2 " followed by the protocol name,
            // and the same text is used as the display name.
            Name = "Channel-" + channelNo + " " + ProtocolName;
            this.displayName = Name;
            Parent = parent;
            // The channel registers itself with its parent here, so each construction adds one
            // more entry to the parent's ChildList.
            parent.ChildList.Add(this);
            // The table must exist before InitializeParameters runs, because every parameter's
            // RowColIndex is looked up from it by key.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// initialize rowColIndex table 
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Rows are numbered in insertion order, from RADDR at 0 through RPORT2 at 8, with the
            // heading at row 4 so that it separates the primary server rows from the redundant
            // server rows. CHNO, CHSTATE and PID get -1, which keeps them out of the visible grid
            // rows. Dictionary.Add throws on a duplicate key, so each key may appear only once.
            RowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            RowColIndexTable.Add("RADDR", index++);
            RowColIndexTable.Add("PROT", index++);
            RowColIndexTable.Add("RPORT", index++);
            RowColIndexTable.Add("REUPLDONMOD", index++);
            RowColIndexTable.Add(HeadingRedundantServerSupport, index++);
            RowColIndexTable.Add("REDUNDANT", index++);
            RowColIndexTable.Add("RADDR2", index++);
            RowColIndexTable.Add("PROT2", index++);
            RowColIndexTable.Add("RPORT2", index++);
            RowColIndexTable.Add("CHNO", -1);
            RowColIndexTable.Add("CHSTATE", -1);
            RowColIndexTable.Add("PID", -1);
        }

        /// <summary>
        /// Initialize all the parameters
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter tempParam;
            // Each XML-backed parameter takes the current counter as its XmlIndex and the
            // pre-incremented counter as its node name. So CHNO is index 0 and node "P1", CHSTATE
            // is index 1 and "P2", and so on through RPORT2 at "P11". XML order follows the order
            // of the blocks below, not the grid row order.
            int xmlIndex = 0;

            tempParam = new Parameter();
            tempParam.CellValue = String.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Channel Number";
            // The channel number is stored only in the XML text. The cell stays empty and
            // disabled, so it cannot be edited in the grid.
            tempParam.XmlInnerText = ChannelNo.ToString();
            tempParam.XmlAttributes.Add("Type", "CHNO");
            tempParam.RowColIndex = RowColIndexTable["CHNO"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "CHNO";

            Parameters.Add("CHNO", tempParam);

            tempParam = new Parameter();
            // The display text "Enable" matches the XML value "1" through the combo list, so the
            // cell and the XML start out consistent.
            tempParam.CellValue = "Enable";
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            tempParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Channel State";
            tempParam.XmlInnerText = "1";
            tempParam.XmlAttributes.Add("Type", "CHSTATE");
            tempParam.RowColIndex = RowColIndexTable["CHSTATE"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "CHSTATE";

            Parameters.Add("CHSTATE", tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "0.0.0.0";
            tempParam.DisplayControl = GridViewControlType.IPADDRESS;
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Remote Address";
            tempParam.XmlInnerText = tempParam.CellValue;
            tempParam.XmlAttributes.Add("Type", "RADDR");
            tempParam.RowColIndex = RowColIndexTable["RADDR"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "RADDR";

            Parameters.Add("RADDR", tempParam);

            tempParam = new Parameter();
            // The protocol's XML value is the protocol name itself. ModifyParameter compares that
            // value against "SFTP" to choose the port and the child authentication lists.
            tempParam.CellValue = "SFTP";
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.DisplayList.Add(new ComboBoxRange("FTP"));
            tempParam.DisplayList.Add(new ComboBoxRange("SFTP"));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Protocol Supported";
            tempParam.XmlInnerText = tempParam.CellValue;
            tempParam.XmlAttributes.Add("Type", "PROT");
            tempParam.RowColIndex = RowColIndexTable["PROT"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "PROT";

            Parameters.Add("PROT", tempParam);

            tempParam = new Parameter();
            // Port 22 matches the default SFTP protocol above. ModifyParameter resets this value
            // to 22 or 21 whenever PROT changes outside LOAD.
            tempParam.CellValue = "22";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            // The text box is limited to the range 1 through 65535, which matches the range given
            // in the header text.
            tempParam.DisplayList.Add(new TextBoxRange(1, 65535));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Remote Port for Selected Protocol (1 - 65535)";
            tempParam.XmlInnerText = "22";
            tempParam.XmlAttributes.Add("Type", "RPORT");
            tempParam.RowColIndex = RowColIndexTable["RPORT"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "RPORT";

            Parameters.Add("RPORT", tempParam);

            tempParam = new Parameter();
            // This block sets Key first and reuses it for the row lookup and the dictionary
            // insert, so it yields the same result as the blocks that set Key last.
            tempParam.Key = "REUPLDONMOD";
            tempParam.CellValue = "Yes";
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.DisplayList.Add(new ComboBoxRange("Yes", "1"));
            tempParam.DisplayList.Add(new ComboBoxRange("No", "0"));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Re-upload files on Configuration Change";
            tempParam.XmlInnerText = "1";
            tempParam.XmlAttributes.Add("Type", "REUPLDONMOD");
            tempParam.RowColIndex = RowColIndexTable[tempParam.Key];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);

            Parameters.Add(tempParam.Key, tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = String.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "PID";
            // PID is hidden (row -1) and disabled. Its fixed XML value is still written out as
            // node "P7".
            tempParam.XmlInnerText = "36";
            tempParam.XmlAttributes.Add("Type", "PID");
            tempParam.RowColIndex = RowColIndexTable["PID"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "PID";

            Parameters.Add("PID", tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = String.Empty;
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            tempParam.IsCellEnabled = false;
            // The heading row has no Type attribute, an XmlIndex of -1 and an empty node name. It
            // does not advance xmlIndex, so REDUNDANT follows PID directly as "P8".
            tempParam.IsHeading = true;
            tempParam.HeaderText = "Redundant Server Support Parameters (For Upload Only)";
            tempParam.XmlInnerText = String.Empty;
            tempParam.RowColIndex = RowColIndexTable["Redundant Server Support Parameters (For Upload Only)"];
            tempParam.XmlIndex = -1;
            tempParam.XmlNodeName = String.Empty;
            tempParam.Key = "Redundant Server Support Parameters (For Upload Only)";

            Parameters.Add("Redundant Server Support Parameters (For Upload Only)", tempParam);

            tempParam = new Parameter();
            // Redundancy starts disabled ("0"), which is why the three secondary server parameters
            // below start with IsCellEnabled false.
            tempParam.CellValue = "Disable";
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            tempParam.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            tempParam.IsCellEnabled = true;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Redundant server support";
            tempParam.XmlInnerText = "0";
            tempParam.XmlAttributes.Add("Type", "REDUNDANT");
            tempParam.RowColIndex = RowColIndexTable["REDUNDANT"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "REDUNDANT";

            Parameters.Add("REDUNDANT", tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "127.0.0.1";
            tempParam.DisplayControl = GridViewControlType.IPADDRESS;
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Remote Address";
            tempParam.XmlInnerText = tempParam.CellValue;
            tempParam.XmlAttributes.Add("Type", "RADDR2");
            tempParam.RowColIndex = RowColIndexTable["RADDR2"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "RADDR2";

            Parameters.Add("RADDR2", tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "SFTP";
            tempParam.DisplayControl = GridViewControlType.COMBOBOX;
            tempParam.DisplayList.Add(new ComboBoxRange("FTP"));
            tempParam.DisplayList.Add(new ComboBoxRange("SFTP"));
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Protocol Supported";
            tempParam.XmlInnerText = tempParam.CellValue;
            tempParam.XmlAttributes.Add("Type", "PROT2");
            tempParam.RowColIndex = RowColIndexTable["PROT2"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "PROT2";

            Parameters.Add("PROT2", tempParam);

            tempParam = new Parameter();
            tempParam.CellValue = "22";
            tempParam.DisplayControl = GridViewControlType.TEXTBOX;
            // This uses the same 1 through 65535 limit as the primary port. The cell stays
            // disabled until redundancy is turned on.
            tempParam.DisplayList.Add(new TextBoxRange(1, 65535));
            tempParam.IsCellEnabled = false;
            tempParam.IsHeading = false;
            tempParam.HeaderText = "Remote Port for Selected Protocol (1 - 65535)";
            tempParam.XmlInnerText = tempParam.CellValue;
            tempParam.XmlAttributes.Add("Type", "RPORT2");
            tempParam.RowColIndex = RowColIndexTable["RPORT2"];
            tempParam.XmlIndex = xmlIndex;
            tempParam.XmlNodeName = "P" + (++xmlIndex);
            tempParam.Key = "RPORT2";

            Parameters.Add("RPORT2", tempParam);
        }

         /// <summary>
        /// modify parameter
        /// </summary>
        /// <param name="param"></param>
        /// <param name="newXmlValue"></param>
        /// <param name="changedParamList"></param>
        /// <param name="mode"></param>
        /// <returns></returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // The out list starts empty and receives only the dependent parameters of this channel
            // that were changed. The parameter passed in is updated but never added to the list.
            changedParamList = new List<Parameter>();
            // The display text is worked out from the new XML value through the parameter's own
            // lookup, so CellValue and XmlInnerText change together.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            //to modify the changed parameter list
            #region Port Based on Protocol selected manipulation

            if (mode != UpdateType.LOAD && param.Key == "PROT")
            {
                // This region runs only when mode is not LOAD. While a saved configuration is
                // loading, a protocol value therefore does not overwrite the loaded port or the
                // children's authentication and file type choices.
                Parameter tempParam = (Parameter)Parameters["RPORT"];
                ArrayList tempPerStateVariableSetList = new ArrayList();

                // Only the exact string "SFTP" takes this branch. "FTP", or any other value, falls
                // through to the port 21 branch.
                if (newXmlValue == "SFTP")
                {
                    // The port is forced to 22 and overwrites any port the user had entered
                    // before.
                    tempParam.CellValue = tempParam.XmlInnerText = "22";

                    //find child stations
                    foreach (GenericObject tempChildObj in this.ChildList)
                    {
                        // A child is handled only if its element type is SlaveStation and it is
                        // also a FileTransferClientStation. Any other child is skipped.
                        if (tempChildObj.ElementType == ElementType.SlaveStation
                            && tempChildObj is FileTransferClientStation)
                        {
                            //Find authentication ComboXmlBox and modify its data Display list
                            Parameter authParam = (Parameter)tempChildObj.Parameters["AUTH"];
                            // The station supplies the new set of authentication choices. Each
                            // item is cast to string, so an item of any other type would throw
                            // InvalidCastException.
                            tempPerStateVariableSetList = ((FileTransferClientStation)tempChildObj).getAuthenticationSheme();
                            authParam.DisplayList.Clear();
                            List<Parameter> updatedParamList = new List<Parameter>();

                            foreach (Object obj in tempPerStateVariableSetList)
                            {
                                string PerStateVariableSet = (String)obj;
                                authParam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                            }
                            // Under SFTP the selection is reset to the first rebuilt choice. An
                            // empty list from the station would make DisplayList[0] throw.
                            authParam.CellValue = authParam.XmlInnerText = ((ComboBoxRange)authParam.DisplayList[0]).xmlText;
                            updatedParamList.Add(authParam);
                            // The change goes through ConfigurationController with MODIFY, so the
                            // station's own modify logic runs on it. The out list it returns
                            // replaces the local list and is not merged into changedParamList.
                            ConfigurationController.Instance().ModifyParameter(tempChildObj.Elementkey, authParam, authParam.XmlInnerText, out updatedParamList, UpdateType.MODIFY);                            
                        }
                    }

                    // A second pass goes three levels down, from station to schedule to transfer
                    // task, checking both the element type and the class at each level. It
                    // rebuilds every task's FTYPE choices from the task.
                    foreach (GenericObject station in this.ChildList)
                    {
                        if (station.ElementType == ElementType.SlaveStation && station is FileTransferClientStation)
                        {
                            foreach (GenericObject schedule in station.ChildList)
                            {
                                if (schedule.ElementType == ElementType.Schedule && schedule is FileTransferClientSchedule)
                                {
                                    foreach (GenericObject task in schedule.ChildList)
                                    {
                                        if (task.ElementType == ElementType.Transfer && task is FileTransferClientTask)
                                        {
                                            Parameter fileparam = (Parameter)task.Parameters["FTYPE"];
                                            tempPerStateVariableSetList = ((FileTransferClientTask)task).getFileType();
                                            fileparam.DisplayList.Clear();
                                            List<Parameter> upParam = new List<Parameter>();
                                            foreach (Object obj in tempPerStateVariableSetList)
                                            {
                                                string PerStateVariableSet = (String)obj;
                                                fileparam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                                            }

                                            // As with AUTH, the file type selection falls back to
                                            // the first choice. An empty choice list throws here.
                                            fileparam.CellValue = fileparam.XmlInnerText = ((ComboBoxRange)fileparam.DisplayList[0]).xmlText;
                                            upParam.Add(fileparam);
                                            ConfigurationController.Instance().ModifyParameter(task.Elementkey, fileparam, fileparam.XmlInnerText, out upParam, UpdateType.MODIFY);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    // For a non-SFTP protocol the port becomes 21 and overwrites any port the user
                    // had entered before.
                    tempParam.CellValue = tempParam.XmlInnerText = "21";

                    //find child stations
                    foreach (GenericObject tempChildObj in this.ChildList)
                    {
                        if (tempChildObj.ElementType == ElementType.SlaveStation
                            && tempChildObj is FileTransferClientStation)
                        {
                            //Find authentication ComboXmlBox and modify its data Display list
                            Parameter authParam = (Parameter)tempChildObj.Parameters["AUTH"];
                            tempPerStateVariableSetList = ((FileTransferClientStation)tempChildObj).getAuthenticationSheme();
                            authParam.DisplayList.Clear();
                            foreach (Object obj in tempPerStateVariableSetList)
                            {
                                string PerStateVariableSet = (String)obj;
                                authParam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                            }
                            // Unlike the SFTP branch, the current XML value is kept and simply
                            // copied into the cell. The rebuilt list may no longer contain that
                            // value.
                            authParam.CellValue = authParam.XmlInnerText;
                            List<Parameter> updatedParamList = new List<Parameter>();
                            updatedParamList.Add(authParam);
                            ConfigurationController.Instance().ModifyParameter(tempChildObj.Elementkey, authParam, authParam.XmlInnerText, out updatedParamList, UpdateType.MODIFY);
                        }
                    }

                    foreach (GenericObject station in this.ChildList)
                    {
                        if (station.ElementType == ElementType.SlaveStation && station is FileTransferClientStation)
                        {
                            foreach (GenericObject schedule in station.ChildList)
                            {
                                if (schedule.ElementType == ElementType.Schedule && schedule is FileTransferClientSchedule)
                                {
                                    foreach (GenericObject task in schedule.ChildList)
                                    {
                                        if (task.ElementType == ElementType.Transfer && task is FileTransferClientTask)
                                        {
                                            Parameter fileparam = (Parameter)task.Parameters["FTYPE"];
                                            tempPerStateVariableSetList = ((FileTransferClientTask)task).getFileType();
                                            fileparam.DisplayList.Clear();
                                            foreach (Object obj in tempPerStateVariableSetList)
                                            {
                                                string PerStateVariableSet = (String)obj;
                                                fileparam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                                            }

                                            // The task's existing file type XML value is kept and
                                            // copied into the cell, as done for AUTH in this
                                            // branch.
                                            fileparam.CellValue = fileparam.XmlInnerText;
                                            List<Parameter> upParam = new List<Parameter>();
                                            upParam.Add(fileparam);
                                            ConfigurationController.Instance().ModifyParameter(task.Elementkey, fileparam, fileparam.XmlInnerText, out upParam, UpdateType.MODIFY);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only RPORT is reported back to the caller. The AUTH and FTYPE changes on child
                // objects are reported only through ConfigurationController.
                changedParamList.Add(tempParam);
            }
            #endregion

            #region Redundant Server Support manipulation

            // Unlike the protocol regions, this region also runs during LOAD. Loading a saved
            // REDUNDANT value therefore enables or disables the secondary fields to match it.
            if (param.Key == "REDUNDANT")
            {
                Parameter tempParam1 = (Parameter)Parameters["RADDR2"];
                Parameter tempParam2 = (Parameter)Parameters["PROT2"];
                Parameter tempParam3 = (Parameter)Parameters["RPORT2"];

                // "0" disables the three secondary fields and resets them. Any other value enables
                // them and leaves their current values as they are.
                if (newXmlValue == "0")
                {
                    tempParam1.IsCellEnabled = tempParam2.IsCellEnabled = tempParam3.IsCellEnabled = false;
                    tempParam1.XmlInnerText = tempParam1.CellValue = "127.0.0.1";
                    tempParam2.XmlInnerText = tempParam2.CellValue = "FTP";
                    tempParam3.XmlInnerText = tempParam3.CellValue = "21";
                }
                else
                {
                    tempParam1.IsCellEnabled = tempParam2.IsCellEnabled = tempParam3.IsCellEnabled = true;
                }

                // Every matching station gets the same treatment for its AUTH2 parameter. With
                // redundancy off, AUTH2 is locked and its choices are rebuilt from
                // getAuthenticationSheme2 with the first choice selected. With redundancy on,
                // AUTH2 is only unlocked and its choices are left untouched.
                foreach (GenericObject tempChildObj in this.ChildList)
                {
                    if (tempChildObj.ElementType == ElementType.SlaveStation
                        && tempChildObj is FileTransferClientStation)
                    {
                        List<Parameter> updatedParamList = new List<Parameter>();
                        ArrayList tempPerStateVariableSetList = new ArrayList();
                        Parameter authParam = (Parameter)tempChildObj.Parameters["AUTH2"];
                        if (newXmlValue == "0")
                        {
                            authParam.IsCellEnabled = false;
                            tempPerStateVariableSetList = ((FileTransferClientStation)tempChildObj).getAuthenticationSheme2();
                            authParam.DisplayList.Clear();

                            foreach (Object obj in tempPerStateVariableSetList)
                            {
                                string PerStateVariableSet = (String)obj;
                                authParam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                            }
                            // The same first-entry reset is used as in the protocol regions, and
                            // it throws if the station returns no choices.
                            authParam.CellValue = authParam.XmlInnerText = ((ComboBoxRange)authParam.DisplayList[0]).xmlText;
                        }
                        else
                        {
                            authParam.IsCellEnabled = true;
                        }
                        updatedParamList.Add(authParam);
                        // The AUTH2 update is pushed through the controller in both cases, so
                        // enabling it alone also goes through the station's modify logic.
                        ConfigurationController.Instance().ModifyParameter(tempChildObj.Elementkey, authParam, authParam.XmlInnerText, out updatedParamList, UpdateType.MODIFY);
                    }
                }

                // All three secondary parameters are reported even when only their enable flags
                // changed. The grid can then refresh both their values and their editability.
                changedParamList.Add(tempParam1);
                changedParamList.Add(tempParam2);
                changedParamList.Add(tempParam3);
            }
            
            #endregion

            //to modify the changed parameter list
            #region Port 2 Based on Protocol selected manipulation (Only if Redundant server selected)

            if (mode != UpdateType.LOAD && param.Key == "PROT2")
            {
                // This region handles PROT2 in the same way as PROT, but it targets RPORT2 and
                // each station's AUTH2. The FTYPE parameters of the tasks are rebuilt here as
                // well. It is also skipped during LOAD.
                Parameter tempParam = (Parameter)Parameters["RPORT2"];
                ArrayList tempPerStateVariableSetList = new ArrayList();

                if (newXmlValue == "SFTP")
                {
                    // The secondary port is forced to 22 for SFTP and overwrites any value the
                    // user had entered before.
                    tempParam.CellValue = tempParam.XmlInnerText = "22";

                    //find child stations
                    foreach (GenericObject tempChildObj in this.ChildList)
                    {
                        if (tempChildObj.ElementType == ElementType.SlaveStation
                            && tempChildObj is FileTransferClientStation)
                        {
                            //Find authentication 2 ComboXmlBox and modify its data Display list
                            Parameter authParam = (Parameter)tempChildObj.Parameters["AUTH2"];
                            // The second authentication list comes from getAuthenticationSheme2.
                            // Its items are cast to string like the primary list.
                            tempPerStateVariableSetList = ((FileTransferClientStation)tempChildObj).getAuthenticationSheme2();
                            authParam.DisplayList.Clear();
                            List<Parameter> updatedParamList = new List<Parameter>();

                            foreach (Object obj in tempPerStateVariableSetList)
                            {
                                string PerStateVariableSet = (String)obj;
                                authParam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                            }
                            // Under SFTP the AUTH2 selection resets to the first choice. An empty
                            // list throws here.
                            authParam.CellValue = authParam.XmlInnerText = ((ComboBoxRange)authParam.DisplayList[0]).xmlText;
                            updatedParamList.Add(authParam);
                            ConfigurationController.Instance().ModifyParameter(tempChildObj.Elementkey, authParam, authParam.XmlInnerText, out updatedParamList, UpdateType.MODIFY);
                        }
                    }

                    foreach (GenericObject station in this.ChildList)
                    {
                        if (station.ElementType == ElementType.SlaveStation && station is FileTransferClientStation)
                        {
                            foreach (GenericObject schedule in station.ChildList)
                            {
                                if (schedule.ElementType == ElementType.Schedule && schedule is FileTransferClientSchedule)
                                {
                                    foreach (GenericObject task in schedule.ChildList)
                                    {
                                        if (task.ElementType == ElementType.Transfer && task is FileTransferClientTask)
                                        {
                                            Parameter fileparam = (Parameter)task.Parameters["FTYPE"];
                                            // The task's file type choices are rebuilt on a
                                            // secondary protocol change as well, using the same
                                            // getFileType call as the primary protocol region.
                                            tempPerStateVariableSetList = ((FileTransferClientTask)task).getFileType();
                                            fileparam.DisplayList.Clear();
                                            List<Parameter> upParam = new List<Parameter>();
                                            foreach (Object obj in tempPerStateVariableSetList)
                                            {
                                                string PerStateVariableSet = (String)obj;
                                                fileparam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                                            }

                                            // The first file type choice becomes the selection and
                                            // is sent through the controller with MODIFY.
                                            fileparam.CellValue = fileparam.XmlInnerText = ((ComboBoxRange)fileparam.DisplayList[0]).xmlText;
                                            upParam.Add(fileparam);
                                            ConfigurationController.Instance().ModifyParameter(task.Elementkey, fileparam, fileparam.XmlInnerText, out upParam, UpdateType.MODIFY);
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                else
                {
                    // For any value other than "SFTP" the secondary port becomes 21.
                    tempParam.CellValue = tempParam.XmlInnerText = "21";

                    //find child stations
                    foreach (GenericObject tempChildObj in this.ChildList)
                    {
                        if (tempChildObj.ElementType == ElementType.SlaveStation
                            && tempChildObj is FileTransferClientStation)
                        {
                            //Find authentication ComboXmlBox and modify its data Display list
                            Parameter authParam = (Parameter)tempChildObj.Parameters["AUTH2"];
                            tempPerStateVariableSetList = ((FileTransferClientStation)tempChildObj).getAuthenticationSheme2();
                            authParam.DisplayList.Clear();
                            foreach (Object obj in tempPerStateVariableSetList)
                            {
                                string PerStateVariableSet = (String)obj;
                                authParam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                            }
                            // As in the primary FTP branch, the existing AUTH2 XML value is kept
                            // and only copied into the cell.
                            authParam.CellValue = authParam.XmlInnerText;
                            List<Parameter> updatedParamList = new List<Parameter>();
                            updatedParamList.Add(authParam);
                            ConfigurationController.Instance().ModifyParameter(tempChildObj.Elementkey, authParam, authParam.XmlInnerText, out updatedParamList, UpdateType.MODIFY);
                        }
                    }
                    // This walks station, then schedule, then task again, keeping each task's
                    // current FTYPE value while its choices are replaced.
                    foreach (GenericObject station in this.ChildList)
                    {
                        if (station.ElementType == ElementType.SlaveStation && station is FileTransferClientStation)
                        {
                            foreach (GenericObject schedule in station.ChildList)
                            {
                                if (schedule.ElementType == ElementType.Schedule && schedule is FileTransferClientSchedule)
                                {
                                    foreach (GenericObject task in schedule.ChildList)
                                    {
                                        if (task.ElementType == ElementType.Transfer && task is FileTransferClientTask)
                                        {
                                            Parameter fileparam = (Parameter)task.Parameters["FTYPE"];
                                            tempPerStateVariableSetList = ((FileTransferClientTask)task).getFileType();
                                            fileparam.DisplayList.Clear();
                                            foreach (Object obj in tempPerStateVariableSetList)
                                            {
                                                string PerStateVariableSet = (String)obj;
                                                fileparam.DisplayList.Add(new ComboBoxRange(PerStateVariableSet));
                                            }

                                            // The existing file type value is kept, and its XML
                                            // text is copied directly into the cell.
                                            fileparam.CellValue = fileparam.XmlInnerText;
                                            List<Parameter> upParam = new List<Parameter>();
                                            upParam.Add(fileparam);
                                            ConfigurationController.Instance().ModifyParameter(task.Elementkey, fileparam, fileparam.XmlInnerText, out upParam, UpdateType.MODIFY);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Only RPORT2 is reported back. Changes to child objects were already applied
                // through ConfigurationController.
                changedParamList.Add(tempParam);
            }
            #endregion

            // The method returns true on every path. A missing parameter key or an empty choice
            // list shows up only as an exception, never as a false result.
            return true;
        }
    }
}
