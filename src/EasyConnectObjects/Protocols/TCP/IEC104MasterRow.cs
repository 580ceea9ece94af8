/*
 * Models one row of an IEC 104 master point table in a station's configuration grid, in two forms:
 * a profile row, with no basic type and no OFFSET column, and a mapped row that takes a window of
 * offsets from a source row. Each constructor sets the basic type first, then InitRowColIndexTable
 * fixes the grid columns, then InitializeParameters builds every Parameter with its control, range
 * and XML order. ModifyParameter handles grid edits, mainly ASDU changes that enable or reset
 * deadband and select-required, and FillImportingRowValues applies the same rules to imported
 * rows. The mapped Save records claimed offsets in the source row's offsetValTable, keyed by
 * station number, so that two rows of one station cannot claim the same offset.
 */
using System;
using System.Collections.Generic;
using EasyConnect.GlobalData;
using System.Windows.Forms;
using System.Collections;
namespace EasyConnect.EasyConnectObjects.Protocols.TCP
{
    /// <summary>
    /// A profile row is marked by IsProfileRow and ElementType.ProfileRow. A mapped row is marked
    /// by ElementType.MappedRow and has a source row in mapFromRow.
    /// </summary>
    internal class IEC104MasterRow : Row
    {
        #region Vriables
        /// <summary>
        /// Maps each parameter key to its grid column. Hidden parameters get -1.
        /// </summary>
        Dictionary<string, int> rowColIndexTable;
        /// <summary>
        /// Source row whose points this mapped row takes an offset window from. It is set only by
        /// the mapped-row constructor, so it stays null for profile rows.
        /// </summary>
        private Row mapFromRow;

        /// <summary>
        /// Highest offset a mapped row may reach: the source row's NPOINTS minus 1. With 8 source
        /// points the valid offsets are 0 to 7.
        /// </summary>
        private int maxOffsetValue;
        /// <summary>
        /// Key for this row's station in the source row's offsetValTable. It is set only while
        /// building the OFFSET parameter.
        /// </summary>
        private int stationNo;

        Station parentStation;
        /// <summary>
        /// Position of a mapped row. Zero means the offset is picked with getNextOffsetValue;
        /// otherwise the offset is this value minus the source row's RowNumber.
        /// </summary>
        int mRowNum = 0;
        /// <summary>
        /// Offsets this row added to the source's offsetValTable on its insert save. The modify
        /// save hands them to MoveMappedOffsets.
        /// </summary>
        List<int> claimedOffsets;
        #endregion

        #region Constructors
        public IEC104MasterRow(Station pStation, bool isDiagPoint, bool isLoad)
        {
            // Profile rows start with BasicType NULL. The value must be set before
            // InitRowColIndexTable so that no OFFSET column is created.
            ProtocolType = ProtocolList.getProtocol("IEC_104_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_104_Master");
            BasicType = EasyConnect.GlobalData.BasicTypes.NULL;
            IsProfileRow = true;
            IsDiagPoint = isDiagPoint;
            ElementType = ElementType.ProfileRow;
            parentStation = pStation;
            InitRowColIndexTable();
            InitializeParameters();
        }

        public IEC104MasterRow(Station parent, EasyConnect.GlobalData.BasicTypes basicType, Row mapFrom, int mapRowNum)
        {
            ProtocolType = ProtocolList.getProtocol("IEC_104_Master");
            ProtocolName = ProtocolList.getProtocolName("IEC_104_Master");
            IsProfileRow = false;
            IsDiagPoint = false;
            // BasicType has to be non-NULL before InitRowColIndexTable runs. Otherwise no OFFSET
            // column is added, and the rowColIndexTable["OFFSET"] lookup in InitializeParameters
            // throws.
            BasicType = basicType;
            ElementType = ElementType.MappedRow;
            parentStation = parent;
            mapFromRow = mapFrom;
            mRowNum = mapRowNum;
            InitRowColIndexTable();
            InitializeParameters();
        }
        #endregion

