/*
 * Models one row of the IEC 101 master point grid, either a profile row or a mapped row that
 * points into a profile row, as a set of keyed Parameter objects for display and XML. Each
 * constructor sets the row kind and BasicType first, then builds the column index table, then the
 * parameters, because both steps check BasicType to decide whether an OFFSET column exists. Save
 * registers the row with its parent. For mapped rows, Save also claims a block of offsets in the
 * profile row's offsetValTable, keyed by station number, and rejects overlaps. ModifyParameter,
 * FillImportingRowValues and ModifyDependencyParameter keep the ASDU type, deadband and
 * select-required cells consistent for grid edits, imports and dependency presets.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Collections;

namespace EasyConnect.EasyConnectObjects.Protocols.Serial
{
    /// <summary>
    /// A profile row is built with BasicType NULL and has no OFFSET. A mapped row built with a
    /// non-NULL BasicType gets an OFFSET that is checked against its profile row's point count.
    /// </summary>
    public class IEC101MasterRow : Row
    {
        /// <summary>
        /// Maps each parameter key to its grid column. Hidden keys hold -1 and do not advance the
        /// counter, so the shown columns stay consecutive.
        /// </summary>
        private Dictionary<string, int> rowColIndexTable;
        /** If the row is NOT a profile row, store the reference of the Profile Row, to check the offset and point number validations **/
        private Row mapFromRow; 
        /** Max possible offset value of the profile row**/
        private int maxOffsetValue;
        /// <summary>
        /// Number of the Station
        /// </summary>
        private int stationNo;
        /// <summary>
        /// Offsets this mapped row has added to its profile row's offsetValTable for its station.
        /// It stays null until the first non-modify Save, and while it is null, modify-mode saves
        /// do no offset bookkeeping.
        /// </summary>
        private List<int> claimedOffsets;
        /// <summary>
        /// Reference of the parent station
        /// </summary>
        private Station parentStation;
        /// <summary>
        /// If the row is not a profile row (Mapped Row), the row number of the profile row which it mapped to
        /// </summary>
        private int mRowNum = 0;

        /// <summary>
        /// Constructor to instantiate a profile row
        /// </summary>
        /// <param name="pStation">The station which the profile row belongs to</param>
        /// <param name="isDiagPoint">Is it a diagnostic point</param>
        /// <param name="isLoad">Is it a loading operation</param>
        public IEC101MasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            // The protocol type and name both come from ProtocolList under the same protocol key,
            // so the row is tied to that protocol's entry.
            ProtocolType = ProtocolList.getProtocol("IEC_101_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_101_Master");
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = ElementType.ProfileRow;
            // A NULL BasicType keeps OFFSET out of the column table and out of
            // InitializeParameters. That matters because the OFFSET block reads mapFromRow, which
            // a profile row never sets.
            BasicType = BasicTypes.NULL;
            parentStation = pStation;

            // This order is required: InitializeParameters looks up every RowColIndex in
            // rowColIndexTable, so the table must exist first.
            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Constructor to instantiate a mapped row
        /// </summary>
        /// <param name="parent">The parent profile row which is to be mapped</param>
        /// <param name="basicType">Basic Type of the current profile row (Mapped row's Basic Type must match with its Profile row)</param>
        /// <param name="mapFrom">The profile row which the current mapped row maps to </param>
        /// <param name="mapRowNum">Profile Row Number</param>
        public IEC101MasterRow(Station parent, BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("IEC_101_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_101_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            // BasicType has to be set before InitRowColIndexTable. When it is non-NULL, the OFFSET
            // column is inserted after ADDRESS and every later column shifts right by one.
            BasicType = basicType;
            ElementType = ElementType.MappedRow;

            parentStation = parent;
            mapFromRow = mapFrom;
            // A nonzero mapRowNum makes the initial offset mapRowNum minus the profile row's
            // RowNumber. Zero asks getNextOffsetValue for the next offset instead.
            mRowNum = mapRowNum;

            InitRowColIndexTable();
            InitializeParameters();
        }

        /// <summary>
        /// Initializes the row column index
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            // Example: a mapped row with a non-NULL type gets ASDU 0, ADDRESS 1, OFFSET 2, NPOINTS
            // 3, DBAND 4, SELREQ 5 and Comments 6. A profile row has no OFFSET, so its NPOINTS is
            // 2 and its Comments is 5.
            int i = 0;
            rowColIndexTable.Add("ASDU", i++);
            rowColIndexTable.Add("ADDRESS", i++);
            if (BasicType != BasicTypes.NULL) { rowColIndexTable.Add("OFFSET", i++); }
            rowColIndexTable.Add("NPOINTS", i++);
            rowColIndexTable.Add("DBAND", i++);
            rowColIndexTable.Add("SELREQ", i++);
            rowColIndexTable.Add("Comments", i++);
            rowColIndexTable.Add("GMASK", -1);
            rowColIndexTable.Add("CMASK", -1);
            rowColIndexTable.Add("DIAG", -1);
            rowColIndexTable.Add("Gpc", -1);
        }

        /// <summary>
        /// Initializes the parameters
        /// </summary>
        public override void InitializeParameters()
        {
            #region ASDU
            Parameter param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Profile rows offer the full ASDU type list. Mapped rows offer only the list for
            // their BasicType, which keeps a mapped row's type in line with its profile row.
            param.DisplayList = IsProfileRow ? IEC101MasterRowDataType.GetRowDataTypeList() : IEC101MasterRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "ASDU Type";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["ASDU"];
            param.XmlIndex = 0;
            param.XmlNodeName = "ASDU";
            param.Key = "ASDU";
            Parameters.Add("ASDU", param);
            #endregion
            #region ADDRESS
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Addresses accept 1 to 0xffffff (16777215). The diagnostic preset below uses 65535,
            // which falls inside this range.
            param.DisplayList.Add(new TextBoxRange(1, 0xffffff));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Information Object Address";
            param.XmlInnerText = string.Empty;
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable["ADDRESS"];
            param.XmlIndex = 1;
            param.XmlNodeName = "ADDRESS";
            param.Key = "ADDRESS";
            Parameters.Add("ADDRESS", param);
            #endregion
            #region OFFSET
            if(BasicType != BasicTypes.NULL)
            {
                param = new Parameter();

                param.Key = "OFFSET";
                param.DisplayControl = GridViewControlType.TEXTBOX;

                // stationNo is set only here, so only mapped rows with a non-NULL type have it.
                // Save uses it as the key into the profile row's offsetValTable.
                stationNo = Convert.ToInt32(parentStation.StationNo);

                int npoints;
                Parameter param1;
                // The profile row's NPOINTS text must be an integer string, because
                // Convert.ToInt32 throws on any other non-null text.
                if (this.mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    param1 = (Parameter)this.mapFromRow.Parameters["NPOINTS"];
                    npoints = Convert.ToInt32(param1.XmlInnerText);
                }
                else
                {
                    npoints = 1;
                }
                // Offsets are zero-based. A profile row with NPOINTS 16 allows offsets 0 to 15,
                // and a profile row without NPOINTS allows only offset 0.
                npoints = npoints - 1;
                this.maxOffsetValue = npoints;

                param.IsHeading = false;

                param.DisplayList.Add(new TextBoxRange(0, npoints));

                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";
                if (this.mRowNum != 0)
                {
                    // Example: mRowNum 12 with a profile RowNumber of 10 gives offset "2". Both
                    // the display value and the XML value get it.
                    param.XmlInnerText = param.CellValue = Convert.ToString(this.mRowNum - this.mapFromRow.RowNumber);
                }
                else
                {
                    param.XmlInnerText = param.CellValue = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                // The OFFSET key is present in the table because it was added under the same
                // BasicType condition as this block.
                param.RowColIndex = rowColIndexTable[param.Key];

                Parameters.Add(param.Key, param);
            }
            #endregion
            #region NPOINTS
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            // Point counts accept 1 to 65535. The mapped-row Save then also requires the offset
            // plus the count to fit within the profile row.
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
            Parameters.Add("NPOINTS", param);
            #endregion
            #region DIAG
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // DIAG defaults to "1" and is not editable. The IsDiagPoint branch at the end keeps it
            // for diagnostic rows and resets it to "0" for all other rows.
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable["DIAG"];
            param.XmlIndex = 3;
            param.XmlNodeName = "DIAG";
            param.Key = "DIAG";
            Parameters.Add("DIAG", param);
            #endregion
            #region GMASK
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The loop runs from 0 to 16 inclusive, so the group mask list has 17 options, "0" to
            // "16", each with the same display and XML text.
            for (int iterator = 0; iterator <= 16; iterator++)
            {
                param.DisplayList.Add(new ComboBoxRange(iterator.ToString(), iterator.ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Group Mask";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["GMASK"];
            // XmlIndex order (ASDU, ADDRESS, NPOINTS, DIAG, GMASK, CMASK, Comments, Gpc, DBAND,
            // SELREQ) differs from the grid column order. OFFSET sets no XmlIndex or XmlNodeName.
            param.XmlIndex = 4;
            param.XmlNodeName = "GMASK";
            param.Key = "GMASK";
            Parameters.Add("GMASK", param);
            #endregion
            #region CMASK
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1", "1"));
            param.DisplayList.Add(new ComboBoxRange("2", "2"));
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = "Class Mask";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["CMASK"];
            param.XmlIndex = 5;
            param.XmlNodeName = "CMASK";
            param.Key = "CMASK";
            Parameters.Add("CMASK", param);
            #endregion
            #region COMMENTS
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["Comments"];
            param.XmlIndex = 6;
            param.XmlNodeName = "Comments";
            param.Key = "Comments";
            Parameters.Add("Comments", param);
            #endregion
            #region Gpc
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // Gpc starts empty. Each Save fills it from the ASDU value through GetGpcNumber.
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["Gpc"];
            param.XmlIndex = 7;
            param.XmlNodeName = "Gpc";
            param.Key = "Gpc";
            Parameters.Add("Gpc", param);
            #endregion

            #region DBAND
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.FLOATTEXTBOX;
            // The deadband limit is a double, so 2147483648 fits even though it is one above the
            // largest Int32. The minimum, 0, is the value later code writes as the default.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648d));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Deadband (0-2147483648)";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["DBAND"];
            param.XmlIndex = 8;
            param.XmlNodeName = "DBAND";
            param.Key = "DBAND";
            Parameters.Add("DBAND", param);
            #endregion

            #region SELREQ
            param = new Parameter();
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // The first entry, "False"/"0", is the default that ModifyParameter, the import code
            // and the dependency presets write through DisplayList[0].
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable["SELREQ"];
            param.XmlIndex = 9;
            param.XmlNodeName = "SELREQ";
            param.Key = "SELREQ";
            Parameters.Add("SELREQ", param);
            #endregion

            // A diagnostic row is filled as a single-indication point at address 65535 with one
            // point and Gpc "1". Its SELREQ gets XmlIndex -1. Non-diagnostic rows get XmlIndex -1
            // on DIAG with value "0".
            if (IsDiagPoint)
            {
                ((Parameter)Parameters["ASDU"]).CellValue = "Single Indications";
                ((Parameter)Parameters["ASDU"]).XmlInnerText = "Single Indications";
                ((Parameter)Parameters["ADDRESS"]).CellValue = "65535";
                ((Parameter)Parameters["ADDRESS"]).XmlInnerText = "65535";
                ((Parameter)Parameters["NPOINTS"]).CellValue = "1";
                ((Parameter)Parameters["NPOINTS"]).XmlInnerText = "1";
                ((Parameter)Parameters["DIAG"]).CellValue = "1";
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "1";
                ((Parameter)Parameters["Comments"]).CellValue = "Communication Diag Point";
                ((Parameter)Parameters["Comments"]).XmlInnerText = "Communication Diag Point";
                ((Parameter)Parameters["Gpc"]).CellValue = "1";
                ((Parameter)Parameters["Gpc"]).XmlInnerText = "1";
                ((Parameter)Parameters["SELREQ"]).XmlIndex = -1;
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "0";
            }
        }

        /// <summary>
        /// Save a parent profile row
        /// </summary>
        /// <param name="parent">Reference of the parent station</param>
        /// <param name="rowNo">Row Number</param>
        /// <param name="isModify">Is in modify mode</param>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {
            //NOTE: This check is made BEFORE Parameter values are initialized to value from config
            //compare the existing basic type with the new basic type of ASDU
            //if the row has already some associated mapped rows, the basic type cannot be changed
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0) && this.BasicType != IEC101MasterRowDataType.GetBasicType( ((Parameter)Parameters["ASDU"]).XmlInnerText) )
            {
                throw new Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
            }
            Parameter param;
            Parameter param1;

            param = (Parameter)Parameters["ASDU"];

            #region ASDU - SPIO/DPIO/STPI/BS32I/SPCO/DPCO/RSCO/BTSI/SPBTR7/SPBTR14/SPETR7/SPETR14/IT/SPCTR7/SPCTR14/SPETR7DCF/SPETR14CP24t/USPCO(1.x)
            // This runs after the basic-type guard on purpose: the guard compares against the old
            // BasicType, which is overwritten here from the ASDU text.
            param1 = (Parameter)Parameters["Gpc"];
            param1.XmlInnerText = IEC101MasterRowDataType.GetGpcNumber(param.XmlInnerText);
            this.BasicType = IEC101MasterRowDataType.GetBasicType(param.XmlInnerText);
            #endregion
            if (!isModify)
            {
                // Only a new row gets a key built from the parent's device ID and is added to the
                // parent's ChildList. Modify mode skips this, so a row is never added to the list
                // twice by this method.
                string parentkey = KeyGenerator.GetDeviceID(parent.Elementkey);
                this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentkey);
                this.Parent = parent;
                parent.ChildList.Add(this);
            }

            // The row number and name are refreshed in both modes. For example, rowNo 7 names the
            // row "Row7".
            RowNumber = rowNo;
            this.Name = "Row" + rowNo;
        }

        /// <summary>
        /// Save a mapped row
        /// </summary>
        /// <param name="parent">Reference of the parent station</param>
        /// <param name="mapFromRow">Profile row which this mapped row is mapped to</param>
        /// <param name="rowNo">Row Number</param>
        /// <param name="isModify">Is in modify mode</param>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter param;
            Parameter param1;

            param = (Parameter)Parameters["ASDU"];

            #region ASDU - SPIO/DPIO/STPI/BS32I/SPCO/DPCO/RSCO/BTSI/SPBTR7/SPBTR14/SPETR7/SPETR14/IT/SPCTR7/SPCTR14/SPETR7DCF/SPETR14CP24t/USPCO(1.x)
            // Gpc and BasicType are re-derived from the ASDU value, as in the profile-row Save.
            // This happens before any offset check, so they change even if the check below throws.
            param1 = (Parameter)Parameters["Gpc"];
            param1.XmlInnerText = IEC101MasterRowDataType.GetGpcNumber(param.XmlInnerText);
            this.BasicType = IEC101MasterRowDataType.GetBasicType(param.XmlInnerText);
            #endregion

            // This assumes the row was built with a non-NULL BasicType. Otherwise no OFFSET
            // parameter exists and the cast of the missing entry fails when it is read.
            Parameter offsetParam = (Parameter)Parameters["OFFSET"];
            Parameter npointsParam = (Parameter)Parameters["NPOINTS"];
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                // The limit is recomputed from the profile row's current NPOINTS, so a point count
                // changed after construction is respected.
                this.maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }
            //Check whether poi nt or range crosses the limits of controlling profile row
            int offsetValue = Convert.ToInt32(offsetParam.CellValue);
            // Example: offset 2 with 4 points ends at offset 5, which passes only if the profile
            // row has at least 6 points (max offset 5). The check reads CellValue, not
            // XmlInnerText.
            if ((offsetValue + Convert.ToInt32(npointsParam.CellValue) - 1) <= this.maxOffsetValue)
            {
                // In modify mode the row is not registered again; its new offsets are checked and
                // replace the ones it recorded before.
                if (!isModify)
                {
                    RowNumber = rowNo;
                    List<int> offsetTableList;

                    string parentkey = KeyGenerator.GetDeviceID(parent.Elementkey);
                    this.Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, parentkey);
                    this.Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    // MapFrom keeps the profile row on the row's base object. The later offset
                    // tables are looked up through the mapFromRow argument.
                    this.MapFrom = mapFromRow;//Mapped from profile row, to get the offsets
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        // The first mapped row for a station creates that station's list, filled
                        // with the half-open range [offset, offset + NPOINTS). For example, offset
                        // 2 with 3 points gives 2, 3 and 4.
                        mapFromRow.MappedRows.Add(this);
                        //Add offset to the Array list of controlling profile row, indicating the offset has been submited before
                        if (!mapFromRow.offsetValTable.ContainsKey(this.stationNo))
                        {
                            offsetTableList = new List<int>();
                            for (int i = offsetValue; i < (Convert.ToInt32(npointsParam.CellValue) + offsetValue); i++)
                            {
                                offsetTableList.Add(i);
                            }
                            mapFromRow.offsetValTable.Add(this.stationNo, offsetTableList);
                        }
                        else
                        {
                            // Every offset is checked before any is added, so a collision leaves
                            // the station's list unchanged. The row is also taken out of ChildList
                            // and MappedRows before the exception is thrown.
                            offsetTableList = new List<int>();
                            for (int i = offsetValue; i < (Convert.ToInt32(npointsParam.CellValue) + offsetValue); i++)
                            {
                                if (mapFromRow.offsetValTable[this.stationNo].Contains(i))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                else
                                {
                                    offsetTableList.Add(i);
                                }
                            }
                            mapFromRow.offsetValTable[this.stationNo].AddRange(offsetTableList);
                        }
                    }
                    else
                    {
                        offsetTableList = new List<int>();
                        // This path indexes offsetValTable[stationNo] directly, so the station's
                        // entry must already exist, or the dictionary lookup throws.
                        for (int i = offsetValue; i < (Convert.ToInt32(npointsParam.CellValue) + offsetValue); i++)
                        {
                            if (mapFromRow.offsetValTable[this.stationNo].Contains(i))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            else
                            {
                                offsetTableList.Add(i);
                            }
                        }
                        mapFromRow.offsetValTable[this.stationNo].AddRange(offsetTableList);
                    }
                    // These are the same offsets just added to the profile row. Keeping them lets
                    // a later modify-mode Save hand them to MoveMappedOffsets.
                    claimedOffsets = new List<int>();
                    for (int i = offsetValue; i < (Convert.ToInt32(npointsParam.CellValue) + offsetValue); i++)
                        claimedOffsets.Add(i);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(this.stationNo))
                {
                    // The end argument is exclusive (offset + NPOINTS). The list that comes back
                    // replaces claimedOffsets, so the next modify works from the current claim.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(this.stationNo, claimedOffsets, offsetValue, (Convert.ToInt32(npointsParam.CellValue) + offsetValue));
                }
            }
            else
            {
                // The row is rejected when its last offset, offset + NPOINTS - 1, lies past the
                // profile row's maximum offset.
                throw new Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Modify a GridView parameter based on user input
        /// </summary>
        /// <param name="param">Paramater to be modified</param>
        /// <param name="newXmlValue">New Xml value entered by the user</param>
        /// <param name="changedParamList">List of parameters been affected by this modification</param>
        /// <param name="mode">Load/Modify/Insert</param>
        /// <returns>Modification was successful or not</returns>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            Parameter param1;
            Parameter param2;
            Parameter param3;
            string stringValue;
            string stationLogicName;
            changedParamList = new List<Parameter>();
            #region LOGICEN, NAME, UPDMETH
            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                // The logic parameters are handed to modifyLogicParameters, and everything it
                // reports is passed on. The generic value assignment below still runs for these
                // keys.
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            #endregion

            #region NPOINTS
            if (param.Key == "NPOINTS")
            {
                param1 = (Parameter)Parameters["NAME"];
                // The null check covers rows whose Parameters holds no NAME entry. In that case
                // the NPOINTS logic is skipped and only the generic assignment applies.
                if (param1 != null)
                {
                    param1.IsCellEnabled = true;
                    if (mode == UpdateType.INSERT)
                    {//Only during input
                        if (string.IsNullOrEmpty(param1.XmlInnerText))
                        {
                            // In INSERT mode only, an empty logic name gets a default from
                            // generateDefLogicName for the parent station before the renaming step
                            // below.
                            param1.CellValue = param1.XmlInnerText = stationLogicName = generateDefLogicName(parentStation);
                        }
                    }
                    // LOAD and MODIFY skip renaming. An empty old or new point count counts as
                    // "1", so Convert.ToInt32 always gets a number.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(param1.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText)) param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";
                        // The old count is captured before the overwrite. updateLogicName gets
                        // both counts, for example 1 and 8 when a point count grows from 1 to 8.
                        stringValue = param.XmlInnerText;
                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;
                        param1.XmlInnerText = stationLogicName = updateLogicName(param1.XmlInnerText, Convert.ToInt32(stringValue), Convert.ToInt32(newXmlValue), this.parentStation);
                        param1.CellValue = stationLogicName;
                    }
                    changedParamList.Add(param1);
                }
            }
            #endregion

            // Every key, including NPOINTS, gets its new XML value here, with the display text
            // taken from GetDisplayValue.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;

            #region ASDU
            if (param.Key == "ASDU")
            {
                param1 = (Parameter)Parameters["DBAND"];
                param2 = (Parameter)Parameters["SELREQ"];
                // Outside LOAD, changing the ASDU clears and re-enables DBAND and SELREQ first.
                // The branches below then disable or default them by category. In LOAD, the stored
                // values are kept and only the enable flags are set.
                if (mode != UpdateType.LOAD)
                {
                    param2.CellValue = param1.CellValue = string.Empty;
                    param2.XmlInnerText = param1.XmlInnerText = string.Empty;
                    param2.IsCellEnabled = param1.IsCellEnabled = true;
                }
                //Select-antes-operate flag is enabled only for the points that are set as either a
                //single command, double command, step command, or any of the Set Point Commands i.e. (Basic Type Digital Output)
                if (newXmlValue == "Single Indications" || newXmlValue == "Double Indications"
                    || newXmlValue == "Step Position Information" || newXmlValue == "Bitstring of 32 bit"
                    || newXmlValue == "Directory")
                {
                    // Indication, bitstring and directory types use neither a deadband nor
                    // select-required, so both cells are disabled.
                    param1.IsCellEnabled = param2.IsCellEnabled = false;
                }
                else if (newXmlValue == "Single Commands" || newXmlValue == "Double Commands"
                    || newXmlValue == "Regulating Step Command" || newXmlValue == "Set Point Command(B)"
                    || newXmlValue == "Set Point Command(F)" || newXmlValue == "Set Point Command(N)"
                    || newXmlValue == "Set Point Command(S)")
                {
                    // For command types only the deadband is disabled. Outside LOAD, SELREQ gets
                    // the first option, "False"/"0".
                    param1.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        param2.CellValue = ((ComboBoxRange)param2.DisplayList[0]).displayText;
                        param2.XmlInnerText = ((ComboBoxRange)param2.DisplayList[0]).xmlText;
                    }
                }
                else if (newXmlValue == "Measured Value(N)" || newXmlValue == "Measured Value(S)"
                    || newXmlValue == "Measured Value(F)" || newXmlValue == "Integrated totals")
                {
                    // For measured values and integrated totals, select-required is disabled.
                    // Outside LOAD, the deadband gets its range minimum, 0. Any other ASDU text
                    // leaves both cells enabled.
                    param2.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        param1.CellValue = ((TextBoxRange)param1.DisplayList[0]).minRange.ToString();
                        param1.XmlInnerText = ((TextBoxRange)param1.DisplayList[0]).minRange.ToString();
                    }
                }

                if (IsProfileRow)
                {//only for the profile row, LOGICEN param will get changed
                    // The basic type is worked out from the new ASDU value here because BasicType
                    // itself only changes on Save.
                    BasicTypes tempBasicType = IEC101MasterRowDataType.GetBasicType(newXmlValue);
                    param3 = (Parameter)Parameters["LOGICEN"];
                    switch (tempBasicType)
                    {
                        case BasicTypes.DIGITAL_OUTPUT:
                        case BasicTypes.DIGITAL_INPUT:
                        case BasicTypes.ANALOG_OUTPUT:
                        case BasicTypes.ANALOG_INPUT:
                            param3.IsCellEnabled = true;
                            changedParamList.AddRange(getLogicParameterValues(tempBasicType, this, mode));
                            break;
                        default:
                            // For any other basic type the logic option is locked to "Disable"/"0"
                            // and passed through modifyLogicParameters, so dependent logic
                            // parameters are reset too.
                            param3.IsCellEnabled = false;
                            param3.CellValue = "Disable";
                            param3.XmlInnerText = "0";
                            changedParamList.AddRange(modifyLogicParameters(param3, "0", this, mode));
                            break;
                    }
                    changedParamList.Add(param3);
                }

                // DBAND and SELREQ are reported on every ASDU change, even when their state did
                // not change.
                changedParamList.Add(param1);
                changedParamList.Add(param2);
            }
            #endregion

            // The method returns true on every path.
            return true;
        }

        /// <summary>
        /// Fill up values in a row list - that is obtained while importing excel or text sheet
        /// </summary>
        /// <param name="rowItem"></param>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            Parameter param;
            Parameter param1;
            Parameter param2;
            Parameter param3;
            Parameter param4;
            Parameter param5;

            // The values are written into obj's parameters, not this row's. The checks go through
            // this row's IsValidParameter with the import row number rowItem[0].
            param = (Parameter)obj.Parameters["ASDU"];
            param1 = (Parameter)obj.Parameters["ADDRESS"];
            param2 = (Parameter)obj.Parameters["NPOINTS"];
            param3 = (Parameter)obj.Parameters["DBAND"];
            param4 = (Parameter)obj.Parameters["SELREQ"];
            param5 = (Parameter)obj.Parameters["Comments"];

            // Column layout of rowItem: 0 row number, 1 ASDU display text, 2 address, 3 point
            // count, 4 deadband, 5 select-required, 6 comments, 8 logic name. Column 7 is not
            // read.
            param.CellValue = Convert.ToString(rowItem[1]);
            // The import supplies display text, and GetXmlValue turns it into the stored XML value
            // that the category checks below compare against.
            param.XmlInnerText = param.GetXmlValue(param.CellValue);
            IsValidParameter(param, rowItem[0]);
            if (param.XmlInnerText == "Single Indications" || param.XmlInnerText == "Double Indications"
                || param.XmlInnerText == "Step Position Information" || param.XmlInnerText == "Bitstring of 32 bit"
                || param.XmlInnerText == "Directory")
            {
                param3.IsCellEnabled = param4.IsCellEnabled = false;
                // Unlike ModifyParameter, the import clears the values of disabled cells, so data
                // from the file never reaches them.
                param3.CellValue = param3.XmlInnerText = param4.CellValue = param4.XmlInnerText = string.Empty;
            }
            else if (param.XmlInnerText == "Single Commands" || param.XmlInnerText == "Double Commands"
                || param.XmlInnerText == "Regulating Step Command" || param.XmlInnerText == "Set Point Command(B)"
                || param.XmlInnerText == "Set Point Command(F)" || param.XmlInnerText == "Set Point Command(N)"
                || param.XmlInnerText == "Set Point Command(S)")
            {
                param3.IsCellEnabled = false;
                param3.XmlInnerText = param3.CellValue = string.Empty;
            }
            else if (param.XmlInnerText == "Measured Value(N)" || param.XmlInnerText == "Measured Value(S)"
                || param.XmlInnerText == "Measured Value(F)" || param.XmlInnerText == "Integrated totals")
            {
                param4.IsCellEnabled = false;
                param4.CellValue = param4.XmlInnerText = string.Empty;
            }

            param1.XmlInnerText = param1.CellValue = Convert.ToString(rowItem[2]);
            IsValidParameter(param1, rowItem[0]);

            param2.XmlInnerText = param2.CellValue = Convert.ToString(rowItem[3]);
            IsValidParameter(param2, rowItem[0]);

            if (param.XmlInnerText == "Single Indications")
            {
                // This rejects any single-indication range that covers address 65535, the
                // diagnostic point's address. Example: address 65530 with 10 points ends at 65539
                // and fails. Int64 keeps the sum from overflowing.
                if (Convert.ToInt64(param1.XmlInnerText) <= 65535 && Convert.ToInt64(param1.XmlInnerText) + Convert.ToInt64(param2.XmlInnerText) - 1 >= 65535)
                {
                    throw new Exception(Resource.errorinrow + " " + rowItem[0] + " : " + Resource.theaddress65535isreservedasdiagnosticpoint);
                }
            }

            if (param3.IsCellEnabled)
            {
                // An empty imported deadband gets the range minimum, 0, and skips validation. Any
                // other value is validated.
                param3.CellValue = param3.XmlInnerText = Convert.ToString(rowItem[4]);
                if (string.IsNullOrEmpty(param3.XmlInnerText))
                {
                    param3.XmlInnerText = param3.CellValue = Convert.ToString(((TextBoxRange)param3.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(param3, rowItem[0]);
                }
            }

            if (param4.IsCellEnabled)
            {
                // The select-required text is mapped to "0" or "1". An empty result falls back to
                // the first option, "False"/"0".
                param4.CellValue = Convert.ToString(rowItem[5]);
                param4.XmlInnerText = param4.GetXmlValue(param4.CellValue);
                if (string.IsNullOrEmpty(param4.XmlInnerText))
                {
                    param4.CellValue = ((ComboBoxRange)param4.DisplayList[0]).displayText;
                    param4.XmlInnerText = ((ComboBoxRange)param4.DisplayList[0]).xmlText;
                }
                else
                {
                    IsValidParameter(param4, rowItem[0]);
                }
            }

            param5.XmlInnerText = param5.CellValue = Convert.ToString(rowItem[6]);

            // The logic name and row number go to FillCommonParamsImportRowVals with the parent
            // station so it can fill the shared parameters.
            Hashtable hashtable = new Hashtable();
            hashtable.Add("NAME", Convert.ToString(rowItem[8]));
            hashtable.Add("ROWNO", Convert.ToString(rowItem[0]));
            FillCommonParamsImportRowVals(hashtable, parentStation);

            return true;
        }

        /// <summary>
        /// Modify dependency parameter
        /// </summary>
        /// <param name="dependencyObj"></param>
        public override void ModifyDependencyParameter(GenericObject dependencyObj)
        {
            Parameter param = (Parameter)dependencyObj.Parameters["ASDU"];
            Parameter param1 = (Parameter)dependencyObj.Parameters["NPOINTS"];
            Parameter param2 = (Parameter)dependencyObj.Parameters["ADDRESS"];
            Parameter param3 = (Parameter)dependencyObj.Parameters["DBAND"];
            Parameter param4 = (Parameter)dependencyObj.Parameters["SELREQ"];

            string stringValue;
            // The dependent object's point count selects a preset: "16" gives single indications
            // at address 1001, "12" gives single commands at 2001, and "4" gives Measured Value(S)
            // at 5001. Any other count leaves the object unchanged.
            if (param1.XmlInnerText == "16")
            {
                param.CellValue = param.XmlInnerText = stringValue = "Single Indications";
                param2.CellValue = param2.XmlInnerText = stringValue = "1001";
                param3.IsCellEnabled = param4.IsCellEnabled = false;
                // The indication preset clears and disables both DBAND and SELREQ, matching the
                // ASDU rule in ModifyParameter.
                param3.CellValue = param3.XmlInnerText = param3.CellValue = param4.CellValue = param4.XmlInnerText = param4.CellValue = string.Empty;
            }
            else if (param1.XmlInnerText == "12")
            {
                param.CellValue = param.XmlInnerText = stringValue = "Single Commands";
                param2.CellValue = param2.XmlInnerText = stringValue = "2001";
                param3.IsCellEnabled = false;
                param3.CellValue = param3.XmlInnerText = param3.CellValue = string.Empty;
                // The command preset disables only DBAND and sets SELREQ to its first option,
                // "False"/"0".
                param4.CellValue = ((ComboBoxRange)param4.DisplayList[0]).displayText;
                param4.XmlInnerText = ((ComboBoxRange)param4.DisplayList[0]).xmlText;
            }
            else if (param1.XmlInnerText == "4")
            {
                param.CellValue = param.XmlInnerText = stringValue = "Measured Value(S)";
                param2.CellValue = param2.XmlInnerText = stringValue = "5001";
                param4.IsCellEnabled = false;
                param4.CellValue = param4.XmlInnerText = string.Empty;
                // The measured-value preset disables only SELREQ and sets DBAND to its range
                // minimum, 0.
                param3.CellValue = param3.XmlInnerText = ((TextBoxRange)param3.DisplayList[0]).minRange.ToString();
            }
        }
    }
}
