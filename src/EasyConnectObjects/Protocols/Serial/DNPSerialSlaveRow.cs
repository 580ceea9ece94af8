/*
 * Defines one grid row of a DNP serial slave station in two forms: a profile row, whose BasicType
 * is NULL and which may take any object type, and a mapped row, which points at a source row
 * through a station-specific offset. Each constructor sets the BasicType, then builds the column
 * index table, then creates the parameters. That order matters, because the table only gets an
 * OFFSET column when BasicType is not NULL, and every parameter reads its column from the table.
 * ModifyParameter and FillAutoMapObject rebuild the variation choices for the chosen object type.
 * The two Save overloads attach the row to its parent, and the mapped overload also records which
 * offsets each station has used in the source row's offsetValTable.
 */
using EasyConnect;
using EasyConnect.GlobalData;

using System;
using System.Collections.Generic;
using System.Linq;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    public class DNPSerialSlaveRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column. InitRowColIndexTable fills it, and
        /// InitializeParameters reads from it.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Row number passed to the mapped constructor. When it is non-zero, the initial offset is
        /// this number minus the source row's RowNumber.
        /// </summary>
        int mRowNum = 0;
        /// <summary>
        /// Source row of a mapped row; it stays null for profile rows. Its NPOINTS value sets the
        /// highest offset allowed.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// Highest offset a mapped row may reach: the source row's NPOINTS minus one, or 0 when the
        /// source has no NPOINTS.
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// Set from the parent station's StationNo only while a mapped row's parameters are built.
        /// Mapped Save uses it as the key into the source row's offsetValTable.
        /// </summary>
        int stationNo;
        Station parentStation;
        /// <summary>
        /// Constructs DNPSerialSlaveRow type row which is not mapped
        /// </summary>
        public DNPSerialSlaveRow(Station parent)
        {
            this.ProtocolType = ProtocolList.getProtocol("DNP_Serial_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("DNP_Serial_Slave");
            // BasicType must be NULL before InitRowColIndexTable runs, so the profile row gets no
            // OFFSET column.
            this.BasicType = BasicTypes.NULL;
            this.IsProfileRow = true;
            this.ElementType = GlobalData.ElementType.ProfileRow;
            this.parentStation = parent;
            // The table must exist before InitializeParameters, which looks up every RowColIndex
            // by key.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Constructs DNPSerialSlaveRow type row which has been mapped
        /// </summary>
        /// <param name="mapFrom">The row from which it has been mapped</param>
        public DNPSerialSlaveRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = ProtocolList.getProtocol("DNP_Serial_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("DNP_Serial_Slave");
            // The mapped BasicType is set before the table is built, so the OFFSET column is
            // included. mapFromRow and mRowNum are also set before InitializeParameters, because
            // building OFFSET reads both.
            this.BasicType = basicType;
            this.IsProfileRow = false;
            this.ElementType = GlobalData.ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Numbers the visible columns in order from 0. For a profile row that gives OBJTYPE 0,
        /// ADDRESS 1, NPOINTS 2, CMASK 3, SDVAR 4, EDVAR 5 and DESC 6. A mapped row inserts OFFSET
        /// at 2 and pushes NPOINTS through DESC along to 3 through 7.
        /// </summary>
        void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int p = 0;
            rowColIndexTable.Add("OBJTYPE", p++);
            rowColIndexTable.Add("ADDRESS", p++);
            if (this.BasicType != GlobalData.BasicTypes.NULL)
            {
                //Offset col will be needed in the case of Mapped rows i.e BasicType is not NULL
                rowColIndexTable.Add("OFFSET", p++);
            }
            rowColIndexTable.Add("NPOINTS", p++);
            rowColIndexTable.Add("CMASK", p++);
            rowColIndexTable.Add("SDVAR", p++);
            rowColIndexTable.Add("EDVAR", p++);
            rowColIndexTable.Add("DESC", p++);
            // GPC gets -1 and does not advance the counter, so it has no visible column.
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Adds one Parameter per key to Parameters with its column, header, control and range.
        /// XmlIndex runs from 0 to 7 whether or not OFFSET exists. OFFSET is given no XmlIndex or
        /// XmlNodeName here.
        /// </summary>
        public override void InitializeParameters()
        {
            //Object Type 
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer every object type, while mapped rows offer only the types that
            // match their BasicType.
            param.DisplayList = IsProfileRow ? DNPSerialSlaveRowDataType.GetRowDataTypeList() : DNPSerialSlaveRowDataType.GetRowDataTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Object Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["OBJTYPE"];
            param.XmlIndex = 0;
            param.XmlNodeName = "OBJTYPE";
            param.Key = "OBJTYPE";
            Parameters.Add(param.Key, param);

            //Starting Address
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(0, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Starting Address";
            param.XmlInnerText = string.Empty;
            // ADDRESS and NPOINTS are the only parameters given a Type attribute, with the values
            // key1 and key2.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable["ADDRESS"];
            param.XmlIndex = 1;
            param.XmlNodeName = "ADDRESS";
            param.Key = "ADDRESS";
            Parameters.Add(param.Key, param);
            if (this.BasicType != GlobalData.BasicTypes.NULL)
            {
                //Offset list
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                // Also stored in the stationNo field, which the mapped Save later uses as its
                // table key.
                stationNo = Convert.ToInt32(this.parentStation.StationNo);
                int reservoirSize;
                // The source row's NPOINTS XML text is parsed as an integer. An empty text makes
                // Convert.ToInt32 throw a FormatException.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter p = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    reservoirSize = Convert.ToInt32(p.XmlInnerText);
                }
                else
                {
                    reservoirSize = 1;
                }
                // Turns the point count into a zero-based top offset. For example, a source with
                // 10 points allows offsets 0 to 9, and a source with no NPOINTS allows only 0.
                reservoirSize--;
                this.maxOffsetValue = reservoirSize;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, reservoirSize));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a row number given, the offset is its distance from the source row. For
                // example, mRowNum 12 and source RowNumber 10 give "2". Otherwise the next offset
                // comes from getNextOffsetValue for this station number.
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

            //Number of Points
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Point count range is 1 to 65535. The OFFSET range above depends on the source row
            // instead.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable["NPOINTS"];
            param.XmlIndex = 2;
            param.XmlNodeName = "NPOINTS";
            param.Key = "NPOINTS";
            Parameters.Add(param.Key, param);

            //Event Class
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Event class choices are 0 to 3. Entry index 1, which is "1", is what ModifyParameter
            // and FillAutoMapObject pick as the default.
            for (int i = 0; i <= 3; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Event Class";
            // CellValue is still empty here, so the XML text starts empty too.
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable["CMASK"];
            param.XmlIndex = 3;
            param.XmlNodeName = "CMASK";
            param.Key = "CMASK";
            Parameters.Add(param.Key, param);

            //Static Default Variation
            param = new Parameter();
            param.CellValue = string.Empty;
            // SDVAR and EDVAR start with no choices. Their DisplayLists are filled once an object
            // type is applied through ModifyParameter or FillAutoMapObject.
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Static Default Variation";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["SDVAR"];
            param.XmlIndex = 4;
            param.XmlNodeName = "SDVAR";
            param.Key = "SDVAR";
            Parameters.Add(param.Key, param);

            //Change Event Variation
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Change Event Default Variation";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["EDVAR"];
            param.XmlIndex = 5;
            param.XmlNodeName = "EDVAR";
            param.Key = "EDVAR";
            Parameters.Add(param.Key, param);

            //Description
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["DESC"];
            param.XmlIndex = 6;
            param.XmlNodeName = "DESC";
            param.Key = "DESC";
            Parameters.Add(param.Key, param);

            /*hidden column for query */
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Hidden and not editable. Save fills GPC from the object type through GetGpcNumber.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;

            param.RowColIndex = rowColIndexTable["GPC"];
            param.XmlIndex = 7;
            param.XmlNodeName = "GPC";
            param.Key = "GPC";
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Saves a profile row. It derives GPC and BasicType from the object type, then on first
        /// save gives the row a key and attaches it to the parent. RowNumber and Name are refreshed
        /// on every call.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // This test has to come before BasicType is reassigned below. It compares the stored
            // BasicType with the one the edited object type implies, and blocks the change once
            // mapped rows depend on this row.
            if (isModify && this.MappedRows.Count > 0 && this.BasicType != DNPSerialSlaveRowDataType.GetBasicType(((Parameter)this.Parameters["OBJTYPE"]).XmlInnerText))
            {
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }

            Parameter objectType = (Parameter)this.Parameters["OBJTYPE"];
            Parameter gpc = (Parameter)this.Parameters["GPC"];
            gpc.XmlInnerText = DNPSerialSlaveRowDataType.GetGpcNumber(objectType.XmlInnerText);

            this.BasicType = DNPSerialSlaveRowDataType.GetBasicType(objectType.XmlInnerText);
            if (!isModify)
            {
                // The new key is built from the element type, the protocol and the device ID taken
                // from the parent's key.
                string parentGi = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentGi);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }

            // Runs on modify as well, so renumbering a row renames it. For example, rowNo 5 gives
            // "Row5".
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Saves a mapped row. It recomputes GPC and BasicType, refreshes the offset limit from the
        /// source row, and rejects any span past that limit. It then records or rechecks the
        /// offsets this row takes in row.offsetValTable under its station number.
        /// </summary>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {
            Parameter objectType = (Parameter)this.Parameters["OBJTYPE"];
            Parameter gpc = (Parameter)this.Parameters["GPC"];
            gpc.XmlInnerText = DNPSerialSlaveRowDataType.GetGpcNumber(objectType.XmlInnerText);
            this.BasicType = DNPSerialSlaveRowDataType.GetBasicType(objectType.XmlInnerText);

            //Get the offset value
            Parameter offsetParam = (Parameter)this.Parameters["OFFSET"];
            Parameter nPointsParam = (Parameter)this.Parameters["NPOINTS"];
            // The limit is reread because the source row's NPOINTS may have changed since
            // construction. Without NPOINTS on the source, the limit set in InitializeParameters
            // stays.
            if (mapFromRow.Parameters.Contains("NPOINTS"))
            {
                this.maxOffsetValue = Convert.ToInt32(((Parameter)mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            // The span offset .. offset+points-1 must end at or below maxOffsetValue. For example,
            // with source NPOINTS 10 the limit is 9: offset 7 with 3 points ends at 9 and passes,
            // while 4 points would end at 10 and throw the limit exception.
            int offset = Convert.ToInt32(offsetParam.CellValue);
            //validate maximum offset value
            if (offset + Convert.ToInt32(nPointsParam.CellValue) - 1 <= maxOffsetValue)
            {
                // When modifying, a row that passes the limit check keeps its key and parent. Its
                // offset span is checked against the other mapped rows of the same station, and
                // that station's entry in offsetValTable is rebuilt.
                if (!isModify)
                {
                    // A new row is numbered, keyed, named and attached before the overlap check.
                    // On a clash, the removals below take it back off parent.ChildList and
                    // mapFromRow.MappedRows.
                    this.RowNumber = rowNo;
                    string parentGi = KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentGi);
                    this.Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);

                    this.MapFrom = row;
                    // offsetValTable holds, per station number, every source offset already taken
                    // by mapped rows.
                    if (!row.MappedRows.Contains(this))
                    {
                        row.MappedRows.Add(this);
                        // For the first mapping of a station, the span is stored without a check.
                        // For example, offset 2 with 3 points stores [2, 3, 4].
                        if (!row.offsetValTable.ContainsKey(this.stationNo))
                        {
                            List<int> indexList = new List<int>();
                            for (int i = offset; i < Convert.ToInt32(nPointsParam.CellValue) + offset; i++)
                            {
                                indexList.Add(i);
                            }
                            row.offsetValTable.Add(this.stationNo, indexList);
                        }
                        else
                        {
                            // Each offset of the span is checked against the station's list. The
                            // first clash removes the row and throws before anything is appended.
                            List<int> indexList = new List<int>();
                            for (int i = offset; i < Convert.ToInt32(nPointsParam.CellValue) + offset; i++)
                            {
                                if (row.offsetValTable[this.stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    this.mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                indexList.Add(i);
                            }

                            // Offsets are appended only after the whole span has passed, so a
                            // failed save leaves the table unchanged.
                            row.offsetValTable[this.stationNo].AddRange(indexList);

                        }
                    }
                    else
                    {
                        // Here the row is already in MappedRows, and the station's list is read
                        // directly. This relies on an entry for stationNo already being present in
                        // offsetValTable.
                        List<int> indexList = new List<int>();
                        for (int i = offset; i < Convert.ToInt32(nPointsParam.CellValue) + offset; i++)
                        {
                            if (row.offsetValTable[this.stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                this.mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            indexList.Add(i);
                        }

                        row.offsetValTable[this.stationNo].AddRange(indexList);
                    }
                }
                else
                {
                    // On modify, the used offsets are rebuilt from the current OFFSET and NPOINTS
                    // cells of the other mapped rows of the same station. This row's own old span
                    // is therefore not counted against it. For example, if others hold 0–1 and
                    // 5–6, moving this row to offset 2 with 3 points passes, while offset 4 with 3
                    // points hits 5 and throws.
                    List<int> usedList = new List<int>();
                    foreach (object o in row.MappedRows)
                    {
                        DNPSerialSlaveRow other = o as DNPSerialSlaveRow;
                        if (other == null || other == this || other.stationNo != this.stationNo) continue;
                        int otherOffset = Convert.ToInt32(((Parameter)other.Parameters["OFFSET"]).CellValue);
                        int otherPoints = Convert.ToInt32(((Parameter)other.Parameters["NPOINTS"]).CellValue);
                        for (int i = otherOffset; i < otherOffset + otherPoints; i++) usedList.Add(i);
                    }
                    List<int> indexList = new List<int>();
                    for (int i = offset; i < Convert.ToInt32(nPointsParam.CellValue) + offset; i++)
                    {
                        if (usedList.Contains(i))
                        {
                            // On a clash during modify, the row stays attached and the table is
                            // untouched, because the throw comes before any table update.
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        indexList.Add(i);
                    }
                    // The station's entry becomes the other rows' offsets plus this row's new
                    // span. Clearing it and adding back keeps the same list instance in the table.
                    usedList.AddRange(indexList);
                    if (row.offsetValTable.ContainsKey(this.stationNo))
                    {
                        row.offsetValTable[this.stationNo].Clear();
                        row.offsetValTable[this.stationNo].AddRange(usedList);
                    }
                    else
                    {
                        // If the station has no entry yet, usedList itself is stored.
                        row.offsetValTable.Add(this.stationNo, usedList);
                    }
                }
            }
            else
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Applies newXmlValue to param and always returns true. changedParamList reports the other
        /// parameters it touched so the caller can refresh them.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            //Get the 'NAME' parameter
            if (param.Key == "NPOINTS")
            {
                // The NAME block runs only when the lookup yields a NAME parameter; this class
                // adds none itself.
                Parameter name = (Parameter)Parameters["NAME"];
                if (name != null)
                {
                    name.IsCellEnabled = true;
                    if (mode == UpdateType.INSERT)
                    {
                        // On insert, an empty name gets a default logic name for the parent
                        // station.
                        if (string.IsNullOrEmpty(name.XmlInnerText))
                        {
                            name.CellValue = name.XmlInnerText = this.generateDefLogicName(this.parentStation);
                        }
                    }
                    // Outside LOAD and MODIFY, empty old or new counts are treated as "1". The old
                    // count is captured before param is overwritten, so updateLogicName sees both.
                    // For example, an empty old value and "4" new call it with 1 and 4.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(name.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        string oldValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;

                        name.XmlInnerText = name.CellValue = this.updateLogicName(name.XmlInnerText, Convert.ToInt32(oldValue), Convert.ToInt32(newXmlValue), parentStation);
                    }
                    // NAME is reported even when its text did not change.
                    changedParamList.Add(name);
                }
            }
            // Applies to every key. For NPOINTS, newXmlValue may already have been replaced by "1"
            // above.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            // A new object type decides which of CMASK, SDVAR and EDVAR apply and what choices
            // they offer.
            if (param.Key == "OBJTYPE")
            {
                Parameter cmaskparam = (Parameter)Parameters["CMASK"];
                Parameter sdVarParam = (Parameter)Parameters["SDVAR"];
                Parameter edVarParam = (Parameter)Parameters["EDVAR"];
                // Outside LOAD and MODIFY, the previous type's values are cleared and the cells
                // re-enabled. During LOAD or MODIFY the stored values stay while the choice lists
                // are rebuilt.
                if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                {
                    cmaskparam.XmlInnerText = cmaskparam.CellValue = sdVarParam.XmlInnerText = sdVarParam.CellValue = edVarParam.XmlInnerText = edVarParam.CellValue = string.Empty;
                    cmaskparam.IsCellEnabled = sdVarParam.IsCellEnabled = edVarParam.IsCellEnabled = true;
                }
                // Output status types have no event class or event variation. Static variation
                // offers 1–2 for binary and 1–4 for analog.
                if (newXmlValue == "Binary Output Status" || newXmlValue == "Analog Output Status")
                {
                    cmaskparam.IsCellEnabled = edVarParam.IsCellEnabled = false;  //Event class is NA                    
                    //DisplayLists for Varitions
                    if (newXmlValue == "Binary Output Status")
                    {
                        sdVarParam.DisplayList.Clear();
                        for (int i = 1; i <= 2; i++) { sdVarParam.DisplayList.Add(new ComboBoxRange(i.ToString())); }
                    }
                    if (newXmlValue == "Analog Output Status")
                    {
                        sdVarParam.DisplayList.Clear();
                        for (int i = 1; i <= 4; i++) { sdVarParam.DisplayList.Add(new ComboBoxRange(i.ToString())); }
                    }
                    // Giving the first element of DisplayList as default!
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        // DisplayList[0] exists because one of the two branches above has just
                        // filled the list.
                        sdVarParam.CellValue = ((ComboBoxRange)sdVarParam.DisplayList[0]).displayText;
                        sdVarParam.XmlInnerText = ((ComboBoxRange)sdVarParam.DisplayList[0]).xmlText;
                    }

                }
                else if (newXmlValue == "Binary Output Command" || newXmlValue == "Analog Output Command")
                {
                    // Command types disable all three cells and leave their lists and values as
                    // they are. Outside LOAD and MODIFY those values were already cleared above.
                    sdVarParam.IsCellEnabled = edVarParam.IsCellEnabled = cmaskparam.IsCellEnabled = false;  //for control, cmask, sdvar, edvar are NA
                }
                else
                {
                    // Input and counter types get both variation lists. Counter lists skip
                    // numbers: binary counters offer 1, 2, 5 and 6, and frozen counters add 9 and
                    // 10 to the static list only. Any other type value keeps the previous lists,
                    // and the defaults below read from them.
                    if (newXmlValue == "Double Bit Inputs" || newXmlValue == "Binary Inputs")
                    {
                        sdVarParam.DisplayList.Clear();
                        edVarParam.DisplayList.Clear();
                        for (int i = 1; i <= 2; i++)
                        {
                            sdVarParam.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                        for (int i = 1; i <= 3; i++)
                        {
                            edVarParam.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                    }
                    if (newXmlValue == "Analog Inputs")
                    {
                        sdVarParam.DisplayList.Clear();
                        edVarParam.DisplayList.Clear();
                        for (int i = 1; i <= 6; i++)
                        {
                            sdVarParam.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                        for (int i = 1; i <= 8; i++)
                        {
                            edVarParam.DisplayList.Add(new ComboBoxRange(i.ToString()));
                        }
                    }
                    if (newXmlValue == "Binary Counters")
                    {
                        sdVarParam.DisplayList.Clear();
                        edVarParam.DisplayList.Clear();
                        sdVarParam.DisplayList.Add(new ComboBoxRange("1"));
                        sdVarParam.DisplayList.Add(new ComboBoxRange("2"));
                        sdVarParam.DisplayList.Add(new ComboBoxRange("5"));
                        sdVarParam.DisplayList.Add(new ComboBoxRange("6"));
                        edVarParam.DisplayList.Add(new ComboBoxRange("1"));
                        edVarParam.DisplayList.Add(new ComboBoxRange("2"));
                        edVarParam.DisplayList.Add(new ComboBoxRange("5"));
                        edVarParam.DisplayList.Add(new ComboBoxRange("6"));
                    }
                    if (newXmlValue == "Frozen Counters")
                    {
                        sdVarParam.DisplayList.Clear();
                        edVarParam.DisplayList.Clear();
                        sdVarParam.DisplayList.Add(new ComboBoxRange("1"));
                        sdVarParam.DisplayList.Add(new ComboBoxRange("2"));
                        sdVarParam.DisplayList.Add(new ComboBoxRange("5"));
                        sdVarParam.DisplayList.Add(new ComboBoxRange("6"));
                        sdVarParam.DisplayList.Add(new ComboBoxRange("9"));
                        sdVarParam.DisplayList.Add(new ComboBoxRange("10"));
                        edVarParam.DisplayList.Add(new ComboBoxRange("1"));
                        edVarParam.DisplayList.Add(new ComboBoxRange("2"));
                        edVarParam.DisplayList.Add(new ComboBoxRange("5"));
                        edVarParam.DisplayList.Add(new ComboBoxRange("6"));
                    }
                    //Give the defaults from the DisplayLists
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                    {
                        // CMASK defaults to entry index 1 of the list built in
                        // InitializeParameters, and both variations default to their first entry.
                        cmaskparam.CellValue = ((ComboBoxRange)cmaskparam.DisplayList[1]).displayText;
                        cmaskparam.XmlInnerText = ((ComboBoxRange)cmaskparam.DisplayList[1]).xmlText;
                        sdVarParam.CellValue = ((ComboBoxRange)sdVarParam.DisplayList[0]).displayText;
                        sdVarParam.XmlInnerText = ((ComboBoxRange)sdVarParam.DisplayList[0]).xmlText;
                        edVarParam.CellValue = ((ComboBoxRange)edVarParam.DisplayList[0]).displayText;
                        edVarParam.XmlInnerText = ((ComboBoxRange)edVarParam.DisplayList[0]).xmlText;
                    }
                }
                // All three are reported, even under LOAD or MODIFY when only their choice lists
                // changed.
                changedParamList.Add(cmaskparam);
                changedParamList.Add(sdVarParam);
                changedParamList.Add(edVarParam);
            }
            return true;
        }

        /// <summary>
        /// Fills object type, starting address and point count directly from the arguments. It then
        /// sets the same per-type choices as ModifyParameter, always writing defaults, with no mode
        /// check and no clearing of earlier values.
        /// </summary>
        public override void FillAutoMapObject(string type, string nPoints, string startFirst, string startSec)
        {
            Parameter objTypeParam = (Parameter)Parameters["OBJTYPE"];
            Parameter staAdddrParam = (Parameter)Parameters["ADDRESS"];
            Parameter nPointsParam = (Parameter)Parameters["NPOINTS"];
            Parameter eventClassParam = (Parameter)Parameters["CMASK"];
            Parameter varDefParam1 = (Parameter)Parameters["SDVAR"];
            Parameter varDefParam2 = (Parameter)Parameters["EDVAR"];

            objTypeParam.XmlInnerText = objTypeParam.CellValue = type;
            staAdddrParam.XmlInnerText = staAdddrParam.CellValue = startFirst;
            nPointsParam.XmlInnerText = nPointsParam.CellValue = nPoints;
            if (type == "Binary Output Status" || type == "Analog Output Status")
            {                
                eventClassParam.IsCellEnabled = varDefParam2.IsCellEnabled = false;  //Event class is NA
                varDefParam1.DisplayList.Clear();   /// clear the list, to make sure the changed options of objecttype will be valid
                //_DisplayList for Varitions
                if (type == "Binary Output Status")
                {
                    for (int i = 1; i <= 2; i++)
                    {
                        varDefParam1.DisplayList.Add(new ComboBoxRange(i.ToString()));
                    }
                }
                if (type == "Analog Output Status")
                {
                    for (int i = 1; i <= 4; i++)
                    {
                        varDefParam1.DisplayList.Add(new ComboBoxRange(i.ToString()));
                    }
                }
                //Cmask, staic var, event var could have different DisplayLists
                varDefParam1.XmlInnerText = varDefParam1.CellValue = ((ComboBoxRange)varDefParam1.DisplayList[0]).xmlText;
            }
            else if (type == "Binary Output Command" || type == "Analog Output Command")
            {
                // Commands disable all three cells and leave their current values unchanged.
                varDefParam1.IsCellEnabled = varDefParam2.IsCellEnabled = eventClassParam.IsCellEnabled = false;  //for control, cmask, sdvar, edvar are NA
            }
            else
            {
                // Only the SDVAR and EDVAR lists are cleared before refilling. The CMASK list
                // keeps the choices built in InitializeParameters.
                if (type == "Double Bit Inputs" || type == "Binary Inputs")
                {
                    varDefParam1.DisplayList.Clear();           /// clear the list, to make sure the changed options of objecttype will be valid    
                    varDefParam2.DisplayList.Clear();           /// clear the list, to make sure the changed options of objecttype will be valid
                    for (int i = 1; i <= 2; i++)
                    {
                        varDefParam1.DisplayList.Add(new ComboBoxRange(i.ToString()));
                    }
                    for (int i = 1; i <= 3; i++)
                    {
                        varDefParam2.DisplayList.Add(new ComboBoxRange(i.ToString()));
                    }
                }
                if (type == "Analog Inputs")
                {
                    varDefParam1.DisplayList.Clear();           /// clear the list, to make sure the changed options of objecttype will be valid
                    varDefParam2.DisplayList.Clear();           /// clear the list, to make sure the changed options of objecttype will be valid
                    for (int i = 1; i <= 6; i++)
                    {
                        varDefParam1.DisplayList.Add(new ComboBoxRange(i.ToString()));
                    }
                    for (int i = 1; i <= 8; i++)
                    {
                        varDefParam2.DisplayList.Add(new ComboBoxRange(i.ToString()));
                    }
                }
                if (type == "Binary Counters")
                {
                    varDefParam1.DisplayList.Clear();           /// clear the list, to make sure the changed options of objecttype will be valid
                    varDefParam2.DisplayList.Clear();           /// clear the list, to make sure the changed options of objecttype will be valid
                    varDefParam1.DisplayList.Add(new ComboBoxRange("1"));
                    varDefParam1.DisplayList.Add(new ComboBoxRange("2"));
                    varDefParam1.DisplayList.Add(new ComboBoxRange("5"));
                    varDefParam1.DisplayList.Add(new ComboBoxRange("6"));
                    varDefParam2.DisplayList.Add(new ComboBoxRange("1"));
                    varDefParam2.DisplayList.Add(new ComboBoxRange("2"));
                    varDefParam2.DisplayList.Add(new ComboBoxRange("5"));
                    varDefParam2.DisplayList.Add(new ComboBoxRange("6"));
                }
                if (type == "Frozen Counters")
                {
                    varDefParam1.DisplayList.Clear();           /// clear the list, to make sure the changed options of objecttype will be valid
                    varDefParam2.DisplayList.Clear();           /// clear the list, to make sure the changed options of objecttype will be valid
                    varDefParam1.DisplayList.Add(new ComboBoxRange("1"));
                    varDefParam1.DisplayList.Add(new ComboBoxRange("2"));
                    varDefParam1.DisplayList.Add(new ComboBoxRange("5"));
                    varDefParam1.DisplayList.Add(new ComboBoxRange("6"));
                    varDefParam1.DisplayList.Add(new ComboBoxRange("9"));
                    varDefParam1.DisplayList.Add(new ComboBoxRange("10"));
                    varDefParam2.DisplayList.Add(new ComboBoxRange("1"));
                    varDefParam2.DisplayList.Add(new ComboBoxRange("2"));
                    varDefParam2.DisplayList.Add(new ComboBoxRange("5"));
                    varDefParam2.DisplayList.Add(new ComboBoxRange("6"));
                }
                //Cmask, staic var, event var could have different DisplayLists
                eventClassParam.CellValue = ((ComboBoxRange)eventClassParam.DisplayList[1]).displayText;
                eventClassParam.XmlInnerText = ((ComboBoxRange)eventClassParam.DisplayList[1]).xmlText;
                varDefParam1.CellValue = ((ComboBoxRange)varDefParam1.DisplayList[0]).displayText;
                varDefParam1.XmlInnerText = ((ComboBoxRange)varDefParam1.DisplayList[0]).xmlText;
                varDefParam2.CellValue = ((ComboBoxRange)varDefParam2.DisplayList[0]).displayText;
                varDefParam2.XmlInnerText = ((ComboBoxRange)varDefParam2.DisplayList[0]).xmlText;
            }
        }
    }
}
