/*
 * Builds a configuration grid row for the SPORT_Master serial protocol in two forms: a profile row
 * that lists points on a station, and a mapped row that takes points from a profile row at an
 * offset. Both constructors set fields first, then build the column index table, then the
 * parameter set, because both of those steps read the fields. ModifyParameter reacts to a cell
 * edit by enabling, clearing and re-ranging the cells that depend on it, and returns them in
 * changedParamList so the caller can refresh them. The Save overloads derive the Gpc number and
 * basic type from the ASDU type and attach the row to its parent on a first save. For mapped rows,
 * Save also records the row's offsets in the source row's per-station offset table and rejects a
 * first save whose offsets are already taken in that station.
 */
#region NameSpaces

using System;
using System.Collections.Generic;

using EasyConnect.GlobalData;

#endregion

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A Row whose cells are Parameter objects keyed by name; rowColIndexTable decides the grid
    /// column of each one.
    /// </summary>
    internal class SPORTMasterRow : Row
    {
        #region Constructor

        /// <summary>
        /// Profile row: BasicType stays NULL, so no OFFSET column or parameter is created and the
        /// ASDU type list offers all four types. IsProfileRow and IsDiagPoint must be set before
        /// InitializeParameters, which reads them.
        /// </summary>
        public SPORTMasterRow(Station station, bool isDiagPoint, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("SPORT_Master");
            ProtocolName = ProtocolList.getProtocolName("SPORT_Master");
            BasicType = BasicTypes.NULL;
            parentStation = station;
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = GlobalData.ElementType.ProfileRow;
            parentStation = station;
            // The table must exist before InitializeParameters, because every parameter takes its
            // RowColIndex from it.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Mapped row: a non-NULL basicType adds the OFFSET column. mapFrom's NPOINTS caps the
        /// offset, and a mapRowNum of 0 asks for the next free offset instead of deriving one.
        /// </summary>
        public SPORTMasterRow(Station parent, GlobalData.BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("SPORT_Master");
            ProtocolName = ProtocolList.getProtocolName("SPORT_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = GlobalData.ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            // mapFromRow and mRowNum must be set before InitializeParameters, which reads both
            // while building OFFSET.
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #region Methods

        #region Initialisation

        /// <summary>
        /// Column positions come from a running counter, so each column's index depends on which
        /// columns come before it.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("OT", index++);
            rowColIndexTable.Add("ADDRESS", index++);
            // Only mapped rows get OFFSET, and it shifts every later column by one. For example,
            // NPOINTS is column 2 on a profile row and column 3 on a mapped row.
            if (BasicType != BasicTypes.NULL)
                rowColIndexTable.Add("OFFSET", index++);

            rowColIndexTable.Add("NPOINTS", index++);
            rowColIndexTable.Add("DEADBAND", index++);
            rowColIndexTable.Add("ACTVIOLATE", index++);
            rowColIndexTable.Add("LOWLMT", index++);
            rowColIndexTable.Add("HIGHLMT", index++);
            rowColIndexTable.Add("DOADDRESS", index++);
            rowColIndexTable.Add("SBO", index++);
            rowColIndexTable.Add("Comments", index++);
            // DIAG and Gpc get -1 rather than a counter value, so they take no grid column
            // position.
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);
        }

        public override void InitializeParameters()
        {
            #region CDT

            Parameter param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // A profile row may pick any of the four types. A mapped row only gets the types of
            // its basic type; for DIGITAL_OUTPUT that is Single Commands and Double Commands.
            param.DisplayList = IsProfileRow ? SPORTMasterRowDataType.GetRowDataTypeList() : SPORTMasterRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            #endregion

            #region ADDRESS

            param = new Parameter();
            param.Key = "ADDRESS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // This 0..255 range is only the starting one. FillParameterDisplayList replaces it
            // with 0..station last point when OT changes.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Information Object Address";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region OFFSET

            // Only mapped rows run this block, since only they have a source row. It is also the
            // only place stationNo is set, and Save later uses stationNo as the key into the
            // source's offset table.
            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;

                stationNo = Convert.ToInt32(parentStation.StationNo);

                int npointsValue;
                // If the source row has no NPOINTS, one point is assumed, so after the decrement
                // below only offset 0 is allowed.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter npParam = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    npointsValue = Convert.ToInt32(npParam.XmlInnerText);
                }
                else npointsValue = 1;

                /* Numberofpoints value is considered as range value(0-NPOINTS)
                 * because while mapping only single point is added. 
                 * So datats map to width allow only single point mapping from profilerow-(npoints-1)
                 * */

                --npointsValue;

                // maxOffsetValue is the last valid offset. For example, a source with NPOINTS 8
                // gives offsets 0..7.
                maxOffsetValue = npointsValue;

                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, npointsValue));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With mRowNum 0 the offset is asked for by source row and station number.
                // Otherwise it is the distance between rows: mRowNum 12 with source RowNumber 10
                // gives offset 2. OFFSET sets no XmlIndex or XmlNodeName here.
                param.CellValue = param.XmlInnerText = mRowNum == 0 ? Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo))) : Convert.ToString(mRowNum - mapFromRow.RowNumber);
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }
            #endregion

            #region NPOINTS

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // NPOINTS starts limited to exactly 1. An ADDRESS edit in ModifyParameter replaces
            // this range with one based on the address.
            param.DisplayList.Add(new TextBoxRange(1, 1));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number Of Points";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            #endregion

            #region DEADBAND

            param = new Parameter();
            param.Key = "DEADBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range is given twice: as the 0..100 TextBoxRange here and in the header text
            // below.
            param.DisplayList.Add(new TextBoxRange(0, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dead Band (0-100)";
            param.XmlInnerText = string.Empty;
            // The Type attributes key1..key4 go on ACTVIOLATE, DEADBAND, LOWLMT and HIGHLMT only.
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            #endregion

            #region ACTVIOLATE

            param = new Parameter();
            param.Key = "ACTVIOLATE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("0"));
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Close Loop Action on Limit Violation";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            #endregion

            #region LOWLMT

            param = new Parameter();
            param.Key = "LOWLMT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Low Limit [No range specified in OEC]";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            #endregion

            #region HIGHLMT

            param = new Parameter();
            param.Key = "HIGHLMT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "High Limit [No range specified in OEC]";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            #endregion

            #region DOADDRESS

            param = new Parameter();
            param.Key = "DOADDRESS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "DO Point Address";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            #endregion

            #region SBO

            param = new Parameter();
            param.Key = "SBO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Before Execute";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            #endregion

            #region Comments

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            #endregion

            #region DIAG

            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // DIAG defaults to "1" with XmlIndex 10. The non-diag branch at the end of this method
            // clears both.
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            #endregion

            #region Gpc

            param = new Parameter();
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Gpc is the only parameter created disabled, because Save computes its value from OT.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);


            #endregion

            // A diag point gets fixed values: Single Indications at address 65535 with one point.
            // Its Gpc of "1" equals what GetGpcNumber returns for Single Indications.
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Single Indications";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Single Indications";
                ((Parameter)Parameters["ADDRESS"]).CellValue = "65535";
                ((Parameter)Parameters["ADDRESS"]).XmlInnerText = "65535";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["Gpc"]).CellValue = "1";
                ((Parameter)Parameters["Gpc"]).XmlInnerText = "1";
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
            }
        }
        #endregion

        #region Load and Save

        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Checked before anything changes. A modify that would move the OT to another basic
            // type is refused while the row has mapped rows or children.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && BasicType != SPORTMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }
            #region FDR String

            // Gpc and BasicType follow the OT. For example, "Measured Values(S)" gives Gpc "2" and
            // ANALOG_INPUT. Both helpers throw for any OT outside the four known types, an empty
            // one included.
            Parameter dataType = (Parameter)Parameters["OT"];
            Parameter dfParam = (Parameter)Parameters["DF"];
            Parameter gpcParam = (Parameter)Parameters["Gpc"];
            gpcParam.XmlInnerText = SPORTMasterRowDataType.GetGpcNumber(dataType.XmlInnerText);
            BasicType = SPORTMasterRowDataType.GetBasicType(dataType.XmlInnerText);
            #endregion


            // Only a first save creates the element key from the parent's device ID and adds the
            // row to the parent's ChildList. A modify keeps both.
            if (!isModify)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }
            // RowNumber and Name are refreshed on every save, so rowNo 5 gives "Row5".
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }
        #endregion


        /// <summary>
        /// Save for a mapped row. Here the basic-type guard only looks at MappedRows, not
        /// ChildList, and every offset check happens before the row's key and parent are set.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {

            if (isModify && (MappedRows.Count > 0) && BasicType != SPORTMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }

            #region FDR String

            Parameter dataType = (Parameter)Parameters["OT"];
            Parameter gpcParam = (Parameter)Parameters["Gpc"];
            gpcParam.XmlInnerText = SPORTMasterRowDataType.GetGpcNumber(dataType.XmlInnerText);
            BasicType = SPORTMasterRowDataType.GetBasicType(dataType.XmlInnerText);
            #endregion
            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
            // maxOffsetValue is read again from the source row at save time, so a change to the
            // source's NPOINTS since construction is taken into account.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            int offset = Convert.ToInt32(offsetParam.CellValue);


            // The whole range must fit. With maxOffsetValue 7, offset 5 and 1 point give 5, which
            // passes. Offset 7 and 2 points give 8, which fails.
            if (((offset + Convert.ToInt32(npointsParam.CellValue)) - 1) <= maxOffsetValue)
            {

                List<int> offsetValueList;


                // Offsets are recorded on a first save. A modify checks the new range and swaps
                // this row's earlier offsets for it.
                if (!isModify)
                {

                    RowNumber = rowNo;
                    string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    MapFrom = mapFromRow;

                    // offsetValTable maps a station number to every offset already mapped from
                    // this source in that station.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        // The first mapping for this station starts its list with the new range.
                        // For example, offset 3 and 2 points record 3 and 4.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            offsetValueList = new List<int>();
                            for (int i = offset; i < (Convert.ToInt32(npointsParam.CellValue) + offset); i++)
                            {
                                offsetValueList.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, offsetValueList);
                        }
                        else
                        {
                            offsetValueList = new List<int>();
                            for (int i = offset; i < (Convert.ToInt32(npointsParam.CellValue) + offset); i++)
                            {
                                // If any offset is already taken, the row is taken back out of the
                                // parent's ChildList and the source's MappedRows, which were added
                                // above, before throwing. The offsets checked so far sit only in
                                // the local list, so the table is left unchanged.
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                offsetValueList.Add(i);
                            }
                            // The new offsets are appended only after the whole range has passed
                            // the check.
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetValueList);
                        }
                    }
                    else
                    {
                        // The row is already in the source's MappedRows, so only the collision
                        // check runs and the offsets are appended to this station's existing list.
                        offsetValueList = new List<int>();
                        for (int i = offset; i < (Convert.ToInt32(npointsParam.CellValue) + offset); i++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            offsetValueList.Add(i);
                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(offsetValueList);
                    }
                    // Keeps this row's own range so a later modify can hand it to
                    // MoveMappedOffsets.
                    claimedOffsets = new List<int>();
                    for (int i = offset; i < (Convert.ToInt32(npointsParam.CellValue) + offset); i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offset, (Convert.ToInt32(npointsParam.CellValue) + offset));
                }
            }
            else
            {
                // Raised when offset + points - 1 goes past the last valid offset of the source
                // row.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        #region Generate Logic Methods For Logic Parameters

        /// <summary>
        /// Applies one cell edit. changedParamList collects every other parameter whose state or
        /// value this edit touched, so the caller can redraw them. The method always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue,
                                             out List<Parameter> changedParamList,
                                             UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            #region Show/Hide UI based on change Logic

            // Edits to the logic parameters are delegated; this method only forwards their changed
            // parameters.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            #endregion

            if (param.Key == "NPOINTS")
            {
                Parameter nameParam = (Parameter)Parameters["NAME"];
                // Guarded by a null check. When NAME is null, an NPOINTS edit only gets the common
                // update further down.
                if (nameParam != null)
                {
                    nameParam.IsCellEnabled = true;
                    // On INSERT, an empty logic name gets a generated default for the parent
                    // station.
                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(nameParam.XmlInnerText))
                            nameParam.CellValue = nameParam.XmlInnerText = generateDefLogicName(parentStation);
                    }
                    // LOAD and MODIFY leave the name alone. Otherwise empty counts become "1", and
                    // the old count is read before it is overwritten, so the name is renamed from
                    // the old count to the new. For example, going from 1 to 4 points calls
                    // updateLogicName(name, 1, 4, station).
                    if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY && !string.IsNullOrEmpty(nameParam.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        string oldCellValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        nameParam.CellValue = nameParam.XmlInnerText = updateLogicName(nameParam.XmlInnerText,
                                                                                         Convert.ToInt32(oldCellValue),
                                                                                         Convert.ToInt32(newXmlValue),
                                                                                         parentStation);
                    }
                    changedParamList.Add(nameParam);
                }
            }

            // Every key gets this update, NPOINTS included. The branches below run afterwards, so
            // they see the new value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            #region OT
            if (param.Key == "OT")
            {
                Parameter addParam = (Parameter)Parameters["ADDRESS"];
                Parameter dbParam = (Parameter)Parameters["DEADBAND"];
                Parameter actViolateParam = (Parameter)Parameters["ACTVIOLATE"];
                Parameter lowlmtParam = (Parameter)Parameters["LOWLMT"];
                Parameter highlmtParam = (Parameter)Parameters["HIGHLMT"];
                Parameter doAddressParam = (Parameter)Parameters["DOADDRESS"];
                Parameter sboParam = (Parameter)Parameters["SBO"];

                // All optional cells are disabled first, then only the ones the new OT allows are
                // enabled again.
                dbParam.IsCellEnabled = actViolateParam.IsCellEnabled =
                lowlmtParam.IsCellEnabled = highlmtParam.IsCellEnabled = doAddressParam.IsCellEnabled = sboParam.IsCellEnabled = false;

                // The address upper bound becomes the station's last point for the new type, for
                // example LASTPNTAI for Measured Values(S).
                FillParameterDisplayList(addParam);

                // Outside LOAD, values left over from the previous type are cleared. During LOAD,
                // the values read in are kept.
                if (mode != GlobalData.UpdateType.LOAD)
                {
                    dbParam.CellValue = actViolateParam.CellValue = lowlmtParam.CellValue = highlmtParam.CellValue = doAddressParam.CellValue =
                    sboParam.CellValue = dbParam.XmlInnerText = actViolateParam.XmlInnerText = lowlmtParam.XmlInnerText = highlmtParam.XmlInnerText =
                    doAddressParam.XmlInnerText = sboParam.XmlInnerText = string.Empty;
                }

                if ((newXmlValue == "Single Commands") || (newXmlValue == "Double Commands")) sboParam.IsCellEnabled = true;
                if (newXmlValue == "Measured Values(S)")
                {
                    dbParam.IsCellEnabled = actViolateParam.IsCellEnabled = true;
                    // Limits and DO address depend on the action cell too. They only reopen when
                    // that value is already "1", as it can be during LOAD.
                    if (actViolateParam.XmlInnerText == "1") lowlmtParam.IsCellEnabled = highlmtParam.IsCellEnabled = doAddressParam.IsCellEnabled = true;
                }
                // Only profile rows carry logic parameters. Each of the four known types enables
                // LOGICEN and pulls its logic values; otherwise logic is forced to Disable / "0".
                if (IsProfileRow)
                {
                    GlobalData.BasicTypes basicType = SPORTMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter logicEnParam = (Parameter)Parameters["LOGICEN"];
                    switch (basicType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            logicEnParam.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                            break;
                        default:
                            logicEnParam.IsCellEnabled = false;
                            logicEnParam.CellValue = "Disable";
                            logicEnParam.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(logicEnParam, "0", this, mode));
                            break;
                    }
                    changedParamList.Add(logicEnParam);
                }
                // The six dependent cells are always reported, whatever the new type is.
                changedParamList.Add(dbParam);
                changedParamList.Add(actViolateParam);
                changedParamList.Add(lowlmtParam);
                changedParamList.Add(highlmtParam);
                changedParamList.Add(doAddressParam);
                changedParamList.Add(sboParam);

            }

            #endregion

            #region ADDRESS

            if (param.Key == "ADDRESS")
            {
                // The NPOINTS range is only rebuilt when the current OT has a known last point.
                // getAddressValue returns an empty string for any other OT.
                string addressValue = getAddressValue();
                if (!string.IsNullOrEmpty(addressValue))
                {
                    // fill npoints control
                    Parameter npoinstParam = (Parameter)Parameters["NPOINTS"];
                    npoinstParam.DisplayList.Clear();
                    // The points must fit between the address and the station's last point. For
                    // example, a last point of 63 and an address of 60 give a range of 4, so 1..4
                    // points.
                    double range = Convert.ToDouble(addressValue) - Convert.ToDouble(newXmlValue) + 1;
                    npoinstParam.DisplayList.Add(new TextBoxRange(1, range));
                    changedParamList.Add(npoinstParam);
                }

            }
            #endregion

            #region ACTIVATELIMITVIOLATION

            if (param.Key == "ACTVIOLATE")
            {
                Parameter lowlmtParam = (Parameter)Parameters["LOWLMT"];
                Parameter highlmtParam = (Parameter)Parameters["HIGHLMT"];
                Parameter doAddressParam = (Parameter)Parameters["DOADDRESS"];
                // "1" enables the limits and DO address. Outside LOAD, both limits start at 255,
                // and the DO address is limited to 0..LASTPNTDO of the station.
                if (newXmlValue == "1")
                {
                    lowlmtParam.IsCellEnabled = highlmtParam.IsCellEnabled = doAddressParam.IsCellEnabled = true;
                    doAddressParam.DisplayList.Clear();
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        lowlmtParam.CellValue = highlmtParam.CellValue = "255";
                        lowlmtParam.XmlInnerText = highlmtParam.XmlInnerText = "255";
                    }
                    string doAddress = ((Parameter)parentStation.Parameters["LASTPNTDO"]).XmlInnerText;
                    doAddressParam.DisplayList.Add(new TextBoxRange(0, Convert.ToDouble(doAddress)));
                }
                else
                {
                    // Any other value disables the three cells. Outside LOAD, both limits are
                    // cleared.
                    lowlmtParam.IsCellEnabled = highlmtParam.IsCellEnabled = doAddressParam.IsCellEnabled = false;
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        lowlmtParam.CellValue = highlmtParam.CellValue = string.Empty;
                        lowlmtParam.XmlInnerText = highlmtParam.XmlInnerText = string.Empty;
                    }
                }
                changedParamList.Add(lowlmtParam);
                changedParamList.Add(highlmtParam);
                changedParamList.Add(doAddressParam);
            }
            #endregion
            return true;
        }
        /// <summary>
        /// Looks up the station's last point for the row's current OT. Both commands types share
        /// LASTPNTDO.
        /// </summary>
        private string getAddressValue()
        {
            string addressValue = string.Empty;
            if (((Parameter)Parameters["OT"]).XmlInnerText == "Single Indications") addressValue = ((Parameter)parentStation.Parameters["LASTPNTDI"]).XmlInnerText;
            else if (((Parameter)Parameters["OT"]).XmlInnerText == "Measured Values(S)") addressValue = ((Parameter)parentStation.Parameters["LASTPNTAI"]).XmlInnerText;
            else if ((((Parameter)Parameters["OT"]).XmlInnerText == "Single Commands") || ((Parameter)Parameters["OT"]).XmlInnerText == "Double Commands") addressValue = ((Parameter)parentStation.Parameters["LASTPNTDO"]).XmlInnerText;
            return addressValue;
        }
        /// <summary>
        /// Sets the address range to 0 up to the station's last point for the current OT.
        /// </summary>
        public override void FillParameterDisplayList(Parameter param)
        {
            param.DisplayList.Clear();
            param.DisplayList.Add(new TextBoxRange(0, Convert.ToDouble(getAddressValue())));
        }


        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// Maps a column key to its grid position; built once per row by InitRowColIndexTable.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        private Station parentStation;

        /// <summary>
        /// Source profile row for a mapped row. Profile rows never set it, and it is only read on
        /// the non-NULL BasicType path.
        /// </summary>
        private Row mapFromRow;

        /// <summary>
        /// The last offset allowed in the source row, equal to source NPOINTS - 1.
        /// </summary>
        private int maxOffsetValue;

        /// <summary>
        /// Key into the source row's offsetValTable. Only mapped rows set it, while building
        /// OFFSET.
        /// </summary>
        private int stationNo;
        /// <summary>
        /// Null until the first mapped Save. After that it holds the offsets this row has taken,
        /// for use by a later modify.
        /// </summary>
        private List<int> claimedOffsets;
        #endregion

        /// <summary>
        /// 0 means the offset is requested instead of derived from the row distance.
        /// </summary>
        private int mRowNum = 0;
    }
}
