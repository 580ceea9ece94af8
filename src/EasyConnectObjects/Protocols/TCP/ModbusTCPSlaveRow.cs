/*
 * Represents one Modbus TCP slave grid row in one of two forms: a profile row, where BasicType is
 * NULL and there is no OFFSET column, or a mapped row, built from a profile row and carrying an
 * OFFSET into that row's points. Both constructors first build the key-to-column table and then
 * create Parameters that read their RowColIndex from it, so that order is required.
 * ModifyParameter cascades single-cell edits to dependent cells. Save assigns element keys, GPC
 * and basic type, and a mapped-row save also claims a range of offsets in the profile row's
 * per-station offset table. FillAutoMapObject fills the same parameters from an auto-map type list
 * without going through ModifyParameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    class ModbusTCPSlaveRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column. GPC, PC and EVENT map to -1, so they have no
        /// visible column even though their parameters exist.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Profile row this mapped row was built from. The profile constructor never sets it, so it
        /// stays null there. Its NPOINTS sets the OFFSET range.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// Highest offset allowed into the profile row, which is its NPOINTS minus one, or 0 when
        /// it has no NPOINTS. It is set in InitializeParameters and refreshed by the mapped Save.
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// Parent station number as an int, used as the key into the profile row's offsetValTable.
        /// It is only assigned when the row has a non-NULL basic type.
        /// </summary>
        private int stationNo;
        Station parentStation;
        /// <summary>
        /// Row number passed to the mapped constructor. A value of 0 means none was given, and the
        /// OFFSET is then picked by getNextOffsetValue instead.
        /// </summary>
        int mRowNum = 0;
        /// <summary>
        /// Offsets this mapped row holds in the profile row's table after its first save. It stays
        /// null until that save succeeds, and a modify save needs it to move the claim.
        /// </summary>
        List<int> claimedOffsets;

        /// <summary>
        /// Profile row constructor. BasicType is set to NULL before the init calls, which is what
        /// leaves out the OFFSET column and parameter.
        /// </summary>
        public ModbusTCPSlaveRow(Station parent)
            : base()
        {
            this.ProtocolType = ProtocolList.getProtocol("Modbus_TCP_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("Modbus_TCP_Slave");
            this.BasicType = GlobalData.BasicTypes.NULL;
            this.IsProfileRow = true;
            this.ElementType = GlobalData.ElementType.ProfileRow;
            parentStation = parent;

            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Mapped row constructor. The fields are assigned before the init calls because
        /// InitializeParameters reads parentStation, mapFromRow and mRowNum; mapFrom must be
        /// non-null whenever basicType is not NULL.
        /// </summary>
        public ModbusTCPSlaveRow(Station parent, GlobalData.BasicTypes basicType, Row mapFrom, int mapRowNum)
            : base()
        {
            this.ProtocolType = ProtocolList.getProtocol("Modbus_TCP_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("Modbus_TCP_Slave");
            this.BasicType = basicType;
            this.IsProfileRow = false;
            parentStation = parent;
            this.ElementType = GlobalData.ElementType.MappedRow;
            this.mapFromRow = mapFrom;
            mRowNum = mapRowNum;

            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Builds the column order. OFFSET is inserted after Start only for mapped rows, so NPOINTS
        /// is column 4 on a profile row and 5 on a mapped row, and Comments is 7 or 8.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();

            int iIndex = 0;
            this.rowColIndexTable.Add("OT", iIndex++);
            this.rowColIndexTable.Add("FT", iIndex++);
            this.rowColIndexTable.Add("FORMAT", iIndex++);
            this.rowColIndexTable.Add("Start", iIndex++);

            if (this.BasicType != GlobalData.BasicTypes.NULL)
            {
                this.rowColIndexTable.Add("OFFSET", iIndex++);
            }

            this.rowColIndexTable.Add("NPOINTS", iIndex++);
            this.rowColIndexTable.Add("SCALE", iIndex++);
            this.rowColIndexTable.Add("MODE", iIndex++);
            this.rowColIndexTable.Add("Comments", iIndex++);

            // These keys still get entries so that the RowColIndex lookups in InitializeParameters
            // succeed; -1 marks them as having no column.
            this.rowColIndexTable.Add("GPC", -1);
            this.rowColIndexTable.Add("PC", -1);
            this.rowColIndexTable.Add("EVENT", -1);

        }

        /// <summary>
        /// Creates every parameter, with XmlIndex following XML order from 0 to 10 independently of
        /// the grid column. For example, PC has XmlIndex 6 but column -1, and OFFSET gets no
        /// XmlIndex or XmlNodeName at all.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Profile rows offer every object type. Mapped rows get a list filtered by their basic
            // type, so a mapping can only pick compatible types.
            param.DisplayList = this.IsProfileRow == true ? ModbusTCPSlaveRowDataType.GetRowDataTypeList() : ModbusTCPSlaveRowDataType.GetRowDataTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FT";
            param.CellValue = string.Empty;
            // The FT choices start empty and are filled once OT is known, either in
            // ModifyParameter or in FillAutoMapObject.
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FORMAT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Format";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Start";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The start address is limited to 0–65535.
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Address";
            param.XmlInnerText = string.Empty;
            // Start and NPOINTS are the only parameters given a Type XML attribute, marked key1
            // and key2.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            if (this.BasicType != GlobalData.BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;

                // Kept in a field because the mapped Save uses it as the offset table key.
                stationNo = Convert.ToInt32(this.parentStation.StationNo);
                int mapFromNpoints;
                Parameter mapFromRowNPoints;
                // OFFSET's upper bound is the profile row's NPOINTS minus one. For example,
                // NPOINTS 8 allows offsets 0–7; with no NPOINTS the count defaults to 1, so only
                // offset 0 is allowed. An empty NPOINTS text makes Convert.ToInt32 throw a
                // FormatException.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {                    
                    mapFromRowNPoints = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    mapFromNpoints = Convert.ToInt32(mapFromRowNPoints.XmlInnerText);
                }                    
                else
                    mapFromNpoints = 1;                    
                mapFromNpoints--;
                this.maxOffsetValue = mapFromNpoints;
                
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, mapFromNpoints));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a row number, the default offset is its distance from the profile row:
                // mRowNum 12 and profile RowNumber 10 give offset 2. Without one,
                // getNextOffsetValue picks a value from mapFromRow for this station.
                if (this.mRowNum != 0)
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                else
                    param.XmlInnerText = param.CellValue = Convert.ToString(this.getNextOffsetValue(this.mapFromRow, Convert.ToInt32(this.parentStation.StationNo)));
                param.RowColIndex = this.rowColIndexTable[param.Key];
                this.Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The point count is 1–65535, so a row never covers zero points.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCALE";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("100"));
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("0.1"));
            param.DisplayList.Add(new ComboBoxRange("0.01"));
            param.DisplayList.Add(new ComboBoxRange("0.001"));
            param.DisplayList.Add(new ComboBoxRange("0.0001"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // The polling cycle range reaches 4294967295, the largest unsigned 32-bit value.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Polling Cycle";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // EVENT and MODE show False/True and store 0/1. Entry 0 (False) is the default that
            // ModifyParameter and FillAutoMapObject apply.
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "MODE";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Enable Register in Combination";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // GPC is read-only and has no header. Its value is recomputed on every Save from OT,
            // FT and FORMAT.
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

        }

        /// <summary>
        /// Saves the profile row
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Once mapped rows exist, an OT change may not move the row to another basic type. The
            // check compares the stored BasicType with the type derived from the new OT, so it
            // must run before BasicType is overwritten below.
            if (isModify && this.MappedRows.Count > 0 && this.BasicType != ModbusTCPSlaveRowDataType.GetBasicType(((Parameter)this.Parameters["OT"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }

            Parameter OTparam = ((Parameter)this.Parameters["OT"]);
            Parameter FTparam = ((Parameter)this.Parameters["FT"]);
            Parameter FORMATparam = ((Parameter)this.Parameters["FORMAT"]);
            Parameter GPCparam = ((Parameter)this.Parameters["GPC"]);

            // Recomputed on every save, so a GPC value always reflects the current OT, FT and
            // FORMAT.
            GPCparam.XmlInnerText = ModbusTCPSlaveRowDataType.GetGpcNumber(OTparam.XmlInnerText, FTparam.XmlInnerText, FORMATparam.XmlInnerText);

            this.BasicType = ModbusTCPSlaveRowDataType.GetBasicType(OTparam.XmlInnerText);

            // Only on first save does the row get an element key from the parent's device ID and
            // join the parent's ChildList. A modify keeps both.
            if (!isModify)
            {
                string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }

            // The number and name are refreshed on every save, so a moved row is renamed: rowNo 3
            // gives "Row3".
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }



        /// <summary>
        /// Saves the mapped row
        /// </summary>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {
            // Same GPC and basic-type derivation as the profile Save, done before any range
            // checks.
            Parameter OTparam = ((Parameter)this.Parameters["OT"]);
            Parameter FTparam = ((Parameter)this.Parameters["FT"]);
            Parameter FORMATparam = ((Parameter)this.Parameters["FORMAT"]);
            Parameter GPCparam = ((Parameter)this.Parameters["GPC"]);
            GPCparam.XmlInnerText = ModbusTCPSlaveRowDataType.GetGpcNumber(OTparam.XmlInnerText, FTparam.XmlInnerText, FORMATparam.XmlInnerText);

            this.BasicType = ModbusTCPSlaveRowDataType.GetBasicType(OTparam.XmlInnerText);

            
            // OFFSET exists only on rows built with a non-NULL basic type, so this Save relies on
            // the mapped constructor having been used that way.
            Parameter offsetParam = ((Parameter)this.Parameters["OFFSET"]);
            Parameter npointsParam = ((Parameter)this.Parameters["NPOINTS"]);

            // Re-reads the profile row's NPOINTS in case it changed after construction. Without
            // NPOINTS, the value from construction stays.
            if (mapFromRow.Parameters.Contains("NPOINTS"))
            {                
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            

            // The last point covered is offset + NPOINTS − 1. With profile NPOINTS 10 the maximum
            // is 9: offset 6 with 4 points ends at 9 and passes, but with 5 points it ends at 10
            // and throws.
            int iOffsetVal = Convert.ToInt32(offsetParam.CellValue);
            if (iOffsetVal + Convert.ToInt32(npointsParam.CellValue)-1 <= this.maxOffsetValue)
            {
                
                // Offsets are claimed on first save; a modify re-checks the range above and swaps
                // this row's earlier offsets for the new range in the offset table.
                if (!isModify)
                {
                    this.RowNumber = rowNo;
                    string deviceID = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                    this.Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);

                    this.MapFrom = row;
                    
                    List<int> mappedOffsets;

                    // A row not yet in the profile's MappedRows is registered, then claims offsets
                    // iOffsetVal through iOffsetVal + NPOINTS − 1 for this station.
                    if (!row.MappedRows.Contains(this))
                    {
                        row.MappedRows.Add(this);

                        // This is the first mapping for this station, so nothing can clash and the
                        // whole range is stored as a new list.
                        if (!row.offsetValTable.ContainsKey(stationNo))
                        {
                            mappedOffsets = new List<int>();
                            for (int j = iOffsetVal; j < Convert.ToInt32(npointsParam.CellValue) + iOffsetVal; j++)
                            {
                                mappedOffsets.Add(j);
                            }
                            row.offsetValTable.Add(stationNo, mappedOffsets);
                        }
                        else
                        {
                            // Each point is checked against the station's claimed offsets. On the
                            // first clash the row is detached from the parent and the profile row
                            // before throwing. The table is left unchanged because AddRange runs
                            // only after every point passes.
                            mappedOffsets = new List<int>();
                            for (int j = iOffsetVal; j < Convert.ToInt32(npointsParam.CellValue) + iOffsetVal; j++)
                            {
                                if (row.offsetValTable[stationNo].Contains(j))
                                {
                                    parent.ChildList.Remove(this);
                                    row.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                else
                                {
                                    mappedOffsets.Add(j);
                                }
                            }
                            row.offsetValTable[stationNo].AddRange(mappedOffsets);
                        }
                    }
                    else
                    {                       
                        // The row is already in MappedRows. This branch reads the station's entry
                        // directly, so that entry must exist, and it applies the same clash check
                        // and detach-on-clash as above.
                        mappedOffsets = new List<int>();
                        for (int j = iOffsetVal; j < Convert.ToInt32(npointsParam.CellValue) + iOffsetVal; j++)
                        {
                            if (row.offsetValTable[stationNo].Contains(j))
                            {
                                parent.ChildList.Remove(this);
                                row.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                            {
                                mappedOffsets.Add(j);
                            }
                        }
                        row.offsetValTable[stationNo].AddRange(mappedOffsets);
                    }
                    // A copy is kept so that a later modify knows exactly which offsets this row
                    // owns.
                    claimedOffsets = new List<int>(mappedOffsets);
                }
                else if (claimedOffsets != null && row.offsetValTable.ContainsKey(stationNo))
                {
                    // The old claim is passed with the same half-open bounds the first-save loops
                    // use: offset 2 with 3 points passes 2 and 5. The returned list becomes the
                    // new claim. Rows never saved, or stations without an entry, leave the table
                    // as it is.
                    claimedOffsets = row.MoveMappedOffsets(stationNo, claimedOffsets, iOffsetVal, Convert.ToInt32(npointsParam.CellValue) + iOffsetVal);
                }
            }
            else
            {
                // Reached when the requested range runs past the profile row's last point.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Applies one cell edit and always returns true. changedParamList collects the other
        /// parameters the edit touched, so the caller gets their updated state.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            #region Check NPOINTS
            string currValue = string.Empty;
            if (param.Key == "NPOINTS")
            {
                // InitializeParameters in this class creates no NAME parameter, so this block only
                // runs when NAME was added elsewhere; the null check skips it otherwise.
                Parameter nameParam = (Parameter)this.Parameters["NAME"];

                if (nameParam != null)
                {
                    nameParam.IsCellEnabled = true;
                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(nameParam.XmlInnerText))
                            nameParam.CellValue = nameParam.XmlInnerText = this.generateDefLogicName(this.parentStation);
                    }
                    // Outside LOAD and MODIFY, and only once a name exists, blank old or new
                    // counts become "1" before updateLogicName receives both. A change from 1 to 4
                    // passes 1 and 4.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && string.IsNullOrEmpty(nameParam.XmlInnerText) == false)
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        currValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        nameParam.CellValue = nameParam.XmlInnerText = this.updateLogicName(nameParam.XmlInnerText, Convert.ToInt32(currValue), Convert.ToInt32(newXmlValue), this.parentStation);
                    }
                    changedParamList.Add(nameParam);
                }
            }
            #endregion
            // The new value is stored for every key. For NPOINTS this repeats the write made
            // inside the block above.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;




            #region Check OT Type
            if (param.Key == "OT")
            {
                Parameter FTparam = ((Parameter)this.Parameters["FT"]);
                Parameter FORMATparam = ((Parameter)this.Parameters["FORMAT"]);
                Parameter SCALEparam = ((Parameter)this.Parameters["SCALE"]);
                Parameter PCparam = ((Parameter)this.Parameters["PC"]);
                Parameter EVENTparam = ((Parameter)this.Parameters["EVENT"]);
                Parameter MODEparam = ((Parameter)this.Parameters["MODE"]);

                // The FT choices depend on OT, so this list is rebuilt even during LOAD and
                // MODIFY.
                FTparam.DisplayList = ModbusTCPSlaveRowDataType.GetFunctionTypeList(newXmlValue);

                // In interactive edits, changing OT clears and re-enables every dependent cell
                // before the type branch below applies defaults. During LOAD and MODIFY the stored
                // values stay, and only enable states and the FT list change.
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    SCALEparam.IsCellEnabled = FORMATparam.IsCellEnabled = PCparam.IsCellEnabled = EVENTparam.IsCellEnabled = MODEparam.IsCellEnabled = true;
                    SCALEparam.CellValue = FTparam.CellValue = PCparam.CellValue = EVENTparam.CellValue = FORMATparam.CellValue = MODEparam.CellValue =
                    SCALEparam.XmlInnerText = PCparam.XmlInnerText = EVENTparam.XmlInnerText = FTparam.XmlInnerText = FORMATparam.XmlInnerText = MODEparam.XmlInnerText = string.Empty;
                }
                // Indications disable FORMAT, SCALE and MODE, and default the polling cycle to 1
                // and EVENT to False.
                if (newXmlValue == "Single Indications" || newXmlValue == "Double Indications")
                {
                    FORMATparam.IsCellEnabled = SCALEparam.IsCellEnabled = MODEparam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        PCparam.CellValue = PCparam.XmlInnerText = "1";
                        EVENTparam.CellValue = ((ComboBoxRange)EVENTparam.DisplayList[0]).displayText;
                        EVENTparam.XmlInnerText = ((ComboBoxRange)EVENTparam.DisplayList[0]).xmlText;
                    }
                }
                else if (newXmlValue == "Analog Inputs" || newXmlValue == "Pulse Counters")
                {
                    // Analog inputs and pulse counters default the polling cycle to 1, EVENT and
                    // MODE to False, and scale to "1".
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        PCparam.CellValue = PCparam.XmlInnerText = "1";
                        EVENTparam.CellValue = ((ComboBoxRange)EVENTparam.DisplayList[0]).displayText;
                        EVENTparam.XmlInnerText = ((ComboBoxRange)EVENTparam.DisplayList[0]).xmlText;
                        MODEparam.CellValue = ((ComboBoxRange)MODEparam.DisplayList[0]).displayText;
                        MODEparam.XmlInnerText = ((ComboBoxRange)MODEparam.DisplayList[0]).xmlText;
                        SCALEparam.CellValue = SCALEparam.XmlInnerText = "1";
                    }
                }
                else if (newXmlValue == "Single Commands" || newXmlValue == "Double Commands")
                {
                    // Commands disable all five dependent cells and set no defaults, so they stay
                    // blank after the clear above.
                    SCALEparam.IsCellEnabled = FORMATparam.IsCellEnabled = PCparam.IsCellEnabled = EVENTparam.IsCellEnabled = MODEparam.IsCellEnabled = false;
                }
                else if (newXmlValue == "Analog Outputs")
                {
                    // Analog outputs disable only the polling cycle. MODE and SCALE get defaults,
                    // but EVENT stays blank here, unlike in FillAutoMapObject.
                    PCparam.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        MODEparam.CellValue = ((ComboBoxRange)MODEparam.DisplayList[0]).displayText;
                        MODEparam.XmlInnerText = ((ComboBoxRange)MODEparam.DisplayList[0]).xmlText;
                        SCALEparam.CellValue = SCALEparam.XmlInnerText = "1";
                    }
                }
                // All six dependents are reported whatever the object type, including types
                // matching no branch, which only got the FT list and the clear.
                changedParamList.Add(FTparam);
                changedParamList.Add(FORMATparam);
                changedParamList.Add(SCALEparam);
                changedParamList.Add(PCparam);
                changedParamList.Add(EVENTparam);
                changedParamList.Add(MODEparam);
            }
            #endregion

            if (param.Key == "FT")
            {
                Parameter OTparam = ((Parameter)this.Parameters["OT"]);
                Parameter FTparam = ((Parameter)this.Parameters["FT"]);
                Parameter FORMATparam = ((Parameter)this.Parameters["FORMAT"]);

                // An FT change rebuilds the FORMAT choices from OT and FT, then re-derives the
                // format's display text from its stored XML value against the new list.
                FORMATparam.DisplayList = ModbusTCPSlaveRowDataType.GetFormatList(OTparam.XmlInnerText, FTparam.XmlInnerText);
                FORMATparam.CellValue = FORMATparam.GetDisplayValue(FORMATparam.XmlInnerText);

                changedParamList.Add(FORMATparam);
            }

            return true;
        }



        /// <summary>
        /// Fills the row from GetAutoMapTypesList: entry 0 is OT, entry 1 is FT, and an optional
        /// entry 2 is the format. The FT list must be built before FT is set, and the FORMAT list
        /// needs both.
        /// </summary>
        public override void FillAutoMapObject(string type, string nPoints, string startFirst, string startSec)
        {
            Parameter OTparam = ((Parameter)this.Parameters["OT"]);
            Parameter FTparam = ((Parameter)this.Parameters["FT"]);
            Parameter FORMATparam = ((Parameter)this.Parameters["FORMAT"]);
            Parameter StartParam = ((Parameter)this.Parameters["Start"]);
            Parameter NPOINTSparam = ((Parameter)this.Parameters["NPOINTS"]);
            Parameter SCALEparam = ((Parameter)this.Parameters["SCALE"]);
            Parameter MODEparam = ((Parameter)this.Parameters["MODE"]);
            Parameter PCparam = ((Parameter)this.Parameters["PC"]);
            Parameter EVENTparam = ((Parameter)this.Parameters["EVENT"]);

            System.Collections.ArrayList list = ModbusTCPSlaveRowDataType.GetAutoMapTypesList(type);
            OTparam.XmlInnerText = OTparam.CellValue = Convert.ToString(list[0]);
            FTparam.DisplayList = ModbusTCPSlaveRowDataType.GetFunctionTypeList(OTparam.XmlInnerText);
            FTparam.XmlInnerText = FTparam.CellValue = Convert.ToString(list[1]);
            FORMATparam.DisplayList = ModbusTCPSlaveRowDataType.GetFormatList(OTparam.XmlInnerText, FTparam.XmlInnerText);
            if (list.Count > 2)
            {
                FORMATparam.XmlInnerText = FORMATparam.CellValue = Convert.ToString(list[2]);
                // Translates short auto-map format names into separate display and stored texts.
                // For example, "Unsigned 32 (msw-lsw)" shows "Unsigned 32 bit(msw-lsw)" but stores
                // "UnSigned 32 bit(msw-lsw)". Names matching no case keep the given text for both.
                if (Convert.ToString(list[2]) == "Float (lsw-msw)")
                {
                    FORMATparam.CellValue = "Float (lsw-msw)";
                    FORMATparam.XmlInnerText = "Float 2-Registers(lsw-msw)";
                }
                else if (Convert.ToString(list[2]) == "Signed 32 (msw-lsw)")
                {
                    FORMATparam.CellValue = "Signed 32 bit(msw-lsw)";
                    FORMATparam.XmlInnerText = "Signed 32 bit(msw-lsw)";
                }
                else if (Convert.ToString(list[2]) == "Signed 32 (lsw-msw)")
                {
                    FORMATparam.CellValue = "Signed 32 bit(lsw-msw)";
                    FORMATparam.XmlInnerText = "Signed 32 bit(lsw-msw)";
                }
                else if (Convert.ToString(list[2]) == "Unsigned 32 (msw-lsw)")
                {
                    FORMATparam.CellValue = "Unsigned 32 bit(msw-lsw)";
                    FORMATparam.XmlInnerText = "UnSigned 32 bit(msw-lsw)";
                }
                else if (Convert.ToString(list[2]) == "Unsigned 32 (lsw-msw)")
                {
                    FORMATparam.CellValue = "Unsigned 32 bit(lsw-msw)";
                    FORMATparam.XmlInnerText = "UnSigned 32 bit(lsw-msw)";
                }
                else if (Convert.ToString(list[2]) == "Unsigned Single Register")
                {
                    FORMATparam.CellValue = "Unsigned Single Register";
                    FORMATparam.XmlInnerText = "UnSigned Single Register";
                }
            }
            // Written directly rather than through ModifyParameter, so no NAME update or value
            // clearing happens here.
            StartParam.XmlInnerText = StartParam.CellValue = startFirst;
            NPOINTSparam.XmlInnerText = NPOINTSparam.CellValue = nPoints;

            // Applies the same per-type defaults as an interactive OT edit, with no prior clear
            // and no mode check. Analog Outputs additionally set EVENT to False here.
            if (OTparam.XmlInnerText == "Single Indications" || OTparam.XmlInnerText == "Double Indications")
            {
                FORMATparam.IsCellEnabled = SCALEparam.IsCellEnabled = MODEparam.IsCellEnabled = false;
                PCparam.XmlInnerText = PCparam.CellValue = "1";
                EVENTparam.CellValue = ((ComboBoxRange)EVENTparam.DisplayList[0]).displayText;
                EVENTparam.XmlInnerText = ((ComboBoxRange)EVENTparam.DisplayList[0]).xmlText;
            }
            else if (OTparam.XmlInnerText == "Analog Inputs" || OTparam.XmlInnerText == "Pulse Counters")
            {
                PCparam.XmlInnerText = PCparam.CellValue = "1";
                EVENTparam.CellValue = ((ComboBoxRange)EVENTparam.DisplayList[0]).displayText;
                EVENTparam.XmlInnerText = ((ComboBoxRange)EVENTparam.DisplayList[0]).xmlText;
                MODEparam.CellValue = ((ComboBoxRange)MODEparam.DisplayList[0]).displayText;
                MODEparam.XmlInnerText = ((ComboBoxRange)MODEparam.DisplayList[0]).xmlText;
                SCALEparam.XmlInnerText = SCALEparam.CellValue = "1";
            }
            else if (OTparam.XmlInnerText == "Single Commands" || OTparam.XmlInnerText == "Double Commands")
            {
                SCALEparam.IsCellEnabled = FORMATparam.IsCellEnabled = PCparam.IsCellEnabled = EVENTparam.IsCellEnabled = MODEparam.IsCellEnabled = false;
            }
            else if (OTparam.XmlInnerText == "Analog Outputs")
            {
                PCparam.IsCellEnabled = false;
                MODEparam.CellValue = ((ComboBoxRange)MODEparam.DisplayList[0]).displayText;
                MODEparam.XmlInnerText = ((ComboBoxRange)MODEparam.DisplayList[0]).xmlText;
                EVENTparam.CellValue = ((ComboBoxRange)EVENTparam.DisplayList[0]).displayText;
                EVENTparam.XmlInnerText = ((ComboBoxRange)EVENTparam.DisplayList[0]).xmlText;
                SCALEparam.XmlInnerText = SCALEparam.CellValue = "1";
            }
        }

    }
}
