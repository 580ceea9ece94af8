/*
 * Builds one row of a master protocol's configuration grid in one of two forms: a profile row,
 * made with a station and a row type, or a mapped row, which points at a profile row and occupies
 * a range of that row's point offsets. Each constructor fills a column table first and then the
 * keyed parameters that read their grid column from it. ModifyParameter and FillImportingRowValues
 * both let the chosen ASDU type decide which of DBAND, SELREQ and the NPOINTS range apply, for an
 * edit or for an imported text row. Save derives GPC, BasicType and INDEX from the ASDU text and
 * attaches the row to its parent on the first save. For mapped rows, Save also records the
 * occupied offsets in the profile row's offsetValTable under the station number and rejects any
 * overlap with another mapped row.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// Parameters are stored by key in the inherited Parameters collection; the grid column and the
    /// XML order of each one are kept apart in RowColIndex and XmlIndex.
    /// </summary>
    class ProcomeMasterRow:Row
    {
        /// <summary>
        /// Maps a parameter key to its grid column; keys given -1 live in Parameters and XML but
        /// have no visible column.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// The profile row this mapped row points at; only the mapped-row constructor sets it, so
        /// it stays null on profile rows.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest offset a mapped row may reach, the profile row's NPOINTS minus one, e.g. NPOINTS
        /// 16 gives 15.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Set only while building the OFFSET parameter, and used in Save as the key into the
        /// profile row's offsetValTable.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Zero means no explicit row number was given, so InitializeParameters asks
        /// getNextOffsetValue for the offset instead.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offsets this row last wrote into the shared per-station list, so a modify can tell its
        /// own entries from those of other rows.
        /// </summary>
        private List<int> registeredOffsets = new List<int>();

        /// <summary>
        /// Profile-row form: BasicType stays NULL, so no OFFSET column or parameter is created.
        /// </summary>
        public ProcomeMasterRow(Station pStation, Boolean isDiagPnt, RowType rowtype, bool isLoad)
        {
            this.ProtocolType = ProtocolList.getProtocol("PROCOME_Master");
            this.ProtocolName = ProtocolList.getProtocolName("PROCOME_Master");
            // BasicType must be set before InitRowColIndexTable runs, because that method tests it
            // to decide whether OFFSET gets a column.
            this.BasicType = BasicTypes.NULL;
            this.rowType = rowtype;
            this.IsDiagPoint = isDiagPnt;
            this.IsProfileRow = true;

            // A DIAGNOSTIC row type forces IsDiagPoint true even when isDiagPnt is false, which
            // later loads the fixed diagnostic values.
            if (this.rowType == RowType.DRTRIGGER)
                this.IsDRtrigger = true;

            if (this.rowType == RowType.DIAGNOSTIC)
                this.IsDiagPoint = true;

            this.ElementType = ElementType.ProfileRow;
            this.parentStation = pStation;
            // The column table must exist first, since every parameter built in
            // InitializeParameters looks its key up in it.
            InitRowColIndexTable();
            InitializeParameters();
        }


        /// <summary>
        /// Mapped-row form: a non-NULL basicType adds the OFFSET column, and mapRowNum, when
        /// nonzero, fixes the offset relative to mapFrom's row number.
        /// </summary>
        public ProcomeMasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = ProtocolList.getProtocol("PROCOME_Master");
            this.ProtocolName = ProtocolList.getProtocolName("PROCOME_Master");
            this.IsProfileRow = false;
            this.IsDiagPoint = false;
            this.BasicType = basicType;
            this.ElementType = ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Columns are numbered in insertion order. A profile row gets ASDU 0, FT 1, Start 2,
        /// NPOINTS 3, DBAND 4, SELREQ 5 and COMMENTS 6. A mapped row puts OFFSET at 3, which pushes
        /// NPOINTS through COMMENTS up to 4 through 7.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            rowColIndexTable.Add("ASDU", index++);
            rowColIndexTable.Add("FT", index++);
            rowColIndexTable.Add("Start", index++);
            if (this.BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", index++);
            }
            rowColIndexTable.Add("NPOINTS", index++);
            rowColIndexTable.Add("DBAND", index++);
            rowColIndexTable.Add("SELREQ", index++);
            rowColIndexTable.Add("COMMENTS", index++);
            // DIAG, INDEX and GPC are carried in XML but never shown as columns, so they get -1.
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("INDEX", -1);
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Creates every parameter in a fixed order. XmlIndex counts up as ASDU 0, INDEX 1, FT 2,
        /// Start 3, NPOINTS 4, DBAND 5, SELREQ 6, COMMENTS 7, GPC 8 and DIAG 9, and OFFSET takes no
        /// part in that count. A diagnostic row then has its values preset.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;
            int index = 0;

            param = new Parameter();
            param.Key = "ASDU";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows may pick any ASDU type; mapped rows get only the list the overload
            // returns for their BasicType.
            param.DisplayList = IsProfileRow ? ProcomeMasterRowDataType.GetRowDataTypeList() : ProcomeMasterRowDataType.GetRowDataTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "INDEX";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "FT";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // FT and Start both accept 0 to 255 in the grid. The 65535 preset used for diagnostic
            // rows lies outside that range.
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Function Type";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Start";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 255));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Start of Information Number";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Only mapped rows reach this block, and it reads mapFromRow, so a non-NULL BasicType
            // requires a non-null mapFrom.
            if (this.BasicType != BasicTypes.NULL)
            {
                param = new Parameter();

                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                stationNo = Convert.ToInt32(parentStation.StationNo);
                int maxValue;

                // Profile NPOINTS "16" gives 16, and the decrement below makes 15, so offsets 0 to
                // 15 are allowed. Without NPOINTS the value is 1, and only offset 0 remains.
                // Convert.ToInt32 throws FormatException if the NPOINTS text is empty.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter par = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    maxValue = Convert.ToInt32(par.XmlInnerText);
                }
                else
                {
                    maxValue = 1;
                }
                maxValue--;
                this.maxOffsetValue = maxValue;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, maxValue));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With mapRowNum 12 and a profile row numbered 10, the offset becomes 2. With
                // mapRowNum 0, the next free offset for this station comes from
                // getNextOffsetValue.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                this.Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The default range is 1 to 256; ModifyParameter and FillImportingRowValues narrow it
            // to 1 to 128 for the Measurands types.
            param.DisplayList.Add(new TextBoxRange(1, 256));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "No of Information Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key4");
            param.RowColIndex = rowColIndexTable[param.Key]; ;
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            // The displayed deadband starts at "0" while the XML text stays empty until it is
            // edited, loaded or imported.
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 2147483648));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Entry 0, Enable with XML "1", serves as the default elsewhere when a command ASDU is
            // chosen or an imported SELREQ is empty.
            param.DisplayList.Add(new ComboBoxRange("Enable", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disable", "0"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Select Request";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMMENTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // GPC and DIAG cannot be edited: Save computes GPC from the ASDU, and DIAG is fixed by
            // the diagnostic branch below.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // Defaults to "1"; non-diagnostic rows overwrite it with "0" below.
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Diagnostic rows get fixed values, including FT and Start 65535 with one point.
            // FillImportingRowValues refuses that address pair for an imported Time Tagged
            // Message. All other rows get DIAG value "0" and XmlIndex -1.
            if (IsDiagPoint)
            {
                ((Parameter)this.Parameters["ASDU"]).CellValue = "Time Tagged Message";
                ((Parameter)this.Parameters["ASDU"]).XmlInnerText = "Time Tagged Message";

                ((Parameter)this.Parameters["FT"]).CellValue = "65535";
                ((Parameter)this.Parameters["FT"]).XmlInnerText = "65535";

                ((Parameter)this.Parameters["Start"]).CellValue = "65535";
                ((Parameter)this.Parameters["Start"]).XmlInnerText = "65535";

                ((Parameter)this.Parameters["INDEX"]).CellValue = "1";
                ((Parameter)this.Parameters["INDEX"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)this.Parameters["NPOINTS"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["DIAG"]).CellValue = "1";
                ((Parameter)this.Parameters["DIAG"]).XmlInnerText = "1";

                ((Parameter)this.Parameters["COMMENTS"]).CellValue = "Communication Diag Point";
                ((Parameter)this.Parameters["COMMENTS"]).XmlInnerText = "Communication Diag Point";

                ((Parameter)this.Parameters["GPC"]).CellValue = "1";
                ((Parameter)this.Parameters["GPC"]).XmlInnerText = "1";
            }
            else
            {
                ((Parameter)this.Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)this.Parameters["DIAG"]).XmlInnerText = "0";
            }
        }

        /// <summary>
        /// Profile-row save. It derives GPC, BasicType and INDEX from the ASDU text. On the first
        /// save it creates the element key from the parent's device id and joins the parent's
        /// ChildList. On every call it refreshes RowNumber and Name, e.g. rowNo 5 gives "Row5".
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Compares the stored BasicType with the one the new ASDU text implies, so it must run
            // before the BasicType is overwritten further down; a row that has mapped rows or
            // children cannot change basic type.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && BasicType != ProcomeMasterRowDataType.GetBasicType(((Parameter)Parameters["ASDU"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }

            Parameter param = (Parameter)this.Parameters["ASDU"];
            Parameter gpcParam = (Parameter)this.Parameters["GPC"];
            gpcParam.XmlInnerText = ProcomeMasterRowDataType.GetGpcNumber(param.XmlInnerText);
            this.BasicType = ProcomeMasterRowDataType.GetBasicType(param.XmlInnerText);
            Parameter indexParam = (Parameter)this.Parameters["INDEX"];
            Parameter npointsParam = (Parameter)this.Parameters["NPOINTS"];
            // Only these four ASDU types copy NPOINTS into INDEX; every other type stores "0".
            if (param.XmlInnerText == "Measurands I" || param.XmlInnerText == "Measurands II" || param.XmlInnerText == "Writing Digital Outputs" || param.XmlInnerText == "Control Commands")
            {
                indexParam.XmlInnerText = npointsParam.XmlInnerText;
            }
            else
            {
                indexParam.XmlInnerText = "0";
            }
            // Key creation and the parent link happen once; a modify keeps the existing key and
            // parent.
            if (!isModify)
            {
                string deviceid = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceid);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }
        /// <summary>
        /// Mapped-row save. It derives GPC, BasicType and INDEX as the profile save does, then
        /// checks that the offset range fits the profile row and registers it per station. The
        /// limit is read from this.mapFromRow, while the offsets are recorded in the mapFromRow
        /// argument.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter param = (Parameter)this.Parameters["ASDU"];
            Parameter gpcParam = (Parameter)this.Parameters["GPC"];
            gpcParam.XmlInnerText = ProcomeMasterRowDataType.GetGpcNumber(param.XmlInnerText);
            this.BasicType = ProcomeMasterRowDataType.GetBasicType(param.XmlInnerText);
            Parameter indexParam = (Parameter)this.Parameters["INDEX"];
            Parameter npointsParam = (Parameter)this.Parameters["NPOINTS"];
            // Unlike the profile-row save, only the two Measurands types copy NPOINTS into INDEX
            // here.
            if (param.XmlInnerText == "Measurands I" || param.XmlInnerText == "Measurands II")
            {
                indexParam.XmlInnerText = npointsParam.XmlInnerText;
            }
            else
            {
                indexParam.XmlInnerText = "0";
            }

            Parameter offsetParam = (Parameter)this.Parameters["OFFSET"];
            Parameter npoints = (Parameter)this.Parameters["NPOINTS"];

            // The limit is re-read in case the profile row's NPOINTS changed after this row was
            // built.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                this.maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText)-1;
            }

            int offsetVal = Convert.ToInt32(offsetParam.CellValue);
            // The last occupied offset is offset + points - 1. With limit 15, offset 10 and 6
            // points reach 15 and pass, while 7 points reach 16 and throw the exceeds-limit error.
            if ((offsetVal + Convert.ToInt32(npoints.CellValue) - 1) <= this.maxOffsetValue)
            {
                // On modify, the row's earlier offsets are replaced by the new range after the
                // same overlap check.
                if (!isModify)
                {
                    // First save: name, key and parent link are set and the row joins mapFrom's
                    // MappedRows before its offsets are registered.
                    this.RowNumber = rowNo;
                    string deviceid = KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceid);
                    this.Name = "Row" + rowNo;

                    this.Parent = parent;
                    parent.ChildList.Add(this);

                    this.MapFrom = mapFromRow;
                    // A row not yet in MappedRows is added now, so the overlap branches below must
                    // remove it again if they throw.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        // The first mapping for this station cannot overlap, so the list is built
                        // directly, e.g. offset 2 with 3 points gives [2, 3, 4].
                        if (!mapFromRow.offsetValTable.ContainsKey(this.stationNo))
                        {
                            List<int> offsetvallist = new List<int>();
                            for (int i = offsetVal; i < Convert.ToInt32(npoints.CellValue) + offsetVal; i++)
                            {
                                offsetvallist.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(this.stationNo, offsetvallist);
                        }
                        else
                        {
                            // Offsets are collected in a separate list and added only after every
                            // one passes. On the first clash the row is taken out of the parent's
                            // ChildList and MappedRows again, undoing the additions above, and
                            // nothing reaches the table.
                            List<int> offsetvallist = new List<int>();
                            for (int i = offsetVal; i < Convert.ToInt32(npoints.CellValue) + offsetVal; i++)
                            {
                                if (mapFromRow.offsetValTable[this.stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                else
                                {
                                    offsetvallist.Add(i);
                                }
                            }
                            mapFromRow.offsetValTable[this.stationNo].AddRange(offsetvallist);
                        }
                    }
                    else
                    {
                        // A row already listed in MappedRows runs the same overlap check, reading
                        // the station's existing list directly.
                        List<int> offsetvallist = new List<int>();
                        for (int i = offsetVal; i < Convert.ToInt32(npoints.CellValue) + offsetVal; i++)
                        {
                            if (mapFromRow.offsetValTable[this.stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                            {
                                offsetvallist.Add(i);
                            }
                        }
                        mapFromRow.offsetValTable[this.stationNo].AddRange(offsetvallist);
                    }
                    // Remembers exactly which offsets this row owns for a later modify.
                    registeredOffsets = Enumerable.Range(offsetVal, Convert.ToInt32(npoints.CellValue)).ToList();
                }
                else
                {
                    // Modify: with owned [2, 3, 4] and a new offset 3 with 3 points, the new range
                    // is [3, 4, 5]. Offsets 3 and 4 are the row's own and are ignored, so only 5
                    // is checked against other rows.
                    if (!mapFromRow.offsetValTable.ContainsKey(this.stationNo))
                    {
                        mapFromRow.offsetValTable.Add(this.stationNo, new List<int>());
                    }
                    List<int> stationOffsets = mapFromRow.offsetValTable[this.stationNo];
                    List<int> newOffsets = Enumerable.Range(offsetVal, Convert.ToInt32(npoints.CellValue)).ToList();
                    // The check runs before any removal, so a rejected modify leaves the station's
                    // list and registeredOffsets untouched.
                    if (newOffsets.Any(o => stationOffsets.Contains(o) && !registeredOffsets.Contains(o)))
                    {
                        throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                    }
                    stationOffsets.RemoveAll(o => registeredOffsets.Contains(o));
                    stationOffsets.AddRange(newOffsets);
                    registeredOffsets = newOffsets;
                }
            }
            else
            {
                // Reached when the range passes the profile row's last offset; nothing has been
                // registered at this point.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Stores the new value and returns in changedParamList the other parameters whose value,
        /// enabled state or range changed, so the caller can refresh them; the result is always
        /// true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, String newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            String val = string.Empty;

            // Logic-related keys are passed on to modifyLogicParameters, and whatever it changes
            // is reported as well.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }

            // When NPOINTS changes and the row has a NAME parameter, the name is kept in step. An
            // insert with an empty name gets a generated default. In modes other than LOAD and
            // MODIFY, updateLogicName adjusts the name from the old count to the new one.
            if (param.Key == "NPOINTS")
            {
                Parameter nameParameter = (Parameter)Parameters["NAME"];
                if (nameParameter != null)
                {
                    nameParameter.IsCellEnabled = true;

                    if ((mode == UpdateType.INSERT) && (string.IsNullOrEmpty(nameParameter.XmlInnerText)))
                    {
                        nameParameter.CellValue = nameParameter.XmlInnerText = generateDefLogicName(parentStation);
                    }

                    if ((mode != UpdateType.LOAD) && (mode != UpdateType.MODIFY) && (!string.IsNullOrEmpty(nameParameter.XmlInnerText)))
                    {
                        // Empty counts are treated as "1" so the Convert.ToInt32 calls below get a
                        // number, e.g. old "" and new "4" become 1 and 4.
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        // Taken before the overwrite on the next lines, since updateLogicName
                        // needs both counts.
                        string oldValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        nameParameter.XmlInnerText = nameParameter.CellValue = updateLogicName(nameParameter.XmlInnerText, Convert.ToInt32(oldValue), Convert.ToInt32(newXmlValue), parentStation);
                    }
                    changedParamList.Add(nameParameter);
                }
            }

            // Applies to every key, including those handled above.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // An ASDU change re-enables Start, resets NPOINTS to 1 to 256 and then sets DBAND,
            // SELREQ and the NPOINTS range to suit the new type.
            if (param.Key == "ASDU")
            {
                Parameter dbandParam = (Parameter)this.Parameters["DBAND"];
                Parameter selreqParam = (Parameter)this.Parameters["SELREQ"];
                Parameter npointsParam = (Parameter)this.Parameters["NPOINTS"];
                Parameter startParam = (Parameter)this.Parameters["Start"];
                startParam.IsCellEnabled = true;

                npointsParam.DisplayList.Clear();
                npointsParam.DisplayList.Add(new TextBoxRange(1, 256));
                // Time-tagged message types use neither deadband nor select request, so both are
                // disabled and cleared.
                if (newXmlValue == "Time Tagged Message" || newXmlValue == "Time Tagged Message With Relative Time")
                {
                    dbandParam.IsCellEnabled = selreqParam.IsCellEnabled = false;
                    dbandParam.XmlInnerText = dbandParam.CellValue = String.Empty;
                    selreqParam.XmlInnerText = selreqParam.CellValue = String.Empty;
                }
                else if (newXmlValue == "Measurands I" || newXmlValue == "Measurands II")
                {
                    npointsParam.DisplayList.Clear();
                    npointsParam.DisplayList.Add(new TextBoxRange(1, 128));

                    dbandParam.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                    {
                        dbandParam.XmlInnerText = dbandParam.CellValue = "0";
                    }
                    selreqParam.IsCellEnabled = false;
                    selreqParam.XmlInnerText = selreqParam.CellValue = String.Empty;
                }
                else if (newXmlValue == "Time Tagged Measurands With Relative Time")
                {
                    dbandParam.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                    {
                        dbandParam.XmlInnerText = dbandParam.CellValue = "0";
                    }
                    selreqParam.IsCellEnabled = false;
                    selreqParam.XmlInnerText = selreqParam.CellValue = String.Empty;
                }
                else if (newXmlValue == "Write general commands" || newXmlValue == "Writing Digital Outputs" || newXmlValue == "Control Commands")
                {
                    dbandParam.IsCellEnabled = false;
                    dbandParam.XmlInnerText = dbandParam.CellValue = String.Empty;

                    selreqParam.IsCellEnabled = true;
                    if (mode != UpdateType.LOAD)
                    {
                        selreqParam.CellValue = ((ComboBoxRange)selreqParam.DisplayList[0]).displayText;
                        selreqParam.XmlInnerText = ((ComboBoxRange)selreqParam.DisplayList[0]).xmlText;
                    }
                }

                // Only profile rows carry logic settings. LOGICEN is enabled for the four digital
                // and analog basic types. Any other type disables it, sets it to "0" and lets
                // modifyLogicParameters update the dependent logic parameters.
                if (this.IsProfileRow)
                {
                    BasicTypes basicdatatype = ProcomeMasterRowDataType.GetBasicType(newXmlValue);
                    Parameter logicParam = (Parameter)this.Parameters["LOGICEN"];
                    switch (basicdatatype)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            logicParam.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(basicdatatype, this, mode));
                            break;
                        default:
                            logicParam.IsCellEnabled = false;
                            logicParam.CellValue = "Disable";
                            logicParam.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(logicParam, "0", this, mode));
                            break;

                    }
                    changedParamList.Add(logicParam);
                }

                // These four are reported after every ASDU change because the branches above may
                // have altered any of them.
                changedParamList.Add(startParam);
                changedParamList.Add(dbandParam);
                changedParamList.Add(selreqParam);
                changedParamList.Add(npointsParam);
            }

            // During LOAD, an FT or Start value containing a dash keeps only the text before the
            // first dash, e.g. "12-15" becomes "12". This overwrites the value stored above.
            if (mode == UpdateType.LOAD)
            {
                if (param.Key == "FT" || param.Key == "Start")
                {
                    if (newXmlValue.Contains("-"))
                    {
                        newXmlValue = newXmlValue.Split(new char[] { '-' })[0];
                        param.CellValue = newXmlValue;
                        param.XmlInnerText = newXmlValue;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Fills obj, not this, from one imported text row. Item 0 labels the row in errors, then
        /// come ASDU display text, FT, Start, NPOINTS, DBAND, SELREQ and COMMENTS at items 1 to 7.
        /// There is no OFFSET item.
        /// </summary>
        public override Boolean FillImportingRowValues(List<string> rowItem, Row obj)
        {
            Parameter ASDU = (Parameter)obj.Parameters["ASDU"];
            Parameter FT = (Parameter)obj.Parameters["FT"];
            Parameter Start = (Parameter)obj.Parameters["Start"];
            Parameter NPOINTS = (Parameter)obj.Parameters["NPOINTS"];
            Parameter DBAND = (Parameter)obj.Parameters["DBAND"];
            Parameter SELREQ = (Parameter)obj.Parameters["SELREQ"];
            Parameter INDEX = (Parameter)obj.Parameters["INDEX"];
            Parameter COMMENTS = (Parameter)obj.Parameters["COMMENTS"];
            Parameter DIAG = (Parameter)obj.Parameters["DIAG"];

            ASDU.CellValue = Convert.ToString(rowItem[1]);
            // The ASDU display text is turned into its XML form and validated first, because the
            // branches below and the NPOINTS range depend on it.
            ASDU.XmlInnerText = ASDU.GetXmlValue(ASDU.CellValue);
            IsValidParameter(ASDU, rowItem[0]);
            // The NPOINTS range is reset before NPOINTS is validated, so the count is checked
            // against the range for the imported ASDU type.
            NPOINTS.DisplayList.Clear();
            NPOINTS.DisplayList.Add(new TextBoxRange(1, 256));
            // These branches only disable fields; DBAND and SELREQ otherwise keep whatever enabled
            // state obj already had.
            if (ASDU.XmlInnerText == "Time Tagged Message" || ASDU.XmlInnerText == "Time Tagged Message With Relative Time")
            {
                DBAND.IsCellEnabled = SELREQ.IsCellEnabled = false;
                DBAND.XmlInnerText = DBAND.CellValue = String.Empty;
                SELREQ.XmlInnerText = SELREQ.CellValue = String.Empty;
            }
            else if (ASDU.XmlInnerText == "Measurands I" || ASDU.XmlInnerText == "Measurands II")
            {
                NPOINTS.DisplayList.Clear();
                NPOINTS.DisplayList.Add(new TextBoxRange(1, 128));

                SELREQ.IsCellEnabled = false;
                SELREQ.XmlInnerText = SELREQ.CellValue = String.Empty;
            }
            else if (ASDU.XmlInnerText == "Time Tagged Measurands With Relative Time")
            {
                SELREQ.IsCellEnabled = false;
                SELREQ.XmlInnerText = SELREQ.CellValue = String.Empty;
            }
            else if (ASDU.XmlInnerText == "Write general commands")
            {
                DBAND.IsCellEnabled = false;
                DBAND.XmlInnerText = DBAND.CellValue = String.Empty;
            }


            FT.XmlInnerText = FT.CellValue = Convert.ToString(rowItem[2]);
            IsValidParameter(FT, rowItem[0]);
            Start.XmlInnerText = Start.CellValue = Convert.ToString(rowItem[3]);
            IsValidParameter(Start, rowItem[0]);
            NPOINTS.XmlInnerText = NPOINTS.CellValue = Convert.ToString(rowItem[4]);
            IsValidParameter(NPOINTS, rowItem[0]);

            // A Time Tagged Message with FT 65535 and Start 65535 is refused, since that pair is
            // the diagnostic row's address.
            if (ASDU.XmlInnerText == "Time Tagged Message")
            {
                if (Convert.ToInt64(FT.XmlInnerText) == 65535 && Convert.ToInt64(Start.XmlInnerText) == 65535)
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + Resource.theaddress65535isreservedasdiagnosticpoint);
            }

            // An empty imported deadband takes the first range's minimum, which
            // InitializeParameters set to 0.
            if (DBAND.IsCellEnabled)
            {
                DBAND.XmlInnerText = DBAND.CellValue = Convert.ToString(rowItem[5]);
                if ((string.IsNullOrEmpty(DBAND.XmlInnerText)))
                {
                    DBAND.XmlInnerText = DBAND.CellValue = Convert.ToString(((TextBoxRange)DBAND.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(DBAND, rowItem[0]);
                }
            }

            if (SELREQ.IsCellEnabled)
            {
                // An imported select request is mapped to its XML text; if that comes back empty,
                // entry 0, Enable with "1", is used instead.
                SELREQ.CellValue = Convert.ToString(rowItem[6]);
                SELREQ.XmlInnerText = SELREQ.GetXmlValue(SELREQ.CellValue);
                if ((string.IsNullOrEmpty(SELREQ.XmlInnerText)))
                {
                    SELREQ.CellValue = ((ComboBoxRange)SELREQ.DisplayList[0]).displayText;
                    SELREQ.XmlInnerText = ((ComboBoxRange)SELREQ.DisplayList[0]).xmlText;
                }
                else
                {
                    IsValidParameter(SELREQ, rowItem[0]);
                }
            }
            COMMENTS.XmlInnerText = COMMENTS.CellValue = Convert.ToString(rowItem[7]);
            // The same INDEX rule as the mapped-row save. GPC and BasicType are left for Save to
            // derive.
            if (ASDU.XmlInnerText == "Measurands I" || ASDU.XmlInnerText == "Measurands II")
            {
                INDEX.XmlInnerText = NPOINTS.XmlInnerText;
            }
            else
            {
                INDEX.XmlInnerText = "0";
            }
            return true;
        }
    }
}
