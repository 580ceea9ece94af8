/*
 * Describes one ICCP peer client data row in two forms: a profile row defined on a station, and a
 * mapped row that points at one point of a source row through a profile-row offset. The basic type
 * given at construction decides whether an OFFSET column exists, which shifts the grid columns;
 * that is why BasicType, and for mapped rows the source row and station, must be set before
 * InitRowColIndexTable and InitializeParameters run. The Save overloads attach a new row to its
 * parent. For mapped rows they also record the offset per station in the source row's
 * offsetValTable, so two mapped rows of one station cannot share an offset. ModifyParameter keeps
 * the deadband and logic-enable cells in step with the Gpc value.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using EasyConnect.DBManagement;
using EasyConnect.EasyConnectObjects;
using EasyConnect.GlobalData;

namespace EasyConnect.EasyConnectObjects.Protocols.Peer
{
    public class ICCPPeerClientRow : Row
    {
        /// <summary>
        /// Built per instance, because the column layout depends on this row's BasicType.
        /// </summary>
        private Dictionary<string, Int32> rowColIndexTable;
        /// <summary>
        /// Source row of a mapped row; null for profile rows, whose NULL or DIGITAL_INPUT type
        /// keeps the OFFSET code that reads it from running.
        /// </summary>
        private Row mapFromRow;
        /// <summary>
        /// Target row number given for a mapped row; 0 means none was given, and the offset then
        /// comes from getNextOffsetValue.
        /// </summary>
        private int mRowNum = 0;
        /// <summary>
        /// Offset this instance last recorded in the source row's offsetValTable; it stays -1 until
        /// the first non-modify mapped Save, so an edit never moves an offset that was not
        /// registered by this row.
        /// </summary>
        private int registeredOffset = -1;
        /// <summary>
        /// Highest allowed offset, NPOINTS of the source row minus one; NPOINTS 8 gives 7, and a
        /// source row without NPOINTS gives 0.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Set from the parent station only while the OFFSET parameter is built, otherwise it stays
        /// 0; it is the key into the source row's offsetValTable.
        /// </summary>
        private int stationNo;
        private Station parentStation;
        /// <summary>
        /// Profile-row constructor. BasicType is DIGITAL_INPUT for diagnostic points and NULL for
        /// the others (Save takes it from Gpc); it must be set before InitRowColIndexTable, which
        /// uses it to decide the column layout.
        /// </summary>
        public ICCPPeerClientRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            ProtocolType = ProtocolList.getProtocol("ICCP_Peer");
            ProtocolName = ProtocolList.getProtocolName("ICCP_Peer");
            Parent = pStation;
            this.parentStation = pStation;
            this.IsProfileRow = true;
            this.IsDiagPoint = isDiagPoint;
            this.ElementType = EasyConnect.GlobalData.ElementType.ProfileRow;
            this.BasicType = isDiagPoint ? BasicTypes.DIGITAL_INPUT : BasicTypes.NULL;
            InitRowColIndexTable();
            InitializeParameters();
        }
        /// <summary>
        /// Mapped-row constructor: the basic type comes from the caller, and Parent is not set
        /// here, since the mapped Save overload attaches the row.
        /// </summary>
        public ICCPPeerClientRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("ICCP_Peer");
            ProtocolName = ProtocolList.getProtocolName("ICCP_Peer");
            this.IsProfileRow = false;
            this.IsDiagPoint = false;
            this.BasicType = basicType;
            this.ElementType = EasyConnect.GlobalData.ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Digital types and profile rows (NULL) have no OFFSET column, which shifts the later columns. For an analog row:
        /// ICCPTYPE 0, TAG1 1, OFFSET 2, DBAND 3, Comments 4. For a digital row: DBAND 2, Comments
        /// 3.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, Int32>();
            Int32 i = 0;
            rowColIndexTable.Add("ICCPTYPE", i++);
            rowColIndexTable.Add("TAG1", i++);
            if (BasicType != BasicTypes.NULL && BasicType != BasicTypes.DIGITAL_OUTPUT && this.BasicType != EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT)
            {
                rowColIndexTable.Add("OFFSET", i++);
            }
            rowColIndexTable.Add("DBAND", i++);
            rowColIndexTable.Add("Comments", i++);
            // TAG2, TAG3 and Gpc get -1 instead of a column position.
            rowColIndexTable.Add("TAG2", -1);
            rowColIndexTable.Add("TAG3", -1);
            rowColIndexTable.Add("Gpc", -1);
        }
        /// <summary>
        /// XmlIndex runs 0 to 6 in an order of its own while grid positions come from
        /// rowColIndexTable, so the two orders differ: DBAND is stored last but shown before
        /// Comments.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter(); // Data Type
            param.Key = "ICCPTYPE";
            // A diagnostic profile row is prefilled with type "State", tag "SERVER_STATUS" and Gpc
            // "1"; every other row starts with these empty.
            param.CellValue = IsDiagPoint ? "State" : string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Data Type";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 0;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter(); // ICCP Tag
            param.Key = "TAG1";
            param.CellValue = IsDiagPoint ? "SERVER_STATUS" : string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "ICCP Tag";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlAttributes.Add("Type", "key1");
            param.XmlIndex = 1;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // Same test as in InitRowColIndexTable, so OFFSET exists exactly when it has a column.
            if (BasicType != BasicTypes.NULL && BasicType != BasicTypes.DIGITAL_OUTPUT && this.BasicType != EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT)
            {
                param = new Parameter();
                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;
                stationNo = Convert.ToInt32(parentStation.StationNo);
                param.IsHeading = false;
                int val;
                // The allowed offsets run from 0 to NPOINTS-1 of the source row; NPOINTS 4 allows
                // 0 to 3, and a source row without NPOINTS allows only 0.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter npoints = ((Parameter)mapFromRow.Parameters["NPOINTS"]);
                    val = Convert.ToInt32(npoints.XmlInnerText);
                }
                else
                {
                    val = 1;
                }
                val -= 1;
                maxOffsetValue = val;
                param.DisplayList.Add(new TextBoxRange(0, val));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                // With a target row given, the offset is its distance from the source row, so
                // target row 12 with source row 10 gives 2; otherwise getNextOffsetValue supplies
                // one for the source row and this station.
                if (mRowNum != 0)
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }
                else
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(this.getNextOffsetValue(this.mapFromRow, System.Convert.ToInt32(parentStation.StationNo)));
                }
                param.RowColIndex = rowColIndexTable[param.Key];
                Parameters.Add(param.Key, param);
            }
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
            param.Key = "Comments";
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
            param.Key = "Gpc";
            param.CellValue = IsDiagPoint ? "1" : string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Gpc";
            param.XmlInnerText = param.CellValue;
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = "0";
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // Deadband is stored as "0" and edited as a float from 0 to 2147483648; it starts
            // disabled, and ModifyParameter enables it only when Gpc maps to ANALOG_INPUT.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648d));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = "0";
            param.RowColIndex = rowColIndexTable[param.Key];
            param.XmlIndex = 6;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);
        }
        /// <summary>
        /// Saves a profile row. On an edit, the basic type derived from Gpc may change only while
        /// the row has no mapped rows and no children; otherwise the exception is thrown before
        /// BasicType is touched.
        /// </summary>
        public override void Save(GenericObject parent, Int32 rowNo, bool isModify)
        {
            if (isModify)
            {
                if ((this.MappedRows.Count > 0 || this.ChildList.Count > 0) && BasicType != ICCPPeerRowDataType.GetBasicType(((Parameter)this.Parameters["Gpc"]).XmlInnerText))
                {
                    throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
                }
                BasicType = ICCPPeerRowDataType.GetBasicType(((Parameter)this.Parameters["Gpc"]).XmlInnerText);
            }
            else
            {
                BasicType = ICCPPeerRowDataType.GetBasicType(((Parameter)this.Parameters["Gpc"]).XmlInnerText);
            }
            // NAME is not among the parameters InitializeParameters creates, so the lookup can
            // yield null, in which case no default name is set.
            Parameter param = ((Parameter)this.Parameters["NAME"]);
            Parameter param1 = ((Parameter)this.Parameters["LOGICEN"]);
            if (param != null)
            {
                if (param.XmlInnerText == string.Empty)
                {
                    // A blank name defaults from the channel, station and row numbers: channel 1,
                    // station 3, row 7 gives "CH1N3PR7"; this requires the station's Parent to be
                    // a Channel.
                    param.XmlInnerText = param.CellValue = "CH" + ((Channel)(parentStation.Parent)).ChannelNo.ToString() + "N" + parentStation.StationNo.ToString() + "PR" + rowNo.ToString();
                }
            }
            // Only a new row gets a key and is added to the parent's ChildList; an edit keeps its
            // key and parent, while RowNumber and Name are refreshed in both cases.
            if (!isModify)
            {
                string deviceid = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(this.ElementType, ProtocolType, deviceid);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }
            this.RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }
        /// <summary>
        /// Saves a mapped row: the basic type is refreshed from Gpc and the offset is checked
        /// against maxOffsetValue; on first save the row is attached to the parent and registered
        /// with the source row.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, Int32 rowNo, bool isModify)
        {
            BasicType = ICCPPeerRowDataType.GetBasicType(((Parameter)this.Parameters["Gpc"]).XmlInnerText);
            Parameter param; int val;
            Parameter param1 = ((Parameter)this.Parameters["OFFSET"]);
            if (this.Parameters.Contains("NPOINTS"))
            {
                param = ((Parameter)this.Parameters["NPOINTS"]);
                val = Convert.ToInt32(param.CellValue);
            }
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            // Digital rows have no OFFSET column: they take the source row's first point.
            int profileRowOffset = param1 == null ? 0 : Convert.ToInt32(param1.CellValue);
            val = 0;
            if ((profileRowOffset + (val - 1)) > this.maxOffsetValue)
            {
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
            else
            {
                if (!isModify)
                {
                    this.RowNumber = rowNo;
                    string deviceid = EasyConnect.GlobalData.KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = EasyConnect.GlobalData.KeyGenerator.CreateKey(ElementType, ProtocolType, deviceid);
                    Name = "Row" + rowNo;
                    this.Parent = parent;
                    List<int> os;
                    parent.ChildList.Add(this);
                    this.MapFrom = mapFromRow;
                    // A row not yet listed on the source row is added and its offset is recorded
                    // under this station; a station seen for the first time gets a new offset
                    // list.
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);
                        if (!mapFromRow.offsetValTable.ContainsKey(this.stationNo))
                        {
                            os = new List<int>();
                            os.Add(profileRowOffset);
                            mapFromRow.offsetValTable.Add(this.stationNo, os);
                        }
                        else
                        {
                            os = new List<int>();
                            // A second mapped row with the same offset for the same station is
                            // refused: the row is detached from its parent and from the source row
                            // again before throwing, so no half-registered row is left behind.
                            if (mapFromRow.offsetValTable[this.stationNo].Contains(profileRowOffset))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new System.Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            os.Add(profileRowOffset);
                            mapFromRow.offsetValTable[this.stationNo].AddRange(os);
                        }
                    }
                    else
                    {
                        os = new List<int>();
                        // This branch indexes offsetValTable directly, so the station must already
                        // have an entry once the row is listed on the source row.
                        if (mapFromRow.offsetValTable[this.stationNo].Contains(profileRowOffset))
                        {
                            parent.ChildList.Remove(this);
                            mapFromRow.MappedRows.Remove(this);
                            throw new System.Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                        }
                        os.Add(profileRowOffset);
                        mapFromRow.offsetValTable[this.stationNo].AddRange(os);

                    }
                    // Remember the recorded offset so that a later edit updates exactly this
                    // entry.
                    registeredOffset = profileRowOffset;
                }
                else if (registeredOffset >= 0 && profileRowOffset != registeredOffset && mapFromRow.offsetValTable.ContainsKey(this.stationNo))
                {
                    mapFromRow.MoveMappedOffsets(this.stationNo, new List<int> { registeredOffset }, profileRowOffset, profileRowOffset + 1);
                    registeredOffset = profileRowOffset;
                }
            }
        }
        /// <summary>
        /// Stores the value and reports dependent parameters in changedParamList; it always returns
        /// true, so no edit is refused here.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            // Logic-related keys go through modifyLogicParameters before the value is stored, and
            // the parameters that call returns are reported as changed too.
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(this.modifyLogicParameters(param, newXmlValue, this, mode));
            }
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            if (param.Key == "Gpc")
            {
                Parameter dbandParam = (Parameter)Parameters["DBAND"];
                // DBAND is editable only while the new Gpc maps to ANALOG_INPUT; this runs on
                // every Gpc change, including one to a NULL type.
                dbandParam.IsCellEnabled = ICCPPeerRowDataType.GetBasicType(param.XmlInnerText) == BasicTypes.ANALOG_INPUT;
                BasicTypes basicType = ICCPPeerRowDataType.GetBasicType(newXmlValue);
                if (basicType != BasicTypes.NULL)
                {
                    // Only profile rows carry logic settings. For the four digital and analog
                    // input and output types, LOGICEN is enabled and getLogicParameterValues adds
                    // the related parameters. Any other non-NULL type disables LOGICEN and resets
                    // it to "0" through this same method, which routes it through
                    // modifyLogicParameters.
                    if (this.IsProfileRow)
                    {
                        Parameter logicEnParam = (Parameter)this.Parameters["LOGICEN"];
                        if (basicType == BasicTypes.DIGITAL_OUTPUT || 
                            basicType == BasicTypes.DIGITAL_INPUT  ||
                            basicType == BasicTypes.ANALOG_OUTPUT  ||
                            basicType == BasicTypes.ANALOG_INPUT) 
                        {
                            logicEnParam.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                        }
                        else
                        {
                            logicEnParam.IsCellEnabled = false;
                            logicEnParam.CellValue = "Disable";
                            logicEnParam.XmlInnerText = "0";
                            ModifyParameter(logicEnParam, "0", out changedParamList, mode);
                        }
                        changedParamList.Add(logicEnParam);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Each client row counts as a single point, whatever its type.
        /// </summary>
        public override Int64 GetNumberOfPoints()
        {
            return 1;
        }
    }
}
