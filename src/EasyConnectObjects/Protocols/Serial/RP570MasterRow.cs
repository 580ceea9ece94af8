/*
 * Holds one RP570 master configuration line as keyed Parameter objects, each bound to a grid
 * column and an XML node. A profile row (first constructor) describes object type, function type,
 * block number, bit range and object count, and derives its number of points from them. A mapped
 * row (second constructor) also carries an OFFSET into the points of a source profile row.
 * ModifyParameter enables, disables and resets dependent cells as OT, FT and addressing values
 * change, and FillImportingRowValues applies the same rules to one imported line. The Save
 * overloads derive GPC and basic type from OT and FT, attach the row to its parent, and for mapped
 * rows reserve the offset range in the source row's per-station offset table.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Grid row of the RP570 master protocol; the constructor used makes it a profile row or a
    /// mapped row, which decides its column layout, its OT choices and whether it has an OFFSET.
    /// </summary>
    class RP570MasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column index; the layout differs by row kind, e.g.
        /// NPOINTS is column 6 in a profile row and 7 in a mapped row.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Station the row belongs to; its StationNo keys the source row's offset table, and the
        /// station is passed to the logic-name helpers and to the import of common values.
        /// </summary>
        private Station parentStation;
        /// <summary>
        /// Source profile row of a mapped row, left null for profile rows; its NPOINTS bounds the
        /// offset range and its offsetValTable records which offsets are taken per station.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset a mapped row may reach, the source row's NPOINTS minus one; set in
        /// InitializeParameters and re-read from the source's current NPOINTS in the mapped Save.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Station number, parsed in InitializeParameters only when the row has an OFFSET
        /// parameter; it stays 0 for profile rows.
        /// </summary>
        private int stationNo;
        /// <summary>
        /// Row number passed to the mapped constructor; when nonzero the initial offset is derived
        /// from it rather than from getNextOffsetValue.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offsets this mapped row entered into the source's offset table on insert; null until
        /// then, and the modify branch of the mapped Save only moves offsets when it is set.
        /// </summary>
        private List<int> claimedOffsets;

        /// <summary>
        /// Builds a profile row; isDiagPoint makes InitializeParameters fill the fixed diagnostic
        /// values.
        /// </summary>
        public RP570MasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            // Protocol type and name are looked up under the same RP570_Master key in both
            // constructors.
            ProtocolType = GlobalData.ProtocolList.getProtocol("RP570_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("RP570_Master");
            // BasicType must be NULL before the column table and parameters are built: that keeps
            // OFFSET out and lets OT list every data type.
            BasicType = GlobalData.BasicTypes.NULL;
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = GlobalData.ElementType.ProfileRow;
            this.parentStation = pStation;
            // Column table first, because InitializeParameters reads it for every parameter's
            // RowColIndex.
            InitRowColIndexTable();
            InitializeParameters();
        }

        // for mapped rows
        public RP570MasterRow(Station parent, GlobalData.BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            // Builds a mapped row from mapFrom. BasicType is assigned before InitRowColIndexTable
            // and InitializeParameters because both test it: a non-NULL type adds the OFFSET
            // column and restricts the OT choices to that type. mapRowNum, when nonzero, fixes the
            // initial offset relative to mapFrom's row number.
            ProtocolType = GlobalData.ProtocolList.getProtocol("RP570_Master");
            ProtocolName = GlobalData.ProtocolList.getProtocolName("RP570_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = GlobalData.ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Assigns consecutive column indexes in display order: for a profile row OT 0, FT 1,
        /// BOINUM 2, STARTBIT 3, STOPBIT 4, NOBJECTS 5, NPOINTS 6, PRIORITY 7, DBAND 8, SELREQ 9,
        /// Comments 10. With OFFSET at 6 every later key moves up one, Comments ending at 11. GPC
        /// and DIAG get -1, outside the numbered sequence.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            this.rowColIndexTable.Add("OT", index++);
            this.rowColIndexTable.Add("FT", index++);
            this.rowColIndexTable.Add("BOINUM", index++);
            this.rowColIndexTable.Add("STARTBIT", index++);
            this.rowColIndexTable.Add("STOPBIT", index++);
            this.rowColIndexTable.Add("NOBJECTS", index++);

            // OFFSET sits right after NOBJECTS only for rows with a basic type, which only the
            // mapped constructor sets.
            if (BasicType != GlobalData.BasicTypes.NULL)
            {
                this.rowColIndexTable.Add("OFFSET", index++);
            }

            this.rowColIndexTable.Add("NPOINTS", index++);
            this.rowColIndexTable.Add("PRIORITY", index++);
            this.rowColIndexTable.Add("DBAND", index++);
            this.rowColIndexTable.Add("SELREQ", index++);
            this.rowColIndexTable.Add("Comments", index++);
            this.rowColIndexTable.Add("GPC", -1);
            this.rowColIndexTable.Add("DIAG", -1);
        
        }

        /// <summary>
        /// Creates every Parameter in a fixed order and stores it under its key. RowColIndex comes
        /// from rowColIndexTable while XmlIndex is a separate order (OT 0, FT 1, BOINUM 2, NPOINTS
        /// 3, DIAG 4, STARTBIT 5, STOPBIT 6, NOBJECTS 7, PRIORITY 8, Comments 9, GPC 10, DBAND 11,
        /// SELREQ 12), so grid and XML orders differ. Range entries in DisplayList bound text
        /// cells, e.g. block 1 to 255 and bits 1 to 16. Ends by filling diagnostic defaults or
        /// taking DIAG out of the XML order.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            // Profile rows offer every object type; a mapped row only offers types that match its
            // basic type.
            param.DisplayList = IsProfileRow ? RP570MasterRowDataType.GetRowDataTypeList() : RP570MasterRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
                      
            param = new Parameter();
            param.Key = "FT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
          
            param = new Parameter();
            param.Key = "BOINUM";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Block/Object/Ident Number";
            param.XmlInnerText = param.CellValue;
            // The XML Type attributes key1 to key4 go to BOINUM, NOBJECTS, STARTBIT and STOPBIT
            // respectively.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Only mapped rows get OFFSET; its permitted range is 0 up to the source row's NPOINTS
            // minus one.
            if (BasicType != GlobalData.BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                // Kept for the mapped Save, where it keys the source row's offsetValTable.
                stationNo = Convert.ToInt32(this.parentStation.StationNo);
                int max;
                // The source row's NPOINTS is used when present; otherwise the count is taken as
                // 1.
                if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter dependParam = (Parameter)this.mapFromRow.Parameters["NPOINTS"];
                    max = Convert.ToInt32(dependParam.XmlInnerText);
                }
                else
                {
                    max = 1;
                }
                // Turns the count into the highest zero-based offset: source NPOINTS 8 gives max 7
                // and the range 0..7; without NPOINTS the range is 0..0.
                max--;
                maxOffsetValue = max;
                param.IsHeading = false;
                param.DisplayList.Add(new GlobalData.TextBoxRange(0, max));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a target row number the offset is its distance from the source row, e.g.
                // mapRowNum 7 and source RowNumber 5 give offset 2; otherwise getNextOffsetValue
                // chooses it from the source row and the station number.
                if (this.mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = System.Convert.ToString(this.mRowNum - this.mapFromRow.RowNumber);
                }
                else 
                {
                    param.XmlInnerText = param.CellValue = System.Convert.ToString(this.getNextOffsetValue(this.mapFromRow, Convert.ToInt32(this.parentStation.StationNo)));
                }

                param.RowColIndex = rowColIndexTable[param.Key];

                this.Parameters.Add(param.Key, param);
            }

            // NPOINTS is overwritten from the addressing fields by ModifyParameter and
            // FillImportingRowValues rather than typed in.
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of points";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Disabled and untitled; only a diagnostic row keeps it in the XML, with value 1 at
            // XmlIndex 4.
            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STARTBIT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 16));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start of Bit Number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STOPBIT";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 16));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "End of Bit Number";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NOBJECTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(1, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Blocks/Objects/Idents";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Starts with two choices, 1 and 2&3 (stored as 2); a third choice 3 is added only for
            // Status Indication rows and trimmed again when OT changes or a line is imported.
            param = new Parameter();
            param.Key = "PRIORITY";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("1"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("2&3", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Priority Level";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Holds the number that Save computes from OT and FT; the cell is never enabled.
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new GlobalData.TextBoxRange(0, 100));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Dead Band";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Shown as Disable or Enable, stored as 0 or 1.
            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new GlobalData.ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // A diagnostic row is fixed to Status Indication with Terminal Status, block 1, bits 8
            // to 9, one object, 2 points, priority 1 and GPC 18, and the chosen OT and FT are
            // added to their combo lists. FillImportingRowValues refuses Terminal Status ranges
            // covering both bits 8 and 9 of block 1. Any other row gets DIAG index -1 and an empty
            // value.
            if (IsDiagPoint)
            {
                ((Parameter)this.Parameters["OT"]).CellValue = "Status Indication";
                ((Parameter)this.Parameters["OT"]).XmlInnerText = "Status Indication";
                ((Parameter)this.Parameters["OT"]).DisplayList.Add(new GlobalData.ComboBoxRange("Status Indication"));

                ((Parameter)this.Parameters["FT"]).CellValue = "Terminal Status - TSTA";
                ((Parameter)this.Parameters["FT"]).XmlInnerText = "Terminal Status - TSTA";
                ((Parameter)this.Parameters["FT"]).DisplayList.Add(new GlobalData.ComboBoxRange("Terminal Status - TSTA"));

                ((Parameter)this.Parameters["BOINUM"]).CellValue = "1";
                ((Parameter)this.Parameters["BOINUM"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["NPOINTS"]).CellValue = "2";
                ((Parameter)this.Parameters["NPOINTS"]).XmlInnerText = "2";

                ((Parameter)this.Parameters["STARTBIT"]).CellValue = "8";
                ((Parameter)this.Parameters["STARTBIT"]).XmlInnerText = "8";

                ((Parameter)this.Parameters["STOPBIT"]).CellValue = "9";
                ((Parameter)this.Parameters["STOPBIT"]).XmlInnerText = "9";

                ((Parameter)this.Parameters["NOBJECTS"]).CellValue = "1";
                ((Parameter)this.Parameters["NOBJECTS"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["PRIORITY"]).CellValue = "1";
                ((Parameter)this.Parameters["PRIORITY"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["Comments"]).CellValue = "RTU Diagnostics Indications";
                ((Parameter)this.Parameters["Comments"]).XmlInnerText = "RTU Diagnostics Indications";

                ((Parameter)this.Parameters["GPC"]).CellValue = "18";
                ((Parameter)this.Parameters["GPC"]).XmlInnerText = "18";
            }
            else
            {
                ((Parameter)this.Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)this.Parameters["DIAG"]).XmlInnerText = string.Empty;
            }
        }

        /// <summary>
        /// Saves a profile row: derives GPC from OT and FT, checks and sets the basic type,
        /// attaches the row to its parent on insert, and sets its number and name in both cases.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            Parameter pOT = (Parameter)Parameters["OT"];
            Parameter pFT = (Parameter)Parameters["FT"];
            Parameter pGpc = (Parameter)Parameters["GPC"];
            pGpc.XmlInnerText = RP570MasterRowDataType.GetGpcNumber(pOT.XmlInnerText, pFT.XmlInnerText);
            // On modify, a row that already has mapped rows or children may not change basic type;
            // the exception is thrown before BasicType is updated.
            if (isModify && (MappedRows.Count > 0||ChildList.Count>0)  && this.BasicType != RP570MasterRowDataType.GetBasicType(Convert.ToInt32(pGpc.XmlInnerText)))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }
            this.BasicType = RP570MasterRowDataType.GetBasicType(Convert.ToInt32(pGpc.XmlInnerText));

            if (!isModify)
            {
                // The new key is built from the parent's device ID, the element type and the
                // protocol type, then the row joins parent.ChildList.
                string pKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, pKey);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            // Number and name are set on insert and modify alike, e.g. rowNo 3 gives Row3.
            this.RowNumber = rowNo;
            this.Name = "Row"+rowNo;
        }

        /// <summary>
        /// Saves a mapped row: refreshes GPC and BasicType, checks that the offset range fits in
        /// the source row, then on insert attaches the row and reserves its offsets in
        /// mapFromRow.offsetValTable under this station, or on modify moves the offsets it reserved
        /// earlier. Throws when the range passes the source row's last point or overlaps offsets
        /// already taken.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter pOT = (Parameter)Parameters["OT"];
            Parameter pFT = (Parameter)Parameters["FT"];
            Parameter pGpc = (Parameter)Parameters["GPC"];
            pGpc.XmlInnerText = RP570MasterRowDataType.GetGpcNumber(pOT.XmlInnerText, pFT.XmlInnerText);
            // No basic-type guard here, unlike the profile overload.
            this.BasicType = RP570MasterRowDataType.GetBasicType(Convert.ToInt32(pGpc.XmlInnerText));

            Parameter pOffsetParam = (Parameter)Parameters["OFFSET"];
            Parameter pNoOfPointparam = (Parameter)Parameters["NPOINTS"];

            // Re-reads the limit from the source row's current NPOINTS; without NPOINTS the value
            // from construction stays.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                this.maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            // OFFSET and NPOINTS are read from their display values, CellValue, not the XML text.
            int offset = Convert.ToInt32(pOffsetParam.CellValue);
            // The last offset used is offset + NPOINTS - 1. Example: source NPOINTS 8 gives max 7;
            // offset 5 with 3 points ends at 7 and passes, offset 6 with 3 points ends at 8 and
            // throws the exceeds-limit error.
            if (offset + Convert.ToInt32(pNoOfPointparam.CellValue) - 1 <= maxOffsetValue)
            {
                // When modifying, the new range must not overlap other rows' offsets and replaces
                // the offsets this row recorded before.
                if (!isModify)
                {

                    // Insert path: number, key, name and parent are set before the offsets are
                    // checked.
                    this.RowNumber = rowNo;

                    string pKey = GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, pKey);
                    this.Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);

                    // MapFrom links the row to its source; the MappedRows check keeps it from
                    // being added twice.
                    this.MapFrom = mapFromRow;
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);

                        // First mapped row for this station: its range becomes the station's list
                        // without an overlap check, as no offsets are taken yet. Example: offset 2
                        // with 3 points stores 2, 3, 4.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {

                            List<int> newList = new List<int>();
                            for (int i = offset; i < Convert.ToInt32(pNoOfPointparam.CellValue) + offset; i++)
                            {
                                newList.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, newList);
                        }
                        else
                        {
                            // Later rows collect their range in a separate list that is appended
                            // only after every offset is checked, so a conflict leaves the
                            // station's list as it was; on conflict the row is also taken back out
                            // of parent.ChildList and mapFromRow.MappedRows before the exception.
                            List<int> newList = new List<int>();
                            for (int i = offset; i < Convert.ToInt32(pNoOfPointparam.CellValue) + offset; i++)
                            {

                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                newList.Add(i);
                            }
                            mapFromRow.offsetValTable[stationNo].AddRange(newList);
                        }
                    }
                    else
                    {
                        // Row already registered with the source: the same overlap check runs
                        // against the station's list, which must already exist here for the
                        // indexer to succeed.
                        List<int> newList = new List<int>();
                        for (int i = offset; i < Convert.ToInt32(pNoOfPointparam.CellValue) + offset; i++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            newList.Add(i);
                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(newList);
                    }
                    // Remembers the range just reserved so a later modify knows which offsets
                    // belong to this row.
                    claimedOffsets = new List<int>();
                    for (int i = offset; i < Convert.ToInt32(pNoOfPointparam.CellValue) + offset; i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // MoveMappedOffsets receives the old offsets and the new half-open range from
                    // offset to offset + NPOINTS, and its result becomes the row's new claim.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offset, Convert.ToInt32(pNoOfPointparam.CellValue) + offset);
                }
            }
            else
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Applies one cell edit and fills changedParamList with the other parameters whose value,
        /// list or enabled state it touched. mode sets how much is reset: LOAD keeps stored values
        /// and only adjusts enabled states, INSERT also gives an empty logic name a default, and
        /// other modes reset dependent cells. The edited value is stored in a common step after the
        /// logic and NPOINTS handling, and NPOINTS is rederived whenever an addressing key changes.
        /// Always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            // Logic keys go to the shared logic handler, whose changed parameters are passed on.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            // Parameters["NAME"] may be absent, hence the null check. Outside LOAD and MODIFY the
            // name is shifted from the old to the new point count, e.g. 4 to 6 calls
            // updateLogicName with 4 and 6; an empty old or new count counts as 1.
            if (param.Key == "NPOINTS")
            {
                Parameter nameParam = (Parameter)Parameters["NAME"];
                if (nameParam != null)
                {
                    nameParam.IsCellEnabled = true;
                    if (mode == GlobalData.UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(nameParam.XmlInnerText))
                        {
                            nameParam.CellValue = nameParam.XmlInnerText = generateDefLogicName(this.parentStation);
                        }
                    }

                    if (!(mode == GlobalData.UpdateType.LOAD||mode == GlobalData.UpdateType.MODIFY) && !string.IsNullOrEmpty(nameParam.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        string oldNoOfPoints = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        nameParam.XmlInnerText = nameParam.CellValue = updateLogicName(nameParam.XmlInnerText, Convert.ToInt32(oldNoOfPoints), Convert.ToInt32(newXmlValue),this.parentStation);
                    }
                    changedParamList.Add(nameParam);
                }
            }
            // Common step: every key, including those handled above, stores its display value and
            // XML value here before the dependent rules run.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            // OT change: reloads the FT choices for the new type, restores the two standard
            // priority choices, re-enables dependent cells and then disables and resets those the
            // type does not use.
            if (param.Key == "OT")
            {
                Parameter pType = (Parameter)Parameters["OT"];
                Parameter pArea = (Parameter)Parameters["FT"];
                Parameter pAdd = (Parameter)Parameters["BOINUM"];
                Parameter pLastAdd = (Parameter)Parameters["NOBJECTS"];
                Parameter pStrtBit = (Parameter)Parameters["STARTBIT"];
                Parameter pEndBit = (Parameter)Parameters["STOPBIT"];
                Parameter pPriority = (Parameter)Parameters["PRIORITY"];
                pArea.DisplayList = RP570MasterRowDataType.GetFunctionTypeList(newXmlValue);
                Parameter pDeadBand = (Parameter)Parameters["DBAND"];
                Parameter pSelect = (Parameter)Parameters["SELREQ"];

                Parameter pNoOfPoints = (Parameter)Parameters["NPOINTS"];

                // Drops the extra priority choice 3 that the FT branch adds for Status Indication.
                if (pPriority.DisplayList.Count > 2)
                {
                    pPriority.DisplayList.RemoveAt(2);
                }

                pStrtBit.IsCellEnabled = pEndBit.IsCellEnabled = pArea.IsCellEnabled = true;

                pDeadBand.IsCellEnabled = pSelect.IsCellEnabled = pPriority.IsCellEnabled = true;

                // Outside LOAD, DBAND and SELREQ start again at 0, SELREQ showing its list text
                // for 0.
                if (mode != GlobalData.UpdateType.LOAD)
                {
                    pDeadBand.XmlInnerText = pDeadBand.CellValue = "0";
                    pSelect.XmlInnerText = "0";
                    pSelect.CellValue = pSelect.GetDisplayValue(pSelect.XmlInnerText);
                }
                // Per type: indications have no FT, DBAND or SELREQ; Analog Input has no FT, bits
                // or SELREQ; Digital Input has no bits, DBAND or SELREQ; Pulse Counter has no FT,
                // bits, DBAND or SELREQ; commands and outputs have no bits, PRIORITY or DBAND;
                // Status Indication has no PRIORITY, DBAND or SELREQ. Outside LOAD disabled bits
                // become 0 and an unused FT is emptied.
                if (pType.XmlInnerText == "Single Indication" || pType.XmlInnerText == "Double Indication")
                {
                    pArea.IsCellEnabled = pDeadBand.IsCellEnabled = pSelect.IsCellEnabled = false;
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        pArea.XmlInnerText = pArea.CellValue = string.Empty;
                    }
                }
                else if (pType.XmlInnerText == "Analog Input")
                {
                    pArea.IsCellEnabled = pStrtBit.IsCellEnabled = pEndBit.IsCellEnabled = pSelect.IsCellEnabled = false;
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        pStrtBit.XmlInnerText = pStrtBit.CellValue = "0";
                        pEndBit.XmlInnerText = pEndBit.CellValue = "0";
                        pArea.XmlInnerText = pArea.CellValue = string.Empty;
                    }
                }
                else if (pType.XmlInnerText == "Digital Input")
                {
                    pStrtBit.IsCellEnabled = pEndBit.IsCellEnabled = pDeadBand.IsCellEnabled = pSelect.IsCellEnabled = false;
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        pStrtBit.XmlInnerText = pStrtBit.CellValue = "0";
                        pEndBit.XmlInnerText = pEndBit.CellValue = "0";
                    }
                }
                else if (pType.XmlInnerText == "Pulse Counter")
                {
                    pStrtBit.IsCellEnabled = pArea.IsCellEnabled = pEndBit.IsCellEnabled = pDeadBand.IsCellEnabled = pSelect.IsCellEnabled = false;
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        pStrtBit.XmlInnerText = pStrtBit.CellValue = "0";
                        pEndBit.XmlInnerText = pEndBit.CellValue = "0";
                        pArea.XmlInnerText = pArea.CellValue = string.Empty;
                    }
                }
                else if (pType.XmlInnerText == "Single Commands" || pType.XmlInnerText == "Double Commands" || pType.XmlInnerText == "Digital Output" || pType.XmlInnerText == "Analog Output")
                {
                    pStrtBit.IsCellEnabled = pEndBit.IsCellEnabled = pPriority.IsCellEnabled = pDeadBand.IsCellEnabled = false;
                    if (mode != GlobalData.UpdateType.LOAD)
                    {
                        pStrtBit.XmlInnerText = pStrtBit.CellValue = "0";
                        pEndBit.XmlInnerText = pEndBit.CellValue = "0";
                        pPriority.XmlInnerText = pPriority.CellValue = string.Empty;
                    }
                }
                else if (pType.XmlInnerText == "Status Indication")
                {
                    pPriority.IsCellEnabled = pDeadBand.IsCellEnabled = pSelect.IsCellEnabled = false;
                }

                
                // NPOINTS is always derived, so its cell stays read-only for every type.
                pNoOfPoints.IsCellEnabled = false;

                // Outside LOAD, block and object count are enabled again, and a bit that is
                // enabled but still holds the 0 left by an earlier type is emptied so it must be
                // entered anew; e.g. switching from Analog Input to Single Indication clears both
                // bits.
                if (!(mode == GlobalData.UpdateType.LOAD))
                {
                    pAdd.IsCellEnabled = pLastAdd.IsCellEnabled = true;

                    if (pStrtBit.IsCellEnabled && pStrtBit.XmlInnerText == "0")
                    {
                        pStrtBit.XmlInnerText = pStrtBit.CellValue = string.Empty;
                    }
                    if (pEndBit.IsCellEnabled && pEndBit.XmlInnerText == "0")
                    {
                        pEndBit.XmlInnerText = pEndBit.CellValue = string.Empty;
                    }
                }

                // Logic settings are updated for profile rows only, and here only for these four
                // OT values; for other types the FT branch decides once FT is chosen. The basic
                // type comes from the GPC of OT and the current FT, which outside LOAD was just
                // emptied for these types.
                if (IsProfileRow)
                {
                    if (newXmlValue == "Analog Input" || newXmlValue == "Single Indication" || newXmlValue == "Double Indication" || newXmlValue == "Pulse Counter")
                    {
                        GlobalData.BasicTypes newBasicType = RP570MasterRowDataType.GetBasicType(Convert.ToInt16(RP570MasterRowDataType.GetGpcNumber(newXmlValue, pArea.XmlInnerText)));
                        Parameter pLogicEn = (Parameter)Parameters["LOGICEN"];
                        // Digital and analog input or output types enable logic and get their
                        // logic values; any other basic type forces LOGICEN to 0, shown as
                        // Disable, and passes that through modifyLogicParameters.
                        if (newBasicType == GlobalData.BasicTypes.DIGITAL_OUTPUT || newBasicType == GlobalData.BasicTypes.DIGITAL_INPUT || newBasicType == GlobalData.BasicTypes.ANALOG_OUTPUT || newBasicType == GlobalData.BasicTypes.ANALOG_INPUT)
                        {
                            pLogicEn.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(newBasicType, this, mode));
                        }
                        else
                        {
                            pLogicEn.IsCellEnabled = false;
                            pLogicEn.CellValue = "Disable";
                            pLogicEn.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(pLogicEn, "0", this, mode));
                        }
                        changedParamList.Add(pLogicEn);
                    }
                }

                // Every cell this branch may touch is reported, changed or not.
                changedParamList.Add(pArea);
                changedParamList.Add(pStrtBit);
                changedParamList.Add(pEndBit);
                changedParamList.Add(pDeadBand);
                changedParamList.Add(pPriority);
                changedParamList.Add(pSelect);
                changedParamList.Add(pNoOfPoints);
                changedParamList.Add(pAdd);
                changedParamList.Add(pLastAdd);
                // A row read from file may get its FT before its OT: its rules apply now.
                List<Parameter> ftChanged;
                if (mode == GlobalData.UpdateType.LOAD && pArea.XmlInnerText != string.Empty)
                    ModifyParameter(pArea, pArea.XmlInnerText, out ftChanged, mode);
            }
            // FT change: only Status Indication has per-function rules; the priority choice 3 is
            // added once, when the list holds just the two standard entries.
            if (param.Key == "FT")
            {
                Parameter pType = (Parameter)Parameters["OT"];
                Parameter pArea = (Parameter)Parameters["FT"];
                Parameter pAdd = (Parameter)Parameters["BOINUM"];
                Parameter pStrtBit = (Parameter)Parameters["STARTBIT"];
                Parameter pEndBit = (Parameter)Parameters["STOPBIT"];
                Parameter pLastAdd = (Parameter)Parameters["NOBJECTS"];
                Parameter pPriority = (Parameter)Parameters["PRIORITY"];
                if (pType.XmlInnerText == "Status Indication")
                {
                    pAdd.IsCellEnabled = pStrtBit.IsCellEnabled = true;
                    pLastAdd.IsCellEnabled = pEndBit.IsCellEnabled = true;
                    if (pPriority.DisplayList.Count <= 2)
                    {
                        pPriority.DisplayList.Add(new GlobalData.ComboBoxRange("3"));
                    }

                    // Terminal Status keeps block, bits and object count editable; outside LOAD
                    // priority becomes 1 and leftover 0 bits are emptied.
                    if (pArea.XmlInnerText == "Terminal Status - TSTA")
                    {
                        if (mode != GlobalData.UpdateType.LOAD)
                        {
                            pPriority.XmlInnerText = pPriority.CellValue = "1";
                            if (pStrtBit.IsCellEnabled && pStrtBit.XmlInnerText == "0")
                            {
                                pStrtBit.XmlInnerText = pStrtBit.CellValue = string.Empty;
                            }
                            if (pEndBit.IsCellEnabled && pEndBit.XmlInnerText == "0")
                            {
                                pEndBit.XmlInnerText = pEndBit.CellValue = string.Empty;
                            }
                        }
                    }
                    else if (pArea.XmlInnerText == "Terminal Event - TEV" || pArea.XmlInnerText == "Memory Contents - MCM")
                    {
                        // Terminal Event and Memory Contents use no bits and exactly one object:
                        // outside LOAD bits become 0 and NOBJECTS 1, with priority 1 for TEV and 3
                        // for MCM.
                        pStrtBit.IsCellEnabled = pEndBit.IsCellEnabled = pLastAdd.IsCellEnabled = false;
                        if (mode != GlobalData.UpdateType.LOAD)
                        {
                            pStrtBit.XmlInnerText = pStrtBit.CellValue = "0";
                            pEndBit.XmlInnerText = pEndBit.CellValue = "0";
                            pLastAdd.XmlInnerText = pLastAdd.CellValue = "1";
                        }
                        if (pArea.XmlInnerText == "Terminal Event - TEV")
                        {
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                pPriority.XmlInnerText = pPriority.CellValue = "1";
                            }
                        }
                        else
                        {
                            if (mode != GlobalData.UpdateType.LOAD)
                            {
                                pPriority.XmlInnerText = pPriority.CellValue = "3";
                            }
                        }
                    }

                    else if (pArea.XmlInnerText == "System Message - SYSM")
                    {
                        // System Message fixes every address cell: block 1, bits 0, one object,
                        // priority 3 outside LOAD.
                        pStrtBit.IsCellEnabled = pEndBit.IsCellEnabled = false;
                        pLastAdd.IsCellEnabled = pAdd.IsCellEnabled = false;
                        if (mode != GlobalData.UpdateType.LOAD)
                        {
                            pAdd.XmlInnerText = pAdd.CellValue = "1";
                            pStrtBit.XmlInnerText = pStrtBit.CellValue = "0";
                            pEndBit.XmlInnerText = pEndBit.CellValue = "0";
                            pLastAdd.XmlInnerText = pLastAdd.CellValue = "1";

                            pPriority.XmlInnerText = pPriority.CellValue = "3";
                        }
                    }
                    else if (pArea.XmlInnerText == "Event Record-Fault Distance - ERMFD")
                    {

                        // Fault-distance records use no bits but keep block and object count
                        // editable; outside LOAD priority becomes 3.
                        pStrtBit.IsCellEnabled = pEndBit.IsCellEnabled = false;
                        if (mode != GlobalData.UpdateType.LOAD)
                        {
                            pStrtBit.XmlInnerText = pStrtBit.CellValue = "0";
                            pEndBit.XmlInnerText = pEndBit.CellValue = "0";
                            pPriority.XmlInnerText = pPriority.CellValue = "3";
                        }
                    }
                }
                // Same logic decision as in the OT branch, here using the new FT value; skipped
                // while OT is still empty.
                if (IsProfileRow && pType.XmlInnerText != string.Empty)
                {
                    GlobalData.BasicTypes newBasicType = RP570MasterRowDataType.GetBasicType(Convert.ToInt16(RP570MasterRowDataType.GetGpcNumber(pType.XmlInnerText, newXmlValue)));
                    Parameter pLogicEn = (Parameter)Parameters["LOGICEN"];
                    if (newBasicType == GlobalData.BasicTypes.DIGITAL_OUTPUT || newBasicType == GlobalData.BasicTypes.DIGITAL_INPUT || newBasicType == GlobalData.BasicTypes.ANALOG_OUTPUT || newBasicType == GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        pLogicEn.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(newBasicType, this, mode));
                    }
                    else
                    {
                        pLogicEn.IsCellEnabled = false;
                        pLogicEn.CellValue = "Disable";
                        pLogicEn.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(pLogicEn, "0", this, mode));
                    }
                    changedParamList.Add(pLogicEn);
                }

                changedParamList.Add(pStrtBit);
                changedParamList.Add(pEndBit);
                changedParamList.Add(pAdd);
                changedParamList.Add(pLastAdd);
                changedParamList.Add(pPriority);
            }
            // Any change to an addressing key recomputes NPOINTS, but only once OT, BOINUM, both
            // bits and NOBJECTS are all filled; FT is not required.
            if (param.Key == "OT" || param.Key == "FT" || param.Key == "BOINUM" || 
                param.Key == "STARTBIT" || 
                param.Key == "STOPBIT" || 
                param.Key == "NOBJECTS")
            {
                Parameter pOT = (Parameter)Parameters["OT"];
                Parameter pFT = (Parameter)Parameters["FT"];
                Parameter pBOINUM = (Parameter)Parameters["BOINUM"];
                Parameter pSTARTBIT = (Parameter)Parameters["STARTBIT"];
                Parameter pSTOPBIT = (Parameter)Parameters["STOPBIT"];
                Parameter pNOBJECTS = (Parameter)Parameters["NOBJECTS"];
                Parameter pNoOfPoints = (Parameter)Parameters["NPOINTS"];
                Parameter pNAME = (Parameter)Parameters["NAME"];
                // Captured before the recompute so the logic name can be shifted from the old to
                // the new count; an empty count counts as 1.
                string oldNoOfPoints = pNoOfPoints.XmlInnerText;

                if (oldNoOfPoints == string.Empty)
                {
                    oldNoOfPoints = "1";
                }
                if (pOT.XmlInnerText != string.Empty && pBOINUM.XmlInnerText != string.Empty
                    && pSTARTBIT.XmlInnerText != string.Empty && pSTOPBIT.XmlInnerText != string.Empty
                    && pNOBJECTS.XmlInnerText != string.Empty)
                {
                    // Single Indication: one point per bit per object, e.g. bits 3..6 with 2
                    // objects gives 4 × 2 = 8. Double Indication: one point per bit pair with
                    // integer division, e.g. bits 1..5 gives 5 / 2 = 2 per object. Terminal Status
                    // and every other type: one point per object.
                    if (pOT.XmlInnerText == "Single Indication")
                    {
                        pNoOfPoints.XmlInnerText = Convert.ToString((Convert.ToInt32(pSTOPBIT.XmlInnerText) - Convert.ToInt32(pSTARTBIT.XmlInnerText) + 1) * Convert.ToInt32(pNOBJECTS.XmlInnerText));
                    }
                    else if (pOT.XmlInnerText == "Double Indication")
                    {
                        pNoOfPoints.XmlInnerText = Convert.ToString((Convert.ToInt32(pSTOPBIT.XmlInnerText) - Convert.ToInt32(pSTARTBIT.XmlInnerText) + 1) / 2 * Convert.ToInt32(pNOBJECTS.XmlInnerText));
                    }
                    else if (pOT.XmlInnerText == "Status Indication" && pFT.XmlInnerText == "Terminal Status - TSTA")
                    {
                        pNoOfPoints.XmlInnerText = pNOBJECTS.XmlInnerText;
                    }
                    else
                    {
                        if (pNOBJECTS.XmlInnerText.Equals(string.Empty))
                        {
                            pNOBJECTS.XmlInnerText = "1";
                        }
                        pNoOfPoints.XmlInnerText = pNOBJECTS.XmlInnerText;
                    }

                    // A stop bit below the start bit gives a negative count, stored as 0; e.g.
                    // Single Indication bits 6..3 gives 3 - 6 + 1 = -2, saved as 0.
                    if (Convert.ToInt32(pNoOfPoints.XmlInnerText) < 0)
                    {
                        pNoOfPoints.XmlInnerText = "0";
                    }
                    pNoOfPoints.CellValue = pNoOfPoints.XmlInnerText;

                    // Same naming rules as the NPOINTS edit above: INSERT fills an empty name, and
                    // edits other than LOAD and MODIFY rename for the new count.
                    if (pNAME != null)
                    {
                        pNAME.IsCellEnabled = true;
                        if (mode == GlobalData.UpdateType.INSERT)
                        {
                            if (string.IsNullOrEmpty(pNAME.XmlInnerText))
                            {
                                pNAME.CellValue = pNAME.XmlInnerText = generateDefLogicName(this.parentStation);
                            }
                        }
                        
                        if (!(mode == GlobalData.UpdateType.LOAD || mode == GlobalData.UpdateType.MODIFY) && !string.IsNullOrEmpty(pNAME.XmlInnerText))
                        {
                            pNAME.XmlInnerText = pNAME.CellValue = updateLogicName(pNAME.XmlInnerText, Convert.ToInt32(oldNoOfPoints), Convert.ToInt32(pNoOfPoints.XmlInnerText), this.parentStation);
                        }
                        changedParamList.Add(pNAME);
                    }

                    changedParamList.Add(pNoOfPoints);
                }
            }
            return true;
        }

        /// <summary>
        /// Fills obj's parameters from one imported line using the same OT and FT rules as
        /// ModifyParameter. Columns: 0 row number for error texts, 1 OT, 2 FT, 3 block, 4 start
        /// bit, 5 stop bit, 6 object count, 8 priority, 9 dead band, 10 select, 11 comments, 13
        /// name. Column 7 is not read, as NPOINTS is computed. Returns true unless an exception is
        /// thrown.
        /// </summary>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            Parameter pOT = (Parameter)obj.Parameters["OT"];
            Parameter pFT = (Parameter)obj.Parameters["FT"];
            Parameter pBOINUM = (Parameter)obj.Parameters["BOINUM"];
            Parameter pSTARTBIT = (Parameter)obj.Parameters["STARTBIT"];
            Parameter pSTOPBIT = (Parameter)obj.Parameters["STOPBIT"];
            Parameter pNOBJECTS = (Parameter)obj.Parameters["NOBJECTS"];
            Parameter pNoOfPoints = (Parameter)obj.Parameters["NPOINTS"];
            Parameter pPriority = (Parameter)obj.Parameters["PRIORITY"];
            Parameter pDeadBand = (Parameter)obj.Parameters["DBAND"];
            Parameter pDeadbandSel = (Parameter)obj.Parameters["SELREQ"];
            Parameter pComments = (Parameter)obj.Parameters["Comments"];

            // Combo values arrive as display text and are turned into stored values with
            // GetXmlValue; IsValidParameter receives the row number from column 0.
            pOT.CellValue = Convert.ToString(rowItem[1]);
            pOT.XmlInnerText = pOT.GetXmlValue(pOT.CellValue);
            IsValidParameter(pOT, rowItem[0]);

            // Enabled flags set here decide below which columns are read: a disabled cell gets a
            // fixed default instead of the imported text. Unlike ModifyParameter, NPOINTS is
            // disabled per type.
            if (pOT.XmlInnerText == "Single Indication" ||
                pOT.XmlInnerText == "Double Indication")
            {
                pNoOfPoints.IsCellEnabled = pFT.IsCellEnabled = pDeadBand.IsCellEnabled = pDeadbandSel.IsCellEnabled = false;
            }
            else if (pOT.XmlInnerText == "Analog Input")
            {
                pNoOfPoints.IsCellEnabled = pFT.IsCellEnabled = pSTARTBIT.IsCellEnabled = pSTOPBIT.IsCellEnabled = pDeadbandSel.IsCellEnabled = false;
            }
            else if (pOT.XmlInnerText == "Digital Input")
            {
                pNoOfPoints.IsCellEnabled = pSTARTBIT.IsCellEnabled = pSTOPBIT.IsCellEnabled = pDeadBand.IsCellEnabled = pDeadbandSel.IsCellEnabled = false;
            }
            else if (pOT.XmlInnerText == "Pulse Counter")
            {
                pFT.IsCellEnabled = pSTARTBIT.IsCellEnabled = false;
                pSTOPBIT.IsCellEnabled = false;
                pNoOfPoints.IsCellEnabled = pDeadBand.IsCellEnabled = pDeadbandSel.IsCellEnabled = false;
            }

            else if (pOT.XmlInnerText == "Single Commands" ||
                pOT.XmlInnerText == "Double Commands" || 
                pOT.XmlInnerText == "Digital Output" ||
                pOT.XmlInnerText == "Analog Output" )
            {
                pNoOfPoints.IsCellEnabled = pSTARTBIT.IsCellEnabled = pSTOPBIT.IsCellEnabled = pDeadBand.IsCellEnabled = false;
                pPriority.IsCellEnabled = false;
            }

            // FT is read only for types that use it, after its choices are loaded for the OT.
            if (pFT.IsCellEnabled)
            {
                pFT.DisplayList = RP570MasterRowDataType.GetFunctionTypeList(pOT.XmlInnerText);
                pFT.CellValue = Convert.ToString(rowItem[2]);
                pFT.XmlInnerText = pFT.GetXmlValue(pFT.CellValue);
                IsValidParameter(pFT, rowItem[0]);
            }

            // Status Indication disables NPOINTS, PRIORITY, DBAND and SELREQ, and further cells by
            // FT as in the FT branch of ModifyParameter.
            if (pOT.XmlInnerText == "Status Indication")
            {
                pNoOfPoints.IsCellEnabled = pPriority.IsCellEnabled = pDeadBand.IsCellEnabled = pDeadbandSel.IsCellEnabled = false;
                if (pFT.XmlInnerText == "Terminal Event - TEV" || pFT.XmlInnerText == "Memory Contents - MCM")
                {
                    pSTARTBIT.IsCellEnabled = pSTOPBIT.IsCellEnabled = pNOBJECTS.IsCellEnabled = false;
                }
                else if (pFT.XmlInnerText == "System Message - SYSM")
                {
                    pSTARTBIT.IsCellEnabled = pSTOPBIT.IsCellEnabled = false;
                    pBOINUM.IsCellEnabled = pNOBJECTS.IsCellEnabled = false;
                }
                else if (pFT.XmlInnerText == "Event Record-Fault Distance - ERMFD")
                {
                    pSTARTBIT.IsCellEnabled = pSTOPBIT.IsCellEnabled = false;
                }
            }

            // An empty or disabled block number becomes 1 without validation; other text goes
            // through IsValidParameter.
            if (pBOINUM.IsCellEnabled)
            {
                pBOINUM.XmlInnerText = pBOINUM.CellValue = Convert.ToString(rowItem[3]);

                if (string.IsNullOrEmpty(pBOINUM.XmlInnerText))
                {
                    pBOINUM.XmlInnerText = "1";
                    pBOINUM.CellValue = pBOINUM.XmlInnerText;
                }
                else
                {
                    IsValidParameter(pBOINUM, rowItem[0]);
                }
            }
            else
            {
                pBOINUM.XmlInnerText = "1";
                pBOINUM.CellValue = pBOINUM.XmlInnerText;
            }

            // Bits become 0 when empty or unused, again without validation.
            if (pSTARTBIT.IsCellEnabled)
            {
                pSTARTBIT.XmlInnerText = pSTARTBIT.CellValue = Convert.ToString(rowItem[4]);

                if (string.IsNullOrEmpty(pSTARTBIT.XmlInnerText))
                {
                    pSTARTBIT.XmlInnerText = "0";
                    pSTARTBIT.CellValue = pSTARTBIT.XmlInnerText;
                }
                else
                {
                    IsValidParameter(pSTARTBIT, rowItem[0]);
                }
            }
            else
            {
                pSTARTBIT.XmlInnerText = "0";
                pSTARTBIT.CellValue = pSTARTBIT.XmlInnerText;
            }

            if (pSTOPBIT.IsCellEnabled)
            {
                pSTOPBIT.XmlInnerText = pSTOPBIT.CellValue = Convert.ToString(rowItem[5]);
                if (string.IsNullOrEmpty(pSTOPBIT.XmlInnerText))
                {
                    pSTOPBIT.XmlInnerText = "0";
                    pSTOPBIT.CellValue = pSTOPBIT.XmlInnerText;
                }
                else
                {
                    IsValidParameter(pSTOPBIT, rowItem[0]);
                }
            }
            else
            {
                pSTOPBIT.XmlInnerText = "0";
                pSTOPBIT.CellValue = pSTOPBIT.XmlInnerText;
            }

            
            // Object count becomes 1 when empty or unused.
            if (pNOBJECTS.IsCellEnabled)
            {
                pNOBJECTS.XmlInnerText = pNOBJECTS.CellValue = Convert.ToString(rowItem[6]);
                if (string.IsNullOrEmpty(pNOBJECTS.XmlInnerText))
                {
                    pNOBJECTS.XmlInnerText = "1";
                    pNOBJECTS.CellValue = pNOBJECTS.XmlInnerText;
                }
                else
                {
                    IsValidParameter(pNOBJECTS, rowItem[0]);
                }
            }
            else
            {
                pNOBJECTS.XmlInnerText = "1";
                pNOBJECTS.CellValue = pNOBJECTS.XmlInnerText;
            }
            // Bits become absolute positions with 16 per block: block b, bit s is 16 × (b - 1) +
            // s. A Terminal Status range with start ≤ 8 and stop ≥ 9 is refused because those bits
            // belong to the diagnostic row. Example: block 1, bits 1..16, one object gives 1 and
            // 16 and throws; block 2 starts at 17 and passes.
            if (pOT.XmlInnerText == "Status Indication" && pFT.XmlInnerText == "Terminal Status - TSTA")
            {
                int startBit = 16 * (Convert.ToInt32(pBOINUM.XmlInnerText) - 1) + Convert.ToInt32(pSTARTBIT.XmlInnerText);
                int stopBit = 16 * (Convert.ToInt32(pBOINUM.XmlInnerText) + Convert.ToInt32(pNOBJECTS.XmlInnerText) - 2) + Convert.ToInt32(pSTOPBIT.XmlInnerText);
                if (startBit <= 8 && stopBit >= 9)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + Resource.theaddress8and9arereservedasdiagnosticpoint);
                }
            }
            if (pOT.XmlInnerText == "Single Indication")
            {
                // One point per bit in the range per block, as in ModifyParameter. Example: block
                // 2, bits 3..6, 1 object gives 4 points.
                int startBit = 16 * (Convert.ToInt32(pBOINUM.XmlInnerText) - 1) + Convert.ToInt32(pSTARTBIT.XmlInnerText) - 1;
                int stopBit = 16 * (Convert.ToInt32(pBOINUM.XmlInnerText) + Convert.ToInt32(pNOBJECTS.XmlInnerText) - 2) + Convert.ToInt32(pSTOPBIT.XmlInnerText);
                pNoOfPoints.XmlInnerText = Convert.ToString((Convert.ToInt32(pSTOPBIT.XmlInnerText) - Convert.ToInt32(pSTARTBIT.XmlInnerText) + 1) * Convert.ToInt32(pNOBJECTS.XmlInnerText));

                // Zero or fewer points means the stop bit lies before the start bit, and the line
                // is refused.
                if (!(Convert.ToInt32(pNoOfPoints.XmlInnerText) > 0))
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + pSTOPBIT.HeaderText + " " + Resource.mustbegreaterthanorequaltothe + " " + pSTARTBIT.HeaderText);
                }
            }
            else if (pOT.XmlInnerText == "Double Indication")
            {

                // Each double point takes a bit pair starting on an odd bit, so the start must be
                // odd and the stop even.
                if (Convert.ToInt32(pSTARTBIT.XmlInnerText) % 2 == 0)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + pSTARTBIT.HeaderText + " " + Resource.mustbeodd);
                }
                if (Convert.ToInt32(pSTOPBIT.XmlInnerText) % 2 != 0)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + pSTOPBIT.HeaderText + " " + Resource.mustbeeven);
                }
                int startBit = 16 * (Convert.ToInt32(pBOINUM.XmlInnerText) - 1) + Convert.ToInt32(pSTARTBIT.XmlInnerText) - 1;
                int stopBit = 16 * (Convert.ToInt32(pBOINUM.XmlInnerText) + Convert.ToInt32(pNOBJECTS.XmlInnerText) - 2) + Convert.ToInt32(pSTOPBIT.XmlInnerText);
                // Example: block 1, bits 1..8, 2 objects gives 8 / 2 × 2 = 8 points.
                pNoOfPoints.XmlInnerText = Convert.ToString((Convert.ToInt32(pSTOPBIT.XmlInnerText) - Convert.ToInt32(pSTARTBIT.XmlInnerText) + 1) / 2 * Convert.ToInt32(pNOBJECTS.XmlInnerText));
                // Example: start 5 and stop 2 pass the parity checks but give (2 - 5 + 1) / 2 = -1
                // points and are refused.
                if (!(Convert.ToInt32(pNoOfPoints.XmlInnerText) > 0))
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + pSTOPBIT.HeaderText + "  " + Resource.mustbegreaterthanthe + " " + pSTARTBIT.HeaderText);
                }
            }
            else if (pOT.XmlInnerText == "Status Indication" && pFT.XmlInnerText == "Terminal Status - TSTA")
            {

                // The start position is taken one lower, so a single-bit range still gives a
                // positive difference: block 1, bits 5..5, one object gives 4 and 5 and passes,
                // while bits 6..5 gives 5 and 5 and is refused. Points equal the object count.
                int startBit = 16 * (Convert.ToInt32(pBOINUM.XmlInnerText) - 1) + Convert.ToInt32(pSTARTBIT.XmlInnerText) - 1;
                int stopBit = 16 * (Convert.ToInt32(pBOINUM.XmlInnerText) + Convert.ToInt32(pNOBJECTS.XmlInnerText) - 2) + Convert.ToInt32(pSTOPBIT.XmlInnerText);

                if (!(Convert.ToInt32(stopBit - startBit) > 0))
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + pSTOPBIT.HeaderText + " " + Resource.mustbegreaterthanorequaltothe + " " + pSTARTBIT.HeaderText);
                }
                pNoOfPoints.XmlInnerText = pNOBJECTS.XmlInnerText;
            }
            else
            {
                // Other types take one point per object.
                if (pNOBJECTS.XmlInnerText.Equals(string.Empty))
                {
                    pNOBJECTS.XmlInnerText = "1";
                }
                pNoOfPoints.XmlInnerText = pNOBJECTS.XmlInnerText;
            }

            // Same floor at 0 as in ModifyParameter.
            if (Convert.ToInt32(pNoOfPoints.XmlInnerText) < 0)
            {
                pNoOfPoints.XmlInnerText = "0";
            }
            pNoOfPoints.CellValue = pNoOfPoints.XmlInnerText;

            // Trims a leftover choice 3 so an enabled priority is matched against 1 and 2&3 only.
            if (pPriority.DisplayList.Count > 2)
            {
                pPriority.DisplayList.RemoveAt(2);
            }

            if (pPriority.IsCellEnabled)
            {
                pPriority.CellValue = Convert.ToString(rowItem[8]);
                pPriority.XmlInnerText = pPriority.GetXmlValue(pPriority.CellValue);
                IsValidParameter(pPriority, rowItem[0]);
            }
            else
            {
                // A disabled priority takes the value its function type needs: 1 for Terminal
                // Status and Terminal Event, 3 (added to the list first) for Memory Contents,
                // System Message and fault-distance records; other disabled cases, such as
                // commands, keep their value.
                if (pFT.XmlInnerText == "Terminal Status - TSTA" || pFT.XmlInnerText == "Terminal Event - TEV")
                {
                    pPriority.XmlInnerText = pPriority.CellValue = "1";
                }
                else if (pFT.XmlInnerText == "Memory Contents - MCM" || pFT.XmlInnerText == "System Message - SYSM" || pFT.XmlInnerText == "Event Record-Fault Distance - ERMFD")
                {
                    pPriority.DisplayList.Add(new GlobalData.ComboBoxRange("3"));
                    pPriority.XmlInnerText = pPriority.CellValue = "3";
                }
            }

            // Dead band: empty or unused becomes 0; other text is validated.
            if (pDeadBand.IsCellEnabled)
            {
                pDeadBand.XmlInnerText = pDeadBand.CellValue = Convert.ToString(rowItem[9]);
                if (string.IsNullOrEmpty(pDeadBand.XmlInnerText))
                {
                    pDeadBand.XmlInnerText = "0";
                    pDeadBand.CellValue = pDeadBand.XmlInnerText;
                }
                else
                {
                    IsValidParameter(pDeadBand, rowItem[0]);
                }
            }
            else
            {
                pDeadBand.XmlInnerText = "0";
                pDeadBand.CellValue = pDeadBand.XmlInnerText;
            }
            // Select flag arrives as display text; empty or unused becomes 0, shown through its
            // list text.
            if (pDeadbandSel.IsCellEnabled)
            {
                pDeadbandSel.CellValue = Convert.ToString(rowItem[10]);
                pDeadbandSel.XmlInnerText = pDeadbandSel.GetXmlValue(pDeadbandSel.CellValue);
                if (string.IsNullOrEmpty(pDeadbandSel.XmlInnerText))
                {
                    pDeadbandSel.XmlInnerText = "0";
                    pDeadbandSel.CellValue = pDeadbandSel.GetDisplayValue(pDeadbandSel.XmlInnerText);
                }
                else
                {
                    IsValidParameter(pDeadbandSel, rowItem[0]);
                }
            }
            else
            {
                pDeadbandSel.XmlInnerText = "0";
                pDeadbandSel.CellValue = pDeadbandSel.GetDisplayValue(pDeadbandSel.XmlInnerText);
            }

            // Comments are copied as they are; name and row number go through a Hashtable to
            // FillCommonParamsImportRowVals with this row's station.
            pComments.XmlInnerText = pComments.CellValue = Convert.ToString(rowItem[11]);
            Hashtable table = new Hashtable();
            table.Add("NAME", Convert.ToString(rowItem[13]));
            table.Add("ROWNO", Convert.ToString(rowItem[0]));
            this.FillCommonParamsImportRowVals(table, this.parentStation);

            return true;
        }
    }
}
