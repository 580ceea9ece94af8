/*
 * Models one row of a Modbus RTU slave station's point table. A row is either a profile row that
 * defines a block of points, or a mapped row that takes a slice of a profile row at an offset. The
 * constructors set the row kind, then build a key-to-grid-column table and the parameter set, in
 * that order, because every parameter copies its column from the table. ModifyParameter applies
 * grid edits and cascades an object-type change into the dependent cells, and FillAutoMapObject
 * fills the same cells from an auto-map type. Save derives GPC and the basic type and attaches the
 * row to its parent; for mapped rows it also records occupied offsets per station in the profile
 * row's offsetValTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Which constructor runs decides the kind: a profile row (BasicType NULL, no OFFSET) or a
    /// mapped row tied to a profile row through mapFromRow.
    /// </summary>
    class ModbusRTUSlaveRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column; -1 marks parameters kept in the data but not
        /// shown as a column.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The profile row a mapped row draws its points from; only the OFFSET setup and the mapped
        /// Save read it.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset a mapped row may reach inside its profile row: the profile's NPOINTS
        /// minus one, so NPOINTS "8" gives 7. The mapped Save recomputes it from the profile row.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Parent station number, used as the key into the profile row's offsetValTable; it is only
        /// set while the OFFSET parameter is built.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Absolute row number given to the mapped constructor; zero means none was given, and the
        /// offset then comes from getNextOffsetValue instead.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offsets this row put into the profile row's station list on its last successful mapped
        /// save; a modify removes them before re-checking, and restores them on conflict. Null
        /// until the first mapped save.
        /// </summary>
        private List<int> recordedOffsets;

        /// <summary>
        /// Profile-row constructor: BasicType stays NULL, so neither the OFFSET column nor the
        /// OFFSET parameter is created.
        /// </summary>
        public ModbusRTUSlaveRow(Station parent)
        {
            // Type and kind must be set before InitRowColIndexTable, which branches on BasicType
            // to decide whether an OFFSET column exists.
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("Modbus_RTU_Slave");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("Modbus_RTU_Slave");
            this.BasicType = GlobalData.BasicTypes.NULL;
            this.IsProfileRow = true;
            this.ElementType = GlobalData.ElementType.ProfileRow;
            parentStation = parent;            
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Mapped-row constructor: BasicType, mapFromRow and mRowNum are all set before the two
        /// init calls because the OFFSET column and parameter are built from them.
        /// </summary>
        public ModbusRTUSlaveRow(Station parent, GlobalData.BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = GlobalData.ProtocolList.getProtocol("Modbus_RTU_Slave");
            this.ProtocolName = GlobalData.ProtocolList.getProtocolName("Modbus_RTU_Slave");
            this.BasicType = basicType;
            this.IsProfileRow = false;
            this.ElementType = GlobalData.ElementType.MappedRow;
            parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            InitRowColIndexTable();            
            InitializeParameters();
        }

        /// <summary>
        /// To initialize row column index
        /// </summary>
        private void InitRowColIndexTable()
        {
            // Columns are numbered in insertion order. A profile row gets OT 0, FT 1, FORMAT 2,
            // Start 3, NPOINTS 4, SCALE 5, MODE 6, Comments 7; a mapped row inserts OFFSET at 4
            // and shifts the rest up by one.
            this.rowColIndexTable = new Dictionary<string, int>();
            int colIndex = 0;
            this.rowColIndexTable.Add("OT", colIndex++);
            this.rowColIndexTable.Add("FT", colIndex++);
            this.rowColIndexTable.Add("FORMAT", colIndex++);
            this.rowColIndexTable.Add("Start", colIndex++);
            // Only a non-NULL BasicType, that is a mapped row, gets an OFFSET column.
            if (this.BasicType != GlobalData.BasicTypes.NULL)
            {
                this.rowColIndexTable.Add("OFFSET", colIndex++);
            }
            this.rowColIndexTable.Add("NPOINTS", colIndex++);
            this.rowColIndexTable.Add("SCALE", colIndex++);
            this.rowColIndexTable.Add("MODE", colIndex++);
            this.rowColIndexTable.Add("Comments", colIndex++);
            this.rowColIndexTable.Add("GPC", -1);   // GPC will not be shown in Profile grid view so column index is -1
            this.rowColIndexTable.Add("PC", -1);    // PC will not be shown in Profile grid view so column index is -1
            this.rowColIndexTable.Add("EVENT", -1); // EVENT will not be shown in Profile grid view so column index is -1
        }


        /// <summary>
        /// This function initializes all the parameters for Modbus RTU slave Row
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            // Counts XML positions in the order parameters are added: OT 0, FT 1, FORMAT 2, Start
            // 3, NPOINTS 4, SCALE 5, PC 6, EVENT 7, MODE 8, Comments 9, GPC 10. OFFSET takes no
            // XML index.
            int xmlIndex = 0;
            #region OBJECT TYPE
            param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // A profile row is offered the object-type list without a filter; a mapped row passes
            // its BasicType so the list is chosen for that type.
            param.DisplayList = IsProfileRow ? ModbusRTUSlaveRowDataType.GetRowDataTypeList() 
                                             : ModbusRTUSlaveRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            // Every parameter reads its column from rowColIndexTable, so a key missing from that
            // table throws here.
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region FUNCTION TYPE
            param = new Parameter();
            param.Key = "FT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region FORMAT
            param = new Parameter();
            param.Key = "FORMAT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Format";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region START
            param = new Parameter();
            param.Key = "Start";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The start address cell accepts whole values from 0 to 65535.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Address";
            param.XmlInnerText = string.Empty;
            // Start and NPOINTS carry Type attributes key1 and key2 in their XML nodes.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region OFFSET
            if (this.BasicType != GlobalData.BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                // Stores the station number, which the mapped Save later uses as the
                // offsetValTable key.
                stationNo = Convert.ToInt32(parentStation.StationNo);                
                int npoints;
                Parameter paramPoints;
                // A profile row without NPOINTS is treated as one point, so the only valid offset
                // is 0.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    paramPoints = (Parameter)this.mapFromRow.Parameters["NPOINTS"];
                    npoints = Convert.ToInt32(paramPoints.XmlInnerText);
                }
                else
                {
                    npoints = 1;
                }
                // Converts a point count into the last valid offset: NPOINTS "8" becomes 7, giving
                // the cell range 0 to 7.
                npoints--;
                this.maxOffsetValue = npoints;
                param.IsHeading = false;
                param.DisplayList.Add(new GlobalData.TextBoxRange(0, npoints));            
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a given row number, the offset is the distance from the profile row:
                // mRowNum 12 and profile RowNumber 10 give offset 2. Otherwise the next free
                // offset for this station is taken from getNextOffsetValue.
                if (mRowNum != 0)                
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - this.mapFromRow.RowNumber);                
                else
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue((Row)this.mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                param.RowColIndex = this.rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }
            #endregion

            #region NPOINTS
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // A row always covers at least one point, up to 65535.
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region SCALE
            param = new Parameter();
            param.Key = "SCALE";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("100"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("0.1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("0.01"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("0.001"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("0.0001"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region POLLING CYCLE
            param = new Parameter();
            param.Key = "PC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // Polling cycle accepts 0 up to uint.MaxValue, stored as a double range bound.
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, (double)uint.MaxValue));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Polling Cycle";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region EVENT
            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Entry 0 is False/"0"; ModifyParameter and FillAutoMapObject use DisplayList[0] as
            // the Event default.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region MODE
            param = new Parameter();
            param.Key = "MODE";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // As for EVENT, entry 0 (False/"0") is the default used when an object type is chosen.
            param.DisplayList.Add(new GlobalData.ComboBoxRange("False", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Register in Combination";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region Comments
            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region GPC NUMBER
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // GPC is not editable and has no header; Save computes it from OT, FT and FORMAT.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = xmlIndex++;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion
        }

        /// <summary>
        /// To save profile row group parameters to data object, this will add the row to the child list, key generation will happen while adding the row to prodile row child list
        /// </summary>
        /// <param name="parent">Station</param>
        /// <param name="rowNo">integer</param>
        /// <param name="isModify">bool</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Once mapped rows depend on a profile row, a modify may not change the basic type
            // implied by OT; the check runs before BasicType is overwritten below.
            if (isModify && MappedRows.Count > 0)
            {
                if (BasicType != ModbusRTUSlaveRowDataType.GetBasicType(((Parameter)this.Parameters["OT"]).XmlInnerText))
                {
                    throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
                }
            }
            Parameter paramOT = (Parameter)this.Parameters["OT"];
            Parameter paramFT = (Parameter)this.Parameters["FT"];
            Parameter paramFormat = (Parameter)this.Parameters["FORMAT"];
            Parameter paramGPC = (Parameter)this.Parameters["GPC"];
            // GPC is recomputed on every save, so it always matches the current OT, FT and FORMAT
            // values.
            paramGPC.XmlInnerText = ModbusRTUSlaveRowDataType.GetGpcNumber(paramOT.XmlInnerText,
                                                                            paramFT.XmlInnerText,
                                                                            paramFormat.XmlInnerText);
            this.BasicType = ModbusRTUSlaveRowDataType.GetBasicType(paramOT.XmlInnerText); 
            // Only the first save creates a key and adds the row to the parent; a modify keeps the
            // existing key and parent link.
            if (isModify == false)
            {
                // The key is built from this row's type and protocol plus the device ID taken from
                // the parent's key.
                string deviceKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceKey);
                
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            // Row number and name are refreshed on every save, so rowNo 3 yields "Row3".
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }


        /// <summary>
        /// To save the mapped row parameters to the data object
        /// </summary>
        /// <param name="rowNo">RowID</param>
        /// <param name="row">GenericObject</param>
        /// <param name="isModify">bool</param>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {            
            // Mapped-row save: GPC and BasicType are derived as in the profile save, then the
            // offset range is checked and recorded.
            Parameter paramOT = (Parameter)this.Parameters["OT"];
            Parameter paramFT = (Parameter)this.Parameters["FT"];
            Parameter paramFormat = (Parameter)this.Parameters["FORMAT"];
            Parameter paramGPC = (Parameter)this.Parameters["GPC"];
            paramGPC.XmlInnerText = ModbusRTUSlaveRowDataType.GetGpcNumber(paramOT.XmlInnerText,
                                                                            paramFT.XmlInnerText,
                                                                            paramFormat.XmlInnerText);
            this.BasicType = ModbusRTUSlaveRowDataType.GetBasicType(paramOT.XmlInnerText); 

            Parameter paramOffset = (Parameter)this.Parameters["OFFSET"];
            Parameter paramNPoints = (Parameter)this.Parameters["NPOINTS"];            
            
            // Re-reads the profile row's NPOINTS so a change made to the profile after
            // construction is honoured; NPOINTS "8" gives a maximum of 7.
            if (mapFromRow.Parameters.Contains("NPOINTS"))
            {
                this.maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            int offsetValue = Convert.ToInt32(paramOffset.CellValue);
            // The last point covered must stay within the profile: with maximum 7, offset 5 with 3
            // points ends at 7 and passes, while 4 points end at 8 and throw below.
            if (((offsetValue + Convert.ToInt32(paramNPoints.CellValue) - 1) <= this.maxOffsetValue))
            {
                // Offset bookkeeping is created on the first save. A modify replaces this row's
                // recorded offsets after checking the new range against the others.
                if (isModify == false)
                {
                    // On first save the row gets its number, key, name and parent link before the
                    // offsets are checked, so a conflict below must undo the parent link.
                    RowNumber = rowNo;                    
                    List<int> profileRowOffsetValues;
                    string deviceKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = GlobalData.KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceKey);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    MapFrom = row;
                    // Links the row into the profile row's MappedRows only once.
                    if (!row.MappedRows.Contains(this))
                    {
                        row.MappedRows.Add(this);
                        // First mapped row for this station: the range is recorded without any
                        // conflict check.
                        if (!row.offsetValTable.ContainsKey(stationNo))
                        {
                            profileRowOffsetValues = new List<int>();
                            // Collects every offset in the range; offset 2 with NPOINTS 3 records
                            // 2, 3 and 4.
                            for (int index = offsetValue; index < Convert.ToInt32(paramNPoints.CellValue) + offsetValue; index++)
                            {
                                profileRowOffsetValues.Add(index);
                            }
                            row.offsetValTable.Add(stationNo, profileRowOffsetValues);
                        }
                        else
                        {
                            profileRowOffsetValues = new List<int>();
                            for (int index = offsetValue; index < Convert.ToInt32(paramNPoints.CellValue) + offsetValue; index++)
                            {
                                // Any offset already held for this station aborts the save. The
                                // range is only appended after the whole loop, so the station list
                                // stays unchanged, and the row is removed from the parent and
                                // MappedRows before throwing.
                                if (row.offsetValTable[stationNo].Contains(index))
                                {
                                    parent.ChildList.Remove(this);
                                    row.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }

                                profileRowOffsetValues.Add(index);
                            }
                            row.offsetValTable[stationNo].AddRange(profileRowOffsetValues);
                        }
                    }
                    else
                    {
                        // The row is already in MappedRows: the range is checked the same way.
                        // This branch reads the station's list directly, so it expects an entry
                        // for stationNo to exist.
                        profileRowOffsetValues = new List<int>();
                        for (int index = offsetValue; index < Convert.ToInt32(paramNPoints.CellValue) + offsetValue; index++)
                        {
                            if (row.offsetValTable[stationNo].Contains(index))
                            {
                                parent.ChildList.Remove(this);
                                row.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }

                            profileRowOffsetValues.Add(index);
                        }
                        row.offsetValTable[stationNo].AddRange(profileRowOffsetValues);
                    }                    
                    // Keeps a copy of what was added so a later modify can remove exactly these
                    // offsets.
                    recordedOffsets = new List<int>(profileRowOffsetValues);
                }
                else if (recordedOffsets != null && row.offsetValTable.ContainsKey(stationNo))
                {
                    // Modify path: this row's old offsets are removed first, so the new range is
                    // only checked against other rows. Example: old [2,3], another row holds
                    // [4,5]; the new range [3,4] hits 4, the old offsets are put back and the save
                    // throws.
                    List<int> stationOffsets = row.offsetValTable[stationNo];
                    foreach (int oldIndex in recordedOffsets)
                    {
                        stationOffsets.Remove(oldIndex);
                    }
                    List<int> newOffsets = new List<int>();
                    for (int index = offsetValue; index < Convert.ToInt32(paramNPoints.CellValue) + offsetValue; index++)
                    {
                        if (stationOffsets.Contains(index))
                        {
                            // Restores the removed offsets so a failed modify leaves the station
                            // list as it was.
                            stationOffsets.AddRange(recordedOffsets);
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        newOffsets.Add(index);
                    }
                    // New offsets are added only after the whole range passes; recordedOffsets
                    // then tracks them for the next modify.
                    stationOffsets.AddRange(newOffsets);
                    recordedOffsets = newOffsets;
                }
            }
            else
            {
                // The range would run past the profile row's last point.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }


        /// <summary>
        /// This function will control the each parameter behaviour like value validation, dependencies, cell enable/disable, changing xml 
        /// value, updating other parameter..etc
        /// </summary>
        /// <param name="param">Parameter object</param>
        /// <param name="newXmlValue">string</param>
        /// <param name="changedParamList">List<Parameter></param>
        /// <param name="mode">UpdateType</param>
        /// <returns>bool</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {            
            // The changed-parameter list tells the caller which other cells to refresh; the edited
            // parameter itself is not added.
            changedParamList = new List<Parameter>();
            if (param.Key == "NPOINTS")
            {
                // Only a row whose parameter table has a NAME entry takes this branch; the indexer
                // is used with a null check.
                Parameter paramName = (Parameter)this.Parameters["NAME"];
                if (paramName != null)
                {
                    paramName.IsCellEnabled = true;
                        if (mode == GlobalData.UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(paramName.XmlInnerText))
                            {
                                // On insert, an empty name gets a default built from the parent
                                // station.
                                paramName.XmlInnerText = paramName.CellValue = this.generateDefLogicName(this.parentStation);
                            }
                        }
                        // LOAD and MODIFY skip the rename so stored names are kept; other modes
                        // adjust the name to the new point count.
                        if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY && 
                            !string.IsNullOrEmpty(paramName.XmlInnerText))
                        {
                            // Empty counts default to "1" so the integer conversions below get a
                            // value: old "" and new "4" are passed as 1 and 4.
                            if (String.IsNullOrEmpty(param.XmlInnerText))
                                param.XmlInnerText = "1";
                            if (String.IsNullOrEmpty(newXmlValue))
                                newXmlValue = "1";                            
                            string oldXmlInnerText = param.XmlInnerText;
                            param.CellValue = param.GetDisplayValue(newXmlValue);
                            param.XmlInnerText = newXmlValue;
                            // updateLogicName gets the name with the old and new point counts; old
                            // is read before the new value is written.
                            paramName.XmlInnerText = paramName.CellValue = this.updateLogicName(paramName.XmlInnerText, 
                                Convert.ToInt32(oldXmlInnerText), Convert.ToInt32(newXmlValue), this.parentStation);

                        }
                        changedParamList.Add(paramName);                    
                }
            }

            // Every key, including NPOINTS, ends with its display text derived from the new XML
            // value through the parameter's list.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "OT")
            {
                Parameter paramFT = (Parameter)this.Parameters["FT"];
                Parameter paramFormat = (Parameter)this.Parameters["FORMAT"];
                Parameter paramScale = (Parameter)this.Parameters["SCALE"];
                Parameter paramPollingCycle = (Parameter)this.Parameters["PC"];
                Parameter paramEvent = (Parameter)this.Parameters["EVENT"];
                Parameter paramMode = (Parameter)this.Parameters["MODE"];
                // The function-type list always depends on the object type, in every mode.
                paramFT.DisplayList = ModbusRTUSlaveRowDataType.GetFunctionTypeList(newXmlValue);

                // A user change of object type clears and re-enables all dependent cells. LOAD and
                // MODIFY keep the stored values and only adjust lists and enablement.
                if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                {                                        
                    paramFormat.IsCellEnabled = paramPollingCycle.IsCellEnabled = paramScale.IsCellEnabled = paramEvent.IsCellEnabled = paramMode.IsCellEnabled = true;
                    paramFT.CellValue = paramFormat.CellValue = paramPollingCycle.CellValue = paramScale.CellValue = paramEvent.CellValue = paramMode.CellValue = string.Empty;
                    paramFT.XmlInnerText = paramFormat.XmlInnerText = paramPollingCycle.XmlInnerText = paramScale.XmlInnerText = paramEvent.XmlInnerText = paramMode.XmlInnerText = string.Empty;
                }
                // Indications use no format, scale or mode; on a user change they default to
                // polling cycle 1 and Event False.
                if (newXmlValue == "Single Indications" || newXmlValue == "Double Indications")
                {
                    paramFormat.IsCellEnabled = paramScale.IsCellEnabled = paramMode.IsCellEnabled = false;
                    if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                    {
                        paramPollingCycle.CellValue = "1";
                        paramPollingCycle.XmlInnerText = "1";
                        paramEvent.CellValue = ((GlobalData.ComboBoxRange)paramEvent.DisplayList[0]).displayText;
                        paramEvent.XmlInnerText = ((GlobalData.ComboBoxRange)paramEvent.DisplayList[0]).xmlText;
                    }
                }
                else if (newXmlValue == "Analog Inputs" || newXmlValue == "Pulse Counters")
                {
                    // Analog inputs and pulse counters default to polling cycle 1, Event and Mode
                    // False, and scale 1.
                    if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                    {
                        paramPollingCycle.CellValue = "1";
                        paramPollingCycle.XmlInnerText = "1";
                        paramEvent.CellValue = ((GlobalData.ComboBoxRange)paramEvent.DisplayList[0]).displayText;
                        paramEvent.XmlInnerText = ((GlobalData.ComboBoxRange)paramEvent.DisplayList[0]).xmlText;
                        paramMode.CellValue = ((GlobalData.ComboBoxRange)paramMode.DisplayList[0]).displayText;
                        paramMode.XmlInnerText = ((GlobalData.ComboBoxRange)paramMode.DisplayList[0]).xmlText;
                        paramScale.XmlInnerText = paramScale.CellValue = "1";
                    }
                }
                else if (newXmlValue == "Single Commands" || newXmlValue == "Double Commands")
                {
                    // Commands disable every dependent cell except function type, in every mode.
                    paramFormat.IsCellEnabled = paramScale.IsCellEnabled = paramPollingCycle.IsCellEnabled = paramEvent.IsCellEnabled = paramMode.IsCellEnabled = false;                    
                }
                else if (newXmlValue == "Analog Outputs")
                {
                    (paramPollingCycle.IsCellEnabled) = (false);
                    // Analog outputs have no polling cycle; on a user change Mode defaults to
                    // False and scale to 1.
                    if (mode != GlobalData.UpdateType.LOAD && mode != GlobalData.UpdateType.MODIFY)
                    {
                        paramMode.CellValue = ((GlobalData.ComboBoxRange)paramMode.DisplayList[0]).displayText;
                        paramMode.XmlInnerText = ((GlobalData.ComboBoxRange)paramMode.DisplayList[0]).xmlText;
                        paramScale.XmlInnerText = paramScale.CellValue = "1";
                    }
                }
                // All six dependent cells are returned for every object type, so the grid redraws
                // their values and enablement.
                changedParamList.Add(paramFT);
                changedParamList.Add(paramFormat);
                changedParamList.Add(paramScale);
                changedParamList.Add(paramPollingCycle);
                changedParamList.Add(paramEvent);
                changedParamList.Add(paramMode);
            }
            if (param.Key == "FT")
            {
                Parameter paramOT = (Parameter)this.Parameters["OT"];
                Parameter paramFT = (Parameter)this.Parameters["FT"];
                Parameter paramFormat = (Parameter)this.Parameters["FORMAT"];
                // The format list depends on both object and function type. The display text is
                // recomputed from the stored format value so it matches the new list.
                paramFormat.DisplayList = ModbusRTUSlaveRowDataType.GetFormatList(paramOT.XmlInnerText, paramFT.XmlInnerText);
                paramFormat.CellValue = paramFormat.GetDisplayValue(paramFormat.XmlInnerText);
                changedParamList.Add(paramFormat);
            }            
            // Each path that does not throw returns true.
            return true;
        }

        /// <summary>
        /// Fills a row from an auto-map type without going through ModifyParameter. Lists are
        /// rebuilt in the same order as the edit path: object type, then function types, then
        /// formats.
        /// </summary>
        public override void FillAutoMapObject(string type, string nPoints, string startFirst, string startSec)
        {
            Parameter paramObjectType = (Parameter)this.Parameters["OT"];
            Parameter paramFunctionalType = (Parameter)this.Parameters["FT"];
            Parameter paramDataFormat = (Parameter)this.Parameters["FORMAT"];
            Parameter paramStartAddress = (Parameter)this.Parameters["Start"];
            Parameter paramNPoints = (Parameter)this.Parameters["NPOINTS"];
            Parameter paramScale = (Parameter)this.Parameters["SCALE"];
            Parameter paramMode = (Parameter)this.Parameters["MODE"];
            Parameter paramPC = (Parameter)this.Parameters["PC"];
            Parameter paramEvnet = (Parameter)this.Parameters["EVENT"];
            // Entry 0 is the object type and entry 1 the function type; a third entry, when
            // present, is the data format.
            System.Collections.ArrayList autoMapTypeList = ModbusRTUSlaveRowDataType.GetAutoMapTypesList(type);
            paramObjectType.XmlInnerText = paramObjectType.CellValue = Convert.ToString(autoMapTypeList[0]);
            paramFunctionalType.DisplayList = ModbusRTUSlaveRowDataType.GetFunctionTypeList(paramObjectType.XmlInnerText);            
            paramFunctionalType.XmlInnerText = paramFunctionalType.CellValue = Convert.ToString(autoMapTypeList[1]);
            paramDataFormat.DisplayList = ModbusRTUSlaveRowDataType.GetFormatList(paramObjectType.XmlInnerText, paramFunctionalType.XmlInnerText);
            // The format is only set when the auto-map type supplies one.
            if (autoMapTypeList.Count > 2)
            {
                paramDataFormat.XmlInnerText = paramDataFormat.CellValue = Convert.ToString(autoMapTypeList[2]);
                // Some auto-map format names are rewritten to the format labels used here, with
                // display and XML text set separately. For example, "Float (lsw-msw)" keeps that
                // display text but stores "Float 2-Registers(lsw-msw)". Names not listed are kept
                // as given.
                if (Convert.ToString(autoMapTypeList[2]) == "Float (lsw-msw)")
                {
                    paramDataFormat.CellValue = "Float (lsw-msw)";
                    paramDataFormat.XmlInnerText = "Float 2-Registers(lsw-msw)";
                }
                else if (Convert.ToString(autoMapTypeList[2]) == "Signed 32 (msw-lsw)")
                {
                    paramDataFormat.CellValue = "Signed 32 bit(msw-lsw)";
                    paramDataFormat.XmlInnerText = "Signed 32 bit(msw-lsw)";
                }
                else if (Convert.ToString(autoMapTypeList[2]) == "Signed 32 (lsw-msw)")
                {
                    paramDataFormat.CellValue = "Signed 32 bit(lsw-msw)";
                    paramDataFormat.XmlInnerText = "Signed 32 bit(lsw-msw)";
                }
                else if (Convert.ToString(autoMapTypeList[2]) == "Unsigned 32 (msw-lsw)")
                {
                    // For the unsigned formats the display text uses "Unsigned" while the XML text
                    // uses "UnSigned".
                    paramDataFormat.CellValue = "Unsigned 32 bit(msw-lsw)";
                    paramDataFormat.XmlInnerText = "UnSigned 32 bit(msw-lsw)";
                }
                else if (Convert.ToString(autoMapTypeList[2]) == "Unsigned 32 (lsw-msw)")
                {
                    paramDataFormat.CellValue = "Unsigned 32 bit(lsw-msw)";
                    paramDataFormat.XmlInnerText = "UnSigned 32 bit(lsw-msw)";
                }
                else if (Convert.ToString(autoMapTypeList[2]) == "Unsigned Single Register")
                {
                    paramDataFormat.CellValue = "Unsigned Single Register";
                    paramDataFormat.XmlInnerText = "UnSigned Single Register";
                }
            }
            // Start address comes from startFirst and the point count from nPoints, both taken as
            // strings without range checks here.
            paramStartAddress.XmlInnerText = paramStartAddress.CellValue = startFirst;
            paramNPoints.XmlInnerText = paramNPoints.CellValue = nPoints;
            // Applies the same per-type defaults as the object-type branch of ModifyParameter, but
            // always, without clearing values or re-enabling cells first.
            if (paramObjectType.XmlInnerText == "Single Indications" || paramObjectType.XmlInnerText == "Double Indications")
            {
                paramDataFormat.IsCellEnabled = paramScale.IsCellEnabled = paramMode.IsCellEnabled = false;
                paramPC.XmlInnerText = paramPC.CellValue = "1";
                paramEvnet.CellValue = ((GlobalData.ComboBoxRange)paramEvnet.DisplayList[0]).displayText;
                paramEvnet.XmlInnerText = ((GlobalData.ComboBoxRange)paramEvnet.DisplayList[0]).xmlText;
            }
            else if (paramObjectType.XmlInnerText == "Analog Inputs" || paramObjectType.XmlInnerText == "Pulse Counters")
            {
                paramPC.XmlInnerText = paramPC.CellValue = "1";
                paramEvnet.CellValue = ((GlobalData.ComboBoxRange)paramEvnet.DisplayList[0]).displayText;
                paramEvnet.XmlInnerText = ((GlobalData.ComboBoxRange)paramEvnet.DisplayList[0]).xmlText;
                paramMode.CellValue = ((GlobalData.ComboBoxRange)paramMode.DisplayList[0]).displayText;
                paramMode.XmlInnerText = ((GlobalData.ComboBoxRange)paramMode.DisplayList[0]).xmlText;
                paramScale.XmlInnerText = paramScale.CellValue = "1";
            }
            else if (paramObjectType.XmlInnerText == "Single Commands" || paramObjectType.XmlInnerText == "Double Commands")
            {
                paramDataFormat.IsCellEnabled = paramScale.IsCellEnabled = paramPC.IsCellEnabled = paramEvnet.IsCellEnabled = paramMode.IsCellEnabled = false;
            }
            else if (paramObjectType.XmlInnerText == "Analog Outputs")
            {
                // Analog outputs disable the polling cycle and, here, also default Event to its
                // first entry along with Mode False and scale 1.
                paramPC.IsCellEnabled = false;
                paramMode.CellValue = ((GlobalData.ComboBoxRange)paramMode.DisplayList[0]).displayText;
                paramMode.XmlInnerText = ((GlobalData.ComboBoxRange)paramMode.DisplayList[0]).xmlText;
                paramEvnet.CellValue = ((GlobalData.ComboBoxRange)paramEvnet.DisplayList[0]).displayText;
                paramEvnet.XmlInnerText = ((GlobalData.ComboBoxRange)paramEvnet.DisplayList[0]).xmlText;
                paramScale.XmlInnerText = paramScale.CellValue = "1";
            }
        }
    }
}
