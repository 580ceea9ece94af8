/*
 * Defines the grid row for an RTK master profile table and for rows mapped from such a row. Each
 * instance builds a keyed set of Parameter objects, and each parameter's grid column comes from a
 * name-to-index table fixed at construction. The first constructor builds a profile row. The
 * second builds a mapped row with a typed BasicType, which adds an OFFSET column whose limit comes
 * from the source row's NPOINTS. ModifyParameter reacts to grid edits: it rebuilds the FT and
 * EVENTTYPE choice lists when OT or FT changes, and it toggles DBAND and the logic parameters. The
 * Save overloads derive GPC and BasicType from OT and FT and attach the row to its parent; the
 * mapped overload also records which source offsets the row occupies for each station.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Linq;
using System.Xml.Serialization;
using EasyConnect.GlobalData;
using EasyConnect.EasyConnectObjects;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A class that contains the information regarding the table settings of a RTK Master.
    /// </summary>
    class RTKMasterRow : Row
    {

        /// <summary>
        /// Maps each parameter key to its grid column. initRowColIndexTable builds it once per
        /// instance, before InitializeParameters reads it for every parameter's RowColIndex.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        private Station parentStation;
        /// <summary>
        /// Source row of a mapped row; it stays null for profile rows. Only the OFFSET branch of
        /// InitializeParameters and the mapped Save overload read it.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset a mapped row may reach: the source row's NPOINTS minus one, or 0 when the
        /// source has no NPOINTS parameter. For example, a source NPOINTS of 8 gives 7.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Parent station number, set only in the OFFSET branch of InitializeParameters. It is the
        /// key into the source row's offsetValTable.
        /// </summary>
        private int stationNo;
        /// <summary>
        /// Offsets this mapped row registered in the source row's offsetValTable on its first Save.
        /// It is null until then, and a modify moves offsets only when it is non-null.
        /// </summary>
        private List<int> claimedOffsets;
        /// <summary>
        /// Requested absolute row number of a mapped row; 0 means the offset is chosen by
        /// getNextOffsetValue instead.
        /// </summary>
        private int mRowNum = 0;

        /// <summary>
        /// Constructor.
        /// Initializes an object with a specific RTK Master's parameters.
        /// </summary>
        /// <param name="pStation">Parent station of this object.</param>
        /// <param name="isDiagPoint">Flag to indicate whether this object is a diagnostic point.</param>
        /// <param name="isLoad">Flag to indicate whether we are loading a file or not.</param>
        public RTKMasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("RTK_Master");
            ProtocolName = ProtocolList.getProtocolName("RTK_Master");
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = GlobalData.ElementType.ProfileRow;
            // A profile row starts with BasicType NULL, so neither the OFFSET column nor the
            // OFFSET parameter is built. BasicType must be set before the two init calls below.
            BasicType = BasicTypes.NULL;
            this.parentStation = pStation;
            // The index table must exist first, because InitializeParameters looks up each key's
            // column in it.
            initRowColIndexTable();
            InitializeParameters();
        }

         /// <summary>
        /// Constructor.
        /// Initializes a mapped row with a specific RTK Master's parameters.
        /// </summary>
        /// <param name="parent">Parent station of this object.</param>
        /// <param name="basicType">Basic type of the mapped row.</param>
        /// <param name="mapFrom">The row which this mapped row is based off.</param>
        /// <param name="mapRowNum">Row number of the mapped row, or 0 to use the next free offset.</param>
        public RTKMasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("RTK_Master");
            ProtocolName = ProtocolList.getProtocolName("RTK_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            // A non-NULL basicType is what adds the OFFSET column and parameter, so it must be
            // assigned before the init calls.
            BasicType = basicType;
            ElementType = GlobalData.ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            // mapFrom and mapRowNum must be stored before InitializeParameters, which reads the
            // source row's NPOINTS and RowNumber to set the starting offset.
            mRowNum = mapRowNum;
            initRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// A method that sets the column indexes for the Grid View table display.
        /// </summary>
        private void initRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            // Columns are numbered in the order they are added. With OFFSET present, the order is
            // OT 0, FT 1, CARDADDRESS 2, CARDPOINT 3, OFFSET 4, NPOINTS 5, EVENTTYPE 6, DBAND 7
            // and Comments 8. Without OFFSET, NPOINTS is 4 and Comments is 7.
            int columnIndex = 0;

            this.rowColIndexTable.Add("OT", columnIndex++);
            this.rowColIndexTable.Add("FT", columnIndex++);
            this.rowColIndexTable.Add("CARDADDRESS", columnIndex++);
            this.rowColIndexTable.Add("CARDPOINT", columnIndex++);
            if (BasicType != BasicTypes.NULL)
            {
                this.rowColIndexTable.Add("OFFSET", columnIndex++);
            }
            this.rowColIndexTable.Add("NPOINTS", columnIndex++);
            this.rowColIndexTable.Add("EVENTTYPE", columnIndex++);
            this.rowColIndexTable.Add("DBAND", columnIndex++);
            this.rowColIndexTable.Add("Comments", columnIndex++);
            // GPC and DIAG take no position from the counter; both get index -1.
            this.rowColIndexTable.Add("GPC", -1);
            this.rowColIndexTable.Add("DIAG", -1);
        }

        /// <summary>
        /// A method that initializes the parameters.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter p;
            #region OT
            p = new Parameter();
            p.Key = "OT";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer the full OT list, while mapped rows get only the OT list for
            // their BasicType.
            p.DisplayList = IsProfileRow ? RTKMasterRowDataType.GetRowDataTypeList() : RTKMasterRowDataType.GetRowDataTypeList(this.BasicType);
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Object Type";
            p.XmlInnerText = p.CellValue;
            p.RowColIndex = rowColIndexTable[p.Key];
            // XmlIndex sets this value's place in the XML output, which is separate from its grid
            // column.
            p.XmlIndex = 0;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region FT
            p = new Parameter();
            p.Key = "FT";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.COMBOBOX;
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Function Type";
            p.XmlInnerText = p.CellValue;
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 1;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region CARDADDRESS
            p = new Parameter();
            p.Key = "CARDADDRESS";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            // The grid accepts card addresses from 0 to 254. The diagnostic preset below uses 255,
            // and the profile Save reads 255 as a diagnostic marker.
            p.DisplayList.Add(new TextBoxRange(0, 254));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Card Address";
            p.XmlInnerText = p.CellValue;
            // CARDADDRESS, CARDPOINT and NPOINTS each carry a Type XML attribute, key1 to key3 in
            // that order.
            p.XmlAttributes.Add("Type", "key1");
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 2;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region CARDPOINT
            p = new Parameter();
            p.Key = "CARDPOINT";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(0, 15));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Card Point";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", "key2");
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 3;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region DIAG
            p = new Parameter();
            p.Key = "DIAG";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            // DIAG is never editable. Its text starts as 1, and the end of this method clears it
            // and sets XmlIndex -1 for rows that are not diagnostic points.
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = string.Empty;
            p.XmlInnerText = "1";
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 4;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region OFFSET
            if (BasicType != BasicTypes.NULL)
            {
                // OFFSET is the only parameter here that sets no XmlIndex or XmlNodeName and no
                // CellValue before its value is chosen below.
                p = new Parameter();
                p.Key = "OFFSET";
                p.DisplayControl = GridViewControlType.TEXTBOX;
                // Mapped rows need a non-null parentStation whose StationNo converts to an
                // integer.
                stationNo = Convert.ToInt32(this.parentStation.StationNo);
                int npoints;
                // The source row's NPOINTS bounds the offsets: NPOINTS 8 gives the range 0 to 7. A
                // source without NPOINTS gives 0 to 0. When present, the value must be numeric
                // text for Convert.ToInt32.
                if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter i = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    npoints = Convert.ToInt32(i.XmlInnerText);
                }
                else
                {
                    npoints = 1;
                }
                npoints--;
                maxOffsetValue = npoints;
                p.IsHeading = false;
                p.DisplayList.Add(new TextBoxRange(0, npoints));
                p.IsCellEnabled = true;
                p.HeaderText = "Profile Row Offset";
                // A requested row number becomes its distance from the source row. For example,
                // mRowNum 12 with source RowNumber 10 gives offset 2. Otherwise getNextOffsetValue
                // chooses an offset from the source row and station number.
                if (this.mRowNum != 0)
                {
                    p.XmlInnerText = p.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    p.XmlInnerText = p.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                p.RowColIndex = rowColIndexTable[p.Key];
                this.Parameters.Add(p.Key, p);
            }
            #endregion
            #region NPOINTS
            p = new Parameter();
            p.Key = "NPOINTS";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(1, 16));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Number of Point";
            p.XmlInnerText = p.CellValue;
            p.XmlAttributes.Add("Type", "key3");
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 5;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region EVENTTYPE
            p = new Parameter();
            p.Key = "EVENTTYPE";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.COMBOBOX;
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Event Types";
            p.XmlInnerText = p.CellValue;
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 6;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region DBand
            p = new Parameter();
            p.Key = "DBAND";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.DisplayList.Add(new TextBoxRange(0, 100));
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Dead Band";
            p.XmlInnerText = p.CellValue;
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 7;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region COMMENTS
            p = new Parameter();
            p.Key = "Comments";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = true;
            p.IsHeading = false;
            p.HeaderText = "Comments";
            p.XmlInnerText = p.CellValue;
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 8;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region GPC
            p = new Parameter();
            p.Key = "GPC";
            p.CellValue = string.Empty;
            p.DisplayControl = GridViewControlType.TEXTBOX;
            p.IsCellEnabled = false;
            p.IsHeading = false;
            p.HeaderText = string.Empty;
            p.XmlInnerText = p.CellValue;
            p.RowColIndex = rowColIndexTable[p.Key];
            p.XmlIndex = 9;
            p.XmlNodeName = p.Key;
            this.Parameters.Add(p.Key, p);
            #endregion
            #region Diag Check
            // A diagnostic point gets a fixed preset in OT, FT, card address, card point, NPOINTS,
            // event type and comments, plus GPC 3. DBAND keeps its empty text.
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["OT"]).CellValue = "Single Indications";
                ((Parameter)Parameters["OT"]).XmlInnerText = "Single Indications";
                ((Parameter)Parameters["FT"]).CellValue = "Internal Status";
                ((Parameter)Parameters["FT"]).XmlInnerText = "Internal Status";
                ((Parameter)Parameters["CARDADDRESS"]).CellValue = "255";
                ((Parameter)Parameters["CARDADDRESS"]).XmlInnerText = "255";
                ((Parameter)Parameters["CARDPOINT"]).CellValue = "0";
                ((Parameter)Parameters["CARDPOINT"]).XmlInnerText = "0";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["EVENTTYPE"]).CellValue = "256";
                ((Parameter)Parameters["EVENTTYPE"]).XmlInnerText = "256";
                ((Parameter)Parameters["Comments"]).CellValue = "Communication Diagnostic Point";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Communication Diagnostic Point";
                ((Parameter)Parameters["GPC"]).CellValue = "3";
                ((Parameter)Parameters["GPC"]).XmlInnerText = "3";
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
            }
            #endregion
        }

        /// <summary>
        /// Overloaded Save method.
        /// Implements the basic outline for saving a RTK Master object. This is used when saving a ProfileRow.
        /// <param name="parent">Parent object that calls the save method.</param>
        /// <param name="rowNo">Row number to be assigned to the object.</param>
        /// <param name="isModify">Flag indicating whether we are modifying an existing profile row or not.</param>
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter param1 = (Parameter)this.Parameters["OT"];
            Parameter param2 = (Parameter)this.Parameters["FT"];
            Parameter param3 = (Parameter)this.Parameters["GPC"];
            // A row with no FT text and card address 255 becomes a diagnostic point when saved,
            // even if it was not built as one.
            if (param2.XmlInnerText == string.Empty && ((Parameter)Parameters["CARDADDRESS"]).XmlInnerText == "255")
            {
                IsDiagPoint = true;
            }
            // Every save derives GPC from OT and FT, then BasicType from GPC. GetGpcNumber must
            // return numeric text for the conversions that follow.
            param3.XmlInnerText = RTKMasterRowDataType.GetGpcNumber(param1.XmlInnerText, param2.XmlInnerText);
            
            // An existing row that already has mapped rows or children may not change BasicType.
            // When this throws, GPC has already been rewritten, but BasicType, RowNumber and Name
            // are unchanged.
            if (isModify && (this.MappedRows.Count > 0 || this.ChildList.Count > 0) && BasicType != RTKMasterRowDataType.GetBasicType(Convert.ToInt32(param3.XmlInnerText)))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }
            BasicType = RTKMasterRowDataType.GetBasicType(Convert.ToInt32(param3.XmlInnerText));

            // Only a new row gets an element key built from the parent's device ID and is appended
            // to the parent's ChildList. A modify keeps its key and its parent.
            if (!isModify)
            {
                string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType, deviceKey);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            // Every save refreshes the row number and name; rowNo 5 gives Name Row5.
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        

        /// <summary>
        /// Overloaded Save method.
        /// Implements the basic outline for saving a RTK Master object. This is used when saving a MapRow.
        /// <param name="parent">Parent object that calls the save method.</param>
        /// <param name="mapFromRow">The row which the current mapped row is based off.</param>
        /// <param name="rowNo">Row number to be assigned to the object.</param>
        /// <param name="isModify">Flag indicating whether we are modifying an existing profile row or not.</param>
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter param1 = (Parameter)this.Parameters["OT"];
            Parameter param2 = (Parameter)this.Parameters["FT"];
            Parameter GPC = (Parameter)this.Parameters["GPC"];
            // GPC and BasicType are recomputed from OT and FT on every call, for new rows and
            // modifies alike.
            GPC.XmlInnerText = RTKMasterRowDataType.GetGpcNumber(param1.XmlInnerText, param2.XmlInnerText);
            BasicType = RTKMasterRowDataType.GetBasicType(Convert.ToInt32(GPC.XmlInnerText));

            Parameter param3 = (Parameter)this.Parameters["OFFSET"];
            Parameter param4 = (Parameter)this.Parameters["NPOINTS"];
            // This reads NPOINTS from the mapFromRow field, so the limit follows the source row's
            // current NPOINTS. Without that parameter, the limit set at construction stays.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            int offsetVal = Convert.ToInt32(param3.CellValue);
            // The block of points must fit inside the source: offset + NPOINTS - 1 may not exceed
            // the limit. With a limit of 7 and offset 5, NPOINTS 3 gives 7 and passes, while
            // NPOINTS 4 gives 8 and throws. Both cells must hold numbers.
            if ((offsetVal + Convert.ToInt32(param4.CellValue) - 1) <= maxOffsetValue)
            {
                // A modify passes the range check above but skips the attachment below; its
                // offsets are checked and swapped after it.
                if (!isModify)
                {
                    this.RowNumber = rowNo;
                    string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType, deviceKey);
                    this.Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);
                    // MapFrom and the offset registration below use the mapFromRow argument, not
                    // the field read above.
                    MapFrom = mapFromRow;
                    // offsetValTable holds, for each station number, every source-row offset
                    // already taken by a mapped row. New rows register their offsets here; a
                    // modify swaps its own after this block.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        // On the first mapping for this station, the offsets become the station's
                        // list with no overlap check. For example, offset 2 with NPOINTS 3 stores
                        // 2, 3 and 4.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            List<int> offsetVals = new List<int>();
                            for (int i = offsetVal; i < (Convert.ToInt32(param4.CellValue) + offsetVal); i++)
                            {
                                offsetVals.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, offsetVals);
                        }
                        else
                        {
                            // Each new offset is checked against the offsets the station already
                            // holds. Offsets collect in a local list, so on the first overlap
                            // nothing has been added. The row is removed from the parent and from
                            // the source's MappedRows before the exception is thrown.
                            List<int> offsetVals = new List<int>();
                            for (int i = offsetVal; i < (Convert.ToInt32(param4.CellValue) + offsetVal); i++)
                            {
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                offsetVals.Add(i);
                            }
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetVals);
                        }
                    }
                    else
                    {
                        // A row already listed in MappedRows gets the same overlap check. It
                        // indexes offsetValTable[stationNo] directly, so that station key must
                        // already exist.
                        List<int> offsetVals = new List<int>();
                        for (int i = offsetVal; i < (Convert.ToInt32(param4.CellValue) + offsetVal); i++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            offsetVals.Add(i);
                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(offsetVals);
                    }
                    // The claimed range is kept so that a later modify can pass exactly these
                    // offsets to MoveMappedOffsets.
                    claimedOffsets = new List<int>();
                    for (int i = offsetVal; i < (Convert.ToInt32(param4.CellValue) + offsetVal); i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // A modify passes the old offsets and the new range, ending at offsetVal +
                    // NPOINTS (the same exclusive end the loops above use), and keeps the list
                    // returned. For example, moving to offset 4 with NPOINTS 2 passes 4 and 6.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offsetVal, (Convert.ToInt32(param4.CellValue) + offsetVal));
                }
            }
            else
            {
                // This is reached when the points overflow the source row, for new rows and
                // modifies alike. Nothing is attached or registered first.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Overloaded ModifyParameter method.
        /// This method gets triggered when a change on the Grid View table is made.
        /// <param name="param">The parameter that has been changed/loaded/ or a result of a default LOGICen/TYPE change.</param>
        /// <param name="newXmlValue">The XML Value to update the parameter to.</param>
        /// <param name="changedParamList">A list of parameter that has been changed as a side effect of the current change on the parameter.</param>
        /// <param name="mode">The mode of the updated parameter field - Load/Modify/Insert</param>
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            // changedParamList collects each parameter changed as a side effect, so the caller can
            // refresh those cells. The edited param itself is updated in place further down.
            changedParamList = new List<Parameter>();
            // LOGICEN, NAME and UPDMETH are not among the parameters built in
            // InitializeParameters; modifyLogicParameters handles their changes.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            else if (param.Key == "NPOINTS")
            {
                // An NPOINTS edit touches NAME only when a NAME parameter exists.
                if (((Parameter)Parameters["NAME"]) != null)
                {
                    ((Parameter)Parameters["NAME"]).IsCellEnabled = true;
                    // On insert, an empty NAME gets a default from generateDefLogicName for the
                    // parent station.
                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(((Parameter)Parameters["NAME"]).XmlInnerText))
                        {
                            ((Parameter)Parameters["NAME"]).XmlInnerText = ((Parameter)Parameters["NAME"]).CellValue = generateDefLogicName(parentStation);
                        }
                    }
                    // Outside load and modify, with a non-empty NAME, the name is rebuilt from the
                    // old and new point counts. Empty values become 1 first so the conversions get
                    // numbers. For example, going from empty to 4 calls updateLogicName with 1 and
                    // 4.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(((Parameter)Parameters["NAME"]).XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        string oldXmlValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        ((Parameter)Parameters["NAME"]).XmlInnerText = ((Parameter)Parameters["NAME"]).CellValue = updateLogicName(((Parameter)Parameters["NAME"]).XmlInnerText, Convert.ToInt32(oldXmlValue), Convert.ToInt32(newXmlValue), parentStation);
                    }
                    changedParamList.Add(((Parameter)Parameters["NAME"]));
                }
            }
            // Every key, including those handled above, ends with the new value stored as XML text
            // and its display form stored as the cell value.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "OT")
            {
                Parameter param2 = (Parameter)Parameters["FT"];
                Parameter param3 = (Parameter)Parameters["DBAND"];
                // An OT change replaces the FT choices with the ones valid for the new object
                // type.
                param2.DisplayList = RTKMasterRowDataType.GetFunctionTypeList(newXmlValue);
                // Single Indications and Single Commands have no dead band, so DBAND is disabled
                // and cleared. Other types enable it with 0. During a load, the stored value is
                // kept in both cases.
                if (newXmlValue == "Single Indications" || newXmlValue == "Single Commands")
                {
                    param3.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                        param3.XmlInnerText = param3.CellValue = string.Empty;
                }
                else
                {
                    param3.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                        param3.XmlInnerText = param3.CellValue = "0";
                }
                Parameter param4 = (Parameter)Parameters["EVENTTYPE"];
                // EVENTTYPE choices are cleared here. They are refilled only for Internal Status
                // under Single Indications (134 to 165) or under Analog Inputs; any other FT
                // leaves them empty until the FT branch runs.
                param4.DisplayList.Clear();
                if (param.XmlInnerText == "Single Indications")
                {
                    if (param2.XmlInnerText == "Internal Status")
                    {
                        for (int i = 134; i < 166; i++)
                        {
                            param4.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                    }
                }
                else if (param.XmlInnerText == "Analog Inputs")
                {
                    if (param2.XmlInnerText == "Internal Status")
                    {
                        param4.DisplayList.Add(new ComboBoxRange("128-133"));
                    }
                }
                changedParamList.Add(param4);
                changedParamList.Add(param2);
                changedParamList.Add(param3);
                // A row read from file may get its FT before its OT: its rules apply now.
                List<Parameter> ftChanged;
                // The nested FT call's own side-effect list is discarded; only this call's list is
                // returned.
                if (mode == UpdateType.LOAD && param2.XmlInnerText != string.Empty)
                    ModifyParameter(param2, param2.XmlInnerText, out ftChanged, mode);
            }
            // Because the value is already stored above, param and param2 below are the same FT
            // object, now holding the new FT.
            if (param.Key == "FT")
            {
                Parameter param1 = (Parameter)Parameters["OT"];
                Parameter param2 = (Parameter)Parameters["FT"];
                Parameter param3 = (Parameter)Parameters["EVENTTYPE"];
                // The choices depend on OT and FT. Under Single Indications, Contact Status offers
                // 0, 1, 6 and 9 to 52; Internal Status offers 134 to 229; Relay Status offers 125
                // to 127; and Disable Status offers 2 to 5, 7 and 8. Any other pair leaves the
                // list empty.
                param3.DisplayList.Clear();
                if (param1.XmlInnerText == "Single Indications")
                {
                    if (param2.XmlInnerText == "Contact Status")
                    {
                        param3.DisplayList.Add(new ComboBoxRange("0"));
                        param3.DisplayList.Add(new ComboBoxRange("1"));
                        param3.DisplayList.Add(new ComboBoxRange("6"));
                        for (int i = 9; i < 53; i++)
                        {
                            param3.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                    }
                    else if (param2.XmlInnerText == "Internal Status")
                    {
                        for (int i = 134; i < 230; i++)
                        {
                            param3.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                    }
                    else if (param2.XmlInnerText == "Relay Status")
                    {
                        for (int i = 125; i < 128; i++)
                        {
                            param3.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                    }
                    else if (param2.XmlInnerText == "Disable Status")
                    {
                        for (int i = 2; i < 6; i++)
                        {
                            param3.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                        param3.DisplayList.Add(new ComboBoxRange(7.ToString()));
                        param3.DisplayList.Add(new ComboBoxRange(8.ToString()));
                    }
                }
                else if (param1.XmlInnerText == "Single Commands")
                {
                    // Single Commands offers the same four event types whatever the FT is.
                    param3.DisplayList.Add(new ComboBoxRange("46"));
                    param3.DisplayList.Add(new ComboBoxRange("47"));
                    param3.DisplayList.Add(new ComboBoxRange("51"));
                    param3.DisplayList.Add(new ComboBoxRange("52"));
                }
                else if (param1.XmlInnerText == "Analog Inputs")
                {
                    if (param2.XmlInnerText == "Internal Status")
                    {
                        // Analog Inputs gets a single entry holding a range as one string, not
                        // separate values.
                        param3.DisplayList.Add(new ComboBoxRange("128-133"));
                    }
                    else if (param2.XmlInnerText == "Alarm Status")
                    {
                        param3.DisplayList.Add(new ComboBoxRange("64-70"));
                    }
                }
                // For a profile row with an OT, the new OT/FT pair decides through GPC and
                // BasicType whether logic may be used. The four digital and analog input and
                // output types enable LOGICEN and pull in its dependent values. Any other type
                // forces LOGICEN to Disable (0) and passes that on. LOGICEN must exist in
                // Parameters at this point.
                if (IsProfileRow && param1.XmlInnerText != string.Empty)
                {
                    BasicTypes baseType = RTKMasterRowDataType.GetBasicType(Convert.ToInt16(RTKMasterRowDataType.GetGpcNumber(param1.XmlInnerText, newXmlValue)));
                    Parameter lParam = (Parameter)Parameters["LOGICEN"];
                    if (baseType == BasicTypes.DIGITAL_OUTPUT || baseType == BasicTypes.DIGITAL_INPUT || baseType == BasicTypes.ANALOG_OUTPUT || baseType == BasicTypes.ANALOG_INPUT)
                    {
                        lParam.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(baseType, this, mode));
                    }
                    else
                    {
                        lParam.IsCellEnabled = false;
                        lParam.CellValue = "Disable";
                        lParam.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(lParam, "0", this, mode));
                    }
                    changedParamList.Add(lParam);
                }
                changedParamList.Add(param3);
            }
            // The result is always true.
            return true;
        }

        /// <summary>
        /// Method to update the event types DisplayList based on the inputs.
        /// </summary>
        /// <param name="OT">Defines what the OT value is</param>
        /// <param name="FT">Defines what the FT value is</param>
        private ArrayList getEVENTTYPEValues(string OT, string FT)
        {
            // Builds the EVENTTYPE choices for an OT/FT pair as a new list for the importer,
            // without touching any parameter. Here Disable Status yields 2 through 8, and an
            // unmatched pair yields an empty list.
            ArrayList eVal = new ArrayList();
            if (OT == "Single Indications")
            {
                if (FT == "Contact Status")
                {
                    eVal.Add(new ComboBoxRange("0"));
                    eVal.Add(new ComboBoxRange("1"));
                    eVal.Add(new ComboBoxRange("6"));
                    for (int i = 9; i < 53; i++)
                    {
                        eVal.Add(new ComboBoxRange(i.ToString()));
                    }
                }
                else if (FT == "Internal Status")
                {
                    for (int i = 134; i < 230; i++)
                    {
                        eVal.Add(new ComboBoxRange(i.ToString()));
                    }
                }
                else if (FT == "Relay Status")
                {
                    for (int i = 125; i < 128; i++)
                    {
                        eVal.Add(new ComboBoxRange(i.ToString()));
                    }
                }
                else if (FT == "Disable Status")
                {
                    for (int i = 2; i < 9; i++)
                    {
                        eVal.Add(new ComboBoxRange(i.ToString()));
                    }
                }
            }
            else if (OT == "Analog Inputs")
            {
                if (FT == "Internal Status")
                {
                    eVal.Add(new ComboBoxRange("128-133"));
                }
                else if (FT == "Alarm Status")
                {
                    eVal.Add(new ComboBoxRange("64-70"));
                }
            }
            else if (OT == "Single Commands")
            {
                eVal.Add(new ComboBoxRange("46"));
                eVal.Add(new ComboBoxRange("47"));
                eVal.Add(new ComboBoxRange("51"));
                eVal.Add(new ComboBoxRange("52"));
            }
            return eVal;
        }

        /// <summary>
        /// Method to apply the changes made during the import such as addition or deletion of rows on the
        /// device object.
        /// </summary>
        /// <param name="rowItem">List of items originating from an .xlsx file with each column representing
        /// a row item for that given row.</param>
        /// <param name="obj">The row object to be updated.</param>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            // Fills the row obj passed in, which need not be this instance. Index 0 is the row
            // number passed to each IsValidParameter call. Indexes 1 to 8 are OT, FT, card
            // address, card point, NPOINTS, event type, dead band and comments, and index 10 is
            // NAME, so rowItem needs at least 11 entries.
            Parameter param1 = (Parameter)obj.Parameters["OT"];
            Parameter param2 = (Parameter)obj.Parameters["FT"];
            Parameter param3 = (Parameter)obj.Parameters["CARDADDRESS"];
            Parameter param4 = (Parameter)obj.Parameters["CARDPOINT"];
            Parameter param5 = (Parameter)obj.Parameters["NPOINTS"];
            Parameter param6 = (Parameter)obj.Parameters["EVENTTYPE"];
            Parameter param7 = (Parameter)obj.Parameters["DBAND"];
            Parameter param8 = (Parameter)obj.Parameters["Comments"];
            param1.CellValue = Convert.ToString(rowItem[1]);
            // Combo values arrive as display text and are converted with GetXmlValue; text-box
            // values below are stored as given.
            param1.XmlInnerText = param1.GetXmlValue(param1.CellValue);
            IsValidParameter(param1, rowItem[0]);

            // FT's choices must be set from the imported OT before the FT text is converted and
            // checked against them.
            param2.DisplayList = RTKMasterRowDataType.GetFunctionTypeList(param1.XmlInnerText);
            param2.CellValue = Convert.ToString(rowItem[2]);
            param2.XmlInnerText = param2.GetXmlValue(param2.CellValue);
            IsValidParameter(param2, rowItem[0]);

            // DBAND is disabled for these two types and then skipped below. This method does not
            // re-enable it for other types.
            if (param1.XmlInnerText == "Single Indications" || param1.XmlInnerText == "Single Commands")
            {
                param7.IsCellEnabled = false;
            }

            param3.XmlInnerText = param3.CellValue = Convert.ToString(rowItem[3]);
            IsValidParameter(param3, rowItem[0]);
            param4.XmlInnerText = param4.CellValue = Convert.ToString(rowItem[4]);
            IsValidParameter(param4, rowItem[0]);
            param5.XmlInnerText = param5.CellValue = Convert.ToString(rowItem[5]);
            IsValidParameter(param5, rowItem[0]);
            // EVENTTYPE's choices are likewise built from the imported OT and FT before its value
            // is converted and checked.
            param6.DisplayList = getEVENTTYPEValues(param1.XmlInnerText, param2.XmlInnerText);
            param6.CellValue = Convert.ToString(rowItem[6]);
            param6.XmlInnerText = param6.GetXmlValue(param6.CellValue);
            IsValidParameter(param6, rowItem[0]);
            if (param7.IsCellEnabled)
            {
                param7.XmlInnerText = param7.CellValue = Convert.ToString(rowItem[7]);
                // An empty dead band takes the minimum of DBAND's first range, 0 as built in
                // InitializeParameters. A non-empty value is validated instead.
                if (string.IsNullOrEmpty(param7.XmlInnerText))
                {
                    param7.XmlInnerText = param7.CellValue = Convert.ToString(((TextBoxRange)param7.DisplayList[0]).minRange);
                }
                else IsValidParameter(param7, rowItem[0]);
            }
            param8.XmlInnerText = param8.CellValue = Convert.ToString(rowItem[8]);

            // NAME and the row number go to FillCommonParamsImportRowVals together with the parent
            // station. The method always returns true.
            Hashtable commonParams = new Hashtable();
            commonParams.Add("NAME", Convert.ToString(rowItem[10]));
            commonParams.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(commonParams, parentStation);
            return true;
        }
    }
}