        #region Functions

        /// <summary>
        /// Visible columns are numbered in the order they are added. A profile row gets ASDU 0,
        /// ADDRESS 1, NPOINTS 2, DBAND 3, SELREQ 4, Comments 5. A mapped row puts OFFSET at 2,
        /// which moves the later columns up by one.
        /// </summary>
        private void InitRowColIndexTable()
        {
            rowColIndexTable = new Dictionary<string, int>();
            int i = 0;
            rowColIndexTable.Add("ASDU", i++);
            rowColIndexTable.Add("ADDRESS", i++);
            if (BasicType != EasyConnect.GlobalData.BasicTypes.NULL)
            {
                rowColIndexTable.Add("OFFSET", i++);
            }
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
        /// Every later lookup by key (ModifyParameter, Save, import) depends on the keys added
        /// here. Each key is added once, because the collection's Add rejects a second entry with
        /// the same key.
        /// </summary>
        public override void InitializeParameters()
        {
            Parameter param = new Parameter();

            param.Key = "ASDU";                     // Parameter key
            param.CellValue = string.Empty;                      // Value to populate in the gridview...for Display purpose ...(if combobox...CellValue as well as XMLValue will be Description)

            param.DisplayControl = GridViewControlType.COMBOBOX; // Handles the datagridview cell
            // Profile rows offer every ASDU type. Mapped rows use the overload that takes the
            // row's basic type.
            param.DisplayList = IsProfileRow ? IEC104MasterRowDataType.GetRowDataTypeList() : IEC104MasterRowDataType.GetRowDataTypeList(BasicType);
            param.IsCellEnabled = true;
            param.IsHeading = false;                            // Heading for parameter
            param.HeaderText = "ASDU Type";                            // Heading for parameter
            param.XmlInnerText = string.Empty;                         // Parameter value to be saved in XML...
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 0;                     // Order of the parameter for saving in XML
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "ADDRESS";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX; // Handles the datagridview cell
            // 16777215 is the largest value a 24-bit field holds.
            param.DisplayList.Add(new TextBoxRange(1, 16777215)); // Range for the specific parameter
            param.IsCellEnabled = true;
            param.IsHeading = false;                            // Heading for parameter
            param.HeaderText = "Information Object Address";                            // Heading for parameter
            param.XmlInnerText = string.Empty;                         // Parameter value to be saved in XML...
            param.XmlAttributes.Add("Type", "key1");
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 1;                     // Order of the parameter for saving in XML
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            int mNoOfPoints;
            if (BasicType != EasyConnect.GlobalData.BasicTypes.NULL)
            {
                param = new Parameter();
                param.Key = "OFFSET";

                param.DisplayControl = GridViewControlType.TEXTBOX; // Handles the datagridview cell
                // stationNo is captured here and reused by the mapped Save as the offsetValTable
                // key.
                this.stationNo = Convert.ToInt32(parentStation.StationNo);

                // If the source row has no NPOINTS, it counts as a single point, so the only valid
                // offset is 0.
                if (mapFromRow.Parameters.Contains("NPOINTS"))
                {
                    Parameter npoints = (Parameter)mapFromRow.Parameters["NPOINTS"];
                    mNoOfPoints = Convert.ToInt32(npoints.XmlInnerText);
                }
                else
                {
                    mNoOfPoints = 1;
                }

                // Converts the point count into the highest zero-based offset. For example, 10
                // points give offsets 0 to 9.
                mNoOfPoints -= 1;
                maxOffsetValue = mNoOfPoints;

                param.IsHeading = false;                            // Heading for parameter

                param.DisplayList.Add(new TextBoxRange(0, mNoOfPoints));
                param.IsCellEnabled = true;
                param.HeaderText = "Profile Row Offset";                            // Heading for parameter

                if (mRowNum == 0)
                {
                    // No row position was given, so the next free offset for this station is taken
                    // from the source row.
                    param.CellValue = param.XmlInnerText = Convert.ToString(getNextOffsetValue(mapFromRow, Convert.ToInt32(parentStation.StationNo)));
                }
                else
                {
                    // The offset is the distance from the source row. For example, mRowNum 12 with
                    // a source RowNumber of 10 gives offset 2.
                    param.CellValue = param.XmlInnerText = Convert.ToString(mRowNum - mapFromRow.RowNumber);
                }

                param.RowColIndex = rowColIndexTable[param.Key];

                Parameters.Add(param.Key, param);
            }
            param = new Parameter();
            param.Key = "NPOINTS";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.TEXTBOX; // Handles the datagridview cell
            param.DisplayList.Add(new TextBoxRange(1, 65535)); // Range for the specific parameter
            param.IsCellEnabled = true;
            param.IsHeading = false;                            // Heading for parameter
            param.HeaderText = "No of Points";                            // Heading for parameter
            param.XmlInnerText = string.Empty;                         // Parameter value to be saved in XML...
            param.XmlAttributes.Add("Type", "key2");
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 2;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            //Internal Use
            param = new Parameter();
            param.Key = "DIAG";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX; // Handles the datagridview cell
            param.IsCellEnabled = false;
            param.IsHeading = false;
            param.HeaderText = string.Empty;
            // Defaults to "1"; the diagnostic block below sets this again, and non-diagnostic rows
            // reset it to "0".
            param.XmlInnerText = "1";
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 3;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "GMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Group mask choices 1 to 16. The cell is disabled, so users cannot edit it in the
            // grid.
            for (int i = 1; i <= 16; i++)
            {
                param.DisplayList.Add(new ComboBoxRange(i.ToString()));
            }
            param.IsCellEnabled = false;
            param.IsHeading = false;                           // Heading for parameter
            param.HeaderText = "Group Mask";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 4;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "CMASK";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            param.DisplayList.Add(new ComboBoxRange("1"));
            param.DisplayList.Add(new ComboBoxRange("2"));
            param.IsCellEnabled = false;
            param.IsHeading = false;                           // Heading for parameter
            param.HeaderText = "Class Mask";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 5;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "DBAND";
            param.CellValue = string.Empty;

            param.DisplayControl = GridViewControlType.FLOATTEXTBOX; // Handles the datagridview cell
            // The limit 2147483648 matches the header text on the next lines. The lower bound 0 is
            // used later as the default deadband.
            param.DisplayList.Add(new TextBoxRange(0, 2147483648)); // Range for the specific parameter
            param.IsCellEnabled = true;
            param.IsHeading = false;                            // Heading for parameter
            param.HeaderText = "Deadband (0-2147483648)";                            // Heading for parameter
            param.XmlInnerText = string.Empty;                         // Parameter value to be saved in XML...
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 6;                     // Order of the parameter for saving in XML
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "SELREQ";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.COMBOBOX;
            // Each choice is a display text and an XML text. Entry 0, False/"0", is the default
            // that ModifyParameter and import pick.
            param.DisplayList.Add(new ComboBoxRange("False", "0"));
            param.DisplayList.Add(new ComboBoxRange("True", "1"));
            param.IsCellEnabled = true;
            param.IsHeading = false;                           // Heading for parameter
            param.HeaderText = "Is Select Required";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 7;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Comments";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = true;
            param.IsHeading = false;                          // Heading for parameter
            param.HeaderText = "Comments";
            param.XmlInnerText = string.Empty;
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 8;
            param.XmlNodeName = param.Key;

            Parameters.Add(param.Key, param);

            param = new Parameter();
            param.Key = "Gpc";
            param.CellValue = string.Empty;
            param.DisplayControl = GridViewControlType.TEXTBOX;
            param.IsCellEnabled = false;
            param.IsHeading = false;                           // Heading for parameter
            param.HeaderText = string.Empty;                            // Heading for parameter
            param.XmlInnerText = string.Empty;                         // Parameter value to be saved in XML...
            param.RowColIndex = rowColIndexTable[param.Key];

            param.XmlIndex = 9;
            param.XmlNodeName = param.Key;
            Parameters.Add(param.Key, param);

            // A diagnostic point gets fixed values: Single Indications at address 65535, with 1
            // point and DIAG/Gpc set to 1. The import check that rejects user ranges covering
            // 65535 keeps this address free for it.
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
            }
            else
            {
                ((Parameter)Parameters["DIAG"]).XmlIndex = -1;
                ((Parameter)Parameters["DIAG"]).XmlInnerText = "0";
            }
        }

