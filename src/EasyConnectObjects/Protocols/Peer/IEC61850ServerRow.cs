/*
 * Models one row of the IEC 61850 server point table in two forms: an unmapped profile row that
 * carries only MMS-tag columns, and a mapped row that also carries a profile row offset into a
 * source row. Each constructor sets BasicType before it builds the column index table and the
 * parameter set, because both add the OFFSET column only when BasicType is not NULL. Save
 * registers the row under its parent. For mapped rows, Save also records the row's offset per
 * station number in the source row's offsetValTable, so two mapped rows of one station cannot
 * share an offset. ModifyParameter stores values without cross-checks.
 */
using EasyConnect.GlobalData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class IEC61850ServerRow : Row
    {
        /// <summary>
        /// Grid column position of each parameter key; keys given -1 get no column position.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Source row of a mapped row; only the mapped-row paths in InitializeParameters and the
        /// mapped Save read it.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest allowed offset, which is the source row's NPOINTS minus one, or 0 when the
        /// source has no NPOINTS.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Parent station number, set in InitializeParameters for mapped rows only and used in Save
        /// as the offsetValTable key.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Row number passed by the mapped constructor; 0 means there is no stored number, so the
        /// offset is requested from getNextOffsetValue instead.
        /// </summary>
        private int profileRowNum = 0;
        /// <summary>
        /// Offset this row currently holds in the source row's offsetValTable, or -1 if none.
        /// </summary>
        private int savedOffsetValue = -1;

        /// <summary>
        /// Constructor for unmapped Row
        /// </summary>
        public IEC61850ServerRow()
        {
            ProtocolType = ProtocolList.getProtocol("IEC61850_Server");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Server");
            IsProfileRow = true;
            IsDiagPoint = false;
            BasicType = GlobalData.BasicTypes.NULL;
            ElementType = GlobalData.ElementType.ProfileRow;
            // BasicType is NULL here, so neither the index table nor the parameter set gets an
            // OFFSET column.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Constructor for mapped Row
        /// </summary>
        /// <param name="parent">Parent Station of MappedRow</param>
        /// <param name="basicType">BasicType of MappedRow</param>
        /// <param name="mapFrom">Row from which MappedRow is created</param>
        /// <param name="mapRowNum">
        /// Row number of MapFromRow.
        /// Passed only when IEC861850 source data is present in map DB 
        /// to generate profile row offset
        /// </param>
        public IEC61850ServerRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("IEC61850_Server");
            ProtocolName = ProtocolList.getProtocolName("IEC61850_Server");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = GlobalData.ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            profileRowNum = mapRowNum;
            // parentStation and mapFromRow must be assigned before this point, because
            // InitializeParameters reads both whenever basicType is not NULL, and a null for
            // either fails there.
            InitRowColIndexTable();
            InitializeParameters();
        }
        
        /// <summary>
        /// Visible columns are numbered in insertion order: TAG4 is 0 and TAG1 is 1, then OFFSET is
        /// 2 and DESC is 3 for mapped rows, or DESC is 2 for profile rows.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();

            int index = 0;
            rowColIndexTable.Add("TAG4", index++);
            rowColIndexTable.Add("TAG1", index++);
            if (BasicType != GlobalData.BasicTypes.NULL) rowColIndexTable.Add("OFFSET",index++);
            rowColIndexTable.Add("DESC", index++);
            // TAG2, TAG3 and GPC get -1 instead of a column position, but they still receive an
            // XmlIndex and XmlNodeName like the other tags.
            rowColIndexTable.Add("TAG2", -1);
            rowColIndexTable.Add("TAG3", -1);
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Initialize parameters of IEC 61850 Row
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param;

            param = new Parameter();
            param.Key = "TAG1";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "MMS Tag";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key1");
            // XmlIndex sets the XML order independently of grid columns: TAG1 0, TAG2 1, TAG3 2,
            // TAG4 3, DESC 4, GPC 5; OFFSET gets none.
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            if (BasicType != GlobalData.BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
                // This also fixes stationNo, which Save later uses to find this station's list in
                // offsetValTable.
                stationNo = System.Convert.ToInt32(parentStation.StationNo);
                param.IsHeading = false;

                int maxOffset;
                // Offsets run from 0 to NPOINTS-1. For example, NPOINTS 8 allows 0 to 7, and a
                // source without NPOINTS counts as one point, which allows only 0.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    maxOffset = System.Convert.ToInt32(((Parameter)mapFromRow.Parameters["NPOINTS"]).XmlInnerText);
                }
                else
                {
                    maxOffset = 1;
                }
                maxOffset--;
                maxOffsetValue = maxOffset;
                param.DisplayList.Add(new GlobalData.TextBoxRange(0d, maxOffset));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";

                string offset;
                // A stored row number gives the offset as its distance from the source row, e.g.
                // profileRowNum 15 and a source RowNumber of 12 give 3. This value is not
                // range-checked here, only later in Save.
                if (profileRowNum != 0)
                {
                    offset = System.Convert.ToString(profileRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    offset = System.Convert.ToString(getNextOffsetValue(mapFromRow, System.Convert.ToInt32(parentStation.StationNo)));
                }
                param.XmlInnerText = offset;
                param.CellValue = offset;
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }

            param = new Parameter();
            param.Key = "TAG2";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            // QUALITY, TIME and GPC cells are disabled; the station's ModifyAllParameters fills
            // their values.
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "QUALITY";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key2");
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAG3";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "TIME";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key3");
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAG4";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "LD Name";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key4");
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DESC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GPC";
            param.CellValue = string.Empty;
            param.DisplayControl = GlobalData.GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "GPC";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }

        /// <summary>
        /// Save IEC 61850 Profile Row
        /// </summary>
        /// <param name="parent"></param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // Once mapped rows depend on this profile row, its basic type is locked: on modify, a
            // GPC value whose basic type differs from the current one is rejected before anything
            // changes.
            if ((isModify) && (MappedRows.Count > 0) && (BasicType != IEC61850ServerRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText)))//GPC value has been changed of PR
            {
                throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }

            // BasicType always follows the GPC parameter, so GPC must hold its final value before
            // Save is called.
            BasicType = IEC61850ServerRowDataType.GetBasicType(((Parameter)Parameters["GPC"]).XmlInnerText);
            
            // Only a new row gets an element key derived from the parent's device ID and joins the
            // parent's ChildList; a modify keeps both.
            if (!isModify)
            {
                /* Create Element Key for Row if it is not modification */
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            /* Update Row Number and Name */
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Save Mapped IEC 61850 Row
        /// </summary>
        /// <param name="parent"></param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            // BasicType follows GPC, and maxOffsetValue is recomputed from the source row's
            // NPOINTS in case it has changed since construction; without NPOINTS the earlier limit
            // stays.
            this.BasicType = IEC61850ServerRowDataType.GetBasicType(((Parameter)this.Parameters["GPC"]).XmlInnerText);
            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = System.Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            // Convert.ToInt32 throws on a non-numeric cell, before any registration happens.
            int offsetValue = System.Convert.ToInt32(offsetParam.CellValue);

            // Only the upper bound is checked here; for example, with NPOINTS 8 an offset of 8
            // fails and ends in the limit exception.
            if (offsetValue <= maxOffsetValue)
            {
                // When modifying, a changed offset is checked against offsetValTable and replaces
                // the offset this row held before.
                if (!isModify)
                {
                    this.RowNumber = rowNo;
                    /* Create Element Key for Row if it is not modification */
                    string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = KeyGenerator.CreateKey(this.ElementType, this.ProtocolType, deviceId);
                    this.Name = "Row" + rowNo;
                    this.Parent = parent;
                    parent.ChildList.Add(this);

                    /* Map Row */
                    this.MapFrom = mapFromRow;
                    /* Check whether any other Row is mapped to this offset value */
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);

                        // offsetValTable keeps, per station number, the offsets already taken in
                        // this source row; the first mapping from a station creates that station's
                        // list.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            List<int> offsetvallistinner = new List<int>();
                            offsetvallistinner.Add(offsetValue);
                            mapFromRow.offsetValTable.Add(stationNo, offsetvallistinner);
                        }
                        else
                        {
                            List<int> offsetvallistinner = new List<int>();

                            // A taken offset undoes the ChildList and MappedRows additions before
                            // throwing. For example, a station list of [0, 3] rejects offset 3,
                            // and offset 4 turns it into [0, 3, 4].
                            if (mapFromRow.offsetValTable[stationNo].Contains(offsetValue))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            offsetvallistinner.Add(offsetValue);
                            mapFromRow.offsetValTable[stationNo].AddRange(offsetvallistinner);

                        }
                    }
                    else
                    {
                        // A row that is already in MappedRows relies on offsetValTable already
                        // having a list for stationNo; otherwise the indexer throws
                        // KeyNotFoundException.
                        List<int> offsetvallist = new List<int>();

                        if (mapFromRow.offsetValTable[stationNo].Contains(offsetValue))
                        {
                            parent.ChildList.Remove(this);
                            mapFromRow.MappedRows.Remove(this);
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        offsetvallist.Add(offsetValue);
                        mapFromRow.offsetValTable[stationNo].AddRange(offsetvallist);
                    }
                    // Remembers the offset this row owns, so a later modify can swap it out of the
                    // station's list.
                    savedOffsetValue = offsetValue;
                }
                else if (offsetValue != savedOffsetValue)
                {
                    // An unchanged offset skips this branch entirely, so re-saving a row never
                    // collides with its own entry.
                    if (mapFromRow.offsetValTable[stationNo].Contains(offsetValue))
                    {
                        throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                    }
                    mapFromRow.offsetValTable[stationNo].Remove(savedOffsetValue);
                    mapFromRow.offsetValTable[stationNo].Add(offsetValue);
                    savedOffsetValue = offsetValue;
                }
            }
            else
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Stores the raw XML value and its display form with no validation and no dependent
        /// parameters, and always reports success; range and duplicate checks happen only in Save.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Each row counts as exactly one point, whatever its BasicType.
        /// </summary>
        public override long GetNumberOfPoints()
        {
            return 1;
        }
    }
}
