/*
 * Represents an SNMP slave data row in two forms: a profile row with no basic type, and a mapped
 * row that takes a span of points from a source row for a station. Each constructor sets BasicType
 * before building the column table and parameters, because only mapped rows get OFFSET and OID.
 * Both Save overloads derive GPC and BasicType from the chosen data type. The mapped overload also
 * checks the span against the source row's point count and records claimed offsets per station in
 * the source row's offsetValTable.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;

namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    internal class SNMPSlaveRow : Row
    {
        /// <summary>
        /// Column positions per parameter key, built to match BasicType: profile rows get DTYPE 0,
        /// ADDRESS 1, NPOINTS 2, DESC 3; mapped rows get DTYPE 0, ADDRESS 1, OFFSET 2, NPOINTS 3,
        /// OID 4, DESC 5; GPC is -1 in both.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;

        /// <summary>
        /// Source row this mapped row takes points from; set only by the mapped constructor and
        /// read for its NPOINTS.
        /// </summary>
        private Row mapFromRow;

        /// <summary>
        /// Highest offset allowed into the source row, which is its NPOINTS minus one, e.g. 9 for a
        /// 10-point source row, or 0 when the source row has no NPOINTS.
        /// </summary>
        private int maxOffsetValue;

        /// <summary>
        /// Station number used as the key into the source row's offsetValTable; it is set while
        /// creating the OFFSET parameter, so it stays 0 on profile rows.
        /// </summary>
        private int stationNo;

        private Station parentStation;

        /// <summary>
        /// Offsets this mapped row has claimed in the source row's offsetValTable; null until the
        /// row has been saved.
        /// </summary>
        private List<int> claimedOffsets;

        /// <summary>
        /// Row number passed to the mapped constructor; when non-zero, the initial offset is
        /// derived from it instead of from getNextOffsetValue.
        /// </summary>
        private int mRowNum = 0;

        public SNMPSlaveRow()
        {
            this.ProtocolType = ProtocolList.getProtocol("SNMPSlave");
            this.ProtocolName = ProtocolList.getProtocolName("SNMPSlave");
            this.BasicType = BasicTypes.NULL;
            this.IsProfileRow = true;
            this.ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// parent and mapFrom must be non-null, because InitializeParameters reads the station
        /// number and the source row's NPOINTS. This constructor attaches the row nowhere; the
        /// four-argument Save does that.
        /// </summary>
        public SNMPSlaveRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            this.ProtocolType = ProtocolList.getProtocol("SNMPSlave");
            this.ProtocolName = ProtocolList.getProtocolName("SNMPSlave");
            this.BasicType = basicType;
            this.IsProfileRow = false;
            this.ElementType = EasyConnect.GlobalData.ElementType.MappedRow;
            this.parentStation = parent;
            this.mapFromRow = mapFrom;
            this.mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int index = 0;
            this.rowColIndexTable.Add("DTYPE", index++);
            this.rowColIndexTable.Add("ADDRESS", index++);
            if (this.BasicType != BasicTypes.NULL)
            {
                this.rowColIndexTable.Add("OFFSET", index++);
            }
            this.rowColIndexTable.Add("NPOINTS", index++);
            if (this.BasicType != BasicTypes.NULL)
            {
                this.rowColIndexTable.Add("OID", index++);
            }
            this.rowColIndexTable.Add("DESC", index++);
            this.rowColIndexTable.Add("GPC", -1);
        }

        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows may pick either data type, while mapped rows are offered only the one
            // matching BasicType.
            param.DisplayList = this.IsProfileRow ? SNMPSlaveRowDataType.GetRowDataTypeList() : SNMPSlaveRowDataType.GetRowDataTypeList(this.BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable["DTYPE"];
            param.XmlIndex = 0;
            param.XmlNodeName = "DTYPE";
            param.Key = "DTYPE";
            Parameters.Add("DTYPE", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Starting addresses are limited to 1..65535; SNMPSlaveStation.IsRowOverlapped reads
            // the first DisplayList entry of ADDRESS as the allowed range.
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Starting Address";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = this.rowColIndexTable["ADDRESS"];
            param.XmlIndex = 1;
            param.XmlNodeName = "ADDRESS";
            param.Key = "ADDRESS";
            Parameters.Add("ADDRESS", param);

            if (this.BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                {
                    param.Key = "OFFSET";
                    param.DisplayControl = GridViewControlType.TEXTBOX;
                    // The station number is read here, ahead of Save, which needs it as the
                    // offsetValTable key.
                    this.stationNo = Convert.ToInt32(this.parentStation.StationNo);
                    int maxNPoints;
                    if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                    {
                        Parameter npointsParam = (Parameter)this.mapFromRow.Parameters["NPOINTS"];
                        maxNPoints = Convert.ToInt32(npointsParam.XmlInnerText);
                    }
                    else
                    {
                        maxNPoints = 1;
                    }
                    // Offsets count from 0, so a source row with NPOINTS 10 allows offsets 0 to 9,
                    // and a source row without NPOINTS allows only 0.
                    maxNPoints = maxNPoints - 1;
                    this.maxOffsetValue = maxNPoints;
                    param.IsHeading = false;
                    param.DisplayList.Add(new TextBoxRange(0, maxNPoints));
                    param.IsCellEnabled = true;
                    param.HeaderText = "Profile Row Offset";
                    // A given row number fixes the offset as its distance from the source row,
                    // e.g. mRowNum 15 with source RowNumber 12 gives offset 3; otherwise the value
                    // comes from getNextOffsetValue for the source row and this station.
                    if (this.mRowNum != 0)
                    {
                        param.CellValue = param.XmlInnerText = Convert.ToString(this.mRowNum - this.mapFromRow.RowNumber);
                    }
                    else
                    {
                        param.CellValue = param.XmlInnerText = Convert.ToString(getNextOffsetValue(this.mapFromRow, Convert.ToInt32(this.parentStation.StationNo)));
                    }
                    param.RowColIndex = this.rowColIndexTable[param.Key];
                    Parameters.Add(param.Key, param);
                }
            }

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.DisplayList.Add(new TextBoxRange(1, 65535));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Number of Points";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = this.rowColIndexTable["NPOINTS"];
            // XmlIndex values run DTYPE 0, ADDRESS 1, NPOINTS 2, DESC 3, GPC 4, OID 5, apart from
            // the column order in rowColIndexTable.
            param.XmlIndex = 2;
            param.XmlNodeName = "NPOINTS";
            param.Key = "NPOINTS";
            Parameters.Add("NPOINTS", param);

            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Description";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key3");
            param.RowColIndex = this.rowColIndexTable["DESC"];
            param.XmlIndex = 3;
            param.XmlNodeName = "DESC";
            param.Key = "DESC";
            Parameters.Add("DESC", param);

            param = new Parameter();
            // GPC has column -1 and a disabled cell; both Save overloads fill it from the data
            // type.
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            param.XmlInnerText = string.Empty;
            param.RowColIndex = this.rowColIndexTable["GPC"];
            param.XmlIndex = 4;
            param.XmlNodeName = "GPC";
            param.Key = "GPC";
            Parameters.Add("GPC", param);

            if (this.BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.CellValue = string.Empty;
                param.DisplayControl = GridViewControlType.TEXTBOX;
                param.IsCellEnabled = false;
                param.IsHeading = false;
                param.HeaderText = "Value OID";
                // OID starts empty, since CellValue was just set to empty; ModifyParameter fills
                // both when ADDRESS changes.
                param.XmlInnerText = param.CellValue;
                param.XmlAttributes.Add("Type", "key3");
                param.RowColIndex = this.rowColIndexTable["OID"];
                param.XmlIndex = 5;
                param.XmlNodeName = "OID";
                param.Key = "OID";
                Parameters.Add("OID", param);
            }
        }

        /// <summary>
        /// On modify, a row that already has mapped rows may not change its basic type, and this
        /// check runs before BasicType is overwritten below. GetGpcNumber and GetBasicType throw
        /// for any DTYPE text other than the two known names, an empty one included. Only a new row
        /// gets a key and is added to the parent; RowNumber and Name change either way, e.g. rowNo
        /// 4 gives "Row4".
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            //check for basic type change
            if (isModify)
            {
                if (MappedRows.Count > 0)
                {
                    if (this.BasicType != SNMPSlaveRowDataType.GetBasicType(((Parameter)this.Parameters["DTYPE"]).XmlInnerText))
                    {
                        throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
                    }
                }
            }

            //save rows

            Parameter dTypeParam = (Parameter)this.Parameters["DTYPE"];
            Parameter gpcParam = (Parameter)this.Parameters["GPC"];
            gpcParam.XmlInnerText = SNMPSlaveRowDataType.GetGpcNumber(dTypeParam.XmlInnerText);
            this.BasicType = SNMPSlaveRowDataType.GetBasicType(dTypeParam.XmlInnerText);

            if (!isModify)
            {
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }

            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Save for a mapped row: row is the source row, whose offsetValTable holds, per station
        /// number, the offsets already claimed by its mapped rows, while maxOffsetValue is
        /// refreshed from mapFromRow.
        /// </summary>
        public override void Save(GenericObject parent, Row row, int rowNo, bool isModify)
        {
            Parameter dTypeParam = (Parameter)this.Parameters["DTYPE"];
            Parameter gpcParam = (Parameter)this.Parameters["GPC"];
            gpcParam.XmlInnerText = SNMPSlaveRowDataType.GetGpcNumber(dTypeParam.XmlInnerText);
            this.BasicType = SNMPSlaveRowDataType.GetBasicType(dTypeParam.XmlInnerText);

            Parameter offsetParam = (Parameter)this.Parameters["OFFSET"];
            Parameter npointsParam = (Parameter)this.Parameters["NPOINTS"];
            if (mapFromRow.Parameters.Contains("NPOINTS"))
            {
                this.maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            int offset = Convert.ToInt32(offsetParam.CellValue);
            // The span must end inside the source row: with source NPOINTS 10 (max 9), offset 7
            // with 3 points ends at 9 and passes, while 4 points end at 10 and throw. Offset and
            // point count are read from CellValue.
            if ((offset + Convert.ToInt32(npointsParam.CellValue) - 1) > maxOffsetValue)
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }

            // A new row is attached and linked to its source before the offset check; on a clash
            // below it is taken back out of ChildList and MappedRows but keeps its key, name,
            // RowNumber and MapFrom.
            if (!isModify)
            {
                this.RowNumber = rowNo;
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Name = "Row" + rowNo;
                this.Parent = parent;
                parent.ChildList.Add(this);
                this.MapFrom = row;

                if (!row.MappedRows.Contains(this))
                {
                    row.MappedRows.Add(this);
                    // The first mapped row for this station claims its whole span unchecked; e.g.
                    // offset 2 with 3 points claims 2, 3 and 4.
                    if (!row.offsetValTable.ContainsKey(this.stationNo))
                    {
                        List<int> offsetValues = new List<int>();
                        for (int i = offset; i < Convert.ToInt32(npointsParam.CellValue) + offset; i++)
                        {
                            offsetValues.Add(i);
                        }
                        row.offsetValTable.Add(this.stationNo, offsetValues);
                    }
                    else
                    {
                        List<int> offsetValues = new List<int>();
                        for (int i = offset; i < Convert.ToInt32(npointsParam.CellValue) + offset; i++)
                        {
                            // Offsets are collected and appended only after the loop, so a clash
                            // throws before the station's list changes.
                            if (!row.offsetValTable[this.stationNo].Contains(i))
                            {
                                offsetValues.Add(i);
                            }
                            else
                            {
                                parent.ChildList.Remove(this);
                                row.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                        }
                        row.offsetValTable[this.stationNo].AddRange(offsetValues);
                    }
                }
                else
                {
                    // The row is already in MappedRows, so the span is checked against the
                    // station's list in the same way.
                    List<int> offsetValues = new List<int>();
                    for (int i = offset; i < Convert.ToInt32(npointsParam.CellValue) + offset; i++)
                    {
                        if (!row.offsetValTable[this.stationNo].Contains(i))
                        {
                            offsetValues.Add(i);
                        }
                        else
                        {
                            parent.ChildList.Remove(this);
                            row.MappedRows.Remove(this);
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                    }
                    row.offsetValTable[this.stationNo].AddRange(offsetValues);
                }
                // Remembers the span just claimed, so a later modify can release exactly these
                // offsets first.
                this.claimedOffsets = new List<int>();
                for (int i = offset; i < Convert.ToInt32(npointsParam.CellValue) + offset; i++)
                {
                    this.claimedOffsets.Add(i);
                }
            }
            else
            {
                // On modify the offsets this row claimed before are released, then the new range
                // is checked and claimed; on a clash the earlier claim is restored.
                if (!row.offsetValTable.ContainsKey(this.stationNo))
                {
                    row.offsetValTable.Add(this.stationNo, new List<int>());
                }
                List<int> claimed = row.offsetValTable[this.stationNo];
                if (this.claimedOffsets != null)
                {
                    foreach (int i in this.claimedOffsets)
                    {
                        claimed.Remove(i);
                    }
                }
                // E.g. a row holding 3, 4, 5 moved to offset 4 with 3 points first releases its
                // old span, then needs 4, 5 and 6 free; if another row holds 6, then 3, 4 and 5
                // are re-added and the save throws.
                List<int> offsetValues = new List<int>();
                for (int i = offset; i < Convert.ToInt32(npointsParam.CellValue) + offset; i++)
                {
                    if (claimed.Contains(i))
                    {
                        if (this.claimedOffsets != null)
                        {
                            claimed.AddRange(this.claimedOffsets);
                        }
                        throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                    }
                    offsetValues.Add(i);
                }
                claimed.AddRange(offsetValues);
                this.claimedOffsets = offsetValues;
            }
        }

        /// <summary>
        /// When ADDRESS changes on a mapped row, OID is recomputed and returned in
        /// changedParamList; profile rows have no OID, so they always return an empty list.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // CellValue has to be set before getOID runs, because the OID is built from the
            // CellValue of ADDRESS.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            if (param.Key == "ADDRESS")
            {
                if (this.Parameters.Contains("OID"))
                {
                    Parameter oidParam = (Parameter)this.Parameters["OID"];
                    oidParam.XmlInnerText = oidParam.CellValue = this.getOID();
                    changedParamList.Add(oidParam);
                }
            }
            return true;
        }

        /// <summary>
        /// Appends the CellValue of ADDRESS to a fixed OID prefix, so address 5 gives an OID ending
        /// in ".5", and an empty address leaves the prefix ending in a dot.
        /// </summary>
        public string getOID()
        {
            Parameter addrParam = (Parameter)this.Parameters["ADDRESS"];
            string oid = ".1.3.6.1.4.1.4295.1.3.3.1.1.2." + addrParam.CellValue;
            return oid;
        }
        
    }
}