        /// <summary>
        /// Profile-row save. It refreshes Gpc and BasicType from the ASDU text. On insert it also
        /// creates the element key and attaches the row to its parent. On every call it renumbers
        /// the row.
        /// </summary>
        public override void Save(GenericObject parent, int rowNo, bool isModify)
        {

            // This runs before BasicType is reassigned below, so the old type is compared with the
            // type of the new ASDU. A row that has mapped rows or children must keep its basic
            // type.
            if (isModify && (MappedRows.Count > 0 || ChildList.Count > 0))
            {
                if (BasicType != IEC104MasterRowDataType.GetBasicType(((Parameter)Parameters["ASDU"]).XmlInnerText))
                {
                    throw new System.Exception(Resource.youcantchangethebasictypebecausethisrowcontainsaspecialfunctionoritisconfiguredinmapping);
                }
            }
            Parameter idPort = (Parameter)Parameters["ASDU"];
            Parameter idGpc = (Parameter)Parameters["Gpc"];
            idGpc.XmlInnerText = IEC104MasterRowDataType.GetGpcNumber(idPort.XmlInnerText);
            BasicType = IEC104MasterRowDataType.GetBasicType(idPort.XmlInnerText);

            // Only an insert creates a key and adds the row to the parent's ChildList. A modify
            // keeps both, so the row is not added twice.
            if (!isModify)
            {
                string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
                Parent = parent;
                parent.ChildList.Add(this);
            }

            // The name always follows the row number, for example rowNo 5 gives "Row5".
            RowNumber = rowNo;
            Name = "Row" + rowNo;
        }

