/*
 * Builds and maintains one RP570 slave signal row as a set of keyed parameters that drive both a
 * grid row and its XML output. The row takes one of two forms: a profile row with no basic type,
 * or a mapped row that points into a source row and occupies a range of that row's point offsets
 * for one station. Each constructor sets BasicType before InitRowColIndexTable and
 * InitializeParameters run, because both use it to decide whether an OFFSET column exists.
 * ModifyParameter reacts to grid edits by enabling, clearing and refilling dependent cells. The
 * Save overloads derive GPC, the basic type, NBLKS and STOPBIT from DTYPE and attach a new row to
 * its parent; the mapped overload also records the claimed offsets in the source row's
 * offsetValTable and rejects overlapping or too-long ranges.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    public class RP570SlaveRow : Row
    {
        private Dictionary<string, int> rowColIndexTable;// links the parameter with its row/col index in the gridview
        /// <summary>
        /// Source row this mapped row takes its points from; it stays null for profile rows, so the
        /// OFFSET setup and the mapped Save overload apply only to rows built with the second
        /// constructor.
        /// </summary>
        private Row mapFromRow = null;
        /// <summary>
        /// Highest offset allowed in the source row: its NPOINTS minus one, or 0 when the source
        /// has no NPOINTS parameter.
        /// </summary>
        private int maxOffsetValue = 0;
        /// <summary>
        /// Parent station's number, set only while the OFFSET parameter is built; the mapped Save
        /// uses it as the key into the source row's offsetValTable.
        /// </summary>
        private int stationNo;
        /// <summary>
        /// Offsets this row claimed in the source row on its first successful mapped Save; while it
        /// is still null, a modify Save skips moving offsets.
        /// </summary>
        private List<int> claimedOffsets;
        private Station parentStation = null;
        /// <summary>
        /// Row number of the profile signal being mapped; 0 means no particular signal, so the
        /// OFFSET default comes from getNextOffsetValue instead.
        /// </summary>
        private int mRowNum = 0;

        // the first overload of the constructor will be called when a row is 
        // being created for profile mapping
        public RP570SlaveRow(Station parent)
            : base()
        {
            this.ProtocolType =
                    ProtocolList.getProtocol("RP570_Slave");

            this.ProtocolName = ProtocolList.getProtocolName("RP570_Slave");
            this.BasicType = BasicTypes.NULL;
            // Keeping BasicType NULL leaves out the OFFSET column and limits DTYPE to the command
            // data types.
            IsProfileRow = true;
            ElementType = ElementType.ProfileRow;
            parentStation = parent;
            // Must run before InitializeParameters, which reads every parameter's column index
            // from this table.
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        // the second overload of the constructor will be called when we are
        // adding a row under station 
        public RP570SlaveRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
            : base()
        {
            this.ProtocolType =
                    ProtocolList.getProtocol("RP570_Slave");

            this.ProtocolName = ProtocolList.getProtocolName("RP570_Slave");
            // Set before the index table is built so that the mapped row gets its OFFSET column.
            this.BasicType = basicType;
            IsProfileRow = false;
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        // This method initializes the table which links the parameter with its row/col 
        // index in the gridview
        private void InitRowColIndexTable()
        {
            // Visible columns get consecutive indexes in insertion order, and hidden ones get -1,
            // so on a profile row NPOINTS is column 3, while on a mapped row OFFSET takes 3 and
            // NPOINTS moves to 4.
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            rowColIndexTable.Add("DTYPE", index++);
            rowColIndexTable.Add("BLKADDS", index++);
            rowColIndexTable.Add("STARTBIT", index++);
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", index++);
            }

            rowColIndexTable.Add("NPOINTS", index++);
            rowColIndexTable.Add("EVTTYPE", index++);
            rowColIndexTable.Add("CMASK", index++);
            rowColIndexTable.Add("Comments", index++);

            //hidden parameters
            rowColIndexTable.Add("NBLKS", -1);
            rowColIndexTable.Add("STOPBIT", -1);
            rowColIndexTable.Add("GPC", -1);
        }

        // This method initializes all the parameters which make up a row
        public override void InitializeParameters()
        {
            // Each parameter is stored under its key, and XmlIndex sets its place in the XML,
            // which differs from the grid order; for example, hidden NBLKS sits at XML index 2,
            // between BLKADDS and STARTBIT.
            Parameter param = new Parameter();

            //DTYPE
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer only the command data types, while mapped rows offer those
            // matching their basic type, e.g. DIGITAL_INPUT gives Single and Double Indication.
            param.DisplayList =
                    IsProfileRow ? RP570SlaveRowDataType.GetRowDataTypeList() : RP570SlaveRowDataType.GetRowDataTypeList(BasicType);

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["DTYPE"];
            param.XmlIndex = 0;
            param.XmlNodeName = "DTYPE";
            param.Key = "DTYPE";
            this.Parameters.Add("DTYPE", param);


            //BLKADDS
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Block Address / Object address";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "KEY1");
            param.RowColIndex = rowColIndexTable["BLKADDS"];
            param.XmlIndex = 1;
            param.XmlNodeName = "BLKADDS";
            param.Key = "BLKADDS";
            this.Parameters.Add("BLKADDS", param);


            //NBLKS
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY2");
            param.RowColIndex = rowColIndexTable["NBLKS"];
            param.XmlIndex = 2;
            param.XmlNodeName = "NBLKS";
            param.Key = "NBLKS";
            this.Parameters.Add("NBLKS", param);


            //STARTBIT
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 16));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Bit";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY3");
            param.RowColIndex = rowColIndexTable["STARTBIT"];
            param.XmlIndex = 3;
            param.XmlNodeName = "STARTBIT";
            param.Key = "STARTBIT";
            this.Parameters.Add("STARTBIT", param);

            //OFFSET
            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                stationNo = Convert.ToInt32(parentStation.StationNo);
                int maxNPOINTS;
                if (mapFromRow.Parameters.Contains("NPOINTS"))// Extension Station has Detail Profile Station
                {
                    Parameter nPointsParam = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    // The source's NPOINTS XmlInnerText must hold a number here, because an empty
                    // string makes Convert.ToInt32 throw.
                    maxNPOINTS = Convert.ToInt32(nPointsParam.XmlInnerText);
                }
                else// Extension Station with no Detail Profile
                {
                    maxNPOINTS = 1;
                }
                // Offsets are zero-based, so a source with NPOINTS 8 allows offsets 0 to 7.
                maxNPOINTS--;
                maxOffsetValue = maxNPOINTS;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, maxNPOINTS));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";

                // if the row is created for mapping a profile signal, then the OFFSET parameter will take 
                // the value calculated form the mRowNum
                if (mRowNum != 0)
                {
                    // The offset is the distance from the source row, e.g. mRowNum 12 under a
                    // source with RowNumber 10 gives 2.
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    // With no target row number, the next offset for this station is requested
                    // from getNextOffsetValue.
                    param.XmlInnerText = param.CellValue =
                            Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                this.Parameters.Add(param.Key, param);
            }


            //NPOINTS
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            //STOPBIT
            param = new Parameter();
            // STOPBIT is never edited in the grid; fillNBLKSandSTOPBIT computes it during Save.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "KEY4");
            param.RowColIndex = rowColIndexTable["STOPBIT"];
            param.XmlIndex = 5;
            param.XmlNodeName = "STOPBIT";
            param.Key = "STOPBIT";
            this.Parameters.Add("STOPBIT", param);

            //EVTTYPE
            param = new Parameter();
            param.CellValue = string.Empty;
            // Its choices start empty and are filled by fillEVTTYPEDisplayList once a DTYPE is
            // chosen.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Change Event Function Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["EVTTYPE"];
            param.XmlIndex = 6;
            param.XmlNodeName = "EVTTYPE";
            param.Key = "EVTTYPE";
            this.Parameters.Add("EVTTYPE", param);

            //CMASK
            param = new Parameter();
            param.Key = "CMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("P1", "1"));
            param.DisplayList.Add(new ComboBoxRange("P2", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Priority";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            //GPC
            param = new Parameter();
            // GPC is hidden and filled from DTYPE during Save.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["GPC"];
            param.XmlIndex = 8;
            param.XmlNodeName = "GPC";
            param.Key = "GPC";
            this.Parameters.Add("GPC", param);

            //COMMENTS
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["Comments"];
            param.XmlIndex = 9;
            param.XmlNodeName = "Comments";
            param.Key = "Comments";
            this.Parameters.Add("Comments", param);
        }

        #region Methods for crud operations for Profile Sub Stations and Rows

        /// <summary>
        /// Saves a row without a source mapping: derives GPC and the basic type from DTYPE, and on
        /// first save gives the row a new key and attaches it to parent.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // The stored BasicType is compared with the one the new DTYPE implies, so this check
            // has to run before BasicType is reassigned below; once other rows map from this one,
            // only changes within the same basic type pass, e.g. Single to Double Indication.
            if (isModify && MappedRows.Count > 0
                    && BasicType != RP570SlaveRowDataType.GetBasicType(((Parameter)Parameters["DTYPE"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }

            Parameter dtypeParam = (Parameter)Parameters["DTYPE"];
            Parameter gpcParam = (Parameter)Parameters["GPC"];
            // Throws for an empty or unknown DTYPE, so a row can't be saved without a valid data
            // type.
            gpcParam.XmlInnerText = RP570SlaveRowDataType.GetGpcNumber(dtypeParam.XmlInnerText);
            BasicType = RP570SlaveRowDataType.GetBasicType(dtypeParam.XmlInnerText);

            // Needs DTYPE, NPOINTS and STARTBIT to be filled already.
            fillNBLKSandSTOPBIT();

            if (!isModify)
            {
                // The new key is built from the parent's device id.
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                Parent = parent;
                parent.ChildList.Add(this);
            }

            // Runs on both new and modified saves, so renumbering also renames the row, e.g. rowNo
            // 3 gives the Name Row3.
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Saves a mapped row: derives GPC, basic type, NBLKS and STOPBIT as the other overload
        /// does, then checks that the offset range fits the source row and claims it in
        /// row.offsetValTable under this station's number.
        /// </summary>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {
            Parameter dtypeParam = (Parameter)Parameters["DTYPE"];
            Parameter gpcParam = (Parameter)Parameters["GPC"];
            gpcParam.XmlInnerText = RP570SlaveRowDataType.GetGpcNumber(dtypeParam.XmlInnerText);
            BasicType = RP570SlaveRowDataType.GetBasicType(dtypeParam.XmlInnerText);

            fillNBLKSandSTOPBIT();

            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            Parameter nptsParam = (Parameter)Parameters["NPOINTS"];

            if (mapFromRow.Parameters.Contains("NPOINTS"))// Extension Station has Detail Profile Station
            {
                // Refreshed because the source's NPOINTS may have changed since this row was
                // built; without an NPOINTS parameter, the value 0 set by the constructor stays.
                maxOffsetValue = Convert.ToInt32(((Parameter)mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            // The OFFSET and NPOINTS cell values must be numeric; an empty string makes
            // Convert.ToInt32 throw.
            int offsetVal = Convert.ToInt32(offsetParam.CellValue);

            // The last point used is offset + NPOINTS - 1: offset 2 with 3 points ends at 4, which
            // fits a source of 8 points (max 7), while offset 6 with 3 points would end at 8 and
            // be rejected.
            if ((offsetVal + Convert.ToInt32(nptsParam.CellValue) - 1) <= maxOffsetValue)
            {
                // Attaching happens only for new rows. A modified row re-checks overlap and swaps
                // its earlier offsets for the new ones.
                if (!isModify)
                {
                    RowNumber = rowNo;

                    string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                    this.Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    this.MapFrom = row;

                    // This adds the row to the source's mapped list only once, and both branches
                    // then claim the offset range for this station.
                    if (!row.MappedRows.Contains(this))
                    {
                        row.MappedRows.Add(this);
                        // First row for this station: nothing is claimed yet, so the whole range
                        // is recorded without an overlap check.
                        if (!row.offsetValTable.ContainsKey(stationNo))
                        {
                            List<int> offsetList = new List<int>();
                            for (int i = offsetVal; i < Convert.ToInt32(nptsParam.CellValue) + offsetVal; i++)
                            {
                                offsetList.Add(i);
                            }
                            row.offsetValTable.Add(stationNo, offsetList);
                        }
                        else
                        {
                            // Offsets are collected locally and appended only after the whole
                            // range passes, so a rejected row leaves no partial claim behind.
                            List<int> offsetList = new List<int>();
                            for (int i = offsetVal; i < Convert.ToInt32(nptsParam.CellValue) + offsetVal; i++)
                            {
                                if (row.offsetValTable[stationNo].Contains(i))
                                {
                                    // Undoes the attachment made above, so a rejected row isn't
                                    // left in the parent's children or in the source's mapped
                                    // list.
                                    parent.ChildList.Remove(this);
                                    row.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                else
                                {
                                    offsetList.Add(i);
                                }
                            }

                            row.offsetValTable[stationNo].AddRange(offsetList);
                        }
                    }
                    else
                    {
                        List<int> offsetList = new List<int>();
                        for (int i = offsetVal; i < Convert.ToInt32(nptsParam.CellValue) + offsetVal; i++)
                        {
                            if (row.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                row.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                            {
                                offsetList.Add(i);
                            }
                        }

                        row.offsetValTable[stationNo].AddRange(offsetList);
                    }
                    // Remembers the claimed range so that a later modify Save knows which offsets
                    // this row held.
                    claimedOffsets = new List<int>();
                    for (int i = offsetVal; i < Convert.ToInt32(nptsParam.CellValue) + offsetVal; i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && row.offsetValTable.ContainsKey(stationNo))
                {
                    // The end bound passed is one past the last offset, e.g. offset 2 with 3
                    // points gives 5, and the returned list becomes the new claim.
                    claimedOffsets = row.MoveMappedOffsets(stationNo, claimedOffsets, offsetVal, Convert.ToInt32(nptsParam.CellValue) + offsetVal);
                }
            }
            else
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Applies a grid edit to one parameter and returns, in changedParamList, the other
        /// parameters whose value, enabled state or choices it changed, so the grid can redraw
        /// them; the method always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue,
                                out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            Parameter extSubStnParam;
            string oldCount;

            if (param.Key == "NPOINTS")
            {
                // The following block runs only when a NAME parameter is found in this row.
                extSubStnParam = (Parameter)Parameters["NAME"];
                if (extSubStnParam != null)// There is a detail profile station in this station
                {
                    extSubStnParam.IsCellEnabled = true;
                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(extSubStnParam.XmlInnerText))// Name has been left blank
                        {
                            // On insert, a blank name is replaced with a default built from the
                            // parent station.
                            extSubStnParam.XmlInnerText = extSubStnParam.CellValue = generateDefLogicName(parentStation);
                        }
                    }
                    // During LOAD and MODIFY the name is kept as it is; otherwise it is rebuilt
                    // from the old and new point counts.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(extSubStnParam.XmlInnerText))
                    {
                        // Empty counts are treated as 1, so the integer conversions below always
                        // get numbers.
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        // The old count has to be read before XmlInnerText is overwritten on the
                        // next lines.
                        oldCount = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        extSubStnParam.XmlInnerText = extSubStnParam.CellValue =
                                updateLogicName(extSubStnParam.XmlInnerText,
                                        Convert.ToInt32(oldCount), Convert.ToInt32(newXmlValue), parentStation);
                    }

                    changedParamList.Add(extSubStnParam);
                }
            }

            // Whatever the key, the new value ends up stored both as display text and as XML text.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "DTYPE")
            {
                Parameter nblksParam = (Parameter)Parameters["NBLKS"];
                Parameter stbParam = (Parameter)Parameters["STARTBIT"];
                Parameter spbParam = (Parameter)Parameters["STOPBIT"];
                Parameter cmdParam = (Parameter)Parameters["EVTTYPE"];
                Parameter maskParam = (Parameter)Parameters["CMASK"];
                Parameter nptsParam = (Parameter)Parameters["NPOINTS"];

                // All three cells are enabled first, and then the ones the chosen type doesn't use
                // are switched off, so restrictions from a previous type don't linger.
                stbParam.IsCellEnabled = cmdParam.IsCellEnabled = maskParam.IsCellEnabled = true;

                if (newXmlValue == RP570SlaveRowDataType.SingleCommands ||
                        newXmlValue == RP570SlaveRowDataType.AnalogCommands)
                {
                    stbParam.IsCellEnabled = cmdParam.IsCellEnabled = maskParam.IsCellEnabled = false;
                }
                else if (newXmlValue == RP570SlaveRowDataType.AnalogInput)
                {
                    stbParam.IsCellEnabled = false;
                }
                else if (newXmlValue == RP570SlaveRowDataType.SingleIndication || newXmlValue == RP570SlaveRowDataType.DoubleIndication)
                {
                    // For indications, CMASK is used unless the current event type is "5", the
                    // code listed as ERMI in the EVTTYPE choices.
                    maskParam.IsCellEnabled = cmdParam.XmlInnerText != "5";
                }

                // During LOAD, disabled cells keep their loaded values; on other edits they are
                // cleared so stale values aren't saved.
                if (mode != UpdateType.LOAD)
                {
                    if (!stbParam.IsCellEnabled)
                    {
                        stbParam.XmlInnerText = stbParam.CellValue = string.Empty;
                    }

                    if (!cmdParam.IsCellEnabled)
                    {
                        cmdParam.XmlInnerText = cmdParam.CellValue = string.Empty;
                    }

                    if (!maskParam.IsCellEnabled)
                    {
                        maskParam.XmlInnerText = maskParam.CellValue = string.Empty;
                    }
                }

                // Rebuilds the event type choices for the new data type.
                fillEVTTYPEDisplayList(newXmlValue);
                changedParamList.Add(nblksParam);
                changedParamList.Add(stbParam);
                changedParamList.Add(spbParam);
                changedParamList.Add(cmdParam);
                changedParamList.Add(maskParam);
                changedParamList.Add(nptsParam);
            }
            if (param.Key == "EVTTYPE")
            {
                Parameter maskParam = (Parameter)Parameters["CMASK"];
                // Event type "5" disables CMASK, the same rule a DTYPE change applies to
                // indications.
                maskParam.IsCellEnabled = newXmlValue != "5";
                if (!maskParam.IsCellEnabled && mode != UpdateType.LOAD)
                {
                    maskParam.XmlInnerText = maskParam.CellValue = string.Empty;
                }

                changedParamList.Add(maskParam);
            }

            return true;
        }

        /// <summary>
        /// Rebuilds the EVTTYPE choices: NONE ("0") is always offered, indications add codes 1, 2
        /// and 5, Analog Input adds 3 and 4, and the command types get NONE alone.
        /// </summary>
        void fillEVTTYPEDisplayList(string DTYPE)
        {
            Parameter evtTypeParam = (Parameter)Parameters["EVTTYPE"];
            evtTypeParam.DisplayList.Clear();
            evtTypeParam.DisplayList.Add(new ComboBoxRange("NONE", "0"));
            if (DTYPE == RP570SlaveRowDataType.SingleIndication || DTYPE == RP570SlaveRowDataType.DoubleIndication)
            {
                evtTypeParam.DisplayList.Add(new ComboBoxRange("IDM", "1"));
                evtTypeParam.DisplayList.Add(new ComboBoxRange("IDS", "2"));
                evtTypeParam.DisplayList.Add(new ComboBoxRange("ERMI", "5"));
            }
            else if (DTYPE == RP570SlaveRowDataType.AnalogInput)
            {
                evtTypeParam.DisplayList.Add(new ComboBoxRange("AVM", "3"));
                evtTypeParam.DisplayList.Add(new ComboBoxRange("AVS", "4"));
            }
        }

        /// <summary>
        /// Derives the hidden NBLKS and STOPBIT from DTYPE, NPOINTS and STARTBIT; both Save
        /// overloads call it after BasicType is set, and a DTYPE outside the five known types
        /// changes nothing.
        /// </summary>
        void fillNBLKSandSTOPBIT()
        {
            Parameter nblksParam = (Parameter)Parameters["NBLKS"];
            Parameter stopParam = (Parameter)Parameters["STOPBIT"];
            Parameter dtypeParam = (Parameter)Parameters["DTYPE"];
            Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
            Parameter startbitParam = (Parameter)Parameters["STARTBIT"];

            if (dtypeParam.XmlInnerText == RP570SlaveRowDataType.SingleIndication || dtypeParam.XmlInnerText == RP570SlaveRowDataType.DoubleIndication)
            {
                // Indications always fit in a single block.
                nblksParam.XmlInnerText = "1";

                // Single indications use one bit per point, so start bit 3 with 4 points stops at
                // 6; double indications use two bits per point, so the same input stops at 10.
                if (dtypeParam.XmlInnerText == RP570SlaveRowDataType.SingleIndication)
                    stopParam.XmlInnerText = Convert.ToString(
                            Convert.ToInt32(npointsParam.XmlInnerText) + Convert.ToInt32(startbitParam.XmlInnerText) - 1);
                else
                    stopParam.XmlInnerText = Convert.ToString(
                            Convert.ToInt32(startbitParam.XmlInnerText) + Convert.ToInt32(npointsParam.XmlInnerText) * 2 - 1);
            }
            else if (dtypeParam.XmlInnerText == RP570SlaveRowDataType.AnalogInput)
            {
                // Analog input uses one block per point and no bit range, so STOPBIT is set to 0.
                nblksParam.XmlInnerText = npointsParam.XmlInnerText;
                stopParam.XmlInnerText = "0";
            }
            else if (dtypeParam.XmlInnerText == RP570SlaveRowDataType.AnalogCommands ||
                    dtypeParam.XmlInnerText == RP570SlaveRowDataType.SingleCommands)
            {
                // Command types set only NBLKS; STOPBIT keeps whatever value it held.
                nblksParam.XmlInnerText = npointsParam.XmlInnerText;
            }
        }
        #endregion
    }
}
