/*
 * Defines the grid row for a DNP over TCP master station in two forms: a profile row with a null
 * basic type and no offset column, and a mapped row that takes a basic type, a source row and an
 * offset into that source. Both constructors set the row kind first, then build a key-to-column
 * table, then create the parameters, which read that table. Save either registers a profile row
 * under its parent or checks that a mapped row's offset span fits the source row's point count and
 * records it in the source row's per-station offset table, rejecting overlaps. ModifyParameter and
 * FillImportingRowValues apply the same object-type rules: they enable only the command fields
 * that fit the chosen type and fill in defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    class DNPTCPMasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column, where -1 marks a parameter that stays on the
        /// row without a column. It is filled once per constructor before InitializeParameters,
        /// which looks up every key through the Dictionary indexer and would throw on a missing
        /// one.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Source row that a mapped row takes its points from; it is null on a profile row. Its
        /// NPOINTS bounds the OFFSET range, and its offsetValTable records which offsets are
        /// already taken.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset allowed on this mapped row: the source's NPOINTS minus one, or 0 when the
        /// source has no NPOINTS. It is set while building OFFSET and refreshed in the mapped Save
        /// before the span check.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Parent station number as an int, captured only while building OFFSET. The mapped Save
        /// uses it as the key into the source row's offsetValTable, so that Save relies on
        /// InitializeParameters having taken the OFFSET branch.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Row number passed to the mapped constructor. A value of 0 makes the OFFSET default come
        /// from getNextOffsetValue instead of the distance between rows.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Builds a profile row. BasicType is set to NULL before the table and parameters are
        /// built, which keeps OFFSET out of both, and mapFromRow is still null, so DCMODE gets no
        /// column.
        /// </summary>
        public DNPTCPMasterRow(Station parent, bool isDiagPoint, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("DNP_TCP_Master");
            ProtocolName = ProtocolList.getProtocolName("DNP_TCP_Master");
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = ElementType.ProfileRow;

            BasicType = BasicTypes.NULL;

            parentStation = parent;
           
            // The order matters because InitializeParameters reads rowColIndexTable for every
            // RowColIndex, so the table must exist first.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Builds a row mapped from mapFrom with the given basic type. The fields are assigned
        /// before InitRowColIndexTable runs because the table checks BasicType for the OFFSET
        /// column and mapFromRow's parent for DCMODE. InitializeParameters then needs parentStation
        /// and mapFromRow to compute the OFFSET range and default.
        /// </summary>
        public DNPTCPMasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("DNP_TCP_Master");
            ProtocolName = ProtocolList.getProtocolName("DNP_TCP_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;

            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Numbers the visible columns in order with a running counter, so inserting OFFSET shifts
        /// every later column by one. A profile row gets OT 0, PNO 1, NPOINTS 2 through DESC 9. A
        /// mapped row gets OFFSET 2, NPOINTS 3 through DESC 10, plus DCMODE 11 when the source's
        /// parent is a master station.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;

            rowColIndexTable.Add("OT", index++);
            rowColIndexTable.Add("PNO", index++);

            // Only rows with a basic type, which here means mapped rows, have an offset column;
            // the same test guards creation of the OFFSET parameter.
            if (BasicType != BasicTypes.NULL)
                rowColIndexTable.Add("OFFSET", index++);

            rowColIndexTable.Add("NPOINTS", index++);
            rowColIndexTable.Add("DBAND", index++);
            rowColIndexTable.Add("SELREQ", index++);
            rowColIndexTable.Add("COMMTYPE", index++);
            rowColIndexTable.Add("ONTIME", index++);
            rowColIndexTable.Add("OFFTIME", index++);
            rowColIndexTable.Add("VARIATION", index++);
            rowColIndexTable.Add("DESC", index++);
            // DIAG and Gpc exist on every row but have no grid column.
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);

            // On a mapped row DCMODE gets a column only when the source row belongs to a master
            // station. On a profile row it keeps index -1. In the remaining case it also gets
            // index -1, because the lookup for DCMODE in InitializeParameters needs an entry.
            if (mapFromRow != null)
            {
                if (mapFromRow.Parent.ElementType == ElementType.MasterStation)
                    rowColIndexTable.Add("DCMODE", index++);
                else
                    rowColIndexTable.Add("DCMODE", -1);
            }
            else
                rowColIndexTable.Add("DCMODE", -1);
        }

        /// <summary>
        /// Creates one Parameter per key and adds it to Parameters under that key, taking
        /// RowColIndex from the table. XmlIndex follows its own fixed sequence, independent of
        /// column order: OT 0, PNO 1, NPOINTS 2, DIAG 3, DESC 4, Gpc 5, DBAND 6, SELREQ 7, COMMTYPE
        /// 8, ONTIME 9, OFFTIME 10, VARIATION 11, DCMODE 12.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            #region Object Type(OT)
            param = new Parameter();
            param.Key = "OT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;

            // A profile row offers every object type, while a mapped row offers only the list
            // GetRowDataTypeList returns for its BasicType.
            param.DisplayList =
                (IsProfileRow == true) ?
                 DNPTCPMasterRowDataType.GetRowDataTypeList() :
                 DNPTCPMasterRowDataType.GetRowDataTypeList(this.BasicType);

            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Point Number(PNO)
            param = new Parameter();
            param.Key = "PNO";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0d,65535d));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Starting Point Index";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            #endregion

            if (this.BasicType != EasyConnect.GlobalData.BasicTypes.NULL)
            {
                #region OFFSET

                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;

                stationNo = Convert.ToInt32(parentStation.StationNo);

                int maxRange;

                // The offset range comes from the source row's point count. For example, NPOINTS
                // "16" gives maxRange 15 after the decrement, so offsets run 0 to 15. Without
                // NPOINTS, maxRange falls from 1 to 0, which allows only offset 0.
                if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter p = (Parameter)this.mapFromRow.Parameters["NPOINTS"];
                    maxRange = Convert.ToInt32(p.XmlInnerText);
                }
                else
                    maxRange = 1;

                maxRange--;
                this.maxOffsetValue = maxRange;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, maxRange));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";

                // With a non-zero row number, the offset is that row's distance from the source
                // row: mapRowNum 12 and source RowNumber 10 give "2". With 0, the next offset
                // comes from getNextOffsetValue for this station. CellValue and XmlInnerText
                // receive the same string.
                if (this.mRowNum != 0)
                    param.XmlInnerText = param.CellValue = Convert.ToString(this.mRowNum - this.mapFromRow.RowNumber);
                else
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(this.mapFromRow,Convert.ToInt32(this.parentStation.StationNo)));

                param.RowColIndex = (rowColIndexTable[param.Key]);
                this.Parameters.Add(param.Key, param);

                #endregion
            }

            #region Number of Points (NPOINTS)
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Lower bound 1, so the span offset..offset+NPOINTS-1 checked in the mapped Save
            // covers at least one point.
            param.DisplayList.Add(new TextBoxRange(1d, 65535d));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number Of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
            #endregion

            #region DIAGNOSTIC POINT(DIAG)
            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // Starts as "1"; the diagnostic block below keeps it only on diagnostic rows.
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            #endregion

            #region DESCRIPTION
            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            #endregion

            #region GPC
            param = new Parameter();
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            #endregion

            #region Deadband

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // The range minimum 0 is also the deadband default that ModifyParameter and the import
            // write for analog inputs and counters.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));

            param.IsCellEnabled = true;
            param.IsHeading = false;

            param.HeaderText = "Deadband (0-2147483648)";

            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;

            this.Parameters.Add(param.Key, param);

            #endregion

            #region SELECT REQUIRED (SELREQ)

            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Entry 0 (False, XML "0") is the default that ModifyParameter and the import pick for
            // command object types.
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;

            param.HeaderText = "Is Select Required";

            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region CROB COMMAND TYPE (COMMTYPE)

            param = new Parameter();
            param.Key = "COMMTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Entry order matters because the defaults elsewhere pick DisplayList[1], which is
            // Latch with XML value "1".
            param.DisplayList.Add(new ComboBoxRange("Pulse", "0"));
            param.DisplayList.Add(new ComboBoxRange("Latch", "1"));
            param.DisplayList.Add(new ComboBoxRange("Relay", "2"));
            param.DisplayList.Add(new ComboBoxRange("Best Fit", "3"));
            param.IsCellEnabled = true;
            param.IsHeading = false;

            param.HeaderText = "CROB Command Type";

            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region CROB ON TIME (ONTIME)

            param = new Parameter();
            param.Key = "ONTIME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0,4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;

            param.HeaderText = "CROB On Time (0–4294967295 msec)";

            // CellValue is still empty here, so the XML text starts empty; ModifyParameter and the
            // import later default both times to 500.
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region CROB OFF TIME (OFFTIME)

            param = new Parameter();
            param.Key = "OFFTIME";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 4294967295));
            param.IsCellEnabled = true;
            param.IsHeading = false;

            param.HeaderText = "CROB Off Time (0–4294967295 msec)";

            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 10;
            param.XmlNodeName = param.Key;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region ANALOG COMMAND VARIATION (VARIATION)

            param = new Parameter();
            param.Key = "VARIATION";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The defaults in ModifyParameter and the import pick DisplayList[1], the "2" entry.
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.DisplayList.Add(new ComboBoxRange("3"));
            param.DisplayList.Add(new ComboBoxRange("4"));

            param.IsCellEnabled = true;
            param.IsHeading = false;

            param.HeaderText = "Analog Command Variation";

            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 11;
            param.XmlNodeName = param.Key;

            this.Parameters.Add(param.Key, param);
            #endregion

            #region Diagnostic Point
            // A diagnostic point is preset as one binary input at point 65535 with DIAG and Gpc
            // "1"; FillImportingRowValues keeps imported binary-input spans off 65535, leaving
            // that point to this row. Other rows take DIAG out of the XML sequence with XmlIndex
            // -1, matching its column index, and clear its preset "1".
            if (this.IsDiagPoint)
            {
                ((Parameter)this.Parameters["OT"]).CellValue = "Binary Inputs";
                ((Parameter)this.Parameters["OT"]).XmlInnerText = "Binary Inputs";
                ((Parameter)this.Parameters["PNO"]).CellValue = "65535";
                ((Parameter)this.Parameters["PNO"]).XmlInnerText = "65535";
                ((Parameter)this.Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)this.Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)this.Parameters["DIAG"]).CellValue = "1";
                ((Parameter)this.Parameters["DIAG"]).XmlInnerText = "1";
                ((Parameter)this.Parameters["DESC"]).CellValue = "Communication Diag Point";
                ((Parameter)this.Parameters["DESC"]).XmlInnerText = "Communication Diag Point";
                ((Parameter)this.Parameters["Gpc"]).CellValue = "1";
                ((Parameter)this.Parameters["Gpc"]).XmlInnerText = "1";
            }
            else
            {

                //DIAG

                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)this.Parameters["DIAG"]).XmlInnerText = string.Empty;
            }
            #endregion

            #region Direct Command Mode

            // Added to every row, including rows whose DCMODE column index is -1. It defaults to
            // Without ACK, XML "1".
            param = new Parameter();
            param.Key = "DCMODE";
            param.CellValue = "Without ACK";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Without ACK", "1"));
            param.DisplayList.Add(new ComboBoxRange("With ACK", "2"));
            param.IsCellEnabled = true;
            param.IsHeading = false;

            param.HeaderText = "Direct Command Mode";

            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 12;
            param.XmlNodeName = param.Key;

            this.Parameters.Add(param.Key, param);

            #endregion

        }

        /// <summary>
        /// Saves a profile row. Gpc and BasicType are derived from the OT text. A new row also gets
        /// a key and a link into its parent's ChildList, and RowNumber and Name are set on every
        /// save, so rowNo 3 gives "Row3".
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // On modify, an object-type change that alters BasicType is refused while the row has
            // mapped rows or children. The comparison uses the old BasicType, so it must run
            // before BasicType is reassigned from OT below.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && this.BasicType != DNPTCPMasterRowDataType.GetBasicType(((Parameter)Parameters["OT"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfuntionoritisconfiguredinmapping);
            }
            
            Parameter param = (Parameter)this.Parameters["OT"];
            Parameter param1 = (Parameter)this.Parameters["Gpc"];
            param1.XmlInnerText = DNPTCPMasterRowDataType.GetGpcNumber(param.XmlInnerText);
            BasicType = DNPTCPMasterRowDataType.GetBasicType(param.XmlInnerText);

            if (!isModify)
            {
                // Only a new row gets a key, built by KeyGenerator from the row's element and
                // protocol types and the parent's device ID, and only a new row is linked to the
                // parent.
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }

            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Saves a mapped row. Gpc and BasicType come from OT as in the profile Save. The offset
        /// span must fit within maxOffsetValue or the save throws, on modify as well as insert.
        /// Only an insert links the row to its parent and source and records its offsets.
        /// </summary>
        public override void Save(GenericObject parent,Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter param = (Parameter)this.Parameters["OT"];
            Parameter param1 = (Parameter)this.Parameters["Gpc"];
            param1.XmlInnerText = DNPTCPMasterRowDataType.GetGpcNumber(param.XmlInnerText);
            BasicType = DNPTCPMasterRowDataType.GetBasicType(param.XmlInnerText);

            
            Parameter Offsetparam = (Parameter)this.Parameters["OFFSET"];
            Parameter Npointsparam = (Parameter)this.Parameters["NPOINTS"];

            // maxOffsetValue is recomputed from the source row held since construction, so a
            // change to that row's NPOINTS since then is honoured. When the source has no NPOINTS,
            // the value from InitializeParameters stays.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;

            int offset = Convert.ToInt32(Offsetparam.CellValue);

            List<int> offsetList;

            // For example, source NPOINTS 16 gives a maximum of 15. Offset 10 with 6 points ends
            // at 15 and passes; with 7 points it ends at 16 and throws.
            if (offset + Convert.ToInt32(Npointsparam.CellValue) - 1 <= maxOffsetValue)
            {
                if (!isModify)
                {
                    this.RowNumber = rowNo;
                    string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                    this.Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);
                    this.MapFrom = mapFromRow;
                     

                    // offsetValTable maps a station number to every offset already taken on that
                    // station by rows mapped from this source.
                    if (!mapFromRow.MappedRows.Contains(this)) 
                    { 
                        mapFromRow.MappedRows.Add(this);

                        // The first row for this station cannot collide, so its offsets are stored
                        // directly: offset 4 with 3 points stores [4, 5, 6].
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            offsetList = new List<int>();
                            for (int i = offset; i < Convert.ToInt32(Npointsparam.CellValue) + offset; i++)
                                offsetList.Add(i);

                            mapFromRow.offsetValTable.Add(stationNo, offsetList);
                        }
                        else
                        {
                            // Every offset is checked before any is added, so a collision leaves
                            // the table as it was. The row is then taken back out of ChildList and
                            // MappedRows, undoing the links made above, before the exception is
                            // thrown. For example, with [0..3] taken, offset 2 with 3 points fails
                            // at 2.
                            offsetList = new List<int>();
                            for (int i = offset; i < Convert.ToInt32(Npointsparam.CellValue) + offset; i++)
                            {
                                if (mapFromRow.offsetValTable[stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this); 
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                offsetList.Add(i);
                            }

                            mapFromRow.offsetValTable[stationNo].AddRange(offsetList);
                        }
                    }
                    else
                    {
                        // For a row already listed as mapped, the same overlap check and recording
                        // run against the station's existing list, without adding the row to
                        // MappedRows again.
                        offsetList = new List<int>();
                        for (int i = offset; i < Convert.ToInt32(Npointsparam.CellValue) + offset; i++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            offsetList.Add(i);
                        }

                        mapFromRow.offsetValTable[stationNo].AddRange(offsetList);
                    }
                        
                }
            }
            else
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);

        }

        /// <summary>
        /// Applies one edited value and returns through changedParamList every other parameter
        /// whose value or enabled state it touched, so the caller can refresh them. It returns true
        /// on every path. The logic keys go to modifyLogicParameters first but still fall through
        /// to the common update below.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();

            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            if (param.Key == "NPOINTS")
            {
                #region Logic Name Change

                // The renaming runs only when a NAME parameter is found on the row; editing
                // NPOINTS also enables that name cell.
                Parameter param1 = (Parameter)this.Parameters["NAME"];

                if (param1 != null)
                {
                    param1.IsCellEnabled = true;

                    // An insert gives a blank name the default from generateDefLogicName.
                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(param1.XmlInnerText))
                            param1.XmlInnerText = param1.CellValue = generateDefLogicName(parentStation);
                    }

                    // Outside LOAD and MODIFY, and only when a name exists, the name is rebuilt
                    // from the old and new point counts. Blank counts are read as 1, and the
                    // reassigned newXmlValue also carries into the common update below. The old
                    // value must be read before XmlInnerText is overwritten; for example, a change
                    // from blank to "8" calls updateLogicName(name, 1, 8, station).
                    if (!(mode == UpdateType.LOAD || mode == UpdateType.MODIFY) && !string.IsNullOrEmpty(param1.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText))
                            param.XmlInnerText = "1";

                        if (string.IsNullOrEmpty(newXmlValue))
                            newXmlValue = "1";

                        string oldXmlValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;


                        param1.XmlInnerText = param1.CellValue = updateLogicName(param1.XmlInnerText, Convert.ToInt32(oldXmlValue), Convert.ToInt32(newXmlValue), parentStation);
                    }

                    changedParamList.Add(param1);
                }
                #endregion
            }

            #region Common all protocol

            // Every key, including those handled above, ends with its display text from
            // GetDisplayValue and its XML text set to newXmlValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            #endregion

                
            // An object-type change enables or disables DBAND, SELREQ, COMMTYPE, ONTIME, OFFTIME
            // and VARIATION to fit the new type. Any type not named below leaves all six enabled.
            if (param.Key == "OT")
            {
                #region Point Type selection change

                Parameter param1 = (Parameter)this.Parameters["DBAND"];

                Parameter param2 = (Parameter)this.Parameters["SELREQ"];

                Parameter param3 = (Parameter)this.Parameters["COMMTYPE"];

                Parameter param4 = (Parameter)this.Parameters["ONTIME"];

                Parameter param5 = (Parameter)this.Parameters["OFFTIME"];

                Parameter param6 = (Parameter)this.Parameters["VARIATION"];

                // Except during LOAD, the six fields are first cleared and enabled, so values from
                // the previous type do not carry over. During LOAD the stored values are kept and
                // only the enabled states change.
                if (mode != UpdateType.LOAD)
                {
                    param1.CellValue = param3.CellValue = param2.CellValue =
                    param4.CellValue = param5.CellValue = param6.CellValue = String.Empty;

                    param1.XmlInnerText = param3.XmlInnerText = param2.XmlInnerText =
                    param4.XmlInnerText = param5.XmlInnerText = param6.XmlInnerText = String.Empty;

                    param1.IsCellEnabled = param2.IsCellEnabled = param3.IsCellEnabled = param4.IsCellEnabled = param5.IsCellEnabled = param6.IsCellEnabled = true;
                }

                // Status types and binary or double-bit inputs use none of the six fields.
                if (newXmlValue == "Binary Inputs" || newXmlValue == "Binary Output Status" || newXmlValue == "Analog Output Status" || newXmlValue == "Double Bit Inputs")
                {
                    param1.IsCellEnabled = param2.IsCellEnabled = param3.IsCellEnabled = param4.IsCellEnabled = param5.IsCellEnabled = param6.IsCellEnabled = false;
                }
                else if (newXmlValue == "Analog Inputs" || newXmlValue == "Binary Counters" || newXmlValue == "Frozen Counters")
                {
                    // Analog inputs and counters use only DBAND, which defaults to its range
                    // minimum 0.
                    param2.IsCellEnabled = param3.IsCellEnabled = param4.IsCellEnabled = param5.IsCellEnabled = param6.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                        param1.CellValue = param1.XmlInnerText = ((TextBoxRange)param1.DisplayList[0]).minRange.ToString();
                }
                else if (newXmlValue == "Binary Output Command")
                {
                    // Binary Output Command uses SELREQ, COMMTYPE, ONTIME and OFFTIME, which
                    // default to False, Latch (entry 1) and 500 for both times.
                    param1.IsCellEnabled = param6.IsCellEnabled = false;

                    if (mode != UpdateType.LOAD)
                    {
                        param2.CellValue = ((ComboBoxRange)param2.DisplayList[0]).displayText;
                        param2.XmlInnerText = ((ComboBoxRange)param2.DisplayList[0]).xmlText;
                        param3.CellValue = ((ComboBoxRange)param3.DisplayList[1]).displayText;
                        param3.XmlInnerText = ((ComboBoxRange)param3.DisplayList[1]).xmlText;
                        param4.XmlInnerText = param4.CellValue = "500";
                        param5.XmlInnerText = param5.CellValue = "500";
                    }
                }
                else if (newXmlValue == "Analog Output Command")
                {
                    // Analog Output Command uses SELREQ and VARIATION, which default to False and
                    // the "2" entry.
                    param1.IsCellEnabled = param3.IsCellEnabled = false;
                    param4.IsCellEnabled = param5.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        param2.CellValue = ((ComboBoxRange)param2.DisplayList[0]).displayText;
                        param2.XmlInnerText = ((ComboBoxRange)param2.DisplayList[0]).xmlText;
                        param6.XmlInnerText = param6.CellValue = ((ComboBoxRange)param6.DisplayList[1]).displayText;

                    }

                }

                // Only profile rows carry logic. LOGICEN is enabled for the digital and analog
                // input and output basic types and filled from getLogicParameterValues. Other
                // types force it to Disable, XML "0", and pass that value through
                // modifyLogicParameters.
                if (this.IsProfileRow)
                {
                    #region LOGIC
                    EasyConnect.GlobalData.BasicTypes type = DNPTCPMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter param7 = (Parameter)this.Parameters["LOGICEN"];

                    if (type == EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT ||
                        type == EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT ||
                        type == EasyConnect.GlobalData.BasicTypes.ANALOG_OUTPUT ||
                        type == EasyConnect.GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        param7.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(type, this, mode));
                    }
                    else
                    {
                        param7.IsCellEnabled = false;
                        param7.CellValue = "Disable";
                        param7.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(param7, "0", this, mode));
                    }
                    changedParamList.Add(param7);
                    #endregion
                }

                // The six command fields are reported on every OT change because their enabled
                // state can change even during LOAD.
                changedParamList.Add(param1);
                changedParamList.Add(param2);
                changedParamList.Add(param3);
                changedParamList.Add(param4);
                changedParamList.Add(param5);
                changedParamList.Add(param6);

                #endregion
            }

            

            return true;
        }

        /// <summary>
        /// Fills obj's parameters from one imported row of text cells, validating through this
        /// row's IsValidParameter with rowItem[0] as the row label. Cells are 1 object type text, 2
        /// start point, 3 point count, 4 deadband, 5 select required, 6 command type, 7 on time, 8
        /// off time, 9 variation, 10 description and 12 name.
        /// </summary>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            Parameter OTparam = (Parameter)obj.Parameters["OT"];
            Parameter PNOparam = (Parameter)obj.Parameters["PNO"];
            Parameter NPparam = (Parameter)obj.Parameters["NPOINTS"];
            Parameter DBAND = (Parameter)obj.Parameters["DBAND"];
            Parameter SELREQ = (Parameter)obj.Parameters["SELREQ"];
            Parameter COMMTYPE = (Parameter)obj.Parameters["COMMTYPE"];
            Parameter ONTIME = (Parameter)obj.Parameters["ONTIME"];
            Parameter OFFTIME = (Parameter)obj.Parameters["OFFTIME"];
            Parameter VARIATION = (Parameter)obj.Parameters["VARIATION"];
            Parameter DESCparam = (Parameter)obj.Parameters["DESC"];

            // OT arrives as display text and is converted to its XML value before validation and
            // before the type checks below.
            OTparam.CellValue = Convert.ToString(rowItem[1]);
            OTparam.XmlInnerText = OTparam.GetXmlValue(OTparam.CellValue);
            this.IsValidParameter(OTparam, rowItem[0]);


            // These are the same type rules as in ModifyParameter, but here fields are only ever
            // disabled. The step relies on obj's fields already being enabled; whatever stays
            // enabled is read from the row below.
            if (OTparam.XmlInnerText == "Binary Inputs" || OTparam.XmlInnerText == "Binary Output Status" || OTparam.XmlInnerText == "Analog Output Status"  || OTparam.XmlInnerText == "Double Bit Inputs")
            {
                DBAND.IsCellEnabled = SELREQ.IsCellEnabled = COMMTYPE.IsCellEnabled = ONTIME.IsCellEnabled = OFFTIME.IsCellEnabled = VARIATION.IsCellEnabled = false;
            }
            else if (OTparam.XmlInnerText == "Analog Inputs" || OTparam.XmlInnerText == "Binary Counters" || OTparam.XmlInnerText == "Frozen Counters")
            {
                SELREQ.IsCellEnabled = COMMTYPE.IsCellEnabled = ONTIME.IsCellEnabled = OFFTIME.IsCellEnabled = VARIATION.IsCellEnabled = false;
                
            }
            else if (OTparam.XmlInnerText == "Binary Output Command")
            {
                DBAND.IsCellEnabled = VARIATION.IsCellEnabled = false;
            }
            else if (OTparam.XmlInnerText == "Analog Output Command")
            {
                DBAND.IsCellEnabled = COMMTYPE.IsCellEnabled = false;
                ONTIME.IsCellEnabled = OFFTIME.IsCellEnabled = false;
               
            }

            PNOparam.XmlInnerText = PNOparam.CellValue = Convert.ToString(rowItem[2]);
            this.IsValidParameter(PNOparam, rowItem[0]);


            NPparam.XmlInnerText = NPparam.CellValue = Convert.ToString(rowItem[3]);
            this.IsValidParameter(NPparam, rowItem[0]);

            if (OTparam.XmlInnerText == "Binary Inputs")
            {
                // Point 65535 is kept for the diagnostic row, so a binary-input span that reaches
                // it is rejected. For example, start 65530 with 6 points ends at 65535 and throws,
                // while 5 points end at 65534 and pass. Int64 keeps the sum from overflowing.
                if (Convert.ToInt64(PNOparam.XmlInnerText) <= 65535 && (Convert.ToInt64(PNOparam.XmlInnerText) + Convert.ToInt64(NPparam.XmlInnerText) - 1) >= 65535)
                {
                    throw new Exception(Resource.errorin + " Row " + rowItem[0] + " : " + Resource.theaddress65535isreservedasdiagnosticpoint);
                }
            }

            // Each enabled field takes its cell. A blank cell gets the same default
            // ModifyParameter uses (0, False, Latch, 500, 500, "2") instead of being validated,
            // and disabled fields are not read at all.
            if (DBAND.IsCellEnabled)
            {
                DBAND.XmlInnerText = DBAND.CellValue = Convert.ToString(rowItem[4]);
                if (string.IsNullOrEmpty(DBAND.XmlInnerText))
                    DBAND.XmlInnerText = DBAND.CellValue = Convert.ToString(((TextBoxRange)DBAND.DisplayList[0]).minRange);
                else
                    this.IsValidParameter(DBAND, rowItem[0]);
            }

            if (SELREQ.IsCellEnabled)
            {
                // Combo cells are matched by display text. An empty XML result, as from a blank
                // cell, falls back to the default entry.
                SELREQ.CellValue = Convert.ToString(rowItem[5]);
                SELREQ.XmlInnerText = SELREQ.GetXmlValue(SELREQ.CellValue);
                
                if (string.IsNullOrEmpty(SELREQ.XmlInnerText))
                {
                    SELREQ.CellValue = ((ComboBoxRange)SELREQ.DisplayList[0]).displayText;
                    SELREQ.XmlInnerText = ((ComboBoxRange)SELREQ.DisplayList[0]).xmlText;
                }
                else
                    this.IsValidParameter(SELREQ, rowItem[0]);
                
            }

            if (COMMTYPE.IsCellEnabled)
            {
                COMMTYPE.CellValue = Convert.ToString(rowItem[6]);
                COMMTYPE.XmlInnerText = COMMTYPE.GetXmlValue(COMMTYPE.CellValue);

                if (string.IsNullOrEmpty(COMMTYPE.XmlInnerText))
                {
                    COMMTYPE.CellValue = ((ComboBoxRange)COMMTYPE.DisplayList[1]).displayText;
                    COMMTYPE.XmlInnerText = ((ComboBoxRange)COMMTYPE.DisplayList[1]).xmlText;
                }
                else
                    this.IsValidParameter(COMMTYPE, rowItem[0]);

            }

            if (ONTIME.IsCellEnabled)
            {
                ONTIME.XmlInnerText = ONTIME.CellValue = Convert.ToString(rowItem[7]);
                if (string.IsNullOrEmpty(ONTIME.XmlInnerText))
                    ONTIME.XmlInnerText = ONTIME.CellValue = "500";
                else
                    this.IsValidParameter(ONTIME, rowItem[0]);
            }

            if (OFFTIME.IsCellEnabled)
            {
                OFFTIME.XmlInnerText = OFFTIME.CellValue = Convert.ToString(rowItem[8]);
                if (string.IsNullOrEmpty(OFFTIME.XmlInnerText))
                    OFFTIME.XmlInnerText = OFFTIME.CellValue = "500";
                else
                    this.IsValidParameter(OFFTIME, rowItem[0]);
            }


            if (VARIATION.IsCellEnabled)
            {
                VARIATION.CellValue = Convert.ToString(rowItem[9]);
                VARIATION.XmlInnerText = VARIATION.GetXmlValue(VARIATION.CellValue);

                if (string.IsNullOrEmpty(VARIATION.XmlInnerText))
                {
                    VARIATION.CellValue = ((ComboBoxRange)VARIATION.DisplayList[1]).displayText;
                    VARIATION.XmlInnerText = ((ComboBoxRange)VARIATION.DisplayList[1]).xmlText;
                }
                else
                    this.IsValidParameter(VARIATION, rowItem[0]);
            }

            // The description is copied without validation.
            DESCparam.XmlInnerText = DESCparam.CellValue = Convert.ToString(rowItem[10]);

            // The name and row number go through FillCommonParamsImportRowVals together with this
            // row's parent station.
            Hashtable fillTable = new Hashtable();
            fillTable.Add("NAME", Convert.ToString(rowItem[12]));
            fillTable.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(fillTable, this.parentStation);

            return true;
        }

    }
}