        /// <summary>
        /// Mapped-row save. It checks that the offset window fits inside the source row and claims
        /// those offsets for this station. When isModify is true, the new window replaces the
        /// offsets this row claimed before.
        /// </summary>
        public override void Save(GenericObject parent, Row mapFromRow, int rowNo, bool isModify)
        {
            Parameter idPort = (Parameter)Parameters["ASDU"];
            Parameter idGpc = (Parameter)Parameters["Gpc"];
            idGpc.XmlInnerText = IEC104MasterRowDataType.GetGpcNumber(idPort.XmlInnerText);
            BasicType = IEC104MasterRowDataType.GetBasicType(idPort.XmlInnerText);

            Parameter param_offset = (Parameter)Parameters["OFFSET"];
            Parameter param_npoints = (Parameter)Parameters["NPOINTS"];

            // Recomputed on every save because the source row's NPOINTS may have changed since
            // this row was built.
            if (this.mapFromRow.Parameters.Contains("NPOINTS"))
            {
                maxOffsetValue = Convert.ToInt32(((Parameter)this.mapFromRow.Parameters["NPOINTS"]).XmlInnerText) - 1;
            }

            int offValue = Convert.ToInt32(param_offset.CellValue);

            // Last offset this row would use. With a source of 10 points (max 9), offset 6 and 4
            // points give 9, which is accepted; 5 points give 10, which is rejected.
            int profileOffsetPlusRowNoPoints = offValue + Convert.ToInt32(param_npoints.CellValue) - 1;

            List<int> list;

            if (profileOffsetPlusRowNoPoints <= maxOffsetValue)
            {
                // Only the insert path sets RowNumber, Name, key, Parent and MapFrom. A modify
                // leaves them unchanged.
                if (!isModify)
                {
                    RowNumber = rowNo;
                    string deviceKey = KeyGenerator.GetDeviceID(parent.Elementkey);
                    Elementkey = KeyGenerator.CreateKey(ElementType, ProtocolType, deviceKey);
                    Name = "Row" + rowNo;
                    Parent = parent;
                    parent.ChildList.Add(this);
                    MapFrom = mapFromRow;
                    if (!mapFromRow.MappedRows.Contains(this))
                    {
                        mapFromRow.MappedRows.Add(this);

                        #region Update Mapped Row Hashtable

                        // For the first row of this station on this source, the full window
                        // offValue to offValue+NPOINTS-1 is stored without a collision check.
                        if (!mapFromRow.offsetValTable.ContainsKey(stationNo))
                        {
                            list = new List<int>();
                            for (int j = offValue; j < Convert.ToInt32(param_npoints.CellValue) + offValue; j++)
                            {
                                list.Add(j);
                            }
                            mapFromRow.offsetValTable.Add(stationNo, list);
                        }
                        else
                        {
                            // Offsets are gathered in a local list and merged with AddRange only
                            // after the whole window is checked. A collision therefore leaves
                            // offsetValTable unchanged and only undoes the ChildList and
                            // MappedRows additions.
                            list = new List<int>();
                            for (int j = offValue; j < Convert.ToInt32(param_npoints.CellValue) + offValue; j++)
                            {
                                if (mapFromRow.offsetValTable[stationNo].Contains(j))
                                {
                                    parent.ChildList.Remove(this);
                                    mapFromRow.MappedRows.Remove(this);
                                    throw new System.Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                                }
                                list.Add(j);
                            }
                            mapFromRow.offsetValTable[stationNo].AddRange(list);
                        }

                        #endregion
                    }
                    else
                    {
                        // The row is already registered as mapped, so only the offset window is
                        // checked against this station's list and appended.
                        list = new List<int>();
                        for (int j = offValue; j < Convert.ToInt32(param_npoints.CellValue) + offValue; j++)
                        {
                            if (mapFromRow.offsetValTable[stationNo].Contains(j))
                            {
                                parent.ChildList.Remove(this);
                                mapFromRow.MappedRows.Remove(this);
                                throw new System.Exception(Resource.apointwiththesameprofilerowoffsethasalreadybeenmappedpleasechangetheprofilerowoffsetvalue);
                            }
                            list.Add(j);
                        }
                        mapFromRow.offsetValTable[stationNo].AddRange(list);
                    }
                    // A copy is kept, so later changes to the table's list do not change this
                    // row's record of what it claimed.
                    claimedOffsets = new List<int>(list);
                }
                else if (claimedOffsets != null && mapFromRow.offsetValTable.ContainsKey(stationNo))
                {
                    // The end passed is exclusive (offValue+NPOINTS), matching the insert loops.
                    // If claimedOffsets is null, for example because this instance never went
                    // through an insert save, nothing is moved.
                    claimedOffsets = mapFromRow.MoveMappedOffsets(stationNo, claimedOffsets, offValue, Convert.ToInt32(param_npoints.CellValue) + offValue);
                }
            }
            else
            {
                throw new System.Exception(Resource.thenumberofpointsexceedsthelimit);
            }
        }

