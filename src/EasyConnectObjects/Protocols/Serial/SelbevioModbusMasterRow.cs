/*
 * Models one grid row of a Modbus master point configuration and keeps its column parameters
 * consistent as they are edited. A row is either a profile row or a row mapped onto a profile row
 * at an offset. Both constructors set BasicType before building the column table and parameters,
 * because those steps branch on it to decide whether an OFFSET column exists. ModifyParameter
 * reacts to Format, NALARMS and NBLOCKS edits: it refreshes value ranges via
 * FillParameterDisplayList, recomputes NPOINTS via CalculateNPOINTS, fills dependent defaults and
 * returns the touched parameters. The mapped Save overload records the profile-row offsets the row
 * occupies in the source row's offsetValTable, per station, and keeps its own copy so a later
 * modify can swap them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// One row of a Selbevio Modbus master configuration. It is either a profile row (BasicType NULL,
    /// no OFFSET column) or a row mapped onto a profile row, where OFFSET selects which of the
    /// profile row's points it starts at.
    /// </summary>
    class SelbevioModbusMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column; keys given -1 have no visible column.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Profile row this row is mapped onto; assigned only by the mapped-row constructor and
        /// left null for profile rows.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Row number passed in at mapping time; 0 means none was given, so InitializeParameters
        /// asks getNextOffsetValue for the offset instead of deriving it.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Highest offset allowed on the source row, its NPOINTS minus one; Save recomputes it
        /// before checking the range.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Parent station number, set only while building the OFFSET parameter of a mapped row; it
        /// keys this row's entry in the source row's offsetValTable.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Offsets this row last added to the source row's offsetValTable, kept so a modify can
        /// ignore them in the collision check and remove them before adding the new range.
        /// </summary>
        private List<int> registeredOffsets = new List<int>();

        /// <summary>
        /// Builds a profile row: BasicType stays NULL, so the column table gets no OFFSET column
        /// and no OFFSET parameter is created.
        /// </summary>
        public SelbevioModbusMasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("Selbevio_Modbus_Master");
            ProtocolName = ProtocolList.getProtocolName("Selbevio_Modbus_Master");
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            // Must precede InitRowColIndexTable and InitializeParameters, which both test
            // BasicType against NULL.
            BasicType = BasicTypes.NULL;
            ElementType = GlobalData.ElementType.ProfileRow;
            parentStation = pStation;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Builds a row mapped onto another row; a non-NULL basicType is what gives it an OFFSET
        /// column.
        /// </summary>
        public SelbevioModbusMasterRow(Station parent,
            BasicTypes basicType,
            Row mapFrom,
            int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("Selbevio_Modbus_Master");
            ProtocolName = ProtocolList.getProtocolName("Selbevio_Modbus_Master");
            IsProfileRow = false;
            IsDiagPoint = false;

            BasicType = basicType;
            ElementType = GlobalData.ElementType.MappedRow;
            parentStation = parent;
            // mapFromRow and mRowNum must be set before InitializeParameters, which reads the
            // source row's NPOINTS and row number to size and fill OFFSET.
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;

            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Numbers the visible columns in insertion order, so inserting OFFSET shifts every later
        /// column by one: NPOINTS is column 5 on a profile row and 6 on a mapped row, and Comments
        /// goes from 10 to 11.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int counter = 0;

            rowColIndexTable.Add("Format", counter++);
            rowColIndexTable.Add("Start", counter++);
            rowColIndexTable.Add("STRTALRM", counter++);
            rowColIndexTable.Add("NALARMS", counter++);
            rowColIndexTable.Add("NBLOCKS", counter++);
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", counter++);
            }
            rowColIndexTable.Add("NPOINTS", counter++);
            rowColIndexTable.Add("PC", counter++);
            rowColIndexTable.Add("EVENT", counter++);
            rowColIndexTable.Add("ONLINE", counter++);
            rowColIndexTable.Add("ARE", counter++);
            rowColIndexTable.Add("Comments", counter++);
            // These parameters exist in the data but get no grid column.
            rowColIndexTable.Add("OT", -1);
            rowColIndexTable.Add("FT", -1);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);
            rowColIndexTable.Add("PROW", -1);

        }

        /// <summary>
        /// Creates every parameter with its default value, editor type, value range and XML
        /// position; XmlIndex runs 0 to 15 across the XML-written parameters. Each lookup in
        /// rowColIndexTable throws KeyNotFoundException if InitRowColIndexTable has not run first.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            param.Key = "OT";
            param.CellValue = "Single Indications";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Format";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList = SelbevioModbusMasterRowDataType.GetFormatTypeList();
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Format";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Start";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Initial Start range only; FillParameterDisplayList replaces it once a Format is
            // chosen.
            param.DisplayList.Add(new TextBoxRange(0, 65534));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Block Number / Event Address";
            param.XmlInnerText = param.CellValue;
            // Start, STRTALRM, NALARMS and NBLOCKS carry a Type attribute of key1 to key4 in that
            // order.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "STRTALRM";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 64));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start Alarm";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NALARMS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 64));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Alarms";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "NBLOCKS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 16));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Blocks";
            param.XmlInnerText = param.CellValue;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Only mapped rows get OFFSET; unlike the other parameters it is given no XmlIndex or
            // XmlNodeName here.
            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                stationNo = Convert.ToInt32(parentStation.StationNo);

                // This local shadows the field of the same name and is copied into it once it is
                // final.
                int maxOffsetValue;
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter npointParam = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    // The source row's NPOINTS text must parse as an integer at this point.
                    maxOffsetValue = Convert.ToInt32(npointParam.XmlInnerText);
                }
                else
                {
                    maxOffsetValue = 1;
                }
                // Offsets are zero-based, so a source row with NPOINTS "16" allows offsets 0 to
                // 15, and one without NPOINTS allows only 0.
                maxOffsetValue--;
                this.maxOffsetValue = maxOffsetValue;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, maxOffsetValue));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a row number given, the offset is the distance from the source row: mRowNum
                // 12 on a source row numbered 10 gives "2".
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(this.getNextOffsetValue(mapFromRow, Convert.ToInt32(this.parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            // Not user-editable; CalculateNPOINTS derives it from Format, NALARMS and NBLOCKS.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // DIAG starts as "1" and is cleared, with XmlIndex -1, at the end of this method for
            // rows that are not diagnostic points.
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The range spans 0 to 4294967295, the full unsigned 32-bit range, matching the header
            // text.
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Polling  Cycle (0 – 4294967295 msec)";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "EVENT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The grid shows Disable or Enable while the XML stores "0" or "1".
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ONLINE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Online flag";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ARE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 64510));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ARE Start Address";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 13;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 14;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "PROW";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 15;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // A diagnostic point gets a fixed preset: Start 65535, one block, one point, DIAG and
            // Gpc "1", events enabled and a fixed description. Other rows drop DIAG from the XML.
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["Start"]).CellValue = "65535";
                ((Parameter)Parameters["Start"]).XmlInnerText = "65535";
                ((Parameter)Parameters["NBLOCKS"]).CellValue = "1";
                ((Parameter)Parameters["NBLOCKS"]).XmlInnerText = "1";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                ((Parameter)Parameters["EVENT"]).CellValue = "Enable";
                ((Parameter)Parameters["EVENT"]).XmlInnerText = "1";
                ((Parameter)Parameters["Comments"]).CellValue = "Diagnostic Point Event";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Diagnostic Point Event";
                ((Parameter)Parameters["Gpc"]).CellValue = "1";
                ((Parameter)Parameters["Gpc"]).XmlInnerText = "1";
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = string.Empty;
            }
        }

        /// <summary>
        /// Commits a profile or standalone row into its parent; on insert it also generates the
        /// element key and joins the parent's child list.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // On modify, a row that already has mapped rows or children may not change its basic
            // type. The check compares the stored BasicType with the one derived from OT, so it
            // must run before BasicType is overwritten below.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0)
                    && BasicType != SelbevioModbusMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

            Parameter otParam = (Parameter)Parameters["OT"];
            Parameter formatParam = (Parameter)Parameters["Format"];
            Parameter gpcParam = (Parameter)Parameters["Gpc"];

            this.BasicType = SelbevioModbusMasterRowDataType.GetBasicType(otParam.XmlInnerText);

            // Gpc follows Format except on diagnostic points, which keep the preset "1".
            if (!IsDiagPoint)
            {
                gpcParam.CellValue = gpcParam.XmlInnerText = SelbevioModbusMasterRowDataType.GetGpcNumber(formatParam.XmlInnerText);
            }

            string deviceID = string.Empty;

            // Key generation and attaching to the parent happen only on insert; a modify keeps the
            // existing key and parent.
            if (!isModify)
            {
                deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceID);
                Parent = parent;
                parent.ChildList.Add(this);
            }

            // Runs on both insert and modify, so a renumbered row is renamed too: rowNo 7 gives
            // "Row7".
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        /// <summary>
        /// Commits a mapped row and reserves its offsets on the source row. Offsets are stored per
        /// station in mapFromRow.offsetValTable as individual point indexes, so two rows of the
        /// same station can never cover the same point.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter otParam = (Parameter)Parameters["OT"];
            Parameter formatParam = (Parameter)Parameters["Format"];
            Parameter gpcParam = (Parameter)Parameters["Gpc"];
            Parameter offsetParam = (Parameter)this.Parameters["OFFSET"];
            Parameter npointsParm = (Parameter)this.Parameters["NPOINTS"];

            this.BasicType = SelbevioModbusMasterRowDataType.GetBasicType(otParam.XmlInnerText);

            gpcParam.CellValue = gpcParam.XmlInnerText = SelbevioModbusMasterRowDataType.GetGpcNumber(formatParam.XmlInnerText);

            // Uses the source row captured at construction to refresh the limit, so a change to
            // its NPOINTS since then is honoured; without NPOINTS the limit set in
            // InitializeParameters stays.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            // A missing OFFSET parameter counts as offset 0.
            int currentOffsetValue = offsetParam != null ? Convert.ToInt32(offsetParam.CellValue) : 0;

            // The last point covered must not pass the limit: with source NPOINTS 16 (limit 15),
            // offset 10 with 6 points ends at 15 and passes, while 7 points end at 16 and throw.
            if ((currentOffsetValue + Convert.ToInt32(npointsParm.CellValue) - 1) <= maxOffsetValue)
            {
                // On modify, the row's offsets are re-registered after a collision check.
                if (!isModify)
                {
                    // Insert path: number, key, name and parent are set before the offset check,
                    // so a collision below has to undo the list additions.
                    this.RowNumber = rowNo;
                    string deviceID = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(this.ElementType, ProtocolType, deviceID);
                    Name = "Row" + rowNo;

                    Parent = parent;
                    parent.ChildList.Add(this);

                    this.MapFrom = mapFromRow;
                    // Guards against adding the same row to MappedRows twice.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);

                        // First row for this station on the source row, so nothing can collide:
                        // offset 3 with 4 points records [3, 4, 5, 6].
                        if (!mapFromRow.offsetValTable.ContainsKey(this.stationNo))
                        {
                            List<int> valList = new List<int>();
                            for (int j = currentOffsetValue; j < (Convert.ToInt32(npointsParm.CellValue) + currentOffsetValue); j++)
                            {
                                valList.Add(j);
                            }
                            mapFromRow.offsetValTable.Add(this.stationNo, valList);
                            registeredOffsets = new List<int>(valList);
                        }
                        else
                        {
                            // Each new offset is checked against the station's existing ones; on
                            // the first hit the row is taken out of the parent's ChildList and
                            // MappedRows and the save aborts. The table is untouched because
                            // AddRange runs only after the loop completes.
                            List<int> valList = new List<int>();

                            for (int j = currentOffsetValue; j < (Convert.ToInt32(npointsParm.CellValue) + currentOffsetValue); j++)
                            {
                                if (mapFromRow.offsetValTable[this.stationNo].Contains(j))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);

                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                valList.Add(j);
                            }
                            mapFromRow.offsetValTable[this.stationNo].AddRange(valList);
                            registeredOffsets = new List<int>(valList);
                        }
                    }
                    else
                    {
                        // Row is already listed as mapped; the same collision check runs, and the
                        // indexer assumes an entry for this station already exists.
                        List<int> valList = new List<int>();

                        for (int j = currentOffsetValue; j < (Convert.ToInt32(npointsParm.CellValue) + currentOffsetValue); j++)
                        {
                            if (mapFromRow.offsetValTable[this.stationNo].Contains(j))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);

                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            valList.Add(j);
                        }
                        mapFromRow.offsetValTable[this.stationNo].AddRange(valList);
                        registeredOffsets = new List<int>(valList);
                    }
                }
                else
                {
                    // Modify path: offsets this row registered earlier do not count as collisions.
                    // With [3, 4] registered, moving to offset 4 with 2 points checks only 5
                    // against other rows, then swaps [3, 4] out and [4, 5] in.
                    List<int> valList = new List<int>();
                    bool hasStation = mapFromRow.offsetValTable.ContainsKey(this.stationNo);

                    for (int j = currentOffsetValue; j < (Convert.ToInt32(npointsParm.CellValue) + currentOffsetValue); j++)
                    {
                        if (hasStation && mapFromRow.offsetValTable[this.stationNo].Contains(j) && !registeredOffsets.Contains(j))
                        {
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        valList.Add(j);
                    }
                    // Old offsets are removed before the new ones are added, so the table holds
                    // exactly one copy of this row's range.
                    if (hasStation)
                    {
                        foreach (int j in registeredOffsets)
                        {
                            mapFromRow.offsetValTable[this.stationNo].Remove(j);
                        }
                        mapFromRow.offsetValTable[this.stationNo].AddRange(valList);
                    }
                    else
                    {
                        // The station has no entry yet, so this row's range starts a new one.
                        mapFromRow.offsetValTable.Add(this.stationNo, new List<int>(valList));
                    }
                    // valList itself is kept here, because the table received only copies of its
                    // elements.
                    registeredOffsets = valList;
                }
            }
            else
            {
                // The range check failed; nothing has been registered or attached on either path.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Stores a new value for one parameter and updates the parameters that depend on it,
        /// returning every parameter it touched in changedParamList.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            string newCellValue = string.Empty;

            // Logic keys are passed to modifyLogicParameters first, and their value is still
            // stored below like any other.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // The new value is stored before the dependent updates, because
            // FillParameterDisplayList and CalculateNPOINTS read Format, NALARMS and NBLOCKS from
            // Parameters.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "Format")
            {
                Parameter ftParam = (Parameter)Parameters["FT"];
                Parameter blocksParam = (Parameter)Parameters["NBLOCKS"];
                Parameter onlineParam = (Parameter)Parameters["ONLINE"];
                Parameter areParam = (Parameter)Parameters["ARE"];
                Parameter startParam = (Parameter)Parameters["Start"];
                Parameter alarmsParam = (Parameter)Parameters["STRTALRM"];
                Parameter nalarmsParam = (Parameter)Parameters["NALARMS"];
                Parameter eventParam = (Parameter)Parameters["EVENT"];
                Parameter pollCycleParam = (Parameter)Parameters["PC"];
                Parameter npointsParam = (Parameter)Parameters["NPOINTS"];

                // Start, STRTALRM and NALARMS ranges depend on Format, so they are rebuilt first.
                FillParameterDisplayList(startParam);
                FillParameterDisplayList(alarmsParam);
                FillParameterDisplayList(nalarmsParam);

                // Captures the point count from before the recalculation, defaulting to 1, as the
                // old count passed to updateLogicName.
                string temp = npointsParam.XmlInnerText;
                if (temp == string.Empty)
                {
                    temp = "1";
                }

                npointsParam.XmlInnerText = npointsParam.CellValue = CalculateNPOINTS();

                // Alarm-signal format: blocks and online flag become editable, ARE is cleared and
                // locked, and empty EVENT, ONLINE and PC get defaults of 0, 1 and 1000.
                if (newXmlValue == "Alarm Signals mapped to SI")
                {
                    blocksParam.IsCellEnabled = true;
                    onlineParam.IsCellEnabled = true;
                    areParam.IsCellEnabled = false;
                    ftParam.XmlInnerText = "Read Holding Register";

                    areParam.XmlInnerText = string.Empty;
                    areParam.CellValue = areParam.GetDisplayValue(areParam.XmlInnerText);
                    if (string.IsNullOrEmpty(eventParam.XmlInnerText))
                    {
                        eventParam.XmlInnerText = "0";
                        eventParam.CellValue = eventParam.GetDisplayValue(eventParam.XmlInnerText);
                    }
                    if (string.IsNullOrEmpty(onlineParam.XmlInnerText))
                    {
                        onlineParam.XmlInnerText = "1";
                        onlineParam.CellValue = onlineParam.GetDisplayValue(onlineParam.XmlInnerText);
                    }
                    if (string.IsNullOrEmpty(pollCycleParam.XmlInnerText))
                    {
                        pollCycleParam.XmlInnerText = "1000";
                        pollCycleParam.CellValue = pollCycleParam.GetDisplayValue(pollCycleParam.XmlInnerText);
                    }
                }
                // Annunciator format: NBLOCKS is cleared and locked, ARE is enabled, and ONLINE is
                // forced to 1 even when it already had a value, unlike EVENT and PC, which are
                // filled only when empty.
                if (newXmlValue == "Annunciator events mapped to SI")
                {
                    blocksParam.IsCellEnabled = false;
                    onlineParam.IsCellEnabled = false;
                    areParam.IsCellEnabled = true;
                    ftParam.XmlInnerText = "Read Input Register";

                    blocksParam.XmlInnerText = string.Empty;
                    blocksParam.CellValue = blocksParam.GetDisplayValue(blocksParam.XmlInnerText);
                    if (string.IsNullOrEmpty(eventParam.XmlInnerText))
                    {
                        eventParam.XmlInnerText = "1";
                        eventParam.CellValue = eventParam.GetDisplayValue(eventParam.XmlInnerText);
                    }
                    onlineParam.XmlInnerText = "1";
                    onlineParam.CellValue = onlineParam.GetDisplayValue(onlineParam.XmlInnerText);
                    if (string.IsNullOrEmpty(pollCycleParam.XmlInnerText))
                    {
                        pollCycleParam.XmlInnerText = "1000";
                        pollCycleParam.CellValue = pollCycleParam.GetDisplayValue(pollCycleParam.XmlInnerText);
                    }
                }

                // Only profile rows carry logic settings; whether they apply depends on the basic
                // type derived from OT.
                if (IsProfileRow)
                {
                    EasyConnect.GlobalData.BasicTypes type = SelbevioModbusMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText);

                    Parameter logicEnabledParam = (Parameter)Parameters["LOGICEN"];
                    Parameter logicNameParam = (Parameter)Parameters["NAME"];

                    if (type == EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT
                        || type == EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT
                        || type == EasyConnect.GlobalData.BasicTypes.ANALOG_OUTPUT
                        || type == EasyConnect.GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        logicEnabledParam.IsCellEnabled = true;

                        changedParamList.AddRange(getLogicParameterValues(type, this, mode));

                        // For "Alarm Signals with flags" the logic name is neither generated nor
                        // updated.
                        if (newXmlValue != "Alarm Signals with flags")
                        {
                            if (mode == UpdateType.INSERT)
                            {
                                if (string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                                {
                                    logicNameParam.XmlInnerText = logicNameParam.CellValue = generateDefLogicName(this.parentStation);
                                }
                            }

                            // The name is rewritten only on interactive edits, never during LOAD
                            // or MODIFY, from the old count in temp to the new NPOINTS (empty
                            // counts as 1).
                            if (!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY)
                                && !string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                            {
                                string tempPC = npointsParam.XmlInnerText;
                                if (string.IsNullOrEmpty(tempPC))
                                    tempPC = "1";
                                logicNameParam.XmlInnerText = logicNameParam.CellValue = updateLogicName(logicNameParam.XmlInnerText, Convert.ToInt32(temp), Convert.ToInt32(tempPC), this.parentStation);
                            }
                        }
                    }
                    else
                    {
                        // Other basic types cannot use logic, so it is forced to Disable/"0" and
                        // the change is passed on through modifyLogicParameters.
                        logicEnabledParam.IsCellEnabled = false;
                        logicEnabledParam.CellValue = "Disable";
                        logicEnabledParam.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(logicEnabledParam, "0", this, mode));
                    }

                    changedParamList.Add(logicNameParam);
                    changedParamList.Add(logicEnabledParam);
                }

                // All Format-dependent parameters are reported, whichever branch ran, so every one
                // of them reaches the caller.
                changedParamList.Add(ftParam);
                changedParamList.Add(blocksParam);
                changedParamList.Add(onlineParam);
                changedParamList.Add(areParam);
                changedParamList.Add(startParam);
                changedParamList.Add(alarmsParam);
                changedParamList.Add(nalarmsParam);
                changedParamList.Add(eventParam);
                changedParamList.Add(pollCycleParam);
                changedParamList.Add(npointsParam);

            }

            // Block or alarm count changed: NPOINTS is recomputed and the logic name is updated to
            // match.
            if (param.Key == "NALARMS" || param.Key == "NBLOCKS")
            {
                Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
                Parameter logicNameParam = (Parameter)Parameters["NAME"];

                Parameter alarmsParam = (Parameter)Parameters["NALARMS"];
                Parameter blocksParam = (Parameter)Parameters["NBLOCKS"];

                string temp = npointsParam.XmlInnerText;
                // "0" is treated like empty because CalculateNPOINTS returns "0" when its inputs
                // are incomplete.
                if (temp == string.Empty || temp == "0")
                {
                    temp = "1";
                }

                npointsParam.XmlInnerText = npointsParam.CellValue = CalculateNPOINTS();

                // The NAME null check lets rows without logic parameters skip this step; the name
                // is touched only once both counts are set.
                if ((logicNameParam != null) && (!string.IsNullOrEmpty(alarmsParam.XmlInnerText)) && (!string.IsNullOrEmpty(blocksParam.XmlInnerText)))
                {
                    logicNameParam.IsCellEnabled = true;

                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                        {
                            logicNameParam.XmlInnerText = logicNameParam.CellValue = generateDefLogicName(this.parentStation);
                        }
                    }

                    if (!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY)
                        && !string.IsNullOrEmpty(logicNameParam.XmlInnerText))
                    {
                        // The new count is the freshly computed NPOINTS, which must parse as an
                        // integer here.
                        logicNameParam.XmlInnerText = logicNameParam.CellValue = updateLogicName(logicNameParam.XmlInnerText, Convert.ToInt32(temp), Convert.ToInt32(npointsParam.XmlInnerText), this.parentStation);
                    }

                    changedParamList.Add(logicNameParam);
                }

                changedParamList.Add(npointsParam);
            }

            // Always returns true; failures surface as exceptions instead.
            return true;
        }

        /// <summary>
        /// Rebuilds the allowed range of Start, STRTALRM or NALARMS for the current Format. Any
        /// other key, or an empty or unknown Format, leaves the list cleared and empty.
        /// </summary>
        public override void FillParameterDisplayList(Parameter param)
        {
            param.DisplayList.Clear();

            Parameter formatParam;

            // Start allows 0 to 15 for the alarm-signal formats and 0 to 65534 for annunciator
            // events.
            if (param.Key == "Start")
            {
                formatParam = (Parameter)Parameters["Format"];
                if (formatParam.XmlInnerText == "Alarm Signals mapped to SI"
                    || formatParam.XmlInnerText == "Alarm Signals with flags")
                {
                    param.DisplayList.Add(new TextBoxRange(0, 15));
                }
                if (formatParam.XmlInnerText == "Annunciator events mapped to SI")
                {
                    param.DisplayList.Add(new TextBoxRange(0, 65534));
                }
            }
            // STRTALRM allows 1 to 16 for the alarm-signal formats and 1 to 64 for annunciator
            // events.
            if (param.Key == "STRTALRM")
            {
                formatParam = (Parameter)Parameters["Format"];
                if (formatParam.XmlInnerText == "Alarm Signals mapped to SI"
                    || formatParam.XmlInnerText == "Alarm Signals with flags")
                {
                    param.DisplayList.Add(new TextBoxRange(1, 16));
                }
                if (formatParam.XmlInnerText == "Annunciator events mapped to SI")
                {
                    param.DisplayList.Add(new TextBoxRange(1, 64));
                }
            }
            // NALARMS uses the same ranges as STRTALRM.
            if (param.Key == "NALARMS")
            {
                formatParam = (Parameter)Parameters["Format"];
                if (formatParam.XmlInnerText == "Alarm Signals mapped to SI"
                    || formatParam.XmlInnerText == "Alarm Signals with flags")
                {
                    param.DisplayList.Add(new TextBoxRange(1, 16));
                }
                if (formatParam.XmlInnerText == "Annunciator events mapped to SI")
                {
                    param.DisplayList.Add(new TextBoxRange(1, 64));
                }
            }
        }


        /// <summary>
        /// Derives the point count from Format, NALARMS and NBLOCKS as a string. It returns "0"
        /// when the format is unknown or a count fails to parse, and always "1" for diagnostic
        /// points.
        /// </summary>
        public string CalculateNPOINTS()
        {
            string npoints = "0";
            Parameter formatParam = (Parameter)Parameters["Format"];
            Parameter nalarmsParam = (Parameter)Parameters["NALARMS"];
            Parameter nblocksParam = (Parameter)Parameters["NBLOCKS"];

            int nalarms, nblocks;

            // Eight points per alarm per block: 4 alarms in 2 blocks give 4 * 2 * 8 = 64.
            if (formatParam.XmlInnerText == "Alarm Signals mapped to SI")
            {
                if (int.TryParse(nalarmsParam.XmlInnerText, out nalarms) && int.TryParse(nblocksParam.XmlInnerText, out nblocks))
                {
                    npoints = Convert.ToString(nalarms * nblocks * 8);
                }
            }
            // One point per event, so NALARMS is returned verbatim, even when it is empty.
            if (formatParam.XmlInnerText == "Annunciator events mapped to SI")
            {
                npoints = nalarmsParam.XmlInnerText;
            }
            // One point per alarm per block: 4 alarms in 2 blocks give 8.
            if (formatParam.XmlInnerText == "Alarm Signals with flags")
            {
                if (int.TryParse(nalarmsParam.XmlInnerText, out nalarms) && int.TryParse(nblocksParam.XmlInnerText, out nblocks))
                {
                    npoints = Convert.ToString(nalarms * nblocks);
                }
            }
            // Diagnostic points always have exactly one point, whatever the format.
            if (IsDiagPoint)
            {
                npoints = "1";
            }
            return npoints;
        }

    }
}
