/*
 * Builds and edits the parameter cells of one grid row for an IEC 101 slave station. A row comes
 * in two kinds: a profile row with no OFFSET column, and a mapped row whose OFFSET points into a
 * source profile row. Each constructor first builds the column-index table and then
 * InitializeParameters, which creates every Parameter with its column, XML order, control type and
 * allowed values. ModifyParameter reacts to one edited cell by resetting, enabling or locking
 * dependent cells, and returns those cells so the grid can redraw them. Save attaches the row to
 * its station; the mapped overload also reserves the covered offsets in the source row's
 * offsetValTable for this station number. ENDESA on the station's parent and IOA on the station
 * shape the choices throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A grid row for an IEC 101 slave station, used either as a profile row or as a mapped row
    /// that refers to a profile row by offset.
    /// </summary>
    class IEC101SlaveRow : Row
    {
        /// <summary>
        /// Maps each column key to its grid column position. InitializeParameters reads it for
        /// every Parameter's RowColIndex, so it must be built first.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Owning station. Its IOA parameter sets the ADDRESS range, and its Parent's ENDESA
        /// parameter is read in several methods.
        /// </summary>
        Station parentStation;
        /// <summary>
        /// Source profile row for a mapped row. The profile-row constructor never sets it, and it
        /// is only dereferenced in the OFFSET branch and in the mapped Save overload.
        /// </summary>
        Row mapFromRow;
        /// <summary>
        /// Set only in the OFFSET branch of InitializeParameters, so profile rows keep 0. It is the
        /// key into the source row's offsetValTable.
        /// </summary>
        int stationNo;
        /// <summary>
        /// Offsets this row has reserved in the source row's table. It stays null until an insert
        /// through the mapped Save overload, and later modify saves use it to move the reservation.
        /// </summary>
        List<int> claimedOffsets;
        /// <summary>
        /// Highest offset allowed in the source row, which is its NPOINTS minus one.
        /// </summary>
        int maxOffsetValue;
        /// <summary>
        /// Absolute row number given to the mapped constructor. The value 0 tells
        /// InitializeParameters to ask getNextOffsetValue for the offset instead of deriving it.
        /// </summary>
        int mRowNum = 0;

        /// <summary>
        /// Profile-row constructor. BasicType is set to NULL before InitRowColIndexTable runs,
        /// which is what leaves the OFFSET column out. parentStation is set before
        /// InitializeParameters because that method reads the station.
        /// </summary>
        public IEC101SlaveRow(Station parentStn)
        {
            this.ProtocolType = ProtocolList.getProtocol("IEC_101_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("IEC_101_Slave");
            this.BasicType = BasicTypes.NULL;
            this.IsProfileRow = true;
            this.ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            this.parentStation = parentStn;
            this.InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Mapped-row constructor. BasicType, mapFromRow and mRowNum must all be set before the two
        /// init calls, because InitRowColIndexTable and the OFFSET branch of InitializeParameters
        /// depend on them.
        /// </summary>
        public IEC101SlaveRow(Station parentStn, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = ProtocolList.getProtocol("IEC_101_Slave");
            this.ProtocolName = ProtocolList.getProtocolName("IEC_101_Slave");
            this.BasicType = basicType;
            this.IsProfileRow = false;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            this.ElementType = EasyConnect.GlobalData.ElementType.MappedRow;
            this.parentStation = parentStn;
            InitRowColIndexTable();
            this.InitializeParameters();
        }

        /// <summary>
        /// Assigns consecutive column positions. A profile row gets ASDU 0, ADDRESS 1, NPOINTS 2,
        /// SCALE 3, CMDINV 4, GMASK 5, CMASK 6, REFSCNCHK 7, GIMASK 8 and DESC 9. A mapped row puts
        /// OFFSET at 2, which shifts each later column up by one, so DESC lands at 10.
        /// </summary>
        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            this.rowColIndexTable.Add("ASDU", index++);
            this.rowColIndexTable.Add("ADDRESS", index++);
            // Relies on BasicType already being set by the constructor. Only mapped rows have a
            // non-NULL basic type here.
            if (this.BasicType != BasicTypes.NULL)
                this.rowColIndexTable.Add("OFFSET", index++);
            this.rowColIndexTable.Add("NPOINTS", index++);
            this.rowColIndexTable.Add("SCALE", index++);
            this.rowColIndexTable.Add("CMDINV", index++);
            this.rowColIndexTable.Add("GMASK", index++);
            this.rowColIndexTable.Add("CMASK", index++);
            this.rowColIndexTable.Add("REFSCNCHK", index++);
            this.rowColIndexTable.Add("GIMASK", index++);
            this.rowColIndexTable.Add("DESC", index++);
            // GPC is given -1 rather than a column position.
            this.rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Creates the parameters one by one. The local index gives the XML order, which differs
        /// from the grid order: for example REFSCNCHK is XML index 5 but profile column 7, and
        /// GMASK is XML index 7 but column 5.
        /// </summary>
        public override void InitializeParameters()
        {
            int index = 0;
            // ENDESA is read from the station's parent. It decides whether CMDINV and GIMASK are
            // editable and which CMASK classes are offered.
            Parameter paramEndesa = (Parameter)this.parentStation.Parent.Parameters["ENDESA"];

            Parameter param = new Parameter();
            param.Key = "ASDU";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer every ASDU type, while mapped rows get only the types allowed for
            // their basic type.
            param.DisplayList = this.IsProfileRow ? IEC101SlaveRowDataType.GetRowDataTypeList() : IEC101SlaveRowDataType.GetRowDataTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ADDRESS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // The ADDRESS range comes from the station's IOA setting. See changeParameterValue.
            changeParameterValue(param);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Information Object Address";
            param.XmlInnerText = string.Empty;
            // ADDRESS and NPOINTS are the only parameters tagged with a Type attribute, as key1
            // and key2 respectively.
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            if (this.BasicType != GlobalData.BasicTypes.NULL)
            {
                // OFFSET gets no XmlIndex and no XmlNodeName, and it does not advance index. As a
                // result NPOINTS keeps XML index 2 in both row kinds.
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                // This is the only place stationNo is assigned.
                this.stationNo = Convert.ToInt32(this.parentStation.StationNo);
                int profileManDoc;
                // The OFFSET range is taken from the source row's NPOINTS. For example, NPOINTS
                // "8" becomes 7, giving the range 0..7. A source without NPOINTS gives 1 - 1 = 0,
                // so 0 is the only allowed offset.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter param1 = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    profileManDoc = Convert.ToInt32(param1.XmlInnerText);
                }
                else
                {
                    profileManDoc = 1;
                }

                profileManDoc--;
                this.maxOffsetValue = profileManDoc;
                param.IsHeading = false;
                param.DisplayList.Add(new TextBoxRange(0, profileManDoc));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a known absolute row number, the offset is its distance from the source
                // row. For example, source row 10 and mRowNum 13 give offset 3.
                if (mRowNum != 0)
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - this.mapFromRow.RowNumber);
                else
                    param.XmlInnerText = param.CellValue = Convert.ToString(this.getNextOffsetValue(mapFromRow, Convert.ToInt32(this.parentStation.StationNo)));
                param.RowColIndex = this.rowColIndexTable[param.Key];
                this.Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // A row covers between 1 and 65535 points.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SCALE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // SCALE offers ten powers of ten, from 0.000001 to 1000. The display text equals the
            // XML text for each choice.
            param.DisplayList.Add(new ComboBoxRange("0.000001", "0.000001"));
            param.DisplayList.Add(new ComboBoxRange("0.00001", "0.00001"));
            param.DisplayList.Add(new ComboBoxRange("0.0001", "0.0001"));
            param.DisplayList.Add(new ComboBoxRange("0.001", "0.001"));
            param.DisplayList.Add(new ComboBoxRange("0.01", "0.01"));
            param.DisplayList.Add(new ComboBoxRange("0.1", "0.1"));
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("10", "10"));
            param.DisplayList.Add(new ComboBoxRange("100", "100"));
            param.DisplayList.Add(new ComboBoxRange("1000", "1000"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Scale";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CMDINV";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enabled", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disabled", "0"));
            // This is only the starting state. ModifyParameter and FillAutoMapObject later enable
            // CMDINV only for the three command ASDUs.
            param.IsCellEnabled = paramEndesa.CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "Command Inversion";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Starts as Enabled / "1" and locked. updateReferenceScanCheck unlocks it only when
            // CMASK's XML value is "9".
            param = new Parameter();
            param.Key = "REFSCNCHK";
            param.CellValue = "Enabled";
            param.XmlInnerText = "1";
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enabled", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disabled", "0"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Reference Scan Check";
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GIMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("Enabled", "1"));
            param.DisplayList.Add(new ComboBoxRange("Disabled", "0"));
            param.IsCellEnabled = paramEndesa.CellValue == "Enable";
            param.IsHeading = false;
            param.HeaderText = "GI Mask";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Offers 17 choices, "0" through "16". Entry 0 is the value that ModifyParameter and
            // FillAutoMapObject use when they reset GMASK.
            for (int i = 0; i <= 16; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Group Mask";
            // CellValue is still empty at this point, so the XML value also starts empty.
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.CHECKEDCOMBOBOX;
            // "1" and "2" must stay at indexes 0 and 1. fillParameterDisplayList keeps only those
            // two entries before it adds the ASDU-specific ones.
            for (int i = 1; i <= 2; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            // Both segment classes are added here regardless of ASDU or ENDESA.
            // fillParameterDisplayList narrows the list once an ASDU is chosen.
            param.DisplayList.Add(new ComboBoxRange("Cyclic Segment 1", "5"));
            param.DisplayList.Add(new ComboBoxRange("Cyclic Segment 2", "6"));
            // The three extra cyclic and integrated-total classes are offered only when ENDESA
            // is "Enable".
            if (paramEndesa.CellValue == "Enable")
            {
                param.DisplayList.Add(new ComboBoxRange("Cyclic Step Position", "7"));
                param.DisplayList.Add(new ComboBoxRange("Cyclic Integrated Totals", "8"));
                param.DisplayList.Add(new ComboBoxRange("Spontaneous Integrated Totals", "9"));
            }
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Class Mask";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);

            // Hidden, read-only cell. Both Save overloads fill its XML value from the ASDU through
            // GetGpcNumber.
            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable[param.Key];
            param.XmlIndex = index++;
            param.XmlNodeName = param.Key;
            this.Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Save used for profile rows. On every call it derives GPC and BasicType from the ASDU and
        /// updates RowNumber and Name, so rowNo 4 gives "Row4". Only on first save (isModify false)
        /// does it create the element key from the parent station's device ID and add the row to
        /// parent.ChildList.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // This must run before BasicType is overwritten below, because it compares the stored
            // type with the one the new ASDU implies. Once mapped rows exist, changing to an ASDU
            // of a different basic type throws, and nothing is saved.
            if (isModify && this.MappedRows.Count > 0)
            {
                if (this.BasicType != IEC101SlaveRowDataType.GetBasicType(((Parameter)this.Parameters["ASDU"]).XmlInnerText))
                {
                    throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
                }
            }
            Parameter param = (Parameter)this.Parameters["ASDU"];
            Parameter paramGpc = (Parameter)this.Parameters["GPC"];
            paramGpc.XmlInnerText = IEC101SlaveRowDataType.GetGpcNumber(param.XmlInnerText);
            this.BasicType = IEC101SlaveRowDataType.GetBasicType(param.XmlInnerText);

            if (!isModify)
            {
                string parentID = KeyGenerator.GetDeviceID(parent.Elementkey); // element key of STATION (parent)
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentID); // element key of ROW
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Save used for mapped rows. It derives GPC and BasicType, checks that the offset range
        /// fits inside the source row, and then either reserves offsets on insert or moves the
        /// reservation on modify. The limit is read from mapFromRow, while the reservation is
        /// written to the passed row.
        /// </summary>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {
            Parameter param = (Parameter)this.Parameters["ASDU"];
            Parameter paramGpc = (Parameter)this.Parameters["GPC"];
            paramGpc.XmlInnerText = IEC101SlaveRowDataType.GetGpcNumber(param.XmlInnerText);
            this.BasicType = IEC101SlaveRowDataType.GetBasicType(param.XmlInnerText);

            Parameter paramOffset = (Parameter)this.Parameters["OFFSET"];
            Parameter paramNPoints = (Parameter)this.Parameters["NPOINTS"];
            if (mapFromRow.Parameters.Contains("NPOINTS"))
            {
                // Re-reads the source NPOINTS so a changed source count is respected. If the
                // source has no NPOINTS, the value from InitializeParameters is kept.
                maxOffsetValue = Convert.ToInt32(((Parameter)mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            int mappingOffsetValue = Convert.ToInt32(paramOffset.CellValue);
            // Starting offset and NPOINTS exceed the count of profile file.
            if (mappingOffsetValue + Convert.ToInt32(paramNPoints.CellValue) - 1 > maxOffsetValue)
            {
                    throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
            else // Doesn't exceeded the limit
            {
                // Insert path. The row is attached to the parent and to row.MappedRows before the
                // overlap checks, so each overlap throw first removes it from both.
                if (!isModify)
                {
                    this.RowNumber = rowNo;
                    string parentID = KeyGenerator.GetDeviceID(parent.Elementkey); // element key of STATION (parent)
                    this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, parentID); // element key of ROW
                    this.Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);
                    this.MapFrom = row;
                    if (!row.MappedRows.Contains(this))
                    {
                        /* Unmapped row mapping for first time on any station. */
                        row.MappedRows.Add(this);
                        // This is the first reservation for this station number. For example,
                        // offset 2 with NPOINTS 3 stores [2, 3, 4].
                        if (!row.offsetValTable.ContainsKey(this.stationNo))  // Station No is not there
                        {
                            List<int> offset = new List<int>();
                            for (int i = mappingOffsetValue; i < Convert.ToInt32(paramNPoints.CellValue) + mappingOffsetValue; i++)
                            {
                                offset.Add(i);
                            }
                            row.offsetValTable.Add(this.stationNo, offset);
                        }
                        else // station no already present
                        {
                            // Checks every new offset against this station's existing
                            // reservations. New offsets are gathered in a local list and added
                            // only after the loop, so a throw leaves the table as it was.
                            List<int> offset = new List<int>();
                            for (int i = mappingOffsetValue; i < Convert.ToInt32(paramNPoints.CellValue) + mappingOffsetValue; i++)
                            {
                                if (row.offsetValTable[this.stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    row.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                offset.Add(i);
                            }
                            row.offsetValTable[this.stationNo].AddRange(offset);
                        }
                    }
                    else
                    {
                        // already row was mapped for this station no. and mapping second time for the same station no
                        List<int> offset = new List<int>();
                        // Same overlap check and reservation as above, for a row that
                        // row.MappedRows already lists.
                        for (int i = mappingOffsetValue; i < Convert.ToInt32(paramNPoints.CellValue) + mappingOffsetValue; i++)
                        {
                            if (row.offsetValTable[this.stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                row.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            offset.Add(i);
                        }
                        row.offsetValTable[this.stationNo].AddRange(offset);
                    }
                    // Remembers the reserved range, from offset up to offset + NPOINTS - 1, for
                    // later modify saves.
                    claimedOffsets = new List<int>();
                    for (int i = mappingOffsetValue; i < Convert.ToInt32(paramNPoints.CellValue) + mappingOffsetValue; i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && row.offsetValTable.ContainsKey(this.stationNo))
                {
                    claimedOffsets = row.MoveMappedOffsets(this.stationNo, claimedOffsets, mappingOffsetValue, Convert.ToInt32(paramNPoints.CellValue) + mappingOffsetValue);
                }
            }
        }

        /// <summary>
        /// Applies one edited value and fills changedParamList with every cell whose value or
        /// enabled state changed, so the caller can redraw them. It returns false only when a CMASK
        /// selection is rejected, and true on every other path.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // This block acts only when the row has a NAME parameter. It reads NAME through
            // Parameters, which gives null when the key is absent.
            if (param.Key == "NPOINTS")
            {
                Parameter paramName = (Parameter)this.Parameters["NAME"];
                if (paramName != null)
                {
                    paramName.IsCellEnabled = true;
                    if (mode == UpdateType.INSERT)
                    {
                        // On insert, a blank name gets a default generated for the station.
                        if (string.IsNullOrEmpty(paramName.XmlInnerText))
                        {
                            paramName.XmlInnerText = paramName.CellValue = this.generateDefLogicName(this.parentStation);
                        }
                    }
                    // Outside load and modify, a blank count defaults to "1". The logic name is
                    // then rebuilt from the old and new counts.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(paramName.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        // The old value is captured after defaulting, so Convert.ToInt32 receives
                        // "1" rather than an empty string.
                        string oldValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        paramName.XmlInnerText = paramName.CellValue = this.updateLogicName(paramName.XmlInnerText,
                            Convert.ToInt32(oldValue), Convert.ToInt32(newXmlValue), this.parentStation);
                    }
                    changedParamList.Add(paramName);
                }
            }

            // CMASK returns on every path through this branch, so the ENDESA handling further
            // down never runs for CMASK edits.
            if (param.Key == "CMASK")
            {
                // Validation is skipped when loading or when the value is empty. The value is
                // split on commas: more than two picks is rejected, and two picks pass only as the
                // exact string "1, 2". For example, "1, 5" is rejected and the cell is left
                // unchanged.
                if (newXmlValue != null && newXmlValue != string.Empty && mode != UpdateType.LOAD)
                {
                    string[] valueArr = newXmlValue.Split(',');

                    if (valueArr.Length > 2)
                    {
                        MessageBox.Show("Invalid selection of " + param.HeaderText + ". Multi select is availabe for Spontaneous (1) & Cyclic (2) Only. ", Resource.information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                    if (valueArr.Length == 2 && newXmlValue != "1, 2")
                    {
                        MessageBox.Show("Invalid selection of " + param.HeaderText + ". Multi select is availabe for Spontaneous (1) & Cyclic (2) Only. ", Resource.information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                // The pair "1, 2" is stored in XML as "3". A loaded "3" is shown as "1, 2" again.
                // Every branch also updates REFSCNCHK.
                if (newXmlValue == "1, 2")
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = "3";
                    this.updateReferenceScanCheck(param, changedParamList);
                    return true;
                }
                else if (newXmlValue.Equals("3"))
                {
                    param.CellValue = param.GetDisplayValue("1, 2");
                    param.XmlInnerText = "3";
                    this.updateReferenceScanCheck(param, changedParamList);
                    return true;
                }
                else
                {
                    param.CellValue = param.GetDisplayValue(newXmlValue);
                    param.XmlInnerText = param.GetXmlValue(newXmlValue);
                    this.updateReferenceScanCheck(param, changedParamList);
                    return true;
                }
            }
            else
            {
                /* update parameter value */
                param.CellValue = param.GetDisplayValue(newXmlValue);
                param.XmlInnerText = newXmlValue;
                // ENDESA is read again on each edit, so a change on the station's parent takes
                // effect from the next edit.
                Parameter paramEndesa = (Parameter)this.parentStation.Parent.Parameters["ENDESA"];

                if (param.Key == "ASDU")
                {
                    Parameter paramGMask = (Parameter)this.Parameters["GMASK"];
                    Parameter paramCMask = (Parameter)this.Parameters["CMASK"];
                    Parameter paramGIMask = (Parameter)this.Parameters["GIMASK"];
                    Parameter paramScale = (Parameter)this.Parameters["SCALE"];
                    Parameter paramCmdInv = (Parameter)this.Parameters["CMDINV"];
                    Parameter paramReference = (Parameter)this.Parameters["REFSCNCHK"];

                    // Load-only handling of GIMASK. Command ASDUs lock it, and any other ASDU gets
                    // a blank GIMASK defaulted to Enabled.
                    if (mode == UpdateType.LOAD)
                    {
                        // This is a substring test, so every ASDU name containing "Command"
                        // matches, including the Set Point Command types. The CMDINV check further
                        // down names only three types.
                        if (newXmlValue.Contains("Command"))
                        {
                            paramGIMask.IsCellEnabled = false;
                        }
                        else
                        {
                            if (paramGIMask.XmlInnerText == string.Empty)
                            {
                                paramGIMask.CellValue = "Enabled";
                                paramGIMask.XmlInnerText = paramGIMask.GetXmlValue(paramGIMask.CellValue);
                                paramGIMask.IsCellEnabled = true;
                            }
                        }
                    }

                    // Command ASDUs lock all three mask cells but leave their values as they are.
                    // Otherwise GMASK and CMASK are reset to their first choices, except during
                    // load or modify.
                    if (newXmlValue.Contains("Command"))
                    {
                        paramGMask.IsCellEnabled = paramCMask.IsCellEnabled = paramGIMask.IsCellEnabled = false;
                    }
                    else
                    {
                        if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY)
                        {
                            // GMASK's first entry is "0" and CMASK's first entry is "1" (see
                            // InitializeParameters).
                            paramGMask.CellValue = ((ComboBoxRange)paramGMask.DisplayList[0]).displayText;
                            paramGMask.XmlInnerText = ((ComboBoxRange)paramGMask.DisplayList[0]).xmlText;
                            paramCMask.CellValue = ((ComboBoxRange)paramCMask.DisplayList[0]).displayText;
                            paramCMask.XmlInnerText = ((ComboBoxRange)paramCMask.DisplayList[0]).xmlText;
                        }
                    }

                    // SCALE applies only to "Measured Value(S)". It defaults to "1", but during
                    // load an existing value is kept.
                    if (newXmlValue == "Measured Value(S)")
                    {
                        paramScale.IsCellEnabled = true;
                        if (mode != UpdateType.LOAD || paramScale.CellValue == string.Empty)
                            paramScale.XmlInnerText = paramScale.CellValue = "1";
                    }
                    else
                    {
                        paramScale.IsCellEnabled = false;
                        paramScale.XmlInnerText = paramScale.CellValue = string.Empty;
                    }

                    // CMDINV applies only to single, double and regulating step commands. It
                    // defaults to Disabled, but during load an existing value is kept.
                    if (newXmlValue != "Single Commands" && newXmlValue != "Double Commands" && newXmlValue != "Regulating Step Command")
                    {
                        paramCmdInv.IsCellEnabled = false;
                        paramCmdInv.XmlInnerText = paramCmdInv.CellValue = string.Empty;
                    }
                    else
                    {
                        paramCmdInv.IsCellEnabled = true;
                        if (mode != UpdateType.LOAD || paramCmdInv.CellValue == string.Empty)
                        {
                            paramCmdInv.CellValue = "Disabled";
                            paramCmdInv.XmlInnerText = paramCmdInv.GetXmlValue(paramCmdInv.CellValue);
                        }
                    }

                    // Rebuilds the CMASK choices for the new ASDU before reporting the dependent
                    // cells.
                    this.fillParameterDisplayList(paramCMask, newXmlValue);
                    changedParamList.Add(paramGMask);
                    changedParamList.Add(paramCMask);
                    changedParamList.Add(paramGIMask);
                    changedParamList.Add(paramScale);
                    changedParamList.Add(paramCmdInv);
                    changedParamList.Add(paramReference);
                }

                if (param.Key == "CMASK")
                    this.updateReferenceScanCheck(param, changedParamList);

                // For GIMASK, the value was already written above. During load, an empty cell is
                // instead set to Enabled and unlocked. This tests CellValue, which was just set
                // from newXmlValue.
                if (param.Key == "GIMASK")
                {
                    Parameter paramGIMask = (Parameter)this.Parameters["GIMASK"];
                    if (mode == UpdateType.LOAD)
                    {
                        if (paramGIMask.CellValue == string.Empty)
                        {
                            paramGIMask.CellValue = "Enabled";
                            paramGIMask.XmlInnerText = paramGIMask.GetXmlValue(paramGIMask.CellValue);
                            paramGIMask.IsCellEnabled = true;
                        }
                        else
                        {
                            paramGIMask.CellValue = paramGIMask.GetDisplayValue(newXmlValue);
                            paramGIMask.XmlInnerText = newXmlValue;
                        }
                    }
                    changedParamList.Add(paramGIMask);
                }

                // With ENDESA "Disable", every edit clears and locks CMDINV and GIMASK and
                // rebuilds the CMASK choices. This overrides whatever the branches above set.
                if (paramEndesa.CellValue == "Disable")
                {
                    Parameter paramCmask = (Parameter)this.Parameters["CMASK"];
                    Parameter paramGIMask = (Parameter)this.Parameters["GIMASK"];
                    Parameter paramCmdInv = (Parameter)this.Parameters["CMDINV"];
                    Parameter paramAsdu = (Parameter)this.Parameters["ASDU"];

                    paramCmdInv.CellValue = string.Empty; paramCmdInv.IsCellEnabled = false;
                    paramGIMask.CellValue = string.Empty; paramGIMask.IsCellEnabled = false;
                    // With ENDESA "Disable", fillParameterDisplayList adds nothing, so CMASK is
                    // left with only the "1" and "2" choices.
                    this.fillParameterDisplayList(paramCmask, paramAsdu.XmlInnerText);
                    changedParamList.Add(paramCmask);
                    changedParamList.Add(paramGIMask);
                    changedParamList.Add(paramCmdInv);
                }
                return true; // changedParamList has list of info parameters with Isenabled property changed.
            }
        }

        /// <summary>
        /// REFSCNCHK is editable only when the CMASK XML value is "9". For any other value it is
        /// forced back to Enabled and locked. With "9" it is unlocked but keeps its value.
        /// REFSCNCHK is reported as changed in every case.
        /// </summary>
        private void updateReferenceScanCheck(Parameter param, List<Parameter> changedParamList)
        {
            Parameter paramReference = (Parameter)this.Parameters["REFSCNCHK"];
            if (param.XmlInnerText != "9")
            {
                paramReference.CellValue = "Enabled";
                paramReference.XmlInnerText = paramReference.GetXmlValue(paramReference.CellValue);
                paramReference.IsCellEnabled = false;
            }
            else
            {
                paramReference.IsCellEnabled = true;
            }
            changedParamList.Add(paramReference);
        }

        /// <summary>
        /// Keeps the first two choices ("1" and "2") and removes the rest, working from the end.
        /// With ENDESA "Enable" it then adds extras by ASDU: "Measured Value(S)" gets 5 and 6,
        /// "Step Position Information" gets 7, and "Integrated totals" gets 8 and 9. Any other case
        /// ends with just the two base choices. The cell's current value is not touched.
        /// </summary>
        public void fillParameterDisplayList(Parameter param, string asdu)
        {
            Parameter paramEndesa = (Parameter)this.parentStation.Parent.Parameters["ENDESA"];
            for (int i = param.DisplayList.Count - 1; i > 1; i--)
            {
                param.DisplayList.RemoveAt(i);
            }
            if (paramEndesa.CellValue == "Enable")
            {
                if (asdu == "Measured Value(S)")
                {
                    param.DisplayList.Add(new ComboBoxRange("Cyclic Segment 1", "5"));
                    param.DisplayList.Add(new ComboBoxRange("Cyclic Segment 2", "6"));
                }
                else if (asdu == "Step Position Information")
                {
                    param.DisplayList.Add(new ComboBoxRange("Cyclic Step Position", "7"));
                }
                else if (asdu == "Integrated totals")
                {
                    param.DisplayList.Add(new ComboBoxRange("Cyclic Integrated Totals", "8"));
                    param.DisplayList.Add(new ComboBoxRange("Spontaneous Integrated Totals", "9"));
                }
            }
        }

        /// <summary>
        /// Sets the ADDRESS range from the station's IOA: "1" allows 1..255 (2^8-1), "2" allows
        /// 1..65535 (2^16-1), and "3" allows 1..16777215 (2^24-1). Any other IOA value adds no
        /// range.
        /// </summary>
        private void changeParameterValue(Parameter param)
        {
            if (((Parameter)this.parentStation.Parameters["IOA"]).XmlInnerText == "1")
            {
                param.DisplayList.Add(new TextBoxRange(1, 255));
            }
            else if (((Parameter)this.parentStation.Parameters["IOA"]).XmlInnerText == "2")
            {
                param.DisplayList.Add(new TextBoxRange(1, 65535));
            }
            else if (((Parameter)this.parentStation.Parameters["IOA"]).XmlInnerText == "3")
            {
                param.DisplayList.Add(new TextBoxRange(1, 16777215));
            }
        }

        /// <summary>
        /// Fills a row without the grid. It sets ASDU, ADDRESS (from startFirst) and NPOINTS,
        /// rebuilds the CMASK choices, then sets masks, SCALE and CMDINV as ModifyParameter does
        /// for a new ASDU, but without keeping loaded values. The ENDESA "Disable" case is applied
        /// last.
        /// </summary>
        public override void FillAutoMapObject(string type, string nPoints, string startFirst, string startSec)
        {
            Parameter paramASDU = (Parameter)this.Parameters["ASDU"];
            Parameter paramAddress = (Parameter)this.Parameters["ADDRESS"];
            Parameter paramNPoints = (Parameter)this.Parameters["NPOINTS"];
            Parameter paramGMask = (Parameter)this.Parameters["GMASK"];
            Parameter paramCMask = (Parameter)this.Parameters["CMASK"];
            Parameter paramGIMask = (Parameter)this.Parameters["GIMASK"];
            Parameter paramScale = (Parameter)this.Parameters["SCALE"];
            Parameter paramCmdInv = (Parameter)this.Parameters["CMDINV"];

            paramASDU.XmlInnerText = paramASDU.CellValue = type;
            paramAddress.XmlInnerText = paramAddress.CellValue = startFirst;
            paramNPoints.XmlInnerText = paramNPoints.CellValue = nPoints;

            // Clear empties the whole list on the loop's first pass. The loop runs only when the
            // list holds more than two entries.
            for (int i = paramCMask.DisplayList.Count - 1; i > 1; i--)
            {
                paramCMask.DisplayList.Clear();
            }
            for (int i = 1; i <= 2; i++)
            {
                paramCMask.DisplayList.Add(new ComboBoxRange(i.ToString(), i.ToString()));
            }
            // Unlike fillParameterDisplayList, these extras are added without checking ENDESA. The
            // Disable branch at the end trims them back.
            if (paramASDU.CellValue == "Measured Value(S)")
            {
                paramCMask.DisplayList.Add(new ComboBoxRange("Cyclic Segment 1", "5"));
                paramCMask.DisplayList.Add(new ComboBoxRange("Cyclic Segment 2", "6"));
            }
            else if (paramASDU.CellValue == "Step Position Information")
            {
                paramCMask.DisplayList.Add(new ComboBoxRange("Cyclic Step Position", "7"));
            }
            else if (paramASDU.CellValue == "Integrated totals")
            {
                paramCMask.DisplayList.Add(new ComboBoxRange("Cyclic Integrated Totals", "8"));
                paramCMask.DisplayList.Add(new ComboBoxRange("Spontaneous Integrated Totals", "9"));
            }
            
            // The seven command ASDUs lock GMASK, CMASK and GIMASK. Every other type unlocks them
            // and resets each to its first choice: GMASK "0", CMASK "1" and GIMASK "Enabled".
            if (type == "Single Commands" || type == "Double Commands" || type == "Regulating Step Command" ||
                type == "Set Point Command(B)" || type == "Set Point Command(F)" || type == "Set Point Command(N)" ||
                type == "Set Point Command(S)")
            {
                paramGMask.IsCellEnabled = paramCMask.IsCellEnabled = paramGIMask.IsCellEnabled = false;
            }
            else
            {
                paramGMask.IsCellEnabled = paramCMask.IsCellEnabled = paramGIMask.IsCellEnabled = true;
                paramGMask.CellValue = ((ComboBoxRange)paramGMask.DisplayList[0]).displayText;
                paramGMask.XmlInnerText = ((ComboBoxRange)paramGMask.DisplayList[0]).xmlText;
                paramCMask.CellValue = ((ComboBoxRange)paramCMask.DisplayList[0]).displayText;
                paramCMask.XmlInnerText = ((ComboBoxRange)paramCMask.DisplayList[0]).xmlText;
                paramGIMask.CellValue = ((ComboBoxRange)paramGIMask.DisplayList[0]).displayText;
                paramGIMask.XmlInnerText = ((ComboBoxRange)paramGIMask.DisplayList[0]).xmlText;
            }
            
            // Only "Measured Value(S)" keeps a scale, always reset to "1" here.
            if (type == "Measured Value(S)")
            {
                paramScale.IsCellEnabled = true;
                paramScale.XmlInnerText = paramScale.CellValue = "1";
            }
            else
            {
                paramScale.IsCellEnabled = false;
                paramScale.XmlInnerText = paramScale.CellValue = string.Empty;
            }

            // CMDINV is enabled only for the three listed command types, and is always reset to
            // Disabled here.
            if (type != "Single Commands" && type != "Double Commands" && type != "Regulating Step Command")
            {
                paramCmdInv.IsCellEnabled = false;
                paramCmdInv.XmlInnerText = paramCmdInv.CellValue = string.Empty;
            }
            else
            {
                paramCmdInv.IsCellEnabled = true;
                paramCmdInv.CellValue = "Disabled";
                paramCmdInv.XmlInnerText = paramCmdInv.GetXmlValue(paramCmdInv.CellValue);
            }
            Parameter paramEndesa = (Parameter)this.parentStation.Parent.Parameters["ENDESA"];
            // With ENDESA "Disable", GIMASK is fixed to Enabled and locked, CMDINV is cleared,
            // and CMASK loses the extra cyclic classes.
            if (paramEndesa.CellValue == "Disable")
            {

                paramCmdInv.CellValue = string.Empty; paramCmdInv.IsCellEnabled = false;
                paramGIMask.CellValue = "Enabled"; paramGIMask.IsCellEnabled = false;
                // Because ENDESA is "Disable", this trims CMASK back to the "1" and "2" choices.
                this.fillParameterDisplayList(paramCMask, paramASDU.XmlInnerText);
            }
        }
    }
}