        /// <summary>
        /// Applies one grid edit and collects the other parameters whose values or enabled state
        /// changed, so the caller can refresh them. It always returns true.
        /// </summary>
        public override bool ModifyParameter(Parameter param, string newXmlValue, out List<Parameter> changedParamList, UpdateType mode)
        {
            changedParamList = new List<Parameter>();
            string errorMessage = string.Empty;

            if (param.Key == "LOGICEN" || param.Key == "NAME" || param.Key == "UPDMETH")
            {
                changedParamList.AddRange(modifyLogicParameters(param, newXmlValue, this, mode));
            }
            // A change to the point count also updates the logic NAME, if the row has one. That
            // name is enabled, and on INSERT it gets a default if empty.
            if (param.Key == "NPOINTS")
            {
                Parameter paramGpcName = (Parameter)Parameters["NAME"];

                if (paramGpcName != null)
                {
                    paramGpcName.IsCellEnabled = true;

                    if (mode == UpdateType.INSERT)
                    {
                        if (string.IsNullOrEmpty(paramGpcName.XmlInnerText))
                        {
                            paramGpcName.CellValue = paramGpcName.XmlInnerText = generateDefLogicName(parentStation);
                        }
                    }
                    // LOAD and MODIFY leave the name as it is. Empty old and new counts are
                    // treated as "1" so the Convert.ToInt32 calls below succeed.
                    if (mode != UpdateType.LOAD && mode != UpdateType.MODIFY && !string.IsNullOrEmpty(paramGpcName.XmlInnerText))
                    {
                        if (string.IsNullOrEmpty(param.XmlInnerText))param.XmlInnerText = "1";
                        if (string.IsNullOrEmpty(newXmlValue)) newXmlValue = "1";

                        // The old count must be read before param.XmlInnerText is overwritten on
                        // the next lines, because updateLogicName needs both counts.
                        string oldText = param.XmlInnerText;

                        param.CellValue = param.GetDisplayValue(newXmlValue);
                        param.XmlInnerText = newXmlValue;

                        paramGpcName.CellValue = paramGpcName.XmlInnerText = updateLogicName(paramGpcName.XmlInnerText, Convert.ToInt32(oldText), Convert.ToInt32(newXmlValue), parentStation);
                    }

                    changedParamList.Add(paramGpcName);
                }
            }

            // Every key, including the ones handled above, ends up storing the new display and XML
            // values here.
            param.CellValue = param.GetDisplayValue(newXmlValue);
            param.XmlInnerText = newXmlValue;


            if (param.Key == "ASDU")
            {
                Parameter paramDB = (Parameter)Parameters["DBAND"];
                Parameter paramSelReq = (Parameter)Parameters["SELREQ"];

                // Outside LOAD, an ASDU change clears DBAND and SELREQ and re-enables them. The
                // branches below then disable or refill them. On LOAD the saved values are kept
                // and only the enabled flags are adjusted.
                if (mode != UpdateType.LOAD)
                {
                    paramDB.CellValue = paramSelReq.CellValue = string.Empty;
                    paramDB.XmlInnerText = paramSelReq.XmlInnerText = string.Empty;
                    paramDB.IsCellEnabled = paramSelReq.IsCellEnabled = true;
                }
                // Indications, bitstrings and step positions use neither a deadband nor a select
                // flag.
                if (newXmlValue == "Single Indications" || newXmlValue == "Double Indications" || newXmlValue == "Bitstring of 32 bit" || newXmlValue == "Step Position Information")
                {
                    paramDB.IsCellEnabled = paramSelReq.IsCellEnabled = false;
                }
                else if (newXmlValue == "Single Commands" || newXmlValue == "Double Commands" || newXmlValue == "Regulating Step Command" || newXmlValue == "Set Point Command(N)" || newXmlValue == "Set Point Command(S)" || newXmlValue == "Set Point Command(F)" || newXmlValue == "Set Point Command(B)")
                {
                    // Command types have no deadband. Outside LOAD, select-required defaults to
                    // entry 0 (False/"0").
                    paramDB.IsCellEnabled = false;

                    if (mode != UpdateType.LOAD)
                    {
                        paramSelReq.CellValue = ((ComboBoxRange)paramSelReq.DisplayList[0]).displayText.ToString();
                        paramSelReq.XmlInnerText = ((ComboBoxRange)paramSelReq.DisplayList[0]).xmlText.ToString();
                    }
                }
                else if (newXmlValue == "Measured Value(N)" || newXmlValue == "Measured Value(S)" || newXmlValue == "Measured Value(F)" || newXmlValue == "Integrated totals")
                {
                    // Measured values and totals have no select flag. Outside LOAD, the deadband
                    // starts at the range minimum, 0. Any other ASDU text leaves both cells
                    // enabled.
                    paramSelReq.IsCellEnabled = false;
                    if (mode != UpdateType.LOAD)
                    {
                        paramDB.CellValue = ((TextBoxRange)paramDB.DisplayList[0]).minRange.ToString();
                        paramDB.XmlInnerText = ((TextBoxRange)paramDB.DisplayList[0]).minRange.ToString();
                    }
                }

                // Only profile rows carry logic settings. Digital and analog input and output
                // types enable LOGICEN. Any other type forces it to "Disable"/"0", and that change
                // is passed through modifyLogicParameters.
                if (IsProfileRow)
                {
                    EasyConnect.GlobalData.BasicTypes basicType = IEC104MasterRowDataType.GetBasicType(newXmlValue);
                    Parameter paramLogicEn = (Parameter)Parameters["LOGICEN"];

                    if (basicType == EasyConnect.GlobalData.BasicTypes.DIGITAL_OUTPUT || basicType == EasyConnect.GlobalData.BasicTypes.DIGITAL_INPUT || basicType == EasyConnect.GlobalData.BasicTypes.ANALOG_OUTPUT || basicType == EasyConnect.GlobalData.BasicTypes.ANALOG_INPUT)
                    {
                        paramLogicEn.IsCellEnabled = true;
                        changedParamList.AddRange(getLogicParameterValues(basicType, this, mode));
                    }
                    else
                    {
                        paramLogicEn.IsCellEnabled = false;
                        paramLogicEn.CellValue = "Disable";
                        paramLogicEn.XmlInnerText = "0";
                        changedParamList.AddRange(modifyLogicParameters(paramLogicEn, "0", this, mode));

                    }
                    changedParamList.Add(paramLogicEn);
                }
                changedParamList.Add(paramDB);
                changedParamList.Add(paramSelReq);
            }

            return true;
        }

