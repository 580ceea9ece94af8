/*
 * Models an ICCP peer server row in two forms. A profile row is built without a parent and with a
 * NULL basic type. A mapped row points back to a source row and sits at an offset inside it. Both
 * constructors set the basic type before building the column table, because the OFFSET column and
 * parameter exist only when the basic type isn't NULL. The mapped Save checks that the offset plus
 * this row's points fits within the source row's NPOINTS, then records the offset per station in
 * the source row's offsetValTable so no two mapped rows of a station share one. registeredOffset
 * carries that recorded offset from creation to later modifying saves.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    /// <summary>
    /// Implements the logic to create/modify <see cref="Row"/>s.
    /// </summary>
    public class ICCPPeerServerRow : Row
    {
        /// <summary>
        /// Column position per key; TAG2, TAG3 and GPC get -1, and COMMENTS moves from column 2 to
        /// 3 when OFFSET is present.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Source row of a mapped row, left null for a profile row. The mapped Save reads this
        /// field, not its own mapFromRow argument, for the NPOINTS limit.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Highest allowed offset: the source row's NPOINTS minus 1, or 0 when it has no NPOINTS.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Key into the source row's offsetValTable; set only in the OFFSET branch of
        /// InitializeParameters.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Row number given by the caller; 0 means none, and the offset then comes from
        /// getNextOffsetValue.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offset recorded in offsetValTable, or -1 until a creating Save succeeds, so a modifying
        /// save never moves an offset that was never recorded.
        /// </summary>
        private int registeredOffset = -1;

        /// <summary>
        /// BasicType stays NULL here, so no OFFSET parameter is made and the unset parent station
        /// and source row are never read.
        /// </summary>
        public ICCPPeerServerRow()//creates profile row
        {
            ProtocolType = ProtocolList.getProtocol("ICCP_Peer");
            ProtocolName = ProtocolList.getProtocolName("ICCP_Peer");
            IsProfileRow = true;
            IsDiagPoint = false;
            BasicType = BasicTypes.NULL;
            ElementType = ElementType.ProfileRow;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// parent and mapFrom must not be null when basicType isn't NULL, because
        /// InitializeParameters reads the station number and the source row's parameters.
        /// </summary>
        public ICCPPeerServerRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("ICCP_Peer");
            ProtocolName = ProtocolList.getProtocolName("ICCP_Peer");
            IsProfileRow = false;
            IsDiagPoint = false;
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            Parent = parent;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        private void InitRowColIndexTable()
        {
            this.rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("ICCPTYPE", i++);
            rowColIndexTable.Add("TAG1", i++);
            // Leaving OFFSET out for profile rows keeps the columns consecutive: ICCPTYPE 0, TAG1
            // 1, COMMENTS 2. A mapped row has OFFSET at 2 and COMMENTS at 3.
            if (BasicType != BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", i++);
            }
            rowColIndexTable.Add("COMMENTS", i++);
            rowColIndexTable.Add("TAG2", -1);
            rowColIndexTable.Add("TAG3", -1);
            rowColIndexTable.Add("GPC", -1);
        }

        /// <summary>
        /// Initializes <see cref="Parameter"/> of the <see cref="Row"/>.
        /// </summary>
        public override void InitializeParameters()
        {
            #region data type parameter initialization
            Parameter param = new Parameter();
            param.Key = "ICCPTYPE";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region Tag1 parameter initialization
            param = new Parameter();
            param.Key = "TAG1";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "ICCP Tag";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key1");
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
            #endregion

            #region Offset parameter initialization
            if (BasicType != BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                // Cached for the per-station offset table used in the mapped Save.
                stationNo = Convert.ToInt32(parentStation.StationNo);
                param.IsHeading = false;
                int maxOffsetVal;
                Parameter objParam;
                // Example: NPOINTS "8" on the source gives a text box range of 0 to 7. Without
                // NPOINTS the range is 0 to 0. Non-numeric text makes Convert.ToInt32 throw.
                if(mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    objParam = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    maxOffsetVal = Convert.ToInt32(objParam.XmlInnerText);
                }
                else
                {
                    maxOffsetVal = 1;
                }
                maxOffsetVal--;
                maxOffsetValue = maxOffsetVal;
                param.DisplayList.Add(new TextBoxRange(0, maxOffsetVal));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With an explicit row number the offset is its distance from the source row; e.g.
                // row 12 mapped from row 10 gives offset 2.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            } 
            #endregion

            // XML order differs from column order: TAG2 and TAG3 take XML positions 2 and 3, ahead
            // of COMMENTS at 4 and GPC at 5.
            param = new Parameter();
            param.Key = "TAG2";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "TAG2";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key2");
            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "TAG3";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "TAG3";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key3");
            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "COMMENTS";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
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
            param.DisplayControl = GridViewControlType.TEXTBOX;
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
        /// Saves the state of <see cref="Row"/> for profile row creation.
        /// </summary>
        /// <param name="parent">Parent <see cref="EasyConnectObjects.Station"/>.</param>
        /// <param name="rowNo">Index of the row to be saved.</param>
        /// <param name="isModify">If true, deletes existing created and registers as newly created.</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            // A profile row that already has mapped rows may not change its basic type. The new
            // type is computed from GPC before anything is assigned, so the throw leaves BasicType
            // unchanged.
            if (isModify && MappedRows.Count > 0)
            {
                Parameter gpcParam = (Parameter)Parameters["GPC"];
                if (BasicType != ICCPPeerRowDataType.GetBasicType(gpcParam.XmlInnerText))
                    throw new Exception(Resource.youcantchangethebasictypebecauseitisconfiguredinthemapping);
            }

            #region set basic type
            // BasicType is recomputed from the GPC text on every save, new or modifying.
            Parameter objParam = (Parameter)Parameters["GPC"];
            BasicType = ICCPPeerRowDataType.GetBasicType(objParam.XmlInnerText);
            #endregion
            
            // Only a new row gets a number, key, name and parent; a modifying save keeps them and
            // doesn't add the row to the parent again.
            if (!isModify)
            {
                RowNumber = rowNo;
                string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                Name = "Row" + rowNo;
                Parent = parent;
                parent.ChildList.Add((GenericObject)this);
            }
        }



        /// <summary>
        /// Saves the state of <see cref="Row"/> for mapped row creation.
        /// </summary>
        /// <param name="parent">Station on which row is to be mapped.</param>
        /// <param name="mapFromRow"><see cref="Row"/> to be mapped.</param>
        /// <param name="rowNo">Index of the row to be saved.</param>
        /// <param name="isModify">If true, deletes existing created and registers as newly created.</param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            #region set basic type
            // As in the profile Save, the basic type always follows the GPC text.
            Parameter objParam = (Parameter)Parameters["GPC"];
            BasicType = ICCPPeerRowDataType.GetBasicType(objParam.XmlInnerText);
            #endregion

            #region code for checking offset overlapping
            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            int npoints;
            Parameter npointsParam;
            // This row's own NPOINTS counts when present, otherwise the row is one point.
            // InitializeParameters here creates no NPOINTS parameter.
            if(Parameters.Contains("NPOINTS"))
            {
                npointsParam = (Parameter)Parameters["NPOINTS"];
                npoints = Convert.ToInt32(npointsParam.CellValue);
            }
            else
            {
                npoints = 1;
            }
            // Refreshes the limit from the source row's current NPOINTS; without it, the value
            // from InitializeParameters stays.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            int offsetVal = Convert.ToInt32(offsetParam.CellValue);

            // The last point may not pass the limit: with NPOINTS 8 on the source (limit 7) and
            // one point, offset 7 passes and offset 8 throws.
            if (offsetVal + npoints - 1 <= maxOffsetValue)
            {
                #endregion

                if (!isModify)
                {
                    RowNumber = rowNo;
                    string deviceId = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceId);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add((GenericObject)this);
                    MapFrom = mapFromRow;
                    // The row has already been added to the parent, and gets added to MappedRows
                    // next. Both are undone before a duplicate-offset exception is thrown.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        #region for checking for same profile row offset in a station
                        // The first offset for a station starts that station's list. Later offsets
                        // are appended only when the list doesn't hold them yet.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            List<int> addOffsetToList = new List<int>();
                            addOffsetToList.Add(offsetVal);
                            mapFromRow.offsetValTable.Add(stationNo,addOffsetToList);
                        }
                        else
                        {
                            List<int> addOffsetToExistingList = new List<int>();
                            if (mapFromRow.offsetValTable[stationNo].Contains(offsetVal))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            addOffsetToExistingList.Add(offsetVal);
                            mapFromRow.offsetValTable[stationNo].AddRange(addOffsetToExistingList);

                        }
                        #endregion

                    }
                    else
                    {
                        #region for checking for same profile row offset in a station
                        // The row is already in MappedRows. The station's list is indexed
                        // directly, so stationNo needs an existing entry.
                        List<int> addOffsetToExistingList = new List<int>();
                        if (mapFromRow.offsetValTable[stationNo].Contains(offsetVal))
                        {
                            parent.ChildList.Remove(this);
                            mapFromRow.MappedRows.Remove(this);
                            throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        addOffsetToExistingList.Add(offsetVal);
                        mapFromRow.offsetValTable[stationNo].AddRange(addOffsetToExistingList);
                    }
                    // Kept so that a later modifying save can tell whether the offset changed.
                    registeredOffset = offsetVal;
                }
                else if (registeredOffset >= 0 && offsetVal != registeredOffset && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // Reached on a modifying save only when an offset was recorded, it has
                    // changed, and the station still has an entry. MoveMappedOffsets gets the old
                    // offset, the new one and the one after it, and the new value is then
                    // recorded.
                    mapFromRow.MoveMappedOffsets(stationNo, new List<int> { registeredOffset }, offsetVal, offsetVal + 1);
                    registeredOffset = offsetVal;
                }
            }
            else
            {
                // Thrown before anything is registered, when offset plus points runs past the
                // source row's last point.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            } 
            #endregion
        }

        /// <summary>
        /// Stores the value without validation, reports no dependent changes and always returns
        /// true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, GlobalData.UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;
            return true;
        }

        /// <summary>
        /// Each row counts as one point, whatever its offset.
        /// </summary>
        public override long GetNumberOfPoints()
        {
            return (1);
        }
    }
}
