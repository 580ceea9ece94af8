/*
 * Models an IEC_103_Slave node in the configuration tree, from its default settings through to the
 * address ranges its mapped rows occupy. The constructor links the node under its parent and fills
 * rowColIndexTable, a key-to-grid-row lookup. It then calls InitializeParameters, which reads that
 * table by key for every setting it creates, so the table must be filled first. Later calls work
 * on the rows in ChildList: IsRowOverlapped checks a row's address range against its siblings,
 * CanMap decides whether a source row can be mapped here, and GetDestinationProtocolTypes reports
 * destination types and the addresses already in use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Station subclass for one slave node. Its parameters live in the inherited Parameters table,
    /// keyed by the same strings used in rowColIndexTable, and its mapped rows live in ChildList.
    /// </summary>
    class IEC103SlaveStation : Station
    {
        /// <summary>
        /// The three heading names serve as dictionary keys in both rowColIndexTable and
        /// Parameters, and as the heading rows' header text, so changing one string changes all
        /// three uses at once.
        /// </summary>
        private const string HeadingNodeParameters = "Node Parameters";
        private const string HeadingDelayAndPeriod = "Delay & Period";
        private const string HeadingEvents = "Events";
        /// <summary>
        /// Maps a parameter key to its grid row. A value of -1 marks a parameter that exists but
        /// gets no row in the grid.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        #region Constructors

        /// <summary>
        /// Order matters here: ElementType and ProtocolType must be set before CreateKey uses them,
        /// and Parent must be set before InitializeParameters, which walks up to the converter
        /// ancestor. InitRowColIndexTable must also run before InitializeParameters, or the
        /// dictionary lookups there throw KeyNotFoundException.
        /// </summary>
        public IEC103SlaveStation(GenericObject parent, uint stationNo)
        {
            ElementType = GlobalData.ElementType.SlaveStation;
            ProtocolType = ProtocolList.getProtocol("IEC_103_Slave");
            ProtocolName = ProtocolList.getProtocolName("IEC_103_Slave");
            // The device ID comes from the parent's key, and the new key combines it with this
            // node's element and protocol type; stationNo is not part of the key.
            string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
            Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
            StationNo = stationNo;                        
            // The name is built from the station number, for example station 3 becomes "Node_3",
            // and it also serves as the initial display name.
            Name = "Node_" + stationNo;
            displayName = Name;
            Parent = parent;
            // The node adds itself to its parent's children, so callers must not add it again.
            parent.ChildList.Add(this);
            InitRowColIndexTable();

            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            // Built fresh on every call, so calling this twice simply replaces the table instead
            // of failing on duplicate keys.
            rowColIndexTable = new Dictionary<string, int>();

            // The post-increment hands out consecutive rows in display order: Node Parameters
            // heading 0, LA 1, ASDUA 2, ENCLKSYNC 3, Delay & Period heading 4, PD 5, CP 6, Events
            // heading 7, NTTM 8 through NTTMRESM 13.
            int index = 0;

            rowColIndexTable.Add(HeadingNodeParameters, index++);
            rowColIndexTable.Add("LA", index++);
            rowColIndexTable.Add("ASDUA", index++);
            rowColIndexTable.Add("ENCLKSYNC", index++);
            
            rowColIndexTable.Add(HeadingDelayAndPeriod, index++);
            rowColIndexTable.Add("PD", index++);
            rowColIndexTable.Add("CP", index++);
           
            rowColIndexTable.Add(HeadingEvents, index++);
            rowColIndexTable.Add("NTTM", index++);
            rowColIndexTable.Add("MESESM", index++);
            rowColIndexTable.Add("NTTMRT", index++);
            rowColIndexTable.Add("NTTMRTESM", index++);
            rowColIndexTable.Add("NTTMR", index++);
            rowColIndexTable.Add("NTTMRESM", index++);
            // These keys get -1 rather than a row number, so their parameters carry a value for
            // the XML but have no grid position.
            rowColIndexTable.Add("NODENO", -1);
            rowColIndexTable.Add("NSTATE", -1);
            rowColIndexTable.Add("LAS", -1);
            rowColIndexTable.Add("VDEW", -1);
            rowColIndexTable.Add("CVALID", -1);
        }
        #endregion

        #region Methods

        /// <summary>
        ///  Method to create the node's parameters with their default values
        /// </summary>
        public override void InitializeParameters()
        {
            // xmlIndex starts at 0 and p at 1, and both advance once per setting in creation
            // order. NODENO therefore gets XmlIndex 0 and node name "P1", and NTTMRESM gets 14 and
            // "P15". Reordering the blocks below renumbers every later setting.
            Parameter parameter;
            int xmlIndex = 0;
            int p = 1;


            #region Node Parameters

            // Node Number
            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Node Number";
            // The station number lives only in the XML text. The cell stays empty and disabled,
            // and the row index is -1.
            parameter.XmlInnerText = StationNo.ToString();
            parameter.XmlAttributes.Add("Type", "NODENO");
            parameter.RowColIndex = rowColIndexTable["NODENO"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "NODENO";

            Parameters.Add("NODENO", parameter);


            // Node State
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = false;
            parameter.HeaderText = "Node State";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "NSTATE");
            parameter.RowColIndex = rowColIndexTable["NSTATE"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "NSTATE";

            Parameters.Add("NSTATE", parameter);


            // Link Address
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Link addresses are limited to 0–65535; ASDU addresses below use 0–255.
            parameter.DisplayList.Add(new TextBoxRange(0, 65535));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Link Address";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "LA");
            parameter.RowColIndex = rowColIndexTable["LA"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "LA";

            Parameters.Add("LA", parameter);


            // ASDU Address
            parameter = new Parameter();
            parameter.CellValue = "1";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(0, 255));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "ASDU Address";
            parameter.XmlInnerText = "1";
            parameter.XmlAttributes.Add("Type", "ASDUA");
            parameter.RowColIndex = rowColIndexTable["ASDUA"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "ASDUA";

            Parameters.Add("ASDUA", parameter);


            // Clock Synchronization
            parameter = new Parameter();
            // Defaults to Reject with XML value "0". The cell is switched to enabled only by the
            // time-sync check that follows.
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Accept", "1"));
            parameter.DisplayList.Add(new ComboBoxRange("Reject", "0"));
            parameter.CellValue = "Reject";
            parameter.XmlInnerText = "0";
            parameter.IsHeading = false;
            // Looks up the converter ancestor's TimeSync child. IsCellEnabled is set to true only
            // when that child exists and its TIMESYNC value is "8" or "0"; otherwise it keeps the
            // Parameter default.
            if (GetParent(ElementType.Converter).GetChild(ElementType.TimeSync) != null)
            {
                Parameter timeSyncProtocolType = (Parameter)GetParent(ElementType.Converter).GetChild(ElementType.TimeSync).Parameters["TIMESYNC"];
                if (timeSyncProtocolType != null && (timeSyncProtocolType.XmlInnerText == "8" || timeSyncProtocolType.XmlInnerText == "0"))
                {
                    parameter.IsCellEnabled = true;
                    // Re-applies the Reject default, so enabling the cell never carries over any
                    // other value.
                    parameter.CellValue = "Reject";
                    parameter.XmlInnerText = "0";
                }
            }
            parameter.HeaderText = "Clock Synchronization";
            parameter.XmlAttributes.Add("Type", "ENCLKSYNC");
            parameter.RowColIndex = rowColIndexTable["ENCLKSYNC"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "ENCLKSYNC";

            Parameters.Add("ENCLKSYNC", parameter);

            #endregion

            #region Delay & Period

            // Poll Delay
            parameter = new Parameter();
            parameter.CellValue = "20000";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // The upper bound 4294967295 is the largest 32-bit unsigned value, written as a long
            // literal so it fits the range type.
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967295));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Poll Delay (0-4294967295 msec)";
            parameter.XmlInnerText = "20000";
            parameter.XmlAttributes.Add("Type", "PD");
            parameter.RowColIndex = rowColIndexTable["PD"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "PD";

            Parameters.Add("PD", parameter);


            // Cyclic Period
            parameter = new Parameter();
            parameter.CellValue = "60";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // 4294967 seconds times 1000 is 4,294,967,000 ms, which stays under the poll delay's
            // 4294967295 bound; 4294968 would exceed it.
            parameter.DisplayList.Add(new TextBoxRange(0, 4294967));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Cyclic Period (0 – 4294967 sec)";
            parameter.XmlInnerText = "60";
            parameter.XmlAttributes.Add("Type", "CP");
            parameter.RowColIndex = rowColIndexTable["CP"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "CP";

            Parameters.Add("CP", parameter);


            // Clock Valid Period
            parameter = new Parameter();
            parameter.CellValue = "1440";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // 71582 minutes is 4,294,920,000 ms, which fits under 4294967295, while 71583 minutes
            // (4,294,980,000 ms) would not.
            parameter.DisplayList.Add(new TextBoxRange(0, 71582));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Clock Valid period (0-71582 min)";
            parameter.XmlInnerText = "1440";
            parameter.XmlAttributes.Add("Type", "CVALID");
            // Although this setting is editable, its row index is -1, so it has no grid row of its
            // own; the same holds for VDEW below.
            parameter.RowColIndex = rowColIndexTable["CVALID"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "CVALID";

            Parameters.Add("CVALID", parameter);


            // VDEW Extension
            parameter = new Parameter();
            parameter.CellValue = "Disable";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            parameter.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "VDEW Extension";
            parameter.XmlInnerText = "0";
            parameter.XmlAttributes.Add("Type", "VDEW");
            parameter.RowColIndex = rowColIndexTable["VDEW"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "VDEW";

            Parameters.Add("VDEW", parameter);

            #endregion

            #region Events

            // Number of Time Tagged Messages
            parameter = new Parameter();
            parameter.CellValue = "100";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            // Each event queue size is limited to 1–2000 messages, with a default of 100.
            parameter.DisplayList.Add(new TextBoxRange(1, 2000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Number of Time Tagged Messages";
            parameter.XmlInnerText = "100";
            parameter.XmlAttributes.Add("Type", "NTTM");
            parameter.RowColIndex = rowColIndexTable["NTTM"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "NTTM";

            Parameters.Add("NTTM", parameter);


            // Event Storage Mode
            parameter = new Parameter();
            parameter.CellValue = "SOE";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            // In these storage-mode combos, the display text and the XML value are the same
            // string, so the XML holds "SOE" or "Most Recent" literally.
            parameter.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            parameter.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Event Storage Mode";
            parameter.XmlInnerText = "SOE";
            parameter.XmlAttributes.Add("Type", "MESESM");
            parameter.RowColIndex = rowColIndexTable["MESESM"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "MESESM";

            Parameters.Add("MESESM", parameter);


            // No of Time Tagged Messages with Relative Time
            parameter = new Parameter();
            parameter.CellValue = "100";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 2000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "No of Time Tagged Messages with Relative Time";
            parameter.XmlInnerText = "100";
            parameter.XmlAttributes.Add("Type", "NTTMRT");
            parameter.RowColIndex = rowColIndexTable["NTTMRT"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "NTTMRT";

            Parameters.Add("NTTMRT", parameter);


            // Event Storage Mode
            parameter = new Parameter();
            parameter.CellValue = "SOE";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            parameter.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Event Storage Mode";
            parameter.XmlInnerText = "SOE";
            parameter.XmlAttributes.Add("Type", "NTTMRTESM");
            parameter.RowColIndex = rowColIndexTable["NTTMRTESM"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "NTTMRTESM";

            Parameters.Add("NTTMRTESM", parameter);


            // No of time tagged Measurands
            parameter = new Parameter();
            parameter.CellValue = "100";
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.DisplayList.Add(new TextBoxRange(1, 2000));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "No of time tagged Measurands";
            parameter.XmlInnerText = "100";
            parameter.XmlAttributes.Add("Type", "NTTMR");
            parameter.RowColIndex = rowColIndexTable["NTTMR"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "NTTMR";

            Parameters.Add("NTTMR", parameter);


            // Event Storage Mode
            parameter = new Parameter();
            parameter.CellValue = "SOE";
            parameter.DisplayControl = GridViewControlType.COMBOBOX;
            parameter.DisplayList.Add(new ComboBoxRange("SOE", "SOE"));
            parameter.DisplayList.Add(new ComboBoxRange("Most Recent", "Most Recent"));
            parameter.IsCellEnabled = true;
            parameter.IsHeading = false;
            parameter.HeaderText = "Event Storage Mode";
            parameter.XmlInnerText = "SOE";
            parameter.XmlAttributes.Add("Type", "NTTMRESM");
            parameter.RowColIndex = rowColIndexTable["NTTMRESM"];
            parameter.XmlIndex = xmlIndex++;
            parameter.XmlNodeName = "P" + (p++);
            parameter.Key = "NTTMRESM";

            Parameters.Add("NTTMRESM", parameter);

            #endregion


            #region Headings

            // The headings are created after all the settings, so they take no xmlIndex or P
            // number. They instead carry XmlIndex -1 and an empty node name, and only their rows
            // come from the table.
            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = true;
            parameter.HeaderText = HeadingNodeParameters;
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[HeadingNodeParameters];
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = string.Empty;
            parameter.Key = HeadingNodeParameters;

            Parameters.Add(HeadingNodeParameters, parameter);


            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = true;
            parameter.HeaderText = HeadingDelayAndPeriod;
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[HeadingDelayAndPeriod];
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = string.Empty;
            parameter.Key = HeadingDelayAndPeriod;

            Parameters.Add(HeadingDelayAndPeriod, parameter);


            parameter = new Parameter();
            parameter.CellValue = string.Empty;
            parameter.DisplayControl = GridViewControlType.TEXTBOX;
            parameter.IsCellEnabled = false;
            parameter.IsHeading = true;
            parameter.HeaderText = HeadingEvents;
            parameter.XmlInnerText = string.Empty;
            parameter.RowColIndex = rowColIndexTable[HeadingEvents];
            parameter.XmlIndex = -1;
            parameter.XmlNodeName = string.Empty;
            parameter.Key = HeadingEvents;

            Parameters.Add(HeadingEvents, parameter);
          
            #endregion
        }

        /// <summary>
        /// Accepts any new value without checking it: the display text is derived from the XML
        /// value via GetDisplayValue, both fields are overwritten, and the method returns true with
        /// an empty change list. The mode argument is not read.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Reports a clash by throwing rather than by returning true; the method returns false only
        /// when no sibling overlaps. The out value is set to the clashing row just before the
        /// exception is thrown.
        /// </summary>
        public override bool IsRowOverlapped(Row row, out Row overlapWith)
        {
            overlapWith = null;
            Parameter paramStart = (Parameter)row.Parameters["Start"];
            Parameter paramRange = (Parameter)row.Parameters["NPOINTS"];
            Parameter paramASDU = (Parameter)row.Parameters["ASDU"];
            Parameter paramFT = (Parameter)row.Parameters["FT"];

            long lStart = Convert.ToInt64(paramStart.XmlInnerText);
            long lEnd = lStart;
            if (paramASDU.XmlInnerText != "Measurands I" && paramASDU.XmlInnerText != "Measurands II")
            {
                lEnd = lStart + Convert.ToInt64(paramRange.XmlInnerText) - 1;
            }

            // The first DisplayList entry of the Start parameter is cast to TextBoxRange and its
            // maximum caps the range end, so a Start parameter whose first entry is another range
            // type makes this cast throw.
            TextBoxRange rangeObj = (TextBoxRange)paramStart.DisplayList[0];
            if (lEnd > rangeObj.maxRange)
            {
                throw new Exception(Resource.theselectedrangeexceedsthemaximumrange);
            }

            //check if range overlaps with an existing one
            foreach (GenericObject go in ChildList)
            {
                // Only sibling rows with the same ASDU and FT values are compared, and the row is
                // matched against itself by Elementkey so that editing a row does not make it
                // clash with its own stored copy.
                if (go is Row && row.Elementkey != go.Elementkey && ((Parameter)go.Parameters["ASDU"]).XmlInnerText == paramASDU.XmlInnerText && ((Parameter)go.Parameters["FT"]).XmlInnerText == paramFT.XmlInnerText)
                {
                    long lGoStart = Convert.ToInt64(((Parameter)go.Parameters["Start"]).XmlInnerText);
                    long lGoEnd = lGoStart;
                    if (((Parameter)go.Parameters["ASDU"]).XmlInnerText != "Measurands I" && ((Parameter)go.Parameters["ASDU"]).XmlInnerText != "Measurands II")
                    {
                        lGoEnd = lGoStart + Convert.ToInt64(((Parameter)go.Parameters["NPOINTS"]).XmlInnerText) - 1;
                    }

                    // When each range has its start no greater than its end, these four tests
                    // amount to the two ranges intersecting. For example, a new row 10–14 against
                    // an existing row 12–20 matches on the second test, because 14 lies within
                    // 12–20.
                    if ((lStart >= lGoStart && lStart <= lGoEnd) ||
                         (lEnd >= lGoStart && lEnd <= lGoEnd) ||
                         (lGoStart >= lStart && lGoStart <= lEnd) ||
                         (lGoEnd >= lStart && lGoEnd <= lEnd))
                    {
                        overlapWith = (Row)go;

                        // The message depends on where the clash is: a profile row clashing with a
                        // plain mapping, a plain row clashing with a profile, or, in any other
                        // case, a range-to-range message that gives both spans.
                        if (row.IsProfileRow && !overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " "
                                + lStart + " - " + lEnd + " "
                                + Resource.overlapswithanalreadyconfiguredrowinthe + " " + ProtocolName + " "
                                + displayName + " " + Resource.mapping);
                        }
                        if (!row.IsProfileRow && overlapWith.IsProfileRow)
                        {
                            throw new Exception(Resource.theselectedrange + " "
                                + lStart + " - " + lEnd + " "
                                + Resource.overlapswithanalreadyconfiguredrowintheprofile + " "
                                + go.Name + " " + Resource.of + " " + displayName + " " + ProtocolName + ".");
                        }

                        throw new Exception(Resource.theselectedrange + " "
                            + lStart + " - " + lEnd + " "
                            + Resource.isoverlappedwithrange + "  " + lGoStart + " - " + lGoEnd);
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the destination data types available for the source row's basic type, and allows
        /// mapping only if there is at least one. Master-station rows use their own type.
        /// Slave-station rows are allowed only for digital or analog outputs, which are looked up
        /// as the matching input type. Client rows whose protocol is "SNTP Peer" use their own
        /// type. Any other source leaves the count at 0.
        /// </summary>
        public override bool CanMap(Row mapFromRowObj)
        {
            int count = 0;
            BasicTypes type = mapFromRowObj.BasicType;
            if (mapFromRowObj.Parent.ElementType == ElementType.MasterStation)
            {
                count = IEC103SlaveRowDataType.GetRowDataTypeList(type).Count;
            }
            if (mapFromRowObj.Parent.ElementType == ElementType.SlaveStation)
            {
                if (type == BasicTypes.DIGITAL_OUTPUT)
                {
                    count = IEC103SlaveRowDataType.GetRowDataTypeList(BasicTypes.DIGITAL_INPUT).Count;
                }
                else if (type == BasicTypes.ANALOG_OUTPUT)
                {
                    count = IEC103SlaveRowDataType.GetRowDataTypeList(BasicTypes.ANALOG_INPUT).Count;
                }


            }
            else if (mapFromRowObj.Parent.ElementType == ElementType.Client &&
                mapFromRowObj.Parent.ProtocolName == "SNTP Peer")
                count = IEC103SlaveRowDataType.GetRowDataTypeList(type).Count;

            return count > 0;
        }

        /// <summary>
        /// Two column headers, in the same order as the address pair: function type, then start
        /// information number.
        /// </summary>
        public override ArrayList GetDestinationAddressHeader()
        {
            ArrayList list = new ArrayList();
            list.Add("Function Type");
            list.Add("Start of Information Number");
            return list;
        }

        /// <summary>
        /// When no protocol type is given and types exist, the default entry's display text is used
        /// instead, and that text is what getUsedAddress compares against each row's ASDU value.
        /// UsedAddress is filled only when at least one destination type exists.
        /// </summary>
        public override AutoMapDestItem GetDestinationProtocolTypes(BasicTypes basicType,
                                                                    string protocolType)
        {
            AutoMapDestItem item = new AutoMapDestItem();
            
            item.DestnTypes = IEC103SlaveRowDataType.GetRowDataTypeList(basicType);
            item.DefTypeIndex = getDefaultTypeIndex(basicType);
            if (string.IsNullOrEmpty(protocolType) && item.DestnTypes.Count > 0)
            {
                protocolType = ((ComboBoxRange)item.DestnTypes[item.DefTypeIndex]).displayText;
            }

            // The auto-map address range is fixed at 0–65535 whatever the basic type.
            item.Range = new TextBoxRange(0, 65535);

            if (item.DestnTypes.Count > 0)
            {
                item.UsedAddress = getUsedAddress(protocolType);
            }

            return item;
        }

        /// <summary>
        /// Always returns 0, so the first entry of the type list is the default for every basic
        /// type.
        /// </summary>
        private int getDefaultTypeIndex(BasicTypes type)
        {
            int index = 0;

            return index;
        }

        /// <summary>
        /// Collects the address ranges already taken by mapped and profile rows of the given ASDU
        /// type. Each range is stored as a start-to-end pair, with the start as the key, so the
        /// list comes back in ascending start order.
        /// </summary>
        private System.Collections.SortedList getUsedAddress(string type)
        {
            SortedList sortedList = new SortedList();
            long from = 0;
            long to = 0;
            foreach (GenericObject go in ChildList)
            {
                if (go.ElementType == ElementType.MappedRow ||
                    go.ElementType == ElementType.ProfileRow)
                {

                    if (((Parameter)go.Parameters["ASDU"]).XmlInnerText == type)
                    {
                        Parameter FT = (Parameter)go.Parameters["FT"];
                        Parameter paramStart = (Parameter)go.Parameters["Start"];
                        Parameter paramRange = (Parameter)go.Parameters["NPOINTS"];

                        // Folds FT and Start into one number, FT*256+Start. For example, FT 160,
                        // Start 5 and NPOINTS 3 give 40965 to 40967, and with Start below 256 each
                        // FT value gets its own block of 256 addresses. Unlike IsRowOverlapped,
                        // Measurands rows are not special-cased here: NPOINTS always sets the end.
                        from = Convert.ToInt64(FT.XmlInnerText) * 256 + Convert.ToInt64(paramStart.XmlInnerText);
                        to = from + Convert.ToInt64(paramRange.XmlInnerText) - 1;

                        // SortedList.Add throws ArgumentException if two matching rows produce the
                        // same start value.
                        sortedList.Add(from, to);
                    }
                }
            }

            return sortedList;
        }

        #endregion
    }
}
