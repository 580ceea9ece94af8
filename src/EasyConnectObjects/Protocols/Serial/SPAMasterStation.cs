/*
 * Builds and maintains one master station node under a serial channel. The constructor attaches
 * the node to its parent channel and fills a column-position table. It then creates thirteen keyed
 * Parameter objects whose defaults, ranges and enabled flags drive the grid. Edits go through
 * ModifyParameter, which checks device names against the other master stations on every channel
 * under the grandparent and toggles dependent cells when the disturbance-poll choice changes.
 * Mapping rows are checked for overlapping channel and data ranges, either one row against its
 * siblings or as a batch, and conflicts are reported by throwing.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

//Generates the protocol realization of the station for the defined protocol. Defines all parameters of the station on how they appear in the UI

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Station subtype for the SPA master protocol. Its Parameters hashtable is keyed by the same
    /// strings used in rowColIndexTable, and several methods read entries back by those keys, so
    /// renaming a key means changing every lookup below.
    /// </summary>
    internal class SPAMasterStation : Station
    {
        /// <summary>
        /// Maps each parameter key to a grid column position. It must be filled before
        /// InitializeParameters runs, because every parameter reads its RowColIndex from here and a
        /// missing key throws KeyNotFoundException.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// The order of steps matters. Parent must be assigned before InitializeParameters, which
        /// casts Parent to Channel to build the device name, so a parent that is not a Channel
        /// fails there with InvalidCastException. The table must be built before the parameters
        /// that index into it.
        /// </summary>
        public SPAMasterStation(GenericObject parent, uint stationNo)
            : base()
        {
            ElementType = ElementType.MasterStation;
            ProtocolType = ProtocolList.getProtocol("SPA_Master");
            ProtocolName = ProtocolList.getProtocolName("SPA_Master");
            // The new element key reuses the device ID taken from the parent's key, which ties
            // this node's key to its parent device.
            String devId = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, devId);
            this.StationNo = stationNo;
            // Name and displayName start as "Node_" plus the station number, for example "Node_4"
            // when stationNo is 4. Later exception messages include displayName.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // The node registers itself in its parent's child list during construction, so the
            // sibling scans in checkNodeAddress and checkDeviceName also see this instance.
            parent.ChildList.Add(this);
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns columns 0 to 9 in insertion order through the post-increment, giving NADDRESS 0,
        /// IPE 1, PC 2 and so on up to IEEENC 9. Reordering these Add calls shifts every column
        /// after the moved entry.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<String, Int32>();
            Int32 colIdx = 0;
            this.rowColIndexTable.Add("NADDRESS", colIdx++);
            this.rowColIndexTable.Add("IPE", colIdx++);
            this.rowColIndexTable.Add("PC", colIdx++);
            this.rowColIndexTable.Add("DIAGPTEVNT", colIdx++);
            this.rowColIndexTable.Add("STATCHNGEVNT", colIdx++);
            this.rowColIndexTable.Add("DISTURBANEPOLL", colIdx++);
            this.rowColIndexTable.Add("DISTPOLTIMEOUT", colIdx++);
            this.rowColIndexTable.Add("DEVICETYPE", colIdx++);
            this.rowColIndexTable.Add("DEVICENAME", colIdx++);
            this.rowColIndexTable.Add("IEEENC", colIdx++);
            // DIVID, NODENO and NSTATE get -1 instead of a sequential position, so they take no
            // slot in the 0 to 9 run.
            this.rowColIndexTable.Add("DIVID", -1);
            this.rowColIndexTable.Add("NODENO", -1);
            this.rowColIndexTable.Add("NSTATE", -1);
        }

        /// <summary>
        /// Creates the thirteen station parameters. Each gets a sequential XmlIndex from 0 to 12
        /// and an XmlNodeName from P1 to P13 in the same order. CellValue holds the text shown in
        /// the grid and XmlInnerText holds the stored value, and these differ for the combo boxes
        /// (for example "False" against "0"). A Parameters.Add with a key that already exists would
        /// throw, so this method can run only once per instance.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            param.CellValue = String.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node Number";
            // The node number is kept only as the stored value, while the visible cell stays empty
            // and cannot be edited.
            param.XmlInnerText = StationNo.ToString();
            param.XmlAttributes.Add("Type", "NODENO");
            param.RowColIndex = this.rowColIndexTable["NODENO"];
            param.XmlIndex = 0;
            param.XmlNodeName = "P1";
            param.Key = "NODENO";
            this.Parameters.Add("NODENO", param);

            param = new Parameter();
            param.CellValue = "1";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Node State";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", "NSTATE");
            param.RowColIndex = this.rowColIndexTable["NSTATE"];
            param.XmlIndex = 1;
            param.XmlNodeName = "P2";
            param.Key = "NSTATE";
            this.Parameters.Add("NSTATE", param);

            // The default node address is the station number, clamped to the 1–999 range's upper
            // end. For example, station 1200 gets "999" and station 5 gets "5". The same string is
            // copied into XmlInnerText below.
            param = new Parameter();
            if(StationNo > 999)
            {
                //max supported node address is 999
                param.CellValue = "999";
            }
            else
            {
                param.CellValue = StationNo.ToString();
            }
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 999));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Node Address";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "NADDRESS");
            param.RowColIndex = this.rowColIndexTable["NADDRESS"];
            param.XmlIndex = 2;
            param.XmlNodeName = "P3";
            param.Key = "NADDRESS";
            this.Parameters.Add("NADDRESS", param);

            param = new Parameter();
            param.CellValue = "20";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Integrity Poll Cycle For Events (1 – 255 min)";
            param.XmlInnerText = "20";
            param.XmlAttributes.Add("Type", "IPE");
            param.RowColIndex = this.rowColIndexTable["IPE"];
            param.XmlIndex = 3;
            param.XmlNodeName = "P4";
            param.Key = "IPE";
            this.Parameters.Add("IPE", param);

            param = new Parameter();
            param.CellValue = "100";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Poll Cycle (1 – 255 msec)";
            param.XmlInnerText = "100";
            param.XmlAttributes.Add("Type", "PC");
            param.RowColIndex = this.rowColIndexTable["PC"];
            param.XmlIndex = 4;
            param.XmlNodeName = "P5";
            param.Key = "PC";
            this.Parameters.Add("PC", param);

            param = new Parameter();
            // The three boolean options default to display text "False" and stored value "0". Each
            // list pairs a display label with the value written to XmlInnerText.
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True","1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Diagnostic Point Event";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DIAGPTEVNT");
            param.RowColIndex = this.rowColIndexTable["DIAGPTEVNT"];
            param.XmlIndex = 5;
            param.XmlNodeName = "P6";
            param.Key = "DIAGPTEVNT";
            this.Parameters.Add("DIAGPTEVNT", param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Event on Status Change";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "STATCHNGEVNT");
            param.RowColIndex = this.rowColIndexTable["STATCHNGEVNT"];
            param.XmlIndex = 6;
            param.XmlNodeName = "P7";
            param.Key = "STATCHNGEVNT";
            this.Parameters.Add("STATCHNGEVNT", param);

            param = new Parameter();
            param.CellValue = "False";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Disturbance Poll";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DISTURBANEPOLL");
            param.RowColIndex = this.rowColIndexTable["DISTURBANEPOLL"];
            param.XmlIndex = 7;
            param.XmlNodeName = "P8";
            param.Key = "DISTURBANEPOLL";
            this.Parameters.Add("DISTURBANEPOLL", param);

            // The polling period starts disabled, like Device Type, Device Name and IEEE Naming
            // Convention. ModifyParameter enables all four together only when Enable Disturbance
            // Poll is set to "1".
            param = new Parameter();
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Disturbance Polling Period";
            param.XmlInnerText = "0";
            param.XmlAttributes.Add("Type", "DISTPOLTIMEOUT");
            param.RowColIndex = this.rowColIndexTable["DISTPOLTIMEOUT"];
            param.XmlIndex = 8;
            param.XmlNodeName = "P9";
            param.Key = "DISTPOLTIMEOUT";
            this.Parameters.Add("DISTPOLTIMEOUT", param);

            // The device type combo box stores the label itself for the first two entries and a
            // shorter value for the third, so XmlInnerText and CellValue differ only when the
            // third entry is chosen.
            param = new Parameter();
            param.CellValue = "ABB REX500 v1.x";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("ABB REX500 v1.x", "ABB REX500 v1.x"));
            param.DisplayList.Add(new ComboBoxRange("ABB REX500 v2.x", "ABB REX500 v2.x"));
            param.DisplayList.Add(new ComboBoxRange("MEDREC16 (ABB REF54x/RET54x/REM54x)", "MEDREC16"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Device Type";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DEVICETYPE");
            param.RowColIndex = this.rowColIndexTable["DEVICETYPE"];
            param.XmlIndex = 9;
            param.XmlNodeName = "P10";
            param.Key = "DEVICETYPE";
            this.Parameters.Add("DEVICETYPE", param);

            param = new Parameter();
            this.checkDeviceName("Channel_" + ((Channel)Parent).ChannelNo + "_Node_" + StationNo.ToString());

            // The default device name combines channel and node numbers, for example
            // "Channel_3_Node_2" for channel 3, station 2. DIVID below starts with the identical
            // string, and ModifyParameter keeps the two in step.
            param.CellValue = "Channel_" + ((Channel)Parent).ChannelNo + "_Node_" + StationNo.ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Device Name";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DEVICENAME");
            param.RowColIndex = this.rowColIndexTable["DEVICENAME"];
            param.XmlIndex = 10;
            param.XmlNodeName = "P11";
            param.Key = "DEVICENAME";
            this.Parameters.Add("DEVICENAME", param);

            // DIVID is the value that checkDeviceName compares across stations for uniqueness, so
            // it mirrors the device name rather than holding a separate identifier.
            param = new Parameter();
            param.Key = "DIVID";
            param.CellValue = "Channel_" + ((Channel)Parent).ChannelNo + "_Node_" + StationNo.ToString();
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Device ID";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "DIVID");
            param.RowColIndex = this.rowColIndexTable["DIVID"];
            param.XmlIndex = 11;
            param.XmlNodeName = "P12";
            param.Key = "DIVID";
            this.Parameters.Add("DIVID", param);

            param = new Parameter();
            // Key is set first because the attribute, the column lookup and the Parameters.Add
            // below all read param.Key instead of a literal.
            param.Key = "IEEENC";
            param.CellValue = "Enable";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "IEEE Naming Convention";
            param.XmlInnerText = "1";
            param.XmlAttributes.Add("Type", param.Key);
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = "P13";
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Scans every child of this node's parent. It shows a warning naming the conflicting
        /// node's NODENO and returns false at the first master station whose stored NADDRESS equals
        /// newXmlValue. It returns true when none matches. Children of other element types are
        /// ignored.
        /// </summary>
        private Boolean checkNodeAddress(string newXmlValue)
        {
            foreach (GenericObject sourceStation in this.Parent.ChildList)
            {
                if (sourceStation.ElementType == ElementType.MasterStation)
                {
                    if (sourceStation.Parameters.Contains("NADDRESS"))
                    {
                        // Compares stored strings, not numbers, so "07" and "7" are treated as
                        // different addresses.
                        if (((Parameter)sourceStation.Parameters["NADDRESS"]).XmlInnerText == newXmlValue)
                        {
                            MessageBox.Show(Resource.thenodeaddressofthisnodehasalreadybeenconfiguredfornode + ((Parameter)sourceStation.Parameters["NODENO"]).XmlInnerText + ".", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Checks a proposed device name against the DIVID of every other master station on every
        /// Channel child of the grandparent, so names must be unique across channels and not only
        /// within one. On the first match it shows a warning naming that channel's CHNO and that
        /// node's NODENO, and returns false. The current instance is skipped so that its own value
        /// is not counted.
        /// </summary>
        private Boolean checkDeviceName(string newXmlValue)
        {
            foreach (GenericObject sourceChannel in this.Parent.Parent.ChildList)
            {
                if (sourceChannel.ElementType == ElementType.Channel)
                {
                    foreach (GenericObject sourceStation in sourceChannel.ChildList)
                    {
                        if (sourceStation.ElementType == ElementType.MasterStation)
                        {
                            if (sourceStation != this && sourceStation.Parameters.Contains("DIVID"))
                            {
                                if (((Parameter)sourceStation.Parameters["DIVID"]).XmlInnerText == newXmlValue)
                                {
                                    MessageBox.Show(Resource.thedevicenameofthisnodehasalreadybeenconfiguredforchannel + ((Parameter)sourceChannel.Parameters["CHNO"]).XmlInnerText + "  Node_" + ((Parameter)sourceStation.Parameters["NODENO"]).XmlInnerText + ".", Resource.warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Applies one edited value and returns the parameters whose state also changed through
        /// changedParamList, which is always a new list even when the edit is rejected. A false
        /// return means the edit was refused and nothing on this station was changed. A device-name
        /// edit is rejected before any assignment if it fails validation.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "DEVICENAME")
            {
                // Accepts 1 to 50 characters from letters, digits and the listed symbols. An empty
                // string fails because of the {1,50} quantifier. A 51-character valid string also
                // fails and reaches the length message.
                Regex exp = new Regex(@"^[a-zA-Z0-9._$#@&!)-]{1,50}$");
                if (exp.IsMatch(newXmlValue))
                {
                    if (!checkDeviceName(newXmlValue))
                    {
                        return false;
                    }
                }
                else
                {
                    // The message is chosen by length alone, so an over-long name reports the
                    // length limit even if it also contains characters that are not allowed. An
                    // empty or short invalid name gets the character message.
                    if (newXmlValue.Length > 50)
                    {
                        MessageBox.Show(Resource.enteradevicenamewithamaximumof50characters, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        MessageBox.Show(Resource.enteravaliddevicenamespecialcharacterslikeareonlysupported, Resource.error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    return false;
                }

                // After a name passes both checks it is copied into DIVID as both display and
                // stored value, and DIVID is reported as changed, so the next uniqueness scan
                // compares against the new name.
                Parameter param2 = (Parameter)this.Parameters["DIVID"];
                param2.XmlInnerText = param2.CellValue = newXmlValue;
                changedParamList.Add(param2);
            }

            // Every accepted edit, including the device name, stores the raw value and derives the
            // cell text through GetDisplayValue, so a combo value "1" is shown with its label,
            // such as "True".
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // Turning disturbance polling on or off switches four dependent cells together. Only
            // "1" and "0" change their enabled state, but all four are added to changedParamList
            // whenever this key is edited, so the grid can refresh them.
            if (param.Key == "DISTURBANEPOLL")
            {
                Parameter deviceType = (Parameter)this.Parameters["DEVICETYPE"];
                Parameter deviceName = (Parameter)this.Parameters["DEVICENAME"];
                Parameter distpolTimeout = (Parameter)this.Parameters["DISTPOLTIMEOUT"];
                Parameter ieeeNaming = (Parameter)this.Parameters["IEEENC"];
                if (param.XmlInnerText == "1")
                {
                    deviceType.IsCellEnabled = true;
                    deviceName.IsCellEnabled = true;
                    distpolTimeout.IsCellEnabled = true;
                    ieeeNaming.IsCellEnabled = true;
                }
                else if (param.XmlInnerText == "0")
                {
                    deviceType.IsCellEnabled = false;
                    deviceName.IsCellEnabled = false;
                    distpolTimeout.IsCellEnabled = false;
                    ieeeNaming.IsCellEnabled = false;
                }
                changedParamList.Add(deviceType);
                changedParamList.Add(deviceName);
                changedParamList.Add(distpolTimeout);
                changedParamList.Add(ieeeNaming);
            }
            return true;
        }

        /// <summary>
        /// Checks one row against every other Row child of this station. An overlap is reported by
        /// throwing an exception whose message depends on which of the two rows are profile rows.
        /// The method returns false when no conflict is found, so callers must treat an exception,
        /// not the return value, as the overlap signal.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            bool overlapped = false;

            Parameter operationType = (Parameter)row.Parameters["OT"];
            Parameter updateMethod = (Parameter)row.Parameters["UM"];
            Parameter dataType = (Parameter)row.Parameters["DT"];
            Parameter firstChannel = (Parameter)row.Parameters["FC"];
            Parameter lastChannel = (Parameter)row.Parameters["LC"];
            Parameter firstData = (Parameter)row.Parameters["FD"];
            Parameter lastData = (Parameter)row.Parameters["LD"];
            Parameter eventNumSingInd = (Parameter)row.Parameters["EN1"];
            Parameter eventNumDoubInd = (Parameter)row.Parameters["EN2"];
            Parameter eventNumAnalogIn = (Parameter)row.Parameters["EN3"];
            Parameter eventNumAccCounter = (Parameter)row.Parameters["EN4"];

            TextBoxRange fcRange = (TextBoxRange)firstChannel.DisplayList[0];

            // These four locals are reused as two pairs of closed ranges, first for channels and
            // then for data numbers, and the final check at 450 reads whatever was loaded last.
            // The Dt names hold this row's range and the Ch names hold the other row's range.
            long prevRowFirstCh = -1;
            long prevRowLastCh = -1;
            long prevRowFirstDt = -1;
            long prevRowLastDt = -1;

            // For update by Polling, point count will be Channels * Data
            if (updateMethod.XmlInnerText == "Update by Polling")
                this.GetNumberOfPoints(row);

            // Each pass resets overlapped, so the outcome for one sibling never carries over to
            // the next.
            foreach (GenericObject g_rObject in this.ChildList)
            {
                if (g_rObject as Row == null || g_rObject == row)
                	continue;

                overlapped = false;

                // Case one: both rows consume events and have the same operation type, either
                // Single or Double Indications. They also need the same first channel and the same
                // four event-number values (EN1 to EN4).
                if (((Parameter)g_rObject.Parameters["OT"]).XmlInnerText == "Single Indications" && operationType.XmlInnerText == "Single Indications" ||
                    ((Parameter)g_rObject.Parameters["OT"]).XmlInnerText == "Double Indications" && operationType.XmlInnerText == "Double Indications")
                {
                    if (((Parameter)g_rObject.Parameters["UM"]).XmlInnerText == "Event Consume" &&
                        updateMethod.XmlInnerText == "Event Consume" &&
                        ((Parameter)g_rObject.Parameters["FC"]).XmlInnerText == firstChannel.XmlInnerText &&
                        ((Parameter)g_rObject.Parameters["EN1"]).XmlInnerText == eventNumSingInd.XmlInnerText &&
                        ((Parameter)g_rObject.Parameters["EN2"]).XmlInnerText == eventNumDoubInd.XmlInnerText &&
                        ((Parameter)g_rObject.Parameters["EN3"]).XmlInnerText == eventNumAnalogIn.XmlInnerText &&
                        ((Parameter)g_rObject.Parameters["EN4"]).XmlInnerText == eventNumAccCounter.XmlInnerText)
                    {
                        // Setting all four bounds to 1 makes the range test at 450 succeed,
                        // because 1 lies inside [1,1]. A match here therefore always throws.
                        prevRowFirstCh = prevRowLastCh = prevRowFirstDt = prevRowLastDt = 1;
                        overlapped = true;
                    }
                }

                // Case two: neither row consumes events, and the operation type, update method and
                // data type all match. The rows then conflict only if their channel ranges
                // intersect and their data ranges intersect as well.
                if (((Parameter)g_rObject.Parameters["UM"]).XmlInnerText != "Event Consume" && updateMethod.XmlInnerText != "Event Consume")
                {
                    if (((Parameter)g_rObject.Parameters["OT"]).XmlInnerText == operationType.XmlInnerText && 
                        ((Parameter)g_rObject.Parameters["UM"]).XmlInnerText == updateMethod.XmlInnerText &&
                        ((Parameter)g_rObject.Parameters["DT"]).XmlInnerText == dataType.XmlInnerText)
                    {
                        prevRowFirstDt = Convert.ToInt32(firstChannel.XmlInnerText);
                        prevRowLastDt = Convert.ToInt32(lastChannel.XmlInnerText);
                        prevRowFirstCh = Convert.ToInt64(((Parameter)g_rObject.Parameters["FC"]).XmlInnerText);
                        prevRowLastCh = Convert.ToInt32(((Parameter)g_rObject.Parameters["LC"]).XmlInnerText);
                        // Each clause tests whether one endpoint falls inside the other closed
                        // range, and together the four clauses detect any intersection. Example:
                        // this row has channels 5–8 and the other row has 1–6. Since 5 lies in
                        // [1,6], the data ranges are loaded next.
                        if (!(prevRowFirstDt < prevRowFirstCh || prevRowFirstDt > prevRowLastCh) ||
                            !(prevRowLastDt < prevRowFirstCh || prevRowLastDt > prevRowLastCh) ||
                            !(prevRowFirstCh < prevRowFirstDt || prevRowFirstCh > prevRowLastDt) ||
                            !(prevRowLastCh < prevRowFirstDt || prevRowLastCh > prevRowLastDt))
                        {
                            // Once the channels intersect, the same variables are reloaded with
                            // the data-number ranges. For example, data 1–4 against 10–12 has no
                            // endpoint inside the other range, so the check at 450 finds no
                            // overlap even though the channels overlapped.
                            prevRowFirstDt = Convert.ToInt32(firstData.XmlInnerText);
                            prevRowLastDt = Convert.ToInt32(lastData.XmlInnerText);
                            prevRowFirstCh = Convert.ToInt64(((Parameter)g_rObject.Parameters["FD"]).XmlInnerText);
                            prevRowLastCh = Convert.ToInt32(((Parameter)g_rObject.Parameters["LD"]).XmlInnerText);
                            overlapped = true;
                        }
                    }
                }

                if (overlapped)
                {
                    // This is the same four-clause interval test. It now runs on whichever pair of
                    // ranges was loaded last: the sentinel 1s from case one, or the data ranges
                    // from case two.
                    if (!(prevRowFirstDt < prevRowFirstCh || prevRowFirstDt > prevRowLastCh) ||
                        !(prevRowLastDt < prevRowFirstCh || prevRowLastDt > prevRowLastCh) ||
                        !(prevRowFirstCh < prevRowFirstDt || prevRowFirstCh > prevRowLastDt) ||
                        !(prevRowLastCh < prevRowFirstDt || prevRowLastCh > prevRowLastDt))
                    {
                        overlapWith = (Row)g_rObject;
                        // A profile row that collides with a non-profile row, or a non-profile row
                        // that collides with a profile row, gets a message naming the other side.
                        // Two rows of the same kind fall through to the general message at 466.
                        if (row.IsProfileRow)
                        {
                            if (!overlapWith.IsProfileRow)
                                throw new Exception(Resource.theselectedrangeisalreadyconfiguredinthe + " " + ProtocolName + " " + displayName + " " + Resource.mapping);
                        }
                        else
                        {
                            if (overlapWith.IsProfileRow)
                                throw new Exception(Resource.theselectedrangeisalreadyconfiguredintheprofile + " " + g_rObject.Name + " " + Resource.of + " " + displayName + " " + ProtocolName + ".");
                        }
                        throw new Exception(Resource.theselectedrangeisalreadyconfigured);
                    }
                }
            }
            // The loop completes only when no sibling conflicts, so false here means no overlap.
            return false;
        }

        /// <summary>
        /// Creates four special rows in a fixed order: diagnostic, DR trigger, send-request counter
        /// and failed-response counter. Each row is saved right after it is built, before the next
        /// one is created. The list is returned in that same order.
        /// </summary>
        public override List<Row> AddDefaultRows()
        {
            RowType type = RowType.NORMAL;
            List<Row> addedRows = new List<Row>();

            //insert diagnostic row
            for (Int32 count = 0; count < 4; count++)
            {
                // The type is chosen from the loop counter. Counts 0 to 3 map one-to-one onto the
                // four row types, so the initial NORMAL value is never used for a saved row.
                if (count == 0)
                    type = RowType.DIAGNOSTIC;

                else if (count == 1)
                    type = RowType.DRTRIGGER;

                else if (count == 2)
                    type = RowType.SENDREQSTCNTR;

                else if (count == 3)
                    type = RowType.FAILEDRESPONSECNTR;

                Row row = new SPAMasterRow(this, true, type, true);
                row.Save(this, this.GetNextRowNo(true), false);
                addedRows.Add(row);
            }

            return addedRows;
        }
        /// <summary>
        /// Creates two rows, ZLOOPR then ZLOOPX. Unlike AddDefaultRows, each one is saved, then
        /// given its extra parameters and alias name in that order before it is added to the
        /// result.
        /// </summary>
        public override List<Row> addDefaultZloopRows()
        {
            RowType type = RowType.NORMAL;
            List<Row> addedRows = new List<Row>();

            for (Int32 count = 0; count < 2; count++)
            {
                if (count == 0)
                    type = RowType.ZLOOPR;

                else if (count == 1)
                    type = RowType.ZLOOPX;

                Row row = new SPAMasterRow(this, false, type, true);
                row.Save(this, this.GetNextRowNo(true), false);
                row.addMasterSpecificParameters();
                row.addLogicParameters(this, true);
                row.savePointAliasName();
                addedRows.Add(row);
            }

            return addedRows;
        }

        /// <summary>
        /// The answer depends only on the source row's basic type. A digital input can be mapped if
        /// the SPA master row types list any digital-output entries, and an analog input can be
        /// mapped if it lists any analog-output entries. Every other basic type leaves the count at
        /// 0 and returns false.
        /// </summary>
        public override Boolean CanMap(Row mapFromRow)
        {
            BasicTypes bt = mapFromRow.BasicType;
            int destDataTypesCnt = 0;
            if (bt == BasicTypes.DIGITAL_INPUT)
            {
                destDataTypesCnt = SPAMasterRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_OUTPUT).Count;
            }
            else if (bt == BasicTypes.ANALOG_INPUT)
            {
                destDataTypesCnt = SPAMasterRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_OUTPUT).Count;
            }
            return destDataTypesCnt > 0;
        }

        /// <summary>
        /// Validates a row's ranges and writes its point count into NPOINTS as both display and
        /// stored text. The result is (LC − FC + 1) × (LD − FD + 1). For example, channels 1–3 and
        /// data 10–14 give 3 × 5 = 15. Non-numeric text makes Convert throw FormatException before
        /// anything is written.
        /// </summary>
        private void GetNumberOfPoints(Row row)
        {
            Parameter npoints = (Parameter)row.Parameters["NPOINTS"];

            // The ordering checks run before the product is computed, so a reversed range throws
            // instead of producing a zero or negative count.
            if (Convert.ToInt32(((Parameter)row.Parameters["FC"]).XmlInnerText) > Convert.ToInt32(((Parameter)row.Parameters["LC"]).XmlInnerText))
            {
                throw new Exception(Resource.firstchannelnumbercannotbegreaterthanlastchannelnumber);
            }

            if (Convert.ToInt32(((Parameter)row.Parameters["FD"]).XmlInnerText) > Convert.ToInt32(((Parameter)row.Parameters["LD"]).XmlInnerText))
            {
                throw new Exception(Resource.firstdatanumbercannotbegreaterthanlastdatanumber);
            }

            npoints.CellValue = npoints.XmlInnerText = Convert.ToString((((Convert.ToInt64(((Parameter)row.Parameters["LC"]).XmlInnerText))
                                        - Convert.ToInt64((((Parameter)row.Parameters["FC"]).XmlInnerText))
                                        + 1)
                                        * (((Convert.ToInt64(((Parameter)row.Parameters["LD"]).XmlInnerText))
                                        - Convert.ToInt64(((Parameter)row.Parameters["FD"]).XmlInnerText))
                                    + 1)));
        }

        /// <summary>
        /// Groups auto-mappable profile rows by the display text of their operation type. Each
        /// group key is created from the first row found with that text and takes that row's
        /// BasicType. Rows of any other element type, or rows that whetherDiaplayInAutoMapForm
        /// rejects, are skipped.
        /// </summary>
        public override Dictionary<AutoMapItem, List<GenericObject>> GetSourceProtocolTypes(Station destStation, List<GenericObject> selectedRows)
        {
            Dictionary<AutoMapItem, List<GenericObject>> destList = new Dictionary<AutoMapItem, List<GenericObject>>();
           
            // A null selection means every child of this station is considered.
            if (selectedRows == null)
                selectedRows = this.ChildList;

            foreach (GenericObject item in selectedRows)
            {
                if (item.ElementType == ElementType.ProfileRow && ((Row)item).whetherDiaplayInAutoMapForm(destStation))
                {
                    Parameter parameter = (Parameter)item.Parameters["OT"];
                    Boolean exists = false;
                    // A linear search over the existing keys, because groups are matched on
                    // AutoMapItem.ProtocolType and not by dictionary key equality.
                    foreach (KeyValuePair<AutoMapItem, List<GenericObject>> row in destList)
                    {
                        if (row.Key.ProtocolType == parameter.CellValue)
                        {
                            exists = true;
                            row.Value.Add(item);
                            break;
                        }
                    }

                    if (!exists)
                    {
                        List<GenericObject> data = new List<GenericObject>();
                        data.Add(item);
                        AutoMapItem list = new AutoMapItem(parameter.CellValue, ((Row)item).BasicType);
                        destList.Add(list, data);
                    }
                }
            }
            return destList;
        }

        /// <summary>
        /// Builds the fixed combo box lists keyed by integer. Keys 0 to 3 come from
        /// SPAMasterRowDataType. Key 16 holds Disable/Enable and key 18 holds False/True, both
        /// stored as "0" and "1".
        /// </summary>
        public override Dictionary<Int32, ArrayList> GetAllComboBoxValues()
        {
            //Creating dictionary for COMBOBOX Types And the string values
            Dictionary<Int32, ArrayList> dicComboBoxValues = new Dictionary<Int32, ArrayList>();
            // Produces 65 entries: the numbers 0 to 63 as text, then "NA" stored as "-1".
            ArrayList lst1 = new ArrayList();
            for (Int32 i = 0; i < 64; i++)
            {
                lst1.Add(new ComboBoxRange("" + i));
            }
            lst1.Add(new ComboBoxRange("NA", "-1"));

            dicComboBoxValues.Add(0, SPAMasterRowDataType.GetRowDataTypeList());
            dicComboBoxValues.Add(1, SPAMasterRowDataType.GetUpdateMethodList());
            dicComboBoxValues.Add(2, SPAMasterRowDataType.GetDataTypeList());
            dicComboBoxValues.Add(3, SPAMasterRowDataType.GetDataFormatList());
            // Keys 8, 10, 12 and 14 share this single ArrayList instance, so a change made to one
            // key's list appears under all four.
            dicComboBoxValues.Add(8, lst1);
            dicComboBoxValues.Add(10, lst1);
            dicComboBoxValues.Add(12, lst1);
            dicComboBoxValues.Add(14, lst1);
            // lst1 is pointed at a new list instead of being cleared, which leaves the shared
            // number list under keys 8 to 14 intact.
            lst1 = new ArrayList();
            lst1.Add(new ComboBoxRange("Disable", "0"));
            lst1.Add(new ComboBoxRange("Enable", "1"));
            dicComboBoxValues.Add(16, lst1);
            lst1 = new ArrayList();
            lst1.Add(new ComboBoxRange("False", "0"));
            lst1.Add(new ComboBoxRange("True", "1"));
            dicComboBoxValues.Add(18, lst1);

            return dicComboBoxValues;
        }

        /// <summary>
        /// Batch form of the overlap check, for a set of rows keyed by row number. Rows are
        /// processed in dictionary enumeration order, and each one is compared only with the rows
        /// already verified, so every pair is tested exactly once. The first conflict throws a
        /// message naming both row keys. The method returns false when no pair conflicts.
        /// </summary>
        public override Boolean IsRowOverlapped(Dictionary<Int32, Row> listObject)
        {
            Boolean overlapped;
            Dictionary<Int32, Row> verifiedRows = new Dictionary<Int32, Row>();

            foreach (KeyValuePair<Int32, Row> srcRowData in listObject)
            {
                Parameter operationType = (Parameter)srcRowData.Value.Parameters["OT"];
                Parameter updateMethod = (Parameter)srcRowData.Value.Parameters["UM"];
                Parameter dataType = (Parameter)srcRowData.Value.Parameters["DT"];
                Parameter firstChannel = (Parameter)srcRowData.Value.Parameters["FC"];
                Parameter lastChannel = (Parameter)srcRowData.Value.Parameters["LC"];
                Parameter firstData = (Parameter)srcRowData.Value.Parameters["FD"];
                Parameter lastData = (Parameter)srcRowData.Value.Parameters["LD"];
                Parameter eventNumSingInd = (Parameter)srcRowData.Value.Parameters["EN1"];
                Parameter eventNumDoubInd = (Parameter)srcRowData.Value.Parameters["EN2"];
                Parameter eventNumAnalogIn = (Parameter)srcRowData.Value.Parameters["EN3"];
                Parameter eventNumAccCounter = (Parameter)srcRowData.Value.Parameters["EN4"];

                Parameter numPoints = (Parameter)srcRowData.Value.Parameters["NPOINTS"];

                TextBoxRange fcRange = (TextBoxRange)firstChannel.DisplayList[0];
                long prevRowFirstCh = -1;
                long prevRowLastCh = -1;
                long prevRowFirstDt = -1;
                long prevRowLastDt = -1;

                // Range ordering errors are reported with the offending row's key, before any
                // comparison is made.
                if (Convert.ToInt32(firstChannel.XmlInnerText) > Convert.ToInt32(lastChannel.XmlInnerText))
                {
                    throw new Exception(Resource.errorinrow + " " + srcRowData.Key + " : " + Resource.firstchannelnumbercannotbegreaterthanlastchannelnumber);
                }

                if (Convert.ToInt32(firstData.XmlInnerText) > Convert.ToInt32(lastData.XmlInnerText))
                {
                    throw new Exception(Resource.errorinrow + " " + srcRowData.Key + " : " + Resource.firstdatanumbercannotbegreaterthanlastdatanumber);
                }

                // Recomputes the point count with the same formula as GetNumberOfPoints. Only the
                // stored value is updated here; CellValue is left unchanged.
                numPoints.XmlInnerText = Convert.ToString((((Convert.ToInt64(lastChannel.XmlInnerText))
                - Convert.ToInt64(firstChannel.XmlInnerText)
                + 1)
                * (((Convert.ToInt64(lastData.XmlInnerText))
                - Convert.ToInt64(firstData.XmlInnerText))
                    + 1)));

                foreach (KeyValuePair<Int32, Row> pre_srcRowData in verifiedRows)
                {
                    // A null entry among the verified rows is skipped. Skipping the same Row
                    // reference keeps a row from being compared with itself when it appears under
                    // two keys.
                    if (pre_srcRowData.Value == null || pre_srcRowData.Value == srcRowData.Value)
                        continue;

                    overlapped = false;

                    // The same two cases as the single-row check follow: an event-consume match
                    // with equal first channel and event numbers, or a channel intersection
                    // followed by a data-range test on the reused variables.
                    if (((Parameter)pre_srcRowData.Value.Parameters["OT"]).XmlInnerText == "Single Indications" && operationType.XmlInnerText == "Single Indications" ||
                        ((Parameter)pre_srcRowData.Value.Parameters["OT"]).XmlInnerText == "Double Indications" && operationType.XmlInnerText == "Double Indications")
                    {
                        if (((Parameter)pre_srcRowData.Value.Parameters["UM"]).XmlInnerText == "Event Consume" &&
                            updateMethod.XmlInnerText == "Event Consume" &&
                            ((Parameter)pre_srcRowData.Value.Parameters["FC"]).XmlInnerText == firstChannel.XmlInnerText &&
                            ((Parameter)pre_srcRowData.Value.Parameters["EN1"]).XmlInnerText == eventNumSingInd.XmlInnerText &&
                            ((Parameter)pre_srcRowData.Value.Parameters["EN2"]).XmlInnerText == eventNumDoubInd.XmlInnerText &&
                            ((Parameter)pre_srcRowData.Value.Parameters["EN3"]).XmlInnerText == eventNumAnalogIn.XmlInnerText &&
                            ((Parameter)pre_srcRowData.Value.Parameters["EN4"]).XmlInnerText == eventNumAccCounter.XmlInnerText)
                        {
                            prevRowFirstCh = prevRowLastCh = prevRowFirstDt = prevRowLastDt = 1;
                            overlapped = true;
                        }
                    }

                    if (((Parameter)pre_srcRowData.Value.Parameters["UM"]).XmlInnerText != "Event Consume" && updateMethod.XmlInnerText != "Event Consume")
                    {
                        if (((Parameter)pre_srcRowData.Value.Parameters["OT"]).XmlInnerText == operationType.XmlInnerText &&
                            ((Parameter)pre_srcRowData.Value.Parameters["UM"]).XmlInnerText == updateMethod.XmlInnerText &&
                            ((Parameter)pre_srcRowData.Value.Parameters["DT"]).XmlInnerText == dataType.XmlInnerText)
                        {
                            prevRowFirstDt = Convert.ToInt32(firstChannel.XmlInnerText);
                            prevRowLastDt = Convert.ToInt32(lastChannel.XmlInnerText);
                            prevRowFirstCh = Convert.ToInt64(((Parameter)pre_srcRowData.Value.Parameters["FC"]).XmlInnerText);
                            prevRowLastCh = Convert.ToInt32(((Parameter)pre_srcRowData.Value.Parameters["LC"]).XmlInnerText);
                            if (!(prevRowFirstDt < prevRowFirstCh || prevRowFirstDt > prevRowLastCh) ||
                                !(prevRowLastDt < prevRowFirstCh || prevRowLastDt > prevRowLastCh) ||
                                !(prevRowFirstCh < prevRowFirstDt || prevRowFirstCh > prevRowLastDt) ||
                                !(prevRowLastCh < prevRowFirstDt || prevRowLastCh > prevRowLastDt))
                            {
                                prevRowFirstDt = Convert.ToInt32(firstData.XmlInnerText);
                                prevRowLastDt = Convert.ToInt32(lastData.XmlInnerText);
                                prevRowFirstCh = Convert.ToInt64(((Parameter)pre_srcRowData.Value.Parameters["FD"]).XmlInnerText);
                                prevRowLastCh = Convert.ToInt32(((Parameter)pre_srcRowData.Value.Parameters["LD"]).XmlInnerText);
                                overlapped = true;
                            }
                        }
                    }

                    if (overlapped)
                    {
                        // Uses the same four-clause closed-interval test on whichever pair of
                        // ranges was loaded last. With the event-consume sentinels set to 1, it
                        // always reports an overlap.
                        if (!(prevRowFirstDt < prevRowFirstCh || prevRowFirstDt > prevRowLastCh) ||
                            !(prevRowLastDt < prevRowFirstCh || prevRowLastDt > prevRowLastCh) ||
                            !(prevRowFirstCh < prevRowFirstDt || prevRowFirstCh > prevRowLastDt) ||
                            !(prevRowLastCh < prevRowFirstDt || prevRowLastCh > prevRowLastDt))
                        {
                            
                            throw new Exception(Resource.addressoverlapcheckworksheetrow + " " + srcRowData.Key + "," + pre_srcRowData.Key);
                        }
                    }
                }

                // A row joins the verified set only after it has passed against every earlier row,
                // so later rows are compared with it and earlier rows are not compared again.
                verifiedRows.Add(srcRowData.Key, srcRowData.Value);
            }

            return false;
        }

        /// <summary>
        /// Copies values from imported rows onto already mapped rows when their operation type,
        /// update method, data type, DF value and all four range bounds match. It returns the
        /// mapped rows that were updated. excelRowsToUpdate is the same list object as excelRows,
        /// so matched rows are removed from the caller's list as well.
        /// </summary>
        public override ArrayList UpdateParametersOfSameRow(List<Row> excelRows, ArrayList mappedRows, out List<Row> excelRowsToUpdate)
        {
            ArrayList matchedExcelRows = new ArrayList();
            excelRowsToUpdate = excelRows;

            foreach (Row mappedRow in mappedRows)
            {
                // The mapped row's bounds are parsed once, outside the inner loop. Non-numeric
                // text throws FormatException.
                long mappedFCh = Convert.ToInt64(((Parameter)mappedRow.Parameters["FC"]).XmlInnerText);
                long mappedLCh = Convert.ToInt64(((Parameter)mappedRow.Parameters["LC"]).XmlInnerText);
                long mappedFd = Convert.ToInt64(((Parameter)mappedRow.Parameters["FD"]).XmlInnerText);
                long mappedLd = Convert.ToInt64(((Parameter)mappedRow.Parameters["LD"]).XmlInnerText);

                foreach (Row excelRow in excelRows)
                {
                    // Rows must match on these four text values before their numeric bounds are
                    // compared. Each bound must then be equal; an intersecting range is not
                    // enough.
                    if (((Parameter)excelRow.Parameters["OT"]).XmlInnerText == ((Parameter)mappedRow.Parameters["OT"]).XmlInnerText &&
                        ((Parameter)excelRow.Parameters["UM"]).XmlInnerText == ((Parameter)mappedRow.Parameters["UM"]).XmlInnerText &&
                        ((Parameter)excelRow.Parameters["DT"]).XmlInnerText == ((Parameter)mappedRow.Parameters["DT"]).XmlInnerText &&
                        ((Parameter)excelRow.Parameters["DF"]).XmlInnerText == ((Parameter)mappedRow.Parameters["DF"]).XmlInnerText)
                    {
                        long excelFCh = Convert.ToInt64(((Parameter)excelRow.Parameters["FC"]).XmlInnerText);
                        long excelLCh = Convert.ToInt64(((Parameter)excelRow.Parameters["LC"]).XmlInnerText);
                        long excelFD = Convert.ToInt64(((Parameter)excelRow.Parameters["FD"]).XmlInnerText);
                        long excelLD = Convert.ToInt64(((Parameter)excelRow.Parameters["LD"]).XmlInnerText);

                        // For a match, the stored values are copied from the imported row. SELREQ
                        // and EN1 to EN4 get their cell text through GetDisplayValue, while the
                        // remaining fields copy the raw stored text into both CellValue and
                        // XmlInnerText.
                        if(mappedFCh == excelFCh && mappedLCh == excelLCh && mappedFd == excelFD && mappedLd == excelLD)
                        {
                            ((Parameter)mappedRow.Parameters["DBAND"]).CellValue = ((Parameter)mappedRow.Parameters["DBAND"]).XmlInnerText = ((Parameter)excelRow.Parameters["DBAND"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText = ((Parameter)excelRow.Parameters["SELREQ"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["SELREQ"]).CellValue = ((Parameter)mappedRow.Parameters["SELREQ"]).GetDisplayValue(((Parameter)mappedRow.Parameters["SELREQ"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["Comments"]).CellValue = ((Parameter)mappedRow.Parameters["Comments"]).XmlInnerText = ((Parameter)excelRow.Parameters["Comments"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["EN1"]).XmlInnerText = ((Parameter)excelRow.Parameters["EN1"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["EN1"]).CellValue = ((Parameter)mappedRow.Parameters["EN1"]).GetDisplayValue(((Parameter)mappedRow.Parameters["EN1"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["EN2"]).XmlInnerText = ((Parameter)excelRow.Parameters["EN2"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["EN2"]).CellValue = ((Parameter)mappedRow.Parameters["EN2"]).GetDisplayValue(((Parameter)mappedRow.Parameters["EN2"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["EN3"]).XmlInnerText = ((Parameter)excelRow.Parameters["EN3"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["EN3"]).CellValue = ((Parameter)mappedRow.Parameters["EN3"]).GetDisplayValue(((Parameter)mappedRow.Parameters["EN3"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["EN4"]).XmlInnerText = ((Parameter)excelRow.Parameters["EN4"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["EN4"]).CellValue = ((Parameter)mappedRow.Parameters["EN4"]).GetDisplayValue(((Parameter)mappedRow.Parameters["EN4"]).XmlInnerText);
                            ((Parameter)mappedRow.Parameters["ED1"]).CellValue = ((Parameter)mappedRow.Parameters["ED1"]).XmlInnerText = ((Parameter)excelRow.Parameters["ED1"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["ED2"]).CellValue = ((Parameter)mappedRow.Parameters["ED2"]).XmlInnerText = ((Parameter)excelRow.Parameters["ED2"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["ED3"]).CellValue = ((Parameter)mappedRow.Parameters["ED3"]).XmlInnerText = ((Parameter)excelRow.Parameters["ED3"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["ED4"]).CellValue = ((Parameter)mappedRow.Parameters["ED4"]).XmlInnerText = ((Parameter)excelRow.Parameters["ED4"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["TRGRDPOLL"]).CellValue = ((Parameter)mappedRow.Parameters["TRGRDPOLL"]).XmlInnerText = ((Parameter)excelRow.Parameters["TRGRDPOLL"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["RB"]).CellValue = ((Parameter)mappedRow.Parameters["RB"]).XmlInnerText = ((Parameter)excelRow.Parameters["RB"]).XmlInnerText;
                            ((Parameter)mappedRow.Parameters["NPOINTS"]).CellValue = ((Parameter)mappedRow.Parameters["NPOINTS"]).XmlInnerText = ((Parameter)excelRow.Parameters["NPOINTS"]).XmlInnerText;
                            matchedExcelRows.Add(mappedRow);
                            // Removing the matched row means it cannot pair with a later mapped
                            // row, so each imported row updates at most one mapped row.
                            excelRowsToUpdate.Remove(excelRow);
                            // The break is required. The row has just been removed from the list
                            // being enumerated, and continuing the foreach would throw
                            // InvalidOperationException.
                            break;
                        }
                    }
                }
            }

            // Imported rows left in excelRowsToUpdate are those that matched no mapped row.
            return matchedExcelRows;
        }
    }
}