        /// <summary>
        /// Fills the parameters of obj from one imported record. Index 0 is the row number used in
        /// error messages, then 1 ASDU, 2 address, 3 point count, 4 deadband, 5 select-required, 6
        /// comments and 8 name.
        /// </summary>
        public override bool FillImportingRowValues(List<string> rowItem, Row obj)
        {
            Parameter param_ASDU = (Parameter)obj.Parameters["ASDU"];
            Parameter param_addr = (Parameter)obj.Parameters["ADDRESS"];
            Parameter param_npts = (Parameter)obj.Parameters["NPOINTS"];
            Parameter param_DB = (Parameter)obj.Parameters["DBAND"];
            Parameter param_selReq = (Parameter)obj.Parameters["SELREQ"];
            Parameter param_comment = (Parameter)obj.Parameters["Comments"];

            param_ASDU.CellValue = Convert.ToString(rowItem[1]);
            // The file holds the ASDU display text. GetXmlValue turns it into the stored value
            // that the checks below compare against.
            param_ASDU.XmlInnerText = param_ASDU.GetXmlValue(param_ASDU.CellValue);
            IsValidParameter(param_ASDU, rowItem[0]);

            // These ASDU groups match the ones in ModifyParameter, but here the disabled cells are
            // also emptied. The enabled flags set here decide whether columns 4 and 5 are read at
            // all.
            if (param_ASDU.XmlInnerText == "Single Indications" || param_ASDU.XmlInnerText == "Double Indications" || param_ASDU.XmlInnerText == "Step Position Information" || param_ASDU.XmlInnerText == "Bitstring of 32 bit")
            {
                param_selReq.IsCellEnabled = param_DB.IsCellEnabled = false;
                param_DB.XmlInnerText = param_selReq.XmlInnerText = param_DB.CellValue = param_selReq.CellValue = string.Empty;
            }
            else if (param_ASDU.XmlInnerText == "Single Commands" || param_ASDU.XmlInnerText == "Double Commands" || param_ASDU.XmlInnerText == "Regulating Step Command" || param_ASDU.XmlInnerText == "Set Point Command(B)" || param_ASDU.XmlInnerText == "Set Point Command(F)" || param_ASDU.XmlInnerText == "Set Point Command(N)" || param_ASDU.XmlInnerText == "Set Point Command(S)")
            {
                param_DB.IsCellEnabled = false;
                param_DB.XmlInnerText = param_DB.CellValue = string.Empty;
            }
            else if (param_ASDU.XmlInnerText == "Measured Value(N)" || param_ASDU.XmlInnerText == "Measured Value(S)" || param_ASDU.XmlInnerText == "Measured Value(F)" || param_ASDU.XmlInnerText == "Integrated totals")
            {
                param_selReq.IsCellEnabled = false;
                param_selReq.XmlInnerText = param_selReq.CellValue = string.Empty;
            }

            param_addr.XmlInnerText = param_addr.CellValue = Convert.ToString(rowItem[2]);
            IsValidParameter(param_addr, rowItem[0]);

            param_npts.XmlInnerText = param_npts.CellValue = Convert.ToString(rowItem[3]);

            IsValidParameter(param_npts, rowItem[0]);


            if (param_ASDU.XmlInnerText == "Single Indications")
            {
                // The range address to address+points-1 must not include 65535 (the diagnostic
                // address). For example, address 65530 with 10 points ends at 65539, so the record
                // is rejected. Address 65536 or above always passes.
                if ((Convert.ToInt64(param_addr.XmlInnerText) <= 65535) && ((Convert.ToInt64(param_addr.XmlInnerText) + Convert.ToInt64(param_npts.XmlInnerText) - 1) >= 65535))
                {
                    throw new Exception(Resource.errorin + " Row " + rowItem[0] + " : " + Resource.theaddress65535isreservedasdiagnosticpoint);
                }
            }

            if (param_DB.IsCellEnabled)
            {
                param_DB.XmlInnerText = param_DB.CellValue = Convert.ToString(rowItem[4]);

                // An empty deadband defaults to the range minimum of 0 instead of being validated.
                if (string.IsNullOrEmpty(param_DB.XmlInnerText))
                {
                    param_DB.XmlInnerText = param_DB.CellValue = Convert.ToString(((TextBoxRange)param_DB.DisplayList[0]).minRange);
                }
                else
                {
                    IsValidParameter(param_DB, rowItem[0]);
                }
            }

            if (param_selReq.IsCellEnabled)
            {
                param_selReq.CellValue = Convert.ToString(rowItem[5]);
                // The file holds the select text, such as "True". If it does not map to an XML
                // value, entry 0 (False/"0") is used.
                param_selReq.XmlInnerText = param_selReq.GetXmlValue(param_selReq.CellValue);

                if (string.IsNullOrEmpty(param_selReq.XmlInnerText))
                {
                    param_selReq.CellValue = ((ComboBoxRange)param_selReq.DisplayList[0]).displayText;
                    param_selReq.XmlInnerText = ((ComboBoxRange)param_selReq.DisplayList[0]).xmlText;
                }
                else
                {
                    IsValidParameter(param_selReq, rowItem[0]);
                }
            }

            param_comment.XmlInnerText = param_comment.CellValue = Convert.ToString(rowItem[6]);

            // The logic name and row number are passed on to FillCommonParamsImportRowVals, which
            // handles the parameters shared with other rows for this station.
            Hashtable nameRelatedValues = new Hashtable();
            nameRelatedValues.Add("NAME", Convert.ToString(rowItem[8]));
            nameRelatedValues.Add("ROWNO", Convert.ToString(rowItem[0]));

            FillCommonParamsImportRowVals(nameRelatedValues, parentStation);
            return true;
        }
        #endregion

    }
}
